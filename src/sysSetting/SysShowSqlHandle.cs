/*
 * Reads and writes the system settings stored in the database, mapping the SysShow model's seven
 * string fields to and from MySQL stored-procedure parameters run through DbHelperMySQL. Writes
 * either update the five display fields, or also pass system and park IDs, or add a row. Reads
 * return the first row as a SysShow, unfiltered or for one park ID, or return the whole DataSet.
 * Every method except ADD catches any exception and reports it only as false or null, while ADD
 * lets errors reach the caller.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;

using IDAL.sysSetting;
using PMS.Model.sysSetting;
using PMS.DBUtility;

namespace MySqlDAL.sysSetting
{
    /// <summary>
    /// 系统设置
    /// </summary>
    public class SysShowSqlHandle: ISysShowSqlHandle
    {
        public bool Update(SysShow model)
        {
            int result;
            try
            {
                MySqlParameter[] parameters = {
                    new MySqlParameter("rchgeUserInfo", MySqlDbType.VarChar,50),
                    new MySqlParameter("rDayStatInfo", MySqlDbType.VarChar,50),
                    new MySqlParameter("rsysType", MySqlDbType.VarChar,150),
                    new MySqlParameter("rnowOut", MySqlDbType.VarChar,100),
                    new MySqlParameter("rhis", MySqlDbType.VarChar,100)};
                parameters[0].Value = model.chgeUserInfo;
                parameters[1].Value = model.DayStatInfo;
                parameters[2].Value = model.sysType;
                parameters[3].Value = model.nowOut;
                parameters[4].Value = model.his;
                // Success means RunProcedure returned exactly 1; any other value gives false.
                return DbHelperMySQL.RunProcedure("SysShow_Update_Li", out result, parameters) == 1;
            }
            catch
            {
                // Any exception, including a database error, is swallowed and reported as false,
                // so the caller gets no detail about the failure.
                return false;
            }
        }
        public bool UpdateByParkID(SysShow model)
        {
            int result;
            try
            {
                // Same five settings as Update plus rSysID and rParkID, which get no size here,
                // unlike the fixed sizes on the other strings.
                MySqlParameter[] parameters = {
                    new MySqlParameter("rchgeUserInfo", MySqlDbType.VarChar,50),
                    new MySqlParameter("rDayStatInfo", MySqlDbType.VarChar,50),
                    new MySqlParameter("rsysType", MySqlDbType.VarChar,150),
                    new MySqlParameter("rnowOut", MySqlDbType.VarChar,100),
                    new MySqlParameter("rhis", MySqlDbType.VarChar,100),
                    new MySqlParameter("rSysID", MySqlDbType.VarChar),
                    new MySqlParameter("rParkID", MySqlDbType.VarChar)
                };
                parameters[0].Value = model.chgeUserInfo;
                parameters[1].Value = model.DayStatInfo;
                parameters[2].Value = model.sysType;
                parameters[3].Value = model.nowOut;
                parameters[4].Value = model.his;
                parameters[5].Value = model.SysID;
                parameters[6].Value = model.ParkID;
                return DbHelperMySQL.RunProcedure("SysShow_UpdateByParkID_ZZW", out result, parameters) == 1;
            }
            catch
            {
                return false;
            }
        }
        public SysShow GetModel()
        {
            try
            {
                SysShow model = new SysShow();
                DataSet ds = DbHelperMySQL.RunProcedure("SysShow_GetList_Li", null, "ds");

                // Zero rows gives null rather than an empty model; when rows exist, only the first
                // is read and the rest are ignored.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // ToString on a DBNull value gives an empty string, so NULL settings come back
                    // as "". A missing column makes the row indexer throw, which ends in the catch
                    // returning null.
                    model.chgeUserInfo = ds.Tables[0].Rows[0]["chgeUserInfo"].ToString();
                    model.DayStatInfo = ds.Tables[0].Rows[0]["DayStatInfo"].ToString();
                    model.sysType = ds.Tables[0].Rows[0]["sysType"].ToString();
                    model.nowOut = ds.Tables[0].Rows[0]["nowOut"].ToString();
                    model.his = ds.Tables[0].Rows[0]["his"].ToString();
                    model.SysID = ds.Tables[0].Rows[0]["SysID"].ToString();
                    // ParkID is read only when the result has that column and is otherwise set to
                    // an empty string, so this method also works against a result set without
                    // ParkID.
                    model.ParkID = ds.Tables[0].Columns.Contains("ParkID") ? ds.Tables[0].Rows[0]["ParkID"].ToString() : "";
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public SysShow GetModelByParkID(string ParkID)
        {
            try
            {
                SysShow model = new SysShow();
                MySqlParameter[] parameters = {
                    new MySqlParameter("rParkID", MySqlDbType.VarChar)
                };
                parameters[0].Value = ParkID;

                // Same mapping as GetModel, but the rows come from the procedure given rParkID.
                DataSet ds = DbHelperMySQL.RunProcedure("SysShow_GetListByParkID_ZZW", parameters, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    model.chgeUserInfo = ds.Tables[0].Rows[0]["chgeUserInfo"].ToString();
                    model.DayStatInfo = ds.Tables[0].Rows[0]["DayStatInfo"].ToString();
                    model.sysType = ds.Tables[0].Rows[0]["sysType"].ToString();
                    model.nowOut = ds.Tables[0].Rows[0]["nowOut"].ToString();
                    model.his = ds.Tables[0].Rows[0]["his"].ToString();
                    model.SysID = ds.Tables[0].Rows[0]["SysID"].ToString();
                    model.ParkID = ds.Tables[0].Columns.Contains("ParkID") ? ds.Tables[0].Rows[0]["ParkID"].ToString() : "";
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// 获取系统设置列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetList()
        {
            try
            {
               // Calls the same procedure as GetModel but returns all tables and rows untouched;
               // null signals an exception.
               return DbHelperMySQL.RunProcedure("SysShow_GetList_Li", null, "ds");
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 插入系统设置表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int ADD(SysShow model)
        {

            int result;
            // ADD sizes SysID at 2 and ParkID at 45, where UpdateByParkID leaves these two sizes
            // unset.
            MySqlParameter[] parameters = {
                new MySqlParameter("rchgeUserInfo", MySqlDbType.VarChar,50),
                new MySqlParameter("rDayStatInfo", MySqlDbType.VarChar,50),
                new MySqlParameter("rsysType", MySqlDbType.VarChar,150),
                new MySqlParameter("rnowOut", MySqlDbType.VarChar,100),
                new MySqlParameter("rhis", MySqlDbType.VarChar,100),
                new MySqlParameter("rSysID", MySqlDbType.VarChar,2),
                new MySqlParameter("rParkID", MySqlDbType.VarChar,45)
            };
            parameters[0].Value = model.chgeUserInfo;
            parameters[1].Value = model.DayStatInfo;
            parameters[2].Value = model.sysType;
            parameters[3].Value = model.nowOut;
            parameters[4].Value = model.his;
            parameters[5].Value = model.SysID;
            parameters[6].Value = model.ParkID;

            // Returns RunProcedure's integer unchanged. With no try/catch here, a database
            // exception reaches the caller, unlike in the other methods of this class.
            return DbHelperMySQL.RunProcedure("SysShow_ADD_C_WJ", out result, parameters);
        }
       
    }
}
