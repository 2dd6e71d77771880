/*
 * Declared as flags, so values combine bitwise: None is 0 and AttachStorageVhdx is bit 1.
 */
using System;

namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    [Flags]
    public enum ActionStatus
    {
        None = 0,
        AttachStorageVhdx = 1
    }
}
