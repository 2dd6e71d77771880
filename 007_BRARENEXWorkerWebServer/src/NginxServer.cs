/*
 * Runs the web server worker on nginx by editing one server-block file per site and reloading
 * nginx. Reads go through ReadSite and the directive helpers Lines, Value, ServerNames and
 * PlainListen. Changes go through EditSite or SetServerNames: they read the lines, change them in
 * memory with SetLine and hand them to WriteSite, which tests and reloads and puts back the old
 * file if nginx rejects the new one. Start and stop rename the file; accounts, ACLs, addresses and
 * certificate requests go to LocalSystem; and IIS-only features return a NotSupported failure.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.FtpServer;
using BRARENEX.Common.Provisioning.Dtos.Rbx;
using BRARENEX.Common.Provisioning.Dtos.WebServer;

namespace BRARENEX.Worker.WebServer
{
    /// <summary>
    /// nginx back end (factory code 2). Each site is one server block file, &lt;site&gt;.conf, in the folder
    /// of the appSetting NginxSitesFolder, which the nginx configuration (appSetting NginxConfFile)
    /// includes; a stopped site's file is renamed &lt;site&gt;.conf.stopped. Every change is checked with
    /// nginx -t (and undone if it fails) before nginx -s reload. One directive per line, so the file
    /// reads back line by line.
    /// </summary>
    public class NginxServer : WebServerBase
    {
        /// <summary>
        /// Suffix of a stopped site's file. FindSite, GetSiteInfo and GetServerWebsites accept both
        /// the started and the stopped name.
        /// </summary>
        private const string Stopped = ".stopped";
        /// <summary>
        /// Error codes this class puts in ErrorCode, next to the exit codes passed through from
        /// nginx and the system tools.
        /// </summary>
        private const string NotSupported = "NotSupported";
        private const string NotFound = "NotFound";
        private const string Exists = "Exists";
        private const string PhpLocation = "location ~ \\.php$";
        private const string PerlLocation = "location ~ \\.(pl|cgi)$";

        /// <summary>
        /// The sites folder, main configuration file and nginx program come from appSettings, each
        /// with a default when unset. They are read once per instance.
        /// </summary>
        private readonly string _sitesFolder = ConfigurationManager.AppSettings["NginxSitesFolder"] ?? "/etc/brarenex/nginx/sites";
        private readonly string _confFile = ConfigurationManager.AppSettings["NginxConfFile"] ?? "/etc/brarenex/nginx/nginx.conf";
        private readonly string _nginx = ConfigurationManager.AppSettings["NginxPath"] ?? "nginx";

        public NginxServer()
            : base() { }

        #region Site files

        private string SiteFile(string websiteName)
        {
            return Path.Combine(_sitesFolder, websiteName + ".conf");
        }

        /// <summary>The site's file, started or stopped; null when the site does not exist.</summary>
        private string FindSite(string websiteName)
        {
            var file = SiteFile(websiteName);
            // When both names exist, the started file wins.
            return File.Exists(file) ? file : File.Exists(file + Stopped) ? file + Stopped : null;
        }

        private List<string> ReadSite(string websiteName)
        {
            var file = FindSite(websiteName);
            return file == null ? null : File.ReadAllLines(file).ToList();
        }

        /// <summary>The directive lines (trimmed, without ';') that start with the given words.</summary>
        private static List<string> Lines(List<string> lines, string start)
        {
            return lines.Select(line => line.Trim()).Where(line => line.StartsWith(start + " ")).Select(line => line.TrimEnd(';')).ToList();
        }

        private static string Value(List<string> lines, string directive)
        {
            // Takes the text after the directive and its space, from the first match only. For
            // example, root /srv/shop gives /srv/shop; an absent directive gives null.
            return Lines(lines, directive).Select(line => line.Substring(directive.Length + 1)).FirstOrDefault();
        }

        /// <summary>Removes the lines that start with the given words and adds newLine (if any) before the closing brace.</summary>
        private static void SetLine(List<string> lines, string start, string newLine, Func<string, bool> where = null)
        {
            // The optional filter chooses which of the matching lines go, such as only the ssl
            // listen line. The new line is indented four spaces and put before the last line that
            // is only a closing brace, which is the end of the server block.
            lines.RemoveAll(line => line.Trim().StartsWith(start + " ") && (where == null || where(line.Trim())));
            if (newLine != null)
                lines.Insert(lines.FindLastIndex(line => line.Trim() == "}"), "    " + newLine);
        }

        /// <summary>Writes the site file, keeps it only if nginx -t accepts it, then reloads nginx.</summary>
        private StatusPDto WriteSite(string file, List<string> lines)
        {
            // The previous text is kept so that a configuration nginx rejects can be put back; a
            // file that did not exist before is deleted instead.
            var old = File.Exists(file) ? File.ReadAllText(file) : null;
            File.WriteAllLines(file, lines);
            var status = Reload();
            if (!status.IsSuccess)
            {
                if (old == null)
                    File.Delete(file);
                else
                    File.WriteAllText(file, old);
                // The second reload brings nginx back to the restored configuration. Its result is
                // not returned; the caller gets the first failure.
                Reload();
            }
            return status;
        }

        /// <summary>Tests the configuration, reloads nginx and waits (up to 5 s) until its old worker processes are gone.</summary>
        private StatusPDto Reload()
        {
            // nginx -t checks the whole configuration without applying it, and the reload signal
            // is sent only if the check passes.
            var output = LocalSystem.Run(_nginx, "-t -c \"" + _confFile + "\"", null, out int exitCode);
            // Worker pids are taken before the reload, so the wait below can tell the old workers
            // from the new ones.
            var workers = Workers();
            if (exitCode == 0)
                output = LocalSystem.Run(_nginx, "-s reload -c \"" + _confFile + "\"", null, out exitCode);
            // Polls every 100 ms, at most 50 times (about 5 s), while any worker from before the
            // reload is still alive. Old workers finish their open requests before they exit, so
            // this keeps Reload from returning while they remain. After the 50th check it returns
            // anyway.
            for (var i = 0; exitCode == 0 && i < 50 && Workers().Intersect(workers).Any(); i++)
                System.Threading.Thread.Sleep(100);
            if (exitCode != 0)
                _log.Error("nginx: " + output);
            return exitCode == 0 ? new StatusPDto() : LocalSystem.Fail(new StatusPDto(), exitCode.ToString(), output);
        }

        /// <summary>The processes whose parent is the nginx master (pid file named in the configuration).</summary>
        private List<string> Workers()
        {
            // The master's pid file is named by the pid directive of the main configuration.
            // Without that directive, or without the file, master is empty and no process matches.
            var pidFile = Regex.Match(File.ReadAllText(_confFile), @"(?m)^\s*pid\s+([^;\s]+);").Groups[1].Value;
            var master = File.Exists(pidFile) ? File.ReadAllText(pidFile).Trim() : "";
            // Each numeric folder in /proc is a process. Its stat text is split after the last
            // ')', so a command name with spaces or parentheses cannot shift the fields. What
            // remains reads " S <ppid> …", so index 2 is the parent pid.
            return Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(pid => pid.All(char.IsDigit)).Where(pid =>
            {
                try { return File.ReadAllText("/proc/" + pid + "/stat").Split(')').Last().Split(' ')[2] == master; }
                catch (IOException) { return false; }
            }).ToList();
        }

        /// <summary>
        /// Reads the site, edits the lines in place and writes them back to whichever file the site
        /// has now, so an edit keeps a stopped site stopped.
        /// </summary>
        private StatusPDto EditSite(string websiteName, Action<List<string>> edit)
        {
            var lines = ReadSite(websiteName);
            if (lines == null)
                return SiteNotFound(new StatusPDto(), websiteName);
            edit(lines);
            return WriteSite(FindSite(websiteName), lines);
        }

        private static T SiteNotFound<T>(T status, string websiteName) where T : StatusPDto
        {
            return LocalSystem.Fail(status, NotFound, "The website " + websiteName + " does not exist.");
        }

        private static T NoNginxMeaning<T>(T status, string what) where T : StatusPDto
        {
            return LocalSystem.Fail(status, NotSupported, what + " have no meaning for nginx.");
        }

        private static string Listen(string ipAddress, uint port)
        {
            return "listen " + (string.IsNullOrEmpty(ipAddress) ? "" : ipAddress + ":") + port + ";";
        }

        /// <summary>The address and port of the plain (not ssl) listen line.</summary>
        private static string[] PlainListen(List<string> lines)
        {
            // Substring(7) drops "listen ", and the rest splits on ':' into [address, port] or
            // just [port]. This needs a listen line without ssl, such as the one CreateWebsite
            // writes.
            return Lines(lines, "listen").First(line => !line.EndsWith(" ssl")).Substring(7).Split(':');
        }

        private static string DocumentRoot(WebsitePDto website)
        {
            // WwwFolder, when given, is served instead of RootFolderPath.
            return string.IsNullOrEmpty(website.WwwFolder) ? website.RootFolderPath : website.WwwFolder;
        }

        private static string AccessLog(WebsitePDto website)
        {
            // With logging off the directive is access_log off;, which GetSiteInfo reads back as
            // EnableLogging false.
            if (!website.EnableLogging)
                return "access_log off;";
            // The default log folder is the Websites.Log subfolder of the site root. It is created
            // here, so the folder exists before nginx writes the log.
            var folder = string.IsNullOrEmpty(website.LogFolder) ? Path.Combine(website.RootFolderPath, Websites.Log) : website.LogFolder;
            Directory.CreateDirectory(folder);
            return "access_log " + Path.Combine(folder, website.WebsiteName + ".access.log") + ";";
        }

        #endregion

        #region Create/Delete Websites

        public override WebsiteCreationStatusPDto CreateCompleteWebsite(WebsitePDto website, WebsiteCreationInputPDto input)
        {
            // CreateWebsite runs first; CompleteWebsite then adds the page and the FTP parts under
            // the same document root.
            return LocalSystem.CompleteWebsite(website, input, CreateWebsite(website), DocumentRoot(website));
        }

        public override StatusPDto CreateCandIWebsite(CandISitePDto input)
        {
            return NoNginxMeaning(new StatusPDto(), "C&I websites");
        }

        public override WebsiteExistencePDto WebsiteExists(WebsiteExistencePDto inputPDto)
        {
            inputPDto.Exists = FindSite(inputPDto.WebsiteName) != null;
            return inputPDto;
        }

        public override StatusPDto RestoreDefault(WebsitePDto website)
        {
            var lines = ReadSite(website.WebsiteName);
            if (lines == null)
                return SiteNotFound(new StatusPDto(), website.WebsiteName);
            // Rewrites index.html in the folder named by the site's root line. The configuration
            // is not touched, so there is no reload.
            LocalSystem.WriteDefaultPage(Value(lines, "root"), website.WebsiteName, null);
            return new StatusPDto();
        }

        public override UserPermissionsPDto GetAclPermissions(string folderPath)
        {
            return LocalSystem.GetPermissions(folderPath);
        }

        public override SystemUsersPDto ListSystemUsers(string dcName)
        {
            return new SystemUsersPDto { SystemUsers = LocalSystem.ListUsers() };
        }

        public override StatusPDto CreateWebsite(WebsitePDto websitePDto, bool isCaIApp = false)
        {
            // A site counts as existing whether it is started or stopped.
            if (FindSite(websitePDto.WebsiteName) != null)
                return LocalSystem.Fail(new StatusPDto(), Exists, "The website " + websitePDto.WebsiteName + " already exists.");
            var root = DocumentRoot(websitePDto);
            Directory.CreateDirectory(root);
            // A generated page is written only when the root holds no index.* file, so existing
            // content is kept.
            if (!Directory.EnumerateFiles(root, "index.*").Any())
                LocalSystem.WriteDefaultPage(root, websitePDto.WebsiteName, null);
            Directory.CreateDirectory(_sitesFolder);
            // One directive per line, as Lines and SetLine read them, and the first line is a
            // comment with the site name. Example: site shop on port 80 with no address gives
            // listen 80; and server_name shop;.
            var lines = new List<string>
            {
                "# " + websitePDto.WebsiteName,
                "server {",
                "    " + Listen(websitePDto.IpAddress, websitePDto.Port),
                "    server_name " + websitePDto.WebsiteName + ";",
                "    root " + root + ";",
                "    index " + Websites.DefaultDocuments.Replace(',', ' ') + ";",
                "    " + AccessLog(websitePDto),
                "}"
            };
            // The file gets the started name. If nginx rejects it, WriteSite deletes it again.
            return WriteSite(SiteFile(websitePDto.WebsiteName), lines);
        }

        public override StatusPDto DeleteWebsite(WebsitePDto websitePDto)
        {
            var file = FindSite(websitePDto.WebsiteName);
            if (file == null)
                return SiteNotFound(new StatusPDto(), websitePDto.WebsiteName);
            // Only the file is removed; the site's root and log folders stay. Reload then applies
            // the configuration without the site.
            File.Delete(file);
            return Reload();
        }

        #endregion

        #region Site Anonymous User

        public override AnonymousUserExistencePDto CheckAnonymousUserExistence(AnonymousUserExistencePDto inputPDto)
        {
            // The anonymous user is a Linux account here, looked up with id.
            inputPDto.Exists = LocalSystem.UserExists(inputPDto.UserName);
            return inputPDto;
        }

        public override AnonymousUserPDto CreateSiteAnonymousUser(AnonymousUserPDto anonymousUserPDto)
        {
            var status = LocalSystem.CreateUser(anonymousUserPDto.UserName, anonymousUserPDto.UserPassword);
            // Returns the input with its error fields copied from the account status. They stay
            // unset when both useradd and chpasswd succeed.
            return LocalSystem.Fail(anonymousUserPDto, status.ErrorCode, status.ErrorDesc);
        }

        public override StatusPDto ChangeUserPassword(AnonymousUserPDto anonymousUserPDto)
        {
            return LocalSystem.ChangePassword(anonymousUserPDto.UserName, anonymousUserPDto.UserPassword);
        }

        public override StatusPDto DeleteAnonymousUser(AnonymousUserPDto anonymousUserPDto)
        {
            return LocalSystem.DeleteUser(anonymousUserPDto.UserName);
        }

        #endregion

        #region Host Headers

        private static List<string> ServerNames(List<string> lines)
        {
            // server_name lists the names separated by spaces; a missing directive gives an empty
            // list.
            return (Value(lines, "server_name") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        private StatusPDto SetServerNames(HostHeaderPDto hostHeaderPDto, Func<List<string>, StatusPDto> change)
        {
            var lines = ReadSite(hostHeaderPDto.WebsiteName);
            if (lines == null)
                return SiteNotFound(new StatusPDto(), hostHeaderPDto.WebsiteName);
            var names = ServerNames(lines);
            // The change works on the list in place, and a failed change returns before anything
            // is written.
            var status = change(names);
            if (!status.IsSuccess)
                return status;
            // The whole server_name line is replaced with the changed list.
            SetLine(lines, "server_name", "server_name " + string.Join(" ", names) + ";");
            return WriteSite(FindSite(hostHeaderPDto.WebsiteName), lines);
        }

        public override StatusPDto AddHostHeader(HostHeaderPDto hostHeaderPDto)
        {
            return SetServerNames(hostHeaderPDto, names =>
            {
                // Names are compared case-sensitively, exactly as they are written in the file.
                if (names.Contains(hostHeaderPDto.HostHeaderName))
                    return LocalSystem.Fail(new StatusPDto(), Exists, "The host header " + hostHeaderPDto.HostHeaderName + " already exists.");
                names.Add(hostHeaderPDto.HostHeaderName);
                return new StatusPDto();
            });
        }

        public override StatusPDto RemoveHostHeader(HostHeaderPDto hostHeaderPDto)
        {
            // List.Remove removes the first equal name and reports whether it found one; that
            // result chooses success or NotFound.
            return SetServerNames(hostHeaderPDto, names => names.Remove(hostHeaderPDto.HostHeaderName) ? new StatusPDto()
                : LocalSystem.Fail(new StatusPDto(), NotFound, "The host header " + hostHeaderPDto.HostHeaderName + " does not exist."));
        }

        public override HostHeadersPDto GetHostHeaders(HostHeaderPDto hostHeaderPDto)
        {
            var lines = ReadSite(hostHeaderPDto.WebsiteName);
            if (lines == null)
                return SiteNotFound(new HostHeadersPDto(), hostHeaderPDto.WebsiteName);
            var listen = PlainListen(lines);
            return new HostHeadersPDto
            {
                HostHeaders = ServerNames(lines).Select(name => new HostHeaderPDto
                {
                    WebsiteName = hostHeaderPDto.WebsiteName,
                    HostHeaderName = name,
                    IpAddress = listen.Length > 1 ? listen[0] : null,
                    Port = int.Parse(listen.Last())
                }).ToList()
            };
        }

        #endregion

        #region Site general settings

        public override StatusPDto SetSiteInfo(WebsitePDto websitePDto)
        {
            return EditSite(websitePDto.WebsiteName, lines =>
            {
                // Only the plain listen line is replaced; the filter keeps the ssl listen line
                // that InstallCertificate added.
                if (websitePDto.IpAddressUpdate)
                    SetLine(lines, "listen", Listen(websitePDto.IpAddress, websitePDto.Port), line => !line.EndsWith(" ssl;"));
                // The root line is rewritten only when RootFolderPath is given, and DocumentRoot
                // may still choose WwwFolder.
                if (!string.IsNullOrEmpty(websitePDto.RootFolderPath))
                    SetLine(lines, "root", "root " + DocumentRoot(websitePDto) + ";");
                // Either flag rewrites access_log, to off or to a file in the current log folder.
                if (websitePDto.LoggingUpdate || websitePDto.LogFolderUpdate)
                    SetLine(lines, "access_log", AccessLog(websitePDto));
            });
        }

        public override WebsitePDto GetSiteInfo(WebsitePDto websitePDto)
        {
            var lines = ReadSite(websitePDto.WebsiteName);
            if (lines == null)
                return SiteNotFound(websitePDto, websitePDto.WebsiteName);
            var listen = PlainListen(lines);
            var accessLog = Value(lines, "access_log");
            websitePDto.IpAddress = listen.Length > 1 ? listen[0] : null;
            // The port is the last part, so both address:port and port-only forms parse.
            websitePDto.Port = uint.Parse(listen.Last());
            websitePDto.RootFolderPath = Value(lines, "root");
            // The state follows the file name: a .stopped suffix means Stopped.
            websitePDto.WebsiteState = FindSite(websitePDto.WebsiteName).EndsWith(Stopped) ? "Stopped" : "Started";
            websitePDto.EnableLogging = accessLog != "off";
            // The log folder is the folder of the access_log file; with off it is null.
            websitePDto.LogFolder = websitePDto.EnableLogging ? Path.GetDirectoryName(accessLog) : null;
            return websitePDto;
        }

        public override CustomErrorsPDto GetCustomErrors(CustomErrorPDto customErrorPDto)
        {
            var lines = ReadSite(customErrorPDto.WebsiteName);
            if (lines == null)
                return SiteNotFound(new CustomErrorsPDto(), customErrorPDto.WebsiteName);
            return new CustomErrorsPDto
            {
                CustomErrors = Lines(lines, "error_page").Select(line => line.Split(' ')).Select(parts => new CustomErrorPDto
                {
                    WebsiteName = customErrorPDto.WebsiteName,
                    HttpError = parts[1],
                    Type = parts[2].Contains("://") ? CustomErrorTypes.URL : CustomErrorTypes.File,
                    Contents = parts[2]
                }).ToList()
            };
        }

        /// <summary>
        /// FILE: Contents is the page, a path under the site's root or a URI of the site; URL: nginx
        /// redirects to Contents; Default: the server's own page again.
        /// </summary>
        public override StatusPDto UpdateCustomErrors(CustomErrorPDto customErrorPDto)
        {
            return EditSite(customErrorPDto.WebsiteName, lines =>
            {
                var target = customErrorPDto.Contents;
                var root = Value(lines, "root");
                // A File path under the root is made relative to it and given a leading slash,
                // because nginx reads error_page targets as URIs. Example: with root /srv/shop,
                // Contents /srv/shop/errors/404.html gives error_page 404 /errors/404.html;.
                if (customErrorPDto.Type == CustomErrorTypes.File && target.StartsWith(root))
                    target = target.Substring(root.Length);
                if (customErrorPDto.Type == CustomErrorTypes.File && !target.StartsWith("/"))
                    target = "/" + target;
                // The start words include the code, so only that code's line is replaced. Default
                // writes no new line, so nginx serves its own page again.
                SetLine(lines, "error_page " + customErrorPDto.HttpError,
                    customErrorPDto.Type == CustomErrorTypes.Default ? null : "error_page " + customErrorPDto.HttpError + " " + target + ";");
            });
        }

        public override FrameworkVersionsPDto GetFrameworkVersions()
        {
            return NoNginxMeaning(new FrameworkVersionsPDto(), ".NET framework versions");
        }

        private StatusPDto MoveSite(string websiteName, bool start)
        {
            var file = FindSite(websiteName);
            if (file == null)
                return SiteNotFound(new StatusPDto(), websiteName);
            // Starting targets <site>.conf and stopping targets <site>.conf.stopped. When the file
            // already has the target name, nothing moves but nginx is still reloaded.
            var target = SiteFile(websiteName) + (start ? "" : Stopped);
            if (file != target)
                File.Move(file, target);
            return Reload();
        }

        public override StatusPDto StartSite(WebsitePDto websitePDto)
        {
            return MoveSite(websitePDto.WebsiteName, true);
        }

        public override StatusPDto StopSite(WebsitePDto websitePDto)
        {
            return MoveSite(websitePDto.WebsiteName, false);
        }

        public override WebsiteStatePDto GetSiteStatus(WebsiteStatePDto websiteStatePDto)
        {
            var file = FindSite(websiteStatePDto.WebsiteName);
            if (file == null)
                return SiteNotFound(websiteStatePDto, websiteStatePDto.WebsiteName);
            websiteStatePDto.State = file.EndsWith(Stopped) ? "Stopped" : "Started";
            return websiteStatePDto;
        }

        /// <summary>nginx has no pools; its workers are renewed by a reload.</summary>
        public override StatusPDto RecycleApplicationPool(WebsitePDto websitePDto)
        {
            return Reload();
        }

        #endregion

        #region Managing Application Pools

        public override StatusPDto CreateApplicationPool(ApplicationPoolPDto appPoolPDto)
        {
            return NoNginxMeaning(new StatusPDto(), "Application pools");
        }

        public override StatusPDto DeleteApplicationPool(ApplicationPoolPDto appPoolPDto)
        {
            return NoNginxMeaning(new StatusPDto(), "Application pools");
        }

        public override ApplicationPoolProcessInfoPDto GetApplicationPoolProcessInfo(string appPoolName)
        {
            return NoNginxMeaning(new ApplicationPoolProcessInfoPDto { ApplicationPoolName = appPoolName }, "Application pools");
        }

        public override StatusPDto SetApplicationPoolInfo(ApplicationPoolPDto appPoolPDto)
        {
            return NoNginxMeaning(new StatusPDto(), "Application pools");
        }

        public override ApplicationPoolPDto GetApplicationPoolInfo(ApplicationPoolPDto inputPDto)
        {
            return NoNginxMeaning(inputPDto, "Application pools");
        }

        public override ApplicationPoolsWithVDPDto GetApplicationPoolList(ApplicationPoolWithVDPDto appPooldto)
        {
            return NoNginxMeaning(new ApplicationPoolsWithVDPDto(), "Application pools");
        }

        #endregion

        #region Managing Virtual Directory

        private static string Location(string name)
        {
            // Example: both /docs/ and docs give location ^~ /docs/. When this is the longest
            // matching prefix, ^~ keeps nginx from checking the PHP and Perl regex locations for
            // the request.
            return "location ^~ /" + name.Trim('/') + "/";
        }

        private static string AliasOf(List<string> lines, string name)
        {
            var line = Lines(lines, Location(name)).FirstOrDefault();
            // Reads the alias from the one-line block that SetVirtualDirectoryInfo writes. For
            // example, location ^~ /docs/ { alias /srv/docs/; } gives /srv/docs.
            return line == null ? null : Regex.Match(line, @"alias (.*)/; }").Groups[1].Value;
        }

        public override StatusPDto CreateVirtualDirectory(VirtualDirectoryPDto virtualDirectory)
        {
            var lines = ReadSite(virtualDirectory.WebsiteName);
            // A missing site passes this check, and SetVirtualDirectoryInfo then reports it as not
            // found.
            if (lines != null && AliasOf(lines, virtualDirectory.VirtualDirectoryName) != null)
                return LocalSystem.Fail(new StatusPDto(), Exists, "The virtual directory " + virtualDirectory.VirtualDirectoryName + " already exists.");
            return SetVirtualDirectoryInfo(virtualDirectory);
        }

        public override StatusPDto DeleteVirtualDirectory(VirtualDirectoryPDto virtualDirectory)
        {
            // Removing the location line is the whole deletion; the physical folder stays.
            return EditSite(virtualDirectory.WebsiteName, lines => SetLine(lines, Location(virtualDirectory.VirtualDirectoryName), null));
        }

        public override VirtualDirectoryPDto VirtualDirectoryExists(VirtualDirectoryPDto virtualDirectory)
        {
            var lines = ReadSite(virtualDirectory.WebsiteName);
            virtualDirectory.Exists = lines != null && AliasOf(lines, virtualDirectory.VirtualDirectoryName) != null;
            return virtualDirectory;
        }

        public override VirtualDirectoryPDto GetVirtualDirectoryInfo(VirtualDirectoryPDto virtualDirectory)
        {
            var lines = ReadSite(virtualDirectory.WebsiteName);
            if (lines == null)
                return SiteNotFound(virtualDirectory, virtualDirectory.WebsiteName);
            virtualDirectory.PhysicalPath = AliasOf(lines, virtualDirectory.VirtualDirectoryName);
            virtualDirectory.Exists = virtualDirectory.PhysicalPath != null;
            return virtualDirectory.Exists ? virtualDirectory
                : LocalSystem.Fail(virtualDirectory, NotFound, "The virtual directory " + virtualDirectory.VirtualDirectoryName + " does not exist.");
        }

        public override StatusPDto SetVirtualDirectoryInfo(VirtualDirectoryPDto virtualDirectory)
        {
            // The physical folder is created before the site file is read, so it remains even if
            // the edit then fails.
            Directory.CreateDirectory(virtualDirectory.PhysicalPath);
            var location = Location(virtualDirectory.VirtualDirectoryName);
            // Any existing location for the name is replaced, so this call both creates and
            // changes. The alias ends in exactly one slash, to match the location's trailing
            // slash.
            return EditSite(virtualDirectory.WebsiteName, lines => SetLine(lines, location,
                location + " { alias " + virtualDirectory.PhysicalPath.TrimEnd('/') + "/; }"));
        }

        public override VirtualDirectoriesPDto GetVirtualDirectoryList(VirtualDirectoryPDto virtualDirectory)
        {
            var lines = ReadSite(virtualDirectory.WebsiteName);
            if (lines == null)
                return SiteNotFound(new VirtualDirectoriesPDto(), virtualDirectory.WebsiteName);
            // Each virtual directory line is matched whole. Group 1 is the name between the
            // slashes and group 2 is the alias without its final slash.
            var list = Lines(lines, "location ^~").Select(line => Regex.Match(line, @"^location \^~ /(.*)/ \{ alias (.*)/; }$"))
                .Select(match => new VirtualDirectoryPDto
                {
                    WebsiteName = virtualDirectory.WebsiteName,
                    VirtualDirectoryName = match.Groups[1].Value,
                    PhysicalPath = match.Groups[2].Value,
                    Exists = true
                }).ToList();
            return new VirtualDirectoriesPDto { VirtualDirectories = list, TotalRecords = list.Count };
        }

        #endregion

        #region .Net / Scripting/ Isapi extention etc

        public override StatusPDto DotNetInstall(ScriptingPDto scriptingPDto, bool isCaIApp = false)
        {
            return NoNginxMeaning(new StatusPDto(), ".NET handlers");
        }

        public override StatusPDto DotNetUnInstall(ScriptingPDto scriptingPDto)
        {
            return NoNginxMeaning(new StatusPDto(), ".NET handlers");
        }

        public override DotNetInstalledVersionsPDto GetInstalledDotnetVersion(ScriptingPDto scriptingPDto)
        {
            return NoNginxMeaning(new DotNetInstalledVersionsPDto(), ".NET handlers");
        }

        /// <summary>The FastCGI location of a script type; handler is nginx's fastcgi_pass address.</summary>
        private StatusPDto SetScripting(ScriptingPDto scriptingPDto, string location, string handler)
        {
            // An empty address, from PhpHandler or PerlPath being unset, is refused. Null means
            // uninstall, which removes the location.
            if (handler != null && string.IsNullOrEmpty(handler))
                return LocalSystem.Fail(new StatusPDto(), NotFound, "No FastCGI address is given for " + location + ".");
            // The location passes each matching script, by its file path, to the FastCGI address.
            // Any existing block for that script type is replaced.
            return EditSite(scriptingPDto.WebsiteName, lines => SetLine(lines, location, handler == null ? null : location +
                " { include fastcgi_params; fastcgi_param SCRIPT_FILENAME $request_filename; fastcgi_pass " + handler + "; }"));
        }

        private ScriptingStatusPDto IsScriptingInstalled(ScriptingPDto scriptingPDto, string location)
        {
            var lines = ReadSite(scriptingPDto.WebsiteName);
            if (lines == null)
                return SiteNotFound(new ScriptingStatusPDto(), scriptingPDto.WebsiteName);
            // A script type counts as installed when the site file has its location line.
            return new ScriptingStatusPDto { ScriptingInstalled = Lines(lines, location).Any() };
        }

        /// <summary>PhpHandler is the PHP FastCGI (php-fpm) address, e.g. unix:/run/php/php-fpm.sock.</summary>
        public override StatusPDto PhpInstall(ScriptingPDto scriptingPDto)
        {
            return SetScripting(scriptingPDto, PhpLocation, scriptingPDto.PhpHandler ?? "");
        }

        public override StatusPDto PhpUnInstall(ScriptingPDto scriptingPDto)
        {
            return SetScripting(scriptingPDto, PhpLocation, null);
        }

        public override StatusPDto ColdFusionInstall(ScriptingPDto scriptingPDto)
        {
            return NoNginxMeaning(new StatusPDto(), "ColdFusion handlers");
        }

        public override StatusPDto ColdFusionUnInstall(ScriptingPDto scriptingPDto)
        {
            return NoNginxMeaning(new StatusPDto(), "ColdFusion handlers");
        }

        public override ScriptingStatusPDto IsColdFusionInstalled(ScriptingPDto scriptingPDto)
        {
            return NoNginxMeaning(new ScriptingStatusPDto(), "ColdFusion handlers");
        }

        /// <summary>PerlPath is the Perl FastCGI (fcgiwrap) address, e.g. unix:/run/fcgiwrap.socket.</summary>
        public override StatusPDto PerlInstall(ScriptingPDto scriptingPDto)
        {
            return SetScripting(scriptingPDto, PerlLocation, scriptingPDto.PerlPath ?? "");
        }

        public override StatusPDto PerlUnInstall(ScriptingPDto scriptingPDto)
        {
            return SetScripting(scriptingPDto, PerlLocation, null);
        }

        public override ScriptingStatusPDto IsPerlInstalled(ScriptingPDto scriptingPDto)
        {
            return IsScriptingInstalled(scriptingPDto, PerlLocation);
        }

        public override StatusPDto AddIsaApiFilter(ScriptingPDto scriptingPDto)
        {
            return NoNginxMeaning(new StatusPDto(), "ISAPI filters");
        }

        public override StatusPDto RemoveIsaApiFilter(ScriptingPDto scriptingPDto)
        {
            return NoNginxMeaning(new StatusPDto(), "ISAPI filters");
        }

        #endregion

        #region Permissions, bandwidth, backup

        public override StatusPDto SetPermissions(FolderSecurityPDto folderSecurity)
        {
            return LocalSystem.SetPermissions(folderSecurity);
        }

        /// <summary>
        /// Sums the bytes sent to clients over the access logs (nginx combined format) in FolderPath
        /// that match FileFilter; with LatestOnly, the newest log only.
        /// </summary>
        public override BandwidthFolerManagerPDto ParseForUsedBandwidthEx(BandwidthFolerManagerPDto folderManager)
        {
            // Files are taken newest first, so LatestOnly picks the most recently written one.
            // FileFilter defaults to *.log.
            var files = new DirectoryInfo(folderManager.FolderPath).GetFiles(string.IsNullOrEmpty(folderManager.FileFilter) ? "*.log" : folderManager.FileFilter)
                .OrderByDescending(file => file.LastWriteTimeUtc).Take(folderManager.LatestOnly ? 1 : int.MaxValue);
            // In the combined format the quoted request is followed by the status and the bytes
            // sent. The regex takes the number after a three-digit status, so …HTTP/1.1" 200 512 …
            // adds 512, and lines without that pattern add nothing.
            folderManager.ScBytes = files.SelectMany(file => File.ReadLines(file.FullName))
                .Select(line => Regex.Match(line, "\" \\d{3} (\\d+) ")).Where(match => match.Success)
                .Sum(match => long.Parse(match.Groups[1].Value));
            return folderManager;
        }

        /// <summary>Copies each site's file and zips its root into BackupPath.</summary>
        public override RbxErrorsPDto RbxBackupWebServer(RbxWebsitesPDto input)
        {
            var errors = new RbxErrorsPDto { ErrorsList = new List<RbxErrorPDto>() };
            Directory.CreateDirectory(input.BackupPath);
            foreach (var website in input.WebsitesList ?? new List<RbxWebsitePDto>())
            {
                try
                {
                    var file = FindSite(website.WebsiteName);
                    // The site file is copied under its current name, .stopped included,
                    // overwriting any earlier copy.
                    File.Copy(file, Path.Combine(input.BackupPath, Path.GetFileName(file)), true);
                    var zip = Path.Combine(input.BackupPath, website.WebsiteName + ".zip");
                    // The old zip is deleted first, because ZipFile.CreateFromDirectory throws
                    // when the target file exists.
                    File.Delete(zip);
                    ZipFile.CreateFromDirectory(Value(File.ReadAllLines(file).ToList(), "root"), zip);
                }
                catch (Exception ex)
                {
                    // A failure is recorded for that site and the loop goes on with the next one.
                    // FileCreated is true only when no site failed.
                    errors.ErrorsList.Add(new RbxErrorPDto { ObjectName = website.WebsiteName, MethodName = "RbxBackupWebServer", ErrorDescription = ex.Message });
                }
            }
            errors.FileCreated = errors.ErrorsList.Count == 0;
            return errors;
        }

        #endregion

        #region Server Listing

        public override string GetWebsiteListing()
        {
            // Joins the names with commas, stopped sites included.
            return string.Join(",", GetServerWebsites().ServerWebsitesList.Select(website => website.WebsiteName));
        }

        public override ServerIpsPDto GetServerIpList(ServerIpPDto serverIpPDto)
        {
            return LocalSystem.ServerIps();
        }

        public override ServerWebsitesPDto GetServerWebsites()
        {
            // The pattern *.conf* also matches other names, so the filter keeps only .conf and
            // .conf.stopped files. The name is cut at the last .conf to give the site name.
            var names = Directory.Exists(_sitesFolder) ? Directory.GetFiles(_sitesFolder, "*.conf*") : new string[0];
            return new ServerWebsitesPDto
            {
                ServerWebsitesList = names.Select(name => Path.GetFileName(name)).Where(name => name.EndsWith(".conf") || name.EndsWith(".conf" + Stopped))
                    .Select(name => new ServerWebsitePDto { WebsiteName = name.Substring(0, name.LastIndexOf(".conf")) }).ToList()
            };
        }

        #endregion

        #region SSL

        /// <summary>
        /// Serves the site over https on 443 with the certificate file CertificatePath; the key is the
        /// .key file next to it (as CreateCsr writes it), else CertificatePath itself.
        /// </summary>
        public override StatusPDto InstallCertificate(DedicatedSslPDto dedicatedSsl)
        {
            // Path.ChangeExtension swaps the certificate's extension, so /srv/shop/shop.crt gives
            // /srv/shop/shop.key, the name CreateCsr gives the key of site shop.
            var key = Path.ChangeExtension(dedicatedSsl.CertificatePath, ".key");
            return EditSite(dedicatedSsl.WebsiteName, lines =>
            {
                SetLine(lines, "listen", Listen(dedicatedSsl.IpAddress, 443).TrimEnd(';') + " ssl;", line => line.EndsWith(" ssl;"));
                SetLine(lines, "ssl_certificate", "ssl_certificate " + dedicatedSsl.CertificatePath + ";");
                SetLine(lines, "ssl_certificate_key", "ssl_certificate_key " + (File.Exists(key) ? key : dedicatedSsl.CertificatePath) + ";");
            });
        }

        public override StatusPDto UnInstallCertificate(DedicatedSslPDto sslHelper)
        {
            return EditSite(sslHelper.WebsiteName, lines =>
            {
                // Removes the ssl listen line and both certificate lines; the plain listen line
                // and the certificate files stay.
                SetLine(lines, "listen", null, line => line.EndsWith(" ssl;"));
                SetLine(lines, "ssl_certificate", null);
                SetLine(lines, "ssl_certificate_key", null);
            });
        }

        public override GenerateCsrPDto CreateCsr(GenerateCsrPDto sslHelper)
        {
            return LocalSystem.CreateCsr(sslHelper);
        }

        #endregion
    }
}
