/*
 * Exercises the Exchange service over SOAP for resource mailboxes, booking policies, delegates,
 * policy user lists, mailbox databases, per-user protocol settings, public folder calls and
 * content filtering. Tests that touch mailboxes make their own organization through NewName, and
 * every request gets its connection fields from Settings; both come from ExchangeTests through the
 * static using. The tests of the class share one program host from ExchangeFixture but no Exchange
 * objects. NewResource and Users set up mailboxes and recipient lists. Most checks write through
 * one call and read the result back through its paired getter.
 */
using System.Collections.Generic;
using System.Linq;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using BRARENEX.Provisioning.Services.Interfaces;
using Xunit;
using static BRARENEX.Tests.ExchangeTests;

namespace BRARENEX.Tests
{
    /// <summary>The members of ExchangServerBase.3.cs over SOAP, on the running program and the stand-in's Exchange host.</summary>
    public class ExchangePart4Tests : IClassFixture<ExchangeFixture>
    {
        /// <summary>
        /// xUnit builds a new test class instance for each test, so each test opens its own client
        /// to the shared host's ExchangeServerService.
        /// </summary>
        private readonly IExchangeServerService exchange;

        public ExchangePart4Tests(ExchangeFixture fixture)
        {
            exchange = fixture.Host.Open<IExchangeServerService>("ExchangeServerService");
        }

        /// <summary>A resource mailbox of the type in a new organization's new mail domain.</summary>
        private ExchangeMailboxSettingsPDto NewResource(string org, string name, string type)
        {
            // The mail domain is derived from the organization, e.g. Ex1a2b3c4d gives
            // ex1a2b3c4d.example, so a second resource in the same organization lands in the same
            // domain.
            var domain = org.ToLowerInvariant() + ".example";
            var mailDomain = Settings(new ExchangeMailDomainPDto { OrganizationName = org, MailDomain = domain });
            // The domain is added only when the existence check returns no entries, which lets a
            // test call NewResource twice for one organization. No CreateVirtualOrganization comes
            // first, so the first call relies on AddOrganizationMailDomain succeeding for a fresh
            // organization name.
            if (exchange.CheckMailDomainExists(mailDomain).Count == 0)
                Assert.True(exchange.AddOrganizationMailDomain(mailDomain).IsSuccess);
            // The login is the given name plus the organization, e.g. room with Ex1a2b3c4d gives
            // roomEx1a2b3c4d, which keeps logins unique across tests; the type string is passed as
            // is and later read back as MailboxType.
            var mailbox = Settings(new ExchangeMailboxSettingsPDto { OrganizationName = org, UserName = name + org, MailDomainName = domain, MailboxType = type });
            var made = exchange.CreateResourceMailbox(mailbox);
            // The service's error text becomes the assertion message, so a failed creation shows
            // its reason.
            Assert.True(made.IsSuccess, made.ErrorDesc);
            // The returned DTO carries both the connection settings and the names, so tests pass
            // it straight to the resource calls as the mailbox key.
            return mailbox;
        }

        /// <summary>
        /// Wraps each address in a recipient entry, and no arguments give an empty list. Add is
        /// called straight on ExchangeRecipients, so a new list DTO must already hold that
        /// collection.
        /// </summary>
        private static ExchangeRecipientListPDto Users(params string[] addresses)
        {
            var list = new ExchangeRecipientListPDto();
            foreach (var address in addresses)
                list.ExchangeRecipients.Add(new ExchangeRecipientPDto { EmailAddress = address });
            return list;
        }

        [Fact]
        public void DatabasesResourcesProtocolsAddressListsAndContentFilter()
        {
            // The database list is only checked to contain a database of this name; other
            // databases may be listed too.
            Assert.Contains("Mailbox Database", exchange.GetMailboxDatabases(Settings(new ExchangeSettingsPDto())).ExchangeDatabases.Select(d => d.Name));

            var org = NewName();
            var room = NewResource(org, "room", "Room");
            NewResource(org, "beamer", "Equipment");
            var resources = exchange.GetResourceMailboxList(Settings(new ExchangeOrganizationPDto { OrganizationName = org })).ResourceMailboxes;
            // Sorting makes the check independent of the order the service returns; exactly these
            // two types are expected, so the new organization must hold no other resource.
            Assert.Equal(new[] { "Equipment", "Room" }, resources.Select(r => r.MailboxType).OrderBy(t => t));

            // The booking window is written only because its update flag is set; the value is then
            // read back from the same room.
            var window = new ResourceMailboxPropertiesPDto { BookingWindowInDays = 30, bIsBookingWindowInDaysUpdated = true };
            Assert.True(exchange.UpdateResourceMaiboxPolicySettings(room, window).IsSuccess);
            Assert.Equal(30, exchange.GetResourceMaiboxPolicySettings(room).BookingWindowInDays);

            var user = Settings(new ExchangeMailboxSettingsPDto { OrganizationName = org, UserName = "erin" + org, MailDomainName = room.MailDomainName, UserPassword = "Us3r!erin" });
            Assert.True(exchange.CreateUser(user).IsSuccess);
            var byName = Settings(new ExchangeOrganizationPDto { OrganizationName = org, SearchCriteriaValue = user.UserName });
            // This call reports POP state as the text True or False, unlike GetUserAdvSettings,
            // which returns a bool; the new user starts with POP on.
            Assert.Equal("True", exchange.GetUserWithProtocolDetails(byName).POPEnabled);
            // Only POPEnabled is flagged, so the update changes that protocol alone before the
            // same search reads it again.
            Assert.True(exchange.UpdateUserAdvSettings(user, new ExchAdvancePropertiesPDto { POPEnabled = false, m_bPOPEnabledUpdated = true }).IsSuccess);
            Assert.Equal("False", exchange.GetUserWithProtocolDetails(byName).POPEnabled);

            // The result is not checked, so this line only requires the call to return.
            exchange.UpdateOrganizationAddressLists(Settings(new ExchangeSettingsPDto()), org);
            Assert.True(exchange.SetContentFilteringSettings(Settings(new ContentFilterPDto { EnableContentFiltering = true, EnableConFilForExternalMessages = true })).IsSuccess);
        }

        [Fact]
        public void BookingSettingsWriteOnlyTheFlaggedValuesAndDelegatesKeepTheirFlags()
        {
            var org = NewName();
            var room = NewResource(org, "hall", "Room");
            var guest = NewResource(org, "desk", "Equipment");
            var guestAddress = guest.UserName + "@" + guest.MailDomainName;

            // Only AllowConflicts carries an update flag; MaximumDurationInMinutes and
            // AutomateProcessing are set without one, so the reads below expect them unchanged.
            var change = new ResourceMailboxPropertiesPDto { AllowConflicts = true, bIsAllowConflictsUpdated = true, MaximumDurationInMinutes = 5, AutomateProcessing = "AutoUpdate" };
            Assert.True(exchange.UpdateResourceMaiboxPolicySettings(room, change).IsSuccess);
            var read = exchange.GetResourceMaiboxPolicySettings(room);
            Assert.True(read.AllowConflicts);
            // The test expects a new room to keep 1440 and AutoAccept, which shows that the
            // unflagged 5 and AutoUpdate were not written.
            Assert.Equal(1440, read.MaximumDurationInMinutes);
            Assert.Equal("AutoAccept", read.AutomateProcessing);

            Assert.True(exchange.AddDelegatesForResourceMailbox(room, Users(guestAddress)).IsSuccess);
            var delegates = exchange.GetDelegatesForResourceMailbox(room);
            Assert.Equal(new[] { guestAddress }, delegates.ExchangeRecipients.Select(d => d.EmailAddress));
            // Adding a delegate is expected to leave automatic accepting or declining of booking
            // requests switched on.
            Assert.True(delegates.AcceptOrDeclineBookingRequestsAutomatically);

            Assert.True(exchange.AddResourceMailboxOutPolicyUsers(room, Users(guestAddress)).IsSuccess);
            Assert.Equal(new[] { guestAddress }, exchange.GetResourceMailboxOutPolicyUsers(room).ExchangeRecipients.Select(u => u.EmailAddress));
            // The book-in list stays empty after the out-of-policy list is filled, so the two
            // lists are kept apart.
            Assert.Empty(exchange.GetResourceMailboxBookInPolicyUsers(room).ExchangeRecipients);
            Assert.True(exchange.RemoveResourceMailboxOutPolicyUsers(room, Users(guestAddress)).IsSuccess);
            Assert.Empty(exchange.GetResourceMailboxOutPolicyUsers(room).ExchangeRecipients);

            // This login is never created, and the DTO has neither an organization nor a mail
            // domain set.
            var missing = Settings(new ExchangeMailboxSettingsPDto { UserName = "nobody" + org });
            // Both the read and the add must report failure through IsSuccess; a SOAP fault would
            // fail the test instead.
            Assert.False(exchange.GetResourceMaiboxPolicySettings(missing).IsSuccess);
            Assert.False(exchange.AddDelegatesForResourceMailbox(missing, Users(guestAddress)).IsSuccess);
        }

        [Fact]
        public void PublicFolderMailboxesAreRefusedOnExchange2010()
        {
            // Both refused calls set the server type to exchange2010, and no organization or
            // mailbox is created first; the refusal text is only checked to mention 2013.
            var pf = Settings(new ExchangePFSettingPDto(), "exchange2010");
            var refused = exchange.GetPublicFolderMailboxes(pf);
            Assert.False(refused.IsSuccess);
            Assert.Contains("2013", refused.ErrorDesc);
            Assert.False(exchange.SetPublicFolderPermissionsForUser(Settings(new ExchangeMailboxSettingsPDto { UserName = "x" }, "exchange2010")).IsSuccess);
            // The Ex variant succeeds on exchange2016 with an otherwise empty public folder
            // settings DTO.
            Assert.True(exchange.GetPublicFolderMailboxesEx(Settings(new ExchangePFSettingPDto(), "exchange2016")).IsSuccess);
        }

        [Fact]
        public void ContentFilterSettingsAndAgentChangeWhatTheReportReads()
        {
            // The agent is turned off while filtering stays enabled for internal messages; both
            // effects are then read back through generic reports.
            var filter = Settings(new ContentFilterPDto { EnableContentFiltering = true, EnableConFilForInternalMessages = true, DisableContentFilteringAgent = true });
            Assert.True(exchange.SetContentFilteringSettings(filter).IsSuccess);

            // FilterEnabled with a FieldValue on Name narrows the agent rows, and Single then
            // requires exactly one match. Enabled, given without a value, is read back by field
            // name as text.
            var agents = Settings(new ExchangeGenericReportInputPDto
            {
                Command = "Get-TransportAgent", FilterEnabled = true,
                ExchangeCustomReportOutputFields = new List<ExchangeGenericReportArgumentsPDto>
                {
                    new ExchangeGenericReportArgumentsPDto { FieldName = "Name", FieldValue = "Content Filter Agent" },
                    new ExchangeGenericReportArgumentsPDto { FieldName = "Enabled" }
                }
            });
            Assert.Equal("False", exchange.CreateGenericReport(agents).Records.Single()["Enabled"]);

            // Without output fields the config report is still indexed by field name, and it must
            // yield exactly one record.
            var config = Settings(new ExchangeGenericReportInputPDto { Command = "Get-ContentFilterConfig" });
            Assert.Equal("True", exchange.CreateGenericReport(config).Records.Single()["InternalMailEnabled"]);

            // The same DTO is changed and sent again, so both settings flip in one call and both
            // reports must flip with them.
            filter.DisableContentFilteringAgent = false;
            filter.EnableConFilForInternalMessages = false;
            Assert.True(exchange.SetContentFilteringSettings(filter).IsSuccess);
            Assert.Equal("True", exchange.CreateGenericReport(agents).Records.Single()["Enabled"]);
            Assert.Equal("False", exchange.CreateGenericReport(config).Records.Single()["InternalMailEnabled"]);
        }
    }
}
