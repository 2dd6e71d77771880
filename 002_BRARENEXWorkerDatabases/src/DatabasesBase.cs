using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Databases;
using BRARENEX.Common.Provisioning.Dtos.Rbx;
using BRARENEX.Worker.IO;

namespace BRARENEX.Worker.Databases
{
    /// <summary>
    /// Base for database provisioning on one server type. Callers obtain an instance from
    /// DatabasesFactory.Create and call only these operations, so each server type supplies every
    /// abstract member below.
    /// </summary>
    public abstract class DatabasesBase
    {
        /// <summary>
        /// This base never assigns the logger, so a subclass must set it before logging through it.
        /// </summary>
        protected HcLogger _log;
		/// <summary>
		/// Protected so that only subclasses can construct an instance.
		/// </summary>
		protected DatabasesBase()
		{

		}

        public abstract ConnectivityPDto CheckConnectivity(DatabaseBasePDto databaseBase);
        public abstract StatusPDto CreateDatabase(CreateDatabasePDto createDatabase);
        public abstract StatusPDto DeleteDatabase(DatabaseBasePDto databaseBase);
        public abstract StatusPDto CreateLogin(DatabaseBasePDto databaseBase);
        public abstract StatusPDto DeleteLogin(DatabaseBasePDto databaseBase);
        public abstract StatusPDto AddLoginToDatabase(DatabaseBasePDto databaseBase);
        public abstract StatusPDto RemoveLoginFromDatabase(DatabaseBasePDto databaseBase);
        public abstract DatabaseLoginsPDto GetDatabaseLogins(DatabaseBasePDto databaseBase);
        public abstract DatabasesPDto GetDatabases(DatabaseBasePDto databaseBase);
        public abstract StatusPDto ChangeUserPassword(DatabaseBasePDto databaseBase);
        public abstract UsersPDto GetUserList(DatabaseBasePDto databaseBase);
        public abstract StatusPDto DatabaseExists(DatabaseBasePDto databaseBase);
        public abstract StatusPDto LoginExists(DatabaseBasePDto databaseBase);
        /// <summary>
        /// Backup takes its own DTO type instead of the shared base DTO used by restore.
        /// </summary>
        public abstract StatusPDto BackupDatabase(BackupDatabasePDto backupDatabaseBase);
        public abstract StatusPDto RestoreDatabase(DatabaseBasePDto databaseBase);
        public abstract DatabaseSizePDto GetDatabaseSize(DatabaseBasePDto databaseBase);
        public abstract DatabaseRootPath GetRootPath(DatabaseBasePDto databaseBase);
        public abstract StatusPDto ShrinkDatabase(DatabaseBasePDto databaseBase);
        /// <summary>
        /// Move and resize also take their own argument types rather than DatabaseBasePDto.
        /// </summary>
        public abstract StatusPDto MoveDatabase(MoveDatabase databaseBase);
        public abstract StatusPDto UpdateDatabaseSize(CreateDatabasePDto databaseBase);
        public abstract StatusPDto AssignUsersToDatabase(DatabaseBasePDto databaseBase);
        public abstract StatusPDto AssignDatabasestoUser(DatabaseBasePDto databaseBase);
        public abstract StatusPDto SyncAVGLogins(DatabaseBasePDto databaseBase);
        public abstract StatusPDto CheckLoginAVG(DatabaseBasePDto databaseBase);

        public RbxErrorsPDto RbxBackupDatabaseServer(RbxDatabasesPDto input)
        {
            return null;
        }

        private RbxErrorsPDto BackupDatabaseServer(string server, string dbname, string path, string sas, string pass, BackupDatabasePDto backupDatabase)
        {
            return null;
        }
    }
}
