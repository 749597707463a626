// Stand-in for the vision program's locating and ruler module (VisionFunction), which is not in this repository:
// its settings and its results.
namespace VisionFunction
{
    public class VisionFunctionHandle
    {
        private VisionFunction _visionFunction;
        private ResultFunction _resultFunction;

        public VisionFunctionHandle()
        {
            _visionFunction = new VisionFunction();
            _resultFunction = new ResultFunction();
        }

        public VisionFunction visionFunction
        { get { return _visionFunction; } }

        public ResultFunction resultFunction
        { get { return _resultFunction; } }
    }
}
