using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using MySql.Data.MySqlClient;

namespace PMS.DBUtility
{
    /// <summary>
    /// 数据访问类: the MySQL helper that every DAL class calls. Stored procedures run with
    /// CommandType.StoredProcedure and take the parameters as the caller built them; Output
    /// parameters are written back into the caller's parameter objects.
    /// </summary>
    public static class DbHelperMySQL
    {
        /// <summary>
        /// Connection string of the car park's database (appSettings "ConnectionString").
        /// </summary>
        public static string connectionString = ConfigurationManager.AppSettings["ConnectionString"];

        /// <summary>
        /// Connection string of the second car park's database (appSettings "ConnectionString_Sec");
        /// empty turns the second car park off.
        /// </summary>
        public static string connectionString_Sec = ConfigurationManager.AppSettings["ConnectionString_Sec"];

        #region 执行简单SQL语句

        /// <summary>
        /// Returns the largest value of FieldName in TableName, 0 when the table is empty.
        /// </summary>
        public static int GetMaxID(string FieldName, string TableName)
        {
            object obj = GetSingle("select max(" + FieldName + ") from " + TableName);
            return obj == null ? 0 : Convert.ToInt32(obj);
        }

        /// <summary>
        /// Returns true when the first cell of the statement's result is a number other than 0.
        /// </summary>
        public static bool Exists(string strSql, params MySqlParameter[] cmdParms)
        {
            object obj = GetSingle(strSql, cmdParms);
            return obj != null && Convert.ToInt64(obj) != 0;
        }

        /// <summary>
        /// Runs a statement and returns the number of rows it affected.
        /// </summary>
        public static int ExecuteSql(string SQLString, params MySqlParameter[] cmdParms)
        {
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            using (MySqlCommand cmd = PrepareCommand(connection, SQLString, CommandType.Text, cmdParms))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs a query and returns the first cell of its result, null when there is none or it is NULL.
        /// </summary>
        public static object GetSingle(string SQLString, params MySqlParameter[] cmdParms)
        {
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            using (MySqlCommand cmd = PrepareCommand(connection, SQLString, CommandType.Text, cmdParms))
            {
                object obj = cmd.ExecuteScalar();
                return (obj == null || obj == DBNull.Value) ? null : obj;
            }
        }

        /// <summary>
        /// Runs a query and returns its result sets as tables "ds", "ds1", ...
        /// </summary>
        public static DataSet Query(string SQLString, params MySqlParameter[] cmdParms)
        {
            int rowsAffected;
            return Run(connectionString, SQLString, CommandType.Text, cmdParms, "ds", false, 0, out rowsAffected);
        }

        #endregion

        #region 存储过程操作

        /// <summary>
        /// Runs a stored procedure and returns its result sets as tables tableName, tableName1, ...
        /// </summary>
        public static DataSet RunProcedure(string storedProcName, IDataParameter[] parameters, string tableName)
        {
            int rowsAffected;
            return Run(connectionString, storedProcName, CommandType.StoredProcedure, parameters, tableName, false, 0, out rowsAffected);
        }

        /// <summary>
        /// RunProcedure(string, IDataParameter[], string) on the second car park's database.
        /// </summary>
        public static DataSet RunProcedure_Sec(string storedProcName, IDataParameter[] parameters, string tableName)
        {
            int rowsAffected;
            return Run(connectionString_Sec, storedProcName, CommandType.StoredProcedure, parameters, tableName, false, 0, out rowsAffected);
        }

        /// <summary>
        /// Runs a stored procedure. Returns the first cell of its first result set as an int (0 when
        /// it returns no row); rowsAffected is the number of rows its statements affected in all.
        /// </summary>
        public static int RunProcedure(string storedProcName, out int rowsAffected, MySqlParameter[] parameters)
        {
            return FirstCell(Run(connectionString, storedProcName, CommandType.StoredProcedure, parameters, "ds", false, 0, out rowsAffected));
        }

        /// <summary>
        /// The same as RunProcedure(string, out int, MySqlParameter[]), with rowsAffected passed by ref.
        /// </summary>
        public static int RunProcedure(string storedProcName, ref int rowsAffected, IDataParameter[] parameters)
        {
            return RunProcedureByTimeout(storedProcName, ref rowsAffected, parameters, 0);
        }

        /// <summary>
        /// The same as RunProcedure(string, ref int, IDataParameter[]), with a command timeout in seconds.
        /// </summary>
        public static int RunProcedureByTimeout(string storedProcName, ref int rowsAffected, IDataParameter[] parameters, int Times)
        {
            return FirstCell(Run(connectionString, storedProcName, CommandType.StoredProcedure, parameters, "ds", false, Times, out rowsAffected));
        }

        /// <summary>
        /// Runs a stored procedure. Returns the number of rows its statements affected in all, and
        /// rowsAffected holds the same number.
        /// </summary>
        public static int RunProcedure(string storedProcName, MySqlParameter[] parameters, out int rowsAffected)
        {
            Run(connectionString, storedProcName, CommandType.StoredProcedure, parameters, "ds", false, 0, out rowsAffected);
            return rowsAffected;
        }

        /// <summary>
        /// Runs a stored procedure and returns the number of rows its statements affected in all.
        /// </summary>
        public static int RunProcedure(string storedProcName, MySqlParameter[] parameters)
        {
            int rowsAffected;
            return RunProcedure(storedProcName, parameters, out rowsAffected);
        }

        /// <summary>
        /// Runs a stored procedure that counts or looks up one value. Returns the first cell of its
        /// first result set as an int (0 when it returns no row), and result holds the same value.
        /// </summary>
        public static int RunProcedureC(string storedProcName, out int result, MySqlParameter[] parameters)
        {
            int rowsAffected;
            result = FirstCell(Run(connectionString, storedProcName, CommandType.StoredProcedure, parameters, "ds", false, 0, out rowsAffected));
            return result;
        }

        /// <summary>
        /// The same as RunProcedureC(string, out int, MySqlParameter[]), with result passed by ref.
        /// </summary>
        public static int RunProcedureC(string storedProcName, ref int result, IDataParameter[] parameters)
        {
            int rowsAffected;
            result = FirstCell(Run(connectionString, storedProcName, CommandType.StoredProcedure, parameters, "ds", false, 0, out rowsAffected));
            return result;
        }

        /// <summary>
        /// The same as RunProcedureC(string, out int, MySqlParameter[]), with the arguments in this order.
        /// </summary>
        public static int RunProcedureC(string storedProcName, MySqlParameter[] parameters, out int result)
        {
            return RunProcedureC(storedProcName, out result, parameters);
        }

        /// <summary>
        /// Runs a stored procedure in a transaction and returns its result sets as tables "ds", "ds1", ...;
        /// the first cell of the first table is the procedure's status where it reports one. On an
        /// error the transaction is rolled back, the error logged and null returned. rowsAffected is
        /// the number of rows the procedure's statements affected in all.
        /// </summary>
        public static DataSet RunProcedureSW(string storedProcName, out int rowsAffected, MySqlParameter[] parameters = null)
        {
            return RunSW(connectionString, storedProcName, parameters, out rowsAffected);
        }

        /// <summary>
        /// The same as RunProcedureSW(string, out int, MySqlParameter[]), with rowsAffected passed by ref.
        /// </summary>
        public static DataSet RunProcedureSW(string storedProcName, ref int rowsAffected, IDataParameter[] parameters)
        {
            return RunSW(connectionString, storedProcName, parameters, out rowsAffected);
        }

        /// <summary>
        /// RunProcedureSW(string, ref int, IDataParameter[]) on the second car park's database.
        /// </summary>
        public static DataSet RunProcedureSW_Sec(string storedProcName, ref int rowsAffected, IDataParameter[] parameters)
        {
            return RunSW(connectionString_Sec, storedProcName, parameters, out rowsAffected);
        }

        #endregion

        private static DataSet RunSW(string connString, string storedProcName, IDataParameter[] parameters, out int rowsAffected)
        {
            rowsAffected = 0;
            try
            {
                return Run(connString, storedProcName, CommandType.StoredProcedure, parameters, "ds", true, 0, out rowsAffected);
            }
            catch (Exception ex)
            {
                global::Common.ExLog.ExceptionLog(storedProcName + ": " + ex.ToString());
                return null;
            }
        }

        private static int FirstCell(DataSet ds)
        {
            int value;
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0 || ds.Tables[0].Columns.Count == 0)
            {
                return 0;
            }
            return int.TryParse(Convert.ToString(ds.Tables[0].Rows[0][0]), out value) ? value : 0;
        }

        private static MySqlCommand PrepareCommand(MySqlConnection connection, string text, CommandType type, IDataParameter[] parameters)
        {
            MySqlCommand cmd = new MySqlCommand(text, connection);
            cmd.CommandType = type;
            if (parameters != null)
            {
                foreach (IDataParameter parameter in parameters)
                {
                    if (parameter.Value == null && (parameter.Direction == ParameterDirection.Input || parameter.Direction == ParameterDirection.InputOutput))
                    {
                        parameter.Value = DBNull.Value;
                    }
                    cmd.Parameters.Add((MySqlParameter)parameter);
                }
            }
            connection.Open();
            return cmd;
        }

        /// <summary>
        /// Runs the command, fills every result set into a DataSet (tables tableName, tableName1, ...)
        /// and reports the rows that its statements affected in all; the parameters are released from
        /// the command afterwards, so a caller can pass them again.
        /// </summary>
        private static DataSet Run(string connString, string text, CommandType type, IDataParameter[] parameters, string tableName,
            bool transaction, int timeout, out int rowsAffected)
        {
            DataSet ds = new DataSet();
            using (MySqlConnection connection = new MySqlConnection(connString))
            using (MySqlCommand cmd = PrepareCommand(connection, text, type, parameters))
            {
                if (timeout > 0)
                {
                    cmd.CommandTimeout = timeout;
                }
                MySqlTransaction tx = transaction ? connection.BeginTransaction() : null;
                cmd.Transaction = tx;
                try
                {
                    using (MySqlDataReader reader = cmd.ExecuteReader())
                    {
                        new ReaderAdapter().Fill(ds, string.IsNullOrEmpty(tableName) ? "Table" : tableName, reader);
                        reader.Close();
                        rowsAffected = Math.Max(reader.RecordsAffected, 0);
                    }
                    if (tx != null)
                    {
                        tx.Commit();
                    }
                }
                catch
                {
                    if (tx != null)
                    {
                        tx.Rollback();
                    }
                    throw;
                }
                finally
                {
                    cmd.Parameters.Clear();
                }
            }
            return ds;
        }

        private class ReaderAdapter : DataAdapter
        {
            public int Fill(DataSet dataSet, string srcTable, IDataReader reader)
            {
                return Fill(dataSet, srcTable, reader, 0, 0);
            }
        }
    }
}
