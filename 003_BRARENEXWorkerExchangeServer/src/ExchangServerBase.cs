using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Security;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Worker.ExchangeServer;
using BRARENEX.Worker.ExchangeServer.AD;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Management.Automation.Runspaces;
using System.DirectoryServices.ActiveDirectory;
using System.Management.Automation;
using BRARENEX.Common.Logging;
using Task = System.Threading.Tasks.Task;
using BRARENEX.Common.Helpers;

namespace BRARENEX.Worker.ExchangeServer
{
    /**
     * ExchangServerBase class provides all methods implementation for Exchange server functionalities.
     * */
    public abstract partial class ExchangServerBase : IDisposable
    {
        #region User
        /**
         * Method is used to create user in Exchange and AD.
         * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected short CreateUser(string szOrgName, string szUserName, string szPassword, string szMailboxDatabase,
                 string szOU, string szFName, string szLName, bool bOrgPFExists, string szPfMailbox, bool bOrgDGExists, ADManager AD, bool szIsSharedMailbox, 
                 string CustomSamAccount)
        {



            // This base version returns 0 for every input and does not read any argument, so a
            // caller cannot tell the outcome from the return value alone.
            return 0;
        }


        /**
         * This method used to set mailbox auto reply configuration according to the input context.
         * 
         * **/
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto SetMailboxAutoReplyConfiguration(ExchangeMailboxOutOfOfficePDto mailboxInfo)
        {
            
            // Derived classes may override this; the base version returns null for any input, so
            // callers must handle a null status.
            return null;
        }



        /**
         * This method is used to retrieve existing mailbox auto-reply configuration. 
         * 
         * **/
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual ExchangeMailboxOutOfOfficePDto GetMailboxAutoReplyConfiguration(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            
            // The base version returns null for any input, so a caller reading the auto-reply
            // settings must handle a null result.
            return null;
        }
        /**
         * This method is used to set export request for a mailbox. OLD V3 Worker. 
         * 
         * **/
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StatusPDto CreateMailboxExportRequest(ExchangeMailboxExportRequestPDto pDto)
        {
            
            return null;
        }
        
        /**
         * This method is used to set import request for a mailbox. OLD V3 Worker. 
         * 
         * **/
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StatusPDto CreateMailboxImportRequest(ExchangeMailboxImportRequestPDto pDto)
        {
            
            return null;
        }
        
        /**
         * This method is used to get export request status for a mailbox. OLD V3 Worker. 
         * 
         * **/
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ExgMbExportReqStatPDto GetExgMbExportReqStat(ExgMbImportExportReqStatInputPDto pDto)
        {
            
            return null;
        }

        /**
         * This method is used to get import request status for a mailbox. OLD V3 Worker. 
         * 
         * **/
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ExgMbImportReqStatPDto GetExgMbImportReqStat(ExgMbImportExportReqStatInputPDto pDto)
        {
            
            return null;
        }
        #endregion
        #region Mailbox Settings
        /**
         * This method is used to update mailbox custom user photo.
         * **/
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ExchangeMailboxUserPhotoPdto SetUserPhoto(ExchangeMailboxUserPhotoPdto pDto)
        {
          
            return null;
        }

        /**
         * This method is used to get mailbox custom user photo.
         * **/
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ExchangeMailboxUserPhotoPdto GetUserPhoto(ExchangeMailboxUserPhotoPdto pDto)
        {
            
            return null;
        }

        /**
         * This method is used to remove mailbox custom user photo.
         * **/
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StatusPDto RemoveUserPhoto(ExchangeMailboxUserPhotoPdto pDto)
        {
            
            return null;
        }
        /**
        * This method is used to set mailbox Email Signature.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual ExchangeMailboxEmailSignaturePDto SetEmailSignature(ExchangeMailboxEmailSignaturePDto pDto)
        {
            
            return null;
        }

        /**
         * This method is used to get mailbox Email Signature.
         * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual ExchangeMailboxEmailSignaturePDto GetEmailSignature(ExchangeMailboxEmailSignaturePDto pDto)
        {
            
            return null;
        }
        /**
        * This method is used to change mailbox type.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StatusPDto ChangeMailboxType(ExchangeChangeMailboxTypePDto pDto)
        {
            
            return null;
        }
        #endregion
        #region OutlookWeb Policy[OWA]
        /**
       * This method is used to update mailbox OWAPolicy.
      * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdateMailboxOWAPolicy(MailboxOWAPolicySettingsPDto owaPolicyPDto)
        {
            
            return null;
        }

        /**
         * This method is used to get user OWAPolicy.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual MailboxOWAPolicySettingsPDto GetUserOWASettings(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
          
            return null;
        }

        /**
        * This method is used to OWA policies on Exchange server.
        * Name have OWAPolicy in it because of EAS as well.
       * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual OWAMailboxPolicyListPDto GetAllOWAMailboxPolicies()
        {
            
            return null;
        }

        /**
        * This method GET[OWA] the policies on Exchange server.
        * Name have OWAPolicy in it because of EAS as well.
       * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual OWAMailboxPolicyListPDto GetOWAMailboxPolicies()
        {
            
            return null;
        }

        /**
      * This method is used to update Bulk Users OWAPolicy.
     * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual ExchangeBulkUpdateUserListPDto UpdateBulkUserOWAPolicySettings(ExchangeBulkUpdateUserListPDto bulkPdto)
        {
            
            return null;
        }

        /**
        * This method is used to get OWAPolicy.
       * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual OWAMailboxPolicyPDto GetOWAPolicySettings(ExchangePolicySettingPDto owaPolicyPDto)
        {
            
            return null;
        }
        #endregion
        #region Mailbox ActiveSync
        /**
        * This method is used to update user ActiveSync settings.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdateUserActiveSyncSettings(MailboxActiveSyncSettingsPDto asSettingsPDto)
        {
            
            return null;
        }

        /**
         * This method is used to get all ActiveSync Policies Settings.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual ActiveSyncPolicyListPDto GetAllActiveSyncPoliciesSettings()
        {
            
            return null;
        }

        /**
         * This method is used to get user ActiveSync settings.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual MailboxActiveSyncSettingsListPDto GetUserActiveSyncSettings(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            
            return null;
        }

        /// <summary>
        /// NoInlining keeps this method as its own stack frame, so it appears by name in stack
        /// traces and logs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public MailboxActiveSyncSettingsListPDto GetActiveSyncPolicies()
        {
            
            // This method is not virtual, so derived classes cannot replace this null result
            // through an override.
            return null;
        }
        /**
        * This method is used to update Bulk Users AsyncPolicy.
       * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual ExchangeBulkUpdateUserListPDto UpdateBulkUserASyncPolicySettings(ExchangeBulkUpdateUserListPDto bulkPdto)
        {
            
            return null;
        }

        /**
         * This method is used to get activeSyncPolicySettings.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual ActiveSyncPolicyPDto GetActiveSyncPolicySettings(ExchangePolicySettingPDto activeSyncPolicySto)
        {
            
            return null;
        }

        /**
         * This method is used to update ActiveSync policy settings.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdateActiveSyncPolicySettings(ExchangePolicySettingPDto activeSyncPolicySto, ActiveSyncPolicyPDto asProperties)
        {
            
            return null;
        }

        /**
        * This method is used to create ActiveSyncPolicy.
       * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto CreateActiveSyncPolicy(ExchangePolicySettingPDto activeSyncPolicySto, ActiveSyncPolicyPDto asProperties)
        {
            
            return null;
        }

        /**
       * This method is used to delete activeSyncPolicySettings.
      * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto DeleteActiveSyncPolicy(ExchangePolicySettingPDto activeSyncPolicySto)
        {
            
            return null;
        }

        /**
         * This method is used to make ActiveSyncPolicy as Default.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto MakeActiveSyncPolicyAsDefault(ExchangePolicySettingPDto activeSyncPolicySto)
        {
            
            return null;
        }
        #endregion

        #region OrganizationalJournaling 
        /**
       * This method is used to enable organizational journaling on serverexchange.
      * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual MailboxStatusPDto SetupOrganizationJournalRule(JournalRulePDto journalRulePDto)
        {
            
            return null;
        }

        /**
          * This method is used to add users in journaling DG on serverexchange.
         * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddUsersToJournalDistributionGroup(JournalRulePDto journalRulePDto)
        {
            
            return null;
        }

        /**
        * This method is used to remvoe organizational journaling from serverexchange.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveOrganizationJournalRule(JournalRulePDto journalRulePDto)
        {
            
            return null;
        }

        /**
         * This method is used to update organizational journaling on serverexchange.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdateOrganizationJournalRule(JournalRulePDto journalRulePDto)
        {
            
            return null;
        }

        /**
         * This method is used to get organizational journaling setting from serverexchange.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual JournalRulePDto GetOrganizationJournalRule(JournalRulePDto journalRulePDto)
        {
            
            return null;
        }

        /**
        * This method is used to create user in AD and enable exchange mailbox.
       * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected bool CreateUserInternal(string szUserName, string szPassword, string szMailboxDatabase, string szOrgName, string szOrgOU)
        {
            
            // This returns true for any input, so a caller checking the result always takes its
            // success branch.
            return true;
        }

        /**
         * This method is used to add the organization disclaimer.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddOrganizationDisclaimer(ExchangeMailDisclaimerPDto mailDisclaimerPDto)
        {
            
            return null;
        }

        /// <summary>
        /// NoInlining keeps this private helper as its own stack frame instead of merging it into
        /// its caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ValidateNamePair(string fileName, string filePath)
        {
            
            // This returns true for every name and path pair, including null or empty ones.
            return true;
        }

        /**
        * This method is used to Remove OrganizationDisclaimer ServerExchange.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveOrganizationDisclaimer(OrganizationPDto orgPdto)
        {
            
            return null;
        }

        /**
        * This method is used to update OrganizationDisclaimer ServerExchange.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdateOrganizationDisclaimer(ExchangeMailDisclaimerPDto mailDisclaimerPDto)
        {
            
            return null;
        }

        /**
        * This method is used to get OrganizationDisclaimer ServerExchange.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual ExchangeMailDisclaimerListPDto GetOrganizationDisclaimer(OrganizationPDto orgPdto)
        {
            
            return null;
        }
        /**
       * This method is used to enable / disable OrganizationDisclaimer ServerExchange.
       * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto EnableDisableOrganizationDisclaimer(ExchangeMailDisclaimerPDto mailDisclaimerPDto)
        {
            
            return null;
        }

        /**
        * This method is used to add user condition based blocked domains rule in serverexchange.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddOrganizationBlockedDomainsRule(BlockedDomainsRulePDto blockedDomainsRulePDto)
        {
            
            return null;
        }

        /**
        * This method is used to add users in blocked domains rule DG in serverexchange.
       * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddUsersInBlockedDomainsRuleDG(ExchangeOrganizationPDto orgPdto)
        {
            
            return null;
        }

        /**
        * This method is used to remove blocked domains rule from serverexchange.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveOrganizationBlockedDomainsRule(BlockedDomainsRulePDto blockedDomainsRulePDto)
        {
            
            return null;
        }

        /**
         * This method is used to update blocked domains rule in serverexchange.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdateOrganizationBlockedDomainsRule(BlockedDomainsRulePDto blockedDomainsRulePDto)
        {
            
            return null;
        }

        /**
         * This method is used to get blocked domains rule in serverexchange.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual BlockedDomainsRulePDto GetOrganizationBlockedDomainsRule(BlockedDomainsRulePDto blockedDomainsRulePDto)
        {
            
            return null;
        }

        /**
         * This method is used to enable / disable blocked domains rule in serverexchange.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto EnableDisableOrganizationBlockedDomainsRule(BlockedDomainsRulePDto blockedDomainsRulePDto)
        {
            
            return null;
        }
        #endregion

        #region Mail Flow
        /**
        * This method is used to get mail flow rule setting.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ExchangeMailflowPDto GetMailflowRule(string ruleName)
        {
            
            // This returns null for any rule name, including one that does not exist, so callers
            // cannot use null to tell that a rule is absent.
            return null;
        }

        /**
      * This method is used to create mail flow rule setting.
      * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ExchangeMailflowPDto CreateMailflowRule(ExchangeMailflowPDto mailflowRules)
        {
            
            return null;
        }

        /**
      * This method is used to delete mail flow rule setting.
      * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StatusPDto DeleteMailflowRule(string ruleName)
        {
            
            return null;
        }

        /**
        * This method is used to enable/disable mail flow rule setting.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StatusPDto EnableDisableMailFlowRule(ExchangeMailflowPDto mailflowRule)
        {
            
            return null;
        }

        #endregion 

        /**
         * This method is used to check distribution group creation is feasible or not.
         * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual ExchangeBulkDistributionGroupListPDto GetBulkDistributionListCreationFeasibility(ExchangeBulkDistributionGroupListPDto DistributionGroups)
        {
            
            // The base version returns null rather than the input list, so a caller must not
            // assume each group gets a feasibility result.
            return null;
        }
        #region List Settings

        /**
        * This method is used to create Distribution List.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto CreateList(ExchangeGroupSettingPDto groupInfo)
        {
            
            return null;
        }
        /**
        * This method is used to Remove Distribution List.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveList(ExchangeGroupSettingPDto groupInfo)
        {
            
            return null;
        }

        /**
        * This method is used to Add memeber to Distribution List.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddMemberToList(ExchangeGroupSettingPDto groupInfo)
        {
            
            return null;
        }

        /**
        * This method is used to Add memeber to Distribution List.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddMemberToListBulk(ExchangeGroupSettingPDto groupInfo, MemberListPDto memberListPDto)
        {
          
            return null;
        }

        /**
        * This method is used to Remove memeber to Distribution List.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveMemberFromList(ExchangeGroupSettingPDto groupInfo)
        {
            
            return null;
        }

        /**
        * This method is used to Remove memeber from Distribution List.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveMemberFromListBulk(ExchangeGroupSettingPDto groupInfo, MemberListPDto memberListPDto)
        {
            
            return null;
        }
        /**
        * This method is used to Get members of the Distribution List.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual MemberListPDto GetListMembers(ExchangeGroupSettingPDto groupInfo)
        {
            
            return null;
        }

        /**
        * This method is used to Get all the Distribution List.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual ExchangeDistributionGroupListPDto GetAllLists(ExchangeGroupSettingPDto groupInfo)
        {
            
            return null;
        }


        /**
        * This method is used to Get the count of Distribution Lists.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto GetListCount(ExchangeGroupSettingPDto groupInfo)
        {
           
            // The count comes back inside a StatusPDto; the base version returns null, so a caller
            // must check for null before reading it.
            return null;
        }

        /**
         * This method is used to update  Distribution List attributes.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdateListSettings(ExchangeGroupSettingPDto groupInfo, ExchAdvancePropertiesPDto oProperties)
        {
          
            return null;
        }
        /**
         * This method is used to get  Distribution List attributes.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual ExchAdvancePropertiesPDto GetListSettings(ExchangeGroupSettingPDto groupInfo)
        {
            
            return null;
        }

        /**
         * This method is used to check whether a user is member of a Distribution List.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto IsUserMemberOfGroup(ExchangeMailboxSettingsPDto mailboxInfo)
        {
            
            return null;
        }

        /**
         * This method is used to update  Distribution List manager.
        * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdateListAdministrator(ExchangeGroupSettingPDto groupInfo)
        {
           
            return null;
        }

        /**
       * This method is used to add  Distribution group manager.
      * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddListAdministrators(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            
            return null;
        }
        /**
       * This method is used to get Distribution List managers.
      * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual MemberListPDto GetListAdministrators(ExchangeGroupSettingPDto groupInfo)
        {
            
            return null;
        }
        /**
       * This method is used to remove Distribution List managers.
      * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveListAdministrators(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
          
            return null;
        }

        /**
       * This method is used to get Distribution List email addresses.
      * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual EmailAddressListPDto GetListEmailAddresses(ExchangeGroupSettingPDto groupInfo)
        {
            
            return null;
        }

        /**
       * This method is used to add Distribution List email addresses.
      * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddListEmailAddress(ExchangeGroupSettingPDto groupInfo)
        {
          
            return null;
        }
        /**
       * This method is used to Delete Distribution List email addresses.
      * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto DeleteListEmailAddress(ExchangeGroupSettingPDto groupInfo)
        {
            
            return null;
        }

        /**
      * This method is used to Set Distribution List Primary Email address.
     * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto SetListPrimaryEmailAddress(ExchangeGroupSettingPDto groupInfo)
        {
           
            return null;
        }

        /**
     * This method is used to get Distribution List Accepted senders.
    * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual ExchangeRecipientListPDto GetListAcceptedSenders(ExchangeGroupSettingPDto groupInfo)
        {
           
            return null;
        }

        /**
      * This method is used to Add Distribution List Accepted senders.
     * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddListAcceptedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
           
            return null;
        }

        /**
      * This method is used to Remove Distribution List Accepted senders.
     * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveListAcceptedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
         
            return null;
        }
        /**
     * This method is used to get Distribution List Rejected senders.
    * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual ExchangeRecipientListPDto GetListRejectedSenders(ExchangeGroupSettingPDto groupInfo)
        {
           
            return null;
        }

        /**
      * This method is used to Add Distribution List Rejected senders.
     * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddListRejectedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
           
            return null;
        }

        /**
      * This method is used to Remove Distribution List Rejected senders.
     * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveListRejectedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
           
            return null;
        }

        /**
        * This method is used to Get List send on behalf users.
       * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual ExchangeRecipientListPDto GetListsSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo)
        {
            
            return null;
        }
        /**
     * This method is used to Add List send on behalf users.
    * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddListSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
           
            return null;
        }
        /**
      * This method is used to Remove List send on behalf users.
     * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveListSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
          
            return null;
        }

        /**
        * This method is used to Add List send as permission.
       * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddListSendAsPermission(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto permissionUsers)
        {

            return null;
        }

        /**
       * This method is used to Remove List send as permission.
      * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveListSendAsPermission(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto permissionUsers)
        {

            return null;
        }

        /**
        * This method is used to Get List send as permission.
       * */
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual ExchangePermissionUserListPDto GetListSendAsPermission(ExchangeGroupSettingPDto groupInfo)
        {
            // Like the other list helpers, the base version returns null instead of an empty list,
            // so callers must check for null before iterating.
            return null;
        }
        #endregion
    }
}
