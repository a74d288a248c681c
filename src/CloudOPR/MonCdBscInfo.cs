/*
 * Reads and writes card records that hold holder, vehicle, time, status and amount fields, by
 * calling named MySQL stored procedures through DbHelperMySQL. Exists and Delete send only the
 * card id. Add and Update send the same 23-value parameter list, built in the same order. GetModel
 * and GetModelByDownTm each turn the first returned row into a
 * PMS.Model.businessSetting.MonCdBscInfo: GetModel hands the row to DataRowToModel, while
 * GetModelByDownTm copies the columns itself. The class keeps no state between calls.
 */
using Common;
using IDAL.CloudOPR;
using MySql.Data.MySqlClient;
using PMS.DBUtility;
using PMS.Model.businessSetting;
using System;
using System.Data;

namespace MySqlDAL.CloudOPR
{
	/// <summary>
	/// 数据访问类:MonCdBscInfo
	/// </summary>
	public class MonCdBscInfo : IMonCdBscInfo
    {
        public MonCdBscInfo()
        { }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string cdId)
        {
            // cmdresult is filled as an out value by the helper but is never read here; only the
            // helper's return value decides the answer.
            int cmdresult;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50)			};
            parameters[0].Value = cdId;

            // Only a return value of exactly 1 counts as present, so 0, a negative value or any
            // count above 1 all give false.
            if (DbHelperMySQL.RunProcedureC("MonCdBscInfo_Cloud_Exists_Tao", out cmdresult, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 根据下载时间获取所有信息
        /// </summary>
        public PMS.Model.businessSetting.MonCdBscInfo GetModelByDownTm()
        {

            // The whole read sits in one try block: a failed query, a missing column or a value
            // that will not parse is written out through ExLog.ExceptionLog and turned into a null
            // result, the same result an empty query gives.
            try
            {

                PMS.Model.businessSetting.MonCdBscInfo model = new PMS.Model.businessSetting.MonCdBscInfo();

                // The procedure is called with a null parameter list, and only the first row of
                // the first table is used; any further rows are ignored.
                DataSet ds = DbHelperMySQL.RunProcedure("MonCdBscInfo_GetModelByDownTm_TKK", null, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    model.cdId = ds.Tables[0].Rows[0]["cdId"].ToString();
                    // A database NULL becomes an empty string through ToString, so this test
                    // leaves kd_id at the model default instead of letting int.Parse throw; the
                    // same guard protects every numeric and date column below.
                    if (ds.Tables[0].Rows[0]["kd_id"].ToString() != "")
                    {
                        model.kd_id = int.Parse(ds.Tables[0].Rows[0]["kd_id"].ToString());
                    }
                    model.cdCode = ds.Tables[0].Rows[0]["cdCode"].ToString();
                    model.name = ds.Tables[0].Rows[0]["name"].ToString();
                    model.uIdCdNum = ds.Tables[0].Rows[0]["uIdCdNum"].ToString();
                    model.phone = ds.Tables[0].Rows[0]["phone"].ToString();
                    model.uAddr = ds.Tables[0].Rows[0]["uAddr"].ToString();
                    model.carNum = ds.Tables[0].Rows[0]["carNum"].ToString();
                    model.carType = ds.Tables[0].Rows[0]["carType"].ToString();
                    model.carColor = ds.Tables[0].Rows[0]["carColor"].ToString();
                    if (ds.Tables[0].Rows[0]["st_tm"].ToString() != "")
                    {
                        model.st_tm = DateTime.Parse(ds.Tables[0].Rows[0]["st_tm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["ov_tm"].ToString() != "")
                    {
                        model.ov_tm = DateTime.Parse(ds.Tables[0].Rows[0]["ov_tm"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["lastDoTm"].ToString() != "")
                    {
                        model.lastDoTm = DateTime.Parse(ds.Tables[0].Rows[0]["lastDoTm"].ToString());
                    }
                    model.outStatus = ds.Tables[0].Rows[0]["outStatus"].ToString();
                    model.inStatus = ds.Tables[0].Rows[0]["inStatus"].ToString();
                    if (ds.Tables[0].Rows[0]["allAddMon"].ToString() != "")
                    {
                        model.allAddMon = float.Parse(ds.Tables[0].Rows[0]["allAddMon"].ToString());
                    }
                    model.addMsg1 = ds.Tables[0].Rows[0]["addMsg1"].ToString();
                    model.addMsg2 = ds.Tables[0].Rows[0]["addMsg2"].ToString();
                    // Convert.ToDateTime on a non-null string parses with the current culture,
                    // just as DateTime.Parse does for the other dates.
                    if (ds.Tables[0].Rows[0]["DownTime"].ToString() != "")
                        model.DownTime = Convert.ToDateTime(ds.Tables[0].Rows[0]["DownTime"].ToString());
                    // CTime, MTime, ParkID and MonKdID are not read here, so they keep the values
                    // the model constructor gives them, while GetModel fills them through
                    // DataRowToModel.
                    return model;
                }
                return null;
            }
            catch (Exception ex)
            {
                ExLog.ExceptionLog(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PMS.Model.businessSetting.MonCdBscInfo model)
        {
            // cmdresult gets the helper's out value, but that value is replaced below whenever a
            // DataSet comes back.
            int cmdresult;


            // The array order fixes the indexes used below and matches the array in Update, so
            // adding or moving a parameter means changing both arrays and both index lists
            // together.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rkd_id", MySqlDbType.Int32),
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rname", MySqlDbType.VarChar,20),
					new MySqlParameter("ruIdCdNum", MySqlDbType.VarChar,20),
					new MySqlParameter("rphone", MySqlDbType.VarChar,20),
					new MySqlParameter("ruAddr", MySqlDbType.VarChar,100),
					new MySqlParameter("rcarNum", MySqlDbType.VarChar,20),
					new MySqlParameter("rst_tm", MySqlDbType.DateTime),
					new MySqlParameter("rov_tm", MySqlDbType.DateTime),
					new MySqlParameter("rlastDoTm", MySqlDbType.DateTime),
					new MySqlParameter("routStatus", MySqlDbType.VarChar,10),
					new MySqlParameter("rinStatus", MySqlDbType.VarChar,10),
					new MySqlParameter("rallAddMon", MySqlDbType.Float,8),
                    new MySqlParameter("rcarType", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcarColor", MySqlDbType.VarChar,50),
                    new MySqlParameter("raddMsg1", MySqlDbType.VarChar,50),
					new MySqlParameter("raddMsg2", MySqlDbType.VarChar,50),
					new MySqlParameter("rCTime", MySqlDbType.DateTime),
					new MySqlParameter("rMTime", MySqlDbType.DateTime),
					new MySqlParameter("rDownTime", MySqlDbType.DateTime),
            new MySqlParameter("rParkID", MySqlDbType.VarChar,20),
                    new MySqlParameter("rMonKdID", MySqlDbType.VarChar,20)};


            // Indexes 0 to 22 follow the array order, so carType and carColor sit at 14 and 15
            // after allAddMon, not next to carNum at 7.
            parameters[0].Value = model.cdId;
            parameters[1].Value = model.kd_id;
            parameters[2].Value = model.cdCode;
            parameters[3].Value = model.name;
            parameters[4].Value = model.uIdCdNum;
            parameters[5].Value = model.phone;
            parameters[6].Value = model.uAddr;
            parameters[7].Value = model.carNum;
            parameters[8].Value = model.st_tm;
            parameters[9].Value = model.ov_tm;
            parameters[10].Value = model.lastDoTm;
            parameters[11].Value = model.outStatus;
            parameters[12].Value = model.inStatus;
            parameters[13].Value = model.allAddMon;
            parameters[14].Value = model.carType;
            parameters[15].Value = model.carColor;
            parameters[16].Value = model.addMsg1;
            parameters[17].Value = model.addMsg2;
            parameters[18].Value = model.CTime;
            parameters[19].Value = model.MTime;
            parameters[20].Value = model.DownTime;
            parameters[21].Value = model.ParkID;
            parameters[22].Value = model.MonKdID;

            // The procedure's status is taken from the first cell of the first table of the
            // returned DataSet, not from the out value.
            var dsResult = DbHelperMySQL.RunProcedureSW("MonCdBscInfo_Cloud_ADD_C_WJ", out cmdresult, parameters);

            // A null DataSet returns 1 at once. Otherwise Rows[0] needs at least one row, and with
            // no try block any exception reaches the caller.
            if (dsResult != null)
            {
                // Only a first cell whose text is exactly "0" maps to 0; any other text, such as
                // "1" or "-1", maps to 1, so the method can only return 0 or 1.
                if (dsResult.Tables[0].Rows[0][0].ToString() == "0")
                {
                    cmdresult = 0;
                }
                else { cmdresult = 1; }
            }
            else
                return 1;

            return cmdresult;

        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PMS.Model.businessSetting.MonCdBscInfo model)
        {
            int cmdresult = 0;

            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rkd_id", MySqlDbType.Int32),
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rname", MySqlDbType.VarChar,20),
					new MySqlParameter("ruIdCdNum", MySqlDbType.VarChar,20),
					new MySqlParameter("rphone", MySqlDbType.VarChar,20),
					new MySqlParameter("ruAddr", MySqlDbType.VarChar,100),
					new MySqlParameter("rcarNum", MySqlDbType.VarChar,20),
					new MySqlParameter("rst_tm", MySqlDbType.DateTime),
					new MySqlParameter("rov_tm", MySqlDbType.DateTime),
					new MySqlParameter("rlastDoTm", MySqlDbType.DateTime),
					new MySqlParameter("routStatus", MySqlDbType.VarChar,10),
					new MySqlParameter("rinStatus", MySqlDbType.VarChar,10),
					new MySqlParameter("rallAddMon", MySqlDbType.Float,8),
                    new MySqlParameter("rcarType", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcarColor", MySqlDbType.VarChar,50),
                    new MySqlParameter("raddMsg1", MySqlDbType.VarChar,50),
					new MySqlParameter("raddMsg2", MySqlDbType.VarChar,50),
					new MySqlParameter("rCTime", MySqlDbType.DateTime),
					new MySqlParameter("rMTime", MySqlDbType.DateTime),
					new MySqlParameter("rDownTime", MySqlDbType.DateTime),
new MySqlParameter("rParkID", MySqlDbType.VarChar,20),
                     new MySqlParameter("rMonKdID", MySqlDbType.VarChar,20)};
            // These assignments mirror Add index for index; the two lists must stay in step with
            // their arrays.
            parameters[0].Value = model.cdId;
            parameters[1].Value = model.kd_id;
            parameters[2].Value = model.cdCode;
            parameters[3].Value = model.name;
            parameters[4].Value = model.uIdCdNum;
            parameters[5].Value = model.phone;
            parameters[6].Value = model.uAddr;
            parameters[7].Value = model.carNum;
            parameters[8].Value = model.st_tm;
            parameters[9].Value = model.ov_tm;
            parameters[10].Value = model.lastDoTm;
            parameters[11].Value = model.outStatus;
            parameters[12].Value = model.inStatus;
            parameters[13].Value = model.allAddMon;
            parameters[14].Value = model.carType;
            parameters[15].Value = model.carColor;
            parameters[16].Value = model.addMsg1;
            parameters[17].Value = model.addMsg2;
            parameters[18].Value = model.CTime;
            parameters[19].Value = model.MTime;
            parameters[20].Value = model.DownTime;
            parameters[21].Value = model.ParkID;
            parameters[22].Value = model.MonKdID;

            // The helper's return value is ignored; success is judged only by the out count.
            DbHelperMySQL.RunProcedure("MonCdBscInfo_Cloud_Update_Tao", out cmdresult, parameters);
            // True only for a positive count, so an update that matches no row, or a procedure
            // that reports 0, gives false.
            if (cmdresult > 0)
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
        public bool Delete(string cdId)
        {
            int cmdresult = 0;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50)			};
            parameters[0].Value = cdId;

            // As in Update, a positive out count means a row was deleted, and 0 means no row
            // matched the id.
            DbHelperMySQL.RunProcedure("MonCdBscInfo_Delete", out cmdresult, parameters);
            if (cmdresult > 0)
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
        public PMS.Model.businessSetting.MonCdBscInfo GetModel(string cdId)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50)			};
            parameters[0].Value = cdId;

            // Unlike GetModelByDownTm there is no try block, so database and conversion errors
            // reach the caller.
            DataSet ds = DbHelperMySQL.RunProcedure("MonCdBscInfo_GetModel", parameters, "ds");
            // Only the first row is converted; zero rows give null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.businessSetting.MonCdBscInfo DataRowToModel(DataRow row)
        {
            // A model is always returned, never null; a null row yields one that holds only
            // constructor defaults.
            PMS.Model.businessSetting.MonCdBscInfo model = new PMS.Model.businessSetting.MonCdBscInfo();
            if (row != null)
            {
                // DataRow's indexer returns DBNull.Value rather than null for a NULL column, and
                // throws for an unknown column name, so these null tests pass for every existing
                // column and a NULL text column becomes an empty string.
                if (row["cdId"] != null)
                {
                    model.cdId = row["cdId"].ToString();
                }
                // For numeric and date columns it is the empty-string test that skips DBNull,
                // which keeps the model default instead of letting int.Parse throw on "".
                if (row["kd_id"] != null && row["kd_id"].ToString() != "")
                {
                    model.kd_id = int.Parse(row["kd_id"].ToString());
                }
                if (row["cdCode"] != null)
                {
                    model.cdCode = row["cdCode"].ToString();
                }
                if (row["name"] != null)
                {
                    model.name = row["name"].ToString();
                }
                if (row["uIdCdNum"] != null)
                {
                    model.uIdCdNum = row["uIdCdNum"].ToString();
                }
                if (row["phone"] != null)
                {
                    model.phone = row["phone"].ToString();
                }
                if (row["uAddr"] != null)
                {
                    model.uAddr = row["uAddr"].ToString();
                }
                if (row["carNum"] != null)
                {
                    model.carNum = row["carNum"].ToString();
                }
                // Dates make a round trip through text in the current culture. DateTime.ToString
                // with no format keeps only whole seconds, so 10:15:30.750 comes back as 10:15:30.
                if (row["st_tm"] != null && row["st_tm"].ToString() != "")
                {
                    model.st_tm = DateTime.Parse(row["st_tm"].ToString());
                }
                if (row["ov_tm"] != null && row["ov_tm"].ToString() != "")
                {
                    model.ov_tm = DateTime.Parse(row["ov_tm"].ToString());
                }
                if (row["lastDoTm"] != null && row["lastDoTm"].ToString() != "")
                {
                    model.lastDoTm = DateTime.Parse(row["lastDoTm"].ToString());
                }
                if (row["outStatus"] != null)
                {
                    model.outStatus = row["outStatus"].ToString();
                }
                if (row["inStatus"] != null)
                {
                    model.inStatus = row["inStatus"].ToString();
                }
                // allAddMon also goes through text: 12.5 becomes "12.5" and parses back to 12.5f,
                // using the current culture's decimal separator in both directions.
                if (row["allAddMon"] != null && row["allAddMon"].ToString() != "")
                {
                    model.allAddMon = float.Parse(row["allAddMon"].ToString());
                }
                if (row["carType"] != null)
                {
                    model.carType = row["carType"].ToString();
                }
                if (row["carColor"] != null)
                {
                    model.carColor = row["carColor"].ToString();
                }
                if (row["addMsg1"] != null)
                {
                    model.addMsg1 = row["addMsg1"].ToString();
                }
                if (row["addMsg2"] != null)
                {
                    model.addMsg2 = row["addMsg2"].ToString();
                }
                if (row["CTime"] != null && row["CTime"].ToString() != "")
                {
                    model.CTime = DateTime.Parse(row["CTime"].ToString());
                }
                if (row["MTime"] != null && row["MTime"].ToString() != "")
                {
                    model.MTime = DateTime.Parse(row["MTime"].ToString());
                }
                if (row["DownTime"] != null && row["DownTime"].ToString() != "")
                {
                    model.DownTime = DateTime.Parse(row["DownTime"].ToString());
                }
                // ParkID and MonKdID are copied as plain text, matching their VarChar parameters
                // in Add and Update.
                if (row["ParkID"] != null)
                {
                    model.ParkID = row["ParkID"].ToString();
                }
                if (row["MonKdID"] != null)
                {
                    model.MonKdID = row["MonKdID"].ToString();
                }
            }
            return model;
        }
    }
}
