/*
 * Wraps an untyped ArrayList of FeaturesOneCodeHelper items and adds typed reads, add, replace,
 * remove and sorting by ID. It also carries an isCheck flag that starts as true. Reads and
 * replacements at an out-of-range index return null or do nothing, but Remove(int) lets the
 * ArrayList throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MeasurementDll;
using VisionFunction;
using Helper;

namespace VisionFeatures
{
    /// <summary>
    /// 放置一维码列表
    /// <summary>
    public class FeaturesOneCodeList
    {
        private ArrayList listArray;
        private bool _isCheck = true;
        public FeaturesOneCodeList()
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

        public FeaturesOneCodeHelper this[int index]
        {
            get
            {
                // An out-of-range index returns null instead of throwing, so callers must check
                // the result for null.
                if (index < 0 || index >= listArray.Count) return null;
                return (FeaturesOneCodeHelper)listArray[index];
            }
        }

        public IEnumerable<FeaturesOneCodeHelper> Selection
        {
            get
            {
                // Yields items lazily. Adding or removing items while a caller enumerates
                // Selection makes the ArrayList enumerator throw InvalidOperationException.
                foreach (FeaturesOneCodeHelper posOne in listArray)
                {
                    yield return posOne;
                }
            }
        }

        /// <summary>
        /// 根据选择框X位置判定选择的对象
        /// <summary>
        public FeaturesOneCodeHelper GetSelectedObject(int index)
        {
            // Counts positions while walking the list, so it gives the same result as the indexer.
            // A negative index or one past the end returns null.
            int n = -1;
            foreach (FeaturesOneCodeHelper item in listArray)
            {
                n++;
                if (n == index)
                {
                    return item;
                }
            }
            return null;
        }

        public void Add(FeaturesOneCodeHelper obj)
        {
            listArray.Add(obj);
        }

        public void Replace(int index, FeaturesOneCodeHelper obj)
        {
            // An out-of-range index is ignored. Otherwise removing and then inserting at the same
            // index keeps the new item in the old item's slot.
            if (index < 0 || index >= listArray.Count) return;
            listArray.RemoveAt(index);
            listArray.Insert(index, obj);
        }

        public void Remove(FeaturesOneCodeHelper obj)
        {
            // Removes only the first matching item and does nothing if the item is absent.
            listArray.Remove(obj);
        }

        public void Remove(int index)
        {
            // RemoveAt throws ArgumentOutOfRangeException for an index outside 0..Count-1, unlike
            // Replace.
            listArray.RemoveAt(index);
        }

        public void sort()
        {
            // Orders the items by ascending ID through OneCodeItemCompare.
            listArray.Sort(new OneCodeItemCompare());
        }
        public void Clear()
        {
            if (this.listArray.Count > 0)
                this.listArray.Clear();
        }
    }
}
