namespace BRARENEX.Common.Provisioning.Dtos.MailServer
{
    /// <summary>
    /// One mailbox of a mail domain: UserName is the part before the @ of its address, MailboxSize
    /// (inherited) its quota in MB, AliasName the other address that CreateMailboxAlias and
    /// DeleteMailboxAlias take (an alias goes in through the mailbox, not as a mailbox setting).
    /// </summary>
    public class MailboxPDto : MailDomainPDto
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string AliasName { get; set; }
    }
}
