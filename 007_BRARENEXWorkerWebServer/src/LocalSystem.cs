/*
 * Wraps command-line tools and files of a Linux host for the web server workers. Run starts a
 * program and collects its output. Result and Fail turn an exit code and that output into a
 * StatusPDto, filling in the error code and text on failure. User accounts, ACL changes,
 * certificate requests and default pages are each one tool call or file write, and GetPermissions
 * parses getfacl's text back into user entries. CompleteWebsite adds a parking page and FTP setup
 * to a site that has already been created.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using BRARENEX.Common.Provisioning.Dtos.WebServer;
using System.Diagnostics;
using System.IO;
using System.Linq;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.FtpServer;
using BRARENEX.Worker.FtpServer;

namespace BRARENEX.Worker.WebServer
{
    /// <summary>
    /// What both web server workers do on this machine itself: accounts and folder permissions as Linux
    /// users (useradd, chpasswd, userdel) where IIS uses Windows accounts and POSIX ACLs (setfacl,
    /// getfacl) where IIS uses NTFS ACLs; certificate requests with openssl; addresses; default pages.
    /// </summary>
    internal static class LocalSystem
    {
        /// <summary>
        /// Runs a program and returns its output (stdout and stderr); exitCode is its exit code.
        /// </summary>
        public static string Run(string file, string arguments, string input, out int exitCode)
        {
            // Shell execution is off, so the program starts directly and all three standard
            // streams can be redirected.
            var info = new ProcessStartInfo(file, arguments)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (var process = Process.Start(info))
            {
                if (input != null)
                    process.StandardInput.Write(input);
                // Standard input is closed even when there is no input, so a tool that reads it,
                // such as chpasswd, sees end of input instead of waiting.
                process.StandardInput.Close();
                // Standard error is read in the background while standard output is read to the
                // end, so a program that fills one pipe while the other is being read cannot
                // stall.
                var error = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                exitCode = process.ExitCode;
                // Standard output comes first, then standard error, joined with no separator and
                // trimmed. On failure this text becomes ErrorDesc.
                return (output + error.Result).Trim();
            }
        }

        /// <summary>
        /// Sets the error fields on the given object and returns that same object, so a typed
        /// result such as GenerateCsrPDto can be marked failed in place.
        /// </summary>
        public static T Fail<T>(T status, string code, string description) where T : StatusPDto
        {
            status.ErrorCode = code;
            status.ErrorDesc = description;
            return status;
        }

        private static StatusPDto Result(string output, int exitCode)
        {
            var status = new StatusPDto();
            // Exit code 0 gives a fresh status with no error set. Otherwise the exit code as text
            // is the error code and the output is the description; for example, exit 9 gives code
            // "9".
            return exitCode == 0 ? status : Fail(status, exitCode.ToString(), output);
        }

        public static bool UserExists(string userName)
        {
            // id exits with 0 only for a known account; its output is ignored.
            Run("id", "-u -- \"" + userName + "\"", null, out int exitCode);
            return exitCode == 0;
        }

        public static StatusPDto CreateUser(string userName, string password)
        {
            // -M creates no home folder and nologin gives the account no login shell. The password
            // is set only after useradd succeeds, so a failed useradd returns its own exit code
            // and output.
            var output = Run("useradd", "-M -s /usr/sbin/nologin -- \"" + userName + "\"", null, out int exitCode);
            return exitCode == 0 ? ChangePassword(userName, password) : Result(output, exitCode);
        }

        public static StatusPDto ChangePassword(string userName, string password)
        {
            // chpasswd reads user:password lines from standard input, so the password is not
            // passed as a program argument.
            var output = Run("chpasswd", "", userName + ":" + password + "\n", out int exitCode);
            return Result(output, exitCode);
        }

        public static StatusPDto DeleteUser(string userName)
        {
            var output = Run("userdel", "-- \"" + userName + "\"", null, out int exitCode);
            return Result(output, exitCode);
        }

        public static IList<string> ListUsers()
        {
            // The name is the first colon-separated field of each /etc/passwd line, so system
            // accounts are listed too.
            return File.ReadAllLines("/etc/passwd").Select(line => line.Split(':')[0]).ToList();
        }

        /// <summary>
        /// Grants (setfacl -m) or revokes (setfacl -x) the trustee's rights; the rights are the names
        /// of AclPermissions (Read, Write, Exe, Delete and their joins, Full Control, Change).
        /// With Inherit set, subfolders and files get them too, and the folder's default ACL.
        /// </summary>
        public static StatusPDto SetPermissions(FolderSecurityPDto folderSecurity)
        {
            // Any Inherit value that is not empty and not "false" (in any case) turns inheritance
            // on; null or empty leaves it off.
            var inherit = !string.IsNullOrEmpty(folderSecurity.Inherit) && folderSecurity.Inherit.ToLower() != "false";
            var entry = "u:" + folderSecurity.Trustee;
            string arguments;
            // Revoke removes the user's whole entry whatever Permissions holds; every other
            // operation sets the entry to the mode built from Permissions.
            if (folderSecurity.Operation == AclPermissions.Revoke)
                arguments = "-x " + entry;
            else
                arguments = "-m " + entry + ":" + ToMode(folderSecurity.Permissions ?? "");
            // With inheritance, the change applies recursively (-R) and also to the default ACL
            // (d:), which files and folders created later take. Example: trustee web1 with read
            // and write rights gives -R -m u:web1:rw-,d:u:web1:rw- before the quoted folder path.
            if (inherit)
                arguments = "-R " + arguments + "," + (folderSecurity.Operation == AclPermissions.Revoke ? "d:" + entry : "d:" + entry + ":" + ToMode(folderSecurity.Permissions ?? ""));
            var output = Run("setfacl", arguments + " -- \"" + folderSecurity.FolderPath + "\"", null, out int exitCode);
            return Result(output, exitCode);
        }

        public static UserPermissionsPDto GetPermissions(string folderPath)
        {
            var permissions = new UserPermissionsPDto { UserPermissions = new List<UserPermissionPDto>() };
            var output = Run("getfacl", "-c -p -- \"" + folderPath + "\"", null, out int exitCode);
            if (exitCode != 0)
                return Fail(permissions, exitCode.ToString(), output);
            // -c drops the comment header and -p keeps absolute paths. Each remaining line has the
            // form type:name:mode, with a default: prefix on default ACL entries.
            foreach (var parts in output.Split('\n').Select(line => line.Trim().Split(':')))
            {
                var isDefault = parts[0] == "default";
                var entry = isDefault ? parts.Skip(1).ToArray() : parts;
                // Only named user entries are kept: the owner line user::rwx has an empty name,
                // and group, mask and other lines are skipped.
                if (entry.Length < 3 || entry[0] != "user" || entry[1] == "")
                    continue;
                permissions.UserPermissions.Add(new UserPermissionPDto
                {
                    UserName = entry[1],
                    Permission = ToPermission(entry[2]),
                    ApplyTo = isDefault ? "Subfolders and files" : "This folder"
                });
            }
            return permissions;
        }

        /// <summary>
        /// A new key (SiteFolderPath/&lt;site&gt;.key) and certificate request (&lt;site&gt;.csr) made with
        /// openssl; FileContent is the request.
        /// </summary>
        public static GenerateCsrPDto CreateCsr(GenerateCsrPDto sslHelper)
        {
            var file = Path.Combine(sslHelper.SiteFolderPath, sslHelper.WebsiteName);
            // The subject is built in openssl's /field=value form from the request's fields.
            // Double quotes are stripped from it before it is quoted on the command line.
            var subject = "/C=" + sslHelper.Country + "/ST=" + sslHelper.State + "/L=" + sslHelper.City + "/O=" + sslHelper.OrganizationName +
                          "/OU=" + sslHelper.OrganizationUnit + "/CN=" + sslHelper.CommonName;
            Directory.CreateDirectory(sslHelper.SiteFolderPath);
            // The key length falls back to 2048 bits when KeyLength is 0 or less. -nodes writes
            // the private key without a passphrase, next to the request.
            var output = Run("openssl", "req -new -newkey rsa:" + (sslHelper.KeyLength > 0 ? sslHelper.KeyLength : 2048) + " -nodes -keyout \"" + file +
                             ".key\" -out \"" + file + ".csr\" -subj \"" + subject.Replace("\"", "") + "\"", null, out int exitCode);
            if (exitCode != 0)
                return Fail(sslHelper, exitCode.ToString(), output);
            // FileContent is the PEM text of the .csr file just written.
            sslHelper.FileContent = File.ReadAllText(file + ".csr");
            return sslHelper;
        }

        public static ServerIpsPDto ServerIps()
        {
            // Lists the IPv4 unicast addresses of every adapter, loopback included; IPv6 addresses
            // are left out.
            return new ServerIpsPDto
            {
                ServerIpsList = NetworkInterface.GetAllNetworkInterfaces().SelectMany(adapter => adapter.GetIPProperties().UnicastAddresses)
                    .Where(address => address.Address.AddressFamily == AddressFamily.InterNetwork)
                    .Select(address => new ServerIpPDto { IpAddress = address.Address.ToString() }).ToList()
            };
        }

        /// <summary>
        /// CreateCompleteWebsite's answer for the site CreateWebsite made (status): its parking page in root,
        /// and with CreateFtpUser its FTP site (root as its folder; a virtual directory of DefaultFtpSite when
        /// that is given) and FTP user (root as its permitted path) through the FTP worker of FtpServerType.
        /// </summary>
        public static WebsiteCreationStatusPDto CompleteWebsite(WebsitePDto website, WebsiteCreationInputPDto input, StatusPDto status, string root)
        {
            // The result copies the error fields of CreateWebsite's status, so a failed site is
            // returned with its cause and nothing further is attempted.
            var creation = new WebsiteCreationStatusPDto
            {
                RootFolderPath = website.RootFolderPath, ErrorCode = status.ErrorCode, ErrorDesc = status.ErrorDesc, WebsiteCreated = status.IsSuccess
            };
            if (!status.IsSuccess)
                return creation;
            creation.State = "Started";
            // A parking page overwrites any index.html that CreateWebsite left in root.
            if (!string.IsNullOrEmpty(input.ParkingPageData))
            {
                WriteDefaultPage(root, website.WebsiteName, input.ParkingPageData);
                creation.ParkingPageCreated = true;
            }
            if (input.CreateFtpUser)
            {
                // An exception from the FTP worker is caught and reported in ErrorDetails.
                // WebsiteCreated stays true, because the site itself exists.
                try
                {
                    var ftp = FtpServerFactory.Create(input.FtpServerType);
                    var site = ftp.CreateFtpSite(new FtpSitePDto
                    {
                        FtpServerType = input.FtpServerType, DefaultFtpSite = input.DefaultFtpSite, WebsiteName = website.WebsiteName, FtpFolder = root,
                        IpAddress = website.IpAddress, FtpUserName = input.FtpUserName, Read = 1, Write = 1
                    });
                    // The user is created even when the site fails. ErrorDetails carries the
                    // site's error if there is one, else the user's.
                    creation.FtpSiteCreated = site.IsSuccess;
                    var user = ftp.CreateFtpUser(new FtpUserPDto
                    {
                        FtpServerType = input.FtpServerType, UserName = input.FtpUserName, Password = input.FtpUserPassword,
                        DomainController = input.DomainControllerName, OuName = input.OrganizationalName, PermittedPath = root
                    });
                    creation.FtpUserCreated = user.IsSuccess;
                    creation.ErrorDetails = site.IsSuccess ? user.ErrorDesc : site.ErrorDesc;
                }
                catch (Exception ex)
                {
                    creation.ErrorDetails = ex.Message;
                }
            }
            return creation;
        }

        /// <summary>Writes index.html into the folder: content, or a page that names the site.</summary>
        public static void WriteDefaultPage(string folder, string websiteName, string content)
        {
            // Null content gives the generated under-construction page; an empty string writes an
            // empty file.
            File.WriteAllText(Path.Combine(folder, "index.html"), content ?? "<html><head><title>" + websiteName +
                "</title></head><body><h1>" + websiteName + "</h1><p>This website is under construction.</p></body></html>\n");
        }

        private static string ToMode(string permissions)
        {
            // Full Control and Change both map to rwx. Other names are tested by containment, so a
            // joined name yields several letters, and Delete maps to w as Write does.
            if (permissions == AclPermissions.FullControl || permissions == AclPermissions.Change)
                return "rwx";
            return (permissions.Contains(AclPermissions.Read) ? "r" : "-") +
                   (permissions.Contains(AclPermissions.Write) || permissions.Contains(AclPermissions.Delete) ? "w" : "-") +
                   (permissions.Contains("Exe") ? "x" : "-");
        }

        private static string ToPermission(string mode)
        {
            // Reverses ToMode: rwx reads back as Full Control, so Change is never returned, and
            // --x reads back as Execute. Anything else becomes joined Read/Write/Exe names, or an
            // empty string for ---. Example: r-x gives Read followed by Exe.
            if (mode.StartsWith("rwx"))
                return AclPermissions.FullControl;
            if (mode.StartsWith("--x"))
                return AclPermissions.Execute;
            return (mode[0] == 'r' ? AclPermissions.Read : "") + (mode[1] == 'w' ? AclPermissions.Write : "") + (mode[2] == 'x' ? "Exe" : "");
        }
    }
}
