using System.Linq;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Databases;
using BRARENEX.Worker.IO.Files;
using BRARENEX.Worker.IO.Configuration;
using BRARENEX.Worker.IO.Folders;
using BRARENEX.Worker.IO.Security;
using System.Runtime.CompilerServices;

namespace BRARENEX.Worker.Databases
{
    /// <summary>
    /// MySQL implementation of the shared database operation set. Every override in this class
    /// returns the default value of its return type and touches no server, no input and no state.
    /// Callers get no status, size, path or list from it, so they must handle a default result
    /// themselves.
    /// </summary>
    public class MySql : DatabasesBase
    {
        #region Check Connectivity
        /// <summary>
        /// Used to check connectivity between the master and the db server
        /// </summary>
        /// <param name="databaseManager"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ConnectivityPDto CheckConnectivity(DatabaseBasePDto databaseManager)
        {
            // Always returns the default ConnectivityPDto; the supplied DTO is not read, so a null
            // argument raises nothing here.
            return default(ConnectivityPDto);
        }

        #endregion

        #region Create Database

        /// <summary>
        /// Used to create database
        /// </summary>
        /// <param name="createDatabase"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CreateDatabase(CreateDatabasePDto createDatabase)
        {
            // No database is created and createDatabase is not inspected; the caller receives the
            // default StatusPDto, not a success or failure status.
            return default(StatusPDto);
        }

        #endregion

        #region delete Database

        /// <summary>
        /// Used to remove database
        /// </summary>
        /// <param name="databaseBase"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto DeleteDatabase(DatabaseBasePDto databaseBase)
        {
            // Always returns the default StatusPDto whatever the input, so a repeated or empty
            // request gives the same result.
            return default(StatusPDto);
        }

        #endregion

        #region Create Login

        /// <summary>
        /// Used to create login
        /// </summary>
        /// <param name="databaseBase"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CreateLogin(DatabaseBasePDto databaseBase)
        {
            // No login is created; the result carries no status for the caller to act on.
            return default(StatusPDto);
        }

        #endregion

        #region delete Login

        /// <summary>
        /// Used to remove login
        /// </summary>
        /// <param name="databaseBase"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto DeleteLogin(DatabaseBasePDto databaseBase)
        {
            // Returns the default StatusPDto without reading the DTO.
            return default(StatusPDto);
        }

        #endregion

        #region Add login to database

        /// <summary>
        /// Used to add login to database
        /// </summary>
        /// <param name="databaseBase"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AddLoginToDatabase(DatabaseBasePDto databaseBase)
        {
            // Returns the default StatusPDto; no membership change is made for the login.
            return default(StatusPDto);
        }

        #endregion

        #region  remove login from database

        /// <summary>
        /// Used to remove login from database
        /// </summary>
        /// <param name="databaseBase"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RemoveLoginFromDatabase(DatabaseBasePDto databaseBase)
        {
            // Returns the default StatusPDto; nothing is removed.
            return default(StatusPDto);
        }

        #endregion

        #region Get all the logins

        /// <summary>
        /// Used to get all the login from the database
        /// </summary>
        /// <param name="databaseBase"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DatabaseLoginsPDto GetDatabaseLogins(DatabaseBasePDto databaseBase)
        {
            // Yields the default DatabaseLoginsPDto rather than any list of logins, so callers
            // cannot tell "no logins" apart from it unless they check for the default.
            return default(DatabaseLoginsPDto);
        }

        #endregion

        #region get database logins

        /// <summary>
        /// Used to find the database
        /// </summary>
        /// <param name="databaseBase"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DatabasesPDto GetDatabases(DatabaseBasePDto databaseBase)
        {
            // Yields the default DatabasesPDto; no lookup is performed.
            return default(DatabasesPDto);
        }

        #endregion

        #region change user password

        /// <summary>
        /// Used to change user password
        /// </summary>
        /// <param name="databaseBase"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto ChangeUserPassword(DatabaseBasePDto databaseBase)
        {
            // No password is changed and the credentials in the DTO are never read.
            return default(StatusPDto);
        }

        #endregion

        #region Get the user list for the given database

        /// <summary>
        /// Get all the users for the specified database
        /// </summary>
        /// <param name="databaseBase"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override UsersPDto GetUserList(DatabaseBasePDto databaseBase)
        {
            // Yields the default UsersPDto; callers reading its contents must allow for that
            // default.
            return default(UsersPDto);
        }

        #endregion

        #region Database exists

        /// <summary>
        /// Used to check whether the db exists or not
        /// </summary>
        /// <param name="databaseBase"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto DatabaseExists(DatabaseBasePDto databaseBase)
        {
            // Existence is never checked; the default StatusPDto is returned for every name.
            return default(StatusPDto);
        }

        #endregion

        #region Login exists

        /// <summary>
        /// Used to check whether the login exists or not
        /// </summary>
        /// <param name="databaseBase"></param>
        /// <returns></returns>

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto LoginExists(DatabaseBasePDto databaseBase)
        {
            // Same as DatabaseExists: the default StatusPDto comes back whether or not the login
            // exists.
            return default(StatusPDto);
        }


        #endregion

        #region Backup Database

        /// <summary>
        /// Used to Backup the database
        /// </summary>
        /// <param name="backupDatabaseBase"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto BackupDatabase(BackupDatabasePDto backupDatabaseBase)
        {
            // No backup is taken and no file is written; the BackupDatabasePDto is ignored.
            return default(StatusPDto);
        }

        #endregion

        #region Restore database

        /// <summary>
        /// Used to restore database
        /// </summary>
        /// <param name="databaseBase"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto RestoreDatabase(DatabaseBasePDto databaseBase)
        {
            // No restore is attempted.
            return default(StatusPDto);
        }

        #endregion

        #region get database size

        /// <summary>
        /// NoInlining tells the JIT to keep this method as its own call frame, as on every override
        /// here. Returns the default DatabaseSizePDto, not a measured size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DatabaseSizePDto GetDatabaseSize(DatabaseBasePDto databaseBase)
        {
            return default(DatabaseSizePDto);
        }

        #endregion

        #region Get Root path for the database

        /// <summary>
        /// Returns the default DatabaseRootPath; callers must not treat it as a usable folder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DatabaseRootPath GetRootPath(DatabaseBasePDto databaseBase)
        {
            return default(DatabaseRootPath);
        }

        #endregion

        #region get extra info

        /// <summary>
        /// Returns the default StatusPDto; the database is not shrunk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto ShrinkDatabase(DatabaseBasePDto databaseBase)
        {
            return default(StatusPDto);
        }

        /// <summary>
        /// The MoveDatabase argument is never read, so nothing is relocated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto MoveDatabase(MoveDatabase databaseBase)
        {
            return default(StatusPDto);
        }

        #endregion

        #region increase database size

        /// <summary>
        /// Returns the default StatusPDto; no size change is applied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdateDatabaseSize(CreateDatabasePDto databaseBase)
        {
            return default(StatusPDto);
        }

        #endregion

        #region MasterDatabaseOperations

        /// <summary>
        /// Returns the default StatusPDto; no users are assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AssignUsersToDatabase(DatabaseBasePDto databaseBase)
        {

            return default(StatusPDto);
        }


        /// <summary>
        /// Used to assign databases to user
        /// </summary>
        /// <param name="databaseBase"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AssignDatabasestoUser(DatabaseBasePDto databaseBase)
        {
            // Returns the default StatusPDto for every request.
            return default(StatusPDto);
        }

        /// <summary>
        /// Used to sync the avg login from master
        /// </summary>
        /// <param name="databaseBase"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto SyncAVGLogins(DatabaseBasePDto databaseBase)
        {
            // No logins are synced; returns the default StatusPDto.
            return default(StatusPDto);
        }

        /// <summary>
        /// Used to check login status on AVG
        /// </summary>
        /// <param name="databaseBase"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CheckLoginAVG(DatabaseBasePDto databaseBase)
        {
            // No login status is checked; returns the default StatusPDto.
            return default(StatusPDto);
        }

        #endregion
    }

}
