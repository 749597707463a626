/*
 * Passes create/alter, delete and paste events for a feature object on to its editing form. The
 * base class does nothing for each event. Each subclass casts the form and the object to one
 * concrete pair of types and passes the object's ID and search rectangle to SetData, DelData or
 * PasteData. Because the pairing is fixed, a form or object of another type throws
 * InvalidCastException. No shown override reads the handle parameter.
 */
using VisionFunction;
using MeasurementDll;

namespace VisionFeatures
{
    public class OperationFeaturesObject
    {
        /// <summary>
        /// Empty default, so calling any event on the base type leaves the form unchanged.
        /// </summary>
        public virtual void OnCreateAlter(VisionFeaturesHandle handle, FeaturesObject o, VisionWin.FrmObject frm)
        {
        }

        public virtual void OnDelete(VisionFeaturesHandle handle, FeaturesObject o, VisionWin.FrmObject frm)
        {
        }

        public virtual void OnPaste(VisionFeaturesHandle handle, FeaturesObject o, VisionWin.FrmObject frm)
        {
        }
    }

    public class OperationOneCode : OperationFeaturesObject
    {
        /// <summary>
        /// Sends the same ID and rectangle pair as OnDelete and OnPaste; only the form method
        /// differs.
        /// </summary>
        public override void OnCreateAlter(VisionFeaturesHandle handle, FeaturesObject o, VisionWin.FrmObject frm)
        {
            ((FrmOneCode)frm).SetData(o.ID, ((FeaturesOneCodeHelper)o).rect);
        }

        public override void OnDelete(VisionFeaturesHandle handle, FeaturesObject o, VisionWin.FrmObject frm)
        {
            ((FrmOneCode)frm).DelData(o.ID, ((FeaturesOneCodeHelper)o).rect);
        }

        public override void OnPaste(VisionFeaturesHandle handle, FeaturesObject o, VisionWin.FrmObject frm)
        {
            ((FrmOneCode)frm).PasteData(o.ID, ((FeaturesOneCodeHelper)o).rect);
        }
    }

    public class OperationBlob : OperationFeaturesObject
    {
        /// <summary>
        /// Same pattern as OperationOneCode, but the casts require FrmBlob and FeaturesBlobHelper.
        /// </summary>
        public override void OnCreateAlter(VisionFeaturesHandle handle, FeaturesObject o, VisionWin.FrmObject frm)
        {
            ((FrmBlob)frm).SetData(o.ID, ((FeaturesBlobHelper)o).rect);
        }

        public override void OnDelete(VisionFeaturesHandle handle, FeaturesObject o, VisionWin.FrmObject frm)
        {
            ((FrmBlob)frm).DelData(o.ID, ((FeaturesBlobHelper)o).rect);
        }

        public override void OnPaste(VisionFeaturesHandle handle, FeaturesObject o, VisionWin.FrmObject frm)
        {
            ((FrmBlob)frm).PasteData(o.ID, ((FeaturesBlobHelper)o).rect);
        }
    }
}
