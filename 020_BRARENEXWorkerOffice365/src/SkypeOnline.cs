namespace BRARENEX.Worker.Office365
{
    #region

    using BRARENEX.Common.Constants;
    using BRARENEX.Common.Helpers;
    using BRARENEX.Common.Logging;
    using BRARENEX.Common.Provisioning.Dtos;
    using BRARENEX.Common.Provisioning.Dtos.Office365;
    using BRARENEX.Worker.Office365.PS;
    using System.Management.Automation;
    using BRARENEX.Worker.ExchangeServer;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Security.Claims;
    using System.Xml.Serialization;
    using System.DirectoryServices;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Runtime.Serialization.Json;
    #endregion

    /// <summary>
    /// To handle all Skype Online requests services
    /// </summary>
    public class SkypeOnline
    {
        protected HcLogger _log;
        protected HCSkypeOnlinePowerShell _powershell;
        protected string _error;
        /// <summary>
        /// Getting skype error reason
        /// </summary>
        public string ErrorReason
        {
            get
            {
                return this._error;
            }
        }

        /// <summary>
        /// Getting or setting primary domain
        /// </summary>
        public string PrimaryDomain { get; set; }

        /// <summary>
        /// Getting or setting Admin user name
        /// </summary>
        public string AdminUserName { get; set; }

        /// <summary>
        /// Getting or setting Admin user password
        /// </summary>
        public string AdminPassword { get; set; }

        /// <summary>
        /// To initialize skype powershell object
        /// </summary>
        /// <param name="settings">skype settings object</param>
        public SkypeOnline(SkypeOnlineSettingsPDto settings)
        {
            this._log = HcLogger.GetInstance();

            this.AdminPassword = settings.AdminPassword;
            this.AdminUserName = settings.AdminUserName;
            this.PrimaryDomain = settings.PrimaryDomain;

            this._powershell = new HCSkypeOnlinePowerShell(this.AdminUserName, this.AdminPassword, this.PrimaryDomain);
            this._powershell.InitializeSkypeOnlinePowerShell();
        }

        public SkypeOnlineTenantDetailsPDto GetSkypeTenantDetails(SkypeOnlineSettingsPDto settings)
        {
            try
            {
                var result = this._powershell.Invoke(HcSkypeConstants.GetSkypeTenantDetails);

                return result.Resolve<SkypeOnlineTenantDetailsPDto>("tenant");
            }
            catch (Exception e)
            {
                this._error = e.Message;
                this._log.LogError(this._error, e.StackTrace);
                return null;
            }
        }

        public StatusPDto UpdateTenantPrivacyConfiguration(SkypeOnlinePrivacyConfigPDto settings)
        {
            try
            {
                var configuration = this.GetTenantPrivacyConfiguration(settings);
                if (configuration != null)
                {
                    configuration.AllowSameDomainContactability = settings.AllowSameDomainContactability;
                }

                var response = this._powershell.Invoke(
                    string.Format(
                        HcSkypeConstants.SetTenantPrivacyConfiguration, settings.Identity,
                        configuration.AllowSameDomainContactability));

                return response.Resolve("clientsettings");
            }
            catch (Exception e)
            {
                this._error = e.Message;
                this._log.LogError(this._error, e.StackTrace);
                return null;
            }
        }

        public StatusPDto UpdateTenantMeetingConfiguration(SkypeOnlineMeetingConfigPDto settings)
        {
            try
            {
                var configuration = this.GetTenantMeetingConfiguration(settings);
                if (configuration != null)
                {
                    configuration.LogoImage = settings.LogoImage;
                    configuration.LogoUrl = settings.LogoUrl;
                }

                var response = this._powershell.Invoke(
                    string.Format(
                        HcSkypeConstants.SetTenantMeetingConfiguration, settings.Identity, settings.LogoImage,
                        settings.LogoUrl));

                return response.Resolve("clientsettings");
            }
            catch (Exception e)
            {
                this._error = e.Message;
                this._log.LogError(this._error, e.StackTrace);
                return null;
            }
        }

        public StatusPDto UpdateTenantPushNotificationServiceStatus(
            SkypeOnlinePushNotificationConfigPDto settings)
        {
            try
            {
                var configuration = this.GetTenantPushNotificationServiceStatus(settings);
                if (configuration != null)
                {
                    configuration.PushNotificationServiceAccessEnabled =
                        settings.PushNotificationServiceAccessEnabled;
                }

                var response = this._powershell.Invoke(
                    string.Format(
                        HcSkypeConstants.SetTenantPushNotificationSystemStatus, settings.Identity,
                        configuration.PushNotificationServiceAccessEnabled));

                return response.Resolve("clientsettings");
            }
            catch (Exception e)
            {
                this._error = e.Message;
                this._log.LogError(this._error, e.StackTrace);
                return null;
            }
        }

        public SkypeOnlinePrivacyConfigPDto GetTenantPrivacyConfiguration(SkypeOnlineSettingsPDto settings)
        {
            try
            {
                var response = this._powershell.Invoke(
                    string.Format(HcSkypeConstants.GetTenantPrivacyConfiguration, settings.Identity));

                return response.Resolve<SkypeOnlinePrivacyConfigPDto>("clientsettings");
            }
            catch (Exception e)
            {
                this._error = e.Message;
                this._log.LogError(this._error, e.StackTrace);
                return null;
            }
        }

        public SkypeOnlineMeetingConfigPDto GetTenantMeetingConfiguration(SkypeOnlineSettingsPDto settings)
        {
            try
            {
                var response = this._powershell.Invoke(
                    string.Format(HcSkypeConstants.GetTenantMeetingConfiguration, settings.Identity));

                return response.Resolve<SkypeOnlineMeetingConfigPDto>("clientsettings");
            }
            catch (Exception e)
            {
                this._error = e.Message;
                this._log.LogError(this._error, e.StackTrace);
                return null;
            }
        }

        public SkypeOnlinePushNotificationConfigPDto GetTenantPushNotificationServiceStatus(
            SkypeOnlineSettingsPDto settings)
        {
            try
            {
                var response = this._powershell.Invoke(
                    string.Format(HcSkypeConstants.GetTenantPushNotificationSystemStatus, settings.Identity));

                return response.Resolve<SkypeOnlinePushNotificationConfigPDto>("clientsettings");
            }
            catch (Exception e)
            {
                this._error = e.Message;
                this._log.LogError(this._error, e.StackTrace);
                return null;
            }
        }

        public StatusPDto UpdateUserAudioVideoStatus(SkypeOnlineUserAudioVideoSettingsPDto settings)
        {
            try
            {
                var response = this._powershell.Invoke(
                    string.Format(
                        HcSkypeConstants.SetSkypeUserAudioVideoSettings, settings.Identity,
                        settings.AudioVideoDisabled));

                return response.Resolve("User");
            }
            catch (Exception e)
            {
                this._error = e.Message;
                this._log.LogError(this._error, e.StackTrace);
                return null;
            }
        }

        public SkypeOnlineUserAudioVideoSettingsPDto GetUserAudioVideoStatus(
            SkypeOnlineUserAudioVideoSettingsPDto settings)
        {
            try
            {
                var response = this._powershell.Invoke(
                    string.Format(HcSkypeConstants.GetSkypeUserAudioVideoSettings, settings.Identity));

                return response.Resolve<SkypeOnlineUserAudioVideoSettingsPDto>("AudioVideoDisabled");
            }
            catch (Exception e)
            {
                this._error = e.Message;
                this._log.LogError(this._error, e.StackTrace);
                return null;
            }
        }

        public SkypeOnlineUserDetailsPDto GetSkypeUserDetails(SkypeOnlineUserPDto settings)
        {
            try
            {
                var response = this._powershell.Invoke(
                    string.Format(HcSkypeConstants.GetSkypeOnlineUser, settings.UserName));

                return response.Resolve<SkypeOnlineUserDetailsPDto>("User");
            }
            catch (Exception e)
            {
                this._error = e.Message;
                this._log.LogError(this._error, e.StackTrace);
                return null;
            }
        }

        /// <summary>
        /// Adding federated / approved domain
        /// </summary>
        /// <param name="domain">Domain</param>
        /// <returns>Status object</returns>
        public StatusPDto AddAllowedFederatedDomain(SkypeOnlineFederatedDomainPDto domain)
        {
            var response =
               this._powershell.Invoke(
                   string.Format(HcSkypeConstants.AddAllowedDomainToSkypeOnline, domain.DomainName));

            return response.Resolve("tenantfederationconfiguration");
        }

        /// <summary>
        /// Adding blocked domain
        /// </summary>
        /// <param name="domain">Domain</param>
        /// <returns>Status object</returns>
        public StatusPDto AddBlockedFederatedDomain(SkypeOnlineFederatedDomainPDto domain)
        {
            var response =
                          this._powershell.Invoke(
                              string.Format(HcSkypeConstants.AddBlockedDomainToSkypeOnline, domain.DomainName));

            return response.Resolve("tenantfederationconfiguration");
        }

        /// <summary>
        /// Getting Allowed Federated domain
        /// </summary>
        /// <param name="settings">Skype settings object</param>
        /// <returns>
        /// Allowed federated domain list
        /// </returns>
        public SkypeOnlineFederatedDomainListPDto GetAllowedFederatedDomains(
            SkypeOnlineSettingsPDto settings)
        {
            var response = this._powershell.Invoke(
                HcSkypeConstants.GetAllowedDomainsFromSkypeOnline);

            return new SkypeOnlineFederatedDomainListPDto { FederatedDomains = response.Resolve<List<SkypeOnlineFederatedDomainPDto>>(
                new List<SkypeOnlineFederatedDomainPDto>().GetType()).ToList() };
        }

        public SkypeOnlineFederatedDomainListPDto GetBlockedFederatedDomains(
           SkypeOnlineSettingsPDto settings)
        {
            var response = this._powershell.Invoke(
                HcSkypeConstants.GetBlockedDomainsFromSkypeOnline);

            return new SkypeOnlineFederatedDomainListPDto { FederatedDomains = response.Resolve<List<SkypeOnlineFederatedDomainPDto>>(
                new List<SkypeOnlineFederatedDomainPDto>().GetType()).ToList() };
        }

        public StatusPDto RemoveBlockedFederatedDomain(SkypeOnlineFederatedDomainPDto domain)
        {
            var response =
                           this._powershell.Invoke(
                               string.Format(
                                   HcSkypeConstants.RemoveBlockedDomainFromSkypeOnline,
                                   domain.DomainName));

            return response.Resolve("tenantfederationconfiguration");
        }
        /// <summary>
        /// Remove allowed federated domain
        /// </summary>
        /// <param name="domain">Domain</param>
        /// <returns>Status object</returns>
        public StatusPDto RemoveAllowedFederatedDomain(SkypeOnlineFederatedDomainPDto domain)
        {
            var response =
                this._powershell.Invoke(
                    string.Format(
                        HcSkypeConstants.RemoveAllowedDomainFromSkypeOnline,
                        domain.DomainName));

            return response.Resolve("tenantfederationconfiguration");
        }

        /// <summary>
        /// Updating federation settings
        /// </summary>
        /// <param name="settings">Federation settings dto object</param>
        /// <returns>Status object</returns>
        public StatusPDto UpdateFederationSettings(SkypeOnlineFederationSettingsPDto settings)
        {
            var response =
                this._powershell.Invoke(
                    string.Format(
                        HcSkypeConstants.SetFederationSettings, settings.AllowFederatedUsers, settings.AllowPublicUsers,
                        settings.TreatDiscoveredPartnersAsUnverified, settings.SharedSipAddressSpace));

            return response.Resolve("tenantfederationconfiguration");
        }

        /// <summary>
        /// Getting federation settings
        /// </summary>
        /// <param name="settings">Skype settings dto object</param>
        /// <returns>SkypeOnline federation settings dto object</returns>
        public SkypeOnlineFederationSettingsPDto GetFederationSettings(SkypeOnlineSettingsPDto settings)
        {
            var response =
                this._powershell.Invoke(HcSkypeConstants.GetFederationSettings);
            return response.Resolve<SkypeOnlineFederationSettingsPDto>("tenantfederationconfiguration");
        }

        /// <summary>
        /// Grants a single user or a group of users the licenses for its associated policies through memberships of the group.
        /// It is used for assigning VoicePolicy to user.
        /// </summary>
        public StatusPDto AssignVoicePolicyToUser(SkypeOnlineUserPolicyPDto userPolicy)
        {
            var response = this._powershell.Invoke(
                string.Format(
                    HcSkypeConstants.SkypeOnlineAssignVoicePolicyToUser, userPolicy.UserName,
                    userPolicy.PolicyName));

            return response.Resolve("GrantPolicy");
        }

        /// <summary>
        /// Grants a single user or a group of users the licenses for its associated policies through memberships of the group.
        /// It is used for assigning DialPlanPolicy to user.
        /// </summary>
        public StatusPDto AssignDialPlanPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy)
        {
            var response = this._powershell.Invoke(
                string.Format(
                    HcSkypeConstants.SkypeOnlineAssignDialPlanPolicyToUser, userPolicy.UserName,
                    userPolicy.PolicyName));

            return response.Resolve("GrantPolicy");
        }

        /// <summary>
        /// Grants a single user or a group of users the licenses for its associated policies through memberships of the group.
        /// It is used for assigning ConferencingPolicy to user.
        /// </summary>
        public StatusPDto AssignConferencingPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy)
        {
            var response = this._powershell.Invoke(
                string.Format(
                    HcSkypeConstants.SkypeOnlineAssignConferencingPolicyToUser, userPolicy.UserName,
                    userPolicy.PolicyName));

            return response.Resolve("GrantPolicy");
        }

        /// <summary>
        /// Grants a single user or a group of users the licenses for its associated policies through memberships of the group.
        /// It is used for assigning ExternalAccessPolicy to user.
        /// </summary>
        public StatusPDto AssignExternalAccessPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy)
        {
            var response = this._powershell.Invoke(
                string.Format(
                    HcSkypeConstants.SkypeOnlineAssignExternalAccessPolicyToUser, userPolicy.UserName,
                    userPolicy.PolicyName));

            return response.Resolve("GrantPolicy");
        }

        /// <summary>
        /// Grants a single user or a group of users the licenses for its associated policies through memberships of the group.
        /// It is used for assigning ArchivingPolicy to user.
        /// </summary>
        public StatusPDto AssignArchivingPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy)
        {
            var response = this._powershell.Invoke(
                string.Format(
                    HcSkypeConstants.SkypeOnlineAssignArchivingPolicyToUser, userPolicy.UserName,
                    userPolicy.PolicyName));

            return response.Resolve("GrantPolicy");
        }

        /// <summary>
        /// Grants a single user or a group of users the licenses for its associated policies through memberships of the group.
        /// It is used for assigning LocationPolicy to user.
        /// </summary>
        public StatusPDto AssignLocationPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy)
        {
            var response = this._powershell.Invoke(
                string.Format(
                    HcSkypeConstants.SkypeOnlineAssignLocationPolicyToUser, userPolicy.UserName,
                    userPolicy.PolicyName));

            return response.Resolve("GrantPolicy");
        }

        /// <summary>
        /// Grants a single user or a group of users the licenses for its associated policies through memberships of the group.
        /// It is used for assigning ClientPolicy to user.
        /// </summary>
        public StatusPDto AssignClientPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy)
        {
            var response = this._powershell.Invoke(
                string.Format(
                    HcSkypeConstants.SkypeOnlineAssignClientPolicyToUser, userPolicy.UserName,
                    userPolicy.PolicyName));

            return response.Resolve("GrantPolicy");
        }

        /// <summary>
        /// Grants a single user or a group of users the licenses for its associated policies through memberships of the group.
        /// It is used for assigning MobilityPolicy to user.
        /// </summary>
        public StatusPDto AssignMobilityPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy)
        {
            var response = this._powershell.Invoke(
                string.Format(
                    HcSkypeConstants.SkypeOnlineAssignMobilityPolicyToUser, userPolicy.UserName,
                    userPolicy.PolicyName));

            return response.Resolve("GrantPolicy");
        }

        /// <summary>
        /// Getting intercorporate ConferencingPolicies policies to user.
        /// </summary>
        public SkypeOnlinePolicyListPDto GetConferencingPolicies(
            SkypeOnlineUserPolicyPDto userPolicy)
        {
            var response = this._powershell.Invoke(
                HcSkypeConstants.SkypeOnlineGetConferencingPolicies);

            return new SkypeOnlinePolicyListPDto { Policies = response.Resolve<List<SkypeOnlinePolicyPDto>>(
                new List<SkypeOnlinePolicyPDto>().GetType()).ToList() };
        }

        /// <summary>
        /// Getting intercorporate ExternalAccessPolicy policies to user.
        /// </summary>
        public SkypeOnlinePolicyListPDto GetExternalAccessPolicies(
          SkypeOnlineUserPolicyPDto userPolicy)
        {
            var response = this._powershell.Invoke(
                HcSkypeConstants.SkypeOnlineGetExternalAccessPolicies);

            return new SkypeOnlinePolicyListPDto { Policies = response.Resolve<List<SkypeOnlinePolicyPDto>>(
                new List<SkypeOnlinePolicyPDto>().GetType()).ToList() };
        }

        /// <summary>
        /// Getting intercorporate MobilityPolicy policies to user.
        /// </summary>
        public SkypeOnlinePolicyListPDto GetMobilityPolicies(
          SkypeOnlineUserPolicyPDto userPolicy)
        {
            var response = this._powershell.Invoke(
                HcSkypeConstants.SkypeOnlineGetMobilityPoliciess);

            return new SkypeOnlinePolicyListPDto { Policies = response.Resolve<List<SkypeOnlinePolicyPDto>>(
                new List<SkypeOnlinePolicyPDto>().GetType()).ToList() };
        }

        /// <summary>
        /// Getting intercorporate ClientPolicy policies to user.
        /// </summary>
        public SkypeOnlinePolicyListPDto GetClientPolicies(SkypeOnlineUserPolicyPDto userPolicy)
        {
            var response = this._powershell.Invoke(
                HcSkypeConstants.SkypeOnlineGetClientPolicies);

            return new SkypeOnlinePolicyListPDto { Policies = response.Resolve<List<SkypeOnlinePolicyPDto>>(
                new List<SkypeOnlinePolicyPDto>().GetType()).ToList() };
        }

        /// <summary>
        /// Getting intercorporate VoicePolicy policies to user.
        /// </summary>
        public SkypeOnlinePolicyListPDto GetVoicePolicies(SkypeOnlineUserPolicyPDto userPolicy)
        {
            var response = this._powershell.Invoke(
                HcSkypeConstants.SkypeOnlineGetVoicePolicies);

            return new SkypeOnlinePolicyListPDto { Policies = response.Resolve<List<SkypeOnlinePolicyPDto>>(
                new List<SkypeOnlinePolicyPDto>().GetType()).ToList() };
        }

        /// <summary>
        /// Getting intercorporate DialPlanPolicy policies to user.
        /// </summary>
        public SkypeOnlinePolicyListPDto GetDialPlanPolicies(SkypeOnlineUserPolicyPDto userPolicy)
        {
            var response = this._powershell.Invoke(
                HcSkypeConstants.SkypeOnlineGetDialPlanPolicies);

            return new SkypeOnlinePolicyListPDto { Policies = response.Resolve<List<SkypeOnlinePolicyPDto>>(
                new List<SkypeOnlinePolicyPDto>().GetType()).ToList() };
        }

        /// <summary>
        /// Getting intercorporate BroadcastMeetingPolicy policies to user.
        /// </summary>
        public SkypeOnlinePolicyListPDto GetBroadcastMeetingPolicies(SkypeOnlineUserPolicyPDto userPolicy)
        {
            var response = this._powershell.Invoke(
                HcSkypeConstants.SkypeOnlineGetBroadcastMeetingPolicies);

            return new SkypeOnlinePolicyListPDto { Policies = response.Resolve<List<SkypeOnlinePolicyPDto>>(
                new List<SkypeOnlinePolicyPDto>().GetType()).ToList() };
        }

        /// <summary>
        ///  Getting intercorporate OnlineDialOutPolicy policies to user.
        /// </summary>
        public SkypeOnlinePolicyListPDto GetOnlineDialOutPolicies(SkypeOnlineUserPolicyPDto userPolicy)
        {
            var response = this._powershell.Invoke(
                HcSkypeConstants.SkypeOnlineGetOnlineDialOutPolicies);

            return new SkypeOnlinePolicyListPDto { Policies = response.Resolve<List<SkypeOnlinePolicyPDto>>(
                new List<SkypeOnlinePolicyPDto>().GetType()).ToList() };
        }

        /// <summary>
        /// Getting intercorporate Skype Online user policies to user.
        /// </summary>
        public SkypeOnlineUserPoliciesListPDto GetSkypeOnlineUserPolicies(
            SkypeOnlineUserPolicyPDto userPolicy)
        {
            var response = this._powershell.Invoke(
                string.Format(
                    HcSkypeConstants.SkypeOnlineGetSkypeOnlineUserPolicies, userPolicy.UserName));

            return response.ResolveUserPolicy();
        }
    }
}
