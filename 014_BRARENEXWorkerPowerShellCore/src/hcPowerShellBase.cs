/*
 * Gives the worker's PowerShell classes one shared RunspaceSession. The public constructor opens
 * it locally, connects it to RpsHost when one is given, imports the remote session, and picks a
 * domain controller. The Run and Get methods turn command text or Command objects into
 * RunspaceSession calls. Most of them rewrap CmdletInvocationException and PSSecurityException as
 * HcPowershellInstanceException. ExcecutePSCommand and ExecuteInSession report failure as false
 * and store the reason in _error, which ErrorReason exposes. Connect and the runspace fields it
 * reads belong to other parts of this partial class.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Net;
using BRARENEX.Common.Logging;
using SessionHost;

namespace BRARENEX.Worker.PowerShellCore
{
    public partial class HCPowerShellBase : IDisposable
    {
        protected HcLogger _log;
        /// <summary>
        /// Set only by the public constructor; with the protected constructor it stays null until a
        /// subclass assigns it.
        /// </summary>
        internal RunspaceSession PowerShellManager;
        public string RpsHost;
        public string RpsUser;
        public string RpsUserPassword;

        protected string adAdmin;
        protected string adPassword;

        protected bool importSessionLocally = false;

        /// <summary>
        /// Last message stored by ExcecutePSCommand or ExecuteInSession; a later success does not
        /// clear it.
        /// </summary>
        public string ErrorReason
        {
            get
            {
                return this._error;
            }
        }
        /// <summary>
        /// For the product classes that open their runspace themselves (OpenRunspace, Connect).
        /// </summary>
        protected HCPowerShellBase()
        {
            _log = new HcLogger("BRARENEX.Worker.PowerShellCore", "PowerShellCore");
        }

        /// <summary>
        /// Opens a local runspace and, when a host is given, connects it to https://host/powershell with the user.
        /// </summary>
        public HCPowerShellBase(string rpsHost, string rpsUser, string rpsUserPasswrod, string domainController) : this()
        {
            RpsHost = rpsHost;
            RpsUser = rpsUser;
            RpsUserPassword = rpsUserPasswrod;
            // The session is opened locally first; Connect then replaces that runspace with the
            // remote one when a host is given.
            PowerShellManager = new RunspaceSession(rpsHost);
            PowerShellManager.Open();
            if (!string.IsNullOrEmpty(rpsHost))
                PowerShellManager.Connect(rpsHost, rpsUser, rpsUserPasswrod);
            // A null domain controller falls back to this machine's host name; an empty string is
            // kept as it is.
            _Dc = domainController == null? System.Net.Dns.GetHostName() : domainController;

            // Call ImportSession() to add possibly needed 
            // module that may not be included in the imported module list from Core server side.
            if (!ImportSession() && !this.ExcecutePSCommand("Get-Module"))
            {
                throw new Exception("Imported session is not vaild.");
            }
        }

        private bool ImportSession()
        {
            // A local runspace has its modules already.
            return string.IsNullOrEmpty(RpsHost) || PowerShellManager.ImportModule(RpsHost, RpsUser, RpsUserPassword);
        }

        /// <summary>
        /// Names the domain controller the recipient cmdlets are to read from.
        /// </summary>
        protected string CMD_SWITCH_SERVERADDRESS
        {
            // With _Dc "dc1" this yields "-DomainController dc1".
            get { return "-DomainController " + _Dc; }
        }

        /// <summary>
        /// Opens the shell's runspace when it is not open; the product classes add a probe command.
        /// </summary>
        public virtual void Connect()
        {
            // The runspace is reopened when it is missing or a connection error is flagged; the
            // outcome and time are then recorded.
            if (runspace == null || ConnectionError)
                OpenRunspace();
            LastConnectionCheckValue = !ConnectionError;
            LastConnectionCheck = DateTime.Now;
        }


        /// <summary>
        /// An empty result counts as failure and sets _error. With more than one result, every
        /// property of every object is logged. Exceptions from RunScript are not caught here.
        /// </summary>
        public bool ExcecutePSCommand(string szPipelinedCmd)
        {
            var rr = this.RunScript(szPipelinedCmd);
            if (rr.Count == 0)
            {
                this._error = String.Format("Failed to run command {0}", szPipelinedCmd);
                return false;
            }
            else
            {
                string len = "";

                if (rr.Count > 1)
                {
                    len = " returned " + rr.Count.ToString();
                    _log.Info("==> result item returned:" + rr.Count.ToString());
                    foreach (PSObject p in rr)
                    {
                        foreach (var prop in p.Properties)
                        {
                            this._log.Info( String.Format("-->object prop: {0} = {1}", prop.Name, prop.Value));
                        }
                    }
                }

                this._log.Info(string.Format("PowerShell call '{0}' successfully{1}", szPipelinedCmd, len));
            }
            return true;
        }

        public ICollection<PSObject> RunCommand(Command cmd)
        {
            return this.RunCommandInSession(cmd, PowerShellManager);
        }

        /// <summary>
        /// The session to use is passed in. The two PowerShell exception types are wrapped with the
        /// original as inner exception; anything else is rethrown.
        /// </summary>
        internal ICollection<PSObject> RunCommandInSession(Command cmd, RunspaceSession PowerShellManager)
        {
            try
            {
                ICollection<PSObject> resultList = PowerShellManager.InvokeCommand(cmd);

                return resultList;
            }
            catch (CmdletInvocationException ex)
            {
                throw new HcPowershellInstanceException("Get PS CMD failure", ex);
            }
            catch (PSSecurityException ex)
            {
                throw new HcPowershellInstanceException("Get PS security exceptions ", ex);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public ICollection<PSObject> RunCommand(Collection<Command> commands)
        {
            try
            {
                // The commands run as one chained pipeline, each taking the previous one's output.
                ICollection<PSObject> resultList = this.PowerShellManager.InvokeCommands(commands);

                return resultList;
            }
            catch (CmdletInvocationException ex)
            {
                throw new HcPowershellInstanceException("Get PS CMD failure", ex);
            }
            catch (PSSecurityException ex)
            {
                throw new HcPowershellInstanceException("Get PS security exceptions ", ex);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public bool RunCommandEx(Command cmd)
        {
            return this.ExecuteInSession(cmd, PowerShellManager);
        }

        /// <summary>
        /// Discards the output; any exception becomes false, a message in _error and an info log
        /// entry.
        /// </summary>
        internal bool ExecuteInSession(Command cmd, RunspaceSession PowerShellManager)
        {
            try
            {
                PowerShellManager.InvokeCommand(cmd);
                return true;
            }
            catch (CmdletInvocationException ex)
            {
                _error = String.Format("Get PS CMD failure: {0}", ex.Message);
                this._log.Info("RunCommandEx(Command), CmdletInvocationException failure:" + ex.Message);
                return false;
            }
            catch (PSSecurityException ex)
            {
                _error = String.Format("Get PS security exceptions: {0}", ex.Message);
                this._log.Info("RunCommandEx(Command), PSSecurityException failure:" + ex.Message);
                return false;
            }
            catch (Exception ex)
            {
                _error = String.Format("General exception {0}", ex.Message);
                this._log.Info("RunCommandEx(Command), common error:" + ex.Message);
                return false;
            }

        }

        public ICollection<PSObject> RunCommand(string szCmd)
        {
            return this.RunScript(szCmd);
        }

        public ICollection<PSObject> RunScript(string szCmd)
        {
            try
            {
                // Command(string) treats the text as a command name, not as a script.
                Command cmd = this.CreateCommand(szCmd);

                ICollection<PSObject> resultList = this.PowerShellManager.InvokeCommand(cmd);

                return resultList;
            }
            catch (CmdletInvocationException ex)
            {
                throw new HcPowershellInstanceException("Get PS CMD failure(script)", ex);
            }
            catch (PSSecurityException ex)
            {
                throw new HcPowershellInstanceException("Get PS security exceptions(script) ", ex);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public ICollection<PSObject> RunScript(string szCmd, out PipelineReader<object> errors)
        {
            try
            {
                Command cmd = this.CreateCommand(szCmd);

                // errors receives the non-terminating error stream of the run.
                ICollection<PSObject> resultList = this.PowerShellManager.InvokeCommandWithReader(cmd, out errors);

                return resultList;
            }
            catch (CmdletInvocationException ex)
            {
                throw new HcPowershellInstanceException("Get PS CMD failure(script)", ex);
            }
            catch (PSSecurityException ex)
            {
                throw new HcPowershellInstanceException("Get PS security exceptions(script) ", ex);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        public PSObject GetSingleObject(string szCmd)
        {
            try
            {
                Command cmd = this.CreateCommand(szCmd);

                ICollection<PSObject> resultList = PowerShellManager.InvokeCommand(cmd);

                // Any count other than one, such as 0 or 2, throws with the count and the command
                // text.
                if (resultList.Count != 1)
                {
                    string s = string.Format("Run command return other than single object(result:{0}) cmd<{1}>", resultList.Count, szCmd);
                    _log.Info(s);
                    throw new HcPowershellInstanceException(s);
                }

                foreach (PSObject o in resultList)
                {
                    _log.Debug("Returned one object:" + o.ToString());
                    foreach (var prop in o.Properties)
                    {
                        this._log.Info(string.Format("-->object prop: {0} = {1}", prop.Name, prop.Value));

                    }

                    return o;
                }

                // Reached only if a collection reporting one item yields nothing when enumerated.
                throw new HcPowershellInstanceException("Failed iterate the returned object");
            }
            catch (CmdletInvocationException ex)
            {
                string e = string.Format("Exception:{0} <<{1}>>", ex.Message, ex.StackTrace);

                _log.Info(e);
                // The cause is logged with its stack trace; the thrown exception carries no inner
                // exception.
                throw new HcPowershellInstanceException("Get PS CMD failure:Null", null);
            }
            catch (PSSecurityException ex)
            {
                throw new HcPowershellInstanceException("Get PS security exceptions ", ex);
            }
            catch (HcPowershellInstanceException)
            {
                // Lets the count check's exception pass out unchanged.
                throw;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public PSObject GetRecipientObject(string szCmd)
        {
            // Appends a space and the domain controller switch to the command text before running
            // it.
            return GetSingleObject(String.Format("{0} {1}", szCmd, CMD_SWITCH_SERVERADDRESS));
        }

        public string GetPSObjectProperty(PSObject obj, string szProperty)
        {
            PSMemberInfo member = obj.Members[szProperty];
            if (member != null)
            {
                // Returns the member's value as a string, or null when the object has no member by
                // that name.
                return member.Value.ToString();
            }
            return null;
        }



        Command CreateCommand(string szCmd)
        {
            return new Command(szCmd);
        }

        Command CreateCommand(string szCmd, string szParam)
        {
            Command cmd = new Command(szCmd);
            string KK = String.Format("-{0}", szParam);
            // Adds a parameter named "-" + szParam with no value, e.g. "-Force" for szParam
            // "Force".
            cmd.Parameters.Add(KK);
            return cmd;
        }

        Command CreateCommandBoth(string szCmd, string szParam)
        {
            Command cmd = new Command(szCmd);
            string KK = String.Format("-{0}", szParam);
            cmd.Parameters.Add(KK);
            // After the "-" parameter, a second parameter named szParam itself is added, also with
            // no value.
            cmd.Parameters.Add(szParam);
            return cmd;
        }


        /// <summary>
        /// Has an empty body, so disposing this object does not dispose PowerShellManager.
        /// </summary>
        public void Dispose()
        {
        }

        protected string _Dc;

        protected string _error;

        public string ServerVersion;
    }
}
