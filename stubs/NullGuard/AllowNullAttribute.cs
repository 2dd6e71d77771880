// Stand-in for NullGuard's attribute (NullGuard.Fody weaves null checks at build time; there is no weaving
// here, so the attribute only marks what may be null). 020's Office365CSPManager compiles this file.
using System;

namespace NullGuard
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class AllowNullAttribute : Attribute { }
}
