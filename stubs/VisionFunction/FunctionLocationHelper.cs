// Stand-in for the vision program's locating module (VisionFunction), which is not in this repository:
// the settings of one location.
using System.Drawing;

namespace VisionFunction
{
    public class FunctionLocationHelper
    {
        private int _id;
        private Rectangle _locaRect;
        private Rectangle _searchRect;
        private double _dBeginAngle;
        private double _dEndAngle;
        private double _dLocaScore;

        public int ID
        { get { return _id; } set { _id = value; } }

        public Rectangle locaRect
        { get { return _locaRect; } set { _locaRect = value; } }

        public Rectangle searchRect
        { get { return _searchRect; } set { _searchRect = value; } }

        public double dBeginAngle
        { get { return _dBeginAngle; } set { _dBeginAngle = value; } }

        public double dEndAngle
        { get { return _dEndAngle; } set { _dEndAngle = value; } }

        public double dLocaScore
        { get { return _dLocaScore; } set { _dLocaScore = value; } }
    }
}
