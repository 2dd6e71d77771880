// Stand-in for the PowerShell runtime (System.Management.Automation.Runspaces): runspaces, local or over
// WSMan, commands and pipelines, as the workers call them. A runspace holds its session (variables, modules,
// the connection it talks to); what it runs goes to Engine/ (README, "PowerShell stand-in").
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Management.Automation.Engine;

namespace System.Management.Automation.Runspaces
{
    public enum RunspaceState { BeforeOpen, Opening, Opened, Closed, Closing, Broken, Disconnecting, Disconnected, Connecting }

    public sealed class RunspaceStateInfo
    {
        internal RunspaceStateInfo(RunspaceState state, Exception reason) { State = state; Reason = reason; }
        public RunspaceState State { get; }
        public Exception Reason { get; }
        public override string ToString() => State.ToString();
    }

    public enum AuthenticationMechanism { Default, Basic, Negotiate, NegotiateWithImplicitCredential, Credssp, Digest, Kerberos }

    public abstract class RunspaceConnectionInfo
    {
        public PSCredential Credential { get; set; }
        public AuthenticationMechanism AuthenticationMechanism { get; set; }
    }

    public sealed class WSManConnectionInfo : RunspaceConnectionInfo
    {
        /// <summary>
        /// ShellUri stays null here. PowerShell's parameterless WSManConnectionInfo fills in the
        /// default Microsoft.PowerShell shell URI.
        /// </summary>
        public WSManConnectionInfo() : this(new Uri("http://localhost:5985/wsman"), null, null) { }

        public WSManConnectionInfo(Uri uri, string shellUri, PSCredential credential)
        {
            ConnectionUri = uri;
            ShellUri = shellUri;
            Credential = credential;
        }

        public Uri ConnectionUri { get; set; }
        public string ShellUri { get; set; }
        public string ComputerName => ConnectionUri.Host;
    }

    /// <summary>The snap-ins a local runspace loads; each becomes a module of the runspace.</summary>
    public sealed class RunspaceConfiguration
    {
        RunspaceConfiguration() { }
        internal readonly List<string> SnapIns = new List<string>();

        public static RunspaceConfiguration Create() => new RunspaceConfiguration();

        public PSSnapInInfo AddPSSnapIn(string name, out PSSnapInException warning)
        {
            if (string.IsNullOrWhiteSpace(name))
                throw new PSArgumentException("The snap-in name is empty.");
            // Any non-blank name is accepted and the warning is always null, with no check that
            // the snap-in is registered. PowerShell throws PSArgumentException for a snap-in that
            // is not installed.
            warning = null;
            SnapIns.Add(name);
            return new PSSnapInInfo(name);
        }
    }

    public sealed class SessionStateProxy
    {
        readonly Runspace runspace;
        internal SessionStateProxy(Runspace runspace) { this.runspace = runspace; }
        public void SetVariable(string name, object value) => runspace.Session.Variables[name] = value;
        public object GetVariable(string name) => runspace.Session.Variables.TryGetValue(name, out var v) ? v : null;
    }

    public class Runspace : IDisposable
    {
        [ThreadStatic] static Runspace defaultRunspace;

        internal Runspace(RunspaceConnectionInfo connectionInfo, RunspaceConfiguration configuration)
        {
            ConnectionInfo = connectionInfo;
            Session = new Session();
            foreach (var snapIn in configuration?.SnapIns ?? new List<string>())
                Session.Modules.Add(snapIn);
            SessionStateProxy = new SessionStateProxy(this);
            RunspaceStateInfo = new RunspaceStateInfo(RunspaceState.BeforeOpen, null);
        }

        public static Runspace DefaultRunspace { get => defaultRunspace; set => defaultRunspace = value; }

        public RunspaceConnectionInfo ConnectionInfo { get; }
        public RunspaceStateInfo RunspaceStateInfo { get; private set; }
        public SessionStateProxy SessionStateProxy { get; }
        public PSEventManager Events { get; } = new PSEventManager();
        internal Session Session { get; }

        /// <summary>A WSMan runspace signs in to its host here: a wrong user or password throws, and the runspace is Broken.</summary>
        public void Open()
        {
            if (RunspaceStateInfo.State != RunspaceState.BeforeOpen)
                throw new InvalidRunspaceStateException("The runspace is " + RunspaceStateInfo.State + "; only a new runspace can be opened.");
            try
            {
                if (ConnectionInfo is WSManConnectionInfo wsman)
                    Session.Connection = Connections.SignIn(wsman.ConnectionUri.Host, wsman.Credential);
                RunspaceStateInfo = new RunspaceStateInfo(RunspaceState.Opened, null);
            }
            catch (Exception e)
            {
                RunspaceStateInfo = new RunspaceStateInfo(RunspaceState.Broken, e);
                throw;
            }
        }

        public void Close() => RunspaceStateInfo = new RunspaceStateInfo(RunspaceState.Closed, null);

        public Pipeline CreatePipeline() => new Pipeline(this);

        public Pipeline CreatePipeline(string command)
        {
            var pipeline = new Pipeline(this);
            pipeline.Commands.AddScript(command);
            return pipeline;
        }

        public void Dispose() => Close();

        internal Collection<PSObject> Run(IList<Command> commands, IEnumerable input, List<ErrorRecord> errors)
        {
            if (RunspaceStateInfo.State != RunspaceState.Opened)
                throw new InvalidRunspaceStateException("The runspace is not open (state " + RunspaceStateInfo.State + ").");
            return new Interpreter(Session, errors).Run(commands, input);
        }
    }

    public class InvalidRunspaceStateException : Exception
    {
        public InvalidRunspaceStateException(string message) : base(message) { }
    }

    public static class RunspaceFactory
    {
        public static Runspace CreateRunspace() => new Runspace(null, null);
        public static Runspace CreateRunspace(RunspaceConfiguration runspaceConfiguration) => new Runspace(null, runspaceConfiguration);
        public static Runspace CreateRunspace(RunspaceConnectionInfo connectionInfo) => new Runspace(connectionInfo, null);
        /// <summary>
        /// Both counts are ignored and never checked. PowerShell throws for a maximum below one or
        /// for a minimum above the maximum.
        /// </summary>
        public static RunspacePool CreateRunspacePool(int minRunspaces, int maxRunspaces) => new RunspacePool();
    }

    /// <summary>A pool of local runspaces; the stand-in runs one command at a time, so it hands out a single one.</summary>
    public sealed class RunspacePool : IDisposable
    {
        internal RunspacePool() { }
        /// <summary>
        /// Open, Close and Dispose do nothing here, so the pool holds no runspaces and never
        /// changes state. A PowerShell pool opens and closes its runspaces.
        /// </summary>
        public void Open() { }
        public void Close() { }
        public void Dispose() { }
    }

    /// <summary>A remote session, as New-PSSession gives it.</summary>
    public sealed class PSSession
    {
        internal PSSession(int id, Connection connection) { Id = id; Connection = connection; Name = "Session" + id; }
        public int Id { get; }
        public string Name { get; }
        public string ComputerName => Connection.Key;
        internal Connection Connection { get; }
        public override string ToString() => "[PSSession]" + Name;
    }

    public sealed class CommandParameter
    {
        public CommandParameter(string name) : this(name, null) { }
        public CommandParameter(string name, object value) { Name = name; Value = value; }
        public string Name { get; }
        public object Value { get; }
        public override string ToString() => Name == null ? Convert.ToString(Value) : Value == null ? Name : Name + " " + Value;
    }

    public sealed class CommandParameterCollection : Collection<CommandParameter>
    {
        public void Add(string name) => Add(new CommandParameter(name));
        public void Add(string name, object value) => Add(new CommandParameter(name, value));
    }

    public sealed class Command
    {
        public Command(string command) : this(command, false) { }
        public Command(string command, bool isScript) : this(command, isScript, false) { }
        public Command(string command, bool isScript, bool useLocalScope)
        {
            CommandText = command ?? throw new ArgumentNullException(nameof(command));
            IsScript = isScript;
            UseLocalScope = useLocalScope;
        }

        public string CommandText { get; }
        public bool IsScript { get; }
        public bool UseLocalScope { get; }
        public CommandParameterCollection Parameters { get; } = new CommandParameterCollection();
        public override string ToString() => CommandText;
    }

    public sealed class CommandCollection : Collection<Command>
    {
        public void Add(string command) => Add(new Command(command));
        public void AddScript(string scriptContents) => Add(new Command(scriptContents, true));
        public void AddScript(string scriptContents, bool useLocalScope) => Add(new Command(scriptContents, true, useLocalScope));
    }

    /// <summary>The commands run as one pipeline; an error record throws CmdletInvocationException, as a terminating error does.</summary>
    public class Pipeline : IDisposable
    {
        readonly Runspace runspace;
        internal Pipeline(Runspace runspace) { this.runspace = runspace; }

        public CommandCollection Commands { get; } = new CommandCollection();
        /// <summary>
        /// Invoke never writes to this reader, so it stays empty. In PowerShell, a synchronous
        /// Invoke leaves non-terminating errors in this reader and returns normally.
        /// </summary>
        public PipelineReader<object> Error { get; } = new PipelineReader<object>();
        public PipelineReader<PSObject> Output { get; } = new PipelineReader<PSObject>();

        public Collection<PSObject> Invoke() => Invoke(null);

        public Collection<PSObject> Invoke(IEnumerable input)
        {
            if (Commands.Count == 0)
                throw new InvalidPipelineStateException("No commands are specified.");
            var errors = new List<ErrorRecord>();
            var output = runspace.Run(Commands, input, errors);
            if (errors.Count > 0)
                throw new CmdletInvocationException(errors[0]);
            return output;
        }

        /// <summary>
        /// Stop does nothing here, whereas PowerShell's Pipeline.Stop halts a running pipeline.
        /// </summary>
        public void Stop() { }
        public void Dispose() { }
    }

    public class InvalidPipelineStateException : Exception
    {
        public InvalidPipelineStateException(string message) : base(message) { }
    }

    public class PipelineReader<T>
    {
        readonly Queue<T> items = new Queue<T>();
        internal void Write(T item) => items.Enqueue(item);

        public int Count => items.Count;
        public bool EndOfPipeline => items.Count == 0;
        public T Read() => items.Count > 0 ? items.Dequeue() : default(T);
        public Collection<T> ReadToEnd()
        {
            var all = new Collection<T>(items.ToList());
            items.Clear();
            return all;
        }
    }
}

namespace System.Management.Automation
{
    public class PSArgumentException : ArgumentException
    {
        public PSArgumentException(string message) : base(message) { }
    }
}
