/*
 * Writes and reads monthly-card passback records through two MySQL stored procedures. Add packs
 * eight model fields into positional parameters and runs the insert procedure. The lookup runs a
 * query procedure by card id and returns its result table unchanged. No state is kept between
 * calls.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using IDAL.parkCharges;
using PMS.DBUtility;
using PMS.Model.parkCharges;

namespace MySqlDAL.parkCharges
{
	/// <summary>
	/// 数据访问类:MonCdPassbackInOutInfoTemp
	/// </summary>
	public class MonCdPassbackInOutInfoTemp:IMonCdPassbackInOutInfoTemp
	{
		public MonCdPassbackInOutInfoTemp()
		{}    

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(PMS.Model.parkCharges.MonCdPassbackInOutInfoTemp model)
        {
            int result = 0;
            // Values are assigned by index below, so each slot must match this declaration order;
            // adding or moving a parameter means renumbering the assignments too.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rserialNum", MySqlDbType.VarChar,50),
					new MySqlParameter("rdealTm", MySqlDbType.DateTime),
					new MySqlParameter("rdealPic", MySqlDbType.VarChar,100),
					new MySqlParameter("rdealCarNo", MySqlDbType.VarChar,20),
					new MySqlParameter("rdealDevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("ruserCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rstatTag", MySqlDbType.Int32,11)};
            parameters[0].Value = model.cdId;
            parameters[1].Value = model.serialNum;
            parameters[2].Value = model.dealTm;
            parameters[3].Value = model.dealPic;
            parameters[4].Value = model.dealCarNo;
            parameters[5].Value = model.dealDevAdr;
            parameters[6].Value = model.userCode;
            parameters[7].Value = model.statTag;

            string strSql = "MonCdPassbackInOutInfoTemp_ADD_YS";


            // The call counts as a success only when the helper's return value is exactly 1; any
            // other value gives false.
            return DbHelperMySQL.RunProcedure(strSql, out result, parameters) == 1;
        }

        /// <summary>
        /// 通过卡号查询记录
        /// </summary>
        public System.Data.DataTable GetMonCdPassbackInOutInfoTempByCdId(string cdId)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50)};
            parameters[0].Value = cdId;

            string strSql = "MonCdPassbackInOutInfoTemp_GetModel_TY";

            // The result set is loaded under the table name passed here and read back by that same
            // name, so the two strings must match. Every row the procedure returns comes back, and
            // the DataTableCollection indexer yields null if no table of that name exists.
            return DbHelperMySQL.RunProcedure(strSql, parameters, "MonCdPassbackInOutInfoTemp").Tables["MonCdPassbackInOutInfoTemp"];
        }
	}
}
