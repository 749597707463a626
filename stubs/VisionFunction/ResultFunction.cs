// Stand-in for the vision program's locating module (VisionFunction), which is not in this repository:
// the results of the locating step.
namespace VisionFunction
{
    public class ResultFunction
    {
        private ResultLocation _resultLocation = new ResultLocation();

        public ResultLocation resultLocation
        { get { return _resultLocation; } }
    }
}
