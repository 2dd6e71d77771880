using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
namespace BRARENEX.Common.Helpers
{
    /// <summary>
    /// Provides tasks to manage Failover Cluster by using Windows Management Instrumentation Technology.
    /// </summary>
    public class FailoverClustering
    {
        /// <summary>
        /// Rebuilt by InitializeScope at the start of every public call, so each call connects
        /// again with the stored credentials.
        /// </summary>
        private ManagementScope scope;
        private readonly string clusterIp;
        private readonly string userName;
        private readonly string password;
        /// <summary>
        /// Constructor of FailoverClustering.
        /// </summary>
        /// <param name="clusterIp">Cluster host name or ip address</param>
        /// <param name="userName">The username of an account that has admin permission on the Failover Cluster</param>
        /// <param name="password">The password of an account that has admin permission on the Failover Cluster</param>
        public FailoverClustering(string clusterIp, string userName, string password)
        {
            this.clusterIp = clusterIp;
            this.userName = userName;
            this.password = password;
        }
        /// <summary>
        /// Initialize a ManagementScope object to connect to the target cluster Windows Management Instrumentation path.
        /// </summary>
        private void InitializeScope()
        {
            ConnectionOptions connectionOptions = new ConnectionOptions();
            // PacketPrivacy encrypts the WMI traffic, which carries the password set below.
            connectionOptions.Authentication = AuthenticationLevel.PacketPrivacy;
            // With no user name, the connection uses the identity of the current process and the
            // password is ignored.
            if (!string.IsNullOrEmpty(this.userName))
            {
                // The cluster host is used as the domain part, so host cluster01 and user admin
                // become cluster01\admin.
                connectionOptions.Username = this.clusterIp + "\\" + this.userName;
                connectionOptions.Password = this.password;
            }
            // Host cluster01 gives \\cluster01\root\MSCluster.
            this.scope = new ManagementScope(string.Format(@"\\{0}\root\MSCluster", this.clusterIp), connectionOptions);
        }
        ///<summary>
        /// Check whether the Failover Cluster is connectable according to the cluster host name or ip address, username and password.
        /// </summary>
        /// <param name="errorReason">If Failover Clustering connecting failed, errorReason contains failure reason</param>
        /// <returns>
        /// True if connect succeed.
        /// </returns>
        public bool CheckConnectivity(ref string errorReason)
        {
            bool result = false;
            try
            {
                InitializeScope();
                scope.Connect();
                result = true;
            }
            catch (System.Exception ex)
            {
                errorReason = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Get a list of active node in the Failover Cluster.
        /// </summary>
        /// <param name="errorReason">If Failover Clustering connecting failed, errorReason contains failure reason</param>
        /// <returns>
        /// List of active node in the Failover Cluster.
        /// </returns>
        public IList<string> GetActiveNode(ref string errorReason)
        {
            // Stays null both on error and when no node matches, so a null return with errorReason
            // unchanged means zero active nodes.
            IList<string> listOfActiveNode = null;
            try
            {
                InitializeScope();
                scope.Connect();
                // Only nodes whose State is 0 are returned.
                ObjectQuery clusterSearcher = new ObjectQuery("SELECT * FROM MSCluster_Node WHERE State=0");
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, clusterSearcher);
                var queryResults = searcher.Get();
                foreach (ManagementObject aNode in queryResults)
                {
                    if (listOfActiveNode == null)
                    {
                        listOfActiveNode = new List<string>();
                    }
                    listOfActiveNode.Add(Convert.ToString(aNode["Name"]));
                }
            }
            catch (System.Exception ex)
            {
                errorReason = ex.Message;
                listOfActiveNode = null;
            }
            return listOfActiveNode;
        }
        /// <summary>
        /// Add a machine to the Faiulover Cluster based on the vmName parameter.
        /// </summary>
        /// <param name="vmName">Virtual machine instance name.</param>
        /// <param name="errorReason">If Failover Clustering connecting failed, errorReason contains failure reason</param>
        /// <returns>
        /// True if adding operation succeed.
        /// </returns>
        public bool AddMachineToFailoverCluster(string vmName, ref string errorReason)
        {
            bool isSuccess = false;
            try
            {
                InitializeScope();
                // No explicit Connect; the ManagementClass connects on first use, and connection
                // errors land in the catch below.
                ManagementClass clusterClass = new ManagementClass(scope, new ManagementPath("MSCluster_VirtualMachine"), new ObjectGetOptions());
                ManagementBaseObject inParams = clusterClass.GetMethodParameters("AddVirtualMachine");
                inParams["VirtualMachineName"] = vmName;
                inParams["IgnoreSharedConfigFolder"] = false;
                // AddVirtualMachine is invoked once per returned instance. Success is reported
                // when the loop ends, including when there were no instances.
                foreach (ManagementObject mo in clusterClass.GetInstances())
                {
                    mo.InvokeMethod("AddVirtualMachine", inParams, null);
                }
                isSuccess = true;
            }
            catch (System.Exception ex)
            {
                errorReason = ex.Message;
            }
            return isSuccess;
        }
        /// <summary>
        /// Remove a machine from the Failover Cluster.
        /// </summary>
        /// <param name="vmName">Virtual machine instance name.</param>
        /// <param name="errorReason">If Failover Clustering connecting failed, errorReason contains failure reason</param>
        /// <returns>
        /// True if removing operation succeed.
        /// </returns>
        public bool RemoveMachineFromCluster(string vmName, ref string errorReason)
        {
            bool isOperationSucceed = false;
            try
            {
                InitializeScope();
                scope.Connect();
                // Search for machines in Failover Cluster                
                ObjectQuery clusterSearcher = new ObjectQuery(string.Format("SELECT * FROM MSCluster_Resource WHERE Name='{0}'", (vmName ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'")));
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, clusterSearcher);
                var resultCollection = searcher.Get();
                // There is no machine in the Failover Cluster
                if (resultCollection.Count == 0)
                {
                    errorReason = "The target server's Failover Cluster doesn't have any machine.";
                    return isOperationSucceed;
                }
                // Picks the first resource with a PrivateProperties entry containing InstanceName,
                // even when several resources share the name.
                var machine = FindTargetMachine(resultCollection);
                // There is no machine for given vmName;
                if (machine == null)
                {
                    errorReason = string.Format("Target server's Failover Cluster doesn't have virtual machine '{0}'.", vmName);
                    return isOperationSucceed;
                }
                // Bring machine offline
                machine.InvokeMethod("TakeOffline", null);
                // Remove machine
                machine.InvokeMethod("Delete", null);
                isOperationSucceed = true;
            }
            catch (Exception ex)
            {
                errorReason = ex.Message;
            }
            return isOperationSucceed;
        }
        /// <summary>
        /// Get machine information in the Failover Cluster.
        /// </summary>
        /// <param name="vmName">Machine instance name</param>
        /// <param name="vmGuid">The guid of the machine.</param>
        /// <param name="errorReason">If Failover Clustering connecting failed, errorReason contains failure reason</param>
        /// <returns>
        /// Machine information including vm name and node name
        /// </returns>
        public IList<string> GetMachineOwner(string vmName, ref string vmGuid, ref string errorReason)
        {
            // Rejected before any connection is attempted; vmGuid is left untouched.
            if (string.IsNullOrEmpty(vmName))
            {
                errorReason = "vmName value cannot be empty or null.";
                return null;
            }
            IList<string> result = null;
            try
            {
                InitializeScope();
                // Connect to failover cluster
                scope.Connect();
                // Search for machines in Failover Cluster                
                ObjectQuery clusterSearcher = new ObjectQuery(string.Format("SELECT * FROM MSCluster_Resource WHERE Name='{0}'", vmName.Replace("\\", "\\\\").Replace("'", "\\'")));
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, clusterSearcher);
                var resultCollection = searcher.Get();
                // Get all owners of the target Virtual Machine.
                foreach (ManagementObject managementObject in resultCollection)
                {
                    var virtualMachineData = (string[])managementObject.GetPropertyValue("PrivateProperties");
                    foreach (string virtualMachine in virtualMachineData)
                    {
                        if (virtualMachine.StartsWith("InstanceName"))
                        {
                            // Keeps the text after the first '=': InstanceName=abc gives abc. It
                            // is set even when the resource has no owners, and a later matching
                            // resource overwrites it.
                            vmGuid = virtualMachine.Substring(virtualMachine.IndexOf('=') + 1);
                            // If this target Virtual Machine has no owner.
                            if (managementObject["PossibleOwners"] == null)
                            {
                                // Moves to the next entry of the same PrivateProperties array, not
                                // to the next resource.
                                continue;
                            }
                            // Get all machine owner for this target machine.
                            var ownerNodes = (string[])managementObject["PossibleOwners"];
                            if (result == null)
                            {
                                result = new List<string>();
                            }
                            foreach (var a in ownerNodes)
                            {
                                // Each entry pairs the current owner with one possible owner:
                                // NODE1$NODE2. A null OwnerNode gives $NODE2.
                                result.Add(managementObject["OwnerNode"] + "$" + a);
                            }
                            // Only the first InstanceName entry of a resource adds owners.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                errorReason = ex.Message;
                // Any partial list is dropped on error, though vmGuid may already have been set.
                result = null;
            }
            return result;
        }
        /// <summary>
        /// Remove all Machines in a Failover Cluster
        /// </summary>
        private void RemoveAllMachines()
        {
            // Search for machines in Failover Cluster                
            ObjectQuery clusterSearcher = new ObjectQuery("SELECT * FROM MSCluster_Resource WHERE State=2");
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(scope, clusterSearcher);
            var resultCollection = searcher.Get();
            foreach (ManagementObject machine in resultCollection)
            {
                // Bring machine offline
                machine.InvokeMethod("TakeOffline", null);
                // Remove machine
                machine.InvokeMethod("Delete", null);
            }
        }
        /// <summary>
        /// Find out which management object is target
        /// </summary>
        private ManagementObject FindTargetMachine(ManagementObjectCollection resultCollection)
        {
            foreach (ManagementObject managementObject in resultCollection)
            {
                var virtualMachineData = (string[])managementObject.GetPropertyValue("PrivateProperties");
                foreach (string virtualMachine in virtualMachineData)
                {
                    // Matches InstanceName anywhere in the entry, not only at its start as in
                    // GetMachineOwner.
                    if (virtualMachine.Contains("InstanceName"))
                    {
                        return managementObject;
                    }
                }
            }
            return null;
        }
    }
}
