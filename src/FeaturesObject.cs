/*
 * Holds the fields every feature shares (name, ID, location ID, name index and tool type) and
 * saves them to or loads them from XML attributes on a given node. Subclasses override SaveToXML
 * and LoadFromXML, handle their own attributes, then call these to add or read the shared ones.
 */
using System;

namespace VisionFeatures
{
    /// <summary>
    /// 对象基类
    /// </summary>
    public class FeaturesObject
    {
        private const string enterName = "Name";
        private const string enterID = "Id";
        private const string enterLocaID = "LocaId";
        private const string enterNameIndex = "NameIndex";
       
        private string name;
        private int id;
        /// <summary>
        /// Stays at this value until a subclass assigns its own type, as the logo helper does on
        /// load.
        /// </summary>
        private FeaturesType toolType = FeaturesType.NumberOfVisionTools;
        private int _nLocaID = 0; //定位ID  
        private int _nNameIndex = 1; //名称序数 

        /// <summary>
        /// 检测工具序数
        /// </summary>
        public int nNameIndex
        {
            get { return _nNameIndex; }
            set { _nNameIndex = value; }
        }

        /// <summary>
        /// 检测名称
        /// </summary>
        public string Name
        {
            // Name and TypeName read and write the same field, so setting one changes the other.
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 检测名称
        /// </summary>
        public string TypeName
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 检测编号
        /// </summary>
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// 检测工具类型
        /// </summary>
        public FeaturesType ToolType
        {
            get { return toolType; }
            set { toolType = value; }
        }

        /// <summary>
        /// 定位编号
        /// </summary>
        public int nLocaID
        {
            get { return _nLocaID; }
            set { _nLocaID = value; }
        }

        /// <summary>
        /// 保存为XML文件的方法
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="nodeName"></param>
        public virtual void SaveToXML(Helper.Xml xml, string nodeName)
        {
            // The tool type is not written. Each subclass sets it again when it loads.
            xml.AddAttribute(nodeName, enterName, name);
            xml.AddAttribute(nodeName, enterNameIndex, _nNameIndex.ToString());
            xml.AddAttribute(nodeName, enterID, Convert.ToString(id));
            xml.AddAttribute(nodeName, enterLocaID, Convert.ToString(_nLocaID)); 
        }

        /// <summary>
        /// 从XML文件加载的方法
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="nodeName"></param>
        public virtual void LoadFromXML(Helper.Xml xml, string nodeName)
        {

            name = xml.GetXmlNodeValue(nodeName, enterName);
            string nameIndex = xml.GetXmlNodeValue(nodeName, enterNameIndex);
            // An empty NameIndex or LocaId keeps the current value, which defaults to 1 and 0.
            if (nameIndex != "")
            {
                _nNameIndex = Convert.ToInt32(nameIndex);
            }
            string idValue = xml.GetXmlNodeValue(nodeName, enterID);
            // ID has no empty check, so an empty string makes Convert.ToInt32 throw and leaves
            // LocaId unread.
            id = Convert.ToInt32(idValue);
            string localID = xml.GetXmlNodeValue(nodeName, enterLocaID);
            if (localID != "")
            {
                _nLocaID = Convert.ToInt32(localID);
            }
        }
    }

}
