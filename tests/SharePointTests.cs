/*
 * Drives the SharePoint server service of a program host over SOAP, against a farm reached by host
 * name, and uses the Active Directory service for organization units. The class fixture gives this
 * class its own host instead of the shared collection's. Every request DTO passes through
 * Settings, which stamps the same farm, admin account and domain controller onto it, so each test
 * sets only its own fields. NewSite creates a site with a random name so that tests and repeated
 * runs do not collide; groups and users are then built from that site. The tests cover farm
 * listings, the life of a site and subsite, group membership with role changes, deleting a site
 * together with its organization unit, and refused settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.ActiveDirectory;
using BRARENEX.Common.Provisioning.Dtos.SharePoint;
using BRARENEX.Provisioning.Services.Interfaces;
using Xunit;

namespace BRARENEX.Tests
{
    /// <summary>
    /// SharePoint on premises over SOAP: the farm sp1.example.local of the PowerShell stand-in (its admin set in
    /// admins.txt), the site's organization unit on the Samba AD DC of .ci/services/40-samba-ad.sh. A program of
    /// their own, as the AD tests (Mono's LDAP library, README).
    /// </summary>
    public class SharePointTests : IClassFixture<ProgramFixture>
    {
        private const string Farm = "sp1.example.local";
        private readonly ISharePointServerService sp;
        private readonly IActiveDirectoryService ad;

        public SharePointTests(ProgramFixture fixture)
        {
            sp = fixture.Host.Open<ISharePointServerService>("SharePointServerService");
            ad = fixture.Host.Open<IActiveDirectoryService>("ActiveDirectoryService");
        }

        /// <summary>
        /// Changes the DTO in place and returns it as its own type, so the caller can keep setting
        /// fields or pass it straight to a service call.
        /// </summary>
        private static T Settings<T>(T dto) where T : SharePointServerSettingsPDto
        {
            dto.SharePointServerType = "SharePointServer2016";
            dto.HostName = Farm;
            dto.AdminUserName = @"EXAMPLE\spadmin";
            dto.AdminUserPassword = "Passw0rd!Sp";
            // The domain controller is reached on the loopback address.
            dto.DomainController = "127.0.0.1";
            dto.ADAdmin = "Administrator@example.local";
            dto.ADAdminPassword = "Passw0rd!Adm";
            return dto;
        }

        private SharePointSitePDto NewSite(out string name)
        {
            // "s" plus the first 8 hex digits of a new GUID, for example s3f9a1c2b; the same name
            // prefixes the site's default groups.
            name = "s" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The storage limits are in bytes: 500L << 20 is 524,288,000 and 400L << 20 is
            // 419,430,400, which keeps the warning below the maximum.
            var site = Settings(new SharePointSitePDto { Url = "https://" + Farm + "/sites/" + name, Title = name, SiteTemplateId = "STS#0",
                OwnerName = "Site Owner", OwnerEmail = "owner@example.local", StorageMaximumLevel = 500L << 20, StorageWarningLevel = 400L << 20 });
            // Creation must succeed, so any test that uses NewSite stops here with the service's
            // ErrorDesc.
            var created = sp.CreateSharePointSite(site);
            Assert.True(created.IsSuccess, created.ErrorDesc);
            return site;
        }

        /// <summary>
        /// Only builds the group DTO and does not send it. The params array becomes
        /// AssociatedUsers, which is empty when no users are passed.
        /// </summary>
        private SharePointGroupPDto Group(SharePointSitePDto site, string name, params SharePointUserPDto[] users) =>
            Settings(new SharePointGroupPDto { Url = site.Url, GroupName = name, FriendlyName = "members", OwnerLogin = "spadmin", AssociatedUsers = users.ToList() });

        /// <summary>
        /// The login is qualified with EXAMPLE\, and the mail address is the login at
        /// example.local.
        /// </summary>
        private SharePointUserPDto User(SharePointSitePDto site, string login) =>
            Settings(new SharePointUserPDto { SiteUrl = site.Url, UserLogin = @"EXAMPLE\" + login, DisplayName = login, Email = login + "@example.local" });

        [Fact]
        public void WebApplicationsTemplatesAndLocalesOfTheFarm()
        {
            var applications = sp.GetSharePointWebApplications(Settings(new SharePointServerSettingsPDto()));
            Assert.True(applications.IsSuccess, applications.ErrorDesc);
            // The farm must list exactly one web application: its root URL with a trailing slash.
            Assert.Equal(new[] { "https://" + Farm + "/" }, applications.WebApplications.Select(a => a.Url));

            // Locale 1031 must be offered. The same template name STS#0 then gets an English title
            // under 1033 and a German one under 1031.
            Assert.Contains(sp.GetSharePointLocales(Settings(new SharePointServerSettingsPDto())).Locales, l => l.LCID == 1031);
            var english = sp.GetSharePointWebTemplates(Settings(new SharePointLocalePDto { LCID = 1033 })).WebTemplates;
            var german = sp.GetSharePointWebTemplates(Settings(new SharePointLocalePDto { LCID = 1031 })).WebTemplates;
            Assert.Equal("Team Site", english.Single(t => t.Name == "STS#0").Title);
            Assert.Equal("Teamwebsite", german.Single(t => t.Name == "STS#0").Title);
        }

        [Fact]
        public void SiteIsMadeWithItsDefaultGroupsAndRolesAndHoldsASubsite()
        {
            var site = NewSite(out var name);
            // A new site gets three groups named after its title, listed in the order Members,
            // Owners, Visitors.
            Assert.Equal(new[] { name + " Members", name + " Owners", name + " Visitors" }, sp.GetSharePointSiteGroups(site).SPGroups.Select(g => g.GroupName));
            Assert.Contains("Full Control", sp.GetSharePointSiteRoles(site).Roles.Select(r => r.Name));
            Assert.Equal(new[] { "Read" }, sp.GetSharePointGroupRoles(Group(site, name + " Visitors")).Roles.Select(r => r.Name));
            // Creating the same URL a second time fails because the site already exists.
            Assert.False(sp.CreateSharePointSite(site).IsSuccess);

            // The subsite URL appends /team to the site URL and asks for locale 1031.
            var subsite = Settings(new SharePointSitePDto { Url = site.Url + "/team", Title = "Team", SiteTemplateId = "STS#0", Lcid = 1031 });
            Assert.True(sp.CreateSharePointSubSite(subsite).IsSuccess);
            // A subsite under a site that was never created is refused.
            Assert.False(sp.CreateSharePointSubSite(Settings(new SharePointSitePDto { Url = "https://" + Farm + "/sites/none/team", SiteTemplateId = "STS#0" })).IsSuccess);
            var delete = Settings(new SharePointSiteDeletePDto { Url = subsite.Url });
            Assert.True(sp.DeleteSharePointSubSite(delete).IsSuccess);
            // Deleting the same subsite a second time fails.
            Assert.False(sp.DeleteSharePointSubSite(delete).IsSuccess);
        }

        [Fact]
        public void UsersJoinAndLeaveAGroupWhoseRolesChange()
        {
            var site = NewSite(out var name);
            var ann = User(site, "ann" + name);
            var bob = User(site, "bob" + name);
            // The group carries both users, but only ann is added to the site before the group's
            // users are added.
            var group = Group(site, "Editors", ann, bob);
            var added = sp.AddSharePointSiteGroup(group);
            Assert.True(added.IsSuccess, added.ErrorDesc);
            Assert.True(sp.AddSharePointUser(ann).IsSuccess);
            // ExistingRoles is empty and NewRoles is Read, so the update grants Read without
            // removing anything, as the next read confirms.
            ann.ExistingRoles = new string[0];
            ann.NewRoles = new[] { "Read" };
            ann.IsEmailEnabled = true;
            Assert.True(sp.UpdateSharePointUser(ann).IsSuccess);
            Assert.Equal(new[] { "Read" }, sp.GetSharePointUserRoles(ann).Roles.Select(r => r.Name));
            // Adds every user in AssociatedUsers. bob was never added with AddSharePointUser, yet
            // the group lists him afterwards.
            Assert.True(sp.AddSharePointGroupUsers(group).IsSuccess);
            // Logins are compared in lower case, so the casing the farm returns does not matter.
            Assert.Equal(new[] { ann.UserLogin, bob.UserLogin }.Select(l => l.ToLower()), sp.GetSharePointGroupUsers(group).SPUsers.Select(u => u.UserName.ToLower()));
            // A newly added group is expected to carry the Edit role.
            Assert.Equal(new[] { "Edit" }, sp.GetSharePointGroupRoles(group).Roles.Select(r => r.Name));

            // Role changes name the roles to remove and the roles to add; after the update only
            // Contribute remains.
            group.ExistingRoles = new List<SharePointRolePDto> { new SharePointRolePDto { Name = "Edit" } };
            group.NewRoles = new List<SharePointRolePDto> { new SharePointRolePDto { Name = "Contribute" } };
            Assert.True(sp.UpdateSharePointGroupRoles(group).IsSuccess);
            Assert.Equal(new[] { "Contribute" }, sp.GetSharePointGroupRoles(group).Roles.Select(r => r.Name));

            // Narrowing AssociatedUsers to ann makes the remove call drop only her.
            group.AssociatedUsers = new List<SharePointUserPDto> { ann };
            Assert.True(sp.RemoveSharePointGroupUsers(group).IsSuccess);
            Assert.Equal(new[] { bob.DisplayName }, sp.GetSharePointGroupUsers(group).SPUsers.Select(u => u.DisplayName));
            // Removing users from a group keeps them on the site, so both are still site users.
            Assert.Equal(2, sp.GetSharePointSiteUsers(site).SPUsers.Count);
            Assert.True(sp.DeleteSharePointUser(Settings(new SharePointUserDeletePDto { SiteUrl = site.Url, UserLogin = bob.UserLogin })).IsSuccess);
            // Deleting bob from the site also removes him from the group, which leaves it empty.
            Assert.Empty(sp.GetSharePointGroupUsers(group).SPUsers);
        }

        [Fact]
        public void SiteDeletedWithItsOrganizationUnit()
        {
            var site = NewSite(out var name);
            // The organization unit takes the site's random name. Setting OrganizationName and
            // IsActiveDirectoryDeleted on the delete request below removes this unit together with
            // the site.
            var organization = new ActiveDirectoryOrganizationPDto
                { OrganizationName = name, DomainController = "127.0.0.1", ADAdmin = "Administrator@example.local", ADAdminPassword = "Passw0rd!Adm" };
            Assert.True(ad.CreateActiveDirectoryOrganization(organization).IsSuccess);
            Assert.Equal(1, ad.CheckOrganizationExists(organization).Count);

            var delete = Settings(new SharePointSiteDeletePDto { Url = site.Url, OrganizationName = name, IsActiveDirectoryDeleted = true });
            Assert.True(sp.DeleteSharePointSite(delete).IsSuccess);
            Assert.Equal(0, ad.CheckOrganizationExists(organization).Count);
            // Once the site is deleted, its groups can no longer be read.
            Assert.False(sp.GetSharePointSiteGroups(site).IsSuccess);
        }

        [Fact]
        public void WrongAdminAndCloudSettingsAreRefused()
        {
            var wrong = Settings(new SharePointServerSettingsPDto());
            wrong.AdminUserPassword = "wrong";
            var refused = sp.CheckConnectivity(wrong);
            Assert.False(refused.IsSuccess);
            // A wrong admin password yields exactly this message.
            Assert.Equal("Could not connect to the SharePoint farm.", refused.ErrorDesc);
            var site = Settings(new SharePointSitePDto { Url = "https://" + Farm + "/sites/refused" });
            site.AdminUserPassword = "wrong";
            // Site creation is refused with the same wrong password.
            Assert.False(sp.CreateSharePointSite(site).IsSuccess);

            var cloud = Settings(new SharePointServerSettingsPDto());
            // The server type "Cloud" is refused by the connectivity check even with the right
            // admin.
            cloud.SharePointServerType = "Cloud";
            Assert.False(sp.CheckConnectivity(cloud).IsSuccess);
        }
    }
}
