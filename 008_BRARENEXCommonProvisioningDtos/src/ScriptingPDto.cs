/*
 * Settings bag extending StatusPDto that groups the inputs for scripting on a website: the target
 * site, virtual directory and pool, handler mapping, filter, and Perl and PHP locations. It holds
 * data only and has no behaviour of its own.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
    public class ScriptingPDto : StatusPDto
    {
        public string WebsiteName { get; set; }
        public string VirtualDirectoryName { get; set; }
        public string ApplicationPoolName { get; set; }
        public string ManagedRuntimeVersion { get; set; }
        public string MappingExtensionList { get; set; }
        public string MappingExtensionName { get; set; }
        public string MappingDllPath { get; set; }
        public string MappingFlag { get; set; }
        public string MappingModule { get; set; }
        public string MappingResourceType { get; set; }
        public string FilterName { get; set; }
        public string FilterPath { get; set; }
        public string PerlPath { get; set; }
        /// <summary>
        /// This is the only boolean here; the other settings are strings with no defaults or
        /// checks, so any left unset stay null.
        /// </summary>
        public bool FastCgi { get; set; }
        public string PhpFpmConfigFilePath { get; set; }
        public string WebserverConfigFile { get; set; }
        public string PhpHandler { get; set; }
        public string PhpConfigFilePath { get; set; }
        public string PhpCgiFilePath { get; set; }
        public string DcName { get; set; }
    }
}
