/*
 * Queries temporary-ticket records from MySQL for the in and out sides. Each query method fills a
 * fixed, positional array of MySqlParameter objects, hands it with a procedure name to
 * DbHelperMySQL.RunProcedure, and picks a table out of the returned DataSet. The paged in-side
 * query sends its time bounds as text through GetTimeFormat and also reports a total count. The
 * export queries send DateTime values directly and add a path string. GetAllTckCode instead runs a
 * fixed SELECT through DbHelperMySQL.Query, and no state is kept between calls.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using PMS.DBUtility;
using IDAL.nowParkMsg;
using MySql.Data.MySqlClient;

namespace MySqlDAL.nowParkMsg
{
    /// <summary>
    /// NowTckDealSqlHandle 的摘要说明
    /// </summary>
    public class NowTckDealSqlHandle : INowTckDealSqlHandle
    {
        /// <summary>
        /// Returns one page of in-side rows and sets RecordCount from the second result table, so
        /// the procedure must yield at least two tables or the indexing below throws.
        /// </summary>
        public DataTable GetTckBargainInInfoTemp(string tckCode, string inCarNo, string inDevName, DateTime inTmBgnTm, DateTime inTmEndTm, string isNormal, int PageIndex, int PageSize, out int RecordCount)
        {
            
                // Values are assigned by index below, so this array order is the contract. That is
                // why inCarNo, the second argument, lands last at index 7, and adding or moving a
                // parameter means renumbering every assignment.
                MySqlParameter[] parameters = {
					    new MySqlParameter("rtckCode", MySqlDbType.VarChar),
                        new MySqlParameter("rinDevName", MySqlDbType.VarChar),
                        new MySqlParameter("rinTmBgTm", MySqlDbType.VarChar),
                        new MySqlParameter("rinTmEndTm", MySqlDbType.VarChar),
                        new MySqlParameter("rIsNormal", MySqlDbType.VarChar),
                        new MySqlParameter("rPageIndex", MySqlDbType.Int32),
                        new MySqlParameter("rPageSize", MySqlDbType.Int32),
                        new MySqlParameter("rinCarNo", MySqlDbType.VarChar)
                                        };
                parameters[0].Value = tckCode;
                parameters[1].Value = inDevName;
                // The time parameters are declared VarChar here, so the bounds travel as text in
                // the yyyy-MM-dd HH:mm:ss form, unlike the export methods, which send DateTime
                // values.
                parameters[2].Value = GetTimeFormat(inTmBgnTm);
                parameters[3].Value = GetTimeFormat(inTmEndTm);
                parameters[4].Value = isNormal;
                // PageIndex and PageSize are passed through unchecked, so zero or negative values
                // reach the procedure as given.
                parameters[5].Value = PageIndex;
                parameters[6].Value = PageSize;
                parameters[7].Value = inCarNo;
                DataSet ds = DbHelperMySQL.RunProcedure("TckBargainInInfoTemp_GetList_Li", parameters, "ds");

                // The count comes from row 0, column 0 of the second table; an empty second table
                // throws here, and a DBNull cell makes Convert.ToInt32 throw InvalidCastException.
                RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0]);

                return ds.Tables[0];
            
        }
        /// <summary>
        /// 无匹配临时车入场信息导出前查询结果
        /// </summary>
        /// <param name="tckCode"></param>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgnTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <returns></returns>
        public DataTable ExportTckBargainInInfoTemp(string tckCode, string inDevName, DateTime inTmBgnTm, DateTime inTmEndTm, string path)
        {
               // Unlike the paged query, the time bounds go out as Datetime parameters, code and
               // device name get sizes 50 and 10, and rpath is added; no count is returned.
               MySqlParameter[] parameters = {
					    new MySqlParameter("rtckCode", MySqlDbType.VarChar, 50),
                        new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                        new MySqlParameter("rinTmBgTm", MySqlDbType.Datetime),
                        new MySqlParameter("rinTmEndTm", MySqlDbType.Datetime),
                        new MySqlParameter("rpath", MySqlDbType.VarChar)
					};
                parameters[0].Value = tckCode;
                parameters[1].Value = inDevName;
                parameters[2].Value = inTmBgnTm;
                parameters[3].Value = inTmEndTm;
                parameters[4].Value = path;

                DataSet ds = DbHelperMySQL.RunProcedure("TckBargainInInfoTemp_GetList_Export_Tao", parameters, "ds");
                // The result is looked up by the table name "ds", the same name passed as the
                // third argument to RunProcedure, rather than by position.
                return ds.Tables["ds"];
            
        }
        /// <summary>
        /// 无匹配临时车出场信息查询
        /// </summary>
        /// <param name="tckCode"></param>
        /// <param name="outDevName"></param>
        /// <param name="outUName"></param>
        /// <param name="outTmBgTm"></param>
        /// <param name="outTmEndTm"></param>
        /// <param name="chargeError"></param>
        /// <returns></returns>
        public DataTable GetTckBargainOutInfoTemp(string tckCode, string outDevName, string outUName, DateTime outTmBgTm, DateTime outTmEndTm, int chargeError)
        {
            
                    // The out-side query has no paging: chargeError goes as Int32 and the time
                    // bounds as DateTime values.
                    MySqlParameter[] parameters = {
					    new MySqlParameter("rtckCode", MySqlDbType.VarChar, 50),
                        new MySqlParameter("routDevName", MySqlDbType.VarChar, 10),
                        new MySqlParameter("routUName", MySqlDbType.VarChar, 10),
                        new MySqlParameter("routTmBgTm", MySqlDbType.Datetime),
                        new MySqlParameter("routTmEndTm", MySqlDbType.Datetime),
                        new MySqlParameter("rchargeError", MySqlDbType.Int32)
					};
                    parameters[0].Value = tckCode;
                    parameters[1].Value = outDevName;
                    parameters[2].Value = outUName;
                    parameters[3].Value = outTmBgTm;
                    parameters[4].Value = outTmEndTm;
                    parameters[5].Value = chargeError;

                    DataSet ds = DbHelperMySQL.RunProcedure("TckBargainOutInfoTemp_GetList_Li", parameters, "ds");
                    return ds.Tables["ds"];
                
        }
        /// <summary>
        /// 无匹配临时车出场信息导出前查询
        /// </summary>
        /// <param name="tckCode"></param>
        /// <param name="outDevName"></param>
        /// <param name="outUName"></param>
        /// <param name="outTmBgTm"></param>
        /// <param name="outTmEndTm"></param>
        /// <param name="chargeError"></param>
        /// <returns></returns>
        public DataTable ExportTckBargainOutInfoTemp(string tckCode, string outDevName, string outUName, DateTime outTmBgTm, DateTime outTmEndTm, int chargeError, string path)
        {
            // These are the same parameters as GetTckBargainOutInfoTemp plus rpath at index 6, and
            // the array order must match the assignments below.
            MySqlParameter[] parameters = {
					    new MySqlParameter("rtckCode", MySqlDbType.VarChar, 50),
                        new MySqlParameter("routDevName", MySqlDbType.VarChar, 10),
                        new MySqlParameter("routUName", MySqlDbType.VarChar, 10),
                        new MySqlParameter("routTmBgTm", MySqlDbType.Datetime),
                        new MySqlParameter("routTmEndTm", MySqlDbType.Datetime),
                        new MySqlParameter("rchargeError", MySqlDbType.Int32),
                        new MySqlParameter("rpath", MySqlDbType.VarChar)
					};
            parameters[0].Value = tckCode;
            parameters[1].Value = outDevName;
            parameters[2].Value = outUName;
            parameters[3].Value = outTmBgTm;
            parameters[4].Value = outTmEndTm;
            parameters[5].Value = chargeError;
            parameters[6].Value = path;

            DataSet ds = DbHelperMySQL.RunProcedure("TckBargainOutInfoTemp_GetList_Export_Tao", parameters, "ds");
            return ds.Tables["ds"];
        }
        /// <summary>
        /// 所有不匹配临时车牌信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllTckCode()
        {
            // Reads only the tckCode column with no WHERE clause, so every row of
            // TckBargainInfoTemp comes back.
            string sql = "select tckCode from TckBargainInfoTemp";

            DataSet ds = DbHelperMySQL.Query(sql);
            return ds.Tables["ds"];
        }

        /// <summary>
        /// Turns a DateTime into a zero-padded, 24-hour yyyy-MM-dd HH:mm:ss stamp. A null argument
        /// makes .Value throw, and the catch turns that into an empty string. The shown callers
        /// pass plain DateTime values, which convert implicitly and so are never null.
        /// </summary>
        private string GetTimeFormat(DateTime? dateTime)
        {
            try
            {
                return dateTime.Value.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch
            {
                return "";
            }
        }


        public NowTckDealSqlHandle()
        {
        }
    }
}
