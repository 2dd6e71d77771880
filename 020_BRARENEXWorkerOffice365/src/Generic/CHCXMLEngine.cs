/*
 * Extends XmlDocument with helpers that either read values out of an XML string or build elements
 * on this document. The read helpers parse their input into a separate XmlDocument and leave this
 * instance unchanged. The build helpers create nodes owned by this document, so any parent passed
 * in must belong to this same document. Most read helpers swallow errors and return null, but the
 * XPath overload of GetInnerXML lets them propagate.
 */
using System.Text;
using System.IO;
using System.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Web;
using System.Xml.Schema;

namespace BRARENEX.Worker.Office365.Generic
{
    public class CHCXMLEngine : XmlDocument
    {
        public CHCXMLEngine() {}

        /// <summary>
        /// Returns the inner text of the first match of szNodeName, evaluated relative to the root;
        /// for "&lt;a&gt;&lt;b&gt;x&lt;/b&gt;&lt;/a&gt;" and "b" it gives "x". Bad XML and no match
        /// both end in the catch and give null.
        /// </summary>
        public string GetNodeData(string szXMLPacket, string szNodeName)
        {
            try
            {                             
                XmlDocument xmlDoc = new XmlDocument();
                XmlElement root = null;

                xmlDoc.LoadXml(szXMLPacket);
                root = xmlDoc.DocumentElement;

                string strRTValue = root.SelectSingleNode(szNodeName).InnerText;
                return strRTValue;
            }
            catch
            {
                return null;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Appends to the document itself, so the element becomes the root; a second call throws
        /// because a document holds only one root element.
        /// </summary>
        public XmlNode AddNode(string szNodeName, string szNodeValue)
        {
            return AddNode(szNodeName, szNodeValue, this);
        }

        /// <summary>
        /// ParentNode is never reassigned, so this behaves like the by-value overload.
        /// </summary>
        public XmlNode AddNode(string szNodeName, string szNodeValue, ref XmlNode ParentNode)
        {
            XmlNode node = CreateNode(XmlNodeType.Element, szNodeName, "");
            node.InnerText = szNodeValue;
            return ParentNode.AppendChild(node);
        }

        public XmlNode AddNode(string szNodeName, string szNodeValue, XmlNode ParentNode)
        {
            XmlNode node = CreateNode(XmlNodeType.Element, szNodeName, "");
            node.InnerText = szNodeValue;
            return ParentNode.AppendChild(node);
        }

        public XmlNode AddCDataNode(string szNodeName, string szNodeValue, ref XmlNode ParentNode)
        {
            XmlNode node = CreateNode(XmlNodeType.Element, szNodeName, "");

            XmlCDataSection cData = CreateCDataSection(szNodeValue);
            ParentNode.AppendChild(node);
            ParentNode.LastChild.AppendChild(cData);

            return ParentNode;
        }

        public XmlNode AddCDataNode(string szNodeName, string szNodeValue, XmlNode ParentNode)
        {
            XmlNode node = CreateNode(XmlNodeType.Element, szNodeName, "");

            XmlCDataSection cData = CreateCDataSection(szNodeValue);
            ParentNode.AppendChild(node);
            // LastChild is the element just appended, so the CDATA section lands inside it; the
            // parent is returned, not the new element.
            ParentNode.LastChild.AppendChild(cData);

            return ParentNode;
        }

        public XmlNode AddCDataNode(string szNodeName, string szNodeValue)
        {
            return AddCDataNode(szNodeName, szNodeValue, this);
        }

        public XmlAttribute XmlAttribute(string szAttributeName, string szAttributeValue)
        {
            XmlAttribute attribute = this.CreateAttribute(szAttributeName);
            attribute.Value = szAttributeValue;
            return attribute;
        }

        /// <summary>
        /// Throws InvalidCastException if ParentNode is not an element; an existing attribute with
        /// the same name is replaced.
        /// </summary>
        public XmlNode AddNodeAttribute(string szAttributeName, string szAttributeValue, XmlNode ParentNode)
        {
            ((XmlElement)ParentNode).SetAttributeNode(XmlAttribute(szAttributeName, szAttributeValue));
            return ParentNode;
        }

        public string GetInnerXML(string szXMLPacket)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlElement root = null;

                xmlDoc.LoadXml(szXMLPacket);
                root = xmlDoc.DocumentElement;

                string strRTValue = root.InnerXml;
                return strRTValue;
            }
            catch
            {
                return null;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Has no catch, so bad XML or an XPath with no match throws. The first match's inner XML
        /// is parsed again as a document, which strips one more level: for
        /// "&lt;r&gt;&lt;a&gt;&lt;b&gt;&lt;c/&gt;&lt;/b&gt;&lt;/a&gt;&lt;/r&gt;" and "a" the result
        /// is "&lt;c /&gt;".
        /// </summary>
        public string GetInnerXML(string szXMLPacket, string szXPathExpression)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(szXMLPacket);
            return GetInnerXML(xmlDoc.DocumentElement.SelectNodes(szXPathExpression).Item(0).InnerXml);
        }

        public bool WriteXMLFileEx(string szFilePath, string szXmlText)
        {
            StreamWriter sw = null;
            string sData = null;

            try
            {
                sData = szXmlText;

                // Overwrites any existing file and writes UTF-16 text; the string is not checked
                // to be XML.
                sw = new StreamWriter(szFilePath, false, Encoding.Unicode);
                sw.Write(sData);

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                // Closing here releases the file even when Write throws, and flushes the buffered
                // text.
                if (sw != null) sw.Close();
                if (sw != null) sw = null;
            }
        }
    }
}
