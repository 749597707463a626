// Stand-in for the vision program's ruler module (VisionFunction), which is not in this repository:
// one ruler, the length of one pixel.
namespace VisionFunction
{
    public class FunctionRulerHelper
    {
        private double _dScaling = 1;

        public double dScaling
        { get { return _dScaling; } set { _dScaling = value; } }
    }
}
