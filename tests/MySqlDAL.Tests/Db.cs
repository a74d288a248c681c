using System;
using System.Data;
using System.IO;
using System.Linq;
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

        /// <summary>A key no other test uses, cut to length characters (for the VarChar(10) parameters).</summary>
        public static string Key(string prefix, int length)
        {
            return Key(prefix).Substring(0, length);
        }

        /// <summary>Inserts one row on the first database: the columns, then their values.</summary>
        public static void Insert(string table, string columns, params object[] values)
        {
            Scalar("insert into " + table + " (" + columns + ") values (@p" + string.Join(", @p", Enumerable.Range(0, values.Length)) + ")", values);
        }

        /// <summary>The values of one column, as text.</summary>
        public static string[] Column(DataTable table, string column)
        {
            return table.AsEnumerable().Select(r => Convert.ToString(r[column])).ToArray();
        }

        /// <summary>A file on the database host (this machine) that does not exist yet, for an export to write.</summary>
        public static string ExportPath()
        {
            return Path.Combine(Path.GetTempPath(), Key("export") + ".txt");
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
