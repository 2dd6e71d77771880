// Stand-in for the PowerShell runtime: the parser of the script subset that the workers send (statements,
// `$v = ...`, named, switch and `-p:$false` parameters, quoting, @{...}, (...), {...}, pipes, simple
// comparisons, `param(...)`). Not PowerShell's grammar: what lies outside the subset is a parse error.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace System.Management.Automation.Engine
{
    internal sealed class Statement
    {
        public string AssignTo;
        public List<Element> Pipeline = new List<Element>();
    }

    /// <summary>A pipeline element: a command with its arguments, or (first in a pipeline only) an expression.</summary>
    internal sealed class Element
    {
        public string Name;
        public Expr Expression;
        public List<Argument> Arguments = new List<Argument>();
    }

    /// <summary>A named argument (Name without the dash) or a positional one (Name null).</summary>
    internal sealed class Argument
    {
        public string Name;
        public Expr Value;
    }

    internal abstract class Expr { }
    internal sealed class Literal : Expr { public object Value; }
    internal sealed class VariableRef : Expr { public string Name; }
    internal sealed class Member : Expr { public Expr Target; public string Name; }
    internal sealed class ArrayExpr : Expr { public List<Expr> Items = new List<Expr>(); }
    internal sealed class HashExpr : Expr { public List<KeyValuePair<string, Expr>> Pairs = new List<KeyValuePair<string, Expr>>(); }
    internal sealed class SubPipeline : Expr { public List<Statement> Statements; public bool AsArray; }
    internal sealed class Binary : Expr { public string Operator; public Expr Left, Right; }
    internal sealed class ExpandString : Expr { public string Text; }

    internal sealed class ScriptBlock : Expr
    {
        public string Text;
        public List<Statement> Statements;
        public override string ToString() => Text;
    }

    internal sealed class ParseException : RuntimeException
    {
        public ParseException(string message) : base(message) { }
    }

    internal sealed class Parser
    {
        /// <summary>
        /// PowerShell reads each command's parameter metadata to decide whether a dashed name
        /// without a colon is a switch. Here a name is a switch only if it is in this list or is
        /// followed by nothing, or by another dash and a letter; any other switch takes the next
        /// word as its value.
        /// </summary>
        static readonly HashSet<string> Switches = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "Force", "AsPlainText", "AllowRedirection", "AllowClobber", "WhatIf", "ListAvailable", "Shared", "Room",
            "Equipment", "Archive", "PublicFolder", "Detailed", "All", "DisableNameChecks", "Unique"
        };
        static readonly HashSet<string> Operators = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "eq", "ne", "like", "notlike", "match", "notmatch", "gt", "lt", "ge", "le", "contains", "notcontains", "and", "or"
        };

        readonly string text;
        int pos;

        Parser(string text) { this.text = text; }

        public static List<Statement> Parse(string script)
        {
            var parser = new Parser(script ?? string.Empty);
            var statements = parser.Statements('\0');
            if (parser.pos < parser.text.Length)
                throw parser.Error("Unexpected '" + parser.text[parser.pos] + "'");
            return statements;
        }

        char Peek => pos < text.Length ? text[pos] : '\0';
        char PeekAt(int offset) => pos + offset < text.Length ? text[pos + offset] : '\0';
        ParseException Error(string message) => new ParseException(message + " at position " + pos + " of: " + text);

        void SkipBlanks()
        {
            while (pos < text.Length)
            {
                if (text[pos] == ' ' || text[pos] == '\t') pos++;
                else if (text[pos] == '`' && (PeekAt(1) == '\n' || PeekAt(1) == '\r')) pos += 2;
                else if (text[pos] == '#') { while (pos < text.Length && text[pos] != '\n') pos++; }
                else break;
            }
        }

        void SkipSpace()
        {
            while (true)
            {
                SkipBlanks();
                if (Peek == '\r' || Peek == '\n') pos++;
                else break;
            }
        }

        List<Statement> Statements(char end)
        {
            var list = new List<Statement>();
            while (true)
            {
                SkipSpace();
                while (Peek == ';') { pos++; SkipSpace(); }
                if (pos >= text.Length || Peek == end)
                    return list;
                var statement = Statement();
                if (statement != null)
                    list.Add(statement);
                SkipBlanks();
                if (Peek == ';' || Peek == '\n' || Peek == '\r') pos++;
                else if (pos < text.Length && Peek != end) throw Error("Unexpected '" + Peek + "'");
            }
        }

        Statement Statement()
        {
            var statement = new Statement();
            // The param block is skipped and yields no statement, so its parameters, types and
            // default values have no effect here, unlike PowerShell, which binds them.
            if (IsWord("param") && text.Substring(pos + 5).TrimStart().StartsWith("("))
            {
                pos += 5;
                SkipBlanks();
                Balanced('(', ')');
                return null;
            }
            if (Peek == '$')
            {
                var start = pos;
                var variable = Variable();
                SkipBlanks();
                if (Peek == '=' && PeekAt(1) != '=')
                {
                    pos++;
                    statement.AssignTo = ((VariableRef)variable).Name;
                    SkipSpace();
                }
                else pos = start;
            }
            while (true)
            {
                SkipBlanks();
                statement.Pipeline.Add(Element(statement.Pipeline.Count == 0));
                SkipBlanks();
                if (Peek != '|')
                    return statement;
                pos++;
                SkipSpace();
            }
        }

        bool IsWord(string word) =>
            string.Compare(text, pos, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) == 0 &&
            !char.IsLetterOrDigit(PeekAt(word.Length)) && PeekAt(word.Length) != '-';

        Element Element(bool first)
        {
            var c = Peek;
            if (first && !(char.IsLetter(c) || c == '?' || c == '%' || c == '_'))
                return new Element { Expression = Comparison() };
            var element = new Element { Name = BareWord() };
            if (element.Name.Length == 0)
                throw Error("A command name is missing");
            while (true)
            {
                SkipBlanks();
                c = Peek;
                if (c == '\0' || c == ';' || c == '|' || c == '\n' || c == '\r' || c == ')' || c == '}')
                    return element;
                if (c == '-' && (char.IsLetter(PeekAt(1)) || PeekAt(1) == '_'))
                {
                    pos++;
                    var name = new StringBuilder();
                    while (char.IsLetterOrDigit(Peek) || Peek == '_') name.Append(text[pos++]);
                    var argument = new Argument { Name = name.ToString() };
                    if (Peek == ':')
                    {
                        pos++;
                        argument.Value = ArgumentValue();
                    }
                    else
                    {
                        SkipBlanks();
                        c = Peek;
                        var ends = c == '\0' || c == ';' || c == '|' || c == '\n' || c == '\r' || c == ')' || c == '}' ||
                                   (c == '-' && char.IsLetter(PeekAt(1)));
                        argument.Value = ends || Switches.Contains(argument.Name) ? new Literal { Value = true } : ArgumentValue();
                    }
                    element.Arguments.Add(argument);
                }
                else element.Arguments.Add(new Argument { Value = ArgumentValue() });
            }
        }

        /// <summary>A value in argument mode: bare words are strings; a comma list is an array.</summary>
        Expr ArgumentValue() => List(true);

        Expr Comparison()
        {
            var left = ExpressionList();
            while (true)
            {
                SkipBlanks();
                if (Peek != '-' || !char.IsLetter(PeekAt(1)))
                    return left;
                var start = pos++;
                var op = new StringBuilder();
                while (char.IsLetter(Peek)) op.Append(text[pos++]);
                var name = op.ToString().ToLowerInvariant();
                // A c or i prefix is dropped, so -ceq parses as eq and the case-sensitive
                // comparison is lost, where PowerShell keeps -ceq distinct from -eq.
                if (name.Length > 1 && (name[0] == 'c' || name[0] == 'i') && Operators.Contains(name.Substring(1)) && name != "contains")
                    name = name.Substring(1);
                if (!Operators.Contains(name))
                {
                    pos = start;
                    return left;
                }
                SkipSpace();
                // Every operator chains left to right at one level, so $a -eq 1 -and $b -eq 2
                // parses as (($a -eq 1) -and $b) -eq 2; PowerShell binds -and and -or looser than
                // comparisons.
                left = new Binary { Operator = name, Left = left, Right = ExpressionList() };
            }
        }

        Expr ExpressionList() => List(false);

        Expr List(bool argumentMode)
        {
            var first = Primary(argumentMode);
            SkipBlanks();
            if (Peek != ',')
                return first;
            var array = new ArrayExpr();
            array.Items.Add(first);
            while (Peek == ',')
            {
                pos++;
                SkipSpace();
                array.Items.Add(Primary(argumentMode));
                SkipBlanks();
            }
            return array;
        }

        Expr Primary(bool argumentMode)
        {
            SkipBlanks();
            var c = Peek;
            Expr value;
            if (c == '\'') value = new Literal { Value = SingleQuoted() };
            else if (c == '"') value = DoubleQuoted();
            else if (c == '$') value = Variable();
            else if (c == '@' && PeekAt(1) == '{') { pos++; value = Hashtable(); }
            else if (c == '@' && PeekAt(1) == '(') { pos += 2; value = new SubPipeline { Statements = Statements(')'), AsArray = true }; Expect(')'); }
            else if (c == '(') { pos++; value = new SubPipeline { Statements = Statements(')') }; Expect(')'); }
            else if (c == '{') value = Block();
            else if (char.IsDigit(c) || (c == '-' && char.IsDigit(PeekAt(1)))) value = Number(argumentMode);
            else if (argumentMode || char.IsLetter(c)) value = new Literal { Value = BareWord() };
            else throw Error("Unexpected '" + c + "'");
            // Members are read only after variables, subexpressions and the like, and never as
            // method calls, so 'abc'.Length and $x.Trim() fail here, though PowerShell accepts
            // both.
            while (Peek == '.' && (char.IsLetter(PeekAt(1)) || PeekAt(1) == '_') && !(value is Literal))
            {
                pos++;
                var name = new StringBuilder();
                while (char.IsLetterOrDigit(Peek) || Peek == '_') name.Append(text[pos++]);
                value = new Member { Target = value, Name = name.ToString() };
            }
            return value;
        }

        void Expect(char c)
        {
            SkipSpace();
            if (Peek != c)
                throw Error("'" + c + "' expected");
            pos++;
        }

        string BareWord()
        {
            var word = new StringBuilder();
            while (pos < text.Length)
            {
                var c = text[pos];
                if (char.IsWhiteSpace(c) || c == ';' || c == '|' || c == ',' || c == '(' || c == ')' || c == '{' || c == '}' || c == '\'' || c == '"')
                    break;
                word.Append(c);
                pos++;
            }
            return word.ToString();
        }

        Expr Number(bool argumentMode)
        {
            var start = pos;
            // Forms such as 0x10 or 1kb parse as neither long nor double, so they become a string
            // in argument mode and an error otherwise, where PowerShell gives 16 and 1024.
            var word = BareWord();
            if (long.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out var n))
                return new Literal { Value = n >= int.MinValue && n <= int.MaxValue ? (object)(int)n : n };
            if (double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out var d))
                return new Literal { Value = d };
            if (argumentMode)
                return new Literal { Value = word };
            pos = start;
            throw Error("Bad number '" + word + "'");
        }

        string SingleQuoted()
        {
            pos++;
            var value = new StringBuilder();
            while (true)
            {
                if (pos >= text.Length) throw Error("Missing closing quote");
                var c = text[pos++];
                if (c == '\'')
                {
                    if (Peek != '\'') return value.ToString();
                    pos++;
                }
                value.Append(c);
            }
        }

        Expr DoubleQuoted()
        {
            pos++;
            var value = new StringBuilder();
            while (true)
            {
                if (pos >= text.Length) throw Error("Missing closing quote");
                var c = text[pos++];
                if (c == '"')
                {
                    if (Peek != '"') break;
                    pos++;
                }
                else if (c == '`' && pos < text.Length)
                {
                    var e = text[pos++];
                    // Escapes other than n, t, r, 0 and $ give the character itself, so `a or `e
                    // yield a or e rather than PowerShell's control characters.
                    value.Append(e == 'n' ? "\n" : e == 't' ? "\t" : e == 'r' ? "\r" : e == '0' ? "\0" : e == '$' ? "`$" : e.ToString());
                    continue;
                }
                value.Append(c);
            }
            return new ExpandString { Text = value.ToString() };
        }

        Expr Variable()
        {
            pos++;
            var name = new StringBuilder();
            if (Peek == '{')
            {
                pos++;
                while (pos < text.Length && Peek != '}') name.Append(text[pos++]);
                Expect('}');
            }
            else
                while (char.IsLetterOrDigit(Peek) || Peek == '_' || (Peek == ':' && name.Length > 0 && char.IsLetter(PeekAt(1)))) name.Append(text[pos++]);
            if (name.Length == 0)
                throw Error("A variable name is missing");
            return new VariableRef { Name = name.ToString() };
        }

        Expr Hashtable()
        {
            pos++;
            var hash = new HashExpr();
            while (true)
            {
                SkipSpace();
                while (Peek == ';') { pos++; SkipSpace(); }
                if (Peek == '}') { pos++; return hash; }
                string key;
                if (Peek == '\'') key = SingleQuoted();
                else if (Peek == '"') key = ((ExpandString)DoubleQuoted()).Text;
                else
                {
                    var k = new StringBuilder();
                    while (char.IsLetterOrDigit(Peek) || Peek == '_' || Peek == '-') k.Append(text[pos++]);
                    key = k.ToString();
                }
                if (key.Length == 0) throw Error("A hashtable key is missing");
                SkipBlanks();
                Expect('=');
                SkipSpace();
                hash.Pairs.Add(new KeyValuePair<string, Expr>(key, Comparison()));
            }
        }

        ScriptBlock Block()
        {
            var start = pos + 1;
            var end = Balanced('{', '}');
            var inner = text.Substring(start, end - start - 1);
            return new ScriptBlock { Text = inner, Statements = Parse(inner) };
        }

        /// <summary>Skips a bracketed run (quotes inside taken into account) and returns the position after it.</summary>
        int Balanced(char open, char close)
        {
            if (Peek != open) throw Error("'" + open + "' expected");
            var depth = 0;
            while (pos < text.Length)
            {
                var c = text[pos];
                if (c == '\'') { SingleQuoted(); continue; }
                if (c == '"') { DoubleQuoted(); continue; }
                pos++;
                if (c == open) depth++;
                else if (c == close && --depth == 0) return pos;
            }
            throw Error("Missing '" + close + "'");
        }
    }
}
