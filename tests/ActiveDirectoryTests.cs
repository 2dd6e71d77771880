/*
 * Exercises the Active Directory service through a SOAP proxy against a live domain controller,
 * then checks the results both through the service and by binding over LDAP with
 * System.DirectoryServices. Each test makes its own organizational unit with a random name through
 * NewOrganization, works inside it and deletes it through the service at the end, so tests sharing
 * the one class fixture do not meet each other's objects. Settings puts the controller and admin
 * credentials into any request DTO. CanBind tells whether an account can authenticate, which is
 * how enabling and disabling are observed.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using BRARENEX.Common.Constants.ActiveDirectory;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.ActiveDirectory;
using BRARENEX.Provisioning.Services.Interfaces;
using Xunit;

namespace BRARENEX.Tests
{
    /// <summary>
    /// The AD job over SOAP against the Samba AD DC that .ci/services/40-samba-ad.sh runs on 127.0.0.1
    /// (domain example.local). A program of their own: Mono's LDAP library can end the program (README), which
    /// would fail the other jobs' tests too.
    /// </summary>
    public class ActiveDirectoryTests : IClassFixture<ProgramFixture>
    {
        /// <summary>
        /// Controller host and admin credentials that Settings copies into every request; the admin
        /// pair is also used for the direct read of userAccountControl.
        /// </summary>
        private const string Server = "127.0.0.1";
        private const string Admin = "Administrator@example.local";
        private const string AdminPassword = "Passw0rd!Adm";
        /// <summary>
        /// xUnit builds a new instance for each test, but all instances share the fixture and so
        /// talk to the same running host.
        /// </summary>
        private readonly IActiveDirectoryService ad;

        public ActiveDirectoryTests(ProgramFixture fixture) => ad = fixture.Host.Open<IActiveDirectoryService>("ActiveDirectoryService");

        /// <summary>
        /// Writes the three connection fields into the given DTO and returns that same object, so a
        /// request can be built inline and keeps its derived type for the service call.
        /// </summary>
        private static T Settings<T>(T dto) where T : ActiveDirectorySettingsPDto
        {
            dto.DomainController = Server;
            dto.ADAdmin = Admin;
            dto.ADAdminPassword = AdminPassword;
            return dto;
        }

        /// <summary>
        /// Creates an OU directly under the domain root, returns its plain name and hands back its
        /// distinguished name through ouDn; creation is asserted here so a test never goes on
        /// without its OU.
        /// </summary>
        private string NewOrganization(out string ouDn)
        {
            // Format N gives 32 hex digits without hyphens, so the name is Org plus the first 8 of
            // them, which keeps parallel or repeated runs apart.
            var name = "Org" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // Built by hand to match where the service is expected to place the OU; later
            // assertions compare against this string exactly.
            ouDn = "OU=" + name + ",DC=example,DC=local";
            Assert.True(ad.CreateActiveDirectoryOrganization(Settings(new ActiveDirectoryOrganizationPDto { OrganizationName = name })).IsSuccess);
            return name;
        }

        /// <summary>
        /// Returns true only if an LDAP bind with these credentials succeeds.
        /// </summary>
        internal static bool CanBind(string user, string password)
        {
            try
            {
                // The DirectoryEntry constructor does not contact the server; RefreshCache forces
                // the bind, so a refused login throws here.
                new DirectoryEntry("LDAP://" + Server + "/DC=example,DC=local", user, password).RefreshCache();
                return true;
            }
            catch (Exception)
            {
                // Every exception maps to false, so an unreachable server looks the same as a
                // refused login.
                return false;
            }
        }

        [Fact]
        public void UserOfAnOrganizationBindsUntilDisabled()
        {
            // Creates a user, proves it can log in, disables it, then checks the listing,
            // existence and deletion of the whole OU.
            var name = NewOrganization(out var ouDn);
            var user = ad.CreateActiveDirectoryUser(Settings(new ActiveDirectoryUserPDto
                { OrganizationName = name, UserName = "u" + name, DisplayName = "User " + name, Password = "Us3r!" + name }));
            // ErrorDesc is passed as the assertion message so a failure shows the service's
            // reason.
            Assert.True(user.IsSuccess, user.ErrorDesc);
            // The user's CN is its display name, placed directly in the OU.
            Assert.Equal("CN=User " + name + "," + ouDn, user.UserDn);
            Assert.True(CanBind(user.UserPrincipalName, "Us3r!" + name));
            // Read through an admin bind right after creation, while the account can still log in;
            // the value is compared as a string.
            Assert.Equal("512", new DirectoryEntry("LDAP://" + Server + "/" + user.UserDn, Admin, AdminPassword).Properties["userAccountControl"].Value.ToString());

            // A second user without a display name stays enabled, so the listing below has one
            // disabled and one enabled entry.
            Assert.True(ad.CreateActiveDirectoryUser(Settings(new ActiveDirectoryUserPDto
                { OrganizationName = name, UserName = "v" + name, Password = "V3r!" + name })).IsSuccess);
            Assert.True(ad.DisableUserAccount(Settings(new ActiveDirectoryUserPDto { UserDn = user.UserDn })).IsSuccess);
            // The same credentials that bound above must now be refused.
            Assert.False(CanBind(user.UserPrincipalName, "Us3r!" + name));

            var organization = Settings(new ActiveDirectoryOrganizationPDto { OrganizationName = name });
            var listed = ad.GetOrganizationUsers(organization).List;
            // OrderBy on a bool puts false first, so the disabled user, whose DN matches, sorts
            // first and the expected sequence is true for it, then false for the second user.
            Assert.Equal(new[] { true, false }, listed.OrderBy(u => u.UserDn != user.UserDn).Select(u => u.AccountDisabled));
            // Count is 1 while the OU exists and must drop to 0, with deletion expected to succeed
            // although the OU still holds both users.
            Assert.Equal(1, ad.CheckOrganizationExists(organization).Count);
            Assert.True(ad.DeleteActiveDirectoryOrganization(organization).IsSuccess);
            Assert.Equal(0, ad.CheckOrganizationExists(organization).Count);
        }

        [Fact]
        public void SuffixesMembershipExpiryMoveAndStats()
        {
            // Steps run in this order because each reuses objects from the step before: suffixes,
            // object creation, membership, expiry, move to a sub-OU, statistics.
            var name = NewOrganization(out var ouDn);
            // Both inputs address the OU by its DN; orgInput is reused for the suffix reads and
            // for the statistics at the end.
            var suffixes = Settings(new ADOrganizationUpnSuffixesPDto { UpnSuffixes = new List<string> { name + ".test" }, OrganizationalUnitPath = ouDn });
            var orgInput = Settings(new OrganizationStatsInputPDto { OrgOuPath = ouDn });
            Assert.True(ad.CreateOrganizationSuffixes(suffixes).IsSuccess);
            Assert.Contains(name + ".test", ad.GetUpnSuffixes(orgInput).OrganizationSuffixes);
            Assert.True(ad.DeleteOrganizationSuffixes(suffixes).IsSuccess);
            Assert.DoesNotContain(name + ".test", ad.GetUpnSuffixes(orgInput).OrganizationSuffixes);

            // User and group come from the generic object call; their returned ObjectDn values
            // identify them in every later step.
            var user = ad.CreateActiveDirectoryObject(Settings(new ActiveDirectoryObjectPDto
                { OrgOuPath = ouDn, ObjectType = AdObjectType.USER, ObjectName = "Ann", Login = "a" + name, Password = "Ann!" + name }));
            var group = ad.CreateActiveDirectoryObject(Settings(new ActiveDirectoryObjectPDto
                { OrgOuPath = ouDn, ObjectType = AdObjectType.GROUP, GroupType = AdGroupType.SECURITY, ObjectName = "G" + name }));
            Assert.True(user.IsSuccess && group.IsSuccess, user.ErrorDesc + group.ErrorDesc);
            // Membership is set from the group side, read from the user side, cleared from the
            // user side and confirmed from the group side, so both directions are checked.
            Assert.True(ad.UpdateGroupMembers(Settings(new AdObjectsListPDto
                { ObjectDn = group.ObjectDn, Objects = new List<AdObjectPDto> { new AdObjectPDto { ObjectDn = user.ObjectDn } } })).IsSuccess);
            Assert.Equal(new[] { group.ObjectDn }, ad.GetObjectMemberOf(Settings(new AdObjectPDto { ObjectDn = user.ObjectDn })).Objects.Select(o => o.ObjectDn));
            // An empty Objects list is expected to take the user out of every group.
            Assert.True(ad.UpdateObjectMemberOf(Settings(new AdObjectsListPDto { ObjectDn = user.ObjectDn, Objects = new List<AdObjectPDto>() })).IsSuccess);
            Assert.Empty(ad.GetGroupMembers(Settings(new AdObjectPDto { ObjectDn = group.ObjectDn })).Objects);

            // The read value is converted to UTC before comparing, so the kind it comes back with
            // does not matter.
            var expiry = new DateTime(2031, 2, 3, 4, 5, 6, DateTimeKind.Utc);
            Assert.True(ad.SetAccountExpiryDate(Settings(new ADUpdateAccountExpiryDatePDto { ObjectDn = user.ObjectDn, SetToNeverExpire = false, ExpiryDateTime = expiry })).IsSuccess);
            var read = ad.GetAdAccountExpiryDate(Settings(new AdObjectPDto { ObjectDn = user.ObjectDn }));
            // Boxing into object arrays lets a DateTime and two bools compare in one assertion;
            // the logon flag is expected true although this call left it unset.
            Assert.Equal(new object[] { expiry, false, true }, new object[] { read.ExpiryDateTime.ToUniversalTime(), read.SetToNeverExpire, read.RequirePasswordOnNextLogon });
            // Result not asserted; a call with no expiry date is expected to read back as never
            // expiring, with the logon flag now false.
            ad.SetAccountExpiryDate(Settings(new ADUpdateAccountExpiryDatePDto { ObjectDn = user.ObjectDn, RequirePasswordOnNextLogon = false }));
            read = ad.GetAdAccountExpiryDate(Settings(new AdObjectPDto { ObjectDn = user.ObjectDn }));
            Assert.Equal(new[] { true, false }, new[] { read.SetToNeverExpire, read.RequirePasswordOnNextLogon });

            Assert.True(ad.CreateAdSubOu(Settings(new OrganizationSubOuPDto { OrgOuPath = ouDn, OrganizationName = "Sales" })).IsSuccess);
            Assert.True(ad.MoveObjectToOu(Settings(new AdObjectsListPDto
                { ObjectDn = "OU=Sales," + ouDn, Objects = new List<AdObjectPDto> { new AdObjectPDto { ObjectDn = user.ObjectDn } } })).IsSuccess);
            // After the move user.ObjectDn no longer points at the user, so the new DN is written
            // out; the canonical name lists domain, OU, sub-OU and object separated by slashes.
            Assert.Equal("example.local/" + name + "/Sales/Ann", ad.GetObjectDetails(Settings(new AdObjectPDto { ObjectDn = "CN=Ann,OU=Sales," + ouDn })).CanonicalName);

            var stats = ad.GetOrganizationStats(orgInput);
            // Counts include the sub-OU's contents: one user, now inside Sales, one group, no
            // contacts and one sub-OU, so the total is 1 + 1 + 0 + 1 = 3.
            Assert.Equal(new[] { 1, 1, 0, 1, 3 }, new[] { stats.TotalUsers, stats.TotalGroups, stats.TotalContacts, stats.TotalSubOus, stats.TotalCount });
            // With OnlyTotalCount set only TotalCount is checked, and it must still be 3.
            orgInput.OnlyTotalCount = true;
            Assert.Equal(3, ad.GetOrganizationStats(orgInput).TotalCount);
            Assert.True(ad.DeleteActiveDirectoryOrganization(Settings(new ActiveDirectoryOrganizationPDto { OrganizationName = name })).IsSuccess);
        }

        [Fact]
        public void ListObjectModeAndProtectionOfAnOrganization()
        {
            var name = NewOrganization(out var ouDn);
            var group = ad.CreateActiveDirectoryObject(Settings(new ActiveDirectoryObjectPDto { OrgOuPath = ouDn, ObjectType = AdObjectType.GROUP, ObjectName = "G" + name }));
            // The same DTO is reused to switch protection on and then off; deletion must fail
            // while it is on.
            var details = Settings(new AdObjectPDto { ObjectDn = group.ObjectDn, Protection = true });
            Assert.True(ad.SetObjectDetails(details).IsSuccess);
            Assert.False(ad.DeleteActiveDirectoryObject(Settings(new ActiveDirectoryObjectPDto { ObjectDn = group.ObjectDn })).IsSuccess);
            details.Protection = false;
            Assert.True(ad.SetObjectDetails(details).IsSuccess);
            Assert.True(ad.DeleteActiveDirectoryObject(Settings(new ActiveDirectoryObjectPDto { ObjectDn = group.ObjectDn })).IsSuccess);

            var mode = Settings(new ADOrganizationListObjectModePDto { ObjectDn = ouDn });
            // The server-wide value is captured first so the test can show that switching the mode
            // on this OU leaves it unchanged, whatever it was.
            var server = ad.IsListObjectModeEnabledOnServer(mode).EnableMode;
            // A new OU is expected to start with the mode off; it is switched on, checked, and
            // switched off again.
            Assert.False(ad.IsListObjectModeEnabled(mode).EnableMode);
            mode.EnableMode = true;
            Assert.True(ad.ToggleListObjectMode(mode).IsSuccess);
            Assert.True(ad.IsListObjectModeEnabled(mode).EnableMode);
            Assert.Equal(server, ad.IsListObjectModeEnabledOnServer(mode).EnableMode);
            mode.EnableMode = false;
            Assert.True(ad.ToggleListObjectMode(mode).IsSuccess);
            Assert.False(ad.IsListObjectModeEnabled(mode).EnableMode);
            Assert.True(ad.DeleteActiveDirectoryOrganization(Settings(new ActiveDirectoryOrganizationPDto { OrganizationName = name })).IsSuccess);
        }

        [Fact]
        public void RefusesAnExistingOrganizationOrLoginAndAWrongAdminPassword()
        {
            // Duplicates are detected by OU name and by login: reusing login c plus name is
            // refused even under another display name, while login d plus name goes through; these
            // users get no password.
            var name = NewOrganization(out _);
            var again = ad.CreateActiveDirectoryOrganization(Settings(new ActiveDirectoryOrganizationPDto { OrganizationName = name }));
            Assert.Equal("68", again.ErrorCode);
            var first = Settings(new ActiveDirectoryUserPDto { OrganizationName = name, UserName = "c" + name, DisplayName = "d" + name });
            Assert.True(ad.CreateActiveDirectoryUser(first).IsSuccess);
            Assert.Equal("68", ad.CreateActiveDirectoryUser(Settings(new ActiveDirectoryUserPDto { OrganizationName = name, UserName = "c" + name, DisplayName = "e" + name })).ErrorCode);
            Assert.True(ad.CreateActiveDirectoryUser(Settings(new ActiveDirectoryUserPDto { OrganizationName = name, UserName = "d" + name, DisplayName = "f" + name })).IsSuccess);
            Assert.True(ad.DeleteActiveDirectoryOrganization(Settings(new ActiveDirectoryOrganizationPDto { OrganizationName = name })).IsSuccess);

            // It names the OU deleted just above, so the final existence check, run with correct
            // credentials, shows the refused create left no OU behind.
            var wrong = Settings(new ActiveDirectoryOrganizationPDto { OrganizationName = name });
            wrong.ADAdminPassword = "wrong";
            // Connectivity is checked on a plain settings object built without Settings.
            Assert.Equal("49", ad.CheckADConnectivity(new ActiveDirectorySettingsPDto { DomainController = Server, ADAdmin = Admin, ADAdminPassword = "wrong" }).ErrorCode);
            Assert.False(ad.CreateActiveDirectoryOrganization(wrong).IsSuccess);
            Assert.Equal(0, ad.CheckOrganizationExists(Settings(new ActiveDirectoryOrganizationPDto { OrganizationName = name })).Count);
        }
    }
}
