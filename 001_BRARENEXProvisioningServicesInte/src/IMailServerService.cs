using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.MailServer;
using System.ServiceModel;

namespace BRARENEX.Provisioning.Services.Interfaces
{
    /// <summary>
    /// This service is used to manage
    /// Exchange Mail Server Operations.
    /// </summary>
    [ServiceContract()]
    public interface IMailServerService
    {
        #region Mail Domain Operations

        /// <summary>
        /// This method is used to check Mail Domain Exists
        /// </summary>
        /// <param name="mailManager">This should be the complete input type with all the required properties and there values</param>
        [OperationContract] StatusPDto CheckMailDomainExists(MailDomainPDto mailManager);

        /// <summary>
        /// This method is used to create a new mail domain
        /// Accepted Server version are Exchange 2013,Smtp server is default option
        /// </summary>
        /// <param name="mailServer">This should be the complete input type with all the required properties and there values</param>
        [OperationContract] StatusPDto CreateMailDomain(MailServerPDto mailServer);

        /// <summary>
        /// This method is used to delete a domain
        /// </summary>
        /// <param name="mailManager">This should be the complete input type with all the required properties and there values</param>
        [OperationContract] StatusPDto DeleteMailDomain(MailDomainPDto mailManager);

        /// <summary>
        /// This method is used to get Mail domain setting information
        /// </summary>
        /// <param name="mailManager">This should be the complete input type with all the required properties and there values</param>
        [OperationContract] MailServerPDto GetMailDomainSettings(MailDomainPDto mailManager);

        #endregion Mail Domain Operations

        #region Mailbox operations

        /// <summary>
        /// This method is used to create a new
        /// user on the mail server.
        /// Default server type is Exchange Server 2013.
        /// </summary>
        /// <param name="mailbox">This should be the complete input type with all the required properties and there values</param>
        [OperationContract] StatusPDto CreateUser(MailboxPDto mailbox);

        /// <summary>
        /// This method is used to delete users
        /// </summary>
        /// <param name="mailbox">This should be the complete input type with all the required properties and there values</param>
        [OperationContract] StatusPDto DeleteUser(MailboxPDto mailbox);

        /// <summary>
        /// This method is used to set users information
        /// on the server I.E., user quota info can be
        /// set on the server.
        /// </summary>
        /// <param name="mailbox">This should be the complete input type with all the required properties and there values</param>
        [OperationContract] StatusPDto SetUserSettings(MailboxPDto mailbox);

        #endregion Mailbox operations

        #region Alias Operations

        /// <summary>
        /// This method is used to create user alias.
        /// since passing user alias name into the mailbox user
        /// object - causes issues with webinterface application.
        /// to creation of user addon mechanism has been opted
        /// </summary>
        /// <param name="mailbox">This should be the complete input type with all the required properties and there values</param>
        [OperationContract] StatusPDto CreateMailboxAlias(MailboxPDto mailbox);

        /// <summary>
        /// This method is used to delete user alias.
        /// </summary>
        /// /// <param name="mailbox">This should be the complete input type with all the required properties and there values</param>
        [OperationContract] StatusPDto DeleteMailboxAlias(MailboxPDto mailbox);

        /// <summary>
        /// This method is used to get user aliases for a domain
        /// </summary>
        /// <param name="mailbox">This should be the complete input type with all the required properties and there values</param>
        [OperationContract] MailboxAliasesPDto GetMailboxAliases(MailboxPDto mailbox);

        #endregion Alias Operations

        #region Distribution list operations

        /// <summary>
        /// This method is used to create a new
        /// distribution list on exchange server.
        /// additonally it can single or multiple
        /// member details to distribution list.
        /// </summary>
        /// <param name="distributionList">This should be the complete input type with all the required properties and there values</param>
        [OperationContract] StatusPDto CreateList(DistributionListPDto distributionList);

        /// <summary>
        /// This method is used to delete a distribution list.
        /// </summary>
        /// <param name="distributionList">This should be the complete input type with all the required properties and there values</param>
        [OperationContract] StatusPDto DeleteList(DistributionListPDto distributionList);

        /// <summary>
        /// This method is used to add users to distribution
        /// list
        /// </summary>
        /// <param name="distributionList">This should be the complete input type with all the required properties and there values</param>
        [OperationContract] StatusPDto AddUserToList(DistributionListPDto distributionList);

        /// <summary>
        /// This method is used to remove users from
        /// distribution list
        /// </summary>
        /// <param name="distributionList">This should be the complete input type with all the required properties and there values</param>
        [OperationContract] StatusPDto RemoveUserFromList(DistributionListPDto distributionList);

        /// <summary>
        /// This method is used to get all distribution list created
        /// under a specific domain
        /// </summary>
        /// <param name="mailManager">This should be the complete input type with all the required properties and there values</param>
        [OperationContract] DistributionListsPDto GetAllLists(MailDomainPDto mailManager);

        /// <summary>
        /// This method is used to get list members
        /// for a specific distribution list
        /// </summary>
        /// <param name="distributionList">This should be the complete input type with all the required properties and there values</param>
        [OperationContract] DistributionListMembersPDto GetListMembers(DistributionListPDto distributionList);

        #endregion Distribution list operations

        #region Mailbox information

        /// <summary>
        /// Lists the mailboxes of the domain in MailDomainPDto.
        /// </summary>
        [OperationContract] ServerMailBoxesListPDto GetUserList(MailDomainPDto mailManager);

        /// <summary>
        /// Read counterpart of SetUserSettings; it takes and returns MailboxPDto.
        /// </summary>
        [OperationContract] MailboxPDto GetUserSettings(MailboxPDto mailbox);

        /// <summary>
        /// Lists mail domains; the filtering comes from the MailDomainPDto the caller passes.
        /// </summary>
        [OperationContract] MailDomainListPDto ListMailDomain(MailDomainPDto mailManager);

        #endregion Mailbox information

        /// <summary>
        /// Backs up mail domains and returns an RbxErrorsPDto so failures can be reported per
        /// domain instead of as one status; the Rbx types are fully qualified because their
        /// namespace is not imported here.
        /// </summary>
        [OperationContract] BRARENEX.Common.Provisioning.Dtos.Rbx.RbxErrorsPDto RbxBackupMailServer(BRARENEX.Common.Provisioning.Dtos.Rbx.RbxMailDomainsPDto input);
    }
}
