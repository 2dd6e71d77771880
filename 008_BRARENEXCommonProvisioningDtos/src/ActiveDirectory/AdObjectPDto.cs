/*
 * Describes one directory object by name, distinguished name and type, with a protection flag and
 * a list of name/value pairs, on top of the settings inherited from ActiveDirectorySettingsPDto.
 * PropertyNameValue holds one pair as two strings. AdObjectsListPDto and AdObjectsPDto hold lists
 * of AdObjectPDto.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class AdObjectPDto : ActiveDirectorySettingsPDto
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AdObjectPDto()
        {
        }
        /// <summary>
        /// The Logging attribute from the Exchange namespace tags this property with the key
        /// "ObjectName", which matches the property's own name.
        /// </summary>
        [global::BRARENEX.Common.Provisioning.Dtos.Exchange.Logging("ObjectName")]
        public string ObjectName {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
        public string ObjectDn {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
        public string ObjectType {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
        public bool Protection {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
        /// <summary>
        /// Null until set, and each PropertyValue is a string, so callers must turn non-text values
        /// into text before adding them.
        /// </summary>
        public List<PropertyNameValue> PropertiesToLoad {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
    }
    public class PropertyNameValue
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PropertyNameValue()
        {
        }
        public string PropertyName {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
        public string PropertyValue {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
    }
}
