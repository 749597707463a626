/*
 * Wraps a drawing board, a camera and a measurement-data list so that blob (thresholded area)
 * checks can be set up, previewed and scored. In setup, the Command and Draw methods place blob
 * regions tagged with the blob form ID. The threshold methods preview the camera's template image
 * as binary, and GaugeBlob runs a trial check on it. At run time, Result converts each configured
 * blob item into BlobPara, measures it through ClassMeasure and writes counts into the blob page
 * of the measurement list. initResultData must run first to build that page and its rows.
 * ResultTopView measures the same way but only collects results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using MeasurementDll;
using VisionFunction;
using DrawTools;
using System.Drawing;
using CameraInterface;
using System.Windows.Forms;
using Popup;
using AlgorithmDll;
using FileOperation;

namespace VisionFeatures
{
    /// <summary>
    /// Result holder for blob checks: it keeps the configured blob items and uses the drawArea,
    /// cameraBase and measure-data members declared on ResultObject.
    /// </summary>
    public class ResultBlob : ResultObject
    {
        #region ## 属性 ##
        /// <summary>
        /// Blob项列表
        /// </summary>
        private FeaturesBlobList _featuresBlobList;
        /// <summary>
        /// Blob items that Result, ResultTopView and initResultData read; null or empty makes all
        /// three return without doing anything.
        /// </summary>
        public FeaturesBlobList featuresBlobList
        {
            get { return _featuresBlobList; }
            set { _featuresBlobList = value; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="drawArea">画板</param>
        /// <param name="CameraBase">相机</param>
        public ResultBlob(DrawArea drawArea, CameraBase CameraBase, MeasureDataList measureDataList)
        {
            // Stores the board, camera and measurement list; later methods use these members
            // without checking them for null.
            this.drawArea = drawArea;
            cameraBase = CameraBase;
            _measureDataList = measureDataList;
        }

        #endregion

        #region 绘图

        /// <summary>
        /// 绘制对象复制开关
        /// </summary>
        /// <param name="isSwitch">是否开启</param>
        public void DrawObjectCopySwitch(bool isSwitch)
        {
            // Only toggles the board's copy flag; the board's own code decides what copying means.
            drawArea.bCopySwitch = isSwitch;
        }

        /// <summary>
        /// 定位画板多余对象清除
        /// </summary>
        /// <param name="id"></param>
        public void DrawMeasureSurplusDel(int id)
        {
            // Hands the blob form ID and the given id to DrawMeasureDel, so the delete is scoped
            // to blob-form drawings.
            drawArea.DrawMeasureDel((int)FromIDFeatures.nFrmBlobID, id);
        }

        /// <summary>
        /// 绘制所有矩形
        /// </summary>
        /// <param name="handle">Blob项列表</param>
        public void DrawAllRectangle(FeaturesBlobList handle)
        {
            // A null list returns before the refresh, so the board keeps what it showed before.
            if (handle == null)
            {
                return;
            }
            for (int i = 0; i < handle.Count; i++)
            {
                // Each item is drawn in yellow under the blob form ID, using its own ID, Name and
                // rect, so selection and deletion by ID can find it later.
                drawArea.DrawRectangle(handle[i].ID, 0, handle[i].Name,
                    handle[i].rect, Color.Yellow, (int)FromIDFeatures.nFrmBlobID, false, true);
            }
            // One refresh after the whole loop instead of one per rectangle.
            drawArea.DrawObjectRefresh();
        }

        /// <summary>
        /// 绘制圆
        /// </summary>
        public void DrawCircular(int index, int id, Rectangle rect)
        {
            // Draws a green circle for the given id under the blob form ID; the index argument is
            // not passed to the board.
            drawArea.DrawCircular(id, rect, Color.Green, (int)FromIDFeatures.nFrmBlobID);
        }

        /// <summary>
        /// 绘制矩形命令
        /// </summary>
        /// <param name="id">子项ID</param>
        public void CommandRectangle(int id, string name)
        {
            // Arms the rectangle tool only when the board has no blob drawing with this id yet, so
            // a second command for the same item adds no duplicate.
            if (!drawArea.isDrawMeasureExist((int)FromIDFeatures.nFrmBlobID, id))
            {
                CommandTool(DrawToolType.Rectangle, name, id, 0, Color.Yellow, 1, false);
            }
        }

        /// <summary>
        /// 绘制指针命令
        /// </summary>
        /// <param name="index">相机索引</param>
        public void CommandPointer(int index)
        {
            // Only the active tool changes; the name, serial number and colours set by the last
            // CommandTool call stay on the board.
            drawArea.ActiveTool = DrawToolType.Pointer;
        }

        /// <summary>
        /// 画板动态选取
        /// </summary>
        /// <param name="serialNumber">被选中的序号</param>
        public void SelectDrawMeasureHighlight(int serialNumber)
        {
            // Highlights the board drawing whose serial number matches, looked up within the blob
            // form's drawings.
            drawArea.SelectMeasureHighlight((int)FromIDFeatures.nFrmBlobID, serialNumber);
        }

        /// <summary>
        /// 绘制工具命令
        /// </summary>
        /// <param name="toolType">工具类型</param>
        /// <param name="name">名称</param>
        /// <param name="SerialNumber">序列</param>
        /// <param name="lineColor">线色</param>
        /// <param name="lineWidth">线宽</param>
        private void CommandTool(DrawToolType toolType, string name, int SerialNumber, Color lineColor, int lineWidth)
        {
            // Sets the board state that the next user-drawn shape takes on: tool, owning form,
            // name, serial number and line style. nMeasureId and IsDisName are left as they were.
            _drawArea.ActiveTool = toolType;
            _drawArea.nFromID = (int)FromIDFeatures.nFrmBlobID;
            _drawArea.ActiveToolName = name;
            _drawArea.serialNumber = SerialNumber;
            _drawArea.LineColor = lineColor;
            _drawArea.LineWidth = lineWidth;
        }

        /// <summary>
        /// 绘制工具命令
        /// </summary>
        /// <param name="toolType">工具类型</param>
        /// <param name="name">名称</param>
        /// <param name="SerialNumber">序列</param>
        /// <param name="nMeasureID">画图ID</param>
        /// <param name="lineColor">线色</param>
        /// <param name="lineWidth">线宽</param>
        private void CommandTool(DrawToolType toolType, string name, int SerialNumber, int nMeasureID, Color lineColor, int lineWidth, bool isDisName = false)
        {
            // Same state as the shorter overload, plus the drawing ID and whether the name is
            // shown; CommandRectangle uses this one with ID 0 and the name hidden.
            _drawArea.ActiveTool = toolType;
            _drawArea.nFromID = (int)FromIDFeatures.nFrmBlobID;
            _drawArea.ActiveToolName = name;
            _drawArea.serialNumber = SerialNumber;
            _drawArea.LineColor = lineColor;
            _drawArea.LineWidth = lineWidth;
            _drawArea.nMeasureId = nMeasureID;
            _drawArea.IsDisName = isDisName;
        }

        /// <summary>
        /// 绘制定位结果
        /// </summary>
        /// <param name="id">指定ID</param>
        /// <param name="listLoca">定位列表</param>
        public void DrawResultLoca(int id, FunctionLocationList listLoca)
        {
            // Earlier result graphics are cleared first, so only this location's rectangles
            // remain; if no entry has the id, the board just ends up empty.
            drawArea.DrawResultClear();
            for (int i = 0; i < listLoca.Count; i++)
            {
                if (listLoca[i].ID == id)
                {
                    // The location rectangle is drawn in yellow with the name "Loca"+ID, and the
                    // search rectangle in blue with "Sear"+ID. Each is anchored at its own
                    // top-left corner.
                    drawArea.DrawResultRectangle("Loca"+listLoca[i].ID, listLoca[i].locaRect.X,
                        listLoca[i].locaRect.Y, 
                        listLoca[i].locaRect.Width, listLoca[i].locaRect.Height,
                        1,
                        Color.Yellow, new Point(listLoca[i].locaRect.X, listLoca[i].locaRect.Y));

                    drawArea.DrawResultRectangle("Sear" + listLoca[i].ID, listLoca[i].searchRect.X,
                       listLoca[i].searchRect.Y,
                       listLoca[i].searchRect.Width, listLoca[i].searchRect.Height,
                       1,
                       Color.Blue, new Point(listLoca[i].searchRect.X, listLoca[i].searchRect.Y));
                    // Stops at the first entry with a matching ID; any later duplicates are not
                    // drawn.
                    break;
                }
            }
            // Refresh is called even when nothing matched, so the cleared board is shown.
            drawArea.Refresh();
        }

        /// <summary>
        /// 画板绘画结果清除（外部）
        /// </summary>
        public void DrawResultClear()
        {
            // Clears only the result layer and repaints, leaving the configured shapes in place.
            drawArea.DrawResultClear();
            drawArea.Refresh();
        }

        /// <summary>
        /// 画板全部对象删除
        /// </summary>
        public void DrawAllDel()
        {
            // Clears every board object through DrawObjectAllClear and does not call a refresh
            // here.
            drawArea.DrawObjectAllClear();
        }
        #endregion

        #region 算法

        /// <summary>
        /// 单阈值
        /// </summary>
        /// <param name="index">相机索引</param>
        /// <param name="rect">区域</param>
        /// <param name="nThShellValue">阈值</param>
        public void PinThShellValue(int index, Rectangle rect, int nThShellValue)
        {
            IntPtr intPtr = IntPtr.Zero; 
            try
            {
                int nWidth = _cameraBase.nWidth;
                int nHeight = _cameraBase.nHeight;

                // The threshold works on the saved template image, not a live frame; with no
                // template the user is told to save one first and nothing is drawn.
                intPtr = _cameraBase.GetModeImage();
                if (intPtr == IntPtr.Zero)
                {
                    Pop.Instance.Prompt("模板图不能为空，请先保存模板图！");
                    return;
                }
                // Thresholds only inside rect at a single cut value. The output goes by ref into
                // the camera's intPtrTHImageBuffer, so the camera object holds the binary image
                // after the call.
                AlgorithmDll.AlgorithmPin.Threshold(intPtr, nWidth, nHeight, rect, nThShellValue, ref _cameraBase.intPtrTHImageBuffer);
                // Shows the binary buffer when one exists; otherwise it falls back to the plain
                // template image.
                if (_cameraBase.intPtrTHImageBuffer != IntPtr.Zero)
                {
                    drawArea.SetTemplateData(_cameraBase.intPtrTHImageBuffer);
                }
                else
                {
                    drawArea.SetTemplateData(intPtr);
                }
            }
            catch
            {
                // On any exception the board still gets an image: a binary buffer left from an
                // earlier call, or else the template pointer, which may still be IntPtr.Zero if
                // GetModeImage itself threw.
                if (_cameraBase.intPtrTHImageBuffer != IntPtr.Zero)
                {
                    drawArea.SetTemplateData(_cameraBase.intPtrTHImageBuffer);
                }
                else
                {
                    drawArea.SetTemplateData(intPtr);
                }
            }
        }

        /// <summary>
        /// 双阈值
        /// </summary>
        /// <param name="index">相机索引</param>
        /// <param name="rect">区域</param>
        /// <param name="nThShellMinValue">最小阈值</param>
        /// <param name="nThShellMaxValue">最大阈值</param>
        public void PinThShellDoubleValue(int index, Rectangle rect, int nThShellMinValue, int nThShellMaxValue)
        {
            // Here the template is fetched outside the try, so an exception from GetModeImage
            // reaches the caller.
            IntPtr intPtr = _cameraBase.GetModeImage();
            try
            {
                if (intPtr == IntPtr.Zero)
                {
                    Pop.Instance.Prompt("模板图不能为空，请先保存模板图！");
                    return;
                }
                // Two-sided threshold between the min and max values inside rect, written into the
                // same camera buffer as the single-threshold preview.
                AlgorithmDll.AlgorithmPin.ThresholdD(intPtr, _cameraBase.nWidth, _cameraBase.nHeight, rect, nThShellMinValue, nThShellMaxValue, ref _cameraBase.intPtrTHImageBuffer);
                if (_cameraBase.intPtrTHImageBuffer != IntPtr.Zero)
                {
                    drawArea.SetTemplateData(_cameraBase.intPtrTHImageBuffer);
                }
                else
                {
                    drawArea.SetTemplateData(intPtr);
                }
            }
            catch
            {
                // On failure this path shows the template rather than any binary buffer.
                drawArea.SetTemplateData(intPtr);
            }
        }

        /// <summary>
        /// 检测
        /// </summary>
        /// <param name="index">相机索引</param>
        /// <param name="listPara">检测参数</param>
        /// <param name="listBlobResult">结果列表</param>
        public void GaugeBlob(int index, List<int> listLocaID, List<BlobPara> listPara,
            VisionFunctionHandle functionHandle, out List<BlobResult> listBlobResult)
        {
            try
            {
                // Clears earlier result graphics so this trial run only shows its own location
                // crosses and blob boxes.
                drawArea.DrawResultClear();
                #region 定位结果
                // Runs every configured location function again on the camera index. For each one
                // it copies the angle range, score, location rect and search rect into a
                // LocationPara.
                for (int i = 0; i < functionHandle.visionFunction.functionLocationList.Count; i++)
                {
                    LocationResult result = new LocationResult();
                    FunctionLocationHelper data = functionHandle.visionFunction.functionLocationList[i];

                    LocationPara para = new LocationPara();

                    para.dAngleStart = data.dBeginAngle;
                    para.dAngleEnd = data.dEndAngle;
                    para.dScore = data.dLocaScore;
                    para.rectLocation = data.locaRect;
                    para.rectSearch = data.searchRect;
                    functionHandle.resultFunction.resultLocation.FindLocationAlgorithm(index, (int)data.ID, para, ref result);

                    // Marks each location centre with a cross: green when the search succeeded,
                    // red otherwise. The cross is drawn at ptCenter in both cases.
                    if (result.bOK)
                    {
                        drawArea.DrawResultCrossLine("", (float)result.ptCenter.dX, (float)result.ptCenter.dY, 2, 5, Color.Green);
                    }
                    else
                    {
                        drawArea.DrawResultCrossLine("", (float)result.ptCenter.dX, (float)result.ptCenter.dY, 2, 5, Color.Red);
                    }
                }

                #endregion

                // Created before the loop so it is never null unless the outer catch replaces it
                // with null.
                listBlobResult = new List<BlobResult>();

                // The blob check runs on the template image, the same image the threshold previews
                // use.
                IntPtr intPtr = _cameraBase.GetModeImage();

                ClassMeasure classMeasure = new ClassMeasure();
    
                classMeasure.SetImage(intPtr, _cameraBase.nWidth, _cameraBase.nHeight);

                // Pixel scale comes from the first ruler function when one exists; with no rulers
                // ClassMeasure works at scale 1.
                if (functionHandle.visionFunction.functionRulerList.Count != 0)
                {
                    classMeasure.m_dScale = functionHandle.visionFunction.functionRulerList[0].dScaling;
                }
                else
                {
                    classMeasure.m_dScale = 1;
                }

                // listLocaID is indexed in step with listPara, so it needs at least as many
                // entries.
                for (int i = 0; i < listPara.Count; i++)
                {
                    Location loca = null;
                    // Location IDs are 1-based, with 0 meaning no location. An ID of 2 picks
                    // listLocation[1], and an ID above the list count leaves loca null.
                    if (listLocaID[i] != 0 && listLocaID[i] <= functionHandle.resultFunction.resultLocation.listLocation.Count)
                    {
                        loca = functionHandle.resultFunction.resultLocation.listLocation[listLocaID[i] - 1];
                    }
                    BlobResult result = new BlobResult();
                    try
                    {
                        classMeasure.GaugeBlob(loca, listPara[i], out result);
                        RotateRect rotate = result.rectCheck;
                        // The drawn box starts at centre minus full width and height. For centre
                        // (100, 80) and size 40×20 it starts at x=60, y=60. Convert.ToInt32 rounds
                        // halves to even.
                        int x = System.Convert.ToInt32(rotate.dXCenter - rotate.dWidth);
                        int y = System.Convert.ToInt32(rotate.dYCenter - rotate.dHeight);
                        int width = System.Convert.ToInt32(rotate.dWidth);
                        int height = System.Convert.ToInt32(rotate.dHeight);
                        double angle = rotate.dAngle;
                        if (result.bOK)
                        {
                            // The last argument is the pass flag, so the board can tell OK boxes
                            // from failed ones.
                            drawArea.DrawResultRotateRectangle("", x,
                            y,
                            width, height,
                            angle, true);
                        }
                        else
                        {
                            drawArea.DrawResultRotateRectangle("", x,
                            y,
                            width, height,
                            angle, false);
                        }
                    }
                    catch
                    {
                        // A throw while measuring or drawing still adds a result, marked not OK,
                        // so the output keeps one entry per parameter set.
                        result.bOK = false;
                    }
                    listBlobResult.Add(result);
                }
                // Puts the template image back on the board after checking, replacing any
                // threshold preview.
                drawArea.SetTemplateData(intPtr);
            }
            catch
            {
                // Any failure outside the per-item try, such as a null functionHandle or a short
                // listLocaID, gives a null list and an error popup.
                listBlobResult = null;
                Pop.Instance.Error("检测失败。");
            }
        }

        #endregion

        #region ## 结果 ##

        public override void Result(int index, ClassMeasure classMeasure, List<bool> listIsFindLoca, VisionFunctionHandle functionHandle, Object thisLock, ref bool isResultState)
        {
            // Does nothing, and leaves isResultState as it is, when there are no blob items or
            // blob checking is switched off.
            if (_featuresBlobList == null || _featuresBlobList.Count <= 0)
            {
                return;
            }
            if(!_featuresBlobList.isCheck)
            {
                return;
            }
            try
            {
                // Finds the blob page in measureDataList. If none carries the blob form ID, page 0
                // is used.
                int nPage = 0;
                for (int i = 0; i < measureDataList.Count; i++)
                {
                    if (measureDataList[i].ID == (int)FromIDFeatures.nFrmBlobID)
                    {
                        nPage = i;
                        break;
                    }
                }

                // The row counter runs in step with the item index, so the page needs at least as
                // many rows as there are blob items; initResultData creates 200.
                int nNum = 0;
                for (int n = 0; n < _featuresBlobList.Count; n++)
                {
                    #region Blob类数据转化
                    FeaturesBlobHelper featuresBlobData = _featuresBlobList[n];

                    BlobPara classBlobData = new BlobPara();
                    classBlobData.rect = featuresBlobData.rect;
                    classBlobData.nThMin = featuresBlobData.dMinTH;
                    classBlobData.nThMax = featuresBlobData.dMaxTH;
                    classBlobData.nAreaMin = featuresBlobData.dMinArea;
                    classBlobData.nAreaMax = featuresBlobData.dMaxArea;
                    // dDiffUp goes to nAreaTolMin and dDiffDown to nAreaTolMax, truncated to int
                    // by the casts.
                    classBlobData.nAreaTolMin = (int)featuresBlobData.dDiffUp;
                    classBlobData.nAreaTolMax = (int)featuresBlobData.dDiffDown;
                    #endregion

                    Location loca = null;

                    // The nLocaID != 0 test must come first, or ID 0 would read
                    // listIsFindLoca[-1]. A location is only used when that search succeeded in
                    // this cycle; otherwise loca stays null.
                    if (featuresBlobData.nLocaID != 0 && listIsFindLoca[featuresBlobData.nLocaID-1] && featuresBlobData.nLocaID <= functionHandle.resultFunction.resultLocation.listLocation.Count)
                    {
                        loca = functionHandle.resultFunction.resultLocation.listLocation[featuresBlobData.nLocaID - 1];
                    }

                    BlobResult result = new BlobResult();
                    try
                    {
                        classMeasure.GaugeBlob(loca, classBlobData, out result);
                    }
                    catch
                    {
                        // A throwing measurement turns into null, which the next branch records as
                        // a failed row.
                        result = null;
                    }

                    // isResultState is only ever set to false here, never to true, so the caller
                    // has to start it at true. The flag then accumulates across every check
                    // sharing it.
                    if (result == null)
                    {
                        isResultState = false;
                        _measureDataList[nPage][nNum].Name = featuresBlobData.Name + featuresBlobData.nNameIndex;
                        // On failure the shown range is the configured min~max area and Value is
                        // left unchanged. Only Count grows, not OKCount or NGCount.
                        _measureDataList[nPage][nNum].ActualValue = featuresBlobData.dMinArea + "~" + featuresBlobData.dMaxArea;
                        _measureDataList[nPage][nNum].isGood = false;
                        _measureDataList[nPage][nNum].Count++;
                    }
                    else
                    {
                        if (!result.bOK)
                        {
                            isResultState = false;
                        }
                        _measureDataList[nPage][nNum].Name = featuresBlobData.Name + featuresBlobData.nNameIndex;
                        // On a measured result, Value is the blob area and ActualValue is the
                        // dDiffUp~dDiffDown range. Count grows on every pass, whether it is OK or
                        // NG.
                        _measureDataList[nPage][nNum].Value = result.nArea.ToString();
                        _measureDataList[nPage][nNum].ActualValue = featuresBlobData.dDiffUp.ToString() + "~" + featuresBlobData.dDiffDown.ToString();
                        _measureDataList[nPage][nNum].isGood = result.bOK;
                        _measureDataList[nPage][nNum].Count++;
                        RotateRect rotate = result.rectCheck;
                        // Same box as in GaugeBlob: centre minus full width and height, rounded
                        // with Convert.ToInt32.
                        int x = System.Convert.ToInt32(rotate.dXCenter - rotate.dWidth);
                        int y = System.Convert.ToInt32(rotate.dYCenter - rotate.dHeight);
                        int width = System.Convert.ToInt32(rotate.dWidth);
                        int height = System.Convert.ToInt32(rotate.dHeight);
                        double angle = rotate.dAngle;

                        // OKCount or NGCount grows with the outcome, and the box is drawn with
                        // that same outcome flag.
                        if (result.bOK)
                        {
                            _measureDataList[nPage][nNum].OKCount++;
                            drawArea.DrawResultRotateRectangle("", x,
                            y,
                            width, height,
                            angle, true);
                        }
                        else
                        {
                            _measureDataList[nPage][nNum].NGCount++;
                            drawArea.DrawResultRotateRectangle("", x,
                            y,
                            width, height,
                            angle, false);
                        }
                    }
                    nNum++;
                }
                // The page's verdict is the shared flag, so a failure from a check that ran
                // earlier with the same flag also marks the blob page as failed.
                _measureDataList[nPage].isGood = isResultState;

            }
            catch
            {
                // Any unexpected error fails the whole cycle and is logged; counters already
                // updated in this call are kept.
                isResultState = false;
                LogFile.Instance.LogResultError("[Blob]Result Error");
            }
        }

        /// <summary>
        /// 结果俯视
        /// </summary>
        /// <param name="index"></param>
        /// <param name="classMeasure"></param>
        /// <param name="functionHandle"></param>
        /// <param name="listBlobResult"></param>
        /// <param name="thisLock"></param>
        /// <param name="isResultState"></param>
        public void ResultTopView(int index, ClassMeasure classMeasure, List<bool> listIsFindLoca,
                                    VisionFunctionHandle functionHandle, List<BlobResult> listBlobResult,
                                    Object thisLock, ref bool isResultState)
        {
            // Same guards as Result: nothing runs and isResultState is untouched when the list is
            // empty or checking is off.
            if (_featuresBlobList == null || _featuresBlobList.Count <= 0)
            {
                return;
            }
            if (!_featuresBlobList.isCheck)
            {
                return;
            }

            try
            {
                // Measures each item like Result does but draws nothing and updates no counters;
                // results go into the list the caller passed in.
                for (int n = 0; n < _featuresBlobList.Count; n++)
                {
                    #region Blob类数据转化
                    FeaturesBlobHelper featuresBlobData = _featuresBlobList[n];

                    BlobPara classBlobData = new BlobPara();
                    classBlobData.rect = featuresBlobData.rect;
                    classBlobData.nThMin = featuresBlobData.dMinTH;
                    classBlobData.nThMax = featuresBlobData.dMaxTH;
                    classBlobData.nAreaMin = featuresBlobData.dMinArea;
                    classBlobData.nAreaMax = featuresBlobData.dMaxArea;
                    classBlobData.nAreaTolMin = (int)featuresBlobData.dDiffUp;
                    classBlobData.nAreaTolMax = (int)featuresBlobData.dDiffDown;
                    #endregion

                    Location loca = null;
                    // Errors in the location lookup, such as an nLocaID past the end of
                    // listIsFindLoca, are logged and the item is measured without a location.
                    try
                    {
                        if (featuresBlobData.nLocaID != 0 && listIsFindLoca[featuresBlobData.nLocaID-1] && featuresBlobData.nLocaID <= functionHandle.resultFunction.resultLocation.listLocation.Count)
                        {
                            loca = functionHandle.resultFunction.resultLocation.listLocation[featuresBlobData.nLocaID - 1];
                        }
                    }
                    catch
                    {
                        LogFile.Instance.LogResultError("[Blob]Loca Error");
                    }
                    BlobResult result = null;
                    try
                    {
                        classMeasure.GaugeBlob(loca, classBlobData, out result);
                    }
                    catch
                    {
                        // A throwing measurement becomes an explicit failed result with area also
                        // not OK, so the list keeps one entry per item.
                        result = new BlobResult();
                        result.bOK = false;
                        result.bAreaOK = false;
                        LogFile.Instance.LogResultError("[Blob]Blob Error");
                    }

                    // A null result coming out of GaugeBlob is still added to the list but does
                    // not change isResultState.
                    if (result != null)
                    {
                        if (!result.bOK)
                        {
                            isResultState = false;
                        }
                    }

                    // listBlobResult must be non-null; otherwise the first Add throws and the
                    // empty outer catch ends the loop silently.
                    listBlobResult.Add(result);
                }

            }
            catch { }
        }

        #endregion

        #region ## 其他 ##

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="featuresBlobList"></param>
        public void Update(FeaturesBlobList featuresBlobList)
        {
            // Replaces the item list by reference; Result and initResultData read whatever list is
            // set here at the time they run.
            _featuresBlobList = featuresBlobList;
        }

        /// <summary>
        /// 初始化结果数据
        /// </summary>
        /// <param name="index">相机起始位置</param>
        /// <param name="filePath">结果路径</param>
        public void initResultData(int index, string filePath)
        {
            // Builds the blob page only once: with no blob items nothing happens, and an existing
            // page is left alone.
            if (_featuresBlobList == null || _featuresBlobList.Count <= 0)
            {
                return;
            }
            // When a blob page already exists but checking is now off, Remove is called with its
            // index. The method returns either way, so totals are not read again.
            for (int i = 0; i < measureDataList.Count; i++)
            {
                if (measureDataList[i].ID == (int)FromIDFeatures.nFrmBlobID)
                {
                    if (!_featuresBlobList.isCheck)
                    {
                        measureDataList.Remove(i);
                    }
                    return;
                }
            }

            // With checking off and no page yet, no page is created.
            if (!_featuresBlobList.isCheck)
            {
                return;
            }
            int nID = 1;
            // Overall totals come from the result file for this camera index. The NG count is
            // total minus OK, e.g. 120 total and 115 OK gives 5 NG.
            ParamItem paramitem = ResultFile.Instance.read(index, filePath);
            measureDataList.Total = paramitem.Count;
            measureDataList.OKCount = paramitem.okCount;
            measureDataList.NGCount = paramitem.Count - paramitem.okCount;

            MeasureDatas measureDatas = new MeasureDatas();
            measureDatas.Name = "Blob检测结果";
            measureDatas.ID = (int)FromIDFeatures.nFrmBlobID;

            // Always creates 200 rows with IDs 1 to 200, whatever the number of blob items, so
            // Result can fill rows by position.
            for (int n = 0; n < 200; n++ )
            {
                MeasureData measureData = new MeasureData();

                // Each row's stored counts use the key "<blob form ID>_<row ID>" in the same file,
                // and NG is again total minus OK.
                ParamItem paramitemSub = ResultFile.Instance.read(index, (int)FromIDFeatures.nFrmBlobID + "_" + nID, filePath);

                measureData.ID = nID;
                measureData.Count = paramitemSub.Count;
                measureData.OKCount = paramitemSub.okCount;
                measureData.NGCount = paramitemSub.Count - paramitemSub.okCount;

                measureDatas.Add(measureData);
                nID++;
            }
            // The page is added once, after all rows are filled, so Result finds it by its blob
            // form ID.
            measureDataList.Add(measureDatas);
        }
        #endregion
    }
}
