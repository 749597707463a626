// Stand-in for the vision program's measuring module (MeasurementDll), which is not in this repository:
// a rectangle given by its centre, its half lengths and its angle.
using System.Drawing;

namespace MeasurementDll
{
    public struct RotateRect
    {
        public double dXCenter;
        public double dYCenter;
        public double dWidth;
        public double dHeight;
        public double dAngle;

        public RotateRect(RectangleF rect)
        {
            dXCenter = rect.X + rect.Width / 2.0;
            dYCenter = rect.Y + rect.Height / 2.0;
            dWidth = rect.Width / 2.0;
            dHeight = rect.Height / 2.0;
            dAngle = 0;
        }
    }
}
