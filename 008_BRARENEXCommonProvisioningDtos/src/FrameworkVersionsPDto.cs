/*
 * Returns a list of version strings together with the inherited StatusPDto fields.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos
{
    public class FrameworkVersionsPDto : StatusPDto
    {
        /// <summary>
        /// Null until assigned, because no empty list is created.
        /// </summary>
        public IList<string> Versions { get; set; }    }
}
