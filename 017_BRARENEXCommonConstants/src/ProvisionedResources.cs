namespace BRARENEX.Common.Constants
{

    public class ProvisionedResources
    {
        //Provision Resources attribute

        public const string VirtualMachines = "vms"; // this is static id
        public const string Websites = "websites";
        public const string Database = "db";
        /// <summary>
        /// "mdn" stands for mail domain and the trailing 0 for id 0, so the suffix is part of the
        /// key.
        /// </summary>
        public const string Maildomains = "mdn0";//mdn symobls emaildomain, 0 symbols id 0.
        public const string ExgMailboxes = "mbx";//mailbox


    }
}
