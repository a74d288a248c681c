/*
 * Reads and writes special-rate records for the SpecialRateInfoOne table, mostly by calling MySQL
 * stored procedures through DbHelperMySQL. Each write copies model fields into a positional
 * MySqlParameter array, and that order must match the procedure's parameter list. The insert
 * methods mark rid as an output parameter and return the id that the procedure puts there. The
 * filtered GetList, GetId and GetName build SQL text directly, and GetModel maps the first
 * returned row back into a model. The class keeps no state, so calls are independent and can come
 * in any order.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using PMS.DBUtility;
namespace MySqlDAL.businessSetting
{
	/// <summary>
	/// 数据访问类:SpecialRateInfoOne
	/// </summary>
	public class SpecialRateInfoOneSqlHandle :IDAL.businessSetting.ISpecialRateInfoOneSqlHandle
	{
		public SpecialRateInfoOneSqlHandle()
		{}
		#region  BasicMethod



		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(PMS.Model.businessSetting.SpecialRateInfoOne model)
		{
			#region 初始化参数
			// _result is handed to the helper by ref, but its value is never read afterwards in
			// this method.
			int _result = 0;
			// rname is sized to 10 characters here, while the cloud insert variants size it to 20
			// and 50.
			MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
                    new MySqlParameter("rname", MySqlDbType.VarChar,10),
					new MySqlParameter("rfreeTm", MySqlDbType.Int32),
					new MySqlParameter("rfstDayMon", MySqlDbType.Float,8),
					new MySqlParameter("rthenDayMon", MySqlDbType.Float,8),
					new MySqlParameter("rpromotion", MySqlDbType.Float,8),
					new MySqlParameter("risForBuss", MySqlDbType.Int32)};
			// rid is output-only, so its Value is left unset and the procedure fills in the new
			// record's id.
			parameters[0].Direction = ParameterDirection.Output;

			parameters[1].Value = model.name;
			parameters[2].Value = model.freeTm;
			parameters[3].Value = model.fstDayMon;
			parameters[4].Value = model.thenDayMon;
			parameters[5].Value = model.promotion;
			parameters[6].Value = model.isForBuss;
			#endregion

			// The helper's return value is discarded; the result comes only from the output
			// parameter.
			DbHelperMySQL.RunProcedure("SpecialRateInfoOne_ADD_Li", ref _result, parameters);

			// The unboxing cast throws unless the procedure left a boxed int in rid, for example
			// when it is null or DBNull.
			return (int)parameters[0].Value;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PMS.Model.businessSetting.SpecialRateInfoOne model)
		{
			#region 初始化参数
			int _result = 0;
			MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
					new MySqlParameter("rname", MySqlDbType.VarChar,10),
					new MySqlParameter("rfreeTm", MySqlDbType.Int32),
					new MySqlParameter("rfstDayMon", MySqlDbType.Float,8),
					new MySqlParameter("rthenDayMon", MySqlDbType.Float,8),
					new MySqlParameter("rpromotion", MySqlDbType.Float,8),
					new MySqlParameter("risForBuss", MySqlDbType.Int32)};
			// Here rid is an input that selects the row to update, unlike Add where it is an
			// output.
			parameters[0].Value = model.id;
			parameters[1].Value = model.name;
			parameters[2].Value = model.freeTm;
			parameters[3].Value = model.fstDayMon;
			parameters[4].Value = model.thenDayMon;
			parameters[5].Value = model.promotion;
			parameters[6].Value = model.isForBuss;
			#endregion

			int ret = DbHelperMySQL.RunProcedure("SpecialRateInfoOne_Update_Li", ref _result, parameters);
			// Only a helper result of exactly 1 counts as success, so 0 or 2 both give false.
			if (ret == 1)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int id)
		{
			#region 初始化参数
			int _result = 0;
			// The return codes are: 0 only when the procedure's first cell reads "0"; a null
			// DataSet or any other value gives 1.
			int ret = 1;
			MySqlParameter[] parameters = { new MySqlParameter("rid", MySqlDbType.Int32) };
			parameters[0].Value = id;
			#endregion

			// RunProcedureSW returns a DataSet whose first table's first cell carries the
			// procedure's status.
			DataSet ds = DbHelperMySQL.RunProcedureSW("SpecialRateInfoOne_Delete_Li", ref _result, parameters);
			if (ds == null)
			{
				return 1;
			}
			// This reads Tables[0].Rows[0] without a count check, so a result with no table or no
			// row throws here.
			if (ds.Tables[0].Rows[0][0].ToString() == "0")
			{
				ret = 0;
			}
			else
			{
				ret = 1;
			}

			return ret;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList()
		{
			// No parameters are passed; the result table is named "SpecialRateInfoOne".
			return DbHelperMySQL.RunProcedure("SpecialRateInfoOne_GetList_Li", null, "SpecialRateInfoOne");
		}

		public DataSet GetListByParkID(string ParkID)
		{
			// rParkID is declared as VarChar with no size.
			MySqlParameter[] parameters = { new MySqlParameter("rParkID", MySqlDbType.VarChar) };
			parameters[0].Value = ParkID;
			return DbHelperMySQL.RunProcedure("SpecialRateInfoOne_GetListByParkID_ZZW", parameters, "ds");
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string name)
		{
			#region 初始化参数
			int _result = 0;
			MySqlParameter[] parameters = { new MySqlParameter("rname", MySqlDbType.VarChar) };
			parameters[0].Value = name;
			#endregion

			// The record counts as existing only when RunProcedureC returns exactly 1; any other
			// value gives false.
			if (DbHelperMySQL.RunProcedureC("SpecialRateInfoOne_Exists_Li", ref _result, parameters) == 1)
			{
				return true;
			}

			return false;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(int Top, string strWhere, string filedOrder)
		{
			// The query text is assembled here; strWhere and filedOrder are placed into the SQL as
			// given.
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select ");
			strSql.Append(" id,name,freeTm,fstDayMon,thenDayMon,promotion,isForBuss ");
			strSql.Append(" FROM SpecialRateInfoOne ");
			// The where clause is added only when strWhere is not blank after trimming.
			if (strWhere.Trim() != "")
			{
				strSql.Append(" where " + strWhere);
			}
			// An order by is always appended, so filedOrder must be a valid sort expression or the
			// statement will not parse.
			strSql.Append(" order by " + filedOrder);
			// Example: Top=5, strWhere="isForBuss=1", filedOrder="id desc" gives "... FROM
			// SpecialRateInfoOne  where isForBuss=1 order by id desc limit 5"; with Top of 0 or
			// less there is no limit.
			if (Top > 0)
			{
				strSql.Append(" limit " + Top.ToString());
			}

			return DbHelperMySQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 根据名称得到记录的ID
		/// </summary>
		public string GetId(string name)
		{
			// A null name is escaped as an empty string; if GetSingle yields null,
			// Convert.ToString returns an empty string.
			return Convert.ToString(DbHelperMySQL.GetSingle("select id from SpecialRateInfoOne where name='" + MySqlHelper.EscapeString(name ?? "") + "'"));
		}

		/// <summary>
		/// 根据ID得到记录的名称
		/// </summary>
		public string GetName(string id)
		{
			// The id is compared as a quoted, escaped string rather than bound as an integer.
			return Convert.ToString(DbHelperMySQL.GetSingle("select name from SpecialRateInfoOne where id='" + MySqlHelper.EscapeString(id ?? "") + "'"));
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PMS.Model.businessSetting.SpecialRateInfoOne GetModel(int id)
		{
			// Any exception from the query or the parsing below is logged and the method falls
			// through to return null.
			try
			{
				#region 初始化参数
				MySqlParameter[] parameters = { new MySqlParameter("rid", MySqlDbType.Int32) };
				parameters[0].Value = id;

				PMS.Model.businessSetting.SpecialRateInfoOne model = new PMS.Model.businessSetting.SpecialRateInfoOne();
				// The result table is named "ds"; only its first table and first row are read.
				DataSet ds = DbHelperMySQL.RunProcedure("SpecialRateInfoOne_GetModel_YS", parameters, "ds");
				#endregion

				// With zero rows the method skips mapping and returns null.
				if (ds.Tables[0].Rows.Count > 0)
				{
					// A DBNull column's ToString() is an empty string, so each empty check leaves
					// that model field at its default.
					if (ds.Tables[0].Rows[0]["id"].ToString() != "")
					{
						model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
						// The same id goes into three fields: id, rateOneID as an int, and
						// RateOneID as a string.
						model.rateOneID = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
						model.RateOneID = model.id.ToString();
					}
					// name is copied without an empty check, so a DBNull name becomes an empty
					// string.
					model.name = ds.Tables[0].Rows[0]["name"].ToString();
					if (ds.Tables[0].Rows[0]["freeTm"].ToString() != "")
					{
						model.freeTm = int.Parse(ds.Tables[0].Rows[0]["freeTm"].ToString());
					}
					if (ds.Tables[0].Rows[0]["fstDayMon"].ToString() != "")
					{
						// float.Parse uses the current culture's number format on the column's
						// string form.
						model.fstDayMon = float.Parse(ds.Tables[0].Rows[0]["fstDayMon"].ToString());
					}
					if (ds.Tables[0].Rows[0]["thenDayMon"].ToString() != "")
					{
						model.thenDayMon = float.Parse(ds.Tables[0].Rows[0]["thenDayMon"].ToString());
					}
					if (ds.Tables[0].Rows[0]["promotion"].ToString() != "")
					{
						model.promotion = float.Parse(ds.Tables[0].Rows[0]["promotion"].ToString());
					}
					if (ds.Tables[0].Rows[0]["isForBuss"].ToString() != "")
					{
						model.isForBuss = int.Parse(ds.Tables[0].Rows[0]["isForBuss"].ToString());
					}
					return model;
				}
				
			}
			catch (Exception ex)
			{
				Common.ExLog.ExceptionLog(ex.ToString());
			}


			// null covers both "no row found" and "an exception occurred".
			return null;
		}
		/// <summary>
		/// Like Add, but also sends RateOneID, Status and ParkID, sizes rname to 20, and calls a
		/// different procedure.
		/// </summary>
		public int SpecialRateInfoOne_ADD_Cloud_Tao(PMS.Model.businessSetting.SpecialRateInfoOne model)
		{
			#region 初始化参数
			int _result = 0;
			MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
					new MySqlParameter("rname", MySqlDbType.VarChar,20),
					new MySqlParameter("rfreeTm", MySqlDbType.Int32),
					new MySqlParameter("rfstDayMon", MySqlDbType.Float,8),
					new MySqlParameter("rthenDayMon", MySqlDbType.Float,8),
					new MySqlParameter("rpromotion", MySqlDbType.Float,8),
					new MySqlParameter("risForBuss", MySqlDbType.Int32),
					new MySqlParameter("rRateOneID",MySqlDbType.VarChar , 20),
					new MySqlParameter("rStatus", MySqlDbType.Int32),
					new MySqlParameter("rParkID", MySqlDbType.VarChar,45)};
			parameters[0].Direction = ParameterDirection.Output;

			parameters[1].Value = model.name;
			parameters[2].Value = model.freeTm;
			parameters[3].Value = model.fstDayMon;
			parameters[4].Value = model.thenDayMon;
			parameters[5].Value = model.promotion;
			parameters[6].Value = model.isForBuss;
			parameters[7].Value = model.RateOneID;
			parameters[8].Value = model.Status;
			parameters[9].Value = model.ParkID;
			#endregion

			// As in Add, the helper's return value is ignored and the new id is read from rid.
			DbHelperMySQL.RunProcedure("SpecialRateInfoOne_ADD_Cloud_C_WJ", ref _result, parameters);

			return (int)parameters[0].Value;
		}


		/// <summary>
		/// Same as SpecialRateInfoOne_ADD_Cloud_Tao except that rname is sized to 50 and the _WBM
		/// procedure is called.
		/// </summary>
		public int SpecialRateInfoOne_ADD_Cloud_Tao_WBM(PMS.Model.businessSetting.SpecialRateInfoOne model)
		{
			#region 初始化参数
			int _result = 0;
			MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
					new MySqlParameter("rname", MySqlDbType.VarChar,50),
					new MySqlParameter("rfreeTm", MySqlDbType.Int32),
					new MySqlParameter("rfstDayMon", MySqlDbType.Float,8),
					new MySqlParameter("rthenDayMon", MySqlDbType.Float,8),
					new MySqlParameter("rpromotion", MySqlDbType.Float,8),
					new MySqlParameter("risForBuss", MySqlDbType.Int32),
					new MySqlParameter("rRateOneID",MySqlDbType.VarChar , 20),
					new MySqlParameter("rStatus", MySqlDbType.Int32),
					new MySqlParameter("rParkID", MySqlDbType.VarChar,45)
			};
			parameters[0].Direction = ParameterDirection.Output;

			parameters[1].Value = model.name;
			parameters[2].Value = model.freeTm;
			parameters[3].Value = model.fstDayMon;
			parameters[4].Value = model.thenDayMon;
			parameters[5].Value = model.promotion;
			parameters[6].Value = model.isForBuss;
			parameters[7].Value = model.RateOneID;
			parameters[8].Value = model.Status;
			parameters[9].Value = model.ParkID;
			#endregion

			DbHelperMySQL.RunProcedure("SpecialRateInfoOne_ADD_Cloud_C_WJ_WBM", ref _result, parameters);

			// The same unboxing cast is used, so it throws unless rid came back as a boxed int.
			return (int)parameters[0].Value;
		}
		#endregion  BasicMethod
	}
}
