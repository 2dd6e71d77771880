using Autofac;

namespace BRARENEX.Authentication
{
    /// <summary>
    /// Autofac module; loading it into a container currently adds no registrations.
    /// </summary>
    public class AmazonModule : Module
    {
        /// <summary>
        /// Empty body: registering this module changes nothing in the container.
        /// </summary>
        protected override void Load(ContainerBuilder builder)
        {

        }
    }
}
