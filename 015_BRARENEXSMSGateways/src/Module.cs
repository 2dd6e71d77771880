/*
 * Autofac module that binds ISMSGateway to the provider-specific gateway, so any code resolving
 * ISMSGateway from the container gets that implementation.
 */
using Autofac;
using BRARENEX.SMSGateways.Twilio;
using BRARENEX.Common.Hooks.Interfaces;
using System.Runtime.CompilerServices;

namespace BRARENEX.SMSGateways
{
	public class Module : Autofac.Module
	{
		/// <summary>
		/// Registers the Twilio gateway as the container's ISMSGateway.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Load(ContainerBuilder builder)
		{
			builder.RegisterType<Twilio.Twilio>().As<ISMSGateway>();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Module()
			: base()
		{
		}
	}
}
