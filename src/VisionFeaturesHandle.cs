/*
 * Connects drawing-area shapes, the stored feature lists and result evaluation for one camera. A
 * shape's form ID picks the feature kind; a new helper is built from the shape's rectangle, and
 * the per-kind operation object in the array is handed this handle to apply a create or alter,
 * delete or paste. Saving, loading and clearing are passed on to the VisionFeatures instance,
 * while result work goes to ResultFeatures. UpdateData passes the current feature lists to that
 * object.
 */
using System;
using System.Collections.Generic;
using HalconDotNet;
using VisionFunction;
using DrawTools;


namespace VisionFeatures
{
    public class VisionFeaturesHandle
    {
        const string entryName = "Param";
        const string entryType = "Type";

        VisionFeatures _visionFeatures;
        ResultFeatures _resultFeatures;
        /// <summary>
        /// Indexed by the integer value of FeaturesType, so an operation is found directly from a
        /// feature's ToolType.
        /// </summary>
        OperationFeaturesObject[] _operationObject;

        public VisionFeatures visionFeatures
        {
            get
            {
                return _visionFeatures;
            }
            set
            {
                _visionFeatures = value;
            }
        }

        public ResultFeatures resultFeatures
        {
            get
            {
                return _resultFeatures;
            }
            set
            {
                _resultFeatures = value;
            }
        }

        public OperationFeaturesObject[] OperationObject
        {
            get
            {
                return _operationObject;               
            }
            set
            {
                _operationObject = value;
            }
        }

        public VisionFeaturesHandle(DrawTools.DrawArea drawArea, CameraInterface.CameraBase CameraBase, Common.MeasureDataList measureDataList)
        {
            _visionFeatures = new VisionFeatures();
            _resultFeatures = new ResultFeatures(drawArea, CameraBase, measureDataList);

            // The array has NumberOfVisionTools slots, and only the four feature kinds get an
            // operation. A ToolType with no slot filled here would give a null entry at dispatch.
            _operationObject = new OperationFeaturesObject[(int)FeaturesType.NumberOfVisionTools];
            _operationObject[(int)FeaturesType.Blob] = new OperationBlob();
            _operationObject[(int)FeaturesType.Logo] = new OperationLogo();
            _operationObject[(int)FeaturesType.OneCode] = new OperationOneCode();
            _operationObject[(int)FeaturesType.TwoCode] = new OperationTwoCode();
            
        }


        /// <summary>
        /// Builds a new helper from a drawn shape and does not look anything up in the stored
        /// lists. The shape must be a DrawRectangle, or the cast throws. Its SerialNumber and Name
        /// become the helper's ID and Name.
        /// </summary>
        FeaturesObject GetVisionFeatures(DrawObject o)
        {
            FeaturesObject featuresObject = null;
            if (o.nFromID == (int)FromIDFeatures.nFrmBlobID)
            {
                featuresObject = new FeaturesBlobHelper();
                featuresObject.ToolType = FeaturesType.Blob;
                ((FeaturesBlobHelper)featuresObject).rect = ((DrawRectangle)o).GetImageRectangle();
            }
            else if (o.nFromID == (int)FromIDFeatures.nFrmLogoID)
            {
                featuresObject = new FeaturesLogoHelper();
                featuresObject.ToolType = FeaturesType.Logo;
                ((FeaturesLogoHelper)featuresObject).rect = ((DrawRectangle)o).GetImageRectangle();
            }
            else if (o.nFromID == (int)FromIDFeatures.nFrmOneCodeID)
            {
                featuresObject = new FeaturesOneCodeHelper();
                featuresObject.ToolType = FeaturesType.OneCode;
                ((FeaturesOneCodeHelper)featuresObject).rect = ((DrawRectangle)o).GetImageRectangle();
            }
            else if (o.nFromID == (int)FromIDFeatures.nFrmTwoCodeID)
            {
                featuresObject = new FeaturesTwoCodeHelper();
                featuresObject.ToolType = FeaturesType.TwoCode;
                ((FeaturesTwoCodeHelper)featuresObject).rect = ((DrawRectangle)o).GetImageRectangle();
            }
            // If nFromID matches none of the four form IDs, featuresObject is still null here and
            // this line throws NullReferenceException, which the callers' catch blocks turn into a
            // failure prompt.
            featuresObject.ID = o.SerialNumber;
            featuresObject.Name = o.Name;
            
            return featuresObject;
        }


        /// <summary>
        /// 创建图形
        /// </summary>
        /// <param name="o">图形</param>
        public void CreateAlter(DrawTools.DrawObject o, VisionWin.FrmObject frm)
        {
            try
            {
                FeaturesObject featuresObject = GetVisionFeatures(o);
                // The handle passes itself so the operation object can reach the feature lists and
                // results through its properties.
                _operationObject[(int)featuresObject.ToolType].OnCreateAlter(this,featuresObject, frm);
            }
            catch
            {
                // Any exception, whether from building the helper or from the operation, ends up
                // here and is shown only as a generic prompt.
                Popup.Pop.Instance.Prompt("图形修改失败！");
            }
        }

 
        /// <summary>
        /// 删除图形
        /// </summary>
        /// <param name="o">图形</param>
        public void Del(DrawTools.DrawObject o, VisionWin.FrmObject frm)
        {
            try
            {
                FeaturesObject featuresObject = GetVisionFeatures(o);
                // Deletion uses a freshly built helper that carries the shape's ID and Name; it is
                // not the instance stored in the list.
                _operationObject[(int)featuresObject.ToolType].OnDelete(this, featuresObject, frm);
            }
            catch
            {
                Popup.Pop.Instance.Prompt("图形删除失败！");
            }
        }


        /// <summary>
        /// 复制图形
        /// </summary>
        /// <param name="o">图形</param>
        public void Paste(DrawTools.DrawObject o, VisionWin.FrmObject frm)
        {
            try
            {
                FeaturesObject featuresObject = GetVisionFeatures(o);
                // Pasting follows the same dispatch path, through the operation's OnPaste.
                _operationObject[(int)featuresObject.ToolType].OnPaste(this, featuresObject, frm);
            }
            catch
            {
                Popup.Pop.Instance.Prompt("图形复制失败！");
            }
            
        }


        public void Clear()
        {
            _visionFeatures.Clear();
        }

        /// <summary>
        /// The non-short-circuit &amp; makes all four saves run even after one returns false, so a
        /// failing kind does not stop the others from being written.
        /// </summary>
        public bool SaveToXML(Helper.Xml xml, int index)
        {
            // 四个列表都保存，全部成功才返回true
            return _visionFeatures.SaveToXMLBlob(xml, index) & _visionFeatures.SaveToXMLLogo(xml, index)
                & _visionFeatures.SaveToXMLOneCode(xml, index) & _visionFeatures.SaveToXMLTwoCode(xml, index);
        }

        public void LoadFromXML(Helper.Xml xml, int index)
        {
            try
            {
                _visionFeatures.LoadFromXML(xml, index);
            }
            catch (Exception e)
            {
                Popup.Pop.Instance.Error(e.Message.ToString());
            }
        }


        /// <summary>
        /// Calls two Result overloads in order, the measurement one and then the image one. Both
        /// receive the same lock and the same isResultState by reference, so the second call sees
        /// any change made by the first.
        /// </summary>
        public void Result(int index, HObject hImage, MeasurementDll.ClassMeasure classMeasure, List<bool> listIsFindLoca, VisionFunctionHandle functionHandle, object thisLock, ref bool isResultState)
        {
            _resultFeatures.Result(index, classMeasure, listIsFindLoca, functionHandle, thisLock, ref isResultState);
            _resultFeatures.Result(index, hImage, listIsFindLoca, functionHandle, thisLock, ref isResultState);
        }

        /// <summary>
        /// 界面数据UI添加到结果集合中
        /// </summary>
        public void UpdateData()
        {
            // Hands over the current VisionFeatures instance, so the result side works with
            // whatever the lists hold at the time of this call.
            _resultFeatures.UpdateData(_visionFeatures);
        }

        public void initResultData(int index, string filePath)
        {
            _resultFeatures.initResultData(index, filePath);
        }
    }
}
