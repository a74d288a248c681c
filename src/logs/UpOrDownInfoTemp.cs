/*
 * Inserts one record of source address, target address, order data, time and up/down tag by
 * copying the model's fields into stored-procedure parameters, reporting success only when the
 * helper's row count is exactly one.
 */
using System;
using MySql.Data.MySqlClient;
using IDAL.logs;
using PMS.DBUtility;
namespace MySqlDAL.logs
{
	/// <summary>
	/// 数据访问类:UpOrDownInfoTemp
	/// </summary>
	public class UpOrDownInfoTemp: IUpOrDownInfoTemp
	{
		public UpOrDownInfoTemp()
		{}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(PMS.Model.logs.UpOrDownInfoTemp model)
		{
			int rows;
	
			MySqlParameter[] parameters = {
					new MySqlParameter("rsrcAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("raimAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rorderData", MySqlDbType.VarChar,10),
					new MySqlParameter("rdoTm", MySqlDbType.DateTime),
					new MySqlParameter("rupDownTag", MySqlDbType.Int32)};
			parameters[0].Value = model.srcAdr;
			parameters[1].Value = model.aimAdr;
			parameters[2].Value = model.orderData;
			parameters[3].Value = model.doTm;
			parameters[4].Value = model.upDownTag;

			DbHelperMySQL.RunProcedure("UpOrDownInfoTemp_ADD_YS", out rows, parameters);
			// rows comes from the helper's out value; 0 or any count above 1 both return false.
			return (rows==1);
	    
		}

		
	}
}
