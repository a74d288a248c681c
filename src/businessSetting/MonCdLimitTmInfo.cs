/*
 * Reads and writes rows of the MonCdLimitTmInfo table in MySQL. Each row holds one value per
 * weekday from Sunday to Saturday, plus LimDay, and is keyed by kd_id. Single-record work (exists,
 * add, update, delete, load) calls stored procedures through DbHelperMySQL with named parameters.
 * The two list methods build SELECT text directly instead. Every method builds its own parameters
 * and the class keeps no state between calls.
 */
using System;
using System.Data;
using System.Text;
using IDAL.businessSetting;
using PMS.DBUtility;
using MySql.Data.MySqlClient;
namespace MySqlDAL.businessSetting
{
	/// <summary>
	/// 数据访问类:MonCdLimitTmInfo
	/// </summary>
	public class MonCdLimitTmInfo : IMonCdLimitTmInfo
	{
		public MonCdLimitTmInfo()
		{}


		/// <summary>
		/// 获取最大号
		/// </summary>
		public int GetMaxId()
		{
			// Delegates to the helper over the id column, so the result for an empty table is
			// whatever the helper returns.
			return DbHelperMySQL.GetMaxID("id", "MonCdLimitTmInfo"); 
		}
		/// <summary>
		/// 是否存在
		/// </summary>
		public bool Exists(int id)
		{
			int result = 0;
			MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,4)};
			parameters[0].Value = id;

			string _sql = "UP_MonCdLimitTmInfo_Exists";
			// Only a helper return value of exactly 1 counts as existing; the out result is never
			// read.
			if (DbHelperMySQL.RunProcedureC(_sql, out result, parameters) == 1)
			{
				return true;
			}
			else
			{
				return false;
			}

		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(PMS.Model.businessSetting.MonCdLimitTmInfo model)
		{
			int Flag = 0;
			try
			{
				// Parameter names carry an r prefix and must match the stored procedure's
				// arguments. Array positions must line up with the index assignments below.
				MySqlParameter[] parameters = {
					new MySqlParameter("rkd_id", MySqlDbType.Int32,4),
					new MySqlParameter("rSunday", MySqlDbType.VarChar,50),
					new MySqlParameter("rMonday", MySqlDbType.VarChar,50),
					new MySqlParameter("rTuesday", MySqlDbType.VarChar,50),
					new MySqlParameter("rWednesday", MySqlDbType.VarChar,50),
					new MySqlParameter("rThursday", MySqlDbType.VarChar,50),
					new MySqlParameter("rFriday", MySqlDbType.VarChar,50),
					new MySqlParameter("rSaturday", MySqlDbType.VarChar,50),
                    new MySqlParameter("rLimDay", MySqlDbType.VarChar,50),
                     new MySqlParameter("rparkId", MySqlDbType.VarChar,45)};
				parameters[0].Value = model.kd_id;
				parameters[1].Value = model.Sunday;
				parameters[2].Value = model.Monday;
				parameters[3].Value = model.Tuesday;
				parameters[4].Value = model.Wednesday;
				parameters[5].Value = model.Thursday;
				parameters[6].Value = model.Friday;
				parameters[7].Value = model.Saturday;
                parameters[8].Value = model.LimDay;
                parameters[9].Value = model.ParkID;

                string _sql = "MonCdLimitTmInfo_ADD_C_WJ";
                // The helper's return value is passed straight back, not Flag.
                int result = DbHelperMySQL.RunProcedure(_sql, out Flag, parameters);
				return result;

            }
            catch
			{
				// Any exception, whether from building the parameters or from the call, becomes
				// -1, so callers cannot tell failure causes apart.
				return -1;
			}
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(PMS.Model.businessSetting.MonCdLimitTmInfo model)
		{
			int Flag = 0;
			// Unlike Add, no park parameter is sent, so the procedure receives only kd_id, the
			// seven weekday values and LimDay.
			MySqlParameter[] parameters = {
					new MySqlParameter("rkd_id", MySqlDbType.Int32,4),
					new MySqlParameter("rSunday", MySqlDbType.VarChar,50),
					new MySqlParameter("rMonday", MySqlDbType.VarChar,50),
					new MySqlParameter("rTuesday", MySqlDbType.VarChar,50),
					new MySqlParameter("rWednesday", MySqlDbType.VarChar,50),
					new MySqlParameter("rThursday", MySqlDbType.VarChar,50),
					new MySqlParameter("rFriday", MySqlDbType.VarChar,50),
					new MySqlParameter("rSaturday", MySqlDbType.VarChar,50),
					new MySqlParameter("rLimDay", MySqlDbType.VarChar,50)};
			parameters[0].Value = model.kd_id;
			parameters[1].Value = model.Sunday;
			parameters[2].Value = model.Monday;
			parameters[3].Value = model.Tuesday;
			parameters[4].Value = model.Wednesday;
			parameters[5].Value = model.Thursday;
			parameters[6].Value = model.Friday;
			parameters[7].Value = model.Saturday;
            parameters[8].Value = model.LimDay;

            string _sql = "MonCdLimitTmInfo_Update_Tao";
            // Maps the helper's result to this method's return: a helper value of 1 gives 0, and
            // any other value gives 1. This is the opposite sense to Add, which returns the helper
            // value unchanged.
            if (DbHelperMySQL.RunProcedure(_sql, out Flag, parameters) == 1)
            {
                Flag = 0;
            }
            else
            {
                Flag = 1;
            }
			return Flag;
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public void Delete(int id)
		{
			int Flag = 0;

			MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,4)};
			parameters[0].Value = id;

			string _sql = "UP_MonCdLimitTmInfo_Delete";
			// Both the helper's return value and Flag are discarded, so the caller gets no signal
			// about whether a row was removed.
			DbHelperMySQL.RunProcedure(_sql, out Flag, parameters);

		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PMS.Model.businessSetting.MonCdLimitTmInfo GetModel(int kd_id)
		{
			
			MySqlParameter[] parameters = {
					new MySqlParameter("rkd_id", MySqlDbType.Int32,4)};
			parameters[0].Value = kd_id;

			PMS.Model.businessSetting.MonCdLimitTmInfo model = new PMS.Model.businessSetting.MonCdLimitTmInfo();
            string _sql = "MonCdLimitTmInfo_GetModel_Tao";
			DataSet ds = DbHelperMySQL.RunProcedure(_sql, parameters, "ds");
			
			// Only the first row is read. An empty result gives null rather than an empty model.
			if(ds.Tables[0].Rows.Count>0)
			{
				// An empty kd_id leaves the model's default value, while a non-numeric one would
				// throw from int.Parse.
				if(ds.Tables[0].Rows[0]["kd_id"].ToString()!="")
				{
					model.kd_id=int.Parse(ds.Tables[0].Rows[0]["kd_id"].ToString());
				}
				model.Sunday=ds.Tables[0].Rows[0]["Sunday"].ToString();
				model.Monday=ds.Tables[0].Rows[0]["Monday"].ToString();
				model.Tuesday=ds.Tables[0].Rows[0]["Tuesday"].ToString();
				model.Wednesday=ds.Tables[0].Rows[0]["Wednesday"].ToString();
				model.Thursday=ds.Tables[0].Rows[0]["Thursday"].ToString();
				model.Friday=ds.Tables[0].Rows[0]["Friday"].ToString();
				model.Saturday=ds.Tables[0].Rows[0]["Saturday"].ToString();
                model.LimDay = ds.Tables[0].Rows[0]["LimDay"].ToString();
				return model;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select * ");
			strSql.Append(" FROM MonCdLimitTmInfo ");
			// strWhere is appended verbatim after "where", and an empty or whitespace-only string
			// omits the clause. A null strWhere throws on Trim.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperMySQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// The column list leaves out LimDay, so rows from this overload lack it, whereas the
			// other overload selects every column.
			strSql.Append(" id,kd_id,Sunday,Monday,Tuesday,Wednesday,Thursday,Friday,Saturday ");
			strSql.Append(" FROM MonCdLimitTmInfo ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// The order clause is always added, so filedOrder must be a non-empty ordering
			// expression or the statement will not parse.
			strSql.Append(" order by " + filedOrder);
			// A Top of 0 or less returns every matching row. For example, Top = 5 appends " limit
			// 5".
			if(Top>0)
			{
				strSql.Append(" limit "+Top.ToString());
			}
			return DbHelperMySQL.Query(strSql.ToString());
		}
	}
}
