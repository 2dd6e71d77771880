/*
 * Carries details read back about one directory object: an organization id, a distinguished-name
 * field, canonical name, class, creation and modification stamps, a protection flag and a nested
 * pair of update sequence numbers. AdObjectDetailsPDto extends StatusPDto, so one instance carries
 * both the object data and whatever status that base class holds. UpdateSequenceNumbers is
 * attached through the SequenceNumbers property.
 */
using System.Runtime.CompilerServices;
using BRARENEX.Common.Provisioning.Dtos.Exchange;
using Newtonsoft.Json;
namespace BRARENEX.Common.Provisioning.Dtos.ActiveDirectory
{
    public class AdObjectDetailsPDto : StatusPDto
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AdObjectDetailsPDto()
        {
        }
        public int OrganizationId {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
        /// <summary>
        /// Typed int here, unlike the string ObjectDn on AdObjectPDto and the other types in this
        /// namespace, so values need conversion to move between them.
        /// </summary>
        public int ObjectDn {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
        public string CanonicalName {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
        public string Class {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
        /// <summary>
        /// Created and Modified are plain strings that nothing here parses, so their format is
        /// whatever the producer writes.
        /// </summary>
        public string Created {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
        public string Modified {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
        public bool Protection {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
        /// <summary>
        /// Stays null until assigned, so readers must check it before reading Current or Original,
        /// which default to 0.
        /// </summary>
        public UpdateSequenceNumbers SequenceNumbers {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
    }
    public class UpdateSequenceNumbers
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateSequenceNumbers()
        {
        }
        public long Current {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
        public long Original {[MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set;}
    }
}
