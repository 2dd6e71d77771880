/*
 * Thumbnail request input that extends VirtualizationServerPDto with a machine identity and a
 * size. PreviewHeight and PreviewWidth are serialization-ignored aliases that read and write
 * Height and Width.
 */
using System.Runtime.Serialization;
namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    public class VirtualMachineThumbnailInputPDto : VirtualizationServerPDto
    {
        public string VmId { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Sits alongside VmId and Name; nothing here keeps the three in agreement.
        /// </summary>
        public VirtualMachinePDto VirtualMachine { get; set; }
        [IgnoreDataMember]
        public int PreviewHeight { get { return Height; } set { Height = value; } }
        [IgnoreDataMember]
        public int PreviewWidth { get { return Width; } set { Width = value; } }
    }
}
