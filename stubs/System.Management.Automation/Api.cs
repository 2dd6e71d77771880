// Stand-in for the PowerShell runtime (System.Management.Automation), which Mono does not have: the public
// types and members that the workers call, no more. What they send runs in Engine/ against the stand-in's
// state (README, "PowerShell stand-in"). This file: PowerShell, PSCommand, streams, PSObject, credentials,
// exceptions.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Management.Automation.Runspaces;
using System.Security;
using System.Text;
using System.Threading.Tasks;

namespace System.Management.Automation
{
    public sealed class PowerShell : IDisposable
    {
        PowerShell() { }

        public static PowerShell Create() => new PowerShell();

        public PSCommand Commands { get; set; } = new PSCommand();
        Runspace runspace;

        /// <summary>The runspace the commands run in; without one (nor a pool) a new local runspace, as PowerShell does.</summary>
        public Runspace Runspace
        {
            get
            {
                if (runspace == null && RunspacePool == null)
                    (runspace = RunspaceFactory.CreateRunspace()).Open();
                return runspace;
            }
            set => runspace = value;
        }

        public RunspacePool RunspacePool { get; set; }
        public PSDataStreams Streams { get; } = new PSDataStreams();
        public bool HadErrors { get; private set; }

        public PowerShell AddCommand(string cmdlet) { Commands.AddCommand(cmdlet); return this; }
        public PowerShell AddCommand(Command command) { Commands.AddCommand(command); return this; }
        public PowerShell AddScript(string script) { Commands.AddScript(script); return this; }
        public PowerShell AddParameter(string name, object value) { Commands.AddParameter(name, value); return this; }
        public PowerShell AddParameter(string name) { Commands.AddParameter(name); return this; }
        public PowerShell AddArgument(object value) { Commands.AddArgument(value); return this; }

        public Collection<PSObject> Invoke() => Invoke(null);

        /// <summary>Errors go to Streams.Error (kept until read or cleared) and set HadErrors; nothing is thrown for them.</summary>
        public Collection<PSObject> Invoke(IEnumerable input)
        {
            if (Commands.Commands.Count == 0)
                throw new InvalidOperationException("No commands are specified.");
            // With a RunspacePool set, the getter gives null and this stub runs the commands in a
            // fresh local runspace, unlike PowerShell, which takes a runspace from the pool.
            var runspace = Runspace;
            if (runspace == null)
                (runspace = RunspaceFactory.CreateRunspace()).Open();
            var errors = new List<ErrorRecord>();
            var output = runspace.Run(Commands.Commands, input, errors);
            HadErrors = errors.Count > 0;
            foreach (var e in errors)
                Streams.Error.Add(e);
            return output;
        }

        public IAsyncResult BeginInvoke() => Task.Run(() => Invoke());

        public PSDataCollection<PSObject> EndInvoke(IAsyncResult asyncResult)
        {
            var result = new PSDataCollection<PSObject>();
            foreach (var o in ((Task<Collection<PSObject>>)asyncResult).GetAwaiter().GetResult())
                result.Add(o);
            return result;
        }

        /// <summary>
        /// Empty in this stub, so nothing is interrupted; PowerShell's Stop halts the running
        /// pipeline.
        /// </summary>
        public void Stop() { }

        /// <summary>
        /// Empty in this stub, so a runspace that the Runspace getter opened stays open; PowerShell
        /// disposes a runspace it created itself.
        /// </summary>
        public void Dispose() { }
    }

    public sealed class PSCommand
    {
        public CommandCollection Commands { get; } = new CommandCollection();

        public PSCommand AddCommand(string command) { Commands.Add(command); return this; }
        public PSCommand AddCommand(string cmdlet, bool useLocalScope) { Commands.Add(new Command(cmdlet, false, useLocalScope)); return this; }
        public PSCommand AddCommand(Command command) { Commands.Add(command); return this; }
        public PSCommand AddScript(string script) { Commands.AddScript(script); return this; }
        public PSCommand AddParameter(string name, object value) { Last.Parameters.Add(name, value); return this; }
        public PSCommand AddParameter(string name) { Last.Parameters.Add(name); return this; }
        public PSCommand AddArgument(object value) { Last.Parameters.Add(null, value); return this; }
        public void Clear() => Commands.Clear();

        Command Last => Commands.Count > 0 ? Commands[Commands.Count - 1] : throw new InvalidOperationException("A command is required to add a parameter.");
    }

    /// <summary>
    /// This stub has only the Error stream, and ClearStreams clears only that; PowerShell's
    /// PSDataStreams also has Verbose, Debug, Warning, Progress and Information streams.
    /// </summary>
    public sealed class PSDataStreams
    {
        public PSDataCollection<ErrorRecord> Error { get; } = new PSDataCollection<ErrorRecord>();
        public void ClearStreams() => Error.Clear();
    }

    public class PSDataCollection<T> : IList<T>, IList
    {
        readonly List<T> items = new List<T>();
        readonly object sync = new object();

        public T this[int index] { get { lock (sync) return items[index]; } set { lock (sync) items[index] = value; } }
        object IList.this[int index] { get => this[index]; set => this[index] = (T)value; }
        public int Count { get { lock (sync) return items.Count; } }
        public bool IsReadOnly => false;
        bool IList.IsFixedSize => false;
        bool ICollection.IsSynchronized => true;
        object ICollection.SyncRoot => sync;

        public void Add(T item) { lock (sync) items.Add(item); }
        int IList.Add(object value) { Add((T)value); return Count - 1; }
        public void Clear() { lock (sync) items.Clear(); }
        public bool Contains(T item) { lock (sync) return items.Contains(item); }
        bool IList.Contains(object value) => value is T t && Contains(t);
        public void CopyTo(T[] array, int arrayIndex) { lock (sync) items.CopyTo(array, arrayIndex); }
        void ICollection.CopyTo(Array array, int index) { lock (sync) ((ICollection)items).CopyTo(array, index); }
        public int IndexOf(T item) { lock (sync) return items.IndexOf(item); }
        int IList.IndexOf(object value) => value is T t ? IndexOf(t) : -1;
        public void Insert(int index, T item) { lock (sync) items.Insert(index, item); }
        void IList.Insert(int index, object value) => Insert(index, (T)value);
        public bool Remove(T item) { lock (sync) return items.Remove(item); }
        void IList.Remove(object value) { if (value is T t) Remove(t); }
        public void RemoveAt(int index) { lock (sync) items.RemoveAt(index); }

        /// <summary>Returns what the collection holds and empties it.</summary>
        public Collection<T> ReadAll()
        {
            lock (sync)
            {
                var all = new Collection<T>(items.ToList());
                items.Clear();
                return all;
            }
        }

        public IEnumerator<T> GetEnumerator() { lock (sync) return items.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// Only a few of PowerShell's error categories are declared here.
    /// </summary>
    public enum ErrorCategory
    {
        NotSpecified = 0, InvalidArgument = 5, InvalidOperation = 8, ObjectNotFound = 13, ResourceExists = 14,
        SecurityError = 18, ParserError = 17, ConnectionError = 27, AuthenticationError = 28
    }

    public class ErrorCategoryInfo
    {
        internal ErrorCategoryInfo(ErrorCategory category, string targetName) { Category = category; TargetName = targetName; }
        public ErrorCategory Category { get; }
        public string TargetName { get; }
        /// <summary>
        /// PowerShell's ErrorCategoryInfo.ToString also shows the target type, activity and reason;
        /// this stub shows only the category and target name.
        /// </summary>
        public override string ToString() => Category + ": (" + TargetName + ")";
    }

    public class ErrorRecord
    {
        public ErrorRecord(Exception exception, string errorId, ErrorCategory errorCategory, object targetObject)
        {
            // A null exception is stored without a check in this stub, unlike PowerShell, which
            // throws ArgumentNullException.
            Exception = exception;
            FullyQualifiedErrorId = errorId;
            TargetObject = targetObject;
            CategoryInfo = new ErrorCategoryInfo(errorCategory, Convert.ToString(targetObject));
        }

        public Exception Exception { get; }
        public string FullyQualifiedErrorId { get; }
        public object TargetObject { get; }
        public ErrorCategoryInfo CategoryInfo { get; }
        public override string ToString() => Exception.Message;
    }

    public class RuntimeException : Exception
    {
        ErrorRecord errorRecord;
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
        public RuntimeException(string message, Exception innerException) : base(message, innerException) { }
        public RuntimeException(string message, Exception innerException, ErrorRecord errorRecord) : base(message, innerException) { this.errorRecord = errorRecord; }

        public virtual ErrorRecord ErrorRecord => errorRecord ?? (errorRecord = new ErrorRecord(this, GetType().Name, ErrorCategory.NotSpecified, null));
    }

    public class CmdletInvocationException : RuntimeException
    {
        public CmdletInvocationException() { }
        public CmdletInvocationException(string message) : base(message) { }
        public CmdletInvocationException(string message, Exception innerException) : base(message, innerException) { }
        public CmdletInvocationException(ErrorRecord errorRecord) : base(errorRecord.ToString(), errorRecord.Exception, errorRecord) { }
    }

    public class PSSecurityException : RuntimeException
    {
        public PSSecurityException() { }
        public PSSecurityException(string message) : base(message) { }
        public PSSecurityException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class PSSnapInException : RuntimeException
    {
        public PSSnapInException() { }
        public PSSnapInException(string message) : base(message) { }
        public PSSnapInException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class PSSnapInInfo
    {
        internal PSSnapInInfo(string name) { Name = name; }
        public string Name { get; }
        public override string ToString() => Name;
    }

    /// <summary>A runspace's event manager; the stand-in raises no events, so nothing is ever received.</summary>
    public class PSEventManager
    {
        public List<object> ReceivedEvents { get; } = new List<object>();
    }

    /// <summary>Runs a command on a runspace of its own.</summary>
    public class RunspaceInvoke : IDisposable
    {
        readonly Runspace runspace;
        public RunspaceInvoke() { runspace = RunspaceFactory.CreateRunspace(); runspace.Open(); }
        public RunspaceInvoke(Runspace runspace) { this.runspace = runspace; }
        public Collection<PSObject> Invoke(string script) => Invoke(script, null);
        public Collection<PSObject> Invoke(string script, IEnumerable input)
        {
            var pipeline = runspace.CreatePipeline(script);
            return pipeline.Invoke(input);
        }
        public void Dispose() => runspace.Dispose();
    }

    public sealed class PSCredential
    {
        public PSCredential(string userName, SecureString password) { UserName = userName; Password = password; }

        public static PSCredential Empty { get; } = new PSCredential(string.Empty, new SecureString());
        public string UserName { get; }
        public SecureString Password { get; }

        public Net.NetworkCredential GetNetworkCredential() => new Net.NetworkCredential(UserName, Password);
    }

    public abstract class PSMemberInfo
    {
        public string Name { get; protected set; }
        public abstract object Value { get; set; }
        public override string ToString() => Name + "=" + Value;
    }

    public abstract class PSPropertyInfo : PSMemberInfo { }

    public class PSNoteProperty : PSPropertyInfo
    {
        object value;
        public PSNoteProperty(string name, object value) { Name = name; this.value = value; }
        public override object Value { get => value; set => this.value = value; }
    }

    /// <summary>A public property of the object a PSObject wraps.</summary>
    public class PSProperty : PSPropertyInfo
    {
        readonly object owner;
        readonly Reflection.PropertyInfo property;
        internal PSProperty(object owner, Reflection.PropertyInfo property) { this.owner = owner; this.property = property; Name = property.Name; }
        public override object Value { get => property.GetValue(owner, null); set => property.SetValue(owner, value, null); }
    }

    public class PSMemberInfoCollection<T> : IEnumerable<T> where T : PSMemberInfo
    {
        readonly List<T> members = new List<T>();

        /// <summary>The member of that name (case-insensitive), or null.</summary>
        public T this[string name] => members.FirstOrDefault(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// A member with the same name, compared case-insensitively, is replaced in this stub,
        /// whereas PowerShell's member collections throw when a member of that name is already
        /// present.
        /// </summary>
        public void Add(T member)
        {
            members.RemoveAll(m => string.Equals(m.Name, member.Name, StringComparison.OrdinalIgnoreCase));
            members.Add(member);
        }

        public void Remove(string name) => members.RemoveAll(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase));

        public IEnumerator<T> GetEnumerator() => members.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The base object of a PSObject that only carries note properties.</summary>
    public class PSCustomObject
    {
        internal static readonly PSCustomObject SelfInstance = new PSCustomObject();
        public override string ToString() => string.Empty;
    }

    public class PSObject
    {
        readonly PSMemberInfoCollection<PSPropertyInfo> properties = new PSMemberInfoCollection<PSPropertyInfo>();

        public PSObject() : this(PSCustomObject.SelfInstance) { }

        public PSObject(object obj)
        {
            BaseObject = obj ?? throw new ArgumentNullException(nameof(obj));
            // Strings and primitive values get no properties in this stub; PowerShell's PSObject
            // still adapts their public properties, such as the Length of a string.
            if (!(obj is PSCustomObject) && !(obj is string) && !obj.GetType().IsPrimitive)
                foreach (var p in obj.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0))
                    properties.Add(new PSProperty(obj, p));
        }

        public object BaseObject { get; }
        public object ImmediateBaseObject => BaseObject;
        public PSMemberInfoCollection<PSPropertyInfo> Properties => properties;

        /// <summary>The properties as members (the stand-in's objects have no methods to list).</summary>
        public PSMemberInfoCollection<PSMemberInfo> Members
        {
            // Each read builds a new collection from the properties, so a member added to it is
            // not added to the object, unlike PowerShell's live Members collection.
            get
            {
                var members = new PSMemberInfoCollection<PSMemberInfo>();
                foreach (var p in properties)
                    members.Add(p);
                return members;
            }
        }

        public static PSObject AsPSObject(object obj) => obj as PSObject ?? new PSObject(obj);

        /// <summary>A custom object shows as @{Name=Value; ...}, any other as its base object.</summary>
        public override string ToString()
        {
            if (!(BaseObject is PSCustomObject))
                return BaseObject.ToString();
            var text = new StringBuilder("@{");
            text.Append(string.Join("; ", properties.Select(p => p.Name + "=" + Engine.Values.Text(p.Value))));
            return text.Append("}").ToString();
        }
    }
}

namespace System.Management.Automation.Language
{
    public static class CodeGeneration
    {
        /// <summary>Doubles each single quote (also the typographic ones PowerShell takes as quotes).</summary>
        public static string EscapeSingleQuotedStringContent(string value)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;
            var text = new StringBuilder(value.Length);
            foreach (var c in value)
            {
                text.Append(c);
                if (c == '\'' || c == '\u2018' || c == '\u2019' || c == '\u201a' || c == '\u201b')
                    text.Append(c);
            }
            return text.ToString();
        }
    }
}

namespace System.Management.Automation.Remoting
{
    public class PSRemotingTransportException : RuntimeException
    {
        public PSRemotingTransportException() { }
        public PSRemotingTransportException(string message) : base(message) { }
        public PSRemotingTransportException(string message, Exception innerException) : base(message, innerException) { }
    }
}
