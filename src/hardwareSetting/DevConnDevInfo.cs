/*
 * Reads and writes device-connection records, fault messages and display-line settings in MySQL by
 * calling named stored procedures through DbHelperMySQL. Every public method builds a
 * MySqlParameter array whose names and order match one procedure, binds values from a model or its
 * arguments, runs it, and turns the returned DataSet into a bool, string, DataTable, DataSet or
 * model. The add, update and delete methods, except UpdateStatus, go through RunProcedureSW and
 * treat a first result cell of "0" as success. Most reads go through RunProcedure, and GetModel
 * maps its row through DataRowToModel. The class keeps no fields, so calls share no state and can
 * be made in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Common;
using IDAL.hardwareSetting;
using PMS.DBUtility;
using MySql.Data.MySqlClient;
namespace MySqlDAL.hardwareSetting
{
	/// <summary>
	/// 数据访问类:DevConnDevInfo
	/// </summary>
	public class DevConnDevInfo : IDevConnDevInfo
    {
        #region  BasicMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add_Cloud(PMS.Model.hardwareSetting.DevConnDevInfo model)
        {
           // The public entry point delegates to the 22-parameter insert, so callers get the
           // camera, ETC, health-code and park fields stored without knowing which procedure is
           // used.
           return Add_Cloud_New(model);
        }
        private bool Add_Cloud_New(PMS.Model.hardwareSetting.DevConnDevInfo model)
        {
            // Parameters are matched to the procedure by name, but values are bound below by array
            // position, so inserting a parameter here means inserting its value at the same index
            // in the i++ sequence, or every later value shifts by one.
            MySqlParameter[] parameters = {
					new MySqlParameter("rareaId", MySqlDbType.VarChar,10),
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rdevName", MySqlDbType.VarChar,50),
					new MySqlParameter("rdevWay", MySqlDbType.VarChar,10),
					new MySqlParameter("rdevStatus", MySqlDbType.Int32),
					new MySqlParameter("rtckDevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rcdDevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rareaKd1_id", MySqlDbType.Int16),
					new MySqlParameter("rParkingAreaID", MySqlDbType.VarChar,20),
                    new MySqlParameter("rdevTag", MySqlDbType.VarChar,20),
                    new MySqlParameter("rServerPC", MySqlDbType.VarChar,20),
                    new MySqlParameter("rClientPC", MySqlDbType.VarChar,20),
                    new MySqlParameter("rStatus", MySqlDbType.Int16),
                    new MySqlParameter("rAlarmIP", MySqlDbType.VarChar,30),
                    new MySqlParameter("rBackUpCameraIP",MySqlDbType.VarChar,30),
                    new MySqlParameter("rETCIP", MySqlDbType.VarChar,30),
                    new MySqlParameter("rHealthCode_Id",MySqlDbType.VarChar),
                    new MySqlParameter("rcameraType", MySqlDbType.VarChar),
                    new MySqlParameter("rcameraUserName", MySqlDbType.VarChar),
                    new MySqlParameter("rcameraPassword", MySqlDbType.VarChar),
                    new MySqlParameter("rParkID", MySqlDbType.VarChar),
                    new MySqlParameter("rCameraSerialno",MySqlDbType.VarChar)
            };
            // The running index walks the array in declaration order: index 0 gets AreaId, index
            // 16 gets HealthCode_Id, and the last index, 21, gets CameraSerialno.
            int i = 0;
            parameters[i++].Value = model.AreaId;
            parameters[i++].Value = model.devAdr;
            parameters[i++].Value = model.devName;
            parameters[i++].Value = model.devWay;
            parameters[i++].Value = model.devStatus;
            parameters[i++].Value = model.tckDevAdr;
            parameters[i++].Value = model.cdDevAdr;
            parameters[i++].Value = model.areaKd1_id;
            parameters[i++].Value = model.ParkingAreaID;
            parameters[i++].Value = model.devTag;
            parameters[i++].Value = model.ServerPC;
            parameters[i++].Value = model.ClientPC;
            parameters[i++].Value = model.Status;
            parameters[i++].Value = model.AlarmIP;
            parameters[i++].Value = model.BackUpCameraIP;
            parameters[i++].Value = model.ETCIP;
            parameters[i++].Value = model.HealthCode_Id;
            parameters[i++].Value = model.cameraType;
            parameters[i++].Value = model.cameraUserName;
            parameters[i++].Value = model.cameraPassword;
            parameters[i++].Value = model.ParkID;
            parameters[i++].Value = model.CameraSerialno;
            int Out;
            DataSet ds;
            // The out value from RunProcedureSW is received but never read; the outcome is taken
            // only from the returned DataSet.
            ds= DbHelperMySQL.RunProcedureSW("DevConnDevInfo_Add_Cloud_New_C_WJ",out Out,parameters);
           
            // A null DataSet from the helper is reported as a failed insert instead of raising an
            // error.
            if (ds == null)
            {
                return false;
            }
            else
            {
                // Success is read from the first column of the first row of the first result
                // table, compared as text: a cell holding 0 gives "0" and true, while 1 or -1
                // gives false. If the procedure returns no table or no row, the indexing throws
                // and the exception reaches the caller.
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
                    //（存储过程参数，需要多个结果集存储第一个返回0为正确，多个结果集需要修改）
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
        /// The empty parameter array still has to be passed to RunProcedure; the resulting DataSet
        /// is returned without any check, so a null result or empty tables reach the caller
        /// unchanged.
        /// </summary>
        public DataSet GetDevAdr_TKK()
        {
            MySqlParameter[] parameters = {
            };
            DataSet ds = DbHelperMySQL.RunProcedure("DevConnDevInfo_GetDevAdr_TKK", parameters, "ds");
            return ds;
        }

        /// <summary>
        /// Returns the first result table of devices sharing an area with devAdr, or null when the
        /// procedure gives no table or no rows, so callers must check for null before reading rows.
        /// </summary>
        public DataTable GetDevInSameArea(string devAdr)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50)
			};
            parameters[0].Value = devAdr;

            DataSet ds = DbHelperMySQL.RunProcedure("DevConnDevInfo_GetDevInSameArea_LK", parameters, "ds");
            // Both counts are checked so that an empty table and a missing table both map to null.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                return ds.Tables[0];
            else
                return null;
        }

        /// <summary>
        /// Any failure, including a database exception, is swallowed and yields an empty string, so
        /// "" means both "no area found" and "lookup failed".
        /// </summary>
        public string GetAreaIDByDevAdr(string devAdr)
        {
            // Starts as the empty string so that the no-row case and the exception path return the
            // same value.
            string areaID = "";
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50)
			};
                parameters[0].Value = devAdr;

                DataSet ds = DbHelperMySQL.RunProcedure("DevConnDevInfo_GetAreaID_LK", parameters, "ds");
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    areaID = ds.Tables[0].Rows[0][0].ToString();
            }
            catch
            {                
            }
            return areaID;
        }


        /// <summary>
        /// Binds a 14-parameter subset of the newer insert (no alarm, backup camera, ETC,
        /// health-code, camera or serial fields) to a different procedure, with ParkID at index 13
        /// instead of 20; the same "0" success rule applies.
        /// </summary>
        private static bool Add_Cloud_Old(PMS.Model.hardwareSetting.DevConnDevInfo model)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rareaId", MySqlDbType.VarChar,10),
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rdevName", MySqlDbType.VarChar,50),
					new MySqlParameter("rdevWay", MySqlDbType.VarChar,10),
					new MySqlParameter("rdevStatus", MySqlDbType.Int32),
					new MySqlParameter("rtckDevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rcdDevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rareaKd1_id", MySqlDbType.Int16),
					new MySqlParameter("rParkingAreaID", MySqlDbType.VarChar,20),
                    new MySqlParameter("rdevTag", MySqlDbType.VarChar,20),
                    new MySqlParameter("rServerPC", MySqlDbType.VarChar,20),
                    new MySqlParameter("rClientPC", MySqlDbType.VarChar,20),
                    new MySqlParameter("rStatus", MySqlDbType.Int16),
                    new MySqlParameter("rParkID", MySqlDbType.VarChar,20)
            };
            int i = 0;
            parameters[i++].Value = model.AreaId;
            parameters[i++].Value = model.devAdr;
            parameters[i++].Value = model.devName;
            parameters[i++].Value = model.devWay;
            parameters[i++].Value = model.devStatus;
            parameters[i++].Value = model.tckDevAdr;
            parameters[i++].Value = model.cdDevAdr;
            parameters[i++].Value = model.areaKd1_id;
            parameters[i++].Value = model.ParkingAreaID;
            parameters[i++].Value = model.devTag;
            parameters[i++].Value = model.ServerPC;
            parameters[i++].Value = model.ClientPC;
            parameters[i++].Value = model.Status;
            parameters[i++].Value = model.ParkID;
            int Out;
            // Same result handling as the newer insert: null gives false, a first cell of "0"
            // gives true, and an empty result throws.
            DataSet ds = DbHelperMySQL.RunProcedureSW("DevConnDevInfo_Add_Cloud_C_WJ", out Out, parameters);
            if (ds == null)
            {
                return false;
            }
            else
            {
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
                //（存储过程参数，需要多个结果集存储第一个返回0为正确，多个结果集需要修改）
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
        /// 添加停车场出入口
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool AddTckOutInfo(PMS.Model.hardwareSetting.DevConnDevInfo model)
        {
            // Required by RunProcedureSW's signature; the value it receives is not used.
            int Out;
            // rareaKd1_id is declared Int16 here, so a value outside -32768..32767 cannot be bound
            // as that type, while the in-entry insert and Update declare it Int32.
            MySqlParameter[] parameters = {
					new MySqlParameter("rareaId", MySqlDbType.VarChar,10),
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rdevName", MySqlDbType.VarChar,50),
					new MySqlParameter("rdevWay", MySqlDbType.VarChar,10),
					new MySqlParameter("rdevStatus", MySqlDbType.Int32),
					new MySqlParameter("rtckDevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rcdDevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rareaKd1_id", MySqlDbType.Int16),
                    new MySqlParameter("rAlarmIP", MySqlDbType.VarChar,50)
            };
            // The first slot, named rareaId, is filled from model.areaName rather than
            // model.AreaId, so whatever the caller places in areaName is what the procedure
            // receives for that parameter.
            parameters[0].Value = model.areaName;
            parameters[1].Value = model.devAdr;
            parameters[2].Value = model.devName;
            parameters[3].Value = model.devWay;
            parameters[4].Value = model.devStatus;
            parameters[5].Value = model.tckDevAdr;
            parameters[6].Value = model.cdDevAdr;
            parameters[7].Value = model.areaKd1_id; 
            parameters[8].Value = model.AlarmIP;
            // Entrance and exit records differ only in the procedure called; the parameter list
            // and the success check are the same as in AddTckInInfo.
            DataSet ds = DbHelperMySQL.RunProcedureSW("DevConnDevInfo_TckOutInfo_ADD_YS", out Out, parameters);
            if (ds == null)
            {
                return false;
            }
            else
            {
                // True only when the procedure's first result cell reads "0"; any other value,
                // such as a duplicate-key code, returns false.
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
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
        /// Mirrors AddTckOutInfo with fixed indices 0 to 8 instead of a running counter, so
        /// reordering the parameter array requires matching edits to the index numbers.
        /// </summary>
        public bool AddTckInInfo(PMS.Model.hardwareSetting.DevConnDevInfo model)
        {
            int Out;
            MySqlParameter[] parameters = {
					new MySqlParameter("rareaId", MySqlDbType.VarChar,10),
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rdevName", MySqlDbType.VarChar,50),
					new MySqlParameter("rdevWay", MySqlDbType.VarChar,10),
					new MySqlParameter("rdevStatus", MySqlDbType.Int32),
					new MySqlParameter("rtckDevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rcdDevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rareaKd1_id", MySqlDbType.Int32),
                    new MySqlParameter("rAlarmIP", MySqlDbType.VarChar,50)
            };
            // As in the exit insert, the rareaId slot takes model.areaName.
            parameters[0].Value = model.areaName;
            parameters[1].Value = model.devAdr;
            parameters[2].Value = model.devName;
            parameters[3].Value = model.devWay;
            parameters[4].Value = model.devStatus;
            parameters[5].Value = model.tckDevAdr;
            parameters[6].Value = model.cdDevAdr;
            parameters[7].Value = model.areaKd1_id;
            parameters[8].Value = model.AlarmIP;
            // A null DataSet gives false; otherwise the first cell decides, and an empty result
            // throws to the caller.
            DataSet ds = DbHelperMySQL.RunProcedureSW("DevConnDevInfo_TckInInfo_ADD_YS", out Out, parameters);
            if (ds == null)
            {
                return false;
            }
            else
            {
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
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
        /// 更新一条数据
        /// </summary>
        public bool Update(PMS.Model.hardwareSetting.DevConnDevInfo model)
        {
            // Updates by sending the same nine values as the entrance and exit inserts; which row
            // the procedure changes is decided inside DevConnDevInfo_Update_YS from these values.
            int Out;
            MySqlParameter[] parameters = {
					new MySqlParameter("rareaId", MySqlDbType.VarChar,10),
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rdevName", MySqlDbType.VarChar,50),
					new MySqlParameter("rdevWay", MySqlDbType.VarChar,10),
					new MySqlParameter("rdevStatus", MySqlDbType.Int32),
					new MySqlParameter("rtckDevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rcdDevAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rareaKd1_id", MySqlDbType.Int32),
                new MySqlParameter("rAlarmIP", MySqlDbType.VarChar,50)
            };
            // The rareaId slot again takes model.areaName, matching the insert methods, so a
            // caller updating a record should fill areaName the same way it did when adding it.
            parameters[0].Value = model.areaName;
            parameters[1].Value = model.devAdr;
            parameters[2].Value = model.devName;
            parameters[3].Value = model.devWay;
            parameters[4].Value = model.devStatus;
            parameters[5].Value = model.tckDevAdr;
            parameters[6].Value = model.cdDevAdr;
            parameters[7].Value = model.areaKd1_id;
            parameters[8].Value = model.AlarmIP;
            // The out argument is ignored; only the first cell of the returned DataSet is used to
            // decide success.
            DataSet ds = DbHelperMySQL.RunProcedureSW("DevConnDevInfo_Update_YS", out Out, parameters);
            if (ds == null)
            {
                return false;
            }
            else
            {
                //（存储过程参数，需要多个结果集存储第一个返回0为正确，多个结果集需要修改）
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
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
        /// 删除一条数据
        /// </summary>
        public bool DeleteTckOutInfo(string devAdr)
        {
            // Deletes the exit record keyed only by devAdr; a null DataSet or a first cell other
            // than "0" returns false.
            int Out;
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50)			};
            // The value is bound as VarChar(50), the same width used for devAdr in the insert and
            // update methods.
            parameters[0].Value = devAdr;
            DataSet ds = DbHelperMySQL.RunProcedureSW("DevConnDevInfo_TckOutInfo_Delete_YS",out Out,parameters);
            if (ds == null)
            {
                return false;
            }
            else
            {
                //（存储过程参数，需要多个结果集存储第一个返回0为正确，多个结果集需要修改）
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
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
         /// Same shape as DeleteTckOutInfo but calls the entrance-side delete procedure.
         /// </summary>
         public bool DeleteTckInInfo(string devAdr)
        {
            int Out;
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50)			};
            // devAdr is the only key sent; nothing else distinguishes which record is removed.
            parameters[0].Value = devAdr;
            DataSet ds = DbHelperMySQL.RunProcedureSW("DevConnDevInfo_TckInInfo_Delete_YS",out Out,parameters);
            if (ds == null)
            {
                return false;
            }
            else
            {
                //（存储过程参数，需要多个结果集存储第一个返回0为正确，多个结果集需要修改）
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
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
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.hardwareSetting.DevConnDevInfo GetModel(string devAdr)
        {
            // Any exception, from the query or from DataRowToModel parsing, is logged through
            // ExLog and turned into null, so null means "not found" or "failed".
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50)			};
                parameters[0].Value = devAdr;
                DataSet ds = DbHelperMySQL.RunProcedure("DevConnDevInfo_GetModel_YS", parameters, "ds");
                // The null check comes first so that ds.Tables[0] is never read on a null DataSet;
                // a DataSet without tables would still throw here and be caught below.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    // Only the first row is mapped; further rows for the same address are ignored.
                    return DataRowToModel(dr);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                ExLog.ExceptionLog(ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.hardwareSetting.DevConnDevInfo DataRowToModel(DataRow dr)
        {
            // Maps one row onto a new model. Columns AreaId, devAdr, devName, devWay, devStatus,
            // tckDevAdr, cdDevAdr, devTag and AlarmIP are required, and reading any of them from a
            // table that lacks it throws; the other columns are read only when the table contains
            // them.
            PMS.Model.hardwareSetting.DevConnDevInfo model = new PMS.Model.hardwareSetting.DevConnDevInfo();
            // A database NULL converts to "", so the integer field keeps the model's default
            // instead of int.Parse failing on an empty string; a non-integer text such as "12.5"
            // still makes int.Parse throw.
            if (dr["AreaId"].ToString() != "")
            {
                model.AreaId = int.Parse(dr["AreaId"].ToString());
            }
            // The column is checked first because not every procedure that feeds this mapper
            // returns devWayId; the value goes into the model's devwayId property.
            if (dr.Table.Columns.Contains("devWayId"))
            {
                if (dr["devWayId"].ToString() != "")
                {
                    model.devwayId = int.Parse(dr["devWayId"].ToString());
                }
            }
            if (dr.Table.Columns.Contains("areaName"))
            {
                model.areaName = dr["areaName"].ToString();
            }
            // These text columns are copied as returned, so a database NULL becomes "" rather than
            // null.
            model.devAdr = dr["devAdr"].ToString();
            model.devName = dr["devName"].ToString();
            model.devWay = dr["devWay"].ToString();
            // Same empty-text guard as AreaId: "" leaves devStatus at its default, and "3" sets it
            // to 3.
            if (dr["devStatus"].ToString() != "")
            {
                model.devStatus = int.Parse(dr["devStatus"].ToString());
            }
            model.tckDevAdr = dr["tckDevAdr"].ToString();
            model.cdDevAdr = dr["cdDevAdr"].ToString();
            model.devTag = dr["devTag"].ToString();
            model.AlarmIP = dr["AlarmIP"].ToString();
            // Optional text columns are copied only when present in the row's table, so a model
            // built from a narrower result keeps its default for these properties.
            if (dr.Table.Columns.Contains("BackUpCameraIP"))
            {
                model.BackUpCameraIP = dr["BackUpCameraIP"].ToString();
            }
            if (dr.Table.Columns.Contains("ParkingAreaID"))
            {
                model.ParkingAreaID = dr["ParkingAreaID"].ToString();
            }
            if (dr.Table.Columns.Contains("ETCIP"))
            {
                model.ETCIP = dr["ETCIP"].ToString();
            }
            if (dr.Table.Columns.Contains("HealthCode_Id"))
            {
                model.HealthCode_Id = dr["HealthCode_Id"].ToString();
            }
            // ParkID and ServerPC get a second check and are assigned only when non-empty, so a
            // NULL or "" in the row leaves the model's existing default instead of setting an
            // empty string.
            if (dr.Table.Columns.Contains("ParkID"))
            {
                if (dr["ParkID"].ToString() != "")
                {
                    model.ParkID = dr["ParkID"].ToString();
                }
            }
            if (dr.Table.Columns.Contains("ServerPC"))
            {
                if (dr["ServerPC"].ToString() != "")
                {
                    model.ServerPC = dr["ServerPC"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetAllDevAdrInTck()
        {
            // Passes null instead of a parameter array and returns the DataSet unchecked, with its
            // table named "ds".
            return DbHelperMySQL.RunProcedure("DevConnDevInfo_TckInInfo_GetList_ZL", null, "ds");
        }
       
        /// <summary>
        /// 获得所有设备经纬度
        /// </summary>
        public DataSet GetAllDevAdr()
        {
            // Same call pattern as GetAllDevAdrInTck, with a different procedure; no rows or null
            // pass straight through to the caller.
            return DbHelperMySQL.RunProcedure("DevConnDevInfo_GetAllDevAdr_YS",null, "ds");
        }

        /// <summary>
        /// Filters the device list by ParkID; the parameter is VarChar without an explicit length.
        /// </summary>
        public DataSet GetAllDevAdrByParkID(string ParkID)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rParkID", MySqlDbType.VarChar)			};
            parameters[0].Value = ParkID;
            return DbHelperMySQL.RunProcedure("DevConnDevInfo_GetAllDevAdrByParkID_ZZW", parameters, "ds");
        }

        /// <summary>
        /// Unlike the other list reads, the result table is named "DevConnDevInfo" instead of "ds",
        /// so callers reading tables by name must use that name.
        /// </summary>
        public DataSet GetDevAdrIsIn()
        {
            return DbHelperMySQL.RunProcedure("DevConnDevInfo_GetIsIn_MZP", null,"DevConnDevInfo");
        }

        /// <summary>
        /// Sets a device's status by address and reports nothing back: the out value and any result
        /// are discarded, so the caller cannot tell whether a row was changed.
        /// </summary>
        public void UpdateStatus(string devAdr,int status)
        {
            int Out;
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),
                    new MySqlParameter("rstatus", MySqlDbType.Int32)};
            parameters[0].Value = devAdr;
            parameters[1].Value = status;
            // This uses the RunProcedure overload with an out argument, not RunProcedureSW, so no
            // DataSet is examined.
            DbHelperMySQL.RunProcedure("DevConnDevInfo_UpdateStatues_Tao", out Out, parameters);
        }

        /// <summary>
        /// Inserts one fault record from a FaultMsg model; success follows the same rule as the
        /// device inserts, a first result cell of "0".
        /// </summary>
        public bool AddFaultInfo(PMS.Model.hardwareSetting.FaultMsg model)
        {
            int Out;
            // rdevAdr is declared VarChar(20) here, narrower than the 50 used for device addresses
            // elsewhere in the class.
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,20),
                    new MySqlParameter("rdevName", MySqlDbType.VarChar,50),
                    new MySqlParameter("rFaultType", MySqlDbType.VarChar,20),
                    new MySqlParameter("rFaultName", MySqlDbType.VarChar,50),
                    new MySqlParameter("rFaultInfo", MySqlDbType.VarChar,50),
                    new MySqlParameter("rFaultTm", MySqlDbType.DateTime),
                    new MySqlParameter("rAddMsg1", MySqlDbType.VarChar,50),
                    new MySqlParameter("rAddMsg2", MySqlDbType.VarChar,50)
            };
            // Values are bound by running index in the same order as the array above: DevAdr at 0
            // through AddMsg2 at 7.
            int i = 0;
            parameters[i++].Value = model.DevAdr;
            parameters[i++].Value = model.DevName;
            parameters[i++].Value = model.FaultType;
            parameters[i++].Value = model.FaultName;
            parameters[i++].Value = model.FaultInfo;
            // FaultTm is bound as a DateTime parameter, so its value must be a date and time, not
            // text.
            parameters[i++].Value = model.FaultTm;
            parameters[i++].Value = model.AddMsg1;
            parameters[i++].Value = model.AddMsg2;
            // A null DataSet returns false; an empty result throws at the indexing below.
            DataSet ds = DbHelperMySQL.RunProcedureSW("FaultMsg_ADD_TY", out Out, parameters);
            if (ds == null)
            {
                return false;
            }
            else
            {
                if (ds.Tables[0].Rows[0][0].ToString() == "0")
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
        /// 查询故障信息
        /// </summary>
        /// <param name="devAdr">设备地址</param>
        /// <param name="bgnTm">开始时间</param>
        /// <param name="endTm">结束时间</param>
        /// <param name="PageIndex">页面索引</param>
        /// <param name="PageSize">页面大小</param>
        /// <param name="RecordCount">记录总数</param>
        /// <returns></returns>
        public DataSet GetFaultInfo(string devAdr, DateTime bgnTm, DateTime endTm, int PageIndex, int PageSize, out int RecordCount)
        {
            // Set before the try because an out parameter must be assigned on every path,
            // including the catch that returns null; a failed query therefore reports RecordCount
            // 0.
            RecordCount = 0;
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,20),
                    new MySqlParameter("rinTMBgTm", MySqlDbType.DateTime),
                    new MySqlParameter("rinTmEndTm", MySqlDbType.DateTime),
                    new MySqlParameter("rPageIndex", MySqlDbType.Int32),
                    new MySqlParameter("rPageSize", MySqlDbType.Int32)
            };
                parameters[0].Value = devAdr;
                parameters[1].Value = bgnTm;
                parameters[2].Value = endTm;
                parameters[3].Value = PageIndex;
                parameters[4].Value = PageSize;
                // The empty DataSet created here is replaced by the procedure's result on the next
                // line.
                DataSet ds = new DataSet();
                // The procedure is expected to return two tables: the page of fault rows first,
                // then a one-cell table with the total count.
                ds = DbHelperMySQL.RunProcedure("FaultMsg_GetList_TY", parameters, "FaultMsg");
                if (ds != null)
                {
                    // The total comes from the first cell of the second table; for example, a page
                    // of 20 rows out of 135 matches gives RecordCount 135. A missing second table
                    // throws and is caught below, returning null.
                    RecordCount = System.Convert.ToInt32(ds.Tables[1].Rows[0][0]);
                }
                return ds;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 得到车牌IP
        /// </summary>
        public string GetPlateIP(string alarmIP)
        {
            // Exceptions are logged and mapped to "", the same value as "no match", so callers
            // cannot tell the two apart.
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("ralarmIP", MySqlDbType.VarChar,50)			};
                parameters[0].Value = alarmIP;
                DataSet ds = DbHelperMySQL.RunProcedure("DevConnDevInfo_GetPlateIP_Tao", parameters, "ds");
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    // Reading PlateIP throws if the result lacks that column, which the catch
                    // below turns into "".
                    string val = dr["PlateIP"].ToString();

                    // When the procedure also returns devAdr, the result becomes two fields joined
                    // by a pipe, so with PlateIP "X" and devAdr "Y" the return value is "X|Y";
                    // without that column it is just "X", and callers splitting on '|' must handle
                    // both shapes.
                    if (ds.Tables[0].Columns.Contains("devAdr"))
                    {
                        val = val + "|" + dr["devAdr"].ToString();
                    }
                    return val;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                ExLog.ExceptionLog(ex.ToString());
                return "";
            }
        }

        public DataTable GetParkIdByDev(string devAdr)
        {
            // Required by RunProcedureSW's signature; its value is not used.
            int Out;
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50)			};
            parameters[0].Value = devAdr;
            // The first table is read directly from the call's result, so a null DataSet or one
            // without tables throws to the caller instead of returning null.
            return DbHelperMySQL.RunProcedureSW("DevConnDevInfo_GetParkIdByDev_C_WJ", out Out, parameters).Tables[0];
        }
        
        /// <summary>
        /// 通过外网模块IP查找入口信息
        /// </summary>
        /// <param name="InternetModuleIp"></param>
        /// <returns></returns>
        public PMS.Model.hardwareSetting.DevConnDevInfo GetModelByInternetModule(string InternetModuleIp)
        {
            // Any exception is logged and null is returned, the same value as for no matching row.
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rInternetModuleIp", MySqlDbType.VarChar,-1)			};
                parameters[0].Value = InternetModuleIp;
                DataSet ds = DbHelperMySQL.RunProcedure("DevConnDevInfo_GetModelByInternetModule_ZJD", parameters, "ds");
                // The model is created before the row check but is returned only when a row
                // exists; otherwise the method gives null.
                PMS.Model.hardwareSetting.DevConnDevInfo model = new PMS.Model.hardwareSetting.DevConnDevInfo();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // devAdr, devTag and tckDevAdr are read directly and throw if the column is
                    // absent, while callIp, InternetModuleIp and AlarmIP go through
                    // CommonFunction.CellGetString with an empty-string fallback.
                    model.devAdr = ds.Tables[0].Rows[0]["devAdr"].ToString();
                    model.devTag = ds.Tables[0].Rows[0]["devTag"].ToString();
                    model.callIp = PMS.Common.CommonFunction.CellGetString(ds.Tables[0].Rows[0], "callIp", "");
                    model.InternetModuleIp = PMS.Common.CommonFunction.CellGetString(ds.Tables[0].Rows[0], "InternetModuleIp", "");
                    model.AlarmIP = PMS.Common.CommonFunction.CellGetString(ds.Tables[0].Rows[0], "AlarmIP", "");
                    // Only these six properties are filled; every other property keeps the default
                    // from the model's constructor.
                    model.tckDevAdr = ds.Tables[0].Rows[0]["tckDevAdr"].ToString();
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                ExLog.ExceptionLog(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Returns the first result table, or null when the procedure gives no table or no rows,
        /// using the same checks as GetDevInSameArea.
        /// </summary>
        public DataTable GetDevAdrInfo()
        { 
            MySqlParameter[] parameters = {
            };
            // A null DataSet from the helper would throw at the Tables check on the next line,
            // since only the counts are tested.
            DataSet ds = DbHelperMySQL.RunProcedure("DevConnDevInfo_GetDevAdv_WJ", parameters, "ds");
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                return ds.Tables[0];
            else
                return null;
        }

        /// <summary>
        /// Reads the 29 line columns for one exit device. The fixed rdevTag value 1 selects the
        /// exit side; TckInInfo_GetLine calls the same procedure with 2.
        /// </summary>
        public PMS.Model.hardwareSetting.TckOutInfo TckOutInfo_GetLine(string devAdr)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),
                    new MySqlParameter("rdevTag", MySqlDbType.Int32)};
            parameters[0].Value = devAdr;
            // This constant is the only difference from the entrance method, so changing it
            // changes which record the procedure returns.
            parameters[1].Value = 1;
            DataSet ds = DbHelperMySQL.RunProcedure("TckInOutInfo_GetLine_Tao", parameters, "ds");
            // A null DataSet or one without tables throws here, since only the row count is
            // checked; no rows gives null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                PMS.Model.hardwareSetting.TckOutInfo model = new PMS.Model.hardwareSetting.TckOutInfo();
                // The model's devAdr is filled from the tckDevAdr column, not a devAdr column.
                model.devAdr = ds.Tables[0].Rows[0]["tckDevAdr"].ToString();
                // All 29 line columns must be present in the result; a missing one throws, and a
                // database NULL becomes "".
                model.line1 = ds.Tables[0].Rows[0]["line1"].ToString();
                model.line2 = ds.Tables[0].Rows[0]["line2"].ToString();
                model.line3 = ds.Tables[0].Rows[0]["line3"].ToString();
                model.line4 = ds.Tables[0].Rows[0]["line4"].ToString();
                model.line5 = ds.Tables[0].Rows[0]["line5"].ToString();
                model.line6 = ds.Tables[0].Rows[0]["line6"].ToString();
                model.line7 = ds.Tables[0].Rows[0]["line7"].ToString();
                model.line8 = ds.Tables[0].Rows[0]["line8"].ToString();
                model.line9 = ds.Tables[0].Rows[0]["line9"].ToString();
                model.line10 = ds.Tables[0].Rows[0]["line10"].ToString();
                model.line11 = ds.Tables[0].Rows[0]["line11"].ToString();
                model.line12 = ds.Tables[0].Rows[0]["line12"].ToString();
                model.line13 = ds.Tables[0].Rows[0]["line13"].ToString();
                model.line14 = ds.Tables[0].Rows[0]["line14"].ToString();
                model.line15 = ds.Tables[0].Rows[0]["line15"].ToString();
                model.line16 = ds.Tables[0].Rows[0]["line16"].ToString();
                model.line17 = ds.Tables[0].Rows[0]["line17"].ToString();
                model.line18 = ds.Tables[0].Rows[0]["line18"].ToString();
                model.line19 = ds.Tables[0].Rows[0]["line19"].ToString();
                model.line20 = ds.Tables[0].Rows[0]["line20"].ToString();
                model.line21 = ds.Tables[0].Rows[0]["line21"].ToString();
                model.line22 = ds.Tables[0].Rows[0]["line22"].ToString();
                model.line23 = ds.Tables[0].Rows[0]["line23"].ToString();
                model.line24 = ds.Tables[0].Rows[0]["line24"].ToString();
                model.line25 = ds.Tables[0].Rows[0]["line25"].ToString();
                model.line26 = ds.Tables[0].Rows[0]["line26"].ToString();
                model.line27 = ds.Tables[0].Rows[0]["line27"].ToString();
                model.line28 = ds.Tables[0].Rows[0]["line28"].ToString();
                model.line29 = ds.Tables[0].Rows[0]["line29"].ToString();
                return model;

            }
            return null;
        }

        /// <summary>
        /// Same as TckOutInfo_GetLine but passes rdevTag 2 for the entrance side, and it also
        /// returns a TckOutInfo model.
        /// </summary>
        public PMS.Model.hardwareSetting.TckOutInfo TckInInfo_GetLine(string devAdr)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,50),
                    new MySqlParameter("rdevTag", MySqlDbType.Int32)};
            parameters[0].Value = devAdr;
            // The value 2 selects the entrance record from the shared TckInOutInfo_GetLine_Tao
            // procedure, where 1 selects the exit.
            parameters[1].Value = 2;
            DataSet ds = DbHelperMySQL.RunProcedure("TckInOutInfo_GetLine_Tao", parameters, "ds");
            if (ds.Tables[0].Rows.Count > 0)
            {
                PMS.Model.hardwareSetting.TckOutInfo model = new PMS.Model.hardwareSetting.TckOutInfo();
                // As on the exit side, devAdr comes from the tckDevAdr column and each lineN
                // column maps to the lineN property of the same number.
                model.devAdr = ds.Tables[0].Rows[0]["tckDevAdr"].ToString();
                model.line1 = ds.Tables[0].Rows[0]["line1"].ToString();
                model.line2 = ds.Tables[0].Rows[0]["line2"].ToString();
                model.line3 = ds.Tables[0].Rows[0]["line3"].ToString();
                model.line4 = ds.Tables[0].Rows[0]["line4"].ToString();
                model.line5 = ds.Tables[0].Rows[0]["line5"].ToString();
                model.line6 = ds.Tables[0].Rows[0]["line6"].ToString();
                model.line7 = ds.Tables[0].Rows[0]["line7"].ToString();
                model.line8 = ds.Tables[0].Rows[0]["line8"].ToString();
                model.line9 = ds.Tables[0].Rows[0]["line9"].ToString();
                model.line10 = ds.Tables[0].Rows[0]["line10"].ToString();
                model.line11 = ds.Tables[0].Rows[0]["line11"].ToString();
                model.line12 = ds.Tables[0].Rows[0]["line12"].ToString();
                model.line13 = ds.Tables[0].Rows[0]["line13"].ToString();
                model.line14 = ds.Tables[0].Rows[0]["line14"].ToString();
                model.line15 = ds.Tables[0].Rows[0]["line15"].ToString();
                model.line16 = ds.Tables[0].Rows[0]["line16"].ToString();
                model.line17 = ds.Tables[0].Rows[0]["line17"].ToString();
                model.line18 = ds.Tables[0].Rows[0]["line18"].ToString();
                model.line19 = ds.Tables[0].Rows[0]["line19"].ToString();
                model.line20 = ds.Tables[0].Rows[0]["line20"].ToString();
                model.line21 = ds.Tables[0].Rows[0]["line21"].ToString();
                model.line22 = ds.Tables[0].Rows[0]["line22"].ToString();
                model.line23 = ds.Tables[0].Rows[0]["line23"].ToString();
                model.line24 = ds.Tables[0].Rows[0]["line24"].ToString();
                model.line25 = ds.Tables[0].Rows[0]["line25"].ToString();
                model.line26 = ds.Tables[0].Rows[0]["line26"].ToString();
                model.line27 = ds.Tables[0].Rows[0]["line27"].ToString();
                model.line28 = ds.Tables[0].Rows[0]["line28"].ToString();
                model.line29 = ds.Tables[0].Rows[0]["line29"].ToString();
                return model;

            }
            return null;
        }

        #endregion  BasicMethod


    }
}
