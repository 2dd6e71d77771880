/*
 * Groups database-related string codes under nested classes for task kinds, task outcomes and
 * engine types, so callers compare against shared constants instead of literals.
 */
using System.Threading.Tasks;

namespace BRARENEX.Common.Constants
{
    public class Database
    {
        public class Tasks
        {
            #region Property

            public const string Backup = "backup";
            public const string Shrink = "shrink";
            public const string Restore = "restore";
            #endregion
        }
        /// <summary>
        /// Because this class is nested in Database, it hides System.Threading.Tasks.TaskStatus for
        /// code inside Database.
        /// </summary>
        public class TaskStatus
        {
            public const string Completed = "completed";
            public const string Failed = "failed";
            public const string Cancelled = "cancelled";
        }

        public class Types
        {
            #region Property
            /// <summary>
            /// These hold the same strings as Providers.MySql and Providers.SqlServer.
            /// </summary>
            public const string MySQL = "mysql";
            public const string SQLServer = "mssql";
            #endregion
        }

    }
}
