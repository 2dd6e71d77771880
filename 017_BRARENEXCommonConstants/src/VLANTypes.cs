/*
 * Defines lowercase string codes for the two VLAN kinds, public and private.
 */
namespace BRARENEX.Common.Constants
{
    public class VLANTypes
    {
        public const string Public = "public";
        public const string Private = "private";
    }
}
