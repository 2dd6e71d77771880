/*
 * Extends StatusPDto with one password string, which stays null until a caller sets it.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Amazon
{
    public class AmazonAdministratorPasswordPDto : StatusPDto
    {
        public string Password { get; set; }
    }
}
