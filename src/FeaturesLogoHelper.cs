/*
 * Holds the settings of one logo feature (a detection rectangle, a grey-level threshold range, an
 * area range and upper and lower size limits) and moves them to and from XML. SaveToXML writes
 * this class's attributes first and then calls the base class, which adds name, index, ID and
 * location ID on the same node. LoadFromXML reads in the same split: this class's attributes
 * first, then the base part. Loading also sets ToolType to Logo. A freshly constructed instance
 * keeps the base default type until it is loaded.
 */
using System;
using System.Drawing;

namespace VisionFeatures
{
    /// <summary>
    /// LOGO特征工具类
    /// </summary>
    public class FeaturesLogoHelper : FeaturesObject
    {
        /// <summary>
        /// Attribute names under the feature's node. SaveToXML and LoadFromXML must use the same
        /// keys, or saved values are not read back.
        /// </summary>
        private const string enterX = "X";
        private const string enterY = "Y";
        private const string enterW = "W";
        private const string enterH = "H";

        private const string enterMinTH = "MinTH";
        private const string enterMaxTH = "MaxTH";
        private const string enterMinArea = "MinA";
        private const string enterMaxArea = "MaxA";
        private const string enterDiffUp = "DUp";
        private const string enterDiffDown = "DDown";

        private Rectangle _rect;
        /// <summary>
        /// The numeric settings start at 1 or 1.0. An older file that lacks one of these attributes
        /// leaves its default in place on load.
        /// </summary>
        private int _dMinTH = 1;
        private int _dMaxTH = 1;
        private int _dMinArea = 1;
        private int _dMaxArea = 1;//最大面积筛选
        private double _dDiffUp = 1.0;
        private double _dDiffDown = 1.0;

        /// <summary>
        /// 检测范围
        /// </summary>
        public Rectangle rect
        {
            get { return _rect; }
            set { _rect = value; }
        }

        /// <summary>
        /// 最小灰度阈值
        /// </summary>
        public int dMinTH
        {
            get { return _dMinTH; }
            set { _dMinTH = value; }
        }

        /// <summary>
        /// 最大灰度阈值
        /// </summary>
        public int dMaxTH
        {
            get { return _dMaxTH; }
            set { _dMaxTH = value; }
        }

        /// <summary>
        /// 最小面积域值
        /// </summary>
        public int dMinArea
        {
            get { return _dMinArea; }
            set { _dMinArea = value; }
        }

        /// <summary>
        /// 最大面积域值
        /// </summary>
        public int dMaxArea
        {
            get { return _dMaxArea; }
            set { _dMaxArea = value; }
        }

        /// <summary>
        /// 尺寸上限值
        /// </summary>
        public double dDiffUp
        {
            get { return _dDiffUp; }
            set { _dDiffUp = value; }
        }

        /// <summary>
        /// 尺寸下限值
        /// </summary>
        public double dDiffDown
        {
            get { return _dDiffDown; }
            set { _dDiffDown = value; }

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public FeaturesLogoHelper()
        {
            // Gives an all-zero rectangle until rect is set or the XML is loaded.
            _rect = new Rectangle();
        }

        /// <summary>
        /// 保存为XML文件的方法
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="nodeName"></param>
        public override void SaveToXML(Helper.Xml xml, string nodeName)
        {
            // Values go out through Convert.ToString, which formats with the current culture. The
            // double limits in LoadFromXML come back through double.Parse, also in the current
            // culture, so both sides need the same decimal separator.
            xml.AddAttribute(nodeName, enterX, Convert.ToString(_rect.X));
            xml.AddAttribute(nodeName, enterY, Convert.ToString(_rect.Y));
            xml.AddAttribute(nodeName, enterW, Convert.ToString(_rect.Width));
            xml.AddAttribute(nodeName, enterH, Convert.ToString(_rect.Height));
            xml.AddAttribute(nodeName, enterMinTH, Convert.ToString(_dMinTH));
            xml.AddAttribute(nodeName, enterMaxTH, Convert.ToString(_dMaxTH));
            xml.AddAttribute(nodeName, enterMinArea, Convert.ToString(_dMinArea));
            xml.AddAttribute(nodeName, enterMaxArea, Convert.ToString(_dMaxArea));
            xml.AddAttribute(nodeName, enterDiffUp, Convert.ToString(_dDiffUp));
            xml.AddAttribute(nodeName, enterDiffDown, Convert.ToString(_dDiffDown));
            // The base attributes are added after this class's own, on the same node.
            base.SaveToXML(xml, nodeName);
        }

       /// <summary>
        /// 从XML文件加载的方法
       /// </summary>
       /// <param name="xml"></param>
       /// <param name="nodeName"></param>
        public override void LoadFromXML(Helper.Xml xml, string nodeName)
        {
            // The type is fixed here on load and not in the constructor.
            ToolType = FeaturesType.Logo;
            string sX = xml.GetXmlNodeValue(nodeName, enterX);
            string sY = xml.GetXmlNodeValue(nodeName, enterY);
            string sW = xml.GetXmlNodeValue(nodeName, enterW);
            string sH = xml.GetXmlNodeValue(nodeName, enterH);
            
            // The four rectangle values are parsed with no empty check, so each must be present
            // and numeric; otherwise int.Parse throws and the rest of the load is skipped.
            _rect.X = int.Parse(sX);
            _rect.Y = int.Parse(sY);
            _rect.Width = int.Parse(sW);
            _rect.Height = int.Parse(sH);
            
            string str = xml.GetXmlNodeValue(nodeName, enterMinTH);
            // An empty attribute keeps the field's current value. This lets files without the
            // threshold, area or size keys still load.
            if (str != "")
            {
                _dMinTH = int.Parse(str);
            }
            str = xml.GetXmlNodeValue(nodeName, enterMaxTH);
            if (str != "")
            {
                _dMaxTH = int.Parse(str);
            }
            str = xml.GetXmlNodeValue(nodeName, enterMinArea);
            if (str != "")
            {
                _dMinArea = int.Parse(str);
            }
            str = xml.GetXmlNodeValue(nodeName, enterMaxArea);
            if (str != "")
            {
                _dMaxArea = int.Parse(str);
            }
            str = xml.GetXmlNodeValue(nodeName, enterDiffUp);
            if (str != "")
            {
                // The size limits are doubles. For example "1.5" parses to 1.5 under a culture
                // that uses a dot for decimals.
                _dDiffUp = double.Parse(str);
            }
            str = xml.GetXmlNodeValue(nodeName, enterDiffDown);
            if (str != "")
            {
                _dDiffDown = double.Parse(str);
            }
            base.LoadFromXML(xml, nodeName);
        }
    }

}
