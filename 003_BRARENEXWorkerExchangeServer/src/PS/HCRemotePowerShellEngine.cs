/*
 * Runs PowerShell against a remote Exchange endpoint over WS-Management through a single
 * PowerShell object, ps, which InitializeRemoteRunspace creates and every run method then shares
 * under lock(this). Command-list runs go one command per pipeline and report the server's error
 * text through szError. Script-string runs execute the script once as given, logging its errors,
 * and then again with #adminName and #adminPassword replaced by the administrator account.
 * RunPowerShellCustomCommand captures a returned PSSession into pSSessionObject, so a
 * session-creating script must pass through it before ImportPSSessionCommands or RemovePSSession
 * use that session. Dispose releases ps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Security.Cryptography;
using System.Security;
using System.Management.Automation;
using System.Management.Automation.Runspaces;

namespace BRARENEX.Worker.ExchangeServer.PS
{
    /// <summary>
    /// One instance drives one runspace; because all run methods lock on the instance, concurrent
    /// callers queue instead of interleaving commands and error streams on ps.
    /// </summary>
    public class HCRemotePowerShellEngine : HCPowerShellEngine, IDisposable
    {
        #region Classwide variables

        /// <summary>
        /// This is the Powershell object used to execute commands.
        /// </summary>
        private PowerShell ps;

        /// <summary>
        /// Null until RunPowerShellCustomCommand returns a PSSession object; passed as the Session
        /// parameter to Import-PSSession and Remove-PSSession.
        /// </summary>
        private PSObject pSSessionObject;

        private readonly BRARENEX.Common.Logging.HcLogger log = new BRARENEX.Common.Logging.HcLogger("BRARENEX.Worker.ExchangeServer", "Exchange");

        /// <summary>
        /// The administrator account put in place of "#adminName" and "#adminPassword" in the scripts.
        /// </summary>
        public string ADAdminAccountName { get; set; }

        public string ADAdminAccountPassword { get; set; }

        #endregion

        private void LogInformation(string message)
        {
            log.Info(message);
        }

        /// <summary>
        /// The run methods wrap each ErrorRecord's text in a new Exception so server errors go
        /// through the same formatting as caught exceptions.
        /// </summary>
        private void LogError(Exception ex)
        {
            log.Error(BRARENEX.Common.Logging.LogHelper.FormatException(ex, true));
        }

        /// <summary>
        /// Runs the script and drops its output; its errors stay in ps.Streams.Error for the caller to read.
        /// </summary>
        private void ps_NoConsumption(string script)
        {
            // Clearing Commands after Invoke keeps the next AddScript from appending to this
            // script; the error stream is not cleared, so callers read ps.Streams.Error.Count
            // right after this returns.
            ps.AddScript(script).Invoke(); ps.Commands.Clear();
        }

        /// <summary>
        /// Any failure, from a null password to a refused connection or rejected credentials, is
        /// swallowed into false; true means the runspace opened.
        /// </summary>
        public bool InitializeRemoteRunspace(string szUser, string szPwd, string szHostName)
        {
            try
            {
                // The password is copied char by char into a SecureString and made read-only
                // before PSCredential takes it.
                SecureString passwordSecureString = new SecureString();

                foreach (char c in szPwd)
                {
                    passwordSecureString.AppendChar(c);
                }
                passwordSecureString.MakeReadOnly();

                // The URI is built from the host name alone, so the host name must be reachable
                // over HTTPS at the /powershell path.
                string connectionUri = "https://" + szHostName + "/powershell?serializationLevel=Full";

                WSManConnectionInfo connectionInfo =
                    new WSManConnectionInfo(
                        new Uri(connectionUri),
                        "http://schemas.microsoft.com/powershell/Microsoft.Exchange",
                        new PSCredential(szUser, passwordSecureString));

                connectionInfo.AuthenticationMechanism = AuthenticationMechanism.Kerberos;

                Runspace runspace = RunspaceFactory.CreateRunspace(connectionInfo);

                // The runspace is attached before Open; if Open throws, ps already holds the
                // unopened runspace and the method returns false.
                ps = PowerShell.Create();
                ps.Runspace = runspace;

                runspace.Open();


                return true;
            }
            catch
            {
                return false;
            }
        }

        #region Public Methods

        /// <summary>
        /// Both steps must succeed. ImportPSSessionCommands reads pSSessionObject, so a PSSession
        /// must already have come back through RunPowerShellCustomCommand; if its first fetch
        /// yields nothing, ElementAt(0) throws and this returns false.
        /// </summary>
        public bool InitializeRemoteRunspaceAndImport(string szUser, string szPwd, string szHostName)
        {
            try
            {
                if (InitializeRemoteRunspace(szUser, szPwd, szHostName) == false)
                {
                    return false;
                }

                if (ImportPSSessionCommands() == false)
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Removes the session captured by RunPowerShellCustomCommand; the result is
        /// RunPowerShellCommand's, so any error record or exception gives false.
        /// </summary>
        public bool RemovePSSession()
        {
            Command cmd = new Command(@"Remove-PSSession");
            cmd.Parameters.Add("Session", this.pSSessionObject);

            return this.RunPowerShellCommand(cmd);
        }
   
        /// <summary>
        /// This method is used to dispose the class.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This method is used to dispose the objects.
        /// </summary>
        /// <param name="disposing">Specifies if called by Dispose method</param>
        protected virtual void Dispose(bool disposing)
        {
            // ps stays null when InitializeRemoteRunspace never reached PowerShell.Create, so the
            // check lets Dispose run on any instance.
            if (ps != null)
            {
                ps.Dispose();
            }
        }

        /// <summary>
        /// This method is used to import the commands of the remote session
        /// </summary>
        /// <returns></returns>
        private bool ImportPSSessionCommands()
        {
            // Asks the remote session for the body of its Import-PSSession function; the first
            // returned object is treated as script text and run locally below.
            var result = RunPowerShellGetCommand("Invoke-Command { ${function:Import-PSSession} } -Session $Session");

            // create a new hash table. 
            Hashtable variables = new Hashtable();
            // The Session and AllowClobber values are passed through $args, matching the param
            // block prepended to the fetched script.
            variables.Add("Session", this.pSSessionObject);
            variables.Add("AllowClobber", true);

            // set the hash table as the local variables.
            // the key is the variable name without the $ sign. 
            this.ps.Runspace.SessionStateProxy.SetVariable("args", variables);

            // create the kernel function. the param is not necessary here
            var result1 = ps.AddScript("param($Session, $AllowClobber); " + result.ElementAt(0).ToString()).Invoke();

            // invoke .
            this.RunPowerShellCommand("Import-PSSession");
     
            // Returns true whatever the fetched script and Import-PSSession produced; only an
            // exception, such as a null result from the fetch, stops it.
            return true;
        }

        /// <summary>
        /// Runs each command in its own pipeline and stops at the first that leaves error records,
        /// putting their joined text in szError. Output is collected into result.Response but only
        /// the bool reaches the caller.
        /// </summary>
        public bool RunPowerShellCommand(List<Command> psCommand)
        {
            lock (this)
            {
                try
                {
                    HCPowerShellResult<bool> result = new HCPowerShellResult<bool>();

                    if (psCommand == null)
                    {
                        // Null and empty lists both fail before ps is touched.
                        result.Error = Constants.PSProcessNoCommandProvided;
                        return false;
                    }

                    if (psCommand.Count == 0)
                    {
                        result.Error = Constants.PSProcessNoCommandProvided;
                        return false;
                    }

                    for (int i = 0; i < psCommand.Count(); i++)
                    {
                        ps.Commands = new PSCommand().AddCommand(psCommand.ElementAt(i));

                        // Compares the command with the last list element, so only the final
                        // command gets Out-String appended and its output arrives as text.
                        if (psCommand.ElementAt(i) == psCommand.ElementAt(psCommand.Count() - 1))
                        {
                            ps.Commands.AddCommand("Out-String");
                        }

                        var commandResult = ps.Invoke();

                        // Error records from any command end the run at once; later commands in
                        // the list are not executed.
                        if (ps.Streams.Error.Count > 0)
                        {
                            var exceptionPS = ps.Streams.Error.ReadAll();

                            foreach (ErrorRecord err in exceptionPS)
                                result.Error += err.ToString() + "\r\n";

                            // ErrorMsg gives the caller the server's reason.
                            szError = result.Error.Trim();
                            return false;
                        }

                        if (commandResult != null && commandResult.Count > 0)
                        {
                            foreach (var item in commandResult)
                            {
                                // A null item resets Response to null; later non-null items append
                                // to it, since string concatenation treats null as empty.
                                if (item != null)
                                    result.Response += item.ToString();
                                else
                                    result.Response = null;
                            }
                        }
                    }

                    // Reached only after every command ran without error; the stream is cleared so
                    // the next call starts with a count of zero.
                    ps.Streams.Error.Clear();
                    ps.Stop();

                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        public bool RunPowerShellCommand(Command psCommand)
        {
            return RunPowerShellCommand(new List<Command>() { psCommand });
        }

        /// <summary>
        /// Runs the script twice: first as given, logging errors without stopping, then with the
        /// placeholders replaced, returning that second run's output. Returns null on null input,
        /// no output or an exception.
        /// </summary>
        public ICollection<PSObject> RunPowerShellCustomCommand(string psCommand)
        {
            LogInformation("");
            LogInformation("CALLED RunPowerShellCustomCommand");
            LogInformation("psCommand: " + psCommand);

            lock (this)
            {
                try
                {
                    if (psCommand == null)
                    {
                        return null;
                    }

                    LogInformation("6");

                    ps.AddScript(psCommand).Invoke(); ps.Commands.Clear();

                    LogInformation("7");

                    LogInformation("Streams error count: " + ps.Streams.Error.Count.ToString());

                    if (ps.Streams.Error.Count > 0)
                    {
                        var exceptionPS = ps.Streams.Error.ReadAll();
                        foreach (ErrorRecord err in exceptionPS)
                        {
                            LogInformation("Powershell command error: ");
                            LogError(new Exception(err.ToString()));
                        }
                    }

                    string parametrizedCmd = psCommand;
                    // If ADAdminAccountName or ADAdminAccountPassword is null, Replace removes the
                    // placeholder instead of substituting a value.
                    parametrizedCmd = parametrizedCmd.Replace("#adminName", ADAdminAccountName);
                    parametrizedCmd = parametrizedCmd.Replace("#adminPassword", ADAdminAccountPassword);

                    Collection<PSObject> cmdResults = ps.AddScript(parametrizedCmd).Invoke(); ps.Commands.Clear();

                    LogInformation("cmdResults != null: " + (cmdResults != null).ToString());
                    LogInformation("cmdResults.Count > 0: " + (cmdResults.Count > 0).ToString());

                    if (cmdResults != null && cmdResults.Count > 0)
                    {
                        string temp = cmdResults.First().BaseObject.GetType().ToString();

                        LogInformation("Returning cmdResults.First(): " + temp);

                        // Matches any base type whose full name contains "pssession" in any case,
                        // such as System.Management.Automation.Runspaces.PSSession; that object
                        // becomes the session used by ImportPSSessionCommands and RemovePSSession.
                        if (temp.ToLower().Contains("pssession"))
                        {
                            this.pSSessionObject = cmdResults.First();
                        }

                        return cmdResults;
                    }

                    LogInformation("Returning null");

                    ps.Streams.Error.Clear();

                    return null;
                }
                catch (Exception ex)
                {
                    LogError(ex);

                    return null;
                }
            }
        }

        /// <summary>
        /// True only when the first run leaves no error and the substituted second run emits at
        /// least one object, so a script that succeeds silently returns false.
        /// </summary>
        public bool RunPowerShellCommand(string psCommand)
        {
            LogInformation("");
            LogInformation("CALLED RunPowerShellCommand");
            LogInformation("psCommand: " + psCommand);

            lock (this)
            {
                try
                {
                    HCPowerShellResult<bool> result = new HCPowerShellResult<bool>();

                    if (psCommand == null)
                    {
                        LogInformation("Command passed is null, returning");

                        result.Error = Constants.PSProcessNoCommandProvided;
                        return false;
                    }

                    LogInformation("6");

                    ps_NoConsumption(psCommand);

                    LogInformation("7");

                    LogInformation("Streams error count: " + ps.Streams.Error.Count.ToString());

                    // Errors from the first run stop the method before the substituted script is
                    // ever run.
                    if (ps.Streams.Error.Count > 0)
                    {
                        LogInformation("Returning false");

                        var exceptionPS = ps.Streams.Error.ReadAll();
                        foreach (ErrorRecord err in exceptionPS)
                        {
                            LogInformation("Powershell command error: ");
                            LogError(new Exception(err.ToString()));

                            result.Error += err.ToString() + "\r\n";
                        }
                        // Appends the error count read after ReadAll to the collected error text.
                        result.Error += ps.Streams.Error.Count;

                        return false;
                    }
                    else
                    {
                        string parametrizedCmd = psCommand;
                        parametrizedCmd = parametrizedCmd.Replace("#adminName", ADAdminAccountName);
                        parametrizedCmd = parametrizedCmd.Replace("#adminPassword", ADAdminAccountPassword);

                        var commandResult = ps.AddScript(parametrizedCmd).Invoke(); ps.Commands.Clear();

                        LogInformation("commandResult != null: " + (commandResult != null).ToString());
                        LogInformation("commandResult.Count > 0: " + (commandResult.Count > 0).ToString());

                        if (commandResult != null && commandResult.Count > 0)
                        {
                            LogInformation("Returning true");

                            return true;
                        }

                        LogInformation("Returning false");

                        ps.Streams.Error.Clear();

                        return false;
                    }
                }
                catch (Exception ex)
                {
                    LogError(ex);

                    return false;
                }
            }
        }

        public ICollection<PSObject> RunPowerShellGetCommand(Command psCommand)
        {
            return RunPowerShellGetCommand(new List<Command>() { psCommand });
        }

        /// <summary>
        /// Each branch inside the loop returns or breaks after the first command, so only the
        /// list's first command is run; an empty list skips the loop and yields null.
        /// </summary>
        public ICollection<PSObject> RunPowerShellGetCommand(List<Command> psCommand)
        {
            LogInformation("");
            LogInformation("CALLED RunPowerShellGetCommand");

            lock (this)
            {
                try
                {
                    if (psCommand == null)
                    {
                        LogInformation("Command passed is null, returning");

                        return null;
                    }

                    LogInformation("6");

                    for (int i = 0; i < psCommand.Count(); i++)
                    {
                        LogInformation("7");

                        ps.Commands.Clear();

                        LogInformation("8");

                        ps.Commands = new PSCommand().AddCommand(psCommand.ElementAt(i));

                        LogInformation("9");

                        var commandResult = ps.Invoke();

                        LogInformation("10");

                        LogInformation("Streams error count: " + ps.Streams.Error.Count.ToString());

                        if (ps.Streams.Error.Count > 0)
                        {
                            LogInformation("11");

                            var exceptionPS = ps.Streams.Error.ReadAll();
                            foreach (ErrorRecord err in exceptionPS)
                            {
                                LogInformation("Powershell command error: ");
                                LogError(new Exception(err.ToString()));
                                // With several error records, szError keeps only the last one's
                                // text.
                                szError = err.ToString();
                            }
                            return null;
                        }
                        else
                        {
                            LogInformation("commandResult != null: " + (commandResult != null).ToString());
                            LogInformation("commandResult.Count > 0: " + (commandResult.Count > 0).ToString());

                            if (commandResult != null && commandResult.Count > 0)
                            {
                                LogInformation("12");

                                // A result whose first object wraps a PSMemberInfoCollection is
                                // treated as no result and gives null.
                                if (commandResult.First().BaseObject.GetType() == typeof(System.Management.Automation.PSMemberInfoCollection<PSMemberInfo>))
                                {
                                    string temp = commandResult.First().BaseObject.GetType().ToString();
                                    LogInformation("Returning null");

                                    return null;
                                }
                                else
                                {
                                    LogInformation("Returning commandResult");

                                    return commandResult;
                                }
                            }

                            
                            LogInformation("13");
                            // A command that ran without error but produced no objects ends the
                            // loop and leads to null.
                            break;
                        }
                    }

                    LogInformation("Returning null");

                    ps.Streams.Error.Clear();

                    return null;
                }
                catch (Exception ex)
                {
                    // Exceptions, such as a null ps before initialization, reach the caller only
                    // as szError and a null result.
                    szError = ex.Message;
                    LogError(ex);

                    return null;
                }
            }
        }

        /// <summary>
        /// Like RunPowerShellCustomCommand it runs the script raw first and then substituted,
        /// returning the second run's output; it does not capture PSSession objects.
        /// </summary>
        public ICollection<PSObject> RunPowerShellGetCommand(string psCommand)
        {
            LogInformation("");
            LogInformation("CALLED RunPowerShellGetCommand");
            LogInformation("psCommand: " + psCommand);

            lock (this)
            {
                try
                {
                    if (psCommand == null)
                    {
                        LogInformation("Command passed is null, returning");

                        return null;
                    }

                    ps_NoConsumption(psCommand);

                    LogInformation("Streams error count: " + ps.Streams.Error.Count.ToString());

                    if (ps.Streams.Error.Count > 0)
                    {
                        var exceptionPS = ps.Streams.Error.ReadAll();
                        foreach (ErrorRecord err in exceptionPS)
                        {
                            LogInformation("Powershell command error: ");
                            LogError(new Exception(err.ToString()));
                        }
                    }

                    string parametrizedCmd = psCommand;
                    parametrizedCmd = parametrizedCmd.Replace("#adminName", ADAdminAccountName);
                    parametrizedCmd = parametrizedCmd.Replace("#adminPassword", ADAdminAccountPassword);

                    var commandResult = ps.AddScript(parametrizedCmd).Invoke(); ps.Commands.Clear();

                    LogInformation("commandResult != null: " + (commandResult != null).ToString());
                    LogInformation("commandResult.Count > 0: " + (commandResult.Count > 0).ToString());

                    if (commandResult != null && commandResult.Count > 0)
                    {
                        // As in the command-list version, a PSMemberInfoCollection as the first
                        // result's base object counts as no result.
                        if (commandResult.First().BaseObject.GetType() == typeof(System.Management.Automation.PSMemberInfoCollection<PSMemberInfo>))
                        {
                            string temp = commandResult.First().BaseObject.GetType().ToString();
                            LogInformation("Returning null");
                            
                            return null;
                        }
                        else
                        {
                            LogInformation("Returning commandResult");

                            return commandResult;
                        }
                    }

                    LogInformation("Returning null");

                    ps.Streams.Error.Clear();

                    return null;
                }
                catch (Exception ex)
                {
                    LogError(ex);

                    return null;
                }
            }
        }
        #endregion

    }
}
