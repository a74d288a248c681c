/*
 * Inserts, updates, deletes and reads rows of the add_mon_to_cash_out_dev_info_tmp table with
 * inline SQL through DbHelperMySQL. Each row holds a user code, a device address, six integer
 * columns yuan_1 to yuan_100, a deal time, dealMon and a message. Add and Update both take their
 * values from the shared Parameters builder, so the @names in their SQL must match it. GetModel
 * reads back the newest row for one device and user. The two GetList overloads splice the caller's
 * filter and ordering text into the statement.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using PMS.DBUtility;
namespace MySqlDAL.devInfo
{
	public class add_mon_to_cash_out_dev_info_tmpSqlHandle
	{
		public add_mon_to_cash_out_dev_info_tmpSqlHandle()
		{}
		#region  BasicMethod

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId()
		{
		return DbHelperMySQL.GetMaxID("id", "add_mon_to_cash_out_dev_info_tmp"); 
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(int id)
		{
			MySqlParameter[] parameters = {
					new MySqlParameter("@id", MySqlDbType.Int32)};
			parameters[0].Value = id;
			return DbHelperMySQL.Exists("select count(1) from add_mon_to_cash_out_dev_info_tmp where id=@id", parameters);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int  Add(PMS.Model.devInfo.add_mon_to_cash_out_dev_info_tmp model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into add_mon_to_cash_out_dev_info_tmp(uCode,devAdr,yuan_1,yuan_5,yuan_10,yuan_20,yuan_50,yuan_100,dealTm,dealMon,Add_msg)");
			strSql.Append(" values (@uCode,@devAdr,@yuan_1,@yuan_5,@yuan_10,@yuan_20,@yuan_50,@yuan_100,@dealTm,@dealMon,@Add_msg);");
			strSql.Append("select LAST_INSERT_ID()");
			return Convert.ToInt32(DbHelperMySQL.GetSingle(strSql.ToString(), Parameters(model)));
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PMS.Model.devInfo.add_mon_to_cash_out_dev_info_tmp model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update add_mon_to_cash_out_dev_info_tmp set uCode=@uCode,devAdr=@devAdr,yuan_1=@yuan_1,yuan_5=@yuan_5,yuan_10=@yuan_10,");
			strSql.Append("yuan_20=@yuan_20,yuan_50=@yuan_50,yuan_100=@yuan_100,dealTm=@dealTm,dealMon=@dealMon,Add_msg=@Add_msg where id=@id");
			// The where clause takes @id from the model, so model.id must name the row to change;
			// the result is true when at least one row was affected.
			return DbHelperMySQL.ExecuteSql(strSql.ToString(), Parameters(model)) > 0;
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int  Delete(int id)
		{
			MySqlParameter[] parameters = {
					new MySqlParameter("@id", MySqlDbType.Int32)};
			parameters[0].Value = id;
			// Returns the helper's affected-row count, which is 0 when no row has that id.
			return DbHelperMySQL.ExecuteSql("delete from add_mon_to_cash_out_dev_info_tmp where id=@id", parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PMS.Model.devInfo.add_mon_to_cash_out_dev_info_tmp GetModel(string devAdr, string userCode)
		{
			MySqlParameter[] parameters = {
					new MySqlParameter("@devAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("@uCode", MySqlDbType.VarChar,10)};
			parameters[0].Value = devAdr;
			parameters[1].Value = userCode;
			// Only the newest matching row is read: ordering by id descending with limit 1 keeps
			// the highest id. For example, if ids 3, 7 and 9 share the device and user, row 9 is
			// returned.
			DataSet ds = DbHelperMySQL.Query("select id,uCode,devAdr,yuan_1,yuan_5,yuan_10,yuan_20,yuan_50,yuan_100,dealTm,dealMon,Add_msg from add_mon_to_cash_out_dev_info_tmp where devAdr=@devAdr and uCode=@uCode order by id desc limit 1", parameters);
			if (ds.Tables[0].Rows.Count == 0)
			{
				return null;
			}
			DataRow row = ds.Tables[0].Rows[0];
			PMS.Model.devInfo.add_mon_to_cash_out_dev_info_tmp model = new PMS.Model.devInfo.add_mon_to_cash_out_dev_info_tmp();
			model.id = int.Parse(row["id"].ToString());
			model.uCode = row["uCode"].ToString();
			model.devAdr = row["devAdr"].ToString();
			// These columns, and dealMon below, are parsed without a guard. A NULL becomes an
			// empty string and makes Parse throw FormatException, so dealTm is the only nullable
			// column handled here.
			model.yuan_1 = int.Parse(row["yuan_1"].ToString());
			model.yuan_5 = int.Parse(row["yuan_5"].ToString());
			model.yuan_10 = int.Parse(row["yuan_10"].ToString());
			model.yuan_20 = int.Parse(row["yuan_20"].ToString());
			model.yuan_50 = int.Parse(row["yuan_50"].ToString());
			model.yuan_100 = int.Parse(row["yuan_100"].ToString());
			if (row["dealTm"].ToString() != "")
			{
				model.dealTm = DateTime.Parse(row["dealTm"].ToString());
			}
			model.dealMon = decimal.Parse(row["dealMon"].ToString());
			model.Add_msg = row["Add_msg"].ToString();
			return model;
		}

		private MySqlParameter[] Parameters(PMS.Model.devInfo.add_mon_to_cash_out_dev_info_tmp model)
		{
			MySqlParameter[] parameters = {
					new MySqlParameter("@uCode", MySqlDbType.VarChar,10),
					new MySqlParameter("@devAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("@yuan_1", MySqlDbType.Int32),
					new MySqlParameter("@yuan_5", MySqlDbType.Int32),
					new MySqlParameter("@yuan_10", MySqlDbType.Int32),
					new MySqlParameter("@yuan_20", MySqlDbType.Int32),
					new MySqlParameter("@yuan_50", MySqlDbType.Int32),
					new MySqlParameter("@yuan_100", MySqlDbType.Int32),
					new MySqlParameter("@dealTm", MySqlDbType.DateTime),
					new MySqlParameter("@dealMon", MySqlDbType.Decimal),
					new MySqlParameter("@Add_msg", MySqlDbType.VarChar,50),
					new MySqlParameter("@id", MySqlDbType.Int32)};
			parameters[0].Value = model.uCode;
			parameters[1].Value = model.devAdr;
			parameters[2].Value = model.yuan_1;
			parameters[3].Value = model.yuan_5;
			parameters[4].Value = model.yuan_10;
			parameters[5].Value = model.yuan_20;
			parameters[6].Value = model.yuan_50;
			parameters[7].Value = model.yuan_100;
			parameters[8].Value = model.dealTm;
			parameters[9].Value = model.dealMon;
			parameters[10].Value = model.Add_msg;
			parameters[11].Value = model.id;
			return parameters;
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
        StringBuilder strSql = new StringBuilder();
			strSql.Append("select id,uCode,devAdr,yuan_1,yuan_5,yuan_10,yuan_20,yuan_50,yuan_100,dealTm,dealMon,Add_msg ");
			strSql.Append(" FROM add_mon_to_cash_out_dev_info_tmp ");
			// strWhere is appended as raw SQL text. A blank or whitespace-only value lists the
			// whole table, and a null value throws on Trim.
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
       StringBuilder strSql = new StringBuilder();
			strSql.Append("select ");
			strSql.Append(" id,uCode,devAdr,yuan_1,yuan_5,yuan_10,yuan_20,yuan_50,yuan_100,dealTm,dealMon,Add_msg ");
			strSql.Append(" FROM add_mon_to_cash_out_dev_info_tmp ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// filedOrder always follows "order by", so it must be non-empty. A Top of 0 or less
			// adds no limit; a Top of 5 ends the query with "limit 5".
			strSql.Append(" order by " + filedOrder);
			if(Top>0)
			{
				strSql.Append(" limit "+Top.ToString());
			}
			return DbHelperMySQL.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
