/*
 * Turns drawing events, each an ID with a rectangle, into edits of the Blob feature list inside
 * the handle given at construction. SetData updates the first entry with a matching ID or falls
 * through to PasteData, which appends a new entry named "Blob". DelData removes the first match.
 */
using System.Drawing;

namespace VisionFeatures
{
    /// <summary>
    /// Blob工具窗口：编辑检测句柄中的Blob特征列表
    /// </summary>
    public class FrmBlob : VisionWin.FrmObject
    {
        private VisionFeaturesHandle _handle;

        public FrmBlob(VisionFeaturesHandle handle)
        {
            _handle = handle;
        }

        /// <summary>
        /// 图形创建或修改：该编号的特征取此区域，没有则新增
        /// </summary>
        public void SetData(int id, Rectangle rect)
        {
            FeaturesBlobList list = _handle.visionFeatures.featuresBlobList;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].ID == id)
                {
                    list[i].rect = rect;
                    return;
                }
            }
            // Example: with no entry for id 7, this adds a Blob feature with id 7 and this
            // rectangle.
            PasteData(id, rect);
        }

        /// <summary>
        /// 图形删除：移除该编号的特征
        /// </summary>
        public void DelData(int id, Rectangle rect)
        {
            FeaturesBlobList list = _handle.visionFeatures.featuresBlobList;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].ID == id)
                {
                    // Returning right after the removal stops the loop from reading a shifted
                    // index, and any later entry with the same ID stays.
                    list.Remove(i);
                    return;
                }
            }
        }

        /// <summary>
        /// 图形复制：新增该编号与区域的特征
        /// </summary>
        public void PasteData(int id, Rectangle rect)
        {
            // There is no check for an ID already present. Pasting one adds a second entry, and
            // SetData and DelData then reach only the earlier one.
            FeaturesBlobHelper featuresObject = new FeaturesBlobHelper();
            featuresObject.ID = id;
            featuresObject.rect = rect;
            featuresObject.ToolType = FeaturesType.Blob;
            featuresObject.Name = "Blob";
            _handle.visionFeatures.featuresBlobList.Add(featuresObject);
        }
    }
}
