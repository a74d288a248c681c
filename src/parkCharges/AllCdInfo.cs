/*
 * Runs MySQL stored procedures through DbHelperMySQL for AllCdInfo records, with each public
 * method filling a MySqlParameter array by index and passing it with a procedure name. Read
 * results come back as DataSets that are returned as they are, turned into an AllCdInfo model by
 * one of the two DataRowToModel overloads, merged into a JObject, or reduced to one field or a row
 * count. Most write methods read the first cell of the first returned table as a status, where the
 * string "0" means success and any other value or a null DataSet means failure. The class has no
 * fields, so no state is shared between calls and methods can be called in any order. Several
 * methods catch every exception and return a fallback such as null, false, 0, "" or 1, some of
 * them after logging it through ExLog.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using IDAL.parkCharges;
using PMS.DBUtility;
using PMS.Model.parkCharges;
using Common;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using MySql.Data.MySqlClient;

namespace MySqlDAL.parkCharges
{
    /// <summary>
    /// 数据访问类:AllCdInfo
    /// </summary>
    public class AllCdInfo : IAllCdInfo
    {
        public AllCdInfo()
        { }
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string cdId)
        {
            int cmdresult;
            MySqlParameter[] parameters ={new MySqlParameter("rcdId", MySqlDbType.VarChar,50)};
            parameters[0].Value = cdId;

            string sql = "AllCdInfo_Exists_MZP";

            // The result is true only when RunProcedureC itself returns 1; the value written to
            // cmdresult is never read, so any other return value, including 0 or a negative count,
            // gives false.
            int result = DbHelperMySQL.RunProcedureC(sql, out cmdresult, parameters);
            if (result == 1)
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
        public PMS.Model.parkCharges.AllCdInfo GetModel(string cdId,string parkId)
        {
            
            // Any exception is logged through ExLog and turned into a null return, including a
            // FormatException from int.Parse inside DataRowToModel, so callers get the same null
            // for a failed query, a bad value and a missing record.
            try
            {
                MySqlParameter[] parameters = {
                    new MySqlParameter("rcdId", MySqlDbType.VarChar,50),//cdId
                    new MySqlParameter("rparkId", MySqlDbType.VarChar,45) //parkId
                    				};
                parameters[0].Value = cdId;
                parameters[1].Value = parkId;
                PMS.Model.parkCharges.AllCdInfo model = new PMS.Model.parkCharges.AllCdInfo();

                string sql = "AllCdInfo_GetModel_C_WJ";

                DataSet ds = DbHelperMySQL.RunProcedure(sql, parameters, "ds");
                // The DataSet overload of DataRowToModel returns null when the first table has no
                // rows or when the first row's cdId is empty.
                return DataRowToModel(ds);
            }
            catch (Exception er)
            {
                Common.ExLog.ExceptionLog(er.ToString());
                return null; 
            }

        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        private static PMS.Model.parkCharges.AllCdInfo  DataRowToModel(DataSet ds)
        {
            PMS.Model.parkCharges.AllCdInfo model = new PMS.Model.parkCharges.AllCdInfo();
            // Only the first row of the first table is read, and any further rows are ignored; a
            // DataSet with no tables would throw on Tables[0], which the try blocks of GetModel
            // and GetRealPlate catch and turn into null.
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {

                model.cdId = ds.Tables[0].Rows[0]["cdId"].ToString();
                // An empty cdId counts as no record, and since DBNull.ToString gives "", a DBNull
                // cdId also makes this return null.
                if (string.IsNullOrEmpty(model.cdId))
                {
                    return null;
                }
                // Each optional column follows one pattern: if the column is absent the field gets
                // a fixed default, if it is present but the cell is empty the field keeps the
                // value the new model started with, and otherwise the cell is parsed. For example,
                // a result with no cdKdTag column gives cdKdTag 1, while a DBNull cdKdTag cell
                // leaves it untouched.
                if (ds.Tables[0].Columns.Contains("cdKdTag"))
                {
                    if (ds.Tables[0].Rows[0]["cdKdTag"].ToString() != "")
                    {
                        // int.Parse throws on anything that is not a plain integer, such as "1.0"
                        // or " ", and the exception reaches the caller's catch, so the whole
                        // lookup yields null.
                        model.cdKdTag = int.Parse(ds.Tables[0].Rows[0]["cdKdTag"].ToString());
                    }
                }
                else
                {
                    // An absent cdKdTag column gives 1, as an absent isOpen does below; absent
                    // devTag, isCheck and cdTag give 0, and absent isDown, ParkID and PlateNum
                    // give an empty string.
                    model.cdKdTag = 1;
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

                if (ds.Tables[0].Columns.Contains("isDown"))
                {
                    if (ds.Tables[0].Rows[0]["isDown"].ToString() != "")
                    {
                        model.isDown = ds.Tables[0].Rows[0]["isDown"].ToString();
                    }
                }
                else
                {
                    model.isDown = "";
                }
              

                if (ds.Tables[0].Columns.Contains("isCheck"))
                {
                    if (ds.Tables[0].Rows[0]["isCheck"].ToString() != "")
                    {
                        model.isCheck = int.Parse(ds.Tables[0].Rows[0]["isCheck"].ToString());
                    }
                }
                else
                {
                    model.isCheck = 0;
                }
             

                if (ds.Tables[0].Columns.Contains("cdTag"))
                {
                    if (ds.Tables[0].Rows[0]["cdTag"].ToString() != "")
                    {
                        model.cdTag = int.Parse(ds.Tables[0].Rows[0]["cdTag"].ToString());
                    }
                }
                else
                {
                    model.cdTag = 0;
                }

                if (ds.Tables[0].Columns.Contains("ParkID"))
                {
                    if (ds.Tables[0].Rows[0]["ParkID"].ToString() != "")
                    {
                        model.ParkID = ds.Tables[0].Rows[0]["ParkID"].ToString();
                    }
                }
                else
                {
                    model.ParkID = "";
                }

                if (ds.Tables[0].Columns.Contains("PlateNum"))
                {
                    // The column is read as PlateNum but stored in the model's plateNum property.
                    if (ds.Tables[0].Rows[0]["PlateNum"].ToString() != "")
                    {
                        model.plateNum = ds.Tables[0].Rows[0]["PlateNum"].ToString();
                    }
                }
                else
                {
                    model.plateNum = "";
                }
                return model;
               
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 更新函数
        /// </summary>
        /// <returns></returns>
        public bool UpdateAllCdInfo(string cdId,string tag, string ParkingAreaID)
        {
            int result;
            MySqlParameter[] parameters = {
                    new MySqlParameter("rcdId", MySqlDbType.VarChar,50),//cdId
                    new MySqlParameter("rTag",MySqlDbType.VarChar,5),//tag
                      new MySqlParameter("rParkingAreaID",MySqlDbType.VarChar,200) //ParkingAreaID
                    				};
            parameters[0].Value = cdId;
            parameters[1].Value = tag;
            parameters[2].Value = ParkingAreaID;
                string sql = "AllCdInfo_upDate_MZP";
            // The out result from RunProcedureSW is not used here, and success depends only on the
            // returned DataSet.
            dynamic ds = DbHelperMySQL.RunProcedureSW(sql,out result, parameters);
            if (ds==null)
            {
                return false;
            }
            // The status is the first column of the first row, compared as a string: a cell
            // holding the integer 0 matches because ToString gives "0", while "1" or "-1" gives
            // false. There is no try block, so a missing table or an empty first table makes this
            // indexing throw out to the caller.
            if (ds.Tables[0].Rows[0][0].ToString() == "0")
            {
                return true;
            }
            else
            {
                return false;

            }
        }


        /// <summary>
        /// 更新函数
        /// </summary>
        /// <returns></returns>
        public void UpdateAllCdInfoKd(string cdId, int Kd)
        {
            int result;
            MySqlParameter[] parameters = {
                     new MySqlParameter("rcdId", MySqlDbType.VarChar,50),//cdId
                    new MySqlParameter("rKd",MySqlDbType.Int32)

                    				};
            parameters[0].Value = cdId;
            parameters[1].Value = Kd;
            string sql = "AllCdInfo_UpDate_ZT";
            // The status and the out result are both discarded, so callers get no signal of
            // success or failure, and any exception propagates because there is no try block.
            DbHelperMySQL.RunProcedure(sql, out result, parameters);
        }
        /// <summary>
        /// 获取车场车辆信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetAllIcCardInfo()
        {
            string sql = "AllCdInfo_GetList_Mzp";
            // Null is passed for the parameters because this procedure takes none, and the table
            // in the returned DataSet is named AllCdInfo.
            return DbHelperMySQL.RunProcedure(sql, null, "AllCdInfo");
        }
        /// <summary>
        /// 获取车场车辆信息
        /// </summary>
        /// <returns></returns>
        public DataSet GetOneIcCardInfo(string cardCdId, string name, string carNum)
        {
            MySqlParameter[] parameters = {
                new MySqlParameter("rCardCdId", MySqlDbType.VarChar,50),//cardCdId
                new MySqlParameter("rCardName",MySqlDbType.VarChar,50),//name
                   new MySqlParameter("rCarNum",MySqlDbType.VarChar,20) //carNum
                				};
            // All three filter values are passed as given, null included; the stored procedure
            // decides how empty or null filters are matched.
            parameters[0].Value = cardCdId;
            parameters[1].Value = name;
            parameters[2].Value = carNum;
            string sql = "AllCdInfo_GetOneList_Mzp";
            return DbHelperMySQL.RunProcedure(sql, parameters, "AllCdInfo");
        }

        /// <summary>
        /// 自动出场函数
        /// </summary>
        /// <returns></returns>
        public bool AutoCheckOut()
        {
            string sql = "AllCdInfo_UpdateExit_Auto_Tao";
            // This procedure takes no parameters and uses the same "0" status convention as the
            // update methods, with a null DataSet giving false.
            dynamic ds = DbHelperMySQL.RunProcedureSW(sql,out int result, null);
            if (ds == null)
            {
                return false;
            }
            if (ds.Tables[0].Rows[0][0].ToString() == "0")
            {
                return true;
            }
            else
            {
                return false;

            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(PMS.Model.parkCharges.AllCdInfo model)
        {
            int result;
            MySqlParameter[] parameters = {
                    new MySqlParameter("rcdId", MySqlDbType.VarChar,50),//cdId
                    new MySqlParameter("rcdKdTag",MySqlDbType.Int32),//cdKdTag
					new MySqlParameter("rdevTag",MySqlDbType.Int32),//devTag
					new MySqlParameter("risOpen",MySqlDbType.Int32),//isOpen
					new MySqlParameter("risDown",MySqlDbType.VarChar,50),//isDown
					new MySqlParameter("rcdTag",MySqlDbType.Int32),//cdTag
					new MySqlParameter("rkd_id",MySqlDbType.Int32), //kd_id

					new MySqlParameter("rst_tm",MySqlDbType.DateTime), //st_tm
					new MySqlParameter("rov_tm",MySqlDbType.DateTime), //ov_tm 
                    new MySqlParameter("rCheckInTm",MySqlDbType.DateTime), //CheckInTm 
                    new MySqlParameter("rCheckOutTm",MySqlDbType.DateTime), //CheckOutTm 
                    new MySqlParameter("rCheckDays",MySqlDbType.Int32), //CheckDays 
                    new MySqlParameter("rAddMsg",MySqlDbType.VarChar,50), //AddMsg 
                    new MySqlParameter("risCheck",MySqlDbType.Int32), //isCheck 
                    new MySqlParameter("rExpectTm",MySqlDbType.DateTime), //ExpectTm 
                    new MySqlParameter("rRoomNo",MySqlDbType.VarChar,50), //RoomNo 
                    new MySqlParameter("rRemark",MySqlDbType.VarChar,50), //Remark 
                    new MySqlParameter("rparkId",MySqlDbType.VarChar,45)// parkId
                    				};
            // Values are assigned by index, so inserting or removing a parameter in the array
            // above shifts every later index and has to be mirrored here; for example, index 6 is
            // kd_id and index 17 is ParkID.
            parameters[0].Value = model.cdId;
            parameters[1].Value = model.cdKdTag;
            parameters[2].Value = model.devTag;
            parameters[3].Value = model.isOpen;
            parameters[4].Value = model.isDown;
            parameters[5].Value = model.cdTag;

            parameters[6].Value = model.kd_id;
            parameters[7].Value = model.st_tm;
            parameters[8].Value = model.ov_tm;
            parameters[9].Value = model.CheckInTm;
            parameters[10].Value = model.CheckOutTm;
            parameters[11].Value = model.CheckDays;
            parameters[12].Value = model.AddMsg;
            parameters[13].Value = model.isCheck;
            parameters[14].Value = model.ExpectTm;
            parameters[15].Value = model.RoomNo;
            parameters[16].Value = model.Remark;
            parameters[17].Value = model.ParkID;

            string sql = "AllCdInfo_Update_C_WJ";

            // result is first filled by RunProcedureSW and then overwritten below, so the returned
            // 1 or 0 reflects only the status cell and not the helper's own count.
            dynamic ds = DbHelperMySQL.RunProcedureSW(sql, out result,parameters);
            if (ds == null)
            {
                return 0;
            }
            // A status of "0" is mapped to 1 for success, and any other status is mapped to 0, the
            // same value returned for a null DataSet.
            if (ds.Tables[0].Rows[0][0].ToString() == "0")
            {
                result = 1;
            }
            else
            {
                result = 0;

            }
            return result;
        }
        /// <summary>
        /// 更新退场数据
        /// </summary>
        public int UpdateExit(PMS.Model.parkCharges.AllCdInfo model)
        {
            int result;
            // Unlike Update, this call sends no kd_id, st_tm, ov_tm or ParkID, so the array has 14
            // parameters and CheckInTm moves up to index 6.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rcdId",MySqlDbType.VarChar,50),//cdId
                    new MySqlParameter("rcdKdTag",MySqlDbType.Int32),//cdKdTag
					new MySqlParameter("rdevTag",MySqlDbType.Int32),//devTag
					new MySqlParameter("risOpen",MySqlDbType.Int32),//isOpen
					new MySqlParameter("risDown",MySqlDbType.VarChar,50),//isDown
					new MySqlParameter("rcdTag",MySqlDbType.Int32),//cdTag
                    new MySqlParameter("rCheckInTm",MySqlDbType.DateTime), //CheckInTm 
                    new MySqlParameter("rCheckOutTm",MySqlDbType.DateTime), //CheckOutTm 
                    new MySqlParameter("rCheckDays",MySqlDbType.Int32), //CheckDays 
                    new MySqlParameter("rAddMsg",MySqlDbType.VarChar,50), //AddMsg 
                    new MySqlParameter("risCheck",MySqlDbType.Int32), //isCheck 
                    new MySqlParameter("rExpectTm",MySqlDbType.DateTime), //ExpectTm 
                    new MySqlParameter("rRoomNo",MySqlDbType.VarChar,50), //RoomNo 
                    new MySqlParameter("rRemark",MySqlDbType.VarChar,50) //Remark 
                    				};
            parameters[0].Value = model.cdId;
            parameters[1].Value = model.cdKdTag;
            parameters[2].Value = model.devTag;
            parameters[3].Value = model.isOpen;
            parameters[4].Value = model.isDown;
            parameters[5].Value = model.cdTag;

            parameters[6].Value = model.CheckInTm;
            parameters[7].Value = model.CheckOutTm;
            parameters[8].Value = model.CheckDays;
            parameters[9].Value = model.AddMsg;
            parameters[10].Value = model.isCheck;
            parameters[11].Value = model.ExpectTm;
            parameters[12].Value = model.RoomNo;
            parameters[13].Value = model.Remark;
            string sql = "AllCdInfo_UpdateExit_Tao";
            // With no try block, an exception from the call or an empty status table propagates to
            // the caller instead of returning 0.
            dynamic ds = DbHelperMySQL.RunProcedureSW(sql, out result, parameters);
            if (ds == null)
            {
                return 0;
            }
            if (ds.Tables[0].Rows[0][0].ToString() == "0")
            {
                result = 1;
            }
            else
            {
                result = 0;

            }
            return result;
        }
        /// <summary>
        /// 更新续费数据
        /// </summary>
        public int UpdateExtension(PMS.Model.parkCharges.AllCdInfo model,string oldRoomNo)
        {
            int result;
            // This uses the same 17 leading parameters as Update, except that ParkID is left out
            // and oldRoomNo is added as the 18th parameter.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rcdId", MySqlDbType.VarChar,50),//cdId
                    new MySqlParameter("rcdKdTag",MySqlDbType.Int32),//cdKdTag
					new MySqlParameter("rdevTag",MySqlDbType.Int32),//devTag
					new MySqlParameter("risOpen",MySqlDbType.Int32),//isOpen
					new MySqlParameter("risDown",MySqlDbType.VarChar,50),//isDown
					new MySqlParameter("rcdTag",MySqlDbType.Int32),//cdTag
					new MySqlParameter("rkd_id",MySqlDbType.Int32), //kd_id

					new MySqlParameter("rst_tm",MySqlDbType.DateTime), //st_tm
					new MySqlParameter("rov_tm",MySqlDbType.DateTime), //ov_tm 
                    new MySqlParameter("rCheckInTm",MySqlDbType.DateTime), //CheckInTm 
                    new MySqlParameter("rCheckOutTm",MySqlDbType.DateTime), //CheckOutTm 
                    new MySqlParameter("rCheckDays",MySqlDbType.Int32), //CheckDays 
                    new MySqlParameter("rAddMsg",MySqlDbType.VarChar,50), //AddMsg 
                    new MySqlParameter("risCheck",MySqlDbType.Int32), //isCheck 
                    new MySqlParameter("rExpectTm",MySqlDbType.DateTime), //ExpectTm 
                    new MySqlParameter("rRoomNo",MySqlDbType.VarChar,50), //RoomNo 
                    new MySqlParameter("rRemark",MySqlDbType.VarChar,50), //Remark 
                     new MySqlParameter("roldRoomNo",MySqlDbType.VarChar,50)
                    				};
            parameters[0].Value = model.cdId;
            parameters[1].Value = model.cdKdTag;
            parameters[2].Value = model.devTag;
            parameters[3].Value = model.isOpen;
            parameters[4].Value = model.isDown;
            parameters[5].Value = model.cdTag;

            parameters[6].Value = model.kd_id;
            parameters[7].Value = model.st_tm;
            parameters[8].Value = model.ov_tm;
            parameters[9].Value = model.CheckInTm;
            parameters[10].Value = model.CheckOutTm;
            parameters[11].Value = model.CheckDays;
            parameters[12].Value = model.AddMsg;
            parameters[13].Value = model.isCheck;
            parameters[14].Value = model.ExpectTm;
            parameters[15].Value = model.RoomNo;
            parameters[16].Value = model.Remark;
            // oldRoomNo is sent next to model.RoomNo, so the procedure receives both room numbers
            // in one call.
            parameters[17].Value = oldRoomNo;
            string sql = "AllCdInfo_Extension_Tao";
            dynamic ds = DbHelperMySQL.RunProcedureSW(sql, out result, parameters);
            if (ds == null)
            {
                return 0;
            }
            if (ds.Tables[0].Rows[0][0].ToString() == "0")
            {
                result = 1;
            }
            else
            {
                result = 0;

            }
            return result;
        }

        /// <summary>
        /// Sends only the card id and an isCheck value, and returns 1 when the status cell is "0"
        /// and 0 in every other case, exceptions included.
        /// </summary>
        public int UpdateTmpExit(int isCheck,string cdId)
        {
            int result;
            try
            {
                MySqlParameter[] parameters = {
                       new MySqlParameter("rcdId",MySqlDbType.VarChar,50),//cdId
                    new MySqlParameter("risCheck",MySqlDbType.Int32)};
                parameters[0].Value = cdId;
                parameters[1].Value = isCheck;
                string sql = "AllCdInfo_UpdateTmpExit_Tao";
                dynamic ds = DbHelperMySQL.RunProcedureSW(sql, out result, parameters);
                if (ds == null)
                {
                    return 0;
                }
                // The same status check as Update, with the value that RunProcedureSW wrote to
                // result replaced by 1 or 0.
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
                {
                    result = 1;
                }
                else
                {
                    result = 0;

                }
                return result;
            }
            catch
            {
                // Any exception here returns 0, the same value as the null and non-"0" paths.
                return 0;
            }
        }
        /// <summary>
        /// This runs the same procedure with the same table name as GetAllIcCardInfo, so both
        /// methods return the same data.
        /// </summary>
        public DataSet GetAllCardInfo()
        {
            string sql = "AllCdInfo_GetList_Mzp";
            return DbHelperMySQL.RunProcedure(sql, null, "AllCdInfo");
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.parkCharges.AllCdInfo DataRowToModel(DataRow row)
        {
            // Unlike the DataSet overload, every column read here must exist, because the DataRow
            // indexer throws ArgumentException for an unknown column and there is no try block.
            // cdTag, ParkID and plateNum are never set, and an empty cdId is not rejected.
            PMS.Model.parkCharges.AllCdInfo model = new PMS.Model.parkCharges.AllCdInfo();

            model.cdId = row["cdId"].ToString();
            // An empty cell leaves the model's initial value in place, while a non-numeric value
            // makes int.Parse throw out to the caller.
            if (row["cdKdTag"].ToString() != "")
            {
                model.cdKdTag = int.Parse(row["cdKdTag"].ToString());
            }


            if (row["devTag"].ToString() != "")
            {
                model.devTag = int.Parse(row["devTag"].ToString());
            }

            if (row["isOpen"].ToString() != "")
            {
                model.isOpen = int.Parse(row["isOpen"].ToString());
            }

            if (row["isDown"].ToString() != "")
            {
                model.isDown = row["isDown"].ToString();
            }

            if (row["isCheck"].ToString() != "")
            {
                model.isCheck = int.Parse(row["isCheck"].ToString());
            }

           
            return model;

        }

        /// <summary>
        /// 获得特定车真实车牌号
        /// </summary>
        public PMS.Model.parkCharges.AllCdInfo GetRealPlate(string strplateno,string ParkID)
        {

            try
            {
                MySqlParameter[] parameters = {
                    new MySqlParameter("rcdId", MySqlDbType.VarChar,50),//cdId
                        new MySqlParameter("rParkID", MySqlDbType.VarChar,50)
                    				};
                // The plate number is sent in the parameter named rcdId, and ParkID narrows the
                // lookup to one park.
                parameters[0].Value = strplateno;
                parameters[1].Value = ParkID;
                string sql = "AllCdInfo_GetRealPlateModel_Tao";

                DataSet ds = DbHelperMySQL.RunProcedure(sql, parameters, "ds");
                // The result goes through the same DataSet conversion as GetModel, so no row or an
                // empty cdId gives null, and a parse failure is logged and also gives null.
                return DataRowToModel(ds);
            }
            catch (Exception er)
            {
                Common.ExLog.ExceptionLog(er.ToString());
                return null;
            }

        }

        /// <summary>
        /// 最终完成和状态更新和切换
        /// </summary>
        /// <returns></returns>
        public bool OpreateETCList(string cdId, string status, string cTm, string ParkID)
        {
            int result;
            // Every exception, whether from setting the values or from the call, is swallowed and
            // reported as false without logging.
            try
            {
                MySqlParameter[] parameters = {
                    new MySqlParameter("rcdId", MySqlDbType.VarChar,50),//cdId
                        new MySqlParameter("rstatus", MySqlDbType.Int32),//status
                        new MySqlParameter("rcTm", MySqlDbType.DateTime),//cTm
                        new MySqlParameter("rParkID", MySqlDbType.VarChar,50)
                    				};

                parameters[0].Value = cdId;
                // The values are assigned as strings and left to the connector to convert to the
                // parameter types declared above.
                parameters[1].Value = status;
                parameters[2].Value = cTm;
                parameters[3].Value = ParkID;

                string sql = "AllCdInfo_GetOpreateETCList_ByParkID_Tao";
                dynamic ds = DbHelperMySQL.RunProcedureSW(sql, out result, parameters);
                if (ds == null)
                {
                    return false;
                }
                // True only when the first status cell is "0"; any other status or a null DataSet
                // gives false.
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch 
            {
                return false;
            }
        }
        /// <summary>
        /// 进场动作中验证
        /// </summary>
        /// <returns></returns>
        public bool ExistsETC(string strplateno, string ParkID)
        {
            int result;
            try
            {
                MySqlParameter[] parameters = {
                    new MySqlParameter("rcdId", MySqlDbType.VarChar,50),//cdId
                        new MySqlParameter("rParkID", MySqlDbType.VarChar,50)
                    				};
                parameters[0].Value = strplateno;
                parameters[1].Value = ParkID;

                string sql = "T_PAK_ETC_ExistsByParkID_Tao";
                dynamic ds = DbHelperMySQL.RunProcedureSW(sql, out result, parameters);

                // A null DataSet means no match rather than an error, so the method returns false.
                if (ds == null)
                {
                    return false;
                }
                // Here the answer comes from the row count and not a status cell, so any row in
                // the first table means the plate exists for this park.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 判断是否限制区域车辆和区域控制
        /// </summary>
        /// <returns></returns>
        public bool CheckBlackListLimitArea(string devAdr, string cdId)
        {
            int result;
            try
            {
                MySqlParameter[] parameters = {
                    new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),//devAdr
                        new MySqlParameter("rcdId", MySqlDbType.VarChar,50)//cdId
                    				};
                parameters[0].Value = devAdr;
                parameters[1].Value = cdId;

                string sql = "AllCdInfo_CheckBlackListLimitArea_Tao";
                dynamic ds = DbHelperMySQL.RunProcedureSW(sql, out result, parameters);

                if (ds == null)
                {
                    return false;
                }
                // Any row in the first table gives true for this device address and card, while an
                // empty table, a null DataSet or an exception all give false.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary>
        /// 增加黑名单
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public bool T_PAK_CarkitBlackList(DataRow dr)
        {
            // One parameter is built for each column of the row's table, so the procedure must
            // accept exactly that many parameters in the table's column order.
            MySqlParameter[] parameters = new MySqlParameter[dr.Table.Columns.Count];
            int ii = 0;
            foreach (DataColumn dc in dr.Table.Columns)
            {
                // Each parameter is named "r" plus the column name and sent as VarChar, so columns
                // cdId and Extend1 become rcdId and rExtend1; ToString turns DBNull cells into "".
                parameters[ii] = new MySqlParameter("r" + dc.ColumnName, MySqlDbType.VarChar) { Value = dr[dc.ColumnName].ToString() };
                ii++;
            }

            string sql = "T_PAK_CarkitBlackList_Add_Tao";
            // No try block surrounds this call, so connection or procedure errors reach the caller
            // instead of returning false.
            dynamic ds = DbHelperMySQL.RunProcedureSW(sql, out int result, parameters);

            if (ds == null)
            {
                return false;
            }
            if (ds.Tables[0].Rows[0][0].ToString() == "0")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 获取黑名单原因
        /// </summary>
        /// <param name="cdId"></param>
        /// <returns></returns>
        public string GetBlacklist(string cdId, string devAdr, int specialClass, string ParkID)
        {
            int result;
            try
            {
                MySqlParameter[] parameters = {
                    new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),//devAdr
                        new MySqlParameter("rcdId", MySqlDbType.VarChar,50),//cdId
                        new MySqlParameter("rspecialClass", MySqlDbType.VarChar,50),//specialClass
                        new MySqlParameter("rParkID", MySqlDbType.VarChar,50)
                    				};

                parameters[0].Value = devAdr;
                parameters[1].Value = cdId;
                parameters[2].Value = specialClass;
                parameters[3].Value = ParkID;

                string sql = "AllCdInfo_GetBlacklist_ByParkID_Tao";
                dynamic ds = DbHelperMySQL.RunProcedureSW(sql, out result, parameters);

                if (ds == null)
                {
                    return "";
                }
                // Only the Extend1 column of the first row is returned. If that column is missing,
                // the exception is caught and gives "", the same as no rows, a null DataSet or any
                // other failure.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0].Rows[0]["Extend1"].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Returns the first row of the procedure's first result table merged with the first row of
        /// its second, or null when there is no DataSet, either table is empty, or anything throws.
        /// </summary>
        public JObject GetObject_SpecialCard(string inCarNo, string ParkID)
        {
            try
            {
                MySqlParameter[] parameters =
          {
             new MySqlParameter("rcdId", MySqlDbType.VarChar,50),
            new MySqlParameter("rParkID", MySqlDbType.VarChar,50)
            };
                parameters[0].Value = inCarNo;
                parameters[1].Value = ParkID;
                dynamic ds = DbHelperMySQL.RunProcedureSW("AllCdInfo_GetObject_SpecialCard_ByParkID_Tao",
                    out int result, parameters);
                if (ds == null)
                {
                    return null;
                }

                // Both of the first two tables need at least one row; if only one of them has
                // data, the method returns null and the partial data is dropped.
                if (ds.Tables.Count > 1 && ds.Tables[0].Rows.Count > 0 && ds.Tables[1].Rows.Count > 0)
                {
                    // Json.NET writes a DataTable as a JSON array with one object per row, so
                    // element 0 after parsing is the first row with its column names as
                    // properties.
                    string json1 = JsonConvert.SerializeObject(ds.Tables[0]);
                    string json2 = JsonConvert.SerializeObject(ds.Tables[1]);
                    JObject obj1 = (JObject)JArray.Parse(json1)[0];
                    JObject obj2 = (JObject)JArray.Parse(json2)[0];
                    // The second row's properties are appended to the first, so {cdId:"A1"} and
                    // {kd:3} become {cdId:"A1",kd:3}. A column name present in both tables makes
                    // JObject.Add throw, which the catch logs and turns into null.
                    foreach (JProperty jProperty in obj2.Properties())
                    {
                        obj1.Add(jProperty.Name, jProperty.Value);
                    }
                    return obj1;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception er)
            {
                ExLog.ExceptionLog(er.ToString());
                return null;
            }
        }



        /// <summary>
        /// 获取道路内特殊车辆的删除标志
        /// </summary>
        /// <param name="strplateno"></param>
        /// <param name="ParkID"></param>
        /// <returns></returns>
        public int GetCatc_t_road_within_special_vehicle(string strplateno, string ParkID)
        {
            try
            {
                MySqlParameter[] parameters = {
                    new MySqlParameter("rcdId", MySqlDbType.VarChar,50),//cdId
                        new MySqlParameter("rParkID", MySqlDbType.VarChar,50)
                    				};
                parameters[0].Value = strplateno;
                parameters[1].Value = ParkID;

                string sql = "Catc_t_road_within_special_vehicle_GetByParkID_Tao";
                dynamic ds = DbHelperMySQL.RunProcedureSW(sql, out int result, parameters);

                // A null DataSet, no rows and any exception all give 1, so only a returned row can
                // produce a different value.
                if (ds == null)
                {
                    return 1;
                }
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // del_flag must parse as an int: "0" gives 0, while a DBNull or non-numeric
                    // cell makes int.Parse throw, which is logged and gives 1.
                    return int.Parse(ds.Tables[0].Rows[0]["del_flag"].ToString());
                }
                else
                {
                    return 1;
                }
            }
            catch (Exception er)
            {
                ExLog.ExceptionLog(er.ToString());
                return 1;
            }
        }
        #endregion  BasicMethod
    }
}
