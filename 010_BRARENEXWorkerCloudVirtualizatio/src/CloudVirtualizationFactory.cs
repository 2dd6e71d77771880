using System;
using BRARENEX.Common.Constants;

namespace BRARENEX.Worker.CloudVirtualization
{
	public static class CloudVirtualizationFactory
	{
		/// <summary>
		/// Gives the worker for the provider (Providers.Azure); any other provider is an error.
		/// </summary>
		public static CloudVirtualizationBase Create(string type)
		{
			switch ((type ?? "").ToLowerInvariant())
			{
				case Providers.Azure:
					return new AzureVirtualization();
				default:
					throw new Exception("Missing cloud virtualization implementation: " + type);
			}
		}
	}
}
