/*
 * Relays create, delete and paste events for a two-code feature to its form, passing the feature's
 * ID and rect; each handler casts the form to FrmTwoCode and the feature to FeaturesTwoCodeHelper.
 */
using System.Drawing.Drawing2D;
using VisionFeatures;

namespace VisionFeatures
{
    public class OperationTwoCode : OperationFeaturesObject
    {
        #region 함수
        /// <summary>
        /// Either cast throws InvalidCastException if another type is passed.
        /// </summary>
        public override void OnCreateAlter(VisionFeaturesHandle handle, FeaturesObject o, VisionWin.FrmObject frm)
        {
            ((FrmTwoCode)frm).SetData(o.ID, ((FeaturesTwoCodeHelper)o).rect);
        }

        public override void OnDelete(VisionFeaturesHandle handle, FeaturesObject o, VisionWin.FrmObject frm) // OnMouseRBClick에서 호출 됨.
        {
            ((FrmTwoCode)frm).DelData(o.ID, ((FeaturesTwoCodeHelper)o).rect);
        }

        public override void OnPaste(VisionFeaturesHandle handle, FeaturesObject o, VisionWin.FrmObject frm)
        {
            ((FrmTwoCode)frm).PasteData(o.ID, ((FeaturesTwoCodeHelper)o).rect);
        }
        #endregion
    }
}
