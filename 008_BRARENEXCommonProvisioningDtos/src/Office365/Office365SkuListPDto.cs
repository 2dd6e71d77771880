/*
 * Wraps a SKU list with the status fields inherited from StatusPDto.
 */
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.Office365
{
    public class Office365SkuListPDto : StatusPDto
    {
        /// <summary>
        /// Declared as a public field rather than a property.
        /// </summary>
        public List<Office365SkuPDto> Skus;
    }
}
