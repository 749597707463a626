using System.Collections.Generic;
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
    /// 结果处理对象基类
    /// </summary>
    public class ResultObject
    {
        /// <summary>
        /// These fields back the properties below, so writing through either is the same. The
        /// parameterless constructor leaves all three null, and handlers set them in their own
        /// constructors. The virtual Result and Update methods here do nothing, so a handler that
        /// does not override one is simply skipped.
        /// </summary>
        public DrawArea _drawArea;
        public CameraBase _cameraBase;
        public MeasureDataList _measureDataList;
       
        /// <summary>
        /// 绘图控件
        /// </summary>
        public DrawArea drawArea
        {
            // This is null until a handler assigns it. Every drawing method in the handlers
            // dereferences it.
            get { return _drawArea; }
            set { _drawArea = value; }
        }

        /// <summary>
        /// 相机类
        /// </summary>
        public CameraBase cameraBase
        {
            get { return _cameraBase; }
            set { _cameraBase = value; }
        }

        /// <summary>
        /// 检测数据
        /// </summary>
        public MeasureDataList measureDataList
        {
            // ResultFeatures hands the same list to every handler, so each handler finds its own
            // entry by ID rather than by position.
            get { return _measureDataList; }
            set { _measureDataList = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResultObject()
        {

        }

        /// <summary>
        /// Blob检测
        /// </summary>
        /// <param name="index">相机编号</param>
        /// <param name="classMeasure">检测类</param>
        /// <param name="listIsFindLoca">定位编号</param>
        /// <param name="functionHandle">功能</param>
        /// <param name="thisLock">锁定</param>
        /// <param name="isResultState">检测状态</param>
        public virtual void Result(int index, ClassMeasure classMeasure, List<bool> listIsFindLoca, VisionFunctionHandle functionHandle, object thisLock, ref bool isResultState)
        {
        }

        /// <summary>
        /// Logo检测
        /// </summary>
        /// <param name="index">相机编号</param>
        /// <param name="hImage">图像数据</param>
        /// <param name="listIsFindLoca">定位编号</param>
        /// <param name="functionHandle">功能</param>
        /// <param name="thisLock">锁定</param>
        /// <param name="isResultState">检测状态</param>
        public virtual void Result(int index, HObject hImage, List<bool> listIsFindLoca, VisionFunctionHandle functionHandle, object thisLock, ref bool isResultState)
        {
        }

        /// <summary>
        /// 特征检测
        /// </summary>
        /// <param name="hImage">图像数据</param>
        /// <param name="thisLock">锁定</param>
        /// <param name="listIsFindLoca">定位编号</param>
        /// <param name="isResultState">检测状态</param>
        public virtual void Result(HObject hImage, object thisLock, ref List<bool> listIsFindLoca, ref bool isResultState)
        {
        }
        
        /// <summary>
        /// 更新检测数据
        /// </summary>
        public virtual void Update()
        {

        }

    }
}
