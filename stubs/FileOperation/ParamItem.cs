// Stand-in for the vision program's counts of one result (FileOperation.ParamItem), which is not in this repository.
namespace FileOperation
{
    public class ParamItem
    {
        private int _count = 0;
        private int _okCount = 0;

        public int Count
        { get { return _count; } set { _count = value; } }

        public int okCount
        { get { return _okCount; } set { _okCount = value; } }
    }
}
