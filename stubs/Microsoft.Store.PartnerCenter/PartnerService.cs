// Stand-in for the Partner Center SDK (Microsoft.Store.PartnerCenter, not served as a package; Partner Center is
// a billing service): the entry points the CSP worker (020 PartnerCenterClient) calls, and the in-memory partner
// behind them. The partner's account (application credentials, profile, indirect resellers, agreement template) is
// read from PartnerCenterStandIn/partner.json and its offer catalogue from PartnerCenterStandIn/offers.json, both
// beside this assembly; customers, orders, subscriptions, users and agreements live in this process's memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;
using Microsoft.Store.PartnerCenter.Exceptions;
using Microsoft.Store.PartnerCenter.Models.Agreements;
using Microsoft.Store.PartnerCenter.Models.Customers;
using Microsoft.Store.PartnerCenter.Models.Offers;
using Microsoft.Store.PartnerCenter.Models.Relationships;
using Microsoft.Store.PartnerCenter.Models.Subscriptions;
using Microsoft.Store.PartnerCenter.Models.Users;

namespace Microsoft.Store.PartnerCenter
{
    public interface IPartnerCredentials
    {
        string PartnerServiceToken { get; }
    }

    public interface IAggregatePartner
    {
        CustomerCollectionOperations Customers { get; }
        OfferCountrySelector Offers { get; }
        PartnerRelationshipCollectionOperations Relationships { get; }
        PartnerProfileCollectionOperations Profiles { get; }
        AgreementDetailsCollectionOperations AgreementDetails { get; }
    }

    public sealed class PartnerService
    {
        public static PartnerService Instance { get; } = new PartnerService();

        /// <summary>The partner service's address; the stand-in answers in process, whatever it is.</summary>
        public string ApiRootUrl { get; set; } = "https://api.partnercenter.microsoft.com";

        public IAggregatePartner CreatePartnerOperations(IPartnerCredentials credentials)
        {
            if (!(credentials is PartnerStore.Token token) || token.Store != PartnerStore.Current)
                throw new PartnerException("The partner credentials are not valid");
            return new AggregatePartner(token.Store);
        }

        sealed class AggregatePartner : IAggregatePartner
        {
            readonly PartnerStore store;
            public AggregatePartner(PartnerStore store) => this.store = store;
            public CustomerCollectionOperations Customers => new CustomerCollectionOperations(store);
            public OfferCountrySelector Offers => new OfferCountrySelector(store);
            public PartnerRelationshipCollectionOperations Relationships => new PartnerRelationshipCollectionOperations(store);
            public PartnerProfileCollectionOperations Profiles => new PartnerProfileCollectionOperations(store);
            public AgreementDetailsCollectionOperations AgreementDetails => new AgreementDetailsCollectionOperations(store);
        }
    }

    /// <summary>The partner's account, as partner.json gives it.</summary>
    internal class PartnerAccount
    {
        public string ApplicationId { get; set; }
        public string ApplicationSecret { get; set; }
        public string Domain { get; set; }
        public string TenantId { get; set; }
        public string MpnId { get; set; }
        public string PartnerName { get; set; }
        public string AgreementTemplateId { get; set; }
        public List<PartnerRelationship> Relationships { get; set; }
    }

    /// <summary>An entry of offers.json: an offer and the countries it is sold in.</summary>
    internal class CatalogueOffer : Offer
    {
        public List<string> Countries { get; set; }
    }

    internal class StoredUser : CustomerUser
    {
        public List<string> Skus { get; set; } = new List<string>();
    }

    internal class StoredCustomer
    {
        public Customer Customer;
        public List<Subscription> Subscriptions = new List<Subscription>();
        public List<StoredUser> Users = new List<StoredUser>();
        public List<Agreement> Agreements = new List<Agreement>();
        public CustomerQualification Qualification;
        public string Country => Customer.BillingProfile?.DefaultAddress?.Country;
    }

    /// <summary>The in-memory partner: one per process, its account and catalogue read once.</summary>
    internal sealed class PartnerStore
    {
        static readonly Lazy<PartnerStore> Instance = new Lazy<PartnerStore>(() => new PartnerStore());
        public static PartnerStore Current => Instance.Value;

        public readonly PartnerAccount Account;
        public readonly List<CatalogueOffer> Catalogue;
        public readonly Dictionary<string, StoredCustomer> Customers = new Dictionary<string, StoredCustomer>(StringComparer.OrdinalIgnoreCase);

        PartnerStore()
        {
            var folder = Path.Combine(Path.GetDirectoryName(typeof(PartnerStore).Assembly.Location), "PartnerCenterStandIn");
            Account = new JavaScriptSerializer().Deserialize<PartnerAccount>(File.ReadAllText(Path.Combine(folder, "partner.json")));
            Catalogue = new JavaScriptSerializer().Deserialize<List<CatalogueOffer>>(File.ReadAllText(Path.Combine(folder, "offers.json")));
        }

        public sealed class Token : IPartnerCredentials
        {
            public PartnerStore Store;
            public string PartnerServiceToken { get; set; }
        }

        /// <summary>A copy of a stored resource as the type the caller reads (the stored one stays as it is).</summary>
        public static T Copy<T>(object value)
        {
            var json = new JavaScriptSerializer();
            return value == null ? default(T) : json.Deserialize<T>(json.Serialize(value));
        }

        public T Locked<T>(Func<T> read)
        {
            lock (this)
                return read();
        }

        public StoredCustomer Customer(string id)
        {
            if (string.IsNullOrEmpty(id) || !Customers.TryGetValue(id, out var customer))
                throw new PartnerException("Customer '" + id + "' was not found");
            return customer;
        }

        /// <summary>The offer as sold in the country (any country when none is given).</summary>
        public Offer Offer(string id, string country)
        {
            var offer = Offers(country).FirstOrDefault(o => string.Equals(o.Id, id, StringComparison.OrdinalIgnoreCase));
            if (offer == null)
                throw new PartnerException("Offer '" + id + "' is not sold in '" + country + "'");
            return offer;
        }

        public List<Offer> Offers(string country)
        {
            return Catalogue.Where(o => string.IsNullOrEmpty(country) || o.Countries.Contains(country, StringComparer.OrdinalIgnoreCase))
                .Select(o => { var offer = Copy<Offer>(o); offer.Country = country; return offer; }).ToList();
        }
    }
}

namespace Microsoft.Store.PartnerCenter.Extensions
{
    public sealed class PartnerCredentials
    {
        public static PartnerCredentials Instance { get; } = new PartnerCredentials();

        /// <summary>Signs the application in to the partner's directory: id, secret and domain must be the partner's own.</summary>
        public IPartnerCredentials GenerateByApplicationCredentials(string clientId, string clientSecret, string aadDomain)
        {
            var account = PartnerStore.Current.Account;
            if (!string.Equals(clientId, account.ApplicationId, StringComparison.OrdinalIgnoreCase) || clientSecret != account.ApplicationSecret
                || !string.Equals(aadDomain, account.Domain, StringComparison.OrdinalIgnoreCase))
                throw new PartnerException("Application '" + clientId + "' of '" + aadDomain + "' could not sign in: invalid application credentials");
            return new PartnerStore.Token { Store = PartnerStore.Current, PartnerServiceToken = Guid.NewGuid().ToString("N") };
        }
    }
}
