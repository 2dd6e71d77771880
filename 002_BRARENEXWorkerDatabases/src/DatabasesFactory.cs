/*
 * Maps a database type string to its DatabasesBase implementation. Only MySQL is supported; any
 * other value, including null, throws.
 */
using System;
using BRARENEX.Common.Constants;

namespace BRARENEX.Worker.Databases
{
    public static class DatabasesFactory
    {
        public static DatabasesBase Create(string type)
        {
            switch (type)
            {
                case Database.Types.MySQL:
                    return new MySql();
                default:
                    throw new Exception("Missing database server implementation");
            }
        }
    }
}
