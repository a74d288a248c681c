/*
 * Inserts and deletes TradeCompanyAddMonTemp records through two MySQL stored procedures run by
 * DbHelperMySQL. Add fills seven input parameters from the model and returns the new id the
 * procedure writes into the output parameter rid. Delete sends one id and returns whatever result
 * holds after the call, which stays 0 unless the helper assigns it through the ref.
 */
using System;
using System.Data;
using IDAL.businessSetting;
using PMS.Model.businessSetting;
using PMS.DBUtility;
using MySql.Data.MySqlClient;
namespace MySqlDAL.businessSetting
{
    /// <summary>
    /// 数据访问类:TradeCompanyAddMonTemp
    /// </summary>
    public class TradeCompanyAddMonTempSqlHandle : ITradeCompanyAddMonTempSqlHandle
    {
        public TradeCompanyAddMonTempSqlHandle()
        { }

        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(TradeCompanyAddMonTemp model)
        {
            // id only fills the helper's by-ref slot; the returned value is read from
            // parameters[0] instead.
            int id = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,12),
					new MySqlParameter("rtcCode", MySqlDbType.VarChar,10),
					new MySqlParameter("raddMon", MySqlDbType.Decimal,9),
					new MySqlParameter("rpresentPay", MySqlDbType.Decimal,9),
					new MySqlParameter("rrealPay", MySqlDbType.Decimal,9),
					new MySqlParameter("rcashierCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rpayPcAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rstatTag", MySqlDbType.Int32,12)};
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.tcCode;
            parameters[2].Value = model.addMon;
            parameters[3].Value = model.presentPay;
            parameters[4].Value = model.realPay;
            parameters[5].Value = model.cashierCode;
            parameters[6].Value = model.payPcAdr;
            parameters[7].Value = model.statTag;
            string procName = "TradeCompanyAddMonTemp_ADD_TW";
            DbHelperMySQL.RunProcedure(procName, ref id, parameters);
            // The cast needs the procedure to have set rid to a boxed int; null or DBNull would
            // throw.
            return (int)parameters[0].Value;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(int id)
        {
            int result = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,12)			};
            parameters[0].Value = id;
            string procName = "TradeCompanyAddMonTemp_Delete_TW";
            DbHelperMySQL.RunProcedure(procName, ref result, parameters);
            // result starts at 0, so 0 is returned unless the helper writes another value through
            // the ref argument.
            return result;
        }

        #endregion  BasicMethod
    }
}
