/*
 * Handles data access for the MySQL table send_cash_info_tmp, whose records are addressed by the
 * pair sendID and Id. Inserts and full updates go through the stored procedures
 * send_cash_info_tmp_ADD_LK and send_cash_info_tmp_Update_LK. Lookups go either through a query on
 * sendID or through send_cash_info_tmp_GetModelList_LK by device address and time, and
 * DataRowToModel turns each returned row into a send_cash_info_tmp model. Update(devAdr) sets
 * statTag to 1 for one device's rows, while the two GetList overloads return raw DataSets built
 * from condition and order text the caller supplies. The class holds no state between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PMS.DBUtility;
using System.Collections.Generic;
using MySql.Data.MySqlClient;

namespace PMS.DAL.devInfo
{
    /// <summary>
    /// 现金投入CRC缓存表
    /// </summary>
    public class send_cash_info_tmpSqlHandle
    {
        public send_cash_info_tmpSqlHandle()
        { }
        #region  BasicMethod

   
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string serialNum, int Id)
        {
            // serialNum is bound to the sendID column, so a record matches only when both sendID
            // and Id agree. The count(1) result is interpreted by DbHelperMySQL.Exists.
            MySqlParameter[] parameters = {
                    new MySqlParameter("@sendID", MySqlDbType.VarChar,50),
                    new MySqlParameter("@Id", MySqlDbType.Int32,4)};
            parameters[0].Value = serialNum;
            parameters[1].Value = Id;
            return DbHelperMySQL.Exists("select count(1) from send_cash_info_tmp where sendID=@sendID and Id=@Id", parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PMS.Model.devInfo.send_cash_info_tmp model)
        {
            // result is passed by ref and returned as it stands after the call. Add ignores
            // RunProcedure's own return value, whereas Update uses it.
            int result = 0;
            // Only six fields reach the insert procedure. sendID, Id, statTag, the shift times,
            // moduleStartTm and the addMsg fields are not passed, so this method cannot set them.
            MySqlParameter[] parameters = {
					new MySqlParameter("ruCode", MySqlDbType.VarChar,10),
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rdenominationID", MySqlDbType.VarChar,50),
					new MySqlParameter("rcount", MySqlDbType.Int32,4),
					new MySqlParameter("rdealTm", MySqlDbType.Datetime), 
					new MySqlParameter("rtotalAmount", MySqlDbType.Decimal,12)};
            parameters[0].Value = model.uCode;
            parameters[1].Value = model.devAdr;
            parameters[2].Value = model.denominationID;
            parameters[3].Value = model.count;
            parameters[4].Value = model.dealTm;
            parameters[5].Value = model.totalAmount;

            DbHelperMySQL.RunProcedure("send_cash_info_tmp_ADD_LK", ref result, parameters);
            return result;
        }
        //更新一条数据
        public bool Update(PMS.Model.devInfo.send_cash_info_tmp model)
        {
            // The sixteen parameters include sendID but not denominationID, so denominationID
            // cannot be changed through this method.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rsendID", MySqlDbType.VarChar,50),
					new MySqlParameter("ruCode", MySqlDbType.VarChar,10),
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rcount", MySqlDbType.Int32,4),
					new MySqlParameter("rdealTm", MySqlDbType.Datetime),
					new MySqlParameter("rtotalAmount", MySqlDbType.Decimal,12),
					new MySqlParameter("rstatTag", MySqlDbType.Bit,1),
					new MySqlParameter("rshiftNum", MySqlDbType.Int32,4),
					new MySqlParameter("rstartShiftTm", MySqlDbType.Datetime),
					new MySqlParameter("rendShiftTm", MySqlDbType.Datetime),
					new MySqlParameter("rmoduleStartTm", MySqlDbType.Datetime), 
					new MySqlParameter("raddMsg1", MySqlDbType.VarChar,50),
					new MySqlParameter("raddMsg2", MySqlDbType.VarChar,50),
					new MySqlParameter("raddMsg3", MySqlDbType.VarChar,50),
					new MySqlParameter("raddMsg4", MySqlDbType.VarChar,50),
					new MySqlParameter("raddMsg5", MySqlDbType.VarChar,50)};
            parameters[0].Value = model.sendID;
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

            int result = 0;

            // result first goes in by ref, then is overwritten with RunProcedure's return value.
            // Only a value above zero yields true.
            result = DbHelperMySQL.RunProcedure("send_cash_info_tmp_Update_LK", ref result, parameters);

            if (result > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新战位号对应的记录
        /// </summary>
        public bool Update(string devAdr)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("@devAdr", MySqlDbType.VarChar,50)};
            parameters[0].Value = devAdr;
            // Sets statTag to 1 on every row for this devAdr, not just one. It returns true when
            // ExecuteSql reports more than zero rows.
            return DbHelperMySQL.ExecuteSql("update send_cash_info_tmp set statTag=1 where devAdr=@devAdr", parameters) > 0;
        }
        //批量删除一条数据
        public int Delete(string serialNum, int Id)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("@sendID", MySqlDbType.VarChar,50),
                    new MySqlParameter("@Id", MySqlDbType.Int32,4)};
            parameters[0].Value = serialNum;
            parameters[1].Value = Id;
            // Returns ExecuteSql's count unchanged, for example 0 when no row has both this sendID
            // and this Id.
            return DbHelperMySQL.ExecuteSql("delete from send_cash_info_tmp where sendID=@sendID and Id=@Id", parameters);
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.devInfo.send_cash_info_tmp GetModel(string serialNum)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("@sendID", MySqlDbType.VarChar,50)};
            parameters[0].Value = serialNum;
            // limit 1 returns a single row even when several share the sendID, with no ORDER BY
            // deciding which one. The method returns null when none match.
            DataSet ds = DbHelperMySQL.Query("select Id,sendID,uCode,devAdr,denominationID,count,dealTm,totalAmount,statTag,shiftNum,startShiftTm,endShiftTm,moduleStartTm,addMsg1,addMsg2,addMsg3,addMsg4,addMsg5 from send_cash_info_tmp where sendID=@sendID limit 1", parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            return null;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public List<PMS.Model.devInfo.send_cash_info_tmp> GetModelList(string devAdr,DateTime dealTm)
        {
            List<PMS.Model.devInfo.send_cash_info_tmp> lis = new List<PMS.Model.devInfo.send_cash_info_tmp>();

            // The rule for which rows belong to a device and time lives inside
            // send_cash_info_tmp_GetModelList_LK. This method only passes devAdr and dealTm to it.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),
			        new MySqlParameter("rdealTm", MySqlDbType.DateTime)};
            parameters[0].Value = devAdr;
            parameters[1].Value = dealTm;

            DataSet ds = new DataSet();
            ds = DbHelperMySQL.RunProcedure("send_cash_info_tmp_GetModelList_LK", parameters, "ds");
            // An empty result returns null, not an empty list, so callers must test for null
            // before iterating. Otherwise the rows are added in the order the procedure returned
            // them.
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    lis.Add(DataRowToModel(ds.Tables[0].Rows[i]));
                }
                return lis;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.devInfo.send_cash_info_tmp DataRowToModel(DataRow row)
        {
            // A null row yields a model holding only default values, never null.
            PMS.Model.devInfo.send_cash_info_tmp model = new PMS.Model.devInfo.send_cash_info_tmp();
            if (row != null)
            {
                // DBNull.ToString() is empty, so the empty-string test lets a NULL Id, count, time
                // or amount keep its default. Text that is present but not a valid number still
                // makes Parse throw a FormatException.
                if (row["Id"] != null && row["Id"].ToString() != "")
                {
                    model.Id = int.Parse(row["Id"].ToString());
                }
                // String columns are checked only for null. A NULL column therefore becomes an
                // empty string, since DBNull.ToString() is "".
                if (row["sendID"] != null)
                {
                    model.sendID = row["sendID"].ToString();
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
                    // The value goes through text and is parsed back, so this depends on
                    // DateTime.Parse reading the format that ToString produced under the current
                    // culture.
                    model.dealTm = DateTime.Parse(row["dealTm"].ToString());
                }
                if (row["totalAmount"] != null && row["totalAmount"].ToString() != "")
                {
                    model.totalAmount = decimal.Parse(row["totalAmount"].ToString());
                }
                if (row["statTag"] != null && row["statTag"].ToString() != "")
                {
                    // Both textual forms of a bit are accepted, case-insensitively. For example,
                    // "1" and "True" give true, while "0" and "False" give false.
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
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Id,serialNum,devAdr,dealTm,empCode,yuan_1,yuan_5,yuan_10,yuan_20,yuan_50,yuan_100,Deal_tag,Is_clear,Clear_tm ");
            strSql.Append(" FROM send_cash_info_tmp ");
            // strWhere is appended verbatim after " where ", so it must be complete SQL condition
            // text. An empty or whitespace string selects all rows, and a null string throws at
            // Trim. This column list differs from GetModel's, and the result is returned as a
            // DataSet without going through DataRowToModel.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            strSql.Append(" Id,serialNum,devAdr,dealTm,empCode,yuan_1,yuan_5,yuan_10,yuan_20,yuan_50,yuan_100,Deal_tag,Is_clear,Clear_tm ");
            strSql.Append(" FROM send_cash_info_tmp ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            // For example, Top 5, strWhere "devAdr='A1'" and filedOrder "dealTm desc" build "...
            // where devAdr='A1' order by dealTm desc limit 5". A Top of zero or less adds no
            // limit, and filedOrder is always appended.
            if (Top > 0)
            {
                strSql.Append(" limit " + Top.ToString());
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }

        #endregion  BasicMethod
    }
}
