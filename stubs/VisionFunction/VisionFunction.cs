// Stand-in for the vision program's locating and ruler module (VisionFunction), which is not in this repository:
// the locations and rulers set up by the caller.
namespace VisionFunction
{
    public class VisionFunction
    {
        private FunctionLocationList _functionLocationList = new FunctionLocationList();
        private FunctionRulerList _functionRulerList = new FunctionRulerList();

        public FunctionLocationList functionLocationList
        { get { return _functionLocationList; } }

        public FunctionRulerList functionRulerList
        { get { return _functionRulerList; } }
    }
}
