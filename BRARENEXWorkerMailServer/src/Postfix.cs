/*
 * Manages virtual mail domains, mailboxes, aliases and distribution lists as plain-text Postfix
 * map files plus a Dovecot passwd file. Each file is read whole into an ordinally sorted
 * dictionary, edited and rewritten whole. Every operation runs inside Do, which holds an exclusive
 * lock file for its whole duration and turns exceptions into Failed. Changing operations go
 * through Change: the callback answers the maps it rewrote, or null after setting an error, and
 * those maps are rebuilt with postmap before Postfix reloads. Names are normalized by Key and
 * screened by Invalid, and a new address must be free in the mailbox, alias and list maps alike.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.MailServer;

namespace BRARENEX.Worker.MailServer
{
    /// <summary>
    /// Postfix with Dovecot on this machine. Postfix's map files in PostfixMapsFolder hold the virtual
    /// mailbox domains (virtual_domains: domain, mail folder), the mailboxes (virtual_mailboxes: address,
    /// Maildir under the domain's folder, relative to virtual_mailbox_base "/"), the aliases
    /// (virtual_aliases: alias, mailbox) and the lists (virtual_lists: list, members); each change is
    /// followed by postmap and postfix reload. Dovecot's passwd file (DovecotPasswdFile) holds each
    /// mailbox's password (SSHA512), Maildir and quota. The Maildirs belong to the user MailOwner, as whom
    /// Postfix delivers.
    /// </summary>
    public class Postfix : MailServerBase
    {
        /// <summary>
        /// File names inside the maps folder; postmap builds each one's hash database from the file
        /// of the same name.
        /// </summary>
        private const string Domains = "virtual_domains", Mailboxes = "virtual_mailboxes", Aliases = "virtual_aliases", Lists = "virtual_lists";
        /// <summary>
        /// Each setting falls back to the default after ?? when its appSettings key is absent.
        /// </summary>
        private readonly string _maps = ConfigurationManager.AppSettings["PostfixMapsFolder"] ?? "/etc/brarenex/mail";
        private readonly string _passwd = ConfigurationManager.AppSettings["DovecotPasswdFile"] ?? "/etc/brarenex/mail/dovecot-passwd";
        private readonly string _owner = ConfigurationManager.AppSettings["MailOwner"] ?? "vmail";

        #region Mail domains

        public override StatusPDto CheckMailDomainExists(MailDomainPDto mailManager)
        {
            // Key trims and lowercases, so " Example.COM" finds the entry example.com; a missing
            // domain is not an error, only Count 0.
            return Do(new StatusPDto(), status => status.Count = Read(Domains).ContainsKey(Key(mailManager.MailDomainName)) ? 1 : 0);
        }

        public override StatusPDto CreateMailDomain(MailServerPDto mailServer)
        {
            return Change(new StatusPDto(), status =>
            {
                var domain = Key(mailServer.MailDomainName);
                var domains = Read(Domains);
                // Returning null, after Invalid or Fail has set the error, makes Change skip
                // postmap and reload.
                if (Invalid(status, domain, "MailDomainName")) return null;
                if (string.IsNullOrWhiteSpace(mailServer.MailDomainDir)) return Fail(status, "Invalid", "MailDomainDir is empty");
                if (domains.ContainsKey(domain)) return Fail(status, "Exists", "The mail domain exists: " + domain);
                // The folder is normalized and its trailing slash trimmed, so
                // "/srv/mail/example.com/" becomes "/srv/mail/example.com", the value stored in
                // virtual_domains.
                var dir = Path.GetFullPath(mailServer.MailDomainDir).TrimEnd('/');
                Directory.CreateDirectory(dir);
                // "vmail:" with a trailing colon makes chown also set the group to that user's
                // login group. A nonzero exit returns null, so the domain entry is never written.
                if (Run(status, "chown", _owner + ": \"" + dir + "\"")) return null;
                domains[domain] = dir;
                return Write(Domains, domains);
            });
        }

        public override StatusPDto DeleteMailDomain(MailDomainPDto mailManager)
        {
            return Change(new StatusPDto(), status =>
            {
                var domain = Key(mailManager.MailDomainName);
                var domains = Read(Domains);
                if (!domains.ContainsKey(domain)) return Fail(status, "NotFound", "No such mail domain: " + domain);
                // Every map written is collected so Change postmaps them all. Mailboxes go first,
                // with their Maildirs and passwd lines, then the domain's aliases and lists, then
                // the domain entry; Write rewrites each map even when nothing in it changed.
                var changed = new List<string>();
                var passwords = ReadPasswd();
                var mailboxes = Read(Mailboxes);
                // Addresses are matched by suffix through InDomain; ToList lets entries be removed
                // from the dictionary while looping.
                foreach (var address in mailboxes.Keys.Where(a => InDomain(a, domain)).ToList())
                {
                    DeleteMaildir(mailboxes[address]);
                    mailboxes.Remove(address);
                    passwords.Remove(address);
                }
                changed.AddRange(Write(Mailboxes, mailboxes));
                WritePasswd(passwords);
                foreach (var map in new[] { Aliases, Lists })
                {
                    var entries = Read(map);
                    foreach (var address in entries.Keys.Where(a => InDomain(a, domain)).ToList()) entries.Remove(address);
                    changed.AddRange(Write(map, entries));
                }
                // The domain folder is deleted only when empty, so any file left in it keeps the
                // folder in place.
                if (Directory.Exists(domains[domain]) && !Directory.EnumerateFileSystemEntries(domains[domain]).Any()) Directory.Delete(domains[domain]);
                domains.Remove(domain);
                changed.AddRange(Write(Domains, domains));
                return changed;
            });
        }

        public override MailServerPDto GetMailDomainSettings(MailDomainPDto mailManager)
        {
            return Do(new MailServerPDto(), settings =>
            {
                var domain = Key(mailManager.MailDomainName);
                string dir;
                // A missing domain sets NotFound and returns from the action; Do then logs and
                // returns the settings object carrying the error.
                if (!Read(Domains).TryGetValue(domain, out dir)) { Fail(settings, "NotFound", "No such mail domain: " + domain); return; }
                settings.MailServerType = mailManager.MailServerType;
                settings.MailDomainName = domain;
                settings.MailDomainDir = dir;
                // Count is the number of mailboxes whose address ends in @ plus the domain.
                settings.Count = Read(Mailboxes).Keys.Count(a => InDomain(a, domain));
            });
        }

        public override MailDomainListPDto ListMailDomain(MailDomainPDto mailManager)
        {
            return Do(new MailDomainListPDto(), list =>
            {
                // The filter is a substring test on the normalized name: "exa" matches example.com
                // and example.org, and an empty filter matches every domain, since every string
                // contains the empty one.
                var filter = Key(mailManager.MailDomainName);
                list.MailDomains = Read(Domains).Where(d => d.Key.Contains(filter))
                    .Select(d => new MailDomainPDto { MailServerType = mailManager.MailServerType, MailDomainName = d.Key, MailDomainDir = d.Value }).ToList();
                list.Count = list.MailDomains.Count;
            });
        }

        #endregion

        #region Mailboxes

        public override StatusPDto CreateUser(MailboxPDto mailbox)
        {
            return Change(new StatusPDto(), status =>
            {
                string dir;
                // Address screens both names, needs the domain in virtual_domains and hands back
                // its folder as dir.
                var address = Address(status, mailbox.UserName, "UserName", mailbox.MailDomainName, out dir);
                if (address == null) return null;
                if (Taken(status, address)) return null;
                // With dir "/srv/mail/example.com" and user "Alice", the Maildir is
                // "/srv/mail/example.com/alice"; cur, new and tmp are made before chown -R gives
                // the whole tree to the mail owner.
                var maildir = dir + "/" + Key(mailbox.UserName);
                foreach (var sub in new[] { "cur", "new", "tmp" }) Directory.CreateDirectory(Path.Combine(maildir, sub));
                if (Run(status, "chown", "-R " + _owner + ": \"" + maildir + "\"")) return null;
                var passwords = ReadPasswd();
                // A null Password is hashed as the empty string; MailboxSize goes into the quota
                // rule, where 0 means none.
                passwords[address] = PasswdLine(address, Hash(mailbox.Password ?? ""), maildir, mailbox.MailboxSize);
                WritePasswd(passwords);
                var mailboxes = Read(Mailboxes);
                // The map value drops the leading slash and ends in a slash, which makes Postfix
                // deliver in Maildir format: "srv/mail/example.com/alice/".
                mailboxes[address] = maildir.TrimStart('/') + "/";
                return Write(Mailboxes, mailboxes);
            });
        }

        public override StatusPDto DeleteUser(MailboxPDto mailbox)
        {
            return Change(new StatusPDto(), status =>
            {
                var mailboxes = Read(Mailboxes);
                var address = Mailbox(status, mailbox, mailboxes);
                if (address == null) return null;
                // References go first: aliases pointing at the mailbox, then its place in every
                // list of any domain, then the passwd line, the Maildir and the mailbox entry.
                var changed = new List<string>();
                var aliases = Read(Aliases);
                foreach (var alias in aliases.Where(a => a.Value == address).Select(a => a.Key).ToList()) aliases.Remove(alias);
                changed.AddRange(Write(Aliases, aliases));
                var lists = Read(Lists);
                foreach (var list in lists.Keys.ToList()) lists[list] = Join(list, Members(lists[list], list).Where(m => m != address));
                changed.AddRange(Write(Lists, lists));
                var passwords = ReadPasswd();
                passwords.Remove(address);
                WritePasswd(passwords);
                DeleteMaildir(mailboxes[address]);
                mailboxes.Remove(address);
                changed.AddRange(Write(Mailboxes, mailboxes));
                return changed;
            });
        }

        public override StatusPDto SetUserSettings(MailboxPDto mailbox)
        {
            return Change(new StatusPDto(), status =>
            {
                // Mailbox answers NotFound when the address is not in virtual_mailboxes; a mailbox
                // there without a passwd line throws KeyNotFoundException below, which Do reports
                // as Failed.
                var address = Mailbox(status, mailbox, Read(Mailboxes));
                if (address == null) return null;
                var passwords = ReadPasswd();
                var fields = Fields(passwords[address]);
                // An empty Password keeps the stored hash, and the Maildir is kept from the old
                // line; the quota is replaced by MailboxSize in every case, so 0 removes it.
                var hash = string.IsNullOrEmpty(mailbox.Password) ? fields[1] : Hash(mailbox.Password);
                passwords[address] = PasswdLine(address, hash, Maildir(fields), mailbox.MailboxSize);
                WritePasswd(passwords);
                // No map changed, so Change runs neither postmap nor reload; Dovecot picks up the
                // passwd file again as WritePasswd arranges.
                return new List<string>();
            });
        }

        public override MailboxPDto GetUserSettings(MailboxPDto mailbox)
        {
            return Do(new MailboxPDto(), settings =>
            {
                var mailboxes = Read(Mailboxes);
                var address = Mailbox(settings, mailbox, mailboxes);
                // The map entry only proves the mailbox exists; Settings reads the details from
                // the passwd line.
                if (address != null) Settings(settings, address, mailbox.MailServerType, ReadPasswd());
            });
        }

        public override ServerMailBoxesListPDto GetUserList(MailDomainPDto mailManager)
        {
            return Do(new ServerMailBoxesListPDto(), list =>
            {
                var domain = Key(mailManager.MailDomainName);
                // Unlike ListMailDomain, an unknown domain is an error here; every mailbox's
                // settings come from one read of the passwd file.
                if (!Read(Domains).ContainsKey(domain)) { Fail(list, "NotFound", "No such mail domain: " + domain); return; }
                var passwords = ReadPasswd();
                list.Mailboxes = Read(Mailboxes).Keys.Where(a => InDomain(a, domain))
                    .Select(a => Settings(new MailboxPDto(), a, mailManager.MailServerType, passwords)).ToList();
                list.Count = list.Mailboxes.Count;
            });
        }

        #endregion

        #region Aliases

        public override StatusPDto CreateMailboxAlias(MailboxPDto mailbox)
        {
            return Change(new StatusPDto(), status =>
            {
                string dir;
                // The target mailbox must exist before the alias name is looked at, so an unknown
                // mailbox reports NotFound even when AliasName is malformed. The alias must not
                // collide with any mailbox, alias or list.
                var target = Mailbox(status, mailbox, Read(Mailboxes));
                var alias = target == null ? null : Address(status, mailbox.AliasName, "AliasName", mailbox.MailDomainName, out dir);
                if (alias == null || Taken(status, alias)) return null;
                var aliases = Read(Aliases);
                aliases[alias] = target;
                return Write(Aliases, aliases);
            });
        }

        public override StatusPDto DeleteMailboxAlias(MailboxPDto mailbox)
        {
            return Change(new StatusPDto(), status =>
            {
                // The key is built without Invalid, so a malformed name simply is not found.
                var alias = Key(mailbox.AliasName) + "@" + Key(mailbox.MailDomainName);
                var aliases = Read(Aliases);
                if (!aliases.Remove(alias)) return Fail(status, "NotFound", "No such alias: " + alias);
                return Write(Aliases, aliases);
            });
        }

        public override MailboxAliasesPDto GetMailboxAliases(MailboxPDto mailbox)
        {
            return Do(new MailboxAliasesPDto(), list =>
            {
                var domain = Key(mailbox.MailDomainName);
                // Without UserName every alias of the domain is listed; with it, only those whose
                // target is that mailbox. AliasName and UserName are the parts before @.
                var user = string.IsNullOrEmpty(mailbox.UserName) ? null : Key(mailbox.UserName) + "@" + domain;
                list.MailboxAliases = Read(Aliases).Where(a => InDomain(a.Key, domain) && (user == null || a.Value == user))
                    .Select(a => new MailboxPDto { MailServerType = mailbox.MailServerType, MailDomainName = domain, AliasName = a.Key.Split('@')[0], UserName = a.Value.Split('@')[0] }).ToList();
                list.Count = list.MailboxAliases.Count;
            });
        }

        #endregion

        #region Distribution lists

        public override StatusPDto CreateList(DistributionListPDto distributionList)
        {
            return Change(new StatusPDto(), status =>
            {
                string dir;
                var list = Address(status, distributionList.ListName, "ListName", distributionList.MailDomainName, out dir);
                // Members are screened before any change is made; a missing or empty Members list
                // gives a list whose value is its own address.
                if (list == null || Taken(status, list) || InvalidMembers(status, distributionList)) return null;
                var lists = Read(Lists);
                lists[list] = Join(list, (distributionList.Members ?? new List<string>()).Select(Key).Distinct());
                return Write(Lists, lists);
            });
        }

        public override StatusPDto DeleteList(DistributionListPDto distributionList)
        {
            // ChangeList has already checked that the list exists, so the Remove result is not
            // needed.
            return ChangeList(distributionList, (lists, list) => lists.Remove(list));
        }

        public override StatusPDto AddUserToList(DistributionListPDto distributionList)
        {
            return ChangeList(distributionList, (lists, list) => lists[list] = Join(list, Members(lists[list], list).Union((distributionList.Members ?? new List<string>()).Select(Key))));
        }

        public override StatusPDto RemoveUserFromList(DistributionListPDto distributionList)
        {
            // Except removes the given members; removing the last one leaves the list's own
            // address through Join.
            return ChangeList(distributionList, (lists, list) => lists[list] = Join(list, Members(lists[list], list).Except((distributionList.Members ?? new List<string>()).Select(Key))));
        }

        public override DistributionListsPDto GetAllLists(MailDomainPDto mailManager)
        {
            return Do(new DistributionListsPDto(), result =>
            {
                var domain = Key(mailManager.MailDomainName);
                // Members strips the self entry, so a list without members shows an empty Members
                // list.
                result.DistributionLists = Read(Lists).Where(l => InDomain(l.Key, domain)).Select(l => new DistributionListPDto
                {
                    MailServerType = mailManager.MailServerType, MailDomainName = domain, ListName = l.Key.Split('@')[0], Members = Members(l.Value, l.Key)
                }).ToList();
                result.Count = result.DistributionLists.Count;
            });
        }

        public override DistributionListMembersPDto GetListMembers(DistributionListPDto distributionList)
        {
            return Do(new DistributionListMembersPDto(), result =>
            {
                var list = Key(distributionList.ListName) + "@" + Key(distributionList.MailDomainName);
                string members;
                if (!Read(Lists).TryGetValue(list, out members)) { Fail(result, "NotFound", "No such list: " + list); return; }
                result.Members = Members(members, list);
                result.Count = result.Members.Count;
            });
        }

        private StatusPDto ChangeList(DistributionListPDto distributionList, Action<SortedDictionary<string, string>, string> change)
        {
            return Change(new StatusPDto(), status =>
            {
                // The list must exist before members are screened, so an unknown list reports
                // NotFound whatever the members are.
                var list = Key(distributionList.ListName) + "@" + Key(distributionList.MailDomainName);
                var lists = Read(Lists);
                if (!lists.ContainsKey(list)) return Fail(status, "NotFound", "No such list: " + list);
                if (InvalidMembers(status, distributionList)) return null;
                change(lists, list);
                return Write(Lists, lists);
            });
        }

        /// <summary>
        /// A map entry needs a value: a list without members names itself, which Postfix then tries to
        /// deliver as a mailbox (and bounces, as no mailbox has that address).
        /// </summary>
        private static string Join(string list, IEnumerable<string> members)
        {
            var value = string.Join(",", members);
            return value.Length == 0 ? list : value;
        }

        private static List<string> Members(string value, string list)
        {
            // Drops the list's own address, the placeholder Join writes for an empty list.
            return value.Split(',').Where(m => m != list).ToList();
        }

        private static bool InvalidMembers(StatusPDto status, DistributionListPDto distributionList)
        {
            // A member counts only with an @; one without is passed as null, so Invalid reports it
            // as empty and the message shows ''. The @ is allowed here, other separators are not,
            // and Any stops at the first bad member.
            return (distributionList.Members ?? new List<string>()).Any(m => Invalid(status, m != null && m.Contains("@") ? m : null, "Members", "@"));
        }

        #endregion

        #region Maps, passwd file and programs

        /// <summary>
        /// The change answers the maps it wrote, which are then rebuilt with postmap before Postfix reloads, or
        /// null when it failed.
        /// </summary>
        private T Change<T>(T status, Func<T, IEnumerable<string>> change) where T : StatusPDto
        {
            return Do(status, s =>
            {
                // A null answer means the change already set its error, so nothing is run. postmap
                // runs per map in order, and Any stops at the first that fails, skipping the rest
                // and the reload. An empty list (passwd file only) needs no reload. All of it
                // still happens under Do's lock.
                var maps = change(s)?.ToList();
                if (maps == null || maps.Any(map => Run(s, "postmap", "hash:" + Path.Combine(_maps, map)))) return;
                if (maps.Count > 0) Run(s, "postfix", "reload");
            });
        }

        private T Do<T>(T status, Action<T> work) where T : StatusPDto
        {
            try
            {
                // The lock stays held through the work, including postmap and reload; an exception
                // from the work becomes Failed with its message.
                using (Lock()) work(status);
            }
            catch (Exception ex)
            {
                Fail(status, "Failed", ex.Message);
            }
            // A failure set by the work or by the catch is logged here, once per operation.
            if (!status.IsSuccess) _log.Error(status.ErrorCode + ": " + status.ErrorDesc);
            return status;
        }

        /// <summary>
        /// The maps and the passwd file are read and written whole, by each program on this machine that uses
        /// them: an operation holds the file .lock in PostfixMapsFolder, which only one can create; one older
        /// than a minute was left by a program that ended and is taken over.
        /// </summary>
        private FileStream Lock()
        {
            // CreateNew fails when the file exists, which makes the lock exclusive; DeleteOnClose
            // removes the file when the stream is disposed at the end of Do.
            var file = Path.Combine(_maps, ".lock");
            while (true)
            {
                try
                {
                    return new FileStream(file, FileMode.CreateNew, FileAccess.Write, FileShare.None, 1, FileOptions.DeleteOnClose);
                }
                catch (IOException) when (File.Exists(file) && File.GetLastWriteTimeUtc(file) > DateTime.UtcNow.AddMinutes(-1))
                {
                    // A lock written within the last minute is treated as held: wait 50 ms and try
                    // again.
                    Thread.Sleep(50);
                }
                catch (IOException)
                {
                    // Any other IOException, such as one for a lock file older than a minute,
                    // deletes the file and retries.
                    File.Delete(file);
                }
            }
        }

        private static IEnumerable<string> Fail(StatusPDto status, string code, string description)
        {
            // Returns null so callers inside Change can answer return Fail(...) as their failed
            // result.
            status.ErrorCode = code;
            status.ErrorDesc = description;
            return null;
        }

        private static string Key(string name)
        {
            // Null becomes empty, and " Alice " becomes "alice".
            return (name ?? "").Trim().ToLowerInvariant();
        }

        private static bool InDomain(string address, string domain)
        {
            return address.EndsWith("@" + domain, StringComparison.Ordinal);
        }

        /// <summary>
        /// An empty name, or one with a character that a map line, the passwd file or a folder name would
        /// split on (and, but where allowed, an @), is refused.
        /// </summary>
        private static bool Invalid(StatusPDto status, string name, string member, string allowed = "")
        {
            // The trimmed name is checked. A null, blank or whitespace-only name fails, as does
            // one holding a space, tab, line break, colon, comma, slash or, unless allowed, an @:
            // "al ice" and "a:b" are refused, "alice" passes.
            if (!string.IsNullOrWhiteSpace(name) && name.Trim().IndexOfAny(" \t\r\n:,/@".Except(allowed).ToArray()) < 0) return false;
            Fail(status, "Invalid", member + " is empty or holds a character an address may not hold: '" + name + "'");
            return true;
        }

        /// <summary>name@domain for a new address of an existing domain (dir: the domain's mail folder), else null.</summary>
        private string Address(StatusPDto status, string name, string member, string domainName, out string dir)
        {
            // dir must be assigned as an out value; it gets the domain's folder only when the
            // domain is found.
            dir = null;
            var domain = Key(domainName);
            // Both names are screened before the domain is looked up, so a malformed domain is
            // Invalid rather than NotFound.
            if (Invalid(status, name, member) || Invalid(status, domain, "MailDomainName")) return null;
            if (!Read(Domains).TryGetValue(domain, out dir)) { Fail(status, "NotFound", "No such mail domain: " + domain); return null; }
            return Key(name) + "@" + domain;
        }

        /// <summary>The address of the mailbox UserName@MailDomainName, or null when it is not there.</summary>
        private static string Mailbox(StatusPDto status, MailboxPDto mailbox, SortedDictionary<string, string> mailboxes)
        {
            // Only UserName is screened; the domain part is used as normalized, and an unknown
            // domain simply makes the address missing, reported as NotFound.
            var address = Key(mailbox.UserName) + "@" + Key(mailbox.MailDomainName);
            if (Invalid(status, mailbox.UserName, "UserName")) return null;
            if (mailboxes.ContainsKey(address)) return address;
            Fail(status, "NotFound", "No such mailbox: " + address);
            return null;
        }

        private bool Taken(StatusPDto status, string address)
        {
            // An address is refused when it is already a key in the mailbox, alias or list map.
            if (!new[] { Mailboxes, Aliases, Lists }.Any(map => Read(map).ContainsKey(address))) return false;
            Fail(status, "Exists", "The address is taken by a mailbox, alias or list: " + address);
            return true;
        }

        private SortedDictionary<string, string> Read(string map)
        {
            // Ordinal order keeps Write's output stable and the keys case-sensitive, which matches
            // Key's lowercasing.
            var entries = new SortedDictionary<string, string>(StringComparer.Ordinal);
            var file = Path.Combine(_maps, map);
            // A map not yet written reads as empty.
            if (!File.Exists(file)) return entries;
            foreach (var line in File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
            {
                // Blank and # lines are skipped; the rest splits once at the first run of spaces
                // or tabs, so a value may itself hold spaces. A key alone gets an empty value, and
                // a repeated key keeps the later line.
                var parts = line.Split(new[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
                entries[parts[0]] = parts.Length > 1 ? parts[1].Trim() : "";
            }
            return entries;
        }

        private IEnumerable<string> Write(string map, SortedDictionary<string, string> entries)
        {
            // Rewrites the whole file as "key value" lines, dropping any comments it had; the map
            // name is returned for Change to postmap.
            File.WriteAllText(Path.Combine(_maps, map), string.Concat(entries.Select(e => e.Key + " " + e.Value + "\n")));
            return new[] { map };
        }

        /// <summary>The lines of the passwd file by user (the address).</summary>
        private SortedDictionary<string, string> ReadPasswd()
        {
            var lines = File.Exists(_passwd) ? File.ReadAllLines(_passwd) : new string[0];
            // Each value is the whole line, keyed by the text before its first colon. Lines
            // without a colon are dropped, and a repeated user makes ToDictionary throw, which Do
            // reports as Failed.
            return new SortedDictionary<string, string>(lines.Where(l => l.Contains(':')).ToDictionary(l => l.Substring(0, l.IndexOf(':'))), StringComparer.Ordinal);
        }

        /// <summary>
        /// Dovecot reads the file again when its modification time (in whole seconds) or size changes: a
        /// second change within the same second, of the same size (a new password), gets the next second.
        /// </summary>
        private void WritePasswd(SortedDictionary<string, string> lines)
        {
            // Example: an old time of 12:00:05.300 rounds down to 12:00:05, and if the new write
            // time is before 12:00:06 it is set to 12:00:06. With no earlier file, before is
            // DateTime.MinValue and the time is left alone.
            var before = File.Exists(_passwd) ? File.GetLastWriteTimeUtc(_passwd) : DateTime.MinValue;
            File.WriteAllText(_passwd, string.Concat(lines.Values.Select(l => l + "\n")));
            var second = before.AddTicks(-(before.Ticks % TimeSpan.TicksPerSecond));
            if (File.GetLastWriteTimeUtc(_passwd) < second.AddSeconds(1)) File.SetLastWriteTimeUtc(_passwd, second.AddSeconds(1));
        }

        /// <summary>user:password:uid:gid:gecos:home:shell:extra fields (uid and gid come from Dovecot's userdb settings).</summary>
        private static string PasswdLine(string address, string hash, string maildir, int quota)
        {
            return address + ":" + hash + "::::::userdb_mail=maildir:" + maildir + (quota > 0 ? " userdb_quota_rule=*:storage=" + quota + "M" : "");
        }

        private static string[] Fields(string line)
        {
            // At most 8 fields, so the colons inside maildir: and *:storage= stay in fields[7].
            return line.Split(new[] { ':' }, 8);
        }

        private static string Maildir(string[] fields)
        {
            // Takes the space-separated extra item starting with userdb_mail=maildir: and returns
            // the path after that prefix.
            return fields[7].Split(' ').First(f => f.StartsWith("userdb_mail=maildir:")).Substring("userdb_mail=maildir:".Length);
        }

        private static MailboxPDto Settings(MailboxPDto settings, string address, string type, SortedDictionary<string, string> passwords)
        {
            var fields = Fields(passwords[address]);
            var quota = fields[7].Split(' ').FirstOrDefault(f => f.StartsWith("userdb_quota_rule=*:storage="));
            settings.MailServerType = type;
            settings.UserName = address.Split('@')[0];
            settings.MailDomainName = address.Split('@')[1];
            // The domain folder is the Maildir's parent: /srv/mail/example.com/alice gives
            // /srv/mail/example.com.
            settings.MailDomainDir = Path.GetDirectoryName(Maildir(fields));
            // "userdb_quota_rule=*:storage=500M" gives 500, the text after the last = with M
            // trimmed; a line without a quota rule gives 0.
            settings.MailboxSize = quota == null ? 0 : int.Parse(quota.Substring(quota.LastIndexOf('=') + 1).TrimEnd('M'));
            return settings;
        }

        /// <summary>Dovecot's SSHA512 scheme: base64 of SHA-512(password, salt) followed by the salt.</summary>
        private static string Hash(string password)
        {
            // A fresh 8-byte random salt per call, so the same password hashes differently each
            // time; SetUserSettings keeps the old hash when no password is given.
            var salt = new byte[8];
            using (var random = RandomNumberGenerator.Create()) random.GetBytes(salt);
            using (var sha = SHA512.Create())
                return "{SSHA512}" + Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password).Concat(salt).ToArray()).Concat(salt).ToArray());
        }

        private static void DeleteMaildir(string relative)
        {
            // The map value "srv/mail/example.com/alice/" becomes "/srv/mail/example.com/alice",
            // deleted with everything inside; a folder already gone is skipped.
            var maildir = "/" + relative.TrimEnd('/');
            if (Directory.Exists(maildir)) Directory.Delete(maildir, true);
        }

        /// <summary>Runs a program; true (with its exit code and output in the status) when it failed.</summary>
        private static bool Run(StatusPDto status, string file, string arguments)
        {
            // No shell is used; a missing program makes Process.Start throw, which Do reports as
            // Failed.
            var info = new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var process = Process.Start(info))
            {
                // Standard error is read asynchronously while standard output is read to the end,
                // so neither pipe can fill up and stall the program before WaitForExit.
                var error = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode == 0) return false;
                // ErrorCode becomes the exit code as text, e.g. "1", and ErrorDesc the program
                // name with its output and error text.
                Fail(status, process.ExitCode.ToString(), file + ": " + (output + error.Result).Trim());
                return true;
            }
        }

        #endregion
    }
}
