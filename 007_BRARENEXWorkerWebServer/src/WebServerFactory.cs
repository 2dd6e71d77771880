/*
 * Picks a WebServerBase implementation from a numeric type code and separately reads the IIS major
 * version through a WMI query; the two methods do not call each other.
 */
using System;
using System.DirectoryServices;
using System.Linq;
using System.Management;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Worker.ActiveDirectory;
using BRARENEX.Worker.IO;
using BRARENEX.Worker.Shared;
using Microsoft.Web.Administration;

namespace BRARENEX.Worker.WebServer
{
    public static class WebServerFactory
    {
        /// <summary>
        /// Code 1 yields IIS60 and 2 yields NginxServer; any other value, including 0, throws.
        /// </summary>
        public static WebServerBase Create(short type)
        {
            switch (type)
            {
                case 1:
                    return new IIS60();
                case 2:
                    return new NginxServer();
                default:
                    throw new Exception("Missing web server implementation");
            }
        }

        public static short GetIISVersion()
        {
            // The ServerAutoStart filter accepts both 0 and 1.
            var query = new ManagementObjectSearcher(@"SELECT MajorVersion FROM
                W3SVC WHERE ( ServerAutoStart = 0 OR ServerAutoStart = 1 )").Get();

            var versions = query.OfType<ManagementBaseObject>()
                .Select(queryObj => Convert.ToString(queryObj.Properties["MajorVersion"].Value))
                .Where(szMajorIIsVersionNumber => !String.IsNullOrWhiteSpace(szMajorIIsVersionNumber));

            // Returns only the first non-blank MajorVersion, so "10" gives 10; -1 means no
            // instance reported one.
            foreach (var version in versions)
            {
                return Convert.ToInt16(version);
            }
            return -1;
        }
    }
}
