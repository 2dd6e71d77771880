/*
 * Sends mail domain, mailbox, alias, distribution list and backup requests to a back end from
 * MailServerFactory.Create, chosen by the MailServerType string that every input DTO carries. Each
 * method reads that property before anything else, so a null DTO throws NullReferenceException
 * before a back end is reached. Whatever the back end returns, error fields included, is passed
 * back unchanged. Nothing is caught here, unlike in Office365Service, so exceptions from the
 * factory or a back end reach the caller. The class has no fields and puts no order on the calls.
 */
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.MailServer;
using BRARENEX.Common.Provisioning.Dtos.Rbx;
using BRARENEX.Provisioning.Services.Interfaces;
using BRARENEX.Worker.MailServer;

namespace BRARENEX.Provisioning.Services
{
    /// <summary>
    /// Mail domains, mailboxes, aliases and distribution lists: each operation goes to the back end
    /// MailServerFactory gives for the MailServerType of its input.
    /// </summary>
    public class MailServerService : IMailServerService
    {
        public StatusPDto CheckMailDomainExists(MailDomainPDto mailManager)
        {
            // The result is a StatusPDto, not a bool, so whether the domain exists is reported
            // through the fields the back end sets.
            return MailServerFactory.Create(mailManager.MailServerType).CheckMailDomainExists(mailManager);
        }

        public StatusPDto CreateMailDomain(MailServerPDto mailServer)
        {
            // Creating a domain takes a MailServerPDto, the type GetMailDomainSettings returns.
            // The other domain calls take a MailDomainPDto.
            return MailServerFactory.Create(mailServer.MailServerType).CreateMailDomain(mailServer);
        }

        public StatusPDto DeleteMailDomain(MailDomainPDto mailManager)
        {
            return MailServerFactory.Create(mailManager.MailServerType).DeleteMailDomain(mailManager);
        }

        public MailServerPDto GetMailDomainSettings(MailDomainPDto mailManager)
        {
            return MailServerFactory.Create(mailManager.MailServerType).GetMailDomainSettings(mailManager);
        }

        public StatusPDto CreateUser(MailboxPDto mailbox)
        {
            // All mailbox and alias calls share the MailboxPDto type. Which of its fields each
            // call reads is decided by the back end, not here.
            return MailServerFactory.Create(mailbox.MailServerType).CreateUser(mailbox);
        }

        public StatusPDto DeleteUser(MailboxPDto mailbox)
        {
            return MailServerFactory.Create(mailbox.MailServerType).DeleteUser(mailbox);
        }

        public StatusPDto SetUserSettings(MailboxPDto mailbox)
        {
            return MailServerFactory.Create(mailbox.MailServerType).SetUserSettings(mailbox);
        }

        public StatusPDto CreateMailboxAlias(MailboxPDto mailbox)
        {
            return MailServerFactory.Create(mailbox.MailServerType).CreateMailboxAlias(mailbox);
        }

        public StatusPDto DeleteMailboxAlias(MailboxPDto mailbox)
        {
            return MailServerFactory.Create(mailbox.MailServerType).DeleteMailboxAlias(mailbox);
        }

        public MailboxAliasesPDto GetMailboxAliases(MailboxPDto mailbox)
        {
            return MailServerFactory.Create(mailbox.MailServerType).GetMailboxAliases(mailbox);
        }

        public StatusPDto CreateList(DistributionListPDto distributionList)
        {
            return MailServerFactory.Create(distributionList.MailServerType).CreateList(distributionList);
        }

        public StatusPDto DeleteList(DistributionListPDto distributionList)
        {
            return MailServerFactory.Create(distributionList.MailServerType).DeleteList(distributionList);
        }

        public StatusPDto AddUserToList(DistributionListPDto distributionList)
        {
            return MailServerFactory.Create(distributionList.MailServerType).AddUserToList(distributionList);
        }

        public StatusPDto RemoveUserFromList(DistributionListPDto distributionList)
        {
            return MailServerFactory.Create(distributionList.MailServerType).RemoveUserFromList(distributionList);
        }

        public DistributionListsPDto GetAllLists(MailDomainPDto mailManager)
        {
            // Listing the distribution lists is keyed by a MailDomainPDto, while the list-level
            // calls around it take a DistributionListPDto.
            return MailServerFactory.Create(mailManager.MailServerType).GetAllLists(mailManager);
        }

        public DistributionListMembersPDto GetListMembers(DistributionListPDto distributionList)
        {
            return MailServerFactory.Create(distributionList.MailServerType).GetListMembers(distributionList);
        }

        public ServerMailBoxesListPDto GetUserList(MailDomainPDto mailManager)
        {
            return MailServerFactory.Create(mailManager.MailServerType).GetUserList(mailManager);
        }

        public MailboxPDto GetUserSettings(MailboxPDto mailbox)
        {
            return MailServerFactory.Create(mailbox.MailServerType).GetUserSettings(mailbox);
        }

        public MailDomainListPDto ListMailDomain(MailDomainPDto mailManager)
        {
            return MailServerFactory.Create(mailManager.MailServerType).ListMailDomain(mailManager);
        }

        public RbxErrorsPDto RbxBackupMailServer(RbxMailDomainsPDto input)
        {
            // The backup call reads MailServerType from RbxMailDomainsPDto. It returns an
            // RbxErrorsPDto rather than a StatusPDto.
            return MailServerFactory.Create(input.MailServerType).RbxBackupMailServer(input);
        }
    }
}
