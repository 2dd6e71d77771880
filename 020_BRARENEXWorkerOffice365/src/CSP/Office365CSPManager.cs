namespace BRARENEX.Worker.Office365.CSP
{
    using BRARENEX.Common.Helpers;
    using BRARENEX.Common.Provisioning.Dtos;
    using BRARENEX.Common.Provisioning.Dtos.Office365;
    using Newtonsoft.Json;
    using NullGuard;
    using Office365Provisioning;
    using System;
    using System.DirectoryServices;
    using System.Security;
    using System.Security.AccessControl;
    using Office365OrganizationPDto = Common.Provisioning.Dtos.Office365.Office365OrganizationPDto;
    using Office365UserLicencesPDto = Common.Provisioning.Dtos.Office365.Office365UserLicencesPDto;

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

        public string Country { get; [return: AllowNull] set; }

        #region OAuth
        private string OAuthRoot;
        private string ClientId;
        private string ClientSecret;
        private string ApiEndpoint;
        #endregion

        #endregion


        /// <summary>
        /// The setter is private, so only this class writes ErrorMessage. Some operations set it
        /// and then copy it into their result, and others leave it unchanged. Read the result
        /// object's own error fields rather than relying on this property after a call.
        /// </summary>
        public string ErrorMessage { [return: AllowNull] get; private set; }

        /// <summary>
        /// Only some operations clear ErrorCode, so a value left by an earlier call can still be
        /// present afterwards.
        /// </summary>
        public string ErrorCode { [return: AllowNull]  get;[param: AllowNull] set; }
        private HCLogging Logger;
        private PartnerCenterClient PartnerClient;

        /// <summary>
        /// The constructor copies settings into the manager and does no authentication or network
        /// work. Every field is read from settings, so the settings object must be non-null.
        /// </summary>
        public Office365CSPManager([AllowNull] Office365CspSettingsPDto settings, [AllowNull] HCLogging logger)
        {
            this.Logger = logger;
            this.ApplicationId = settings.ApplicationId;
            this.UserApplicationId = settings.ApplicationPartnerUserId;
            this.ApplicationSecret = settings.ApplicationSecret;
            this.ApplicationDomain = settings.prinmaryDomain;
            this.Country = settings.Country;
            // ApplicationDomain has to be assigned first because the fallback authority is built
            // from it. If Authority is read before the domain is set, the fallback ends in an
            // empty domain.
            this.Authority = HCParseHelper.ShouldGet(settings.AuthenticationUrn, "https://login.microsoftonline.com/" + ApplicationDomain);
            this.ResourceUrl = HCParseHelper.ShouldGet(settings.ResourceUrl, "https://api.partnercenter.microsoft.com");
            // The token root comes from ResourceUrl after any fallback has been applied, so it
            // always follows whichever resource URL is used. With no resource URL supplied, it is
            // the default partner service address with "/generatetoken" appended. Keep this line
            // after the ResourceUrl assignment.
            this.OAuthRoot = this.ResourceUrl + "/generatetoken";
            this.ClientId = settings.ConnectQuavovexConnectionClientId;
            this.ClientSecret = settings.ConnectQuavovexConnectionClientSecret;
            this.ApiEndpoint = settings.ConnectQuavovexConnectionEndPoint;
        }

        #region Customers
        /// <summary>
        /// The input organization itself is returned with ErrorMessage set to "Error". The caller
        /// gets the same instance back, not a copy.
        /// </summary>
        public Office365OrganizationPDto AddOffice365Organization(Office365OrganizationPDto organization)
        {
            var messages = "Error";
            organization.ErrorMessage = messages;
            return organization;
        }

        /// <summary>
        /// Always reports failure: HasErrors is true and ReturnedMessage is "Error".
        /// </summary>
        public StatusPDto DeleteOffice365Organization(Office365DeleteOrganizationPDto organization)
        {
            var messages = "Error";
            return new StatusPDto() { ReturnedMessage = messages, HasErrors = true };
        }

        /// <summary>
        /// Returns a new, empty organization with a null ErrorMessage, whatever settings are passed
        /// in.
        /// </summary>
        public Office365OrganizationPDto GetCustomerDetails(Office365OrganizationPDto settings)
        {
            // Only ErrorCode is reset here. ErrorMessage keeps whatever an earlier operation left
            // in it.
            ErrorCode = null;
            var info = new Office365OrganizationPDto();
            info.ErrorMessage = null;
            return info;
        }

        /// <summary>
        /// Any exception becomes a list whose ErrorMessage holds the full error text, so the method
        /// does not throw to the caller.
        /// </summary>
        public Office365OrganizationListPDto GetAllCustomers(Office365CspSettingsPDto settings)
        {
            try
            {
                var list = new Office365OrganizationListPDto();

                return list;

            }
            catch (Exception e)
            {
                return new Office365OrganizationListPDto
                {
                    ErrorMessage = e.HCGetCompleteError(),
                };
            }

        }

        /// <summary>
        /// Returns an empty list with a null ErrorMessage for any customerId.
        /// </summary>
        public Office365CustomersIndirectResellersListPDto GetCustomersIndirectResellers(string customerId)
        {
            Office365CustomersIndirectResellersListPDto P = new Office365CustomersIndirectResellersListPDto();
            P.ErrorMessage = null;
            return P;
        }
        #endregion

        #region Orders
        /// <summary>
        /// Marks the given offers object with ErrorMessage "Error" and returns that same instance.
        /// </summary>
        public Office365OfferOrdersPDto AddOrganizationSubscription(Office365OfferOrdersPDto offers)
        {
            var messages = "Error";
            offers.ErrorMessage = messages;
            return offers;
        }
        
        /// <summary>
        /// Returns a new object, not the input, with HasErrors true and ErrorMessage "Error".
        /// </summary>
        public Office365SubscriptionUpdatePDto UpdateOrganizationSubscription(Office365SubscriptionUpdatePDto subscription)
        {
            var messages = "Error";
            return new Office365SubscriptionUpdatePDto() { ErrorMessage = messages, HasErrors = true,};
        }

        /// <summary>
        /// Returns a new object with HasErrors true and ErrorMessage "Error"; the input is not
        /// modified.
        /// </summary>
        public Office365SubscriptionStatusPDto UpdateOrganizationSubscriptionStatus(Office365SubscriptionStatusPDto subscription)
        {
            var messages = "Error";
            return new Office365SubscriptionStatusPDto() { ErrorMessage = messages, HasErrors = true,};
        }
        #endregion

        #region Subscriptions
        public Office365SubscriptionListPDto GetCustomerSubscriptions(Office365TenantSettingsPDto settings)
        {
            

            try
            {
                var list = new Office365SubscriptionListPDto();
                // Both manager-level error fields are cleared, so a caller checking them after
                // this call sees no earlier failure.
                ErrorCode = null;
                ErrorMessage = null;
                
                return list;

            }
            catch (Exception e)
            {
                return new Office365SubscriptionListPDto
                {
                    ErrorMessage = e.HCGetCompleteError(),
                };
            }


        }

        /// <summary>
        /// The list is created before the try block so the catch can put the error text on that
        /// same instance instead of building a new one.
        /// </summary>
        public Office365SubscriptionUpgradeListPDto GetSubscriptionAvailableUpgrades(Office365SubscriptionUpgradesOpsPDto inputPDto)
        {
            var list = new Office365SubscriptionUpgradeListPDto();

            try
            {
                return list;
            }
            catch (Exception e)
            {
                list.ErrorMessage = e.HCGetCompleteError();
                return list;
            }
        }

        /// <summary>
        /// Sets ErrorMessage "Error" on the input object and returns it.
        /// </summary>
        public Office365SubscriptionUpgradesOpsPDto UpgradeSubscription(Office365SubscriptionUpgradesOpsPDto inputPDto)
        {
            inputPDto.ErrorMessage = "Error";
            return inputPDto;
        }
        #endregion

        #region Users
        /// <summary>
        /// Sets ErrorMessage "Error" on the given user and returns the same instance.
        /// </summary>
        public Office365UserAccountPDto AddUserAccount(Office365UserAccountPDto user)
        {
            var messages = "Error";
            user.ErrorMessage = messages;
            return user;
        }

        /// <summary>
        /// Returns a new object holding only ErrorMessage "Error". None of the input user's fields
        /// are carried over.
        /// </summary>
        public Office365DeleteUserPDto DeleteUserAccount(Office365DeleteUserPDto user)
        {
            var messages = "Error";
            return new Office365DeleteUserPDto{ErrorMessage = messages};
        }

        /// <summary>
        /// Sets ErrorMessage "Error" on the given licences object and returns it.
        /// </summary>
        public Office365UserLicencesPDto UpdateUserAccountLicenses(Office365UserLicencesPDto licenses)
        {
            var messages = "Error";
            licenses.ErrorMessage = messages;
            return licenses;
        }

        /// <summary>
        /// Any exception becomes a list carrying the full error text, so the method does not throw.
        /// </summary>
        public Office365UserAccountListPDto GetUsers(Office365TenantSettingsPDto settings)
        {
            try
            {
                var list = new Office365UserAccountListPDto();
                
                return list;

            }
            catch (Exception e)
            {
                return new Office365UserAccountListPDto
                {
                    ErrorMessage = e.HCGetCompleteError(),
                };
            }

        }


        /// <summary>
        /// Returns an empty result with a null ErrorMessage, whatever user is passed in.
        /// </summary>
        public Office365UserLicencesGetPDto GetUserLicenses(Office365UserAccountPDto user)
        {
            var messages = new Office365UserLicencesGetPDto();
            messages.ErrorMessage = null;
            return messages;
        }

        /// <summary>
        /// Always reports failure: HasErrors is true and ReturnedMessage is "Error".
        /// </summary>
        public StatusPDto ChangeUserPassword(Office365UserPasswordPDto user)
        {
            var messages = "Error";
            return new StatusPDto(){ ReturnedMessage = messages, HasErrors = true };
        }
        #endregion

        #region Partner Catalog

        /// <summary>
        /// Sets the manager's ErrorMessage and copies it into the result, so both carry "Error"
        /// after this call.
        /// </summary>
        public Office365OffersPDto GetOffers(Office365GetOfferPDto category)
        {
            ErrorMessage = "Error";
            return new Office365OffersPDto() { ErrorMessage = ErrorMessage};
        }

        /// <summary>
        /// Like GetOffers, this leaves "Error" both on the manager and on the returned object.
        /// </summary>
        public Office365OfferAddOnsPDto GetOfferAddOns(string offerId)
        {
            ErrorMessage = "Error";
            return new Office365OfferAddOnsPDto() { ErrorMessage = ErrorMessage};
        }

        public Office365SubscriptionListPDto GetSubscriptionAddOnSubscriptions(string tenantId, string parentSubscriptionId)
        {
            var messages = "Error";
            return new Office365SubscriptionListPDto() { ErrorMessage = messages };
        }

        /// <summary>
        /// Sets ErrorMessage "Error" on the given add-on orders and returns the same instance.
        /// </summary>
        public Office365AddOnOfferOrdersPDto PurchaseAddOns(Office365AddOnOfferOrdersPDto addOnOffers)
        {
            var messages = "Error";
            addOnOffers.ErrorMessage = messages;
            return addOnOffers;
        }
        #endregion

        #region Channel
        /// <summary>
        /// On success, ReturnedMessage is "Success" and HasErrors keeps its default. On an
        /// exception, the message goes into both ReturnedMessage and Errors, and the exception
        /// source goes into ReturnedObject.
        /// </summary>
        public StatusPDto CheckConnectivity()
        {
            try
            {
                var status = new StatusPDto();
                status.ReturnedMessage = "Success";
                return status;
            }
            catch(Exception e)
            {
                StatusPDto result = new StatusPDto();

                result.ReturnedMessage = e.Message;
                // This assumes a new StatusPDto already has a non-null Errors list.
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
                return list;

            }
            catch (Exception e)
            {
                return new Office365PartnerListPDto
                {
                    ErrorMessage = e.HCGetCompleteError(),
                };
            }

        }

        /// <summary>
        /// Sets the manager's ErrorMessage to "Error" and returns a new profile, not the one passed
        /// in.
        /// </summary>
        public Office365PartnerMpnProfile GetPartnerByMpnId(Office365PartnerMpnProfile partner)
        {
            ErrorMessage = "Error";
            return new Office365PartnerMpnProfile() { ErrorMessage = ErrorMessage };
        }

        #endregion

        #region Relationships
        public RelationshipRequestUrlPDto GetRelationshipRequestUrl()
        {
            var message = "Error";
            return new RelationshipRequestUrlPDto() { ErrorMessage = message };
        }

        #endregion

        #region Qualifications
        public CustomerQualificationPDto GetCustomerQualification(string tenantId)
        {
            var message = "Error";
            return new CustomerQualificationPDto() { ErrorMessage = message };
        }

        /// <summary>
        /// Returns a default StatusPDto with no message and no error flag set, for any tenantId.
        /// </summary>
        public StatusPDto UpdateCustomerQualificationToEducation(string tenantId)
        {
            var status = new StatusPDto();
            return status;
        }
        #endregion

        #region Customer Agreements
        public CustomerAgreementPDto GetCustomerAgreement(string tenantId)
        {
            var message = "Error";
            return new CustomerAgreementPDto() { ErrorMessage = message };
        }

        /// <summary>
        /// Always reports failure with ReturnedMessage "Error"; the agreement passed in is not
        /// modified.
        /// </summary>
        public StatusPDto SetCustomerAgreement(CustomerAgreementPDto inputPDto)
        {
            var status = new StatusPDto();
            status.ReturnedMessage = "Error";
            status.HasErrors = true;
            return status; 
        }
        #endregion

        #region Azure Spending
        public Office365AzureSpendingListPDto GetAzureSpendings()
        {
            var message = "Error";
            return new Office365AzureSpendingListPDto() { ErrorMessage = message };
        }
        #endregion

        #region CSP Catalog
        /// <summary>
        /// The catalog methods that return void have no body and produce nothing for the caller.
        /// </summary>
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
        /// <summary>
        /// The failed result carries ErrorMessage "Error", HasErrors true and a single entry in
        /// Errors.
        /// </summary>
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

        /// <summary>
        /// Reports the same failure shape as CreateCustomerCart: ErrorMessage "Error", HasErrors
        /// true and one Errors entry.
        /// </summary>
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
        /// <summary>
        /// Returns a new list with ErrorMessage "Error" for any tenantId.
        /// </summary>
        public Office365EntitlementListPDto GetCustomerEntitlements(string tenantId)
        {
            var message = "Error";
            return new Office365EntitlementListPDto() { ErrorMessage = message };
        }

        /// <summary>
        /// Returns a new list with ErrorMessage "Error", whatever the tenantId or type.
        /// </summary>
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
