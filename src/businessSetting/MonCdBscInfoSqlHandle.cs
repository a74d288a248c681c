/*
 * Reads and writes monthly card records, their links to devices and their extra plates in MySQL.
 * Most public methods build a MySqlParameter array, fill it by position from a model or from their
 * arguments, and run a stored procedure through DbHelperMySQL; GetAllCarNoByCarNo instead runs a
 * SELECT it builds itself. Many writes use RunProcedureSW and read the first cell of the returned
 * DataSet as a status, where "0" decides the result. Single-card reads pass their DataSet to
 * DataRowToModel_Mon, which maps the first row of the first table into a model or gives null. The
 * class has no fields, so no call depends on an earlier one.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using IDAL.businessSetting;
using PMS.DBUtility;
using MySql.Data.MySqlClient;
using Common;
namespace MySqlDAL.businessSetting
{
    /// <summary>
    /// 数据访问类:MonCdBscInfo
    /// </summary>
    public class MonCdBscInfoSqlHandle : IMonCdBscInfoSqlHandle
    {
        public MonCdBscInfoSqlHandle()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string cdId, string cdCode)
        {
            
            // The out value filled by the helper is not used in deciding the answer; only the
            // return value of RunProcedureC counts.
            int result;
            // Each Value assignment below indexes into this array, so the order of entries and the
            // indexes must stay in step when a parameter is added or moved.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcdCode", MySqlDbType.VarChar,50)
					};
            parameters[0].Value = cdId;
            parameters[1].Value = cdCode;

            string sqlStr = "MonCdBscInfo_Exists_Li";
            // True only when RunProcedureC returns exactly 1. A return of 0, any negative number
            // or any number above 1 gives false.
            if (DbHelperMySQL.RunProcedureC(sqlStr, out result, parameters) == 1)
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
        public PMS.Model.businessSetting.MonCdBscInfo GetModel(string cdId, string parkID)
        {
            // Every exception, whether from the database call or from parsing inside
            // DataRowToModel_Mon, is logged and turned into null. A caller therefore gets the same
            // null for a missing card, a card with an empty cdId and a failed call.
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rParkID", MySqlDbType.VarChar,50)
					};
                parameters[0].Value = cdId;
                parameters[1].Value = parkID;

                string sqlStr = "MonCdBscInfo_GetModel_ParkID_Tao";
                // The DataSet from the procedure goes straight to the mapper, which reads only its
                // first row.
                return DataRowToModel_Mon(DbHelperMySQL.RunProcedure(sqlStr, parameters, "ds"));
            }
            catch (Exception exLog)
            {
                ExLog.ExceptionLog(exLog.ToString());
                return null;
            }
        }

        /// <summary>
        /// Maps the first row of the first table into a new model. It returns null when the DataSet
        /// is null, the table has no rows or cdId is empty. Columns tested with Columns.Contains
        /// may be missing from the result. Every other column is read directly, and the DataRow
        /// indexer throws ArgumentException for a column name the table lacks, so any procedure
        /// feeding this mapper must return all of those columns.
        /// </summary>
        private static PMS.Model.businessSetting.MonCdBscInfo DataRowToModel_Mon(DataSet ds)
        {
            PMS.Model.businessSetting.MonCdBscInfo model = new PMS.Model.businessSetting.MonCdBscInfo();
            // Rows after the first are ignored, so a procedure returning several cards yields only
            // the first one.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                model.cdId = ds.Tables[0].Rows[0]["cdId"].ToString();
                // A NULL cdId also lands here, because DBNull turns into an empty string when
                // converted to text.
                if (String.IsNullOrEmpty(model.cdId))
                {
                    return null;
                }
                // Comparing the text with "" skips both empty strings and NULLs, since DBNull
                // converts to "". A skipped column leaves the property at the model's default. For
                // example, NULL leaves kd_id unchanged, while "12" sets it to 12.
                if (ds.Tables[0].Rows[0]["kd_id"].ToString() != "")
                {
                    model.kd_id = int.Parse(ds.Tables[0].Rows[0]["kd_id"].ToString());
                }
                // Text columns are copied as they are. A NULL in any of them becomes an empty
                // string, not null.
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
                    // The value is turned into text and parsed back, so both steps use the
                    // thread's current culture. A format the culture cannot read makes
                    // DateTime.Parse throw.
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
                // outStatus and inStatus stay text here; no check is made on their content.
                model.outStatus = ds.Tables[0].Rows[0]["outStatus"].ToString();
                model.inStatus = ds.Tables[0].Rows[0]["inStatus"].ToString();
                if (ds.Tables[0].Rows[0]["allAddMon"].ToString() != "")
                {
                    // float.Parse also follows the current culture, so a decimal separator that
                    // the culture does not expect makes it throw.
                    model.allAddMon = float.Parse(ds.Tables[0].Rows[0]["allAddMon"].ToString());
                }

                // Three cases are possible here. If the column is absent, isOpen becomes 1. If the
                // column is present but NULL, isOpen keeps the model's default. Otherwise the
                // parsed number is used. For example, a result without isOpen gives 1, while a
                // NULL value gives whatever the model starts with.
                if (ds.Tables[0].Columns.Contains("isOpen"))
                {
                    if (ds.Tables[0].Rows[0]["isOpen"].ToString() != "")
                    {
                        model.isOpen = int.Parse(ds.Tables[0].Rows[0]["isOpen"].ToString());
                    }
                }
                else
                {
                    model.isOpen = 1;
                }

                // The same three cases as isOpen, but an absent column sets devTag to 0.
                if (ds.Tables[0].Columns.Contains("devTag"))
                {
                    if (ds.Tables[0].Rows[0]["devTag"].ToString() != "")
                    {
                        model.devTag = int.Parse(ds.Tables[0].Rows[0]["devTag"].ToString());
                    }
                }
                else
                {
                    model.devTag = 0;
                }

                // When the column exists, its text goes to int.Parse with no empty check. A NULL
                // cdTag therefore throws FormatException, which the calling methods catch, log and
                // turn into null.
                if (ds.Tables[0].Columns.Contains("cdTag"))
                {
                    model.cdTag = int.Parse(ds.Tables[0].Rows[0]["cdTag"].ToString());
                }

                // Both message columns are read without a Contains check, so each procedure used
                // with this mapper has to return them.
                model.addMsg1 = ds.Tables[0].Rows[0]["addMsg1"].ToString();
                model.addMsg2 = ds.Tables[0].Rows[0]["addMsg2"].ToString();
                // isCheck and Spaces are set only when the column exists and is not NULL.
                // Otherwise they keep the model's default.
                if (ds.Tables[0].Columns.Contains("isCheck"))
                {
                    if (ds.Tables[0].Rows[0]["isCheck"].ToString() != "")
                    {
                        model.isCheck = int.Parse(ds.Tables[0].Rows[0]["isCheck"].ToString());
                    }
                }
                if (ds.Tables[0].Columns.Contains("Spaces"))
                {
                    if (ds.Tables[0].Rows[0]["Spaces"].ToString() != "")
                    {
                        model.Spaces = int.Parse(ds.Tables[0].Rows[0]["Spaces"].ToString());
                    }
                }
                // orderId and MonKdID are copied as text only when the procedure returns them.
                // They are left alone otherwise.
                if (ds.Tables[0].Columns.Contains("orderId"))
                {
                    model.orderId = ds.Tables[0].Rows[0]["orderId"].ToString();
                }
                if (ds.Tables[0].Columns.Contains("MonKdID"))
                {
                    model.MonKdID = ds.Tables[0].Rows[0]["MonKdID"].ToString();
                }
                // leftMon and alarmMon go to decimal.Parse with no empty check. A NULL in either
                // column throws, just as with cdTag.
                if (ds.Tables[0].Columns.Contains("leftMon"))
                {
                    model.LeftMon = decimal.Parse(ds.Tables[0].Rows[0]["leftMon"].ToString());
                }
                if (ds.Tables[0].Columns.Contains("alarmMon"))
                {
                    model.AlarmMon = decimal.Parse(ds.Tables[0].Rows[0]["alarmMon"].ToString());
                }
                // ParkID is mapped in this overload only. The overload that fills a supplied model
                // does not read it.
                if (ds.Tables[0].Columns.Contains("ParkID"))
                {
                    model.ParkID = ds.Tables[0].Rows[0]["ParkID"].ToString();
                }
                return model;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PMS.Model.businessSetting.MonCdBscInfo model)
        {
            // The result is first written by the helper's out argument and then replaced by one of
            // the branches below.
            int result;
            // This array has 20 entries. Index 18 (rId) is the only output and carries the new
            // record's id back after the call.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rkd_id", MySqlDbType.Int32),
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rname", MySqlDbType.VarChar,10),
					new MySqlParameter("ruIdCdNum", MySqlDbType.VarChar,20),
					new MySqlParameter("rphone", MySqlDbType.VarChar,20),
					new MySqlParameter("ruAddr", MySqlDbType.VarChar,100),
					new MySqlParameter("rcarNum", MySqlDbType.VarChar,20),
					new MySqlParameter("rst_tm", MySqlDbType.DateTime),
					new MySqlParameter("rov_tm", MySqlDbType.DateTime),
					new MySqlParameter("rdevTag", MySqlDbType.Int32),
					new MySqlParameter("risOpen", MySqlDbType.Int32),
					new MySqlParameter("rinStatus", MySqlDbType.VarChar,10),
					new MySqlParameter("rcarType", MySqlDbType.VarChar,50),
					new MySqlParameter("rcarColor", MySqlDbType.VarChar,50),
					new MySqlParameter("rcdTag", MySqlDbType.Int32),
					new MySqlParameter("raddMsg2", MySqlDbType.VarChar,50),
					new MySqlParameter("rSpaces", MySqlDbType.Int32),
					new MySqlParameter("rId", MySqlDbType.Int32),
					new MySqlParameter("rorderId", MySqlDbType.VarChar,30)};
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
            parameters[10].Value = model.devTag;
            parameters[11].Value = model.isOpen;
            parameters[12].Value = model.inStatus;
            parameters[13].Value = model.carType;
            parameters[14].Value = model.carColor;
            parameters[15].Value = model.cdTag;
            parameters[16].Value = model.addMsg2;
            parameters[17].Value = model.Spaces;
            // rId gets no input value. The procedure fills it, and it is read only after the
            // status check passes.
            parameters[18].Direction = ParameterDirection.Output;
            parameters[19].Value = model.orderId;

            string sqlStr = "MonCdBscInfo_ADD_Tao";

            // RunProcedureSW gives back both a DataSet and an out count. A null DataSet is
            // reported as 0, the same value used for a rejected insert.
            DataSet SqlResult = DbHelperMySQL.RunProcedureSW(sqlStr, out result, parameters);
            if (SqlResult == null)
            {
                return 0;
            }
            else
            {
                // Only a first cell of "0" counts as success, and then the output id is returned.
                // For example, status "0" with rId 57 returns 57. Status "1" returns 0 whatever
                // rId holds. A DataSet with no table or no row would throw here.
                if (SqlResult.Tables[0].Rows[0][0].ToString() == "0")
                {
                    // The cast unboxes the output value and needs it to be held as an Int32.
                    result = (int)parameters[18].Value;
                }
                else
                {
                    result = 0;
                }
                return result;
            }
        }

        /// <summary>
        /// Unlike Add, this version returns the helper's out count instead of the rId output or the
        /// status cell. The VarChar parameters here are declared without sizes.
        /// </summary>
        public int AddByParkID(PMS.Model.businessSetting.MonCdBscInfo model)
        {
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar),
					new MySqlParameter("rkd_id", MySqlDbType.Int32),
					new MySqlParameter("rcdCode", MySqlDbType.VarChar),
					new MySqlParameter("rname", MySqlDbType.VarChar),
					new MySqlParameter("ruIdCdNum", MySqlDbType.VarChar),
					new MySqlParameter("rphone", MySqlDbType.VarChar),
					new MySqlParameter("ruAddr", MySqlDbType.VarChar),
					new MySqlParameter("rcarNum", MySqlDbType.VarChar),
					new MySqlParameter("rst_tm", MySqlDbType.DateTime),
					new MySqlParameter("rov_tm", MySqlDbType.DateTime),
					new MySqlParameter("rdevTag", MySqlDbType.Int32),
					new MySqlParameter("risOpen", MySqlDbType.Int32),
					new MySqlParameter("rinStatus", MySqlDbType.VarChar),
					new MySqlParameter("rcarType", MySqlDbType.VarChar),
					new MySqlParameter("rcarColor", MySqlDbType.VarChar),
					new MySqlParameter("rcdTag", MySqlDbType.Int32),
					new MySqlParameter("raddMsg2", MySqlDbType.VarChar),
					new MySqlParameter("rSpaces", MySqlDbType.Int32),
					new MySqlParameter("rId", MySqlDbType.Int32),
					new MySqlParameter("rorderId", MySqlDbType.VarChar),

					new MySqlParameter("rParkID", MySqlDbType.VarChar),
					new MySqlParameter("rallAddMon", MySqlDbType.Float),
					new MySqlParameter("raddMonUserCode", MySqlDbType.VarChar)};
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
            parameters[10].Value = model.devTag;
            parameters[11].Value = model.isOpen;
            parameters[12].Value = model.inStatus;
            parameters[13].Value = model.carType;
            parameters[14].Value = model.carColor;
            parameters[15].Value = model.cdTag;
            parameters[16].Value = model.addMsg2;
            parameters[17].Value = model.Spaces;
            // rId is marked as output here too, but this method never reads it back.
            parameters[18].Direction = ParameterDirection.Output;
            parameters[19].Value = model.orderId;
            parameters[20].Value = model.ParkID;
            parameters[21].Value = model.allAddMon;
            parameters[22].Value = model.addMonUserCode;
            string sqlStr = "MonCdBscInfo_AddByParkID_ZZW";

            // Apart from a null DataSet, which gives 0, the DataSet's contents are not examined.
            DataSet SqlResult = DbHelperMySQL.RunProcedureSW(sqlStr, out result, parameters);
            if (SqlResult == null)
            {
                return 0;
            }
            else
            {
                // Whatever count the helper puts in its out argument is returned as it is.
                return result;
            }
        }

        /// <summary>
        /// Sends a wider set of fields than Add, including lastDoTm, outStatus, allAddMon, addMsg1,
        /// Status and MonKdID. It reports only success or failure, as 1 or 0, and returns no new
        /// id.
        /// </summary>
        public int Add_Cloud(PMS.Model.businessSetting.MonCdBscInfo model)
        {
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rkd_id", MySqlDbType.Int32),
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rname", MySqlDbType.VarChar,100),
					new MySqlParameter("ruIdCdNum", MySqlDbType.VarChar,20),
					new MySqlParameter("rphone", MySqlDbType.VarChar,20),
					new MySqlParameter("ruAddr", MySqlDbType.VarChar,100),
					new MySqlParameter("rcarNum", MySqlDbType.VarChar,20),
					new MySqlParameter("rst_tm", MySqlDbType.DateTime),
					new MySqlParameter("rov_tm", MySqlDbType.DateTime),
					new MySqlParameter("rlastDoTm", MySqlDbType.DateTime),
					new MySqlParameter("routStatus", MySqlDbType.VarChar,10),
					new MySqlParameter("rallAddMon", MySqlDbType.Float) ,            
					new MySqlParameter("rdevTag", MySqlDbType.Int32),
					new MySqlParameter("risOpen", MySqlDbType.Int32),
					new MySqlParameter("rinStatus", MySqlDbType.VarChar,10),
					new MySqlParameter("rcarType", MySqlDbType.VarChar,50),
					new MySqlParameter("rcarColor", MySqlDbType.VarChar,50),
					new MySqlParameter("rcdTag", MySqlDbType.Int32),
					new MySqlParameter("raddMsg1", MySqlDbType.VarChar,50),
					new MySqlParameter("raddMsg2", MySqlDbType.VarChar,50),
					new MySqlParameter("rSpaces", MySqlDbType.Int32),
					new MySqlParameter("rStatus", MySqlDbType.Int32),
                     new MySqlParameter("rMonKdID", MySqlDbType.VarChar,50)
					};
            // The running index j fills the array in declaration order. Any parameter inserted
            // above must get its assignment at the same place in this sequence.
            int j = 0;
            parameters[j++].Value = model.cdId;
            parameters[j++].Value = model.kd_id;
            parameters[j++].Value = model.cdCode;
            parameters[j++].Value = model.name;
            parameters[j++].Value = model.uIdCdNum;
            parameters[j++].Value = model.phone;
            parameters[j++].Value = model.uAddr;
            parameters[j++].Value = model.carNum;
            parameters[j++].Value = model.st_tm;
            parameters[j++].Value = model.ov_tm;
            parameters[j++].Value = model.lastDoTm;
            parameters[j++].Value = model.outStatus;
            parameters[j++].Value = model.allAddMon;
            parameters[j++].Value = model.devTag;
            parameters[j++].Value = model.isOpen;
            parameters[j++].Value = model.inStatus;
            parameters[j++].Value = model.carType;
            parameters[j++].Value = model.carColor;
            parameters[j++].Value = model.cdTag;
            parameters[j++].Value = model.addMsg1;
            parameters[j++].Value = model.addMsg2;
            parameters[j++].Value = model.Spaces;
            parameters[j++].Value = model.Status;
            parameters[j++].Value = model.MonKdID;


            string sqlStr = "MonCdBscInfo_ADD_Cloud_Tao";
            // A null DataSet gives 0, as in Add.
            DataSet SqlResult = DbHelperMySQL.RunProcedureSW(sqlStr, out result, parameters);
            if (SqlResult == null)
            {
                return 0;
            }
            else
            {
                // A first cell of "0" gives 1, and anything else gives 0. The out count from the
                // helper is always overwritten.
                if (SqlResult.Tables[0].Rows[0][0].ToString() == "0")
                {
                    result = 1;
                }
                else
                {
                    result = 0;
                }
                return result;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PMS.Model.businessSetting.MonCdBscInfo model)
        {
            // This array has 19 entries. lastDoTm is bound at index 8, between carNum and st_tm,
            // which is a different order from Add's array, so the indexes of the two methods
            // cannot be copied between them.
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rkd_id", MySqlDbType.Int32),
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rname", MySqlDbType.VarChar,10),
					new MySqlParameter("ruIdCdNum", MySqlDbType.VarChar,20),
					new MySqlParameter("rphone", MySqlDbType.VarChar,20),
					new MySqlParameter("ruAddr", MySqlDbType.VarChar,100),
					new MySqlParameter("rcarNum", MySqlDbType.VarChar,20),
					new MySqlParameter("rLastDotime", MySqlDbType.DateTime),
					new MySqlParameter("rst_tm", MySqlDbType.DateTime),
					new MySqlParameter("rov_tm", MySqlDbType.DateTime),
					new MySqlParameter("rdevTag", MySqlDbType.Int32),
					new MySqlParameter("risOpen", MySqlDbType.Int32),
					new MySqlParameter("rinStatus", MySqlDbType.VarChar,10),
					new MySqlParameter("rcarType", MySqlDbType.VarChar,50),
					new MySqlParameter("rcarColor", MySqlDbType.VarChar,50),
					new MySqlParameter("raddMsg2", MySqlDbType.VarChar,50),
					new MySqlParameter("rSpaces", MySqlDbType.Int32),
					new MySqlParameter("rorderId", MySqlDbType.VarChar,30)

                                        };
            parameters[0].Value = model.cdId;
            parameters[1].Value = model.kd_id;
            parameters[2].Value = model.cdCode;
            parameters[3].Value = model.name;
            parameters[4].Value = model.uIdCdNum;
            parameters[5].Value = model.phone;
            parameters[6].Value = model.uAddr;
            parameters[7].Value = model.carNum;
            parameters[8].Value = model.lastDoTm;
            parameters[9].Value = model.st_tm;
            parameters[10].Value = model.ov_tm;
            parameters[11].Value = model.devTag;
            parameters[12].Value = model.isOpen;
            parameters[13].Value = model.inStatus;
            parameters[14].Value = model.carType;
            parameters[15].Value = model.carColor;
            parameters[16].Value = model.addMsg2;
            parameters[17].Value = model.Spaces;
            parameters[18].Value = model.orderId;

            string sqlStr = "MonCdBscInfo_Update_Li";
            // The out count is ignored. Only the DataSet's presence and its first cell decide the
            // result.
            DataSet SqlResult = DbHelperMySQL.RunProcedureSW(sqlStr, out result, parameters);
            if (SqlResult == null)
            {
                return false;
            }
            else
            {
                // True only when the first cell reads "0". A null DataSet and every other status
                // give false.
                if (SqlResult.Tables[0].Rows[0][0].ToString() == "0")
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
        /// This is Update with rParkID added as the twentieth entry. The same "0" status rule
        /// applies.
        /// </summary>
        public bool UpdateByParkID(PMS.Model.businessSetting.MonCdBscInfo model)
        {
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rkd_id", MySqlDbType.Int32),
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rname", MySqlDbType.VarChar,10),
					new MySqlParameter("ruIdCdNum", MySqlDbType.VarChar,20),
					new MySqlParameter("rphone", MySqlDbType.VarChar,20),
					new MySqlParameter("ruAddr", MySqlDbType.VarChar,100),
					new MySqlParameter("rcarNum", MySqlDbType.VarChar,20),
					new MySqlParameter("rLastDotime", MySqlDbType.DateTime),
					new MySqlParameter("rst_tm", MySqlDbType.DateTime),
					new MySqlParameter("rov_tm", MySqlDbType.DateTime),
					new MySqlParameter("rdevTag", MySqlDbType.Int32),
					new MySqlParameter("risOpen", MySqlDbType.Int32),
					new MySqlParameter("rinStatus", MySqlDbType.VarChar,10),
					new MySqlParameter("rcarType", MySqlDbType.VarChar,50),
					new MySqlParameter("rcarColor", MySqlDbType.VarChar,50),
					new MySqlParameter("raddMsg2", MySqlDbType.VarChar,50),
					new MySqlParameter("rSpaces", MySqlDbType.Int32),
					new MySqlParameter("rorderId", MySqlDbType.VarChar,30),
					new MySqlParameter("rParkID", MySqlDbType.VarChar)
                                        };
            parameters[0].Value = model.cdId;
            parameters[1].Value = model.kd_id;
            parameters[2].Value = model.cdCode;
            parameters[3].Value = model.name;
            parameters[4].Value = model.uIdCdNum;
            parameters[5].Value = model.phone;
            parameters[6].Value = model.uAddr;
            parameters[7].Value = model.carNum;
            parameters[8].Value = model.lastDoTm;
            parameters[9].Value = model.st_tm;
            parameters[10].Value = model.ov_tm;
            parameters[11].Value = model.devTag;
            parameters[12].Value = model.isOpen;
            parameters[13].Value = model.inStatus;
            parameters[14].Value = model.carType;
            parameters[15].Value = model.carColor;
            parameters[16].Value = model.addMsg2;
            parameters[17].Value = model.Spaces;
            parameters[18].Value = model.orderId;
            parameters[19].Value=model.ParkID;

            string sqlStr = "MonCdBscInfo_UpdateByParkID_ZZW";
            // As in Update, the result rests only on the DataSet's first cell.
            DataSet SqlResult = DbHelperMySQL.RunProcedureSW(sqlStr, out result, parameters);
            if (SqlResult == null)
            {
                return false;
            }
            else
            {
                if (SqlResult.Tables[0].Rows[0][0].ToString() == "0")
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
        /// Only the two dates are sent and no card id is passed, so the procedure alone chooses
        /// which records change. True only when the helper's return value is exactly 1.
        /// </summary>
        public bool UpdateDate(PMS.Model.businessSetting.MonCdBscInfo model)
        {
            int result;
            MySqlParameter[] parameters = {				
					new MySqlParameter("rst_tm", MySqlDbType.DateTime),
					new MySqlParameter("rov_tm", MySqlDbType.DateTime)                                        
                                        };
            parameters[0].Value = model.st_tm;
            parameters[1].Value = model.ov_tm;
            string sqlStr = "MonCdBscInfo_Update_North_LY";
            return (DbHelperMySQL.RunProcedure(sqlStr, out result, parameters) == 1);
        }
        
        /// <summary>
        /// Like UpdateDate, but sends cdId first so the procedure is given a single card. It also
        /// needs a return of exactly 1 for true.
        /// </summary>
        public bool UpdateDateD(PMS.Model.businessSetting.MonCdBscInfo model)
        {
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rst_tm", MySqlDbType.DateTime),
					new MySqlParameter("rov_tm", MySqlDbType.DateTime)                                        
                                        };
            parameters[0].Value = model.cdId;
            parameters[1].Value = model.st_tm;
            parameters[2].Value = model.ov_tm;
            string sqlStr = "MonCdBscInfo_Update_NorthD_LY";
            return (DbHelperMySQL.RunProcedure(sqlStr, out result, parameters) == 1);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public int Delete(string cdId, string cashierCode)
        {
             // Results map as follows: a null DataSet gives 1, a first cell of "0" gives 0, and
             // any other first cell gives 1. A caller can therefore not tell the null case from
             // the last one by the number alone.
             int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                      new MySqlParameter("rcashierCode", MySqlDbType.VarChar,10)
					};
            parameters[0].Value = cdId;
            parameters[1].Value = cashierCode;

            string sqlStr = "MonCdBscInfo_Delete_Li";
            // The out count from the helper is replaced by one of the branches below.
            DataSet SqlResult = DbHelperMySQL.RunProcedureSW(sqlStr, out result, parameters);
            if (SqlResult == null)
            {
                return 1; //没有数据不让删除
            }
            else
            {
                if (SqlResult.Tables[0].Rows[0][0].ToString() == "0")
                {
                    result = 0; //老数据不让删除
                }
                else
                {
                    result = 1;
                }
                return result;
            }
        }

        /// <summary>
        /// Same result mapping as Delete, with the park id sent as a third parameter.
        /// </summary>
        public int DeleteByParkID(string cdId, string cashierCode,string ParkID)
        {
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                      new MySqlParameter("rcashierCode", MySqlDbType.VarChar,10),
                      new MySqlParameter("rParkID", MySqlDbType.VarChar)
					};
            parameters[0].Value = cdId;
            parameters[1].Value = cashierCode;
            parameters[2].Value = ParkID;

            string sqlStr = "MonCdBscInfo_DeleteByParkID_ZZW";
            DataSet SqlResult = DbHelperMySQL.RunProcedureSW(sqlStr, out result, parameters);
            if (SqlResult == null)
            {
                return 1; //没有数据不让删除
            }
            else
            {
                if (SqlResult.Tables[0].Rows[0][0].ToString() == "0")
                {
                    result = 0; //老数据不让删除
                }
                else
                {
                    result = 1;
                }
                return result;
            }
        }


        /// <summary>
        /// No parameters are sent, so the whole list comes from the procedure's own query.
        /// </summary>
        public DataSet GetList() 
        {
            string sqlStr="MonCdBscInfo_GetList_Li";
            return DbHelperMySQL.RunProcedure(sqlStr, null, "MonCdBscInfo");             
        }

        /// <summary>
        /// The returned DataSet is discarded, so the caller learns nothing about the outcome.
        /// </summary>
        public void deleteAllMon()
        {
            string sqlStr = "MonCdBscInfo_Delete_North_Tao";
            DbHelperMySQL.RunProcedure(sqlStr, null, "MonCdBscInfo");
        }

        /// <summary>
        /// The one-argument form binds cdId to rcdId with no size limit. The overload that takes an
        /// area flag binds to the same name with a size of 20.
        /// </summary>
        public DataSet GetDevConnList(string cdId)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar)					
					};
            parameters[0].Value = cdId;


            string sqlStr = "CdToDevInfo_GetList_Li";
            return DbHelperMySQL.RunProcedure(sqlStr, parameters, "CdToDevInfo");
        }

        /// <summary>
        /// After the call, the rid output carries the new link's id and becomes the return value.
        /// The helper's own return and its out count are both ignored.
        /// </summary>
        public int AddDevConn(string cdId,string devAdr)
        {
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),
                    new MySqlParameter("risCharge", MySqlDbType.Int32)
					};
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = cdId;
            parameters[2].Value = devAdr;

            string sqlStr = "CdToDevInfo_ADD_Li";
            DbHelperMySQL.RunProcedure(sqlStr, out result, parameters);
            return (int)parameters[0].Value;
        }

        /// <summary>
        /// Returns the helper's integer result as it is.
        /// </summary>
        public int DeleteDevConn(string cdId, string devAdr)
        {
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50)					
					};
            parameters[0].Value = cdId;
            parameters[1].Value = devAdr; 

            string sqlStr = "CdToDevInfo_Delete_Li";
            return DbHelperMySQL.RunProcedure(sqlStr, out result, parameters);            
        }

        /// <summary>
        /// Sends the same single parameter to the same procedure as DeleteAllDevConn, so the two
        /// methods behave the same.
        /// </summary>
        public int DeleteAllDev(string cdId)
        {
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50)					
					};
            parameters[0].Value = cdId;

            string sqlStr = "CdToDevInfo_DeleteAll_Tao";
            return DbHelperMySQL.RunProcedure(sqlStr, out result, parameters);
        }

        public int DeleteAllDevConn(string cdId)
        {
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50)					
					};
            parameters[0].Value = cdId;

            string sqlStr = "CdToDevInfo_DeleteAll_Tao";
            return DbHelperMySQL.RunProcedure(sqlStr, out result, parameters);
        }


        /// <summary>
        /// The first value is bound to rMonKdID, so this check looks up a link by MonKdID.
        /// ExistsConn_AddMon looks one up by cdId through a different procedure. True only on a
        /// return of 1.
        /// </summary>
        public bool ExistsConn(string  MonKdID, string devAdr)
        {
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rMonKdID", MySqlDbType.VarChar,50),
                    new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50)
					};
            parameters[0].Value = MonKdID;
            parameters[1].Value = devAdr;

            string sqlStr = "CdToDevInfo_Exist_Li";

            if (DbHelperMySQL.RunProcedureC(sqlStr, out result, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 更新车牌状态
        /// </summary>
        public bool UpdateCdStatus(string cdId, string status, string tag)
        {
            // All three values go as VarChar strings, status and tag included. True only when the
            // helper returns 1.
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rstatus", MySqlDbType.VarChar,10),
                    new MySqlParameter("rtag", MySqlDbType.VarChar,10)
                    };
            parameters[0].Value = cdId;
            parameters[1].Value = status;
            parameters[2].Value = tag;
            string sqlStr = "MonCdBscInfo_UpdateCdStatus_Li";
            return (DbHelperMySQL.RunProcedure(sqlStr, out result, parameters) == 1);
        }

        /// <summary>
        /// The plate number is bound to rCarNum and the procedure's DataSet is returned unchanged.
        /// </summary>
        public DataSet GetMonIDByCarNo(string PrCarNo)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rCarNum", MySqlDbType.VarChar,50)
                    };
            parameters[0].Value = PrCarNo;

            string sqlStr = "MonCdBscInfo_GetMoCdIdByCarNo_Tao";
            return DbHelperMySQL.RunProcedure(sqlStr, parameters, "MonCdBscInfo");  
        }
        /// <summary>
        /// 根据条件获取车牌信息
        /// </summary>
        public DataSet GetModelByCode(string cdID, string cdCode, string Name, string CarNo, string parkInfoID)
        {
            // Any failure falls into a bare catch and gives null without logging, unlike GetModel,
            // which logs.
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
                    new MySqlParameter("rname", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcarNum", MySqlDbType.VarChar,50),
                    new MySqlParameter("rparkId", MySqlDbType.VarChar,50)
                                        };
                parameters[0].Value = cdID;
                parameters[1].Value = cdCode;
                parameters[2].Value = Name;
                parameters[3].Value = CarNo;
                parameters[4].Value = parkInfoID;

                string sqlStr = "MonCdBscInfo_GetInfoByParkID_Tao";
                return DbHelperMySQL.RunProcedure(sqlStr, parameters, "ds");  
            }
            catch
            {
                return null;
            }
        }
      /// <summary>
        /// 根据卡号查询月卡信息
      /// </summary>
      /// <param name="cdCode"></param>
      /// <returns></returns>
        public DataSet GetInfoBycdId(string cdCode)
        {
            // The single argument is bound to rcdCode. Failures give null without logging.
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rcdCode", MySqlDbType.VarChar)
                                        };
                parameters[0].Value = cdCode;

                string sqlStr = "MonCdBscInfo_GetModelByCode_ZT";
                return DbHelperMySQL.RunProcedure(sqlStr, parameters, "MonCdBscInfo");
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Both time bounds are sent as strings made by GetTimeFormat, so a null bound reaches the
        /// procedure as an empty string. sIndex and eIndex pass through unchanged.
        /// </summary>
        public DataSet GetMonCdBscInfoListByPage(DateTime? tmS, DateTime? tmE, int sIndex, int eIndex)
        {
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rtmS", MySqlDbType.VarChar),
                    new MySqlParameter("rtmE", MySqlDbType.VarChar),
                 new MySqlParameter("rstartIndex", MySqlDbType.Int32),
                 new MySqlParameter("rendIndex", MySqlDbType.Int32)};
                // rtJ steps through the array in declaration order, so the four assignments below
                // must stay in that order.
                int rtJ = 0;
                parameters[rtJ++].Value = GetTimeFormat(tmS);
                parameters[rtJ++].Value = GetTimeFormat(tmE);
                parameters[rtJ++].Value = sIndex;
                parameters[rtJ++].Value = eIndex;

                string sqlStr = "MonCdBscInfo_GetMonCdBscInfoListByPage_ZZW";
                return DbHelperMySQL.RunProcedure(sqlStr, parameters, "ds");
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// ID列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetIDCardList()
        {
            // No parameters are sent. The DataSet is returned as the helper gives it.
            string sqlStr = "MonCdBscInfo_GetIDCardList_ZT";
            return DbHelperMySQL.RunProcedure(sqlStr, null, "MonCdBscInfo");
        }

        public DataSet GetMonNumList()
        {
            string sqlStr = "MonAndNumCdBscInfo_GetList_ZT";
            return DbHelperMySQL.RunProcedure(sqlStr, null, "MonCdBscInfo");
        }

        public int DeleteMonNum(string deleCardId, string cashierCode)
        {
            int result;
            //1删除成功，0删除失败 错误代码的意思：1没有输入要删除的cdid；2输入的代码不符合规则；3车辆在场不能删除
            // 4收银员的用户代码输入的不正确 5这个卡号的车没有年卡记录 -1 其他错误
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                      new MySqlParameter("rcashierCode", MySqlDbType.VarChar,10)
					};
            parameters[0].Value = deleCardId;
            parameters[1].Value = cashierCode;
            string sqlStr = "MonAndNumCdBscInfo_Delete_ZT";
            // The helper's integer return is passed straight back. Its values are the ones listed
            // above.
            return DbHelperMySQL.RunProcedure(sqlStr, out result, parameters);
        }

        /// <summary>
        /// The path and the car type are passed to the procedure as they are. The path is sent with
        /// no size limit.
        /// </summary>
        public DataSet ExportMonBasInfo(string path, string carType)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rpath", MySqlDbType.VarChar),
                      new MySqlParameter("rcarType", MySqlDbType.VarChar,50)
					};
            parameters[0].Value = path;
            parameters[1].Value = carType;

            string sqlStr = "MonCdBasInfo_Export_Tao";
            return DbHelperMySQL.RunProcedure(sqlStr, parameters, "MonCdBscInfo");
        }


        /// <summary>
        /// Copies 16 fields in the same order as the first 16 entries of Add's array. There is no
        /// output parameter, and the helper's integer return is passed back.
        /// </summary>
        public int AddMonFromMon(PMS.Model.businessSetting.MonCdBscInfo monCdBscInfoModel)
        {
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rkd_id", MySqlDbType.Int32),
					new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
					new MySqlParameter("rname", MySqlDbType.VarChar,10),
					new MySqlParameter("ruIdCdNum", MySqlDbType.VarChar,20),
					new MySqlParameter("rphone", MySqlDbType.VarChar,20),
					new MySqlParameter("ruAddr", MySqlDbType.VarChar,100),
					new MySqlParameter("rcarNum", MySqlDbType.VarChar,20),
					new MySqlParameter("rst_tm", MySqlDbType.DateTime),
					new MySqlParameter("rov_tm", MySqlDbType.DateTime),
					new MySqlParameter("rdevTag", MySqlDbType.Int32),
					new MySqlParameter("risOpen", MySqlDbType.Int32),
					new MySqlParameter("rinStatus", MySqlDbType.VarChar,10),
					new MySqlParameter("rcarType", MySqlDbType.VarChar,50),
					new MySqlParameter("rcarColor", MySqlDbType.VarChar,50),
					new MySqlParameter("rcdTag", MySqlDbType.Int32)
                    };
            parameters[0].Value = monCdBscInfoModel.cdId;
            parameters[1].Value = monCdBscInfoModel.kd_id;
            parameters[2].Value = monCdBscInfoModel.cdCode;
            parameters[3].Value = monCdBscInfoModel.name;
            parameters[4].Value = monCdBscInfoModel.uIdCdNum;
            parameters[5].Value = monCdBscInfoModel.phone;
            parameters[6].Value = monCdBscInfoModel.uAddr;
            parameters[7].Value = monCdBscInfoModel.carNum;
            parameters[8].Value = monCdBscInfoModel.st_tm;
            parameters[9].Value = monCdBscInfoModel.ov_tm;
            parameters[10].Value = monCdBscInfoModel.devTag;
            parameters[11].Value = monCdBscInfoModel.isOpen;
            parameters[12].Value = monCdBscInfoModel.inStatus;
            parameters[13].Value = monCdBscInfoModel.carType;
            parameters[14].Value = monCdBscInfoModel.carColor;
            parameters[15].Value = monCdBscInfoModel.cdTag;
            string sqlStr = "MonCdBscInfo_ADDFromNum_ZT";
            return DbHelperMySQL.RunProcedure(sqlStr, out result, parameters);
        }

         public DataSet GetAllCarNoByCarNo(String carNo) 
        { 
            // EscapeString escapes quote characters in the plate text before it is placed inside
            // the SQL literal. A null plate stays null and concatenates as an empty string.
            string safeCarNo = carNo == null ? null : MySqlHelper.EscapeString(carNo);
            // The plate is used as a prefix. For example, the text AB matches every distinct
            // carNum that starts with AB. A null or empty plate produces the pattern '%', which
            // matches every non-null carNum.
            return DbHelperMySQL.Query("select distinct * from(select distinct carNum from MonCdBscInfo) T   where carNum like '" + safeCarNo + "%'group by carNum");
       
        }

         /// <summary>
         /// Overload that takes an area flag. It calls the same procedure as
         /// GetDevConnList(string), which takes no area flag, and limits the id to 20 characters.
         /// </summary>
         public DataSet GetDevConnList(string MonKdId, Int16 IsArea)
         {
             MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar, 20)
					};
             parameters[0].Value = MonKdId;

             string sqlStr = "CdToDevInfo_GetList_Li";
             return DbHelperMySQL.RunProcedure(sqlStr, parameters, "CdToDevInfo");
         }

        /// <summary>
        /// Like the two-argument AddDevConn, but the tag is sent as risCharge. The new link's id is
        /// still read back from rid.
        /// </summary>
        public int AddDevConn(string cdId, string devAdr, Int16 tag)
        {
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),	
					new MySqlParameter("risCharge", MySqlDbType.Int32)				
					};
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = cdId;
            parameters[2].Value = devAdr;
            parameters[3].Value = tag;
            
            string sqlStr = "CdToDevInfo_ADD_Li";
            DbHelperMySQL.RunProcedure(sqlStr, out result, parameters);
            return (int)parameters[0].Value;
        }
        /// <summary>
        /// 添加另一个污车牌数据
        /// </summary>
        /// <param name="othercdId">另一个车牌</param>
        /// <param name="orderId">入场订单号</param>
        /// <returns></returns>
        public int AddOtherPlate(string othercdId, string orderId)
        {
            // The order id goes first and othercdId second, with sizes of 20 and 10 characters.
            // The helper's out count is returned and the return value is ignored.
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rorderId", MySqlDbType.VarChar, 20),
                    new MySqlParameter("rothercdId", MySqlDbType.VarChar,10)		
					};
            parameters[0].Value = orderId;
            parameters[1].Value =  othercdId;
            string sqlStr = "MonCdOtherPlate_ADD_Tao";

            DbHelperMySQL.RunProcedure(sqlStr, out result, parameters);
            return result;
        }

        /// <summary>
        /// Links the extra plate to a card id and a park rather than to an order, and returns the
        /// helper's out count.
        /// </summary>
        public int AddOtherPlate_Cloud(string cdId,string othercdId,string parkId)
        {
            int result;
            MySqlParameter[] parameters = {
                    new MySqlParameter("rcdId", MySqlDbType.VarChar, 50),
					new MySqlParameter("rothercdId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rparkId", MySqlDbType.VarChar,45)
					};
            parameters[0].Value = cdId;
            parameters[1].Value = othercdId;
            parameters[2].Value = parkId;
            string sqlStr = "MonCdOtherPlate_ADD_Cloud_C_WJ";

            DbHelperMySQL.RunProcedure(sqlStr, out result, parameters);
            return result;
        }

        /// <summary>
        /// Returns the helper's integer result. The card id is limited to 20 characters.
        /// </summary>
        public int DeleteOtherPlate(string cdId)
        {
            int result;
            MySqlParameter[] parameters = {
                    new MySqlParameter("rcdId", MySqlDbType.VarChar, 20)
					};
            parameters[0].Value = cdId;
            string sqlStr = "MonCdOtherPlate_Delete_Tao";
            return DbHelperMySQL.RunProcedure(sqlStr, out result, parameters);
        }

        /// <summary>
        /// The order id is bound under the parameter name rcdId.
        /// </summary>
        public DataSet GetOtherPlateList(string orderId)
        {
            MySqlParameter[] parameters = {
                    new MySqlParameter("rcdId", MySqlDbType.VarChar, 20)
					};
            parameters[0].Value = orderId;
            string sqlStr = "MonCdOtherPlate_GetList_Tao";
            return DbHelperMySQL.RunProcedure(sqlStr, parameters, "ds");
        }

        /// <summary>
        /// 取车区域停留时间
        /// </summary>
        /// <param name="cdId"></param>
        /// <param name="devAdr"></param>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public int GetPlateAreaStayTime(string cdId, string devAdr, string orderId)
        {
            // Every failure gives 0, which is also the answer for an empty result, so 0 cannot be
            // told apart from a real zero stay time.
            try
            {
                MySqlParameter[] parameters = {
                        new MySqlParameter("rcdId", MySqlDbType.VarChar, 10),
                        new MySqlParameter("rdevAdr", MySqlDbType.VarChar,10),
                        new MySqlParameter("rorderId", MySqlDbType.VarChar,30)
					};
                parameters[0].Value = cdId;
                parameters[1].Value = devAdr;
                parameters[2].Value = orderId;
                string sqlStr = "CdToDevInfo_GetPlateAreaStayTime_Tao";
                DataSet SqlResult = DbHelperMySQL.RunProcedure(sqlStr, parameters, "ds");
                if (SqlResult == null)
                {
                    return 0;
                }
                else
                {
                    // The stay time is read from the first cell of the first row. Text that
                    // int.Parse cannot read lands in the catch and gives 0 after being logged.
                    if (SqlResult.Tables[0].Rows.Count > 0)
                    {
                        return int.Parse(SqlResult.Tables[0].Rows[0][0].ToString());
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            catch (Exception exLog)
            {
                ExLog.ExceptionLog(exLog.ToString());
                return 0;
                
            }
        }

        /// <summary>
        /// Maps one row without Contains checks. Every column read here, isOpen, devTag and isCheck
        /// included, must be present, or the indexer throws ArgumentException. carColor, cdTag,
        /// Spaces, orderId, allAddMon and ParkID are never set here.
        /// </summary>
        public PMS.Model.businessSetting.MonCdBscInfo DataRowToModel(DataRow row)
        {
            PMS.Model.businessSetting.MonCdBscInfo model = new PMS.Model.businessSetting.MonCdBscInfo();
            model.cdId = row["cdId"].ToString();
            if (row["kd_id"].ToString() != "")
            {
                model.kd_id = int.Parse(row["kd_id"].ToString());
            }
            model.cdCode = row["cdCode"].ToString();
            model.name = row["name"].ToString();
            model.uIdCdNum = row["uIdCdNum"].ToString();
            model.phone = row["phone"].ToString();
            model.uAddr = row["uAddr"].ToString();
            model.carNum = row["carNum"].ToString();
            model.carType = row["carType"].ToString();
            // A NULL date is skipped because DBNull converts to "". Any other text is parsed with
            // the current culture.
            if (row["st_tm"].ToString() != "")
            {
                model.st_tm = DateTime.Parse(row["st_tm"].ToString());
            }
            if (row["ov_tm"].ToString() != "")
            {
                model.ov_tm = DateTime.Parse(row["ov_tm"].ToString());
            }
            if (row["lastDoTm"].ToString() != "")
            {
                model.lastDoTm = DateTime.Parse(row["lastDoTm"].ToString());
            }
            model.outStatus = row["outStatus"].ToString();
            model.inStatus = row["inStatus"].ToString();
            if (row["isOpen"].ToString() != "")
            {
                model.isOpen = int.Parse(row["isOpen"].ToString());
            }
            if (row["devTag"].ToString() != "")
            {
                model.devTag = int.Parse(row["devTag"].ToString());
            }
            model.addMsg1 = row["addMsg1"].ToString();
            model.addMsg2 = row["addMsg2"].ToString();
            if (row["isCheck"].ToString() != "")
            {
                model.isCheck = int.Parse(row["isCheck"].ToString());
            }
            return model;
        }

        /// <summary>
        /// 判断是否已占满车位
        /// </summary>
        /// <param name="cdId"></param>
        /// <param name="orderId"></param>
        /// <param name="othercdId"></param>
        /// <param name="devAdr"></param>
        /// <param name="parkId"></param>
        public bool IsMorethanSpaces(string cdId, string orderId,ref string othercdId, string devAdr,string parkId)
        {
            // The ref value is cleared before the call, so a caller gets an empty string back when
            // no second plate is reported.
            othercdId = string.Empty;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rorderId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rindevAdr", MySqlDbType.VarChar, 20),
                    new MySqlParameter("rparkId", MySqlDbType.VarChar, 20)
					};
            parameters[0].Value = cdId;
            parameters[1].Value = orderId;
            parameters[2].Value = devAdr;
            parameters[3].Value = parkId;


            string sqlStr = "MonCdBscInfo_MorethanSpaces_ParkID_Tao";
            // The DataSet is read through its first row below, so it has to hold at least one row
            // whenever it is not null.
            DataSet SqlResult = DbHelperMySQL.RunProcedure(sqlStr, parameters, "ds");
            // A null DataSet gives true, the same answer as a first cell of 0.
            if (SqlResult == null)
            {
                return true;
            }
            else
            {
                // When a cdId column exists, the second column of the first row is copied out,
                // whichever column holds cdId. The test is only for cdId being present in the
                // result.
                if (SqlResult.Tables[0].Columns.Contains("cdId"))
                {
                    othercdId = SqlResult.Tables[0].Rows[0][1].ToString();
                }
                // The first cell must be an integer. For example, "0" gives true, "3" gives false,
                // and non-numeric text throws FormatException to the caller.
                if (int.Parse(SqlResult.Tables[0].Rows[0][0].ToString()) == 0)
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
        /// 车位引用状态查询
        /// </summary>
        /// <param name="cdId"></param>
        /// <param name="devAdr"></param>
        /// <returns></returns>
        public DataTable GetPlateAreaStatus(string cdId, string devAdr)
        {
            // Both values are limited to 10 characters.
            MySqlParameter[] parameters = {
                        new MySqlParameter("rcdId", MySqlDbType.VarChar,10),
                        new MySqlParameter("rdevAdr", MySqlDbType.VarChar,10)
					};
            parameters[0].Value = cdId;
            parameters[1].Value = devAdr;
            string sqlStr = "CdToDevInfo_GetParkStatus_Tao";
            DataSet SqlResult = DbHelperMySQL.RunProcedure(sqlStr, parameters, "ds");

            // The first table is returned with no null check on the DataSet, so a null from the
            // helper reaches the caller as a NullReferenceException.
            return SqlResult.Tables[0];
        }

        public string GetcdIdbyOtherId(string othercdId)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rothercdId", MySqlDbType.VarChar,10)
					};
            parameters[0].Value = othercdId;
            string sqlStr = "MonCdOtherPlate_GetcdIdbyOtherId_Tao";

            // The procedure's result is read by column name, so it has to return a cdId column.
            DataSet SqlResult = DbHelperMySQL.RunProcedure(sqlStr, parameters, "ds");
            // Gives the first matching cdId, or an empty string when no row comes back.
            if (SqlResult.Tables[0].Rows.Count>0)
            {
                return SqlResult.Tables[0].Rows[0]["cdId"].ToString();
            }
            else
            { return ""; }

        }

        public DataSet GetDownLoadWhiteList()
        {
            // The white list to download is every monthly card.
            return GetList();
        }
        public PMS.Model.businessSetting.MonCdBscInfo DataRowToModelNew(DataRow row)
        {
            // Maps the row as DataRowToModel_Mon maps a first row: columns that only some procedures
            // return are checked by name, and a row with an empty cdId gives null.
            DataSet ds = new DataSet();
            // Clone copies only the column layout. ImportRow then copies the values, because a
            // DataRow cannot be added to a second table.
            ds.Tables.Add(row.Table.Clone());
            ds.Tables[0].ImportRow(row);
            return DataRowToModel_Mon(ds);
        }

        /// <summary>
        /// Same parameter layout and id read-back as AddDevConn, but a separate procedure is
        /// called. tag is an int here rather than an Int16.
        /// </summary>
        public int AddDevConn_AddMon(string cdId, string devAdr,int tag)
        {
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rid", MySqlDbType.Int32),
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),	
					new MySqlParameter("risCharge", MySqlDbType.Int32)				
					};
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = cdId;
            parameters[2].Value = devAdr;
            parameters[3].Value = tag;

            string sqlStr = "CdToDevInfo_AddMon_ADD_Tao";
            DbHelperMySQL.RunProcedure(sqlStr, out result, parameters);
            return (int)parameters[0].Value;
        }

        /// <summary>
        /// Checks a link by cdId rather than by MonKdID, and gives true only when RunProcedureC
        /// returns 1.
        /// </summary>
        public bool ExistsConn_AddMon(string cdId, string devAdr)
        {
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50)
					};
            parameters[0].Value = cdId;
            parameters[1].Value = devAdr;

            string sqlStr = "CdToDevInfo_Exist_AddMon_Tao";

            if (DbHelperMySQL.RunProcedureC(sqlStr, out result, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 月租表添加月卡开通信息
        /// </summary>
        /// <param name="obj1">月卡开通信息对象</param>
        /// <returns></returns>
        public int Add_Qf_MonCardOpenInfo(Newtonsoft.Json.Linq.JObject obj1)
        {
            // The object's keys are the card's member names; the card is added as Add adds one, so
            // the new id comes back, or 0.
            return Add(obj1.ToObject<PMS.Model.businessSetting.MonCdBscInfo>());
        }

        public int Add_Cloud_New(PMS.Model.businessSetting.MonCdBscInfo model)
        {
            int result;
            // Ten parameters, filled in order by j below. Order, size and type must match the
            // procedure's signature.
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rst_tm", MySqlDbType.DateTime),
					new MySqlParameter("rov_tm", MySqlDbType.DateTime),
					new MySqlParameter("raddMsg1", MySqlDbType.VarChar,50),
					new MySqlParameter("rSpaces", MySqlDbType.Int32),
					new MySqlParameter("rStatus", MySqlDbType.Int32),
                     new MySqlParameter("rMonKdID", MySqlDbType.VarChar,50),
                     new MySqlParameter("rleftMon",MySqlDbType.Float,8),  
                        new MySqlParameter("rallAddMon", MySqlDbType.Float,8) ,            
                        new MySqlParameter("rparkId", MySqlDbType.VarChar, 45)
					};
            int j = 0;
            parameters[j++].Value = model.cdId;
            parameters[j++].Value = model.st_tm;
            parameters[j++].Value = model.ov_tm;
            // orderId is sent in the raddMsg1 slot, so the model's addMsg1 is not written by this
            // method.
            parameters[j++].Value = model.orderId;  //addmsg用的是存放的为订单号进出标识而现在设为车牌识别申请编号
            parameters[j++].Value = model.Spaces;
            parameters[j++].Value = model.Status;
            parameters[j++].Value = model.MonKdID;
            // LeftMon and allAddMon both go as Float, so LeftMon's decimal value is converted to a
            // float on the way.
            parameters[j++].Value = model.LeftMon;
            parameters[j++].Value = model.allAddMon;
            parameters[j++].Value = model.ParkID;
            string sqlStr = "MonCdBscInfo_ADD_Cloud_New_C_WJ";
            DataSet SqlResult = DbHelperMySQL.RunProcedureSW(sqlStr, out result, parameters);
            if (SqlResult == null)
            {
                return 0;
            }
            else
            {
                // Same rule as Add_Cloud: "0" gives 1 and anything else gives 0. A null DataSet
                // also gives 0.
                if (SqlResult.Tables[0].Rows[0][0].ToString() == "0")
                {
                    result = 1;
                }
                else
                {
                    result = 0;
                }
                return result;
            }
        }

        /// <summary>
        /// Binds orderId, othercdId, Status and parkId in that order, and returns the helper's out
        /// count.
        /// </summary>
        public int AddOtherPlate_Cloud_New(string orderId, string othercdId,int Status,string parkId)
        {
            int result;
            MySqlParameter[] parameters = {
					new MySqlParameter("rorderId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rothercdId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rStatus", MySqlDbType.Int32),
                    new MySqlParameter("rparkId", MySqlDbType.VarChar,45)		
					};
            parameters[0].Value = orderId;
            parameters[1].Value = othercdId;
            parameters[2].Value = Status;
            parameters[3].Value = parkId;
            string sqlStr = "MonCdOtherPlate_ADD_Cloud_New_C_WJ";

            DbHelperMySQL.RunProcedure(sqlStr, out result, parameters);
            return result;
        }

        /// <summary>
        /// 根据月卡记录ID查询月卡信息
        /// </summary>
        /// <param name="curMonId"></param>
        /// <returns></returns>
        public PMS.Model.businessSetting.MonCdBscInfo GetModelById(string curMonId)
        {
            // The id is sent as a string of up to 20 characters. Failures are logged and give
            // null, as in GetModel.
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rId", MySqlDbType.VarChar,20)
					};
                parameters[0].Value = curMonId;

                string sqlStr = "MonCdBscInfo_GetModelById_Tao";
                return DataRowToModel_Mon(DbHelperMySQL.RunProcedure(sqlStr, parameters, "ds"));
            }
            catch (Exception exLog)
            {
                ExLog.ExceptionLog(exLog.ToString());
                return null;
            }
        }

        /// <summary>
        /// 根据月卡记录ID查询月卡信息
        /// </summary>
        /// <param name="curMonId"></param>
        /// <returns></returns>
        public PMS.Model.businessSetting.MonCdBscInfo GetModelHaveParkIDById(string curMonId)
        {
            // Same as GetModelById, but through another procedure. The mapper copies ParkID when
            // that column is present.
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rId", MySqlDbType.VarChar,20)
					};
                parameters[0].Value = curMonId;

                string sqlStr = "MonCdBscInfo_GetModelHaveParkIDById_ZZW";
                return DataRowToModel_Mon(DbHelperMySQL.RunProcedure(sqlStr, parameters, "ds"));
            }
            catch (Exception exLog)
            {
                ExLog.ExceptionLog(exLog.ToString());
                return null;
            }
        }

        /// <summary>
        /// 判断是否已占满车位
        /// </summary>
        /// <param name="cdId"></param>
        /// <param name="orderId"></param>
        /// <param name="othercdId"></param>
        /// <param name="devAdr"></param>
        /// <param name="PaytmType">0：先支付再出场，1：先出场再支付</param>
        /// <param name="serialNum">序列号</param>
        /// <param name="parkId"></param>
        /// <param name="IsExit"></param>
        public bool IsMorethanSpaces_New(string cdId, string orderId, ref string othercdId, string devAdr, int PaytmType, string serialNum,string parkId,bool IsExit = false)
        {
            // As in IsMorethanSpaces, the ref value starts empty and is set only when the result
            // has a cdId column.
            othercdId = string.Empty;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rorderId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rindevAdr", MySqlDbType.VarChar, 20),
                    new MySqlParameter("rIsExit", MySqlDbType.VarChar, 5),
                    new MySqlParameter("rPaytmType", MySqlDbType.Int32),
                    new MySqlParameter("rserialNum", MySqlDbType.VarChar, 50),
                    new MySqlParameter("rparkId", MySqlDbType.VarChar, 50)
					};
            parameters[0].Value = cdId;
            parameters[1].Value = orderId;
            parameters[2].Value = devAdr;
            // The flag travels as text: "2" when IsExit is true and "1" when it is false, which is
            // the default.
            if(IsExit)
            {
                parameters[3].Value = "2";
            }
            else
            {
                parameters[3].Value = "1";
            }
            parameters[4].Value = PaytmType;
            parameters[5].Value = serialNum;
            parameters[6].Value = parkId;

            string sqlStr = "MonCdBscInfo_MorethanSpaces_ParkID_New_Tao";
            DataSet SqlResult = DbHelperMySQL.RunProcedure(sqlStr, parameters, "ds");
            // A null DataSet gives true, and the first cell decides as in IsMorethanSpaces.
            if (SqlResult == null)
            {
                return true;
            }
            else
            {
                // Again the second column of the first row is taken once a cdId column exists.
                if(SqlResult.Tables[0].Columns.Contains("cdId"))
                {
                    othercdId = SqlResult.Tables[0].Rows[0][1].ToString();
                }
                if (int.Parse(SqlResult.Tables[0].Rows[0][0].ToString()) == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public void UpdateMorethanSpacesNeedPay(string cdId, string orderId, string devAdr, ref string othercdId, string inUserCode, string serialNum,string parkId)
        {
            // Nothing below writes to othercdId, so it always comes back as an empty string from
            // this method.
            othercdId = string.Empty;
            MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
					new MySqlParameter("rorderId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rindevAdr", MySqlDbType.VarChar, 20),
                    new MySqlParameter("rinUserCode", MySqlDbType.VarChar, 10),
                    new MySqlParameter("rserialNum", MySqlDbType.VarChar, 50),
                    new MySqlParameter("rparkId", MySqlDbType.VarChar,50)
					};
            parameters[0].Value = cdId;
            parameters[1].Value = orderId;
            parameters[2].Value = devAdr;
            parameters[3].Value = inUserCode;
            parameters[4].Value = serialNum;
            parameters[5].Value = parkId;
            string sqlStr = "MonCdBscInfo_UpdateMorethanSpacesNeedPay_Tao";
            int result;
            // Neither the DataSet nor the out count is checked, so the caller gets no report of
            // the result.
            DataSet SqlResult = DbHelperMySQL.RunProcedureSW(sqlStr, out result, parameters);
        }

        /// <summary>
        /// 修改获取月卡信息的存储过程
        /// </summary>
        /// <param name="strplateno"></param>
        /// <param name="ParkID"></param>
        /// <returns></returns>
        public PMS.Model.businessSetting.MonCdBscInfo GetModel_ExpireDate(string strplateno,string ParkID)
        {
            // The plate text is bound to rcdId next to the park id. Any exception is logged and
            // gives null.
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
                    new MySqlParameter("rParkID", MySqlDbType.VarChar,50)
					};
                parameters[0].Value = strplateno;
                parameters[1].Value = ParkID;
                string sqlStr = "MonCdBscInfo_GetModel_ExpireDate_ParkID_Tao";
                return DataRowToModel_Mon(DbHelperMySQL.RunProcedure(sqlStr, parameters, "ds"));
            }
            catch (Exception exLog)
            {
                ExLog.ExceptionLog(exLog.ToString());
                return null;
            }
        }

        /// <summary>
        /// 查询月卡列表 分页
        /// </summary>
        public DataSet GetListByPage(string json, int pageSize, int page, ref string totalcount)
        {
            // The json filter is limited to 50 characters. Page size and page number pass through
            // unchanged.
            MySqlParameter[] parameters = {
                                          new MySqlParameter("rjson", MySqlDbType.VarChar,50),
                                          new MySqlParameter("rpageSize", MySqlDbType.Int32),
                                          new MySqlParameter("rpage", MySqlDbType.Int32)
                                          };
            parameters[0].Value = json;
            parameters[1].Value = pageSize;
            parameters[2].Value = page;


            string sqlStr = "MoncdBscInfo_GetListByPage_Tao";
            DataSet result = DbHelperMySQL.RunProcedure(sqlStr, parameters, "ds");

            // The count defaults to "0" and is replaced only when a second table comes back. It is
            // then read from that table's first cell, which needs at least one row. For example, a
            // result with one list table and one count table holding 120 sets totalcount to "120".
            totalcount = "0";
            if (result != null && result.Tables.Count > 1)
            {
                totalcount = result.Tables[1].Rows[0][0].ToString();
            }
            return result;
        }

        public DataSet GetListByPageByParkID(string json,string ParkID, int pageSize, int page,int isExpired,string cdId,string kd_id, ref string totalcount)
        {
            // The same paging contract as GetListByPage. Here json has no size limit, and cdId and
            // kd_id are both sent as VarChar.
            MySqlParameter[] parameters = {
                                          new MySqlParameter("rjson", MySqlDbType.VarChar),
                                          new MySqlParameter("rpageSize", MySqlDbType.Int32),
                                          new MySqlParameter("rpage", MySqlDbType.Int32),
                                          new MySqlParameter("rParkID", MySqlDbType.VarChar),
                                          new MySqlParameter("risExpired", MySqlDbType.Int32),
                                        new MySqlParameter("rcdId", MySqlDbType.VarChar ),
                                        new MySqlParameter("rkd_id", MySqlDbType.VarChar)
                                          };
            parameters[0].Value = json;
            parameters[1].Value = pageSize;
            parameters[2].Value = page;
            parameters[3].Value = ParkID;
            parameters[4].Value = isExpired;
            parameters[5].Value = cdId;
            parameters[6].Value = kd_id;
            string sqlStr = "MoncdBscInfo_GetListByPageByParkID_ZZW";
            DataSet result = DbHelperMySQL.RunProcedure(sqlStr, parameters, "ds");

            // The total comes from the second table when one is returned, and stays "0" otherwise.
            totalcount = "0";
            if (result != null && result.Tables.Count > 1)
            {
                totalcount = result.Tables[1].Rows[0][0].ToString();
            }
            return result;
        }

        /// <summary>
        /// 查询车牌黑白名单 分页
        /// </summary>
        public DataSet t_pak_carkitblacklistByPage(string json, int pageSize, int page, ref string totalcount)
        {
            // Same parameters and total-count handling as GetListByPage, applied to a different
            // procedure.
            MySqlParameter[] parameters = {
                                          new MySqlParameter("rjson", MySqlDbType.VarChar,50),
                                          new MySqlParameter("rpageSize", MySqlDbType.Int32),
                                          new MySqlParameter("rpage", MySqlDbType.Int32)
                                          };
            parameters[0].Value = json;
            parameters[1].Value = pageSize;
            parameters[2].Value = page;


            string sqlStr = "MoncdBscInfo_T_PAK_CarkitBlackListByPage_Tao";
            DataSet result = DbHelperMySQL.RunProcedure(sqlStr, parameters, "ds");

            totalcount = "0";
            if (result != null && result.Tables.Count > 1)
            {
                totalcount = result.Tables[1].Rows[0][0].ToString();
            }
            return result;
        }

        /// <summary>
        /// 查询车牌黑白名单 分页
        /// </summary>
        public DataSet t_pak_carkitblacklistByPage_ParkID(string json,string ParkID, int pageSize, int page,int Status,int Extend1, ref string totalcount)
        {
            // Adds park, Status and Extend1 filters to the plain paged query. The total count is
            // read the same way.
            MySqlParameter[] parameters = {
                                          new MySqlParameter("rjson", MySqlDbType.VarChar,50),
                                          new MySqlParameter("rpageSize", MySqlDbType.Int32),
                                          new MySqlParameter("rpage", MySqlDbType.Int32),
                                          new MySqlParameter("rParkID", MySqlDbType.VarChar),
                                          new MySqlParameter("rStatus", MySqlDbType.Int32),
                                          new MySqlParameter("rExtend1", MySqlDbType.Int32)
                                          };
            parameters[0].Value = json;
            parameters[1].Value = pageSize;
            parameters[2].Value = page;
            parameters[3].Value = ParkID;
            parameters[4].Value =Status;
            parameters[5].Value = Extend1;
            string sqlStr = "MoncdBscInfo_T_PAK_CarkitBlackListByPage_ParkID_ZZW";
            DataSet result = DbHelperMySQL.RunProcedure(sqlStr, parameters, "ds");

            // totalcount always gets a value before returning, even when the DataSet is null.
            totalcount = "0";
            if (result != null && result.Tables.Count > 1)
            {
                totalcount = result.Tables[1].Rows[0][0].ToString();
            }
            return result;
        }


        /// <summary>
        /// 根据车牌查询车主信息
        /// </summary>
        /// <param name="strplateno"></param>
        /// <returns></returns>
        public PMS.Model.businessSetting.MonCdBscInfo GetModel_ExpireDate(string strplateno)
        {
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rcdId", MySqlDbType.VarChar,50)
					};
                parameters[0].Value = strplateno;
               
                // The new model is passed to the filling overload of the mapper. When no usable
                // row comes back, that overload returns null and the object is dropped.
                PMS.Model.businessSetting.MonCdBscInfo model = new PMS.Model.businessSetting.MonCdBscInfo();
                string sqlStr = "MonCdBscInfo_GetModel_ExpireDate_Tao";
                DataSet ds = DbHelperMySQL.RunProcedure(sqlStr, parameters, "ds");
                return DataRowToModel_Mon(model,ds);
            }
            catch (Exception exLog)
            {
                ExLog.ExceptionLog(exLog.ToString());
                return null;
            }
        }

        /// <summary>
        /// Fills the supplied model instead of creating one, with the same null rules as the other
        /// overload. It does not read ParkID, so that property keeps whatever value the supplied
        /// model had.
        /// </summary>
        private static PMS.Model.businessSetting.MonCdBscInfo DataRowToModel_Mon(PMS.Model.businessSetting.MonCdBscInfo model,DataSet ds)
        {
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                model.cdId = ds.Tables[0].Rows[0]["cdId"].ToString();
                // A null or empty cdId returns null even though the supplied model has already
                // been partly written.
                if (String.IsNullOrEmpty(model.cdId))
                {
                    return null;
                }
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

                if (ds.Tables[0].Columns.Contains("isOpen"))
                {
                    if (ds.Tables[0].Rows[0]["isOpen"].ToString() != "")
                    {
                        model.isOpen = int.Parse(ds.Tables[0].Rows[0]["isOpen"].ToString());
                    }
                }
                else
                {
                    model.isOpen = 1;
                }

                if (ds.Tables[0].Columns.Contains("devTag"))
                {
                    if (ds.Tables[0].Rows[0]["devTag"].ToString() != "")
                    {
                        model.devTag = int.Parse(ds.Tables[0].Rows[0]["devTag"].ToString());
                    }
                }
                else
                {
                    model.devTag = 0;
                }

                // As in the other overload, cdTag, leftMon and alarmMon are parsed with no empty
                // check whenever their columns exist.
                if (ds.Tables[0].Columns.Contains("cdTag"))
                {
                    model.cdTag = int.Parse(ds.Tables[0].Rows[0]["cdTag"].ToString());
                }

                model.addMsg1 = ds.Tables[0].Rows[0]["addMsg1"].ToString();
                model.addMsg2 = ds.Tables[0].Rows[0]["addMsg2"].ToString();
                if (ds.Tables[0].Columns.Contains("isCheck"))
                {
                    if (ds.Tables[0].Rows[0]["isCheck"].ToString() != "")
                    {
                        model.isCheck = int.Parse(ds.Tables[0].Rows[0]["isCheck"].ToString());
                    }
                }
                if (ds.Tables[0].Columns.Contains("Spaces"))
                {
                    if (ds.Tables[0].Rows[0]["Spaces"].ToString() != "")
                    {
                        model.Spaces = int.Parse(ds.Tables[0].Rows[0]["Spaces"].ToString());
                    }
                }
                if (ds.Tables[0].Columns.Contains("orderId"))
                {
                    model.orderId = ds.Tables[0].Rows[0]["orderId"].ToString();
                }
                if (ds.Tables[0].Columns.Contains("MonKdID"))
                {
                    model.MonKdID = ds.Tables[0].Rows[0]["MonKdID"].ToString();
                }
                if (ds.Tables[0].Columns.Contains("leftMon"))
                {
                    model.LeftMon = decimal.Parse(ds.Tables[0].Rows[0]["leftMon"].ToString());
                }
                if (ds.Tables[0].Columns.Contains("alarmMon"))
                {
                    model.AlarmMon = decimal.Parse(ds.Tables[0].Rows[0]["alarmMon"].ToString());
                }
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Turns an optional time into text of the form yyyy-MM-dd HH:mm:ss, using a 24-hour clock,
        /// or into an empty string when there is no time.
        /// </summary>
        private string GetTimeFormat(DateTime? dateTime)
        {
            try
            {
                // Reading Value from a null DateTime? throws InvalidOperationException. The catch
                // below turns that into the empty string.
                DateTime value = dateTime.Value;
                return value.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch
            {
                return "";
            }
        }
    #endregion  BasicMethod
    }
}
