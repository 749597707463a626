using System;
using System.Collections.Generic;
using System.Collections;

namespace VisionFeatures
{
    // 按ID比较Blob项
    public class BlobItemCompare : IComparer
    {
        public int Compare(object manA, object manB)
        {
            FeaturesBlobHelper b = (FeaturesBlobHelper)manA;
            FeaturesBlobHelper ba = (FeaturesBlobHelper)manB;
            return b.ID.CompareTo(ba.ID);
        }
    }

}
