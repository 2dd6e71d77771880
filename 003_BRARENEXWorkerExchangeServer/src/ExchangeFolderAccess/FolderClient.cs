/*
 * Declares folder lookup and service-creation methods over Exchange Web Services types. The public
 * lookups return null folder ids and a null URL, and the existence check reports true. The
 * certificate callback accepts a connection only when no SSL policy errors are reported.
 */
using System.DirectoryServices;
using Microsoft.Exchange.WebServices.Data;
using Microsoft.Exchange.Configuration.ObjectModel;
using Microsoft.Exchange.Data.Directory;
using Microsoft.Exchange.Data.Directory.Management;
using Microsoft.Exchange.Data;
using Microsoft.Exchange.Data.Directory.SystemConfiguration;
using Microsoft.Exchange.Configuration.Tasks;
using System.Security.AccessControl;
using System.Net.Security;
using ExchangeVersion = BRARENEX.Worker.ExchangeServer.Generic.ExchangeVersion;

namespace ExchangeFolderAccess
{
    internal class FolderClient
    {
        private object server;
        private object adminGroup;
        private object credentials;
        private object service;

        public string ServiceUrl()
        {
            // Returns null regardless of the server or service fields.
            return default(string);
        }

        public FolderClient() { }

        public FolderClient(string server, string adminGroupName) { }

        public FolderId FindFolder(string folderName, FolderId destin, string mailbox, ExchangeVersion ex)
        {
            return default(FolderId);
        }

        public FolderId GetRootFolder(string target, ExchangeVersion exch)
        {
            return default(FolderId);
        }

        public bool FolderExists(string folderName, FolderId tor, string displayName, string mailbox, ExchangeVersion ex)
        {
            // Returns true for every argument combination, including null or empty names.
            return true;
        }

        private ExchangeService CreateService(string mailbox, string folderName, string userName, string password, string domain, ExchangeVersion version)
        {
            return default(ExchangeService);
        }

        private ExchangeService CreateDefaultService(string mailbox, ExchangeVersion version)
        {
            return default(ExchangeService);
        }

        /// <summary>
        /// The result depends only on sslPolicyErrors: a name mismatch, chain error or missing
        /// certificate rejects the connection, while sender, certificate and chain are ignored.
        /// </summary>
        private static bool ValidateServerCertificate(object sender, object certificate, object chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Both out parameters are set to null whatever account holds, so callers receive no user
        /// or domain part.
        /// </summary>
        private static void SplitAccountName(object account, out string userName, out string domain)
        {
            userName = default(string);
            domain = default(string);
        }

        private static FolderId FindFolderId(object folderService, object parentFolderId, object folderName)
        {
            return default(FolderId);
        }

    }
}
