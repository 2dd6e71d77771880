using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Text;

namespace SessionHost
{
    internal class RunspaceSession : IDisposable
    {
        /// <summary>
        /// The current runspace. Open and Connect replace it, and Dispose releases it.
        /// </summary>
        private Runspace _rs;
        /// <summary>
        /// The pipeline from the most recent call of the methods that assign this field.
        /// InvokeCommand and InvokeCommandWithReader use a local of the same name, so they leave it
        /// unchanged.
        /// </summary>
        private Pipeline pipeline;
        public object Credential;
        public object Connection;
        public object Options;
        public object Transport;
        public object Timeout;
        public object Owner;
        /// <summary>
        /// Reused text buffer. Several methods clear it before writing, and CheckForErrors appends
        /// to whatever it already holds.
        /// </summary>
        private StringBuilder _sb = new StringBuilder();
        /// <summary>
        /// Text of the last command or script handed to a pipeline. For a chain, it holds the last
        /// command added.
        /// </summary>
        private string _cmdactive;
        protected object Host;
        protected object Environment;

        public string GetTarget()
        {
            return null;
        }

        public RunspaceSession(string populateSite)
        {
            Host = populateSite;
        }

        public bool Open()
        {
            _rs = RunspaceFactory.CreateRunspace();
            _rs.Open();
            return true;
        }

        /// <summary>
        /// Builds the credential and the WSMan connection (https://host/powershell) that Connect and ImportModule use.
        /// </summary>
        public bool Authenticate(string host, string user, string password)
        {
            // A null password becomes an empty SecureString; the string is made read-only once
            // filled.
            var secure = new System.Security.SecureString();
            foreach (char c in password ?? string.Empty)
                secure.AppendChar(c);
            secure.MakeReadOnly();
            Credential = new PSCredential(user, secure);
            Connection = new WSManConnectionInfo(new Uri("https://" + host + "/powershell"), null, (PSCredential)Credential);
            return true;
        }

        /// <summary>
        /// Replaces the runspace with one on the host; a host that refuses the user throws HcPowershellInstanceException.
        /// </summary>
        public bool Connect(string host, string user, string password)
        {
            Authenticate(host, user, password);
            // The remote runspace is opened before the old one is disposed, so a failed open
            // leaves the previous runspace in use.
            Runspace remote = RunspaceFactory.CreateRunspace((WSManConnectionInfo)Connection);
            try
            {
                remote.Open();
            }
            catch (RuntimeException ex)
            {
                // Only RuntimeException is wrapped, keeping the original as inner exception; other
                // failures pass through unchanged.
                throw new HcPowershellInstanceException(ex.Message, ex);
            }
            if (_rs != null)
                _rs.Dispose();
            _rs = remote;
            return true;
        }

        /// <summary>
        /// Imports the commands of a session on the host into the runspace (New-PSSession, Import-PSSession).
        /// </summary>
        public bool ImportModule(string host, string user, string password)
        {
            Authenticate(host, user, password);
            // Exposes the credential to the script below as $credential, which the -Credential
            // argument refers to.
            _rs.SessionStateProxy.SetVariable("credential", Credential);
            ICollection<PSObject> imported = ExecuteScript("$session = New-PSSession -ConnectionUri " + ((WSManConnectionInfo)Connection).ConnectionUri + " -Credential $credential; Import-PSSession $session");
            // True only when Import-PSSession produced at least one object. Script failures
            // surface from ExecuteScript as HcPowershellInstanceException.
            return imported.Count > 0;
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// All commands go into one pipeline, so each command's output feeds the next. errors is
        /// the pipeline's non-terminating error stream, taken after Invoke returns.
        /// </summary>
        public ICollection<PSObject> InvokeBatch(Collection<Command> commands, out PipelineReader<object> errors)
        {
            pipeline = _rs.CreatePipeline();
            foreach (Command cmd in commands)
            {
                _cmdactive = cmd.ToString();
                pipeline.Commands.Add(cmd);
            }

            ICollection<PSObject> owners = pipeline.Invoke();

            errors = pipeline.Error;

            return owners;
        }

        /// <summary>
        /// Catches only CmdletInvocationException: returns null and sets szError, so message "x"
        /// becomes "Run failed:x". On success szError is null; other exceptions propagate.
        /// </summary>
        public ICollection<PSObject> InvokeBatchWithError(Collection<Command> commands, out string szError)
        {
            try
            {
                Pipeline p = _rs.CreatePipeline();
                foreach (Command cmd in commands)
                {
                    _cmdactive = cmd.ToString();
                    p.Commands.Add(cmd);
                }
                ICollection<PSObject> coll = p.Invoke();
                szError = null;
                return coll;
            }
            catch (CmdletInvocationException e)
            {
                szError = string.Format("Run failed:{0}", e.Message);
                return null;
            }
        }

        public ICollection<PSObject> InvokeCommands(Collection<Command> commands)
        {
            pipeline = _rs.CreatePipeline();

            foreach (Command cmd in commands)
            {
                _cmdactive = cmd.ToString();
                pipeline.Commands.Add(cmd);
            }


            ICollection<PSObject> owners = pipeline.Invoke();
            return owners;
        }

        /// <summary>
        /// Runs a single command with no error handling, so any exception reaches the caller.
        /// InvokeSilently and HCPowerShellBase build on this.
        /// </summary>
        public ICollection<PSObject> InvokeCommand(Command cmd)
        {
            Pipeline pipeline = _rs.CreatePipeline();
            _cmdactive = cmd.ToString();
            pipeline.Commands.Add(cmd);

            return pipeline.Invoke();

        }

        public ICollection<PSObject> InvokeCommandWithReader(Command cmd, out PipelineReader<object> errors)
        {
            // Clears the buffer, then writes each parameter's text followed by a space.
            _sb.Length = 0;
            foreach (CommandParameter p in cmd.Parameters)
            {
                _sb.Append(p.ToString());
                _sb.Append(" ");
            }
            Pipeline pipeline = _rs.CreatePipeline();
            _cmdactive = cmd.ToString();
            pipeline.Commands.Add(cmd);

            ICollection<PSObject> owners = pipeline.Invoke();

            errors = pipeline.Error;

            return owners;

        }

        /// <summary>
        /// Same contract as InvokeBatchWithError for one command, but it does not update
        /// _cmdactive.
        /// </summary>
        public ICollection<PSObject> InvokeCommandWithError(Command cmd, out string szError)
        {

            try
            {
                Pipeline p = _rs.CreatePipeline();
                p.Commands.Add(cmd);
                ICollection<PSObject> coll = p.Invoke();
                szError = null;
                return coll;
            }
            catch (CmdletInvocationException e)
            {
                szError = string.Format("Run failed:{0}", e.Message);
                return null;
            }
        }

        public ICollection<PSObject> InvokeScript(string sz, out PipelineReader<object> errors)
        {
            pipeline = _rs.CreatePipeline();
            _cmdactive = sz;
            pipeline.Commands.AddScript(sz);

            ICollection<PSObject> results = pipeline.Invoke();

            errors = pipeline.Error;

            return results;
        }

        public ICollection<PSObject> InvokeAndCapture(Command cmd, out PipelineReader<object> errors)
        {
            try
            {
                pipeline = _rs.CreatePipeline();
                _cmdactive = cmd.ToString();
                pipeline.Commands.Add(cmd);

                ICollection<PSObject> owners = pipeline.Invoke();

                errors = pipeline.Error;

                // CheckForErrors only appends a count to _sb. Non-terminating errors do not make
                // this method throw.
                CheckForErrors(errors);

                return owners;
            }
            catch (RuntimeException ex)
            {
                // RuntimeException is rewrapped with its message only. Any other exception gets
                // the "general execption" prefix.
                throw new HcPowershellInstanceException(ex.Message);
            }
            catch (Exception ex)
            {
                throw new HcPowershellInstanceException("general execption" + ex.Message );
            }


        }

        protected void throwHcPowershell()
        {
            throw new HcPowershellInstanceException("Powershell instance exception");
        }

        public ICollection<PSObject> ExecuteScript(string sz)
        {
            pipeline = _rs.CreatePipeline();
            // A null script leaves the pipeline with no commands before Invoke.
            if (sz != null)
            {
                _sb.Length = 0;
                _sb.Append(sz);                // for diagnostic only
                pipeline.Commands.AddScript(_sb.ToString());
            }

            try
            {
                ICollection<PSObject> results = pipeline.Invoke();

                return results;

            }
            catch (Exception ex)
            {
                // Every exception is rewrapped with its message and type name, e.g. "PowerShell
                // invoking exception: boom <ParseException>".
                string szMsg = String.Format("PowerShell invoking exception: {0} <{1}>", ex.Message, ex.GetType().Name);
                throw new HcPowershellInstanceException(szMsg);
            }


        }

        public ICollection<PSObject> ExecuteWithInput(string script, IEnumerable datatosend)
        {
            try
            {
                Collection<PSObject> resultholder;

                pipeline = _rs.CreatePipeline();
                _cmdactive = script;
                pipeline.Commands.AddScript(script);

                // Each item of datatosend is passed to the script as pipeline input.
                resultholder = pipeline.Invoke(datatosend);

                return resultholder;
            }
            catch (RuntimeException ex)
            {
                throw new HcPowershellInstanceException(ex.Message);
            }

        }

        public ICollection<PSObject> ExecuteWithOutput(string script, out IList errors)
        {
            pipeline = _rs.CreatePipeline();
            _cmdactive = script;
            pipeline.Commands.AddScript(script);

            ICollection<PSObject> results = pipeline.Invoke();

            // Drains the whole error stream into a list after the run.
            errors = pipeline.Error.ReadToEnd();

            return results;
        }

        public ICollection<PSObject> ExecuteWithInputAndOutput(string script, IEnumerable datatosend, out IList errors)
        {
            pipeline = _rs.CreatePipeline();
            _cmdactive = script;
            pipeline.Commands.AddScript(script);

            ICollection<PSObject> results = pipeline.Invoke(datatosend);

            errors = pipeline.Error.ReadToEnd();

            return results;
        }

        private void CheckForErrors(PipelineReader<object> errors)
        {
            // Appends "Non-terminating errors<2>" to _sb when two errors were written.
            if (errors != null && errors.Count >= 1)
            {
                _sb.Append("Non-terminating errors<");
                _sb.Append(errors.Count);
                _sb.Append(">");
            }
        }

        public bool IsConnected()
        {
            // True only when a runspace exists and its state is Opened.
            return _rs != null && _rs.RunspaceStateInfo.State == RunspaceState.Opened;
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only the explicit Dispose path releases the runspace.
            if (disposing && _rs != null)
                this._rs.Dispose();
        }

        /// <summary>
        /// Returns null on RuntimeException, which lets callers tell a failure apart from an empty
        /// result.
        /// </summary>
        public ICollection<PSObject> InvokeSilently(Command cmd)
        {
            try
            {
                return InvokeCommand(cmd);
            }
            catch (RuntimeException)
            {
                return null;
            }
        }

    }
}
