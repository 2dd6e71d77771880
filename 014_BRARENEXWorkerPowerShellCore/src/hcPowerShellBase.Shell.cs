using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos.SharePoint;
using SessionHost;

namespace BRARENEX.Worker.PowerShellCore
{
    /// <summary>
    /// The service account a product shell works for, and where its users live.
    /// </summary>
    public class HCServiceUser
    {
        public string UserLogin { get; set; }
        public string Password { get; set; }
        /// <summary>The domain's DNS name (example.local).</summary>
        public string DomainName { get; set; }
        /// <summary>The domain's NetBIOS name (EXAMPLE).</summary>
        public string NetBiosDomainName { get; set; }
        /// <summary>The domain or machine name the product prefixes logins with (EXAMPLE\user).</summary>
        public string MachineDomainName { get; set; }
        /// <summary>The organizational unit the users go in.</summary>
        public string DefaultdOu { get; set; }
        /// <summary>The account login the shell signs in with, when it is not the farm administrator.</summary>
        public string Extended { get; set; }
    }

    /// <summary>
    /// The organization (farm) the shell administers.
    /// </summary>
    public class HCOrganization
    {
        public string FarmAdministrator { get; set; }
    }

    /// <summary>
    /// Named parameters of a command; a name that is not there reads as null.
    /// </summary>
    public class HCParameterBag : Dictionary<string, object>
    {
        public HCParameterBag() : base(StringComparer.OrdinalIgnoreCase)
        {
        }

        public new object this[string name]
        {
            get { object value; return TryGetValue(name, out value) ? value : null; }
            set { base[name] = value; }
        }
    }

    /// <summary>
    /// The runspace of the product shells (SharePoint, Skype): opened on RpsHost as RpsUser, probed by Connect, and the
    /// commands they run on it.
    /// </summary>
    public partial class HCPowerShellBase
    {
        public HCServiceUser HCServiceUser { get; set; } = new HCServiceUser();
        public HCOrganization HCOrganization { get; set; } = new HCOrganization();

        /// <summary>Properties to set on an object, and the parameters a command is built from.</summary>
        public HCParameterBag Obj { get; set; }
        public HCParameterBag ObjectParameters { get; set; } = new HCParameterBag();

        protected Runspace runspace;
        protected PowerShell PowerShell;
        protected bool ConnectionError;
        protected DateTime LastConnectionCheck;
        protected bool LastConnectionCheckValue;
        protected string CurrentSiteUrl;

        protected HcLogger Logger
        {
            get { return _log; }
        }

        /// <summary>
        /// A new runspace on RpsHost (WSMan, as RpsUser) or, without a host, on this machine. A failure leaves
        /// ConnectionError set and the reason in ErrorReason.
        /// </summary>
        protected void OpenRunspace()
        {
            if (runspace != null)
                runspace.Dispose();
            if (string.IsNullOrEmpty(RpsHost))
            {
                runspace = RunspaceFactory.CreateRunspace();
            }
            else
            {
                var password = new SecureString();
                foreach (char c in RpsUserPassword ?? string.Empty)
                    password.AppendChar(c);
                runspace = RunspaceFactory.CreateRunspace(new WSManConnectionInfo(new Uri("http://" + RpsHost + ":5985/wsman"), null, new PSCredential(RpsUser, password)));
            }
            PowerShell = PowerShell.Create();
            PowerShell.Runspace = runspace;
            try
            {
                runspace.Open();
                ConnectionError = false;
            }
            catch (Exception ex)
            {
                ConnectionError = true;
                _error = ex.Message;
                Logger.Error("OpenRunspace " + RpsHost + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Minutes since the moment given.
        /// </summary>
        protected double TimeDifference(DateTime since)
        {
            return (DateTime.Now - since).TotalMinutes;
        }

        protected bool IsPowerShellError(Collection<PSObject> result, PSDataCollection<ErrorRecord> errors)
        {
            return errors != null && errors.Count > 0;
        }

        /// <summary>
        /// Takes the errors out of the stream into ErrorReason.
        /// </summary>
        protected void BuildError(PSDataCollection<ErrorRecord> errors)
        {
            _error = string.Join(Environment.NewLine, errors.ReadAll().Select(e => e.ToString()));
            Logger.Error(_error);
        }

        /// <summary>
        /// Logs the failure and gives the message the caller reports.
        /// </summary>
        protected string HandlePowerShellException(Exception exception)
        {
            Logger.Error(LogHelper.FormatException(exception, true));
            return exception.InnerException == null ? exception.Message : exception.Message + ": " + exception.InnerException.Message;
        }

        /// <summary>
        /// Signs the shell in as the account (the service user's own login when extended, with its password; else with
        /// RpsUserPassword) and probes the connection.
        /// </summary>
        protected bool InitializeTargetSystem(string account, bool extended = false)
        {
            if (!string.IsNullOrEmpty(account) && account != RpsUser)
            {
                RpsUser = account;
                if (extended)
                    RpsUserPassword = HCServiceUser.Password;
                runspace = null;
            }
            Connect();
            return !ConnectionError && LastConnectionCheckValue;
        }

        protected bool IsAccountLogin(string value)
        {
            return !string.IsNullOrEmpty(value) && (value.Contains("\\") || value.Contains("@"));
        }

        /// <summary>
        /// The certificate of that subject name in the current user's or the machine's personal store, or null.
        /// </summary>
        protected X509Certificate2 GetX509Certificate(string subjectName)
        {
            foreach (StoreLocation location in new[] { StoreLocation.CurrentUser, StoreLocation.LocalMachine })
            {
                var store = new X509Store(StoreName.My, location);
                try
                {
                    store.Open(OpenFlags.ReadOnly);
                    var found = store.Certificates.Find(X509FindType.FindBySubjectName, subjectName, false);
                    if (found.Count > 0)
                        return found[0];
                }
                finally
                {
                    store.Close();
                }
            }
            return null;
        }

        /// <summary>
        /// Whether the certificate the claims are encoded with is registered in a personal store.
        /// </summary>
        protected bool RegisterCertificate(string subjectName)
        {
            if (GetX509Certificate(subjectName) != null)
                return true;
            _error = "The certificate " + subjectName + " is not registered.";
            Logger.Error(_error);
            return false;
        }

        /// <summary>
        /// Mono has no Windows logon sessions: the commands run as the user the runspace signed in with.
        /// </summary>
        protected void UserImpersonation()
        {
        }

        /// <summary>
        /// A login as the farm names users: a claim (holding a colon) as it is, a Windows login as i:0#.w|domain\user;
        /// both in lower case.
        /// </summary>
        protected string NormalizeClaim(string login)
        {
            if (string.IsNullOrEmpty(login))
                return login;
            return login.IndexOf(':') >= 0 ? login.ToLower() : "i:0#.w|" + login.ToLower();
        }

        /// <summary>
        /// Makes the site the DTO names (its Url, else its SiteUrl) the one the commands work on, as $site.
        /// </summary>
        protected void OpenSharePointSite(SharePointServerSettingsPDto settings)
        {
            CurrentSiteUrl = new[] { "Url", "SiteUrl" }.Select(n => settings.GetType().GetProperty(n)).Where(p => p != null)
                .Select(p => (string)p.GetValue(settings, null)).FirstOrDefault(v => !string.IsNullOrEmpty(v));
            if (runspace == null || ConnectionError)
                OpenRunspace();
            if (!ConnectionError)
                runspace.SessionStateProxy.SetVariable("site", CurrentSiteUrl);
        }

        protected void CloseSharePointSite()
        {
            CurrentSiteUrl = null;
            if (runspace != null && !ConnectionError)
                runspace.SessionStateProxy.SetVariable("site", null);
        }

        /// <summary>
        /// Runs the command on the shell's runspace; an error throws HcPowershellInstanceException with its text.
        /// </summary>
        protected Collection<PSObject> ExecuteShellCommand(Command command)
        {
            return Invoke(new[] { command }, true);
        }

        /// <summary>
        /// Runs the command; an error gives null (its text in ErrorReason) instead of an exception.
        /// </summary>
        protected Collection<PSObject> ExecuteShellCommandEx(Command command)
        {
            return Invoke(new[] { command }, false);
        }

        /// <summary>
        /// Runs the commands as one pipeline; an error gives null.
        /// </summary>
        protected Collection<PSObject> ExecuteShellCommandEx(Collection<Command> commands)
        {
            return Invoke(commands, false);
        }

        /// <summary>
        /// Runs the cmdlet with the argument (none when null) and keeps the properties named in select; an error gives null.
        /// </summary>
        protected Collection<PSObject> ExecuteShellCommandEx(string cmdlet, object argument, string select)
        {
            return Invoke(Pipeline(cmdlet, argument, select), false);
        }

        /// <summary>
        /// Runs the cmdlet with the argument (none when null) and keeps the properties named in select; an error throws.
        /// </summary>
        protected Collection<PSObject> ExecutePowerShellCommand(string cmdlet, object argument = null, string select = null)
        {
            return Invoke(Pipeline(cmdlet, argument, select), true);
        }

        protected Collection<PSObject> SortShellCollection(Collection<PSObject> value, string property)
        {
            return new Collection<PSObject>(value.OrderBy(o => Convert.ToString(o.Properties[property] == null ? null : o.Properties[property].Value), StringComparer.OrdinalIgnoreCase).ToList());
        }

        static List<Command> Pipeline(string cmdlet, object argument, string select)
        {
            var commands = new List<Command> { new Command(cmdlet) };
            if (argument != null)
                commands[0].Parameters.Add(null, argument);
            if (!string.IsNullOrEmpty(select))
            {
                commands.Add(new Command("Select-Object"));
                commands[1].Parameters.Add("Property", select.Split(','));
            }
            return commands;
        }

        Collection<PSObject> Invoke(IEnumerable<Command> commands, bool throwOnError)
        {
            if (runspace == null || ConnectionError)
                OpenRunspace();
            if (ConnectionError)
            {
                if (throwOnError)
                    throw new HcPowershellInstanceException(_error);
                return null;
            }
            PowerShell.Commands.Clear();
            foreach (Command command in commands)
                PowerShell.Commands.AddCommand(command);
            Collection<PSObject> result = PowerShell.Invoke();
            if (!PowerShell.HadErrors)
                return result;
            BuildError(PowerShell.Streams.Error);
            if (throwOnError)
                throw new HcPowershellInstanceException(_error);
            return null;
        }
    }
}
