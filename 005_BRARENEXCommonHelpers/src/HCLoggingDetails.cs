/*
 * Holds the module name, descriptive name and log folder of one HCLogging instance, together with
 * the XmlNode cursors it uses while building a log tree. The properties are plain get/set wrappers
 * over private fields, with no checks; HCLogging sets and reads the cursors in sequence and clears
 * every one of them after a successful commit.
 */
using System.Xml;

namespace BRARENEX.Common.Helpers
{
    public class HCLoggingDetails
    {

        private string m_szModuleName;
        private string m_szModuleDecriptiveName;
        private string m_szLogFilePath;
        private bool m_enableLog;

        private XmlNode m_nXParent;
        private XmlNode m_nXCurrentMethod;
        private XmlNode m_nXCurrentMethodArgumentList;
        private XmlNode m_nXCurrentSubMethod;
        private XmlNode m_nXCurrentSubMethodArgumentList;
        private XmlNode m_nXCurrentProperties;
        private XmlNode m_nXSubMethodList;

        /// <summary>
        /// Only the module name is set here; the descriptive name and log path stay null until they
        /// are assigned.
        /// </summary>
        public HCLoggingDetails(string modeuleName = null)
        {
            m_szModuleName = modeuleName;
        }

        public bool logMethod { get; set; }
        public string szModuleName
        {
            get
            {
                return (m_szModuleName);
            }

            set
            {
                m_szModuleName = value;
            }
        }


        public string szModuleDecriptiveName
        {
            get
            {
                return (m_szModuleDecriptiveName);
            }

            set
            {
                m_szModuleDecriptiveName = value;
            }
        }


        public string szLogFilePath
        {
            get
            {
                return (m_szLogFilePath);
            }

            set
            {
                m_szLogFilePath = value;
            }
        }


        /// <summary>
        /// The main method's MethodDetail node; CommitLogging appends it under the Module root.
        /// </summary>
        public XmlNode XParent
        {
            get
            {
                return (m_nXParent);
            }

            set
            {
                m_nXParent = value;
            }
        }


        /// <summary>
        /// AddMainMethod sets this to the same node as XParent.
        /// </summary>
        public XmlNode XCurrentMethod
        {
            get
            {
                return (m_nXCurrentMethod);
            }

            set
            {
                m_nXCurrentMethod = value;
            }
        }

        public XmlNode XCurrentMethodArgumentList
        {
            get
            {
                return (m_nXCurrentMethodArgumentList);
            }

            set
            {
                m_nXCurrentMethodArgumentList = value;
            }
        }


        /// <summary>
        /// The latest sub-method entry; property calls and sub-method argument calls attach under
        /// it.
        /// </summary>
        public XmlNode XCurrentSubMethod
        {
            get
            {
                return (m_nXCurrentSubMethod);
            }

            set
            {
                m_nXCurrentSubMethod = value;
            }
        }

        public XmlNode XCurrentSubMethodArgumentList
        {
            get
            {
                return (m_nXCurrentSubMethodArgumentList);
            }

            set
            {
                m_nXCurrentSubMethodArgumentList = value;
            }
        }

        public XmlNode XCurrentProperties
        {
            get
            {
                return (m_nXCurrentProperties);
            }

            set
            {
                m_nXCurrentProperties = value;
            }
        }

        /// <summary>
        /// Parent for the next main-method entry; after each AddMainMethod it is replaced by the
        /// engine's active node.
        /// </summary>
        public XmlNode XSubMethodList
        {
            get
            {
                return (m_nXSubMethodList);
            }

            set
            {
                m_nXSubMethodList = value;
            }
        }
    }

}
