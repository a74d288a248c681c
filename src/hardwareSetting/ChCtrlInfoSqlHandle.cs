/*
 * Wraps MySQL stored procedures for two related records: device time schedules (ChCtrlInfo) and
 * per-device card-type limits (DevLimitInfo). Each method builds a MySqlParameter array whose
 * names must match the parameters the procedure declares. It fills the values from its arguments
 * or model and hands the array to DbHelperMySQL. Reads return the DataSet or a filled model, and
 * writes return the helper's int or a bool derived from it. The class keeps no fields, so calls
 * share no state and need no particular order.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using IDAL.hardwareSetting;
using PMS.DBUtility;//Please add references
using Common;
using PMS.Model.hardwareSetting;

namespace MySqlDAL.hardwareSetting
{
    /// <summary>
    /// Implements IChCtrlInfoSqlHandle against MySQL. Every database call is delegated to
    /// DbHelperMySQL; this class only maps parameters and results.
    /// </summary>
    public class ChCtrlInfoSqlHandle : IChCtrlInfoSqlHandle
    {
        /// <summary>
        /// 获取所有设备对应的时间表数据
        /// </summary>
        /// <returns>ds</returns>
        public DataSet GetList()
        {
            // No parameters are passed, so the whole result comes back unfiltered, and the
            // helper's DataSet is returned as is.
            return DbHelperMySQL.RunProcedure("ChCtrlInfo_GetList_TY", null, "ds");
        }


        /// <summary>
        /// 获取设备区域控制
        /// </summary>
        /// <param name="AreaOrDev">搜索内容</param>
        /// <param name="PageIndex">第几页</param>
        /// <param name="PageSize">页内容数</param>
        /// <param name="RecordCount">总数</param>
        /// <returns>Ds[]</returns>
        public DataSet GetDevList(string AreaOrDev, int PageIndex, int PageSize, out int RecordCount)
        {
            // RecordCount is assigned before the try so that the out parameter is set even when
            // the catch returns null.
            RecordCount = 0;
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rsearch",MySqlDbType.VarChar,50),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
					new MySqlParameter("rPageSize",MySqlDbType.Int32)};
                // Values are assigned by position through i++, so the Value lines must stay in the
                // same order as the array: search text, page index, page size.
                int i = 0;
                parameters[i++].Value = AreaOrDev;
                parameters[i++].Value = PageIndex;
                parameters[i++].Value = PageSize;
                DataSet ds = new DataSet();
                ds = DbHelperMySQL.RunProcedure("DevLimitInfo_GetList_TY", parameters, "DevLimitInfo");
                // The total is read from the first cell of the second result set (Tables[1]). If
                // that table or row is missing, the indexer throws, and the catch discards even
                // the page rows in Tables[0].
                if (ds != null)
                {
                    //总记录数
                    RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
                }
                return ds;
            }
            catch
            {
                // Every exception is swallowed without logging. The caller gets null with
                // RecordCount left at 0.
                return null;
            }

        }

        /// <summary>
        /// 根据车场ID获取设备区域控制
        /// </summary>
        public DataSet GetDevListByParkID(string Dev, string ParkID, int PageIndex, int PageSize, out int RecordCount)
        {
            RecordCount = 0;
            try
            {
                // Same paging pattern as GetDevList, with an extra park filter. rDev and rParkID
                // are declared without a size.
                MySqlParameter[] parameters = {
					new MySqlParameter("rDev",MySqlDbType.VarChar),
                    new MySqlParameter("rParkID",MySqlDbType.VarChar),
                    new MySqlParameter("rPageIndex",MySqlDbType.Int32),
					new MySqlParameter("rPageSize",MySqlDbType.Int32)};
                int i = 0;
                parameters[i++].Value = Dev;
                parameters[i++].Value = ParkID;
                parameters[i++].Value = PageIndex;
                parameters[i++].Value = PageSize;
                DataSet ds = new DataSet();
                ds = DbHelperMySQL.RunProcedure("DevLimitInfo_GetListByParkID_ZZW", parameters, "DevLimitInfo");
                if (ds != null)
                {
                    //总记录数
                    RecordCount = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
                }
                return ds;
            }
            catch
            {
                return null;
            }
        }



        //是否存在
        public bool Exists(string devAddr)
        {
            int result;
            MySqlParameter[] parameters = {
				new MySqlParameter("rdevAddr", MySqlDbType.VarChar,50)			};
            parameters[0].Value = devAddr;
            // Only a helper return of exactly 1 counts as existing. Any other value gives false,
            // and the out value result is ignored.
            if (DbHelperMySQL.RunProcedureC("ChCtrlInfo_Exists_TY", out result, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //添加
        public int Add(ChCtrlInfo model)
        {
            int result = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
					new MySqlParameter("rdevBscAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("ropenTm",MySqlDbType.DateTime),
					new MySqlParameter("rcloseTm",MySqlDbType.DateTime),
					new MySqlParameter("rfeteDaySta", MySqlDbType.Int32),
					new MySqlParameter("rrestDaySta", MySqlDbType.Int32),
					new MySqlParameter("rIs_valid", MySqlDbType.Int32)
					};
            // rid is declared as an output, but its value is never read back. Add returns the
            // helper's return value, not the new id.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.devBscAdr;
            parameters[2].Value = model.openTm;
            parameters[3].Value = model.closeTm;
            parameters[4].Value = model.feteDaySta;
            parameters[5].Value = model.restDaySta;
            parameters[6].Value = model.isValid;

            // The out result is not used; only ret reaches the caller.
            int ret = DbHelperMySQL.RunProcedure("ChCtrlInfo_ADD_TY", out result, parameters);
            return ret;
        }
        /// <summary>
        /// 修改或添加（添加时有则修改，无则添加）
        /// </summary>
        /// <param name="model">更新或添加了时间表</param>
        /// <returns>res</returns>
        public int AddOrUpdate(DevLimitInfo model)
        {
            int result;
            // Rows are keyed by rdevAdr, as the summary's add-or-update wording describes. On any
            // exception the method returns 0, which the caller cannot tell apart from a zero
            // result from the helper.
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr",MySqlDbType.VarChar,50),
					new MySqlParameter("rtempCard",MySqlDbType.Int32),
					new MySqlParameter("rmonthCard",MySqlDbType.Int32),
					new MySqlParameter("raddMonCard",MySqlDbType.Int32),
					new MySqlParameter("rnumCard",MySqlDbType.Int32),
					new MySqlParameter("retcCard",MySqlDbType.Int32),
					new MySqlParameter("rbusinessCard",MySqlDbType.Int32)            
            };
                parameters[0].Value = model.DevAdr;
                parameters[1].Value = model.TempCard;
                parameters[2].Value = model.MonthCard;
                parameters[3].Value = model.AddMonCard;
                parameters[4].Value = model.NumCard;
                parameters[5].Value = model.ETCCard;
                parameters[6].Value = model.BusinessCard;
                return DbHelperMySQL.RunProcedure("DevLimitInfo_AddOrUpdate_TY", out result, parameters);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 获取区域数量限制
        /// </summary>
        /// <param name="devAdr">区域编号</param>
        /// <returns>区域数量限制对象</returns>
        public DevLimitInfo GetModel(string devAdr)
        {
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,20)  };
                parameters[0].Value = devAdr;

                DevLimitInfo dl = new DevLimitInfo();
                DataSet ds = DbHelperMySQL.RunProcedure("DevLimitInfo_GetModel_TY", parameters, "ds");
                // Returns null when the DataSet is null or has no rows. Only the first row is
                // read, and any further rows are ignored.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // Each column is copied only when its text is non-empty. DBNull.ToString()
                    // yields "", so a NULL column leaves the model's default value. Text that is
                    // not numeric makes int.Parse throw, which ends in the catch below.
                    if (ds.Tables[0].Rows[0]["devAdr"].ToString() != "")
                        dl.DevAdr = ds.Tables[0].Rows[0]["devAdr"].ToString();
                    if (ds.Tables[0].Rows[0]["tempCard"].ToString() != "")
                        dl.TempCard = int.Parse(ds.Tables[0].Rows[0]["tempCard"].ToString());
                    if (ds.Tables[0].Rows[0]["monthCard"].ToString() != "")
                        dl.MonthCard = int.Parse(ds.Tables[0].Rows[0]["monthCard"].ToString());
                    if (ds.Tables[0].Rows[0]["addMonCard"].ToString() != "")
                        dl.AddMonCard = int.Parse(ds.Tables[0].Rows[0]["addMonCard"].ToString());
                    if (ds.Tables[0].Rows[0]["numCard"].ToString() != "")
                        dl.NumCard = int.Parse(ds.Tables[0].Rows[0]["numCard"].ToString());
                    if (ds.Tables[0].Rows[0]["ETCCard"].ToString() != "")
                        dl.ETCCard = int.Parse(ds.Tables[0].Rows[0]["ETCCard"].ToString());
                    if (ds.Tables[0].Rows[0]["businessCard"].ToString() != "")
                        dl.BusinessCard = int.Parse(ds.Tables[0].Rows[0]["businessCard"].ToString());
                    return dl;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {

                // This is the only method in the class that logs its exception before returning
                // null.
                ExLog.ExceptionLog(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="model">时间表信息</param>
        /// <returns>res</returns>
        public bool Update(ChCtrlInfo model)
        {
            int result;
            // The parameter order differs from Add. Here rid comes last and is an input that
            // identifies the row to change.
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevBscAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("ropenTm",MySqlDbType.DateTime),
					new MySqlParameter("rcloseTm",MySqlDbType.DateTime),
					new MySqlParameter("rfeteDaySta", MySqlDbType.Int32),
					new MySqlParameter("rrestDaySta", MySqlDbType.Int32),
					new MySqlParameter("rIs_valid", MySqlDbType.Int32),
					new MySqlParameter("rid", MySqlDbType.Int32)    };
            parameters[0].Value = model.devBscAdr;
            parameters[1].Value = model.openTm;
            parameters[2].Value = model.closeTm;
            parameters[3].Value = model.feteDaySta;
            parameters[4].Value = model.restDaySta;
            parameters[5].Value = model.isValid;
            parameters[6].Value = model.id;
            int ret = DbHelperMySQL.RunProcedure("ChCtrlInfo_Update_TY", out result, parameters);
            // True only when the helper returns exactly 1. For example, a return of 0 or 2 gives
            // false.
            if (ret == 1)
                return true;
            else
                return false;
        }

        //删除
        public int Delete(int id)
        {
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32)            };
            parameters[0].Value = id;
            // This uses the helper's RunProcedureSW variant, which returns a DataSet. The out
            // result is overwritten below.
            DataSet ds = DbHelperMySQL.RunProcedureSW("ChCtrlInfo_Delete_TY", out result, parameters);
            // A null DataSet yields 1, the same value as a non-zero first cell.
            if (ds == null)
                return 1;
            // Only the text "0" maps to 0, and any other value maps to 1. For example, "0" gives 0
            // and "3" gives 1. There is no try/catch here, so an empty first table throws to the
            // caller.
            if (ds.Tables[0].Rows[0][0].ToString() == "0")
                result = 0;
            else
                result = 1;
            return result;
        }
    }
}
