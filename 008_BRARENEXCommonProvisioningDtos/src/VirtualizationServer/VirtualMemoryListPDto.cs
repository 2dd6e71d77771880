/*
 * Wraps lists of virtual machine settings, virtual switches and data stores. Each list type
 * inherits StatusPDto, so a list result also carries whatever status that base class defines.
 */
using System.Collections.Generic;
using BRARENEX.Common.Provisioning.Dtos;

namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    public class VirtualMachineListPDto : StatusPDto
    {
        public IList<VirtualMachineSettingsPDto> VirtualMachines { get; set; }
    }

    public class VirtualSwitchListPDto : StatusPDto
    {
        public IList<VirtualSwitch> VirtualSwitches { get; set; }
    }

    public class DataStoreListPDto : StatusPDto
    {
        public IList<DataStore> DataStores { get; set; }
    }
}
