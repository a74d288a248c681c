/*
 * Inserts and deletes TradeCompanyDiscountReel records by calling two MySQL stored procedures
 * through DbHelperMySQL, building a positional parameter array for each call.
 */
using System;
using System.Data;
using MySql.Data;
using MySql.Data.MySqlClient;
using PMS.Model.businessSetting;
using PMS.DBUtility;

namespace MySqlDAL.businessSetting
{
	/// <summary>
	/// 实时分销商体验券数据访问类
	/// </summary>
	public class TradeCompanyDiscountReelSqlHandle : IDAL.businessSetting.ITradeCompanyDiscountReelSqlHandle
	{
		public TradeCompanyDiscountReelSqlHandle()
		{}
		#region  实现接口
		

		/// <summary>
		/// 添加一条数据
		/// </summary>
		public int Add(PMS.Model.businessSetting.TradeCompanyDiscountReel model)
		{
			// ret is passed by reference to RunProcedure, but Add's return value comes from the
			// output parameter rather than from ret.
			int ret =0;
			IDataParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
					new MySqlParameter("rdrCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rtcCode", MySqlDbType.VarChar,10),
					new MySqlParameter("rendTime", MySqlDbType.DateTime),
					new MySqlParameter("rdiscount", MySqlDbType.Decimal,9),
					new MySqlParameter("risUsed", MySqlDbType.Int32),
					new MySqlParameter("ruserCode", MySqlDbType.VarChar,10),
					new MySqlParameter("rpcAdr", MySqlDbType.VarChar,50)};
			// rid is the only output slot and gets no input value here; whatever the procedure
			// writes to it is what Add returns, so index 0 must stay the output parameter.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.drCode;
			parameters[2].Value = model.tcCode;
			parameters[3].Value = model.endTime;
			parameters[4].Value = model.discount;
			parameters[5].Value = model.isUsed;
			parameters[6].Value = model.userCode;
			parameters[7].Value = model.pcAdr;

			DbHelperMySQL.RunProcedure("TradeCompanyDiscountReel_ADD_TW", ref ret, parameters);

			// The output value is unboxed straight to int, so the procedure must leave an integer
			// in rid or the cast throws.
			return (int)parameters[0].Value;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id, string drCode)
		{
			int ret =0;
			IDataParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
					new MySqlParameter("rdrCode", MySqlDbType.VarChar,50)			};
			parameters[0].Value = id;
			parameters[1].Value = drCode;

			DbHelperMySQL.RunProcedure("TradeCompanyDiscountReel_Delete_TW", ref ret, parameters);
		}

		#endregion  实现接口
	}
}
