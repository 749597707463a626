/*
 * Keeps four lists of inspection features (Blob, Logo, OneCode, TwoCode) and reads and writes them
 * in a project XML document under the camera node chosen by index. Each save method rewrites only
 * its own kind's node below VisionFeatures, so the four saves can run one after another without
 * wiping each other's output. For every item, a save writes a Type attribute holding the item's
 * runtime type name, and then lets the item write its own settings into that child node.
 * LoadFromXML reverses this: it creates each item by reflection from the Type attribute and
 * appends it to the matching list.
 */
using System;
using System.Windows.Forms;
using System.Reflection;


namespace VisionFeatures
{
    /// <summary>
    /// Owns the four feature lists and has no other state; the constructor fills every list field,
    /// so Clear and the save and load methods work on a new instance without extra setup.
    /// </summary>
    public class VisionFeatures
    {

        const string entryName = "Function";
        const string entryType = "Type";

        /// <summary>
        /// Besides its items, each list carries an isCheck flag, which is saved as an attribute on
        /// the kind's node and restored before the items are loaded.
        /// </summary>
        FeaturesBlobList _featuresBlobList;   // FeaturesBlob列表
        FeaturesLogoList _featuresLogoList;   // FeaturesLogo列表
        FeaturesOneCodeList _featuresOneCodeList;   // FeaturesOneCode列表
        FeaturesTwoCodeList _featuresTwoCodeList;  // FeaturesTwoCode列表

        public FeaturesBlobList featuresBlobList
        {
            get
            {
                return _featuresBlobList;
            }
            set
            {
                _featuresBlobList = value;
            }
        }

        public FeaturesLogoList featuresLogoList
        {
            get
            {
                return _featuresLogoList;
            }
            set
            {
                _featuresLogoList = value;
            }
        }

        public FeaturesOneCodeList featuresOneCodeList
        {
            get
            {
                return _featuresOneCodeList;
            }
            set
            {
                _featuresOneCodeList = value;
            }
        }

        public FeaturesTwoCodeList featuresTwoCodeList
        {
            get
            {
                return _featuresTwoCodeList;
            }
            set
            {
                _featuresTwoCodeList = value;
            }

        }
        /// <summary>
        /// Creates all four lists empty, so the fields are non-null unless a property setter later
        /// assigns null.
        /// </summary>
        public VisionFeatures()
        {
            _featuresBlobList = new FeaturesBlobList();
            _featuresLogoList = new FeaturesLogoList();
            _featuresOneCodeList = new FeaturesOneCodeList();
            _featuresTwoCodeList = new FeaturesTwoCodeList();
        }

        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            // 清空FeaturesBlob列表
            _featuresBlobList.Clear();
            // LoadFromXML appends to the lists, so whatever remains here is kept alongside the
            // newly loaded items.
            _featuresLogoList.Clear();
            _featuresOneCodeList.Clear();
            _featuresTwoCodeList.Clear();
        }

        /// <summary>
        /// Writes the Blob list to PROJECTCAM + index + "//VisionFeatures//Blob". It returns false
        /// if a child node cannot be added or any exception is thrown, and true otherwise. Nodes
        /// written before a failure stay in the document.
        /// </summary>
        public bool SaveToXMLBlob(Helper.Xml xml, int index)
        {
            try
            {

                // If VisionFeatures already exists, only the old Blob subtree is removed, so Logo,
                // OneCode and TwoCode nodes written by the other save methods survive. Otherwise
                // the parent is created first so the Blob node has somewhere to go.
                if (xml.FindNodeExist(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures"))
                {
                    xml.DeleteXmlNode(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//Blob");
                }
                else
                {
                    xml.AddChildNode(Helper.NodeName.Instance.PROJECTCAM + index, "VisionFeatures");
                }
                // The Blob node is re-created empty on every save, so removed items do not linger
                // from an earlier save.
                xml.AddChildNode(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures", "Blob");
                xml.AddAttribute(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//Blob", "isCheck", _featuresBlobList.isCheck.ToString());

                // Children are named by list position. For example, three items produce Blob0,
                // Blob1 and Blob2, which is the contiguous numbering that LoadFromXML counts
                // through.
                for (int n = 0; n < _featuresBlobList.Count; n++)
                {
                    // The cast throws InvalidCastException if the list holds another type; the
                    // catch below then turns that into a false result.
                    FeaturesBlobHelper featuresObject = (FeaturesBlobHelper)_featuresBlobList[n];
                    if (xml.AddChildNode(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//Blob", "Blob" + n))
                    {
                        // This full type name is the only thing LoadFromXML uses to re-create the
                        // object, so renaming or moving a helper class makes older saved items
                        // fail to load.
                        xml.AddAttribute(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//Blob//Blob" + n, entryType, featuresObject.GetType().FullName);
                        featuresObject.SaveToXML(xml, Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//Blob//Blob" + n);      //特征
                    }
                    else
                    {
                        // Stops at the first child that cannot be added and leaves the earlier
                        // children in place.
                        return false;
                    }

                }
                return true;
            }
            catch (Exception e)
            {
                // Save errors go to the log file and are reported to the caller only through the
                // false return value.
                FileOperation.LogFile.Instance.Error("[SaveToXML][" + e.StackTrace + "]" + e.Message.ToString());
                return false;
            }
        }


        /// <summary>
        /// Works the same way as SaveToXMLBlob, using the Logo node, Logo&lt;n&gt; children and the
        /// Logo list's isCheck.
        /// </summary>
        public bool SaveToXMLLogo(Helper.Xml xml, int index)
        {
            try
            {

                if (xml.FindNodeExist(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures"))
                {
                    xml.DeleteXmlNode(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//Logo");
                }
                else
                {
                    xml.AddChildNode(Helper.NodeName.Instance.PROJECTCAM + index, "VisionFeatures");
                }
                xml.AddChildNode(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures", "Logo");
                xml.AddAttribute(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//Logo", "isCheck", _featuresLogoList.isCheck.ToString());

                for (int n = 0; n < _featuresLogoList.Count; n++)
                {
                    FeaturesLogoHelper featuresObject = (FeaturesLogoHelper)_featuresLogoList[n];
                    if (xml.AddChildNode(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//Logo", "Logo" + n))
                    {
                        xml.AddAttribute(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//Logo//Logo" + n, entryType, featuresObject.GetType().FullName);
                        featuresObject.SaveToXML(xml, Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//Logo//Logo" + n);      //特征
                    }
                    else
                    {
                        return false;
                    }

                }
                return true;
            }
            catch (Exception e)
            {
                FileOperation.LogFile.Instance.Error("[SaveToXML][" + e.StackTrace + "]" + e.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Works the same way as SaveToXMLBlob, using the OneCode node and OneCode&lt;n&gt;
        /// children.
        /// </summary>
        public bool SaveToXMLOneCode(Helper.Xml xml, int index)
        {
            try
            {

                if (xml.FindNodeExist(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures"))
                {
                    xml.DeleteXmlNode(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//OneCode");
                }
                else
                {
                    xml.AddChildNode(Helper.NodeName.Instance.PROJECTCAM + index, "VisionFeatures");
                }
                xml.AddChildNode(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures", "OneCode");
                xml.AddAttribute(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//OneCode", "isCheck", _featuresOneCodeList.isCheck.ToString());

                for (int n = 0; n < _featuresOneCodeList.Count; n++)
                {
                    FeaturesOneCodeHelper featuresObject = (FeaturesOneCodeHelper)_featuresOneCodeList[n];
                    if (xml.AddChildNode(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//OneCode", "OneCode" + n))
                    {
                        xml.AddAttribute(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//OneCode//OneCode" + n, entryType, featuresObject.GetType().FullName);
                        featuresObject.SaveToXML(xml, Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//OneCode//OneCode" + n);      //特征
                    }
                    else
                    {
                        return false;
                    }

                }
                return true;
            }
            catch (Exception e)
            {
                FileOperation.LogFile.Instance.Error("[SaveToXML][" + e.StackTrace + "]" + e.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Works the same way as SaveToXMLBlob, using the TwoCode node and TwoCode&lt;n&gt;
        /// children.
        /// </summary>
        public bool SaveToXMLTwoCode(Helper.Xml xml, int index)
        {
            try
            {

                if (xml.FindNodeExist(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures"))
                {
                    xml.DeleteXmlNode(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//TwoCode");
                }
                else
                {
                    xml.AddChildNode(Helper.NodeName.Instance.PROJECTCAM + index, "VisionFeatures");
                }
                xml.AddChildNode(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures", "TwoCode");
                xml.AddAttribute(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//TwoCode", "isCheck", _featuresTwoCodeList.isCheck.ToString());

                for (int n = 0; n < _featuresTwoCodeList.Count; n++)
                {
                    FeaturesTwoCodeHelper featuresObject = (FeaturesTwoCodeHelper)_featuresTwoCodeList[n];
                    if (xml.AddChildNode(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//TwoCode", "TwoCode" + n))
                    {
                        xml.AddAttribute(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//TwoCode//TwoCode" + n, entryType, featuresObject.GetType().FullName);
                        featuresObject.SaveToXML(xml, Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//TwoCode//TwoCode" + n);      //特征
                    }
                    else
                    {
                        return false;
                    }

                }
                return true;
            }
            catch (Exception e)
            {
                FileOperation.LogFile.Instance.Error("[SaveToXML][" + e.StackTrace + "]" + e.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Restores the four lists in a fixed order: Blob, Logo, OneCode, then TwoCode. It does not
        /// clear them first. All four sections share one try block, so an exception in any section
        /// stops the sections after it.
        /// </summary>
        public void LoadFromXML(Helper.Xml xml, int index)
        {
            try
            {

                // n counts children handled, and s is the suffix of the child currently read. Both
                // are reset before each section.
                int n = 0;  // 节点个数计数
                int s = -1; // 节点计数
                string str = string.Empty; // 临时字符串
                #region Blob
                // The loop runs this many times, reading suffixes 0 to count-1, so child names
                // must follow the contiguous numbering written by the save methods.
                int xmlBlobchildNode = xml.GetChildNodeCount(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//Blob");
                str = xml.GetXmlNodeValue(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//Blob", "isCheck");
                // An empty value or the text "error" leaves the current isCheck unchanged; these
                // are treated as the attribute being unavailable.
                if ((str != "") && (str != "error"))
                {
                    // Convert.ToBoolean accepts "True" or "False" in any case, which matches
                    // bool.ToString from the save. Any other text throws FormatException and ends
                    // the load.
                    _featuresBlobList.isCheck = Convert.ToBoolean(str);
                }
                // If a child is missing from the numbering, the reads for the highest suffixes
                // fall past the last written child.
                while (n != xmlBlobchildNode)
                {
                    s++;
                    string funcType = xml.GetXmlNodeValue(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//Blob//Blob" + s, entryType);

                    // Looks the type up only in the currently executing assembly. A name it cannot
                    // find yields null, and that child is skipped.
                    object obj = Assembly.GetExecutingAssembly().CreateInstance(funcType);
                    if (obj != null)
                    {
                        ((FeaturesObject)obj).LoadFromXML(xml, Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//Blob//Blob" + s);
                        // An object whose ToolType is not Blob is loaded but then dropped, so a
                        // Blob list only ever receives Blob items.
                        if (((FeaturesObject)obj).ToolType == FeaturesType.Blob)
                        {
                            _featuresBlobList.Add((FeaturesBlobHelper)obj);
                        }
                    }
                    // Counts the child even when it was skipped, so the loop still ends after the
                    // node's child count.
                    n++;

                }
                #endregion
                #region Logo
                // Starts the Logo section at suffix 0 with its own child count.
                n = 0;
                s = -1;
                int xmlLogochildNode = xml.GetChildNodeCount(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//Logo");
                str = xml.GetXmlNodeValue(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//Logo", "isCheck");
                if ((str != "") && (str != "error"))
                {
                    _featuresLogoList.isCheck = Convert.ToBoolean(str);
                }
                while (n != xmlLogochildNode)
                {
                    s++;
                    string funcType = xml.GetXmlNodeValue(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//Logo//Logo" + s, entryType);

                    object obj = Assembly.GetExecutingAssembly().CreateInstance(funcType);
                    if (obj != null)
                    {
                        ((FeaturesObject)obj).LoadFromXML(xml, Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//Logo//Logo" + s);
                        if (((FeaturesObject)obj).ToolType == FeaturesType.Logo)
                        {
                            _featuresLogoList.Add((FeaturesLogoHelper)obj);
                        }
                    }
                    n++;
                }
                #endregion
                #region OneCode
                // Starts the OneCode section the same way.
                n = 0;
                s = -1;
                int xmlOneCodechildNode = xml.GetChildNodeCount(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//OneCode");
                str = xml.GetXmlNodeValue(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//OneCode", "isCheck");
                if ((str != "") && (str != "error"))
                {
                    _featuresOneCodeList.isCheck = Convert.ToBoolean(str);
                }
                while (n != xmlOneCodechildNode)
                {
                    s++;
                    string funcType = xml.GetXmlNodeValue(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//OneCode//OneCode" + s, entryType);

                    object obj = Assembly.GetExecutingAssembly().CreateInstance(funcType);
                    if (obj != null)
                    {
                        ((FeaturesObject)obj).LoadFromXML(xml, Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//OneCode//OneCode" + s);
                        if (((FeaturesObject)obj).ToolType == FeaturesType.OneCode)
                        {
                            _featuresOneCodeList.Add((FeaturesOneCodeHelper)obj);
                        }
                    }
                    n++;
                }
                #endregion
                #region TwoCode
                // Starts the TwoCode section the same way.
                n = 0;
                s = -1;
                int xmlTwoCodechildNode = xml.GetChildNodeCount(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//TwoCode");
                str = xml.GetXmlNodeValue(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//TwoCode", "isCheck");
                if ((str != "") && (str != "error"))
                {
                    _featuresTwoCodeList.isCheck = Convert.ToBoolean(str);
                }
                while (n != xmlTwoCodechildNode)
                {
                    s++;
                    string funcType = xml.GetXmlNodeValue(Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//TwoCode//TwoCode" + s, entryType);

                    object obj = Assembly.GetExecutingAssembly().CreateInstance(funcType);
                    if (obj != null)
                    {
                        ((FeaturesObject)obj).LoadFromXML(xml, Helper.NodeName.Instance.PROJECTCAM + index + "//VisionFeatures//TwoCode//TwoCode" + s);
                        if (((FeaturesObject)obj).ToolType == FeaturesType.TwoCode)
                        {
                            _featuresTwoCodeList.Add((FeaturesTwoCodeHelper)obj);
                        }
                    }
                    n++;
                }
                #endregion
            }
            catch (Exception e)
            {
                // Unlike the save methods, a load error is shown to the user through a popup
                // instead of being written to the log file.
                Popup.Pop.Instance.Error("[LoadFromXML][" + e.StackTrace + "]" + e.Message.ToString());
            }
        }
    }
}
