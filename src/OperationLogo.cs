/*
 * Forwards create-or-alter, delete and paste events for a Logo feature to the matching FrmLogo
 * method, passing the feature's ID and region.
 */
namespace VisionFeatures
{
    public class OperationLogo : OperationFeaturesObject
    {
        /// <summary>
        /// Each cast throws InvalidCastException unless frm is a FrmLogo and o is a
        /// FeaturesLogoHelper.
        /// </summary>
        public override void OnCreateAlter(VisionFeaturesHandle handle, FeaturesObject o, VisionWin.FrmObject frm)
        {
            ((FrmLogo)frm).SetData(o.ID, ((FeaturesLogoHelper)o).rect);
        }

        public override void OnDelete(VisionFeaturesHandle handle, FeaturesObject o, VisionWin.FrmObject frm)
        {
            ((FrmLogo)frm).DelData(o.ID, ((FeaturesLogoHelper)o).rect);
        }

        public override void OnPaste(VisionFeaturesHandle handle, FeaturesObject o, VisionWin.FrmObject frm)
        {
            ((FrmLogo)frm).PasteData(o.ID, ((FeaturesLogoHelper)o).rect);
        }
    }
}
