/*
 * Wraps a PowerShell runspace so callers can run single cmdlets, command pipelines or script text
 * and get back their PSObject output. The constructor opens a local runspace through
 * InitializeRunspace, and each PipelineInvoke overload makes it the thread's default runspace
 * before building a new PowerShell instance. Most failures are not thrown: the catch blocks store
 * a formatted message in szError, read through ErrorMsg, and return null. InitializeRunspaceInvoke
 * replaces myRunSpace with a remote WS-Management runspace that uses Kerberos, and Dispose
 * releases whichever runspace myRunSpace holds at that point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Reflection;
using System.Text;

namespace BRARENEX.Worker.ExchangeServer.PS
{
    public class HCPowerShellEngine
    {
        /// <summary>
        /// Configuration the local runspace is built from; a snap-in named by m_szVersion is added
        /// to it only when that field is non-empty.
        /// </summary>
        public RunspaceConfiguration rc;
        public PSSnapInException warning;
        public PSSnapInInfo info;

        /// <summary>
        /// Runspace shared by every invoke method; it stays null if creation fails, and it is
        /// assigned but not open if only Open fails.
        /// </summary>
        public Runspace myRunSpace;
        public RunspaceInvoke ri;

        /// <summary>
        /// Holds the most recent formatted exception text; none of these methods clear it, so a
        /// message remains after later calls succeed.
        /// </summary>
        public string szError = string.Empty;
        protected string m_szVersion = string.Empty;
        protected string m_szModule = string.Empty;

        public string ExchangeVerion { get { return m_szVersion; } set { m_szVersion = value; } }
        public string Module { get { return m_szModule; } set { m_szModule = value; } }

        public string ErrorMsg { get { return szError; } }

        /// <summary>
        /// The boolean from InitializeRunspace is discarded, so callers must check ErrorMsg. Field
        /// initializers run before this body, so m_szVersion is still empty and no snap-in is added
        /// here.
        /// </summary>
        public HCPowerShellEngine()
        {
            if (!InitializeRunspace())
            {
                return;
            }
        }

        protected bool InitializeRunspace()
        {
            rc = RunspaceConfiguration.Create();
            try
            {
                string str = m_szVersion;
                if (!string.IsNullOrEmpty(str))
                {
                    // Any snap-in load warning goes into the warning field rather than being
                    // thrown.
                    PSSnapInInfo psSnapIn = rc.AddPSSnapIn(str, out warning);
                }
            }
            catch (Exception ex)
            {
                szError = BRARENEX.Common.Logging.LogHelper.FormatException(ex, true);
                // Returning here skips runspace creation entirely, leaving myRunSpace null.
                return false;
            }
            try
            {
                myRunSpace = RunspaceFactory.CreateRunspace(rc);
                myRunSpace.Open();
                return true;
            }
            catch (Exception ex)
            {
                szError = BRARENEX.Common.Logging.LogHelper.FormatException(ex, true);
                return false;
            }
        }
        /// <summary>
        /// Only the runspace is released; rc and the PowerShell instances built by other methods
        /// are not touched here.
        /// </summary>
        public void Dispose()
        {
            if (myRunSpace != null)
                myRunSpace.Dispose();
        }

        /// <summary>
        /// Runs the commands in order as one pipeline. Errors is set to null on both paths, and the
        /// result is null when anything throws.
        /// </summary>
        public ICollection<PSObject> PipelineInvoke(Collection<Command> PSCommands, out PipelineReader<object> Errors)
        {
            try
            {
                // Sets the calling thread's default runspace to the shared one before the
                // PowerShell instance is created.
                Runspace.DefaultRunspace = myRunSpace;
                PowerShell psExec = PowerShell.Create();

                foreach (Command PSCommand in PSCommands)
                    psExec.Commands.AddCommand(PSCommand);

                var invokeResult = psExec.Invoke();

                Errors = null;

                return invokeResult;
            }
            catch (Exception ex)
            {
                szError = BRARENEX.Common.Logging.LogHelper.FormatException(ex, true);
                Errors = null;
                return null;
            }
        }
        /// <summary>
        /// Runs Get-AcceptedDomain in a fresh PowerShell instance and returns its output with
        /// Errors set to an empty string; there is no catch, so exceptions reach the caller.
        /// </summary>
        public ICollection<PSObject> PipelineInvokeRemotePS(Collection<Command> PSCommands, out string Errors)
        {
            PowerShell powershell = PowerShell.Create();
            Command c = new Command("Get-AcceptedDomain");
            powershell.Commands.AddCommand(c);
            Collection<PSObject> collX = powershell.Invoke();
            Errors = "";
            return collX;
        }
        /// <summary>
        /// Same pipeline path as the overload above, but with no error output.
        /// </summary>
        public ICollection<PSObject> PipelineInvoke(Collection<Command> PSCommands)
        {
            try
            {
                Runspace.DefaultRunspace = myRunSpace;
                PowerShell psExec = PowerShell.Create();

                foreach (Command PSCommand in PSCommands)
                    psExec.Commands.AddCommand(PSCommand);

                ICollection<PSObject> invokeResult = psExec.Invoke();

                return invokeResult;
            }
            catch (Exception ex)
            {
                szError = BRARENEX.Common.Logging.LogHelper.FormatException(ex, true);
                return null;
            }
        }
        /// <summary>
        /// Single-command variant; returns null and records szError on any exception.
        /// </summary>
        public ICollection<PSObject> PipelineInvoke(Command PSCommand)
        {
            try
            {
                Runspace.DefaultRunspace = myRunSpace;
                PowerShell psExec = PowerShell.Create();

                psExec.Commands.AddCommand(PSCommand);

                ICollection<PSObject> invokeResult = psExec.Invoke();

                return invokeResult;
            }
            catch (Exception ex)
            {
                szError = BRARENEX.Common.Logging.LogHelper.FormatException(ex, true);
                return null;
            }
        }
        /// <summary>
        /// Single-command variant with an errors parameter that is always null.
        /// </summary>
        public ICollection<PSObject> PipelineInvoke(Command psCommand, out PipelineReader<object> errors)
        {

            try
            {
                Runspace.DefaultRunspace = myRunSpace;
                PowerShell psExec = PowerShell.Create();

                psExec.Commands.AddCommand(psCommand);

                ICollection<PSObject> invokeResult = psExec.Invoke();

                errors = null;

                return invokeResult;
            }
            catch (Exception ex)
            {
                szError = BRARENEX.Common.Logging.LogHelper.FormatException(ex, true);
                errors = null;
                return null;
            }

        }
        /// <summary>
        /// AddScript treats szPSCommand as script text, so it may hold several statements or
        /// parameters. On failure invokeResult keeps its default, null.
        /// </summary>
        public ICollection<PSObject> PipelineInvokePSScript(string szPSCommand, out PipelineReader<object> Errors)
        {
            var invokeResult = default(ICollection<PSObject>);
            try
            {
                Runspace.DefaultRunspace = myRunSpace;
                PowerShell psExec = PowerShell.Create();

                psExec.Commands.AddScript(szPSCommand);

                invokeResult = psExec.Invoke();

                Errors = null;
            }
            catch (Exception ex)
            {
                szError = BRARENEX.Common.Logging.LogHelper.FormatException(ex, true);
                Errors = null;
            }
            return invokeResult;
        }
        /// <summary>
        /// ps runs synchronously first, outside the try, so its exceptions propagate. The returned
        /// items come from powershell, which is bound to a new pool of one to five runspaces. Its
        /// output is copied into resultCollection.
        /// </summary>
        public ICollection<PSObject> PipelineInvokeRPS(Command PSCommand, out PipelineReader<object> Errors)
        {
            PowerShell ps = PowerShell.Create();
            ps.Commands.AddCommand(PSCommand);
            Collection<PSObject> resultCollection = new Collection<PSObject>();
            using (PowerShell powershell = PowerShell.Create())
            {
                Collection<PSObject> collX = ps.Invoke();
                powershell.RunspacePool =
                  RunspaceFactory.CreateRunspacePool(1, 5);
                try
                {
                    IAsyncResult objAsync = powershell.BeginInvoke();
                    PSDataCollection<PSObject> collResults = powershell.EndInvoke(objAsync);
                    foreach (PSObject r in collResults)
                    {
                        resultCollection.Add(r);
                    }
                }
                catch (Exception ex)
                {
                    szError = BRARENEX.Common.Logging.LogHelper.FormatException(ex, true);
                    Errors = null;
                    return null;
                }
                Errors = null;
                return resultCollection;
            }
        }

        /// <summary>
        /// Builds a remote runspace over WS-Management, overwriting myRunSpace. Exceptions are
        /// recorded in szError, not rethrown, and nothing reports whether it succeeded.
        /// </summary>
        protected void InitializeRunspaceInvoke()
        {
            try
            {
                bool bAuth = true;
                Uri myUri = default(Uri);

                string exchangeVersion = m_szVersion;

                // Specify the Exchange version.
                exchangeVersion = "Microsoft.Exchange.Management.PowerShell.E2010";

                // Specify the current version.
                ExchangeVerion = exchangeVersion;

                // Takes the last four characters of the snap-in name, e.g. "…E2010" yields "2010",
                // which is appended to the endpoint path.
                string sVersion = exchangeVersion.Substring(exchangeVersion.Length - 4, 4);
                string sBuildup = string.Empty;
                sBuildup =
                    String.Concat("http://",
                                  "mail" + "-server"
                                  + ".host.example/PowerShell" + sVersion + "/");
                myUri = new Uri(sBuildup);
                WSManConnectionInfo wsManConnInfo =
                    new WSManConnectionInfo(myUri, null, PSCredential.Empty);
                // bAuth is always true here, so Kerberos is always selected.
                if (bAuth)
                    wsManConnInfo.AuthenticationMechanism = AuthenticationMechanism.Kerberos;

                myRunSpace = RunspaceFactory.CreateRunspace(wsManConnInfo);
                myRunSpace.Open();
                using (PowerShell p = PowerShell.Create())
                {
                    try
                    {
                        p.Runspace = myRunSpace;
                        // Issues New-PSSession against the same URI on port 80; its output is not
                        // kept, and if it fails the already opened runspace stays in myRunSpace.
                        string szCommand = "New-PSSession  -ConfigurationName Microsoft.Exchange -Connectionuri " + myUri.ToString() + " -Authentication Kerberos -Port 80";
                        p.Commands.AddScript(szCommand);
                        Collection<PSObject> collX = p.Invoke();
                    }
                    catch (Exception ex)
                    {
                        szError = BRARENEX.Common.Logging.LogHelper.FormatException(ex, true);
                    }
                }
            }
            catch (Exception ex)
            {
                szError = BRARENEX.Common.Logging.LogHelper.FormatException(ex, true);
            }
        }
        /// <summary>
        /// The three shorter overloads all forward to the four-argument form, passing a null input
        /// and/or a discarded errors list.
        /// </summary>
        public ICollection<PSObject> RunspaceInvoke(string PSCommand)
        {
            IList temp;
            return RunspaceInvoke(PSCommand, null, out temp);
        }
        public ICollection<PSObject> RunspaceInvoke(string PSCommand, IEnumerable input)
        {
            IList temp;
            return RunspaceInvoke(PSCommand, input, out temp);
        }
        public ICollection<PSObject> RunspaceInvoke(string PSCommand, out IList errors)
        {
            return RunspaceInvoke(PSCommand, null, out errors);
        }

        public ICollection<PSObject> RunspaceInvoke(string PSCommand, IEnumerable input, out IList errors)
        {
            // The Command object only carries the text; AddCommand treats it as a command name,
            // not as a script, so arguments cannot be embedded in it.
            Command command = new Command(PSCommand);

            PowerShell p = PowerShell.Create();

            p.AddCommand(command.CommandText);

            // input, when non-null, is fed to the command as pipeline input.
            ICollection<PSObject> results = p.Invoke(input);


            errors = null;
            // Errors are read only when szError already holds a message and the runspace has
            // received events; otherwise errors stays null.
            if (!string.IsNullOrEmpty(szError))
            {
                if (p.Runspace.Events.ReceivedEvents.Count > 0)
                    errors = p.Streams.Error.ReadAll();
            }

            return results;
        }
        /// <summary>
        /// Returning null tells the runtime that this handler did not resolve the assembly.
        /// </summary>
        protected static Assembly AssemblyResolver(object p, ResolveEventArgs args)
        {
            return null;
        }
        /// <summary>
        /// Reads one object from the reader, expects it to be a byte array, decodes it as UTF-8 and
        /// writes it to the console.
        /// </summary>
        void WritePipelineOutput(PipelineReader<object> e)
        {
            var szData = default(string);
            szData = Encoding.UTF8.GetString((byte[])(e.Read()));
            System.Console.WriteLine(szData);
        }
    }
}
