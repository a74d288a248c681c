/*
 * Sends one payment record to a stored procedure and turns the procedure's first result cell into
 * an integer status. The record holds the card id, time, due, paid and present amounts, cashier,
 * pay terminal and deal style, plus a start and end time supplied separately by the caller.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using IDAL.parkCharges;
using PMS.DBUtility;//Please add references
using PMS.Model.parkCharges;

namespace MySqlDAL.parkCharges
{
    public class MonCdAddMonInfoTempSqlHandle : IMonCdAddMonInfoTempSqlHandle
    {
        public MonCdAddMonInfoTempSqlHandle()
        {

        }
        /// <summary>
        /// Returns 0 only when the first cell of the first result table reads "0". Any other cell
        /// text gives 1; for example, "2" or "-1" both give 1. A null DataSet also gives 1.
        /// </summary>
        public int Add(MonCdAddMonInfoTemp model, DateTime st_tm, DateTime ov_tm)
        {
            int rows = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rdoTm", MySqlDbType.DateTime),
					new MySqlParameter("rshouldPay", MySqlDbType.Float,8),
					new MySqlParameter("rrealPay", MySqlDbType.Float,8),
                    new MySqlParameter("rPresentPay", MySqlDbType.Float,8),
					new MySqlParameter("rcashierCode", MySqlDbType.VarChar,10),
					new MySqlParameter("rpayPcAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rst_tm", MySqlDbType.DateTime),
					new MySqlParameter("rov_tm", MySqlDbType.DateTime),
                    new MySqlParameter("rdealStyle", MySqlDbType.Int32)};
            parameters[0].Value = model.cdId;
            parameters[1].Value = model.doTm;
            parameters[2].Value = model.shouldPay;
            parameters[3].Value = model.realPay;
            parameters[4].Value = model.PresentPay;
            parameters[5].Value = model.cashierCode;
            parameters[6].Value = model.payPcAdr;
            // The start and end times come from the arguments, not from the model.
            parameters[7].Value = st_tm;
            parameters[8].Value = ov_tm;
            parameters[9].Value = model.dealStyle;

            DataSet ds = DbHelperMySQL.RunProcedureSW("MonCdAddMonInfoTemp_ADD_Li", out rows, parameters);
            if (ds == null)
            {
                return 1;
            }
            // Assumes at least one table with one row. An empty result throws here, because this
            // method has no try block.
            if (ds.Tables[0].Rows[0][0].ToString() == "0")
            {
                rows = 0;
            }
            else
                rows = 1;
            return rows;
        }
    }
}
