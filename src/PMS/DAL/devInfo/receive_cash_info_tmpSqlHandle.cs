/*
 * Stores and queries cash-receipt records in the receive_cash_info_tmp table over MySQL. Inserts
 * and full updates go through stored procedures fed with model fields as positional parameters.
 * Existence checks, marking, deletion and single-row lookup use parameterised SQL text instead.
 * GetModelList and GetModel turn result rows into receive_cash_info_tmp objects through
 * DataRowToModel, while the GetList overloads return the raw DataSet for a caller-supplied filter.
 * Update(devAdr) flags a device's rows with statTag=1 rather than removing them, and no state is
 * kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using PMS.DBUtility;//Please add references
using PMS.Model.devInfo;
namespace PMS.DAL.devInfo
{
	/// <summary>
	/// 数据访问类:receive_cash_info_tmp
	/// </summary>
	public class receive_cash_info_tmpSqlHandle
	{
		public receive_cash_info_tmpSqlHandle()
		{}
		#region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string serialNum)
		{
            MySqlParameter[] parameters = {
                    new MySqlParameter("@receiveID", MySqlDbType.VarChar,50)};
            parameters[0].Value = serialNum;
            return DbHelperMySQL.Exists("select count(1) from receive_cash_info_tmp where receiveID=@receiveID", parameters);
		}

        /// <summary>
        /// 增加一条数据(总广场的)
        /// </summary>
        public int AddBus(receive_cash_info_tmp model)
        {
            return Add(model);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int Add(receive_cash_info_tmp model)
        {
            // i starts at 0 and is filled by reference by the procedure call. The call's own
            // return value is discarded, so i is what the caller receives.
            int i = 0;
            // Any exception from filling parameters or running the procedure is caught and not
            // rethrown. A null model or a database error therefore shows up only as the returned
            // i, which stays 0 unless the helper had already set it.
            try
            {
                // The assignments below index this array 0 to 5 in declaration order, so a new
                // parameter needs a matching index assignment.
                MySqlParameter[] parameters = {
					new MySqlParameter("ruCode", MySqlDbType.VarChar,10),
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rdenominationID", MySqlDbType.VarChar,50),
					new MySqlParameter("rcount", MySqlDbType.Int32,4),
					new MySqlParameter("rdealTm", MySqlDbType.DateTime),
					new MySqlParameter("rtotalAmount", MySqlDbType.Decimal)};
                parameters[0].Value = model.uCode;
                parameters[1].Value = model.devAdr;
                parameters[2].Value = model.denominationID;
                parameters[3].Value = model.count;
                parameters[4].Value = model.dealTm;
                parameters[5].Value = model.totalAmount;
                DbHelperMySQL.RunProcedure("receive_cash_info_tmp_ADD_LK", ref i, parameters);
            }
            catch
            { }
            return i;
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(receive_cash_info_tmp model)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rreceiveID", MySqlDbType.VarChar,50),
					new MySqlParameter("ruCode", MySqlDbType.VarChar,10),
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rcount", MySqlDbType.Int32,4),
					new MySqlParameter("rdealTm", MySqlDbType.DateTime),
					new MySqlParameter("rtotalAmount", MySqlDbType.Decimal),
					new MySqlParameter("rstatTag", MySqlDbType.Bit),
					new MySqlParameter("rshiftNum", MySqlDbType.Int32,4),
					new MySqlParameter("rstartShiftTm", MySqlDbType.DateTime),
					new MySqlParameter("rendShiftTm", MySqlDbType.DateTime),
					new MySqlParameter("rmoduleStartTm", MySqlDbType.DateTime),
					new MySqlParameter("raddMsg1", MySqlDbType.VarChar,50),
					new MySqlParameter("raddMsg2", MySqlDbType.VarChar,50),
					new MySqlParameter("raddMsg3", MySqlDbType.VarChar,50),
					new MySqlParameter("raddMsg4", MySqlDbType.VarChar,50),
					new MySqlParameter("raddMsg5", MySqlDbType.VarChar,50)};
            parameters[0].Value = model.receiveID;
            parameters[1].Value = model.uCode;
            parameters[2].Value = model.devAdr;
            parameters[3].Value = model.count;
            parameters[4].Value = model.dealTm;
            parameters[5].Value = model.totalAmount;
            parameters[6].Value = model.statTag;
            parameters[7].Value = model.shiftNum;
            parameters[8].Value = model.startShiftTm;
            parameters[9].Value = model.endShiftTm;
            parameters[10].Value = model.moduleStartTm;
            parameters[11].Value = model.addMsg1;
            parameters[12].Value = model.addMsg2;
            parameters[13].Value = model.addMsg3;
            parameters[14].Value = model.addMsg4;
            parameters[15].Value = model.addMsg5;
            string str = "receive_cash_info_tmp_Update_LK";
            int rowsAffected =0;
            // rowsAffected is handed over by reference and then replaced by the call's return
            // value, so only that return value decides the result; true means it exceeded 0.
            rowsAffected= DbHelperMySQL.RunProcedure(str, ref rowsAffected, parameters);
            if (rowsAffected> 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<receive_cash_info_tmp> GetModelList(string devAdr, DateTime dealTm)
        {
            List<receive_cash_info_tmp> m = new List<receive_cash_info_tmp>();
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),
                    new MySqlParameter("rdealTm", MySqlDbType.DateTime)};
            parameters[0].Value = devAdr;
            parameters[1].Value = dealTm;
            DataSet ds;
            // Binds the device address and time to the listing procedure and reads the rows it
            // returns from the first table.
            ds = DbHelperMySQL.RunProcedure("receive_cash_info_tmp_GetModelList_LK", parameters, "ds");
            // An empty first table gives null, not the empty list m, so callers must test for null
            // before iterating.
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    m.Add(DataRowToModel(ds.Tables[0].Rows[i]));
                }
                return m;
            }
            return null;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public receive_cash_info_tmp DataRowToModel(DataRow row)
        {
            receive_cash_info_tmp model = new receive_cash_info_tmp();
            if (row != null)
            {
                // A NULL Id arrives as DBNull with empty text and is skipped, leaving Id at its
                // default. Any non-empty text must be a whole number or int.Parse throws.
                if (row["Id"] != null && row["Id"].ToString() != "")
                {
                    model.Id = int.Parse(row["Id"].ToString());
                }
                // receiveID and the other text columns are only null-checked, so a NULL there
                // becomes an empty string.
                if (row["receiveID"] != null)
                {
                    model.receiveID = row["receiveID"].ToString();
                }
                if (row["uCode"] != null)
                {
                    model.uCode = row["uCode"].ToString();
                }
                if (row["devAdr"] != null)
                {
                    model.devAdr = row["devAdr"].ToString();
                }
                if (row["denominationID"] != null)
                {
                    model.denominationID = row["denominationID"].ToString();
                }
                if (row["count"] != null && row["count"].ToString() != "")
                {
                    model.count = int.Parse(row["count"].ToString());
                }
                if (row["dealTm"] != null && row["dealTm"].ToString() != "")
                {
                    model.dealTm = DateTime.Parse(row["dealTm"].ToString());
                }
                if (row["totalAmount"] != null && row["totalAmount"].ToString() != "")
                {
                    model.totalAmount = decimal.Parse(row["totalAmount"].ToString());
                }
                if (row["statTag"] != null && row["statTag"].ToString() != "")
                {
                    // "1" and any casing of "true" give true; other non-empty text such as "0" or
                    // "no" gives false. An empty or NULL value leaves statTag at its default.
                    if ((row["statTag"].ToString() == "1") || (row["statTag"].ToString().ToLower() == "true"))
                    {
                        model.statTag = true;
                    }
                    else
                    {
                        model.statTag = false;
                    }
                }
                if (row["shiftNum"] != null && row["shiftNum"].ToString() != "")
                {
                    model.shiftNum = int.Parse(row["shiftNum"].ToString());
                }
                if (row["startShiftTm"] != null && row["startShiftTm"].ToString() != "")
                {
                    model.startShiftTm = DateTime.Parse(row["startShiftTm"].ToString());
                }
                if (row["endShiftTm"] != null && row["endShiftTm"].ToString() != "")
                {
                    model.endShiftTm = DateTime.Parse(row["endShiftTm"].ToString());
                }
                if (row["moduleStartTm"] != null && row["moduleStartTm"].ToString() != "")
                {
                    model.moduleStartTm = DateTime.Parse(row["moduleStartTm"].ToString());
                }
                if (row["addMsg1"] != null)
                {
                    model.addMsg1 = row["addMsg1"].ToString();
                }
                if (row["addMsg2"] != null)
                {
                    model.addMsg2 = row["addMsg2"].ToString();
                }
                if (row["addMsg3"] != null)
                {
                    model.addMsg3 = row["addMsg3"].ToString();
                }
                if (row["addMsg4"] != null)
                {
                    model.addMsg4 = row["addMsg4"].ToString();
                }
                if (row["addMsg5"] != null)
                {
                    model.addMsg5 = row["addMsg5"].ToString();
                }
            }
            return model;
        }
        
        /// <summary>
        /// 清空数据
        /// </summary>
        /// <returns></returns>
        public bool Update(string devAdr)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("@devAdr", MySqlDbType.VarChar,50)};
            parameters[0].Value = devAdr;
            return DbHelperMySQL.ExecuteSql("update receive_cash_info_tmp set statTag=1 where devAdr=@devAdr", parameters) > 0;
        }
		
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public int Delete(string serialNum,int Id)
		{
            MySqlParameter[] parameters = {
                    new MySqlParameter("@receiveID", MySqlDbType.VarChar,50),
                    new MySqlParameter("@Id", MySqlDbType.Int32,4)};
            parameters[0].Value = serialNum;
            parameters[1].Value = Id;
            return DbHelperMySQL.ExecuteSql("delete from receive_cash_info_tmp where receiveID=@receiveID and Id=@Id", parameters);
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public PMS.Model.devInfo.receive_cash_info_tmp GetModel(string serialNum,int Id)
		{
            MySqlParameter[] parameters = {
                    new MySqlParameter("@receiveID", MySqlDbType.VarChar,50),
                    new MySqlParameter("@Id", MySqlDbType.Int32,4)};
            parameters[0].Value = serialNum;
            parameters[1].Value = Id;
            // The select names exactly the columns DataRowToModel reads, and only the first
            // returned row is converted; no match returns null.
            DataSet ds = DbHelperMySQL.Query("select Id,receiveID,uCode,devAdr,denominationID,count,dealTm,totalAmount,statTag,shiftNum,startShiftTm,endShiftTm,moduleStartTm,addMsg1,addMsg2,addMsg3,addMsg4,addMsg5 from receive_cash_info_tmp where receiveID=@receiveID and Id=@Id", parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            return null;
		}
       

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere)
		{
			// Builds the query from a fixed column list and appends strWhere verbatim after "
			// where " only when it is not blank. strWhere must not be null, since Trim is called
			// on it. The rows come back as a raw DataSet rather than through DataRowToModel.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select Id,serialNum,devAdr,dealTm,empCode,yuan_1,yuan_5,yuan_10,yuan_20,yuan_50,yuan_100,yuan_500,Is_clear,Clear_tm ");
			strSql.Append(" FROM receive_cash_info_tmp ");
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
			// ORDER BY is always appended, so filedOrder must hold a non-empty sort expression,
			// while LIMIT is added only for Top above 0. For example, Top=5, strWhere=" " and
			// filedOrder="Id desc" give "select  Id,... FROM receive_cash_info_tmp  order by Id
			// desc limit 5", with no where clause because the blank filter trims to empty.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			strSql.Append(" Id,serialNum,devAdr,dealTm,empCode,yuan_1,yuan_5,yuan_10,yuan_20,yuan_50,yuan_100,yuan_500,Is_clear,Clear_tm ");
			strSql.Append(" FROM receive_cash_info_tmp ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			strSql.Append(" order by " + filedOrder);
            if (Top > 0)
            {
                strSql.Append(" limit " + Top.ToString());
            }
			return DbHelperMySQL.Query(strSql.ToString());
		}

		#endregion  BasicMethod
	}
}
