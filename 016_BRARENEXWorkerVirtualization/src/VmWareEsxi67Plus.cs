using System;
using System.Collections.Generic;
using System.Linq;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos.VirtualizationServer;
using Vim25Api;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Management;
using System.Web.Services.Protocols;
using System.Security.Principal;
using Convert = System.Convert;
using BRARENEX.Common.Provisioning;
using BRARENEX.Common.Provisioning.Dtos;

namespace BRARENEX.Worker.Virtualization
{
    public class VmWareEsxi67Plus : VMWareBase
    {
        public VmWareEsxi67Plus() : base()
        {
        }

        #region Customization overrides
        /// <summary>
        /// A computer name a guest takes: letters, digits and hyphens, not starting or ending with a hyphen, at most
        /// 15 characters (the Windows limit).
        /// </summary>
        private string Sanitize(string value)
        {
            var name = new string((value ?? "").Where(c => c < 128 && (char.IsLetterOrDigit(c) || c == '-')).ToArray()).Trim('-');
            return name.Length > 15 ? name.Substring(0, 15).TrimEnd('-') : name;
        }

        /// <summary>The computer name (the first label of FQDNName, else the machine's name) and the DNS domain (the rest of FQDNName).</summary>
        private static string[] HostAndDomain(VirtualMachineGuestOS guest, string machineName)
        {
            var fqdn = string.IsNullOrEmpty(guest?.FQDNName) ? machineName : guest.FQDNName;
            var dot = (fqdn ?? "").IndexOf('.');
            return dot < 0 ? new[] { fqdn, null } : new[] { fqdn.Substring(0, dot), fqdn.Substring(dot + 1) };
        }

        /// <summary>
        /// Customizes the machine: computer name (ComputerName, else from FQDNName or its name, made valid), DNS domain
        /// from FQDNName, AdminPassword and the addresses IpAddresses.
        /// </summary>
        public override bool SetupVMConfigurations(VirtualMachinePDto virtualMachine)
        {
            var vm = FindVm(virtualMachine);
            var guest = virtualMachine.GuestOSInfo ?? new VirtualMachineGuestOS();
            if (!string.IsNullOrEmpty(virtualMachine.ComputerName)) guest.FQDNName = virtualMachine.ComputerName + (guest.FQDNName != null && guest.FQDNName.Contains(".") ? guest.FQDNName.Substring(guest.FQDNName.IndexOf('.')) : "");
            guest.VirtualMachineId = Config(vm).uuid;
            var ips = new VmIpAddressesPDto { IpAddresses = WithAdded(vm, virtualMachine.IpAddresses ?? new List<VMIPAddressPDto>(), guest, null) };
            CustomizeVM(virtualMachine.VirtualizationServer, ips, guest, null, null, HostAndDomain(guest, Config(vm).name)[1],
                string.IsNullOrEmpty(virtualMachine.AdminPassword) ? null : virtualMachine.AdminPassword);
            return true;
        }
        /// <summary>
        /// Customizes the guest with exactly the addresses of ipAddressesPDto.IpAddresses (netMask and gateWay where
        /// an address has none), the computer name from FQDNName, the DNS domain doaminSuffix and, when given, the
        /// administrator password.
        /// </summary>
        private void CustomizeVM(VirtualizationServerPDto virtualizationServerPDto,
            VmIpAddressesPDto ipAddressesPDto, VirtualMachineGuestOS guestOsInfo, string netMask, string gateWay, string doaminSuffix,
            string vmPasswordLowerCaseFirstChar)
        {
            var vm = GuestVm(guestOsInfo);
            Customize(vm, Sanitize(HostAndDomain(guestOsInfo, Config(vm).name)[0]), doaminSuffix, vmPasswordLowerCaseFirstChar,
                Adapters(ipAddressesPDto.IpAddresses, netMask, gateWay, doaminSuffix));
        }

        private void CustomizeVMLegacy(VirtualizationServerPDto virtualizationServerPDto,
            VmIpAddressesPDto ipAddressesPDto, VirtualMachineGuestOS guestOsInfo, string netMask, string gateWay, string doaminSuffix,
            string vmPasswordLowerCaseFirstChar)
        {
        }

        /// <summary>Adds the input's addresses, with its mask and gateway and the guest's DNS domain.</summary>
        public override bool AddIpAddress(VirtualizationServerPDto virtualizationServerPDto,
            VmIpAddressesPDto ipAddressesPDto, VirtualMachineGuestOS guestOsInfo, bool isExternalNetworkEnabled)
        {
            var vm = GuestVm(guestOsInfo);
            var ips = new VmIpAddressesPDto { IpAddresses = WithAdded(vm, Requested(ipAddressesPDto), guestOsInfo, isExternalNetworkEnabled) };
            CustomizeVM(virtualizationServerPDto, ips, guestOsInfo, ipAddressesPDto.IpAddressMask, ipAddressesPDto.IpAddressGateway, HostAndDomain(guestOsInfo, Config(vm).name)[1], null);
            return true;
        }

        /// <summary>Takes the input's addresses off the machine; the others stay.</summary>
        public override bool DeleteIpAddress(VirtualizationServerPDto virtualizationServerPDto,
            VmIpAddressesPDto ipAddressesPDto, VirtualMachineGuestOS guestOsInfo, bool isExternalNetworkEnabled)
        {
            var vm = GuestVm(guestOsInfo);
            var ips = new VmIpAddressesPDto { IpAddresses = WithoutRemoved(vm, Requested(ipAddressesPDto)) };
            CustomizeVM(virtualizationServerPDto, ips, guestOsInfo, ipAddressesPDto.IpAddressMask, ipAddressesPDto.IpAddressGateway, HostAndDomain(guestOsInfo, Config(vm).name)[1], null);
            return true;
        }

        /// <summary>
        /// Declared virtual rather than override, so this hides nothing in the base and only runs
        /// when called through this type. Sets the guest administrator's password to AdminPassword without the
        /// current one.
        /// </summary>
        public virtual bool ResetVMAdminPassword(VirtualMachinePDto virtualMachine)
        {
            return Run(virtualMachine.VirtualizationServer, new StatusPDto(), r =>
            {
                var vm = FindVm(virtualMachine);
                Customize(vm, null, null, virtualMachine.AdminPassword, Adapters(IpAddresses(vm), null, null, null));
            }).IsSuccess;
        }

        #endregion
        /// <summary>
        /// Checks the guest administrator's current credentials (adminuser, adminpass) in the guest first, then sets
        /// the new password as the base does.
        /// </summary>
        protected override void SetVMAdministratorPassword(string apiURL, string apiAuthUser, string apiAuthUserPass,
            string adminuser, string adminpass, string osFamily, string vmConfigPath, string newPassword,
            string vmName)
        {
            var authManager = (ManagedObjectReference)_util.GetDynamicProperty(_sic.guestOperationsManager, "authManager");
            _service.ValidateCredentialsInGuest(authManager, FindVm(null, vmName), new NamePasswordAuthentication { username = adminuser, password = adminpass });
            base.SetVMAdministratorPassword(apiURL, apiAuthUser, apiAuthUserPass, adminuser, adminpass, osFamily, vmConfigPath, newPassword, vmName);
        }
    }
}
