/*
 * Connects a provisioning worker to the Partner Center SDK. Each public method turns a request
 * object into one or a few Partner Center calls on customers, orders, subscriptions, users,
 * offers, agreements or relationships, and maps the reply back into a result object. All calls go
 * through the Partner property, which builds one client on first use and reuses it after that.
 * Exceptions never reach the caller: each method catches them and returns its result marked
 * through Failed. Composite calls, such as creating a customer together with offers or a user
 * together with licenses, chain a second method and pass its failure up through After.
 */
namespace BRARENEX.Worker.Office365.CSP
{
    using BRARENEX.Common.Constants;
    using BRARENEX.Common.Helpers;
    using BRARENEX.Common.Provisioning.Dtos;
    using BRARENEX.Common.Provisioning.Dtos.Office365;
    using Microsoft.Store.PartnerCenter;
    using Microsoft.Store.PartnerCenter.Exceptions;
    using Microsoft.Store.PartnerCenter.Models;
    using Microsoft.Store.PartnerCenter.Models.Agreements;
    using Microsoft.Store.PartnerCenter.Models.Customers;
    using Microsoft.Store.PartnerCenter.Models.Licenses;
    using Microsoft.Store.PartnerCenter.Models.Offers;
    using Microsoft.Store.PartnerCenter.Models.Orders;
    using Microsoft.Store.PartnerCenter.Models.Relationships;
    using Microsoft.Store.PartnerCenter.Models.Subscriptions;
    using Microsoft.Store.PartnerCenter.Models.Users;
    using Newtonsoft.Json;
    using NullGuard;
    using Office365Provisioning;
    using System;
    using System.Collections.Generic;
    using System.DirectoryServices;
    using System.Linq;
    using System.Security;
    using System.Security.AccessControl;
    using BillingCycleType = Microsoft.Store.PartnerCenter.Models.Offers.BillingCycleType;
    using Office365OrganizationPDto = Common.Provisioning.Dtos.Office365.Office365OrganizationPDto;
    using Office365UserLicencesPDto = Common.Provisioning.Dtos.Office365.Office365UserLicencesPDto;

    /// <summary>
    /// One instance holds the settings copied in by its constructor and one cached Partner Center
    /// client, so every method called on the same instance signs in with the same partner
    /// credentials. The manager's ErrorMessage is shared state across those calls.
    /// </summary>
    public class Office365CSPManager
    {
        #region Additional Settings
        /// <summary>
        /// Represent your partner webservice endpoint.
        /// </summary>
        public string PartnerServiceApiRoot { get; [return: AllowNull] set; }

        /// <summary>
        /// The authority to use for authenticating identities.
        /// </summary>
        public string Authority { get; [return: AllowNull] set; }

        /// <summary>
        /// The identifier of the target resource.
        /// </summary>
        public string ResourceUrl { get; [return: AllowNull] set; }

        /// <summary>
        /// A registered application with the Azure Active Directory.
        /// </summary>
        public string ApplicationId { get; [return: AllowNull] set; }

        /// <summary>
        /// A registered application for the partner user's account.
        /// </summary>
        public string UserApplicationId { get; [return: AllowNull] set; }

        /// <summary>
        /// The application secret generated when registering the application
        /// with the Azure Active Directory.
        /// </summary>
        public string ApplicationSecret { get; [return: AllowNull] set; }

        /// <summary>
        /// AAD Organization Domain
        /// </summary>
        public string ApplicationDomain { get; [return: AllowNull] set; }

        /// <summary>
        /// Partner user name 
        /// </summary>
        public string UserName { get; [return: AllowNull] set; }

        /// <summary>
        /// Partner user password.
        /// </summary>
        public string Password { get; [return: AllowNull] set; }

        /// <summary>
        /// Catalog country for add-on lookups and for resolving licence offers to products, and the
        /// fallback usage location given to new users; GetOffers uses the request's own Country
        /// instead.
        /// </summary>
        public string Country { get; [return: AllowNull] set; }

        #region OAuth
        private string OAuthRoot;
        private string ClientId;
        private string ClientSecret;
        private string ApiEndpoint;
        #endregion

        #endregion


        /// <summary>
        /// Written only by the catch blocks of GetOffers, GetOfferAddOns and GetPartnerByMpnId, and
        /// reset to null by GetCustomerSubscriptions, so it keeps the last of those errors across
        /// calls until that reset.
        /// </summary>
        public string ErrorMessage { [return: AllowNull] get; private set; }

        public string ErrorCode { [return: AllowNull]  get;[param: AllowNull] set; }
        private HCLogging Logger;
        /// <summary>
        /// Null until the Partner property first builds it; from then on every call on this
        /// instance reuses the same client.
        /// </summary>
        private PartnerCenterClient PartnerClient;

        /// <summary>
        /// The AllowNull attributes only exempt these parameters from NullGuard's checks. Settings
        /// is read at once, field by field, and the logger is only stored.
        /// </summary>
        public Office365CSPManager([AllowNull] Office365CspSettingsPDto settings, [AllowNull] HCLogging logger)
        {
            this.Logger = logger;
            this.PartnerServiceApiRoot = settings.PartnerServiceApiRoot;
            this.ApplicationId = settings.ApplicationId;
            this.UserApplicationId = settings.ApplicationPartnerUserId;
            this.ApplicationSecret = settings.ApplicationSecret;
            this.ApplicationDomain = settings.prinmaryDomain;
            this.UserName = settings.CSPUserName;
            this.Password = settings.CSPUserPassword;
            this.Country = settings.Country;
            // This must run after ApplicationDomain is assigned above, because the fallback
            // authority is built from it; moved earlier, it would be built from a null domain.
            this.Authority = HCParseHelper.ShouldGet(settings.AuthenticationUrn, "https://login.microsoftonline.com/" + ApplicationDomain);
            this.ResourceUrl = HCParseHelper.ShouldGet(settings.ResourceUrl, "https://api.partnercenter.microsoft.com");
            // Derived from ResourceUrl, so it must stay after the line that sets ResourceUrl,
            // which may be the settings value or the default endpoint.
            this.OAuthRoot = this.ResourceUrl + "/generatetoken";
            this.ClientId = settings.ConnectQuavovexConnectionClientId;
            this.ClientSecret = settings.ConnectQuavovexConnectionClientSecret;
            this.ApiEndpoint = settings.ConnectQuavovexConnectionEndPoint;
        }

        /// <summary>
        /// The partner's operations on Partner Center, signed in with the application's credentials on first use.
        /// </summary>
        private IAggregatePartner Partner
        {
            get
            {
                // Lazy creation: the first access, from whichever method runs first, builds the
                // client from the credential properties. Changing those properties later has no
                // effect on a client that already exists.
                if (PartnerClient == null)
                    PartnerClient = new PartnerCenterClient(PartnerServiceApiRoot, ApplicationId, ApplicationSecret, ApplicationDomain);
                return PartnerClient.Partner;
            }
        }

        #region Customers
        /// <summary>
        /// Creates the customer (a new tenant) and returns the input organization itself, not a copy,
        /// with its Id, TenantId, the tenant's administrator in UserAccount and, when Offers lists
        /// any, their subscriptions ordered. A failure sets ErrorMessage and HasErrors.
        /// </summary>
        public Office365OrganizationPDto AddOffice365Organization(Office365OrganizationPDto organization)
        {
            try
            {
                // The address lives only inside the billing profile sent below; the organization's
                // contact fields go nowhere else.
                var address = new Address
                {
                    FirstName = organization.FirstName, LastName = organization.LastName, AddressLine1 = organization.AddressLine1,
                    AddressLine2 = organization.AddressLine2, City = organization.City, State = organization.State,
                    PostalCode = organization.PostalCode, Region = organization.Region, Country = organization.Country, PhoneNumber = organization.PhoneNumber,
                };
                // One Create call makes the tenant. The returned customer carries the generated
                // Id, the tenant id, the final domain and the first administrator's credentials,
                // which are read back below.
                var customer = Partner.Customers.Create(new Customer
                {
                    CompanyProfile = new CustomerCompanyProfile { Domain = organization.Domain, CompanyName = organization.CompanyName },
                    BillingProfile = new CustomerBillingProfile
                    {
                        Email = organization.Email, Culture = organization.Culture, Language = organization.Language,
                        CompanyName = organization.CompanyName, DefaultAddress = address,
                    },
                });
                organization.Id = customer.Id;
                organization.TenantId = customer.CompanyProfile.TenantId;
                // The domain is overwritten with what Partner Center returned, so the caller sees
                // the domain the tenant actually got.
                organization.Domain = customer.CompanyProfile.Domain;
                // The administrator credentials appear only in this create response, so they are
                // kept here. TenantId on the account is set to the customer Id, the same value
                // later used to address the customer.
                organization.UserAccount = new Office365UserAccountPDto
                {
                    TenantId = customer.Id, UserPrincipalName = customer.UserCredentials.UserName, Password = customer.UserCredentials.Password,
                };
                // The null-conditional chain makes a missing Offers object or a missing list count
                // as empty, so no order is placed and the organization returns without
                // subscriptions.
                if (organization.Offers?.Offers?.Count > 0)
                {
                    // The order is addressed by the customer Id just returned, because the offers
                    // object arrives without a tenant.
                    organization.Offers.TenantId = customer.Id;
                    organization.Offers = AddOrganizationSubscription(organization.Offers);
                    // The customer already exists at this point, so a failed order does not undo
                    // it. After only copies the order's error onto the organization, which still
                    // carries the new Id and credentials.
                    return After(organization, organization.Offers);
                }
                return organization;
            }
            catch (Exception e)
            {
                return Failed(organization, e);
            }
        }

        /// <summary>
        /// Deletes the customer TenantId names; a failure sets HasErrors and ReturnedMessage.
        /// </summary>
        public StatusPDto DeleteOffice365Organization(Office365DeleteOrganizationPDto organization)
        {
            try
            {
                Partner.Customers.ById(organization.TenantId).Delete();
                return new StatusPDto();
            }
            catch (Exception e)
            {
                return Failed(new StatusPDto(), e);
            }
        }

        /// <summary>
        /// Returns a new organization with the customer's profile, domain and subscriptions; the
        /// customer is named by TenantId, else by Id.
        /// </summary>
        public Office365OrganizationPDto GetCustomerDetails(Office365OrganizationPDto settings)
        {
            // The manager-level ErrorCode is cleared before each lookup. The error for this call
            // is reported on the returned organization, not on the manager.
            ErrorCode = null;
            var info = new Office365OrganizationPDto();
            try
            {
                var tenantId = HCParseHelper.ShouldGet(settings.TenantId, settings.Id);
                var customer = Partner.Customers.ById(tenantId).Get();
                // A customer without a billing profile or default address still yields a result:
                // the empty Address leaves every address field below null instead of throwing.
                var address = customer.BillingProfile?.DefaultAddress ?? new Address();
                info.Id = customer.Id;
                info.TenantId = customer.CompanyProfile.TenantId;
                info.CompanyName = customer.CompanyProfile.CompanyName;
                info.Domain = customer.CompanyProfile.Domain;
                // Only the primary domain from the company profile is listed; no separate domain
                // query is made.
                info.OrganizationDomains = new List<Office365DomainPDto> { new Office365DomainPDto { DomainName = info.Domain } };
                info.Email = customer.BillingProfile?.Email;
                info.Culture = customer.BillingProfile?.Culture;
                info.Language = customer.BillingProfile?.Language;
                info.FirstName = address.FirstName;
                info.LastName = address.LastName;
                info.AddressLine1 = address.AddressLine1;
                info.AddressLine2 = address.AddressLine2;
                info.City = address.City;
                info.State = address.State;
                info.PostalCode = address.PostalCode;
                info.Region = address.Region;
                info.Country = address.Country;
                info.PhoneNumber = address.PhoneNumber;
                // A second call reads the subscriptions with the same id used for the customer
                // lookup. That call also clears the manager's ErrorMessage and ErrorCode.
                var subscriptions = GetCustomerSubscriptions(new Office365TenantSettingsPDto { TenantId = tenantId });
                info.Subscriptions = subscriptions.Subscriptions;
                info.ErrorMessage = null;
                // If the subscription read failed, the profile fields above are still returned,
                // but the organization is marked failed with the subscription error.
                return After(info, subscriptions);
            }
            catch (Exception e)
            {
                return Failed(info, e);
            }
        }

        public Office365OrganizationListPDto GetAllCustomers(Office365CspSettingsPDto settings)
        {
            try
            {
                var list = new Office365OrganizationListPDto();
                // Each customer is reduced to its ids, name and domain; billing details are not
                // read here, so GetCustomerDetails is needed for them.
                list.Organizations = Partner.Customers.Get().Items.Select(customer => new Office365OrganizationPDto
                {
                    Id = customer.Id, TenantId = customer.CompanyProfile.TenantId,
                    CompanyName = customer.CompanyProfile.CompanyName, Domain = customer.CompanyProfile.Domain,
                }).ToList();
                // Count is the number of items this one Get call returned, taken after the
                // mapping.
                list.Count = list.Organizations.Count;
                return list;

            }
            catch (Exception e)
            {
                return Failed(new Office365OrganizationListPDto(), e);
            }

        }

        public Office365CustomersIndirectResellersListPDto GetCustomersIndirectResellers(string customerId)
        {
            Office365CustomersIndirectResellersListPDto P = new Office365CustomersIndirectResellersListPDto();
            P.ErrorMessage = null;
            return P;
        }
        #endregion

        #region Orders
        /// <summary>
        /// Orders one subscription per offer for the tenant and returns the given offers object, each
        /// offer with its new SubscriptionId. BillingCycleType (Monthly, Annual, None) is optional.
        /// </summary>
        public Office365OfferOrdersPDto AddOrganizationSubscription(Office365OfferOrdersPDto offers)
        {
            try
            {
                var lines = offers.Offers ?? new List<Office365OfferOrderPDto>();
                // The customer is addressed by TenantId, which callers fill with the customer Id.
                // An empty BillingCycleType sends Unknown. Any other text must match a member name
                // with case ignored, so "monthly" gives Monthly, while an unknown word throws
                // ArgumentException and comes back through Failed with nothing ordered.
                var order = Partner.Customers.ById(offers.TenantId).Orders.Create(new Order
                {
                    ReferenceCustomerId = offers.TenantId,
                    BillingCycle = string.IsNullOrEmpty(offers.BillingCycleType) ? BillingCycleType.Unknown : (BillingCycleType)Enum.Parse(typeof(BillingCycleType), offers.BillingCycleType, true),
                    LineItems = lines.Select((offer, i) => new OrderLineItem { LineItemNumber = i, OfferId = offer.OfferId, Quantity = offer.Quantity, FriendlyName = offer.FriendlyName }).ToList(),
                });
                foreach (var line in order.LineItems)
                    lines[line.LineItemNumber].SubscriptionId = line.SubscriptionId;
                return offers;
            }
            catch (Exception e)
            {
                return Failed(offers, e);
            }
        }
        
        /// <summary>
        /// Sets the subscription's quantity (and its friendly name, when given) and returns a new
        /// object, not the input, with what the subscription holds after the change.
        /// </summary>
        public Office365SubscriptionUpdatePDto UpdateOrganizationSubscription(Office365SubscriptionUpdatePDto subscription)
        {
            try
            {
                // The same operations object serves both the read and the patch, so both address
                // one subscription.
                var operations = Partner.Customers.ById(subscription.TenantId).Subscriptions.ById(subscription.SubscriptionId);
                // Read-modify-write: the full current subscription is fetched so the patch below
                // sends it back with only quantity and name changed, leaving the other fields as
                // Partner Center reported them.
                var current = operations.Get();
                // The quantity is always taken from the request, so a request with Quantity 0
                // sends 0 rather than keeping the current count.
                current.Quantity = subscription.Quantity;
                current.FriendlyName = HCParseHelper.ShouldGet(subscription.FriendlyName, current.FriendlyName);
                // The returned object reflects the patch response, so the values given back are
                // those Partner Center accepted, not those requested.
                var updated = operations.Patch(current);
                return new Office365SubscriptionUpdatePDto()
                {
                    TenantId = subscription.TenantId, SubscriptionId = updated.Id, FriendlyName = updated.FriendlyName, Quantity = updated.Quantity,
                };
            }
            catch (Exception e)
            {
                return Failed(new Office365SubscriptionUpdatePDto(), e);
            }
        }

        /// <summary>
        /// Sets the subscription's status (Active or Suspended) and returns a new object with the
        /// status it has then; the input is not modified.
        /// </summary>
        public Office365SubscriptionStatusPDto UpdateOrganizationSubscriptionStatus(Office365SubscriptionStatusPDto subscription)
        {
            try
            {
                var operations = Partner.Customers.ById(subscription.TenantId).Subscriptions.ById(subscription.SubscriptionId);
                var current = operations.Get();
                // The two status enums are matched by member name through Convert.
                // Office365SubscriptionStatus.Suspended becomes SubscriptionStatus.Suspended, and
                // a name missing from the SDK enum throws and is reported through Failed.
                current.Status = Convert<SubscriptionStatus>(subscription.Status);
                var updated = operations.Patch(current);
                return new Office365SubscriptionStatusPDto()
                {
                    TenantId = subscription.TenantId, SubscriptionId = updated.Id, Status = Convert<Office365SubscriptionStatus>(updated.Status),
                };
            }
            catch (Exception e)
            {
                return Failed(new Office365SubscriptionStatusPDto(), e);
            }
        }
        #endregion

        #region Subscriptions
        public Office365SubscriptionListPDto GetCustomerSubscriptions(Office365TenantSettingsPDto settings)
        {
            

            try
            {
                var list = new Office365SubscriptionListPDto();
                // The manager-level error state is reset here. Because GetCustomerDetails calls
                // this method, that also clears any ErrorMessage left by an earlier catalog call
                // on this instance.
                ErrorCode = null;
                ErrorMessage = null;
                // Every subscription is mapped by ToSubscription, so an enum status name it cannot
                // convert fails the whole list, not just that item.
                list.Subscriptions = Partner.Customers.ById(settings.TenantId).Subscriptions.Get().Items.Select(ToSubscription).ToList();
                return list;

            }
            catch (Exception e)
            {
                return Failed(new Office365SubscriptionListPDto(), e);
            }


        }

        public Office365SubscriptionUpgradeListPDto GetSubscriptionAvailableUpgrades(Office365SubscriptionUpgradesOpsPDto inputPDto)
        {
            // The list is created outside the try block so that a failure returns this same empty
            // list marked as failed.
            var list = new Office365SubscriptionUpgradeListPDto();

            try
            {
                // Upgrades are read for one subscription of one customer; each item names a target
                // offer, a quantity and whether the move is allowed.
                var upgrades = Partner.Customers.ById(inputPDto.TenantId).Subscriptions.ById(inputPDto.SubscriptionId).Upgrades.Get();
                list.SubscriptionUpgrades = upgrades.Items.Select(upgrade => new Office365SubscriptionUpgradePDto
                {
                    IsEligible = upgrade.IsEligible, Quantity = upgrade.Quantity, TargetOffer = ToOffer(upgrade.TargetOffer),
                    UpgradeType = Convert<Office365SubscriptionUpgradeType>(upgrade.UpgradeType),
                }).ToList();
                return list;
            }
            catch (Exception e)
            {
                return Failed(list, e);
            }
        }

        /// <summary>
        /// Upgrades the subscription to TargetOffer (UpgradeType None takes the one Partner Center
        /// offers) and returns the input with TargetSubscriptionId set.
        /// </summary>
        public Office365SubscriptionUpgradesOpsPDto UpgradeSubscription(Office365SubscriptionUpgradesOpsPDto inputPDto)
        {
            try
            {
                var upgrades = Partner.Customers.ById(inputPDto.TenantId).Subscriptions.ById(inputPDto.SubscriptionId).Upgrades;
                // The target is matched by exact, case-sensitive offer id, and the first match
                // wins. Only an upgrade that Partner Center lists for this subscription can be
                // chosen.
                var upgrade = upgrades.Get().Items.FirstOrDefault(u => u.TargetOffer.Id == inputPDto.TargetOfferId);
                if (upgrade == null)
                    throw new PartnerException("Offer '" + inputPDto.TargetOfferId + "' is no upgrade of subscription '" + inputPDto.SubscriptionId + "'");
                // The request can override the upgrade type or quantity. Left at None or at a
                // quantity of 0 or less, the values from the listed upgrade are sent unchanged.
                if (inputPDto.UpgradeType != Office365SubscriptionUpgradeType.None)
                    upgrade.UpgradeType = Convert<UpgradeType>(inputPDto.UpgradeType);
                if (inputPDto.Quantity > 0)
                    upgrade.Quantity = inputPDto.Quantity;
                // Create performs the upgrade. The result names the new target subscription and
                // the upgrade type actually used, which may differ from the request when None was
                // given.
                var result = upgrades.Create(upgrade);
                inputPDto.TargetSubscriptionId = result.TargetSubscriptionId;
                inputPDto.UpgradeType = Convert<Office365SubscriptionUpgradeType>(result.UpgradeType);
                return inputPDto;
            }
            catch (Exception e)
            {
                return Failed(inputPDto, e);
            }
        }
        #endregion

        #region Users
        /// <summary>
        /// Creates the user in the tenant (its usage location the user's, else the settings'
        /// Country), assigns Licenses.LicensesToAdd when given, and returns the same instance with
        /// UserId set.
        /// </summary>
        public Office365UserAccountPDto AddUserAccount(Office365UserAccountPDto user)
        {
            try
            {
                // The password profile is sent with the new user, so the user is created with the
                // caller's password and change-at-sign-in flag in one call.
                var created = Partner.Customers.ById(user.TenantId).Users.Create(new CustomerUser
                {
                    UserPrincipalName = user.UserPrincipalName, FirstName = user.FirstName, LastName = user.LastName,
                    DisplayName = user.DisplayName, UsageLocation = HCParseHelper.ShouldGet(user.UsageLocation, Country),
                    PasswordProfile = new PasswordProfile { Password = user.Password, ForceChangePassword = user.ForceChangePassword },
                });
                user.UserId = created.Id;
                // These values are copied back from the created user because Partner Center may
                // set them, so the caller sees what was stored rather than what was sent.
                user.UsageLocation = created.UsageLocation;
                user.UserDomainType = Convert<Office365UserDomainType>(created.UserDomainType);
                // Licences are assigned only when LicensesToAdd has at least one entry; a request
                // that holds only LicensesToRemove is ignored here.
                if (user.Licenses?.LicensesToAdd?.Count > 0)
                {
                    // The licences object is addressed with the new user's ids, because those did
                    // not exist when the caller built the request.
                    user.Licenses.TenantId = user.TenantId;
                    user.Licenses.UserId = created.Id;
                    user.Licenses = UpdateUserAccountLicenses(user.Licenses);
                    // The user already exists when this runs; a failed licence update does not
                    // remove it, and After only marks the returned user with that error.
                    return After(user, user.Licenses);
                }
                return user;
            }
            catch (Exception e)
            {
                return Failed(user, e);
            }
        }

        /// <summary>
        /// Deletes the user and returns a new object holding the user's and tenant's ids, or the
        /// error.
        /// </summary>
        public Office365DeleteUserPDto DeleteUserAccount(Office365DeleteUserPDto user)
        {
            try
            {
                // The delete is addressed by both ids. The result is built only after the call
                // succeeds, so a failed result carries no ids.
                Partner.Customers.ById(user.TenantId).Users.ById(user.UserId).Delete();
                return new Office365DeleteUserPDto { UserId = user.UserId, TenantId = user.TenantId };
            }
            catch (Exception e)
            {
                return Failed(new Office365DeleteUserPDto(), e);
            }
        }

        /// <summary>
        /// Assigns LicensesToAdd and removes LicensesToRemove (each named by ProductId, else by the
        /// product of its OfferId), after setting UsageLocation when given, and returns the given
        /// licences object.
        /// </summary>
        public Office365UserLicencesPDto UpdateUserAccountLicenses(Office365UserLicencesPDto licenses)
        {
            try
            {
                var user = Partner.Customers.ById(licenses.TenantId).Users.ById(licenses.UserId);
                // A usage location, when given, is patched onto the user first, so it is already
                // in place before the licence change is sent.
                if (!string.IsNullOrEmpty(licenses.UsageLocation))
                    user.Patch(new CustomerUser { UsageLocation = licenses.UsageLocation });
                // Each licence becomes a product id. ProductId is used when it is set; otherwise
                // the offer in the manager's Country gives its product. The offer request runs
                // whenever OfferId is set, even when ProductId is also set, because the argument
                // is evaluated before ShouldGet is called, so each such licence costs one catalog
                // request.
                Func<Office365UserLicensePDto, string> sku = license => HCParseHelper.ShouldGet(license.ProductId,
                    string.IsNullOrEmpty(license.OfferId) ? null : Partner.Offers.ByCountry(Country).ById(license.OfferId).Get().Product?.Id);
                // Additions and removals go out in one LicenseUpdate. A null list is treated as
                // empty, so a request with only removals or only additions is fine.
                user.LicenseUpdates.Create(new LicenseUpdate
                {
                    LicensesToAssign = (licenses.LicensesToAdd ?? new List<Office365UserLicensePDto>()).Select(l => new LicenseAssignment { SkuId = sku(l) }).ToList(),
                    LicensesToRemove = (licenses.LicensesToRemove ?? new List<Office365UserLicensePDto>()).Select(sku).ToList(),
                });
                return licenses;
            }
            catch (Exception e)
            {
                return Failed(licenses, e);
            }
        }

        public Office365UserAccountListPDto GetUsers(Office365TenantSettingsPDto settings)
        {
            try
            {
                var list = new Office365UserAccountListPDto();
                list.Users = Partner.Customers.ById(settings.TenantId).Users.Get().Items.Select(user => new Office365UserAccountPDto
                {
                    UserId = user.Id, TenantId = settings.TenantId, UserPrincipalName = user.UserPrincipalName, FirstName = user.FirstName,
                    LastName = user.LastName, DisplayName = user.DisplayName, UsageLocation = user.UsageLocation,
                    UserDomainType = Convert<Office365UserDomainType>(user.UserDomainType),
                }).ToList();
                list.Count = list.Users.Count;
                return list;

            }
            catch (Exception e)
            {
                return Failed(new Office365UserAccountListPDto(), e);
            }

        }


        public Office365UserLicencesGetPDto GetUserLicenses(Office365UserAccountPDto user)
        {
            var messages = new Office365UserLicencesGetPDto();
            messages.ErrorMessage = null;
            return messages;
        }

        /// <summary>
        /// Sets the user's password (ForceChangePassword: to be changed at the next sign-in); a
        /// failure sets HasErrors and ReturnedMessage.
        /// </summary>
        public StatusPDto ChangeUserPassword(Office365UserPasswordPDto user)
        {
            try
            {
                Partner.Customers.ById(user.TenantId).Users.ById(user.UserId).Patch(new CustomerUser
                {
                    PasswordProfile = new PasswordProfile { Password = user.Password, ForceChangePassword = user.ForceChangePassword },
                });
                return new StatusPDto();
            }
            catch (Exception e)
            {
                return Failed(new StatusPDto(), e);
            }
        }
        #endregion

        #region Partner Catalog

        /// <summary>
        /// The offers sold in the settings' Country, of CategoryName when given. On a failure the
        /// manager's ErrorMessage is set and copied into the result, so both carry it.
        /// </summary>
        public Office365OffersPDto GetOffers(Office365GetOfferPDto category)
        {
            try
            {
                // The filter compares category names with case ignored. An empty CategoryName
                // keeps every offer, and an offer without a category fails the comparison whenever
                // a name is given.
                var offers = Partner.Offers.ByCountry(category.Country).Get().Items
                    .Where(offer => string.IsNullOrEmpty(category.CategoryName) || string.Equals(offer.Category?.Name, category.CategoryName, StringComparison.OrdinalIgnoreCase));
                return new Office365OffersPDto() { Offers = offers.Select(ToOffer).ToList() };
            }
            catch (Exception e)
            {
                // The manager's own ErrorMessage is set here as well. Failed then stores the same
                // text trimmed on the returned object.
                ErrorMessage = e.HCGetCompleteError();
                return Failed(new Office365OffersPDto(), e);
            }
        }

        /// <summary>
        /// Like GetOffers: the add-ons of the offer in the settings' Country, and on a failure the
        /// error both on the manager and on the returned object.
        /// </summary>
        public Office365OfferAddOnsPDto GetOfferAddOns(string offerId)
        {
            try
            {
                // The offer is looked up in the manager's Country, not in a country passed with
                // the request.
                var addOns = Partner.Offers.ByCountry(Country).ById(offerId).AddOns.Get().Items;
                return new Office365OfferAddOnsPDto()
                {
                    AddOnOffers = addOns.Select(addOn => new Office365OfferAddOnPDto
                    {
                        AddOnOfferId = addOn.Id, AddOnOfferName = addOn.Name, AddOnOfferDescription = addOn.Description, UnitType = addOn.UnitType,
                        MinQuantity = addOn.MinimumQuantity, MaxQuantity = addOn.MaximumQuantity,
                        SupportedBillingCycles = addOn.SupportedBillingCycles.Select(cycle => cycle.ToString()).ToList(),
                    }).ToList(),
                };
            }
            catch (Exception e)
            {
                ErrorMessage = e.HCGetCompleteError();
                return Failed(new Office365OfferAddOnsPDto(), e);
            }
        }

        public Office365SubscriptionListPDto GetSubscriptionAddOnSubscriptions(string tenantId, string parentSubscriptionId)
        {
            try
            {
                // Only the add-on subscriptions attached to the parent subscription are read; each
                // is mapped like any other subscription.
                var addOns = Partner.Customers.ById(tenantId).Subscriptions.ById(parentSubscriptionId).AddOns.Get().Items;
                return new Office365SubscriptionListPDto() { Subscriptions = addOns.Select(ToSubscription).ToList() };
            }
            catch (Exception e)
            {
                return Failed(new Office365SubscriptionListPDto(), e);
            }
        }

        /// <summary>
        /// Orders the add-ons on the subscription ParentSubscriptionId and returns the given add-on
        /// orders, each with its new AddOnSubscriptionId.
        /// </summary>
        public Office365AddOnOfferOrdersPDto PurchaseAddOns(Office365AddOnOfferOrdersPDto addOnOffers)
        {
            try
            {
                // A null offer list becomes an empty one, so an order with no line items is sent
                // rather than failing on a null list.
                var lines = addOnOffers.Offers ?? new List<Office365AddOnOfferOrderPDto>();
                // Unlike AddOrganizationSubscription, no billing cycle is set. Every line carries
                // the same ParentSubscriptionId, so all add-ons in one call attach to one
                // subscription.
                var order = Partner.Customers.ById(addOnOffers.TenantId).Orders.Create(new Order
                {
                    ReferenceCustomerId = addOnOffers.TenantId,
                    LineItems = lines.Select((offer, i) => new OrderLineItem
                    {
                        LineItemNumber = i, OfferId = offer.AddOnOfferId, Quantity = offer.Quantity, FriendlyName = offer.FriendlyName,
                        ParentSubscriptionId = addOnOffers.ParentSubscriptionId,
                    }).ToList(),
                });
                // Line numbers map back to list positions exactly as in
                // AddOrganizationSubscription; here the new id is written to AddOnSubscriptionId.
                foreach (var line in order.LineItems)
                    lines[line.LineItemNumber].AddOnSubscriptionId = line.SubscriptionId;
                return addOnOffers;
            }
            catch (Exception e)
            {
                return Failed(addOnOffers, e);
            }
        }
        #endregion

        #region Channel
        /// <summary>
        /// Signs in and reads the partner's customers. On success, ReturnedMessage is "Success" and
        /// HasErrors keeps its default. On an exception, the message goes into both ReturnedMessage
        /// and Errors, and the exception source goes into ReturnedObject.
        /// </summary>
        public StatusPDto CheckConnectivity()
        {
            try
            {
                // Building the client and listing customers are both inside the try block, so a
                // bad credential or endpoint is reported here and not thrown.
                Partner.Customers.Get();
                var status = new StatusPDto();
                status.ReturnedMessage = "Success";
                return status;
            }
            catch(Exception e)
            {
                // This catch builds its result by hand instead of through Failed, so ErrorMessage
                // stays unset and the text is in ReturnedMessage and Errors.
                StatusPDto result = new StatusPDto();

                result.ReturnedMessage = e.Message;
                result.Errors.Add(e.Message);
                result.ReturnedObject = e.Source;
                result.HasErrors = true;

                return result;
            }
        }
        #endregion

        #region Partners
        public Office365PartnerListPDto GetPartners()
        {

            try
            {
                var list= new Office365PartnerListPDto();
                // Only relationships of type IsIndirectResellerOf are requested; each is mapped
                // with its relationship type converted by member name.
                list.Partners = Partner.Relationships.Get(PartnerRelationshipType.IsIndirectResellerOf).Items.Select(partner => new Office365PartnerPDto
                {
                    Id = partner.Id, Name = partner.Name, MpnId = partner.MpnId, State = partner.State, Location = partner.Location,
                    RelationshipType = Convert<Office365PartnerRelationshipType>(partner.RelationshipType),
                }).ToList();
                return list;

            }
            catch (Exception e)
            {
                return Failed(new Office365PartnerListPDto(), e);
            }

        }

        /// <summary>
        /// Returns a new profile, not the one passed in, with the name of the partner that has
        /// MpnId; on a failure the manager's ErrorMessage is set and copied into it.
        /// </summary>
        public Office365PartnerMpnProfile GetPartnerByMpnId(Office365PartnerMpnProfile partner)
        {
            try
            {
                // The MPN id is sent as given; the reply's own MpnId and PartnerName fill the new
                // profile.
                var profile = Partner.Profiles.MpnProfile.Get(partner.MpnId);
                return new Office365PartnerMpnProfile() { MpnId = profile.MpnId, PartnerName = profile.PartnerName };
            }
            catch (Exception e)
            {
                ErrorMessage = e.HCGetCompleteError();
                // The ErrorMessage set in the initializer is replaced by Failed with the trimmed
                // form of the same text.
                return Failed(new Office365PartnerMpnProfile() { ErrorMessage = ErrorMessage }, e);
            }
        }

        #endregion

        #region Relationships
        public RelationshipRequestUrlPDto GetRelationshipRequestUrl()
        {
            try
            {
                return new RelationshipRequestUrlPDto() { RelationshipRequestUrl = Partner.Customers.RelationshipRequests.Get().Url };
            }
            catch (Exception e)
            {
                return Failed(new RelationshipRequestUrlPDto(), e);
            }
        }

        #endregion

        #region Qualifications
        public CustomerQualificationPDto GetCustomerQualification(string tenantId)
        {
            try
            {
                // The qualification is returned as its enum name text, not as a typed value.
                return new CustomerQualificationPDto() { qualification = Partner.Customers.ById(tenantId).Qualification.Get().ToString() };
            }
            catch (Exception e)
            {
                return Failed(new CustomerQualificationPDto(), e);
            }
        }

        /// <summary>
        /// Qualifies the customer as an education customer; a failure sets HasErrors and
        /// ReturnedMessage.
        /// </summary>
        public StatusPDto UpdateCustomerQualificationToEducation(string tenantId)
        {
            // The status object is created before the try block so that success returns it
            // untouched and failure marks this same instance.
            var status = new StatusPDto();
            try
            {
                Partner.Customers.ById(tenantId).Qualification.Update(CustomerQualification.Education);
                return status;
            }
            catch (Exception e)
            {
                return Failed(status, e);
            }
        }
        #endregion

        #region Customer Agreements
        /// <summary>
        /// The customer's latest agreement; with none yet, only TenantId is set.
        /// </summary>
        public CustomerAgreementPDto GetCustomerAgreement(string tenantId)
        {
            try
            {
                // LastOrDefault takes the final item in the order returned. With no agreements it
                // gives null, which the null-conditional reads below turn into empty fields and a
                // default date.
                var agreement = Partner.Customers.ById(tenantId).Agreements.Get().Items.LastOrDefault();
                // An empty Contact stands in when there is no agreement or no primary contact, so
                // the name, email and phone come back null instead of throwing.
                var contact = agreement?.PrimaryContact ?? new Contact();
                return new CustomerAgreementPDto()
                {
                    TenantId = tenantId, FirstName = contact.FirstName, LastName = contact.LastName, Email = contact.Email,
                    PhoneNumber = contact.PhoneNumber, DateAgreed = agreement?.DateAgreed ?? default(DateTime),
                };
            }
            catch (Exception e)
            {
                return Failed(new CustomerAgreementPDto(), e);
            }
        }

        /// <summary>
        /// Records the customer's acceptance of the partner's current agreement by the contact the
        /// agreement passed in names (DateAgreed: now when unset); the agreement is not modified.
        /// </summary>
        public StatusPDto SetCustomerAgreement(CustomerAgreementPDto inputPDto)
        {
            var status = new StatusPDto();
            try
            {
                // The template is the first agreement detail returned. With none, First throws
                // InvalidOperationException, which is reported through Failed and creates no
                // agreement.
                var template = Partner.AgreementDetails.Get().Items.First();
                // A DateAgreed left at default(DateTime) is replaced with the current UTC time, so
                // callers can omit the date.
                Partner.Customers.ById(inputPDto.TenantId).Agreements.Create(new Agreement
                {
                    TemplateId = template.TemplateId,
                    DateAgreed = inputPDto.DateAgreed == default(DateTime) ? DateTime.UtcNow : inputPDto.DateAgreed,
                    PrimaryContact = new Contact { FirstName = inputPDto.FirstName, LastName = inputPDto.LastName, Email = inputPDto.Email, PhoneNumber = inputPDto.PhoneNumber },
                });
                return status; 
            }
            catch (Exception e)
            {
                return Failed(status, e);
            }
        }
        #endregion

        #region Azure Spending
        /// <summary>
        /// Each customer's usage-based spending this month, and their total.
        /// </summary>
        public Office365AzureSpendingListPDto GetAzureSpendings()
        {
            try
            {
                // Usage records for all customers are read in one call; each record gives a
                // customer id, name and total cost.
                var records = Partner.Customers.UsageRecords.Get().Items;
                // Start is midnight UTC on the first day of the current month. On the 17th of any
                // month, for example, start is the 1st at 00:00 UTC and end is the 1st of the next
                // month. These dates label the result only; the usage request above is not bounded
                // by them.
                var start = new DateTimeOffset(DateTime.UtcNow.Year, DateTime.UtcNow.Month, 1, 0, 0, 0, TimeSpan.Zero);
                return new Office365AzureSpendingListPDto()
                {
                    BillingStartDate = start, BillingEndDate = start.AddMonths(1), TotalCost = records.Sum(record => record.TotalCost),
                    AzureSpending = records.Select(record => new Office365AzureSpendingPDto { ResourceId = record.Id, ResourceName = record.Name, TotalCost = record.TotalCost }).ToList(),
                };
            }
            catch (Exception e)
            {
                return Failed(new Office365AzureSpendingListPDto(), e);
            }
        }
        #endregion

        #region Results
        /// <summary>
        /// Every result type derives from StatusPDto, so this one helper can mark any method's
        /// result failed. It returns the same instance, with whatever fields were already filled.
        /// </summary>
        private static T Failed<T>(T result, Exception e) where T : StatusPDto
        {
            // The text comes from HCGetCompleteError and is trimmed, so leading or trailing
            // whitespace never reaches ErrorMessage.
            result.ErrorMessage = e.HCGetCompleteError().Trim();
            result.HasErrors = true;
            return result;
        }

        /// <summary>The result, failed with the error of the step it took when that step failed.</summary>
        private static T After<T>(T result, StatusPDto step) where T : StatusPDto
        {
            // A step without errors leaves the result as it is. Otherwise only HasErrors and
            // ErrorMessage are copied; the step's other error fields are not.
            if (step.HasErrors)
            {
                result.ErrorMessage = step.ErrorMessage;
                result.HasErrors = true;
            }
            return result;
        }

        /// <summary>
        /// Converts between two enums by member name, not by numeric value: the source's ToString
        /// is parsed as a TEnum name, case-sensitively. A name the target lacks throws
        /// ArgumentException, and a null value throws before parsing; callers rely on their catch
        /// blocks for both.
        /// </summary>
        private static TEnum Convert<TEnum>(Enum value) where TEnum : struct
        {
            return (TEnum)Enum.Parse(typeof(TEnum), value.ToString());
        }

        /// <summary>
        /// Maps one SDK subscription to the worker's form. Status goes through Convert, the billing
        /// cycle becomes its enum name, and suspension reasons are joined with commas, so two
        /// reasons become one string with a comma between them, while null stays null.
        /// </summary>
        private static Office365SubscriptionPDto ToSubscription(Subscription subscription)
        {
            return new Office365SubscriptionPDto
            {
                SubscriptionId = subscription.Id, OfferId = subscription.OfferId, OfferName = subscription.OfferName, FriendlyName = subscription.FriendlyName,
                Quantity = subscription.Quantity, Status = Convert<Office365SubscriptionStatus>(subscription.Status), AutoRenewEnabled = subscription.AutoRenewEnabled,
                CreationDate = subscription.CreationDate, EffectiveStartDate = subscription.EffectiveStartDate, CommitmentEndDate = subscription.CommitmentEndDate,
                ParentSubscriptionId = subscription.ParentSubscriptionId, PartnerId = subscription.PartnerId, UnitType = subscription.UnitType,
                BillingCycle = subscription.BillingCycle.ToString(), SuspensionReasons = subscription.SuspensionReasons == null ? null : string.Join(",", subscription.SuspensionReasons),
            };
        }

        /// <summary>
        /// Maps one SDK offer to the worker's form. Category becomes its name or null, and the
        /// billing cycles become their enum names. A null SupportedBillingCycles throws here and
        /// fails the calling method's whole list.
        /// </summary>
        private static Office365OfferPDto ToOffer(Offer offer)
        {
            return new Office365OfferPDto
            {
                OfferId = offer.Id, Name = offer.Name, Description = offer.Description, Category = offer.Category?.Name, MaxQuantity = offer.MaximumQuantity,
                UnitType = offer.UnitType, IsAddOn = offer.IsAddOn, PrerequisiteOffers = offer.PrerequisiteOffers,
                SupportedBillingCycles = offer.SupportedBillingCycles.Select(cycle => cycle.ToString()).ToList(),
            };
        }
        #endregion

        #region CSP Catalog
        public void GetOfferCategories()
        {
        }

        public void GetProductsByView(string view)
        {

        }

        public Office365SkuListPDto GetSkusByView(string view)
        {
            var message = "Error";
            return new Office365SkuListPDto() { ErrorMessage = message };
        }

        public void GetProductsWithSkusByTargetSegment(string view, string segment)
        {

        }

        public void GetProductsByTargetSegment(string view, string segment)
        {

        }

        public void GetProductSkusByTargetSegment(string productId, string segment)
        {

        }

        public void GetProductSkus(string productId)
        {
  
        }

        public Office365SkuPDto GetProductSku(string productId, string skuId)
        {
            var message = "Error";
            return new Office365SkuPDto() { ErrorMessage = message };
        }

        public Office365SkuAvailablityPDto GetProductSkuAvailabilityByTargetSegment(string productId, string skuId, string segment)
        {
            var message = "Error";
            return new Office365SkuAvailablityPDto() { ErrorMessage = message };
        }

        public void CheckInventory(string tenantId, string azureSubscriptionId, string productId, string skuId, string region)
        {

        }
        #endregion

        #region Cart
        public Office365CartResultPDto CreateCustomerCart(string tenantId, Office365CartLineItemsPDto cartItems)
        {
            var message = "Error";
            return new Office365CartResultPDto() { ErrorMessage =message,HasErrors = true,Errors = new System.Collections.Generic.List<string>() {"erfenc" } };
        }

        public Office365UpdateCartResultPDto UpdateCustomerCart(string tenantId, string cartId, Office365CartLineItemsPDto cartItems)
        {
            var message = "Error";
            return new Office365UpdateCartResultPDto() { ErrorMessage = message };
        }

        public Office365CartCheckoutResultPDto CheckoutCustomerCart(string tenantId, string cartId)
        {
            var message = "Error";
            return new Office365CartCheckoutResultPDto()
            {
                ErrorMessage = message,
                HasErrors = true,
                Errors = new System.Collections.Generic.List<string>() { "erfenc" }
            };
        }

        public void GetCustomerCart(string tenantId, string cartId)
        {

        }
        #endregion

        #region Entitlements
        public Office365EntitlementListPDto GetCustomerEntitlements(string tenantId)
        {
            var message = "Error";
            return new Office365EntitlementListPDto() { ErrorMessage = message };
        }

        public Office365EntitlementListPDto GetCustomerEntitlementsByType(string tenantId, string type)
        {
            var message = "Error";
            return new Office365EntitlementListPDto() { ErrorMessage = message };
        }

        public void GetCustomerSubscriptionRegistrationStatus(string tenantId, string subscriptionId)
        {
            
        }

        public void RegisterCustomerSubscription(string tenantId, string subscriptionId)
        {
        }

        public void GetCustomerSkuDownloadOptions(string tenantId, string productId, string skuId)
        {

        }
        #endregion
    }
}
