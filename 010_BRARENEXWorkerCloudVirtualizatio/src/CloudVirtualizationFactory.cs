namespace BRARENEX.Worker.CloudVirtualization
{
	public static class CloudVirtualizationFactory
	{
		/// <summary>
		/// The type argument is ignored and null is always returned, so callers must null-check
		/// before use.
		/// </summary>
		public static CloudVirtualizationBase Create(string type)
		{
			return null;
		}
	}
}
