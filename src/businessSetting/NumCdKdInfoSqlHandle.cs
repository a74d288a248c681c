/*
 * Maps NumCdKdInfo records to MySQL stored procedures through DbHelperMySQL. Each method fills an
 * array of named parameters, whose names must match those of the procedure, and then runs one
 * procedure. Add reads the new id back from an output parameter, and Update and Exists treat a
 * return value of 1 as success. Delete passes the helper's result straight through, and GetModel
 * copies the first result row into a model. The class keeps no state, so its calls need no
 * particular order.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using PMS.Model.businessSetting;
using IDAL.businessSetting;
using PMS.DBUtility;
namespace MySqlDAL.businessSetting
{
	/// <summary>
	/// 数据访问类:NumCdKdInfo
	/// </summary>
	public class NumCdKdInfoSqlHandle:INumCdKdInfoSqlHandle
	{
		public NumCdKdInfoSqlHandle()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string name)
		{
			int result;
			MySqlParameter[] parameters = {
					new MySqlParameter("rname", MySqlDbType.VarChar,50)			};
			parameters[0].Value = name;

			string procedureName = "NumCdKdInfo_Exists_TW";
			try
			{

			 
				// Only a return value of exactly 1 counts as existing; any other value, including
				// 0 or a count above 1, yields false.
				if (1 == DbHelperMySQL.RunProcedureC(procedureName, out result, parameters))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch(Exception ex)
			{
				// Failures are not rethrown. The exception text is searched for this message, and
				// only its presence makes the name count as existing; every other error reports
				// false.
				string strEx = ex.ToString();
				if (strEx.IndexOf("在重复键中找不到条目") >= 0)
				{
					return true;
				}
				else
				{
					return false;
				}

			}
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(PMS.Model.businessSetting.NumCdKdInfo model)
		{
			int rows;
			MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,4),
					new MySqlParameter("rname", MySqlDbType.VarChar,50),
					new MySqlParameter("rpsbkSta", MySqlDbType.Int32,4),
					new MySqlParameter("rfeteDaySta", MySqlDbType.Int32,4),
					new MySqlParameter("rrestDaySta", MySqlDbType.Int32,4),
					new MySqlParameter("rnumber", MySqlDbType.Int32,4),
					new MySqlParameter("rmonths", MySqlDbType.Int32,4),
					new MySqlParameter("rshouldPay", MySqlDbType.Decimal,8)};
			// rid is output-only so the procedure can hand back the new key, which is read from
			// Value after the call.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.name;
			parameters[2].Value = model.psbkSta;
			parameters[3].Value = model.feteDaySta;
			parameters[4].Value = model.restDaySta;
			parameters[5].Value = model.number;
			parameters[6].Value = model.Months;
			parameters[7].Value = model.shouldPay;

			string procedureName = "NumCdKdInfo_ADD_TW";
			DbHelperMySQL.RunProcedure(procedureName, out rows, parameters);
			// The cast needs the procedure to leave a boxed integer in rid; a null or DBNull value
			// makes it throw.
			return (int)parameters[0].Value;
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PMS.Model.businessSetting.NumCdKdInfo model)
		{
			int rows;
			MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,4),
					new MySqlParameter("rname", MySqlDbType.VarChar,50),
					new MySqlParameter("rpsbkSta", MySqlDbType.Int32,4),
					new MySqlParameter("rfeteDaySta", MySqlDbType.Int32,4),
					new MySqlParameter("rrestDaySta", MySqlDbType.Int32,4),
					new MySqlParameter("rnumber", MySqlDbType.Int32,4),
					new MySqlParameter("rmonths", MySqlDbType.Int32,4),
					new MySqlParameter("rshouldPay", MySqlDbType.Decimal,8)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.name;
			parameters[2].Value = model.psbkSta;
			parameters[3].Value = model.feteDaySta;
			parameters[4].Value = model.restDaySta;
			parameters[5].Value = model.number;
			parameters[6].Value = model.Months;
			parameters[7].Value = model.shouldPay;

			string procedureName = "NumCdKdInfo_Update_TW";
			// Success requires the helper's return value to be exactly 1; any other value returns
			// false.
			if (1 == DbHelperMySQL.RunProcedure(procedureName, out rows, parameters))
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
			int rows;
			
			MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,4)			};
			parameters[0].Value = id;

			string procedureName = "NumCdKdInfo_Delete_TW";
			// The helper's integer result is returned as is, and callers decide what counts as a
			// successful delete.
			return DbHelperMySQL.RunProcedure(procedureName, out rows, parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PMS.Model.businessSetting.NumCdKdInfo GetModel(int id)
		{
			
			MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32)			};
			parameters[0].Value = id;


			try{

		
				PMS.Model.businessSetting.NumCdKdInfo model=new PMS.Model.businessSetting.NumCdKdInfo();
				string procedureName = "NumCdKdInfo_GetModel_TW";
				// Only the first table and its first row are read; any further rows are ignored.
				DataSet ds = DbHelperMySQL.RunProcedure(procedureName, parameters, "ds");
				if(ds.Tables[0].Rows.Count>0)
				{
					// Each numeric column is parsed only when its text is non-empty. A database
					// NULL becomes an empty string through ToString, so it leaves the model's
					// default value in place. Non-numeric text still throws and reaches the catch.
					if(ds.Tables[0].Rows[0]["id"].ToString()!="")
					{
						model.id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
					}
					model.name=ds.Tables[0].Rows[0]["name"].ToString();
					if(ds.Tables[0].Rows[0]["psbkSta"].ToString()!="")
					{
						model.psbkSta=int.Parse(ds.Tables[0].Rows[0]["psbkSta"].ToString());
					}
					if(ds.Tables[0].Rows[0]["feteDaySta"].ToString()!="")
					{
						model.feteDaySta=int.Parse(ds.Tables[0].Rows[0]["feteDaySta"].ToString());
					}
					if(ds.Tables[0].Rows[0]["restDaySta"].ToString()!="")
					{
						model.restDaySta=int.Parse(ds.Tables[0].Rows[0]["restDaySta"].ToString());
					}
					if(ds.Tables[0].Rows[0]["number"].ToString()!="")
					{
						model.number=int.Parse(ds.Tables[0].Rows[0]["number"].ToString());
					}
					if(ds.Tables[0].Rows[0]["months"].ToString()!="")
					{
						model.Months=int.Parse(ds.Tables[0].Rows[0]["months"].ToString());
					}
					if(ds.Tables[0].Rows[0]["shouldPay"].ToString()!="")
					{
						model.shouldPay=decimal.Parse(ds.Tables[0].Rows[0]["shouldPay"].ToString());
					}
					return model;
				}
				else
				{
					// Null here means no row came back; the catch below also returns null after
					// logging.
					return null;
				}
			}
			catch (Exception ex)
			{
				// Exceptions are logged and swallowed, so any failure, including a parse error on
				// a column, reaches the caller as null.
				Common.ExLog.ExceptionLog(ex.ToString());
				return null;
				
			}
		}


		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string LanguageType)
		{
			// Only the exact lowercase string "en" selects the first procedure; any other value,
			// such as null or "EN", selects the second.
			if (LanguageType == "en")//对入口菜单的语言类型做一个筛选
			{
				// A null parameter array runs the procedure with no arguments, and the result
				// table is named NumCdKdInfo.
				return DbHelperMySQL.RunProcedure("NumCdKdInfo_GetList_TW_EN", null, "NumCdKdInfo");

			}
			else
			{
				return DbHelperMySQL.RunProcedure("NumCdKdInfo_GetList_TW_CH", null, "NumCdKdInfo");

				}
		}

	

		/// <summary>
		/// 获得符合条件的数据列表
		/// </summary>
		public DataSet GetList(string userName, string cardNum, string LanguageType)
		{
			  MySqlParameter[] parameters = {
					new MySqlParameter("ruserName", MySqlDbType.VarChar,10),
					new MySqlParameter("rcardNum", MySqlDbType.VarChar,20)};
			// Both filters are passed on unchanged; their declared VarChar sizes are 10 and 20.
			parameters[0].Value = userName;
			parameters[1].Value = cardNum;
			// The language test matches the other GetList: exactly "en" picks the first procedure
			// and anything else the second. Both calls fill a table named NumOffCdKdInfo.
			if (LanguageType == "en")//对入口菜单的语言类型做一个筛选
			{
				return DbHelperMySQL.RunProcedure("NumOffCdKdInfo_GetList_Tao_ZH", parameters, "NumOffCdKdInfo");

			}
			else
			{
				return DbHelperMySQL.RunProcedure("NumOffCdKdInfo_GetList_Tao_CH", parameters, "NumOffCdKdInfo");
			}
			
		}

	

		#endregion  BasicMethod
	}
}
