using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security.Cryptography.X509Certificates;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.SharePoint;
using BRARENEX.Worker.ActiveDirectory;
using SessionHost;

namespace BRARENEX.Worker.PowerShellCore
{
    /// <summary>
    /// The account the farm shell works as: the admin of the settings, domain\login or login@domain.
    /// </summary>
    public class HCServiceAccount
    {
        public HCServiceAccount(string adminUserName, string domainName)
        {
            var login = adminUserName ?? string.Empty;
            var slash = login.IndexOf('\\');
            var at = login.IndexOf('@');
            NetBiosDomainName = slash > 0 ? login.Substring(0, slash) : at > 0 ? login.Substring(at + 1).Split('.')[0].ToUpper() : string.Empty;
            UserLogin = slash > 0 ? login.Substring(slash + 1) : at > 0 ? login.Substring(0, at) : login;
            MachineDomainName = NetBiosDomainName;
            DomainName = !string.IsNullOrEmpty(domainName) ? domainName : at > 0 ? login.Substring(at + 1) : NetBiosDomainName;
        }

        public string UserLogin { get; set; }
        public string NetBiosDomainName { get; set; }
        public string MachineDomainName { get; set; }
        public string DomainName { get; set; }
        public string DefaultdOu { get; set; }
        /// <summary>
        /// Another account (domain\login or login@domain) the shell is to work as instead of the farm administrator.
        /// </summary>
        public string Extended { get; set; }
    }

    public class HCOrganizationInfo
    {
        public string FarmAdministrator { get; set; }
    }

    /// <summary>
    /// What the SharePoint farm shells (SharePoint/) run on: a runspace of their own on https://RpsHost/powershell
    /// with the admin of the settings, checked by the version's Connect(), and the site the group and user
    /// commands work on (OpenSharePointSite), which ExecuteShellCommand hands to each command as -Site.
    /// </summary>
    public partial class HCPowerShellBase
    {
        protected Runspace runspace;
        protected PowerShell PowerShell;
        protected bool ConnectionError;
        protected DateTime LastConnectionCheck;
        protected bool LastConnectionCheckValue;
        protected HCServiceAccount HCServiceUser;
        protected HCOrganizationInfo HCOrganization;
        protected IDictionary<string, object> Obj;
        protected IDictionary<string, object> ObjectParameters = new Dictionary<string, object>();
        private string m_SiteUrl;
        private string m_Certificate;

        protected HcLogger Logger
        {
            get { return _log; }
        }

        /// <summary>
        /// A new runspace on the farm host; a host that refuses the admin leaves ConnectionError set and throws.
        /// </summary>
        protected void OpenRunspace()
        {
            if (runspace != null)
                runspace.Dispose();
            ConnectionError = true;
            runspace = RunspaceFactory.CreateRunspace(new WSManConnectionInfo(new Uri("https://" + RpsHost + "/powershell"), null,
                new PSCredential(RpsUser, (RpsUserPassword ?? string.Empty).ToSecureString())));
            PowerShell = PowerShell.Create();
            PowerShell.Runspace = runspace;
            runspace.Open();
            ConnectionError = false;
        }

        /// <summary>
        /// Minutes since the time given.
        /// </summary>
        protected double TimeDifference(DateTime since)
        {
            return (DateTime.Now - since).TotalMinutes;
        }

        protected bool IsPowerShellError(Collection<PSObject> result, PSDataCollection<ErrorRecord> errors)
        {
            return errors != null && errors.Count > 0;
        }

        protected void BuildError(PSDataCollection<ErrorRecord> errors)
        {
            _error = string.Join("; ", errors.Select(e => e.ToString()));
        }

        protected bool IsAccountLogin(string login)
        {
            return !string.IsNullOrEmpty(login) && (login.Contains("\\") || login.Contains("@"));
        }

        /// <summary>
        /// Names the certificate the claims of this shell are issued with (GetX509Certificate reads it).
        /// </summary>
        protected bool RegisterCertificate(string name)
        {
            m_Certificate = name;
            return !string.IsNullOrEmpty(name);
        }

        /// <summary>
        /// The certificate of that subject name in the current user's store.
        /// </summary>
        protected X509Certificate2 GetX509Certificate(string name)
        {
            using (var store = new X509Store(StoreName.My, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadOnly);
                var found = store.Certificates.Find(X509FindType.FindBySubjectName, name ?? m_Certificate, false);
                if (found.Count == 0)
                    throw new HcPowershellInstanceException("No certificate " + name + " in the current user's store.");
                return found[0];
            }
        }

        /// <summary>
        /// Opens the runspace as needed and checks it with the version's Connect().
        /// </summary>
        protected bool InitializeTargetSystem(string account, bool extended = false)
        {
            if (runspace == null)
                OpenRunspace();
            Connect();
            return !ConnectionError && LastConnectionCheckValue;
        }

        protected string NormalizeClaim(string login)
        {
            return HCSecurityHelper.EncodeClaim(login);
        }

        protected void UserImpersonation()
        {
            new HCUserImpersonation().PersonateValidUser(GetType(), PersonateValidUserOperation.NT_LOGON);
        }

        /// <summary>
        /// The site the following commands work on: the Url of a site or group, else the SiteUrl of a group or user.
        /// </summary>
        protected void OpenSharePointSite(SharePointServerSettingsPDto dto)
        {
            if (!InitializeTargetSystem(HCOrganization.FarmAdministrator))
                throw new HcPowershellInstanceException("Could not connect to " + RpsHost + ". " + _error);
            var site = dto as SharePointSitePDto;
            var group = dto as SharePointGroupPDto;
            var user = dto as SharePointUserPDto;
            var deleted = dto as SharePointUserDeletePDto;
            m_SiteUrl = site != null ? site.Url : group != null ? group.Url ?? group.SiteUrl : user != null ? user.SiteUrl : deleted != null ? deleted.SiteUrl : null;
        }

        protected void CloseSharePointSite()
        {
            m_SiteUrl = null;
        }

        protected string HandlePowerShellException(Exception exception)
        {
            var message = LogHelper.FormatException(exception, false).Trim();
            _log.Error(message);
            return message;
        }

        /// <summary>
        /// Runs the command on the opened site (as -Site, when one is open and the command names none).
        /// </summary>
        protected Collection<PSObject> ExecuteShellCommand(Command command)
        {
            if (m_SiteUrl != null && !command.Parameters.Any(p => string.Equals(p.Name, "Site", StringComparison.OrdinalIgnoreCase)))
                command.Parameters.Add("Site", m_SiteUrl);
            return ExecuteShellCommandEx(command);
        }

        protected Collection<PSObject> ExecuteShellCommandEx(Command command)
        {
            return ExecuteShellCommandEx(new Collection<Command> { command });
        }

        /// <summary>
        /// Runs the command with its argument (if any), its results sorted by the property (if any).
        /// </summary>
        protected Collection<PSObject> ExecuteShellCommandEx(string commandName, object argument, string sortProperty)
        {
            Command command = new Command(commandName);
            if (argument != null)
                command.Parameters.Add(null, argument);
            Collection<PSObject> result = ExecuteShellCommandEx(command);
            return sortProperty == null ? result : new Collection<PSObject>(result.OrderBy(p => Convert.ToString(p.Properties[sortProperty] != null ? p.Properties[sortProperty].Value : null)).ToList());
        }

        protected Collection<PSObject> ExecutePowerShellCommand(string commandName, object argument = null, string sortProperty = null)
        {
            return ExecuteShellCommandEx(commandName, argument, sortProperty);
        }

        /// <summary>
        /// Runs the commands as one pipeline; errors of the farm throw HcPowershellInstanceException with their text.
        /// </summary>
        protected Collection<PSObject> ExecuteShellCommandEx(Collection<Command> commands)
        {
            if (PowerShell == null)
                OpenRunspace();
            PowerShell.Commands.Clear();
            PowerShell.Streams.Error.Clear();
            foreach (Command command in commands)
                PowerShell.Commands.AddCommand(command);
            Collection<PSObject> result = PowerShell.Invoke();
            PowerShell.Commands.Clear();
            if (PowerShell.HadErrors)
                throw new HcPowershellInstanceException(string.Join("; ", PowerShell.Streams.Error.ReadAll().Select(e => e.ToString())));
            return result;
        }
    }
}
