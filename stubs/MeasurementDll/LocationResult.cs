// Stand-in for the vision program's measuring module (MeasurementDll), which is not in this repository:
// whether a location was found, and where its centre lies.
namespace MeasurementDll
{
    public class LocationResult
    {
        public bool bOK;
        public PointD ptCenter;
    }
}
