/*
 * Drives a remote PowerShell session against a SharePoint farm so worker code can check
 * connectivity, read templates, locales and web applications, and create, change or delete site
 * collections, subsites, users, groups and their roles. The constructor copies host, admin
 * credentials and domain data from the settings DTO into base-class fields and a service-user
 * record. Each operation first calls InitializeRemotePowerShell or OpenSharePointSite, builds a
 * Command whose Identity is the service user's encoded claim, runs it through a base
 * ExecuteShellCommand variant and maps the returned PSObject members into a result DTO.
 * Site-scoped operations close the site in a finally block. Exceptions become SuccessFlag false
 * with a message from HandlePowerShellException, except in GetSharePointSubSites and
 * CheckSharePointUserExists, which log and return a default.
 */
using BRARENEX.Common.Constants;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.Worker.ActiveDirectory;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Text.RegularExpressions;

namespace BRARENEX.Worker.PowerShellCore.SharePoint
{
    /// <summary>
    /// Builds on HCPowerShellBase, which supplies the session, command execution, claim
    /// normalization, certificate registration and the HCServiceUser and HCOrganization records
    /// used here. Public operations are virtual, so a derived class can replace any one of them and
    /// keep the shared helpers below.
    /// </summary>
    public class SharePointPowerShellBase : HCPowerShellBase
    {
        /// <summary>
        /// The shell of the farm at the settings' host, working as its admin; the runspace opens with the first command.
        /// </summary>
        public SharePointPowerShellBase(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointServerSettingsPDto settings)
        {
            // Host, user and password are copied into the base connection fields exactly as given.
            // No encoding or validation is applied to them here.
            RpsHost = settings.HostName;
            RpsUser = settings.AdminUserName;
            RpsUserPassword = settings.AdminUserPassword;
            _Dc = settings.DomainController;
            // A null admin name becomes empty, so the IndexOf and Substring calls below cannot
            // throw on it.
            var login = settings.AdminUserName ?? string.Empty;
            // The domain is the text before the first backslash, so "DOM\admin" gives "DOM".
            // IndexOf must be greater than 0, so a login with no backslash, or one that starts
            // with a backslash such as "\admin", gives an empty domain.
            var domain = login.IndexOf('\\') > 0 ? login.Substring(0, login.IndexOf('\\')) : string.Empty;
            // UserLogin is the text after the first backslash. With no backslash IndexOf returns
            // -1 and Substring(0) keeps the whole string, so "admin" stays "admin" and "DOM\admin"
            // gives "admin". NetBIOS and machine domain both take the prefix. DomainName falls
            // back to that prefix, and the OU falls back to empty, so neither is ever null after
            // construction.
            HCServiceUser = new HCServiceUser
            {
                UserLogin = login.Substring(login.IndexOf('\\') + 1),
                Password = settings.AdminUserPassword,
                NetBiosDomainName = domain,
                MachineDomainName = domain,
                DomainName = settings.DomainName ?? domain,
                DefaultdOu = settings.RootOU ?? string.Empty
            };
            // FarmAdministrator keeps the full "DOM\admin" form. InitializeRemotePowerShell hands
            // it to InitializeTargetSystem when the service user is not an account login.
            HCOrganization = new HCOrganization { FarmAdministrator = settings.AdminUserName };
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Success needs two checks in turn. First, the farm query must return at least one object.
        /// Second, the membership query must list the service user under the fixed identity
        /// literal. The second check alone decides the final result, because the DTO is replaced
        /// before the membership scan begins.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.StatusPDto CheckConnectivity()
        {
            BRARENEX.Common.Provisioning.Dtos.StatusPDto statusPDto = new global::BRARENEX.Common.Provisioning.Dtos.StatusPDto();

            try
            {
                // Impersonation is started before the session is initialized. DeleteSharePointSite
                // uses the same order, while the subsite methods start it only after
                // initialization.
                UserImpersonation();

                if (InitializeRemotePowerShell())
                {
                    Collection<PSObject> value = null;
                    {
                        // Only the Id property is requested. Any returned farm object counts as
                        // the farm being reachable.
                        value = base.ExecuteShellCommandEx(global::BRARENEX.Common.Constants.HCPowerShell.FarmGet, null, "Id");
                    }

                    if (value != null && value.Count > 0)
                    {
                        statusPDto.SuccessFlag = true;
                        statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.ConnectivitySucceeded;
                        // The member query runs under an NT_LOGON impersonation keyed on this
                        // class's type. TerminateImpersonatedUser ends it as soon as the query
                        // returns.
                        BRARENEX.Worker.ActiveDirectory.HCUserImpersonation userImpersonationHCActiveDirectory = new global::BRARENEX.Worker.ActiveDirectory.HCUserImpersonation();
                        userImpersonationHCActiveDirectory.PersonateValidUser(typeof(global::BRARENEX.Worker.PowerShellCore.SharePoint.SharePointPowerShellBase), PersonateValidUserOperation.NT_LOGON);
                        // Only Containing, Identity, IsSiteAdmin and Name are requested for each
                        // member. The scan below reads just Identity and Name.
                        value = base.ExecutePowerShellCommand(global::BRARENEX.Common.Constants.HCPowerShell.GetMember, "Containing,Identity,IsSiteAdmin", "Name");
                        userImpersonationHCActiveDirectory.TerminateImpersonatedUser(typeof(global::BRARENEX.Worker.PowerShellCore.SharePoint.SharePointPowerShellBase));

                        if (value != null && value.Count > 0)
                        {
                            statusPDto.SuccessFlag = false;
                            // A fresh DTO drops the success status set by the farm check. Without
                            // this step a connectivity pass with no admin match would still report
                            // success.
                            statusPDto = new global::BRARENEX.Common.Provisioning.Dtos.StatusPDto();

                            foreach (var member in value)
                            {
                                var identity = member.Members["Identity"].Value.ToString();
                                // Members whose Identity differs from this exact literal are
                                // ignored, whatever their Name.
                                if (identity == "C:0(.s|true")
                                {
                                    // Builds "MachineDomain\UserLogin", for example "DOM\admin",
                                    // and compares it with the member's Name ignoring case. The
                                    // first match sets success and the loop stops.
                                    var userLogin = base.HCServiceUser.MachineDomainName + @"\" + base.HCServiceUser.UserLogin;
                                    if (userLogin.Equals(member.Members["Name"].Value.ToString(), StringComparison.OrdinalIgnoreCase))
                                    {
                                        statusPDto.SuccessFlag = true;
                                        statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.ConnectivitySucceeded;
                                        break;
                                    }
                                }
                            }
                        }

                        // An empty membership result, or one with no match, reaches this branch.
                        // SuccessFlag is still false here and StatusValue is unset on the fresh
                        // DTO, so only the message marks the failure.
                        if (!statusPDto.SuccessFlag)
                        {
                            statusPDto.ErrorMessage = HCMessages.ConnectivityFailed;
                        }
                    }
                    else
                    {
                        statusPDto.SuccessFlag = false;
                        statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.ConnectivityFailed;
                        statusPDto.ErrorMessage = HCMessages.ConnectivityFailed;
                    }
                }
                else
                {
                    statusPDto.SuccessFlag = false;
                    statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.ConnectivityFailed;
                    statusPDto.ErrorMessage = HCMessages.ConnectivityFailed;
                }
            }
            catch (Exception exception)
            {
                statusPDto.SuccessFlag = false;
                statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.ConnectivityFailed;
                statusPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }

            return statusPDto;
        }

        /// <summary>
        /// Lists the farm's web templates for the given locale id. If the session fails or the
        /// query returns nothing, the DTO keeps its default SuccessFlag and WebTemplates stays
        /// null. Callers must check the flag before reading the list.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointWebTemplateListPDto GetSharePointWebTemplates(int lcid)
        {
            global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointWebTemplateListPDto webTemplateListPDto = new global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointWebTemplateListPDto();
            Collection<PSObject> value = null;

            try
            {
                if (InitializeRemotePowerShell())
                {
                    // The location is moved to the SharePoint provider root before the template
                    // cmdlet runs. The returned objects from this step are discarded.
                    base.ExecutePowerShellCommand(global::BRARENEX.Common.Constants.HCPowerShell.SetLocation, "SharePoint:\\");
                    value = base.ExecutePowerShellCommand(global::BRARENEX.Common.Constants.HCPowerShell.GetWebTemplate, lcid);

                    if (value != null && value.Count > 0)
                    {
                        webTemplateListPDto.SuccessFlag = true;
                        webTemplateListPDto.WebTemplates = new System.Collections.Generic.List<BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointWebTemplatePDto>();

                        foreach (var template in value)
                        {
                            // Each missing member value maps to a neutral default: empty text, ID
                            // 0 or IsHidden false. A non-numeric ID or a non-boolean IsHidden
                            // makes Convert throw, and the catch then reports the whole call as
                            // failed.
                            webTemplateListPDto.WebTemplates.Add(new BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointWebTemplatePDto
                            {
                                Name = template.Members["Name"].Value != null ? template.Members["Name"].Value.ToString() : string.Empty,
                                DisplayCategory = template.Members["DisplayCategory"].Value != null ? template.Members["DisplayCategory"].Value.ToString() : string.Empty,
                                Title = template.Members["Title"].Value != null ? template.Members["Title"].Value.ToString() : string.Empty,
                                Description = template.Members["Description"].Value != null ? template.Members["Description"].Value.ToString() : string.Empty,
                                ID = template.Members["ID"].Value != null ? Convert.ToInt32(template.Members["ID"].Value.ToString()) : 0,
                                IsHidden = template.Members["IsHidden"].Value != null ? Convert.ToBoolean(template.Members["IsHidden"].Value.ToString()) : false
                            });
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                webTemplateListPDto.SuccessFlag = false;
                webTemplateListPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }

            return webTemplateListPDto;
        }

        /// <summary>
        /// Lists installed locales, moving to the SharePoint provider root first as the template
        /// listing does. No session or no result leaves SuccessFlag at its default and Locales
        /// null.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointLocaleListPDto GetSharePointLocales()
        {
            global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointLocaleListPDto localeListPDto = new global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointLocaleListPDto();
            Collection<PSObject> value = null;

            try
            {
                if (InitializeRemotePowerShell())
                {
                    base.ExecutePowerShellCommand(global::BRARENEX.Common.Constants.HCPowerShell.SetLocation, "SharePoint:\\");
                    value = base.ExecutePowerShellCommand(global::BRARENEX.Common.Constants.HCPowerShell.GetLocale);

                    if (value != null && value.Count > 0)
                    {
                        localeListPDto.SuccessFlag = true;
                        localeListPDto.Locales = new System.Collections.Generic.List<BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointLocalePDto>();

                        foreach (var locale in value)
                        {
                            // A null LCID maps to 0 and a null DisplayName to empty. Non-numeric
                            // LCID text makes Convert.ToInt32 throw, which fails the whole call.
                            localeListPDto.Locales.Add(new BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointLocalePDto
                            {
                                LCID = locale.Members["LCID"].Value != null ? Convert.ToInt32(locale.Members["LCID"].Value.ToString()) : 0,
                                DisplayName = locale.Members["DisplayName"].Value != null ? locale.Members["DisplayName"].Value.ToString() : string.Empty
                            });
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                localeListPDto.SuccessFlag = false;
                localeListPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }

            return localeListPDto;
        }

        public virtual global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointWebApplicationListPDto GetSharePointWebApplications(bool includeHttps = true)
        {
            global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointWebApplicationListPDto webApplicationListPDto = new global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointWebApplicationListPDto();
            Collection<PSObject> value = null;

            try
            {
                if (InitializeRemotePowerShell())
                {
                    value = base.ExecutePowerShellCommand(global::BRARENEX.Common.Constants.HCPowerShell.GetWebApplication);

                    if (value != null && value.Count > 0)
                    {
                        webApplicationListPDto.SuccessFlag = true;
                        webApplicationListPDto.WebApplications = new System.Collections.Generic.List<BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointWebApplicationPDto>();

                        foreach (var web in value)
                        {
                            var Id = web.Members["Id"].Value != null ? web.Members["Id"].Value.ToString() : string.Empty;
                            var displayName = web.Members["DisplayName"].Value != null ? web.Members["DisplayName"].Value.ToString() : string.Empty;
                            var url = string.Empty;
                            bool isHttps = false;

                            // Each element of URLs is a wrapper object. Its BaseObject property,
                            // whose name comes from the constant, is read by reflection as a
                            // Collection<PSObject>, and element 0's text is taken as the URL.
                            foreach (var urls in (System.Collections.IEnumerable)web.Members["URLs"].Value)
                            {
                                url = ((System.Collections.ObjectModel.Collection<System.Management.Automation.PSObject>)urls.GetType().GetProperty(global::BRARENEX.Common.Constants.HCAttributeMemberType.BaseObject.ToString(), new global::System.Type[0]).GetValue(urls, null))[0].ToString();
                                isHttps = url.StartsWith(global::BRARENEX.Common.Constants.HCDefaultValue.HttpsPrefix, StringComparison.OrdinalIgnoreCase);

                                if (includeHttps)
                                {
                                    if (!isHttps)
                                    {
                                        continue;
                                    }
                                }
                                else
                                {
                                    if (isHttps)
                                    {
                                        continue;
                                    }
                                }

                                webApplicationListPDto.WebApplications.Add(
                                    new BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointWebApplicationPDto
                                    {
                                        Url = url,
                                        DisplayName = displayName,
                                        IsHttps = isHttps,
                                        ID = new System.Guid(Id)
                                    });
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                webApplicationListPDto.SuccessFlag = false;
                webApplicationListPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }

            return webApplicationListPDto;
        }

        /// <summary>
        /// Creates a site collection owned by the service user, with the storage levels converted
        /// by MBToBytes. Success is judged only by the cmdlet returning at least one object. A
        /// failed session sets only SuccessFlag false and leaves StatusValue and ErrorMessage
        /// empty.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.StatusPDto CreateSharePointSite(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointSitePDto site)
        {
            global::BRARENEX.Common.Provisioning.Dtos.StatusPDto statusPDto = new global::BRARENEX.Common.Provisioning.Dtos.StatusPDto();

            try
            {
                if (InitializeRemotePowerShell())
                {
                    Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.SiteCreate);
                    command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Url, site.Url);
                    command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Title, site.Title);

                    // A non-empty TemplateName is sent as the WebTemplate parameter. Otherwise the
                    // Template parameter is added carrying that same empty or null value.
                    if (!string.IsNullOrEmpty(site.TemplateName))
                    {
                        command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.WebTemplate, site.TemplateName);
                    }
                    else
                    {
                        command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Template, site.TemplateName);
                    }

                    // Both levels are divided by MBToBytes before being sent, so the cmdlet
                    // receives the converted values rather than the raw DTO values.
                    command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.StorageMaximumLevel, site.StorageMaximumLevel / global::BRARENEX.Common.Constants.HCUnit.MBToBytes);
                    command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.StorageWarningLevel, site.StorageWarningLevel / global::BRARENEX.Common.Constants.HCUnit.MBToBytes);
                    var siteOwnerLoogin = base.HCServiceUser.MachineDomainName + "\\" + base.HCServiceUser.UserLogin + "," + base.HCServiceUser.DomainName + "\\" + base.HCServiceUser.UserLogin;
                    command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.AdministratorLogin, siteOwnerLoogin);
                    // The owner name and e-mail come from the site DTO, although the owner login
                    // above is always the service user.
                    command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.AdministratorName, site.OwnerName);
                    command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.AdministratorEmail, site.OwnerEmail);

                    if (!string.IsNullOrEmpty(site.ContentDatabaseName))
                    {
                        command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.ContentDatabase, site.ContentDatabaseName);
                    }

                    Collection<PSObject> value = null;
                    {
                        value = base.ExecuteShellCommand(command);
                    }

                    if (value != null && value.Count > 0)
                    {
                        statusPDto.SuccessFlag = true;
                        statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Completed;
                    }
                    else
                    {
                        statusPDto.SuccessFlag = false;
                        statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Failed;
                    }
                }
                else
                {
                    statusPDto.SuccessFlag = false;
                }
            }
            catch (Exception exception)
            {
                statusPDto.SuccessFlag = false;
                statusPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }

            return statusPDto;
        }

        /// <summary>
        /// Deletes a site collection by URL after starting impersonation. An empty cmdlet result is
        /// reported as Failed, and a failed session sets only SuccessFlag false.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.StatusPDto DeleteSharePointSite(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointSiteDeletePDto site)
        {
            global::BRARENEX.Common.Provisioning.Dtos.StatusPDto statusPDto = new global::BRARENEX.Common.Provisioning.Dtos.StatusPDto();

            try
            {
                UserImpersonation();

                if (InitializeRemotePowerShell())
                {
                    Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.SiteDelete);
                    command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Identity, site.Url);
                    // Confirm is passed as 0, which binds as false, so the cmdlet does not wait
                    // for a confirmation answer in the remote session.
                    command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Confirm, 0);

                    Collection<PSObject> value = null;
                    {
                        value = base.ExecuteShellCommand(command);
                    }

                    if (value != null && value.Count > 0)
                    {
                        statusPDto.SuccessFlag = true;
                        statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Completed;
                    }
                    else
                    {
                        statusPDto.SuccessFlag = false;
                        statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Failed;
                    }
                }
                else
                {
                    statusPDto.SuccessFlag = false;
                }
            }
            catch (Exception exception)
            {
                statusPDto.SuccessFlag = false;
                statusPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }

            return statusPDto;
        }

        /// <summary>
        /// Makes sure a quota template named by StorageMaximumLevelDescription exists, then assigns
        /// it to the site. The template is created only when the lookup at 384 returns objects.
        /// When the lookup is empty, statusPDto is still the fresh DTO with a false flag, so the
        /// branch at 392 reports Failed and no template is assigned.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateSharePointSiteStorageSize(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointSitePDto site)
        {
            global::BRARENEX.Common.Provisioning.Dtos.StatusPDto statusPDto = new global::BRARENEX.Common.Provisioning.Dtos.StatusPDto();

            try
            {
                if (InitializeRemotePowerShell())
                {
                    Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.QuotaTemplateGet);
                    command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Identity, site.StorageMaximumLevelDescription);

                    Collection<PSObject> value = null;
                    {
                        value = base.ExecuteShellCommandEx(command);
                    }

                    if (value != null && value.Count > 0)
                    {
                        // Levels are converted with MBToBytes here.
                        // CreateSharePointSiteQuotaTemplate passes them on unchanged.
                        statusPDto = this.CreateSharePointSiteQuotaTemplate(site.StorageMaximumLevelDescription, site.StorageMaximumLevel / global::BRARENEX.Common.Constants.HCUnit.MBToBytes, site.StorageWarningLevel / global::BRARENEX.Common.Constants.HCUnit.MBToBytes);
                    }

                    // Reached with either the creation status or the untouched default DTO, so
                    // only a successful creation leads on to the assignment.
                    if (statusPDto.SuccessFlag)
                    {
                        command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.SiteQuotaTemplateSet);
                        command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Identity, site.Url);
                        command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.QuotaTemplate, site.StorageMaximumLevelDescription);

                        // Assigns the template to the site by URL. Success needs a non-empty
                        // result from this second command, regardless of the creation status.
                        value = base.ExecuteShellCommand(command);

                        if (value != null && value.Count > 0)
                        {
                            statusPDto.SuccessFlag = true;
                            statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Completed;
                        }
                        else
                        {
                            statusPDto.SuccessFlag = false;
                            statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Failed;
                        }
                    }
                    else
                    {
                        statusPDto.SuccessFlag = false;
                        statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Failed;
                    }
                }
                else
                {
                    statusPDto.SuccessFlag = false;
                }
            }
            catch (Exception exception)
            {
                statusPDto.SuccessFlag = false;
                statusPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }

            return statusPDto;
        }

        /// <summary>
        /// Turns on user-directory lookup for the site, scoped to the service user's NetBIOS domain
        /// and default OU. Both values are lowercased and never null after construction, though
        /// either can be empty when the settings gave no domain prefix or no root OU.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateSharePointSiteUserDirectory(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointSitePDto site)
        {
            global::BRARENEX.Common.Provisioning.Dtos.StatusPDto statusPDto = new global::BRARENEX.Common.Provisioning.Dtos.StatusPDto();

            try
            {
                if (InitializeRemotePowerShell())
                {
                    Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.SiteUserDirectorySet);
                    command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Identity, site.Url);
                    command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.DomainName, base.HCServiceUser.NetBiosDomainName.ToLower());
                    command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.OrganizationUnit, base.HCServiceUser.DefaultdOu.ToLower());
                    command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Enable, 1);

                    Collection<PSObject> value = null;
                    {
                        value = base.ExecuteShellCommand(command);
                    }

                    if (value != null && value.Count > 0)
                    {
                        statusPDto.SuccessFlag = true;
                        statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Completed;
                    }
                    else
                    {
                        statusPDto.SuccessFlag = false;
                        statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Failed;
                    }
                }
                else
                {
                    statusPDto.SuccessFlag = false;
                    statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Failed;
                }
            }
            catch (Exception exception)
            {
                statusPDto.SuccessFlag = false;
                statusPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }

            return statusPDto;
        }

        /// <summary>
        /// Enables people-picker search on the web application identified by WebApplicationID,
        /// limited to the lowercased NetBIOS domain. The command runs through
        /// ExecuteShellCommandEx, and success needs a non-empty result.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateSharePointWebAppUserSearchSettings(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointSitePDto site)
        {
            global::BRARENEX.Common.Provisioning.Dtos.StatusPDto statusPDto = new global::BRARENEX.Common.Provisioning.Dtos.StatusPDto();

            try
            {
                if (InitializeRemotePowerShell())
                {
                    Collection<PSObject> value = null;

                    {
                        Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.WebApplicationUserSearch);
                        command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Identity, site.WebApplicationID);
                        command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.WindowsADDomains, base.HCServiceUser.NetBiosDomainName.ToLower());
                        command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Enable, 1);
                        value = base.ExecuteShellCommandEx(command); ;
                    }

                    if (value != null && value.Count > 0)
                    {
                        statusPDto.SuccessFlag = true;
                        statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Completed;
                    }
                    else
                    {
                        statusPDto.SuccessFlag = false;
                        statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Failed;
                    }
                }
                else
                {
                    statusPDto.SuccessFlag = false;
                    statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Failed;
                }
            }
            catch (Exception exception)
            {
                statusPDto.SuccessFlag = false;
                statusPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }

            return statusPDto;
        }

        /// <summary>
        /// Lists the role definitions of the opened site. CloseSharePointSite runs in finally on
        /// every path, including when InitializeRemotePowerShell returned false and the site was
        /// never opened.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointRoleListPDto GetSharePointSiteRoles(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointSitePDto site)
        {
            global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointRoleListPDto roleListPDto = new global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointRoleListPDto();

            try
            {
                if (InitializeRemotePowerShell())
                {
                    OpenSharePointSite(site);

                    Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.RoleGet);
                    Collection<PSObject> value = base.ExecuteShellCommand(command);

                    if (value != null && value.Count > 0)
                    {
                        roleListPDto.SuccessFlag = true;
                        roleListPDto.Roles = new System.Collections.Generic.List<BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointRolePDto>();

                        foreach (var role in value)
                        {
                            roleListPDto.Roles.Add(
                                new BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointRolePDto
                                {
                                    Name = role.Members["Name"].Value != null ? role.Members["Name"].Value.ToString() : string.Empty,
                                    Description = role.Members["Description"].Value != null ? role.Members["Description"].Value.ToString() : string.Empty,
                                    RoleType = role.Members["RoleType"].Value != null ? role.Members["RoleType"].Value.ToString() : string.Empty
                                }
                            );
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                roleListPDto.SuccessFlag = false;
                roleListPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }
            finally
            {
                CloseSharePointSite();
            }

            return roleListPDto;
        }

        /// <summary>
        /// Binds the site to the lowercased NetBIOS domain name in the zone given by
        /// HCColoanium.ZoneName. A non-empty result means Completed, and a failed session sets only
        /// SuccessFlag false.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.StatusPDto AddSharePointSiteBinding(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointSitePDto site)
        {
            global::BRARENEX.Common.Provisioning.Dtos.StatusPDto statusPDto = new global::BRARENEX.Common.Provisioning.Dtos.StatusPDto();

            try
            {
                if (InitializeRemotePowerShell())
                {
                    Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.SiteColoaniumAdd);
                    command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Identity, site.Url);
                    command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.ColoaniumName, base.HCServiceUser.NetBiosDomainName.ToLower());
                    command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Zone, global::BRARENEX.Common.Constants.HCColoanium.ZoneName);

                    Collection<PSObject> value = null;
                    {
                        value = base.ExecuteShellCommand(command);
                    }

                    if (value != null && value.Count > 0)
                    {
                        statusPDto.SuccessFlag = true;
                        statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Completed;
                    }
                    else
                    {
                        statusPDto.SuccessFlag = false;
                        statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Failed;
                    }
                }
                else
                {
                    statusPDto.SuccessFlag = false;
                }
            }
            catch (Exception exception)
            {
                statusPDto.SuccessFlag = false;
                statusPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }

            return statusPDto;
        }

        /// <summary>
        /// Asks for the site with ShowOwner set and lets GetSharePointSiteOwnerValue read the Owner
        /// member. A failed session returns an empty DTO with its default flag.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserPDto GetSharePointSiteOwner(string siteUrl)
        {
            global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserPDto userPDto = new global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserPDto();

            try
            {
                if (InitializeRemotePowerShell())
                {
                    Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.SiteGet);
                    command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Identity, siteUrl);
                    command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.ShowOwner, 1);
                    userPDto = GetSharePointSiteOwnerValue(command);
                }
            }
            catch (Exception exception)
            {
                userPDto.SuccessFlag = false;
                userPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }

            return userPDto;
        }

        /// <summary>
        /// Creates a subsite from TemplateName, Title, Url and LCID. Impersonation starts only
        /// after the session is initialized. An empty result is reported as Failed with the
        /// SubSiteCreationFailed message.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.StatusPDto CreateSharePointSubSite(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointSitePDto site)
        {
            global::BRARENEX.Common.Provisioning.Dtos.StatusPDto statusPDto = new global::BRARENEX.Common.Provisioning.Dtos.StatusPDto();

            try
            {
                if (InitializeRemotePowerShell())
                {
                    Collection<PSObject> value = null;
                    {
                        UserImpersonation();

                        Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.SubSiteCreate);
                        command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Template, site.TemplateName);
                        command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Title, site.Title);
                        command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Url, site.Url);
                        command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.LCID, site.LCID);
                        value = base.ExecuteShellCommandEx(command);
                    }

                    if (value != null && value.Count > 0)
                    {
                        statusPDto.SuccessFlag = true;
                        statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Completed;
                    }
                    else
                    {
                        statusPDto.SuccessFlag = false;
                        statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Failed;
                        statusPDto.ErrorMessage = HCMessages.SubSiteCreationFailed;
                    }
                }
                else
                {
                    statusPDto.SuccessFlag = false;
                }
            }
            catch (Exception exception)
            {
                statusPDto.SuccessFlag = false;
                statusPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }

            return statusPDto;
        }

        /// <summary>
        /// Deletes the subsite at site.Url with Confirm set to false, after starting impersonation.
        /// An empty result gets the SubSiteDeletionFailed message.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.StatusPDto DeleteSharePointSubSite(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointSiteDeletePDto site)
        {
            global::BRARENEX.Common.Provisioning.Dtos.StatusPDto statusPDto = new global::BRARENEX.Common.Provisioning.Dtos.StatusPDto();

            try
            {
                if (InitializeRemotePowerShell())
                {
                    Collection<PSObject> value = null;
                    {
                        UserImpersonation();

                        Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.SubSiteDelete);
                        command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Identity, site.Url);
                        command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Confirm, 0);
                        value = base.ExecuteShellCommandEx(command);
                    }

                    if (value != null && value.Count > 0)
                    {
                        statusPDto.SuccessFlag = true;
                        statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Completed;
                    }
                    else
                    {
                        statusPDto.SuccessFlag = false;
                        statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Failed;
                        statusPDto.ErrorMessage = HCMessages.SubSiteDeletionFailed;
                    }
                }
                else
                {
                    statusPDto.SuccessFlag = false;
                }
            }
            catch (Exception exception)
            {
                statusPDto.SuccessFlag = false;
                statusPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }

            return statusPDto;
        }

        /// <summary>
        /// Returns the ServerRelativeUrl of each web below "{url}/sites", sorted, as plain strings.
        /// It never returns null: on a failed session, an empty result or any exception the caller
        /// gets an empty list, and errors are only logged.
        /// </summary>
        public virtual System.Collections.Generic.IList<string> GetSharePointSubSites(string url)
        {
            System.Collections.Generic.IList<string> subSites = new System.Collections.Generic.List<string>();

            try
            {
                if (InitializeRemotePowerShell())
                {
                    Collection<PSObject> value = null;
                    {
                        base.ExecutePowerShellCommand(global::BRARENEX.Common.Constants.HCPowerShell.SetLocation, "SharePoint");

                        // This overload encodes its second argument as the Identity, so "Web" is
                        // sent through HCSecurityHelper.EncodeClaim instead of the service-user
                        // claim.
                        Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.GetChildItem, "Web");
                        command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Path, string.Format("{0}/sites", url));
                         command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Identity, "ServerRelativeUrl" );
                        value = ExecuteShellCommand(command);
                    }

                    if (value != null && value.Count > 0)
                    {
                        subSites = new System.Collections.Generic.List<string>();
                        // Ordering comes from the base SortShellCollection keyed on
                        // ServerRelativeUrl. A null value is added as an empty string, not
                        // skipped.
                        Collection<PSObject> subSiteValue = this.SortShellCollection(value, "ServerRelativeUrl");

                        foreach (var site in subSiteValue)
                        {
                            subSites.Add(site.Members["ServerRelativeUrl"].Value != null ? site.Members["ServerRelativeUrl"].Value.ToString() : string.Empty);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                HCLogHelper.LogError(new HCLogModel { Source = "SharePointPowerShellBase.GetSharePointWebTemplates", Exception = exception });
            }

            return subSites;
        }

        /// <summary>
        /// Adds a user to the opened site and then gives the user each role in NewRoles. It starts
        /// from OpenSharePointSite instead of InitializeRemotePowerShell. The returned DTO
        /// describes only the added user, because the role assignment's status is not merged into
        /// it. An empty add result returns a blank DTO.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserPDto AddSharePointUser(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserPDto user)
        {
            global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserPDto userPDto = new global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserPDto();

            try
            {
                OpenSharePointSite(user);

                Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.UserAdd);
                // The login is lowercased before NormalizeClaim, so "DOM\Bob" and "dom\bob" reach
                // the cmdlet as the same value.
                command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.LoginName, base.NormalizeClaim(user.UserLogin.ToLower()));
                Collection<PSObject> value = ExecuteShellCommand(command);

                if (value != null && value.Count > 0)
                {
                    userPDto = this.GetSharePointUserValue(value[0]);
                    AssignSharePointUserRoles(user);
                }
            }
            catch (Exception exception)
            {
                userPDto.SuccessFlag = false;
                userPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }
            finally
            {
                CloseSharePointSite();
            }

            return userPDto;
        }

        /// <summary>
        /// Removes a user from the opened site. Unlike the add path, the login is normalized
        /// without lowercasing first. Confirm is set to false so the cmdlet runs unattended.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.StatusPDto DeleteSharePointUser(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserDeletePDto user)
        {
            global::BRARENEX.Common.Provisioning.Dtos.StatusPDto statusPDto = new global::BRARENEX.Common.Provisioning.Dtos.StatusPDto();

            try
            {
                OpenSharePointSite(user);

                Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.UserDelete);
                command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.LoginName, base.NormalizeClaim(user.UserLogin));
                command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Confirm, 0);
                Collection<PSObject> value = ExecuteShellCommand(command);

                if (value != null && value.Count > 0)
                {
                    statusPDto.SuccessFlag = true;
                    statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Completed;
                }
                else
                {
                    statusPDto.SuccessFlag = false;
                    statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Failed;
                }
            }
            catch (Exception exception)
            {
                statusPDto.SuccessFlag = false;
                statusPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }
            finally
            {
                CloseSharePointSite();
            }

            return statusPDto;
        }

        /// <summary>
        /// Synchronizes a user's roles and then writes the user's properties in one UserSet
        /// command. A failed role assignment returns at once, and the finally block still closes
        /// the site. The property write's result is not inspected, so reaching it without an
        /// exception reports Completed.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateSharePointUser(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserPDto user)
        {
            global::BRARENEX.Common.Provisioning.Dtos.StatusPDto statusPDto = new global::BRARENEX.Common.Provisioning.Dtos.StatusPDto();

            try
            {
                OpenSharePointSite(user);
                var userLogin = base.NormalizeClaim(user.UserLogin.ToLower());
                // Roles are updated only when they differ from the current site roles.
                var siterole = GetUserRoles(userLogin);

                // SequenceEqual is order-sensitive. Current ["Read","Edit"] against new
                // ["Edit","Read"] counts as a difference and triggers a full reassignment of
                // NewRoles.
                if (user.NewRoles != null)
                {
                    if (!siterole.SequenceEqual(user.NewRoles))
                    {
                        statusPDto = AssignSharePointUserRoles(user);

                        if (!statusPDto.SuccessFlag)
                        {
                            return statusPDto;
                        }
                        siterole = user.NewRoles;
                    }
                }
                // Roles are deleted only when ExistingRoles is longer than NewRoles and
                // RolesToDelete is set. For example, 3 existing and 1 new role deletes
                // RolesToDelete. Both arrays are read through Length, so a null in either throws
                // and the call is reported failed. The deletion status is not checked.
                if(user.ExistingRoles.Length> user.NewRoles.Length && (user.RolesToDelete != null)){
                    DeleteSharePointUserRoles(user);
                    siterole = user.ExistingRoles;
                }

                // A newly constructed PSObject is never null, so the property-bag block below
                // always runs.
                PSObject psObject = new PSObject();
                bool psObjectCreated = psObject != null;
                if (psObjectCreated)
                {
                    // With no base Obj, the properties are packed into one string under the Parrot
                    // key. For example, login "dom\bob" with only IsEmailEnabled True gives "{" +
                    // LoginName + "=dom\bob;" + IsEmailEnabled + "=True;}". The raw login is used
                    // here, not the normalized one.
                    bool objMissing = base.Obj == null;
                    if (objMissing)
                    {
                        string propertyBag = "{";
                        string prefix = propertyBag;
                        propertyBag = string.Concat(new string[]{
                                    prefix,
                                    global::BRARENEX.Common.Constants.HCPowerShell.LoginName,
                                    "=",
                                    user.UserLogin,
                                    ";"
                                });
                                // Only the values are tested for null, so user.Json must expose
                                // both members. A property whose value is absent is simply left
                                // out of the bag.
                                bool hasEmailEnabled = user.Json.Members["IsEmailEnabled"].Value != null;
                        bool hasLookupEnabled = user.Json.Members["LookupEnabled"].Value != null;
                        if (hasEmailEnabled)
                        {
                            propertyBag = string.Concat(new string[]
                            {
                                        propertyBag,
                                        global::BRARENEX.Common.Constants.HCPowerShell.IsEmailEnabled,
                                        "=",
                                        user.Json.Members["IsEmailEnabled"].Value.ToString(),
                                        ";"
                            });
                        }
                        if (hasLookupEnabled)
                        {
                            propertyBag = string.Concat(new string[]
                            {
                                        propertyBag,
                                        global::BRARENEX.Common.Constants.HCPowerShell.LookupEnabled,
                                        "=",
                                        user.Json.Members["LookupEnabled"].Value.ToString(),
                                        ";"
                            });
                        }
                        propertyBag += "}";
                        base.ObjectParameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Parrot, propertyBag);
                    }
                    else
                    {
                        // When Obj is set, every entry is copied into ObjectParameters as it
                        // stands. LoginName is added from the DTO only when Obj's entry for it is
                        // null.
                        bool hasObj = base.Obj != null;
                        if (hasObj)
                        {
                            foreach (KeyValuePair<string, object> keyValuePair in base.Obj)
                            {
                                base.ObjectParameters.Add(keyValuePair.Key, keyValuePair.Value);
                            }
                            bool objAvailable = base.Obj != null;
                            if (objAvailable)
                            {
                                bool loginNameMissing = base.Obj[global::BRARENEX.Common.Constants.HCPowerShell.LoginName] == null;
                                if (loginNameMissing)
                                {
                                    base.ObjectParameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.LoginName, user.UserLogin);
                                }
                            }
                        }
                    }
                    // GetPropertyBagCommand puts the normalized login in LoginName and adds every
                    // ObjectParameters entry as a further parameter of the same UserSet command.
                    Collection<Command> newCommand = GetPropertyBagCommand(user.UserLogin, userLogin, base.ObjectParameters);
                    Collection<PSObject> propertyBagResult = ExecuteShellCommandEx(newCommand);
                    statusPDto.SuccessFlag = true;
                    statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Completed;
                }
            }
            catch (Exception exception)
            {
                statusPDto.SuccessFlag = false;
                statusPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }
            finally
            {
                CloseSharePointSite();
            }

            return statusPDto;
        }

        /// <summary>
        /// Reads the roles the user holds on the opened site. GetUserRolesDetails lowercases and
        /// normalizes the login. A user with no result leaves the flag at its default and Roles
        /// null.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointRoleListPDto GetSharePointUserRoles(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserPDto user)
        {
            global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointRoleListPDto roleListPDto = new global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointRoleListPDto();

            try
            {
                OpenSharePointSite(user);

                Collection<PSObject> value = GetUserRolesDetails(user.UserLogin);

                if (value != null && value.Count > 0)
                {
                    roleListPDto.SuccessFlag = true;
                    roleListPDto.Roles = new System.Collections.Generic.List<BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointRolePDto>();

                    // Roles is a wrapper whose BaseObject, read by reflection under the constant's
                    // name, is the Collection<PSObject> of role objects. A null Roles value throws
                    // and fails the call.
                    object rolesValue = value[0].Members["Roles"].Value;
                    foreach (var role in ((Collection<PSObject>)rolesValue.GetType().GetProperty(global::BRARENEX.Common.Constants.HCAttributeMemberType.BaseObject.ToString(), new global::System.Type[0]).GetValue(rolesValue, null)))
                    {
                        roleListPDto.Roles.Add(
                            new BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointRolePDto
                            {
                                Name = role.Members["Name"].Value != null ? role.Members["Name"].Value.ToString() : string.Empty,
                                Description = role.Members["Description"].Value != null ? role.Members["Description"].Value.ToString() : string.Empty,
                                RoleType = role.Members["RoleType"].Value != null ? role.Members["RoleType"].Value.ToString() : string.Empty
                            }
                        );
                    }
                }
            }
            catch (Exception exception)
            {
                roleListPDto.SuccessFlag = false;
                roleListPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }
            finally
            {
                CloseSharePointSite();
            }

            return roleListPDto;
        }

        /// <summary>
        /// Lists every user of the opened site, mapped by GetSharePointUserValue. The list is
        /// ordered by UserLogin with the default string comparer only after all users are added.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserListPDto GetSharePointUsers(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointSitePDto site)
        {
            global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserListPDto userListPDto = new global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserListPDto();

            try
            {
                OpenSharePointSite(site);

                Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.UserGet);
                Collection<PSObject> value = ExecuteShellCommand(command);

                if (value != null && value.Count > 0)
                {
                    userListPDto.SuccessFlag = true;
                    userListPDto.SPUsers = new System.Collections.Generic.List<BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserPDto>();

                    foreach (var data in value)
                    {
                        userListPDto.SPUsers.Add(GetSharePointUserValue(data));
                    }
                    userListPDto.SPUsers = userListPDto.SPUsers.OrderBy(p => p.UserLogin).ToList();
                }
            }
            catch (Exception exception)
            {
                userListPDto.SuccessFlag = false;
                userListPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }
            finally
            {
                CloseSharePointSite();
            }

            return userListPDto;
        }

        /// <summary>
        /// Returns true only when the lookup finds at least one user. Query errors are logged and
        /// also yield false, so false means either not found or not checked.
        /// </summary>
        public virtual bool CheckSharePointUserExists(string userLogin, string url)
        {
            bool userFound = false;

            try
            {
                // The static HCSecurityHelper.EncodeClaim is used here, not this class's protected
                // EncodeClaim. The lookup then receives the login unchanged.
                userLogin = BRARENEX.Common.Helpers.HCSecurityHelper.EncodeClaim(userLogin);
                Collection<PSObject> value = this.GetSharePointUserDetails(userLogin, url);

                if (value.Count > 0)
                {
                    userFound = true;
                }
            }
            catch (Exception exception)
            {
                HCLogHelper.LogError(new HCLogModel { Source = "SharePointPowerShellBase.DoesUserExist", Exception = exception });
            }

            return userFound;
        }

        /// <summary>
        /// Creates a group owned by "netbios\owner", both parts lowercased. An extra
        /// permission-level text is attached from FriendlyName, compared in lower case: contribute
        /// or members gets Edit+, read gets Read, design gets Design, and any other name gets none.
        /// A null FriendlyName throws and fails the call.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointGroupPDto AddSharePointGroup(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointGroupPDto group)
        {
            global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointGroupPDto groupPDto = new global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointGroupPDto();

            try
            {
                OpenSharePointSite(group);

                Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.GroupAdd);
                command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Name, group.GroupName);
                command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Description, group.GroupDescription);
                command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Owner, base.HCServiceUser.NetBiosDomainName.ToLower() + "\\" + group.OwnerLogin.ToLower());
                if (group.FriendlyName.ToLower() == "contribute" || group.FriendlyName.ToLower() == "members")
                {
                    command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.PermissionLevel, "Additional members with permission Edit+");
                }
                if (group.FriendlyName.ToLower() == "read")
                {
                    command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.PermissionLevel, "Additional members with permission Read");                    
                }
                if (group.FriendlyName.ToLower() == "design")
                {
                    command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.PermissionLevel, "Additional members with permission Design");
                }
                Collection<PSObject> value = ExecuteShellCommand(command);

                if (value != null && value.Count > 0)
                {
                    groupPDto.SuccessFlag = true;
                    groupPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Completed;
                    // The DTO is replaced by the details lookup. That lookup sets SuccessFlag but
                    // not StatusValue, so the Completed value set just before is lost.
                    groupPDto = this.GetSharePointGroupDetails(group);
                    // GetSharePointGroupDetails closes the site in its own finally block, which is
                    // why AssignSharePointGroupRoles reopens it before adding roles. Keep the
                    // details call before the role assignment.
                    AssignSharePointGroupRoles(group);
                }
            }
            catch (Exception exception)
            {
                groupPDto.SuccessFlag = false;
                groupPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Failed;
                groupPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }
            finally
            {
                CloseSharePointSite();
            }

            return groupPDto;
        }

        /// <summary>
        /// Refuses to delete any default or permission group named by IsFriendlyNameGroup. It also
        /// refuses any group the service user belongs to, and deletes only when both checks pass.
        /// Each refusal returns Failed with a message, and the finally block closes the site.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.StatusPDto DeleteSharePointGroup(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointGroupPDto group)
        {
            global::BRARENEX.Common.Provisioning.Dtos.StatusPDto statusPDto = new global::BRARENEX.Common.Provisioning.Dtos.StatusPDto();

            try
            {
                OpenSharePointSite(group);

                var isFriendlyNameGroup = IsFriendlyNameGroup(group.FriendlyName.ToString());
                if (isFriendlyNameGroup)
                {
                    statusPDto.SuccessFlag = false;
                    statusPDto.ErrorCode = "";
                    statusPDto.ErrorMessage = "You can't delete Site Owners/Members/Read/Design groups";
                    statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Failed;
                    base.Logger.Info("You can't delete Site Owners/Members/Read/Design groups" + group.GroupName);
                    return statusPDto;
                }
                // The membership login is built from the lowercased NetBIOS domain and the service
                // user's login, for example "dom\admin". GetUserGroups compares it after decoding,
                // ignoring case.
                string userLogin = base.HCServiceUser.NetBiosDomainName.ToLower() + "\\" + base.HCServiceUser.UserLogin;
                Collection<PSObject> groupCollection = GetUserGroups(userLogin);

                // The query is deferred and evaluated only by Contains. A group whose Name value
                // is null would throw there. The Contains match on GroupName is case-sensitive.
                var groupTasks = from g in groupCollection
                                 select g.Properties["Name"].Value.ToString();

                if (!groupTasks.Contains(group.GroupName))
                {
                    Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.GroupDelete);
                    command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Identity, group.GroupName);
                    Collection<PSObject> value = ExecuteShellCommand(command);

                    if (value != null && value.Count > 0)
                    {
                        statusPDto.SuccessFlag = true;
                        statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Completed;
                        base.Logger.Info("Successfully deleted group :" + group.GroupName);
                    }
                    else
                    {
                        statusPDto.SuccessFlag = false;
                        statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Failed;
                    }
                }
                else
                {
                    statusPDto.SuccessFlag = false;
                    statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Failed;
                    statusPDto.ErrorMessage = "You are part of this group: " + group.GroupName + ".  So, you can't delete it.";
                }
            }
            catch (Exception exception)
            {
                statusPDto.SuccessFlag = false;
                statusPDto.ErrorMessage = this.HandlePowerShellException(exception);
                base.Logger.Error("DeleteSharePointGroup :: " + group.GroupName+" :: "+exception.Message.ToString());
            }
            finally
            {
                CloseSharePointSite();
            }

            return statusPDto;
        }

        /// <summary>
        /// Reads one group by name with the associated-group switch set. UserCount is the number of
        /// pieces of the Users text split on ';'. So "a;b" gives 2, "a;b;" gives 3, and an empty
        /// but non-null value gives 1.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointGroupPDto GetSharePointGroupDetails(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointGroupPDto group)
        {
            global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointGroupPDto groupPDto = new global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointGroupPDto();

            try
            {
                OpenSharePointSite(group);

                Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.GroupGet);
                command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Identity, group.GroupName);
                // Adding a parameter name with no value makes it a switch, so
                // AssociatedGroupOption is sent as present.
                command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.AssociatedGroupOption);
                Collection<PSObject> value = ExecuteShellCommand(command);

                if (value != null && value.Count > 0)
                {
                    groupPDto = new BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointGroupPDto
                    {
                        SuccessFlag = true,
                        GroupName = value[0].Members["Name"].Value != null ? value[0].Members["Name"].Value.ToString() : string.Empty,
                        GroupDescription = value[0].Members["Description"].Value != null ? value[0].Members["Description"].Value.ToString() : string.Empty,
                        OwnerLogin = value[0].Members["Owner"].Value != null ? value[0].Members["Owner"].Value.ToString() : string.Empty,
                        OwnerName = value[0].Members["OwnerName"].Value != null ? value[0].Members["OwnerName"].Value.ToString() : string.Empty,
                        OwnerEmail = value[0].Members["Email"].Value != null ? value[0].Members["Email"].Value.ToString() : string.Empty,
                        UserCount = value[0].Members["Users"].Value != null ? value[0].Members["Users"].Value.ToString().Split(';').Count() : 0
                    };
                }
            }
            catch (Exception exception)
            {
                groupPDto.SuccessFlag = false;
                groupPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }
            finally
            {
                CloseSharePointSite();
            }

            return groupPDto;
        }

        /// <summary>
        /// Lists every group of the opened site, because no group identity is added. The list is
        /// re-sorted by GroupName after each add, and the final order is the same as one sort at
        /// the end. UserCount follows the same split rule as the single-group read.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointGroupListPDto GetSharePointSiteGroups(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointSitePDto site)
        {
            global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointGroupListPDto groupListPDto = new global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointGroupListPDto();

            try
            {
                OpenSharePointSite(site);

                Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.GroupGet);
                command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.AssociatedGroupOption);

                Collection<PSObject> value = ExecuteShellCommand(command);

                if (value != null && value.Count > 0)
                {
                    groupListPDto.SuccessFlag = true;
                    groupListPDto.SPGroups = new System.Collections.Generic.List<BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointGroupPDto>();

                    foreach (var data in value)
                    {
                        var resGroup = new BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointGroupPDto
                        {
                            GroupName = data.Members["Name"].Value != null ? data.Members["Name"].Value.ToString() : string.Empty,
                            GroupDescription = data.Members["Description"].Value != null ? data.Members["Description"].Value.ToString() : string.Empty,
                            OwnerLogin = data.Members["Owner"].Value != null ? data.Members["Owner"].Value.ToString() : string.Empty,
                            OwnerName = data.Members["OwnerName"].Value != null ? data.Members["OwnerName"].Value.ToString() : string.Empty,
                            OwnerEmail = data.Members["Email"].Value != null ? data.Members["Email"].Value.ToString() : string.Empty,
                            UserCount = data.Members["Users"].Value != null ? data.Members["Users"].Value.ToString().Split(';').Count() : 0
                        };

                        groupListPDto.SPGroups.Add(resGroup);
                        groupListPDto.SPGroups = groupListPDto.SPGroups.OrderBy(p => p.GroupName).ToList();
                    }
                }
            }
            catch (Exception exception)
            {
                groupListPDto.SuccessFlag = false;
                groupListPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }
            finally
            {
                CloseSharePointSite();
            }

            return groupListPDto;
        }

        /// <summary>
        /// Resolves each login in the group's Users text to a user of the group's site. Logins that
        /// resolve to nothing are skipped. Split always returns at least one element, so
        /// SuccessFlag is true whenever the group is found, even if no user resolves.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserListPDto GetSharePointGroupUsers(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointGroupPDto group)
        {
            global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserListPDto userListPDto = new global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserListPDto();

            try
            {
                OpenSharePointSite(group);

                Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.GroupGet);
                command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Identity, group.GroupName);
                Collection<PSObject> value = ExecuteShellCommand(command);

                if (value != null && value.Count > 0)
                {
                    // Users is cast to PSObject before ToString. A null value therefore makes
                    // ToString throw and fails the call. A trailing ';' yields an empty segment
                    // that is looked up like any other login.
                    var users = ((PSObject)(value[0].Members["Users"].Value)).ToString().Split(';');

                    if (users != null && users.Length > 0)
                    {
                        userListPDto.SuccessFlag = true;
                        userListPDto.SPUsers = new System.Collections.Generic.List<BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserPDto>();

                        foreach (var userLogin in users)
                        {
                            Collection<PSObject> userValue = GetSharePointUserDetails(userLogin, group.Url);

                            if (userValue.Count > 0)
                            {
                                userListPDto.SPUsers.Add(GetSharePointUserValue(userValue[0]));
                            }
                        }
                        userListPDto.SPUsers = userListPDto.SPUsers.OrderBy(p => p.UserLogin).ToList();
                    }
                }
            }
            catch (Exception exception)
            {
                userListPDto.SuccessFlag = false;
                userListPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }
            finally
            {
                CloseSharePointSite();
            }

            return userListPDto;
        }

        /// <summary>
        /// Reads the roles attached to the named group. The Roles wrapper is unwrapped by
        /// reflection as in GetSharePointUserRoles, and a group with no result leaves Roles null.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointRoleListPDto GetSharePointGroupRoles(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointGroupPDto group)
        {
            global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointRoleListPDto roleListPDto = new global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointRoleListPDto();

            try
            {
                OpenSharePointSite(group);

                Collection<PSObject> value = GetGroupRolesDetails(group.GroupName);

                if (value != null && value.Count > 0)
                {
                    roleListPDto.SuccessFlag = true;
                    roleListPDto.Roles = new System.Collections.Generic.List<BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointRolePDto>();

                    object rolesValue = value[0].Members["Roles"].Value;
                    foreach (var role in ((Collection<PSObject>)rolesValue.GetType().GetProperty(global::BRARENEX.Common.Constants.HCAttributeMemberType.BaseObject.ToString(), new global::System.Type[0]).GetValue(rolesValue, null)))
                    {
                        roleListPDto.Roles.Add(
                            new BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointRolePDto
                            {
                                Name = role.Members["Name"].Value != null ? role.Members["Name"].Value.ToString() : string.Empty,
                                Description = role.Members["Description"].Value != null ? role.Members["Description"].Value.ToString() : string.Empty,
                                RoleType = role.Members["RoleType"].Value != null ? role.Members["RoleType"].Value.ToString() : string.Empty
                            }
                        );
                    }
                }
            }
            catch (Exception exception)
            {
                roleListPDto.SuccessFlag = false;
                roleListPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }
            finally
            {
                CloseSharePointSite();
            }

            return roleListPDto;
        }

        /// <summary>
        /// Adds each associated user to the group with login, display name and e-mail. The loop
        /// stops at the first empty result, but the status is Completed whenever the list was
        /// non-empty and nothing threw. A null or empty list is reported as Failed without running
        /// any command.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.StatusPDto AddSharePointGroupUsers(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointGroupPDto group)
        {
            global::BRARENEX.Common.Provisioning.Dtos.StatusPDto statusPDto = new global::BRARENEX.Common.Provisioning.Dtos.StatusPDto();

            try
            {
                OpenSharePointSite(group);

				if (group.AssociatedUsers != null && group.AssociatedUsers.Count > 0)
				{

					foreach (var user in group.AssociatedUsers)
					{
						Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.UserRoleAdd);
						command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Security, group.GroupName);
						command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Users, this.GetUserDictionaryWithEmails(user));

						Collection<PSObject> value = ExecuteShellCommand(command);

						if (!(value != null && value.Count > 0))
						{
							break;
						}
					}
					statusPDto.SuccessFlag = true;
					statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Completed;
				}
				else {
					statusPDto.SuccessFlag = false;
					statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Failed;
				}
            }
            catch (Exception exception)
            {
                statusPDto.SuccessFlag = false;
                statusPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }
            finally
            {
                CloseSharePointSite();
            }

            return statusPDto;
        }

        /// <summary>
        /// Removes each associated user from the group, naming the user by login only. The same
        /// rules as the add path apply: a stop at the first empty result, Completed for any
        /// non-empty list, and Failed for a null or empty list.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.StatusPDto RemoveSharePointGroupUsers(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointGroupPDto group)
        {
            global::BRARENEX.Common.Provisioning.Dtos.StatusPDto statusPDto = new global::BRARENEX.Common.Provisioning.Dtos.StatusPDto();

            try
            {
                OpenSharePointSite(group);
				if (group.AssociatedUsers != null && group.AssociatedUsers.Count > 0 )
					{
						foreach (var user in group.AssociatedUsers)
						{
							Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.UserRoleDelete);
							command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Security, group.GroupName);
							command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Users, this.GetUserDictionary(user));
							Collection<PSObject> value = ExecuteShellCommand(command);
							if (!(value != null && value.Count > 0))
							{
								break;
							}
						}
						statusPDto.SuccessFlag = true;
						statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Completed;								
					}
					else {
						statusPDto.SuccessFlag = false;
						statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Failed;
					}
				
            }
            catch (Exception exception)
            {
                statusPDto.SuccessFlag = false;
                statusPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }
            finally
            {
                CloseSharePointSite();
            }

            return statusPDto;
        }

        /// <summary>
        /// Removes every role in ExistingRoles, then adds every role in NewRoles. A role in both
        /// lists is therefore dropped and granted again. Each phase stops at its own first empty
        /// result. A null or empty list skips its phase. The status is Completed unless an
        /// exception occurs.
        /// </summary>
        public virtual global::BRARENEX.Common.Provisioning.Dtos.StatusPDto UpdateSharePointGroupRoles(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointGroupPDto group)
        {
            global::BRARENEX.Common.Provisioning.Dtos.StatusPDto statusPDto = new global::BRARENEX.Common.Provisioning.Dtos.StatusPDto();

            try
            {
                OpenSharePointSite(group);

                Collection<PSObject> value = null;

                if (group.ExistingRoles != null && group.ExistingRoles.Any())
                {
                    foreach (var role in group.ExistingRoles)
                    {
                        Command deleteCommand = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.RoleUpdate);
                        deleteCommand.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Security, group.GroupName);
                        deleteCommand.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.DeleteRole, role.Name);
                        value = ExecuteShellCommand(deleteCommand);

                        if (!(value != null && value.Count > 0))
                        {
                            break;
                        }
                    }
                }

                value = null;

                if (group.NewRoles != null && group.NewRoles.Any())
                {
                    foreach (var role in group.NewRoles)
                    {
                        Command addCommand = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.RoleUpdate);
                        addCommand.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Security, group.GroupName);
                        addCommand.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.AddRole, role.Name);
                        value = ExecuteShellCommand(addCommand);

                        if (!(value != null && value.Count > 0))
                        {
                            break;
                        }
                    }
                }

                statusPDto.SuccessFlag = true;
                statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Completed;
            }
            catch (Exception exception)
            {
                statusPDto.SuccessFlag = false;
                statusPDto.ErrorMessage = this.HandlePowerShellException(exception);
            }
            finally
            {
                CloseSharePointSite();
            }

            return statusPDto;
        }

        /// <summary>
        /// Treats a login as already encoded when it contains the HCSecurity.Colon character
        /// anywhere. Null or empty logins count as not encoded.
        /// </summary>
        protected virtual bool IsClaimEncoded(string userLogin)
        {
            bool isClaimEncoded = false;
            char colon = System.Convert.ToChar(global::BRARENEX.Common.Constants.HCSecurity.Colon);

            if (!string.IsNullOrEmpty(userLogin))
            {
                var index = userLogin.IndexOf(colon);

                if (index != global::BRARENEX.Common.Constants.HCDefaultValue.NegativeOne)
                {
                    isClaimEncoded = true;
                }
            }

            return isClaimEncoded;
        }

        /// <summary>
        /// Leaves null or empty input unchanged and only lowercases an already encoded login.
        /// Otherwise it picks a claim type and formats it with the lowercased login and the
        /// certificate thumbprint.
        /// </summary>
        protected virtual string EncodeClaim(string userLogin)
        {
            var normalizedLogin = userLogin;

            if (!string.IsNullOrEmpty(userLogin))
            {
                if (!IsClaimEncoded(userLogin))
                {
                    X509Certificate2 certificate = this.GetX509Certificate(global::BRARENEX.Common.Constants.HCProvisioning.CertificateAssert);
                    string claimType;

                    // Only the service login is lowercased in this comparison. The argument must
                    // already be lower case to be recognized as the service user; otherwise it
                    // falls through to the e-mail or Windows test.
                    if (base.HCServiceUser.UserLogin.ToLower() == userLogin)
                    {
                        claimType = global::BRARENEX.Common.Constants.HCSecurity.User;
                    }
                    else
                    {
                        // A login matching the e-mail pattern gets the Email claim type, and
                        // anything else gets Windows.
                        claimType = Regex.Match(userLogin, global::BRARENEX.Common.Constants.HCDefaultValue.EmailRegualarExpression).Success ? global::BRARENEX.Common.Constants.HCSecurity.Email : global::BRARENEX.Common.Constants.HCSecurity.Windows;
                    }
                    normalizedLogin = global::BRARENEX.Common.Constants.HCSecurity.EncodedClaimFormatEx.InvariantFormat(claimType, userLogin.ToLower(), certificate.Thumbprint);
                }
                else
                {
                    normalizedLogin = userLogin.ToLower();
                }
            }

            return normalizedLogin;
        }

        /// <summary>
        /// Strips an encoded claim down to the text after its last Colon character. For example, a
        /// login with two colons keeps only what follows the second one. A login without a colon,
        /// an empty login or null is returned unchanged.
        /// </summary>
        protected virtual string DecodeClaim(string userLogin)
        {
            var normalizedLogin = userLogin;
            char colon = System.Convert.ToChar(global::BRARENEX.Common.Constants.HCSecurity.Colon);

            if (!string.IsNullOrEmpty(userLogin))
            {
                var index = userLogin.IndexOf(colon);

                if (index != global::BRARENEX.Common.Constants.HCDefaultValue.NegativeOne)
                {
                    normalizedLogin = userLogin.Substring(userLogin.LastIndexOf(colon) + 1);
                }
            }

            return normalizedLogin;
        }

        /// <summary>
        /// Both paths register the CertificateAssert certificate and then initialize the target
        /// system. An account login passes the Extended value with true. Any other login passes the
        /// farm administrator name. The result is true only when both steps succeed.
        /// </summary>
        protected bool InitializeRemotePowerShell()
        {
            bool initialized = false;
            var account = base.IsAccountLogin(base.HCServiceUser.Extended);

            if (!account)
            {
                if (base.RegisterCertificate(global::BRARENEX.Common.Constants.HCProvisioning.CertificateAssert))
                {
                    if (base.InitializeTargetSystem(base.HCOrganization.FarmAdministrator))
                    {
                        initialized = true;
                    }
                }
            }
            else if (account)
            {
                if (base.RegisterCertificate(global::BRARENEX.Common.Constants.HCProvisioning.CertificateAssert))
                {

                    if (base.InitializeTargetSystem(base.HCServiceUser.Extended, true))
                    {
                        initialized = true;
                    }
                }
            }

            return initialized;
        }

        /// <summary>
        /// Every command built here starts with Identity set to the encoded claim of
        /// "MachineDomain\UserLogin", for example the encoding of "DOM\admin". The parameters that
        /// callers add come after it.
        /// </summary>
        protected virtual Command GetCommand(string szCommandName)
        {
            Command command = new Command(szCommandName);
            string UserLogin = base.HCServiceUser.MachineDomainName + @"\" + base.HCServiceUser.UserLogin;
            command.Parameters.Add("Identity", HCSecurityHelper.EncodeClaim(UserLogin));
            return command;
        }

        /// <summary>
        /// Builds the same command as GetCommand(string), with the service user's encoded claim as
        /// Identity.
        /// </summary>
        protected virtual Command GetCommandEx(string szCommandName)
        {
            Command command = new Command(szCommandName);
            string UserLogin = base.HCServiceUser.MachineDomainName + @"\" + base.HCServiceUser.UserLogin;
            command.Parameters.Add("Identity", HCSecurityHelper.EncodeClaim(UserLogin));

            return command;
        }

        /// <summary>
        /// The Identity value is the caller's text passed through HCSecurityHelper.EncodeClaim
        /// instead of the service user's login.
        /// </summary>
        protected virtual Command GetCommand(string szCommandName, string szIdentity)
        {
            Command command = new Command(szCommandName);
            command.Parameters.Add("Identity", HCSecurityHelper.EncodeClaim(szIdentity));

            return command;
        }

        /// <summary>
        /// The user's entry on the opened site, which carries the user's Roles.
        /// </summary>
        protected virtual Collection<PSObject> GetUserRolesDetails(string userLogin)
        {
            // The login is lowercased and normalized here, so callers may pass it in any case.
            Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.UserGet);
            command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.LoginName, base.NormalizeClaim(userLogin.ToLower()));
            return ExecuteShellCommand(command);
        }

        /// <summary>
        /// The names of the roles the user holds on the opened site, in the site's order.
        /// </summary>
        protected virtual string[] GetUserRoles(string userLogin)
        {
            Collection<PSObject> value = GetUserRolesDetails(userLogin);
            // A user with no result yields an empty array. UpdateSharePointUser compares this
            // array in order with NewRoles.
            return value != null && value.Count > 0 ? RoleNames(value[0]) : new string[0];
        }

        /// <summary>
        /// The group's entry on the opened site, which carries the group's Roles.
        /// </summary>
        protected virtual Collection<PSObject> GetGroupRolesDetails(string groupName)
        {
            Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.GroupGet);
            command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Identity, groupName);
            return ExecuteShellCommand(command);
        }

        private static string[] RoleNames(PSObject holder)
        {
            object roles = holder.Members["Roles"].Value;
            // The Roles value is cast to PSObject and its BaseObject taken directly, giving the
            // role collection without reflection. A role whose Name is null makes ToString throw.
            return ((Collection<PSObject>)((PSObject)roles).BaseObject).Select(r => r.Members["Name"].Value.ToString()).ToArray();
        }

        /// <summary>
        /// Gives the user each role of NewRoles on the opened site; the first refusal ends it as Failed.
        /// </summary>
        protected virtual global::BRARENEX.Common.Provisioning.Dtos.StatusPDto AssignSharePointUserRoles(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserPDto user)
        {
            return SetSharePointUserRoles(user, user.NewRoles, global::BRARENEX.Common.Constants.HCPowerShell.AddRole);
        }

        /// <summary>
        /// Takes each role of RolesToDelete from the user on the opened site.
        /// </summary>
        protected virtual global::BRARENEX.Common.Provisioning.Dtos.StatusPDto DeleteSharePointUserRoles(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserPDto user)
        {
            return SetSharePointUserRoles(user, user.RolesToDelete, global::BRARENEX.Common.Constants.HCPowerShell.DeleteRole);
        }

        /// <summary>
        /// Sends one UserSet per role, passing the constant in change as the parameter name and the
        /// role as its value. For example, ["Read","Edit"] with AddRole sends two commands. The
        /// status starts as Completed, so a null or empty role list returns success without running
        /// anything. The first empty result marks Failed and stops.
        /// </summary>
        private global::BRARENEX.Common.Provisioning.Dtos.StatusPDto SetSharePointUserRoles(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserPDto user, string[] roles, string change)
        {
            global::BRARENEX.Common.Provisioning.Dtos.StatusPDto statusPDto = new global::BRARENEX.Common.Provisioning.Dtos.StatusPDto { SuccessFlag = true, StatusValue = BRARENEX.Common.Constants.HCStatus.Completed };

            foreach (var role in roles ?? new string[0])
            {
                Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.UserSet);
                command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.LoginName, base.NormalizeClaim(user.UserLogin.ToLower()));
                command.Parameters.Add(change, role);
                Collection<PSObject> value = ExecuteShellCommand(command);

                if (!(value != null && value.Count > 0))
                {
                    statusPDto.SuccessFlag = false;
                    statusPDto.StatusValue = BRARENEX.Common.Constants.HCStatus.Failed;
                    break;
                }
            }

            return statusPDto;
        }

        /// <summary>
        /// Gives the group each role of NewRoles on its site.
        /// </summary>
        protected virtual void AssignSharePointGroupRoles(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointGroupPDto group)
        {
            // The site is reopened here because AddSharePointGroup's details lookup has already
            // closed it. Each role is added with RoleUpdate, and the results are not checked. A
            // null NewRoles list adds nothing.
            OpenSharePointSite(group);
            foreach (var role in group.NewRoles ?? new System.Collections.Generic.List<BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointRolePDto>())
            {
                Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.RoleUpdate);
                command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Security, group.GroupName);
                command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.AddRole, role.Name);
                ExecuteShellCommand(command);
            }
        }

        /// <summary>
        /// The command that writes the user's properties (the property bag in parameters) on the opened site.
        /// </summary>
        protected virtual Collection<Command> GetPropertyBagCommand(string userLogin, string normalizedLogin, System.Collections.Generic.IDictionary<string, object> parameters)
        {
            Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.UserSet);
            command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.LoginName, normalizedLogin);

            // Each dictionary entry becomes its own parameter, keyed by the entry name, after
            // LoginName.
            foreach (var parameter in parameters)
            {
                command.Parameters.Add(parameter.Key, parameter.Value);
            }

            return new Collection<Command> { command };
        }

        /// <summary>
        /// The user of that login on the site at url (none: an empty collection).
        /// </summary>
        protected virtual Collection<PSObject> GetSharePointUserDetails(string userLogin, string url)
        {
            // The login is passed exactly as given, with no lowercasing or normalizing.
            // CheckSharePointUserExists encodes it first, while GetSharePointGroupUsers passes raw
            // segments of the group's Users text.
            Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.UserGet);
            command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.LoginName, userLogin);
            command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Url, url);
            return ExecuteShellCommand(command) ?? new Collection<PSObject>();
        }

        protected virtual global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserPDto GetSharePointUserValue(PSObject user)
        {
            // UserLogin is read from the LoginName member and UserName from the UserLogin member.
            // Null values become empty strings, and SuccessFlag is always true.
            return new BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserPDto
            {
                UserLogin = user.Members["LoginName"].Value != null ? user.Members["LoginName"].Value.ToString() : string.Empty,
                UserName = user.Members["UserLogin"].Value != null ? user.Members["UserLogin"].Value.ToString() : string.Empty,
                DisplayName = user.Members["DisplayName"].Value != null ? user.Members["DisplayName"].Value.ToString() : string.Empty,
                Email = user.Members["Email"].Value != null ? user.Members["Email"].Value.ToString() : string.Empty,
                SuccessFlag = true
            };
        }

        /// <summary>
        /// The user as the group commands name it: its login only.
        /// </summary>
        protected virtual System.Collections.Hashtable GetUserDictionary(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserPDto user)
        {
            // The Hashtable holds one entry, keyed by the LoginName constant, whose value is the
            // lowercased and normalized login.
            return new System.Collections.Hashtable { { global::BRARENEX.Common.Constants.HCPowerShell.LoginName, base.NormalizeClaim(user.UserLogin.ToLower()) } };
        }

        /// <summary>
        /// The user with its login, name and e-mail, as a group command adds it to the site.
        /// </summary>
        protected virtual System.Collections.Hashtable GetUserDictionaryWithEmails(global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserPDto user)
        {
            System.Collections.Hashtable dictionary = GetUserDictionary(user);
            // The indexer sets these keys, overwriting any existing value instead of throwing on a
            // duplicate.
            dictionary["DisplayName"] = user.DisplayName;
            dictionary["Email"] = user.Email;
            return dictionary;
        }

        /// <summary>
        /// The groups every site is made with (owners, members, visitors) and the permission groups, by friendly name.
        /// </summary>
        protected virtual bool IsFriendlyNameGroup(string friendlyName)
        {
            // The match ignores case through ToLower, so "Members" counts while "Members Extra"
            // does not. A null name throws.
            return new[] { "owners", "members", "visitors", "contribute", "read", "design" }.Contains(friendlyName.ToLower());
        }

        /// <summary>
        /// The groups of the opened site that count the login among their users.
        /// </summary>
        protected virtual Collection<PSObject> GetUserGroups(string userLogin)
        {
            // Fetches every group of the opened site and keeps those whose ';'-separated Users
            // list holds the login. Both sides are decoded first and compared ignoring case.
            // Groups with a null Users value are skipped, and a null command result becomes an
            // empty collection.
            Collection<PSObject> groups = ExecuteShellCommand(GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.GroupGet)) ?? new Collection<PSObject>();
            return new Collection<PSObject>(groups.Where(g => g.Members["Users"].Value != null &&
                g.Members["Users"].Value.ToString().Split(';').Any(u => DecodeClaim(u).Equals(DecodeClaim(userLogin), StringComparison.OrdinalIgnoreCase))).ToList());
        }

        /// <summary>
        /// Creates the quota template of that name with the levels in megabytes.
        /// </summary>
        protected virtual global::BRARENEX.Common.Provisioning.Dtos.StatusPDto CreateSharePointSiteQuotaTemplate(string name, long storageMaximumLevel, long storageWarningLevel)
        {
            // The levels are sent exactly as received, since the caller has already converted
            // them. Completed needs a non-empty result.
            global::BRARENEX.Common.Provisioning.Dtos.StatusPDto statusPDto = new global::BRARENEX.Common.Provisioning.Dtos.StatusPDto();
            Command command = GetCommand(global::BRARENEX.Common.Constants.HCPowerShell.QuotaTemplateCreate);
            command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.Name, name);
            command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.StorageMaximumLevel, storageMaximumLevel);
            command.Parameters.Add(global::BRARENEX.Common.Constants.HCPowerShell.StorageWarningLevel, storageWarningLevel);
            Collection<PSObject> value = ExecuteShellCommand(command);
            statusPDto.SuccessFlag = value != null && value.Count > 0;
            statusPDto.StatusValue = statusPDto.SuccessFlag ? BRARENEX.Common.Constants.HCStatus.Completed : BRARENEX.Common.Constants.HCStatus.Failed;
            return statusPDto;
        }

        /// <summary>
        /// Runs the site query and reads the site's Owner from its first result.
        /// </summary>
        protected virtual global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserPDto GetSharePointSiteOwnerValue(Command command)
        {
            global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserPDto userPDto = new global::BRARENEX.Common.Provisioning.Dtos.SharePoint.SharePointUserPDto();
            // Only UserLogin is filled, from the Owner member's text. No result, or a null Owner,
            // returns the DTO with its default flag.
            Collection<PSObject> value = ExecuteShellCommand(command);

            if (value != null && value.Count > 0 && value[0].Members["Owner"].Value != null)
            {
                userPDto.UserLogin = value[0].Members["Owner"].Value.ToString();
                userPDto.SuccessFlag = true;
            }

            return userPDto;
        }
    }
}
