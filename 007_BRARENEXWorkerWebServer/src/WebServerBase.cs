using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Sockets;
using Microsoft.Web.Administration;

using BRARENEX.Common;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.FtpServer;
using BRARENEX.Common.Provisioning.Dtos.Rbx;
using BRARENEX.Common.Provisioning.Dtos.WebServer;
using BRARENEX.Worker.Shared;
using BRARENEX.Worker.WebServer.Constants;

namespace BRARENEX.Worker.WebServer
{
    /// <summary>
    /// Shared base for the web server back ends. Most operations are abstract and each server type
    /// implements them. The helpers below touch the local file system, IIS addresses and Active
    /// Directory.
    /// </summary>
    public abstract class WebServerBase : IHostingServices
    {
        /// <summary>
        /// Get reference to logger
        /// </summary>
        protected HcLogger _log = HcLoggerManager.GetInstance().Logger(HcLoggerManager.HclogTypes.WebServer);

        protected WebServerBase()
        {
        }

        #region Create/Delete Websites
        public abstract WebsiteCreationStatusPDto CreateCompleteWebsite(WebsitePDto website, WebsiteCreationInputPDto input);

        public abstract StatusPDto CreateCandIWebsite(CandISitePDto input);

        public abstract WebsiteExistencePDto WebsiteExists(WebsiteExistencePDto inputPDto);

        public abstract UserPermissionsPDto GetAclPermissions(string folderPath);

        public abstract SystemUsersPDto ListSystemUsers(string dcName);

        /// <summary>
        /// Create a website. Should be called first before making other website calls.
        /// </summary>
        /// <param name="websitePDto">The website main info.</param>
        /// <param name="isCaIApp">Is it a C&amp;I web site?</param>
        /// <returns>A status indicating the result of the operation. If success is false, it will be accompanied with an errorCode. 
        /// We check the errorCode to determine which error is it.</returns>
        public abstract StatusPDto CreateWebsite(WebsitePDto websitePDto, bool isCaIApp = false);

        /// <summary>
        /// Restores the default web site content to the web root folder.
        /// </summary>
        /// <param name="websitePDto">The website main info.</param>
        /// <returns>A status indicating the result of the operation. If success is false, it will be accompanied with an errorCode. 
        /// We check the errorCode to determine which error is it.</returns>
        public abstract StatusPDto RestoreDefault(WebsitePDto websitePDto);

        /// <summary>
        /// Deletes a website.
        /// </summary>
        /// <param name="websitePDto">The website main info.</param>
        /// <returns>A status indicating the result of the operation. If success is false, it will be accompanied with an errorCode. 
        /// We check the errorCode to determine which error is it.</returns>
        public abstract StatusPDto DeleteWebsite(WebsitePDto websitePDto);

        #endregion

        #region Site Anonymous User
        /// <summary>
        /// Check if a user account exists locally or not.
        /// </summary>
        /// <param name="inputPDto">The user account name of a system user.</param>
        public abstract AnonymousUserExistencePDto CheckAnonymousUserExistence(AnonymousUserExistencePDto inputPDto);

        /// <summary>
        /// Create a user account for a web site.
        /// </summary>
        /// <param name="anonymousUserPDto">The user account info.</param>
        /// <returns>The created user's name.</returns>
        public abstract AnonymousUserPDto CreateSiteAnonymousUser(AnonymousUserPDto anonymousUserPDto);

        /// <summary>
        /// Changesa user password.
        /// </summary>
        /// <param name="anonymousUserPDto">The user account info.</param>
        public abstract StatusPDto ChangeUserPassword(AnonymousUserPDto anonymousUserPDto);

        /// <summary>
        /// Deletes a user account.
        /// </summary>
        public abstract StatusPDto DeleteAnonymousUser(AnonymousUserPDto anonymousUserPDto);

        #endregion

        #region Host Headers
        /// <summary>
        /// Add Host header of a site.
        /// </summary>
        /// <param name="hostHeaderPDto">The host header info.</param>
        /// <returns>A status indicating the result of the operation. If success is false, it will be accompanied with an errorCode. 
        /// We check the errorCode to determine which error is it.</returns>
        public abstract StatusPDto AddHostHeader(HostHeaderPDto hostHeaderPDto);

        /// <summary>
        /// Removes a host header
        /// </summary>
        /// <param name="hostHeaderPDto">The host header info.</param>
        /// <returns>A status indicating the result of the operation. If success is false, it will be accompanied with an errorCode. 
        /// We check the errorCode to determine which error is it.</returns>
        public abstract StatusPDto RemoveHostHeader(HostHeaderPDto hostHeaderPDto);

        /// <summary>
        ///  Get a list of host headers of a website.
        /// </summary>
        /// <param name="hostHeaderPDto">The host header input parameters.</param>
        /// <returns>Return a list with hostheader.</returns>
        public abstract HostHeadersPDto GetHostHeaders(HostHeaderPDto hostHeaderPDto);
        #endregion

        #region Site general settings
        /// <summary>
        /// Updates an existing web site's settings.
        /// </summary>
        public abstract StatusPDto SetSiteInfo(WebsitePDto websitePDto);

        /// <summary>
        /// Conveniently returns a web sites current properties.
        /// </summary>
        public abstract WebsitePDto GetSiteInfo(WebsitePDto websitePDto);

        public abstract CustomErrorsPDto GetCustomErrors(CustomErrorPDto customErrorPDto);
        public abstract StatusPDto UpdateCustomErrors(CustomErrorPDto customErrorPDto);
        public abstract FrameworkVersionsPDto GetFrameworkVersions();

        public abstract StatusPDto StartSite(WebsitePDto websitePDto);
        public abstract StatusPDto StopSite(WebsitePDto websitePDto);
        public abstract WebsiteStatePDto GetSiteStatus(WebsiteStatePDto websiteStatePDto);

        /// <summary>
        /// Recycles the associated application pool.
        /// </summary>
        /// <param name="websitePDto"></param>
        public abstract StatusPDto RecycleApplicationPool(WebsitePDto websitePDto);

        #endregion

        #region Managing Application Pools

        public abstract StatusPDto CreateApplicationPool(ApplicationPoolPDto appPoolPDto);
            

        public abstract StatusPDto DeleteApplicationPool(ApplicationPoolPDto appPoolPDto);
        public abstract ApplicationPoolProcessInfoPDto GetApplicationPoolProcessInfo(string appPoolName);

        #endregion

        #region Managing Virtual Directory
        public abstract StatusPDto CreateVirtualDirectory(VirtualDirectoryPDto virtualDirectory);
        public abstract StatusPDto DeleteVirtualDirectory(VirtualDirectoryPDto virtualDirectory);
        public abstract VirtualDirectoryPDto VirtualDirectoryExists(VirtualDirectoryPDto virtualDirectory);
        public abstract VirtualDirectoryPDto GetVirtualDirectoryInfo(VirtualDirectoryPDto virtualDirectory);
        public abstract StatusPDto SetVirtualDirectoryInfo(VirtualDirectoryPDto virtualDirectory);
        public abstract VirtualDirectoriesPDto GetVirtualDirectoryList(VirtualDirectoryPDto virtualDirectory);
        #endregion

        #region Managing Application Pools
        public abstract StatusPDto SetApplicationPoolInfo(ApplicationPoolPDto appPoolPDto);
        public abstract ApplicationPoolPDto GetApplicationPoolInfo(ApplicationPoolPDto inputPDto);
        public abstract ApplicationPoolsWithVDPDto GetApplicationPoolList(ApplicationPoolWithVDPDto appPooldto);

        #endregion

        #region .Net / Scripting/ Isapi extention etc
        /// <summary>
        /// Install a .NET service for a web site.
        /// </summary>
        /// <param name="scriptingPDto">The .NET service info.</param>
        /// <returns>A status indicating the result of the operation. If success is false, it will be accompanied with an errorCode. 
        /// We check the errorCode to determine which error is it.</returns>
        public abstract StatusPDto DotNetInstall(ScriptingPDto scriptingPDto, bool isCaIApp = false);
        public abstract StatusPDto DotNetUnInstall(ScriptingPDto scriptingPDto);

        public abstract DotNetInstalledVersionsPDto GetInstalledDotnetVersion(ScriptingPDto scriptingPDto);

        public abstract StatusPDto PhpInstall(ScriptingPDto scriptingPDto);
        public abstract StatusPDto PhpUnInstall(ScriptingPDto scriptingPDto);
        public abstract StatusPDto ColdFusionInstall(ScriptingPDto scriptingPDto);
        public abstract StatusPDto ColdFusionUnInstall(ScriptingPDto scriptingPDto);
        public abstract ScriptingStatusPDto IsColdFusionInstalled(ScriptingPDto scriptingPDto);
        public abstract StatusPDto PerlInstall(ScriptingPDto scriptingPDto);
        public abstract StatusPDto PerlUnInstall(ScriptingPDto scriptingPDto);
        public abstract ScriptingStatusPDto IsPerlInstalled(ScriptingPDto scriptingPDto);

        public abstract StatusPDto AddIsaApiFilter(ScriptingPDto scriptingPDto);
        public abstract StatusPDto RemoveIsaApiFilter(ScriptingPDto scriptingPDto);
        
        #endregion

        #region Sharepoint Websites Permissions

        /// <summary>
        /// Set the acl securities for the folder and the ftp account
        /// </summary>
        public abstract StatusPDto SetPermissions(FolderSecurityPDto folderSecurity);

        /// <summary>
        ///          bandwidth used by ftp users account on each folder        
        /// </summary>
        public abstract BandwidthFolerManagerPDto ParseForUsedBandwidthEx(BandwidthFolerManagerPDto folderManager);
        #endregion

        #region DotCMS
        /// <summary>
        /// Backup the webserver --> for now we call this function in windows user backup 
        /// </summary>
        public abstract RbxErrorsPDto RbxBackupWebServer(RbxWebsitesPDto input);

        #endregion

        #region Server Listing
        /// <summary>
        /// This function enumerate all the websites in a hosting account
        /// </summary>
        public abstract string GetWebsiteListing();

        public abstract ServerIpsPDto GetServerIpList(ServerIpPDto serverIpPDto);

        public abstract ServerWebsitesPDto GetServerWebsites();
        #endregion

        #region SSL
        public abstract StatusPDto InstallCertificate(DedicatedSslPDto dedicatedSsl);
        public abstract StatusPDto UnInstallCertificate(DedicatedSslPDto sslHelper);
        public abstract GenerateCsrPDto CreateCsr(GenerateCsrPDto sslHelper);

        #endregion

        #region Helper Functions

        /* The following function creates all the default folders for a web site */
        /// <example>CreateSiteFolders(@"C:\My Websites\test1.com");</example>
        protected short CreateSiteFolders(string siteRootFolder)
        {
            // The return code is moved forward before each stage. The catch below swallows every
            // exception, so the value left when one is thrown is the only sign of which stage
            // failed.
            var returnCode = WebsiteCreationStatus.CouldNotSetPermissions; //If this is not changed, it's a sign something went wrong.
            try
            {
                // Paths are joined with a backslash, so siteRootFolder must not end in one, or the
                // result will hold a doubled separator.
                var includedFolder = siteRootFolder + "\\" + WebServerConstants.IncluedFolderName;
                if (!Directory.Exists(includedFolder))
                    Directory.CreateDirectory(includedFolder);
                
                // Create normal folders so users don't delete them accidentally
                var includedSystemFolder = siteRootFolder + "\\" + WebServerConstants.IncluedFolderName + "\\" + WebServerConstants.SystemFolderName + "\\";
                // Directory.CreateDirectory also creates any missing parent folders. This call
                // alone would therefore create the included folder too. The check above keeps the
                // two steps separate.
                if (!Directory.Exists(includedSystemFolder))
                    Directory.CreateDirectory(includedSystemFolder);

                // The switch value is the constant -1, so the case below always runs. The break
                // leaves the block before Success is set.
                switch (-1)
                {
                    // Existing header and footer files are never overwritten. Calling this again
                    // on a site only fills in files that are missing.
                    case -1: // create the siteFooter.aspx and siteHeader.aspx files with default content at the virtualroot
                        // If writing either page throws, the caller gets CouldNotCreateWebConfig
                        // instead of the initial permissions code.
                        returnCode = WebsiteCreationStatus.CouldNotCreateWebConfig;
                        var headerPath2 = siteRootFolder + "\\siteHeader.aspx";
                        if (!File.Exists(headerPath2))
                        {
                            // The false argument truncates any existing file. The File.Exists
                            // check above means this only runs when no file exists yet.
                            using (var tw = new StreamWriter(headerPath2, false))
                            {
                                tw.Write("\r\n<div class=\"siteHeader\">");
                                tw.Write("\r\n    This is the siteHeader.aspx, delete it it you don't want it used, or edit it to edit the common header");
                                tw.Write("\r\n</div>");

                                // The using block already disposes the writer. Close here only
                                // flushes a little earlier and is harmless twice.
                                tw.Close();
                            }
                        }

                        returnCode = WebsiteCreationStatus.CouldNotCreateWebConfig;
                        var footerPath2 = siteRootFolder + "\\siteFooter.aspx";
                        // The footer is created empty. A file that exists with no content is
                        // different from a file that is missing for any later existence check.
                        if (!File.Exists(footerPath2))
                        {
                            using (var tw = new StreamWriter(footerPath2, false))
                            {
                                tw.Write("");
                                tw.Close();
                            }
                        }
                        // A header or footer from the included folder is copied only when the site
                        // root has no page of that name. A page already in place is kept.
                        returnCode = WebsiteCreationStatus.CouldNotCreateWebConfig;
                        //Copy footer and header from include folder to the virtual root folder
                        if (File.Exists(includedFolder + "\\headers.aspx"))
                        {
                            // Do not overwrite in case HeaderFile is already installed
                            if (File.Exists(siteRootFolder + "\\siteHeader.aspx") == false)
                            {
                                // use includeFolder merely for compatibility with pre-siteHeader sites.
                                File.Copy(includedFolder + "\\headers.aspx", siteRootFolder + "\\siteHeader.aspx", true);
                            }
                        }

                        // The same rule applies to footers.aspx, keeping siteFooter.aspx unchanged
                        // if it is present.
                        if (File.Exists(includedFolder + "\\footers.aspx"))
                        {
                            // Do not overwrite in case HeaderFile is already installed
                            if (File.Exists(siteRootFolder + "\\siteFooter.aspx") == false)
                            {
                                // use includeFolder merely for compatibility with pre-siteHeader sites.
                                File.Copy(includedFolder + "\\footers.aspx", siteRootFolder + "\\siteFooter.aspx", true);
                            }
                        }
                        break;
                }

                // Reached only when every folder and file step above finished without throwing.
                returnCode = WebsiteCreationStatus.Success;
            }
            catch
            {
            }

            return returnCode;
        }

        /// <summary>
        /// Returns null for null, empty or unparsable input, and for any valid address that is not
        /// IPv6, including a plain IPv4 address. The addBrackets argument is not used by the body.
        /// </summary>
        protected string GetIPV6IPAddress(string ipAddress, bool addBrackets)
        {
            string ret = null;
            byte[] buffer;
            ulong value;
            byte[] buffer2;
            // TryParse accepts any textual IPv6 form. Only the address family is checked before
            // the bytes are rearranged.
            if (!string.IsNullOrEmpty(ipAddress) && IPAddress.TryParse(ipAddress, out IPAddress address) && address.AddressFamily == AddressFamily.InterNetworkV6)
            {
                buffer = new byte[16];
                // GetAddressBytes returns 16 bytes for an IPv6 address, so the fixed-size copy
                // always fits.
                Array.Copy(address.GetAddressBytes(), buffer, 16);
                // Bytes 8 to 15 are read as one 64-bit value using the machine's byte order, which
                // is little-endian on typical Windows hardware.
                value = BitConverter.ToUInt64(buffer, 8);
                // One fixed bit pattern is XORed into the upper eight bytes. Applying the same XOR
                // twice restores the original value.
                buffer2 = BitConverter.GetBytes((value ^ 72057594037927936L));
                Array.Copy(buffer2, 0, buffer, 8, 8);
                // "x2" pads each value to at least two lowercase hex digits.
                const string format = "x2";
                // Each group is the sum of two adjacent bytes, not the two bytes joined together.
                // For example, bytes 0x12 and 0x34 give 0x46, which formats as "46". A sum above
                // 255, such as 0xF0 + 0x20 = 0x110, formats as three digits, "110". The result is
                // therefore not always eight hex digits in four groups.
                ret = (buffer[10] + buffer[11]).ToString(format) + (buffer[12] + buffer[13]).ToString(format) +
                      ":" + (buffer[14] + buffer[15]).ToString(format) + (buffer[8] + buffer[9]).ToString(format) +
                      ":" + (buffer[6] + buffer[7]).ToString(format) + (buffer[4] + buffer[5]).ToString(format) + ":" +
                      (buffer[2] + buffer[3]).ToString(format) + (buffer[0] + buffer[1]).ToString(format);
            }
            return ret;
        }

        #endregion

        #region Parallels Panel helpers

        /// <summary>
        /// Determines whether the website is installed.
        /// </summary>
        public bool IsInstalled()
        {
            // Always reports installed, whatever the server state.
            return true;
        }

        /// <summary>
        /// Gets a service items disk space. Called by the Master server when resources are being allocated.
        /// </summary>
        public ServiceItemDiskSpace[] GetServiceItemsDiskSpace(ServiceItem[] items)
        {
            // Always returns an empty array, so callers receive no disk usage for any item.
            return new ServiceItemDiskSpace[] { };
        }

        /// <summary>
        /// Gets the service item bandwidth. Called by the Master server when resources are being allocated.
        /// </summary>
        public ServiceItemBandwidth[] GetServiceItemsBandwidth(ServiceItem[] items)
        {
            // Always returns an empty array, so callers receive no bandwidth figures.
            return new ServiceItemBandwidth[] { };
        }

        /// <summary>
        /// Signals the web server that the client account is overdue on its payments. Deprecate.
        /// </summary>
        public bool BillingSuspend(ServiceItem[] items)
        {
            // Always reports success. No site is changed.
            return true;
        }

        /// <summary>
        /// Always reports success. No site is changed.
        /// </summary>
        public bool BillingResume(ServiceItem[] items)
        {
            return true;
        }
        #endregion


        /// <summary>
        /// Lists every domain controller in every domain of the current Active Directory forest.
        /// Any exception during enumeration fails the whole call, even if some controllers were
        /// already read, and the message and stack trace are returned.
        /// </summary>
        public DomainControllersPDto GetDomainControllers()
        {
            var domainControllers = new DomainControllersPDto();

            try
            {
                // ToList forces the lazy query to run inside the try block. Without it, errors
                // from contacting controllers would be raised outside this try, wherever the
                // sequence is later enumerated.
                var dcpDtos = Forest.GetCurrentForest().Domains.Cast<Domain>()
                    .SelectMany(domain => domain.DomainControllers.Cast<DomainController>()
                        .Where(dc => !string.IsNullOrEmpty(dc.IPAddress))
                        .Select(dc => new DomainControllerPDto()
                        {
                            IpAddress = dc.IPAddress,

                            TimeZone = dc.CurrentTime.Subtract(DateTime.UtcNow).TotalMinutes.ToString("0.00"),
                            Status = WebServerConstants.ServersStatusActiveSection,
                            Name = dc.Name.Split('.')[0],
                            OsType = dc.OSVersion
                        })).ToList();

                // Error is used without creating it here, so DomainControllersPDto must create it
                // itself.
                domainControllers.DomainControllersList = dcpDtos;
                domainControllers.Success = true;
            }
            catch (Exception ex)
            {
                domainControllers.Success = false;

                domainControllers.Error.ErrorCode = WebServerConstants.WmiErrorsCommonError;
                domainControllers.Error.ErrorMessage = ex.Message;
                domainControllers.Error.StackTrace = ex.StackTrace;
            }

            return domainControllers;
        }
    }
}
