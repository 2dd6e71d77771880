using System;
using System.IO;

namespace System.Runtime.CompilerServices
{
    // net48 lacks this attribute; the C# compiler only needs one with this name.
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace BRARENEX.Tests
{
    /// <summary>
    /// Mono keeps HKEY_LOCAL_MACHINE in the folder MONO_REGISTRY_PATH names (default /etc/mono/registry)
    /// and reads the variable once, on the first registry access. Setting it when the test assembly
    /// loads gives every test run a registry of its own in a temp folder.
    /// </summary>
    internal static class MonoRegistry
    {
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "brarenex-tests-registry-" + System.Diagnostics.Process.GetCurrentProcess().Id);

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Isolate()
        {
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Folder);
        }
    }
}
