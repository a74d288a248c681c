/*
 * Inserts one receive_atm_info_tmp record by passing the model's twelve fields to a stored
 * procedure through DbHelperSQL. It uses SqlClient parameters instead of the MySQL types used
 * elsewhere in this namespace.
 */
using System;
using System.Data;
using PMS.DBUtility;
using System.Data.SqlClient;
using PMS.Model;
namespace MySqlDAL.hardwareSetting
{
    /// <summary>
    /// 数据访问类:Receive_Atm_Info_Tmp
    /// </summary>
    public class receive_atm_info_tmp
    {
        /// <summary>
        /// Empty constructor; the class has no fields to set.
        /// </summary>
        public receive_atm_info_tmp()
        { }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PMS.Model.receive_atm_info_tmp model)
        {
            // result is passed by ref so the helper can write into it, but the method returns the
            // helper's return value instead.
            int result = 0;
            // Names here carry the "@" prefix used with SqlClient; the index assignments below
            // follow this array's order.
            SqlParameter[] parameters = {
					new SqlParameter("@devAdr", SqlDbType.VarChar,50),
					new SqlParameter("@serialNum", SqlDbType.VarChar,30),
					new SqlParameter("@cdKd", SqlDbType.VarChar,20),
					new SqlParameter("@cdNum", SqlDbType.VarChar,25),
					new SqlParameter("@dealTm", SqlDbType.DateTime),
					new SqlParameter("@dealMon", SqlDbType.Float,8),
					new SqlParameter("@printSlip", SqlDbType.Int,4),
					new SqlParameter("@Deal_tag", SqlDbType.Int,4),
					new SqlParameter("@Deal_add_msg", SqlDbType.VarChar,50),
					new SqlParameter("@CardPlan", SqlDbType.VarChar,25),
					new SqlParameter("@EntryMode", SqlDbType.VarChar,25),
					new SqlParameter("@CardBin", SqlDbType.VarChar,25)};
            parameters[0].Value = model.devAdr;
            parameters[1].Value = model.serialNum;
            parameters[2].Value = model.cdKd;
            parameters[3].Value = model.cdNum;
            parameters[4].Value = model.dealTm;
            parameters[5].Value = model.dealMon;
            parameters[6].Value = model.printSlip;
            parameters[7].Value = model.Deal_tag;
            parameters[8].Value = model.Deal_add_msg;
            parameters[9].Value = model.CardPlan;
            parameters[10].Value = model.EntryMode;
            parameters[11].Value = model.CardBin;

            //执行
            return DbHelperSQL.RunProcedure("Receive_Atm_Info_Tmp_ADD_TY", parameters, ref result);
        }
    }
}
