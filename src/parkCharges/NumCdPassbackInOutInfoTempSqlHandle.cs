/*
 * Inserts a passback record for a numbered card by running one MySQL stored procedure. The
 * procedure gets eight positional parameters taken from the model. It keeps no state and reports
 * success only when the helper returns exactly 1.
 */
using System;
using MySql.Data.MySqlClient;
using IDAL.parkCharges;
using PMS.DBUtility;
using PMS.Model.parkCharges;
namespace MySqlDAL.parkCharges
{
    public class NumCdPassbackInOutInfoTempSqlHandle : INumCdPassbackInOutInfoTempSqlHandle
    {
        public NumCdPassbackInOutInfoTempSqlHandle()
        { }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(PMS.Model.parkCharges.NumCdPassbackInOutInfoTemp model)
        {
            int result = 0;
            // The index in each assignment below must match its slot here. dealPic is declared
            // with size 50, and userCode with size 50.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rserialNum", MySqlDbType.VarChar,50),
					new MySqlParameter("rdealTm", MySqlDbType.DateTime),
					new MySqlParameter("rdealPic", MySqlDbType.VarChar,50),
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

            string strSql = "NumCdPassbackInOutInfoTemp_ADD_TW";


            // Nothing here catches exceptions, so a failing procedure call reaches the caller
            // instead of returning false.
            return DbHelperMySQL.RunProcedure(strSql, out result, parameters) == 1;
        }
   
	}
}
