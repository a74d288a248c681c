/*
 * Each method sends a device ID, and in two cases a second ID, to one stored procedure per kind of
 * configuration data. Every method passes the device ID as rpcAdr and calls the DataSet-returning
 * RunProcedure overload. Each one discards the result, so none of them reports success or what
 * changed. The methods share no state, and the code imposes no order in which they must be called.
 */
using MySql.Data.MySqlClient;
using PMS.DBUtility;

namespace MySqlDAL.PayStation
{
    public class PayStation_UpdateConfig
    {
        /// <summary>
        /// 更新该设备PcInfo下载状态
        /// </summary>
        /// <param name="ID"></param>
        public void PcInfoUpdate(string ID)
        {
            // The argument is called ID, but it is sent under the parameter name rpcAdr, so that
            // name is what the procedure receives.
            MySqlParameter[] parameters = {
                                   new MySqlParameter("rpcAdr",MySqlDbType.VarChar,50)
                                      };
            parameters[0].Value = ID;

            // The returned DataSet is ignored; "ds" only names the table it would hold.
            DbHelperMySQL.RunProcedure("PcInfo_Change_IsDown_LK", parameters, "ds");
        }
        /// <summary>
        /// 为该设备添加ConfigurationInfo数据
        /// </summary>
        /// <param name="ID"></param>
        public void ConfigurationInfoUpdate(string ID)
        {
            MySqlParameter[] parameters = {
                                   new MySqlParameter("rpcAdr",MySqlDbType.VarChar,50)
                                      };
            parameters[0].Value = ID;
            DbHelperMySQL.RunProcedure("ConfigurationInfo_Add_PcAdr_LK", parameters, "ds");
        }
        /// <summary>
        /// 为该设备添加InitTktInfo数据
        /// </summary>
        /// <param name="ID"></param>
        public void InitTckInfoUpdate(string ID)
        {
            MySqlParameter[] parameters = {
                                   new MySqlParameter("rpcAdr",MySqlDbType.VarChar,50)
                                      };
            parameters[0].Value = ID;
            DbHelperMySQL.RunProcedure("InitTktInfo_Add_PcAdr_LK", parameters, "ds");
        }
        /// <summary>
        /// 为该设备添加SlipFormation数据
        /// </summary>
        /// <param name="ID"></param>
        public void SlipFormationUpdate(string ID, string SlipID)
        {
            MySqlParameter[] parameters = {
                                   new MySqlParameter("rpcAdr",MySqlDbType.VarChar,50),
                                   new MySqlParameter("rSlipID",MySqlDbType.VarChar,50)

                                      };
            // SlipID is sent as rSlipID next to the device ID, so the procedure receives both
            // values.
            parameters[0].Value = ID;
            parameters[1].Value = SlipID;
            DbHelperMySQL.RunProcedure("SlipFormation_Add_PcAdr_LK", parameters, "ds");
        }
        /// <summary>
        /// 为该设备添加TicketFormat数据
        /// </summary>
        /// <param name="ID"></param>
        public void TicketFormate(string ID, string ticketID)
        {
            MySqlParameter[] parameters = {
                                   new MySqlParameter("rpcAdr",MySqlDbType.VarChar,50),
                                   new MySqlParameter("rTicketID",MySqlDbType.VarChar,50)
                                      };
            // ticketID is sent as rTicketID next to the device ID. Both are declared up to 50
            // characters, the same limit as every ID in this class.
            parameters[0].Value = ID;
            parameters[1].Value = ticketID;
            DbHelperMySQL.RunProcedure("TicketFormat_Add_PcAdr_LK", parameters, "ds");
        }
        /// <summary>
        /// 为该设备添加IcInitInfo数据
        /// </summary>
        /// <param name="ID"></param>
        public void ICInit(string ID)
        {
            MySqlParameter[] parameters = {
                                   new MySqlParameter("rpcAdr",MySqlDbType.VarChar,50)
                                      };
            parameters[0].Value = ID;
            DbHelperMySQL.RunProcedure("IcInitInfo_Add_PcAdr_LK", parameters, "ds");
        }
        /// <summary>
        /// 为该设备添加DevModuleEnable数据
        /// </summary>
        /// <param name="ID"></param>
        public void DevModuleEnable(string ID)
        {
            MySqlParameter[] parameters = {
                                   new MySqlParameter("rpcAdr",MySqlDbType.VarChar,50)
                                      };
            parameters[0].Value = ID;
            DbHelperMySQL.RunProcedure("DevModuleEnable_Add_PcAdr_LK", parameters, "ds");
        }
    }
}
