using System.Linq;
using BRARENEX.Common.Helpers;
using BRARENEX.Common.Logging;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Databases;
using BRARENEX.Worker.IO.Files;
using BRARENEX.Worker.IO.Configuration;
using BRARENEX.Worker.IO.Folders;
using BRARENEX.Worker.IO.Security;

namespace BRARENEX.Worker.Databases
{
    /// <summary>
    /// Contract every database engine variant must fulfil. All members are abstract, so a concrete
    /// subclass has to override each one before it compiles, even if it has nothing to do for some
    /// of them. Each operation takes a DTO and returns a DTO, so results reach the caller through
    /// return values rather than exceptions unless an implementation throws. The base class holds
    /// no state and no shared logic, so each variant owns its own connection handling and
    /// validation.
    /// </summary>
    public abstract class DatabasesBase
    {
        #region Check Connectivity

        /// <summary>
        /// Used to check connectivity between the master and the db server
        /// </summary>
        /// <param name="databaseManager"></param>
        /// <returns></returns>
        public abstract ConnectivityPDto CheckConnectivity(DatabaseBasePDto databaseManager);


        #endregion

        #region Create Database

        /// <summary>
        /// Used to create database
        /// </summary>
        /// <param name="createDatabase"></param>
        /// <returns></returns>
        public abstract StatusPDto CreateDatabase(CreateDatabasePDto createDatabase);

        #endregion

        #region delete Database

        /// <summary>
        /// Used to remove database
        /// </summary>
        /// <param name="databaseBase"></param>
        /// <returns></returns>
        public abstract StatusPDto DeleteDatabase(DatabaseBasePDto databaseBase);

        #endregion

        #region Create Login

        /// <summary>
        /// Used to create login
        /// </summary>
        /// <param name="databaseBase"></param>
        /// <returns></returns>
        public abstract StatusPDto CreateLogin(DatabaseBasePDto databaseBase);

        #endregion

        #region delete Login

        /// <summary>
        /// Used to remove login
        /// </summary>
        /// <param name="databaseBase"></param>
        /// <returns></returns>
        public abstract StatusPDto DeleteLogin(DatabaseBasePDto databaseBase);

        #endregion

        #region Add login to database

        /// <summary>
        /// Used to add login to database
        /// </summary>
        /// <param name="databaseBase"></param>
        public abstract StatusPDto AddLoginToDatabase(DatabaseBasePDto databaseBase);

        #endregion

        #region  remove login from database

        /// <summary>
        /// Used to remove login from database
        /// </summary>
        /// <param name="databaseBase"></param>
        /// <returns></returns>
        public abstract StatusPDto RemoveLoginFromDatabase(DatabaseBasePDto databaseBase);

        #endregion

        #region Get all the logins

        /// <summary>
        /// Used to get all the login from the database
        /// </summary>
        /// <param name="databaseBase"></param>
        /// <returns></returns>
        public abstract DatabaseLoginsPDto GetDatabaseLogins(DatabaseBasePDto databaseBase);

        #endregion

        #region get database logins

        /// <summary>
        /// Used to find the database
        /// </summary>
        /// <param name="databaseBase"></param>
        /// <returns></returns>
        public abstract DatabasesPDto GetDatabases(DatabaseBasePDto databaseBase);

        #endregion

        #region change user password

        /// <summary>
        /// Used to change user password
        /// </summary>
        /// <param name="databaseBase"></param>
        /// <returns></returns>
        public abstract StatusPDto ChangeUserPassword(DatabaseBasePDto databaseBase);

        #endregion

        #region Get the user list for the given database

        /// <summary>
        /// Get all the users for the specified database
        /// </summary>
        /// <param name="databaseBase"></param>
        /// <returns></returns>
        public abstract UsersPDto GetUserList(DatabaseBasePDto databaseBase);

        #endregion

        #region Database exists

        /// <summary>
        /// Used to check whether the db exists or not
        /// </summary>
        /// <param name="databaseBase"></param>
        /// <returns></returns>
        public abstract StatusPDto DatabaseExists(DatabaseBasePDto databaseBase);

        #endregion

        #region Login exists

        /// <summary>
        /// Used to check whether the login exists or not
        /// </summary>
        /// <param name="databaseBase"></param>
        /// <returns></returns>

        public abstract StatusPDto LoginExists(DatabaseBasePDto databaseBase);


        #endregion

        #region Backup Database

        /// <summary>
        /// Used to Backup the database
        /// </summary>
        /// <param name="backupDatabaseBase"></param>
        public abstract StatusPDto BackupDatabase(BackupDatabasePDto backupDatabaseBase);

        #endregion

        #region Restore database

        /// <summary>
        /// Used to restore database
        /// </summary>
        /// <param name="databaseBase"></param>
        public abstract StatusPDto RestoreDatabase(DatabaseBasePDto databaseBase);

        #endregion

        #region get database size

        /// <summary>
        /// Reports the size of the database described by the DTO. The result is a DatabaseSizePDto
        /// rather than a number, so units and fields come from that type.
        /// </summary>
        public abstract DatabaseSizePDto GetDatabaseSize(DatabaseBasePDto databaseBase);

        #endregion

        #region Get Root path for the database

        /// <summary>
        /// Returns the storage root for the database as a DatabaseRootPath. Implementations decide
        /// whether a missing database gives an empty or default value.
        /// </summary>
        public abstract DatabaseRootPath GetRootPath(DatabaseBasePDto databaseBase);

        #endregion

        #region get extra info

        /// <summary>
        /// Shrinks the database named in the DTO. Grouped with MoveDatabase, although both change
        /// the database rather than report information.
        /// </summary>
        public abstract StatusPDto ShrinkDatabase(DatabaseBasePDto databaseBase);

        /// <summary>
        /// Takes the MoveDatabase type, not DatabaseBasePDto, so callers must build that type for a
        /// move.
        /// </summary>
        public abstract StatusPDto MoveDatabase(MoveDatabase databaseBase);

        #endregion

        #region increase database size

        /// <summary>
        /// Takes a CreateDatabasePDto, the same type used for creation, so size settings are read
        /// from the creation shape.
        /// </summary>
        public abstract StatusPDto UpdateDatabaseSize(CreateDatabasePDto databaseBase);

        #endregion

        #region MasterDatabaseOperations

        /// <summary>
        /// Assigns users to a database, the counterpart of AssignDatabasestoUser, which maps in the
        /// other direction. Both take the same DatabaseBasePDto, so the DTO fields decide which
        /// side is the target.
        /// </summary>
        public abstract StatusPDto AssignUsersToDatabase(DatabaseBasePDto databaseBase);


        /// <summary>
        /// Used to assign databases to user
        /// </summary>
        /// <param name="databaseBase"></param>
        public abstract StatusPDto AssignDatabasestoUser(DatabaseBasePDto databaseBase);

        /// <summary>
        /// Used to sync the avg login from master
        /// </summary>
        /// <param name="databaseBase"></param>
        public abstract StatusPDto SyncAVGLogins(DatabaseBasePDto databaseBase);

        /// <summary>
        /// Used to check login status on AVG
        /// </summary>
        /// <param name="databaseBase"></param>
        public abstract StatusPDto CheckLoginAVG(DatabaseBasePDto databaseBase);

        #endregion

    }
}
