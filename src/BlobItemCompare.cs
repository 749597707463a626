/*
 * Orders two FeaturesBlobHelper objects by ascending ID for ArrayList sorting; an argument of any
 * other type makes the cast throw.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace VisionFeatures
{
    // 按ID比较Blob项
    public class BlobItemCompare : IComparer
    {
        public int Compare(object x, object y)
        {
            FeaturesBlobHelper blobA = (FeaturesBlobHelper)x;
            FeaturesBlobHelper blobB = (FeaturesBlobHelper)y;
            return blobA.ID.CompareTo(blobB.ID);
        }
    }

}
