/*
 * Runs Exchange administration tasks against remote PowerShell: public folder mailboxes, mailbox
 * databases, resource mailboxes with their delegates and booking-policy users, ad hoc reports,
 * protocol details, Outlook Anywhere, organization address lists and the content filter. Each
 * method builds a command with HCRemotePowerShell.Cmd and sends it through m_PowerShell, or
 * through m_PublicFolder for public folder work, then reads the results back as strings with
 * HCRemotePowerShell.Prop. Boolean outcomes become a status through Done, and failures go through
 * Failed, usually carrying the shell's ErrorMsg. Checks on IsExchange2010 choose between the 2010
 * cmdlets and parameters and the later ones. Organization-scoped calls turn their settings into an
 * OU with OrganizationOU(x, AD(x)).
 */
namespace BRARENEX.Worker.ExchangeServer
{
    using BRARENEX.Common.Constants;
    using BRARENEX.Common.Logging;
    using BRARENEX.Common.Provisioning.Dtos;
    using BRARENEX.Common.Provisioning.Dtos.Exchange;
    using System;
    using System.Collections.Generic;
    using System.DirectoryServices;
    using System.Linq;
    using System.Management.Automation;
    using System.Management.Automation.Runspaces;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography.X509Certificates;
    using BRARENEX.Worker.ExchangeServer.PS;

    public abstract partial class ExchangServerBase : IDisposable
    {
        /// <summary>Exchange 2010 keeps public folders in public folder databases; mailboxes hold them from 2013 on.</summary>
        private T PublicFolderMailboxesRefused<T>(T status) where T : StatusPDto
        {
            // The method is generic, so each caller gets back its own DTO type carrying the
            // message. PublicFolderMailboxes gets a recipient list, and the move and
            // default-mailbox setters get a plain status.
            return Failed(status, "Public folder mailboxes need Exchange 2013 or later");
        }

        /// <summary>The public folder mailboxes, those under the OU when one is given.</summary>
        private ExchangeRecipientListPDto PublicFolderMailboxes(string ou)
        {
            // The list echoes the OU it was asked for, including null. Callers can see which scope
            // the answer covers, even on failure.
            ExchangeRecipientListPDto list = new ExchangeRecipientListPDto { OrganizationOU = ou };
            // The version is checked before the connection. On Exchange 2010 the refusal comes
            // back even when the public folder shell is down.
            if (IsExchange2010)
                return PublicFolderMailboxesRefused(list);
            // Public folder work uses its own shell, m_PublicFolder, not m_PowerShell. Its
            // connection state and error text are the ones reported here.
            if (!m_PublicFolder.Connected)
                return Failed(list, m_PublicFolder.ErrorMsg);
            // A null result from Get is treated as no mailboxes. RecipientTypeDetails is checked
            // again on each object, and only PublicFolderMailbox entries are kept.
            // IsExcludedFromServingHierarchy is true only when the property's text is exactly
            // "True".
            foreach (PSObject mailbox in m_PublicFolder.Get(HCRemotePowerShell.Cmd("Get-Mailbox", "PublicFolder", true, "OrganizationalUnit", ou, "ResultSize", "Unlimited")) ?? new PSObject[0])
                if (HCRemotePowerShell.Prop(mailbox, "RecipientTypeDetails") == "PublicFolderMailbox")
                    list.ExchangeRecipients.Add(new ExchangeRecipientPDto(HCRemotePowerShell.Prop(mailbox, "PrimarySmtpAddress"), HCRemotePowerShell.Prop(mailbox, "DisplayName"))
                    {
                        Name = HCRemotePowerShell.Prop(mailbox, "Name"),
                        DistinguishedName = HCRemotePowerShell.Prop(mailbox, "DistinguishedName"),
                        RecipientType = "PublicFolderMailbox",
                        IsExcludedFromServingHierarchy = HCRemotePowerShell.Prop(mailbox, "IsExcludedFromServingHierarchy") == "True"
                    });
            // Count is taken after the filter, so it matches the recipients actually added.
            list.Count = list.ExchangeRecipients.Count;
            return list;
        }

        /// <summary>The names of the organization's objects of an address-list noun: its name, or its name and a word.</summary>
        private List<string> OrganizationAddressObjects(string noun, string szOrgName)
        {
            // Every object of the noun is fetched and then matched on the client. For the org
            // "Contoso", the names "Contoso" and "contoso GAL" match, but "ContosoX" and
            // "Contoso-Users" do not. The trailing space in the prefix keeps out other
            // organizations whose names merely begin the same way. Objects with a null Name are
            // skipped.
            return (m_PowerShell.Get(HCRemotePowerShell.Cmd("Get-" + noun)) ?? new PSObject[0]).Select(o => HCRemotePowerShell.Prop(o, "Name"))
                .Where(n => n != null && (n.Equals(szOrgName, StringComparison.OrdinalIgnoreCase) || n.StartsWith(szOrgName + " ", StringComparison.OrdinalIgnoreCase))).ToList();
        }

        /// <summary>A mailbox's protocols, name and size (in MB).</summary>
        private ExchangeMailboxProtocolPDto Protocols(PSObject mailbox)
        {
            // The alias is the identity for both follow-up queries. Each mailbox therefore costs
            // two more round trips.
            string alias = HCRemotePowerShell.Prop(mailbox, "Alias");
            PSObject protocols = m_PowerShell.GetOne(HCRemotePowerShell.Cmd("Get-CASMailbox", "Identity", alias));
            ExchangeMailboxStatsPDto stats = m_PowerShell.GetMailboxStatistics(alias, false);
            // A missing statistics object or size gives an empty string. It then has no '(' and is
            // counted as 0 bytes.
            string size = stats == null || stats.TotalItemSize == null ? string.Empty : stats.TotalItemSize;
            double bytes;
            int open = size.IndexOf('(');
            // Only the digits after '(' are kept and parsed as bytes. For "1.5 GB (1,610,612,736
            // bytes)" this gives "1610612736", and dividing by 1024*1024 gives 1536 MB. If nothing
            // follows the parenthesis, the digit string is empty, TryParse fails and bytes stays
            // 0.
            double.TryParse(open < 0 ? "0" : new string(size.Substring(open).Where(char.IsDigit).ToArray()), out bytes);
            // The protocol flags are copied as the strings the shell returns, not as booleans.
            // TotalItemSize is a double in MB and keeps its fractional part.
            return new ExchangeMailboxProtocolPDto
            {
                UserName = alias,
                EmailAddress = HCRemotePowerShell.Prop(mailbox, "PrimarySmtpAddress"),
                DisplayName = HCRemotePowerShell.Prop(mailbox, "DisplayName"),
                OWAEnabled = HCRemotePowerShell.Prop(protocols, "OWAEnabled"),
                POPEnabled = HCRemotePowerShell.Prop(protocols, "PopEnabled"),
                IMAPEnabled = HCRemotePowerShell.Prop(protocols, "ImapEnabled"),
                MAPIEnabled = HCRemotePowerShell.Prop(protocols, "MAPIEnabled"),
                ActiveSyncEnabled = HCRemotePowerShell.Prop(protocols, "ActiveSyncEnabled"),
                LinkedMasterAccount = HCRemotePowerShell.Prop(mailbox, "LinkedMasterAccount"),
                TotalItemSize = bytes / (1024 * 1024)
            };
        }

        /// <summary>
        /// NoInlining keeps each member in its own stack frame. The public folder mailboxes of the
        /// organization (Get-Mailbox -PublicFolder under its OU), all when it names none; Exchange
        /// 2010 has none and answers an error status.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeRecipientListPDto GetPublicFolderMailboxes(ExchangePFSettingPDto pfInfo)
        {
            // The OU is resolved only when the settings name an organization or an OU. When both
            // are empty, null is passed, which is the unscoped query.
            return PublicFolderMailboxes(string.IsNullOrEmpty(pfInfo.OrganizationName) && string.IsNullOrEmpty(pfInfo.OrganizationOU) ? null : OrganizationOU(pfInfo, AD(pfInfo)));
        }

        /// <summary>
        /// All public folder mailboxes of the server, whatever organization the settings name, as
        /// the non-Ex variant answers them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeRecipientListPDto GetPublicFolderMailboxesEx(ExchangePFSettingPDto pfInfo)
        {
            // This takes the same path as GetPublicFolderMailboxes with the OU always null, so the
            // settings never change the result.
            return PublicFolderMailboxes(null);
        }

        /// <summary>
        /// Moves the public folder mailbox PFMailbox to the database MailboxDatabase (New-MoveRequest).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto MovePublicFolderMailbox(ExchangePFSettingPDto pfInfo)
        {
            // The refusal comes before any command is sent. On later versions, a true Run means
            // the move request was created; the move itself then proceeds on the server.
            if (IsExchange2010)
                return PublicFolderMailboxesRefused(new StatusPDto());
            return m_PublicFolder.Run(HCRemotePowerShell.Cmd("New-MoveRequest", "Identity", pfInfo.PFMailbox, "TargetDatabase", pfInfo.MailboxDatabase))
                ? new StatusPDto() : Failed(new StatusPDto(), m_PublicFolder.ErrorMsg);
        }

        /// <summary>
        /// The mailbox databases with their state (Get-MailboxDatabase -Status).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeDatabaseListPDto GetMailboxDatabases()
        {
            // The database list is created up front, so callers get a non-null list both on
            // failure and when there are no databases.
            ExchangeDatabaseListPDto list = new ExchangeDatabaseListPDto { ExchangeDatabases = new List<ExchangeDatabasePDto>() };
            if (!m_PowerShell.Connected)
                return Failed(list, m_PowerShell.ErrorMsg);
            // The Status switch matters because Exchange fills in Mounted only when -Status is
            // given. The booleans are true only for the exact text "True".
            foreach (PSObject database in m_PowerShell.Get(HCRemotePowerShell.Cmd("Get-MailboxDatabase", "Status", true)) ?? new PSObject[0])
                list.ExchangeDatabases.Add(new ExchangeDatabasePDto
                {
                    Name = HCRemotePowerShell.Prop(database, "Name"),
                    Server = HCRemotePowerShell.Prop(database, "Server"),
                    DatabasePath = HCRemotePowerShell.Prop(database, "EdbFilePath"),
                    LogFolderPath = HCRemotePowerShell.Prop(database, "LogFolderPath"),
                    Mounted = HCRemotePowerShell.Prop(database, "Mounted") == "True",
                    MountAtStartup = HCRemotePowerShell.Prop(database, "MountAtStartup") == "True"
                });
            list.Count = list.ExchangeDatabases.Count;
            return list;
        }

        /// <summary>
        /// Create (then mount), delete, mount and dismount the database Name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto CreateExchangeDatabaseEx(ExchangeDatabasePDto mbxDatbasePDto)
        {
            // On the server named, else on the one the shell talks to; mounted once made, so mailboxes can go in.
            string server = string.IsNullOrEmpty(mbxDatbasePDto.Server) ? m_szRpsHost.Split('.')[0] : mbxDatbasePDto.Server;
            // With no Server named, the shell host's first label is used: "ex01.contoso.local"
            // gives "ex01". Empty path fields become null. A failed creation returns before any
            // mount is attempted.
            if (!m_PowerShell.Run(HCRemotePowerShell.Cmd("New-MailboxDatabase", "Name", mbxDatbasePDto.Name, "Server", server,
                "EdbFilePath", string.IsNullOrEmpty(mbxDatbasePDto.DatabasePath) ? null : mbxDatbasePDto.DatabasePath,
                "LogFolderPath", string.IsNullOrEmpty(mbxDatbasePDto.LogFolderPath) ? null : mbxDatbasePDto.LogFolderPath)))
                return Failed(new StatusPDto(), m_PowerShell.ErrorMsg);
            // The outcome of the mount is the result. A database that was created but fails to
            // mount is reported as a failure, even though it now exists.
            return MountExchangeDatabase(mbxDatbasePDto);
        }

        /// <summary>
        /// The database is identified by Name only; the DTO's Server and paths are not used.
        /// Confirm false lets removal run without an interactive prompt.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto DeleteExchangeDatabase(ExchangeDatabasePDto mbxDatbasePDto)
        {
            return Done(m_PowerShell.Run(HCRemotePowerShell.Cmd("Remove-MailboxDatabase", "Identity", mbxDatbasePDto.Name, "Confirm", false)));
        }

        /// <summary>
        /// No Confirm argument is passed here, unlike delete and dismount.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto MountExchangeDatabase(ExchangeDatabasePDto mbxDatbasePDto)
        {
            return Done(m_PowerShell.Run(HCRemotePowerShell.Cmd("Mount-Database", "Identity", mbxDatbasePDto.Name)));
        }

        /// <summary>
        /// Confirm false suppresses the prompt that dismounting raises, so the call can run
        /// unattended.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto DismountExchangeDatabase(ExchangeDatabasePDto mbxDatbasePDto)
        {
            return Done(m_PowerShell.Run(HCRemotePowerShell.Cmd("Dismount-Database", "Identity", mbxDatbasePDto.Name, "Confirm", false)));
        }

        /// <summary>
        /// Returns the input list, each organization with the database of its first mailbox
        /// (IsDatabaseSync false when it has none).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeOrganizationListPDto SyncOrgMailboxDatabase(ExchangeOrganizationListPDto orgLis)
        {
            // The caller's list object is both edited in place and returned, on success and on
            // failure alike.
            if (!m_PowerShell.Connected)
                return Failed(orgLis, m_PowerShell.ErrorMsg);
            // A null Organizations collection is treated as empty, so the list comes back
            // unchanged.
            foreach (OrganizationPDto org in orgLis.Organizations ?? new List<OrganizationPDto>())
            {
                // The database of the organization's first mailbox.
                PSObject first = (m_PowerShell.Get(HCRemotePowerShell.Cmd("Get-Mailbox", "OrganizationalUnit", OrganizationOU(org, AD(org)), "ResultSize", "Unlimited")) ?? new PSObject[0]).FirstOrDefault();
                // IsDatabaseSync is set before the skip. An organization with no mailboxes gets
                // false, while its MailboxDatabaseName and FirstMailbox keep whatever values they
                // already had.
                org.IsDatabaseSync = first != null;
                if (first == null)
                    continue;
                // All of the OU's mailboxes are fetched, but only the first one returned by the
                // server is used. Its Database and PrimarySmtpAddress are copied as text.
                org.MailboxDatabaseName = HCRemotePowerShell.Prop(first, "Database");
                org.FirstMailbox = HCRemotePowerShell.Prop(first, "PrimarySmtpAddress");
            }
            return orgLis;
        }

        /// <summary>
        /// A room, or equipment when MailboxType says so, named UserName in the organization; an
        /// existing name or address is refused.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual MailboxStatusPDto CreateResourceMailbox(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            // The address is worked out before the connection check, so the same value serves both
            // the duplicate check and the creation call.
            string email = EmailOf(mbxSettingsPDto);
            if (!m_PowerShell.Connected)
                return Failed(new MailboxStatusPDto(), m_PowerShell.ErrorMsg);
            // Either check on its own refuses the request: a mailbox already known by UserName, or
            // the address already in use.
            if (m_PowerShell.CheckMailboxExists(mbxSettingsPDto.UserName) || m_PowerShell.IsEmailExists(email))
                return Failed(new MailboxStatusPDto(), "The mailbox " + email + " exists already");
            // The same UserName goes into three successive name arguments. The mailbox is placed
            // in the organization's OU and in the requested database, and MailboxType is passed
            // through.
            PSObject mailbox = m_PowerShell.CreateUserResourceMailbox(mbxSettingsPDto.MailDomainName, OrganizationOU(mbxSettingsPDto, AD(mbxSettingsPDto)),
                mbxSettingsPDto.MailboxDatabase, mbxSettingsPDto.UserName, mbxSettingsPDto.UserName, mbxSettingsPDto.UserName, mbxSettingsPDto.UserPassword,
                null, null, email, mbxSettingsPDto.MailboxType);
            // A null object means creation failed; the shell's ErrorMsg carries the reason.
            if (mailbox == null)
                return Failed(new MailboxStatusPDto(), m_PowerShell.ErrorMsg);
            // Calendar processing is changed only when the limit is positive; zero or a negative
            // value leaves it as it is. If this step fails, the mailbox already exists but the
            // result is a failure.
            if (mbxSettingsPDto.MaximumDurationInMinutes > 0 && !m_PowerShell.Run(HCRemotePowerShell.Cmd("Set-CalendarProcessing", "Identity", mbxSettingsPDto.UserName,
                "MaximumDurationInMinutes", mbxSettingsPDto.MaximumDurationInMinutes)))
                return Failed(new MailboxStatusPDto(), m_PowerShell.ErrorMsg);
            // The account name and primary address are read from the object that creation
            // returned.
            return new MailboxStatusPDto { SamAccountName = HCRemotePowerShell.Prop(mailbox, "SamAccountName"), ReturnedObject = HCRemotePowerShell.Prop(mailbox, "PrimarySmtpAddress") };
        }

        /// <summary>
        /// The path is built as Path plus "\" plus Name, with trailing backslashes trimmed from
        /// Path first. Path "\Sales\" and Name "Q1" give "\Sales\Q1", and an empty Path gives
        /// "\Q1". Count is 1 when GetOne finds the folder and 0 otherwise, and ReturnedObject
        /// echoes the path that was tried.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto CheckPublicFolderExists(OrganizationalUnitPDto orgUnitPDto)
        {
            // The folder Name under Path, else under the root.
            string path = (string.IsNullOrEmpty(orgUnitPDto.Path) ? string.Empty : orgUnitPDto.Path.TrimEnd('\\')) + "\\" + orgUnitPDto.Name;
            if (!m_PublicFolder.Connected)
                return Failed(new StatusPDto(), m_PublicFolder.ErrorMsg);
            return new StatusPDto { Count = m_PublicFolder.GetOne(HCRemotePowerShell.Cmd("Get-PublicFolder", "Identity", path)) == null ? 0 : 1, ReturnedObject = path };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto SetPublicFolderPermissionsForUser(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            // The user reads the public folder hierarchy from DefaultPublicFolderMailbox.
            if (IsExchange2010)
                return PublicFolderMailboxesRefused(new StatusPDto());
            // This runs through m_PowerShell, not m_PublicFolder, because it edits the user's own
            // mailbox. IdentityOf picks the mailbox from the settings.
            return Done(m_PowerShell.Run(HCRemotePowerShell.Cmd("Set-Mailbox", "Identity", IdentityOf(mbxSettingsPDto), "DefaultPublicFolderMailbox", mbxSettingsPDto.DefaultPublicFolderMailbox)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ResourceMailboxListPDto GetResourceMailboxList(ExchangeOrganizationPDto exgOrgPDto)
        {
            // The connection is checked here, and the scoped, filtered listing is left to the
            // shell helper. SearchCriteria and SearchCriteriaValue are passed through as given.
            if (!m_PowerShell.Connected)
                return Failed(new ResourceMailboxListPDto(), m_PowerShell.ErrorMsg);
            return m_PowerShell.GetResourceMailboxList(OrganizationOU(exgOrgPDto, AD(exgOrgPDto)), exgOrgPDto.SearchCriteria, exgOrgPDto.SearchCriteriaValue);
        }

        /// <summary>
        /// The delegates and the booking-policy users (BookInPolicy, RequestInPolicy,
        /// RequestOutOfPolicy) of the resource mailbox, in its calendar processing; users named by
        /// their addresses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            // The delegates join those there are; how requests reach them stays as it is.
            ResourceDelegateListPDto current = m_PowerShell.GetResourceDelegates(IdentityOf(exgMbxMailboxSettingsPDto), exgMbxMailboxSettingsPDto.OrganizationOU);
            // The read of the current settings doubles as an existence check. A null result ends
            // the call before any delegate is changed.
            if (current == null)
                return Failed(new StatusPDto(), "The mailbox " + IdentityOf(exgMbxMailboxSettingsPDto) + " does not exist");
            return Done(m_PowerShell.AddDelegatesForResourceMailbox(IdentityOf(exgMbxMailboxSettingsPDto), toUsers.ExchangeRecipients, exgMbxMailboxSettingsPDto.OrganizationOU,
                current.ForwardToDelegates, current.AcceptOrDeclineBookingRequestsAutomatically));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdateDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            // This follows the same two steps as AddDelegatesForResourceMailbox: read the current
            // processing settings, then pass ForwardToDelegates and
            // AcceptOrDeclineBookingRequestsAutomatically back with the recipients.
            ResourceDelegateListPDto current = m_PowerShell.GetResourceDelegates(IdentityOf(exgMbxMailboxSettingsPDto), exgMbxMailboxSettingsPDto.OrganizationOU);
            if (current == null)
                return Failed(new StatusPDto(), "The mailbox " + IdentityOf(exgMbxMailboxSettingsPDto) + " does not exist");
            return Done(m_PowerShell.UpdateDelegatesForResourceMailbox(IdentityOf(exgMbxMailboxSettingsPDto), toUsers.ExchangeRecipients, exgMbxMailboxSettingsPDto.OrganizationOU,
                current.ForwardToDelegates, current.AcceptOrDeclineBookingRequestsAutomatically));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ResourceDelegateListPDto GetDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto)
        {
            // A null from the getter becomes a failed list of the same DTO type, naming the
            // identity that was looked up.
            return m_PowerShell.GetResourceDelegates(IdentityOf(exgMbxMailboxSettingsPDto), exgMbxMailboxSettingsPDto.OrganizationOU)
                ?? Failed(new ResourceDelegateListPDto(), "The mailbox " + IdentityOf(exgMbxMailboxSettingsPDto) + " does not exist");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveDelegatesForResourceMailbox(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            // No settings are read first here. Any problem, including a missing mailbox, surfaces
            // only as a false outcome turned into a status by Done.
            return Done(m_PowerShell.RemoveDelegates(IdentityOf(exgMbxMailboxSettingsPDto), toUsers.ExchangeRecipients, exgMbxMailboxSettingsPDto.OrganizationOU));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddResourceMailboxBookInPolicyRequest(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            // BookInPolicy, RequestInPolicy and RequestOutOfPolicy each have an add, get and
            // remove trio. Each trio passes IdentityOf and the OrganizationOU to the helper for
            // its list; only the getters turn a null into a "does not exist" failure.
            return Done(m_PowerShell.AddResourceBookInPolicyUsers(IdentityOf(mbxSettingsPDto), toUsers.ExchangeRecipients, mbxSettingsPDto.OrganizationOU));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PolicyUserListPDto GetResourceMailboxBookInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            return m_PowerShell.GetBookInPolicyUsers(IdentityOf(mbxSettingsPDto), mbxSettingsPDto.OrganizationOU)
                ?? Failed(new PolicyUserListPDto(), "The mailbox " + IdentityOf(mbxSettingsPDto) + " does not exist");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveResourceMailboxBookInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return Done(m_PowerShell.RemoveBookInPolicyUsers(IdentityOf(mbxSettingsPDto), toUsers.ExchangeRecipients, mbxSettingsPDto.OrganizationOU));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddResourceMailboxRequestInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            // Recipients are passed as the whole ExchangeRecipients collection; how each one is
            // resolved is left to the helper.
            return Done(m_PowerShell.AddRequestInPolicyUsers(IdentityOf(mbxSettingsPDto), toUsers.ExchangeRecipients, mbxSettingsPDto.OrganizationOU));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PolicyUserListPDto GetResourceMailboxRequestInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            return m_PowerShell.GetRequestInPolicyUsers(IdentityOf(mbxSettingsPDto), mbxSettingsPDto.OrganizationOU)
                ?? Failed(new PolicyUserListPDto(), "The mailbox " + IdentityOf(mbxSettingsPDto) + " does not exist");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveResourceMailboxRequestInPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return Done(m_PowerShell.RemoveRequestInPolicyUsers(IdentityOf(mbxSettingsPDto), toUsers.ExchangeRecipients, mbxSettingsPDto.OrganizationOU));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto AddResourceMailboxOutPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            // The name differs from the helper's: this add maps to the RequestOutOfPolicy list.
            return Done(m_PowerShell.AddRequestOutOfPolicyUsers(IdentityOf(mbxSettingsPDto), toUsers.ExchangeRecipients, mbxSettingsPDto.OrganizationOU));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual PolicyUserListPDto GetResourceMailboxOutPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto)
        {
            return m_PowerShell.GetRequestOutOfPolicyUsers(IdentityOf(mbxSettingsPDto), mbxSettingsPDto.OrganizationOU)
                ?? Failed(new PolicyUserListPDto(), "The mailbox " + IdentityOf(mbxSettingsPDto) + " does not exist");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto RemoveResourceMailboxOutPolicyUsers(ExchangeMailboxSettingsPDto mbxSettingsPDto, ExchangeRecipientListPDto toUsers)
        {
            return Done(m_PowerShell.RemoveRequestOutOfPolicyUsers(IdentityOf(mbxSettingsPDto), toUsers.ExchangeRecipients, mbxSettingsPDto.OrganizationOU));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdateResourceMaiboxPolicySettings(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto, ResourceMailboxPropertiesPDto oProperties)
        {
            // Only the values whose bIs...Updated flag is set are written.
            return Done(m_PowerShell.UpdateResourceMailboxSettings(IdentityOf(exgMbxMailboxSettingsPDto), oProperties));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ResourceMailboxPropertiesPDto GetResourceMaiboxPolicySettings(ExchangeMailboxSettingsPDto exgMbxMailboxSettingsPDto)
        {
            ResourceMailboxPropertiesPDto properties = new ResourceMailboxPropertiesPDto();
            // The getter fills the properties object in place. That same object is returned either
            // way, and it is marked failed when the getter answers false.
            return m_PowerShell.GetResourceMailboxSettings(IdentityOf(exgMbxMailboxSettingsPDto), properties) ? properties
                : Failed(properties, "The mailbox " + IdentityOf(exgMbxMailboxSettingsPDto) + " does not exist");
        }

        /// <summary>
        /// Runs the report's Command and answers, per object, the output fields asked for.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeGenericReportListPDto CreateGenericReport(ExchangeGenericReportInputPDto exgGenericReportPDto)
        {
            // Records starts empty, so a failed report still carries a non-null record list.
            ExchangeGenericReportListPDto report = new ExchangeGenericReportListPDto { Records = new List<Dictionary<string, string>>() };
            List<ExchangeGenericReportArgumentsPDto> fields = exgGenericReportPDto.ExchangeCustomReportOutputFields ?? new List<ExchangeGenericReportArgumentsPDto>();
            // The whole Command string becomes the command name, with no parameters added.
            System.Management.Automation.Runspaces.Command command = HCRemotePowerShell.Cmd(exgGenericReportPDto.Command);
            ICollection<PSObject> objects = m_PowerShell.Get(command);
            // A null from Get is followed by a Run of the same command. A command that succeeds
            // without output then gives an empty report rather than a failure, although in that
            // case it runs twice.
            if (objects == null && !m_PowerShell.Run(command))
                return Failed(report, m_PowerShell.ErrorMsg);
            // Every field with a value must match, ignoring case. With fields Name (no value) and
            // Database "DB01", an object whose Database is "db01" is kept and one on "DB02" is
            // skipped. Field names must be distinct, because ToDictionary throws on a repeated
            // key.
            foreach (PSObject o in objects ?? new PSObject[0])
            {
                // With the filter on, a field given a value keeps the objects whose field holds it.
                if (exgGenericReportPDto.FilterEnabled && fields.Any(f => !string.IsNullOrEmpty(f.FieldValue)
                    && !string.Equals(HCRemotePowerShell.Prop(o, f.FieldName), f.FieldValue, StringComparison.OrdinalIgnoreCase)))
                    continue;
                // The output fields asked for, else all of the object's.
                report.Records.Add(fields.Count > 0 ? fields.ToDictionary(f => f.FieldName, f => HCRemotePowerShell.Prop(o, f.FieldName))
                    : o.Properties.ToDictionary(p => p.Name, p => HCRemotePowerShell.Prop(o, p.Name)));
            }
            // RecordCount and Count both equal the number of objects kept after filtering.
            report.RecordCount = report.Count = report.Records.Count;
            return report;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeMailboxesProtocolListPDto GetUserListWithProtocolDetails(ExchangeOrganizationPDto orgDetails)
        {
            // The protocol list is created up front, so failures and empty OUs both return a
            // non-null list.
            ExchangeMailboxesProtocolListPDto list = new ExchangeMailboxesProtocolListPDto { MailboxProtocols = new List<ExchangeMailboxProtocolPDto>() };
            if (!m_PowerShell.Connected)
                return Failed(list, m_PowerShell.ErrorMsg);
            // Every mailbox in the organization's OU goes through Protocols. Each one adds a CAS
            // mailbox query and a statistics query, so the time grows with the size of the OU.
            foreach (PSObject mailbox in m_PowerShell.Get(HCRemotePowerShell.Cmd("Get-Mailbox", "OrganizationalUnit", OrganizationOU(orgDetails, AD(orgDetails)), "ResultSize", "Unlimited")) ?? new PSObject[0])
                list.MailboxProtocols.Add(Protocols(mailbox));
            list.Count = list.MailboxProtocols.Count;
            return list;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual ExchangeMailboxProtocolPDto GetUserWithProtocolDetails(ExchangeOrganizationPDto orgDetails)
        {
            // The mailbox SearchCriteriaValue names.
            PSObject mailbox = m_PowerShell.GetOne(HCRemotePowerShell.Cmd("Get-Mailbox", "Identity", orgDetails.SearchCriteriaValue));
            // SearchCriteriaValue is used directly as the Get-Mailbox identity. A null result is
            // reported as a missing mailbox.
            return mailbox == null ? Failed(new ExchangeMailboxProtocolPDto(), "The mailbox " + orgDetails.SearchCriteriaValue + " does not exist") : Protocols(mailbox);
        }

        /// <summary>
        /// Outlook Anywhere of the client access servers: external host name, authentication
        /// (ClientAuthenticationMethod on 2010, ExternalClientAuthenticationMethod later), SSL offloading.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual StatusPDto UpdateOutlookAnywhere(OutlookAnywhrPDto outLookPDto)
        {
            // On the client access server named, else the one the shell talks to; Exchange 2010 enables it where it is off.
            string server = string.IsNullOrEmpty(outLookPDto.CasServer) ? m_szRpsHost.Split('.')[0] : outLookPDto.CasServer;
            // A null result means no Outlook Anywhere object was found for that server.
            PSObject current = m_PowerShell.GetOne(HCRemotePowerShell.Cmd("Get-OutlookAnywhere", "Server", server));
            // Only on Exchange 2010 does a missing object lead to enabling the feature, using the
            // 2010 parameter name. Later versions fail instead, at the next step.
            if (current == null && IsExchange2010)
                return Done(m_PowerShell.Run(HCRemotePowerShell.Cmd("Enable-OutlookAnywhere", "Server", server, "ExternalHostname", outLookPDto.HostName,
                    "ClientAuthenticationMethod", outLookPDto.AuthenticationMode, "SSLOffloading", outLookPDto.SslOffloading)));
            if (current == null)
                return Failed(new StatusPDto(), "No Outlook Anywhere on " + server);
            // The existing object's Identity is the target. The authentication parameter name
            // changes with the version, and HostName and SslOffloading are passed as given.
            return Done(m_PowerShell.Run(HCRemotePowerShell.Cmd("Set-OutlookAnywhere", "Identity", HCRemotePowerShell.Prop(current, "Identity"), "ExternalHostname", outLookPDto.HostName,
                IsExchange2010 ? "ClientAuthenticationMethod" : "ExternalClientAuthenticationMethod", outLookPDto.AuthenticationMode, "SSLOffloading", outLookPDto.SslOffloading)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual OutlookAnywhrListPDto GetOutlookAnywhereServers(OutlookAnywhrPDto outlookAnywhrPDto)
        {
            // On failure the empty list is returned, marked with the shell's error.
            OutlookAnywhrListPDto list = new OutlookAnywhrListPDto();
            if (!m_PowerShell.Connected)
                return Failed(list, m_PowerShell.ErrorMsg);
            // An empty CasServer is turned into null before it goes into the command.
            string server = string.IsNullOrEmpty(outlookAnywhrPDto.CasServer) ? null : outlookAnywhrPDto.CasServer;
            foreach (PSObject oa in m_PowerShell.Get(HCRemotePowerShell.Cmd("Get-OutlookAnywhere", "Server", server)) ?? new PSObject[0])
                list.OutlookAnywhrList.Add(new OutlookAnywhrPDto
                {
                    CasServer = HCRemotePowerShell.Prop(oa, "Server"),
                    HostName = HCRemotePowerShell.Prop(oa, "ExternalHostname"),
                    AuthenticationMode = HCRemotePowerShell.Prop(oa, IsExchange2010 ? "ClientAuthenticationMethod" : "ExternalClientAuthenticationMethod"),
                    SslOffloading = HCRemotePowerShell.Prop(oa, "SSLOffloading") == "True",
                    RPCPath = HCRemotePowerShell.Prop(oa, "Identity")
                });
            // ServerCount and Count are both the number of entries collected.
            list.ServerCount = list.Count = list.OutlookAnywhrList.Count;
            return list;
        }

        /// <summary>
        /// Not virtual, so derived server classes cannot replace it; whether the organization's OU
        /// (under the domain) exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected short CheckVirtualOrganizationExistsInternal(string szOrgName)
        {
            // 1 or 0; -1 when the directory cannot be read.
            StatusPDto exists = CheckVirtualOrganizationExists(new ExchangeOrganizationPDto { OrganizationName = szOrgName });
            // A successful check passes its Count through: 1 when the OU is there, 0 when it is
            // not. A failed check gives -1. Count is narrowed to short.
            return (short)(exists.IsSuccess ? exists.Count : -1);
        }

        /// <summary>
        /// Not virtual; undoes an organization's creation: its address lists, and its OU when
        /// bDeleteOU is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void RevertOrgCreation(int nRevertCode, string szOrgName, string szOrgOUDn, AD.ADManager AD, bool bDeleteOU)
        {
            // A non-zero code: creation got as far as the address lists.
            if (nRevertCode > 0)
                DeleteOrganizationAddressLists(szOrgName);
            // The OU is deleted only when the flag is set, a directory manager was given and the
            // DN is non-empty. Address lists are removed before this step, and their result is not
            // checked.
            if (bDeleteOU && AD != null && !string.IsNullOrEmpty(szOrgOUDn))
                AD.DeleteOrgUnit(szOrgOUDn);
        }

        /// <summary>
        /// Not virtual; removes Exchange's default address lists, so that organizations do not see
        /// each other; true when all that existed are gone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool RemoveDefaultAddressLists()
        {
            // Lists that do not exist are skipped and do not count against ok. Because &= always
            // evaluates its right side, every existing list is still tried after an earlier
            // removal fails.
            bool ok = true;
            foreach (string name in new[] { "All Contacts", "All Groups", "All Rooms", "All Users", "Public Folders" })
                if (m_PowerShell.CheckAddressListExists(name))
                    ok &= m_PowerShell.Run(HCRemotePowerShell.Cmd("Remove-AddressList", "Identity", name, "Confirm", false));
            return ok;
        }

        /// <summary>
        /// Not virtual; removes the organization's address book policy, offline address book, global
        /// address list and address lists (named by it, or by it and a word).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool DeleteOrganizationAddressLists(string szOrgName)
        {
            // An empty, whitespace-only or over-64-character name returns false before anything is
            // removed.
            if (!IsNameAllowed(szOrgName))
                return false;
            // Policies first, as they hold the lists.
            bool ok = true;
            // The nouns are removed in this order, and each noun's matching names are fetched
            // again at the point they are removed. One failed removal clears ok but does not stop
            // the rest.
            foreach (string noun in new[] { "AddressBookPolicy", "OfflineAddressBook", "GlobalAddressList", "AddressList" })
                foreach (string name in OrganizationAddressObjects(noun, szOrgName))
                    ok &= m_PowerShell.Run(HCRemotePowerShell.Cmd("Remove-" + noun, "Identity", name, "Confirm", false));
            return ok;
        }

        /// <summary>
        /// Public but not virtual: updates the organization's address lists, global address list
        /// and offline address book; false when one fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateOrganizationAddressLists(string szOrgName)
        {
            // A disallowed name or a disconnected shell returns false before any update runs.
            if (!IsNameAllowed(szOrgName) || !m_PowerShell.Connected)
                return false;
            bool ok = true;
            // Address lists are updated first, then the global address list, then the offline
            // address book. Each object is tried even after an earlier failure.
            foreach (string noun in new[] { "AddressList", "GlobalAddressList", "OfflineAddressBook" })
                foreach (string name in OrganizationAddressObjects(noun, szOrgName))
                    ok &= m_PowerShell.Run(HCRemotePowerShell.Cmd("Update-" + noun, "Identity", name));
            return ok;
        }

        /// <summary>
        /// Private; whether an organization's name can name its address lists.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsNameAllowed(string e)
        {
            // A name the directory takes: not empty, at most 64 characters (a common name).
            return !string.IsNullOrWhiteSpace(e) && e.Length <= 64;
        }

        /// <summary>
        /// Private; the display name of the recipient e names, else e itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ResolveDisplayName(string e)
        {
            // An empty e skips the lookup. If the recipient "room1" has the display name "Room
            // One", the result is "Room One". An unknown recipient, or one without a display name,
            // gives back "room1" unchanged.
            ExchangeRecipientPDto recipient = string.IsNullOrEmpty(e) ? null : m_PowerShell.GetRecipient(e);
            // This falls back to e itself, so the result is null only when e was null.
            return recipient == null || string.IsNullOrEmpty(recipient.DisplayName) ? e : recipient.DisplayName;
        }

        /// <summary>
        /// Not virtual, so a derived class can only hide it with new. Writes the content filter's
        /// settings (Set-ContentFilterConfig) and turns its transport agent on or off.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StatusPDto SetContentFilteringSettings(ContentFilterPDto filterPDto)
        {
            // The three flags are passed as given. If the config write fails, the method returns
            // before the agent is touched.
            if (!m_PowerShell.Run(HCRemotePowerShell.Cmd("Set-ContentFilterConfig", "Enabled", filterPDto.EnableContentFiltering,
                "ExternalMailEnabled", filterPDto.EnableConFilForExternalMessages, "InternalMailEnabled", filterPDto.EnableConFilForInternalMessages)))
                return Failed(new StatusPDto(), m_PowerShell.ErrorMsg);
            // The agent that does the filtering is turned off when asked, on when filtering is.
            if (filterPDto.DisableContentFilteringAgent || filterPDto.EnableContentFiltering)
                return Done(m_PowerShell.Run(HCRemotePowerShell.Cmd(filterPDto.DisableContentFilteringAgent ? "Disable-TransportAgent" : "Enable-TransportAgent",
                    "Identity", "Content Filter Agent", "Confirm", false)));
            // With neither flag set, only the config is written and the agent keeps its current
            // state. When both flags are set, disabling wins, because the cmdlet choice tests
            // DisableContentFilteringAgent first.
            return new StatusPDto();
        }
    }
}
