/*
 * Describes one persistent chat policy: a name, a description and an enable flag, with no status
 * fields.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Skype
{
    public class PersistentChatPolicyPDto
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public bool EnablePersistentChat { get; set; }
    }
}
