// Stand-in for the vision program's measuring module (MeasurementDll), which is not in this repository: a point.
namespace MeasurementDll
{
    public struct PointD
    {
        public double dX;
        public double dY;

        public PointD(double x, double y)
        {
            dX = x;
            dY = y;
        }
    }
}
