using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.Linq;
using torneTec.MotionDesk.LibraryBrowser;
using torneTec.LibraryConfigurationProvider;


namespace torneTec.MotionDesk.LibraryManager.ClassLibrary
{
    /// <summary>
    /// This class is used to hold the CheckBox item in CheckedListBox
    /// </summary>
    public class CheckListBoxItem
    {
        public string Tag;
        public string Text;
        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// This class contains all the AttributeManager specific functionality.
    /// This include :
    /// 1) SetDefaultAttributes : It takes input attribute xml fragment and checks for the default attributes set.
    ///                          Missed out attributes are appended with the default values in the xml fragment which
    ///                          is returned to caller.
    /// 
    /// 2) GetAttrValueFrmXmlFrag : Returns the specific attribute value from the given xml fragment.
    /// 
    /// 3) UpdateAttrValuesInXmlFrgmnt : Updates the specific attribute in the given xml fragment and returns the 
    ///                                 whole updated xml fragment.
    /// </summary>
    public class AttributeManagerUtility
    {
        #region Public Methods

        /// <summary>
        /// This function set the default attributes to the given xml.
        /// If xmlFragment is Null then complete default attribute set will return.
        /// </summary>
        /// <param name="xmlFragment"></param>
        /// <param name="destinationPath"></param>
        /// <param name="keywords"> Keywords separated by comma seperator .Ex : keyword1,keyword2</param>
        /// <returns></returns>
        public string SetDefaultAttributes(string xmlFragment, string destinationPath, string keywords)
        {
            string attrSetXml = string.Empty;
            AttributeManagement.AttributeManager attributeManager = new AttributeManagement.AttributeManager();
            try
            {

              string defaultAttributeSetAsXMLFragment = attributeManager.GetDefaultAttributeSetAsXmlFragment((int)torneTec.MotionDesk.LibraryBrowser.BrowserConstants.FlyoutFoldersIndexes.ViewerAttributes); 

                // If file type is WRL then change it to be DAE.
                if (!string.IsNullOrEmpty(destinationPath) && StringComparer.CurrentCultureIgnoreCase.Compare(Path.GetExtension(destinationPath), ".WRL") == 0)
                {
                    // Only the extension changes and the directory is kept. For example,
                    // "C:\Lib\car.wrl" becomes "C:\Lib\car.DAE". This happens before the alias
                    // replacement and before the name and file_path updates, so both use the .DAE
                    // name.
                    destinationPath = Path.Combine(Path.GetDirectoryName(destinationPath), Path.GetFileNameWithoutExtension(destinationPath) + ".DAE");
                }

                if (string.IsNullOrEmpty(xmlFragment))
                {
                    // With no input fragment, the full default set is used as is, and the
                    // missing-attribute merge is skipped.
                    attrSetXml = defaultAttributeSetAsXMLFragment;
                }
                else
                {
                    List<string> attributeName = ListOutAttrFrmXmlFrgmnt(xmlFragment);
                    attrSetXml = CreateDefaultAttributesSet(attributeName, xmlFragment, defaultAttributeSetAsXMLFragment);
                }
                // Update all the important attribute values.
                if (!string.IsNullOrEmpty(destinationPath) && !string.IsNullOrEmpty(attrSetXml))
                {
                    // Keywords is using comma seperator for multiple keywords
                    // But from UI it will come as semicolon seperator.
                    // we need to convert that into comma seperator.
                    keywords = keywords.Replace(';', ',');
                    // Attribute lookup compares the "name" attribute exactly, so this only matches
                    // a default set whose attribute is named "keywords" in lower case.
                    attrSetXml = UpdateAttrValuesInXmlFrgmnt(attrSetXml, "Keywords".ToLower(), keywords);
                    
                    // Replace the Global Customer_Object path with the alias path %Customer_Objects%
                    destinationPath = destinationPath.Replace(libraryConfig.CustomerObjectsLocation, "%Customer_Objects%");
                    
                    // Name attribute.
                    if (!string.IsNullOrEmpty(attrSetXml))
                    {
                        // This runs after the alias replacement, so the name is taken from the
                        // aliased path. Only the file name part is used, so the alias does not
                        // change it. For example, "C:\Objects\car.WRL" gives "car".
                        attrSetXml = UpdateAttrValuesInXmlFrgmnt(attrSetXml, "name", Path.GetFileNameWithoutExtension(destinationPath));

                    }
                    // File path.
                    if (!string.IsNullOrEmpty(attrSetXml))
                    {
                        attrSetXml = UpdateAttrValuesInXmlFrgmnt(attrSetXml, "file_path", destinationPath);
                    }
                }
            }
            catch (XmlException)
            {
                // Every failure is reported as an empty string, so callers cannot tell a parse
                // error from an empty result.
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
            return attrSetXml;
        }

        /// <summary>
        /// Returns the attribute value out of given xml fragment.
        /// </summary>
        /// <param name="xmlFragment"></param>
        /// <param name="attributeType"></param>
        /// <returns></returns>
        public string GetAttrValueFrmXmlFrag(string xmlFragment, string attributeType)
        {
            XDocument xmlDocument = null;

            try
            {
                if (!string.IsNullOrEmpty(xmlFragment))
                {
                    xmlDocument = XDocument.Parse(xmlFragment);
                    var attributes = from elements in xmlDocument.Descendants()
                              where elements.Name.LocalName == "Attribute" &&
                              (elements.Attribute("name").Value) == attributeType
                              select elements;

                    var element = from attrNode in attributes.Elements()
                                  select attrNode;

                    List<XElement> tempElement = element.ToList();
                    // The first child holds the value.
                    if (tempElement.Count > 0)
                    {
                        return tempElement[0].Value;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    return string.Empty;
                }
            }

            catch (NullReferenceException)
            {
                return string.Empty;
            }
            catch (XmlException)
            {
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Updates the specific attribute value of the given xml fragment.
        /// </summary>
        /// <param name="xmlFragment"></param>
        /// <param name="attributeType"></param>
        /// <param name="newValue"></param>
        /// <returns></returns>
        internal string UpdateAttrValuesInXmlFrgmnt(string xmlFragment, string attributeType, string newValue)
        {
            XDocument xmlDocument = null;

            try
            {
                if (!string.IsNullOrEmpty(xmlFragment) && !string.IsNullOrEmpty(attributeType))
                {
                    xmlDocument = XDocument.Parse(xmlFragment);
                    var attributes = from elements in xmlDocument.Descendants()
                                     where elements.Name.LocalName == "Attribute" &&
                                     (elements.Attribute("name").Value) == attributeType
                                     select elements;

                    var element = from attrNode in attributes.Elements()
                                  select attrNode;

                    List<XElement> tempElement = element.ToList();
                    if (tempElement.Count > 0)
                    {
                        // Only the first child element of the first matching Attribute is set. If
                        // no Attribute matches, the fragment is returned reparsed but otherwise
                        // unchanged.
                        tempElement[0].SetValue(newValue);
                    }
                }
            }
            catch (XmlException)
            {
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
            // This is reached with no document when the fragment or the attribute type is empty.
            // The result is empty rather than the input.
            if (xmlDocument == null)
            {
                return string.Empty;
            }
            return xmlDocument.ToString();
        }
        #endregion
        #region Private Methods

        private torneTec.LibraryConfigurationProvider.LibraryConfigurationProvider libraryConfig = new torneTec.LibraryConfigurationProvider.LibraryConfigurationProvider();


        /// <summary>
        /// Returns all the default attribute names out of the given default xml fragment.
        /// </summary>
        /// <param name="defaultXmlFragment"></param>
        /// <returns></returns>
        private List<string> GetAllDefaultAttributes (string defaultXmlFragment)
        {
            List<string> attributes = new List<string>();
            XDocument xmlDocument = null;
            try
            {
                if (!string.IsNullOrEmpty(defaultXmlFragment))
                {

                    xmlDocument = XDocument.Parse(defaultXmlFragment);
                    var attributesSet = from elements in xmlDocument.Descendants()
                                        where elements.Name.LocalName == "Attributes"
                                        select elements;

                    var attributeNodes = from attrNode in attributesSet.Elements()
                                         select attrNode;

                    List<XElement> Nodes = attributeNodes.ToList();

                    foreach (XElement xElement in Nodes)
                    {
                        attributes.Add(xElement.Attribute("name").Value);
                    }
                }
            }
            catch (XmlException)
            {
                return attributes;
            }
            catch (Exception)
            {
                return attributes;
            }
            return attributes;
        }
        
        /// <summary>
        /// Provides an attribute values which is missing through the complete default attribute xml fragment.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="defaultXmlFragment"></param>
        /// <returns></returns>
        private string GetMissedAttrFrmDefaultAttr(string name, string defaultXmlFragment)
        {
            string attributeValue = string.Empty;
            XDocument xmlDocument = null;
            try
            {
                if (!string.IsNullOrEmpty(defaultXmlFragment) && !string.IsNullOrEmpty(name))
                {
                    xmlDocument = XDocument.Parse(defaultXmlFragment);
                    var attributes = from elements in xmlDocument.Descendants()
                                     where elements.Name.LocalName == "Attributes"
                                     select elements;

                    var Elements = from attrNode in attributes.Elements()
                                   select attrNode;

                    List<XElement> Nodes = Elements.ToList();

                    foreach (XElement xElement in Nodes)
                    {
                        // The first match wins. Duplicate names in the default set after that one
                        // are ignored.
                        if (name == xElement.Attribute("name").Value)
                        {
                            attributeValue = xElement.ToString();
                            break;
                        }
                    }
                }
            }
            catch (XmlException)
            {
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
            if (!string.IsNullOrEmpty(attributeValue))
            {
                // Removing the namespace URI and the empty dsattr declaration leaves markup that
                // the caller's XmlParserContext can parse. That context binds the dsattr prefix to
                // the same namespace again.
                attributeValue = attributeValue.Replace("http://torneTec.de/DsAttributeSchema", string.Empty);
                attributeValue = attributeValue.Replace(" xmlns:dsattr=\"\"", string.Empty);
            }
            return attributeValue;
        }

        /// <summary>
        /// Creates the new xml fragment by filling up the missed out attributes with default values.
        /// </summary>
        /// <param name="attributeSet"></param>
        /// <param name="xmlFragment"></param>
        /// <param name="defaultXmlFragment"></param>
        /// <returns></returns>
        private string CreateDefaultAttributesSet(List<string> attributeSet, string xmlFragment, string defaultXmlFragment)
        {
            if (attributeSet != null && attributeSet.Count > 0 && !string.IsNullOrEmpty(xmlFragment) && !string.IsNullOrEmpty(defaultXmlFragment))
            {
                try
                {

                    // setup a parsing context
                    XmlNamespaceManager namespaceManager = new XmlNamespaceManager(new NameTable());
                    namespaceManager.AddNamespace("dsattr", "http://torneTec.de/DsAttributeSchema");
                    // This context supplies the dsattr prefix mapping, so default fragments that
                    // use dsattr without declaring it can still be loaded.
                    XmlParserContext parseContext = new XmlParserContext(null, namespaceManager, null, XmlSpace.None);

                    XElement xelement = XElement.Parse(xmlFragment);
                    // If the fragment has no Attributes element in this namespace, this is null.
                    // Any missing default then causes a NullReferenceException in
                    // AddDefaultAttribute, and the method returns an empty string.
                    XElement attributeElement = xelement.Element(XName.Get("Attributes", "http://torneTec.de/DsAttributeSchema"));
                    List<string> defaultAttributes = GetAllDefaultAttributes(defaultXmlFragment);
                    xmlFragment = xelement.ToString();
                    // Defaults are appended in the order of the default set, after the existing
                    // attributes.
                    foreach (string attributeName in defaultAttributes)
                    {
                        AddDefaultAttribute(attributeName, attributeSet, defaultXmlFragment, parseContext, attributeElement);
                    }

                    // The parsed element is returned, not the input string, so the output is
                    // reformatted even when nothing was added.
                    return xelement.ToString();
                }
                catch (NullReferenceException)
                {
                    return string.Empty;
                }
                catch (XmlException)
                {
                    return string.Empty;
                }
                catch (Exception)
                {
                    return string.Empty;
                }
            }
            else
            {
                // With no listed attribute names, or a null list from a parse failure, the
                // fragment is returned unchanged and no defaults are filled in.
                return xmlFragment;
            }
        }

        /// <summary>
        /// Adds the default attribute if attribute is not available.
        /// </summary>
        /// <param name="attributeName"></param>
        /// <param name="attributeSet"></param>
        /// <param name="defaultXmlFragment"></param>
        /// <param name="xmlParseContx"></param>
        /// <param name="xelemnt"></param>
        private void AddDefaultAttribute(string attributeName, List<string> attributeSet, string defaultXmlFragment, XmlParserContext xmlParseContx, XElement xelemnt)
        {
            if (!(attributeSet.Contains(attributeName)))
            {
                // If the default set has no entry for this name, an empty string is loaded and
                // throws. The caller catches it and returns an empty string.
                xelemnt.Add(XElement.Load(new XmlTextReader(GetMissedAttrFrmDefaultAttr(attributeName, defaultXmlFragment), XmlNodeType.Element, xmlParseContx)));
            }
        }

        /// <summary>
        /// Extracts all the attributes out of an xml fragment.
        /// </summary>
        /// <param name="xmlFragment"></param>
        /// <returns></returns>
        private List<string> ListOutAttrFrmXmlFrgmnt(string xmlFragment)
        {
            // A null return means the fragment could not be parsed. An empty list means it parsed
            // but had no "Attribute" elements.
            List<string> attributes = null;
            XDocument xmlDocument = null;
            try
            {
                if (!string.IsNullOrEmpty(xmlFragment))
                {
                    attributes = new List<string>();
                    xmlDocument = XDocument.Parse(xmlFragment);
                    var attributesSet = from elements in xmlDocument.Descendants()
                                     where elements.Name.LocalName == "Attribute"
                                     select elements;

                    var attributeNodes = from attrNode in attributesSet.Attributes()
                                         select attrNode;

                    List<XAttribute> attrNodes = attributeNodes.ToList();

                    foreach (XAttribute attribute in attrNodes)
                    {
                        // Each attribute's value is collected, so an "Attribute" element carrying
                        // more than one attribute adds more than one entry. That can make a
                        // default look present when it is not.
                        attributes.Add(attribute.Value);
                    }
                }
            }
            catch (XmlException)
            {
                return null;
            }
            catch (Exception)
            {
                return null;
            }
            return attributes;
        }      
        #endregion
    }
}
