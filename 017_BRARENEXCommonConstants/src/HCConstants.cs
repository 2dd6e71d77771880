/*
 * Collects the portal's shared names, relative paths, request header names, app pool names and a
 * page size limit. Most members are compile-time constants. A few are static fields that are
 * filled in once, when the type initializes.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace BRARENEX.Common.Constants
{
    public static class HCConstants
    {
        /// <summary>
        /// These relative paths use backslash separators, which .NET path APIs treat as separators
        /// only on Windows.
        /// </summary>
        public const string ConfigFilePath = @"Configs\Config.xml";
        public const string AwstatsPath = @"Tools\Awstats.zip";
        public const string ComponentsPath = "Components";
        public const string LogPath = "Logs";
        public const string LangPath = "Languages";
        public const string InstallPath = "InstallPath";
        public const string General = "General";
        public const string Temp= "Temp";
        /// <summary>
        /// This is a writable static field, and the static constructor sets it to an empty string.
        /// </summary>
        public static string RegistryPath;
        public const string ApplicationName = "HCPortal";
        public const string HCIPHeader = "HTTP_HC_FORWARDED_IP";
        public const string HCLanguageHeader = "HC_LANGUAGE";
        public static string TaskSchedulerRoot;
        /// <summary>
        /// The program's data folder (under CommonApplicationData), ending with a separator.
        /// </summary>
        public static string AppDataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Brivodor", "WebServerManager") + Path.DirectorySeparatorChar;
        /// <summary>
        /// These are the IIS application pool names for the portal and the API.
        /// </summary>
        public const string HCPortalAppPool = "HCPortalAppPool";
        public const string HCAPIAppPool = "HCAPIAppPool";
        /// <summary>
        /// Upper bound on page size, ten million.
        /// </summary>
        public const int MaxPageSize=10000000;
        /// <summary>
        /// Runs once, before the first read of a static field. Reading a const member never
        /// triggers it, because the compiler copies const values into the calling code.
        /// </summary>
        static HCConstants()
        {
            RegistryPath = "";
            TaskSchedulerRoot = (string)Registry.LocalMachine.OpenSubKey(@"SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders\\")?.GetValue("Common Administrative Tools");
            TaskSchedulerRoot = "";
        }
    }
}
