/*
 * Persists and retrieves entry/exit records for numbered cards through MySQL stored procedures.
 * Add inserts the entry side plus outUserCode, and Update rewrites the whole record including its
 * id. Two lookups, one by card id and one by serial number, map the first returned row into a
 * model. Unlike the insert and update, both lookups catch any exception, log it through ExLog and
 * return null. A null result can therefore mean either no matching row or a failure.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using IDAL.parkCharges;
using PMS.DBUtility;
using PMS.Model.parkCharges;
using Common;

namespace MySqlDAL.parkCharges
{
	public class NumCdInOutInfoTempSqlHandle : INumCdInOutInfoTempSqlHandle
	{
        public NumCdInOutInfoTempSqlHandle()
		{}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(PMS.Model.parkCharges.NumCdInOutInfoTemp model)
        {
            int result = 0;
            // Eight parameters: the entry fields plus outUserCode, which this insert sends even
            // though the other exit fields are left out. The assignments below go by index, so
            // order matters.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rserialNum", MySqlDbType.VarChar,50),
					new MySqlParameter("rinTm", MySqlDbType.DateTime),
					new MySqlParameter("rinPic", MySqlDbType.VarChar,50),
					new MySqlParameter("rinDevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rinUserCode", MySqlDbType.VarChar,10),
					new MySqlParameter("routUserCode", MySqlDbType.VarChar,10),
					new MySqlParameter("rinCarNo", MySqlDbType.VarChar,20)};
            parameters[0].Value = model.cdId;
            parameters[1].Value = model.serialNum;
            parameters[2].Value = model.inTm;
            parameters[3].Value = model.inPic;
            parameters[4].Value = model.inDevAdr;
            parameters[5].Value = model.inUserCode;
            parameters[6].Value = model.outUserCode;
            parameters[7].Value = model.inCarNo;

            string strSql = "NumCdInOutInfoTemp_ADD_TW";


            // Success only when the helper returns exactly 1. Exceptions from the call are not
            // caught here and go to the caller.
            return DbHelperMySQL.RunProcedure(strSql, out result, parameters) == 1;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PMS.Model.parkCharges.NumCdInOutInfoTemp model)
        {
            int result = 0;
            // Sixteen positional parameters; each assignment index below must match its slot here.
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32,11),
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rserialNum", MySqlDbType.VarChar,50),
					new MySqlParameter("rinTm", MySqlDbType.DateTime),
					new MySqlParameter("rinPic", MySqlDbType.VarChar,50),
					new MySqlParameter("rinDevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rinUserCode", MySqlDbType.VarChar,10),
					new MySqlParameter("routTm", MySqlDbType.DateTime),
					new MySqlParameter("routPic", MySqlDbType.VarChar,50),
					new MySqlParameter("routDevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("routUserCode", MySqlDbType.VarChar,10),
					new MySqlParameter("rleaveTm", MySqlDbType.Int32,11),
					new MySqlParameter("rdealTag", MySqlDbType.Int32,11),
					new MySqlParameter("ris_stat", MySqlDbType.Int32,11),
					new MySqlParameter("rinCarNo", MySqlDbType.VarChar,20),
					new MySqlParameter("routCarNo", MySqlDbType.VarChar,20)};
            parameters[0].Value = model.id;
            parameters[1].Value = model.cdId;
            parameters[2].Value = model.serialNum;
            parameters[3].Value = model.inTm;
            parameters[4].Value = model.inPic;
            parameters[5].Value = model.inDevAdr;
            parameters[6].Value = model.inUserCode;
            parameters[7].Value = model.outTm;
            parameters[8].Value = model.outPic;
            parameters[9].Value = model.outDevAdr;
            parameters[10].Value = model.outUserCode;
            parameters[11].Value = model.leaveTm;
            parameters[12].Value = model.dealTag;
            // statTag is bound to the parameter named ris_stat.
            parameters[13].Value = model.statTag;
            parameters[14].Value = model.inCarNo;
            parameters[15].Value = model.outCarNo;

            string strSql = "NumCdInOutInfoTemp_Update_TW";


            return DbHelperMySQL.RunProcedure(strSql, out result, parameters) == 1;
        }

        /// <summary>
        /// 获得数据实体
        /// </summary>
        public PMS.Model.parkCharges.NumCdInOutInfoTemp GetModel(string cdId)
        {
            // Parameter setup, the query and all parsing sit inside the try. A failed query or a
            // malformed column value is logged and turned into a null result instead of being
            // thrown.
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50)};
                parameters[0].Value = cdId;

                // Allocated up front but returned only when a row exists.
                PMS.Model.parkCharges.NumCdInOutInfoTemp model = new PMS.Model.parkCharges.NumCdInOutInfoTemp();
                string strSql = "NumCdInOutInfoTemp_GetModel_TW";

                DataSet ds = DbHelperMySQL.RunProcedure(strSql, parameters, "ds");
                // Only the first row of the first result table is used. With no rows the method
                // returns null, the same as after an exception.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // DBNull renders as an empty string, so a NULL numeric column keeps the model
                    // default. Otherwise int.Parse runs and throws on non-numeric text, which the
                    // catch below turns into null.
                    if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                    {
                        model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                    }
                    model.cdId = ds.Tables[0].Rows[0]["cdId"].ToString();
                    model.serialNum = ds.Tables[0].Rows[0]["serialNum"].ToString();
                    if (ds.Tables[0].Rows[0]["inTm"].ToString() != "")
                    {
                        // Parsed with the current culture, the same culture ToString uses to
                        // format a DateTime cell.
                        model.inTm = DateTime.Parse(ds.Tables[0].Rows[0]["inTm"].ToString());
                    }
                    model.inPic = ds.Tables[0].Rows[0]["inPic"].ToString();
                    model.inDevAdr = ds.Tables[0].Rows[0]["inDevAdr"].ToString();
                    model.inUserCode = ds.Tables[0].Rows[0]["inUserCode"].ToString();
                    if (ds.Tables[0].Rows[0]["outTm"].ToString() != "")
                    {
                        model.outTm = DateTime.Parse(ds.Tables[0].Rows[0]["outTm"].ToString());
                    }
                    model.outPic = ds.Tables[0].Rows[0]["outPic"].ToString();
                    model.outDevAdr = ds.Tables[0].Rows[0]["outDevAdr"].ToString();
                    model.outUserCode = ds.Tables[0].Rows[0]["outUserCode"].ToString();
                    if (ds.Tables[0].Rows[0]["leaveTm"].ToString() != "")
                    {
                        model.leaveTm = int.Parse(ds.Tables[0].Rows[0]["leaveTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["dealTag"].ToString() != "")
                    {
                        model.dealTag = int.Parse(ds.Tables[0].Rows[0]["dealTag"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["statTag"].ToString() != "")
                    {
                        model.statTag = int.Parse(ds.Tables[0].Rows[0]["statTag"].ToString());
                    }
                    // Text columns are copied as strings, so NULL becomes an empty string.
                    model.inCarNo= ds.Tables[0].Rows[0]["inCarNo"].ToString();
                    model.outCarNo = ds.Tables[0].Rows[0]["outCarNo"].ToString();

                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch(Exception ex)
            {
                // The full exception text, including the stack trace, goes to the log; the caller
                // only sees null.
                ExLog.ExceptionLog(ex.ToString());
                return null;
            }
                 
        }

        /// <summary>
        /// 通过传入的编号查询记录
        /// </summary>
        public PMS.Model.parkCharges.NumCdInOutInfoTemp GetModelBySerialNum(string serialNum)
        {
            // Same mapping and error handling as GetModel, keyed by serial number instead of card
            // id. Any change to column handling in one method should be repeated in the other.
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rserialNum", MySqlDbType.VarChar,50)};
                // The serial number is bound as rserialNum, declared VarChar with size 50.
                parameters[0].Value = serialNum;

                PMS.Model.parkCharges.NumCdInOutInfoTemp model = new PMS.Model.parkCharges.NumCdInOutInfoTemp();
                string strSql = "NumCdInOutInfoTemp_GetModelBySerialNum_TW";

                DataSet ds = DbHelperMySQL.RunProcedure(strSql, parameters, "ds");
                // First row only; if several rows match the serial number, the rest are dropped.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Same NULL handling as GetModel: an empty string skips the parse and keeps
                    // the default.
                    if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                    {
                        model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                    }
                    model.cdId = ds.Tables[0].Rows[0]["cdId"].ToString();
                    model.serialNum = ds.Tables[0].Rows[0]["serialNum"].ToString();
                    if (ds.Tables[0].Rows[0]["inTm"].ToString() != "")
                    {
                        model.inTm = DateTime.Parse(ds.Tables[0].Rows[0]["inTm"].ToString());
                    }
                    model.inPic = ds.Tables[0].Rows[0]["inPic"].ToString();
                    model.inDevAdr = ds.Tables[0].Rows[0]["inDevAdr"].ToString();
                    model.inUserCode = ds.Tables[0].Rows[0]["inUserCode"].ToString();
                    if (ds.Tables[0].Rows[0]["outTm"].ToString() != "")
                    {
                        model.outTm = DateTime.Parse(ds.Tables[0].Rows[0]["outTm"].ToString());
                    }
                    model.outPic = ds.Tables[0].Rows[0]["outPic"].ToString();
                    model.outDevAdr = ds.Tables[0].Rows[0]["outDevAdr"].ToString();
                    model.outUserCode = ds.Tables[0].Rows[0]["outUserCode"].ToString();
                    if (ds.Tables[0].Rows[0]["leaveTm"].ToString() != "")
                    {
                        model.leaveTm = int.Parse(ds.Tables[0].Rows[0]["leaveTm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["dealTag"].ToString() != "")
                    {
                        model.dealTag = int.Parse(ds.Tables[0].Rows[0]["dealTag"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["statTag"].ToString() != "")
                    {
                        model.statTag = int.Parse(ds.Tables[0].Rows[0]["statTag"].ToString());
                    }
                    model.inCarNo= ds.Tables[0].Rows[0]["inCarNo"].ToString();
                    model.outCarNo = ds.Tables[0].Rows[0]["outCarNo"].ToString();

                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch(Exception ex)
            {
                // Logged and swallowed, exactly as in GetModel.
                ExLog.ExceptionLog(ex.ToString());
                return null;
            }
                 
        }

	}
}
