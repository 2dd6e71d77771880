/*
 * Tests dynamic lists, mail contacts and public folders of the Exchange service over SOAP on the
 * program of the shared class fixture. Each test makes its own organization, named by NewName from
 * ExchangeTests, with a mail domain and mailboxes. Requests are built by small helpers that all
 * pass through Settings. The dynamic list tests set Company on mailboxes and contacts, then check
 * which recipients the list's rules select as rules change.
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
    /// <summary>
    /// Dynamic lists, mail contacts and public folders (ExchangServerBase.2.cs) over SOAP on the running program, with
    /// the PowerShell stand-in as the Exchange server (ExchangeFixture).
    /// </summary>
    public class ExchangePart3Tests : IClassFixture<ExchangeFixture>
    {
        private readonly IExchangeServerService exchange;

        public ExchangePart3Tests(ExchangeFixture fixture)
        {
            exchange = fixture.Host.Open<IExchangeServerService>("ExchangeServerService");
        }

        /// <summary>A new organization with a mail domain and the mailboxes of the users; answers the domain.</summary>
        private string NewOrganization(string org, params string[] users)
        {
            // The caller names the organization and users in full; the domain is the lower-cased
            // organization plus .example, the same rule Mailbox applies, so the two must stay in
            // step.
            var domain = org.ToLowerInvariant() + ".example";
            Assert.True(exchange.AddOrganizationMailDomain(Settings(new ExchangeMailDomainPDto { OrganizationName = org, MailDomain = domain })).IsSuccess);
            foreach (var user in users)
            {
                var made = exchange.CreateUser(Mailbox(org, user));
                Assert.True(made.IsSuccess, made.ErrorDesc);
            }
            return domain;
        }

        /// <summary>
        /// Addresses a mailbox by organization and user name, with a password derived from the user
        /// name.
        /// </summary>
        private static ExchangeMailboxSettingsPDto Mailbox(string org, string user) =>
            Settings(new ExchangeMailboxSettingsPDto { OrganizationName = org, UserName = user, MailDomainName = org.ToLowerInvariant() + ".example", UserPassword = "Us3r!" + user });

        private static ExchangeContactSettingPDto Contact(string org, string name, string external) =>
            Settings(new ExchangeContactSettingPDto { OrganizationName = org, ContactName = name, ExternalEmailAddress = external });

        /// <summary>
        /// PFName is a backslash-separated folder path; the user and access right are set only for
        /// permission calls.
        /// </summary>
        private static ExchangePFSettingPDto Folder(string org, string path, string user = null, string right = null) =>
            Settings(new ExchangePFSettingPDto { OrganizationName = org, PFName = path, ClientEmailAddress = user, AccessRight = right });

        /// <summary>
        /// A dynamic list's members, sorted so that expectations can be written in order; the
        /// request carries only connection settings, and the list is named by the second argument.
        /// </summary>
        private List<string> Members(string list) => exchange.GetDynamicListMembers(Settings(new ExchangeSettingsPDto()), list).Members.OrderBy(m => m).ToList();

        [Fact]
        public void DynamicListContactsAndPublicFolders()
        {
            var org = NewName();
            var domain = NewOrganization(org, "alice" + org, "bob" + org);
            string alice = "alice" + org + "@" + domain, bob = "bob" + org + "@" + domain;
            // Only alice gets company Acme; the update sends Company together with
            // m_bCompanyUpdated, and bob's company is never set.
            Assert.True(exchange.UpdateUserGeneralSettings(Mailbox(org, "alice" + org), new ExchGeneralPropertiesPDto { Company = "Acme", m_bCompanyUpdated = true }).IsSuccess);

            var list = Settings(new ExchangeDynamicGroupSettingPDto { OrganizationName = org, Name = "Acme" + org,
                Rules = new ExchangeDynamicGroupRulesPDto { RecipientsTypes = new[] { "MailboxUsers" }, RuleCompany = new[] { "Acme" } } });
            var created = exchange.CreateDynamicList(list);
            Assert.True(created.IsSuccess, created.ErrorDesc);
            // The rules select mailbox users of company Acme, so of the two mailboxes only alice
            // is a member.
            Assert.Equal(new[] { alice }, Members(list.Name));

            var carol = Contact(org, "Carol" + org, "carol" + org + "@partner.example");
            var dave = Contact(org, "Dave" + org, "dave" + org + "@partner.example");
            foreach (var contact in new[] { carol, dave })
                Assert.True(exchange.CreateContact(contact).IsSuccess);
            Assert.True(exchange.UpdateContactGeneralSettings(carol, new ExchGeneralPropertiesPDto { FirstName = "Caroline", m_bFirstNameUpdated = true }).IsSuccess);
            Assert.Equal("Caroline", exchange.GetContactGeneralSettings(carol).FirstName);
            var partners = Settings(new ExchangeGroupSettingPDto { OrganizationName = org, ListName = "Partners" + org });
            Assert.True(exchange.CreateList(partners).IsSuccess);
            // The contact joins a regular list by its external address, and that address is what
            // the list returns.
            partners.MemberAddress = carol.ExternalEmailAddress;
            Assert.True(exchange.AddMemberToList(partners).IsSuccess);
            Assert.Equal(new[] { carol.ExternalEmailAddress }, exchange.GetListMembers(partners).Members);
            Assert.True(exchange.DeleteContact(dave).IsSuccess);
            // After dave is deleted, a contact request with no name or address lists the
            // organization's contacts, carol alone.
            Assert.Equal(new[] { carol.ContactName }, exchange.GetContacts(Contact(org, null, null)).ContactsList.Select(c => c.Name));

            // The path root is \<org> and sub is \<org>\Projects; sub is made after its parent,
            // because a folder under a missing parent is refused.
            string root = "\\" + org, sub = root + "\\Projects";
            Assert.True(exchange.CreatePublicFolder(Folder(org, root)).IsSuccess);
            Assert.True(exchange.CreatePublicFolder(Folder(org, sub)).IsSuccess);
            Assert.True(exchange.MailEnablePublicFolder(Folder(org, sub)).IsSuccess);
            // Mail-enabling gives the folder an address from its last path segment in the
            // organization's domain.
            Assert.Equal("Projects@" + domain, exchange.GetPFEmailAddress(Folder(org, sub)).EmailAddress);
            Assert.True(exchange.AddPublicFolderClientPermission(Folder(org, root, bob, "Editor")).IsSuccess);
            var permission = exchange.GetPublicFolderClientPermission(Folder(org, root)).PFUsersList.Single();
            // Bob's permission on root reads back as his address with the Editor right.
            Assert.Equal((bob, "Editor"), (permission.ClientEmailAddress, permission.Permission));
            Assert.True(exchange.DeletePublicFolder(Folder(org, sub)).IsSuccess);
            // After sub is deleted, root is the only folder left in the organization's list.
            Assert.Equal(new[] { root }, exchange.GetPublicFoldersQuota(Folder(org, null)).PFList.Select(f => f.Identity));
        }

        [Fact]
        public void DynamicListMembersFollowItsFilter()
        {
            var org = NewName();
            var domain = NewOrganization(org, "erin" + org, "finn" + org);
            // Mailbox erin gets company Acme and finn gets Other; contact gail is also Acme, but
            // it is not a mailbox user.
            foreach (var (user, company) in new[] { ("erin", "Acme"), ("finn", "Other") })
                Assert.True(exchange.UpdateUserGeneralSettings(Mailbox(org, user + org), new ExchGeneralPropertiesPDto { Company = company, m_bCompanyUpdated = true }).IsSuccess);
            var gail = Contact(org, "Gail" + org, "gail@partner.example");
            Assert.True(exchange.CreateContact(gail).IsSuccess);
            Assert.True(exchange.UpdateContactGeneralSettings(gail, new ExchGeneralPropertiesPDto { Company = "Acme", m_bCompanyUpdated = true }).IsSuccess);

            // This rules object is shared with the update request below, so the changes made to it
            // later are what UpdateDynamicListRules sends.
            var rules = new ExchangeDynamicGroupRulesPDto { RecipientsTypes = new[] { "MailboxUsers" }, RuleCompany = new[] { "Acme" } };
            Assert.True(exchange.CreateDynamicList(Settings(new ExchangeDynamicGroupSettingPDto { OrganizationName = org, Name = "Sales" + org, Rules = rules })).IsSuccess);
            var list = Settings(new ExchangeDynamicGroupUpdateSettingsPDto { OrganizationName = org, Name = "Sales" + org, Rules = rules });
            Assert.Equal(new[] { "erin" + org + "@" + domain }, Members(list.Name));

            // The contact's type is added: the Acme contact joins; then without the company rule all three are members.
            rules.RecipientsTypes = new[] { "MailboxUsers", "MailContacts" };
            Assert.True(exchange.UpdateDynamicListRules(list).IsSuccess);
            Assert.Equal(new[] { "erin" + org + "@" + domain, "gail@partner.example" }, Members(list.Name));
            // The rule to remove is named by its property name; with the company rule gone, the
            // type rule alone selects all three recipients.
            Assert.True(exchange.RemoveDynamicListRule(list, "RuleCompany").IsSuccess);
            Assert.Equal(new[] { "erin" + org + "@" + domain, "finn" + org + "@" + domain, "gail@partner.example" }, Members(list.Name));
            // Read back by display name, RuleCompany is an empty collection and not null.
            Assert.Empty(exchange.GetDynamicListRules(Settings(new ExchangeDynamicGroupRulesPDto { DisplayName = list.Name })).RuleCompany);

            // Asking for the members of a list that does not exist fails.
            Assert.False(exchange.GetDynamicListMembers(Settings(new ExchangeSettingsPDto()), "none" + org).IsSuccess);
        }

        [Fact]
        public void ContactRefusedWhenItsAddressExists()
        {
            var org = NewName();
            var domain = NewOrganization(org, "hank" + org);
            var ivy = Contact(org, "Ivy" + org, "ivy" + org + "@partner.example");
            Assert.True(exchange.CreateContact(ivy).IsSuccess);

            // Another contact with Ivy's address, and one with a mailbox's address, are refused.
            Assert.False(exchange.CreateContact(Contact(org, "Ivy2" + org, ivy.ExternalEmailAddress)).IsSuccess);
            // An address that a mailbox already uses is refused with an "already being used"
            // message, and Ivy stays the organization's only contact.
            Assert.Contains("already being used", exchange.CreateContact(Contact(org, "Hank" + org, "hank" + org + "@" + domain)).ErrorDesc);
            Assert.Equal(new[] { ivy.ContactName }, exchange.GetContacts(Contact(org, null, null)).ContactsList.Select(c => c.Name));
        }

        [Fact]
        public void PublicFolderPermissionAddedThenRemoved()
        {
            var org = NewName();
            var domain = NewOrganization(org, "jack" + org);
            var jack = "jack" + org + "@" + domain;
            Assert.True(exchange.CreatePublicFolder(Folder(org, "\\" + org)).IsSuccess);
            // A folder under a parent that was never made is refused.
            Assert.False(exchange.CreatePublicFolder(Folder(org, "\\" + org + "\\Missing\\Sub")).IsSuccess);

            // After Reviewer is granted, jack is the folder's only permission entry; removing it
            // leaves the list empty.
            Assert.True(exchange.AddPublicFolderClientPermission(Folder(org, "\\" + org, jack, "Reviewer")).IsSuccess);
            Assert.Equal(new[] { jack }, exchange.GetPublicFolderClientPermission(Folder(org, "\\" + org)).PFUsersList.Select(u => u.ClientEmailAddress));
            Assert.True(exchange.RemovePublicFolderClientPermission(Folder(org, "\\" + org, jack)).IsSuccess);
            Assert.Empty(exchange.GetPublicFolderClientPermission(Folder(org, "\\" + org)).PFUsersList);
        }
    }
}
