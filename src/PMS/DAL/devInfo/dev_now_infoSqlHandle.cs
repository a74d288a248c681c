/*
 * Reads and writes per-device cash records, mostly through MySQL stored procedures via
 * DbHelperMySQL, while UpdateTmp goes through DbHelperSQL with System.Data.SqlClient parameters
 * instead. Add and UpdateTmp send fields of an add_cash_info_tmp model as positional parameters.
 * Update sends a device address, denomination and count, and GetModel reads one returned row into
 * a Denomination. GetModelList runs a procedure keyed by device address and time, then converts
 * each returned row through DataRowToModel, which skips empty columns instead of failing on them.
 * The class keeps no state, so its methods can be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using PMS.Model;
using PMS.Model.devInfo;
using System.Collections.Generic;
using PMS.Model.CurrencyInfo;
using PMS.DBUtility;
using MySql.Data.MySqlClient;
using System.Data.Common;

namespace PMS.DAL.devInfo
{
    /// <summary>
    /// 数据访问类:dev_now_info
    /// </summary>
    public class dev_now_infoSqlHandle
    {
        public dev_now_infoSqlHandle()
        { }

        /// <summary>
        /// Runs a parameterised count over dev_now_info for the given devAdr and returns the
        /// helper's boolean answer. The value is bound rather than spliced into the SQL text, so
        /// any string is matched literally.
        /// </summary>
        public bool Exists(string devAdr)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("@devAdr", MySqlDbType.VarChar,50)};
            parameters[0].Value = devAdr;
            return DbHelperMySQL.Exists("select count(1) from dev_now_info where devAdr=@devAdr", parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(add_cash_info_tmp model)
        {
            // i goes to the helper by reference, but the method returns the helper's return value
            // instead, so whatever the procedure writes into i is dropped.
            int i = 0;
            // The assignments below address this array by index 0 to 5, so inserting or reordering
            // a parameter means renumbering them. Unlike the names in SQL text queries, these
            // names carry no @ prefix.
            MySqlParameter[] parameters = {
					new MySqlParameter("ruCode", MySqlDbType.VarChar,10),
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rdenominationID", MySqlDbType.VarChar,50),
					new MySqlParameter("rcount", MySqlDbType.Int32),
					new MySqlParameter("rdealTm", MySqlDbType.DateTime),
                    new MySqlParameter("rtotalAmount",MySqlDbType.Decimal)};

            parameters[0].Value = model.uCode;
            parameters[1].Value = model.devAdr;
            parameters[2].Value = model.denominationID;
            parameters[3].Value = model.count;
            parameters[4].Value = model.dealTm;
            parameters[5].Value = model.totalAmount;
            return DbHelperMySQL.RunProcedure("add_cash_info_tmp_ADD_LK",ref i, parameters);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(dev_now_info model)
        {
            int i = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rdenominationID", MySqlDbType.VarChar,50),
					new MySqlParameter("rcount", MySqlDbType.Int32,4)};

            parameters[0].Value = model.devAdr;
            parameters[1].Value = model.denominationID;
            parameters[2].Value = model.count;

            // Success here means the helper returned exactly 0; any other value, positive or
            // negative, makes the method return false.
            return DbHelperMySQL.RunProcedure("dev_now_info_en_Update_WBM", ref i, parameters) == 0;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool UpdateTmp(add_cash_info_tmp model)
        {
            // This method alone in the class builds SqlParameter objects and calls DbHelperSQL, so
            // it runs over the SqlClient connection rather than MySQL, and its parameter names
            // keep the @ prefix.
            SqlParameter[] parameters = {
					new SqlParameter("@raddID", SqlDbType.VarChar,50),
					new SqlParameter("@ruCode", SqlDbType.VarChar,10),
					new SqlParameter("@rdevAdr", SqlDbType.VarChar,50),
					new SqlParameter("@rcount", SqlDbType.Int,4),
					new SqlParameter("@rdealTm", SqlDbType.DateTime),
					new SqlParameter("@rtotalAmount", SqlDbType.Decimal),
					new SqlParameter("@rstatTag", SqlDbType.Bit),
					new SqlParameter("@rshiftNum", SqlDbType.Int,4),
					new SqlParameter("@rstartShiftTm", SqlDbType.DateTime),
					new SqlParameter("@rendShiftTm", SqlDbType.DateTime),
					new SqlParameter("@rmoduleStartTm", SqlDbType.DateTime),
					new SqlParameter("@raddMsg1", SqlDbType.VarChar,50),
					new SqlParameter("@raddMsg2", SqlDbType.VarChar,50),
					new SqlParameter("@raddMsg3", SqlDbType.VarChar,50),
					new SqlParameter("@raddMsg4", SqlDbType.VarChar,50),
					new SqlParameter("@raddMsg5", SqlDbType.VarChar,50)};
            parameters[0].Value = model.addID;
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
            string str = "add_cash_info_tmp_Update_LK";
            int rowsAffected = 0;
            // rowsAffected is passed by reference but then overwritten by the call's return value,
            // so the check below tests only that return value; true means it was above 0.
            rowsAffected = DbHelperSQL.RunProcedure(str, parameters, ref rowsAffected);
            if (rowsAffected > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public Denomination GetModel(string devAdr, string denominationID)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rdenominationID", MySqlDbType.VarChar,20)};
            parameters[0].Value = devAdr;
            parameters[1].Value = denominationID;
            // The model is created before the query runs. When the DataSet is null or its first
            // table is empty, the caller gets a Denomination with no fields set, never null.
            Denomination model = new Denomination();
            DataSet ds;
            ds = DbHelperMySQL.RunProcedure("Dev_Now_Info_GetModel_Tao", parameters, "ds");
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                model.denominationID = ds.Tables[0].Rows[0]["denominationID"].ToString();
                model.type = ds.Tables[0].Rows[0]["type"].ToString();
                model.currencyType = ds.Tables[0].Rows[0]["currencyType"].ToString();
                // The row's count column is stored as text in addMsg1, so a count of 12 becomes
                // the string "12" and callers must parse it back.
                model.addMsg1 = ds.Tables[0].Rows[0]["count"].ToString();
            }
            return model;
        }
        /// <summary>
        /// 根据模块地址 和时间获得数据列表
        /// </summary>
        public List<add_cash_info_tmp> GetModelList(string devAdr, DateTime dealTm)
        {
            List<add_cash_info_tmp> m = new List<add_cash_info_tmp>();
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),
                    new MySqlParameter("rdealTm", MySqlDbType.DateTime)};
            parameters[0].Value = devAdr;
            parameters[1].Value = dealTm;
            DataSet ds;
            ds = DbHelperMySQL.RunProcedure("add_cash_info_tmp_GetModelList_LK", parameters, "ds");
            // With no rows the method returns null rather than the empty list m, so callers must
            // test for null before iterating. When there are rows, m holds one model per row in
            // table order.
            if (ds.Tables[0].Rows.Count > 0)
            {
                for(int i = 0; i<ds.Tables[0].Rows.Count;i++)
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
        public add_cash_info_tmp DataRowToModel(DataRow row)
        {
            add_cash_info_tmp model = new add_cash_info_tmp();
            if (row != null)
            {
                // A database NULL arrives as DBNull, whose ToString() is empty, so the
                // empty-string test keeps NULL numeric and date columns away from int.Parse, which
                // would throw on them. Non-numeric text still throws.
                if (row["Id"] != null && row["Id"].ToString() != "")
                {
                    model.Id = int.Parse(row["Id"].ToString());
                }
                // Text columns are checked only against null, so a NULL value is stored as an
                // empty string rather than left unset.
                if (row["addID"] != null)
                {
                    model.addID = row["addID"].ToString();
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
                    // DateTime.Parse reads the value's text form under the current culture, so the
                    // date round trip relies on ToString and Parse using the same culture.
                    model.dealTm = DateTime.Parse(row["dealTm"].ToString());
                }
                if (row["totalAmount"] != null && row["totalAmount"].ToString() != "")
                {
                    model.totalAmount = decimal.Parse(row["totalAmount"].ToString());
                }
                if (row["statTag"] != null && row["statTag"].ToString() != "")
                {
                    // Only "1", or "true" in any casing, counts as set; for example, a boolean
                    // True lowercases to "true". Any other non-empty text such as "0" gives false,
                    // while an empty value leaves statTag at its default.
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
    }
}
