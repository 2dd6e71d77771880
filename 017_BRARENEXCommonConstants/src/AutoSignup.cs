/*
 * Groups string constants: folder and file names, settings key names, brace-wrapped placeholder
 * tokens, user name suffixes, messages and XML element names.
 */
namespace BRARENEX.Common.Constants
{
    /// <summary>
    /// Every member is const, so its value is copied into calling assemblies at compile time, and
    /// dependent projects must be rebuilt to pick up a changed value.
    /// </summary>
    public class AutoSignup
    {
        public const string MarketplaceFolder = "Marketplace";
        public const string PublishFolder = "Publish";
        public const string LayoutFolder = "Layout";
        public const string AutoSignupZipFile = "AutoSignup.zip";
        public const string PublishZipFile = "Publish.zip";
        public const string SettingsFileName = "Settings.xml";
        public const string WwwFolder = "www";
        public const string SpecialFolder = "special";
        /// <summary>
        /// ZipExtention keeps the leading dot, while SqlSearchExtention is a wildcard pattern
        /// rather than a bare extension.
        /// </summary>
        public const string ZipExtention = ".zip";
        public const string TransferAction = "TransferDatabaseFile";
        public const string Publish = "Publish";
        public const string WebConfigFile = "Web.config";
        public const string ScriptsFolder = "Scripts";
        public const string SqlSearchExtention = "*.sql";
        /// <summary>
        /// Code that looks for these tokens must match the braces and double underscore exactly as
        /// written.
        /// </summary>
        public const string DbNameTag = "{{__DBNAME}}";
        public const string DbUserIdTag = "{{__DBUSERID}}";
        public const string DbUserPwdTag = "{{__DBUSERPWD}}";
        public const string ApiUrlTag = "{{__API_URL}}";

        public const string SignupIdTag = "{{__SIGNUP_ID}}";
        public const string SignupSubadminNameTag = "{{__SUBADMIN_NAME}}";
        public const string SignupSubadminPwdTag = "{{__SUBADMIN_PWD}}";

        public const string InstanceTag = "{{__INSTANCENAME}}";
        public const string GoTag = "GO";
        public const string Settings = "Settings";
        public const string CurrentVersion = "CurrentVersion";
        public const string DbScripts = "DbScripts";
        public const string FolderToPreserve = "FolderToPreserve";
        public const string FilesToPreserve = "FilesToPreserve";
        public const string ProductVersion = "ProductVersion";

        public const string TempFolder = "HCTemp";

        public const string MarketplaceUser = "_marketplace";

        // to create user for Sign up
        public const string SignupUser = "_signup";

        public const string MarketplaceUserDesc = "User created for Marketplace";

        public const string ConnectionStringError = "Unable to open database connection";
        public const string ScriptError = "RunningScriptQueries";

        /// <summary>
        /// These match the root and appSettings element names of a .NET Web.config file, and XML
        /// names are case-sensitive.
        /// </summary>
        public const string Configuration = "configuration";
        public const string AppSettings = "appSettings";
        /// <summary>
        /// Unlike the tokens above, these use a single underscore and lowercase letters, so text
        /// written in the other token style will not match them.
        /// </summary>
        public const string AdminUsername = "{{_adminusername}}";
        public const string AdminPassword = "{{_adminpassword}}";
        public const string AdminEmail = "{{_adminemail}}";
        public const string AdminCompany = "{{_admincompany}}";
    }
}
