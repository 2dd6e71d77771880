/*
 * Tests for the mail service over SOAP against the running program with Postfix and Dovecot. Each
 * test instance uses a unique domain name and Maildir folder, and Dispose deletes the domain even
 * if the test already did. Mail is sent through the local sendmail binary. Delivery is checked by
 * polling the user's Maildir "new" folder, and passwords are checked with doveadm.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using BRARENEX.Common.Provisioning.Dtos.MailServer;
using BRARENEX.Common.Provisioning.Dtos.Rbx;
using BRARENEX.Provisioning.Services.Interfaces;
using Xunit;

namespace BRARENEX.Tests
{
    /// <summary>
    /// The mail job over SOAP against the running program, Debian's Postfix and Dovecot (.ci/services/70-mail.sh).
    /// </summary>
    [Collection("program")]
    public class MailTests : IDisposable
    {
        readonly IMailServerService mail;
        readonly string name = "m" + Guid.NewGuid().ToString("N").Substring(0, 10) + ".test";
        readonly string dir = Path.Combine(Path.GetTempPath(), "mail-" + Guid.NewGuid().ToString("N"));

        public MailTests(ProgramFixture fixture) => mail = fixture.Host.Open<IMailServerService>("MailServerService");

        /// <summary>
        /// The domain is deleted after every test. If the test already deleted it, the call's
        /// NotFound answer is ignored.
        /// </summary>
        public void Dispose() => mail.DeleteMailDomain(Domain());

        MailServerPDto NewDomain() => new MailServerPDto { MailServerType = "postfix", MailDomainName = name, MailDomainDir = dir };

        MailDomainPDto Domain() => new MailDomainPDto { MailServerType = "postfix", MailDomainName = name };

        MailboxPDto Mailbox(string user, string password = "pw-1", int size = 0) =>
            new MailboxPDto { MailServerType = "postfix", MailDomainName = name, UserName = user, Password = password, MailboxSize = size };

        DistributionListPDto List(params string[] members) =>
            new DistributionListPDto { MailServerType = "postfix", MailDomainName = name, ListName = "team", Members = members.Select(m => m + "@" + name).ToList() };

        static int Run(string file, string args, string input = null)
        {
            // The child's standard input is written and closed so it sees end of input. Its output
            // is read fully before waiting, so it cannot block on a full pipe.
            using (var p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true }))
            {
                p.StandardInput.Write(input ?? "");
                p.StandardInput.Close();
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        /// <summary>
        /// With -i, a line holding a lone dot does not end the message. "--" keeps the address from
        /// being read as an option. Exit code 0 means sendmail accepted the mail.
        /// </summary>
        static void Send(string address) => Assert.Equal(0, Run("/usr/sbin/sendmail", "-i -- " + address, "Subject: test\n\nhello " + address + "\n"));

        /// <summary>Waits until the Maildir of user holds count new messages, and answers how many it holds.</summary>
        int Messages(string user, int count)
        {
            var folder = Path.Combine(dir, user, "new");
            // The loop polls every 100 ms for at most 100 tries, about ten seconds, until the
            // folder holds count files. If the folder never appears, the method returns -1.
            for (var i = 0; i < 100 && (!Directory.Exists(folder) || Directory.GetFiles(folder).Length < count); i++) Thread.Sleep(100);
            return Directory.Exists(folder) ? Directory.GetFiles(folder).Length : -1;
        }

        /// <summary>
        /// doveadm's "auth test" exits with 0 only when the password is accepted.
        /// </summary>
        static int Auth(string address, string password) => Run("doveadm", $"-c /etc/brarenex/mail/dovecot.conf auth test {address} {password}");

        [Fact]
        public void MailboxIsMadeGetsMailAndIsDeleted()
        {
            Assert.True(mail.CreateMailDomain(NewDomain()).IsSuccess);
            Assert.Equal(1, mail.CheckMailDomainExists(Domain()).Count);
            Assert.Equal(dir, mail.GetMailDomainSettings(Domain()).MailDomainDir);
            Assert.Contains(mail.ListMailDomain(new MailDomainPDto { MailServerType = "postfix" }).MailDomains, d => d.MailDomainName == name);
            var created = mail.CreateUser(Mailbox("anna", size: 50));
            Assert.True(created.IsSuccess, created.ErrorDesc);
            // The mailbox size given at creation, 50, comes back in the user list.
            Assert.Equal(50, Assert.Single(mail.GetUserList(Domain()).Mailboxes).MailboxSize);

            Send("anna@" + name);
            Assert.Equal(1, Messages("anna", 1));
            var backup = dir + "-backup";
            var domains = new RbxMailDomainsPDto { BackupPath = backup, MailServerType = "postfix", MailDomainsList = new[] { new RbxMailDomainPDto { MailDomainName = name } } };
            Assert.True(mail.RbxBackupMailServer(domains).IsSuccess);
            // The backup copies the domain's Maildir tree under BackupPath/<domain> and writes
            // mail.xml at its root.
            Assert.Single(Directory.GetFiles(Path.Combine(backup, name, "anna", "new")));
            Assert.True(File.Exists(Path.Combine(backup, "mail.xml")));
            Directory.Delete(backup, true);

            Assert.True(mail.DeleteUser(Mailbox("anna")).IsSuccess);
            // Deleting the user also removes their Maildir folder.
            Assert.False(Directory.Exists(Path.Combine(dir, "anna")));
            Assert.Equal("NotFound", mail.GetUserSettings(Mailbox("anna")).ErrorCode);
            Assert.True(mail.DeleteMailDomain(Domain()).IsSuccess);
            Assert.Equal(0, mail.CheckMailDomainExists(Domain()).Count);
        }

        [Fact]
        public void DomainAndMailboxRules()
        {
            // A user cannot be created before its domain exists.
            Assert.Equal("NotFound", mail.CreateUser(Mailbox("anna")).ErrorCode);
            Assert.True(mail.CreateMailDomain(NewDomain()).IsSuccess);
            Assert.Equal("Exists", mail.CreateMailDomain(NewDomain()).ErrorCode);
            Assert.Equal("Invalid", mail.CreateUser(Mailbox("")).ErrorCode);
            // Empty names and names with path parts such as "../" are rejected as "Invalid".
            Assert.Equal("Invalid", mail.CreateUser(Mailbox("../anna")).ErrorCode);
            Assert.True(mail.CreateUser(Mailbox("anna")).IsSuccess);
            Assert.Equal("Exists", mail.CreateUser(Mailbox("anna")).ErrorCode);
            Assert.True(mail.DeleteMailDomain(Domain()).IsSuccess);
            Assert.Equal("NotFound", mail.DeleteMailDomain(Domain()).ErrorCode);
            // An unsupported server type comes back as a SOAP fault, not as an error code.
            Assert.ThrowsAny<FaultException>(() => mail.CheckMailDomainExists(new MailDomainPDto { MailServerType = "exim", MailDomainName = name }));
        }

        [Fact]
        public void AliasAndListDeliverToTheirTargets()
        {
            Assert.True(mail.CreateMailDomain(NewDomain()).IsSuccess);
            Assert.True(mail.CreateUser(Mailbox("anna")).IsSuccess);
            Assert.True(mail.CreateUser(Mailbox("bert")).IsSuccess);
            var alias = Mailbox("anna");
            alias.AliasName = "info";
            Assert.True(mail.CreateMailboxAlias(alias).IsSuccess);
            Assert.Equal("Exists", mail.CreateMailboxAlias(alias).ErrorCode);
            Assert.Equal("info", Assert.Single(mail.GetMailboxAliases(Mailbox("anna")).MailboxAliases).AliasName);
            Assert.True(mail.CreateList(List("anna", "bert")).IsSuccess);

            Send("info@" + name);
            Send("team@" + name);
            // anna receives one message through the "info" alias and one through the "team" list,
            // so two in total. bert receives only the list message.
            Assert.Equal(2, Messages("anna", 2));
            Assert.Equal(1, Messages("bert", 1));

            Assert.True(mail.RemoveUserFromList(List("anna")).IsSuccess);
            Assert.Equal(new[] { "bert@" + name }, mail.GetListMembers(List()).Members);
            Assert.True(mail.DeleteUser(Mailbox("bert")).IsSuccess);
            // Deleting bert also removes him from the list, which leaves it empty.
            Assert.Empty(mail.GetListMembers(List()).Members);
            Assert.True(mail.DeleteMailboxAlias(alias).IsSuccess);
            Assert.True(mail.DeleteList(List()).IsSuccess);
            Assert.Empty(mail.GetAllLists(Domain()).DistributionLists);
        }

        [Fact]
        public void PasswordChangeIsAcceptedByDovecot()
        {
            Assert.True(mail.CreateMailDomain(NewDomain()).IsSuccess);
            Assert.True(mail.CreateUser(Mailbox("anna", "first-pw", 10)).IsSuccess);
            Thread.Sleep(1100); // Dovecot looks at its passwd file at most once a second
            Assert.Equal(0, Auth("anna@" + name, "first-pw"));

            Assert.True(mail.SetUserSettings(Mailbox("anna", "second-pw", 20)).IsSuccess);
            // The pause lets Dovecot pick up the changed passwd file before the new and old
            // passwords are tested.
            Thread.Sleep(1100);
            Assert.Equal(0, Auth("anna@" + name, "second-pw"));
            Assert.NotEqual(0, Auth("anna@" + name, "first-pw"));
            Assert.Equal(20, mail.GetUserSettings(Mailbox("anna")).MailboxSize);
        }
    }
}
