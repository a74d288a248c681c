/*
 * Handles data access for the MySQL table send_coin_info_tmp, with the same sendID and Id
 * addressing and the same stored-procedure pattern as the cash handler above. AddParameters builds
 * the six insert parameters shared by Add and AddOne, and AddBus forwards to Add. Lookups by
 * sendID go through the private DataRowToModel, which parses columns with fewer guards than the
 * cash version. GetList returns raw DataSets built from text the caller supplies. The class holds
 * no state between calls.
 */
using System;
using System.Data;
using System.Text;
using PMS.DBUtility;
using MySql.Data.MySqlClient;

namespace PMS.DAL.devInfo
{
    /// <summary>
    /// 现金投入CRC缓存表
    /// </summary>
    public class send_coin_info_tmpSqlHandle
    {
        public send_coin_info_tmpSqlHandle()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string serialNum, int Id)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("@sendID", MySqlDbType.VarChar,50),
                    new MySqlParameter("@Id", MySqlDbType.Int32,4)};
            parameters[0].Value = serialNum;
            parameters[1].Value = Id;
            return DbHelperMySQL.Exists("select count(1) from send_coin_info_tmp where sendID=@sendID and Id=@Id", parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PMS.Model.devInfo.send_coin_info_tmp model)
        {
            int result = 0;
            // Add returns the value RunProcedure leaves in the ref result and discards
            // RunProcedure's return value.
            DbHelperMySQL.RunProcedure("send_coin_info_tmp_ADD_LK", ref result, AddParameters(model));
            return result;
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int AddBus(PMS.Model.devInfo.send_coin_info_tmp model)
        {
            // AddBus simply calls Add, so it follows the same procedure and return rule.
            return Add(model);
        }
        /// <summary>
        /// 单笔写入，返回SerialNum
        /// </summary>
        /// <param name="model"></param>
        /// <returns>SerialNum</returns>
        public int AddOne(PMS.Model.devInfo.send_coin_info_tmp model)
        {
            int result = 0;
            // AddOne calls the same procedure with the same parameters as Add but returns
            // RunProcedure's return value, discarding the ref result. The two methods can
            // therefore return different numbers for the same insert.
            return DbHelperMySQL.RunProcedure("send_coin_info_tmp_ADD_LK", ref result, AddParameters(model));
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PMS.Model.devInfo.send_coin_info_tmp model)
        {
            // The parameters include sendID but not denominationID, so denominationID cannot be
            // changed through this method.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rsendID", MySqlDbType.VarChar,50),
                    new MySqlParameter("ruCode", MySqlDbType.VarChar,10),
                    new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcount", MySqlDbType.Int32,4),
                    new MySqlParameter("rdealTm", MySqlDbType.DateTime),
                    new MySqlParameter("rtotalAmount", MySqlDbType.Decimal,12),
                    new MySqlParameter("rstatTag", MySqlDbType.Bit,1),
                    new MySqlParameter("rshiftNum", MySqlDbType.Int32,4),
                    new MySqlParameter("rstartShiftTm", MySqlDbType.DateTime),
                    new MySqlParameter("rendShiftTm", MySqlDbType.DateTime),
                    new MySqlParameter("rmoduleStartTm", MySqlDbType.DateTime),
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
            // The ref value is overwritten by RunProcedure's return value, and only a value above
            // zero gives true.
            result = DbHelperMySQL.RunProcedure("send_coin_info_tmp_Update_LK", ref result, parameters);
            return result > 0;
        }

        /// <summary>
        /// 更新战位号对应的记录
        /// </summary>
        public bool Update(string devAdr)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("@devAdr", MySqlDbType.VarChar,50)};
            parameters[0].Value = devAdr;
            // Marks every row of this devAdr with statTag 1. It returns true when more than zero
            // rows are reported.
            return DbHelperMySQL.ExecuteSql("update send_coin_info_tmp set statTag=1 where devAdr=@devAdr", parameters) > 0;
        }
        /// <summary>
        /// 批量删除一条数据
        /// </summary>
        public int Delete(string serialNum, int Id)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("@sendID", MySqlDbType.VarChar,50),
                    new MySqlParameter("@Id", MySqlDbType.Int32,4)};
            parameters[0].Value = serialNum;
            parameters[1].Value = Id;
            // Returns ExecuteSql's count unchanged, for example 0 when no row matches both sendID
            // and Id.
            return DbHelperMySQL.ExecuteSql("delete from send_coin_info_tmp where sendID=@sendID and Id=@Id", parameters);
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.devInfo.send_coin_info_tmp GetModel(string serialNum)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("@sendID", MySqlDbType.VarChar,50)};
            parameters[0].Value = serialNum;
            // limit 1 without ORDER BY returns one arbitrary match when several share the sendID,
            // and the method returns null when there is none.
            DataSet ds = DbHelperMySQL.Query("select Id,sendID,uCode,devAdr,denominationID,count,dealTm,totalAmount,statTag,shiftNum,startShiftTm,endShiftTm,moduleStartTm,addMsg1,addMsg2,addMsg3,addMsg4,addMsg5 from send_coin_info_tmp where sendID=@sendID limit 1", parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            return null;
        }

        private MySqlParameter[] AddParameters(PMS.Model.devInfo.send_coin_info_tmp model)
        {
            // A new array is built on every call, so Add and AddOne each receive their own
            // parameter objects.
            MySqlParameter[] parameters = {
                    new MySqlParameter("ruCode", MySqlDbType.VarChar,10),
                    new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),
                    new MySqlParameter("rdenominationID", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcount", MySqlDbType.Int32,4),
                    new MySqlParameter("rdealTm", MySqlDbType.DateTime),
                    new MySqlParameter("rtotalAmount", MySqlDbType.Decimal,12)};
            parameters[0].Value = model.uCode;
            parameters[1].Value = model.devAdr;
            parameters[2].Value = model.denominationID;
            parameters[3].Value = model.count;
            parameters[4].Value = model.dealTm;
            parameters[5].Value = model.totalAmount;
            return parameters;
        }

        private PMS.Model.devInfo.send_coin_info_tmp DataRowToModel(DataRow row)
        {
            PMS.Model.devInfo.send_coin_info_tmp model = new PMS.Model.devInfo.send_coin_info_tmp();
            // There are no null or empty checks here. A NULL in Id, count, totalAmount or shiftNum
            // gives "" from DBNull, and int.Parse or decimal.Parse then throws a FormatException.
            // A null row throws at the first indexer.
            model.Id = int.Parse(row["Id"].ToString());
            model.sendID = row["sendID"].ToString();
            model.uCode = row["uCode"].ToString();
            model.devAdr = row["devAdr"].ToString();
            model.denominationID = row["denominationID"].ToString();
            model.count = int.Parse(row["count"].ToString());
            // Only the four time columns are guarded, so a NULL time keeps the model's default
            // value.
            if (row["dealTm"].ToString() != "")
            {
                model.dealTm = DateTime.Parse(row["dealTm"].ToString());
            }
            model.totalAmount = decimal.Parse(row["totalAmount"].ToString());
            // Only the exact text "1" gives true. For example, "True" gives false here, while the
            // cash handler's DataRowToModel would read it as true.
            model.statTag = row["statTag"].ToString() == "1";
            model.shiftNum = int.Parse(row["shiftNum"].ToString());
            if (row["startShiftTm"].ToString() != "")
            {
                model.startShiftTm = DateTime.Parse(row["startShiftTm"].ToString());
            }
            if (row["endShiftTm"].ToString() != "")
            {
                model.endShiftTm = DateTime.Parse(row["endShiftTm"].ToString());
            }
            if (row["moduleStartTm"].ToString() != "")
            {
                model.moduleStartTm = DateTime.Parse(row["moduleStartTm"].ToString());
            }
            // A NULL message column becomes an empty string.
            model.addMsg1 = row["addMsg1"].ToString();
            model.addMsg2 = row["addMsg2"].ToString();
            model.addMsg3 = row["addMsg3"].ToString();
            model.addMsg4 = row["addMsg4"].ToString();
            model.addMsg5 = row["addMsg5"].ToString();
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Id,serialNum,devAdr,coinDevAdr,dealTm,empCode,Jiao_5,yuan_1,Deal_tag,Is_clear,Clear_tm ");
            strSql.Append(" FROM send_coin_info_tmp ");
            // strWhere is appended verbatim as the condition, and an empty string selects all
            // rows. The columns listed here are not the ones GetModel reads.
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
            strSql.Append(" Id,serialNum,devAdr,coinDevAdr,dealTm,empCode,Jiao_5,yuan_1,Deal_tag,Is_clear,Clear_tm ");
            strSql.Append(" FROM send_coin_info_tmp ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            strSql.Append(" order by " + filedOrder);
            // For example, Top 10 appends " limit 10", while a Top of zero or less returns every
            // matching row in filedOrder order.
            if (Top > 0)
            {
                strSql.Append(" limit " + Top.ToString());
            }
            return DbHelperMySQL.Query(strSql.ToString());
        }

        #endregion  BasicMethod
    }
}
