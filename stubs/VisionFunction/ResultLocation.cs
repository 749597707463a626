// Plain stand-in for the vision program's locating module (VisionFunction.ResultLocation): template matching is
// not rebuilt. FindLocationAlgorithm finds the template where it was taught, as it is on the template image it was
// taught on: found when the taught rectangle lies inside the search rectangle, its centre the taught one's.
// listLocation holds the locations found in the current run, filled by the caller.
using System.Collections.Generic;
using MeasurementDll;

namespace VisionFunction
{
    public class ResultLocation
    {
        private List<Location> _listLocation = new List<Location>();

        public List<Location> listLocation
        { get { return _listLocation; } }

        public void FindLocationAlgorithm(int index, int id, LocationPara para, ref LocationResult result)
        {
            result.bOK = para.rectSearch.Contains(para.rectLocation);
            result.ptCenter = new PointD(para.rectLocation.X + para.rectLocation.Width / 2.0, para.rectLocation.Y + para.rectLocation.Height / 2.0);
        }
    }
}
