/*
 * Holds settings for a PDF conversion: a temporary folder path, the converter executable path, a
 * timeout and a debug flag, each as a plain get/set property.
 */
namespace BRARENEX.Common.Helpers
{
    public class PdfConvertEnvironment
    {
        private string _TempFolderPath;
        public string TempFolderPath { get { return _TempFolderPath; } set { _TempFolderPath = value; } }
        private string _WkHtmlToPdfPath;
        public string WkHtmlToPdfPath{ get { return _WkHtmlToPdfPath; } set { _WkHtmlToPdfPath = value; } }
        private int _Timeout;
        /// <summary>
        /// No unit or range is enforced here, so zero or negative values are stored unchanged.
        /// </summary>
        public int Timeout { get { return _Timeout; } set { _Timeout = value; } }
        private bool _Debug;
        public bool Debug { get { return _Debug; } set { _Debug = value; } }
    }
}
