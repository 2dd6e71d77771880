/*
 * Signs in to Skype for Business Online with an administrator account, using the runspace
 * `myRunSpace` inherited from `HCPowerShellEngine`, and then runs command text against the
 * imported session. The constructor only stores the account, password and primary domain.
 * `InitializeSkypeOnlinePowerShell` must run next, because it builds the one PowerShell instance
 * that every later `Invoke` reuses. Sign-in itself goes through `Invoke`, so errors come back as
 * records inside a `SkypeOnlineResponse`. The tenant, policy and federation members take and
 * return provisioning DTOs and are virtual, so derived classes can supply their behaviour.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Collections.ObjectModel;
using System.Management.Automation;
using BRARENEX.Worker.ExchangeServer.PS;
using System.Management.Automation.Runspaces;

using BRARENEX.Common;
using BRARENEX.Common.Helpers;

using BRARENEX.Common.Logging;

using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Office365;

namespace BRARENEX.Worker.Office365.PS
{
    /// <summary>
    /// One instance holds one signed-in session. Every `Invoke` clears and refills the shared `ps`
    /// field, so calls must be made one after another.
    /// </summary>
    public class HCSkypeOnlinePowerShell : HCPowerShellEngine
    {
        #region Variables
        private string szPSScript = null;
        /// <summary>
        /// Null until `InitializeSkypeOnlinePowerShell` creates it bound to `myRunSpace`. `Invoke`
        /// uses it directly, so calling `Invoke` first throws a `NullReferenceException`.
        /// </summary>
        private PowerShell ps = null;
        private PSObject psCreatedObject = null;

        /// <summary>
        /// The account name and plain-text password from the constructor. The password becomes a
        /// `SecureString` only at sign-in.
        /// </summary>
        private string szDomainUser;
        private string szDomainPassword;
        private string szDomainServer;
        private string szPrimaryDomain;
        #endregion Variables

        #region Properties
        public string ErrorMessage { get { return null; } }
        public string UserName { get { return null; } set { } }
        public string Password { get { return null; } set { } }
        public string HostName { get { return null; } set { } }
        public string PrimaryDomain { get { return null; } set { } }
        #endregion Properties

        #region Constructors
        /// <summary>
        /// Stores the arguments without contacting the service, so a wrong account shows up only
        /// when `InitializeSkypeOnlinePowerShell` runs.
        /// </summary>
        public HCSkypeOnlinePowerShell(string userName, string password, string primaryDomain)
        {
            this.szDomainUser = userName;
            this.szDomainPassword = password;
            this.szPrimaryDomain = primaryDomain;
        }
        #endregion Constructors

        #region General Method

        /// <summary>
        /// Signs in to the tenant (New-CsOnlineSession with the administrator account) and imports the session into
        /// this engine's runspace; a refused sign-in throws with the shell's message.
        /// </summary>
        public bool InitializeSkypeOnlinePowerShell()
        {
            // `PSCredential` needs a `SecureString`, so the stored password is copied into one a
            // character at a time. A null password yields an empty `SecureString`, with Length 0.
            SecureString password = new SecureString();
            foreach (char c in this.szDomainPassword ?? string.Empty)
                password.AppendChar(c);
            // The name "cred" must match `$cred` in the script below. Setting it in the runspace's
            // session state lets that script see the credential without the password appearing in
            // the command text.
            this.myRunSpace.SessionStateProxy.SetVariable("cred", new PSCredential(this.szDomainUser, password));
            // Binding to the engine's runspace keeps `$session` and the imported cmdlets alive for
            // later `Invoke` calls.
            this.ps = PowerShell.Create();
            this.ps.Runspace = this.myRunSpace;
            // Both statements run as one script, separated by a newline: `New-CsOnlineSession`
            // opens the remote session, and `Import-PSSession` brings its cmdlets into this
            // runspace.
            SkypeOnlineResponse response = this.Invoke("$session = New-CsOnlineSession -Credential $cred\nImport-PSSession $session");
            // Only an empty `ErrorMessage` lets sign-in return true; any other text becomes the
            // exception message.
            if (response.ErrorMessage.Length > 0)
                throw new InvalidOperationException(response.ErrorMessage);
            return true;
        }

        /// <summary>Runs the command text in the signed-in session and gives its objects and errors.</summary>
        public SkypeOnlineResponse Invoke(string szCommand)
        {
            // `AddScript` appends to the existing command list, so without this clear the previous
            // script would run again ahead of the new one. The error stream is cleared so that
            // errors from an earlier call are not reported against this command.
            this.ps.Commands.Clear();
            this.ps.Streams.Error.Clear();
            this.ps.AddScript(szCommand);
            // Non-terminating errors go to `Streams.Error` while the call still returns its
            // objects. A terminating error throws out of this method instead.
            ICollection<PSObject> results = this.ps.Invoke();
            // `ReadAll` drains the error records and hands them to the response together with the
            // output objects.
            return new SkypeOnlineResponse(results, this.ps.Streams.Error.ReadAll());
        }
        #endregion general methods

        #region SkypeTenantUserMethods

        /// <summary>
        /// Each member in this region is virtual, so a derived class can override it. Each takes a
        /// settings, user or policy DTO naming its target and returns a DTO or a `StatusPDto`.
        /// </summary>
        public virtual SkypeOnlineTenantDetailsPDto GetTenantDetails(SkypeOnlineSettingsPDto settings)
        {
            return null;
        }

        public virtual StatusPDto UpdateTenantPrivacyConfiguration(SkypeOnlinePrivacyConfigPDto settings)
        {
            return null;
        }

        public virtual SkypeOnlinePrivacyConfigPDto GetTenantPrivacyConfiguration(SkypeOnlineSettingsPDto settings)
        {
            return null;
        }

        public virtual StatusPDto UpdateTenantMeetingConfiguration(SkypeOnlineMeetingConfigPDto settings)
        {
            return null;
        }

        public virtual SkypeOnlineMeetingConfigPDto GetTenantMeetingConfiguration(SkypeOnlineSettingsPDto settings)
        {
            return null;
        }

        public virtual StatusPDto UpdateTenantPushNotificationServiceStatus(SkypeOnlinePushNotificationConfigPDto settings)
        {
            return null;
        }

        public virtual SkypeOnlinePushNotificationConfigPDto GetTenantPushNotificationServiceStatus(SkypeOnlineSettingsPDto settings)
        {
            return null;
        }

        public virtual StatusPDto SetAudioVideoStatus(SkypeOnlineUserAudioVideoSettingsPDto settings)
        {
            return null;
        }

        public virtual SkypeOnlineUserAudioVideoSettingsPDto GetAudioVideoStatus(SkypeOnlineUserAudioVideoSettingsPDto settings)
        {
            return null;
        }

        public virtual SkypeOnlineUserDetailsPDto GetSkypeUserDetails(SkypeOnlineUserPDto user)
        {
            return null;
        }

        /// <summary>
        /// The policy getters share one shape: a `SkypeOnlineUserPolicyPDto` in and a list of
        /// `SkypeOnlinePolicyPDto` out, whatever the policy kind.
        /// </summary>
        public virtual List<SkypeOnlinePolicyPDto> GetConferencingPolicies(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return null;
        }

        public virtual List<SkypeOnlinePolicyPDto> GetExternalAccessPolicies(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return null;
        }

        public virtual List<SkypeOnlinePolicyPDto> GetMobilityPolicies(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return null;
        }

        public virtual List<SkypeOnlinePolicyPDto> GetClientPolicies(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return null;
        }

        public virtual List<SkypeOnlinePolicyPDto> GetVoicePolicies(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return null;
        }

        public virtual List<SkypeOnlinePolicyPDto> GetDialPlanPolicies(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return null;
        }

        public virtual List<SkypeOnlinePolicyPDto> GetBroadcastMeetingPolicies(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return null;
        }

        public virtual List<SkypeOnlinePolicyPDto> GetOnlineDialOutPolicies(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return null;
        }

        public virtual StatusPDto AssignVoicePolicyToUser(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return null;
        }

        public virtual StatusPDto AssignDialPlanPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return null;
        }

        public virtual StatusPDto AssignConferencingPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return null;
        }

        public virtual StatusPDto AssignExternalAccessPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return null;
        }

        public virtual StatusPDto AssignArchivingPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return null;
        }

        public virtual StatusPDto AssignLocationPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return null;
        }

        public virtual StatusPDto AssignClientPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return null;
        }

        public virtual StatusPDto AssignMobilityPolicyToUser(SkypeOnlineUserPolicyPDto userPolicy)
        {
            return null;
        }

        /// <summary>
        /// Allowed and blocked federated domains have matching Add, Remove and Check members, each
        /// taking a `SkypeOnlineFederatedDomainPDto`. The Get members return the whole list as a
        /// `SkypeOnlineFederatedDomainListPDto`.
        /// </summary>
        public virtual StatusPDto AddAllowedFederatedDomain(SkypeOnlineFederatedDomainPDto domain)
        {
            return null;
        }

        public virtual StatusPDto RemoveAllowedFederatedDomain(SkypeOnlineFederatedDomainPDto domain)
        {
            return null;
        }

        public virtual StatusPDto CheckAllowedFederatedDomainExists(SkypeOnlineFederatedDomainPDto settings)
        {
            return null;
        }

        public virtual SkypeOnlineFederatedDomainListPDto GetAllowedFederatedDomains(SkypeOnlineSettingsPDto settings)
        {
            return null;
        }

        public virtual StatusPDto AddBlockedFederatedDomain(SkypeOnlineFederatedDomainPDto domain)
        {
            return null;
        }

        public virtual StatusPDto RemoveBlockedFederatedDomain(SkypeOnlineFederatedDomainPDto domain)
        {
            return null;
        }

        public virtual StatusPDto CheckBlockedFederatedDomainExists(SkypeOnlineFederatedDomainPDto settings)
        {
            return null;
        }

        public virtual SkypeOnlineFederatedDomainListPDto GetBlockedFederatedDomains(SkypeOnlineSettingsPDto settings)
        {
            return null;
        }

        public virtual StatusPDto UpdateFederationSettings(SkypeOnlineFederationSettingsPDto settings)
        {
            return null;
        }

        public virtual SkypeOnlineFederationSettingsPDto GetFederationSettings(SkypeOnlineSettingsPDto settings)
        {
            return null;
        }
        #endregion SkypeTenantUserMethods

        #region POWERSHELL Methods
        public bool ExcecutePSCommand(string szPipelinedCmd)
        {
            return true;
        }

        /// <summary>
        /// The `RunCommand` overloads and `RunScript` are not virtual, unlike the members above. A
        /// derived class can hide them with `new` but not override them, so calls through a
        /// base-type reference still reach these bodies.
        /// </summary>
        public ICollection<PSObject> RunCommand(Command cmd)
        {
            return null;
        }

        public ICollection<PSObject> RunCommand(Collection<Command> commands)
        {
            return null;
        }

        public ICollection<PSObject> RunCommand(string szCmd)
        {
            return null;
        }

        public ICollection<PSObject> RunScript(string szCmd)
        {
            return null;
        }

        #endregion

    }
}
