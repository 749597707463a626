/*
 * Holds the settings of one barcode feature: a region rectangle, a threshold, a barcode type, two
 * flags and two strings. It writes them to and reads them from attributes of a named XML node, and
 * then hands over to the base class for the fields the base class keeps. LoadFromXML requires the
 * four geometry attributes, but skips each of the other attributes when it is empty, which keeps
 * the field's current value. OneCodeItemCompare orders these helpers by ID so that a list of them
 * can be sorted.
 */
using Helper;
using MeasurementDll;
using System;
using System.Drawing;
using VisionFunction;

namespace VisionFeatures
{
    /// <summary>
    /// 输入条码XML帮助类
    /// <summary>
    public class FeaturesOneCodeHelper : FeaturesObject
    {
        /// <summary>
        /// 放置条码左上角X位置数据属性标签
        /// <summary>
        private const string enterX = "X";
        /// <summary>
        /// 放置条码左上角Y位置数据属性标签
        /// <summary>
        private const string enterY = "Y";
        /// <summary>
        /// 放置条码宽数据属性标签
        /// <summary>
        private const string enterW = "W";
        /// <summary>
        /// 放置条码高数据属性标签
        /// <summary>
        private const string enterH = "H";
        /// <summary>
        /// 放置条码阀值数据属性标签
        /// <summary>
        private const string enterTH = "TH";
        /// <summary>
        /// 放置条码类型数据属性标签"CodeType"
        /// <summary>
        private const string enterCodeType = "CodeType";
        /// <summary>
        /// 放置条码黑底数据属性标签"BC"
        /// <summary>
        private const string enterBlackGround = "BC";
        /// <summary>
        /// 放置条码校验开关数据属性标签"CodeCon"
        /// <summary>
        private const string enterCodeContrast = "CodeCon";
        /// <summary>
        /// 放置默认条码类型数据属性标签"DefaultCode"
        /// <summary>
        private const string enterStrCodeContrast = "DefaultCode";
        /// <summary>
        /// 放置能读条码类型数据属性标签"ContainsCode"
        /// <summary>
        private const string enterStrCodeContains = "ContainsCode";
        /// <summary>
        /// 放置条码所在像素X，Y位置的数据成员
        /// <summary>
        private Rectangle _rect;
        /// <summary>
        /// 放置条码二值化阈值的数据成员
        /// <summary>
        private int _dTH = 1;

        /// <summary>
        /// Saved as the enum member name by Convert.ToString and read back by name with Enum.Parse
        /// in LoadFromXML.
        /// </summary>
        private BarCodeType _barCodeType;
        private bool _bBlackGround;
        private bool _bCodeContrast;

        /// <summary>
        /// 放置默认条码类型
        /// <summary>
        private string _strCodeContrast = string.Empty;
        /// <summary>
        /// 放置条码类型，条码是否为这种类型的校验
        /// <summary>
        private string _strCodeContains = string.Empty;

        /// <summary>
        /// 构造函数
        /// <summary>
        public FeaturesOneCodeHelper()
        {
            // A new Rectangle is all zeros (X, Y, Width and Height are 0) until LoadFromXML or the
            // rect setter replaces it.
            _rect = new Rectangle();
        }

        public Rectangle rect
        {
            get { return _rect; }
            set { _rect = value; }
        }

        /// <summary>
        /// Starts at 1 and stays 1 after loading if the TH attribute comes back empty.
        /// </summary>
        public int dTH
        {
            get { return _dTH; }
            set { _dTH = value; }
        }

        public BarCodeType barCodeType
        {
            get { return _barCodeType; }
            set { _barCodeType = value; }
        }

        public bool bBlackGround
        {
            get { return _bBlackGround; }
            set { _bBlackGround = value; }
        }

        public bool bCodeContrast
        {
            get { return _bCodeContrast; }
            set { _bCodeContrast = value; }
        }

        public string strCodeContrast
        {
            get { return _strCodeContrast; }
            set { _strCodeContrast = value; }
        }
        public string strCodeContains
        {
            get { return _strCodeContains; }
            set { _strCodeContains = value; }
        }
        /// <summary>
        /// Every value is stored as a string, and booleans are written as "True" or "False", which
        /// Convert.ToBoolean reads back. This class's attributes are written before the base class
        /// adds its own attributes to the same node.
        /// </summary>
        public override void SaveToXML(Xml xml, string nodeName)
        {
            xml.AddAttribute(nodeName, enterX, Convert.ToString(_rect.X));
            xml.AddAttribute(nodeName, enterY, Convert.ToString(_rect.Y));
            xml.AddAttribute(nodeName, enterW, Convert.ToString(_rect.Width));
            xml.AddAttribute(nodeName, enterH, Convert.ToString(_rect.Height));
            xml.AddAttribute(nodeName, enterTH, Convert.ToString(_dTH));
            xml.AddAttribute(nodeName, enterCodeType, Convert.ToString(_barCodeType));
            xml.AddAttribute(nodeName, enterBlackGround, Convert.ToString(_bBlackGround));
            xml.AddAttribute(nodeName, enterCodeContrast, Convert.ToString(_bCodeContrast));
            xml.AddAttribute(nodeName, enterStrCodeContrast, _strCodeContrast);
            xml.AddAttribute(nodeName, enterStrCodeContains, _strCodeContains);
            base.SaveToXML(xml, nodeName);
        }
        public override void LoadFromXML(Xml xml, string nodeName)
        {
            // The tool type is set from the class itself rather than read from the XML, so a
            // loaded object is always tagged OneCode.
            this.ToolType = FeaturesType.OneCode;
            string sX = xml.GetXmlNodeValue(nodeName, enterX);
            string sY = xml.GetXmlNodeValue(nodeName, enterY);
            string sW = xml.GetXmlNodeValue(nodeName, enterW);
            string sH = xml.GetXmlNodeValue(nodeName, enterH);
            // int.Parse throws if a value is empty or not an integer, so X, Y, W and H must be
            // present and numeric, unlike the optional attributes below.
            _rect.X = int.Parse(sX);
            _rect.Y = int.Parse(sY);
            _rect.Width = int.Parse(sW);
            _rect.Height = int.Parse(sH);
            string sTH = xml.GetXmlNodeValue(nodeName, enterTH);
            // An empty threshold keeps _dTH as it is, which is 1 for a freshly constructed object.
            if (sTH != "")
                _dTH = int.Parse(sTH);
            string sType = xml.GetXmlNodeValue(nodeName, enterCodeType);
            if (sType != "")
                _barCodeType = (BarCodeType)Enum.Parse(typeof(BarCodeType), sType);
            string sBC = xml.GetXmlNodeValue(nodeName, enterBlackGround);
            if (sBC != "")
                _bBlackGround = Convert.ToBoolean(sBC);
            string sCodeCon = xml.GetXmlNodeValue(nodeName, enterCodeContrast);
            if (sCodeCon != "")
                _bCodeContrast = Convert.ToBoolean(sCodeCon);
            string sDefaultCodeCon = xml.GetXmlNodeValue(nodeName, enterStrCodeContrast);
            // An empty saved string reads back as empty and is skipped, so a fresh object ends up
            // with the same empty value either way.
            if (sDefaultCodeCon != "")
                _strCodeContrast = sDefaultCodeCon;
            string sContainsCode = xml.GetXmlNodeValue(nodeName, enterStrCodeContains);
            if (sContainsCode != "")
                _strCodeContains = sContainsCode;

            // The base fields load after this class's own fields, the same order SaveToXML writes
            // them.
            base.LoadFromXML(xml, nodeName);
        }

    }

    //创建类OneCodeItemCompare 继承IComparer  
    public class OneCodeItemCompare : System.Collections.IComparer
    {
        //实现接口中的Compare方法  
        public int Compare(Object x, Object y)
        {
            // Both casts throw if an element is not a FeaturesOneCodeHelper, and a null element
            // throws when its ID is read.
            FeaturesOneCodeHelper oneCodeA = (FeaturesOneCodeHelper)x;
            FeaturesOneCodeHelper oneCodeB = (FeaturesOneCodeHelper)y;

            // Sorts by ascending ID. Equal IDs compare as 0, and ArrayList.Sort is not stable, so
            // items that share an ID may change their relative order.
            return oneCodeA.ID.CompareTo(oneCodeB.ID);
        }
    }
}
