/*
 * Tests the SharePoint Online and Skype Online operations of Office365Service against a PowerShell
 * backend that keeps its state in plain files in a temp folder. Office365Fixture writes the admin
 * credentials and the tenant's JSON state into that folder. It then starts the program with its
 * PowerShellStandInFolder setting pointing there, so all tests in the class share one program and
 * one tenant state. SharePoint and Skype write the admin credentials and tenant into any settings
 * DTO. Tests use random site and domain names so they do not clash in the shared state, and one
 * test reads the tenant JSON file directly to check what the program wrote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BRARENEX.Common.Provisioning.Dtos.Office365;
using BRARENEX.Provisioning.Services.Interfaces;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BRARENEX.Tests
{
    /// <summary>
    /// The program with the PowerShell stand-in's state in a folder of its own: admins.txt sets the admin of the
    /// tenant, whose state holds one user of its directory (MsolUser), Skype-enabled (CsUser), and one voice policy.
    /// </summary>
    public sealed class Office365Fixture : IDisposable
    {
        /// <summary>
        /// Shared by the fixture, which writes these values to disk, and by the tests, which send
        /// them; Admin and User are addresses in the Tenant domain.
        /// </summary>
        public const string Tenant = "contoso-test.onmicrosoft.com";
        public const string Admin = "admin@" + Tenant;
        public const string Password = "Passw0rd!O365";
        public const string User = "jane@" + Tenant;
        /// <summary>
        /// A new Guid per fixture instance keeps separate runs from sharing state files.
        /// </summary>
        public readonly string StandInFolder = Path.Combine(Path.GetTempPath(), "psstandin-" + Guid.NewGuid().ToString("N"));
        public ProgramHost Host { get; }

        public Office365Fixture()
        {
            Directory.CreateDirectory(StandInFolder);
            // admins.txt gets one line holding the tenant, its admin and the password, separated
            // by spaces; requests sent with any other password are refused, as
            // WrongAdminPasswordIsRefused checks.
            File.WriteAllText(Path.Combine(StandInFolder, "admins.txt"), Tenant + " " + Admin + " " + Password + "\n");
            // The state file is named after the tenant. Its keys MsolUser, CsUser and
            // CsVoicePolicy each hold a list: one directory user, that user enabled for Skype with
            // a SIP address, and the voice policy the policy test grants.
            File.WriteAllText(Path.Combine(StandInFolder, Tenant + ".json"),
                "{\"MsolUser\":[{\"UserPrincipalName\":\"" + User + "\",\"Identity\":\"" + User + "\",\"DisplayName\":\"Jane Doe\"}]," +
                "\"CsUser\":[{\"Identity\":\"" + User + "\",\"SipAddress\":\"sip:" + User + "\",\"Enabled\":true}]," +
                "\"CsVoicePolicy\":[{\"Identity\":\"InternationalCalls\"}]}");
            // The folder is written first and then handed to the program through the
            // PowerShellStandInFolder app setting.
            Host = ProgramHost.Start(new Dictionary<string, string> { ["PowerShellStandInFolder"] = StandInFolder });
        }

        public void Dispose()
        {
            // Stops the program before deleting the folder it reads from.
            Host.Dispose();
            Directory.Delete(StandInFolder, true);
        }
    }

    public class Office365Tests : IClassFixture<Office365Fixture>
    {
        private readonly IOffice365Service office365;
        /// <summary>
        /// Kept so a test can read back the tenant JSON file the program writes to.
        /// </summary>
        private readonly string standInFolder;

        public Office365Tests(Office365Fixture fixture)
        {
            office365 = fixture.Host.Open<IOffice365Service>("Office365Service");
            standInFolder = fixture.StandInFolder;
        }

        /// <summary>
        /// Writes the SharePoint admin, password and short tenant name into dto and returns it;
        /// passing another password gives a request that is refused.
        /// </summary>
        private static T SharePoint<T>(T dto, string password = Office365Fixture.Password) where T : SharePointOnlineSettingsPDto
        {
            dto.Administrator = Office365Fixture.Admin;
            dto.AdminPassword = password;
            dto.TenantName = "contoso-test";
            return dto;
        }

        /// <summary>
        /// The Skype settings use the full tenant domain as PrimaryDomain, unlike the short tenant
        /// name used for SharePoint.
        /// </summary>
        private static T Skype<T>(T dto, string password = Office365Fixture.Password) where T : SkypeOnlineSettingsPDto
        {
            dto.AdminUserName = Office365Fixture.Admin;
            dto.AdminUserPassword = password;
            dto.PrimaryDomain = Office365Fixture.Tenant;
            return dto;
        }

        /// <summary>
        /// Title is "Site " followed by the last path segment of url, so .../sites/abc gives "Site
        /// abc", which the site listing is later checked against.
        /// </summary>
        private static SharePointOnlineSitePDto Site(string url) => SharePoint(new SharePointOnlineSitePDto
        {
            SiteType = "teamsite", Url = url, Title = "Site " + url.Substring(url.LastIndexOf('/') + 1), Owner = Office365Fixture.Admin,
            TemplateId = "STS#0", LocaleId = "1033", StorageQuota = 1024, ResourceQuota = 300
        });

        [Fact]
        public void SharePointOnlineSitesGroupsAndUsers()
        {
            // A random eight-character name keeps sites from separate runs apart; the second site
            // appends "b" to the first site's URL.
            var name = "s" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var first = Site("https://contoso-test.sharepoint.com/sites/" + name);
            var second = Site(first.Url + "b");
            Assert.True(office365.CreateSharePointSite(first).IsSuccess);
            Assert.True(office365.CreateSharePointSite(second).IsSuccess);
            // Listing takes only credentials and returns every site of the tenant, so the checks
            // use Contains rather than counts.
            var sites = office365.GetSharePointOnlineSites(SharePoint(new SharePointOnlineSitePDto())).Sites;
            Assert.Contains(sites, s => s.Url == first.Url && s.Title == first.Title);
            Assert.Contains(sites, s => s.Url == second.Url);

            var group = SharePoint(new SharePointOnlineGroupPDto { Url = first.Url, GroupName = "Editors", RoleName = "Edit" });
            Assert.True(office365.CreateSharePointGroup(group).IsSuccess);
            Assert.True(office365.CreateSharePointUser(SharePoint(new SharePointOnlineUserPDto
                { SiteUrl = first.Url, UserName = Office365Fixture.User, GroupName = "Editors" })).IsSuccess);
            // After Editors is created, the site holds exactly that one group. The group holds one
            // user, whose display name comes from the directory record in the tenant state.
            var groups = office365.GetSharePointSiteGroups(first).Groups;
            Assert.Equal("Editors", Assert.Single(groups).GroupName);
            var user = Assert.Single(office365.GetSharePointGroupUsers(group).Users);
            Assert.Equal(Office365Fixture.User, user.UserName);
            Assert.Equal("Jane Doe", user.DisplayName);
            Assert.Equal("Edit", Assert.Single(office365.GetSharePointOnlineSiteRoles(first).SharePointRoles).RoleName);

            // After the second site is deleted, listing no longer shows it; web templates are then
            // asked for by locale id 1033.
            Assert.True(office365.DeleteSharePointSite(second).IsSuccess);
            Assert.DoesNotContain(office365.GetSharePointOnlineSites(first).Sites, s => s.Url == second.Url);
            var templates = office365.GetSharePointWebTemplates(SharePoint(new SharePointOnlineWebTemplatePDto { Lcid = "1033" })).SharePointWebTemplates;
            Assert.Contains(templates, t => t.TemplateId == "STS#0" && t.Lcid == "1033");
        }

        [Fact]
        public void SharePointOnlineGroupUsersRolesAndRemoval()
        {
            var site = Site("https://contoso-test.sharepoint.com/sites/r" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Assert.True(office365.CreateSharePointSite(site).IsSuccess);
            var group = SharePoint(new SharePointOnlineGroupPDto { Url = site.Url, GroupName = "Readers", RoleName = "Read" });
            Assert.True(office365.CreateSharePointGroup(group).IsSuccess);
            var users = SharePoint(new SharePointOnlineUpdateGroupUsersPDto
            {
                Url = site.Url, GroupName = "Readers", UsersToAdd = new[] { new SharePointOnlineUserPDto { UserName = Office365Fixture.User } }
            });
            // Adding the same user to the group a second time fails.
            Assert.True(office365.UpdateSharePointGroupUsers(users).IsSuccess);
            Assert.False(office365.UpdateSharePointGroupUsers(users).IsSuccess);
            // Adding Contribute and removing Read in one call leaves Contribute as the group's
            // single role.
            Assert.True(office365.UpdateSharePointGroupRoles(SharePoint(new SharePointOnlineUpdateGroupRolesPDto
            {
                Url = site.Url, GroupName = "Readers", SharePointRolesToAdd = new[] { new SharePointOnlineRolePDto { RoleName = "Contribute" } },
                SharePointRolesToRemove = new[] { new SharePointOnlineRolePDto { RoleName = "Read" } }
            })).IsSuccess);
            Assert.Equal("Contribute", Assert.Single(office365.GetSharePointGroupRoles(group).SharePointRoles).RoleName);

            // Deleting the site's only group leaves it with none.
            Assert.True(office365.DeleteSharePointGroup(group).IsSuccess);
            Assert.Empty(office365.GetSharePointSiteGroups(site).Groups);
        }

        [Fact]
        public void SkypeOnlineFederatedDomainsAndSettings()
        {
            // Two random .test domains are added. Re-adding the first fails, and removing it
            // leaves the second in place.
            var domains = new[] { "a" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".test", "b" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".test" };
            foreach (var domain in domains)
                Assert.True(office365.AddAllowedFederatedDomain(Skype(new SkypeOnlineFederatedDomainPDto { DomainName = domain })).IsSuccess);
            Assert.False(office365.AddAllowedFederatedDomain(Skype(new SkypeOnlineFederatedDomainPDto { DomainName = domains[0] })).IsSuccess);
            var allowed = office365.GetAllowedFederatedDomains(Skype(new SkypeOnlineSettingsPDto())).FederatedDomains.Select(d => d.DomainName).ToList();
            Assert.Contains(domains[0], allowed);
            Assert.Contains(domains[1], allowed);
            Assert.True(office365.RemoveAllowedFederatedDomain(Skype(new SkypeOnlineFederatedDomainPDto { DomainName = domains[0] })).IsSuccess);
            allowed = office365.GetAllowedFederatedDomains(Skype(new SkypeOnlineSettingsPDto())).FederatedDomains.Select(d => d.DomainName).ToList();
            Assert.DoesNotContain(domains[0], allowed);
            Assert.Contains(domains[1], allowed);

            // The result is checked in the tenant JSON file under CsTenantFederationConfiguration,
            // read directly from disk rather than through the service.
            Assert.True(office365.UpdateFederationSettings(Skype(new SkypeOnlineFederationSettingsPDto
                { AllowFederatedUsers = false, AllowPublicUsers = true, SharedSipAddressSpace = true })).IsSuccess);
            var settings = JObject.Parse(File.ReadAllText(Path.Combine(standInFolder, Office365Fixture.Tenant + ".json")))["CsTenantFederationConfiguration"][0];
            Assert.False((bool)settings["AllowFederatedUsers"]);
            Assert.True((bool)settings["SharedSipAddressSpace"]);
        }

        [Fact]
        public void SkypeOnlineUserPolicyGrantedAndRead()
        {
            // Grants the voice policy written by the fixture. The user has no client policies, so
            // that list is empty, and an unknown policy name fails.
            Assert.True(office365.AssignVoicePolicyToUser(Skype(new SkypeOnlineUserPolicyPDto { UserName = Office365Fixture.User, PolicyName = "InternationalCalls" })).IsSuccess);
            var policies = office365.GetSkypeOnlineUserPolicies(Skype(new SkypeOnlineUserPolicyPDto { UserName = Office365Fixture.User }));
            Assert.Equal("InternationalCalls", Assert.Single(policies.VoicePolicies.Policies).Name);
            Assert.Empty(policies.ClientPolicies.Policies);
            Assert.False(office365.AssignVoicePolicyToUser(Skype(new SkypeOnlineUserPolicyPDto { UserName = Office365Fixture.User, PolicyName = "NoSuchPolicy" })).IsSuccess);
        }

        [Fact]
        public void WrongAdminPasswordIsRefused()
        {
            // Both the SharePoint and the Skype call with the wrong password fail with an "Access
            // is denied" message.
            var sites = office365.GetSharePointOnlineSites(SharePoint(new SharePointOnlineSitePDto(), "wrong"));
            Assert.False(sites.IsSuccess);
            Assert.Contains("Access is denied", sites.ErrorDesc);
            var domains = office365.GetAllowedFederatedDomains(Skype(new SkypeOnlineSettingsPDto(), "wrong"));
            Assert.False(domains.IsSuccess);
            Assert.Contains("Access is denied", domains.ErrorDesc);
        }
    }
}
