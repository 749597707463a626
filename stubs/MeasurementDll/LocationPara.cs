// Stand-in for the vision program's measuring module (MeasurementDll), which is not in this repository:
// the settings of one location (taught rectangle, search rectangle, angles, score).
using System.Drawing;

namespace MeasurementDll
{
    public class LocationPara
    {
        public double dAngleStart;
        public double dAngleEnd;
        public double dScore;
        public Rectangle rectLocation;
        public Rectangle rectSearch;
    }
}
