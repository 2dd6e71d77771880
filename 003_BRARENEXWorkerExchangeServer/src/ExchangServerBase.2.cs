using System;
using System.Runtime.CompilerServices;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using BRARENEX.Common.Logging;

namespace BRARENEX.Worker.ExchangeServer
{
    public abstract partial class ExchangServerBase : IDisposable
    {

        #region Dynamic Group API set 

        #region Dynamic Lists 

        /// <summary>
        /// This method is not virtual, so a server-version subclass can only hide it with "new".
        /// Any call made through an ExchangServerBase reference still lands here and gets null.
        /// Callers must treat null as "not supported" rather than as an empty success.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StatusPDto CreateDynamicList(ExchangeDynamicGroupSettingPDto pDto)
        {
            return null;
        }

        /// <summary>
        /// Virtual default: returns null, meaning the server version does not support the
        /// operation. Overriding versions should return a real StatusPDto so callers can tell
        /// "unsupported" from "failed".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveDynamicList(ExchangeDynamicGroupSettingPDto groupInfo)
        {
            return null;
        }

        /// <summary>
        /// Not virtual. A subclass version is reached only when the caller holds the subclass type.
        /// Through a base reference this always returns null instead of the settings passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExchangeDynamicListAdvPropPDto GetDynamicListSettings(ExchangeDynamicListAdvPropPDto groupInfo)
        {
            return null;
        }

        /// <summary>
        /// Not virtual, so base-typed callers always get null here, even when a subclass defines
        /// its own GetDynamicListRules.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExchangeDynamicGroupRulesPDto GetDynamicListRules(ExchangeDynamicGroupRulesPDto groupInfo)
        {
            return null;
        }

        /// <summary>
        /// Not virtual and takes a bare list name. Base-typed callers always receive null, which
        /// they must not read as an empty member list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MemberListPDto GetDynamicListMembers(string szListName)
        {
            return null;
        }

        /// <summary>
        /// Not virtual. Through a base reference no update happens and the status returned is null,
        /// not a failure status.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StatusPDto UpdateDynamicListSettings(ExchangeDynamicGroupUpdateSettingsPDto groupInfo)
        {
            return null;
        }

        /// <summary>
        /// Not virtual, so a rules update made through a base reference does nothing and yields
        /// null. It takes the same DTO type as UpdateDynamicListSettings, so only the method name
        /// tells the two operations apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StatusPDto UpdateDynamicListRules(ExchangeDynamicGroupUpdateSettingsPDto groupInfo)
        {
            return null;
        }

        /// <summary>
        /// Not virtual. The rule to remove is named separately from the group DTO. Through a base
        /// reference nothing is removed and null comes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StatusPDto RemoveDynamicListRule(ExchangeDynamicGroupUpdateSettingsPDto groupInfo, string ruleName)
        {
            return null;
        }

        /// <summary>
        /// Virtual default: null, not an empty ExchangeDistributionGroupListPDto. Callers must
        /// null-check before iterating.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeDistributionGroupListPDto GetAllDynamicLists(ExchangeGroupSettingPDto groupInfo)
        {
            return null;
        }

        /// <summary>
        /// Null here means the addresses could not be read for this server version, which is not
        /// the same as a list with no addresses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual EmailAddressListPDto GetDynamicListEmailAddresses(ExchangeGroupSettingPDto groupInfo)
        {
            return null;
        }

        /// <summary>
        /// Adds one address carried inside groupInfo. The default does nothing and returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddDynamicListEmailAddress(ExchangeGroupSettingPDto groupInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto DeleteDynamicListEmailAddress(ExchangeGroupSettingPDto groupInfo)
        {
            return null;
        }

        /// <summary>
        /// Changing the primary address belongs to the version-specific override. The default
        /// leaves the address untouched and returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto SetDynamicListPrimaryEmailAddress(ExchangeGroupSettingPDto groupInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeRecipientListPDto GetDynamicListAcceptedSenders(ExchangeGroupSettingPDto groupInfo)
        {
            return null;
        }


        /// <summary>
        /// The senders to add come in toUsers, separate from the group being changed. An empty or
        /// null toUsers is never examined here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddDynamicListAcceptedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveDynamicListAcceptedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeRecipientListPDto GetDynamicListRejectedSenders(ExchangeGroupSettingPDto groupInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddDynamicListRejectedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveDynamicListRejectedSenders(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeRecipientListPDto GetDynamicListsSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo)
        {
            return null;
        }


        /// <summary>
        /// Send-on-behalf users are kept apart from Send-As permission; see
        /// AddDynamicListSendAsPermission. Each list has its own add and remove pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddDynamicListSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveDynamicListSendOnBehalfUsers(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto toUsers)
        {
            return null;
        }

        /// <summary>
        /// Send-As rights go through permissionUsers, not toUsers. The default grants nothing and
        /// returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddDynamicListSendAsPermission(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto permissionUsers)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveDynamicListSendAsPermission(ExchangeGroupSettingPDto groupInfo, ExchangeRecipientListPDto permissionUsers)
        {
            return null;
        }

        /// <summary>
        /// Returns an ExchangePermissionUserListPDto rather than the ExchangeRecipientListPDto used
        /// by the sender getters. The default is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangePermissionUserListPDto GetDynamicListSendAsPermission(ExchangeGroupSettingPDto groupInfo)
        {
            return null;
        }

        #endregion

        #region Mail Contact

        /// <summary>
        /// Returns the general properties of the new contact rather than a StatusPDto. A null
        /// result is therefore the only sign that nothing was created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchGeneralPropertiesPDto CreateContact(ExchangeContactSettingPDto contactInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto DeleteContact(ExchangeContactSettingPDto contactInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto DisableContact(ExchangeContactSettingPDto contactInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto EnableContact(ExchangeContactSettingPDto contactInfo)
        {
            return null;
        }

        /// <summary>
        /// GetContactsEx and GetContacts share the same signature and return type. Both default to
        /// null, so each override decides how the two differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeContactsListPDto GetContactsEx(ExchangeContactSettingPDto contactInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeContactsListPDto GetContacts(ExchangeContactSettingPDto contactInfo)
        {
            return null;
        }

        /// <summary>
        /// A null status here is neither "exists" nor "does not exist". Callers must handle it
        /// before deciding whether to create the contact.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto CheckContactExists(ExchangeContactSettingPDto contactInfo)
        {
            return null;
        }

        /// <summary>
        /// Overload taking advanced properties. The other UpdateContactSettings overload takes
        /// general properties, and overload resolution on the second argument's type picks between
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdateContactSettings(ExchangeContactSettingPDto contactInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchAdvancePropertiesPDto GetContactAdvancedSettings(ExchangeContactSettingPDto contactInfo)
        {
            return null;
        }

        /// <summary>
        /// Overload taking general properties. Passing null as the second argument without a cast
        /// makes the call ambiguous between the two overloads.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdateContactSettings(ExchangeContactSettingPDto contactInfo, ExchGeneralPropertiesPDto oProperties)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchGeneralPropertiesPDto GetContactGeneralSettings(ExchangeContactSettingPDto contactInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddContactAcceptedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto senders)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveContactAcceptedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto senders)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeRecipientListPDto GetMailContactAcceptedSenders(ExchangeContactSettingPDto contactInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddContactRejectedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto senders)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveContactRejectedSenders(ExchangeContactSettingPDto contactInfo, ExchangeRecipientListPDto senders)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeRecipientListPDto GetMailContactRejectedSenders(ExchangeContactSettingPDto contactInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual EmailAddressListPDto GetContactEmailAddresses(ExchangeContactSettingPDto contactInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddContactEmailAddress(ExchangeContactSettingPDto contactInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveContactEmailAddress(ExchangeContactSettingPDto contactInfo)
        {
            return null;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto SetContactPrimaryEmailAddress(ExchangeContactSettingPDto contactInfo)
        {
            return null;
        }

        #endregion

        /// <summary>
        /// Feasibility check for a bulk contact import. The default returns null instead of echoing
        /// bulkUsers, so callers cannot read per-entry results from it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeBulkMailContactListPDto GetBulkMailContactFeasibility(ExchangeSettingsPDto exchangeSettingsPDto, ExchangeBulkMailContactListPDto bulkUsers)
        {
            return null;
        }

        #endregion

        #region PF API's

        /// <summary>
        /// CreatePublicFolder and CreatePublicFolderEx share the same input. Both default to null,
        /// and each server version decides which it implements.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto CreatePublicFolder(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }

        /// <summary>
        /// Default grants no permission to domain users and returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto SetPFPermissionForDomainUsers(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto CreatePublicFolderEx(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto DeletePublicFolder(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddPublicFolderClientPermission(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemovePublicFolderClientPermission(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdatePublicFolderClientPermission(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangePFUsersListPDto GetPublicFolderClientPermission(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto MailEnablePublicFolder(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto MailDisablePublicFolder(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual EmailAddressPDto GetPFEmailAddress(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }

        /// <summary>
        /// Returns null, not a folder type. Callers must not assume a default type when this is
        /// unimplemented.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangePublicFolderPDto GetPFType(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangePublicFoldersListPDto GetPublicFoldersQuota(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }

        /// <summary>
        /// Advanced folder settings and mail settings use the same properties DTO but separate
        /// methods. Each pair must be overridden on its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdatePublicFolderSettings(ExchangePFSettingPDto pfInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchAdvancePropertiesPDto GetPublicFolderSettings(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdatePublicFolderMailSettings(ExchangePFSettingPDto pfInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchAdvancePropertiesPDto GetPublicFolderMailSettings(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual EmailAddressListPDto GetPublicFolderEmailAddresses(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddPublicFolderEmailAddress(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto DeletePublicFolderEmailAddress(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto SetPublicFolderPrimaryEmailAddress(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeRecipientListPDto GetPublicFolderAcceptedSenders(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddPublicFolderAcceptedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemovePublicFolderAcceptedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeRecipientListPDto GetPublicFolderRejectedSenders(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddPublicFolderRejectedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemovePublicFolderRejectedSenders(ExchangePFSettingPDto pfInfo, ExchangeRecipientListPDto toUsers)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PfForwardingListPDto GetPublicFolderForwardingAddresses(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }


        /// <summary>
        /// Forwarding is read as a PfForwardingListPDto but written from an
        /// ExchangeMailboxForwardingPDto. The default ignores both and returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdatePublicFolderForwardingAddresses(ExchangePFSettingPDto pfInfo, ExchangeMailboxForwardingPDto forwardingInfo)
        {
            return null;
        }

        /// <summary>
        /// Returns true without doing anything, so callers that branch on this result always take
        /// the success path unless a subclass supplies its own logic. Being protected and not
        /// virtual, it cannot be overridden, only hidden.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool HandleDomainPFDistributionGroupAndPermissions(string szOrgName, string szOrgOU)
        {
            return true;
        }

        /// <summary>
        /// Same as the domain-level handler: always true here and not virtual, so a base-typed call
        /// never reports a failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool HandlePFDistributionGroupAndPermissions(string szPFName, string szMailDomainName)
        {
            return true;
        }

        /// <summary>
        /// The flag is passed through untouched. Only an override decides whether the new mailbox
        /// is kept out of serving the folder hierarchy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto CreatePublicFolderMailbox(ExchangePFSettingPDto pfInfo, bool bIsExcludedFromServingHierarchy)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto DeletePublicFolderMailbox(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchAdvancePropertiesPDto GetPFMailboxSettings(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }

        /// <summary>
        /// Default changes nothing on the public folder mailbox and returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdatePFMailboxSettings(ExchangePFSettingPDto pfInfo, ExchAdvancePropertiesPDto oProperties)
        {
            return null;
        }

        #endregion
    }
}
