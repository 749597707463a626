// Stand-in for the vision program's measuring module (MeasurementDll), which is not in this repository:
// the settings of one blob analysis.
using System.Drawing;

namespace MeasurementDll
{
    public class BlobPara
    {
        public Rectangle rect;
        public int nThMin;
        public int nThMax;
        public int nAreaMin;
        public int nAreaMax;
        public int nAreaTolMin;
        public int nAreaTolMax;
    }
}
