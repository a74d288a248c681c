/*
 * Reads and writes rows of the PushInfoDetailHis table through DbHelperSQL, with PushID as the key
 * for lookup, update and delete. Add and Update copy each model field into a typed parameter whose
 * position matches its assignment line, so the parameter array and the value assignments must stay
 * aligned by index. Update and Delete report success from the number of affected rows. GetModel
 * returns null when no row matches. The two GetList overloads append the caller's filter and order
 * text to the SQL as it is given.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PMS.DBUtility;
namespace MySqlDAL.ThirdService
{
	/// <summary>
	/// 数据访问类:PushInfoDetailHis
	/// </summary>
	public class PushInfoDetailHis
	{
		/// <summary>
		/// Builds a count(1) query on PushID and hands it to DbHelperSQL.Exists, which turns the
		/// count into the bool.
		/// </summary>
		public bool Exists(string PushID)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from PushInfoDetailHis");
			strSql.Append(" where ");
			strSql.Append(" PushID = @PushID  ");
			// VarChar 50 is the size every method in this class gives the @PushID parameter.
			SqlParameter[] parameters = {
					new SqlParameter("@PushID", SqlDbType.VarChar,50)			};
			parameters[0].Value = PushID;

			return DbHelperSQL.Exists(strSql.ToString(),parameters);
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public void Add(PMS.Model.PushInfo.PushInfoDetailHis model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into PushInfoDetailHis(");
			// The column list and the values list must name the same columns in the same order;
			// the id column is not written by this insert.
			strSql.Append("AddMessage3,ServerID,ParkID,PushID,InsertTm,PushTm,PushTableName,PushType,PushKey,AddMessage1,AddMessage2)");
			strSql.Append(" values (");
			strSql.Append("@AddMessage3,@ServerID,@ParkID,@PushID,@InsertTm,@PushTm,@PushTableName,@PushType,@PushKey,@AddMessage1,@AddMessage2)");
			SqlParameter[] parameters = {
					new SqlParameter("@AddMessage3", SqlDbType.VarChar,50),
					new SqlParameter("@ServerID", SqlDbType.VarChar,50),
					new SqlParameter("@ParkID", SqlDbType.VarChar,50),
					new SqlParameter("@PushID", SqlDbType.VarChar,50),
					new SqlParameter("@InsertTm", SqlDbType.DateTime),
					new SqlParameter("@PushTm", SqlDbType.DateTime),
					new SqlParameter("@PushTableName", SqlDbType.VarChar,50),
					new SqlParameter("@PushType", SqlDbType.Int,4),
					new SqlParameter("@PushKey", SqlDbType.VarChar,50),
					new SqlParameter("@AddMessage1", SqlDbType.VarChar,50),
					new SqlParameter("@AddMessage2", SqlDbType.VarChar,50)};
			// Each index matches the position of its parameter in the array above, so a new column
			// must be added at the same index in the column list, the values list, the array and
			// these assignments.
			parameters[0].Value = model.AddMessage3;
			parameters[1].Value = model.ServerID;
			parameters[2].Value = model.ParkID;
			parameters[3].Value = model.PushID;
			parameters[4].Value = model.InsertTm;
			parameters[5].Value = model.PushTm;
			parameters[6].Value = model.PushTableName;
			parameters[7].Value = model.PushType;
			parameters[8].Value = model.PushKey;
			parameters[9].Value = model.AddMessage1;
			parameters[10].Value = model.AddMessage2;

			DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(PMS.Model.PushInfo.PushInfoDetailHis model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update PushInfoDetailHis set ");
			// PushID is both set and used in the WHERE clause with the same value, so the key
			// never changes, and every row sharing that PushID has all its fields overwritten.
			strSql.Append("AddMessage3 = @AddMessage3 , ");
			strSql.Append("ServerID = @ServerID , ");
			strSql.Append("ParkID = @ParkID , ");
			strSql.Append("PushID = @PushID , ");
			strSql.Append("InsertTm = @InsertTm , ");
			strSql.Append("PushTm = @PushTm , ");
			strSql.Append("PushTableName = @PushTableName , ");
			strSql.Append("PushType = @PushType , ");
			strSql.Append("PushKey = @PushKey , ");
			strSql.Append("AddMessage1 = @AddMessage1 , ");
			strSql.Append("AddMessage2 = @AddMessage2  ");
			strSql.Append(" where PushID=@PushID  ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@AddMessage3", SqlDbType.VarChar,50),
					new SqlParameter("@ServerID", SqlDbType.VarChar,50),
					new SqlParameter("@ParkID", SqlDbType.VarChar,50),
					new SqlParameter("@PushID", SqlDbType.VarChar,50),
					new SqlParameter("@InsertTm", SqlDbType.DateTime),
					new SqlParameter("@PushTm", SqlDbType.DateTime),
					new SqlParameter("@PushTableName", SqlDbType.VarChar,50),
					new SqlParameter("@PushType", SqlDbType.Int,4),
					new SqlParameter("@PushKey", SqlDbType.VarChar,50),
					new SqlParameter("@AddMessage1", SqlDbType.VarChar,50),
					new SqlParameter("@AddMessage2", SqlDbType.VarChar,50)};
			// Indexes here run one higher than in Add because slot 0 of this array is the id
			// parameter.
			parameters[0].Value = model.id;
			parameters[1].Value = model.AddMessage3;
			parameters[2].Value = model.ServerID;
			parameters[3].Value = model.ParkID;
			parameters[4].Value = model.PushID;
			parameters[5].Value = model.InsertTm;
			parameters[6].Value = model.PushTm;
			parameters[7].Value = model.PushTableName;
			parameters[8].Value = model.PushType;
			parameters[9].Value = model.PushKey;
			parameters[10].Value = model.AddMessage1;
			parameters[11].Value = model.AddMessage2;

			// True when at least one row carried the PushID, false when none did.
			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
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
		public bool Delete(string PushID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from PushInfoDetailHis ");
			strSql.Append(" where PushID=@PushID ");
			SqlParameter[] parameters = {
					new SqlParameter("@PushID", SqlDbType.VarChar,50)			};
			parameters[0].Value = PushID;

			// Every row with the PushID is removed; the result is true if one or more rows went.
			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			if (rows > 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PMS.Model.PushInfo.PushInfoDetailHis GetModel(string PushID)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id, AddMessage3, ServerID, ParkID, PushID, InsertTm, PushTm, PushTableName, PushType, PushKey, AddMessage1, AddMessage2  ");
			strSql.Append("  from PushInfoDetailHis ");
			strSql.Append(" where PushID=@PushID ");
			SqlParameter[] parameters = {
					new SqlParameter("@PushID", SqlDbType.VarChar,50)			};
			parameters[0].Value = PushID;
			// The model is created before the query, but it is returned only when a row is found;
			// otherwise the caller gets null rather than an empty model.
			PMS.Model.PushInfo.PushInfoDetailHis model=new PMS.Model.PushInfo.PushInfoDetailHis();
			DataSet ds=DbHelperSQL.Query(strSql.ToString(),parameters);
			// Only the first row is read, so if several rows share a PushID the others are
			// ignored.
			if(ds.Tables[0].Rows.Count>0)
			{
				// A DBNull cell turns into an empty string through ToString, so these checks leave
				// numeric and date fields at their model defaults instead of parsing an empty
				// string.
				if(ds.Tables[0].Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
				}
				model.AddMessage3=ds.Tables[0].Rows[0]["AddMessage3"].ToString();
				model.ServerID=ds.Tables[0].Rows[0]["ServerID"].ToString();
				model.ParkID=ds.Tables[0].Rows[0]["ParkID"].ToString();
				model.PushID=ds.Tables[0].Rows[0]["PushID"].ToString();
				if(ds.Tables[0].Rows[0]["InsertTm"].ToString()!="")
				{
					model.InsertTm=DateTime.Parse(ds.Tables[0].Rows[0]["InsertTm"].ToString());
				}
				if(ds.Tables[0].Rows[0]["PushTm"].ToString()!="")
				{
					model.PushTm=DateTime.Parse(ds.Tables[0].Rows[0]["PushTm"].ToString());
				}
				model.PushTableName=ds.Tables[0].Rows[0]["PushTableName"].ToString();
				if(ds.Tables[0].Rows[0]["PushType"].ToString()!="")
				{
					model.PushType=int.Parse(ds.Tables[0].Rows[0]["PushType"].ToString());
				}
				model.PushKey=ds.Tables[0].Rows[0]["PushKey"].ToString();
				model.AddMessage1=ds.Tables[0].Rows[0]["AddMessage1"].ToString();
				model.AddMessage2=ds.Tables[0].Rows[0]["AddMessage2"].ToString();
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
			strSql.Append(" FROM PushInfoDetailHis ");
			// A blank or whitespace-only filter adds no WHERE clause and returns the whole table;
			// strWhere must not be null, because Trim is called on it.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperSQL.Query(strSql.ToString());
		}
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public DataSet GetList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			strSql.Append(" * ");
			strSql.Append(" FROM PushInfoDetailHis ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// filedOrder is always appended, so it must hold a valid ORDER BY expression.
			strSql.Append(" order by " + filedOrder);
			if(Top>0)
			{
				// LIMIT is written only when Top is positive; zero or less returns all rows.
				strSql.Append(" limit "+Top.ToString());
			}
			return DbHelperSQL.Query(strSql.ToString());
		}

	}
}
