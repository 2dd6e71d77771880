using System;
using System.Linq;
using System.Xml;
using BRARENEX.Common.Constants;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace BRARENEX.Common.Helpers
{
    public class AuditLogHelper
    {
        /// <summary>
        /// Check Json Format
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsValidJson(string input)
        {
            input = input.Trim();
            JToken token = null;

            if ((input.StartsWith("{") && input.EndsWith("}")) || //For object
                (input.StartsWith("[") && input.EndsWith("]"))) //For array
            {
                try
                {
                    token = JToken.Parse(input);

                    if (token.Type == JTokenType.Object)
                        return (token as JObject).Properties().All(s => s.Name.Contains("Password") == false);

                    if (token.Type == JTokenType.Array)
                        return token.All(s =>
                        {
                            if (s.Type == JTokenType.Object)
                                return (s as JObject).Properties().All(p => (p.Name.Contains("Password") == false));

                            return true;
                        });
                }
                catch (Exception jex)
                {
                    // Text that looks like JSON but fails to parse counts as not valid.
                    return false;
                }
            }
            // Anything not wrapped in braces or brackets after trimming is treated as non-JSON; a
            // null input throws on Trim.
            return false;
        }

        /// <summary>
        /// Check XML format
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static bool IsValidXml(string xml)
        {
            // Any body with a password element is rejected before parsing, so ReplacePassword
            // falls through to its next branch.
            if (xml.Contains("<" + MessageElementsHelper.Password) == true)
                return false;

            try
            {
                XmlDocument doc = new XmlDocument();
                // No resolver, so external entities and DTDs are not fetched while loading.
                doc.XmlResolver = null;
                doc.LoadXml(xml);
                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Replace the password with ****
        /// </summary>
        /// <param name="httpBody"></param>
        /// <returns></returns>
        public static string ReplacePassword(string httpBody)
        {
            // JSON bodies with a top-level "Password" name fail IsValidJson and continue to the
            // XML check, then are returned unchanged if not XML.
            if (IsValidJson(httpBody))
            {
                return HideJsonPassword(httpBody);
            }
            else if (IsValidXml(httpBody))
            {
                // Well-formed XML without a password element is replaced entirely, not partly
                // masked.
                return "********";
            }
            else
            {
                return httpBody;
            }
        }

        /// <summary>
        /// Hide Json Password
        /// </summary>
        /// <param name="Json"></param>
        /// <returns></returns>
        private static string HideJsonPassword(string Json)
        {
            if (Json != null && Json != string.Empty)
            {
                // Re-serialisation goes through Converter, which decides the masking; output is
                // indented, so it may differ in whitespace from the input.
                return JsonConvert.SerializeObject(JsonConvert.DeserializeObject<dynamic>(Json), Newtonsoft.Json.Formatting.Indented, new Converter());
            }
            return string.Empty;
        }
    }

    public class HCXMLEngine : XmlDocument
    {
        #region Defination
        public HCXMLEngine()
        {
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// This method will create a tag in xml document
        /// </summary>
        /// <param name="szNodeName">Name of the node.</param>
        /// <param name="szNodeValue">Name of the node value.</param>
        /// <returns></returns>
        public XmlNode AddNode(string szNodeName, string szNodeValue)
        {
            XmlNode objNode;
            // Created with an empty namespace URI, so the element has no namespace.
            objNode = this.CreateNode(XmlNodeType.Element, szNodeName, "");
            objNode.AppendChild(this.CreateTextNode(szNodeValue));
            // An XmlDocument allows only one root element, so a second call throws.
            this.AppendChild(objNode);
            return objNode;
        }

        /// <summary>
        /// This method will create a tag in xml document
        /// </summary>
        /// <param name="szNodeName">Name of the node.</param>
        /// <param name="szNodeValue">Name of the node value.</param>
        ///  /// <param name="ParentNode">Parent node.</param>
        /// <returns></returns>
        public XmlNode AddNode(string szNodeName, string szNodeValue, XmlNode ParentNode)
        {
            XmlNode objNode;
            objNode = this.CreateNode(XmlNodeType.Element, szNodeName, "");
            // With a null parent the node is returned empty and detached, and szNodeValue is
            // dropped.
            if (ParentNode != null)
            {
                objNode.AppendChild(this.CreateTextNode(szNodeValue));
                ParentNode.AppendChild(objNode);
            }
            return objNode;
        }

        /// <summary>
        /// This method will create a tag in xml document
        /// </summary>
        /// <param name="szNodeName">Name of the node.</param>
        /// <param name="szNodeValue">Name of the node value.</param>
        ///  /// <param name="ParentNode">Parent node.</param>
        /// <returns></returns>
        public XmlNode AddCDataNode(string szNodeName, string szNodeValue, XmlNode ParentNode)
        {
            XmlNode objNode;
            objNode = this.CreateNode(XmlNodeType.Element, szNodeName, "");
            if (ParentNode != null)
            {
                objNode.AppendChild(this.CreateCDataSection(szNodeValue));
                ParentNode.AppendChild(objNode);
            }
            return objNode;
        }

        /// <summary>
        /// This method will add attribute in the specified node.
        /// </summary>
        /// <param name="szAttributeName">Name of the attribute.</param>
        /// <param name="szAttributeValue">Value of the attribute.</param>
        /// <returns></returns>
        public XmlAttribute XmlAttribute(string szAttributeName, string szAttributeValue)
        {
            XmlAttribute objAttribute;
            objAttribute = this.CreateAttribute(szAttributeName);
            // Setting InnerXml parses the value as markup, so entity references are expanded; a
            // null value throws on ToString.
            objAttribute.InnerXml = szAttributeValue.ToString();
            return objAttribute;
        }

        /// <summary>
        /// The node added last by AddToXML.
        /// </summary>
        public XmlNode ActiveNode { get; private set; }

        /// <summary>
        /// Creates an element with the value as its text and the attributes given as name, value
        /// pairs, and inserts it under the parent before refNode (at the end when refNode is
        /// null). With a null parent the element stays detached.
        /// </summary>
        public XmlNode AddToXML(string szNodeName, object objNodeValue, XmlNode ParentNode, XmlNode RefNode, params object[] attrNameValuePairs)
        {
            XmlElement objNode = this.CreateElement(szNodeName);
            string szValue = objNodeValue == null ? "" : objNodeValue.ToString();
            if (szValue.Length > 0)
            {
                objNode.AppendChild(this.CreateTextNode(szValue));
            }
            for (int i = 0; i + 1 < attrNameValuePairs.Length; i += 2)
            {
                SetXMLAttribute(attrNameValuePairs[i].ToString(), attrNameValuePairs[i + 1] == null ? "" : attrNameValuePairs[i + 1].ToString(), objNode);
            }
            if (ParentNode != null)
            {
                ParentNode.InsertBefore(objNode, RefNode);
            }
            ActiveNode = objNode;
            return objNode;
        }

        public XmlNode AddToXML(string szNodeName, object objNodeValue, XmlNode ParentNode, string szAttributeName, object objAttributeValue)
        {
            return AddToXML(szNodeName, objNodeValue, ParentNode, null, szAttributeName, objAttributeValue);
        }

        /// <summary>
        /// Makes the new element the root of this document, replacing the previous root, and
        /// returns this document with it.
        /// </summary>
        public XmlNode AddToXML(string szNodeName, object objNodeValue, XmlNode ParentNode, out XmlDocument oDocument, XmlNode RefNode, out XmlNode oRoot, params object[] attrNameValuePairs)
        {
            oRoot = AddToXML(szNodeName, objNodeValue, ParentNode, RefNode, attrNameValuePairs);
            if (this.DocumentElement != null)
            {
                this.RemoveChild(this.DocumentElement);
            }
            this.AppendChild(oRoot);
            oDocument = this;
            return oRoot;
        }

        public void SetXMLAttribute(string szAttributeName, string szAttributeValue, XmlNode ParentNode)
        {
            ((XmlElement)ParentNode).SetAttribute(szAttributeName, szAttributeValue);
        }

        /// <summary>
        /// Writes the document to szPath, creating its folder. With bAppend the document is
        /// added as one more line to the file. Returns false when the file cannot be written.
        /// </summary>
        public bool SaveXML(string szPath, XmlDocument oDocument, bool bAppend)
        {
            try
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(szPath));
                if (bAppend)
                {
                    System.IO.File.AppendAllText(szPath, oDocument.OuterXml + Environment.NewLine);
                }
                else
                {
                    oDocument.Save(szPath);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
    }
}
