namespace BRARENEX.Common.Constants
{
	public static class HCUnit
	{
		/// <summary>
		/// Bytes in a megabyte: the divisor that turns a storage level in bytes into megabytes.
		/// </summary>
		public const long MBToBytes = 1048576;
	}
}
