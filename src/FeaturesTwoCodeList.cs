/*
 * Keeps two-dimensional-code features in insertion order in an untyped ArrayList and casts each
 * one on read, plus an isCheck flag that starts as true.
 */
using System.Collections;

namespace VisionFeatures
{
    /// <summary>
    /// 放置二维码列表
    /// <summary>
    public class FeaturesTwoCodeList
    {
        private ArrayList listArray;
        private bool _isCheck = true;
        public FeaturesTwoCodeList()
        {
            listArray = new ArrayList();
        }

        public bool isCheck
        {
            get { return _isCheck; }
            set { _isCheck = value; }
        }

        public int Count
        {
            get { return listArray.Count; }
        }

        public FeaturesTwoCodeHelper this[int index]
        {
            get
            {
                // An out-of-range index returns null rather than throwing, so callers must check
                // for null. Remove, by contrast, throws ArgumentOutOfRangeException.
                if (index < 0 || index >= listArray.Count) return null;
                return (FeaturesTwoCodeHelper)listArray[index];
            }
        }

        /// <summary>
        /// Null and duplicate entries are accepted as given.
        /// </summary>
        public void Add(FeaturesTwoCodeHelper obj)
        {
            listArray.Add(obj);
        }

        public void Remove(int index)
        {
            listArray.RemoveAt(index);
        }

        public void Clear()
        {
            if (this.listArray.Count > 0)
                this.listArray.Clear();
        }
    }
}
