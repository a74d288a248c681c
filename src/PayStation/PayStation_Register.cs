/*
 * Registers a pay station by serial number and unregisters it by ID, through two stored
 * procedures. Register sends the serial number and version, then reads three output parameters
 * back and returns them as a list of strings in a fixed order. Unregister sends only the ID and
 * returns nothing.
 */
using MySql.Data.MySqlClient;
using PMS.DBUtility;
using System;
using System.Collections.Generic;
using System.Data;

namespace MySqlDAL.PayStation
{
    public class PayStation_Register
    {
        /// <summary> 
        /// 初始化Paystation_Register 表数据
        /// </summary>
        public List<string> Register(string serialNo, string version)
        {
            List<string> str = new List<string>();
            int code;
            MySqlParameter[] parameters =
            {
                new MySqlParameter("rSerialNumber",MySqlDbType.VarChar,50),
                new MySqlParameter("rVersion", MySqlDbType.VarChar, 50),
                new MySqlParameter("rID",MySqlDbType.VarChar,50),
                new MySqlParameter("rMT", MySqlDbType.VarChar,50),
                new MySqlParameter("rHeartBeat",MySqlDbType.Int32)
             };
            parameters[0].Value = serialNo;
            parameters[1].Value = version;
            // The last three parameters are outputs filled by Paystation_Register_LK, so they hold
            // values only after RunProcedure returns.
            parameters[2].Direction = ParameterDirection.Output;
            parameters[3].Direction = ParameterDirection.Output;
            parameters[4].Direction = ParameterDirection.Output;
            DbHelperMySQL.RunProcedure("Paystation_Register_LK", out code, parameters);
            // The list always has three entries: index 0 is the ID, index 1 is rMT and index 2 is
            // the heartbeat. DBNull becomes "" for the first two and "0" for the heartbeat, so a
            // caller that parses index 2 as a number gets 0.
            str.Add(parameters[2].Value == DBNull.Value ? "" : (string)parameters[2].Value);
            str.Add(parameters[3].Value == DBNull.Value ? "" : Convert.ToString(parameters[3].Value));
            str.Add(parameters[4].Value == DBNull.Value ? "0" : Convert.ToString(parameters[4].Value));
            return str;
        }
        /// <summary>
        /// 删除一条数据设备数据
        /// </summary>
        /// <param name="ID"></param>
        public void Unregister(string ID)
        {
            int code;

            MySqlParameter[] parameters = {
                    new MySqlParameter("rID",MySqlDbType.VarChar,50)
                                     };
            parameters[0].Value = ID;
            // The status code is not examined, so the caller gets no signal about the outcome.
            DbHelperMySQL.RunProcedure("Paystation_Unregister_LK", out code, parameters);

        }
    }
}
