// Stand-in for the vision program's result table (Common), which is not in this repository:
// the result pages and the camera's totals.
using System.Collections;

namespace Common
{
    public class MeasureDataList
    {
        private ArrayList listMeasureDatas;
        private int _total;
        private int _okCount;
        private int _ngCount;

        public MeasureDataList()
        {
            listMeasureDatas = new ArrayList();
        }

        public int Total
        { get { return _total; } set { _total = value; } }

        public int OKCount
        { get { return _okCount; } set { _okCount = value; } }

        public int NGCount
        { get { return _ngCount; } set { _ngCount = value; } }

        public int Count
        {
            get { return listMeasureDatas.Count; }
        }

        public MeasureDatas this[int index]
        {
            get { return (MeasureDatas)listMeasureDatas[index]; }
        }

        public void Add(MeasureDatas obj)
        {
            listMeasureDatas.Add(obj);
        }

        public void Remove(int index)
        {
            listMeasureDatas.RemoveAt(index);
        }
    }
}
