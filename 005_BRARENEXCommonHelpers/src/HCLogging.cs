/*
 * Builds an XML trace of method calls in memory and appends it to a per-day XML file, but only
 * when the registry value LoggingStatus under the logging key is "On". Callers open a main-method
 * entry with AddMainMethod, attach arguments, sub-methods and properties, close entries with
 * EndMainMethod or EndSubMethod, then call CommitLogging. CommitLogging wraps the tree in a Module
 * element, saves it and clears every node cursor. The cursors live in the shared HCLoggingDetails
 * instance, so each call places its element relative to nodes that earlier calls stored there.
 * When logging is off, every logging method returns true and changes nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Globalization;
using System.Xml;
using System.Management;
using System.Reflection;
using System.IO;
using BRARENEX.Common.Constants;

namespace BRARENEX.Common.Helpers
{
    public class HCLogging
    {
        /// <summary>
        /// Set once in the constructor from the registry; when false, every logging method reports
        /// success without doing anything.
        /// </summary>
        public bool m_LogEnabled;
        /// <summary>
        /// True only after InitializeLog has run with logging enabled; while logging is on but this
        /// is false, the methods return false.
        /// </summary>
        private bool m_enableLogger;
        private HCXMLEngine m_XMLEngine;
        public HCLoggingDetails LoggingDetails;
        /// <summary>
        /// Day of year and two-digit year, cached for the log file name; AddMainMethod refreshes
        /// them once at least seven days have passed.
        /// </summary>
        private int m_DayofYear;
        private string m_SzYear;

        public HCLogging(string moduleName)
        {
            LoggingDetails = new HCLoggingDetails(moduleName);
            // A missing value gives null, which never equals "On", so logging stays off; "on" or
            // "ON" also turn it on.
            m_LogEnabled = string.Equals(HCRegistry.ReadKey(BRARENEX.Common.Logging.HcLogger.LoggingKey, "LoggingStatus"), "On", StringComparison.OrdinalIgnoreCase);
            InitializeLog();
        }


        public void InitializeLog()
        {
            if (!m_LogEnabled)
            {
                // When logging is disabled, the engine stays null and m_enableLogger stays false;
                // no method touches them in that state, because each one checks m_LogEnabled
                // first.
                return;
            }
            m_enableLogger = true;
            m_XMLEngine = new HCXMLEngine();
            LoggingDetails.szLogFilePath = HCRegistry.ReadKey(BRARENEX.Common.Logging.HcLogger.LoggingKey, "LogFilePath");
            // With no LogFilePath value, logs go to a Logs folder under the directory part of
            // AppDataDirectory.
            if (string.IsNullOrEmpty(LoggingDetails.szLogFilePath))
                LoggingDetails.szLogFilePath = Path.Combine(Path.GetDirectoryName(HCConstants.AppDataDirectory), "Logs");
            m_DayofYear = DateTime.Now.DayOfYear;
            // Substring(2, 2) of the four-digit year keeps its last two digits, which become the
            // file name prefix.
            m_SzYear = DateTime.Now.Year.ToString(CultureInfo.InvariantCulture).Substring(2, 2);
        }

        #region Logging Functions


        /// <summary>
        /// Starts a new top-level MethodDetail entry with an empty Result, which EndMainMethod
        /// fills in later; returns false for an invalid name or an uninitialized logger.
        /// </summary>
        public bool AddMainMethod(string szMethodName, string actionType = "", object argList = null)
        {
            if (!m_LogEnabled)
                return true;

            if (!HCValidators.isStringValid(szMethodName) || (m_enableLogger == false))
            {
                return false;
            }
            HCXMLEngine oXMLEngine = m_XMLEngine;

            int lDayOfYear = DateTime.Now.DayOfYear;
            // Example: a cached day of 10 and today's day of 17 give 7, so the cached day and year
            // are refreshed; on day 16 they are kept.
            if (lDayOfYear - m_DayofYear >= 7)
            {
                m_DayofYear = lDayOfYear;
                m_SzYear = DateTime.Now.Year.ToString(CultureInfo.InvariantCulture).Substring(2, 2);
            }
            // The entry is added under XSubMethodList and stored as XParent, the node that
            // sub-methods, arguments and CommitLogging all build on.
            LoggingDetails.XParent = oXMLEngine.AddToXML("MethodDetail", "", LoggingDetails.XSubMethodList, null, "Name", szMethodName, "Time", DateTime.Now.ToString(), "Result", "");

            #region Log Action Details if any
            // An Arguments node is created only when an argument object is passed; a non-empty
            // action type is logged as its first Arg.
            if (argList != null)
            {
                LoggingDetails.XCurrentMethodArgumentList = oXMLEngine.AddToXML("Arguments", "", LoggingDetails.XParent, null);
                if (actionType != null && actionType.Length > 0)
                {
                    oXMLEngine.AddToXML("Arg", "Action", LoggingDetails.XCurrentMethodArgumentList, "Name", actionType);
                }
                AddArguments(argList);
            }
            #endregion

            LoggingDetails.XCurrentMethod = LoggingDetails.XParent;
            // In both branches, XSubMethodList is then taken from the engine's ActiveNode.
            if (oXMLEngine.AddToXML("MethodList", "", LoggingDetails.XSubMethodList, null) != null)
            {
                LoggingDetails.XSubMethodList = oXMLEngine.ActiveNode;
            }
            else
            {
                LoggingDetails.XSubMethodList = oXMLEngine.ActiveNode;
            }
            return true;
        }



        /// <summary>
        /// Reads each public property of the object by reflection and writes it as an Arg element
        /// under XParent, with the property name as its Name attribute.
        /// </summary>
        public bool AddArguments(object argList)
        {
            if ((!m_LogEnabled) || m_enableLogger == false || argList == null)
                return true;

            List<PropertyInfo> props = argList.GetType().GetProperties().ToList();
            props.ForEach(p =>
            {
                LoggingDetails.XCurrentMethodArgumentList = m_XMLEngine.AddToXML("Arg", p.GetValue(argList), LoggingDetails.XParent, null, "Name", p.Name);
            });
            return true;
        }

        /// <summary>
        /// Works like AddArguments but takes only properties that have a setter, and writes them as
        /// Property elements under the current sub-method.
        /// </summary>
        public bool AddServerProperty(object argList)
        {
            if ((!m_LogEnabled) || m_enableLogger == false || argList == null)
                return true;

            List<PropertyInfo> props = argList.GetType().GetProperties().Where(p => p.CanWrite).ToList();
            props.ForEach(p =>
            {
                LoggingDetails.XCurrentProperties = m_XMLEngine.AddToXML("Property", p.GetValue(argList), LoggingDetails.XCurrentSubMethod, null, "Name", p.Name);
            });
            return true;
        }


        /// <summary>
        /// Adds one named argument to the main-method entry and creates its Arguments node on first
        /// use.
        /// </summary>
        public bool AddMainMethodArgument(string szArgumentName, string szArgumentValue)
        {
            if (!m_LogEnabled)
                return true;
            if (!HCValidators.isStringValid(szArgumentName) || m_enableLogger == false)
            {
                return false;
            }

            if (LoggingDetails.XCurrentMethodArgumentList == null)
            {
                LoggingDetails.XCurrentMethodArgumentList = m_XMLEngine.AddToXML("Arguments", "", LoggingDetails.XParent, null);
            }

            // The new Arg is also stored as XCurrentSubMethodArgumentList, which
            // AddSubMethodArgument then reads as its parent.
            LoggingDetails.XCurrentSubMethodArgumentList = m_XMLEngine.AddToXML("Arg", szArgumentValue, LoggingDetails.XCurrentMethodArgumentList, null, "Name", szArgumentName);
            return true;
        }

        

        /// <summary>
        /// Returns false when no main-method entry is open; each error attribute is written only
        /// for a valid string.
        /// </summary>
        public bool EndMainMethod(bool szResult, string szOSErrorCode, string szHCErrorCode, string szErrorDescription)
        {
            if (!m_LogEnabled)
                return true;
            if (m_enableLogger == false || LoggingDetails.XParent == null)
            {
                return false;
            }
            // Upper-casing bool.ToString gives "TRUE" or "FALSE".
            m_XMLEngine.SetXMLAttribute("Result", (szResult.ToString()).ToUpper(CultureInfo.InvariantCulture), LoggingDetails.XParent);
            if (HCValidators.isStringValid(szOSErrorCode))
            {
                m_XMLEngine.SetXMLAttribute("OSErrorCode", szOSErrorCode, LoggingDetails.XParent);
            }
            if (HCValidators.isStringValid(szHCErrorCode))
            {
                m_XMLEngine.SetXMLAttribute("ErrorCode", szHCErrorCode, LoggingDetails.XParent);
            }
            if (HCValidators.isStringValid(szErrorDescription))
            {
                m_XMLEngine.SetXMLAttribute("ErrorDescription", szErrorDescription, LoggingDetails.XParent);
            }
            return true;
        }


        /// <summary>
        /// Adds a MethodDetail under the main entry that AddMainMethod stored, and makes it the
        /// target for sub-method arguments and properties.
        /// </summary>
        public bool AddSubMethod(string szMethodName)
        {
            if (!m_LogEnabled)
                return true;
            if (!HCValidators.isStringValid(szMethodName) || m_enableLogger == false)
            {
                return false;
            }

            LoggingDetails.XCurrentSubMethod = m_XMLEngine.AddToXML("MethodDetail", "", LoggingDetails.XParent, null, "Name", szMethodName, "Time", DateTime.Now.ToString(), "Result", "");
            return true;
        }


        public bool AddSubMethodArgument(string szArgumentName, string szArgumentValue)
        {
            if (!m_LogEnabled)
                return true;
            if (!HCValidators.isStringValid(szArgumentName) || m_enableLogger == false)
            {
                return false;
            }

            // An Arguments node is created under the current sub-method only while no list node is
            // stored.
            if (LoggingDetails.XCurrentSubMethodArgumentList == null)
            {
                LoggingDetails.XCurrentSubMethodArgumentList = m_XMLEngine.AddToXML("Arguments", "", LoggingDetails.XCurrentSubMethod, null);
            }

            // The new Arg replaces the stored node, so the next call on this sub-method adds its
            // Arg under this one.
            LoggingDetails.XCurrentSubMethodArgumentList = m_XMLEngine.AddToXML("Arg", szArgumentValue, LoggingDetails.XCurrentSubMethodArgumentList, null, "Name", szArgumentName);
            return true;
        }


        /// <summary>
        /// Closes the current sub-method entry; its error code and description are written under
        /// the attribute names LoverLevelOSErrorCode and LoverLevelOSErrorDesc.
        /// </summary>
        public bool EndSubMethod(bool szResult, string szErrorCode = null, string szErrorDescription = null)
        {
            if (!m_LogEnabled)
                return true;
            if (m_enableLogger == false || LoggingDetails.XCurrentSubMethod == null)
            {
                return false;
            }

            m_XMLEngine.SetXMLAttribute("Result", (szResult.ToString()).ToUpper(CultureInfo.InvariantCulture), LoggingDetails.XCurrentSubMethod);

            if (HCValidators.isStringValid(szErrorCode))
            {
                m_XMLEngine.SetXMLAttribute("LoverLevelOSErrorCode", szErrorCode, LoggingDetails.XCurrentSubMethod);
            }

            if (HCValidators.isStringValid(szErrorDescription))
            {
                m_XMLEngine.SetXMLAttribute("LoverLevelOSErrorDesc", szErrorDescription, LoggingDetails.XCurrentSubMethod);
            }
            return true;
        }

        /// <summary>
        /// Wraps XParent in a new Module document and saves it. If the save fails, the cursors are
        /// kept; after a successful save all of them are cleared, so the next AddMainMethod starts
        /// from a null list node.
        /// </summary>
        public bool CommitLogging()
        {
            if (!m_LogEnabled)
                return true;
            if (!m_enableLogger)
            {
                return false;
            }
            XmlDocument oXLoggingDocument = null;
            XmlNode oXLoggingRoot = null;

            // UTC time in the invariant culture, with slashes and colons replaced by dashes so the
            // value has no path or time separators.
            String szTempDT = DateTime.UtcNow.ToString(CultureInfo.InvariantCulture).Replace("/", "-").Replace(":", "-");

            if (m_XMLEngine.AddToXML("Module", "", null, out oXLoggingDocument, null, out oXLoggingRoot, "TimeStamp", szTempDT, "Name", LoggingDetails.szModuleName, "DecriptiveName", LoggingDetails.szModuleDecriptiveName, "Result", "", "OSErrorCode", "", "ErrorCode", "", "ErrorDescription", "") != null)
            {
                oXLoggingRoot.AppendChild(LoggingDetails.XParent);
            }

            // The name is the cached two-digit year, a dash and the current UTC day of year; for
            // example, day 45 gives the two year digits followed by -45.xml.
            String szLogFilePath = Path.Combine(LoggingDetails.szLogFilePath, m_SzYear + "-" + DateTime.UtcNow.DayOfYear + ".xml");

            if (!m_XMLEngine.SaveXML(szLogFilePath, oXLoggingDocument, true))
            {
                return false;
            }

            LoggingDetails.XCurrentMethod = null;
            LoggingDetails.XCurrentProperties = null;
            LoggingDetails.XCurrentSubMethod = null;
            LoggingDetails.XCurrentSubMethodArgumentList = null;
            LoggingDetails.XCurrentMethodArgumentList = null;
            LoggingDetails.XParent = null;
            LoggingDetails.XSubMethodList = null;
            return true;
        }


        /// <summary>
        /// Adds one named Property element under the current sub-method.
        /// </summary>
        public bool AddProperty(string szPropertyName, string szPropertyValue)
        {
            if (!m_LogEnabled)
                return true;
            if (!HCValidators.isStringValid(szPropertyName) || m_enableLogger == false)
            {
                return false;
            }

            LoggingDetails.XCurrentProperties = m_XMLEngine.AddToXML("Property", szPropertyValue, LoggingDetails.XCurrentSubMethod, null, "Name", szPropertyName);

            return true;
        }
        #endregion Logging Functions
    }
}
