using System;
using Autofac;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Hooks.Interfaces;
using Newtonsoft.Json;

namespace BRARENEX.Examples
{
    /// <summary>
    /// 009: the container from AmazonModule, a panel user signed in against Active Directory through the
    /// IPanelUser registered for AuthTypes.ADUser.
    /// </summary>
    public static class PanelUserExample
    {
        public static void Run(string[] args)
        {
            string settings = JsonConvert.SerializeObject(new { domainName = args[0], containerName = args[1], customerName = args[2] });
            ContainerBuilder builder = new ContainerBuilder();
            builder.RegisterModule(new Authentication.AmazonModule());
            using (IContainer container = builder.Build())
            {
                IPanelUser panelUser = container.ResolveKeyed<IPanelUser>(AuthTypes.ADUser);
                panelUser.AuthenticateUser(settings, args[3], args[4], out bool isSuccess);
                Console.WriteLine(args[3] + (isSuccess ? ": signed in" : ": refused"));
            }
        }
    }
}
