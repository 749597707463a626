/*
 * Holds one two-dimensional-code feature's region, code type, check switch and two code strings.
 * It writes them as attributes of one XML node or reads them back from it, then hands the same
 * node to the base FeaturesObject. SaveToXML writes each value as text that LoadFromXML parses
 * back, so an enum name or "True"/"False" survives a save and reload unchanged.
 */
using Helper;
using MeasurementDll;
using System;
using System.Drawing;

namespace VisionFeatures
{
    /// <summary>
    /// 输入二维码XML帮助类
    /// <summary>
    public class FeaturesTwoCodeHelper : FeaturesObject
    {
        /// <summary>
        /// Attribute names under the feature's node. SaveToXML and LoadFromXML both use them, so
        /// renaming one stops files already saved from loading that value.
        /// </summary>
        private const string enterX = "X";
        private const string enterY = "Y";
        private const string enterW = "W";
        private const string enterH = "H";
        /// <summary>
        /// 放置二维码类型数据属性标签"CodeType"
        /// <summary>
        private const string enterCodeType = "CodeType";
        /// <summary>
        /// 放置二维码校验开关数据属性标签"CodeCon"
        /// <summary>
        private const string enterCodeContrast = "CodeCon";
        private const string enterStrCodeContrast = "DefaultCode";
        private const string enterStrCodeContains = "ContainsCode";

        /// <summary>
        /// Rectangle is a struct. LoadFromXML sets its parts on this field directly, which works
        /// only because it is a field: setting rect.X through the property would change a returned
        /// copy.
        /// </summary>
        private Rectangle _rect;
        private TowDCodeType _towDCodeType;
        private bool _bCodeContrast;
        private string _strCodeContrast = string.Empty;
        private string _strCodeContains = string.Empty;

        /// <summary>
        /// 构造函数
        /// <summary>
        public FeaturesTwoCodeHelper()
        {
            _rect = new Rectangle();
        }

        public Rectangle rect
        {
            get { return _rect; }
            set { _rect = value; }
        }

        public TowDCodeType towDCodeType
        {
            get { return _towDCodeType; }
            set { _towDCodeType = value; }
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

        public override void SaveToXML(Xml xml, string nodeName)
        {
            // Convert.ToString writes the code type as its enum name and the switch as "True" or
            // "False". These are the forms Enum.Parse and Convert.ToBoolean read back in
            // LoadFromXML.
            xml.AddAttribute(nodeName, enterX, Convert.ToString(_rect.X));
            xml.AddAttribute(nodeName, enterY, Convert.ToString(_rect.Y));
            xml.AddAttribute(nodeName, enterW, Convert.ToString(_rect.Width));
            xml.AddAttribute(nodeName, enterH, Convert.ToString(_rect.Height));
            xml.AddAttribute(nodeName, enterCodeType, Convert.ToString(_towDCodeType));
            xml.AddAttribute(nodeName, enterCodeContrast, Convert.ToString(_bCodeContrast));
            xml.AddAttribute(nodeName, enterStrCodeContrast, _strCodeContrast);
            xml.AddAttribute(nodeName, enterStrCodeContains, _strCodeContains);
            base.SaveToXML(xml, nodeName);
        }

        public override void LoadFromXML(Xml xml, string nodeName)
        {
            this.ToolType = FeaturesType.TwoCode;
            // X, Y, W and H have no empty check, so int.Parse throws FormatException on an empty
            // or non-numeric value. The four attributes below instead keep their current value
            // when they read as empty.
            _rect.X = int.Parse(xml.GetXmlNodeValue(nodeName, enterX));
            _rect.Y = int.Parse(xml.GetXmlNodeValue(nodeName, enterY));
            _rect.Width = int.Parse(xml.GetXmlNodeValue(nodeName, enterW));
            _rect.Height = int.Parse(xml.GetXmlNodeValue(nodeName, enterH));
            // Enum.Parse is case-sensitive here and throws ArgumentException on a name that
            // TowDCodeType does not define.
            string sType = xml.GetXmlNodeValue(nodeName, enterCodeType);
            if (sType != "")
                _towDCodeType = (TowDCodeType)Enum.Parse(typeof(TowDCodeType), sType);
            string sCodeCon = xml.GetXmlNodeValue(nodeName, enterCodeContrast);
            if (sCodeCon != "")
                _bCodeContrast = Convert.ToBoolean(sCodeCon);
            string sDefaultCodeCon = xml.GetXmlNodeValue(nodeName, enterStrCodeContrast);
            if (sDefaultCodeCon != "")
                _strCodeContrast = sDefaultCodeCon;
            string sContainsCode = xml.GetXmlNodeValue(nodeName, enterStrCodeContains);
            if (sContainsCode != "")
                _strCodeContains = sContainsCode;

            base.LoadFromXML(xml, nodeName);
        }
    }
}
