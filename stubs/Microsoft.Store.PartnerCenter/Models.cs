// Stand-in for the Partner Center SDK's models (the SDK is not served as a package, and Partner Center is a
// billing service): the resources the CSP worker (020 Office365CSPManager) sends and reads, members it uses only.
using System;
using System.Collections.Generic;

namespace Microsoft.Store.PartnerCenter.Models
{
    public class ResourceCollection<T>
    {
        public ResourceCollection(List<T> items)
        {
            Items = items;
            TotalCount = items.Count;
        }

        public List<T> Items { get; private set; }
        public int TotalCount { get; private set; }
    }

    public class Address
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string Region { get; set; }
        public string Country { get; set; }
        public string PhoneNumber { get; set; }
    }
}

namespace Microsoft.Store.PartnerCenter.Models.Customers
{
    public class Customer
    {
        public string Id { get; set; }
        public CustomerCompanyProfile CompanyProfile { get; set; }
        public CustomerBillingProfile BillingProfile { get; set; }
        /// <summary>The new tenant's administrator, answered by Create only.</summary>
        public UserCredentials UserCredentials { get; set; }
    }

    public class CustomerCompanyProfile
    {
        public string TenantId { get; set; }
        public string Domain { get; set; }
        public string CompanyName { get; set; }
    }

    public class CustomerBillingProfile
    {
        public string Email { get; set; }
        public string Culture { get; set; }
        public string Language { get; set; }
        public string CompanyName { get; set; }
        public Address DefaultAddress { get; set; }
    }

    public class UserCredentials
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    public class CustomerRelationshipRequest
    {
        public string Url { get; set; }
    }

    public enum CustomerQualification
    {
        None,
        Education,
        GovernmentCommunityCloud,
        StateOwnedEntity
    }
}

namespace Microsoft.Store.PartnerCenter.Models.Offers
{
    public enum BillingCycleType
    {
        Unknown,
        Monthly,
        Annual,
        None
    }

    public class OfferCategory
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>The licence an offer's subscription gives its users (none for usage-based offers).</summary>
    public class OfferProduct
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string SkuPartNumber { get; set; }
    }

    public class Offer
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public OfferCategory Category { get; set; }
        public int MinimumQuantity { get; set; }
        public int MaximumQuantity { get; set; }
        public bool IsAddOn { get; set; }
        public string UnitType { get; set; }
        public string Country { get; set; }
        public OfferProduct Product { get; set; }
        public List<BillingCycleType> SupportedBillingCycles { get; set; }
        public List<string> PrerequisiteOffers { get; set; }
        public List<string> UpgradeTargetOffers { get; set; }
    }
}

namespace Microsoft.Store.PartnerCenter.Models.Orders
{
    using Microsoft.Store.PartnerCenter.Models.Offers;

    public class Order
    {
        public string Id { get; set; }
        public string ReferenceCustomerId { get; set; }
        public BillingCycleType BillingCycle { get; set; }
        public List<OrderLineItem> LineItems { get; set; }
        public DateTime CreationDate { get; set; }
    }

    public class OrderLineItem
    {
        public int LineItemNumber { get; set; }
        public string OfferId { get; set; }
        public string SubscriptionId { get; set; }
        public string ParentSubscriptionId { get; set; }
        public string FriendlyName { get; set; }
        public int Quantity { get; set; }
    }
}

namespace Microsoft.Store.PartnerCenter.Models.Subscriptions
{
    using Microsoft.Store.PartnerCenter.Models.Offers;

    public enum SubscriptionStatus
    {
        None,
        Active,
        Suspended,
        Deleted
    }

    public enum UpgradeType
    {
        None,
        UpgradeOnly,
        UpgradeWithLicenseTransfer
    }

    public class Subscription
    {
        public string Id { get; set; }
        public string OfferId { get; set; }
        public string OfferName { get; set; }
        public string FriendlyName { get; set; }
        public int Quantity { get; set; }
        public string UnitType { get; set; }
        public string ParentSubscriptionId { get; set; }
        public string OrderId { get; set; }
        public string PartnerId { get; set; }
        public SubscriptionStatus Status { get; set; }
        public List<string> SuspensionReasons { get; set; }
        public bool AutoRenewEnabled { get; set; }
        public BillingCycleType BillingCycle { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime EffectiveStartDate { get; set; }
        public DateTime CommitmentEndDate { get; set; }
    }

    public class Upgrade
    {
        public Offer TargetOffer { get; set; }
        public UpgradeType UpgradeType { get; set; }
        public bool IsEligible { get; set; }
        public int Quantity { get; set; }
    }

    public class UpgradeResult
    {
        public string SourceSubscriptionId { get; set; }
        public string TargetSubscriptionId { get; set; }
        public UpgradeType UpgradeType { get; set; }
        public string Status { get; set; }
    }
}

namespace Microsoft.Store.PartnerCenter.Models.Users
{
    public enum UserDomainType
    {
        None,
        Managed,
        Federated
    }

    public class PasswordProfile
    {
        public string Password { get; set; }
        public bool ForceChangePassword { get; set; }
    }

    public class CustomerUser
    {
        public string Id { get; set; }
        public string UserPrincipalName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DisplayName { get; set; }
        public string UsageLocation { get; set; }
        public PasswordProfile PasswordProfile { get; set; }
        public UserDomainType UserDomainType { get; set; }
    }
}

namespace Microsoft.Store.PartnerCenter.Models.Licenses
{
    public class LicenseAssignment
    {
        public string SkuId { get; set; }
    }

    public class LicenseUpdate
    {
        public List<LicenseAssignment> LicensesToAssign { get; set; }
        public List<string> LicensesToRemove { get; set; }
    }
}

namespace Microsoft.Store.PartnerCenter.Models.Relationships
{
    public enum PartnerRelationshipType
    {
        IsIndirectResellerOf,
        IsIndirectCloudSolutionProviderOf
    }

    public class PartnerRelationship
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string MpnId { get; set; }
        public string State { get; set; }
        public string Location { get; set; }
        public PartnerRelationshipType RelationshipType { get; set; }
    }
}

namespace Microsoft.Store.PartnerCenter.Models.Partners
{
    public class MpnProfile
    {
        public string PartnerName { get; set; }
        public string MpnId { get; set; }
    }
}

namespace Microsoft.Store.PartnerCenter.Models.Agreements
{
    public class Contact
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
    }

    public class Agreement
    {
        public string TemplateId { get; set; }
        public Contact PrimaryContact { get; set; }
        public DateTime DateAgreed { get; set; }
    }

    public class AgreementMetaData
    {
        public string TemplateId { get; set; }
        public string AgreementType { get; set; }
    }
}

namespace Microsoft.Store.PartnerCenter.Models.Usage
{
    /// <summary>A customer's usage-based spending this month (nothing here meters usage, so it stays 0).</summary>
    public class CustomerMonthlyUsageRecord
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public decimal TotalCost { get; set; }
    }
}

namespace Microsoft.Store.PartnerCenter.Exceptions
{
    public class PartnerException : Exception
    {
        public PartnerException(string message) : base(message)
        {
        }
    }
}
