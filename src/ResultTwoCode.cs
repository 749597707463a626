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
        private const int nDrawMeasure_TowDCode = (int)FromIDFeatures.nFrmTwoCodeID;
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
       private TowDCodeClass  towDCodeClass = new TowDCodeClass();

        #endregion

        #region  构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ResultTwoCode(DrawTools.DrawArea drawArea, CameraBase CameraBase, MeasureDataList measureDataList)
        {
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
            if (!drawArea.isDrawMeasureExist(nDrawMeasure_TowDCode, id))
            {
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
            _drawArea.ActiveTool = toolType;
            _drawArea.nFromID = nDrawMeasure_TowDCode;
            _drawArea.ActiveToolName = name;
            _drawArea.serialNumber = SerialNumber;
            _drawArea.LineColor = lineColor;
            _drawArea.LineWidth = lineWidth;
        }
        private void CommandTool(DrawToolType toolType, string name, int SerialNumber, int nMeasureID, Color lineColor, int lineWidth, bool isDisName = false)
        {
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
            IntPtr BeaseImage = IntPtr.Zero;
            try
            {
                int nWidth = _cameraBase.nWidth;
                int nHeith = _cameraBase.nHeight;
                BeaseImage = _cameraBase.GetModeImage();
                if (BeaseImage == IntPtr.Zero)
                {
                    Popup.Pop.Instance.Prompt("模板图不能为空，请先保存模板图！");
                    return;
                }
                AlgorithmDll.AlgorithmPin.Threshold(BeaseImage, nWidth, nHeith, rect, nThShellValue, ref cameraBase.intPtrTHImageBuffer);
                if (cameraBase.intPtrTHImageBuffer != IntPtr.Zero)
                {
                    drawArea.SetTemplateData(cameraBase.intPtrTHImageBuffer);
                }
                else
                {
                    drawArea.SetTemplateData(BeaseImage);
                }
            }
            catch
            {
                if (cameraBase.intPtrTHImageBuffer != IntPtr.Zero)
                {
                    drawArea.SetTemplateData(cameraBase.intPtrTHImageBuffer);
                }
                else
                {
                    drawArea.SetTemplateData(BeaseImage);
                }
            }
        }
        public void PinThShellDoubleValue(int index, Rectangle rect, int nThShellMinValue, int nThShellMaxValue)
        {
            IntPtr BeaseImage = _cameraBase.GetModeImage();
            try
            {
                if (BeaseImage == IntPtr.Zero)
                {
                    Popup.Pop.Instance.Prompt("模板图不能为空，请先保存模板图！");
                    return;
                }
                AlgorithmDll.AlgorithmPin.ThresholdD(BeaseImage, _cameraBase.nWidth, _cameraBase.nHeight, rect, nThShellMinValue, nThShellMaxValue, ref cameraBase.intPtrTHImageBuffer);
                if (cameraBase.intPtrTHImageBuffer != IntPtr.Zero)
                {
                    drawArea.SetTemplateData(cameraBase.intPtrTHImageBuffer);
                }
                else
                {
                    drawArea.SetTemplateData(BeaseImage);
                }
            }
            catch
            {
                drawArea.SetTemplateData(BeaseImage);
            }
        }
        public void CheckTowDCode(int index, List<int> listLocaID, FeaturesTwoCodeList featuresTwoCodeList, VisionFunctionHandle listVisionFunctionParam, out List< TowDCodeResult> listTowDCodeResult)
        {
            try
            { 
                drawArea.DrawResultClear();
                for (int i = 0; i < listVisionFunctionParam.visionFunction.functionLocationList.Count; i++)
                {
                    LocationResult result = new LocationResult();
                    FunctionLocationHelper helper = listVisionFunctionParam.visionFunction.functionLocationList[i];
                    LocationPara locaPara = new LocationPara();
                    locaPara.dAngleStart = helper.dBeginAngle;
                    locaPara.dAngleEnd = helper.dEndAngle;
                    locaPara.dScore = helper.dLocaScore;
                    locaPara.rectLocation = helper.locaRect;
                    locaPara.rectSearch = helper.searchRect;
                    listVisionFunctionParam.resultFunction.resultLocation.FindLocationAlgorithm(index, helper.ID, locaPara, ref result);
                    if (result.bOK)
                    {
                        drawArea.DrawResultCrossLine("", (float)result.ptCenter.dX, (float)result.ptCenter.dY, 2, 5, Color.Green);
                    }
                    else
                    {
                        drawArea.DrawResultCrossLine("", (float)result.ptCenter.dX, (float)result.ptCenter.dY, 2, 5, Color.Red);
                    }
                }
                listTowDCodeResult = new List<TowDCodeResult>();
                IntPtr BaseImage = _cameraBase.GetModeImage();
                towDCodeClass.SetImage(BaseImage, _cameraBase.nWidth, _cameraBase.nHeight);
                for (int i = 0; i < featuresTwoCodeList.Count; i++)
                {
                    Location locationtemp = null;
                    if (listLocaID[i] != 0 && listLocaID[i] <= listVisionFunctionParam.resultFunction.resultLocation.listLocation.Count)
                    {
                        locationtemp = listVisionFunctionParam.resultFunction.resultLocation.listLocation[listLocaID[i] - 1];
                    }

                    TowDCodeResult result = new TowDCodeResult();
                    try
                    {
                        towDCodeClass.CheckTowDCode(locationtemp, featuresTwoCodeList[i].rect, featuresTwoCodeList[i].towDCodeType, ref result);
                    }
                    catch
                    {
                        result.bOK = false;
                        result.strResult = "";
                    }

                    RotateRect rect = result.rectResult;
                    int nX = Convert.ToInt32(rect.dXCenter - rect.dWidth);
                    int nY = Convert.ToInt32(rect.dYCenter - rect.dHeight);
                    int nWidth = Convert.ToInt32(rect.dWidth);
                    int nHeigth = Convert.ToInt32(rect.dHeight);
                    double dAngle = rect.dAngle;
                    drawArea.DrawResultRotateRectangle("", nX, nY, nWidth, nHeigth, dAngle, result.bOK);

                    rect = result.rectDrawResult;
                    nX = Convert.ToInt32(rect.dXCenter - rect.dWidth);
                    nY = Convert.ToInt32(rect.dYCenter - rect.dHeight);
                    nWidth = Convert.ToInt32(rect.dWidth);
                    nHeigth = Convert.ToInt32(rect.dHeight);
                    dAngle = rect.dAngle;
                    drawArea.DrawResultRotateRectangle(featuresTwoCodeList[i].Name + featuresTwoCodeList[i].ID, nX, nY, nWidth, nHeigth, dAngle, result.bOK);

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
                drawArea.SetTemplateData(BaseImage);
            }
            catch
            {
                listTowDCodeResult = null;
                Popup.Pop.Instance.Error("检测失败。");
            }
        }
        #endregion




        #region  公开方法
        #region  Result继承
        public override void Result(int index, HObject hImage, List<bool> listIsFindLoca, VisionFunctionHandle functionHandle, object thisLock, ref bool isResultState)
        {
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
                int nIndexTemp = 0;
                for (int i = 0; i < measureDataList.Count; i++)
                {
                    if (measureDataList[i].ID == nDrawMeasure_TowDCode)
                    {                     
                        nIndexTemp = i;
                        break;
                    }
                }
                int n = 0;
                towDCodeClass.SetImage(hImage);
                for (int i = 0; i < _featuresTwoCodeList.Count; i++)
                {
                    FeaturesTwoCodeHelper helper = _featuresTwoCodeList[i];

                    Location locationtemp = null;
                    try
                    {
                        if (listIsFindLoca[helper.nLocaID-1] && helper.nLocaID != 0 && helper.nLocaID <= functionHandle.resultFunction.resultLocation.listLocation.Count)
                        {
                            locationtemp = functionHandle.resultFunction.resultLocation.listLocation[helper.nLocaID - 1];
                        }
                    }
                    catch
                    {
                        locationtemp = null;
                    }

                    TowDCodeResult result = new TowDCodeResult();
                    try
                    {
                        towDCodeClass.CheckTowDCode(locationtemp, helper.rect, helper.towDCodeType, ref result);
                    }
                    catch
                    {
                        result.bOK = false;
                        result.strResult = "";
                    }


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
                    int nHeigth = Convert.ToInt32(rect.dHeight);
                    double dAngle = rect.dAngle;
                    drawArea.DrawResultRotateRectangle("", nX, nY, nWidth, nHeigth, dAngle, result.bOK);

                    rect = result.rectDrawResult;
                    nX = Convert.ToInt32(rect.dXCenter - rect.dWidth);
                    nY = Convert.ToInt32(rect.dYCenter - rect.dHeight);
                    nWidth = Convert.ToInt32(rect.dWidth);
                    nHeigth = Convert.ToInt32(rect.dHeight);
                    dAngle = rect.dAngle;
                    drawArea.DrawResultRotateRectangle(helper.Name + helper.ID, nX, nY, nWidth, nHeigth, dAngle, result.bOK);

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
                        _measureDataList[nIndexTemp][n].ActualValue = helper.strCodeContrast;
                    }
                    else
                    {
                        _measureDataList[nIndexTemp][n].ActualValue = "";
                    }

                    _measureDataList[nIndexTemp][n].Name = helper.Name + helper.ID.ToString();
                    _measureDataList[nIndexTemp][n].Value = result.strResult ;
                    _measureDataList[nIndexTemp][n].isGood = result.bOK;
                    _measureDataList[nIndexTemp][n].Count += 1;
                    if (result.bOK)
                    {
                        _measureDataList[nIndexTemp][n].OKCount += 1;
                    }
                    else
                    {
                        _measureDataList[nIndexTemp][n].NGCount += 1;
                    }
            
                    n++;
                }
                _measureDataList[nIndexTemp].isGood = isResultState;
            }
            catch
            {
                isResultState = false;
                LogFile.Instance.LogResultError("[TwoCode]Result Error");
            }
        }
        public void Update(FeaturesTwoCodeList featuresTwoCodeList)
        {
            _featuresTwoCodeList = featuresTwoCodeList;
        }
        public void initResultData(int index, string filePath)
        {
            if (_featuresTwoCodeList == null || _featuresTwoCodeList.Count <= 0)
            {
                return;
            }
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
            int nTemp = 1;

            ParamItem paramItemTemp = ResultFile.Instance.read(index, filePath);
            measureDataList.Total = paramItemTemp.Count;
            measureDataList.OKCount = paramItemTemp.okCount;
            measureDataList.NGCount = paramItemTemp.Count - paramItemTemp.okCount;
            MeasureDatas dataHandle = new MeasureDatas();
            dataHandle.Name = "TwoCode检测结果";
            dataHandle.ID = nDrawMeasure_TowDCode;
            for (int i = 0; i < 200; i++)
            {

                MeasureData dataHelper = new MeasureData();


                ParamItem paramItemItemTemp = ResultFile.Instance.read(index,nDrawMeasure_TowDCode + "_" + nTemp, filePath);
                dataHelper.ID = nTemp;
                dataHelper.Count = paramItemItemTemp.Count;
                dataHelper.OKCount = paramItemItemTemp.okCount;
                dataHelper.NGCount = paramItemItemTemp.Count -paramItemItemTemp.okCount;
                dataHandle.Add(dataHelper);

                nTemp = nTemp + 1;
            }
            measureDataList.Add(dataHandle);
        }
        #endregion
        #endregion
    }
}
