/*
 * Reads and writes per-PC device configuration records and related LED and device-model lookups in
 * MySQL. Each method calls one stored procedure through DbHelperMySQL with a parameter array
 * filled by index. Add and Update send the same seventeen values taken from a PcInfo model.
 * GetModel and GetTypeByIP fetch one row and pass it to DataRowToModel, so their procedures must
 * return every column that method reads. The list methods hand back the helper's DataSet as is,
 * and the LED lookups split out one or two result tables, logging failures and returning null. The
 * class keeps no state, so calls can come in any order.
 */
using Common;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using PMS.DBUtility;

namespace MySqlDAL.hardwareSetting
{
    /// <summary>
    /// 配置相关
    /// </summary>
    public class PcInfo : IDAL.hardwareSetting.IPcInfo
    {
        public PcInfo()
        { }

        /// <summary>
        /// 增加PC设备
        /// </summary>
        public bool Add(PMS.Model.hardwareSetting.PcInfo model)
        {
            int rowsAffected;
            // Names must match the procedure's arguments, but values are set below by array
            // position, so this order and the index assignments have to change together; inserting
            // a new entry at index 3 without renumbering would put model.LEDCom on the new entry
            // and model.devCom on rLEDCom.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rpcAdr", MySqlDbType.VarChar,50),
                    new MySqlParameter("rpcName", MySqlDbType.VarChar,50),
                    new MySqlParameter("rleaveTm", MySqlDbType.Int32,4),
                    new MySqlParameter("rLEDCom", MySqlDbType.VarChar,50),
                    new MySqlParameter("rdevCom", MySqlDbType.VarChar,50),
                    new MySqlParameter("rscanCom", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcreateCdCom", MySqlDbType.VarChar,50),
                    new MySqlParameter("rhasTckIn", MySqlDbType.Int32,4),
                    new MySqlParameter("rreadCdCom", MySqlDbType.VarChar,50),
                    new MySqlParameter("rreadCdDev", MySqlDbType.VarChar,50),
                    new MySqlParameter("rtckInOffline", MySqlDbType.Int32,4),
                    new MySqlParameter("rvideoModel", MySqlDbType.Int32,4),
                    new MySqlParameter("rcreateRFIDCom", MySqlDbType.VarChar,50),
                    new MySqlParameter("rreadRFIDCom", MySqlDbType.VarChar,50),
                    new MySqlParameter("rreadCitizenCom", MySqlDbType.VarChar,50),
                    new MySqlParameter("rreadICCom", MySqlDbType.VarChar,50),
                    new MySqlParameter("rParkID",MySqlDbType.VarChar,20)
                    };
            // The four integer fields (leaveTm, hasTckIn, tckInOffline, videoModel) go to the
            // Int32 entries; every other value is a string, sized 50 except ParkID at 20.
            parameters[0].Value = model.pcAdr;
            parameters[1].Value = model.pcName;
            parameters[2].Value = model.leaveTm;
            parameters[3].Value = model.LEDCom;
            parameters[4].Value = model.devCom;
            parameters[5].Value = model.scanCom;
            parameters[6].Value = model.createCdCom;
            parameters[7].Value = model.hasTckIn;
            parameters[8].Value = model.readCdCom;
            parameters[9].Value = model.readCdDev;
            parameters[10].Value = model.tckInOffline;
            parameters[11].Value = model.videoModel;
            parameters[12].Value = model.CreateRFIDCom;
            parameters[13].Value = model.ReadRFIDCom;
            parameters[14].Value = model.ReadCitizenCom;
            parameters[15].Value = model.ReadICCom;
            parameters[16].Value = model.ParkID;


            // Success means the helper returned exactly 1; any other value, such as 0 or 2, is
            // reported as false, and an exception from the helper is not caught here.
            if (DbHelperMySQL.RunProcedure("PcInfo_ADD_C_WJ", out rowsAffected, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 获得数据实体	
        /// </summary>
        public PMS.Model.hardwareSetting.PcInfo GetModel(string pcAdr, string parkId)
        {
            // Any exception, including a missing column inside DataRowToModel, ends in the catch,
            // so callers get null both for a missing record and for a failure.
            try
            {
                // The PC address and the park id together select the record.
                MySqlParameter[] parameter = {
                    new MySqlParameter("rpcAdr",MySqlDbType.VarChar,50),
                    new MySqlParameter("rparkId",MySqlDbType.VarChar,45)
                };
                parameter[0].Value = pcAdr;
                parameter[1].Value = parkId;
                DataSet ds;
                ds = DbHelperMySQL.RunProcedure("PcInfo_GetModel_C_WJ", parameter, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Only the first row is mapped; any further rows are ignored.
                    DataRow row = ds.Tables[0].Rows[0];
                    return DataRowToModel(row);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                // ToString on the exception includes its type, message and stack trace, so the log
                // gets the full text before null is returned.
                ExLog.ExceptionLog(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// 根据设备IP获取类型对象
        /// </summary>
        /// <param name="devIP"></param>
        /// <returns></returns>
        public PMS.Model.hardwareSetting.PcInfo GetTypeByIP(string devIP)
        {
            // Same pattern as GetModel but keyed by device IP: only the first row is used, and
            // null is returned for no row or after a logged exception.
            try
            {
                MySqlParameter[] parameter = {
                    new MySqlParameter("rdevIP",MySqlDbType.VarChar,50)                    
                };
                parameter[0].Value = devIP;

                DataSet ds;
                ds = DbHelperMySQL.RunProcedure("PcInfo_GetTypeByIP_TY", parameter, "ds");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    DataRow row = ds.Tables[0].Rows[0];
                    return DataRowToModel(row);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                ExLog.ExceptionLog(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(PMS.Model.hardwareSetting.PcInfo model)
        {
            // Update mirrors Add entry for entry; the two arrays and their index assignments must
            // stay in step with each other and with both procedures.
            int rowsAffected;
            MySqlParameter[] parameters = {
					new MySqlParameter("rpcAdr", MySqlDbType.VarChar,50),
					new MySqlParameter("rpcName", MySqlDbType.VarChar,50),
					new MySqlParameter("rleaveTm", MySqlDbType.Int32,4),
					new MySqlParameter("rLEDCom", MySqlDbType.VarChar,50),
					new MySqlParameter("rdevCom", MySqlDbType.VarChar,50),
					new MySqlParameter("rscanCom", MySqlDbType.VarChar,50),
					new MySqlParameter("rcreateCdCom", MySqlDbType.VarChar,50),
					new MySqlParameter("rhasTckIn", MySqlDbType.Int32,4),
					new MySqlParameter("rreadCdCom", MySqlDbType.VarChar,50),
					new MySqlParameter("rreadCdDev", MySqlDbType.VarChar,50),
					new MySqlParameter("rtckInOffline", MySqlDbType.Int32,4),
					new MySqlParameter("rvideoModel", MySqlDbType.Int32,4),
                    new MySqlParameter("rcreateRFIDCom", MySqlDbType.VarChar,50),
                    new MySqlParameter("rreadRFIDCom", MySqlDbType.VarChar,50),
                    new MySqlParameter("rreadCitizenCom", MySqlDbType.VarChar,50),
                    new MySqlParameter("rreadICCom", MySqlDbType.VarChar,50),
					new MySqlParameter("rParkID",MySqlDbType.VarChar,20)
                    };
            parameters[0].Value = model.pcAdr;
            parameters[1].Value = model.pcName;
            parameters[2].Value = model.leaveTm;
            parameters[3].Value = model.LEDCom;
            parameters[4].Value = model.devCom;
            parameters[5].Value = model.scanCom;
            parameters[6].Value = model.createCdCom;
            parameters[7].Value = model.hasTckIn;
            parameters[8].Value = model.readCdCom;
            parameters[9].Value = model.readCdDev;
            parameters[10].Value = model.tckInOffline;
            parameters[11].Value = model.videoModel;
            parameters[12].Value = model.CreateRFIDCom;
            parameters[13].Value = model.ReadRFIDCom;
            parameters[14].Value = model.ReadCitizenCom;
            parameters[15].Value = model.ReadICCom;
            parameters[16].Value = model.ParkID;


            // As in Add, only a helper result of exactly 1 counts as success.
            if (DbHelperMySQL.RunProcedure("PcInfo_Update_C_WJ", out rowsAffected, parameters) == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取所有pcAdr地址
        /// </summary>
        public DataSet GetListPcAdr()
        {
            // No parameters are passed, and the helper's DataSet is returned unchanged.
            return DbHelperMySQL.RunProcedure("PcInfo_GetListPcAdr_YS", null, "ds");
        }
        /// <summary>
        /// 根据ParkID获取所有pcAdr地址
        /// </summary>
        public DataSet GetListPcAdrByParkID(string ParkID = "")
        {
            // Unlike most parameters here, this one has no size; when called without an argument,
            // an empty string is sent as the park id.
            MySqlParameter[] parameter = {
                    new MySqlParameter("rParkID",MySqlDbType.VarChar)
                };
            parameter[0].Value = ParkID;
            return DbHelperMySQL.RunProcedure("PcInfo_GetListPcAdrByParkID_ZZW", parameter, "ds");
        }

        /// <summary>
        /// 根据设备Adr获取LED屏IP
        /// </summary>
        public DataTable GetLEDIPModel(string devAdr)
        {
            // Only the first result table is returned; if the call throws or yields no tables, the
            // exception is logged and null comes back.
            try
            {
                MySqlParameter[] parameter = {
                        new MySqlParameter("rdevAdr",MySqlDbType.VarChar,50)
                    };
                parameter[0].Value = devAdr;

                return DbHelperMySQL.RunProcedure("LEDInfo_GetLEDIPByDevAdr_Tao", parameter, "ds").Tables[0];


            }
            catch (Exception e)
            {
                ExLog.ExceptionLog(e.ToString());
                return null;
            }
        }
        //获取当前数量
        public DataTable GetCurNumByIP(string IP, out DataTable direction)
        {
            // The procedure must return two result sets: table 0 is the return value and table 1
            // goes out through direction.
            try
            {
                DataSet info = new DataSet();
                MySqlParameter[] parameter = {
                        new MySqlParameter("rIP",MySqlDbType.VarChar,50)
                    };
                parameter[0].Value = IP;
                info = DbHelperMySQL.RunProcedure("LEDInfo_GetCurNumByIP_Tao", parameter, "ds");
                // If only one table comes back, this index throws, and the catch then sets both
                // outputs to null.
                direction = info.Tables[1];
                return info.Tables[0];
            }
            catch (Exception e)
            {
                // The out parameter must be assigned on every path before returning, so it is set
                // to null here.
                direction = null;
                ExLog.ExceptionLog(e.ToString());
                return null;
            }
        }
        /// <summary>
        /// Same two-table contract as GetCurNumByIP but with no input: table 0 is returned, table 1
        /// is passed out as LeftCarNumDt, and both are null after a logged exception.
        /// </summary>
        public DataTable GetSummaryLED(out DataTable LeftCarNumDt)
        {
            try
            {
                DataSet info = new DataSet();
                info = DbHelperMySQL.RunProcedure("LEDInfo_GetSummaryLED_Tao", null, "ds");
                LeftCarNumDt = info.Tables[1];
                return info.Tables[0];
            }
            catch (Exception e)
            {
                LeftCarNumDt = null;
                ExLog.ExceptionLog(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.hardwareSetting.PcInfo DataRowToModel(DataRow dataRow)
        {
            // Every column named below must exist in the row or the indexer throws; GetModel and
            // GetTypeByIP catch and log that.
            PMS.Model.hardwareSetting.PcInfo model = new PMS.Model.hardwareSetting.PcInfo();
            model.pcAdr = dataRow["pcAdr"].ToString();
            model.pcName = dataRow["pcName"].ToString();
            // A database NULL turns into an empty string through ToString, so the field keeps the
            // model's default; non-empty text that is not an integer makes int.Parse throw, e.g.
            // "12" sets 12 but "1.5" fails.
            if (dataRow["leaveTm"].ToString() != "")
            {
                model.leaveTm = int.Parse(dataRow["leaveTm"].ToString());
            }
            model.LEDCom = dataRow["LEDCom"].ToString();
            model.devCom = dataRow["devCom"].ToString();
            model.scanCom = dataRow["scanCom"].ToString();
            model.createCdCom = dataRow["createCdCom"].ToString();
            if (dataRow["hasTckIn"].ToString() != "")
            {
                model.hasTckIn = int.Parse(dataRow["hasTckIn"].ToString());
            }
            model.readCdCom = dataRow["readCdCom"].ToString();
            model.readCdDev = dataRow["readCdDev"].ToString();
            if (dataRow["tckInOffline"].ToString() != "")
            {
                model.tckInOffline = int.Parse(dataRow["tckInOffline"].ToString());
            }
            if (dataRow["videoModel"].ToString() != "")
            {
                model.videoModel = int.Parse(dataRow["videoModel"].ToString());
            }
            model.CreateRFIDCom = dataRow["createRFIDCom"].ToString();
            model.ReadRFIDCom = dataRow["readRFIDCom"].ToString();
            model.ReadCitizenCom = dataRow["readCitizenCom"].ToString();
            model.ReadICCom = dataRow["readICCom"].ToString();
            // ParkID is assigned only when non-empty, so a NULL or empty park id leaves whatever
            // default the model holds.
            if (dataRow["ParkID"].ToString() != "")
            {
                model.ParkID = dataRow["ParkID"].ToString();
            }
            return model;
        }

        /// <summary>
        /// 更新客户端类型对应的机型
        /// </summary>
        public bool DevTypeMoedelUpdate(string clientType, string model)
        {
            MySqlParameter[] parameter = {
                    new MySqlParameter("rDevType",MySqlDbType.VarChar),
                    new MySqlParameter("rDevModel",MySqlDbType.VarChar)
            };
            parameter[0].Value = clientType;
            parameter[1].Value = model;

            int count;
            // The SW variant of the helper returns a DataSet, and a null result is treated as
            // failure.
            DataSet ds = DbHelperMySQL.RunProcedureSW("DevTypeMoedel_Update_WBQ", out count, parameter);

            if (ds == null)
            {
                return false;
            }

            // The procedure reports its outcome in the first cell of the first row: "0" means
            // success and any other value means failure. With no catch here, an empty first table
            // makes Rows[0] throw to the caller.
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
        /// 获取类型对应的机型型号列表
        /// </summary>
        public DataSet DevTypeModelGetList(string DevType)
        {
            MySqlParameter[] parameter = {
                    new MySqlParameter("rDevType",MySqlDbType.VarChar)
                };
            parameter[0].Value = DevType;
            int count;
            // The helper's DataSet is returned as is, and the count output is not passed on.
            return DbHelperMySQL.RunProcedureSW("DevTypeMoedel_GetList_WBQ", out count, parameter);
        }

    }
}
