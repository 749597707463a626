// Stand-in for the vision program's result table (Common), which is not in this repository: one row of a result page.
namespace Common
{
    public class MeasureData
    {
        private int _id;
        private string _name;
        private string _value;
        private string _actualValue;
        private bool _isGood;
        private int _count;
        private int _okCount;
        private int _ngCount;

        public int ID
        { get { return _id; } set { _id = value; } }

        public string Name
        { get { return _name; } set { _name = value; } }

        public string Value
        { get { return _value; } set { _value = value; } }

        public string ActualValue
        { get { return _actualValue; } set { _actualValue = value; } }

        public bool isGood
        { get { return _isGood; } set { _isGood = value; } }

        public int Count
        { get { return _count; } set { _count = value; } }

        public int OKCount
        { get { return _okCount; } set { _okCount = value; } }

        public int NGCount
        { get { return _ngCount; } set { _ngCount = value; } }
    }
}
