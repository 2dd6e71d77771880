/*
 * Holds one logical drive's letter, free space and total size as settable properties, with an
 * empty parameterless constructor.
 */
namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    public class LogicalDisk
    {
        public LogicalDisk()
        {
            
        }
        public string DriveLetter { get; set; }
        /// <summary>
        /// in bytes
        /// </summary>
        public int FreeSpace { get; set; }
        public int Size { get; set; }
    }

}
