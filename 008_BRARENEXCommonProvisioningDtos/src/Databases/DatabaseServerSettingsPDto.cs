/*
 * Carries a database server's address, integer port and service file path alongside inherited
 * status fields.
 */
namespace BRARENEX.Common.Provisioning.Dtos.Databases
{
    public class DatabaseServerSettingsPDto : StatusPDto
    {
        public string DatabaseServerIP { get; set; }
        public int DatabaseServerPort { get; set; }
        public string DatabaseServerServiceFile { get; set; }
    }
}
