// Stand-in for the vision program's measuring module (MeasurementDll), which is not in this repository:
// what the locating step found for one location, how far the part lies from where it was taught.
// A measured rectangle is shifted by it; no location (null) means no shift.
using System;
using System.Drawing;

namespace MeasurementDll
{
    public class Location
    {
        private double _dOffsetX;
        private double _dOffsetY;

        public Location(double dOffsetX, double dOffsetY)
        {
            _dOffsetX = dOffsetX;
            _dOffsetY = dOffsetY;
        }

        public double dOffsetX
        { get { return _dOffsetX; } }

        public double dOffsetY
        { get { return _dOffsetY; } }

        internal static Rectangle Shift(Location loca, Rectangle rect)
        {
            if (loca != null)
            {
                rect.Offset(Convert.ToInt32(loca.dOffsetX), Convert.ToInt32(loca.dOffsetY));
            }
            return rect;
        }
    }
}
