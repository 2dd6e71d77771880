namespace BRARENEX.Worker.ExchangeServer
{
    using BRARENEX.Common.Constants;
    using BRARENEX.Common.Logging;
    using BRARENEX.Common.Provisioning.Dtos;
    using BRARENEX.Common.Provisioning.Dtos.Exchange;
    using System;
    using System.DirectoryServices;
    using System.Management.Automation.Runspaces;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography.X509Certificates;

    public abstract partial class ExchangServerBase : IDisposable
    {
        /// <summary>
        /// NoInlining keeps each default in its own stack frame, so calls keep their own frame even
        /// though the body is tiny. Default for servers that do not override: null, not an empty
        /// list, so callers must null-check before reading results.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeRecipientListPDto GetPublicFolderMailboxes(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }

        /// <summary>
        /// Null by default, same as the non-Ex variant; an override of one does not supply the
        /// other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeRecipientListPDto GetPublicFolderMailboxesEx(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }

        /// <summary>
        /// A null StatusPDto means no move was attempted; callers must not read it as success or
        /// failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto MovePublicFolderMailbox(ExchangePFSettingPDto pfInfo)
        {
            return null;
        }

        /// <summary>
        /// Null rather than an empty database list; callers that loop over the result without a
        /// null check will throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeDatabaseListPDto GetMailboxDatabases()
        {
            return null;
        }

        /// <summary>
        /// Create, delete, mount and dismount all return null status here; only a derived server
        /// class does the work.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto CreateExchangeDatabaseEx(ExchangeDatabasePDto mbxDatbasePDto)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto DeleteExchangeDatabase(ExchangeDatabasePDto mbxDatbasePDto)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto MountExchangeDatabase(ExchangeDatabasePDto mbxDatbasePDto)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto DismountExchangeDatabase(ExchangeDatabasePDto mbxDatbasePDto)
        {
            return null;
        }

        /// <summary>
        /// Returns null, not the input list, so a caller that reassigns its list from this result
        /// loses it unless a derived class overrides.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeOrganizationListPDto SyncOrgMailboxDatabase(ExchangeOrganizationListPDto orgLis)
        {
            return null;
        }

        /// <summary>
        /// Null MailboxStatusPDto by default; no resource mailbox is created.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual MailboxStatusPDto CreateResourceMailbox(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto CheckPublicFolderExists(OrganizationalUnitPDto orgUnitPDto)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto SetPublicFolderPermissionsForUser(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ResourceMailboxListPDto GetResourceMailboxList(ExchangeOrganizationPDto exgOrgPDto)
        {
            return null;
        }

        /// <summary>
        /// The delegate and booking-policy members below all ignore their inputs and return null
        /// unless a derived class overrides them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdateDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ResourceDelegateListPDto GetDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddResourceMailboxBookInPolicyRequest(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PolicyUserListPDto GetResourceMailboxBookInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveResourceMailboxBookInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddResourceMailboxRequestInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PolicyUserListPDto GetResourceMailboxRequestInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveResourceMailboxRequestInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddResourceMailboxOutPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PolicyUserListPDto GetResourceMailboxOutPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveResourceMailboxOutPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdateResourceMaiboxPolicySettings(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ResourceMailboxPropertiesPDto oProperties)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ResourceMailboxPropertiesPDto GetResourceMaiboxPolicySettings(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto)
        {
            return null;
        }

        /// <summary>
        /// Null report list by default regardless of the report input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeGenericReportListPDto CreateGenericReport(ExchangeGenericReportInputPDto exgGenericReportPDto)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeMailboxesProtocolListPDto GetUserListWithProtocolDetails(ExchangeOrganizationPDto orgDetails)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeMailboxProtocolPDto GetUserWithProtocolDetails(ExchangeOrganizationPDto orgDetails)
        {
            return null;
        }

        /// <summary>
        /// Outlook Anywhere members return null here; a derived server class must provide the real
        /// settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdateOutlookAnywhere(OutlookAnywhrPDto outLookPDto)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual OutlookAnywhrListPDto GetOutlookAnywhereServers(OutlookAnywhrPDto outlookAnywhrPDto)
        {
            return null;
        }

        /// <summary>
        /// Not virtual, so derived server classes cannot replace it; every caller always gets 0
        /// from this class whatever organization name is passed, including null or empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected short CheckVirtualOrganizationExistsInternal(string szOrgName)
        {
            return 0;
        }

        /// <summary>
        /// Not virtual and has an empty body, so nothing is rolled back here for any revert code,
        /// and the AD manager, DN and delete-OU flag are never read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void RevertOrgCreation(int nRevertCode, string szOrgName, string szOrgOUDn, AD.ADManager AD, bool bDeleteOU)
        {
        }

        /// <summary>
        /// Not virtual; it always reports true, so callers treat removal as succeeded even though
        /// no address list is touched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool RemoveDefaultAddressLists()
        {
            return true;
        }

        /// <summary>
        /// Always true for any organization name, including null, because a derived class cannot
        /// override this non-virtual member.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool DeleteOrganizationAddressLists(string szOrgName)
        {
            return true;
        }

        /// <summary>
        /// Public but not virtual: code holding a derived instance still reaches this body and
        /// always gets true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateOrganizationAddressLists(string szOrgName)
        {
            return true;
        }

        /// <summary>
        /// Private and always true, so every name passes; derived classes cannot change this
        /// answer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsNameAllowed(string e)
        {
            return true;
        }

        /// <summary>
        /// Private and always null, so any caller must cope with a missing display name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ResolveDisplayName(string e)
        {
            return null;
        }

        /// <summary>
        /// Not virtual, so a derived class can only hide it with new, and a call through a
        /// base-typed reference still returns null here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StatusPDto SetContentFilteringSettings(ContentFilterPDto filterPDto)
        {
            return null;
        }
    }
}
