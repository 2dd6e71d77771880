using System;
using System.Collections.Generic;
using System.IO;
using BRARENEX.Common.Provisioning.Dtos.Databases;
using BRARENEX.Common.Provisioning.Dtos.Rbx;
using BRARENEX.Provisioning.Services.Interfaces;
using BRARENEX.Worker.Databases;
using MySql.Data.MySqlClient;
using Xunit;

namespace BRARENEX.Tests
{
    /// <summary>The databases job against the MariaDB of .ci/services/10-mariadb.sh.</summary>
    [Collection("program")]
    public class DatabasesTests
    {
        /// <summary>
        /// The admin account that every request and Rows use; tests pass it to Can explicitly when
        /// they need admin rights, as for filling a table.
        /// </summary>
        const string Admin = "provadmin", AdminPassword = "ProvAdmin-1";
        /// <summary>
        /// The first eight hex digits of a new GUID; each test prefixes it with its own letter per
        /// object (w, v, a, b, u, s), so a name always starts with a letter and objects within one
        /// test never clash.
        /// </summary>
        readonly string id = Guid.NewGuid().ToString("N").Substring(0, 8);
        readonly IDatabasesService service;

        public DatabasesTests(ProgramFixture fixture) => service = fixture.Host.Open<IDatabasesService>("DatabasesService");

        /// <summary>
        /// Builds any request type with the fixed server, port and admin login. SkipUser is true
        /// exactly when no user is given, so Dto&lt;CreateDatabasePDto&gt;(d) asks for a bare
        /// database and Dto&lt;CreateDatabasePDto&gt;(d, u, "pw") for a database with its own
        /// login; omitted names stay null.
        /// </summary>
        static T Dto<T>(string db = null, string user = null, string pass = null) where T : DatabaseBasePDto, new() =>
            new T { Provider = "mysql", IpAddress = "127.0.0.1", Port = "3306", AdminName = Admin, AdminPassword = AdminPassword, DatabaseName = db, DatabaseUserName = user, DatabaseUserPassword = pass, SkipUser = user == null };

        /// <summary>
        /// Answers whether user can log in to db with pass and run sql. Any MySqlException, whether
        /// from a refused login, a missing grant or a bad statement, becomes false instead of
        /// failing the test, so the same helper serves positive and negative checks.
        /// </summary>
        static bool Can(string user, string pass, string db, string sql = "SELECT 1")
        {
            try
            {
                // Pooling=false makes each check authenticate afresh instead of reusing a session
                // opened before a grant, revoke or password change.
                using (var c = new MySqlConnection($"Server=127.0.0.1;Port=3306;Uid={user};Pwd={pass};Database={db};SslMode=None;Pooling=false"))
                {
                    c.Open();
                    // Several statements separated by semicolons can go through this one
                    // ExecuteNonQuery, as the size test does with CREATE TABLE and INSERT.
                    new MySqlCommand(sql, c).ExecuteNonQuery();
                    return true;
                }
            }
            catch (MySqlException) { return false; }
        }

        /// <summary>
        /// Counts the rows of table t in db as the admin; the string has no Port, so the client's
        /// default port is used, and COUNT(*) arrives as a 64-bit integer, hence the cast to long.
        /// </summary>
        static long Rows(string db) { using (var c = new MySqlConnection($"Server=127.0.0.1;Uid={Admin};Pwd={AdminPassword};Database={db};SslMode=None;Pooling=false")) { c.Open(); return (long)new MySqlCommand("SELECT COUNT(*) FROM t", c).ExecuteScalar(); } }

        [Fact]
        public void DatabaseWithLoginCreatedListedAndDeletedOverSoap()
        {
            string d = "w" + id, u = "v" + id;
            Assert.True(service.CreateDatabase(Dto<CreateDatabasePDto>(d, u, "pw")).IsSuccess);
            // The login made together with the database can create a table in it, which proves its
            // grant.
            Assert.True(Can(u, "pw", d, "CREATE TABLE t (n INT)"));
            // With no database name, GetDatabases lists the server's databases, and the new one
            // must be among them.
            Assert.Contains(d, service.GetDatabases(Dto<DatabaseBasePDto>()).Databases);
            Assert.True(service.DeleteDatabase(Dto<DatabaseBasePDto>(d)).IsSuccess);
            Assert.True(service.DeleteLogin(Dto<DatabaseBasePDto>(user: u)).IsSuccess);
            // After DeleteLogin the same credentials cannot open even the mysql schema.
            Assert.False(Can(u, "pw", "mysql"));
        }

        [Fact]
        public void LoginGrantedRevokedPasswordChangedAndChecked()
        {
            var w = DatabasesFactory.Create("mysql");
            string a = "a" + id, b = "b" + id, u = "u" + id;
            Assert.True(w.CreateDatabase(Dto<CreateDatabasePDto>(a)).IsSuccess);
            // Database b gets login u and a gets none, so before any assignment u reaches b but
            // not a.
            Assert.True(w.CreateDatabase(Dto<CreateDatabasePDto>(b, u, "p1")).IsSuccess);
            Assert.True(Can(u, "p1", b));
            Assert.False(Can(u, "p1", a));
            var assign = Dto<DatabaseBasePDto>(user: u); assign.DatabaseList = new List<string> { a, b };
            Assert.True(w.AssignDatabasestoUser(assign).IsSuccess);
            Assert.True(Can(u, "p1", a));
            // OldDatabaseList now holds {a, b} and DatabaseList holds {a}; the test expects this
            // call to keep a and revoke b, the one database in the old list but not in the new.
            assign.OldDatabaseList = assign.DatabaseList; assign.DatabaseList = new List<string> { a };
            Assert.True(w.AssignDatabasestoUser(assign).IsSuccess);
            Assert.True(Can(u, "p1", a));
            Assert.False(Can(u, "p1", b));
            // Only u holds rights on a, so the logins of a are exactly u.
            Assert.Equal(new[] { u }, w.GetDatabaseLogins(Dto<DatabaseBasePDto>(a)).DatabaseLogin);

            // After the change the old password fails and the new one works, while u keeps its
            // grant on a.
            Assert.True(w.ChangeUserPassword(Dto<DatabaseBasePDto>(user: u, pass: "p2")).IsSuccess);
            Assert.False(Can(u, "p1", a));
            Assert.True(Can(u, "p2", a));

            // LoginExists and DatabaseExists report through IsSuccess: true when the object is
            // present, false when it is absent.
            Assert.True(w.LoginExists(Dto<DatabaseBasePDto>(user: u)).IsSuccess);
            Assert.True(w.DeleteLogin(Dto<DatabaseBasePDto>(user: u)).IsSuccess);
            Assert.False(w.LoginExists(Dto<DatabaseBasePDto>(user: u)).IsSuccess);
            Assert.True(w.DeleteDatabase(Dto<DatabaseBasePDto>(b)).IsSuccess);
            Assert.False(w.DatabaseExists(Dto<DatabaseBasePDto>(b)).IsSuccess);
            Assert.True(w.DatabaseExists(Dto<DatabaseBasePDto>(a)).IsSuccess);
            // Database a is dropped without an assert, as cleanup.
            w.DeleteDatabase(Dto<DatabaseBasePDto>(a));
        }

        [Fact]
        public void SizeBackupDropRestoreBringsRowsBack()
        {
            var w = DatabasesFactory.Create("mysql");
            string d = "s" + id, dir = Path.Combine(Path.GetTempPath(), "dbtests-" + id);
            Assert.True(w.CreateDatabase(Dto<CreateDatabasePDto>(d)).IsSuccess);
            // The table is made as the admin because d was created without a login of its own; it
            // ends up with three rows.
            Assert.True(Can(Admin, AdminPassword, d, "CREATE TABLE t (n INT); INSERT INTO t VALUES (1),(2),(3)"));
            Assert.True(w.GetDatabaseSize(Dto<DatabaseBasePDto>(d)).DBSize > 0);

            // The dump goes to DeviceDirectory/BackupFileName. The restore is pointed at that same
            // combined path through DevicePath, and dropping the database in between shows that
            // the three rows come back from the file.
            var backup = Dto<BackupDatabasePDto>(d); backup.DeviceDirectory = Directory.CreateDirectory(dir).FullName; backup.BackupFileName = d + ".sql";
            Assert.True(w.BackupDatabase(backup).IsSuccess);
            Assert.True(w.DeleteDatabase(Dto<DatabaseBasePDto>(d)).IsSuccess);
            var restore = Dto<DatabaseBasePDto>(d); restore.DevicePath = Path.Combine(backup.DeviceDirectory, backup.BackupFileName);
            Assert.True(w.RestoreDatabase(restore).IsSuccess);
            Assert.Equal(3, Rows(d));

            // Two databases, each with its own connection fields: one exists and one never does.
            // The test expects a dump file named after the existing database in BackupPath,
            // holding its CREATE TABLE, plus a single error naming the missing one, with IsSuccess
            // false for the whole run.
            var rbx = new RbxDatabasesPDto { BackupPath = dir, DatabaseType = "mysql", DatabasesList = new List<RbxDatabasePDto>() };
            foreach (var name in new[] { d, "missing" + id })
                rbx.DatabasesList.Add(new RbxDatabasePDto { DatabaseName = name, IpAddress = "127.0.0.1", Port = "3306", AdminName = Admin, AdminPassword = AdminPassword });
            var errors = w.RbxBackupDatabaseServer(rbx);
            Assert.Contains("CREATE TABLE", File.ReadAllText(Path.Combine(dir, d + ".sql")));
            Assert.Equal("missing" + id, Assert.Single(errors.ErrorsList).ObjectName);
            Assert.False(errors.IsSuccess);
            w.DeleteDatabase(Dto<DatabaseBasePDto>(d));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void WrongAdminPasswordAndUnknownProviderFail()
        {
            // Only the admin password is wrong; CheckConnectivity reports not connected and passes
            // the server's error code on as the string "1045" instead of throwing.
            var dto = Dto<DatabaseBasePDto>(); dto.AdminPassword = "wrong";
            var status = DatabasesFactory.Create("mysql").CheckConnectivity(dto);
            Assert.False(status.IsConnected);
            Assert.Equal("1045", status.ErrorCode);
            // Asking the factory for mssql throws, and Assert.Throws accepts only the exact
            // Exception type, not a subclass.
            Assert.Throws<Exception>(() => DatabasesFactory.Create("mssql"));
        }
    }
}
