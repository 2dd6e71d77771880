/*
 * Declares a WCF service contract through which a remote caller reads information about a server
 * and controls it: server and process details, the state of system services, a Roundbox backup
 * analysis, usage summaries and a server restart. Each member carries [OperationContract], so each
 * is exposed as its own operation of the contract.
 */
using System.ServiceModel;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.ServerInfo;

namespace BRARENEX.Provisioning.Services.Interfaces
{
    [ServiceContract]
    public interface IServerInfoService
    {
        #region Service Status

        /// <summary>
        /// Takes and returns the same DTO type: the caller sends a ServerInfoPDto and gets a
        /// ServerInfoPDto back.
        /// </summary>
        [OperationContract]
        ServerInfoPDto GetServerInfo(ServerInfoPDto serverInfo);

        [OperationContract]
        SystemServicesPDto GetAllSystemServices();

        /// <summary>
        /// The stop, start, pause, continue, restart and set-status operations all have one shape,
        /// taking a SystemServicePDto and returning one.
        /// </summary>
        [OperationContract]
        SystemServicePDto StopSystemServices(SystemServicePDto serviceStatusInfo);
        [OperationContract]
        SystemServicePDto StartSystemServices(SystemServicePDto serviceStatusInfo);
        [OperationContract]
        SystemServicePDto PauseSystemServices(SystemServicePDto serviceStatusInfo);
        [OperationContract]
        SystemServicePDto ContinueSystemServices(SystemServicePDto serviceStatusInfo);
        [OperationContract]
        SystemServicePDto RestartSystemServices(SystemServicePDto serviceStatusInfo);
        [OperationContract]
        SystemServicePDto SetServiceStatus(SystemServicePDto serviceStatusInfo);

        /// <summary>
        /// The application pool is named by a plain string rather than passed as a DTO.
        /// </summary>
        [OperationContract]
        ProcessInfoPDto GetAppPoolProcessInfo(string applicationPool);

        #endregion

        #region Roundbox

        [OperationContract]
        string GetInstallerPath();

        /// <summary>
        /// The backup path and both flags are passed as separate arguments, and the result comes
        /// back as an RbxServerSummaryPDto.
        /// </summary>
        [OperationContract]
        RbxServerSummaryPDto RbxAnalyzeWebServer(string backupPath, bool webEnabled, bool databaseEnabled);

        [OperationContract]
        bool SetSSUPDate(string SetSSUPDate);

        #endregion

        #region Usage

        [OperationContract]
        SystemPDto GetServerSummary();

        [OperationContract]
        SystemSummaryPDto GetProcessorUsageSummary();

        [OperationContract]
        RamSummaryPDto GetRamUsageSummary();

        #endregion

        #region Control

        /// <summary>
        /// Takes no arguments and reports its outcome as a StatusPDto.
        /// </summary>
        [OperationContract]
        StatusPDto RestartServer();

        #endregion
    }
}
