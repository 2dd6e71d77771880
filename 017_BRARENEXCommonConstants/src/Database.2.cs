/*
 * Names the SQL Server and MySQL database products and their log and data file size limits as
 * Resources.Database string constants.
 */
namespace BRARENEX.Common.Constants
{
    public partial class Resources{
        public class Database
        {
            //Product Name
            public const string SqlServer = "sqlserverdb";
            public const string MySQlServer = "mysqldb";

            //resources
            public const string LogFileSize = "sqlmaxlogfilesize";
            public const string DataFileSize = "sqlmaxdatafilesize";
        }
    }
  
}
