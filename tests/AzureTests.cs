/*
 * Drives the Azure virtual-machine calls in two ways: once through the SOAP cloud service of a
 * separately started host whose folder setting points at a private copy of its data files, and
 * otherwise through the CloudVirtualizationBase that CloudVirtualizationFactory returns for the
 * Azure provider. Tests create machines with random names, step them through start, stop, reboot,
 * resize, disk growth and deletion, and check states, addresses and error texts. Settings and
 * Machine build the small request objects, and Add creates a machine and returns its name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BRARENEX.Common.Constants;
using BRARENEX.Common.Provisioning.Dtos.MicrosoftAzure;
using BRARENEX.Provisioning.Services.Interfaces;
using BRARENEX.Worker.CloudVirtualization;
using Xunit;

namespace BRARENEX.Tests
{
    /// <summary>
    /// The Azure job (010) on the AzureRM cmdlets of the PowerShell stand-in (Handlers/Azure.cs, tenant
    /// azureexample.onmicrosoft.com of its admins.txt): once over SOAP on a program of its own, then through the worker
    /// CloudVirtualizationFactory gives, as the service calls it.
    /// </summary>
    public class AzureTests
    {
        const string User = "admin@azureexample.onmicrosoft.com";
        const string Password = "Passw0rd!Azure";
        /// <summary>
        /// Created for each test instance, since xUnit makes a new instance per test; the direct
        /// tests reach the provider without any host.
        /// </summary>
        readonly CloudVirtualizationBase azure = CloudVirtualizationFactory.Create(Providers.Azure);

        /// <summary>
        /// The password parameter lets a test send a wrong secret for the same user.
        /// </summary>
        static MicrosoftAzurePDto Settings(string password = Password) =>
            new MicrosoftAzurePDto { Provider = Providers.Azure, UserName = User, Password = password };

        /// <summary>
        /// Size stays null unless given; only the edit calls pass one.
        /// </summary>
        static AzureEditVmPDto Machine(string name, string size = null) => new AzureEditVmPDto { MachineName = name, InstanceType = size };

        /// <summary>
        /// vm plus the first 8 hex digits of a new GUID, so machines of different tests do not
        /// collide.
        /// </summary>
        static string NewName() => "vm" + Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>
        /// One fixed Linux image in westeurope; every created machine differs only by name.
        /// </summary>
        static AzureAddVmPDto NewMachine(string name) => new AzureAddVmPDto
        {
            MachineName = name, Region = "westeurope", InstanceType = "Standard_A1", Publisher = "Canonical", Offer = "UbuntuServer",
            Skus = "16.04-LTS", OsType = "Linux", AdminUserName = "vmadmin", AdminPassword = "Vm-Passw0rd!", OwnerName = "owner1"
        };

        /// <summary>
        /// Adds a machine without a subscription id and asserts success; callers expect it to be
        /// running right away.
        /// </summary>
        string Add()
        {
            var name = NewName();
            var added = azure.AddVirtualMachine(new AzureSettingsPDto { Provider = Providers.Azure, UserName = User, Password = Password }, NewMachine(name));
            Assert.True(added.IsSuccess, added.ErrorDesc);
            return name;
        }

        [Fact]
        public void OverSoapMachinesAreAddedRunAndDeleted()
        {
            // The host started below works on these copied files, so its machines and network
            // state stay apart from those the direct tests use.
            var folder = Path.Combine(Path.GetTempPath(), "azure-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (var file in new[] { "admins.txt", "azure.json" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PowerShellStandIn", file), Path.Combine(folder, file));
            // The host is disposed at the end of the using block, before its folder is deleted.
            using (var host = ProgramHost.Start(new Dictionary<string, string> { ["PowerShellStandInFolder"] = folder }))
            {
                var cloud = host.Open<ICloudVirtualizationService>("CloudVirtualizationService");
                var subscriptions = cloud.LoadSubscriptionsDetail(Settings());
                Assert.True(subscriptions.IsSuccess, subscriptions.ErrorDesc);
                // Two subscriptions are expected; the second is carried in settings for the later
                // machine calls.
                Assert.Equal(2, subscriptions.Subscriptions.Count);
                var settings = Settings();
                settings.SubscriptionId = subscriptions.Subscriptions[1];
                Assert.Contains("westeurope", cloud.ListAzureRegions(Providers.Azure).Regions);
                // A Windows image lookup lists two SKUs in a fixed order, two versions, and sizes
                // including Standard_A2, the size the edit below switches to.
                var templates = cloud.GetOsTemplateSettings(new AzureOsTemplatePDto
                {
                    Provider = Providers.Azure, UserName = User, Password = Password, Region = "westeurope", Publisher = "MicrosoftWindowsServer", Offer = "WindowsServer", Skus = "2016-Datacenter"
                });
                Assert.True(templates.IsSuccess, templates.ErrorDesc);
                Assert.Equal(new[] { "2016-Datacenter", "2012-R2-Datacenter" }, templates.Skus);
                Assert.Equal(2, templates.Versions.Count);
                Assert.Contains("Standard_A2", templates.VmSizes);

                var first = NewName();
                var second = NewName();
                var vmSettings = new AzureSettingsPDto { Provider = Providers.Azure, UserName = User, Password = Password, SubscriptionId = settings.SubscriptionId };
                var added = cloud.AddVirtualMachine(vmSettings, NewMachine(first));
                Assert.True(added.IsSuccess, added.ErrorDesc);
                // Only the address prefix is checked, since the exact address is not fixed.
                Assert.StartsWith("192.0.2.", added.IpAddress);
                // The second machine joins the first one's network, whose resource group and
                // virtual network names are the first machine's name with _RG and _Vnet appended.
                var shared = new AzureSettingsPDto { Provider = Providers.Azure, UserName = User, Password = Password, NetworkResourceGroup = first + "_RG", VirtualNetworkName = first + "_Vnet" };
                Assert.True(cloud.AddVirtualMachine(shared, NewMachine(second)).IsSuccess);
                // Start takes a template object carrying only credentials and region, and returns
                // the machine's address.
                Assert.StartsWith("192.0.2.", cloud.StartVirtualMachine(new AzureOsTemplatePDto { Provider = Providers.Azure, UserName = User, Password = Password, Region = "westeurope" }, Machine(second)).IpAddress);
                Assert.True(cloud.RebootVirtualMachine(settings, Machine(second)).IsSuccess);
                Assert.Equal(VirtualMachineStates.RunningIaas, cloud.GetVMStatus(settings, Machine(second)).Status);
                Assert.True(cloud.StopVirtualMachine(settings, Machine(first)).IsSuccess);
                Assert.Equal(VirtualMachineStates.StoppedIaas, cloud.GetVMStatus(settings, Machine(first)).Status);
                Assert.True(cloud.EditVirtualMachine(settings, Machine(first, "Standard_A2")).IsSuccess);
                Assert.True(cloud.ExpandHardDisk(settings, new AzureExpandHardDrivePDto { MachineName = first, HardDiskSize = 64 }).IsSuccess);
                // With the shared network names filled in, the settings query lists resource
                // groups including the second machine's own, and exactly the first machine's
                // virtual network and subnet.
                settings.NetworkResourceGroup = shared.NetworkResourceGroup;
                settings.VirtualNetworkName = shared.VirtualNetworkName;
                var details = cloud.GetAzureSettings(settings);
                Assert.True(details.IsSuccess, details.ErrorDesc);
                Assert.Contains(second + "_RG", details.ResourceGroups);
                Assert.Equal(new[] { first + "_Vnet" }, details.VirtualNetworks);
                Assert.Equal(new[] { first + "_Subnet" }, details.Subnets);

                // After deletion the status call must fail with a not-found message instead of
                // reporting a state.
                Assert.True(cloud.DeleteVirtualMachine(settings, new AzureDeleteVmPDto { MachineName = second }).IsSuccess);
                var gone = cloud.GetVMStatus(settings, Machine(second));
                Assert.False(gone.IsSuccess);
                Assert.Contains("was not found", gone.ErrorDesc);
            }
            // Removes the copied files recursively once the host is gone.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void StatusFollowsStopStartAndRestart()
        {
            var name = Add();
            Assert.Equal(VirtualMachineStates.RunningIaas, azure.GetVMStatus(Settings(), Machine(name)).Status);
            Assert.True(azure.StopVirtualMachine(Settings(), Machine(name)).IsSuccess);
            Assert.Equal(VirtualMachineStates.StoppedIaas, azure.GetVMStatus(Settings(), Machine(name)).Status);
            // A reboot of a stopped machine must fail, with an error mentioning that it is
            // deallocated.
            var refused = azure.RebootVirtualMachine(Settings(), Machine(name));
            Assert.False(refused.IsSuccess);
            Assert.Contains("deallocated", refused.ErrorDesc);

            // Start gets no Provider on the template, only credentials and region.
            var started = azure.StartVirtualMachine(new AzureOsTemplatePDto { UserName = User, Password = Password, Region = "westeurope" }, Machine(name));
            Assert.True(started.IsSuccess, started.ErrorDesc);
            Assert.StartsWith("192.0.2.", started.IpAddress);
            // Once started, the same reboot succeeds and the machine reports running again.
            Assert.True(azure.RebootVirtualMachine(Settings(), Machine(name)).IsSuccess);
            Assert.Equal(VirtualMachineStates.RunningIaas, azure.GetVMStatus(Settings(), Machine(name)).Status);
            Assert.True(azure.DeleteVirtualMachine(Settings(), new AzureDeleteVmPDto { MachineName = name }).IsSuccess);
        }

        [Fact]
        public void DiskGrowsAndIsReadBackButNeverShrinks()
        {
            var name = Add();
            Assert.True(azure.ExpandHardDisk(Settings(), new AzureExpandHardDrivePDto { MachineName = name, HardDiskSize = 64 }).IsSuccess);
            // Reads the disk size straight from the handler, bypassing the factory; it needs a
            // login before the query, returns the size as a string and is disposed afterwards.
            var handler = new AzureRmIaaSHandler();
            Assert.True(handler.loginToAzure(User, Password));
            Assert.Equal("64", handler.getVMOsDiskSize(name));
            handler.dispose();

            // Asking for 40 after growing to 64 must fail with a shrink message, and an unknown
            // size name must be refused by the edit.
            var shrunk = azure.ExpandHardDisk(Settings(), new AzureExpandHardDrivePDto { MachineName = name, HardDiskSize = 40 });
            Assert.False(shrunk.IsSuccess);
            Assert.Contains("cannot be shrunk", shrunk.ErrorDesc);
            Assert.False(azure.EditVirtualMachine(Settings(), Machine(name, "Standard_Z9")).IsSuccess);
            Assert.True(azure.DeleteVirtualMachine(Settings(), new AzureDeleteVmPDto { MachineName = name }).IsSuccess);
        }

        [Fact]
        public void AWrongSecretIsRefused()
        {
            // A wrong password must fail with an access-denied message and leave ResourceGroups
            // null rather than empty.
            var refused = azure.GetAzureSettings(Settings("wrong"));
            Assert.False(refused.IsSuccess);
            Assert.Contains("Access is denied", refused.ErrorDesc);
            Assert.Null(refused.ResourceGroups);
        }
    }
}
