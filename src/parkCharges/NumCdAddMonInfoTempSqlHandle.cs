/*
 * Saves a temporary top-up record for a numbered card through a stored procedure and returns the
 * key that comes back for it. The model supplies the card id, time, amounts, cashier and payment
 * details. The start and end times of the period arrive as separate arguments. Parameters are
 * bound by position, so the array and the index assignments must stay in step.
 */
using System;
using System.Data;
using PMS.Model.parkCharges;
using IDAL.parkCharges;
using PMS.DBUtility;
namespace MySqlDAL.parkCharges
{
	/// <summary>
	/// 数据访问类:NumCdAddMonInfoTempSqlHandle
	/// </summary>
	public class NumCdAddMonInfoTempSqlHandle : INumCdAddMonInfoTempSqlHandle
	{
		public NumCdAddMonInfoTempSqlHandle()
		{}

		#region  BasicMethod

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(NumCdAddMonInfoTemp model, DateTime st_tm,DateTime ov_tm)
		{
             int id=0;
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rid", MySql.Data.MySqlClient.MySqlDbType.Int32,3),
					new MySql.Data.MySqlClient.MySqlParameter("rcdId", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rdoTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rshouldPay", MySql.Data.MySqlClient.MySqlDbType.Decimal,8),
					new MySql.Data.MySqlClient.MySqlParameter("rrealPay", MySql.Data.MySqlClient.MySqlDbType.Decimal,8),
					new MySql.Data.MySqlClient.MySqlParameter("rPresentPay", MySql.Data.MySqlClient.MySqlDbType.Decimal,8),
					new MySql.Data.MySqlClient.MySqlParameter("rcashierCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("rpayPcAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rst_tm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rov_tm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rdealStyle", MySql.Data.MySqlClient.MySqlDbType.Int32,3)};
            // rid is marked as output and given no value, so its value comes from the procedure
            // rather than the caller.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.cdId;
            parameters[2].Value = model.doTm;
            parameters[3].Value = model.shouldPay;
            parameters[4].Value = model.realPay;
            parameters[5].Value = model.PresentPay;
            parameters[6].Value = model.cashierCode;
            parameters[7].Value = model.payPcAdr;
            parameters[8].Value = st_tm;
            parameters[9].Value = ov_tm;
            parameters[10].Value = model.dealStyle;

            // A positive helper result returns the id written back through ref. Any other result
            // returns 0, so callers can read 0 as no record added.
            if (DbHelperMySQL.RunProcedure("NumCdAddMonInfoTemp_ADD_TW", ref id, parameters) > 0)
            {

                return id;
            }
            else
            {
                return 0;
            }

		}
 
		#endregion  BasicMethod
	}
}
