// Stand-in for the vision program's result table (Common), which is not in this repository: one page of rows.
using System.Collections;

namespace Common
{
    public class MeasureDatas
    {
        private ArrayList listMeasureData;
        private int _id;
        private string _name;
        private bool _isGood;

        public MeasureDatas()
        {
            listMeasureData = new ArrayList();
        }

        public int ID
        { get { return _id; } set { _id = value; } }

        public string Name
        { get { return _name; } set { _name = value; } }

        public bool isGood
        { get { return _isGood; } set { _isGood = value; } }

        public int Count
        {
            get { return listMeasureData.Count; }
        }

        public MeasureData this[int index]
        {
            get { return (MeasureData)listMeasureData[index]; }
        }

        public void Add(MeasureData obj)
        {
            listMeasureData.Add(obj);
        }
    }
}
