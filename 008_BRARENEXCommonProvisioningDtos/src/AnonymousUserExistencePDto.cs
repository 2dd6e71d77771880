/*
 * Reports whether a named user exists, together with a domain controller name, on top of the
 * fields inherited from StatusPDto.
 */
namespace BRARENEX.Common.Provisioning.Dtos
{
    public class AnonymousUserExistencePDto : StatusPDto
    {
        public string UserName { get; set; }
        public bool Exists { get; set; }
        public string DomainControllerName { get; set; }
    }
}
