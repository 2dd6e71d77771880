/*
 * Declares the WCF contract for database server administration: connectivity, creating, sizing,
 * shrinking, moving, backing up, restoring and deleting databases, and managing logins and their
 * assignment to databases. Most operations share DatabaseBasePDto as their single argument, while
 * create, resize, backup and move use dedicated DTOs, and the server-wide backup uses the Rbx DTO
 * namespace.
 */
using System.ServiceModel;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Databases;
using BRARENEX.Common.Provisioning.Dtos.Rbx;

namespace BRARENEX.Provisioning.Services.Interfaces
{
    [ServiceContract]
    public interface IDatabasesService
    {
        #region Databases

        /// <summary>
        /// Returns ConnectivityPDto, not StatusPDto. The DNS contract has an operation of the same
        /// name, which is allowed because operation names need only be unique within one contract.
        /// </summary>
        [OperationContract]
        ConnectivityPDto CheckConnectivity(DatabaseBasePDto databaseManager);

        [OperationContract]
        StatusPDto CreateDatabase(CreateDatabasePDto createDatabase);

        [OperationContract]
        StatusPDto DeleteDatabase(DatabaseBasePDto databaseManager);

        [OperationContract]
        StatusPDto CreateLogin(DatabaseBasePDto databaseManager);

        [OperationContract]
        StatusPDto DeleteLogin(DatabaseBasePDto databaseManager);

        [OperationContract]
        StatusPDto AddLoginToDatabase(DatabaseBasePDto databaseManager);

        [OperationContract]
        StatusPDto RemoveLoginFromDatabase(DatabaseBasePDto databaseManager);

        [OperationContract]
        DatabaseLoginsPDto GetDatabaseLogins(DatabaseBasePDto databaseManager);

        [OperationContract]
        DatabasesPDto GetDatabases(DatabaseBasePDto databaseManager);

        [OperationContract]
        StatusPDto ChangeUserPassword(DatabaseBasePDto databaseManager);

        [OperationContract]
        UsersPDto GetUserList(DatabaseBasePDto databaseManager);

        /// <summary>
        /// DatabaseExists and LoginExists report through StatusPDto rather than a dedicated result
        /// type.
        /// </summary>
        [OperationContract]
        StatusPDto DatabaseExists(DatabaseBasePDto databaseManager);

        [OperationContract]
        StatusPDto LoginExists(DatabaseBasePDto databaseManager);

        [OperationContract]
        StatusPDto BackupDatabase(BackupDatabasePDto databaseManager);

        [OperationContract]
        StatusPDto RestoreDatabase(DatabaseBasePDto databaseManager);

        [OperationContract]
        DatabaseSizePDto GetDatabaseSize(DatabaseBasePDto databaseManager);

        [OperationContract]
        DatabaseRootPath GetRootPath(DatabaseBasePDto databaseManager);

        [OperationContract]
        StatusPDto ShrinkDatabase(DatabaseBasePDto databaseManager);

        [OperationContract]
        StatusPDto MoveDatabase(MoveDatabase databaseManager);

        /// <summary>
        /// Reuses CreateDatabasePDto, the type CreateDatabase takes.
        /// </summary>
        [OperationContract]
        StatusPDto UpdateDatabaseSize(CreateDatabasePDto databaseManager);

        [OperationContract]
        StatusPDto AssignUsersToDatabase(DatabaseBasePDto databaseManager);

        [OperationContract]
        StatusPDto AssignDatabasestoUser(DatabaseBasePDto databaseManager);

        [OperationContract]
        StatusPDto SyncAVGLogins(DatabaseBasePDto databaseManager);

        [OperationContract]
        StatusPDto CheckLoginAVG(DatabaseBasePDto databaseManager);

        /// <summary>
        /// The only operation here that returns RbxErrorsPDto instead of StatusPDto, and the only
        /// one that takes an Rbx DTO.
        /// </summary>
        [OperationContract]
        RbxErrorsPDto RbxBackupDatabaseServer(RbxDatabasesPDto input);

        #endregion
    }
}
