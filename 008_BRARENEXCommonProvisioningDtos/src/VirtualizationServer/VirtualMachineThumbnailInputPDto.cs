namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    /// <summary>
    /// Height and Width default to zero when not supplied.
    /// </summary>
    public class VirtualMachineThumbnailInputPDto : VirtualizationServerPDto
    {
        public string VmId { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
        public string Name { get; set; }
    }
}
