/*
 * Maps drawing events, each an ID and a rectangle, onto the OneCode feature list held by the
 * handle given to the constructor. SetData moves the first OneCode with that ID to the new
 * rectangle, or calls PasteData to append one named "OneCode" if none matches. DelData removes the
 * first entry carrying the ID.
 */
using System.Drawing;

namespace VisionFeatures
{
    /// <summary>
    /// OneCode工具窗口：编辑检测句柄中的OneCode特征列表
    /// </summary>
    public class FrmOneCode : VisionWin.FrmObject
    {
        private VisionFeaturesHandle _handle;

        public FrmOneCode(VisionFeaturesHandle handle)
        {
            _handle = handle;
        }

        /// <summary>
        /// 图形创建或修改：该编号的特征取此区域，没有则新增
        /// </summary>
        public void SetData(int id, Rectangle rect)
        {
            FeaturesOneCodeList list = _handle.visionFeatures.featuresOneCodeList;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].ID == id)
                {
                    list[i].rect = rect;
                    return;
                }
            }
            PasteData(id, rect);
        }

        /// <summary>
        /// 图形删除：移除该编号的特征
        /// </summary>
        public void DelData(int id, Rectangle rect)
        {
            FeaturesOneCodeList list = _handle.visionFeatures.featuresOneCodeList;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].ID == id)
                {
                    // Returning at once after the removal avoids stepping past the entry that has
                    // moved into index i.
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
            // A new feature gets ToolType OneCode and the fixed name "OneCode". With id 3 already
            // present, a paste still appends, so two entries share id 3.
            FeaturesOneCodeHelper featuresObject = new FeaturesOneCodeHelper();
            featuresObject.ID = id;
            featuresObject.rect = rect;
            featuresObject.ToolType = FeaturesType.OneCode;
            featuresObject.Name = "OneCode";
            _handle.visionFeatures.featuresOneCodeList.Add(featuresObject);
        }
    }
}
