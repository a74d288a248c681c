/*
 * Reads and writes distributor company rows in the MySQL TradeCompany table for the interface it
 * implements. Single-record work (existence check, insert, update, delete, load by code) goes
 * through stored procedures via DbHelperMySQL. The filtered list queries and the three balance
 * adjustments build SQL text directly. Each call builds its own parameter array, so the methods
 * share no state and may be called in any order. Reads and balance changes find a record by code,
 * while update and delete use the numeric id; Add returns the id its procedure writes to an output
 * parameter.
 */
using System;
using System.Text;
using PMS.DBUtility;
using PMS.Model.businessSetting;
using System.Data;
using MySql.Data;
using MySql.Data.MySqlClient;
using Common;

namespace MySqlDAL.businessSetting
{
	/// <summary>
	/// 分销公司数据访问类。
	/// </summary>
	public class TradeCompanySqlHandle:IDAL.businessSetting.ITradeCompanySqlHandle
	{
		public TradeCompanySqlHandle()
		{}
		#region  实现接口
		
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string code)
		{
			int ret =0;
			MySqlParameter[] parameters = {
					new MySqlParameter("rcode", MySqlDbType.VarChar,10)					};
			parameters[0].Value = code;

			// Only a return of exactly 1 from the procedure call counts as found; any other value
			// gives false.
			if(DbHelperMySQL.RunProcedureC("TradeCompany_Exists_TW", ref ret, parameters) ==1)
			{
				return true;
			}
			else
			{
				return false;
			}
		}


		/// <summary>
		/// 添加一条数据
		/// </summary>
		public int Add(PMS.Model.businessSetting.TradeCompany model)
		{
			int ret =0;
			IDataParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
					new MySqlParameter("rcode", MySqlDbType.VarChar,10),
					new MySqlParameter("rname", MySqlDbType.VarChar,50),
					new MySqlParameter("rphone", MySqlDbType.VarChar,50),
					new MySqlParameter("raddress", MySqlDbType.VarChar,50),
					new MySqlParameter("rgetDiscount", MySqlDbType.Decimal,9),
					new MySqlParameter("rallAddMon", MySqlDbType.Decimal,9),
					new MySqlParameter("rallPayMon", MySqlDbType.Decimal,9),
					new MySqlParameter("rleftMon", MySqlDbType.Decimal,9),
					new MySqlParameter("rdiscountReel", MySqlDbType.Int32)};
			// rid is output-only and gets no value here; the procedure fills it, and it is read
			// back after the call.
			parameters[0].Direction = ParameterDirection.Output;
			parameters[1].Value = model.code;
			parameters[2].Value = model.name;
			parameters[3].Value = model.phone;
			parameters[4].Value = model.address;
			parameters[5].Value = model.getDiscount;
			parameters[6].Value = model.allAddMon;
			parameters[7].Value = model.allPayMon;
			parameters[8].Value = model.leftMon;
			parameters[9].Value = model.discountReel;

			DbHelperMySQL.RunProcedure("TradeCompany_ADD_TW", ref ret, parameters);

			// The method returns that output id rather than ret, so callers get the key of the
			// inserted row.
			return (int)parameters[0].Value;
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public int Update(PMS.Model.businessSetting.TradeCompany model)
		{
			int ret =0;
			IDataParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
					new MySqlParameter("rcode", MySqlDbType.VarChar,10),
					new MySqlParameter("rname", MySqlDbType.VarChar,50),
					new MySqlParameter("rphone", MySqlDbType.VarChar,50),
					new MySqlParameter("raddress", MySqlDbType.VarChar,50),
					new MySqlParameter("rgetDiscount", MySqlDbType.Decimal,9),
					new MySqlParameter("rallAddMon", MySqlDbType.Decimal,9),
					new MySqlParameter("rallPayMon", MySqlDbType.Decimal,9),
					new MySqlParameter("rleftMon", MySqlDbType.Decimal,9),
					new MySqlParameter("rdiscountReel", MySqlDbType.Int32)};
			// Unlike Add, rid carries the model's id as an input to identify the row, and all
			// other fields are sent with it, so the model should be fully filled before calling.
			parameters[0].Value = model.id;
			parameters[1].Value = model.code;
			parameters[2].Value = model.name;
			parameters[3].Value = model.phone;
			parameters[4].Value = model.address;
			parameters[5].Value = model.getDiscount;
			parameters[6].Value = model.allAddMon;
			parameters[7].Value = model.allPayMon;
			parameters[8].Value = model.leftMon;
			parameters[9].Value = model.discountReel;

			DbHelperMySQL.RunProcedure("TradeCompany_Update_TW", ref ret, parameters);

			// What is returned is ret as set through the ref argument, not the helper's own return
			// value.
			return ret;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(int id)
		{
			int ret =0;
			
			IDataParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32)			};
			parameters[0].Value = id;

			// Unlike Update, this returns the helper's return value directly, and ret is never
			// read.
			return DbHelperMySQL.RunProcedure("TradeCompany_Delete_TW", ref ret, parameters);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PMS.Model.businessSetting.TradeCompany GetModel(string code)
		{
            try
			{
                MySqlParameter[] parameters = {
                                                new MySqlParameter("rcode", MySqlDbType.VarChar,10)			};
                parameters[0].Value = code;

                PMS.Model.businessSetting.TradeCompany model = new PMS.Model.businessSetting.TradeCompany();
                DataSet ds = DbHelperMySQL.RunProcedure("TradeCompany_GetModel_TW", parameters, "ds");

                // Only the first row is read; when the procedure yields no rows the method returns
                // null rather than an empty model.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Numeric columns are parsed only when their text is non-empty, so a NULL
                    // column (whose ToString is empty) leaves the model's default in place. Text
                    // columns are copied as they are, so NULL becomes an empty string.
                    if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                    {
                        model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                    }
                    model.code = ds.Tables[0].Rows[0]["code"].ToString();
                    model.name = ds.Tables[0].Rows[0]["name"].ToString();
                    model.phone = ds.Tables[0].Rows[0]["phone"].ToString();
                    model.address = ds.Tables[0].Rows[0]["address"].ToString();
                    if (ds.Tables[0].Rows[0]["getDiscount"].ToString() != "")
                    {
                        model.getDiscount = decimal.Parse(ds.Tables[0].Rows[0]["getDiscount"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["allAddMon"].ToString() != "")
                    {
                        model.allAddMon = decimal.Parse(ds.Tables[0].Rows[0]["allAddMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["allPayMon"].ToString() != "")
                    {
                        model.allPayMon = decimal.Parse(ds.Tables[0].Rows[0]["allPayMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["leftMon"].ToString() != "")
                    {
                        model.leftMon = decimal.Parse(ds.Tables[0].Rows[0]["leftMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["discountReel"].ToString() != "")
                    {
                        model.discountReel = int.Parse(ds.Tables[0].Rows[0]["discountReel"].ToString());
                    }
                    return model;
                }
                else
                {
                    return null;
                }
			}
			catch (Exception e1)
			{
                // Any failure, such as a missing column or a parse error, is logged and turned
                // into null, so a caller sees the same result as for an unknown code.
                ExLog.ExceptionLog(e1.ToString());
                return null;
			}
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id,code,name,phone,address,getDiscount,allAddMon,allPayMon,leftMon,discountReel ");
			strSql.Append(" FROM TradeCompany ");
			// A blank or whitespace-only filter adds no where clause and returns every row;
			// otherwise strWhere is appended as raw SQL text.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperMySQL.Query(strSql.ToString());
		}



        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList()
        {
            // The null parameter array is cast to IDataParameter[] to select the overload that
            // returns a DataSet, with its table named TradeCompany.
            return DbHelperMySQL.RunProcedure("TradeCompany_GetList_TW", (IDataParameter[])null, "TradeCompany");
            
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append(" id,code,name,phone,address,getDiscount,allAddMon,allPayMon,leftMon,discountReel ");
            strSql.Append(" FROM TradeCompany ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // An order by clause is always added, so filedOrder must hold a valid column list. For
            // example, Top 5, an empty filter and "id" give "select ... FROM TradeCompany  order
            // by id limit 5".
            strSql.Append(" order by " + filedOrder);
            // Top of zero or less leaves out the limit and returns all matching rows.
            if (Top > 0)
            {
                strSql.Append(" limit " + Top.ToString());
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }


        /// <summary>
        /// 增加分销商充值额，并更修改新余额
        /// </summary>
        public int AddTradeCompanyMon(string code, decimal money)
        {
            StringBuilder strSql = new StringBuilder();
            // Both totals change in one UPDATE, so the deposit total and the balance move
            // together. For example, allAddMon 100, leftMon 40 and money 25 become 125 and 65.
            strSql.Append(" UPDATE TradeCompany SET allAddMon = allAddMon + @rmoney, ");
            strSql.Append(" leftMon = leftMon + @rmoney "); 
            strSql.Append(" WHERE  code =@rcode ");
            MySqlParameter[] para = { new MySqlParameter("rcode",MySqlDbType.VarChar,10),
                                      new MySqlParameter("rmoney",MySqlDbType.Decimal,9)};
            para[0].Value = code;
            para[1].Value = money;
            
            // If no row has this code, nothing is changed.
            return DbHelperMySQL.ExecuteSql(strSql.ToString(),para);
        }


        /// <summary>
        /// 增加分销商消费额，并更修改新余额
        /// </summary>
        public int PayTradeCompanyMon(string code, decimal money)
        {
            StringBuilder strSql = new StringBuilder();
            // Spending raises allPayMon and lowers leftMon by the same amount in one statement.
            // For example, allPayMon 30, leftMon 65 and money 20 become 50 and 45.
            strSql.Append(" UPDATE TradeCompany SET allPayMon = allPayMon + @rmoney, ");
            strSql.Append(" leftMon = leftMon - @rmoney ");
            strSql.Append(" WHERE  code =@rcode ");
            MySqlParameter[] para = { new MySqlParameter("rcode",MySqlDbType.VarChar,10),
                                      new MySqlParameter("rmoney",MySqlDbType.Decimal,9)};
            para[0].Value = code;
            para[1].Value = money;
            
            return DbHelperMySQL.ExecuteSql(strSql.ToString(),para);
        }
        
        
        /// <summary>
        /// 增加分销商可用体验券数量
        /// </summary>
        public int AddDiscountReel(string code, int discountReel)
        {
            StringBuilder strSql = new StringBuilder();
            // The count is added as given, so a negative discountReel lowers the stored number;
            // only the row whose code matches is changed.
            strSql.Append(" UPDATE TradeCompany SET discountReel = discountReel + @rdiscountReel ");
            strSql.Append(" WHERE  code =@rcode ");
            MySqlParameter[] para = { new MySqlParameter("rcode",MySqlDbType.VarChar,10),
                                      new MySqlParameter("rdiscountReel",MySqlDbType.Int32)};
            para[0].Value = code;
            para[1].Value = discountReel;
            
            return DbHelperMySQL.ExecuteSql(strSql.ToString(),para);
        }

		#endregion  实现接口
	}
}
