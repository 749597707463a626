/*
 * Drives drawing and checking for the logo feature on a DrawArea and tags what it draws with the
 * logo form ID. The threshold preview methods take the camera's template image and run
 * AlgorithmPin thresholding into cameraBase.intPtrTHImageBuffer. They then show that buffer, or
 * the raw template when the buffer is empty. GaugeLogo first runs every configured location search
 * and marks its centers, then gauges a blob for each parameter set against its chosen location and
 * collects one result per set. Result and initResultData connect the feature list given by Update
 * to the logo entry in measureDataList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using VisionFunction;
using CameraInterface;
using Common;
using DrawTools;
using FileOperation;
using MeasurementDll;
using System.Windows.Forms;
using Popup;

namespace VisionFeatures
{
    /// <summary>
    /// 结果区域
    /// <summary>
    public class ResultLogo : ResultObject
    {
        /// <summary>
        /// Set through Update or the property. Result and initResultData return at once when it is
        /// null or empty.
        /// </summary>
        private FeaturesLogoList _featuresLogoList;
        /// <summary>
        /// 放置特征列表
        /// <summary>
        public FeaturesLogoList featuresLogoList
        {
            get { return _featuresLogoList; }
            set { _featuresLogoList = value; }
        }

        /// <summary>
        /// Stores the drawing surface, the camera and the statistics list, which later methods
        /// dereference directly.
        /// </summary>
        public ResultLogo(DrawArea drawArea, CameraBase CameraBase, MeasureDataList measureDataList)
        {
            this.drawArea = drawArea;
            this.cameraBase = CameraBase;
            this._measureDataList = measureDataList;
        }
        public void DrawObjectCopySwitch(bool isSwitch)
        {
            drawArea.bCopySwitch = isSwitch;
        }

        public void DrawAllRectangle(FeaturesLogoList handle)
        {
            if (handle == null)
                return;

            // Draws each logo feature's rectangle in yellow under the logo form ID and refreshes
            // only once, after the loop.
            for (int i = 0; i < handle.Count; i++)
            {
                drawArea.DrawRectangle(handle[i].ID, 0, handle[i].Name, handle[i].rect, Color.Yellow,
                            (int)FromIDFeatures.nFrmLogoID, false, true);
            }
            drawArea.DrawObjectRefresh();
        }
        public void DrawCircular(int index, int id, Rectangle rect)
        {
            drawArea.DrawCircular(id, rect, Color.Green, (int)FromIDFeatures.nFrmLogoID);
        }
        public void CommandRectangle(int id, string name)
        {
            // Arms the rectangle tool only when nothing is drawn yet for this ID under the logo
            // form, which limits each ID to one rectangle. It passes measure ID 0, line width 1
            // and no name display.
            if (!drawArea.isDrawMeasureExist((int)FromIDFeatures.nFrmLogoID, id))
                CommandTool(DrawToolType.Rectangle, name, id, 0, Color.Yellow, 1, false);

        }
        public void CommandPointer(int index)
        {
            // Switches the drawing area back to selection mode.
            drawArea.ActiveTool = DrawToolType.Pointer;
        }


        public void SelectDrawMeasureHighlight(int serialNumber)
        {
            drawArea.SelectMeasureHighlight((int)FromIDFeatures.nFrmLogoID, serialNumber);
        }
        private void CommandTool(DrawToolType toolType, string name, int SerialNumber, Color lineColor, int lineWidth)
        {
            _drawArea.ActiveTool = toolType;
            _drawArea.nFromID = (int)FromIDFeatures.nFrmLogoID;
            _drawArea.ActiveToolName = name;
            _drawArea.serialNumber = SerialNumber;
            _drawArea.LineColor = lineColor;
            _drawArea.LineWidth = lineWidth;
        }

        /// <summary>
        /// 在界面上显示画图工具
        /// <summary>
        private void CommandTool(DrawToolType toolType, string name, int SerialNumber, int nMeasureID, Color lineColor, int lineWidth, bool isDisName = false)
        {

            // Sets up the tool state only. The shape is created later, when the user draws with
            // the active tool.
            _drawArea.ActiveTool = toolType;
            _drawArea.nFromID = (int)FromIDFeatures.nFrmLogoID;
            _drawArea.ActiveToolName = name;
            _drawArea.serialNumber = SerialNumber;
            _drawArea.LineColor = lineColor;
            _drawArea.LineWidth = lineWidth;
            _drawArea.nMeasureId = nMeasureID;
            _drawArea.IsDisName = isDisName;
        }
        public void DrawResultLoca(int id, FunctionLocationList listLoca)
        {
            // Clears earlier results first. For the first location whose ID matches, it draws the
            // location rectangle in yellow and the search rectangle in blue, labelled "Loca" or
            // "Sear" plus the ID; ID 3, for example, gives "Loca3" and "Sear3". If no ID matches,
            // the cleared display is just refreshed.
            this.drawArea.DrawResultClear();
            for (int i = 0; i < listLoca.Count; i++)
            {
                if (listLoca[i].ID == id)
                {
                    this.drawArea.DrawResultRectangle("Loca" + listLoca[i].ID, listLoca[i].locaRect.X,
                        listLoca[i].locaRect.Y, listLoca[i].locaRect.Width, listLoca[i].locaRect.Height,
                        1, Color.Yellow, new Point(listLoca[i].locaRect.X, listLoca[i].locaRect.Y));
                    this.drawArea.DrawResultRectangle("Sear" + listLoca[i].ID, listLoca[i].searchRect.X,
                        listLoca[i].searchRect.Y, listLoca[i].searchRect.Width, listLoca[i].searchRect.Height,
                        1, Color.Blue, new Point(listLoca[i].searchRect.X, listLoca[i].searchRect.Y));
                    break;
                }
            }
            this.drawArea.Refresh();
        }

        public void DrawResultClear()
        {
            this.drawArea.DrawResultClear();
            this.drawArea.Refresh();
        }

        public void DrawAllDel()
        {
            this.drawArea.DrawObjectAllClear();
        }

        public void PinThShellValue(int index, Rectangle rect, int nThShellValue)
        {
            IntPtr ptr = IntPtr.Zero;
            try
            {
                int nWidth = this._cameraBase.nWidth;
                int nHeight = this._cameraBase.nHeight;
                ptr = this._cameraBase.GetModeImage();
                // Without a saved template it prompts the user and returns, so nothing is drawn.
                if (ptr == IntPtr.Zero)
                {
                    Pop.Instance.Prompt("模板图不能为空，请先保存模板图！");
                    return;
                }
                // The thresholded image is written by ref into cameraBase.intPtrTHImageBuffer, the
                // same field that the double-threshold method fills.
                AlgorithmDll.AlgorithmPin.Threshold(ptr,
                    nWidth, nHeight, rect, nThShellValue, ref cameraBase.intPtrTHImageBuffer);
                if (cameraBase.intPtrTHImageBuffer != IntPtr.Zero)
                {
                    this.drawArea.SetTemplateData(cameraBase.intPtrTHImageBuffer);
                }
                else
                {
                    this.drawArea.SetTemplateData(ptr);
                }
            }
            catch
            {
                // On any exception it shows the last threshold buffer if there is one, otherwise
                // ptr, which is still IntPtr.Zero if GetModeImage itself threw.
                if (cameraBase.intPtrTHImageBuffer != IntPtr.Zero)
                {
                    this.drawArea.SetTemplateData(cameraBase.intPtrTHImageBuffer);
                }
                else
                {
                    this.drawArea.SetTemplateData(ptr);
                }
            }
        }
        public void PinThShellDoubleValue(int index, Rectangle rect, int nThShellMinValue, int nThShellMaxValue)
        {
            // GetModeImage is called outside the try, so an exception it raises reaches the
            // caller.
            IntPtr ptr = _cameraBase.GetModeImage();
            try
            {
                if (ptr == IntPtr.Zero)
                {
                    Pop.Instance.Prompt("模板图不能为空，请先保存模板图！");
                    return;
                }
                AlgorithmDll.AlgorithmPin.ThresholdD(ptr, this.
                    _cameraBase.nWidth, this._cameraBase.nHeight, rect, nThShellMinValue,
                     nThShellMaxValue, ref cameraBase.intPtrTHImageBuffer);
                if (cameraBase.intPtrTHImageBuffer != IntPtr.Zero)
                {
                    this.drawArea.SetTemplateData(cameraBase.intPtrTHImageBuffer);
                }
                else
                {
                    this.drawArea.SetTemplateData(ptr);
                }
            }
            catch
            {
                // On failure this falls back to the raw template even when a threshold buffer
                // exists.
                this.drawArea.SetTemplateData(ptr);
            }
        }
        public void GaugeLogo(int index, List<int> listLocaID, List<BlobPara> listPara, VisionFunctionHandle functionHandle, out List<BlobResult> listBlobResult)
        {
            try
            {
                this.drawArea.DrawResultClear();
                // Location phase: each configured location is turned into a LocationPara from its
                // angle range, score and rectangles. The search result centre is marked with a
                // green cross when found and a red cross otherwise.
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

                    functionHandle.resultFunction.resultLocation.FindLocationAlgorithm(index, data.ID, para, ref result);
                    if (result.bOK)
                    {
                        this.drawArea.DrawResultCrossLine("", (float)result.ptCenter.dX, (float)result.ptCenter.dY, 2, 5, Color.Green);
                    }
                    else
                    {
                        this.drawArea.DrawResultCrossLine("", (float)result.ptCenter.dX, (float)result.ptCenter.dY, 2, 5, Color.Red);
                    }
                }

                listBlobResult = new List<BlobResult>();
                IntPtr intPtrBuffer = _cameraBase.GetModeImage();
                ClassMeasure classMeasure = new ClassMeasure();
                classMeasure.SetImage(intPtrBuffer, _cameraBase.nWidth, _cameraBase.nHeight);

                // Measurements use the first ruler's scaling when a ruler exists, and 1 otherwise.
                if (functionHandle.visionFunction.functionRulerList.Count != 0)
                    classMeasure.m_dScale = functionHandle.visionFunction.functionRulerList[0].dScaling;
                else
                    classMeasure.m_dScale = 1;

                for (int i = 0; i < listPara.Count; i++)
                {
                    Location loca = null;
                    // Location IDs are 1-based: 2 picks listLocation[1]. Zero, or a value above
                    // the count, gives a null location. listLocaID needs at least as many entries
                    // as listPara, or the outer catch ends the call.
                    if (listLocaID[i] != 0 && listLocaID[i] <= functionHandle.resultFunction.resultLocation.listLocation.Count)
                        loca = functionHandle.resultFunction.resultLocation.listLocation[listLocaID[i] - 1];
                    BlobResult result = new BlobResult();
                    try
                    {
                        classMeasure.GaugeBlob(loca, listPara[i], out result);
                        RotateRect rect = result.rectCheck;
                        int x = Convert.ToInt32(rect.dXCenter - rect.dWidth);
                        int y = Convert.ToInt32(rect.dYCenter - rect.dHeight);
                        int width = Convert.ToInt32(rect.dWidth);
                        int height = Convert.ToInt32(rect.dHeight);
                        double dAngle = rect.dAngle;
                        if (result.bOK)
                        {
                            this.drawArea.DrawResultRotateRectangle("", x, y, width, height, dAngle, true);
                        }
                        else
                        {
                            this.drawArea.DrawResultRotateRectangle("", x, y, width, height, dAngle, false);
                        }
                    }
                    catch
                    {
                        // A failure on one blob marks it not OK but still adds it, which keeps
                        // listBlobResult aligned with listPara by index.
                        result.bOK = false;
                    }
                    listBlobResult.Add(result);

                }
                // Shows the template image again, with the result overlays drawn this call.
                this.drawArea.SetTemplateData(intPtrBuffer);
            }
            catch
            {
                // Any failure outside the per-blob try sets the out list to null and shows an
                // error, so callers must handle a null list.
                listBlobResult = null;
                Pop.Instance.Error("检测失败。");
            }
        }
        public override void Result(int index, ClassMeasure classMeasure, List<bool> listIsFindLoca,
            VisionFunctionHandle functionHandle, object thisLock, ref bool isResultState)
        {
            try
            {
                // With no logo features, no logo entry is updated.
                if (_featuresLogoList == null || _featuresLogoList.Count <= 0)
                    return;
                #region 获取检测结果数据

                // Finds the first statistics entry with the logo form ID and copies isResultState
                // into its isGood. Any exception is swallowed.
                int nMeasure = -1;
                for (int j = 0; j < this.measureDataList.Count; j++)
                {
                    if (measureDataList[j].ID == (int)FromIDFeatures.nFrmLogoID)
                    {
                        nMeasure = j;
                        break;
                    }
                }

                if (nMeasure >= 0)
                {
                    measureDataList[nMeasure].isGood = isResultState;
                }
                #endregion
            }
            catch { }

        }

        public void Update(FeaturesLogoList featuresLogoList)
        {
            this._featuresLogoList = featuresLogoList;
        }

        //新设计功能的结果更新
        public void initResultData(int index, string filePath)
        {
            // Does nothing when no logo features are configured.
            if (_featuresLogoList == null || _featuresLogoList.Count <= 0)
                return;

            int nFeat = 0;
            // If a logo entry already exists, it is removed when checking is off. The method
            // returns either way, so an existing entry is never rebuilt here.
            for (int i = 0; i < measureDataList.Count; i++)
            {
                if (measureDataList[i].ID == (int)FromIDFeatures.nFrmLogoID)
                {
                    if (_featuresLogoList.isCheck == false)
                    {
                        measureDataList.Remove(i);
                    }
                    return;
              
                }
            }
            // With checking off and no existing entry, nothing is added.
            if (_featuresLogoList.isCheck == false) return;

            nFeat = 1;
            // The totals read for this index overwrite the whole list's counts, with NG as Count
            // minus okCount: 50 total and 47 OK give 3 NG.
            ParamItem param = ResultFile.Instance.read(index, filePath);
            measureDataList.Total = param.Count;
            measureDataList.OKCount = param.okCount;
            measureDataList.NGCount = param.Count - param.okCount;
            MeasureDatas measures = new MeasureDatas();
            measures.Name = "Logo检测结果";
            measures.ID = (int)FromIDFeatures.nFrmLogoID;
            // Builds 200 sub-entries with IDs 1 to 200. Each one reads its counts under a key made
            // of the logo form ID, an underscore and that number.
            for (int j = 0; j < 200; j++)
            {
                MeasureData measureData = new MeasureData();
                ParamItem paramSub = ResultFile.Instance.read(index, (int)FromIDFeatures.nFrmLogoID + "_" + nFeat, filePath);
                measureData.ID = nFeat;
                measureData.Count = paramSub.Count;
                measureData.OKCount = paramSub.okCount;
                measureData.NGCount = paramSub.Count - paramSub.okCount;
                measures.Add(measureData);
                nFeat++;

            }
            // The new logo entry is appended after any entries already in the list.
            measureDataList.Add(measures);
        }
    }
}
