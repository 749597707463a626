/*
 * Runs 2D-code inspection features against a drawing area, a camera and a shared measurement list.
 * Setup calls draw and edit feature rectangles on the draw area. The threshold preview methods and
 * CheckTowDCode work on the camera's saved template image, while Result decodes a live HALCON
 * image on each run. Both decode paths hand the image to towDCodeClass first, then decode each
 * feature, draw its boxes and apply the optional string checks. initResultData builds the
 * measurement group whose ID is the form constant, and Result later writes into that group by
 * feature position.
 */
#region using

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using HalconDotNet;
using VisionFunction;
using VisionFeatures;
using DrawTools;
using CameraInterface;
using FileOperation;
using MeasurementDll;
using Common;

#endregion

namespace VisionFeatures
{
    public class ResultTwoCode : ResultObject
    {
        #region   私有变量
        /// <summary>
        /// The form ID is used both as the draw-layer key for every shape drawn here and as the ID
        /// of this feature's measurement group.
        /// </summary>
        private const int nDrawMeasure_TowDCode = (int)FromIDFeatures.nFrmTwoCodeID;
        /// <summary>
        /// Backing list of code features; when it is null or empty, Result and initResultData
        /// return at once.
        /// </summary>
        private FeaturesTwoCodeList _featuresTwoCodeList;
        public FeaturesTwoCodeList featuresTwoCodeList
        {
            set
            {
                _featuresTwoCodeList = value;
            }
            get
            {
                return _featuresTwoCodeList;
            }
        }
       /// <summary>
       /// Decoder that keeps the image passed to SetImage, so every decode path calls SetImage
       /// before CheckTowDCode.
       /// </summary>
       private TowDCodeClass  towDCodeClass = new TowDCodeClass();

        #endregion

        #region  构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ResultTwoCode(DrawTools.DrawArea drawArea, CameraBase CameraBase, MeasureDataList measureDataList)
        {
            // Stores the shared draw area, camera and measurement list on fields that the other
            // methods read.
            this.drawArea = drawArea;
            this.cameraBase = CameraBase;
            this._measureDataList = measureDataList;
        }
        #endregion
        #region  私有方法


        public void DrawObjectCopySwitch(bool isSwitch)
        {
            drawArea.bCopySwitch = isSwitch;
        }
        /// <summary>
        /// Draws each feature's rectangle in yellow under the form ID and refreshes once after the
        /// loop, not once per rectangle; a null list returns without a refresh.
        /// </summary>
        public void DrawAllRectangle(FeaturesTwoCodeList handle)
        {
            if (handle == null)
            {
                return;
            }
            for (int i = 0; i < handle.Count; i++)
            {
                drawArea.DrawRectangle(handle[i].ID, 0, handle[i].Name, handle[i].rect, Color.Yellow, nDrawMeasure_TowDCode, true, true);
            }
            drawArea.DrawObjectRefresh();
        }
        public void CommandRectangle(int id, string name)
        {
            // Starts the rectangle tool only when no shape with this id exists under the form ID,
            // so a second drawing is not started for the same feature.
            if (!drawArea.isDrawMeasureExist(nDrawMeasure_TowDCode, id))
            {
                // Passes measure ID 0 and line width 1, and turns on the name display for the new
                // rectangle.
                CommandTool(DrawToolType.toolMeasurementRectangle, name, id, 0, Color.Yellow, 1, true);
            }
        }
        public void DrawMeasureSurplusDel(int id)
        {
            drawArea.DrawMeasureDel(nDrawMeasure_TowDCode, id);
        }
        public void CommandPointer()
        {
            drawArea.ActiveTool = DrawToolType.toolPointer;
        }


        public void SelectDrawMeasureHighlight(int serialNumber)
        {
            drawArea.SelectMeasureHighlight(nDrawMeasure_TowDCode, serialNumber);

        }

        private void CommandTool(DrawToolType toolType, string name, int SerialNumber, Color lineColor, int lineWidth)
        {
            // This overload leaves nMeasureId and IsDisName at whatever values earlier calls left
            // them.
            _drawArea.ActiveTool = toolType;
            _drawArea.nFromID = nDrawMeasure_TowDCode;
            _drawArea.ActiveToolName = name;
            _drawArea.serialNumber = SerialNumber;
            _drawArea.LineColor = lineColor;
            _drawArea.LineWidth = lineWidth;
        }
        private void CommandTool(DrawToolType toolType, string name, int SerialNumber, int nMeasureID, Color lineColor, int lineWidth, bool isDisName = false)
        {
            // Sets the tool, the form ID, the serial number and the styling that the draw area
            // takes for the next shape the user draws.
            _drawArea.ActiveTool = toolType;
            _drawArea.nFromID = nDrawMeasure_TowDCode;
            _drawArea.ActiveToolName = name;
            _drawArea.serialNumber = SerialNumber;
            _drawArea.LineColor = lineColor;
            _drawArea.LineWidth = lineWidth;
            _drawArea.nMeasureId = nMeasureID;
            _drawArea.IsDisName = isDisName;
        }
        /// <summary>
        /// 左边列表点击后，右边显示对应的定位框
        /// </summary>
        public void DrawResultLoca(int id, FunctionLocationList listLoca)
        {
            // Clears earlier result overlays first, then draws only the first location whose ID
            // matches: its location rectangle in yellow labelled "Loca"+ID and its search
            // rectangle in blue labelled "Sear"+ID. With no match, the refresh leaves the result
            // layer empty.
            drawArea.DrawResultClear();
            for (int i = 0; i < listLoca.Count; i++)
            {
                if (listLoca[i].ID == id)
                {
                    drawArea.DrawResultRectangle("Loca" + listLoca[i].ID, listLoca[i].locaRect.X, listLoca[i].locaRect.Y, listLoca[i].locaRect.Width, listLoca[i].locaRect.Height, 1, Color.Yellow, new System.Drawing.Point(listLoca[i].locaRect.X, listLoca[i].locaRect.Y));
                    drawArea.DrawResultRectangle("Sear" + listLoca[i].ID, listLoca[i].searchRect.X, listLoca[i].searchRect.Y, listLoca[i].searchRect.Width, listLoca[i].searchRect.Height, 1, Color.Blue, new System.Drawing.Point(listLoca[i].searchRect.X, listLoca[i].searchRect.Y));
                    break;
                }
            }
            drawArea.Refresh();
        }
        public void DrawResultClear()
        {
            drawArea.DrawResultClear();
            drawArea.Refresh();
        }
        public void DrawAllDel()
        {
            drawArea.DrawObjectAllClear();
        }
        public void PinThShellValue(int index, Rectangle rect, int nThShellValue)
        {
            // Declared outside the try so the catch can still fall back to the template image.
            IntPtr BaseImage = IntPtr.Zero;
            try
            {
                int nWidth = _cameraBase.nWidth;
                int nHeight = _cameraBase.nHeight;
                BaseImage = _cameraBase.GetModeImage();
                if (BaseImage == IntPtr.Zero)
                {
                    Popup.Pop.Instance.Prompt("模板图不能为空，请先保存模板图！");
                    return;
                }
                // Thresholds the template inside rect with a single value and writes the output
                // buffer into cameraBase.intPtrTHImageBuffer by ref. The preview shows that buffer
                // when it is non-zero and otherwise the plain template.
                AlgorithmDll.AlgorithmPin.Threshold(BaseImage, nWidth, nHeight, rect, nThShellValue, ref cameraBase.intPtrTHImageBuffer);
                if (cameraBase.intPtrTHImageBuffer != IntPtr.Zero)
                {
                    drawArea.SetTemplateData(cameraBase.intPtrTHImageBuffer);
                }
                else
                {
                    drawArea.SetTemplateData(BaseImage);
                }
            }
            catch
            {
                // On an exception the preview uses whatever the shared threshold buffer holds,
                // which can still be an earlier call's result.
                if (cameraBase.intPtrTHImageBuffer != IntPtr.Zero)
                {
                    drawArea.SetTemplateData(cameraBase.intPtrTHImageBuffer);
                }
                else
                {
                    drawArea.SetTemplateData(BaseImage);
                }
            }
        }
        public void PinThShellDoubleValue(int index, Rectangle rect, int nThShellMinValue, int nThShellMaxValue)
        {
            IntPtr BaseImage = _cameraBase.GetModeImage();
            try
            {
                if (BaseImage == IntPtr.Zero)
                {
                    Popup.Pop.Instance.Prompt("模板图不能为空，请先保存模板图！");
                    return;
                }
                // Two-bound threshold into the same shared buffer. Unlike the single-bound method,
                // the catch below shows the plain template instead of the buffer.
                AlgorithmDll.AlgorithmPin.ThresholdD(BaseImage, _cameraBase.nWidth, _cameraBase.nHeight, rect, nThShellMinValue, nThShellMaxValue, ref cameraBase.intPtrTHImageBuffer);
                if (cameraBase.intPtrTHImageBuffer != IntPtr.Zero)
                {
                    drawArea.SetTemplateData(cameraBase.intPtrTHImageBuffer);
                }
                else
                {
                    drawArea.SetTemplateData(BaseImage);
                }
            }
            catch
            {
                drawArea.SetTemplateData(BaseImage);
            }
        }
        public void CheckTowDCode(int index, List<int> listLocaID, FeaturesTwoCodeList featuresTwoCodeList, VisionFunctionHandle functionHandle, out List< TowDCodeResult> listTowDCodeResult)
        {
            try
            { 
                // Test run on the template image. First runs every location algorithm and marks
                // each found center with a green cross, or a red cross when it fails, so the user
                // sees which locations the codes depend on.
                drawArea.DrawResultClear();
                for (int i = 0; i < functionHandle.visionFunction.functionLocationList.Count; i++)
                {
                    LocationResult result = new LocationResult();
                    FunctionLocationHelper helper = functionHandle.visionFunction.functionLocationList[i];
                    LocationPara locaPara = new LocationPara();
                    locaPara.dAngleStart = helper.dBeginAngle;
                    locaPara.dAngleEnd = helper.dEndAngle;
                    locaPara.dScore = helper.dLocaScore;
                    locaPara.rectLocation = helper.locaRect;
                    locaPara.rectSearch = helper.searchRect;
                    // Each location result is written under the helper's ID, and the decode loop
                    // below reads those results through listLocation.
                    functionHandle.resultFunction.resultLocation.FindLocationAlgorithm(index, helper.ID, locaPara, ref result);
                    if (result.bOK)
                    {
                        drawArea.DrawResultCrossLine("", (float)result.ptCenter.dX, (float)result.ptCenter.dY, 2, 5, Color.Green);
                    }
                    else
                    {
                        drawArea.DrawResultCrossLine("", (float)result.ptCenter.dX, (float)result.ptCenter.dY, 2, 5, Color.Red);
                    }
                }
                // listLocaID runs parallel to featuresTwoCodeList: entry i is the 1-based location
                // ID for feature i, and 0 means none.
                listTowDCodeResult = new List<TowDCodeResult>();
                IntPtr BaseImage = _cameraBase.GetModeImage();
                towDCodeClass.SetImage(BaseImage, _cameraBase.nWidth, _cameraBase.nHeight);
                for (int i = 0; i < featuresTwoCodeList.Count; i++)
                {
                    Location location = null;
                    // Example: with three locations, an ID of 2 uses listLocation[1], while 0 or 4
                    // leaves location null. If listLocaID is shorter than the feature list, the
                    // outer catch sets the output to null.
                    if (listLocaID[i] != 0 && listLocaID[i] <= functionHandle.resultFunction.resultLocation.listLocation.Count)
                    {
                        location = functionHandle.resultFunction.resultLocation.listLocation[listLocaID[i] - 1];
                    }

                    TowDCodeResult result = new TowDCodeResult();
                    // Per-feature catch, so a decode failure marks only this feature NG with an
                    // empty string and the loop goes on.
                    try
                    {
                        towDCodeClass.CheckTowDCode(location, featuresTwoCodeList[i].rect, featuresTwoCodeList[i].towDCodeType, ref result);
                    }
                    catch
                    {
                        result.bOK = false;
                        result.strResult = "";
                    }

                    RotateRect rect = result.rectResult;
                    // The box's top-left is taken as center minus the full width and height, and
                    // the size is passed unchanged. Example: center (100,50), width 20, height 10
                    // gives nX 80, nY 40, 20 by 10.
                    int nX = Convert.ToInt32(rect.dXCenter - rect.dWidth);
                    int nY = Convert.ToInt32(rect.dYCenter - rect.dHeight);
                    int nWidth = Convert.ToInt32(rect.dWidth);
                    int nHeight = Convert.ToInt32(rect.dHeight);
                    double dAngle = rect.dAngle;
                    drawArea.DrawResultRotateRectangle("", nX, nY, nWidth, nHeight, dAngle, result.bOK);

                    // Second box uses rectDrawResult and is labelled Name+ID; the first box above
                    // is unlabelled.
                    rect = result.rectDrawResult;
                    nX = Convert.ToInt32(rect.dXCenter - rect.dWidth);
                    nY = Convert.ToInt32(rect.dYCenter - rect.dHeight);
                    nWidth = Convert.ToInt32(rect.dWidth);
                    nHeight = Convert.ToInt32(rect.dHeight);
                    dAngle = rect.dAngle;
                    drawArea.DrawResultRotateRectangle(featuresTwoCodeList[i].Name + featuresTwoCodeList[i].ID, nX, nY, nWidth, nHeight, dAngle, result.bOK);

                    // With contrast on, the exact-match string and the must-contain string are
                    // each checked only when non-empty, and either failing turns the result NG.
                    // Example: strCodeContrast "", strCodeContains "AB", decoded "XABY" stays OK.
                    if (featuresTwoCodeList[i].bCodeContrast)
                    {
                        bool isResult = true;
                        if (featuresTwoCodeList[i].strCodeContrast != "" && featuresTwoCodeList[i].strCodeContrast != result.strResult)
                        {
                            isResult = false;
                        }
                        if (featuresTwoCodeList[i].strCodeContains != "" && !result.strResult.Contains(featuresTwoCodeList[i].strCodeContains))
                        {
                            isResult = false;
                        }
                        if(!isResult)
                        {
                            result.bOK = false;
                        }
                    }

                    #region 输出结果
                    listTowDCodeResult.Add(result);
                    #endregion
                }
                // Shows the untouched template again, replacing any threshold preview left on the
                // draw area.
                drawArea.SetTemplateData(BaseImage);
            }
            catch
            {
                // Any exception outside the per-feature catch drops the whole list to null, so
                // callers must handle a null output.
                listTowDCodeResult = null;
                Popup.Pop.Instance.Error("检测失败。");
            }
        }
        #endregion




        #region  公开方法
        #region  Result继承
        public override void Result(int index, HObject hImage, List<bool> listIsFindLoca, VisionFunctionHandle functionHandle, object thisLock, ref bool isResultState)
        {
            // These early returns leave isResultState untouched. The method only ever sets it to
            // false, so the caller supplies the starting value.
            if (_featuresTwoCodeList == null ||_featuresTwoCodeList.Count <= 0)
            {
                return;
            }
            if (!_featuresTwoCodeList.isCheck)
            {
                return;
            }
            try
            {
                int nMeasureIndex = 0;
                // Finds this feature's measurement group by ID. If no group has that ID,
                // nMeasureIndex stays 0 and the first group is written.
                for (int i = 0; i < measureDataList.Count; i++)
                {
                    if (measureDataList[i].ID == nDrawMeasure_TowDCode)
                    {                     
                        nMeasureIndex = i;
                        break;
                    }
                }
                // n is the entry index inside the group. It moves forward once per feature, on the
                // null-result path as well, so feature i always maps to entry i.
                int n = 0;
                // Live runs pass a HALCON image, not the template pointer used by CheckTowDCode.
                towDCodeClass.SetImage(hImage);
                for (int i = 0; i < _featuresTwoCodeList.Count; i++)
                {
                    FeaturesTwoCodeHelper helper = _featuresTwoCodeList[i];

                    Location location = null;
                    try
                    {
                        // The listIsFindLoca lookup runs first. Example: nLocaID 0 indexes -1, the
                        // List throws, and the catch leaves location null, as it does for a
                        // location that was not found.
                        if (listIsFindLoca[helper.nLocaID-1] && helper.nLocaID != 0 && helper.nLocaID <= functionHandle.resultFunction.resultLocation.listLocation.Count)
                        {
                            location = functionHandle.resultFunction.resultLocation.listLocation[helper.nLocaID - 1];
                        }
                    }
                    catch
                    {
                        location = null;
                    }

                    TowDCodeResult result = new TowDCodeResult();
                    try
                    {
                        towDCodeClass.CheckTowDCode(location, helper.rect, helper.towDCodeType, ref result);
                    }
                    catch
                    {
                        result.bOK = false;
                        result.strResult = "";
                    }


                    // result is passed by ref, so the decoder can replace it with null. That case
                    // counts as NG, skips drawing and the data update, and still advances n.
                    if (result == null)
                    {
                        isResultState = false;
                        n++;
                        continue;
                    }
                    if (!result.bOK)
                    {
                        isResultState = false;
                    }
                    RotateRect rect = result.rectResult;
                    int nX = Convert.ToInt32(rect.dXCenter - rect.dWidth);
                    int nY = Convert.ToInt32(rect.dYCenter - rect.dHeight);
                    int nWidth = Convert.ToInt32(rect.dWidth);
                    int nHeight = Convert.ToInt32(rect.dHeight);
                    double dAngle = rect.dAngle;
                    drawArea.DrawResultRotateRectangle("", nX, nY, nWidth, nHeight, dAngle, result.bOK);

                    rect = result.rectDrawResult;
                    nX = Convert.ToInt32(rect.dXCenter - rect.dWidth);
                    nY = Convert.ToInt32(rect.dYCenter - rect.dHeight);
                    nWidth = Convert.ToInt32(rect.dWidth);
                    nHeight = Convert.ToInt32(rect.dHeight);
                    dAngle = rect.dAngle;
                    drawArea.DrawResultRotateRectangle(helper.Name + helper.ID, nX, nY, nWidth, nHeight, dAngle, result.bOK);

                    if (helper.bCodeContrast)
                    {
                        bool isResult = true;
                        if (helper.strCodeContrast != "" && helper.strCodeContrast != result.strResult)
                        {
                            isResult = false;
                        }
                        if (helper.strCodeContains != "" && !result.strResult.Contains(helper.strCodeContains))
                        {
                            isResult = false;
                        }
                        if (!isResult)
                        {
                            result.bOK = false;
                            isResultState = false;
                        }
                        // ActualValue holds the expected string when contrast is on and an empty
                        // string otherwise, while Value below holds the decoded string.
                        _measureDataList[nMeasureIndex][n].ActualValue = helper.strCodeContrast;
                    }
                    else
                    {
                        _measureDataList[nMeasureIndex][n].ActualValue = "";
                    }

                    _measureDataList[nMeasureIndex][n].Name = helper.Name + helper.ID.ToString();
                    _measureDataList[nMeasureIndex][n].Value = result.strResult ;
                    _measureDataList[nMeasureIndex][n].isGood = result.bOK;
                    // Run counters add up across calls and start from the totals loaded in
                    // initResultData.
                    _measureDataList[nMeasureIndex][n].Count += 1;
                    if (result.bOK)
                    {
                        _measureDataList[nMeasureIndex][n].OKCount += 1;
                    }
                    else
                    {
                        _measureDataList[nMeasureIndex][n].NGCount += 1;
                    }
            
                    n++;
                }
                // The group's flag takes isResultState, which may already be false from earlier
                // features or from the caller.
                _measureDataList[nMeasureIndex].isGood = isResultState;
            }
            catch
            {
                // An exception here, such as n going past the group's entries, fails the whole
                // result and logs it.
                isResultState = false;
                LogFile.Instance.LogResultError("[TwoCode]Result Error");
            }
        }
        public void Update(FeaturesTwoCodeList featuresTwoCodeList)
        {
            // Same effect as the featuresTwoCodeList setter.
            _featuresTwoCodeList = featuresTwoCodeList;
        }
        public void initResultData(int index, string filePath)
        {
            if (_featuresTwoCodeList == null || _featuresTwoCodeList.Count <= 0)
            {
                return;
            }
            // If the group already exists, it is removed through Remove(i) when checking is off,
            // or else kept as it is. Either way the method returns, so no second group is added.
            for (int i = 0; i < measureDataList.Count; i++)
            {
                if (measureDataList[i].ID == nDrawMeasure_TowDCode)
                {
                    if (!_featuresTwoCodeList.isCheck)
                    {
                        measureDataList.Remove(i);
                    }
                    return;
                }
            }
            if (!_featuresTwoCodeList.isCheck)
            {
                return;
            }
            int nID = 1;

            // Overall totals come from the result file for this index. NG is derived, for example
            // 120 runs with 115 OK gives 5.
            ParamItem paramItem = ResultFile.Instance.read(index, filePath);
            measureDataList.Total = paramItem.Count;
            measureDataList.OKCount = paramItem.okCount;
            measureDataList.NGCount = paramItem.Count - paramItem.okCount;
            MeasureDatas measureDatas = new MeasureDatas();
            measureDatas.Name = "TwoCode检测结果";
            measureDatas.ID = nDrawMeasure_TowDCode;
            // Always builds 200 entries with IDs 1 to 200, whatever the feature count. Result
            // addresses them by feature position, so a feature past the 200th has no entry.
            for (int i = 0; i < 200; i++)
            {

                MeasureData measureData = new MeasureData();


                // Each entry's stored counts are read under the key "<form ID>_<entry ID>", for
                // example the form ID followed by "_3" for the third entry.
                ParamItem paramItemSub = ResultFile.Instance.read(index,nDrawMeasure_TowDCode + "_" + nID, filePath);
                measureData.ID = nID;
                measureData.Count = paramItemSub.Count;
                measureData.OKCount = paramItemSub.okCount;
                measureData.NGCount = paramItemSub.Count -paramItemSub.okCount;
                measureDatas.Add(measureData);

                nID = nID + 1;
            }
            // The group is added only after all 200 entries are filled.
            measureDataList.Add(measureDatas);
        }
        #endregion
        #endregion
    }
}
