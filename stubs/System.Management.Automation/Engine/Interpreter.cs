// Stand-in for the PowerShell runtime: runs parsed statements and Command objects on a runspace's session.
// A cmdlet goes to its handler (Handlers/, registered by [CmdletHandler]), else to PowerShell's own commands
// that the workers use (Select-Object, Where-Object, Out-String, sessions, credentials, modules...), else to
// the generic store (Generic.cs). Errors become error records; the caller's API reports them.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Management.Automation.Runspaces;
using System.Reflection;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Management.Automation.Engine
{
    /// <summary>The state of a runspace: variables, loaded modules, the connection it talks to, its PSSessions.</summary>
    internal sealed class Session
    {
        public readonly Dictionary<string, object> Variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        public readonly List<string> Modules = new List<string>();
        public readonly List<PSSession> Sessions = new List<PSSession>();
        public Connection Connection;
        public string Location = "C:\\";
        public int LastSessionId;
    }

    /// <summary>Marks a static method `IEnumerable&lt;object&gt; M(Call call)` as the handler of the named cmdlets.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class CmdletHandlerAttribute : Attribute
    {
        public CmdletHandlerAttribute(params string[] cmdlets) { Cmdlets = cmdlets; }
        public string[] Cmdlets { get; }
    }

    /// <summary>One cmdlet call as a handler sees it.</summary>
    internal sealed class Call
    {
        public string Name;
        public Dictionary<string, object> Parameters = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        public List<object> Positional = new List<object>();
        public List<object> Input = new List<object>();
        public Session Session;
        public List<ErrorRecord> Errors;

        public string Verb => Name.Contains("-") ? Name.Substring(0, Name.IndexOf('-')) : Name;
        public string Noun => Name.Contains("-") ? Name.Substring(Name.IndexOf('-') + 1) : string.Empty;
        /// <summary>The host or tenant the runspace talks to ("localhost" for a local runspace).</summary>
        public string ConnectionKey => Session.Connection?.Key ?? Connections.Local;
        public bool Has(string name) => Parameters.ContainsKey(name);
        public object this[string name] => Parameters.TryGetValue(name, out var v) ? v : null;

        /// <summary>Runs the action on this connection's state and saves what it changed.</summary>
        public T WithState<T>(Func<State, T> action) => State.With(ConnectionKey, action);

        /// <summary>What the generic store does for this call (a handler can run it, then add what the server derives).</summary>
        public List<object> Generic() => Engine.Generic.Run(this);

        public List<object> Error(string message, ErrorCategory category, object target)
        {
            Errors.Add(new ErrorRecord(new RuntimeException(message), Name + "," + category, category, target));
            return new List<object>();
        }

        public Call With(string parameter, object value)
        {
            var copy = (Call)MemberwiseClone();
            copy.Parameters = new Dictionary<string, object>(Parameters, StringComparer.OrdinalIgnoreCase) { [parameter] = value };
            copy.Input = new List<object>();
            return copy;
        }
    }

    internal sealed class Interpreter
    {
        static readonly Dictionary<string, Func<Call, List<object>>> Handlers = FindHandlers();
        static readonly Dictionary<string, string> Aliases = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["select"] = "Select-Object", ["where"] = "Where-Object", ["?"] = "Where-Object", ["cd"] = "Set-Location",
            ["sl"] = "Set-Location", ["echo"] = "Write-Output", ["icm"] = "Invoke-Command", ["ipmo"] = "Import-Module",
            ["Login-AzureRmAccount"] = "Connect-AzureRmAccount", ["Add-AzureRmAccount"] = "Connect-AzureRmAccount"
        };

        readonly Session session;
        readonly List<ErrorRecord> errors;

        public Interpreter(Session session, List<ErrorRecord> errors) { this.session = session; this.errors = errors; }

        static Dictionary<string, Func<Call, List<object>>> FindHandlers()
        {
            var table = new Dictionary<string, Func<Call, List<object>>>(StringComparer.OrdinalIgnoreCase);
            foreach (var method in typeof(Interpreter).Assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
                foreach (var cmdlet in method.GetCustomAttribute<CmdletHandlerAttribute>()?.Cmdlets ?? new string[0])
                {
                    var m = method;
                    table[cmdlet] = call => ((IEnumerable<object>)m.Invoke(null, new object[] { call }) ?? new object[0]).ToList();
                }
            return table;
        }

        /// <summary>Runs the commands as one pipeline, the output of each the input of the next.</summary>
        public Collection<PSObject> Run(IList<Command> commands, IEnumerable input)
        {
            var current = input?.Cast<object>().ToList() ?? new List<object>();
            try
            {
                foreach (var command in commands)
                {
                    if (command.IsScript)
                    {
                        session.Variables["input"] = current.ToArray();
                        current = RunStatements(Parser.Parse(command.CommandText));
                        continue;
                    }
                    var call = new Call { Name = command.CommandText, Session = session, Errors = errors, Input = current };
                    foreach (var p in command.Parameters)
                    {
                        if (p.Name == null) call.Positional.Add(p.Value);
                        else call.Parameters[p.Name.TrimStart('-').TrimEnd(':')] = p.Value ?? true;
                    }
                    current = Invoke(call);
                }
            }
            catch (RuntimeException e)
            {
                errors.Add(e.ErrorRecord);
                current = new List<object>();
            }
            return new Collection<PSObject>(current.Where(o => o != null).Select(PSObject.AsPSObject).ToList());
        }

        List<object> RunStatements(List<Statement> statements)
        {
            var output = new List<object>();
            foreach (var statement in statements)
            {
                var current = new List<object>();
                foreach (var element in statement.Pipeline)
                {
                    if (element.Expression != null)
                    {
                        current = Flatten(Eval(element.Expression));
                        continue;
                    }
                    var call = new Call { Name = element.Name, Session = session, Errors = errors, Input = current };
                    foreach (var a in element.Arguments)
                    {
                        if (a.Name == null) call.Positional.Add(Eval(a.Value));
                        else call.Parameters[a.Name] = Eval(a.Value);
                    }
                    current = Invoke(call);
                }
                if (statement.AssignTo != null)
                    session.Variables[statement.AssignTo] = current.Count == 0 ? null : current.Count == 1 ? current[0] : current.ToArray();
                else
                    output.AddRange(current);
            }
            return output;
        }

        static List<object> Flatten(object value)
        {
            if (value == null) return new List<object>();
            if (value is IEnumerable list && !(value is string) && !(value is IDictionary))
                return list.Cast<object>().ToList();
            return new List<object> { value };
        }

        List<object> Invoke(Call call)
        {
            if (Aliases.TryGetValue(call.Name, out var full))
                call.Name = full;
            try
            {
                if (Handlers.TryGetValue(call.Name, out var handler))
                    return handler(call);
                switch (call.Name.ToLowerInvariant())
                {
                    case "select-object": return Select(call);
                    case "where-object": return Where(call);
                    case "out-string": return new List<object> { OutString(call.Input) };
                    case "out-null": return new List<object>();
                    // Only positional arguments are written here. Pipeline input and -InputObject,
                    // which Write-Output passes on in PowerShell, give no output.
                    case "write-output": return call.Positional.SelectMany(Flatten).ToList();
                    case "set-location":
                        // The path is stored as given, with no check that it exists and no
                        // resolving against the current location, unlike Set-Location.
                        session.Location = Values.Text(call["Path"] ?? call.Positional.FirstOrDefault());
                        return new List<object>();
                    case "get-location": return new List<object> { session.Location };
                    case "import-module":
                        // Any name counts as imported here. No module is looked up, so
                        // PowerShell's error for a module that cannot be found never occurs.
                        foreach (var name in Flatten(call["Name"] ?? call.Positional.FirstOrDefault()))
                            if (!session.Modules.Contains(Values.Text(name), StringComparer.OrdinalIgnoreCase)) session.Modules.Add(Values.Text(name));
                        return new List<object>();
                    case "get-module": return GetModule(call);
                    case "convertto-securestring": return ConvertToSecureString(call);
                    case "new-object": return NewObject(call);
                    case "new-pssession": return NewPSSession(call);
                    case "import-pssession": return ImportPSSession(call);
                    case "remove-pssession": return RemovePSSession(call);
                    case "get-pssession": return session.Sessions.Cast<object>().ToList();
                    case "invoke-command":
                        var block = (call["ScriptBlock"] ?? call.Positional.FirstOrDefault()) as ScriptBlock;
                        if (block == null) return call.Error("Invoke-Command needs a script block.", ErrorCategory.InvalidArgument, null);
                        // The block runs in this runspace and ignores -Session, -ComputerName and
                        // -ArgumentList, whereas Invoke-Command runs it on the given session or
                        // computer.
                        return RunStatements(block.Statements);
                }
                return Generic.Run(call);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                return call.Error(e.InnerException.Message, ErrorCategory.NotSpecified, null);
            }
            catch (Exception e)
            {
                return call.Error(e.Message, e is Remoting.PSRemotingTransportException ? ErrorCategory.ConnectionError : ErrorCategory.NotSpecified, null);
            }
        }

        object Eval(Expr expr)
        {
            switch (expr)
            {
                case Literal l: return l.Value;
                case ExpandString s: return Expand(s.Text);
                case VariableRef v: return Variable(v.Name);
                case Member m: return Values.Property(Eval(m.Target), m.Name);
                case ArrayExpr a: return a.Items.Select(Eval).ToArray();
                case HashExpr h:
                    var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
                    foreach (var p in h.Pairs) table[p.Key] = Eval(p.Value);
                    return table;
                case SubPipeline p:
                    var result = RunStatements(p.Statements);
                    return p.AsArray || result.Count != 1 ? result.ToArray() : result[0];
                case ScriptBlock b: return b;
                case Binary b: return Compare(b.Operator, Eval(b.Left), b.Operator == "and" || b.Operator == "or" ? null : Eval(b.Right), b);
            }
            throw new InvalidOperationException("Unknown expression");
        }

        object Variable(string name)
        {
            switch (name.ToLowerInvariant())
            {
                case "true": return true;
                case "false": return false;
                case "null": return null;
            }
            // The stand-in's cmdlets are not script functions, so a function's text is empty.
            if (name.StartsWith("function:", StringComparison.OrdinalIgnoreCase))
                return new ScriptBlock { Text = string.Empty, Statements = new List<Statement>() };
            if (name.StartsWith("env:", StringComparison.OrdinalIgnoreCase))
                return Environment.GetEnvironmentVariable(name.Substring(4));
            return session.Variables.TryGetValue(name, out var value) ? value : null;
        }

        string Expand(string text) =>
            Regex.Replace(text, @"`\$|\$\{([^}]+)\}|\$([A-Za-z_][\w:]*)", m =>
                m.Value == "`$" ? "$" : Values.Text(Variable(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value)));

        object Compare(string op, object left, object right, Binary b)
        {
            if (op == "and") return Values.IsTrue(left) && Values.IsTrue(Eval(b.Right));
            if (op == "or") return Values.IsTrue(left) || Values.IsTrue(Eval(b.Right));
            left = Values.Unwrap(left);
            right = Values.Unwrap(right);
            if (op == "contains" || op == "notcontains")
                return Flatten(left).Any(i => Equal(i, right)) == (op == "contains");
            if (left is IEnumerable list && !(left is string) && (op == "eq" || op == "ne" || op == "like" || op == "match"))
                return list.Cast<object>().Where(i => Values.IsTrue(Compare(op, i, right, b))).ToArray();
            var l = Values.Text(left);
            var r = Values.Text(right);
            switch (op)
            {
                case "eq": return Equal(left, right);
                case "ne": return !Equal(left, right);
                case "like": return Like(l, r);
                case "notlike": return !Like(l, r);
                case "match": return Regex.IsMatch(l, r, RegexOptions.IgnoreCase);
                case "notmatch": return !Regex.IsMatch(l, r, RegexOptions.IgnoreCase);
            }
            // Equality above is case-insensitive text, with booleans compared by truth. Ordering
            // is numeric only when both sides parse as double, else case-insensitive text.
            // PowerShell instead converts the right operand to the left operand's type.
            var order = double.TryParse(l, out var x) && double.TryParse(r, out var y) ? x.CompareTo(y) : string.Compare(l, r, StringComparison.OrdinalIgnoreCase);
            return op == "gt" ? order > 0 : op == "lt" ? order < 0 : op == "ge" ? order >= 0 : order <= 0;
        }

        internal static bool Equal(object left, object right) =>
            left is bool || right is bool
                ? Values.IsTrue(left) == Values.IsTrue(right)
                : string.Equals(Values.Text(Values.Unwrap(left)), Values.Text(Values.Unwrap(right)), StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Only * and ? are wildcards here. PowerShell's [a-z] bracket ranges are matched as
        /// literal text because the pattern is escaped.
        /// </summary>
        static bool Like(string text, string pattern) =>
            Regex.IsMatch(text, "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        List<object> Select(Call call)
        {
            // Only -First, -Last, -ExpandProperty and -Property are honoured. Others such as -Skip
            // or -Unique are ignored.
            IEnumerable<object> items = call.Input;
            if (call["First"] != null) items = items.Take(Convert.ToInt32(Values.Unwrap(call["First"])));
            if (call["Last"] != null) items = items.Reverse().Take(Convert.ToInt32(Values.Unwrap(call["Last"]))).Reverse();
            if (call["ExpandProperty"] != null)
                return items.SelectMany(i => Flatten(Values.Property(i, Values.Text(call["ExpandProperty"])))).ToList();
            var names = Flatten(call["Property"] ?? call.Positional.FirstOrDefault()).Select(Values.Text).ToList();
            if (names.Count == 0)
                return items.ToList();
            return items.Select(i =>
            {
                var o = new PSObject();
                foreach (var n in names) o.Properties.Add(new PSNoteProperty(n, Values.Property(i, n)));
                return (object)o;
            }).ToList();
        }

        List<object> Where(Call call)
        {
            if ((call["FilterScript"] ?? call.Positional.FirstOrDefault()) is ScriptBlock block)
                return call.Input.Where(i =>
                {
                    session.Variables["_"] = i;
                    return RunStatements(block.Statements).Any(Values.IsTrue);
                }).ToList();
            var property = Values.Text(call["Property"] ?? call.Positional.FirstOrDefault());
            // Case-sensitive forms such as -ceq and the -in/-notin operators are not listed. A
            // call using only them falls to the truthiness test of the property.
            var op = new[] { "eq", "ne", "like", "notlike", "match", "notmatch", "gt", "lt", "ge", "le", "contains", "notcontains" }.FirstOrDefault(call.Has);
            if (op == null)
                return call.Input.Where(i => Values.IsTrue(Values.Property(i, property))).ToList();
            return call.Input.Where(i => Values.IsTrue(Compare(op, Values.Property(i, property), call[op], null))).ToList();
        }

        /// <summary>The objects as text: a custom object as a list of "Name : Value" lines, any other as its ToString().</summary>
        static string OutString(List<object> input)
        {
            var text = new StringBuilder();
            foreach (var item in input)
            {
                // Custom objects always come out in list form here, whereas PowerShell's default
                // view shows one with at most four properties as a table.
                if (item is PSObject o && o.BaseObject is PSCustomObject)
                {
                    var width = o.Properties.Select(p => p.Name.Length).DefaultIfEmpty(0).Max();
                    text.AppendLine();
                    foreach (var p in o.Properties)
                        text.Append(p.Name.PadRight(width)).Append(" : ").AppendLine(Values.Text(p.Value));
                }
                else text.AppendLine(Values.Text(item));
            }
            return text.ToString();
        }

        List<object> GetModule(Call call)
        {
            var names = new[] { "Microsoft.PowerShell.Management", "Microsoft.PowerShell.Security", "Microsoft.PowerShell.Utility" }.Concat(session.Modules);
            var wanted = Values.Text(call["Name"] ?? call.Positional.FirstOrDefault());
            return names.Where(n => wanted.Length == 0 || Like(n, wanted)).Select(n =>
            {
                var o = new PSObject();
                o.Properties.Add(new PSNoteProperty("Name", n));
                o.Properties.Add(new PSNoteProperty("ModuleType", n.StartsWith("Microsoft.PowerShell.") ? "Manifest" : "Script"));
                return (object)o;
            }).ToList();
        }

        static List<object> ConvertToSecureString(Call call)
        {
            // Without -AsPlainText, PowerShell reads an encrypted standard string, but this stub
            // only reports an error. It also does not require -Force with -AsPlainText, as Windows
            // PowerShell does.
            if (!call.Has("AsPlainText"))
                return call.Error("Only -AsPlainText strings can be converted here.", ErrorCategory.InvalidArgument, null);
            var secure = new SecureString();
            foreach (var c in Values.Text(call["String"] ?? call.Positional.FirstOrDefault()))
                secure.AppendChar(c);
            secure.MakeReadOnly();
            return new List<object> { secure };
        }

        static List<object> NewObject(Call call)
        {
            var name = Values.Text(call["TypeName"] ?? call.Positional.FirstOrDefault());
            // The name is resolved case-insensitively in this assembly, then by Type.GetType.
            // PowerShell's type accelerators and its retry with a System. prefix are not applied,
            // and -Property is ignored.
            var type = typeof(PSObject).Assembly.GetType(name, false, true) ?? Type.GetType(name, false, true);
            if (type == null)
                return call.Error("Cannot find type [" + name + "].", ErrorCategory.InvalidArgument, name);
            var args = Flatten(call["ArgumentList"] ?? call.Positional.Skip(1).FirstOrDefault()).Select(Values.Unwrap).ToArray();
            return new List<object> { Activator.CreateInstance(type, args) };
        }

        List<object> NewPSSession(Call call)
        {
            var uri = Values.Text(call["ConnectionUri"]);
            var host = uri.Length > 0 ? new Uri(uri).Host : Values.Text(call["ComputerName"] ?? Connections.Local);
            var credential = Values.Unwrap(call["Credential"]) as PSCredential ?? session.Connection?.Credential;
            var created = new PSSession(++session.LastSessionId, Connections.SignIn(host, credential));
            session.Sessions.Add(created);
            return new List<object> { created };
        }

        /// <summary>Imports the commands of the session given (else the runspace's last one; a remote runspace imports its own).</summary>
        List<object> ImportPSSession(Call call)
        {
            var source = Values.Unwrap(call["Session"] ?? call.Positional.FirstOrDefault()) as PSSession ?? session.Sessions.LastOrDefault();
            var connection = source?.Connection ?? session.Connection;
            if (connection == null)
                return call.Error("Cannot bind argument to parameter 'Session' because it is null.", ErrorCategory.InvalidArgument, null);
            // No command proxies are generated, unlike Import-PSSession. Importing only switches
            // this runspace's connection, so later calls here run against that connection's store.
            session.Connection = connection;
            var module = "tmp_" + connection.Key;
            if (!session.Modules.Contains(module)) session.Modules.Add(module);
            var o = new PSObject();
            o.Properties.Add(new PSNoteProperty("Name", module));
            o.Properties.Add(new PSNoteProperty("ModuleType", "Script"));
            return new List<object> { o };
        }

        List<object> RemovePSSession(Call call)
        {
            // Only a session object is accepted. PowerShell's -Id, -Name and -ComputerName
            // selections end in this error here.
            if (!(Values.Unwrap(call["Session"] ?? call.Positional.FirstOrDefault()) is PSSession target))
                return call.Error("Cannot bind argument to parameter 'Session' because it is null.", ErrorCategory.InvalidArgument, null);
            session.Sessions.Remove(target);
            return new List<object>();
        }
    }
}
