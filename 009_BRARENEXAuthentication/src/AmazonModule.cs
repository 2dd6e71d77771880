using Autofac;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Hooks.Interfaces;

namespace BRARENEX.Authentication
{
    /// <summary>
    /// Autofac module; registers the two IPanelUser classes under their sign-in type keys.
    /// </summary>
    public class AmazonModule : Module
    {
        /// <summary>
        /// AuthTypes.ADUser: ADUserAuthentication; Properties.AuthTypeGroup: ADGroupAuthentication.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<ADUserAuthentication>().Keyed<IPanelUser>(AuthTypes.ADUser);
            builder.RegisterType<ADGroupAuthentication>().Keyed<IPanelUser>(Common.Constants.ActiveDirectory.Properties.AuthTypeGroup);
        }
    }
}
