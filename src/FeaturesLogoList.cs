/*
 * Keeps an ordered list of logo features together with a flag that says whether the logo check
 * runs at all. Callers reach items by position through the indexer, GetSelectedObject or the
 * Selection enumerator. They can also add, replace, remove, clear, or sort the items by ID through
 * LogoItemCompare.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace VisionFeatures
{

    /// <summary>
    /// 特征检测集合类
    /// </summary>
    public class FeaturesLogoList
    {
        /// <summary>
        /// An untyped ArrayList. Every read casts back to FeaturesLogoHelper, and Add only accepts
        /// that type.
        /// </summary>
        private ArrayList listLogo;
        private bool _isCheck = true;
       
        /// <summary>
        /// 构造函数
        /// </summary>
        public FeaturesLogoList()
        {
            listLogo = new ArrayList();
        }

        /// <summary>
        /// 是否检测
        /// </summary>
        public bool isCheck
        {
            get { return _isCheck; }
            set { _isCheck = value; }
        }

        public int Count
        {
            get { return listLogo.Count; }
        }

        public FeaturesLogoHelper this[int index]
        {
            get
            {
               // An out-of-range index returns null instead of throwing.
               if (index < 0 || index >= listLogo.Count)
               {
                   return null;
               }
               return (FeaturesLogoHelper)listLogo[index];            
            }
        }

        public IEnumerable<FeaturesLogoHelper> Selection
        {
            get
            {
                // A lazy iterator over the live list. Changing the list while enumerating makes
                // the ArrayList enumerator throw.
                foreach (FeaturesLogoHelper item in listLogo)
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Gives the same result as the indexer, but walks the list. It returns null when index is
        /// negative or past the end.
        /// </summary>
        public FeaturesLogoHelper GetSelectedObject(int index)
        {
            int i = -1;
            foreach (FeaturesLogoHelper item in listLogo)
            {
                i++;
                if (i == index)
                {
                    return item;
                }
            }
            return null;
        }

        public void Add(FeaturesLogoHelper obj)
        {
            listLogo.Add(obj);
        }


        public void Replace(int index, FeaturesLogoHelper obj)
        {
            // An out-of-range index is ignored. A valid one keeps the new item at the same
            // position.
            if (index >= 0 && index < listLogo.Count)
            {
                listLogo.RemoveAt(index);
                listLogo.Insert(index, obj);
            }
        }

        public void Remove(FeaturesLogoHelper obj)
        {
            listLogo.Remove(obj);
        }

        public void Remove(int index)
        {
            // Unlike Replace and the indexer, this has no range check. ArrayList.RemoveAt throws
            // on a bad index.
            listLogo.RemoveAt(index);
        }

        public void sort()
        {
            // Orders by ascending ID. ArrayList.Sort is not stable, so items with equal IDs may
            // swap places.
            listLogo.Sort(new LogoItemCompare());
        }

        public void Clear()
        {
            if (listLogo.Count > 0)
            {
                listLogo.Clear();
            }
        }

    }

    /// <summary>
    /// 按ID排序类
    /// </summary>
    public class LogoItemCompare : IComparer
    {
        public int Compare(Object x, Object y )
        {
            FeaturesLogoHelper A = (FeaturesLogoHelper)x;
            FeaturesLogoHelper B = (FeaturesLogoHelper)y;
	        // Both arguments are cast, so an item of any other type throws InvalidCastException
	        // during the sort.
	        return A.ID.CompareTo( B.ID );
        }
    }
}
