using Autofac;
using BRARENEX.SMSGateways.Twilio;
using BRARENEX.Common.Hooks.Interfaces;
using System.Runtime.CompilerServices;

namespace BRARENEX.SMSGateways
{
	public class Module : Autofac.Module
	{
		/// <summary>
		/// Load registers nothing, so this module adds no services to the container when loaded.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Load(ContainerBuilder builder)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Module()
			: base()
		{
		}
	}
}
