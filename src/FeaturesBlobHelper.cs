/*
 * Holds the settings for one blob search: a search rectangle, a gray-level threshold pair, an area
 * pair and a pair of intensity-change limits. It writes them to and reads them from attributes on
 * a named XML node. SaveToXML writes each value as a string and then calls the base save.
 * LoadFromXML marks the tool as Blob, reads the same keys back and then calls the base load. The
 * four rectangle keys must parse. The other six keep their current values when their attribute
 * reads as empty.
 */
using System;
using System.Drawing;

namespace VisionFeatures
{
    public class FeaturesBlobHelper : FeaturesObject
    {
        /// <summary>
        /// Attribute keys shared by save and load; changing one means nodes written with the old
        /// key no longer fill that field.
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

        /// <summary>
        /// Rectangle is a struct, so callers change the region by assigning a whole Rectangle to
        /// rect, not by setting members on the returned copy.
        /// </summary>
        private Rectangle _rect = new Rectangle();  // 查找区域
        /// <summary>
        /// These defaults of 1 also survive a load whose matching attribute is empty.
        /// </summary>
        private int _dMinTH = 1;    // 灰度阈值低
        private int _dMaxTH = 1;    // 灰度阈值高
        private int _dMinArea = 1;  // 查找最小区域
        private int _dMaxArea = 1;  // 查找最大区域
        private double _dDiffUp = 1.00; // 区域强度变化上限
        private double _dDiffDown = 1.00; // 区域强度变化下限

        public FeaturesBlobHelper()
        {
            _rect = new Rectangle();
        }

        public Rectangle rect
        { get { return _rect; } set { _rect = value; } }

        public int dMinTH
        { get { return _dMinTH; } set { _dMinTH = value; } }

        public int dMaxTH
        { get { return _dMaxTH; } set { _dMaxTH = value; } }

        public int dMinArea
        { get { return _dMinArea; } set { _dMinArea = value; } }

        public int dMaxArea
        { get { return _dMaxArea; } set { _dMaxArea = value; } }

        public double dDiffUp
        { get { return _dDiffUp; } set { _dDiffUp = value; } }

        public double dDiffDown
        { get { return _dDiffDown; } set { _dDiffDown = value; } }

        /// <summary>
        /// Convert.ToString and the double.Parse in LoadFromXML both use the current culture. The
        /// two doubles read back correctly only under the same culture; for example, 1.5 is written
        /// as "1,5" where the comma is the decimal separator.
        /// </summary>
        public override void SaveToXML(Helper.Xml xml, string nodeName)
        {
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
            // The base attributes go on the same node, after the blob's own.
            base.SaveToXML(xml, nodeName);
        }

        public override void LoadFromXML(Helper.Xml xml, string nodeName)
        {
            // The tool type is set before any parsing, so it is Blob even if a later parse throws.
            ToolType = FeaturesType.Blob;
            string X = xml.GetXmlNodeValue(nodeName, enterX);
            string Y = xml.GetXmlNodeValue(nodeName, enterY);
            string SW = xml.GetXmlNodeValue(nodeName, enterW);
            string SH = xml.GetXmlNodeValue(nodeName, enterH);

            // There is no empty check here, so a value that is not an integer string makes
            // int.Parse throw. Any rectangle members assigned before that point keep their new
            // values.
            _rect.X = int.Parse(X);
            _rect.Y = int.Parse(Y);
            _rect.Width = int.Parse(SW);
            _rect.Height = int.Parse(SH);
            string DMinTH = xml.GetXmlNodeValue(nodeName, enterMinTH);
            // An empty value leaves the field as it was, 1 on a freshly built object.
            if (DMinTH != "")
                _dMinTH = int.Parse(DMinTH);
            string DMaxTH = xml.GetXmlNodeValue(nodeName, enterMaxTH);
            if (DMaxTH != "")
                _dMaxTH = int.Parse(DMaxTH);
            string DMinArea = xml.GetXmlNodeValue(nodeName, enterMinArea);
            if (DMinArea != "")
                _dMinArea = int.Parse(DMinArea);
            string DMaxArea = xml.GetXmlNodeValue(nodeName, enterMaxArea);
            if (DMaxArea != "")
                _dMaxArea = int.Parse(DMaxArea);
            string DDiffUp = xml.GetXmlNodeValue(nodeName, enterDiffUp);
            if (DDiffUp != "")
                _dDiffUp = double.Parse(DDiffUp);
            string DDiffDown = xml.GetXmlNodeValue(nodeName, enterDiffDown);
            if (DDiffDown != "")
                _dDiffDown = double.Parse(DDiffDown);
            // The base load runs only after every blob field has been set.
            base.LoadFromXML(xml, nodeName);
        }
    }
}
