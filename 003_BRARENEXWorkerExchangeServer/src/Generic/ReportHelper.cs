/*
 * Bundles the parameters of one report request into public fields: type and parameter, source and
 * attribute lists, output path, command and arguments, sort and filter settings, format,
 * information type, unit and domain controller. No methods act on them, so the reading code
 * decides their meaning.
 */
using System;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using BRARENEX.Common.Constants;

namespace BRARENEX.Worker.ExchangeServer.Generic
{
    [Serializable]
    public class ReportHelper
    {
        public ReportType           reportType;
        public ReportParameter      reportParam;
        /// <summary>
        /// Both arrays default to null rather than empty, so readers must handle a missing list.
        /// </summary>
        public string[]             szSources;
        public string[]             szAttributes;
        public string               szFilePath;
        public string               Command;
        public string               szArgs;
        public bool                 bDoSort;
        public bool                 bFilterEnabled;
        public string               szSortBy;
        public HtmlFormat           format;
        public InformationType      iType;
        public ReportUnit           unit;
        public string               szDomainController;
    }
}
