/*
 * Applies drawing events, each an ID plus a rectangle, to the Logo feature list of the handle
 * passed in at construction. SetData reshapes the first Logo with that ID or, when none matches,
 * delegates to PasteData to append one named "Logo". DelData drops the first match and leaves
 * later entries with the same ID.
 */
using System.Drawing;

namespace VisionFeatures
{
    /// <summary>
    /// Logo工具窗口：编辑检测句柄中的Logo特征列表
    /// </summary>
    public class FrmLogo : VisionWin.FrmObject
    {
        private VisionFeaturesHandle _handle;

        public FrmLogo(VisionFeaturesHandle handle)
        {
            _handle = handle;
        }

        /// <summary>
        /// 图形创建或修改：该编号的特征取此区域，没有则新增
        /// </summary>
        public void SetData(int id, Rectangle rect)
        {
            FeaturesLogoList list = _handle.visionFeatures.featuresLogoList;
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
            FeaturesLogoList list = _handle.visionFeatures.featuresLogoList;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].ID == id)
                {
                    // The loop stops at the first removal, so only one entry goes per call.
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
            // Every paste appends, even for an ID already in the list. After repeated pastes of
            // one ID, only the earliest entry can be reached by SetData or DelData.
            FeaturesLogoHelper featuresObject = new FeaturesLogoHelper();
            featuresObject.ID = id;
            featuresObject.rect = rect;
            featuresObject.ToolType = FeaturesType.Logo;
            featuresObject.Name = "Logo";
            _handle.visionFeatures.featuresLogoList.Add(featuresObject);
        }
    }
}
