using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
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
using MySql.Data.MySqlClient;

namespace BRARENEX.Worker.Databases
{
    /// <summary>
    /// MySQL implementation of the shared database operation set. Every call opens its own
    /// connection from the server, port and admin login the DTO carries; failures come back in
    /// ErrorCode/ErrorDesc. The SQL Server-only operations answer NotSupported.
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
            return Run<ConnectivityPDto>(databaseManager, (connection, status) => status.IsConnected = true);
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
            return Run<StatusPDto>(createDatabase, (connection, status) =>
            {
                Execute(connection, "CREATE DATABASE " + Quote(createDatabase.DatabaseName));
                if (createDatabase.SkipUser)
                    return;
                Execute(connection, "CREATE USER @p0 IDENTIFIED BY @p1", createDatabase.DatabaseUserName, createDatabase.DatabaseUserPassword);
                Grant(connection, createDatabase.DatabaseName, createDatabase.DatabaseUserName);
            });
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
            return Run<StatusPDto>(databaseBase, (connection, status) => Execute(connection, "DROP DATABASE " + Quote(databaseBase.DatabaseName)));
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
            return Run<StatusPDto>(databaseBase, (connection, status) => Execute(connection, "CREATE USER @p0 IDENTIFIED BY @p1", databaseBase.DatabaseUserName, databaseBase.DatabaseUserPassword));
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
            return Run<StatusPDto>(databaseBase, (connection, status) => Execute(connection, "DROP USER @p0", databaseBase.DatabaseUserName));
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
            return Run<StatusPDto>(databaseBase, (connection, status) => Grant(connection, databaseBase.DatabaseName, databaseBase.DatabaseUserName));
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
            return Run<StatusPDto>(databaseBase, (connection, status) => Revoke(connection, databaseBase.DatabaseName, databaseBase.DatabaseUserName));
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
            return Run<DatabaseLoginsPDto>(databaseBase, (connection, logins) =>
            {
                logins.DatabaseLogin = Query(connection, "SELECT DISTINCT User FROM mysql.db WHERE Db = @p0", databaseBase.DatabaseName);
                logins.Count = logins.DatabaseLogin.Count;
            });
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
            return Run<DatabasesPDto>(databaseBase, (connection, databases) =>
            {
                databases.Databases = Query(connection, "SELECT SCHEMA_NAME FROM information_schema.SCHEMATA");
                databases.Count = databases.Databases.Count;
            });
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
            return Run<StatusPDto>(databaseBase, (connection, status) => Execute(connection, "ALTER USER @p0 IDENTIFIED BY @p1", databaseBase.DatabaseUserName, databaseBase.DatabaseUserPassword));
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
            return Run<UsersPDto>(databaseBase, (connection, users) =>
            {
                users.User = Query(connection, "SELECT DISTINCT User FROM mysql.user");
                users.Count = users.User.Count;
            });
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
            return Run<StatusPDto>(databaseBase, (connection, status) =>
                Found(status, Query(connection, "SELECT SCHEMA_NAME FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = @p0", databaseBase.DatabaseName), "Database " + databaseBase.DatabaseName));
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
            return Run<StatusPDto>(databaseBase, (connection, status) =>
                Found(status, Query(connection, "SELECT User FROM mysql.user WHERE User = @p0", databaseBase.DatabaseUserName), "Login " + databaseBase.DatabaseUserName));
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
            var file = Path.Combine(backupDatabaseBase.DeviceDirectory, backupDatabaseBase.BackupFileName);
            return RunTool(backupDatabaseBase, "mysqldump", "--single-transaction --routines --result-file=" + Argument(file) + " " + Argument(backupDatabaseBase.DatabaseName), null);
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
            var status = Run<StatusPDto>(databaseBase, (connection, created) => Execute(connection, "CREATE DATABASE IF NOT EXISTS " + Quote(databaseBase.DatabaseName)));
            return status.IsSuccess ? RunTool(databaseBase, "mariadb", Argument(databaseBase.DatabaseName), databaseBase.DevicePath) : status;
        }

        #endregion

        #region get database size

        /// <summary>
        /// NoInlining tells the JIT to keep this method as its own call frame, as on every override
        /// here. Returns the size of the database's tables and indexes in MB.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DatabaseSizePDto GetDatabaseSize(DatabaseBasePDto databaseBase)
        {
            return Run<DatabaseSizePDto>(databaseBase, (connection, size) =>
            {
                using (var command = Command(connection, "SELECT COALESCE(SUM(data_length + index_length), 0) FROM information_schema.TABLES WHERE table_schema = @p0", databaseBase.DatabaseName))
                    size.DBSize = Convert.ToDouble(command.ExecuteScalar()) / 1024 / 1024;
            });
        }

        #endregion

        #region Get Root path for the database

        /// <summary>
        /// Returns the server's data directory (@@datadir).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DatabaseRootPath GetRootPath(DatabaseBasePDto databaseBase)
        {
            return Run<DatabaseRootPath>(databaseBase, (connection, root) =>
            {
                using (var command = Command(connection, "SELECT @@datadir"))
                    root.RootPath = Convert.ToString(command.ExecuteScalar());
            });
        }

        #endregion

        #region get extra info

        /// <summary>
        /// MySQL has no shrink: answers NotSupported and the database is not shrunk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto ShrinkDatabase(DatabaseBasePDto databaseBase)
        {
            return Unsupported("ShrinkDatabase");
        }

        /// <summary>
        /// MySQL has no database move: answers NotSupported and nothing is relocated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto MoveDatabase(MoveDatabase databaseBase)
        {
            return Unsupported("MoveDatabase");
        }

        #endregion

        #region increase database size

        /// <summary>
        /// MySQL has no data/log file sizes: answers NotSupported and no size change is applied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto UpdateDatabaseSize(CreateDatabasePDto databaseBase)
        {
            return Unsupported("UpdateDatabaseSize");
        }

        #endregion

        #region MasterDatabaseOperations

        /// <summary>
        /// Grants DatabaseUserList on the database and revokes the OldDatabaseUserList entries no longer listed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AssignUsersToDatabase(DatabaseBasePDto databaseBase)
        {
            return Run<StatusPDto>(databaseBase, (connection, status) =>
            {
                var users = databaseBase.DatabaseUserList ?? new List<string>();
                foreach (var user in users)
                    Grant(connection, databaseBase.DatabaseName, user);
                foreach (var user in (databaseBase.OldDatabaseUserList ?? new List<string>()).Except(users))
                    Revoke(connection, databaseBase.DatabaseName, user);
            });
        }


        /// <summary>
        /// Used to assign databases to user
        /// </summary>
        /// <param name="databaseBase"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto AssignDatabasestoUser(DatabaseBasePDto databaseBase)
        {
            return Run<StatusPDto>(databaseBase, (connection, status) =>
            {
                var databases = databaseBase.DatabaseList ?? new List<string>();
                foreach (var database in databases)
                    Grant(connection, database, databaseBase.DatabaseUserName);
                foreach (var database in (databaseBase.OldDatabaseList ?? new List<string>()).Except(databases))
                    Revoke(connection, database, databaseBase.DatabaseUserName);
            });
        }

        /// <summary>
        /// Used to sync the avg login from master
        /// </summary>
        /// <param name="databaseBase"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto SyncAVGLogins(DatabaseBasePDto databaseBase)
        {
            return Unsupported("SyncAVGLogins");
        }

        /// <summary>
        /// Used to check login status on AVG
        /// </summary>
        /// <param name="databaseBase"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override StatusPDto CheckLoginAVG(DatabaseBasePDto databaseBase)
        {
            return Unsupported("CheckLoginAVG");
        }

        #endregion
        #region Helpers

        private const string Failed = "1";
        private const string NotFound = "2";
        private const string NotSupported = "3";

        private static string Host(DatabaseBasePDto databaseBase)
        {
            return string.IsNullOrEmpty(databaseBase.IpAddress) ? databaseBase.ServerName : databaseBase.IpAddress;
        }

        private static uint Port(DatabaseBasePDto databaseBase)
        {
            return string.IsNullOrEmpty(databaseBase.Port) ? 3306 : uint.Parse(databaseBase.Port);
        }

        /// <summary>
        /// Opens a connection with the admin login of the DTO, runs body on it and turns any
        /// failure into ErrorCode (the server's error number where there is one) and ErrorDesc.
        /// </summary>
        private T Run<T>(DatabaseBasePDto databaseBase, Action<MySqlConnection, T> body) where T : StatusPDto, new()
        {
            var result = new T();
            try
            {
                var builder = new MySqlConnectionStringBuilder { Server = Host(databaseBase), Port = Port(databaseBase), UserID = databaseBase.AdminName, Password = databaseBase.AdminPassword, SslMode = MySqlSslMode.None };
                using (var connection = new MySqlConnection(builder.ConnectionString))
                {
                    connection.Open();
                    body(connection, result);
                }
            }
            catch (Exception e)
            {
                _log.LogError(e.Message, e.StackTrace);
                var error = e.InnerException as MySqlException ?? e as MySqlException;
                result.ErrorCode = error != null ? error.Number.ToString() : Failed;
                result.ErrorDesc = e.Message;
            }
            return result;
        }

        private static MySqlCommand Command(MySqlConnection connection, string sql, params object[] values)
        {
            var command = new MySqlCommand(sql, connection);
            for (var i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("@p" + i, values[i]);
            return command;
        }

        private static void Execute(MySqlConnection connection, string sql, params object[] values)
        {
            using (var command = Command(connection, sql, values))
                command.ExecuteNonQuery();
        }

        private static List<string> Query(MySqlConnection connection, string sql, params object[] values)
        {
            var list = new List<string>();
            using (var command = Command(connection, sql, values))
            using (var reader = command.ExecuteReader())
                while (reader.Read())
                    list.Add(reader.GetString(0));
            return list;
        }

        /// <summary>
        /// Database names are identifiers, not values, so they are quoted instead of passed as
        /// parameters.
        /// </summary>
        private static string Quote(string name)
        {
            return "`" + name.Replace("`", "``") + "`";
        }

        private static void Grant(MySqlConnection connection, string database, string user)
        {
            Execute(connection, "GRANT ALL PRIVILEGES ON " + Quote(database) + ".* TO @p0", user);
        }

        private static void Revoke(MySqlConnection connection, string database, string user)
        {
            Execute(connection, "REVOKE ALL PRIVILEGES ON " + Quote(database) + ".* FROM @p0", user);
        }

        private static void Found(StatusPDto status, List<string> rows, string name)
        {
            status.Count = rows.Count;
            if (rows.Count > 0)
                return;
            status.ErrorCode = NotFound;
            status.ErrorDesc = name + " does not exist";
        }

        private static StatusPDto Unsupported(string operation)
        {
            return new StatusPDto { ErrorCode = NotSupported, ErrorDesc = operation + " is a SQL Server operation with no MySQL equivalent" };
        }

        private static string Argument(string value)
        {
            return "\"" + value.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// Runs the server's own client tool (mysqldump, mariadb) against the DTO's server; the
        /// admin password goes in MYSQL_PWD so it never shows on a command line. input, when
        /// given, is a file fed to the tool's standard input.
        /// </summary>
        private StatusPDto RunTool(DatabaseBasePDto databaseBase, string tool, string arguments, string input)
        {
            var status = new StatusPDto();
            try
            {
                var info = new ProcessStartInfo(tool, "--host=" + Argument(Host(databaseBase)) + " --port=" + Port(databaseBase) + " --user=" + Argument(databaseBase.AdminName) + " " + arguments)
                {
                    UseShellExecute = false,
                    RedirectStandardError = true,
                    RedirectStandardInput = input != null
                };
                info.EnvironmentVariables["MYSQL_PWD"] = databaseBase.AdminPassword;
                using (var file = input == null ? null : File.OpenRead(input))
                using (var process = Process.Start(info))
                {
                    var error = process.StandardError.ReadToEndAsync();
                    if (file != null)
                    {
                        file.CopyTo(process.StandardInput.BaseStream);
                        process.StandardInput.Close();
                    }
                    process.WaitForExit();
                    if (process.ExitCode != 0)
                    {
                        status.ErrorCode = process.ExitCode.ToString();
                        status.ErrorDesc = error.Result.Trim();
                    }
                }
            }
            catch (Exception e)
            {
                _log.LogError(e.Message, e.StackTrace);
                status.ErrorCode = Failed;
                status.ErrorDesc = e.Message;
            }
            return status;
        }

        #endregion
    }

}
