// Stand-in for the Partner Center SDK's operations (see PartnerService.cs): what the CSP worker calls on the
// partner, its customers, their orders, subscriptions, users, qualification and agreements, and the offer
// catalogue, each done on the in-memory partner. A refused request throws PartnerException, as the SDK does.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Store.PartnerCenter.Exceptions;
using Microsoft.Store.PartnerCenter.Models;
using Microsoft.Store.PartnerCenter.Models.Agreements;
using Microsoft.Store.PartnerCenter.Models.Customers;
using Microsoft.Store.PartnerCenter.Models.Licenses;
using Microsoft.Store.PartnerCenter.Models.Offers;
using Microsoft.Store.PartnerCenter.Models.Orders;
using Microsoft.Store.PartnerCenter.Models.Partners;
using Microsoft.Store.PartnerCenter.Models.Relationships;
using Microsoft.Store.PartnerCenter.Models.Subscriptions;
using Microsoft.Store.PartnerCenter.Models.Usage;
using Microsoft.Store.PartnerCenter.Models.Users;

namespace Microsoft.Store.PartnerCenter
{
    public abstract class PartnerOperations
    {
        internal readonly PartnerStore Store;
        internal PartnerOperations(PartnerStore store) => Store = store;
        internal static ResourceCollection<T> Collection<T>(IEnumerable<object> items) => new ResourceCollection<T>(items.Select(PartnerStore.Copy<T>).ToList());
    }

    public class CustomerCollectionOperations : PartnerOperations
    {
        internal CustomerCollectionOperations(PartnerStore store) : base(store) { }

        public CustomerOperations ById(string customerId) => new CustomerOperations(Store, customerId);
        public ResourceCollection<Customer> Get() => Store.Locked(() => Collection<Customer>(Store.Customers.Values.Select(c => c.Customer)));
        public CustomerRelationshipRequestOperations RelationshipRequests => new CustomerRelationshipRequestOperations(Store);
        public CustomerUsageRecordOperations UsageRecords => new CustomerUsageRecordOperations(Store);

        /// <summary>A new tenant (a new id) with the company's domain, which no other customer may have, and its administrator.</summary>
        public Customer Create(Customer customer)
        {
            var domain = customer?.CompanyProfile?.Domain;
            if (string.IsNullOrEmpty(domain) || string.IsNullOrEmpty(customer.CompanyProfile.CompanyName))
                throw new PartnerException("A customer needs a company name and a domain");
            return Store.Locked(() =>
            {
                if (Store.Customers.Values.Any(c => string.Equals(c.Customer.CompanyProfile.Domain, domain, StringComparison.OrdinalIgnoreCase)))
                    throw new PartnerException("The domain '" + domain + "' is already in use");
                var stored = new StoredCustomer { Customer = PartnerStore.Copy<Customer>(customer) };
                stored.Customer.Id = stored.Customer.CompanyProfile.TenantId = Guid.NewGuid().ToString();
                var admin = new UserCredentials { UserName = "admin@" + domain, Password = "Pc!" + Guid.NewGuid().ToString("N").Substring(0, 12) };
                stored.Users.Add(new StoredUser
                {
                    Id = Guid.NewGuid().ToString(), UserPrincipalName = admin.UserName, DisplayName = "admin", UserDomainType = UserDomainType.Managed,
                    PasswordProfile = new PasswordProfile { Password = admin.Password, ForceChangePassword = true },
                });
                Store.Customers.Add(stored.Customer.Id, stored);
                var created = PartnerStore.Copy<Customer>(stored.Customer);
                created.UserCredentials = admin;
                return created;
            });
        }
    }

    public class CustomerRelationshipRequestOperations : PartnerOperations
    {
        internal CustomerRelationshipRequestOperations(PartnerStore store) : base(store) { }

        /// <summary>The address a customer opens to accept this partner as its reseller.</summary>
        public CustomerRelationshipRequest Get() => new CustomerRelationshipRequest
        {
            Url = PartnerService.Instance.ApiRootUrl.TrimEnd('/') + "/relationshiprequests/accept?partnerId=" + Store.Account.TenantId
        };
    }

    public class CustomerUsageRecordOperations : PartnerOperations
    {
        internal CustomerUsageRecordOperations(PartnerStore store) : base(store) { }

        /// <summary>
        /// In this stub each usage record carries only the customer's id and company name and
        /// leaves the budget and cost figures unset, whereas the SDK returns the monthly usage
        /// figures that the service keeps for each customer.
        /// </summary>
        public ResourceCollection<CustomerMonthlyUsageRecord> Get() => Store.Locked(() => Collection<CustomerMonthlyUsageRecord>(
            Store.Customers.Values.Select(c => new CustomerMonthlyUsageRecord { Id = c.Customer.Id, Name = c.Customer.CompanyProfile.CompanyName })));
    }

    public class CustomerOperations : PartnerOperations
    {
        readonly string id;
        internal CustomerOperations(PartnerStore store, string id) : base(store) => this.id = id;
        StoredCustomer Stored => Store.Customer(id);

        public Customer Get() => Store.Locked(() => PartnerStore.Copy<Customer>(Stored.Customer));
        public void Delete() => Store.Locked(() => Store.Customers.Remove(Stored.Customer.Id));
        public OrderCollectionOperations Orders => new OrderCollectionOperations(Store, id);
        public SubscriptionCollectionOperations Subscriptions => new SubscriptionCollectionOperations(Store, id);
        public CustomerUserCollectionOperations Users => new CustomerUserCollectionOperations(Store, id);
        public CustomerQualificationOperations Qualification => new CustomerQualificationOperations(Store, id);
        public AgreementCollectionOperations Agreements => new AgreementCollectionOperations(Store, id);
    }

    public class OrderCollectionOperations : PartnerOperations
    {
        readonly string customerId;
        internal OrderCollectionOperations(PartnerStore store, string customerId) : base(store) => this.customerId = customerId;

        /// <summary>
        /// One new subscription per line item, for an offer sold in the customer's country, a quantity the offer allows
        /// and a billing cycle it supports (the offer's first when none is given); an add-on needs a parent subscription
        /// of the customer whose offer it is an add-on of. The order is checked whole before any subscription is made.
        /// </summary>
        public Order Create(Order order)
        {
            return Store.Locked(() =>
            {
                var customer = Store.Customer(customerId);
                var created = PartnerStore.Copy<Order>(order) ?? new Order();
                var lines = created.LineItems ?? new List<OrderLineItem>();
                if (lines.Count == 0)
                    throw new PartnerException("An order needs at least one line item");
                var made = new List<Subscription>();
                foreach (var line in lines)
                {
                    var offer = Store.Offer(line.OfferId, customer.Country);
                    if (line.Quantity < offer.MinimumQuantity || line.Quantity > offer.MaximumQuantity)
                        throw new PartnerException("Offer '" + offer.Id + "' takes a quantity from " + offer.MinimumQuantity + " to " + offer.MaximumQuantity);
                    var cycle = created.BillingCycle == BillingCycleType.Unknown ? offer.SupportedBillingCycles.First() : created.BillingCycle;
                    if (!offer.SupportedBillingCycles.Contains(cycle))
                        throw new PartnerException("Offer '" + offer.Id + "' is not billed " + cycle);
                    var parent = customer.Subscriptions.FirstOrDefault(s => s.Id == line.ParentSubscriptionId && s.Status == SubscriptionStatus.Active);
                    if (offer.IsAddOn != (parent != null) || (parent != null && !offer.PrerequisiteOffers.Contains(parent.OfferId, StringComparer.OrdinalIgnoreCase)))
                        throw new PartnerException(offer.IsAddOn ? "Add-on '" + offer.Id + "' needs an active subscription it is an add-on of"
                            : "Offer '" + offer.Id + "' is not an add-on");
                    var now = DateTime.UtcNow;
                    made.Add(new Subscription
                    {
                        Id = Guid.NewGuid().ToString(), OfferId = offer.Id, OfferName = offer.Name, FriendlyName = string.IsNullOrEmpty(line.FriendlyName) ? offer.Name : line.FriendlyName,
                        Quantity = line.Quantity, UnitType = offer.UnitType, ParentSubscriptionId = parent?.Id, PartnerId = Store.Account.MpnId,
                        Status = SubscriptionStatus.Active, AutoRenewEnabled = cycle != BillingCycleType.None, BillingCycle = cycle,
                        CreationDate = now, EffectiveStartDate = now, CommitmentEndDate = cycle == BillingCycleType.Monthly ? now.AddMonths(1) : now.AddYears(1),
                    });
                    line.SubscriptionId = made.Last().Id;
                }
                created.Id = Guid.NewGuid().ToString();
                created.ReferenceCustomerId = customer.Customer.Id;
                created.CreationDate = DateTime.UtcNow;
                made.ForEach(s => s.OrderId = created.Id);
                customer.Subscriptions.AddRange(made);
                return created;
            });
        }
    }

    public class SubscriptionCollectionOperations : PartnerOperations
    {
        readonly string customerId;
        internal SubscriptionCollectionOperations(PartnerStore store, string customerId) : base(store) => this.customerId = customerId;

        public ResourceCollection<Subscription> Get() => Store.Locked(() => Collection<Subscription>(Store.Customer(customerId).Subscriptions));
        public SubscriptionOperations ById(string subscriptionId) => new SubscriptionOperations(Store, customerId, subscriptionId);
    }

    public class SubscriptionOperations : PartnerOperations
    {
        readonly string customerId, id;
        internal SubscriptionOperations(PartnerStore store, string customerId, string id) : base(store) { this.customerId = customerId; this.id = id; }

        internal Subscription Stored
        {
            get
            {
                var subscription = Store.Customer(customerId).Subscriptions.FirstOrDefault(s => s.Id == id);
                return subscription ?? throw new PartnerException("Subscription '" + id + "' was not found");
            }
        }

        public Subscription Get() => Store.Locked(() => PartnerStore.Copy<Subscription>(Stored));
        public SubscriptionUpgradeCollectionOperations Upgrades => new SubscriptionUpgradeCollectionOperations(this);
        public SubscriptionAddOnCollectionOperations AddOns => new SubscriptionAddOnCollectionOperations(this);

        /// <summary>
        /// Changes the friendly name, the status (active or suspended) and, on an active subscription, the quantity
        /// within what the offer allows. A deleted subscription takes no change.
        /// </summary>
        public Subscription Patch(Subscription subscription)
        {
            return Store.Locked(() =>
            {
                var stored = Stored;
                var offer = Store.Offer(stored.OfferId, null);
                if (stored.Status == SubscriptionStatus.Deleted)
                    throw new PartnerException("Subscription '" + id + "' is deleted");
                if (subscription.Status != SubscriptionStatus.Active && subscription.Status != SubscriptionStatus.Suspended)
                    throw new PartnerException("A subscription can be made active or suspended, not " + subscription.Status);
                if (subscription.Quantity != stored.Quantity && (subscription.Status != SubscriptionStatus.Active
                    || subscription.Quantity < offer.MinimumQuantity || subscription.Quantity > offer.MaximumQuantity))
                    throw new PartnerException("Subscription '" + id + "' takes a quantity from " + offer.MinimumQuantity + " to " + offer.MaximumQuantity + " while active");
                stored.Quantity = subscription.Quantity;
                stored.Status = subscription.Status;
                stored.SuspensionReasons = stored.Status == SubscriptionStatus.Suspended ? new List<string> { "PartnerInitiated" } : null;
                if (!string.IsNullOrEmpty(subscription.FriendlyName))
                    stored.FriendlyName = subscription.FriendlyName;
                return PartnerStore.Copy<Subscription>(stored);
            });
        }

        internal StoredCustomer Customer => Store.Customer(customerId);
    }

    public class SubscriptionAddOnCollectionOperations
    {
        readonly SubscriptionOperations subscription;
        internal SubscriptionAddOnCollectionOperations(SubscriptionOperations subscription) => this.subscription = subscription;

        public ResourceCollection<Subscription> Get() => subscription.Store.Locked(() =>
        {
            var parent = subscription.Stored;
            return PartnerOperations.Collection<Subscription>(subscription.Customer.Subscriptions.Where(s => s.ParentSubscriptionId == parent.Id));
        });
    }

    public class SubscriptionUpgradeCollectionOperations
    {
        readonly SubscriptionOperations subscription;
        internal SubscriptionUpgradeCollectionOperations(SubscriptionOperations subscription) => this.subscription = subscription;

        /// <summary>
        /// The offers the subscription's offer upgrades to, as sold in the customer's country. An active subscription
        /// that is no add-on may upgrade; licences move along when both offers give one.
        /// </summary>
        public ResourceCollection<Upgrade> Get() => subscription.Store.Locked(() => new ResourceCollection<Upgrade>(Upgrades()));

        List<Upgrade> Upgrades()
        {
            var source = subscription.Stored;
            var store = subscription.Store;
            var offer = store.Offer(source.OfferId, null);
            var offers = store.Offers(subscription.Customer.Country);
            return offers.Where(o => (offer.UpgradeTargetOffers ?? new List<string>()).Contains(o.Id, StringComparer.OrdinalIgnoreCase)).Select(target => new Upgrade
            {
                TargetOffer = target, Quantity = source.Quantity,
                IsEligible = source.Status == SubscriptionStatus.Active && source.ParentSubscriptionId == null,
                UpgradeType = offer.Product != null && target.Product != null ? UpgradeType.UpgradeWithLicenseTransfer : UpgradeType.UpgradeOnly,
            }).ToList();
        }

        /// <summary>
        /// Moves the subscription to an eligible target offer: a new subscription of the target (its quantity the
        /// upgrade's), the source suspended, and with a licence transfer the users' licences moved to the target's.
        /// </summary>
        public UpgradeResult Create(Upgrade upgrade)
        {
            return subscription.Store.Locked(() =>
            {
                var found = Upgrades().FirstOrDefault(u => u.TargetOffer.Id == upgrade?.TargetOffer?.Id);
                if (found == null || !found.IsEligible)
                    throw new PartnerException("Subscription '" + subscription.Stored.Id + "' cannot be upgraded to '" + upgrade?.TargetOffer?.Id + "'");
                if (upgrade.UpgradeType == UpgradeType.UpgradeWithLicenseTransfer && found.UpgradeType != UpgradeType.UpgradeWithLicenseTransfer)
                    throw new PartnerException("Offer '" + found.TargetOffer.Id + "' takes no licence transfer");
                var source = subscription.Stored;
                var customer = subscription.Customer;
                var cycle = found.TargetOffer.SupportedBillingCycles.Contains(source.BillingCycle) ? source.BillingCycle : BillingCycleType.Unknown;
                var order = new Order { BillingCycle = cycle, LineItems = new List<OrderLineItem>
                    { new OrderLineItem { OfferId = found.TargetOffer.Id, Quantity = upgrade.Quantity > 0 ? upgrade.Quantity : source.Quantity } } };
                var target = new OrderCollectionOperations(subscription.Store, customer.Customer.Id).Create(order).LineItems[0].SubscriptionId;
                source.Status = SubscriptionStatus.Suspended;
                source.SuspensionReasons = new List<string> { "Upgraded" };
                var type = upgrade.UpgradeType == UpgradeType.None ? found.UpgradeType : upgrade.UpgradeType;
                if (type == UpgradeType.UpgradeWithLicenseTransfer)
                {
                    var from = subscription.Store.Offer(source.OfferId, null).Product.Id;
                    foreach (var user in customer.Users.Where(u => u.Skus.Remove(from)))
                        user.Skus.Add(found.TargetOffer.Product.Id);
                }
                // The status here is always the fixed text "success", unlike the SDK, whose
                // UpgradeResult reports what the service did with the upgrade, along with any
                // upgrade errors.
                return new UpgradeResult { SourceSubscriptionId = source.Id, TargetSubscriptionId = target, UpgradeType = type, Status = "success" };
            });
        }
    }

    public class CustomerUserCollectionOperations : PartnerOperations
    {
        readonly string customerId;
        internal CustomerUserCollectionOperations(PartnerStore store, string customerId) : base(store) => this.customerId = customerId;

        public ResourceCollection<CustomerUser> Get() => Store.Locked(() => Collection<CustomerUser>(Store.Customer(customerId).Users.Select(Answer)));
        public CustomerUserOperations ById(string userId) => new CustomerUserOperations(Store, customerId, userId);

        /// <summary>A user whose name is in the customer's domain and not taken, with a password.</summary>
        public CustomerUser Create(CustomerUser user)
        {
            return Store.Locked(() =>
            {
                var customer = Store.Customer(customerId);
                var name = user?.UserPrincipalName ?? string.Empty;
                if (!name.EndsWith("@" + customer.Customer.CompanyProfile.Domain, StringComparison.OrdinalIgnoreCase))
                    throw new PartnerException("The user name '" + name + "' is not in the domain " + customer.Customer.CompanyProfile.Domain);
                if (customer.Users.Any(u => string.Equals(u.UserPrincipalName, name, StringComparison.OrdinalIgnoreCase)))
                    throw new PartnerException("The user '" + name + "' exists");
                if (string.IsNullOrEmpty(user.PasswordProfile?.Password))
                    throw new PartnerException("A new user needs a password");
                var stored = PartnerStore.Copy<StoredUser>(user);
                stored.Id = Guid.NewGuid().ToString();
                stored.UserDomainType = UserDomainType.Managed;
                customer.Users.Add(stored);
                return PartnerStore.Copy<CustomerUser>(Answer(stored));
            });
        }

        /// <summary>A user as the service answers it: without the password.</summary>
        internal static CustomerUser Answer(StoredUser user)
        {
            var answer = PartnerStore.Copy<CustomerUser>(user);
            answer.PasswordProfile = null;
            return answer;
        }
    }

    public class CustomerUserOperations : PartnerOperations
    {
        readonly string customerId, id;
        internal CustomerUserOperations(PartnerStore store, string customerId, string id) : base(store) { this.customerId = customerId; this.id = id; }

        internal StoredUser Stored => Store.Customer(customerId).Users.FirstOrDefault(u => u.Id == id) ?? throw new PartnerException("User '" + id + "' was not found");
        internal StoredCustomer Customer => Store.Customer(customerId);

        public CustomerUser Get() => Store.Locked(() => CustomerUserCollectionOperations.Answer(Stored));
        public void Delete() => Store.Locked(() => Customer.Users.Remove(Stored));
        public LicenseUpdateCollectionOperations LicenseUpdates => new LicenseUpdateCollectionOperations(this);

        /// <summary>Changes the names, the usage location and the password that the user carries.</summary>
        public CustomerUser Patch(CustomerUser user)
        {
            return Store.Locked(() =>
            {
                var stored = Stored;
                stored.FirstName = user.FirstName ?? stored.FirstName;
                stored.LastName = user.LastName ?? stored.LastName;
                stored.DisplayName = user.DisplayName ?? stored.DisplayName;
                stored.UsageLocation = user.UsageLocation ?? stored.UsageLocation;
                if (user.PasswordProfile != null)
                {
                    if (string.IsNullOrEmpty(user.PasswordProfile.Password))
                        throw new PartnerException("The new password is empty");
                    stored.PasswordProfile = PartnerStore.Copy<PasswordProfile>(user.PasswordProfile);
                }
                return CustomerUserCollectionOperations.Answer(stored);
            });
        }
    }

    public class LicenseUpdateCollectionOperations
    {
        readonly CustomerUserOperations user;
        internal LicenseUpdateCollectionOperations(CustomerUserOperations user) => this.user = user;

        /// <summary>
        /// Removes the listed licences, then assigns each new one when the user has a usage location and an active
        /// subscription of the customer that gives it has a seat left (its quantity less the users holding it).
        /// </summary>
        public LicenseUpdate Create(LicenseUpdate update)
        {
            return user.Store.Locked(() =>
            {
                var stored = user.Stored;
                var customer = user.Customer;
                var assign = (update.LicensesToAssign ?? new List<LicenseAssignment>()).Select(l => l.SkuId).ToList();
                if (assign.Count > 0 && string.IsNullOrEmpty(stored.UsageLocation))
                    throw new PartnerException("User '" + stored.UserPrincipalName + "' has no usage location");
                foreach (var sku in assign.Where(s => !stored.Skus.Contains(s)))
                {
                    var seats = customer.Subscriptions.Where(s => s.Status == SubscriptionStatus.Active && user.Store.Offer(s.OfferId, null).Product?.Id == sku).Sum(s => s.Quantity);
                    if (seats <= customer.Users.Count(u => u.Skus.Contains(sku)))
                        throw new PartnerException("No licence of '" + sku + "' is left for the customer");
                }
                stored.Skus.RemoveAll(s => (update.LicensesToRemove ?? new List<string>()).Contains(s) || assign.Contains(s));
                stored.Skus.AddRange(assign);
                // This stub hands back the request object unchanged, whereas the SDK returns the
                // service's own response to the licence update.
                return update;
            });
        }
    }

    public class CustomerQualificationOperations : PartnerOperations
    {
        readonly string customerId;
        internal CustomerQualificationOperations(PartnerStore store, string customerId) : base(store) => this.customerId = customerId;

        public CustomerQualification Get() => Store.Locked(() => Store.Customer(customerId).Qualification);
        public CustomerQualification Update(CustomerQualification qualification) => Store.Locked(() => Store.Customer(customerId).Qualification = qualification);
    }

    public class AgreementCollectionOperations : PartnerOperations
    {
        readonly string customerId;
        internal AgreementCollectionOperations(PartnerStore store, string customerId) : base(store) => this.customerId = customerId;

        public ResourceCollection<Agreement> Get() => Store.Locked(() => Collection<Agreement>(Store.Customer(customerId).Agreements));

        /// <summary>The customer's acceptance of the partner's current agreement template, by a named contact with an email.</summary>
        public Agreement Create(Agreement agreement)
        {
            if (agreement?.TemplateId != Store.Account.AgreementTemplateId)
                throw new PartnerException("Agreement template '" + agreement?.TemplateId + "' is not the current one");
            var contact = agreement.PrimaryContact;
            if (string.IsNullOrEmpty(contact?.Email) || string.IsNullOrEmpty(contact.FirstName) || string.IsNullOrEmpty(contact.LastName))
                throw new PartnerException("An agreement needs its contact's first and last name and email");
            return Store.Locked(() =>
            {
                var stored = PartnerStore.Copy<Agreement>(agreement);
                Store.Customer(customerId).Agreements.Add(stored);
                return PartnerStore.Copy<Agreement>(stored);
            });
        }
    }

    public class AgreementDetailsCollectionOperations : PartnerOperations
    {
        internal AgreementDetailsCollectionOperations(PartnerStore store) : base(store) { }

        /// <summary>
        /// This stub always answers with a single agreement entry, of type MicrosoftCloudAgreement,
        /// carrying the account's template id, whereas the SDK returns whatever agreement metadata
        /// the service lists.
        /// </summary>
        public ResourceCollection<AgreementMetaData> Get() => new ResourceCollection<AgreementMetaData>(new List<AgreementMetaData>
            { new AgreementMetaData { TemplateId = Store.Account.AgreementTemplateId, AgreementType = "MicrosoftCloudAgreement" } });
    }

    public class OfferCountrySelector : PartnerOperations
    {
        internal OfferCountrySelector(PartnerStore store) : base(store) { }
        public OfferCollectionOperations ByCountry(string country) => new OfferCollectionOperations(Store, country);
    }

    public class OfferCollectionOperations : PartnerOperations
    {
        readonly string country;
        internal OfferCollectionOperations(PartnerStore store, string country) : base(store)
        {
            this.country = string.IsNullOrEmpty(country) ? throw new PartnerException("Offers are read for a country") : country;
        }

        public ResourceCollection<Offer> Get() => new ResourceCollection<Offer>(Store.Offers(country));
        public OfferOperations ById(string offerId) => new OfferOperations(Store, country, offerId);
    }

    public class OfferOperations : PartnerOperations
    {
        readonly string country, id;
        internal OfferOperations(PartnerStore store, string country, string id) : base(store) { this.country = country; this.id = id; }

        public Offer Get() => Store.Offer(id, country);
        public OfferAddOnsOperations AddOns => new OfferAddOnsOperations(this);

        public class OfferAddOnsOperations
        {
            readonly OfferOperations offer;
            internal OfferAddOnsOperations(OfferOperations offer) => this.offer = offer;

            public ResourceCollection<Offer> Get()
            {
                var id = offer.Get().Id;
                return new ResourceCollection<Offer>(offer.Store.Offers(offer.country)
                    .Where(o => o.IsAddOn && o.PrerequisiteOffers.Contains(id, StringComparer.OrdinalIgnoreCase)).ToList());
            }
        }
    }

    public class PartnerRelationshipCollectionOperations : PartnerOperations
    {
        internal PartnerRelationshipCollectionOperations(PartnerStore store) : base(store) { }

        /// <summary>The partner's indirect resellers (or indirect providers) of the type asked for.</summary>
        public ResourceCollection<PartnerRelationship> Get(PartnerRelationshipType type) =>
            Collection<PartnerRelationship>(Store.Account.Relationships.Where(r => r.RelationshipType == type));
    }

    public class PartnerProfileCollectionOperations : PartnerOperations
    {
        internal PartnerProfileCollectionOperations(PartnerStore store) : base(store) { }
        public MpnProfileOperations MpnProfile => new MpnProfileOperations(Store);

        public class MpnProfileOperations : PartnerOperations
        {
            internal MpnProfileOperations(PartnerStore store) : base(store) { }

            /// <summary>The profile of the partner or of one of its related partners with that MPN id.</summary>
            public MpnProfile Get(string mpnId)
            {
                var partners = new[] { new MpnProfile { MpnId = Store.Account.MpnId, PartnerName = Store.Account.PartnerName } }
                    .Concat(Store.Account.Relationships.Select(r => new MpnProfile { MpnId = r.MpnId, PartnerName = r.Name }));
                return partners.FirstOrDefault(p => p.MpnId == mpnId) ?? throw new PartnerException("No partner has the MPN id '" + mpnId + "'");
            }
        }
    }
}
