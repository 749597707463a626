// Stand-in for the vision program's XML helper (Helper.Xml), which is not in this repository.
// It opens an existing project XML file, selects nodes by paths such as
// "Project//Cam0//VisionFeatures//Blob//Blob0" (XPath) and writes each change back to the file at once.
using System.Xml;

namespace Helper
{
    public class Xml
    {
        private string _fileName;
        private XmlDocument _document;

        public Xml(string fileName)
        {
            _fileName = fileName;
            _document = new XmlDocument();
            _document.Load(fileName);
        }

        public bool FindNodeExist(string path)
        {
            return _document.SelectSingleNode(path) != null;
        }

        public bool AddChildNode(string parentPath, string name)
        {
            XmlNode parent = _document.SelectSingleNode(parentPath);
            if (parent == null)
            {
                return false;
            }
            parent.AppendChild(_document.CreateElement(name));
            _document.Save(_fileName);
            return true;
        }

        public void AddAttribute(string path, string name, string value)
        {
            ((XmlElement)_document.SelectSingleNode(path)).SetAttribute(name, value);
            _document.Save(_fileName);
        }

        // the attribute's value; "" when the node has no such attribute, "error" when there is no node
        public string GetXmlNodeValue(string path, string name)
        {
            XmlNode node = _document.SelectSingleNode(path);
            if (node == null)
            {
                return "error";
            }
            XmlAttribute attribute = node.Attributes[name];
            return attribute == null ? "" : attribute.Value;
        }

        public void DeleteXmlNode(string path)
        {
            XmlNode node = _document.SelectSingleNode(path);
            if (node != null)
            {
                node.ParentNode.RemoveChild(node);
                _document.Save(_fileName);
            }
        }

        public int GetChildNodeCount(string path)
        {
            XmlNode node = _document.SelectSingleNode(path);
            return node == null ? 0 : node.SelectNodes("*").Count;
        }
    }
}
