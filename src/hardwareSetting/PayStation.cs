/*
 * Reads and writes pay-station device records and extra-payment items in MySQL. Every method
 * builds a MySqlParameter array and passes it to a named stored procedure through DbHelperMySQL.
 * The insert methods read the first cell of the first returned table and turn "0" into 1 and
 * anything else into 0, while the update, delete and heartbeat methods compare the helper's
 * integer return with 1. List queries return the procedure's DataSet unchanged. The single-record
 * lookups pass their first row through DataRowToModel and catch and log exceptions, returning null
 * both when nothing is found and when something fails.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using PMS.Model.hardwareSetting;
using PMS.DBUtility;

namespace MySqlDAL.hardwareSetting
{
    /// <summary>
    /// Holds no fields: every call builds its own parameter array and procedure name, so calls on
    /// one instance do not depend on each other or on call order.
    /// </summary>
    public class PayStation : IDAL.hardwareSetting.IPayStation
    {
        #region [缴费遗失车牌补录]

        public PayStation()
        { }
        /// <summary>
        /// Returns true only when RunProcedureC's return value equals exactly 1, following the
        /// counting comment below; 0 gives false, and so does any other number, such as 2.
        /// </summary>
        public bool Exits(string SerialNumber)
        {
            MySqlParameter[] parameters = {
                
					new MySqlParameter("rSerialNumber", MySqlDbType.VarChar,50)
		};
            // Values are assigned by array index, so each index must match the order of the
            // declarations above it; moving a declaration without moving its assignment would send
            // a value under the wrong procedure parameter name.
            parameters[0].Value = SerialNumber;
            int result;
            //计数：计算该编号是否已经存在
            string procName = "PayStation_Exits_ZL";
            if (DbHelperMySQL.RunProcedureC(procName, out result, parameters) == 1)
                return true;
            return false;
        }
        /// <summary>
        /// Inserts a pay station with the cloud-related fields as well (PayStationID, DelState,
        /// IsCenter, DevIP, ParkInfoID). The outcome is inverted from the procedure's code: a first
        /// cell of 0 returns 1, any other value returns 0, and a null DataSet also returns 0.
        /// </summary>
        public int Add_Cloud(PMS.Model.hardwareSetting.PayStation model)
        {
             MySqlParameter[] parameters = {
              new MySqlParameter("rID", MySqlDbType.Int32),
					new MySqlParameter("rName", MySqlDbType.VarChar,50),
					new MySqlParameter("rSerialNumber", MySqlDbType.VarChar,50),
					new MySqlParameter("rType", MySqlDbType.VarChar,10),
					new MySqlParameter("rParkingAreaID", MySqlDbType.VarChar,20),
					new MySqlParameter("rHeartbeatInterval", MySqlDbType.Int32),
					new MySqlParameter("rLeaveTm", MySqlDbType.Int32)
                    ,new MySqlParameter("rPayStationID", MySqlDbType.VarChar,50)
		    ,new MySqlParameter("rDelState", MySqlDbType.Int32)
		    ,new MySqlParameter("rIsCenter", MySqlDbType.Int32)
            ,new MySqlParameter("rDevIP", MySqlDbType.VarChar,20)
            ,new MySqlParameter("rParkInfoID", MySqlDbType.VarChar)
                                  
		};
            // rID is marked as output and gets no input value; parameters 1 through 11 carry the
            // model's fields in the order they are declared.
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.Name;
            parameters[2].Value = model.SerialNumber;
            parameters[3].Value = model.Type;
            parameters[4].Value = model.ParkingAreaID;
            parameters[5].Value = model.HeartbeatInterval;
            parameters[6].Value = model.LeaveTm;
            parameters[7].Value = model.PayStationID;
            parameters[8].Value = model.DelState;
            parameters[9].Value = model.IsCenter;
            parameters[10].Value = model.DevIP;
            parameters[11].Value = model.ParkInfoID;

            string procName = "PayStation_ADD_Cloud_Tao_ZZW";
            // The helper's out result is not used for the return value; the code below overwrites
            // it with a value taken from the returned DataSet.
            DataSet DS = DbHelperMySQL.RunProcedureSW(procName, out int result, parameters);
            if (DS == null)
            {
                return 0;
            }
            else
            {
                // Rows[0][0] is read without checking the row count, so the procedure must return
                // at least one table with at least one row. Otherwise indexing throws, and the
                // exception reaches the caller because this method has no try block. Example: a
                // cell holding integer 0 gives "0" from ToString and returns 1; a cell holding 1
                // returns 0.
                if (DS.Tables[0].Rows[0][0].ToString() == "0")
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
        /// Same insert pattern as Add_Cloud, but only the first seven fields are sent, to
        /// PayStation_ADD_ZL. PayStationID, DelState, IsCenter, DevIP and ParkInfoID are not
        /// passed.
        /// </summary>
        public int AddTckInInfo(PMS.Model.hardwareSetting.PayStation model)
        {
            MySqlParameter[] parameters = {
            new MySqlParameter("rID", MySqlDbType.Int32),
					new MySqlParameter("rName", MySqlDbType.VarChar,50),
					new MySqlParameter("rSerialNumber", MySqlDbType.VarChar,50),
					new MySqlParameter("rType", MySqlDbType.VarChar,10),
					new MySqlParameter("rParkingAreaID", MySqlDbType.VarChar,20),
					new MySqlParameter("rHeartbeatInterval", MySqlDbType.Int32),
					new MySqlParameter("rLeaveTm", MySqlDbType.Int32)
                    
		};
            parameters[0].Direction = ParameterDirection.Output;
            parameters[1].Value = model.Name;
            parameters[2].Value = model.SerialNumber;
            parameters[3].Value = model.Type;
            parameters[4].Value = model.ParkingAreaID;
            parameters[5].Value = model.HeartbeatInterval;
            parameters[6].Value = model.LeaveTm;

            string procName = "PayStation_ADD_ZL";
            DataSet DS = DbHelperMySQL.RunProcedureSW(procName, out int result, parameters);
            if (DS == null)
            {
                return 0;
            }
            else
            {
                // Same mapping as Add_Cloud: "0" becomes 1 and anything else becomes 0. A DataSet
                // with no rows throws here.
                if (DS.Tables[0].Rows[0][0].ToString() == "0")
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
        #endregion

        #region 【自缴费机微信支付宝支付】
        /// <summary>
        /// 添加额外支付方式
        /// </summary>
       /// <param name="model"></param>
        public int Add_ExtraPayment(ExtraPayment model)
        {
            
            // Unlike the hardware inserts, rid is an input here, so the caller's model.id is sent.
            // The VarChar parameters are declared without a size.
            MySqlParameter[] parameters = {
                  new MySqlParameter("rid", MySqlDbType.Int32),
					new MySqlParameter("rname", MySqlDbType.VarChar),
					new MySqlParameter("rprice", MySqlDbType.Decimal),
					new MySqlParameter("rextend", MySqlDbType.VarChar) ,
                    new MySqlParameter("rextend1", MySqlDbType.VarChar)//扩展字段
            };
            parameters[0].Value = model.id;
            parameters[1].Value = model.name;
            parameters[2].Value = model.price;
            parameters[3].Value = model.extend;
            parameters[4].Value = model.extend1;
            string procName = "ExtraPayment_ADD_WBM";
            // The return value comes from the DataSet, as in the hardware inserts: null gives 0, a
            // first cell of "0" gives 1, and any other first cell gives 0.
            DataSet DS = DbHelperMySQL.RunProcedureSW(procName, out int result, parameters);
            if (DS == null)
            {
                return 0;
            }
            else
            {
                if (DS.Tables[0].Rows[0][0].ToString() == "0")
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
        /// 额外支付提交
        /// </summary>
        /// <param name="devAdr"></param>
        /// <param name="paymentId"></param>
        /// <param name="price"></param>
        /// <param name="userCode"></param>
        /// <returns></returns>
        public int Add_ExtraPaymentSubmit(string devAdr, string paymentId, string price, string userCode)
        {
            // Records one extra-payment submission for a device and a user. The price arrives as
            // text and is converted before anything is sent.
            MySqlParameter[] parameters = {
                    new MySqlParameter("rdevAdr", MySqlDbType.VarChar),
					new MySqlParameter("rpaymentId", MySqlDbType.VarChar),
					new MySqlParameter("rprice", MySqlDbType.Decimal),
					new MySqlParameter("ruserCode", MySqlDbType.VarChar)     
            };
            parameters[0].Value = devAdr;
            parameters[1].Value = paymentId;
            // decimal.Parse uses the current culture and runs before the database call. Text such
            // as "abc" throws FormatException and null throws ArgumentNullException, and neither
            // is caught here. Under a culture whose decimal separator is a dot, "12.50" becomes
            // 12.50m.
            parameters[2].Value =decimal.Parse( price);
            parameters[3].Value = userCode;
            string procName = "ExtraPaymentRecord_ADD_WBM";
            // Same result mapping as the other inserts, and it relies on the procedure returning
            // at least one row in the same way.
            DataSet DS = DbHelperMySQL.RunProcedureSW(procName, out int result, parameters);
            if (DS == null)
            {
                return 0;
            }
            else
            {
                if (DS.Tables[0].Rows[0][0].ToString() == "0")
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
        /// Returns one page of extra-payment items filtered by name. How page and pageSize turn
        /// into an offset is decided inside the procedure. The DataSet is returned as the helper
        /// gives it, including null, with no row check.
        /// </summary>
        public DataSet GetList_ExtraPayment(string name, int page, int pageSize)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rname", MySqlDbType.VarChar),
					new MySqlParameter("rpage", MySqlDbType.Int32),
					new MySqlParameter("rpageSize", MySqlDbType.Int32)
			};
            parameters[0].Value = name;
            parameters[1].Value = page; 
            parameters[2].Value = pageSize;
            string procName = "ExtraPayment_GetList_WBM";
            return DbHelperMySQL.RunProcedureSW(procName, out int result, parameters);
        }
        /// <summary>
        /// 通过查询语句获取自缴费机状态
        /// </summary>
        /// <param name="devId">设备编号</param>
        /// <param name="page">页数</param>
        /// <param name="pageSize">条数</param>
        /// <returns></returns>
        public  DataSet GetStatusOfPayStation( string devId, int page, int pageSize)
        {
            // Passes a device id and paging values to the status procedure and returns its DataSet
            // unchanged. Filtering and paging are done inside the procedure.
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevId", MySqlDbType.VarChar),
					new MySqlParameter("rpage", MySqlDbType.Int32),
					new MySqlParameter("rpageSize", MySqlDbType.Int32)
			};
            parameters[0].Value =  devId ;
            parameters[1].Value = page;
            parameters[2].Value = pageSize;
            string procName = "PayStation_GetHardwareStatusListByPage_ZZW";
            return DbHelperMySQL.RunProcedureSW(procName, out int result, parameters);
        }
        /// <summary>
        /// 获取该设备的交易流水
        /// </summary>
        /// <param name="devId"></param>
        /// <returns></returns>
        public DataSet PayStationByCurrency(string devId)
        {
            // The devId argument is bound to the procedure parameter named rdevAdr. This is the
            // only value sent, and the result is returned unchanged.
            MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar)
			};
            parameters[0].Value = devId;
            string procName = "PayStationByCurrency_WBM";
            return DbHelperMySQL.RunProcedureSW(procName, out int result, parameters);
        }
        /// <summary>
        /// 获取额外收费的支付记录 
        /// </summary>
        /// <param name="userCode"></param>
        /// <param name="devAdr"></param>
        /// <param name="page"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataSet GetRecord_ExtraPayment(string userCode,string devAdr,int page,int pageSize)
        {
            // Filters payment records by user code and device address together, with paging. All
            // four values go to the procedure as they are, and matching and empty-value handling
            // happen there.
            MySqlParameter[] parameters = {
					new MySqlParameter("ruserCode", MySqlDbType.VarChar),
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar),
                    new MySqlParameter("rpage", MySqlDbType.Int32),
					new MySqlParameter("rpageSize", MySqlDbType.Int32)
			};
            parameters[0].Value = userCode;
            parameters[1].Value = devAdr;
            parameters[2].Value = page;
            parameters[3].Value = pageSize;
            string procName = "ExtraPayment_GetRecord_WBM";
            return DbHelperMySQL.RunProcedureSW(procName, out int result, parameters);
        }
        /// <summary>
        ///添加额外支付方式
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int GetList_GetRecord(ExtraPayment model)
        {
            // Calls ExtraPayment_ADD_WBM with the same five fields and the same result mapping as
            // Add_ExtraPayment, so by its code it inserts an extra-payment item and does not
            // return records.
            MySqlParameter[] parameters = {
                  new MySqlParameter("rid", MySqlDbType.Int32),
					new MySqlParameter("rname", MySqlDbType.VarChar),
					new MySqlParameter("rprice", MySqlDbType.Decimal),
					new MySqlParameter("rextend", MySqlDbType.VarChar) ,
                    new MySqlParameter("rextend1", MySqlDbType.VarChar)//扩展字段
            };
            parameters[0].Value = model.id;
            parameters[1].Value = model.name;
            parameters[2].Value = model.price;
            parameters[3].Value = model.extend;
            parameters[4].Value = model.extend1;
            string procName = "ExtraPayment_ADD_WBM";
            DataSet DS = DbHelperMySQL.RunProcedureSW(procName, out int result, parameters);
            if (DS == null)
            {
                return 0;
            }
            else
            {
                if (DS.Tables[0].Rows[0][0].ToString() == "0")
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
        #endregion

        /// <summary>
        /// An unpaged lookup with four filters. Parameter sizes are set (20, 50, 20, 10), so the
        /// declared lengths travel with the values. Whether an empty filter matches everything is
        /// decided by the procedure.
        /// </summary>
        public DataSet GetList(string name, string SerialNumber, string ParkingAreaID, string Type)
        {


            MySqlParameter[] parameters = {
					new MySqlParameter("rname", MySqlDbType.VarChar,20),
					new MySqlParameter("rSerialNumber", MySqlDbType.VarChar,50),
					new MySqlParameter("rParkingAreaID", MySqlDbType.VarChar,20),
					new MySqlParameter("rType", MySqlDbType.VarChar,10)
			};
            parameters[0].Value = name;
            parameters[1].Value = SerialNumber;
            parameters[2].Value = ParkingAreaID;
            parameters[3].Value = Type;

            string procName = "PayStation_GetList_ZL";
            return DbHelperMySQL.RunProcedureSW(procName, out int result, parameters);
        }

        #region  地面停车场管理信息统计功能更新
        /// <summary>
        /// Same filters as GetList, plus a ParkID that narrows the list to one park. The ParkID
        /// parameter has no declared size.
        /// </summary>
        public DataSet GetListByParkID(string name, string SerialNumber, string ParkingAreaID, string Type, string ParkID)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rname", MySqlDbType.VarChar,20),
					new MySqlParameter("rSerialNumber", MySqlDbType.VarChar,50),
					new MySqlParameter("rParkingAreaID", MySqlDbType.VarChar,20),
					new MySqlParameter("rType", MySqlDbType.VarChar,10),
                    new MySqlParameter("rParkID", MySqlDbType.VarChar)
                    
			};
            
            parameters[0].Value = name;
            parameters[1].Value = SerialNumber;
            parameters[2].Value = ParkingAreaID;
            parameters[3].Value = Type;
            parameters[4].Value = ParkID;

            string procName = "PayStation_GetListByParkID_ZZW";
            return DbHelperMySQL.RunProcedureSW(procName, out int result, parameters);
        }
        #endregion
        /// <summary>
        /// Updates the record keyed by PayStationID. Success here comes from RunProcedure's integer
        /// return rather than from a DataSet: exactly 1 gives 1, and 0, 2 or any other value gives
        /// 0.
        /// </summary>
        public int UpdateTckInInfo(PMS.Model.hardwareSetting.PayStation model)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rPayStationID", MySqlDbType.VarChar,50),
					new MySqlParameter("rName", MySqlDbType.VarChar,50),
					new MySqlParameter("rSerialNumber", MySqlDbType.VarChar,50),
					new MySqlParameter("rType", MySqlDbType.VarChar,10),
					new MySqlParameter("rParkingAreaID", MySqlDbType.VarChar,20),
					new MySqlParameter("rHeartbeatInterval", MySqlDbType.Int32),
					new MySqlParameter("rLeaveTm", MySqlDbType.Int32)
			};
            parameters[0].Value = model.PayStationID;
            parameters[1].Value = model.Name;
            parameters[2].Value = model.SerialNumber;
            parameters[3].Value = model.Type;
            parameters[4].Value = model.ParkingAreaID;
            parameters[5].Value = model.HeartbeatInterval;
            parameters[6].Value = model.LeaveTm;

            string procName = "PayStation_Update_ZL";
            // The out result is overwritten in both branches, so only the helper's return value
            // affects the outcome.
            if (DbHelperMySQL.RunProcedure(procName, out int result, parameters) == 1)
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
        /// Deletes by PayStationID and returns true only when the helper's return value is exactly
        /// 1.
        /// </summary>
        public bool DeleteTckInInfo(string id)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rPayStationID", MySqlDbType.VarChar,50)
			 };
            parameters[0].Value = id;
            string procName = "PayStation_Delete_ZL";
            if (DbHelperMySQL.RunProcedure(procName, out int result, parameters) == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.hardwareSetting.PayStation GetModel(string PaystationID)
        {
   
            // The try covers both the query and DataRowToModel. A missing column, or a non-numeric
            // State, LeaveTm or IsCenter, is therefore logged and returned as null, just like a
            // pay station that is not found. Callers cannot tell these two cases apart.
            try
            {
                MySqlParameter[] parameters = {
					new MySqlParameter("rPayStationID", MySqlDbType.VarChar,50)
			};
                parameters[0].Value = PaystationID;
                string procName = "PayStation_GetModel_TY";
                DataSet DS = DbHelperMySQL.RunProcedure(procName, parameters, "ds");
                // Only the first row is used; any further rows the procedure returns are ignored.
                if (DS.Tables[0].Rows.Count > 0)
                {
                   
                        DataRow DR = (DataRow)DS.Tables[0].Rows[0];
                        return DataRowToModel(DR);
                    
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                Common.ExLog.ExceptionLog(ex.ToString());
                return null;
            }
        }
        /// <summary>
        /// Sends a heartbeat for one pay station through Paystation_Heartbeat_TY. It returns 1 only
        /// when the helper returns exactly 1.
        /// </summary>
        public int Update(string PaystationID)
        {
            MySqlParameter[] parameters = {
					new MySqlParameter("rPayStationID", MySqlDbType.VarChar,50)
			};
            parameters[0].Value = PaystationID;
            string procName = "Paystation_Heartbeat_TY";
            if (DbHelperMySQL.RunProcedure(procName, out int result, parameters) == 1)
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
        /// 更新出入口状态
        /// </summary>
        /// <param name="PaystationID"></param>
        /// <param name="State"></param>
        /// <returns></returns>
        public int UpdateState(string PaystationID, string State)
        {

            // The state text is bound to rHardwareStatus with a size of 50. Success follows the
            // same rule as UpdateTckInInfo: exactly 1 from the helper gives 1, and anything else
            // gives 0.
            MySqlParameter[] parameters = {
					new MySqlParameter("rPayStationID", MySqlDbType.VarChar,50),
                    new MySqlParameter("rHardwareStatus", MySqlDbType.VarChar,50)
			};
            parameters[0].Value = PaystationID;
            parameters[1].Value = State;
            string procName = "PayStationState_Update_TY";
            if (DbHelperMySQL.RunProcedure(procName, out int result, parameters) == 1)
            {
                result = 1;
            }
            else
            {
                result = 0;
            }
            return result;
        }


        #region 【增加显示设备的IP】
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PMS.Model.hardwareSetting.PayStation GetModel(string devAdr, int isCenter)
        {

            try
            {
                // Looks up a pay station by device address together with the center flag. isCenter
                // is bound as a 16-bit integer parameter.
                MySqlParameter[] parameters = {
					new MySqlParameter("rdevAdr", MySqlDbType.VarChar,20),
                     new MySqlParameter("risCenter", MySqlDbType.Int16)
			};
                parameters[0].Value = devAdr;
                parameters[1].Value = isCenter;
                PMS.Model.hardwareSetting.PayStation model = new PMS.Model.hardwareSetting.PayStation();

                string procName = "PayStation_GetModelByDevAdr_Tao";
          

                // Handles not-found and failure the same way as the single-argument GetModel: no
                // rows gives null, and any exception is logged and gives null.
                DataSet DS = DbHelperMySQL.RunProcedure(procName, parameters, "ds");
                if (DS.Tables[0].Rows.Count > 0)
                {

                    DataRow DR = (DataRow)DS.Tables[0].Rows[0];
                    return DataRowToModel(DR);

                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                Common.ExLog.ExceptionLog(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Copies nine columns into a new model. Name, HeartbeatInterval, DelState and DevIP are
        /// not read, so they keep the values the model's constructor gives them. A column name
        /// missing from the row throws ArgumentException. State, LeaveTm and IsCenter go through
        /// int.Parse: "3" becomes 3, while a DBNull cell turns into an empty string through
        /// ToString and throws FormatException. This method does not catch anything, so the
        /// caller's try block decides what happens.
        /// </summary>
        public PMS.Model.hardwareSetting.PayStation DataRowToModel(DataRow dataRow)
        {
            PMS.Model.hardwareSetting.PayStation model = new PMS.Model.hardwareSetting.PayStation();

            model.ParkInfoID = dataRow["ParkInfoID"].ToString();
            model.ParkingAreaID = dataRow["ParkingAreaID"].ToString();
            model.PayStationID = dataRow["PayStationID"].ToString();
            model.SerialNumber = dataRow["SerialNumber"].ToString();
            model.State = int.Parse(dataRow["State"].ToString());
            model.Type = dataRow["Type"].ToString();
            model.LeaveTm = int.Parse(dataRow["LeaveTm"].ToString());
            model.IsCenter = int.Parse(dataRow["IsCenter"].ToString());
            model.HardwareStatus = dataRow["HardwareStatus"].ToString();

            return model;
        }

        /// <summary>
        /// Finds a pay station by its IP address and builds the model from the first row. As in
        /// both GetModel methods, no rows, a parse failure or a query error all return null, and
        /// the error is logged.
        /// </summary>
        public PMS.Model.hardwareSetting.PayStation GetPayStationInfo(string devIP)
        {
            try
            {
                MySqlParameter[] parameters = {
					 new MySqlParameter("rdevIP", MySqlDbType.VarChar,20)
			       };
                parameters[0].Value = devIP;

                string procName = "PayStation_GetModelByIP_Tao";

                DataSet DS = DbHelperMySQL.RunProcedure(procName, parameters, "ds");
                // Only the first matching row is used, so if several pay stations share an IP the
                // procedure's row order decides which one is returned.
                if (DS.Tables[0].Rows.Count > 0)
                {

                    DataRow DR = (DataRow)DS.Tables[0].Rows[0];

                    return DataRowToModel(DR);

                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                Common.ExLog.ExceptionLog(ex.ToString());
                return null;
            }
        }
        #endregion
    }
}
