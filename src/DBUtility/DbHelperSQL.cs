using System;
using System.Data;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;

namespace PMS.DBUtility
{
    /// <summary>
    /// 数据访问类: the helper that some classes call with SqlParameter objects. It reaches the same
    /// database as DbHelperMySQL (DbHelperMySQL.connectionString): each parameter's name, type,
    /// size, direction and value are carried over to a MySqlParameter, and output values are
    /// written back into the caller's objects. Every member returns what its DbHelperMySQL twin returns.
    /// </summary>
    public static class DbHelperSQL
    {
        /// <summary>
        /// Returns true when the first cell of the statement's result is a number other than 0.
        /// </summary>
        public static bool Exists(string strSql, params IDataParameter[] cmdParms)
        {
            return Call(cmdParms, p => DbHelperMySQL.Exists(strSql, p));
        }

        /// <summary>
        /// Runs a statement and returns the number of rows it affected.
        /// </summary>
        public static int ExecuteSql(string SQLString, params IDataParameter[] cmdParms)
        {
            return Call(cmdParms, p => DbHelperMySQL.ExecuteSql(SQLString, p));
        }

        /// <summary>
        /// Runs a query and returns its result sets as tables "ds", "ds1", ...
        /// </summary>
        public static DataSet Query(string SQLString, params IDataParameter[] cmdParms)
        {
            return Call(cmdParms, p => DbHelperMySQL.Query(SQLString, p));
        }

        /// <summary>
        /// Runs a stored procedure and returns its result sets as tables tableName, tableName1, ...
        /// </summary>
        public static DataSet RunProcedure(string storedProcName, IDataParameter[] parameters, string tableName)
        {
            return Call(parameters, p => DbHelperMySQL.RunProcedure(storedProcName, p, tableName));
        }

        /// <summary>
        /// Runs a stored procedure. Returns the first cell of its first result set as an int (0 when
        /// it returns no row); rowsAffected is the number of rows its statements affected in all.
        /// </summary>
        public static int RunProcedure(string storedProcName, IDataParameter[] parameters, ref int rowsAffected)
        {
            int rows = 0;
            int result = Call(parameters, p => DbHelperMySQL.RunProcedure(storedProcName, out rows, p));
            rowsAffected = rows;
            return result;
        }

        /// <summary>
        /// The same as RunProcedure(string, IDataParameter[], ref int), with rowsAffected passed out.
        /// </summary>
        public static int RunProcedure(string storedProcName, SqlParameter[] parameters, out int rowsAffected)
        {
            rowsAffected = 0;
            return RunProcedure(storedProcName, parameters, ref rowsAffected);
        }

        private static T Call<T>(IDataParameter[] parameters, Func<MySqlParameter[], T> run)
        {
            MySqlParameter[] mysql = null;
            if (parameters != null)
            {
                mysql = Array.ConvertAll(parameters, p => p as MySqlParameter ?? new MySqlParameter(p.ParameterName, p.Value)
                {
                    DbType = p.DbType,
                    Size = ((IDbDataParameter)p).Size,
                    Direction = p.Direction
                });
            }
            T result = run(mysql);
            for (int i = 0; parameters != null && i < parameters.Length; i++)
            {
                if (parameters[i].Direction != ParameterDirection.Input)
                {
                    parameters[i].Value = mysql[i].Value;
                }
            }
            return result;
        }
    }
}
