/*
 * Passes device fault and state data to MySQL stored procedures and turns each procedure's status
 * code into a result. AddFaultMsg sends a fault for a device. DealFaultMsg sends a fault ID with a
 * user code. State sends a device state, and UpdateEmail sends a result for a set of fault IDs.
 * The bool methods return false when the code is 0 and true for any other value. DealFaultMsg uses
 * the other RunProcedure overload and ignores its code.
 */
using MySql.Data.MySqlClient;
using PMS.Common.ErrorFaultMsg;
using PMS.DBUtility;

namespace MySqlDAL.PayStation
{
    public class PayStation_State
    {
        #region 心跳以及状态处理

        /// <summary>
        /// 添加故障
        /// </summary>
        public bool AddFaultMsg(Fault fault, string id, out string outID, string picPath = "", string license = "")
        {
            outID = "";
            MySqlParameter[] parameters = {
                                   new MySqlParameter("rID",MySqlDbType.VarChar,50),
                                   new MySqlParameter("rModuleName",MySqlDbType.VarChar,50),
                                   new MySqlParameter("rFaultMsg",MySqlDbType.VarChar,100),
                                   new MySqlParameter("rpic",MySqlDbType.VarChar,100),
                                   new MySqlParameter("rplate",MySqlDbType.VarChar,20),
                                   new MySqlParameter("rFaultType",MySqlDbType.VarChar,50),
                                   new MySqlParameter("rparkId",MySqlDbType.VarChar,45)
                                      };
            parameters[0].Value = id;
            parameters[1].Value = fault.ModuleName;
            // The message and the serial number share one value joined by "|". For example,
            // FaultMsg "Jam" with SerialNum "A12" is sent as "Jam|A12", so the declared
            // 100-character limit covers both parts plus the separator.
            parameters[2].Value = fault.FaultMsg + "|" + fault.SerialNum;
            // picPath and license default to empty strings, so callers with no picture or plate
            // still send non-null values.
            parameters[3].Value = picPath;
            parameters[4].Value = license;
            parameters[5].Value = fault.FaultType;
            parameters[6].Value = fault.ParkID;
            int code;
            DbHelperMySQL.RunProcedure("FaultMsg_ADD_C_WJ", out code, parameters);
            // Code 0 gives false; any other value, including a negative one, gives true.
            if (code == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public void DealFaultMsg(string FaultMsgID, string userCode, string deviceID = "", string moduleName = "")
        {
            int code;
            MySqlParameter[] parameters = {
                                   new MySqlParameter("rFaultMsgID",MySqlDbType.VarChar,50),
                                   new MySqlParameter("rUserCode", MySqlDbType.VarChar,50),
                                   new MySqlParameter("rDeviceID",MySqlDbType.VarChar,50),
                                   new MySqlParameter("rName",MySqlDbType.VarChar,50)

                                      };
            // The device ID and the module name default to empty strings and are passed as given,
            // so the procedure receives "" rather than NULL when they are omitted.
            parameters[0].Value = FaultMsgID;
            parameters[1].Value = userCode;
            parameters[2].Value = deviceID;
            parameters[3].Value = moduleName;
            // Unlike the other calls in this class, the parameters come before the out code. The
            // code is then discarded, so this method reports no outcome.
            DbHelperMySQL.RunProcedure("FaultMsg_Deal_LK", parameters, out code);
        }

        public bool State(string id, string state)
        {
            int code;
            MySqlParameter[] parameters = {
                                   new MySqlParameter("rID",MySqlDbType.VarChar,50),
                                   new MySqlParameter("rState",MySqlDbType.VarChar,50)
             };
            parameters[0].Value = id;
            parameters[1].Value = state;
            DbHelperMySQL.RunProcedure("State_Update_LK", out code, parameters);
            // Any non-zero code returns true, and code 0 returns false.
            if (code != 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool UpdateEmail(string faultMsgIDs, string result)
        {
            int code;
            MySqlParameter[] parameters = {
                                   new MySqlParameter("rFaulfMsgIDs",MySqlDbType.VarChar,500),
                                   new MySqlParameter("rResult",MySqlDbType.VarChar,10)
             };
            // All fault message IDs travel as one string declared up to 500 characters, and the
            // result is declared up to 10.
            parameters[0].Value = faultMsgIDs;
            parameters[1].Value = result;
            DbHelperMySQL.RunProcedure("FaultMsg_Email_UPDATE_LK", out code, parameters);
            if (code != 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
