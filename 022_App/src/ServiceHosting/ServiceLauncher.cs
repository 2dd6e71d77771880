/*
 * Runs the process as a Windows service by handing a ProvisioningService to the service control
 * manager; both checks always return true.
 */
using System.Runtime.CompilerServices;
using System.ServiceModel.Channels;
using System.ServiceProcess;
using BRARENEX.Service.Provisioning;

namespace ServiceHosting
{
	internal static class ServiceLauncher
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void Main()
		{
			// ServiceBase.Run blocks until the service stops, so Main returns only after that.
			ServiceBase.Run(new ProvisioningService());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsEnabled()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsReady()
		{
			return true;
		}
	}
}
