/*
 * Exercises Office 365 CSP provisioning in two ways. One is through the Office365Service SOAP
 * contract of the running program, opened from the shared "program" collection fixture. The other
 * is directly through an in-process Office365CSPManager built with the same partner settings. Csp
 * writes the partner application settings into any settings DTO, so every request carries them.
 * NewCustomer gives each customer a random domain, so tests do not collide on shared state. Each
 * test creates its own tenants and then chains calls on them, so each assertion depends on the
 * steps before it in the same method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Provisioning.Dtos.Office365;
using BRARENEX.Provisioning.Services.Interfaces;
using BRARENEX.Worker.Office365.CSP;
using Xunit;

namespace BRARENEX.Tests
{
    /// <summary>
    /// Office 365 CSP (Partner Center) through Office365Service over SOAP and through Office365CSPManager, on the
    /// Partner Center stand-in (the partner's application in its PartnerCenterStandIn/partner.json).
    /// </summary>
    [Collection("program")]
    public class Office365CspTests
    {
        /// <summary>
        /// Channel to the program's Office365Service; the host behind it is shared by every class
        /// in the "program" collection, so customers made here sit beside those of other tests and
        /// are told apart by tenant id.
        /// </summary>
        readonly IOffice365Service office365;

        public Office365CspTests(ProgramFixture fixture) => office365 = fixture.Host.Open<IOffice365Service>("Office365Service");

        /// <summary>
        /// Writes the partner application credentials and country into dto and returns the same
        /// object, so it can wrap an object initializer inline. A different secret gives requests
        /// that are refused, and country changes which offers GetOffers lists, as the DE case below
        /// shows.
        /// </summary>
        static T Csp<T>(T dto, string secret = "Csp-Secret-7Q2w", string country = "US") where T : Office365CspSettingsPDto
        {
            dto.ApplicationId = "5c1e7a40-3d2b-4f6e-9a81-0b7d2c4e6f10";
            dto.ApplicationSecret = secret;
            dto.ApplicationDomain = "partner.example.onmicrosoft.com";
            dto.Country = country;
            return dto;
        }

        /// <summary>
        /// The domain takes ten hex characters of a new Guid, so repeated customers never reuse a
        /// domain; the tests later expect the customer's admin account to be admin@ this domain.
        /// </summary>
        static Office365OrganizationPDto NewCustomer() => Csp(new Office365OrganizationPDto
        {
            CompanyName = "Contoso", Domain = "c" + Guid.NewGuid().ToString("N").Substring(0, 10) + ".onmicrosoft.com",
            Email = "it@contoso.test", FirstName = "Ann", LastName = "Lee", City = "Redmond", PostalCode = "98052",
        });

        /// <summary>
        /// Builds a manager that calls the partner service directly in this process rather than
        /// over SOAP; passing another secret gives a manager whose calls are refused.
        /// </summary>
        static Office365CSPManager Manager(string secret = "Csp-Secret-7Q2w") => new Office365CSPManager(Csp(new Office365CspSettingsPDto(), secret), new HCLogging("Office365"));

        /// <summary>
        /// Orders a single offer for tenantId and returns the new subscription's id. Success is
        /// asserted first, so a failed order stops the test here with the service's error text
        /// instead of failing later on Offers[0].
        /// </summary>
        static string Order(Office365CSPManager manager, string tenantId, string offerId, int quantity)
        {
            var ordered = manager.AddOrganizationSubscription(Csp(new Office365OfferOrdersPDto
                { TenantId = tenantId, Offers = new List<Office365OfferOrderPDto> { new Office365OfferOrderPDto { OfferId = offerId, Quantity = quantity } } }));
            Assert.True(ordered.IsSuccess, ordered.ErrorDesc);
            return ordered.Offers[0].SubscriptionId;
        }

        [Fact]
        public void CustomersAreAddedTheirOrdersMadeAndTheirAgreementKept()
        {
            // Two customers must get distinct tenant ids, and each new customer comes with an
            // admin user named after its domain.
            var first = office365.AddOffice365Organization(NewCustomer());
            var second = office365.AddOffice365Organization(NewCustomer());
            Assert.True(first.IsSuccess && second.IsSuccess, first.ErrorDesc + second.ErrorDesc);
            Assert.NotEqual(first.TenantId, second.TenantId);
            Assert.Equal("admin@" + first.Domain, first.UserAccount.UserPrincipalName);
            // GetAllCustomers returns every customer of the partner, including those made by other
            // tests, so the checks look these two up by tenant id rather than counting.
            var customers = office365.GetAllCustomers(Csp(new Office365CspSettingsPDto())).Organizations;
            Assert.Equal(first.Domain, customers.Single(c => c.TenantId == first.TenantId).Domain);
            Assert.Contains(customers, c => c.TenantId == second.TenantId);

            // The second offer carries its own FriendlyName while the first has none. The expected
            // details below show the first taking its offer's name, and both taking the order's
            // Annual billing cycle.
            var order = Csp(new Office365OfferOrdersPDto { TenantId = first.TenantId, BillingCycleType = "Annual", Offers = new List<Office365OfferOrderPDto>
                { new Office365OfferOrderPDto { OfferId = "o365-e3", Quantity = 5 }, new Office365OfferOrderPDto { OfferId = "o365-business-basic", Quantity = 2, FriendlyName = "Basic" } } });
            var ordered = office365.AddOrganizationSubscription(order);
            Assert.True(ordered.IsSuccess, ordered.ErrorDesc);
            var details = office365.GetCustomerDetails(Csp(new Office365OrganizationPDto { TenantId = first.TenantId }));
            Assert.Equal(new[] { "o365-e3 5 Office 365 E3 Annual", "o365-business-basic 2 Basic Annual" },
                details.Subscriptions.Select(s => s.OfferId + " " + s.Quantity + " " + s.FriendlyName + " " + s.BillingCycle));
            // Subscriptions come back in the order the offers were placed, so their ids match the
            // order result one for one.
            Assert.Equal(ordered.Offers.Select(o => o.SubscriptionId), details.Subscriptions.Select(s => s.SubscriptionId));
            Assert.Equal("Contoso Ann Redmond", details.CompanyName + " " + details.FirstName + " " + details.City);
            // The second customer ordered nothing, so its subscription list is empty rather than
            // null.
            Assert.Empty(office365.GetCustomerDetails(Csp(new Office365OrganizationPDto { TenantId = second.TenantId })).Subscriptions);

            var agreed = office365.SetCustomerAgreement(Csp(new Office365CspSettingsPDto()), new CustomerAgreementPDto
                { TenantId = first.TenantId, FirstName = "Ann", LastName = "Lee", Email = "ann@contoso.test", DateAgreed = new DateTime(2026, 3, 1, 0, 0, 0, DateTimeKind.Utc) });
            Assert.True(agreed.IsSuccess, agreed.ErrorDesc);
            var agreement = office365.GetCustomerAgreement(Csp(new Office365CspSettingsPDto()), first.TenantId);
            // The agreement date is compared in UTC at day precision, so a conversion to local
            // time on the way back cannot shift the result.
            Assert.Equal("ann@contoso.test 2026-03-01", agreement.Email + " " + agreement.DateAgreed.ToUniversalTime().ToString("yyyy-MM-dd"));

            // Offers depend on the country: asked for DE, the catalogue includes o365-e3 but not
            // o365-e5.
            var offers = office365.GetOffers(Csp(new Office365GetOfferPDto(), country: "DE")).Offers.Select(o => o.OfferId).ToList();
            Assert.Contains("o365-e3", offers);
            Assert.DoesNotContain("o365-e5", offers);
        }

        [Fact]
        public void ASubscriptionsQuantityStaysWithinItsOfferAndItsUpgradesAndAddOnsAreItsOwn()
        {
            // Uses the in-process manager; the quantity, add-on and upgrade rules checked below
            // are enforced by the partner service, as the refused calls show.
            var manager = Manager();
            var tenant = manager.AddOffice365Organization(NewCustomer()).TenantId;
            var e3 = Order(manager, tenant, "o365-e3", 5);
            // Quantity 5 becomes 7 and reads back as 7; a later update to a quantity of 0 is
            // refused.
            var changed = manager.UpdateOrganizationSubscription(Csp(new Office365SubscriptionUpdatePDto { TenantId = tenant, SubscriptionId = e3, Quantity = 7 }));
            Assert.True(changed.IsSuccess, changed.ErrorDesc);
            Assert.Equal(7, manager.GetCustomerSubscriptions(Csp(new Office365TenantSettingsPDto { TenantId = tenant })).Subscriptions.Single().Quantity);
            Assert.False(manager.UpdateOrganizationSubscription(Csp(new Office365SubscriptionUpdatePDto { TenantId = tenant, SubscriptionId = e3, Quantity = 0 })).IsSuccess);

            // An add-on needs an existing parent subscription: the parent id "none" matches
            // nothing, so the purchase fails.
            Assert.False(manager.PurchaseAddOns(new Office365AddOnOfferOrdersPDto { TenantId = tenant, ParentSubscriptionId = "none",
                Offers = new List<Office365AddOnOfferOrderPDto> { new Office365AddOnOfferOrderPDto { AddOnOfferId = "extra-storage", Quantity = 1 } } }).IsSuccess);
            var addOn = manager.PurchaseAddOns(new Office365AddOnOfferOrdersPDto { TenantId = tenant, ParentSubscriptionId = e3,
                Offers = new List<Office365AddOnOfferOrderPDto> { new Office365AddOnOfferOrderPDto { AddOnOfferId = "extra-storage", Quantity = 10 } } });
            Assert.True(addOn.IsSuccess, addOn.ErrorDesc);
            // The add-on bought under e3 is listed as the single add-on subscription of e3.
            Assert.Equal(addOn.Offers[0].AddOnSubscriptionId, manager.GetSubscriptionAddOnSubscriptions(tenant, e3).Subscriptions.Single().SubscriptionId);

            // The one upgrade offered carries the current quantity, 7 after the update above, not
            // the 5 originally ordered.
            var upgrades = manager.GetSubscriptionAvailableUpgrades(new Office365SubscriptionUpgradesOpsPDto { TenantId = tenant, SubscriptionId = e3 }).SubscriptionUpgrades;
            Assert.Equal("o365-e5 UpgradeWithLicenseTransfer 7", upgrades.Select(u => u.TargetOffer.OfferId + " " + u.UpgradeType + " " + u.Quantity).Single());
            var upgraded = manager.UpgradeSubscription(new Office365SubscriptionUpgradesOpsPDto { TenantId = tenant, SubscriptionId = e3, TargetOfferId = "o365-e5" });
            Assert.True(upgraded.IsSuccess, upgraded.ErrorDesc);
            var subscriptions = manager.GetCustomerSubscriptions(Csp(new Office365TenantSettingsPDto { TenantId = tenant })).Subscriptions;
            // Upgrading with license transfer leaves the source subscription suspended and moves
            // its 7 seats to a new subscription whose id the upgrade returns.
            Assert.Equal(Office365SubscriptionStatus.Suspended, subscriptions.Single(s => s.SubscriptionId == e3).Status);
            Assert.Equal(7, subscriptions.Single(s => s.SubscriptionId == upgraded.TargetSubscriptionId).Quantity);
            // The suspended source subscription now refuses quantity changes.
            Assert.False(manager.UpdateOrganizationSubscription(Csp(new Office365SubscriptionUpdatePDto { TenantId = tenant, SubscriptionId = e3, Quantity = 6 })).IsSuccess);
        }

        [Fact]
        public void AUserTakesALicenceOnlyWhileASeatIsLeftAndIsDeleted()
        {
            // One seat of o365-business-basic is ordered, so only one user can hold that licence
            // at a time.
            var manager = Manager();
            var customer = manager.AddOffice365Organization(NewCustomer());
            Order(manager, customer.TenantId, "o365-business-basic", 1);
            // Local helper that adds a user under the customer's domain, with a password built
            // from the user's name.
            Office365UserAccountPDto User(string name) => manager.AddUserAccount(Csp(new Office365UserAccountPDto
                { TenantId = customer.TenantId, UserPrincipalName = name + "@" + customer.Domain, DisplayName = name, Password = "Passw0rd!" + name }));
            var ann = User("ann");
            var bob = User("bob");
            Assert.True(ann.IsSuccess && bob.IsSuccess, ann.ErrorDesc + bob.ErrorDesc);
            // Adding the same principal name a second time fails.
            Assert.False(User("ann").IsSuccess);
            Office365UserLicencesPDto Licence(string userId) => manager.UpdateUserAccountLicenses(Csp(new Office365UserLicencesPDto
                { TenantId = customer.TenantId, UserId = userId, LicensesToAdd = new List<Office365UserLicensePDto> { new Office365UserLicensePDto { OfferId = "o365-business-basic" } } }));
            Assert.True(Licence(ann.UserId).IsSuccess);
            // With ann holding the single seat, bob's request fails with a "No licence" message.
            Assert.Contains("No licence", Licence(bob.UserId).ErrorDesc);

            var users = manager.GetUsers(Csp(new Office365TenantSettingsPDto { TenantId = customer.TenantId })).Users;
            // The admin created with the customer is listed first, then the users in the order
            // they were added.
            Assert.Equal(new[] { "admin", "ann", "bob" }, users.Select(u => u.DisplayName));
            Assert.True(manager.DeleteUserAccount(Csp(new Office365DeleteUserPDto { TenantId = customer.TenantId, UserId = ann.UserId })).IsSuccess);
            Assert.DoesNotContain(manager.GetUsers(Csp(new Office365TenantSettingsPDto { TenantId = customer.TenantId })).Users, u => u.UserId == ann.UserId);
            // Deleting ann freed her seat, so bob's licence now succeeds; deleting ann again fails
            // because she no longer exists.
            Assert.True(Licence(bob.UserId).IsSuccess);
            Assert.False(manager.DeleteUserAccount(Csp(new Office365DeleteUserPDto { TenantId = customer.TenantId, UserId = ann.UserId })).IsSuccess);
        }

        [Fact]
        public void AWrongApplicationSecretIsRefused()
        {
            // The right secret passes the connectivity check. A wrong one fails with an "invalid
            // application credentials" message, and other calls made with it fail as well, not
            // just the check.
            Assert.True(Manager().CheckConnectivity().IsSuccess);
            var refused = Manager("wrong").CheckConnectivity();
            Assert.False(refused.IsSuccess);
            Assert.Contains("invalid application credentials", refused.ErrorDesc);
            Assert.False(Manager("wrong").GetAllCustomers(Csp(new Office365CspSettingsPDto())).IsSuccess);
        }
    }
}
