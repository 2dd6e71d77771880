// Stand-in for the PowerShell runtime: what Azure Resource Manager derives for the AzureRM cmdlets of the Azure
// worker (010). Regions, machine sizes, the image library and each tenant's subscriptions come from azure.json
// beside admins.txt. Resource groups, storage accounts, virtual networks, public addresses, network cards and
// machines are kept in the tenant's state, each named within its resource group; a machine's power state moves
// through start, stop (deallocates) and restart, a dynamic public address is held only while its machine runs,
// its OS disk takes the image's size and grows (never shrinks) on update, its size must be one of its region's.
// The context of the last sign-in stays (azure-context.txt), as AzureRM keeps it between sessions.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management.Automation.Engine;
using System.Runtime.CompilerServices;
using System.Web.Script.Serialization;

namespace System.Management.Automation.Handlers
{
    internal static class Azure
    {
        const string NotAssigned = "Not Assigned";

        static readonly Dictionary<string, string> ResourceTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["AzureRmStorageAccount"] = "Microsoft.Storage/storageAccounts",
            ["AzureRmVirtualNetwork"] = "Microsoft.Network/virtualNetworks",
            ["AzureRmPublicIpAddress"] = "Microsoft.Network/publicIPAddresses",
            ["AzureRmNetworkInterface"] = "Microsoft.Network/networkInterfaces",
            ["AzureRmVM"] = "Microsoft.Compute/virtualMachines"
        };

        /// <summary>The subscription each runspace selected.</summary>
        static readonly ConditionalWeakTable<Session, string> Selected = new ConditionalWeakTable<Session, string>();

        static Dictionary<string, object> Data =>
            (Dictionary<string, object>)Values.FromJson(new JavaScriptSerializer().DeserializeObject(File.ReadAllText(IO.Path.Combine(Connections.Folder, "azure.json"))));

        static IEnumerable<Dictionary<string, object>> Items(string list) => ((List<object>)Data[list]).Cast<Dictionary<string, object>>();

        static string Text(Call call, string name) => Values.Text(Values.Unwrap(call[name]));

        static bool Same(object left, object right) => string.Equals(Values.Text(left), Values.Text(right), StringComparison.OrdinalIgnoreCase);

        /// <summary>Whether the runspace has signed in, here or in an earlier session (whose context it then takes).</summary>
        static bool SignedIn(Call call)
        {
            var file = IO.Path.Combine(Connections.Folder, "azure-context.txt");
            if (call.Session.Connection != null)
            {
                if (!File.Exists(file) || File.ReadAllText(file) != call.ConnectionKey)
                    File.WriteAllText(file, call.ConnectionKey);
            }
            else if (File.Exists(file))
                call.Session.Connection = new Connection { Key = File.ReadAllText(file) };
            return call.Session.Connection != null;
        }

        static List<object> NotSignedIn(Call call) => call.Error("Run Connect-AzureRmAccount to login.", ErrorCategory.AuthenticationError, null);

        static IEnumerable<Dictionary<string, object>> Subscriptions(Call call) => Items("Subscriptions").Where(s => Same(s["TenantId"], call.ConnectionKey));

        static string Subscription(Call call) =>
            Selected.TryGetValue(call.Session, out var id) ? id : Values.Text(Subscriptions(call).Select(s => s["Id"]).FirstOrDefault());

        [CmdletHandler("Get-AzureRmSubscription", "Select-AzureRmSubscription")]
        static IEnumerable<object> SelectSubscription(Call call)
        {
            if (!SignedIn(call))
                return NotSignedIn(call);
            var wanted = Text(call, call.Has("SubscriptionId") ? "SubscriptionId" : call.Has("Subscription") ? "Subscription" : "SubscriptionName");
            var found = Subscriptions(call).Where(s => wanted.Length == 0 || Same(s["Id"], wanted) || Same(s["Name"], wanted)).ToList();
            if (found.Count == 0)
                return call.Error("Subscription " + wanted + " was not found in tenant " + call.ConnectionKey + ".", ErrorCategory.ObjectNotFound, wanted);
            if (call.Verb.Equals("Select", StringComparison.OrdinalIgnoreCase))
            {
                Selected.Remove(call.Session);
                Selected.Add(call.Session, Values.Text(found[0]["Id"]));
                found = found.Take(1).ToList();
            }
            // State is always Enabled here, whereas Azure also reports subscriptions that are
            // disabled or warned.
            return found.Select(s => Out(new Dictionary<string, object> { ["Id"] = s["Id"], ["SubscriptionId"] = s["Id"], ["Name"] = s["Name"], ["TenantId"] = s["TenantId"], ["State"] = "Enabled" }));
        }

        /// <summary>The regions, the sizes of a region and its image library (Get-AzureRmVMImage: the versions of a SKU).</summary>
        [CmdletHandler("Get-AzureRmLocation", "Get-AzureRmVMSize", "Get-AzureRmVMImagePublisher", "Get-AzureRmVMImageOffer", "Get-AzureRmVMImageSku", "Get-AzureRmVMImage")]
        static IEnumerable<object> Library(Call call)
        {
            if (!SignedIn(call))
                return NotSignedIn(call);
            if (call.Noun.Equals("AzureRmLocation", StringComparison.OrdinalIgnoreCase))
                return Items("Locations").Select(Out);
            var location = Text(call, "Location");
            if (!Items("Locations").Any(l => Same(l["Location"], location)))
                return call.Error("Location '" + location + "' is not a region of this subscription.", ErrorCategory.InvalidArgument, location);
            // Every region gets the same size list from azure.json, and New- and Update-AzureRmVM
            // check a size against that whole list, whereas Azure lists and allows sizes per
            // region.
            if (call.Noun.Equals("AzureRmVMSize", StringComparison.OrdinalIgnoreCase))
                return Items("Sizes").Select(Out);
            var levels = new[] { "PublisherName", "Offer", "Skus", "Version" };
            var depth = Array.FindIndex(new[] { "AzureRmVMImagePublisher", "AzureRmVMImageOffer", "AzureRmVMImageSku", "AzureRmVMImage" },
                n => n.Equals(call.Noun, StringComparison.OrdinalIgnoreCase));
            var images = Items("Images").Where(i => levels.Take(depth).All(level => Same(i[level], Text(call, level)))).ToList();
            if (images.Count == 0)
                return call.Error("Artifact: VMImage was not found.", ErrorCategory.ObjectNotFound, Text(call, levels[depth - 1]));
            return images.GroupBy(i => Values.Text(i[levels[depth]]), StringComparer.OrdinalIgnoreCase).Select(g =>
            {
                var item = new Dictionary<string, object> { ["Location"] = location };
                foreach (var level in levels.Take(depth + 1))
                    item[level] = g.First()[level];
                return Out(item);
            });
        }

        /// <summary>Local objects that New-AzureRmVM and New-AzureRmVirtualNetwork take: a machine's configuration and a subnet.</summary>
        [CmdletHandler("New-AzureRmVMConfig", "Set-AzureRmVMOperatingSystem", "Set-AzureRmVMSourceImage", "Add-AzureRmVMNetworkInterface", "Set-AzureRmVMOSDisk",
            "New-AzureRmVirtualNetworkSubnetConfig")]
        static IEnumerable<object> Configuration(Call call)
        {
            if (call.Name.Equals("New-AzureRmVirtualNetworkSubnetConfig", StringComparison.OrdinalIgnoreCase))
                return new[] { Out(new Dictionary<string, object> { ["Name"] = Text(call, "Name"), ["AddressPrefix"] = Text(call, "AddressPrefix") }) };
            if (call.Name.Equals("New-AzureRmVMConfig", StringComparison.OrdinalIgnoreCase))
                return new[] { Out(new Dictionary<string, object>
                {
                    ["Name"] = Text(call, "VMName"), ["HardwareProfile"] = Bag("VmSize", Text(call, "VMSize")), ["OSProfile"] = Values.NewBag(),
                    ["StorageProfile"] = Bag("ImageReference", null, "OsDisk", null), ["NetworkProfile"] = Bag("NetworkInterfaces", new List<object>())
                }) };
            if (!(ToBag(call["VM"]) is Dictionary<string, object> vm))
                return call.Error(call.Name + ": the VM parameter is missing.", ErrorCategory.InvalidArgument, null);
            var os = call.Has("Linux") ? "Linux" : "Windows";
            var storage = (Dictionary<string, object>)vm["StorageProfile"];
            switch (call.Noun.ToLowerInvariant())
            {
                case "azurermvmoperatingsystem":
                    vm["OSProfile"] = Bag("ComputerName", Text(call, "ComputerName"), "AdminUsername", (Values.Unwrap(call["Credential"]) as PSCredential)?.UserName);
                    break;
                case "azurermvmsourceimage":
                    storage["ImageReference"] = Bag("Publisher", Text(call, "PublisherName"), "Offer", Text(call, "Offer"), "Sku", Text(call, "Skus"), "Version", Text(call, "Version"));
                    break;
                case "azurermvmnetworkinterface":
                    ((List<object>)((Dictionary<string, object>)vm["NetworkProfile"])["NetworkInterfaces"]).Add(Bag("Id", Text(call, "Id")));
                    break;
                default:
                    storage["OsDisk"] = Bag("Name", Text(call, "Name"), "OsType", os, "CreateOption", Text(call, "CreateOption"),
                        "Vhd", Bag("Uri", Text(call, "VhdUri")), "DiskSizeGB", call.Has("DiskSizeInGB") ? Values.Unwrap(call["DiskSizeInGB"]) : null);
                    break;
            }
            return new[] { Out(vm) };
        }

        /// <summary>New-, Get- and Remove- of resource groups and of the resources a machine stands on.</summary>
        [CmdletHandler("New-AzureRmResourceGroup", "Get-AzureRmResourceGroup", "New-AzureRmStorageAccount", "Get-AzureRmStorageAccount",
            "New-AzureRmVirtualNetwork", "Get-AzureRmVirtualNetwork", "New-AzureRmPublicIpAddress", "Get-AzureRmPublicIpAddress", "Remove-AzureRmPublicIpAddress",
            "New-AzureRmNetworkInterface", "Get-AzureRmNetworkInterface", "Remove-AzureRmNetworkInterface")]
        static IEnumerable<object> Resource(Call call)
        {
            if (!SignedIn(call))
                return NotSignedIn(call);
            var isGroup = call.Noun.Equals("AzureRmResourceGroup", StringComparison.OrdinalIgnoreCase);
            var group = Text(call, isGroup ? "Name" : "ResourceGroupName");
            var name = isGroup ? group : Text(call, "Name");
            var verb = call.Verb.ToLowerInvariant();
            return call.WithState<List<object>>(state =>
            {
                var table = state.Table(call.Noun);
                if (group.Length > 0 && !isGroup && Find(state, "AzureRmResourceGroup", group, group) == null)
                    return call.Error("Resource group '" + group + "' could not be found.", ErrorCategory.ObjectNotFound, group);
                var found = name.Length == 0 ? null : Find(state, call.Noun, group, name);
                if (verb == "get" && name.Length == 0)
                    return table.Where(r => group.Length == 0 || Same(r["ResourceGroupName"], group)).Select(r => (object)Out(r)).ToList();
                if (verb != "new" && found == null)
                    return NotFound(call, isGroup ? null : ResourceTypes[call.Noun], group, name);
                if (verb == "get")
                    return new List<object> { Out(found) };
                if (verb == "remove")
                {
                    var user = state.Table("AzureRmNetworkInterface").Concat(state.Table("AzureRmVM")).FirstOrDefault(r => r != found && References(r, found["Id"]));
                    if (user != null)
                        return call.Error(name + " is used by " + user["Id"] + " and cannot be deleted.", ErrorCategory.InvalidOperation, name);
                    table.Remove(found);
                    return new List<object>();
                }
                // An existing resource group is an error here, where New-AzureRmResourceGroup asks
                // whether to update it and, with -Force, does so.
                if (found != null)
                    return call.Error("The resource '" + name + "' already exists in resource group '" + group + "'.", ErrorCategory.ResourceExists, name);
                var location = Text(call, "Location");
                if (!Items("Locations").Any(l => Same(l["Location"], location)))
                    return call.Error("Location '" + location + "' is not a region of this subscription.", ErrorCategory.InvalidArgument, location);
                var created = isGroup ? NewGroup(call, name, location) : NewResource(call, state, group, name, location);
                if (created is string error)
                    return call.Error(error, ErrorCategory.InvalidArgument, name);
                table.Add((Dictionary<string, object>)created);
                return new List<object> { Out((Dictionary<string, object>)created) };
            });
        }

        static Dictionary<string, object> NewGroup(Call call, string name, string location) => new Dictionary<string, object>
        {
            ["ResourceGroupName"] = name, ["Name"] = name, ["Location"] = location, ["ProvisioningState"] = "Succeeded",
            ["Id"] = "/subscriptions/" + Subscription(call) + "/resourceGroups/" + name, ["Tags"] = Values.NewBag()
        };

        /// <summary>The new resource, or why Azure refuses it.</summary>
        static object NewResource(Call call, State state, string group, string name, string location)
        {
            var resource = new Dictionary<string, object>
            {
                ["Name"] = name, ["ResourceGroupName"] = group, ["Location"] = location, ["ProvisioningState"] = "Succeeded", ["Tags"] = Values.NewBag(),
                ["Id"] = "/subscriptions/" + Subscription(call) + "/resourceGroups/" + group + "/providers/" + ResourceTypes[call.Noun] + "/" + name
            };
            switch (call.Noun.ToLowerInvariant())
            {
                case "azurermstorageaccount":
                    // Names are unique only within the resource group here, because Find matches
                    // both group and name, whereas Azure storage account names must be unique
                    // across all of Azure.
                    if (name.Length < 3 || name.Length > 24 || !name.All(c => char.IsDigit(c) || c >= 'a' && c <= 'z'))
                        return "Storage account name " + name + " must be 3 to 24 lower-case letters and digits.";
                    resource["StorageAccountName"] = name;
                    resource["Sku"] = Bag("Name", Text(call, "SkuName"));
                    resource["Kind"] = Text(call, "Kind");
                    resource["PrimaryEndpoints"] = Bag("Blob", "https://" + name + ".blob.core.windows.net/");
                    break;
                case "azurermvirtualnetwork":
                    resource["AddressSpace"] = Bag("AddressPrefixes", ToBag(call["AddressPrefix"]) is List<object> l ? l : new List<object> { Text(call, "AddressPrefix") });
                    var subnets = ToBag(call["Subnet"]);
                    resource["Subnets"] = (subnets as List<object> ?? new List<object> { subnets }).Where(s => s != null).Cast<Dictionary<string, object>>()
                        .Select(s => { s["Id"] = resource["Id"] + "/subnets/" + s["Name"]; return (object)s; }).ToList();
                    break;
                case "azurermpublicipaddress":
                    resource["PublicIpAllocationMethod"] = Text(call, "AllocationMethod");
                    resource["IpAddress"] = NotAssigned;
                    if (Same(resource["PublicIpAllocationMethod"], "Static"))
                        resource["IpAddress"] = FreeAddress(state);
                    break;
                default:
                    var subnet = Text(call, "SubnetId");
                    var address = Text(call, "PublicIpAddressId");
                    // The network's region is not compared with the card's, which Azure requires
                    // to match.
                    if (!state.Table("AzureRmVirtualNetwork").Any(v => ((List<object>)v["Subnets"]).Any(s => References(s, subnet))))
                        return "Subnet " + subnet + " was not found.";
                    if (address.Length > 0 && !state.Table("AzureRmPublicIpAddress").Any(p => Same(p["Id"], address)))
                        return "Public IP address " + address + " was not found.";
                    resource["IpConfigurations"] = new List<object> { Bag("Name", "ipconfig1", "Subnet", Bag("Id", subnet), "PublicIpAddress", address.Length > 0 ? Bag("Id", address) : null) };
                    break;
            }
            return resource;
        }

        /// <summary>The machines: create from a configuration, read (-Status: the instance view), update, remove, start, stop, restart.</summary>
        [CmdletHandler("New-AzureRmVM", "Get-AzureRmVM", "Update-AzureRmVM", "Remove-AzureRmVM", "Start-AzureRmVM", "Stop-AzureRmVM", "Restart-AzureRmVM")]
        static IEnumerable<object> Machine(Call call)
        {
            if (!SignedIn(call))
                return NotSignedIn(call);
            var group = Text(call, "ResourceGroupName");
            var sent = ToBag(call["VM"]) as Dictionary<string, object>;
            var name = sent != null ? Values.Text(sent["Name"]) : Text(call, "Name");
            var verb = call.Verb.ToLowerInvariant();
            return call.WithState<List<object>>(state =>
            {
                var table = state.Table("AzureRmVM");
                if (Find(state, "AzureRmResourceGroup", group, group) == null && (group.Length > 0 || verb != "get"))
                    return call.Error("Resource group '" + group + "' could not be found.", ErrorCategory.ObjectNotFound, group);
                if (verb == "get" && name.Length == 0)
                    return table.Where(r => group.Length == 0 || Same(r["ResourceGroupName"], group)).Select(r => (object)Out(r)).ToList();
                var vm = Find(state, "AzureRmVM", group, name);
                if (verb == "new")
                    return vm != null ? call.Error("The resource '" + name + "' already exists in resource group '" + group + "'.", ErrorCategory.ResourceExists, name)
                        : NewMachine(call, state, sent, group, name);
                if (vm == null)
                    return NotFound(call, ResourceTypes["AzureRmVM"], group, name);
                var power = Values.Text(vm["PowerState"]);
                switch (verb)
                {
                    case "get":
                        return new List<object> { Out(call.Has("Status") ? InstanceView(vm) : vm) };
                    // A new size or a larger disk is taken whatever the power state, without the
                    // restart or deallocation that Azure needs to apply them.
                    case "update":
                        return UpdateMachine(call, vm, sent);
                    // -Force is not read, so removal and stop run at once, where AzureRM asks for
                    // confirmation unless -Force is given.
                    case "remove":
                        Release(state, vm);
                        table.Remove(vm);
                        return Done();
                    case "start":
                        vm["PowerState"] = "running";
                        Allocate(state, vm);
                        return Done();
                    case "stop":
                        vm["PowerState"] = call.Has("StayProvisioned") ? "stopped" : "deallocated";
                        if (power == "running" && !call.Has("StayProvisioned"))
                            Release(state, vm);
                        return Done();
                    default:
                        if (power != "running")
                            return call.Error("Operation 'restart' is not allowed on VM '" + name + "' since the VM is " + power + ".", ErrorCategory.InvalidOperation, name);
                        return Done();
                }
            });
        }

        static List<object> NewMachine(Call call, State state, Dictionary<string, object> vm, string group, string name)
        {
            if (vm == null)
                return call.Error("New-AzureRmVM: the VM parameter is missing.", ErrorCategory.InvalidArgument, null);
            var location = Text(call, "Location");
            var size = Values.Text(Path(vm, "HardwareProfile", "VmSize"));
            var image = (Dictionary<string, object>)Path(vm, "StorageProfile", "ImageReference") ?? Values.NewBag();
            // 'latest' takes the last matching entry in azure.json's order, while Azure takes the
            // highest version, so the two agree only when the file lists versions in ascending
            // order.
            var found = Items("Images").Where(i => Same(i["PublisherName"], Path(image, "Publisher")) && Same(i["Offer"], Path(image, "Offer"))
                && Same(i["Skus"], Path(image, "Sku")) && (Same(Path(image, "Version"), "latest") || Same(i["Version"], Path(image, "Version")))).LastOrDefault();
            var nics = ((List<object>)Path(vm, "NetworkProfile", "NetworkInterfaces")).Select(n => Values.Text(Path(n, "Id"))).ToList();
            if (!Items("Locations").Any(l => Same(l["Location"], location)))
                return call.Error("Location '" + location + "' is not a region of this subscription.", ErrorCategory.InvalidArgument, location);
            if (!Items("Sizes").Any(s => Same(s["Name"], size)))
                return call.Error("The requested VM size " + size + " is not available in the current region.", ErrorCategory.InvalidArgument, size);
            if (found == null)
                return call.Error("The platform image " + string.Join(":", image.Values.Select(Values.Text)) + " is not available.", ErrorCategory.ObjectNotFound, name);
            // A network card's region is not compared with the machine's, whereas Azure refuses a
            // machine whose network interface lies in another region.
            if (nics.Count == 0 || nics.Any(n => !state.Table("AzureRmNetworkInterface").Any(r => Same(r["Id"], n))))
                return call.Error("The network interface of VM '" + name + "' was not found.", ErrorCategory.ObjectNotFound, name);
            if (nics.Any(n => state.Table("AzureRmVM").Any(other => References(other["NetworkProfile"], n))))
                return call.Error("A network interface of VM '" + name + "' is used by another virtual machine.", ErrorCategory.InvalidOperation, name);
            var disk = (Dictionary<string, object>)Path(vm, "StorageProfile", "OsDisk") ?? Values.NewBag();
            disk["OsType"] = found["OsType"];
            if (Path(disk, "DiskSizeGB") == null)
                disk["DiskSizeGB"] = found["DiskSizeGB"];
            ((Dictionary<string, object>)vm["StorageProfile"])["OsDisk"] = disk;
            vm["ResourceGroupName"] = group;
            vm["Location"] = location;
            vm["Id"] = "/subscriptions/" + Subscription(call) + "/resourceGroups/" + group + "/providers/" + ResourceTypes["AzureRmVM"] + "/" + name;
            vm["VmId"] = Guid.NewGuid().ToString();
            vm["ProvisioningState"] = "Succeeded";
            vm["PowerState"] = "running";
            if (!vm.ContainsKey("Tags")) vm["Tags"] = Values.NewBag();
            state.Table("AzureRmVM").Add(vm);
            Allocate(state, vm);
            return new List<object> { Out(new Dictionary<string, object> { ["IsSuccessStatusCode"] = true, ["StatusCode"] = "OK" }) };
        }

        /// <summary>Takes the size, OS disk and tags of the machine sent: a size of the region, a disk no smaller than before.</summary>
        static List<object> UpdateMachine(Call call, Dictionary<string, object> vm, Dictionary<string, object> sent)
        {
            var size = Values.Text(Path(sent, "HardwareProfile", "VmSize"));
            if (!Items("Sizes").Any(s => Same(s["Name"], size)))
                return call.Error("The requested VM size " + size + " is not available in the current region.", ErrorCategory.InvalidArgument, size);
            var disk = (Dictionary<string, object>)Path(sent, "StorageProfile", "OsDisk");
            var before = Convert.ToInt32(Path(vm, "StorageProfile", "OsDisk", "DiskSizeGB"));
            var after = Convert.ToInt32(Path(disk, "DiskSizeGB"));
            if (after < before)
                return call.Error("The OS disk of VM '" + vm["Name"] + "' has " + before + " GB; a disk cannot be shrunk to " + after + " GB.", ErrorCategory.InvalidArgument, vm["Name"]);
            ((Dictionary<string, object>)vm["HardwareProfile"])["VmSize"] = size;
            ((Dictionary<string, object>)Path(vm, "StorageProfile", "OsDisk"))["DiskSizeGB"] = after;
            if (sent.ContainsKey("Tags")) vm["Tags"] = sent["Tags"];
            return Done();
        }

        static Dictionary<string, object> InstanceView(Dictionary<string, object> vm)
        {
            var power = Values.Text(vm["PowerState"]);
            return new Dictionary<string, object>
            {
                ["Name"] = vm["Name"], ["ResourceGroupName"] = vm["ResourceGroupName"],
                ["Statuses"] = new List<object>
                {
                    Bag("Code", "ProvisioningState/succeeded", "DisplayStatus", "Provisioning succeeded"),
                    Bag("Code", "PowerState/" + power, "DisplayStatus", "VM " + power)
                }
            };
        }

        /// <summary>The tags of a resource (Get-AzureRmResource), and all of them replaced (Set-AzureRmResource -Tag).</summary>
        [CmdletHandler("Get-AzureRmResource", "Set-AzureRmResource")]
        static IEnumerable<object> Tags(Call call)
        {
            if (!SignedIn(call))
                return NotSignedIn(call);
            var type = Text(call, "ResourceType");
            var noun = ResourceTypes.FirstOrDefault(t => Same(t.Value, type)).Key;
            var group = Text(call, "ResourceGroupName");
            var name = Text(call, "ResourceName");
            return call.WithState<List<object>>(state =>
            {
                var found = noun == null ? null : Find(state, noun, group, name);
                if (found == null)
                    return NotFound(call, type, group, name);
                if (call.Has("Tag"))
                    found["Tags"] = ToBag(call["Tag"]);
                return new List<object> { Out(new Dictionary<string, object>
                {
                    ["Name"] = name, ["ResourceName"] = name, ["ResourceType"] = type, ["ResourceGroupName"] = group, ["ResourceId"] = found["Id"], ["Tags"] = found["Tags"]
                }) };
            });
        }

        static List<object> NotFound(Call call, string type, string group, string name) =>
            call.Error(type == null ? "Provided resource group does not exist." : "The Resource '" + type + "/" + name + "' under resource group '" + group + "' was not found.",
                ErrorCategory.ObjectNotFound, name);

        static List<object> Done() => new List<object> { Out(new Dictionary<string, object> { ["Status"] = "Succeeded" }) };

        static Dictionary<string, object> Find(State state, string noun, string group, string name) =>
            state.Table(noun).FirstOrDefault(r => Same(r["Name"], name) && Same(r["ResourceGroupName"], group));

        /// <summary>Whether the value, or anything below it, is the id.</summary>
        static bool References(object value, object id)
        {
            switch (value)
            {
                case Dictionary<string, object> bag: return bag.Any(p => p.Key.Equals("Id", StringComparison.OrdinalIgnoreCase) ? Same(p.Value, id) : References(p.Value, id));
                case List<object> list: return list.Any(i => References(i, id));
                default: return false;
            }
        }

        /// <summary>The public addresses behind the machine's network cards.</summary>
        static IEnumerable<Dictionary<string, object>> PublicAddresses(State state, Dictionary<string, object> vm) =>
            state.Table("AzureRmNetworkInterface").Where(n => References(vm["NetworkProfile"], n["Id"]))
                .SelectMany(n => state.Table("AzureRmPublicIpAddress").Where(p => References(n["IpConfigurations"], p["Id"])));

        static void Allocate(State state, Dictionary<string, object> vm)
        {
            foreach (var address in PublicAddresses(state, vm).Where(p => Same(p["IpAddress"], NotAssigned)).ToList())
                address["IpAddress"] = FreeAddress(state);
        }

        static void Release(State state, Dictionary<string, object> vm)
        {
            foreach (var address in PublicAddresses(state, vm).Where(p => Same(p["PublicIpAllocationMethod"], "Dynamic")))
                address["IpAddress"] = NotAssigned;
        }

        static string FreeAddress(State state)
        {
            var used = state.Table("AzureRmPublicIpAddress").Select(p => Values.Text(p["IpAddress"])).ToList();
            var prefix = Values.Text(Data["PublicIpPrefix"]);
            // Public addresses are the prefix from azure.json with 4 to 253 appended, lowest free
            // first, rather than addresses from Azure's pool.
            return Enumerable.Range(4, 250).Select(n => prefix + n).First(a => !used.Contains(a));
        }

        static object Path(object value, params string[] names)
        {
            foreach (var name in names)
                value = value is Dictionary<string, object> bag && bag.TryGetValue(name, out var v) ? v : null;
            return value;
        }

        static Dictionary<string, object> Bag(params object[] pairs)
        {
            var bag = Values.NewBag();
            for (int i = 0; i < pairs.Length; i += 2)
                bag[(string)pairs[i]] = pairs[i + 1];
            return bag;
        }

        /// <summary>What a caller sent, as the state keeps it: objects and hashtables as property bags, lists as lists.</summary>
        static object ToBag(object value)
        {
            switch (value)
            {
                case PSObject o when o.BaseObject is PSCustomObject:
                    var bag = Values.NewBag();
                    foreach (var p in o.Properties) bag[p.Name] = ToBag(p.Value);
                    return bag;
                case PSObject o: return ToBag(o.BaseObject);
                case IDictionary d:
                    var table = Values.NewBag();
                    foreach (DictionaryEntry e in d) table[Convert.ToString(e.Key)] = ToBag(e.Value);
                    return table;
                case string _: return value;
                case IEnumerable list: return list.Cast<object>().Select(ToBag).ToList();
                default: return value;
            }
        }

        /// <summary>A stored object as AzureRM gives it: nested objects, lists as arrays, Tags as a hashtable.</summary>
        static PSObject Out(Dictionary<string, object> bag)
        {
            var o = new PSObject();
            foreach (var p in bag)
                o.Properties.Add(new PSNoteProperty(p.Key, p.Key.Equals("Tags", StringComparison.OrdinalIgnoreCase) && p.Value is Dictionary<string, object> tags
                    ? new Hashtable(tags, StringComparer.OrdinalIgnoreCase) : OutValue(p.Value)));
            return o;
        }

        static object OutValue(object value) =>
            value is Dictionary<string, object> bag ? Out(bag) : value is List<object> list ? list.Select(OutValue).ToArray() : value;
    }
}
