/*
 * Tests the Office 365 service two ways. Over SOAP through the program fixture, each request gets
 * the tenant host and admin credentials from On or Tenant. The other way uses an Exchange worker
 * that Worker builds with the same host and admin. The SOAP test walks mail domains, mailboxes,
 * lists and a migration batch in one pass. Each worker test pins one state rule: a domain is
 * confirmed once, a member is added once, and a migration batch's status advances on reads.
 * NewName keeps objects fresh per run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Office365;
using BRARENEX.Provisioning.Services.Interfaces;
using BRARENEX.Worker.Office365;
using Xunit;

namespace BRARENEX.Tests
{
    /// <summary>
    /// Exchange Online and MSOnline (020 Exchange over HCRemotePowerShellO365) over SOAP and as the worker, against the
    /// PowerShell stand-in (host outlook.office365.com, tenant fabrikam.onmicrosoft.com, its admin in admins.txt).
    /// </summary>
    [Collection("program")]
    public class ExchangeOnlineTests
    {
        const string Host = "outlook.office365.com", Admin = "admin@fabrikam.onmicrosoft.com", Password = "Passw0rd!Exo365";

        readonly IOffice365Service office;

        public ExchangeOnlineTests(ProgramFixture fixture) => office = fixture.Host.Open<IOffice365Service>("Office365Service");

        /// <summary>
        /// Fills the connection fields of any request derived from the Exchange settings type and
        /// returns the same object, so a call can wrap an object initializer inline.
        /// </summary>
        static T On<T>(T dto) where T : Common.Provisioning.Dtos.Exchange.ExchangeSettingsPDto
        {
            dto.Host = Host;
            dto.User = Admin;
            dto.Password = Password;
            return dto;
        }

        /// <summary>
        /// This ExchangeSettingsPDto comes from the imported namespaces and is not the Exchange
        /// type On is constrained to; the SOAP migration calls take it as a separate tenant
        /// argument.
        /// </summary>
        static ExchangeSettingsPDto Tenant() => new ExchangeSettingsPDto { Host = Host, User = Admin, Password = Password };

        /// <summary>
        /// Only the password varies between workers, so a test can build one that fails to
        /// authenticate.
        /// </summary>
        static Exchange Worker(string password = Password) => new Exchange(Host, Admin, password, null);

        static string NewName() => "x" + Guid.NewGuid().ToString("N").Substring(0, 10);

        /// <summary>
        /// Puts ErrorDesc in the failure message, so a failed step says why.
        /// </summary>
        static void Ok(StatusPDto status) => Assert.True(status.IsSuccess, status.ErrorDesc);

        /// <summary>An endpoint and a batch of one user in it.</summary>
        static string NewBatch(Exchange worker, string name)
        {
            // The endpoint must exist before the batch that names it; a batch naming an unknown
            // endpoint is refused, as MigrationBatchStartedMovesOnAtEachRead shows.
            Ok(worker.CreateHybridMigrationEndpoint(new ExchangeMigrationEndpointPDto
                { EndpointName = "ep" + name, RemoteServer = "mail.onprem.test", PrivilegedUserLogin = @"ONPREM\admin", PrivilegedUserPassword = "Passw0rd!On", MaxConcurrentMigrations = 10 }));
            Ok(worker.CreateMigrationBatch(new NewMigrationBatchPDto
                { Name = "b" + name, EndpointName = "ep" + name, TargetDeliveryDomain = "fabrikam.mail.onmicrosoft.com", UsersToMigrate = new List<string> { name + "@onprem.test" } }));
            // Returns the batch name so callers need not rebuild it.
            return "b" + name;
        }

        [Fact]
        public void DomainsMailboxesListAndMigrationBatchOverSoap()
        {
            var name = NewName();
            var domain = name + "a.test";
            // Both domains start with the same unique prefix, so they can be picked out of
            // tenant-wide lists that also hold other tests' domains.
            foreach (var mailDomain in new[] { domain, name + "b.test" })
                Ok(office.AddOrganizationMailDomain(On(new ExchangeMailDomainPDto { MailDomain = mailDomain })));
            var unverified = office.GetUnverifiedMailDomains(On(new ExchangeMailDomainPDto()));
            Ok(unverified);
            // Both new domains start out unverified.
            Assert.Equal(2, unverified.MailDomains.Count(d => d.MailDomain.StartsWith(name)));
            var record = office.GetUnverifiedMailDomainDnsRecord(On(new ExchangeMailDomainPDto { MailDomain = domain }));
            Ok(record);
            // The verification record is expected as MS=ms followed by exactly eight digits.
            Assert.Matches("^MS=ms[0-9]{8}$", record.ReturnedObject);
            Ok(office.ConfirmMailDomain(On(new ExchangeMailDomainPDto { MailDomain = domain })));
            // Only the confirmed domain moves to the verified list; the b domain stays unverified,
            // so exactly one prefixed name appears.
            Assert.Equal(new[] { domain }, office.GetMailDomains(On(new ExchangeMailDomainPDto())).MailDomains.Select(d => d.MailDomain).Where(d => d.StartsWith(name)));

            string ann = "ann" + name, bob = "bob" + name;
            foreach (var user in new[] { ann, bob })
                Ok(office.CreateResourceMailbox(On(new ExchangeMailboxSettingsPDto { UserName = user, DisplayName = user, UserPassword = "Passw0rd!1", EmailAddress = user + "@" + domain })));
            Ok(office.AddUserEmailAddress(On(new ExchangeMailboxSettingsPDto { UserName = ann, EmailAddress = "sales@" + domain })));
            // Each address is flattened to "address primary" or "address " so that order and the
            // primary flag are checked in one comparison: the address ann was created with stays
            // primary, and the added sales address comes second.
            Assert.Equal(new[] { ann + "@" + domain + " primary", "sales@" + domain + " " },
                office.GetUserEmailAddresses(On(new ExchangeMailboxSettingsPDto { UserName = ann })).EmailAddresses.Select(a => a.EmailAddress + " " + (a.IsPrimary ? "primary" : "")));
            Ok(office.UpdateMailboxLitigationHoldSettings(On(new ExchangeMailboxSettingsPDto { UserName = ann }),
                new LitigationHoldSettingsPDto { LitigationHoldEnabled = true, RetentionComment = "audit", LitigationHoldDuration = "365" }));
            var hold = office.GetMailboxLitigationHoldSettings(On(new ExchangeMailboxSettingsPDto { UserName = ann }));
            // The litigation hold values that were written read back as the same three values.
            Assert.Equal((true, "audit", "365"), (hold.LitigationHoldEnabled, hold.RetentionComment, hold.LitigationHoldDuration));

            var list = "list" + name;
            Ok(office.CreateList(On(new ExchangeGroupSettingPDto { ListName = list, EmailAddress = list + "@" + domain, IsDistribution = true })));
            // Members are added in bulk by user name; after bob is removed, ann is the one member
            // left, and she reads back as her primary address.
            Ok(office.AddMemberToListBulk(On(new ExchangeGroupSettingPDto { ListName = list }), new MemberListPDto { Members = new List<string> { ann, bob } }));
            Ok(office.RemoveMemberFromList(On(new ExchangeGroupSettingPDto { ListName = list, MemberAddress = bob })));
            Assert.Equal(new[] { ann + "@" + domain }, office.GetListMembers(On(new ExchangeGroupSettingPDto { ListName = list })).Members);

            Ok(office.CreateExchangeMigrationEndpoint(Tenant(), new ExchangeMigrationEndpointPDto
                { EndpointName = "ep" + name, RemoteServer = "mail.onprem.test", PrivilegedUserLogin = @"ONPREM\admin", PrivilegedUserPassword = "Passw0rd!On" }));
            Ok(office.CreateMigrationBatch(Tenant(), new NewMigrationBatchPDto
                { Name = "b" + name, EndpointName = "ep" + name, TargetDeliveryDomain = domain, UsersToMigrate = new List<string> { ann + "@onprem.test" } }));
            // Starting the batch leaves exactly one batch on the endpoint, in status Syncing with
            // a count of its one user; removing it empties the endpoint's batch list.
            Ok(office.StartMigrationBatch(Tenant(), "b" + name));
            var batch = office.GetMigrationBatches(Tenant(), "ep" + name).MigrationBatches.Single();
            Assert.Equal(("b" + name, "Syncing", 1), (batch.Identity, batch.Status, batch.TotalCount));
            Ok(office.RemoveMigrationBatch(Tenant(), "b" + name));
            Assert.Empty(office.GetMigrationBatches(Tenant(), "ep" + name).MigrationBatches);
        }

        [Fact]
        public void UnverifiedDomainIsConfirmedOnceThenListedAmongTheVerified()
        {
            var worker = Worker();
            var domain = NewName() + ".test";
            // Confirming a domain that was never added fails.
            Assert.False(worker.ConfirmMailDomain(new ExchangeMailDomainPDto { MailDomain = domain }).IsSuccess);
            Ok(worker.AddOrganizationMailDomain(new ExchangeMailDomainPDto { MailDomain = domain }));
            // Once added, the domain is counted by CheckMailDomainExists but left out of
            // GetMailDomains until it is confirmed.
            Assert.Equal(1, worker.CheckMailDomainExists(new ExchangeMailDomainPDto { MailDomain = domain }).Count);
            Assert.DoesNotContain(domain, worker.GetMailDomains().MailDomains.Select(d => d.MailDomain));

            Ok(worker.ConfirmMailDomain(new ExchangeMailDomainPDto { MailDomain = domain }));
            // A second confirmation is refused with an "already verified" message.
            var again = worker.ConfirmMailDomain(new ExchangeMailDomainPDto { MailDomain = domain });
            Assert.Contains("already verified", again.ErrorDesc);
            // A verified domain has no verification record to show, so this returns null, and the
            // domain moves from the unverified list to the verified one.
            Assert.Null(worker.GetUnverifiedMailDomainDnsRecord(new ExchangeMailDomainPDto { MailDomain = domain }));
            Assert.DoesNotContain(domain, worker.GetUnverifiedMailDomains().MailDomains.Select(d => d.MailDomain));
            Assert.Contains(domain, worker.GetMailDomains().MailDomains.Select(d => d.MailDomain));
        }

        [Fact]
        public void ListMemberIsAddedOnceThenRemoved()
        {
            var worker = Worker();
            var name = NewName();
            Ok(worker.CreateResourceMailbox(new ExchangeMailboxSettingsPDto { UserName = name, UserPassword = "Passw0rd!1", EmailAddress = name + "@fabrikam.test" }));
            // One request object serves create, add, remove and delete; MemberAddress carries the
            // mailbox's user name, not an address.
            var list = new ExchangeGroupSettingPDto { ListName = "list" + name, EmailAddress = "list" + name + "@fabrikam.test", MemberAddress = name };
            Ok(worker.CreateList(list));
            Ok(worker.AddMemberToList(list));
            // Adding the same member twice fails with "already a member", and the membership is
            // still counted once.
            Assert.Contains("already a member", worker.AddMemberToList(list).ErrorDesc);
            Assert.Equal(1, worker.IsUserMemberOfGroup(new ExchangeMailboxSettingsPDto { UserName = name, GroupName = list.ListName }).Count);

            Ok(worker.RemoveMemberFromList(list));
            // Removing a member who is no longer in the list fails.
            Assert.False(worker.RemoveMemberFromList(list).IsSuccess);
            Assert.Empty(worker.GetListMembers(list).Members);
            Ok(worker.RemoveList(list));
            // Once the list itself is gone, GetListMembers returns null instead of an empty
            // result.
            Assert.Null(worker.GetListMembers(list));
        }

        [Fact]
        public void MigrationBatchStartedMovesOnAtEachRead()
        {
            var worker = Worker();
            var name = NewName();
            // A batch naming an endpoint that was never created is refused.
            Assert.False(worker.CreateMigrationBatch(new NewMigrationBatchPDto { Name = "b" + name, EndpointName = "missing" + name, UsersToMigrate = new List<string> { "a@onprem.test" } }).IsSuccess);
            var batch = NewBatch(worker, name);
            Assert.Equal("Created", worker.GetMigrationBatchDetail(batch).Status);
            // A batch still in Created cannot be completed, and a started batch cannot be removed.
            Assert.False(worker.CompleteMigrationBatch(batch).IsSuccess);

            Ok(worker.StartMigrationBatch(batch));
            Assert.False(worker.RemoveMigrationBatch(batch).IsSuccess);
            // Each GetMigrationBatchDetail read moves a started batch one step on: this read shows
            // Syncing, the next shows Synced with its one user counted. Adding or dropping a read
            // shifts what later asserts see.
            Assert.Equal("Syncing", worker.GetMigrationBatchDetail(batch).Status);
            var synced = worker.GetMigrationBatchDetail(batch);
            Assert.Equal(("Synced", 1), (synced.Status, synced.SyncedCount));
            Assert.Equal(name + "@onprem.test", worker.GetMigrationUsers(batch).MigrationUsers.Single().Username);
            Ok(worker.CompleteMigrationBatch(batch));
            // This read's result is dropped; the test expects the second read after completion,
            // not the first, to show Completed.
            worker.GetMigrationBatchDetail(batch);
            Assert.Equal("Completed", worker.GetMigrationBatchDetail(batch).Status);
            Ok(worker.RemoveMigrationBatch(batch));
            // Removing the completed batch also clears its migration users.
            Assert.Empty(worker.GetMigrationUsers(batch).MigrationUsers);
        }

        [Fact]
        public void WrongPasswordFailsConnectivityAndTheOperations()
        {
            Assert.True(Worker().CheckConnectivity());
            var worker = Worker("wrong");
            // With a wrong password the connectivity check fails, operations return null, and
            // ErrorReason names the tenant's domain.
            Assert.False(worker.CheckConnectivity());
            Assert.Null(worker.GetMailDomains());
            Assert.Contains("fabrikam.onmicrosoft.com", worker.ErrorReason);
        }
    }
}
