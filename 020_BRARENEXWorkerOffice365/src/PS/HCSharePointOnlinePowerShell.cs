/*
 * Runs SharePoint Online and Exchange Online cmdlets through one remote PowerShell instance and
 * turns their output objects into provisioning DTOs. The constructor only stores credentials, and
 * InitializeSharePointOnlinePowerShell must run first because it creates the runspace that every
 * RunCommand overload and RunChecked use. Each public operation builds script text, wraps every
 * caller value with QuotePSArgument, runs it, and reads the returned PSObjects' properties by
 * name. RunCommand returns null only when it caught an exception. RunChecked also copies
 * error-stream records into a StatusPDto. Every run starts by clearing the shared instance's
 * command list, so calls have to follow one another.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Management.Automation;
using BRARENEX.Worker.ExchangeServer.PS;
using System.Management.Automation.Language;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Threading.Tasks;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Constants;
using System.IO;
using BRARENEX.Common.Provisioning.Dtos.Office365;
using BRARENEX.Common.Provisioning.Dtos;

namespace BRARENEX.Worker.Office365.PS
{
    /// <summary>
    /// One PowerShell instance serves the whole lifetime of this object. Calls that overlap would
    /// clear or replace each other's pending commands, because every run begins by resetting the
    /// shared command list.
    /// </summary>
    public class HCSharePointOnlinePowerShell : HCPowerShellEngine
    {
        string _ErrorMsg;
        public string ErrorMessage { get { return _ErrorMsg; } }
        /// <summary>
        /// The credential and host values are read when InitializeSharePointOnlinePowerShell runs.
        /// Changing them afterwards does not affect a runspace that is already open.
        /// </summary>
        string _UserName;
        public string UserName { get { return _UserName; } set { _UserName = value; } }
        string _Password;
        public string Password { get { return _Password; } set { _Password = value; } }
        string _HostName;
        public string HostName { get { return _HostName; } set { _HostName = value; } }
        /// <summary>
        /// Stays null until InitializeSharePointOnlinePowerShell runs. Before that, each RunCommand
        /// overload fails inside its try block, logs the error and returns null, while RunChecked
        /// throws at its first line.
        /// </summary>
        PowerShell hcSharePointOnlinePowerShell = null;
        PSObject dirSyncObject = null;

        public HCSharePointOnlinePowerShell(string userName, string password,string hostName)
        {
            UserName = userName;
            Password = password;
            HostName = hostName;
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string. Embedded single quotes are doubled and
        /// the result is wrapped in single quotes, so PowerShell treats it as a literal with no
        /// variable expansion. For example, O'Neil becomes 'O''Neil' and 1024 becomes '1024'. The
        /// cmdlet's parameter binder then converts the string to the parameter's own type.
        /// </summary>
        private static string QuotePSArgument(object value)
        {
            return "'" + CodeGeneration.EscapeSingleQuotedStringContent(Convert.ToString(value)) + "'";
        }

        /// <summary>
        /// Opens the remote runspace and then sets up credentials and sessions inside it.
        /// Runspace.Open throws if the connection cannot be made. The returned true does not
        /// reflect whether the later setup commands succeeded.
        /// </summary>
        public bool InitializeSharePointOnlinePowerShell()
        {
            //create a runspace and invoke the PS script
            System.Collections.IDictionary dictEnvVariables = Environment.GetEnvironmentVariables();
            foreach (System.Collections.DictionaryEntry de in dictEnvVariables)
            {
                LogHandler.LogError(de.Key + " -> " + de.Value);
            }

            // The SecureString is filled one character at a time from the stored password. A null
            // password throws here, before any connection is attempted.
            SecureString remotePassword = new SecureString();
            char pChar;
            for (int cCtr = 0; cCtr < _Password.Length; cCtr++)
            {
                pChar = _Password[cCtr];
                remotePassword.AppendChar(pChar);
            }

            //Create Remote Runspace to Exchange Server PS
            var credentials = new PSCredential(_UserName, remotePassword);
            // The connection URI and the shell URI together select the Exchange Online remote
            // PowerShell endpoint. The PSCredential built above authenticates the WSMan
            // connection.
            var exchURI = new Uri("https://ps.outlook.com/powershell");
            var shellUri = "http://schemas.microsoft.com/powershell/Microsoft.Exchange";
            WSManConnectionInfo connectionInfo = new WSManConnectionInfo(exchURI, shellUri, credentials);

            // The runspace is attached to the PowerShell instance before Open, so every later
            // command in this class runs remotely in it.
            var runspace = RunspaceFactory.CreateRunspace(connectionInfo);
            this.hcSharePointOnlinePowerShell = PowerShell.Create();
            this.hcSharePointOnlinePowerShell.Runspace = runspace;
            this.hcSharePointOnlinePowerShell.Runspace.Open();

            // These commands run as script inside the remote runspace. The C# PSCredential above
            // cannot be seen there, so $password and $cred have to be rebuilt as script variables.
            // They persist in the runspace for the commands that follow.
            ExcecutePSCommand("$password = convertto-securestring -AsPlainText -Force -String " + _Password);
            ExcecutePSCommand("$cred = new-object -typename System.Management.Automation.PSCredential -argumentlist " + _UserName + ",$password");
            ExcecutePSCommand("$session = new-pssession -configurationname Microsoft.Exchange -connectionuri https://ps.outlook.com/powershell/ -credential $cred -authentication Basic -allowredirection");
            ExcecutePSCommand("Import-PSSession $session");

            // This block overwrites $cred and $session. Connect-MsolService below reads the $cred
            // defined here.
            ExcecutePSCommand("$secpasswd = ConvertTo-SecureString \"" + _Password + "\" -AsPlainText -Force");
            ExcecutePSCommand("$cred = New-Object System.Management.Automation.PSCredential (\"" + _UserName + "\", $secpasswd)");
            ExcecutePSCommand("$session = new-pssession -configurationname Microsoft.Exchange -connectionuri https://ps.outlook.com/powershell/ -credential $cred -authentication Basic -allowredirection");
            ExcecutePSCommand("Import-PSSession $session");

            // The outcome of this sign-in is not checked. A failure only shows up later as null or
            // errored results from cmdlet calls.
            ExcecutePSCommand("Connect-MsolService -Credential $cred");

            return true;
        }

        /// <summary>
        /// Lists the web templates for one locale. An empty or null result gives an empty list.
        /// Each returned object becomes one template DTO, read by property name.
        /// </summary>
        public virtual SharePointOnlineWebTemplateListPDto GetSharePointWebTemplates(string lcid)
        {
            SharePointOnlineWebTemplateListPDto siteTemplates = new SharePointOnlineWebTemplateListPDto();
            string szPSCmd = "Get-SPOWebTemplate -Compatibilitylevel all -Limit ALL -LocaleId " + QuotePSArgument(lcid);
            ICollection<PSObject> results = RunCommand(szPSCmd);
            // Blocks the calling thread for 1.5 seconds after EndInvoke has already returned the
            // complete output.
            Task.Delay(1500).Wait();
            if (results == null || results.Count == 0)
                return siteTemplates;

            foreach (PSObject obj in results)
            {
                SharePointOnlineWebTemplatePDto template = new SharePointOnlineWebTemplatePDto();
                template.Name = obj.Members["Title"].Value != null ? obj.Members["Title"].Value.ToString() : string.Empty;
                template.TemplateId = obj.Members["Name"].Value != null ? obj.Members["Name"].Value.ToString() : string.Empty;
                template.Lcid = obj.Members["LocaleId"].Value != null ? obj.Members["LocaleId"].Value.ToString() : string.Empty;
                template.IsHidden = obj.Members["IsCustomTemplate"].Value != null ? bool.Parse(obj.Members["IsCustomTemplate"].Value.ToString()) : false;
                // int.Parse turns a value such as 15 into 15. Text that is not numeric throws a
                // FormatException, which nothing in this method catches.
                template.CompatibilityLevel = obj.Members["Compatibilitylevel"].Value != null ? int.Parse(obj.Members["Compatibilitylevel"].Value.ToString()) : 0;
                siteTemplates.SharePointWebTemplates.Add(template);
            }

            return siteTemplates;
        }

        /// <summary>
        /// Reads the tenant settings. The loop overwrites the same DTO for each returned object, so
        /// if several objects came back, the last one's values remain.
        /// </summary>
        public virtual SharePointOnlineTenantDetailsPDto GetSharePointTenantDetails()
        {
            SharePointOnlineTenantDetailsPDto StDetails = new SharePointOnlineTenantDetailsPDto();
            ICollection<PSObject> results = RunCommand("Get-SPOTenant");
            Task.Delay(1500).Wait();
            if (results == null || results.Count == 0)
                return StDetails;

            foreach (PSObject obj in results)
            {
                // A null property becomes 0. Values that are non-numeric or outside the Int32
                // range throw from int.Parse.
                StDetails.IdleSessionSignOut = obj.Members["IdleSessionSignOut"].Value != null ? int.Parse(obj.Members["IdleSessionSignOut"].Value.ToString()) : 0;
                StDetails.OrphanedPersonalSitesRetentionPeriod = obj.Members["OrphanedPersonalSitesRetentionPeriod"].Value != null ? int.Parse(obj.Members["OrphanedPersonalSitesRetentionPeriod"].Value.ToString()) : 0;
                StDetails.StorageQuota = obj.Members["StorageQuota"].Value != null ? int.Parse(obj.Members["StorageQuota"].Value.ToString()) : 0;
                StDetails.SiteCreationEmailAlternateAddresses = obj.Members["SiteCreationEmailAlternateAddresses"].Value != null ? obj.Members["SiteCreationEmailAlternateAddresses"].Value.ToString() : string.Empty;
                StDetails.SiteCreationWarningNotificationDays = obj.Members["SiteCreationWarningNotificationDays"].Value != null ? int.Parse(obj.Members["SiteCreationWarningNotificationDays"].Value.ToString()) : 0;
                StDetails.SiteCreationWarningNotificationMaximumTenantStorageMB = obj.Members["SiteCreationWarningNotificationMaximumTenantStorageMB"].Value != null ? int.Parse(obj.Members["SiteCreationWarningNotificationMaximumTenantStorageMB"].Value.ToString()) : 0;
                StDetails.SiteCreationDeniedNotificationMaximumTenantStorageMB = obj.Members["SiteCreationDeniedNotificationMaximumTenantStorageMB"].Value != null ? int.Parse(obj.Members["SiteCreationDeniedNotificationMaximumTenantStorageMB"].Value.ToString()) : 0;
                StDetails.SiteCreationCriticalNotificationMaximumTenantStorageMB = obj.Members["SiteCreationCriticalNotificationMaximumTenantStorageMB"].Value != null ? int.Parse(obj.Members["SiteCreationCriticalNotificationMaximumTenantStorageMB"].Value.ToString()) : 0;
            }

            return StDetails;
        }

        /// <summary>
        /// SiteType is compared in lower case, and a null SiteType throws at ToLower. "teamsite"
        /// also sends Template and LocaleId, while "group" sends only the common parameters. Any
        /// other type leaves the command as an empty string, which is still passed to RunCommand.
        /// </summary>
        public virtual StatusPDto CreateSharePointSite(SharePointOnlineSitePDto site)
        {
            StatusPDto result = new StatusPDto();
            result.Successful = false;
            var szPSCmdSite = "" as string;
            switch (site.SiteType.ToLower())
            {
                case "teamsite":
                    szPSCmdSite = "New-SPOSite -Url " + QuotePSArgument(site.Url) + " -Owner " + QuotePSArgument(site.Owner) +
                        " -StorageQuota " + QuotePSArgument(site.StorageQuotaMB) + " -ResourceQuota " + QuotePSArgument(site.ResourceQuotaMB) +
                        " -Title " + QuotePSArgument(site.Title) + " -Template " + QuotePSArgument(site.Template) + " " +
                        "-LocaleId " + QuotePSArgument(site.LocaleId);
                    break;
                case "group":
                    szPSCmdSite = "New-SPOSite -Url " + QuotePSArgument(site.Url) + " -Owner " + QuotePSArgument(site.Owner) +
                        " -StorageQuota " + QuotePSArgument(site.StorageQuotaMB) + " -ResourceQuota " + QuotePSArgument(site.ResourceQuotaMB) +
                        " -Title " + QuotePSArgument(site.Title);
                    break;
                default:
                    break;
            }

            // Successful only means that RunCommand caught no exception. Errors the cmdlet writes
            // to the error stream without throwing still leave a non-null collection.
            ICollection<PSObject> results = RunCommand(szPSCmdSite);
            Task.Delay(1000).Wait();
            if (results == null)
            {
                result.ErrorCode = "1001";
                result.ErrorMessage = "Cannot create site";
                return result;
            }

            result.Successful = true;
            return result;
        }

        /// <summary>
        /// Both site types build the same Set-SPOSite command, with the URL used as Identity.
        /// Template and locale are never sent on update.
        /// </summary>
        public virtual StatusPDto UpdateSharePointSite(SharePointOnlineSitePDto site)
        {
            StatusPDto result = new StatusPDto();
            result.Successful = false;
            var szPSCmdSite = "" as string;
            switch (site.SiteType.ToLower())
            {
                case "teamsite":
                    szPSCmdSite = "Set-SPOSite -Identity " + QuotePSArgument(site.Url) + " -Owner " + QuotePSArgument(site.Owner) +
                        " -StorageQuota " + QuotePSArgument(site.StorageQuotaMB) + " -ResourceQuota " + QuotePSArgument(site.ResourceQuotaMB) +
                        " -Title " + QuotePSArgument(site.Title);

                    break;
                case "group":
                    szPSCmdSite = "Set-SPOSite -Identity " + QuotePSArgument(site.Url) + " -Owner " + QuotePSArgument(site.Owner) +
                        " -StorageQuota " + QuotePSArgument(site.StorageQuotaMB) + " -ResourceQuota " + QuotePSArgument(site.ResourceQuotaMB) +
                        " -Title " + QuotePSArgument(site.Title);
                    break;
                default:
                    break;
            }

            ICollection<PSObject> results = RunCommand(szPSCmdSite);
            Task.Delay(1000).Wait();
            if (results == null)
            {
                result.ErrorCode = "1001";
                result.ErrorMessage = "Cannot create site";
                return result;
            }

            result.Successful = true;
            return result;
        }

        /// <summary>
        /// The result is marked successful once the command has been issued, whatever RunCommand
        /// returned.
        /// </summary>
        public virtual StatusPDto DeleteSharePointSite(SharePointOnlineSitePDto site)
        {
            StatusPDto result = new StatusPDto();
            result.Successful = false;
            switch (site.SiteType.ToLower())
            {
                case "teamsite":
                    // The URL is passed positionally, where remove-sposite binds it as the site
                    // identity.
                    RunCommand("remove-sposite " + QuotePSArgument(site.Url));
                    break;
                case "group":
                    RunCommand("$CSOMWebClient = Get-SPOCSOMWebClient -SiteUrl " + QuotePSArgument(site.Url));
                    break;
                default:
                    break;
            }
            Task.Delay(1500).Wait();
            result.Successful = true;
            return result;
        }

        /// <summary>
        /// details is passed as the StatusPDto that RunChecked fills, so a failed lookup comes back
        /// with its errors and empty fields. Only the first returned object is read.
        /// </summary>
        public virtual SharePointOnlineSiteDetails GetSharePointSiteDetails(SharePointOnlineSitePDto site)
        {
            SharePointOnlineSiteDetails details = new SharePointOnlineSiteDetails();
            ICollection<PSObject> results = RunChecked(details, "Get-SPOSite -Identity " + QuotePSArgument(site.Url) + " -Detailed");
            PSObject obj = results == null ? null : results.FirstOrDefault();
            if (obj == null)
                return details;
            details.Url = obj.Members["Url"].Value?.ToString();
            details.Title = obj.Members["Title"].Value?.ToString();
            details.Owner = obj.Members["Owner"].Value?.ToString();
            details.LocaleId = obj.Members["LocaleId"].Value?.ToString();
            details.TemplateId = obj.Members["Template"].Value?.ToString();
            details.Status = obj.Members["Status"].Value?.ToString();
            // Convert.ToInt32 maps a null value to 0 and a numeric string to its number. A long
            // larger than Int32.MaxValue throws an OverflowException.
            details.StorageQuota = Convert.ToInt32(obj.Members["StorageQuota"].Value);
            details.ResourceQuota = Convert.ToInt32(obj.Members["ResourceQuota"].Value);
            details.StorageUsageCurrent = Convert.ToInt32(obj.Members["StorageUsageCurrent"].Value);
            details.ResourceUsageCurrent = Convert.ToInt32(obj.Members["ResourceUsageCurrent"].Value);
            details.SubsiteCount = Convert.ToInt32(obj.Members["Webs"].Value);
            return details;
        }

        /// <summary>
        /// Lists all sites without detailed properties. A null or empty result gives an empty list.
        /// </summary>
        public virtual SharePointOnlineSiteListPDto GetSharePointSites()
        {
            SharePointOnlineSiteListPDto sitesList = new SharePointOnlineSiteListPDto();
            ICollection<PSObject> results = RunCommand("Get-SPOSite -DetailedMode:$false");
            Task.Delay(1500).Wait();
            if (results == null || results.Count == 0)
                return sitesList;

            foreach (PSObject obj in results)
            {
                int compLevel = 15;

                SharePointOnlineSiteDetails site = new SharePointOnlineSiteDetails();
                site.Title = obj.Members["Title"].Value != null ? obj.Members["Title"].Value.ToString() : string.Empty;
                site.SubsiteCount = obj.Members["Compatibilitylevel"].Value != null ? int.Parse(obj.Members["Compatibilitylevel"].Value.ToString()) : 0;
                site.Url = obj.Members["Url"].Value != null ? obj.Members["Url"].Value.ToString() : string.Empty;
                if (obj.Members["DistributionGroupQuota"].Value != null)
                    int.TryParse(obj.Members["DistributionGroupQuota"].Value.ToString(), out compLevel);
                site.StorageUsageCurrent = compLevel;
                // bool.Parse accepts True or False in any letter case. Any other text throws a
                // FormatException.
                site.IsHubSite = obj.Members["IsHubSite"].Value != null ? bool.Parse(obj.Members["IsHubSite"].Value.ToString()) : false;
                site.IsGroup = obj.Members["IsGroup"].Value != null ? bool.Parse(obj.Members["IsGroup"].Value.ToString()) : false;
                site.IsTeams = obj.Members["IsTeamsConnected"].Value != null ? bool.Parse(obj.Members["IsTeamsConnected"].Value.ToString()) : false;
                sitesList.Sites.Add(site);
            }

            return sitesList;
        }
        /// <summary>
        /// RoleName is sent as one quoted string, so only a single permission level is granted when
        /// the group is created. Success is judged as in CreateSharePointSite.
        /// </summary>
        public virtual StatusPDto CreateSharePointGroup(SharePointOnlineGroupPDto group)
        {
            StatusPDto result = new StatusPDto();
            result.Successful = false;
            var szPSCmdGrp = "New-SPOSiteGroup -Site " + QuotePSArgument(group.Url) + " -Group " + QuotePSArgument(group.Name) +
                " -PermissionLevels " + QuotePSArgument(group.RoleName);
            ICollection<PSObject> results = RunCommand(szPSCmdGrp);
            Task.Delay(1000).Wait();
            if (results == null)
            {
                result.ErrorCode = "1001";
                result.ErrorMessage = "Cannot create group";
                return result;
            }

            result.Successful = true;
            return result;
        }

        /// <summary>
        /// The group is identified by GroupName, not by Name as in CreateSharePointGroup. Success
        /// is set whatever the command returned.
        /// </summary>
        public virtual StatusPDto RemoveSharePointGroup(SharePointOnlineGroupPDto group)
        {
            StatusPDto result = new StatusPDto();
            result.Successful = false;
            RunCommand("Remove-SPOSiteGroup -Site " + QuotePSArgument(group.Url) + " -Identity " + QuotePSArgument(group.GroupName));
            Task.Delay(1500).Wait();
            result.Successful = true;
            return result;
        }

        /// <summary>
        /// A null add or remove list is treated as empty. All additions run before any removals.
        /// Each user gets its own RunChecked call, so one failure does not stop the rest. For
        /// example, with three additions where one fails, two are applied, Errors holds that
        /// failure's messages and Successful ends false.
        /// </summary>
        public virtual StatusPDto UpdateSharePointGroupUsers(SharePointOnlineUpdateGroupUsersPDto group)
        {
            StatusPDto result = new StatusPDto();
            result.Successful = false;
            foreach (SharePointOnlineUserPDto user in group.UsersToAdd ?? new List<SharePointOnlineUserPDto>())
                RunChecked(result, "Add-SPOUser -Site " + QuotePSArgument(group.Url) + " -LoginName " + QuotePSArgument(user.UserName) + " -Group " + QuotePSArgument(group.GroupName));
            foreach (SharePointOnlineUserPDto user in group.UsersToRemove ?? new List<SharePointOnlineUserPDto>())
                RunChecked(result, "Remove-SPOUser -Site " + QuotePSArgument(group.Url) + " -LoginName " + QuotePSArgument(user.UserName) + " -Group " + QuotePSArgument(group.GroupName));
            result.Successful = result.Errors.Count == 0;
            return result;
        }

        /// <summary>Runs the command; null when it failed, its errors then in the result's Errors, ErrorCode and ErrorMessage.</summary>
        private ICollection<PSObject> RunChecked(StatusPDto result, string szPSCmd)
        {
            // Error records build up on the shared instance across invocations. Clearing them
            // first keeps records from earlier commands out of this result. This line runs outside
            // any try block and throws if the instance was never created.
            hcSharePointOnlinePowerShell.Streams.Error.Clear();
            ICollection<PSObject> results = RunCommand(szPSCmd);
            if (results != null && !hcSharePointOnlinePowerShell.HadErrors)
                return results;
            foreach (ErrorRecord error in hcSharePointOnlinePowerShell.Streams.Error)
                result.Errors.Add(error.ToString());
            // A null result with no error records means RunCommand caught an exception. This adds
            // a message carrying the command text, so Errors is never empty after a failure, which
            // callers rely on when testing Errors.Count.
            if (!hcSharePointOnlinePowerShell.HadErrors)
                result.Errors.Add("Cannot run " + szPSCmd);
            result.ErrorCode = "1001";
            // The message joins every error the result has gathered so far. With a result reused
            // across calls, two failed Add-SPOUser runs give two lines here.
            result.ErrorMessage = string.Join(Environment.NewLine, result.Errors);
            return null;
        }

        /// <summary>The permission levels of the named group, or of all the site's groups when no group is named.</summary>
        private SharePointOnlineRoleListPDto GetRoles(string url, string groupName)
        {
            // On failure, returns an empty list that carries RunChecked's errors. With no group
            // named, the roles of every group are merged, and each name is kept once using a
            // case-sensitive comparison. For example, Owners [Full Control], Members [Edit,
            // Contribute] and Visitors [Read, Edit] give Full Control, Edit, Contribute, Read.
            SharePointOnlineRoleListPDto rolesList = new SharePointOnlineRoleListPDto { SharePointRoles = new List<SharePointOnlineRolePDto>() };
            string szPSCmd = "Get-SPOSiteGroup -Site " + QuotePSArgument(url) + (groupName != null ? " -Group " + QuotePSArgument(groupName) : "");
            ICollection<PSObject> results = RunChecked(rolesList, szPSCmd);
            if (results == null)
                return rolesList;
            foreach (PSObject obj in results)
                foreach (object role in obj.Members["Roles"].Value as IEnumerable<object> ?? new object[0])
                    if (!rolesList.SharePointRoles.Any(r => r.RoleName == role.ToString()))
                        rolesList.SharePointRoles.Add(new SharePointOnlineRolePDto { RoleName = role.ToString() });
            return rolesList;
        }

        /// <summary>The users of the site, of one of its groups, or the one user named.</summary>
        private SharePointOnlineUserListPDto GetUsers(string url, string groupName, string loginName)
        {
            // Each filter is appended only when it is non-null. An empty string is still sent, as
            // ''. GroupName is copied from the argument rather than from the output, so it is null
            // for site-wide and single-user lookups.
            SharePointOnlineUserListPDto usersList = new SharePointOnlineUserListPDto { Users = new List<SharePointOnlineUserPDto>() };
            string szPSCmd = "Get-SPOUser -Site " + QuotePSArgument(url) + (groupName != null ? " -Group " + QuotePSArgument(groupName) : "") +
                (loginName != null ? " -LoginName " + QuotePSArgument(loginName) : "");
            ICollection<PSObject> results = RunChecked(usersList, szPSCmd);
            if (results == null)
                return usersList;
            foreach (PSObject obj in results)
                usersList.Users.Add(new SharePointOnlineUserPDto
                {
                    UserName = obj.Members["LoginName"].Value?.ToString(),
                    DisplayName = obj.Members["DisplayName"].Value?.ToString(),
                    GroupName = groupName,
                    SiteUrl = url
                });
            return usersList;
        }

        /// <summary>
        /// Each list is sent only when it has entries. The quoted names are joined with commas into
        /// a PowerShell array, for example -PermissionLevelsToAdd 'Edit','Read'. With both lists
        /// empty, the command carries only Site and Identity. Success means RunChecked recorded no
        /// error.
        /// </summary>
        public virtual StatusPDto UpdateSharePointGroupRoles(SharePointOnlineUpdateGroupRolesPDto group)
        {
            StatusPDto result = new StatusPDto();
            result.Successful = false;
            string szPSCmd = "Set-SPOSiteGroup -Site " + QuotePSArgument(group.Url) + " -Identity " + QuotePSArgument(group.GroupName);
            if (group.SharePointRolesToAdd != null && group.SharePointRolesToAdd.Count > 0)
                szPSCmd += " -PermissionLevelsToAdd " + string.Join(",", group.SharePointRolesToAdd.Select(r => QuotePSArgument(r.RoleName)));
            if (group.SharePointRolesToRemove != null && group.SharePointRolesToRemove.Count > 0)
                szPSCmd += " -PermissionLevelsToRemove " + string.Join(",", group.SharePointRolesToRemove.Select(r => QuotePSArgument(r.RoleName)));
            RunChecked(result, szPSCmd);
            result.Successful = result.Errors.Count == 0;
            return result;
        }

        public virtual SharePointOnlineRoleListPDto GetSharePointGroupRoles(SharePointOnlineGroupPDto group)
        {
            // A null GroupName makes GetRoles return the merged roles of every group on the site.
            return GetRoles(group.Url, group.GroupName);
        }

        /// <summary>The permission levels the site's groups hold, each once.</summary>
        public virtual SharePointOnlineRoleListPDto GetSharePointOnlineSiteRoles(SharePointOnlineSitePDto site)
        {
            return GetRoles(site.Url, null);
        }

        public virtual SharePointOnlineGroupListPDto GetSharePointSiteGroups(SharePointOnlineSitePDto site)
        {
            SharePointOnlineGroupListPDto groupsList = new SharePointOnlineGroupListPDto();
            // Select-Object limits each result to the four listed properties, so only those
            // members can be read below. Id is not mapped.
            ICollection<PSObject> results = RunCommand("Get-SPOSiteGroup -Site " + QuotePSArgument(site.Url) + " | select Title,Id,LoginName,OwnerTitle");
            Task.Delay(1500).Wait();
            if (results == null || results.Count == 0)
                return groupsList;

            foreach (PSObject obj in results)
            {
                SharePointOnlineGroupPDto group = new SharePointOnlineGroupPDto();
                // DisplayName comes from the group owner's title. Url is taken from the request
                // because the selected output has no site column.
                group.GroupName = obj.Members["Title"].Value != null ? obj.Members["Title"].Value.ToString() : string.Empty;
                group.DisplayName = obj.Members["OwnerTitle"].Value != null ? obj.Members["OwnerTitle"].Value.ToString() : string.Empty;
                group.LoginName = obj.Members["LoginName"].Value != null ? obj.Members["LoginName"].Value.ToString() : string.Empty;
                group.Url = site.Url;
                groupsList.Groups.Add(group);
            }

            return groupsList;
        }

        public virtual SharePointOnlineUserListPDto GetSharePointGroupUsers(SharePointOnlineGroupPDto group)
        {
            return GetUsers(group.Url, group.GroupName, null);
        }

        /// <summary>
        /// Reads the user's Url, LoginName and GroupName. GetSharePointUserDetails uses SiteUrl and
        /// UserName instead. Success is judged only on a non-null result.
        /// </summary>
        public virtual StatusPDto CreateSharePointUser(SharePointOnlineUserPDto user)
        {
            StatusPDto result = new StatusPDto();
            result.Successful = false;
            var szPSCmdGrp = "New-SPOUser -Site " + QuotePSArgument(user.Url) + " -LoginName " + QuotePSArgument(user.LoginName) +
                " -Group " + QuotePSArgument(user.GroupName);
            ICollection<PSObject> results = RunCommand(szPSCmdGrp);
            Task.Delay(1500).Wait();
            if (results == null)
            {
                result.ErrorCode = "1001";
                result.ErrorMessage = "Cannot create group";
                return result;
            }

            result.Successful = true;
            return result;
        }

        /// <summary>
        /// Uses the same three fields as CreateSharePointUser to remove the login from the named
        /// group. Success is judged only on a non-null result.
        /// </summary>
        public virtual StatusPDto RemoveSharePointUser(SharePointOnlineUserPDto user)
        {
            StatusPDto result = new StatusPDto();
            result.Successful = false;
            var szPSCmdGrp = "Remove-SPOUser -Site " + QuotePSArgument(user.Url) + " -LoginName " + QuotePSArgument(user.LoginName) +
                " -Group " + QuotePSArgument(user.GroupName);
            ICollection<PSObject> results = RunCommand(szPSCmdGrp);
            Task.Delay(1500).Wait();
            if (results == null)
            {
                result.ErrorCode = "1001";
                result.ErrorMessage = "Cannot create group";
                return result;
            }

            result.Successful = true;
            return result;
        }

        public virtual SharePointOnlineUserPDto GetSharePointUserDetails(SharePointOnlineUserPDto user)
        {
            // Runs a site-wide lookup filtered to the one login and returns the first match. When
            // nothing matches, it returns a new DTO with ErrorCode 1001 and RunChecked's message.
            // If the lookup raised no error, the message is "User <name> not found".
            SharePointOnlineUserListPDto usersList = GetUsers(user.SiteUrl, null, user.UserName);
            SharePointOnlineUserPDto details = usersList.Users.FirstOrDefault() ?? new SharePointOnlineUserPDto
            {
                ErrorCode = "1001",
                ErrorMessage = usersList.ErrorMessage ?? "User " + user.UserName + " not found"
            };
            return details;
        }

        public virtual SharePointOnlineUserListPDto GetSharePointSiteUsers(SharePointOnlineSitePDto site)
        {
            return GetUsers(site.Url, null, null);
        }

        /// <summary>Runs the command text as RunCommand does; false when it failed or reported errors.</summary>
        public bool ExcecutePSCommand(string szPipelinedCmd)
        {
            // HadErrors describes the invocation just run. If the instance was never created,
            // RunCommand returns null and the && short-circuits to false without touching it.
            return RunCommand(szPipelinedCmd) != null && !hcSharePointOnlinePowerShell.HadErrors;
        }

        /// <summary>
        /// BeginInvoke followed at once by EndInvoke blocks until the command finishes. A null
        /// return always means an exception was caught and logged. A command with no output gives
        /// an empty collection instead.
        /// </summary>
        public ICollection<PSObject> RunCommand(Command cmd)
        {
            // Execute command and gather all objects into ICollection 
            ICollection<PSObject> result = null;
            try
            {
                if (hcSharePointOnlinePowerShell != null && hcSharePointOnlinePowerShell.Commands != null)
                    hcSharePointOnlinePowerShell.Commands.Clear();

                hcSharePointOnlinePowerShell.Commands.AddCommand(cmd);

                var PSOutput = hcSharePointOnlinePowerShell.BeginInvoke();
                result = hcSharePointOnlinePowerShell.EndInvoke(PSOutput);
            }
            catch(Exception e)
            {
                LogHandler.LogError("Error " + e.Message);
                LogHandler.LogError("Trace " + e.StackTrace);
                LogHandler.LogError("Inner " + (e.InnerException != null ? e.InnerException.Message : ""));
            }
            return result;
        }

        /// <summary>
        /// The command list is replaced, and each AddCommand appends to the same pipeline. Each
        /// command therefore receives the previous one's output, rather than running on its own.
        /// </summary>
        public ICollection<PSObject> RunCommand(Collection<Command> commands)
        {
            // Execute command and gather all objects into ICollection 
            ICollection<PSObject> result = null;
            try
            {
                if (hcSharePointOnlinePowerShell != null && hcSharePointOnlinePowerShell.Commands != null)
                    hcSharePointOnlinePowerShell.Commands.Clear();

                hcSharePointOnlinePowerShell.Commands = new PSCommand();
                foreach(Command cmd in commands)
                    hcSharePointOnlinePowerShell.Commands.AddCommand(cmd);

                var PSOutput = hcSharePointOnlinePowerShell.BeginInvoke();
                result = hcSharePointOnlinePowerShell.EndInvoke(PSOutput);
            }
            catch (Exception e)
            {
                LogHandler.LogError("Error " + e.Message);
                LogHandler.LogError("Trace " + e.StackTrace);
                LogHandler.LogError("Inner " + (e.InnerException != null ? e.InnerException.Message : ""));
            }
            return result;
        }

        /// <summary>
        /// The text is parsed as script, so it may hold several statements, pipes or assignments.
        /// Variables it sets, such as $cred, stay in the shared runspace for later calls.
        /// </summary>
        public ICollection<PSObject> RunCommand(string szCmd)
        {
            // Execute command and gather all objects into ICollection 
            ICollection<PSObject> result = null;
            try
            {
                if (hcSharePointOnlinePowerShell != null && hcSharePointOnlinePowerShell.Commands != null)
                    hcSharePointOnlinePowerShell.Commands.Clear();

                hcSharePointOnlinePowerShell.Commands.AddScript(szCmd);

                var PSOutput = hcSharePointOnlinePowerShell.BeginInvoke();
                result = hcSharePointOnlinePowerShell.EndInvoke(PSOutput);
            }
            catch (Exception e)
            {
                LogHandler.LogError("Error " + e.Message);
                LogHandler.LogError("Trace " + e.StackTrace);
                LogHandler.LogError("Inner " + (e.InnerException != null ? e.InnerException.Message : ""));
            }
            return result;
        }


        /// <summary>
        /// Appending Out-String pipes the script's output into formatting. The collection then
        /// holds rendered text instead of the original objects with their properties.
        /// </summary>
        public ICollection<PSObject> RunScript(string szCmd)
        {
            // Execute command and gather all objects into ICollection 
            ICollection<PSObject> result = null;
            try
            {
                if (hcSharePointOnlinePowerShell != null && hcSharePointOnlinePowerShell.Commands != null)
                    hcSharePointOnlinePowerShell.Commands.Clear();

                hcSharePointOnlinePowerShell.Commands.AddScript(szCmd);
                hcSharePointOnlinePowerShell.Commands.AddCommand("Out-String", false);

                var PSOutput = hcSharePointOnlinePowerShell.BeginInvoke();
                result = hcSharePointOnlinePowerShell.EndInvoke(PSOutput);
            }
            catch (Exception e)
            {
                LogHandler.LogError("Error " + e.Message);
                LogHandler.LogError("Trace " + e.StackTrace);
                LogHandler.LogError("Inner " + (e.InnerException != null ? e.InnerException.Message : ""));
            }
            return result;
        }
    }
}
