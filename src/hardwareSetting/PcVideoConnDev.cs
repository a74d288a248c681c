/*
 * Stores, changes, removes and lists links between a PC address, a video code and a device
 * address, all through stored procedures. Each write method builds a small parameter array and
 * runs a procedure. It reports true only when DbHelperMySQL.RunProcedure returns exactly 1. The
 * two list methods return the procedure's rows in a DataSet whose table is named "ds". Nothing is
 * kept between calls, so the methods can be used in any order.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using PMS.DBUtility;
using System.Data;
using Common;
namespace MySqlDAL.hardwareSetting
{    
	/// <summary>
	/// 数据访问类:PcVideoConnDev
	/// </summary>
    public class PcVideoConnDev : IDAL.hardwareSetting.IPcVideoConnDev
    {		
		
        /// <summary>
        /// Parameterless constructor; the class holds no fields, so there is nothing to set up.
        /// </summary>
        public PcVideoConnDev()
		{}

        #region  BasicMethod add Update
        /// <summary>        
        /// 增加一条数据        
        /// </summary>
        public bool Add(string pcAdr, string videoCode,string devAdr)
        {
            // result is handed to the helper by ref but never inspected afterwards; success is
            // judged by the helper's return value alone.
            int result = 0;
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rpcAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rvideoCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
                    new MySql.Data.MySqlClient.MySqlParameter("rdevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)};
            parameters[0].Value = pcAdr;
            parameters[1].Value = videoCode;
            parameters[2].Value = devAdr;
            // A return of exactly 1 gives true. A return of 0, a negative value, or a count above
            // 1 all give false.
            return DbHelperMySQL.RunProcedure("PcVideoConnDev_ADD_YS", ref result, parameters) == 1;           
        }
        
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(int id, string pcAdr, string videoCode, string devAdr)
        {
            int result = 0;
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
                    new MySql.Data.MySqlClient.MySqlParameter("rid", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("rpcAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
                    new MySql.Data.MySqlClient.MySqlParameter("rvideoCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
                    new MySql.Data.MySqlClient.MySqlParameter("rdevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)
            };

            // id occupies slot 0, ahead of the three link values, matching the array order above;
            // swapping the assignments would send values to the wrong parameters.
            parameters[0].Value = id;
            parameters[1].Value = pcAdr;
            parameters[2].Value = videoCode;
            parameters[3].Value = devAdr;
            // Same rule as Add: true only when the helper returns exactly 1.
            return DbHelperMySQL.RunProcedure("PcVideoConnDev_Update_YS", ref result, parameters) == 1;
        }

        /// <summary>
        /// 更新状态
        /// </summary>
        public bool UpdateState(string pcAdr, string devAdr, int state)
        {
            int result = 0;
            // Unlike Update, the state value comes first here, and the procedure receives pcAdr
            // and devAdr instead of an id.
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
                new MySql.Data.MySqlClient.MySqlParameter("rstate", MySql.Data.MySqlClient.MySqlDbType.Int32),
                new MySql.Data.MySqlClient.MySqlParameter("rpcAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar, 50),
                new MySql.Data.MySqlClient.MySqlParameter("rdevAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar, 50)
            };

            parameters[0].Value = state;
            parameters[1].Value = pcAdr;
            parameters[2].Value = devAdr;
            return DbHelperMySQL.RunProcedure("PcVideoConnDev_Update_YS_Tao", ref result, parameters) == 1;
        }

        #endregion  Method add Update

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int id)
        {
            int result = 0;
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rid", MySql.Data.MySqlClient.MySqlDbType.Int32)
			};
            parameters[0].Value = id;
            // Same rule as the other writes: true only when the helper returns exactly 1.
            return DbHelperMySQL.RunProcedure("PcVideoConnDev_Delete_YS", ref result, parameters) == 1;
        }

        #region  List
        /// <summary>
        /// 获取列表
        /// </summary>
        public DataSet GetList(string pcAdr)
        {
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {					
					new MySql.Data.MySqlClient.MySqlParameter("rpcAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)
			};
            parameters[0].Value = pcAdr;
            // The third argument names the table inside the returned DataSet; the rows are
            // whatever the procedure selects for this PC address.
            return DbHelperMySQL.RunProcedure("PcVideoConnDev_GetList_YS", parameters, "ds");
        }

        public DataSet GetListByGateAdr(string GateAdr)
        {
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {					
					new MySql.Data.MySqlClient.MySqlParameter("rGateAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)
			};
            parameters[0].Value = GateAdr;
            // Same shape as GetList, but the procedure receives a gate address instead of a PC
            // address.
            return DbHelperMySQL.RunProcedure("PcVideoConnDev_GetList_Tao", parameters, "ds");
        }
        #endregion
    }
}
