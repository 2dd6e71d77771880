/*
 * Plain data shapes for virtualization provisioning: Hyper-V job and return results, virtual disk
 * details, key-value exchange items, mounted disks, switches and datastores, then datastore folder
 * contents and virtual machine snapshot lists. The types hold only settable properties and share
 * no state; several derive from StatusPDto and inherit whatever it carries. Nesting links them, as
 * JobResult wraps a ConcreteJob and a snapshot list holds VirtualMachineSnapshot items.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BRARENEX.Common.Provisioning.Dtos.VirtualizationServer
{
    #region Hyper V

    public class ConcreteJob
    {
        public Boolean Cancellable { get; set; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public DateTime ElapsedTime { get; set; }
        public int ErrorCode { get; set; }
        public string ErrorDescription { get; set; }
        /// <summary>
        /// Instance-id, job guid
        /// </summary>
        public string Idd { get; set; }
        public ConcreteJobState JobStated { get; set; }
        public int PercentComplete { get; set; }
        public DateTime StartTime { get; set; }
    }

    /// <summary>
    /// Pairs the ReturnCode of a call with a ConcreteJob, so one object carries both the immediate
    /// result and the job's progress and error fields.
    /// </summary>
    public class JobResult
    {
        public ConcreteJob Job { get; set; }
        public ReturnCode ReturnValue { get; set; }
    }

    public class VHDDetails : StatusPDto
    {
        public string VHDPath { get; set; }
        public Boolean IsPrimary { get; set; }
        public string IDEController { get; set; }
        public Boolean IsInSavedState { get; set; }
        public Boolean IsInUse { get; set; }
        /// <summary>
        /// Both sizes are strings, not numbers, so any comparison or arithmetic on them needs
        /// parsing first.
        /// </summary>
        public string MaxInternalSize { get; set; }
        public string FileSize { get; set; }
        public string Type { get; set; }
        public string ParentPath { get; set; }

    }

    public class KvpExchangeDataItem
    {
        public string Data { get; set; }
        public string Name { get; set; }

        public KvpExchangeDataItem()
        {

        }
        /// <summary>
        /// Arguments come name first, then data, the reverse of the property declaration order; the
        /// parameterless constructor leaves both null.
        /// </summary>
        public KvpExchangeDataItem(string name, string data)
        {
            Name = name;
            Data = data;
        }
    }

    public class MountedDiskInfo
    {
        public MountedDiskInfo()
        {
            
        }
        public string DiskAddress { get; set; }
        /// <summary>
        /// Null until assigned, since the constructor sets nothing.
        /// </summary>
        public string[] DiskVolumes { get; set; }

    }

    public class VirtualSwitch
    {
        public string SwitchId { get; set; }
        public string Name { get; set; }
    }

    public class DataStore
    {
        public string DataStoreId { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
    }

    #endregion using Hyper V


    public class DataStoreFolderPDto : StatusPDto
    {
        public VirtualizationServerPDto VirtualizationServer { get; set; }
        public string DataStoreName { get; set; }
        public string SubFolderPath { get; set; }
        /// <summary>
        /// SubFolderSize is double while the three sizes below are decimal; C# has no implicit
        /// conversion between the two, so mixing them needs an explicit cast.
        /// </summary>
        public double SubFolderSize { get; set; }
        public string FolderInformation { get; set; }
        public string NasStoreParams { get; set; }
        public decimal VmSize { get; set; }
        public decimal WimSize { get; set; }
        public decimal WimFeatureSize { get; set; }
        public bool VMContainsSapCar { get; set; }
        public bool VMContainsSapInst { get; set; }
        public bool VMContainsPreRterEvo { get; set; }
        public bool VMContainsPreRterSlz { get; set; }
        public bool VMContainsPreRterNativo { get; set; }
        public bool VMContainsRurupuVersion { get; set; }
        public bool VMContainsPasSpineVersion { get; set; }
        public bool VMContainsMom { get; set; }
    }

    #region Snapshot
    public class VirtualMachineSnapshotsListPDto : StatusPDto
    {
        public VirtualMachineSnapshotsListPDto()
        {
        }
        /// <summary>
        /// The constructor does not create the list, so it stays null until a caller assigns one.
        /// </summary>
        public IList<VirtualMachineSnapshot> SnapShotsList { get; set; }
    }

    public class VirtualMachineSnapshot : StatusPDto
    {
        public DateTime Created { get; set; }
        public string Id { get; set; }
        public bool IsCurrent { get; set; }
        public string Name { get; set; }
        public string ParentId { get; set; }
        public bool Ok { get; set; }
    }
    #endregion

}
