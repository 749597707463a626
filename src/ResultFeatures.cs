/*
 * Groups the four result handlers (blob, logo, one-dimensional code and two-dimensional code)
 * behind one object and hands calls on to them in a fixed order. All four share the draw area,
 * camera and measurement data list given to the constructor. A caller passes the feature lists in
 * with UpdateData, builds the result rows with initResultData, then runs detection through one of
 * the two Result overloads. The one overload runs blob and logo on a ClassMeasure, while the other
 * runs the one-code and two-code handlers on a Halcon image.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace VisionFeatures
{
    /// <summary>
    /// 检测特征集合
    /// </summary>
    public class ResultFeatures
    {
        /// <summary>
        /// One handler per feature kind, each created once in the constructor and replaced only
        /// through the setters.
        /// </summary>
        private ResultBlob _resultBlob;
        private ResultLogo _resultLogo;
        private ResultOneCode _resultOneCode;
        private ResultTwoCode _resultTwoCode;
       
        /// <summary>
        /// Blob
        /// </summary>
        public ResultBlob resultBlob
        {
            get { return _resultBlob; }
            set { _resultBlob = value; }
        }

        /// <summary>
        /// LOGO
        /// </summary>
        public ResultLogo resultLogo
        {
            get { return _resultLogo; }
            set { _resultLogo = value; }
        }

        /// <summary>
        /// 一维码检测
        /// </summary>
        public ResultOneCode resultOneCode
        {
            get { return _resultOneCode; }
            set { _resultOneCode = value; }
        }

        /// <summary>
        /// 二维码检测
        /// </summary>
        public ResultTwoCode resultTwoCode
        {
            get { return _resultTwoCode; }
            set { _resultTwoCode = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="drawArea">绘图控件</param>
        /// <param name="CameraBase">相机类</param>
        /// <param name="measureDataList">结果数据类</param>
        public ResultFeatures(DrawTools.DrawArea drawArea, CameraInterface.CameraBase CameraBase, Common.MeasureDataList measureDataList)
        {
            // Every handler gets the same draw area, camera and measurement list, so their
            // drawings and result rows end up on shared objects.
            _resultBlob = new ResultBlob(drawArea, CameraBase, measureDataList);
            _resultLogo = new ResultLogo(drawArea, CameraBase, measureDataList);
            _resultOneCode = new ResultOneCode(drawArea, CameraBase, measureDataList);
            _resultTwoCode = new ResultTwoCode(drawArea, CameraBase, measureDataList);
        }

        /// <summary>
        /// 特征检测
        /// </summary>
        /// <param name="index">相机编号</param>
        /// <param name="classMeasure">检测类</param>
        /// <param name="listIsFindLoca">定位编号</param>
        /// <param name="functionHandle">功能</param>
        /// <param name="thisLock">锁定</param>
        /// <param name="isResultState">检测状态</param>
        public void Result(int index, MeasurementDll.ClassMeasure classMeasure, List<bool> listIsFindLoca, VisionFunction.VisionFunctionHandle functionHandle, object thisLock, ref bool isResultState)
        {
            // isResultState is passed by reference down the chain, so the logo handler sees
            // whatever the blob handler left in it.
            _resultBlob.Result(index, classMeasure, listIsFindLoca, functionHandle, thisLock, ref isResultState);
            _resultLogo.Result(index, classMeasure, listIsFindLoca, functionHandle, thisLock, ref isResultState);
        }

        /// <summary>
        /// 特征检测
        /// </summary>
        /// <param name="index">相机编号</param>
        /// <param name="hImage">图像数据</param>
        /// <param name="listIsFindLoca">定位编号</param>
        /// <param name="functionHandle">功能</param>
        /// <param name="thisLock">锁定</param>
        /// <param name="isResultState">检测状态</param>
        public void Result(int index, HalconDotNet.HObject hImage, List<bool> listIsFindLoca, VisionFunction.VisionFunctionHandle functionHandle, object thisLock, ref bool isResultState)
        {
            // Uses the same shared flag. The one-code handler only ever sets it to false, so the
            // caller must set it to true before the call for a pass to be possible.
            _resultOneCode.Result(index, hImage, listIsFindLoca, functionHandle, thisLock, ref isResultState);
            _resultTwoCode.Result(index, hImage, listIsFindLoca, functionHandle, thisLock, ref isResultState);
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="visionFeatures"></param>
        public void UpdateData(VisionFeatures visionFeatures)
        {
            // Each handler gets the matching list from the same VisionFeatures object. The
            // one-code handler ignores initResultData and Result until its list is set here.
            _resultBlob.Update(visionFeatures.featuresBlobList);
            _resultLogo.Update(visionFeatures.featuresLogoList);
            _resultOneCode.Update(visionFeatures.featuresOneCodeList);
            _resultTwoCode.Update(visionFeatures.featuresTwoCodeList);
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="index">相机编号</param>
        public void initResultData(int index,string filePath)
        {
            // Every handler receives the same camera index and file path. Run this after
            // UpdateData, because the one-code handler returns early while its list is null.
            _resultBlob.initResultData(index, filePath);
            _resultLogo.initResultData(index, filePath);
            _resultOneCode.initResultData(index, filePath);
            _resultTwoCode.initResultData(index, filePath);
        }
    }
}
