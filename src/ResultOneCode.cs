/*
 * Drives the one-dimensional barcode feature for one camera. At setup it arms and manages
 * rectangles on the shared draw area, all under the one-code form ID. It previews single- and
 * dual-bound thresholds on the stored template image. CheckTowDCode tests every feature against
 * the template. At run time, Result decodes each feature on a live image and writes its name,
 * value and counters into the measurement data block. The object shares three pieces of state: the
 * feature list set by Update, the block that initResultData creates, and the towDCodeClass
 * instance, whose image SetImage sets before each detection loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using DrawTools;
using Common;
using HalconDotNet;
using MeasurementDll;
using Popup;
using CameraInterface;
using FileOperation;
using Helper;
using AlgorithmDll;
using VisionFunction;

namespace VisionFeatures
{
    /// <summary>
    /// 一维码结果处理类
    /// </summary>
    public class ResultOneCode : ResultObject
    {
        /// <summary>
        /// Null until Update is called. Result and initResultData return at once while it is null
        /// or empty.
        /// </summary>
        private FeaturesOneCodeList _featuresOneCodeList;

        /// <summary>
        /// 一维码
        /// </summary>
        public FeaturesOneCodeList featuresOneCodeList
        {
            get { return _featuresOneCodeList; }
            set { _featuresOneCodeList = value; }
        }

        /// <summary>
        /// A single decoder reused for every feature. SetImage loads the image once per run, and
        /// each CheckBarCode call then works on it.
        /// </summary>
        private MeasurementDll.TowDCodeClass towDCodeClass = new MeasurementDll.TowDCodeClass();

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="drawArea">与绘图控件关联</param>
        /// <param name="CameraBase">与相机类关联</param>
        /// <param name="measureDataList">赋值检测结果数据</param>
        public ResultOneCode(DrawArea drawArea, CameraBase CameraBase, MeasureDataList measureDataList)
        {
            // Keeps the shared draw area, camera and result list. Nothing is copied.
            this.drawArea = drawArea;
            this.cameraBase = CameraBase;
            this._measureDataList = measureDataList;
        }

        /// <summary>
        /// 允许图形复制
        /// </summary>
        /// <param name="isSwitch">是否复制</param>
        public void DrawObjectCopySwitch(bool isSwitch)
        {
            // Sets bCopySwitch on the draw area, which other users of that draw area also see.
            drawArea.bCopySwitch = isSwitch;
        }

        /// <summary>
        /// 绘制全部矩形
        /// </summary>
        /// <param name="handle"></param>
        public void DrawAllRectangle(FeaturesOneCodeList handle)
        {
            // A null list draws nothing and also skips the refresh.
            if (handle == null)
            {
                return;
            }

            for (int i = 0; i < handle.Count; i++)
            {
                // Each feature is drawn in yellow and tagged with the one-code form ID and its own
                // ID. isDrawMeasureExist, DrawMeasureDel and SelectMeasureHighlight in this class
                // pass that same pair.
                drawArea.DrawRectangle(handle[i].ID, 0, handle[i].Name, handle[i].rect, Color.Yellow, (int)FromIDFeatures.nFrmOneCodeID, true, true);
            }
            // One refresh after all rectangles, rather than one per item.
            drawArea.DrawObjectRefresh();
        }

        /// <summary>
        /// 命令矩形工具
        /// </summary>
        public void CommandRectangle(int id, string name)
        {
            // The tool is armed only when no shape with this form ID and id exists yet, so one
            // feature does not get a second rectangle.
            if (!drawArea.isDrawMeasureExist((int)FromIDFeatures.nFrmOneCodeID, id))
            {
                // The arguments map to SerialNumber = id, nMeasureID = 0, a line width of 1, and
                // the name shown on the shape.
                CommandTool(DrawToolType.MeasureAffixationRectangle, name, id, 0, Color.Yellow, 1, true);
            }
        }

        /// <summary>
        /// 删除多余的图形
        /// </summary>
        /// <param name="id"></param>
        public void DrawMeasureSurplusDel(int id)
        {
            drawArea.DrawMeasureDel((int)FromIDFeatures.nFrmOneCodeID, id);
        }

        /// <summary>
        /// 命令光标
        /// </summary>
        public void CommandPointer()
        {
            // Returns the draw area to the capture pointer after a drawing tool was armed.
            drawArea.ActiveTool = DrawToolType.CapturePointer;    
        }            

        /// <summary>
        /// 选择高亮显示
        /// </summary>
        /// <param name="serialNumber"></param>
        public void SelectDrawMeasureHighlight(int serialNumber)
        {
            drawArea.SelectMeasureHighlight((int)FromIDFeatures.nFrmOneCodeID, serialNumber);
        }

        /// <summary>
        /// 命令绘制工具
        /// </summary>
        /// <param name="toolType">绘制类型</param>
        /// <param name="name">名称</param>
        /// <param name="SerialNumber">序号</param>
        /// <param name="lineColor">线颜色</param>
        /// <param name="lineWidth">线宽</param>
        private void CommandTool(DrawToolType toolType, string name, int SerialNumber, Color lineColor, int lineWidth)
        {

            // Sets tool, form ID, name, serial number, colour and width. It leaves nMeasureId and
            // IsDisName as they were.
            _drawArea.ActiveTool = toolType;
            _drawArea.nFromID = (int)FromIDFeatures.nFrmOneCodeID;
            _drawArea.ActiveToolName = name;
            _drawArea.serialNumber = SerialNumber;
            _drawArea.LineColor = lineColor;
            _drawArea.LineWidth = lineWidth;
        }

        /// <summary>
        /// 命令绘制工具
        /// </summary>
        /// <param name="toolType">绘制类型</param>
        /// <param name="name">名称</param>
        /// <param name="SerialNumber">序号</param>
        /// <param name="lineColor">线颜色</param>
        /// <param name="lineWidth">线宽</param>
        private void CommandTool(DrawToolType toolType, string name, int SerialNumber, int nMeasureID, Color lineColor, int lineWidth, bool isDisName = false)
        {
            // Same as the shorter overload, but it also assigns nMeasureId and IsDisName, so
            // values from an earlier tool do not stay.
            _drawArea.ActiveTool = toolType;
            _drawArea.nFromID = (int)FromIDFeatures.nFrmOneCodeID;
            _drawArea.ActiveToolName = name;
            _drawArea.serialNumber = SerialNumber;
            _drawArea.LineColor = lineColor;
            _drawArea.LineWidth = lineWidth;
            _drawArea.nMeasureId = nMeasureID;
            _drawArea.IsDisName = isDisName;
        }

        /// <summary>
        /// 绘制结果定位矩形
        /// </summary>
        /// <param name="id">定位ID</param>
        /// <param name="listLoca">所有定位</param>
        public void DrawResultLoca(int id, FunctionLocationList listLoca)
        {          
            // Old result graphics are cleared first. If no location has the given id, the view is
            // only cleared and refreshed.
            drawArea.DrawResultClear();

            for (int i = 0; i < listLoca.Count; i++)
            {
                if (listLoca[i].ID == id)
                {
                    // The labels are the prefix plus the location ID, for example "Loca3" and
                    // "Sear3" for ID 3. The location rectangle is yellow and the search rectangle
                    // blue.
                    drawArea.DrawResultRectangle("Loca" + listLoca[i].ID, listLoca[i].locaRect.X, listLoca[i].locaRect.Y, listLoca[i].locaRect.Width, listLoca[i].locaRect.Height, 1, Color.Yellow, new Point(listLoca[i].locaRect.X, listLoca[i].locaRect.Y));
                    drawArea.DrawResultRectangle("Sear" + listLoca[i].ID, listLoca[i].searchRect.X, listLoca[i].searchRect.Y, listLoca[i].searchRect.Width, listLoca[i].searchRect.Height, 1, Color.Blue, new Point(listLoca[i].searchRect.X, listLoca[i].searchRect.Y));            
                    // Only the first location with a matching ID is drawn.
                    break;
                }
            }
            drawArea.Refresh();
        }

        /// <summary>
        /// 去掉正确结果矩形
        /// </summary>
        public void DrawResultClear()
        {
            drawArea.DrawResultClear();
            drawArea.Refresh();
        }

        /// <summary>
        /// 删除所有图形
        /// </summary>
        public void DrawAllDel()
        {
            drawArea.DrawObjectAllClear();
        }       

        /// <summary>
        /// 固定阈值检测
        /// </summary>
        /// <param name="index">相机编号</param>
        /// <param name="rect">检测范围</param>
        /// <param name="nThShellValue">阈值值</param> 
        public void PinThShellValue(int index, Rectangle rect, int nThShellValue)
        {
            // Declared outside the try so the catch can still fall back to it.
            IntPtr pModelImageData = IntPtr.Zero;
            try
            {
                int width = _cameraBase.nWidth;
                int height = _cameraBase.nHeight;

                // A zero pointer means no template image, so the user is asked to save one first
                // and nothing is displayed.
                pModelImageData = _cameraBase.GetModeImage(); //获取模板图
                if (pModelImageData == IntPtr.Zero)
                {
                    Pop.Instance.Prompt("模板图不能为空，请先保存模板图！");
                    return;
                }

                // The result lands in the camera's shared threshold buffer, passed by reference.
                // The same buffer is what gets shown next.
                AlgorithmPin.Threshold(pModelImageData, width, height, rect, nThShellValue, ref _cameraBase.intPtrTHImageBuffer);

                // Shows the thresholded buffer when there is one, otherwise the plain template.
                if (_cameraBase.intPtrTHImageBuffer != IntPtr.Zero)
                {
                    drawArea.SetTemplateData(_cameraBase.intPtrTHImageBuffer);
                }
                else
                {
                    drawArea.SetTemplateData(pModelImageData);
                }
            }
            catch
            {
                // The catch uses the same fallback. If GetModeImage itself threw, pModelImageData
                // is still IntPtr.Zero here.
                if (_cameraBase.intPtrTHImageBuffer != IntPtr.Zero)
                {
                    drawArea.SetTemplateData(_cameraBase.intPtrTHImageBuffer);
                }
                else
                {
                    drawArea.SetTemplateData(pModelImageData);
                }
            }
        }
        
        /// <summary>
        /// 固定阈值检测
        /// </summary>
        /// <param name="index">相机编号</param>
        /// <param name="rect">检测范围</param>
        /// <param name="nThShellMinValue">最小阈值</param> 
        /// <param name="nThShellMaxValue">最大阈值</param> 
        public void PinThShellDoubleValue(int index, Rectangle rect, int nThShellMinValue, int nThShellMaxValue)
        {
            // Called before the try, so an exception from GetModeImage goes to the caller.
            IntPtr pModelImageData = _cameraBase.GetModeImage(); //获取模板图。
            try
            {
                if (pModelImageData == IntPtr.Zero)
                {
                    Pop.Instance.Prompt("模板图不能为空，请先保存模板图！");
                    return;
                }

                // Same as PinThShellValue, but with a lower and an upper grey bound.
                AlgorithmPin.ThresholdD(pModelImageData, _cameraBase.nWidth, _cameraBase.nHeight, rect, nThShellMinValue, nThShellMaxValue, ref _cameraBase.intPtrTHImageBuffer);
                if (_cameraBase.intPtrTHImageBuffer != IntPtr.Zero)
                {
                    drawArea.SetTemplateData(_cameraBase.intPtrTHImageBuffer);
                }
                else
                {
                    drawArea.SetTemplateData(pModelImageData);
                }
            }
            catch
            {
                // On an exception this shows the plain template, even if the threshold buffer
                // holds data.
                drawArea.SetTemplateData(pModelImageData);
            }      
        }
                
        /// <summary>
        /// 一维码检测
        /// </summary>
        /// <param name="index"></param>
        /// <param name="listLocaID"></param>
        /// <param name="featuresOneCodeList"></param>
        /// <param name="functionHandle"></param>
        /// <param name="listBarCodeResult"></param>
        public void CheckTowDCode(int index, List<int> listLocaID, FeaturesOneCodeList featuresOneCodeList, VisionFunctionHandle functionHandle, out List<BarCodeResult> listBarCodeResult)
        {
            try
            {
                drawArea.DrawResultClear();

                #region 定位坐标绘制
                // Runs every configured location search for camera index. It marks each centre
                // with a green cross when found and a red one when not.
                for (int i = 0; i < functionHandle.visionFunction.functionLocationList.Count; i++)
                {
                    LocationResult locationResult = new LocationResult();
                    FunctionLocationHelper functionLocationHelper = functionHandle.visionFunction.functionLocationList[i];
                    LocationPara par = new LocationPara();
                    par.dAngleStart = functionLocationHelper.dBeginAngle;
                    par.dAngleEnd = functionLocationHelper.dEndAngle;
                    par.dScore = functionLocationHelper.dLocaScore;
                    par.rectLocation = functionLocationHelper.locaRect;
                    par.rectSearch = functionLocationHelper.searchRect;
                    functionHandle.resultFunction.resultLocation.FindLocationAlgorithm(index, functionLocationHelper.ID, par,  ref locationResult);
                    if (locationResult.bOK)
                    {
                        drawArea.DrawResultCrossLine("", (float)locationResult.ptCenter.dX, (float)locationResult.ptCenter.dY, 2, 5, Color.Green);
                    }
                    else
                    {
                        drawArea.DrawResultCrossLine("", (float)locationResult.ptCenter.dX, (float)locationResult.ptCenter.dY, 2, 5, Color.Red);
                    }
                }
                #endregion

                // Gets one entry per feature, in list order. It becomes null if anything outside
                // the per-feature try throws.
                listBarCodeResult = new List<BarCodeResult>();

                // The check runs on the stored template image, not on a live frame.
                IntPtr pModelImageData = cameraBase.GetModeImage();
                towDCodeClass.SetImage(pModelImageData, cameraBase.nWidth, cameraBase.nHeight);
                #region 一维码检测
                for (int i = 0; i < featuresOneCodeList.Count; i++)
                {
                    FeaturesOneCodeHelper helper = featuresOneCodeList[i];
                    Location location = null;
                    // listLocaID[i] is a 1-based location number for feature i, and 0 means none.
                    // For example, 2 with three locations picks listLocation[1]. A value past the
                    // count also leaves location null. listLocaID needs at least as many entries
                    // as there are features.
                    if (listLocaID[i] != 0 && listLocaID[i] <= functionHandle.resultFunction.resultLocation.listLocation.Count)
                    {
                        location = functionHandle.resultFunction.resultLocation.listLocation[listLocaID[i] - 1];
                    }
                    BarCodeResult barCodeResult = new BarCodeResult();
                    // A decoding failure marks only this feature as failed, and the loop goes on.
                    try
                    {
                        BarCodePara barCodePara = new BarCodePara();
                        barCodePara.bBlackGround = featuresOneCodeList[i].bBlackGround;
                        barCodePara.barCodeType = featuresOneCodeList[i].barCodeType;
                        towDCodeClass.CheckBarCode( location, helper.rect, barCodePara, ref barCodeResult);
                    }
                    catch
                    {
                        barCodeResult.bOK = false;
                    }

                    //一维码检测
                    RotateRect rect = barCodeResult.rectResult;
                    // First the raw result rectangle is drawn without a label. Then rectDrawResult
                    // is drawn with name plus ID, for example "One2" for name "One" and ID 2. Both
                    // are coloured by bOK.
                    int locaX = Convert.ToInt32(rect.dXCenter - rect.dWidth);
                    int locaY = Convert.ToInt32(rect.dYCenter - rect.dHeight);
                    int w = Convert.ToInt32(rect.dWidth);
                    int h = Convert.ToInt32(rect.dHeight);
                    double angle = rect.dAngle;
                    drawArea.DrawResultRotateRectangle("", locaX, locaY, w, h, angle, barCodeResult.bOK);

                    rect = barCodeResult.rectDrawResult;
                    locaX = Convert.ToInt32(rect.dXCenter - rect.dWidth);
                    locaY = Convert.ToInt32(rect.dYCenter - rect.dHeight);
                    w = Convert.ToInt32(rect.dWidth);
                    h = Convert.ToInt32(rect.dHeight);
                    angle = rect.dAngle;
                    drawArea.DrawResultRotateRectangle(featuresOneCodeList[i].Name + featuresOneCodeList[i].ID, locaX, locaY, w, h, angle, barCodeResult.bOK);

                    // With comparison on, a non-empty strCodeContrast must equal the decoded text,
                    // and a non-empty strCodeContains must appear in it. For example, expected ""
                    // with contains "AB" passes "XABY". Both empty leaves bOK unchanged.
                    if (featuresOneCodeList[i].bCodeContrast)
                    {
                        bool contrastOK = true;
                        if (featuresOneCodeList[i].strCodeContrast != "" && featuresOneCodeList[i].strCodeContrast != barCodeResult.strResult)
                        {
                            contrastOK = false;
                        }

                        if (featuresOneCodeList[i].strCodeContains != "" && !barCodeResult.strResult.Contains(featuresOneCodeList[i].strCodeContains))
                        {
                            contrastOK = false;
                        }

                        if (!contrastOK)
                        {
                            barCodeResult.bOK = false;
                        }
                    }
                    listBarCodeResult.Add(barCodeResult);
                }
                #endregion

                // The template is displayed again after all results are drawn.
                drawArea.SetTemplateData(pModelImageData);
            }
            catch
            {
                // The out parameter must be assigned on every path. Here it becomes null and an
                // error popup is shown, and graphics drawn so far stay.
                listBarCodeResult = null;
                Pop.Instance.Error("检测失败。");
                return;
            }
        }

        /// <summary>
        /// 检测
        /// </summary>
        /// <param name="index"></param>
        /// <param name="hImage"></param>
        /// <param name="listIsFindLoca"></param>
        /// <param name="functionHandle"></param>
        /// <param name="thisLock"></param>
        /// <param name="isResultState"></param>
        public override void Result(int index, HalconDotNet.HObject hImage, List<bool> listIsFindLoca, VisionFunctionHandle functionHandle, object thisLock, ref bool isResultState)
        {
            // With no features, or with the check switched off, the method returns and leaves
            // isResultState and the measurement data untouched.
            if (_featuresOneCodeList == null || _featuresOneCodeList.Count <= 0)
            {
                return;
            }

            if (!_featuresOneCodeList.isCheck)
            {
                return;
            }

            try
            {
                //从数据集合类中值，找到一维码工具的结果集合类
                int nMeasureIndex = 0;
                // Finds the measurement block that initResultData created for the one-code ID. If
                // none exists, nMeasureIndex stays 0 and results are written into the first block.
                for (int i = 0; i < measureDataList.Count; i++)
                {
                    if (measureDataList[i].ID == (int)FromIDFeatures.nFrmOneCodeID)
                    {
                        nMeasureIndex = i;
                        break;
                    }
                }

                //列号
                int nColNum = 0;
                // The live image is loaded once, and every feature below is decoded from it.
                towDCodeClass.SetImage(hImage);
                //循环检测
                for (int i = 0; i < _featuresOneCodeList.Count; i++)
                {
                    FeaturesOneCodeHelper helper = _featuresOneCodeList[i];

                    Location location = null;
                    try
                    {
                        // nLocaID is 1-based. A location is used only when that location was found
                        // on this image. When nLocaID is 0, the index is -1 and the list access
                        // throws, and the catch leaves location null, so the feature is checked
                        // without a location.
                        if (listIsFindLoca[helper.nLocaID - 1] && helper.nLocaID != 0 && helper.nLocaID <= functionHandle.resultFunction.resultLocation.listLocation.Count)
                        {
                            location = functionHandle.resultFunction.resultLocation.listLocation[helper.nLocaID - 1];
                        }
                    }
                    catch
                    {
                        location = null;
                    }

                    BarCodeResult barCodeResult = new BarCodeResult();
                    // A failed decode is recorded as NG with an empty string, so the Contains
                    // check below still runs on "".
                    try
                    {
                        BarCodePara barCodePara = new BarCodePara();
                        barCodePara.bBlackGround = featuresOneCodeList[i].bBlackGround;
                        barCodePara.barCodeType = featuresOneCodeList[i].barCodeType;
                        towDCodeClass.CheckBarCode(location, helper.rect, barCodePara,  ref barCodeResult);
                    }
                    catch
                    {
                        barCodeResult.bOK = false;
                        barCodeResult.strResult = "";
                    }

                    #region 检测结果处理
                    if (barCodeResult == null)
                    {
                        isResultState = false;
                    }
                    else
                    {
                        if (!barCodeResult.bOK)
                        {
                            // The flag is only ever set to false in this method, so a failure from
                            // any feature, or from an earlier handler, carries through.
                            isResultState = false;
                        }

                        //一维码检测
                        RotateRect rect = barCodeResult.rectResult;
                        int locaX = Convert.ToInt32(rect.dXCenter - rect.dWidth);
                        int locaY = Convert.ToInt32(rect.dYCenter - rect.dHeight);
                        int w = Convert.ToInt32(rect.dWidth);
                        int h = Convert.ToInt32(rect.dHeight);
                        double angle = rect.dAngle;
                        drawArea.DrawResultRotateRectangle("", locaX, locaY, w, h, angle, barCodeResult.bOK);

                        rect = barCodeResult.rectDrawResult;
                        locaX = Convert.ToInt32(rect.dXCenter - rect.dWidth);
                        locaY = Convert.ToInt32(rect.dYCenter - rect.dHeight);
                        w = Convert.ToInt32(rect.dWidth);
                        h = Convert.ToInt32(rect.dHeight);
                        angle = rect.dAngle;
                        drawArea.DrawResultRotateRectangle(helper.Name + helper.ID, locaX, locaY, w, h, angle, barCodeResult.bOK);
                      
                        if (helper.bCodeContrast)
                        {
                            bool contrastOK = true;
                            if (helper.strCodeContrast != "" && helper.strCodeContrast != barCodeResult.strResult)
                            {
                                contrastOK = false;
                            }

                            if (helper.strCodeContains != "" && !barCodeResult.strResult.Contains(helper.strCodeContains))
                            {
                                contrastOK = false;
                            }

                            if (!contrastOK)
                            {
                                barCodeResult.bOK = false;
                                isResultState = false;
                            }

                            // ActualValue holds the expected string when comparison is on, and ""
                            // otherwise.
                            _measureDataList[nMeasureIndex][nColNum].ActualValue = helper.strCodeContrast;
                        }
                        else
                        {
                            _measureDataList[nMeasureIndex][nColNum].ActualValue = "";
                        }

                        //一维码
                        _measureDataList[nMeasureIndex][nColNum].Name = helper.Name + helper.ID.ToString();
                        _measureDataList[nMeasureIndex][nColNum].Value = barCodeResult.strResult;   
                        _measureDataList[nMeasureIndex][nColNum].isGood = barCodeResult.bOK;

                        // Counters add up over calls, starting from the values initResultData read
                        // from the result file. For example, Count 10 with OKCount 9 becomes 11
                        // and 10 after one more pass.
                        _measureDataList[nMeasureIndex][nColNum].Count++;
                        if (barCodeResult.bOK)
                        {
                            _measureDataList[nMeasureIndex][nColNum].OKCount++;
                        }
                        else
                        {
                            _measureDataList[nMeasureIndex][nColNum].NGCount++;
                        }
                    }
                    #endregion

                    // Increments once per feature, whatever the outcome, so column positions stay
                    // in line with list positions.
                    nColNum++;
                }

                // The block's state is the shared flag, which also holds failures from handlers
                // that ran earlier with the same reference.
                _measureDataList[nMeasureIndex].isGood = isResultState;
            }
            catch
            {
                // Any exception outside the per-feature try fails the whole result and logs it.
                // Columns already written keep their updates.
                isResultState = false;
                LogFile.Instance.LogResultError("[OneCode]Result Error");
            }       
        }

        /// <summary>
        /// 更新特征检测集合类
        /// </summary>
        /// <param name="featuresOneCodeList">特征检测集合类</param>
        public void Update(FeaturesOneCodeList featuresOneCodeList)
        {
            // Call this before initResultData and Result. Both do nothing while this list is null.
            _featuresOneCodeList = featuresOneCodeList;
        }

        /// <summary>
        /// 初始化结果
        /// </summary>
        public void initResultData(int index, string filePath)
        {
            // Without features, no measurement block is created or removed.
            if (_featuresOneCodeList == null || _featuresOneCodeList.Count <= 0)
            {
                return;
            }

            // If a block with the one-code ID already exists, it is removed when the check is off
            // and kept with its counters when it is on. Either way the method returns without
            // reading the file.
            for (int i = 0; i < measureDataList.Count; i++)
            {
                if (measureDataList[i].ID == (int)FromIDFeatures.nFrmOneCodeID)
                {
                    if (!_featuresOneCodeList.isCheck)
                    {
                        measureDataList.Remove(i);
                    }
                    return;
                }
            }

            // The check is off and there is no block yet, so nothing is added.
            if (!_featuresOneCodeList.isCheck)
            {
                return;
            }

            int count = 1;
            // List-level totals for this camera come from the result file at filePath. NG is
            // derived, for example Count 200 and okCount 190 give 10.
            ParamItem paramItem = ResultFile.Instance.read(index, filePath);
            measureDataList.Total = paramItem.Count;
            measureDataList.OKCount = paramItem.okCount;
            measureDataList.NGCount = paramItem.Count - paramItem.okCount;
            MeasureDatas measureDatas = new MeasureDatas();
            measureDatas.Name = "OneCode检测结果";
            measureDatas.ID = (int)FromIDFeatures.nFrmOneCodeID;

            // Always creates 100 column slots with IDs 1 to 100, however many features exist. Each
            // slot is seeded from the key formed by the one-code ID, an underscore and the slot
            // number.
            for (int i = 0; i < 100; i++)
            {
                MeasureData measureData = new MeasureData();
                ParamItem paramItemSub = ResultFile.Instance.read(index, (int)FromIDFeatures.nFrmOneCodeID + "_" + count, filePath);
                measureData.ID = count;
                measureData.Count = paramItemSub.Count;
                measureData.OKCount = paramItemSub.okCount;
                measureData.NGCount = paramItemSub.Count - paramItemSub.okCount;
                measureDatas.Add(measureData);
                count++;
            }

            measureDataList.Add(measureDatas);
        }
    }
}
