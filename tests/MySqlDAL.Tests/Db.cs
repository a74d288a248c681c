using System;
using System.Runtime.CompilerServices;
using MySql.Data.MySqlClient;
using PMS.DBUtility;

namespace MySqlDAL.Tests
{
    /// <summary>
    /// The shared fixture: points DbHelperMySQL at the server that db/start.sh started, before any test runs.
    /// </summary>
    public static class Db
    {
        public const string Server = "server=127.0.0.1;port=3306;user id=pms;password=pms;charset=utf8mb4;Allow User Variables=True;";

        [ModuleInitializer]
        public static void Init()
        {
            DbHelperMySQL.connectionString = Server + "database=pms";
            DbHelperMySQL.connectionString_Sec = Server + "database=pms_sec";
        }

        /// <summary>A key no other test uses.</summary>
        public static string Key(string prefix = "T")
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        /// <summary>Runs one parameterised statement on the first database and returns the first cell.</summary>
        public static object Scalar(string sql, params object[] values)
        {
            MySqlParameter[] parameters = new MySqlParameter[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                parameters[i] = new MySqlParameter("@p" + i, values[i]);
            }
            return DbHelperMySQL.GetSingle(sql, parameters);
        }
    }
}
