/*
 * Forwards each database request to the worker that DatabasesFactory.Create returns for a provider
 * value, requesting a new worker on every call and keeping none. The same DTO then goes to the
 * worker as its only argument, so it carries both the server selection and the operation's data.
 * Answers and exceptions pass back unchanged.
 */
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Databases;
using BRARENEX.Common.Provisioning.Dtos.Rbx;
using BRARENEX.Provisioning.Services.Interfaces;
using BRARENEX.Worker.Databases;

namespace BRARENEX.Provisioning.Services
{
    /// <summary>
    /// Hands each operation to the worker DatabasesFactory picks from the DTO's Provider
    /// (RbxDatabasesPDto.DatabaseType for the server backup).
    /// </summary>
    public class DatabasesService : IDatabasesService
    {
        #region Databases

        /// <summary>
        /// Answers ConnectivityPDto, unlike the StatusPDto that most calls here return.
        /// </summary>
        public ConnectivityPDto CheckConnectivity(DatabaseBasePDto databaseManager)
        {
            return DatabasesFactory.Create(databaseManager.Provider).CheckConnectivity(databaseManager);
        }

        /// <summary>
        /// UpdateDatabaseSize takes this same CreateDatabasePDto type.
        /// </summary>
        public StatusPDto CreateDatabase(CreateDatabasePDto databaseManager)
        {
            return DatabasesFactory.Create(databaseManager.Provider).CreateDatabase(databaseManager);
        }

        public StatusPDto DeleteDatabase(DatabaseBasePDto databaseManager)
        {
            return DatabasesFactory.Create(databaseManager.Provider).DeleteDatabase(databaseManager);
        }

        /// <summary>
        /// All login calls (create, delete, add to a database, remove from a database) take the
        /// base DTO, so its fields decide which login and database the worker acts on.
        /// </summary>
        public StatusPDto CreateLogin(DatabaseBasePDto databaseManager)
        {
            return DatabasesFactory.Create(databaseManager.Provider).CreateLogin(databaseManager);
        }

        public StatusPDto DeleteLogin(DatabaseBasePDto databaseManager)
        {
            return DatabasesFactory.Create(databaseManager.Provider).DeleteLogin(databaseManager);
        }

        public StatusPDto AddLoginToDatabase(DatabaseBasePDto databaseManager)
        {
            return DatabasesFactory.Create(databaseManager.Provider).AddLoginToDatabase(databaseManager);
        }

        public StatusPDto RemoveLoginFromDatabase(DatabaseBasePDto databaseManager)
        {
            return DatabasesFactory.Create(databaseManager.Provider).RemoveLoginFromDatabase(databaseManager);
        }

        /// <summary>
        /// The listing calls answer their own DTO types (DatabaseLoginsPDto, DatabasesPDto,
        /// UsersPDto) straight from the worker.
        /// </summary>
        public DatabaseLoginsPDto GetDatabaseLogins(DatabaseBasePDto databaseManager)
        {
            return DatabasesFactory.Create(databaseManager.Provider).GetDatabaseLogins(databaseManager);
        }

        public DatabasesPDto GetDatabases(DatabaseBasePDto databaseManager)
        {
            return DatabasesFactory.Create(databaseManager.Provider).GetDatabases(databaseManager);
        }

        public StatusPDto ChangeUserPassword(DatabaseBasePDto databaseManager)
        {
            return DatabasesFactory.Create(databaseManager.Provider).ChangeUserPassword(databaseManager);
        }

        public UsersPDto GetUserList(DatabaseBasePDto databaseManager)
        {
            return DatabasesFactory.Create(databaseManager.Provider).GetUserList(databaseManager);
        }

        /// <summary>
        /// Existence checks answer a StatusPDto, and how existence is expressed in it is decided by
        /// the worker.
        /// </summary>
        public StatusPDto DatabaseExists(DatabaseBasePDto databaseManager)
        {
            return DatabasesFactory.Create(databaseManager.Provider).DatabaseExists(databaseManager);
        }

        public StatusPDto LoginExists(DatabaseBasePDto databaseManager)
        {
            return DatabasesFactory.Create(databaseManager.Provider).LoginExists(databaseManager);
        }

        /// <summary>
        /// Backup alone takes BackupDatabasePDto; RestoreDatabase takes the plain base DTO.
        /// </summary>
        public StatusPDto BackupDatabase(BackupDatabasePDto databaseManager)
        {
            return DatabasesFactory.Create(databaseManager.Provider).BackupDatabase(databaseManager);
        }

        public StatusPDto RestoreDatabase(DatabaseBasePDto databaseManager)
        {
            return DatabasesFactory.Create(databaseManager.Provider).RestoreDatabase(databaseManager);
        }

        public DatabaseSizePDto GetDatabaseSize(DatabaseBasePDto databaseManager)
        {
            return DatabasesFactory.Create(databaseManager.Provider).GetDatabaseSize(databaseManager);
        }

        public DatabaseRootPath GetRootPath(DatabaseBasePDto databaseManager)
        {
            return DatabasesFactory.Create(databaseManager.Provider).GetRootPath(databaseManager);
        }

        public StatusPDto ShrinkDatabase(DatabaseBasePDto databaseManager)
        {
            return DatabasesFactory.Create(databaseManager.Provider).ShrinkDatabase(databaseManager);
        }

        /// <summary>
        /// The input type MoveDatabase shares its name with this method and exposes Provider like
        /// the other inputs.
        /// </summary>
        public StatusPDto MoveDatabase(MoveDatabase databaseManager)
        {
            return DatabasesFactory.Create(databaseManager.Provider).MoveDatabase(databaseManager);
        }

        public StatusPDto UpdateDatabaseSize(CreateDatabasePDto databaseManager)
        {
            return DatabasesFactory.Create(databaseManager.Provider).UpdateDatabaseSize(databaseManager);
        }

        /// <summary>
        /// AssignUsersToDatabase and AssignDatabasestoUser take the same base DTO and differ only
        /// in the worker method called.
        /// </summary>
        public StatusPDto AssignUsersToDatabase(DatabaseBasePDto databaseManager)
        {
            return DatabasesFactory.Create(databaseManager.Provider).AssignUsersToDatabase(databaseManager);
        }

        public StatusPDto AssignDatabasestoUser(DatabaseBasePDto databaseManager)
        {
            return DatabasesFactory.Create(databaseManager.Provider).AssignDatabasestoUser(databaseManager);
        }

        public StatusPDto SyncAVGLogins(DatabaseBasePDto databaseManager)
        {
            return DatabasesFactory.Create(databaseManager.Provider).SyncAVGLogins(databaseManager);
        }

        public StatusPDto CheckLoginAVG(DatabaseBasePDto databaseManager)
        {
            return DatabasesFactory.Create(databaseManager.Provider).CheckLoginAVG(databaseManager);
        }

        /// <summary>
        /// Unlike every other method in this class, the worker is chosen by input.DatabaseType
        /// rather than Provider, and the answer is RbxErrorsPDto.
        /// </summary>
        public RbxErrorsPDto RbxBackupDatabaseServer(RbxDatabasesPDto input)
        {
            return DatabasesFactory.Create(input.DatabaseType).RbxBackupDatabaseServer(input);
        }

        #endregion
    }
}
