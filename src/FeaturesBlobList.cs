/*
 * Wraps an untyped ArrayList of FeaturesBlobHelper objects in typed members to count, index,
 * enumerate, add, replace, remove, sort by ID and clear. Out-of-range handling differs between
 * members. The indexer and GetSelectedObject return null, Replace does nothing, and Remove(int)
 * throws. isCheck is only stored here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;

namespace VisionFeatures
{
    // Blob特征列表
    public class FeaturesBlobList
    {
        //存储FeaturesBlobHelper的数组
        private ArrayList listBlob;
        private bool _isCheck = true;

        public FeaturesBlobList()
        {
            listBlob = new ArrayList();
        }

        public bool isCheck
        { set { _isCheck = value; } get { return _isCheck; } }

        public int Count
        {
            get { return listBlob.Count; }
        }

        public FeaturesBlobHelper this[int index]
        {
            get
            {
                // An index below zero or at Count or above returns null instead of throwing, so
                // callers must test the result.
                if (index < 0 || index >= listBlob.Count)
                    return null;
                return (FeaturesBlobHelper)listBlob[index];
            }
        }

        public IEnumerable<FeaturesBlobHelper> Selection
        {
            get
            {
                // Changing the list during this enumeration makes the ArrayList enumerator throw
                // InvalidOperationException.
                foreach (FeaturesBlobHelper obj in listBlob)
                    yield return obj;
            }
        }


        // 获取指定顺序的对象
        public FeaturesBlobHelper GetSelectedObject(int index)
        {
            // A linear walk that gives the same result as the indexer; for example, index 2
            // returns the third item, and a negative index gives null.
            int i = -1;
            foreach (FeaturesBlobHelper obj in listBlob)
            {
                i++;
                if (i == index)
                    return obj;
            }
            return null;
        }

        // 插入
        public void Add(FeaturesBlobHelper obj)
        {
            listBlob.Add(obj);
        }

        // 替换
        public void Replace(int index, FeaturesBlobHelper obj)
        {
            if (index >= 0 && index < listBlob.Count)
            {
                // Removing and then inserting at the same index keeps the new object in the old
                // one's position.
                listBlob.RemoveAt(index);
                listBlob.Insert(index, obj);
            }
        }

        // 移除
        public void Remove(FeaturesBlobHelper obj)
        {
            // Removes only the first Equals match, and does nothing if there is none.
            listBlob.Remove(obj);
        }

        public void Remove(int index)
        {
            // Unlike the indexer, an out-of-range index throws ArgumentOutOfRangeException here.
            listBlob.RemoveAt(index);
        }

        // 排序
        public void sort()
        {
            // ArrayList.Sort is not stable, so items with equal IDs may swap places.
            listBlob.Sort(new BlobItemCompare());
        }

        // 清空
        public void Clear()
        {
            if (listBlob.Count > 0)
                listBlob.Clear();
        }
    }

}
