/*
 * Skype for Business Online command lines kept as format strings. Callers fill the placeholders
 * and send the result as one command. The commands fall into groups: tenant settings read and
 * written by Identity, federation allow and block lists and switches, per-user policy grants, and
 * policy listings. The Get commands with no placeholder need no arguments and can be sent as they
 * stand.
 */
namespace BRARENEX.Common.Constants
{
    /// <summary>
    /// The Skype for Business Online commands SkypeOnline sends, as string.Format texts ({0}, {1}... are the values
    /// each call passes; booleans go in as $True/$False).
    /// </summary>
    public static class HcSkypeConstants
    {
        public const string GetSkypeTenantDetails = "Get-CsTenant";
        public const string GetTenantPrivacyConfiguration = "Get-CsPrivacyConfiguration -Identity '{0}'";
        /// <summary>
        /// The $ is already in the template, so the value passed must be the bare True or False. A
        /// C# bool formats that way, so true gives -AllowSameDomainContactability:$True.
        /// </summary>
        public const string SetTenantPrivacyConfiguration = "Set-CsPrivacyConfiguration -Identity '{0}' -AllowSameDomainContactability:${1}";
        public const string GetTenantMeetingConfiguration = "Get-CsMeetingConfiguration -Identity '{0}'";
        /// <summary>
        /// Both logo values are wrapped in single quotes in the command, after the Identity.
        /// </summary>
        public const string SetTenantMeetingConfiguration = "Set-CsMeetingConfiguration -Identity '{0}' -LogoImage '{1}' -LogoUrl '{2}'";
        public const string GetTenantPushNotificationSystemStatus = "Get-CsPushNotificationConfiguration -Identity '{0}'";
        public const string SetTenantPushNotificationSystemStatus = "Set-CsPushNotificationConfiguration -Identity '{0}' -PushNotificationServiceAccessEnabled:${1}";
        public const string GetSkypeUserAudioVideoSettings = "Get-CsOnlineUser -Identity '{0}'";
        public const string SetSkypeUserAudioVideoSettings = "Set-CsUser -Identity '{0}' -AudioVideoDisabled:${1}";
        /// <summary>
        /// Same command text as GetSkypeUserAudioVideoSettings and
        /// SkypeOnlineGetSkypeOnlineUserPolicies.
        /// </summary>
        public const string GetSkypeOnlineUser = "Get-CsOnlineUser -Identity '{0}'";

        /// <summary>
        /// The doubled braces are string.Format escapes that come out as single braces, forming a
        /// PowerShell hashtable. With {0} set to example.com, the result is @{Add='example.com'}.
        /// </summary>
        public const string AddAllowedDomainToSkypeOnline = "Set-CsTenantFederationConfiguration -AllowedDomainsAsAList @{{Add='{0}'}}";
        public const string RemoveAllowedDomainFromSkypeOnline = "Set-CsTenantFederationConfiguration -AllowedDomainsAsAList @{{Remove='{0}'}}";
        /// <summary>
        /// Piping to Select-Object -ExpandProperty returns the list items themselves rather than
        /// the configuration object.
        /// </summary>
        public const string GetAllowedDomainsFromSkypeOnline = "Get-CsTenantFederationConfiguration | Select-Object -ExpandProperty AllowedDomains";
        public const string AddBlockedDomainToSkypeOnline = "Set-CsTenantFederationConfiguration -BlockedDomains @{{Add='{0}'}}";
        public const string RemoveBlockedDomainFromSkypeOnline = "Set-CsTenantFederationConfiguration -BlockedDomains @{{Remove='{0}'}}";
        public const string GetBlockedDomainsFromSkypeOnline = "Get-CsTenantFederationConfiguration | Select-Object -ExpandProperty BlockedDomains";
        /// <summary>
        /// Four booleans in fixed order: federated users, public users, discovered partners treated
        /// as unverified, and shared SIP address space. Each needs its own True or False argument.
        /// </summary>
        public const string SetFederationSettings = "Set-CsTenantFederationConfiguration -AllowFederatedUsers:${0} -AllowPublicUsers:${1} -TreatDiscoveredPartnersAsUnverified:${2} -SharedSipAddressSpace:${3}";
        public const string GetFederationSettings = "Get-CsTenantFederationConfiguration";

        /// <summary>
        /// Each Grant command takes the user identity as {0} and the policy name as {1}.
        /// </summary>
        public const string SkypeOnlineAssignVoicePolicyToUser = "Grant-CsVoicePolicy -Identity '{0}' -PolicyName '{1}'";
        public const string SkypeOnlineAssignDialPlanPolicyToUser = "Grant-CsTenantDialPlan -Identity '{0}' -PolicyName '{1}'";
        public const string SkypeOnlineAssignConferencingPolicyToUser = "Grant-CsConferencingPolicy -Identity '{0}' -PolicyName '{1}'";
        public const string SkypeOnlineAssignExternalAccessPolicyToUser = "Grant-CsExternalAccessPolicy -Identity '{0}' -PolicyName '{1}'";
        public const string SkypeOnlineAssignArchivingPolicyToUser = "Grant-CsArchivingPolicy -Identity '{0}' -PolicyName '{1}'";
        public const string SkypeOnlineAssignLocationPolicyToUser = "Grant-CsLocationPolicy -Identity '{0}' -PolicyName '{1}'";
        public const string SkypeOnlineAssignClientPolicyToUser = "Grant-CsClientPolicy -Identity '{0}' -PolicyName '{1}'";
        public const string SkypeOnlineAssignMobilityPolicyToUser = "Grant-CsMobilityPolicy -Identity '{0}' -PolicyName '{1}'";

        /// <summary>
        /// The policy listings take no arguments and return every policy of that kind in the
        /// tenant.
        /// </summary>
        public const string SkypeOnlineGetConferencingPolicies = "Get-CsConferencingPolicy";
        public const string SkypeOnlineGetExternalAccessPolicies = "Get-CsExternalAccessPolicy";
        public const string SkypeOnlineGetMobilityPoliciess = "Get-CsMobilityPolicy";
        public const string SkypeOnlineGetClientPolicies = "Get-CsClientPolicy";
        public const string SkypeOnlineGetVoicePolicies = "Get-CsVoicePolicy";
        public const string SkypeOnlineGetDialPlanPolicies = "Get-CsTenantDialPlan";
        public const string SkypeOnlineGetBroadcastMeetingPolicies = "Get-CsBroadcastMeetingPolicy";
        public const string SkypeOnlineGetOnlineDialOutPolicies = "Get-CsOnlineDialOutPolicy";
        /// <summary>
        /// This asks for the user object itself, not a policy list. The user's assigned policies
        /// are read from that object's properties.
        /// </summary>
        public const string SkypeOnlineGetSkypeOnlineUserPolicies = "Get-CsOnlineUser -Identity '{0}'";
    }
}
