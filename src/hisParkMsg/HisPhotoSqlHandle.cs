/*
 * Looks up historical parking photo records by running one MySQL stored procedure for each record
 * kind. Each method builds a typed parameter array from its filter arguments and returns the
 * single result table. Every method follows the same three steps: declare the parameters with
 * names, types and sizes, fill their values by array index, then pass the array and a procedure
 * name to DbHelperMySQL.RunProcedure and take the table named "ds" from the returned DataSet. The
 * methods hold no fields and share nothing but that helper, so they can be called in any order.
 * Several pairs take identical parameter lists and differ only in the procedure they call.
 */
using MySql.Data.MySqlClient;
using PMS.DBUtility;
using System;
using System.Data;

namespace MySqlDAL.hisParkMsg
{
    /// <summary>
    /// Implements the history photo lookup contract declared in the IDAL layer, so callers that
    /// hold the interface reach these MySQL procedures without using the MySQL parameter types
    /// themselves.
    /// </summary>
    public class HisPhotoSqlHandle : IDAL.hisParkMsg.IHisPhotoSqlHandle
    {
        /// <summary>
        /// 临时卡入场出场记录表 GetTmpCdInOutInfoHisPhotoInfo
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="outDevName"></param>
        /// <param name="outTmBgTm"></param>
        /// <param name="outTmEndTm"></param>
        /// <param name="tikcodehis"></param>
        /// <returns></returns>
        public DataTable GetTmpCdInOutInfoHisPhotoInfo(string cdCode, string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName, DateTime outTmBgTm, DateTime outTmEndTm, string tikcodehis)
        {
            // Eight parameters, in the order the values are filled below: card code, in-device
            // name, in-time range, out-device name, out-time range and ticket code. Codes are
            // declared with size 50 and device names with size 10, and each time bound uses the
            // Datetime type so the DateTime arguments are assigned as they are.
            MySqlParameter[] parameters =
            {
                new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
                new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                new MySqlParameter("rinTmBgTm", MySqlDbType.Datetime),
                new MySqlParameter("rinTmEndTm", MySqlDbType.Datetime),
                new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
                new MySqlParameter("routTmBgTm", MySqlDbType.Datetime),
                new MySqlParameter("routTmEndTm", MySqlDbType.Datetime),
                new MySqlParameter("rticketcode", MySqlDbType.VarChar,50)
            };
            // Values are set by position, so index 0 must stay the rcdCode entry. Inserting a
            // parameter into the array above shifts every later index; adding one at position 1,
            // for example, would write inDevName into the slot that the in-time start should fill.
            parameters[0].Value = cdCode;
            parameters[1].Value = inDevName;
            parameters[2].Value = inTmBgTm;
            parameters[3].Value = inTmEndTm;
            parameters[4].Value = outDevName;
            parameters[5].Value = outTmBgTm;
            parameters[6].Value = outTmEndTm;
            // The ticket code arrives as tikcodehis and goes into the last slot, rticketcode, at
            // index 7.
            parameters[7].Value = tikcodehis;
            // The third argument names the table inside the returned DataSet, and Tables["ds"]
            // looks the table up by that same name. If the two strings stop matching, the
            // DataTableCollection indexer returns null instead of the rows.
            return DbHelperMySQL.RunProcedure("TmpCdInOutInfoHis_GetPhotoList_Li", parameters, "ds").Tables["ds"];
        }

        /// <summary>
        /// 临时卡出场记录表 GetTmpCdInOutInfoHisPhotoInfo
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="outDevName"></param>
        /// <param name="outTmBgTm"></param>
        /// <param name="outTmEndTm"></param>
        /// <param name="tikcodehis"></param>
        /// <returns></returns>
        public DataTable GetTmpCdInOutInfoHisPhotoInAreaInfo(string cdCode, string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName, DateTime outTmBgTm, DateTime outTmEndTm, string tikcodehis)
        {
            // Same eight names, types, sizes and order as the temp card in/out query above; only
            // the procedure name at the return differs, which lets a caller switch between the two
            // methods with the same arguments.
            MySqlParameter[] parameters =
            {
                new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
                new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                new MySqlParameter("rinTmBgTm", MySqlDbType.Datetime),
                new MySqlParameter("rinTmEndTm", MySqlDbType.Datetime),
                new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
                new MySqlParameter("routTmBgTm", MySqlDbType.Datetime),
                new MySqlParameter("routTmEndTm", MySqlDbType.Datetime),
                new MySqlParameter("rticketcode", MySqlDbType.VarChar,50)
            };
            // Indexes 0 to 7 mirror the assignments in the in/out query, with the ticket code last
            // at index 7.
            parameters[0].Value = cdCode;
            parameters[1].Value = inDevName;
            parameters[2].Value = inTmBgTm;
            parameters[3].Value = inTmEndTm;
            parameters[4].Value = outDevName;
            parameters[5].Value = outTmBgTm;
            parameters[6].Value = outTmEndTm;
            parameters[7].Value = tikcodehis;
            // The in-area rows come back through the same "ds" table lookup used by every method
            // here.
            return DbHelperMySQL.RunProcedure("TmpCdInoutInAreaInfoHis_GetPhotoList_ZL", parameters, "ds").Tables["ds"];
        }

        /// <summary>
        /// 月卡入场出场记录表 GetMonCdInOutInfoHisPhotoInfo
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="inDevName"></param>
        /// <param name="addr"></param>
        /// <param name="userName"></param>
        /// <param name="carNo"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="outDevName"></param>
        /// <param name="outTmBgTm"></param>
        /// <param name="outTmEndTm"></param>
        /// <returns></returns>
        public DataTable GetMonCdInOutInfoHisPhotoInfo(string cdCode, string inDevName, string addr, string userName, string carNo, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName, DateTime outTmBgTm, DateTime outTmEndTm)
        {
            // Ten parameters. Address (size 100), user name (20) and car number (20) filters sit
            // between the in-device name and the in-time range, so the time bounds and the
            // out-device name occupy indexes 5 to 9 rather than 2 to 6 as in the temp card
            // queries.
            MySqlParameter[] parameters =
            {
                new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
                new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                new MySqlParameter("rADdr", MySqlDbType.VarChar,100),
                new MySqlParameter("ruserName", MySqlDbType.VarChar,20),
                new MySqlParameter("rcarNo", MySqlDbType.VarChar,20),
                new MySqlParameter("rinTmBgTm", MySqlDbType.Datetime),
                new MySqlParameter("rinTmEndTm", MySqlDbType.Datetime),
                new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
                new MySqlParameter("routTmBgTm", MySqlDbType.Datetime),
                new MySqlParameter("routTmEndTm", MySqlDbType.Datetime)
            };
            // Trace of the shift: addr, userName and carNo take indexes 2, 3 and 4, which pushes
            // inTmBgTm to 5 and inTmEndTm to 6. The out-device name and the out-time range then
            // fill 7, 8 and 9.
            parameters[0].Value = cdCode;
            parameters[1].Value = inDevName;
            parameters[2].Value = addr;
            parameters[3].Value = userName;
            parameters[4].Value = carNo;
            parameters[5].Value = inTmBgTm;
            parameters[6].Value = inTmEndTm;
            parameters[7].Value = outDevName;
            parameters[8].Value = outTmBgTm;
            parameters[9].Value = outTmEndTm;
            // A different procedure name is the only thing separating this query from the in-area
            // one below, which shares this exact parameter list.
            return DbHelperMySQL.RunProcedure("MonCdInOutInfoHis_GetPhotoList_Tao", parameters, "ds").Tables["ds"];
        }

        /// <summary>
        /// 月卡入场出场记录表 GetMonCdInOutInfoHisPhotoInfo
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="inDevName"></param>
        /// <param name="addr"></param>
        /// <param name="userName"></param>
        /// <param name="carNo"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="outDevName"></param>
        /// <param name="outTmBgTm"></param>
        /// <param name="outTmEndTm"></param>
        /// <returns></returns>
        public DataTable GetMonCdInOutInAreaInfoHisPhotoInfo(string cdCode, string inDevName, string addr, string userName, string carNo, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName, DateTime outTmBgTm, DateTime outTmEndTm)
        {
            // Identical list to the monthly in/out query above: card code, in-device name,
            // address, user name, car number, then the in and out filters.
            MySqlParameter[] parameters =
            {
                 new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
                new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                new MySqlParameter("rADdr", MySqlDbType.VarChar,100),
                new MySqlParameter("ruserName", MySqlDbType.VarChar,20),
                new MySqlParameter("rcarNo", MySqlDbType.VarChar,20),
                new MySqlParameter("rinTmBgTm", MySqlDbType.Datetime),
                new MySqlParameter("rinTmEndTm", MySqlDbType.Datetime),
                new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
                new MySqlParameter("routTmBgTm", MySqlDbType.Datetime),
                new MySqlParameter("routTmEndTm", MySqlDbType.Datetime)
            };
            // Assignment order matches the array above index for index, so the two monthly methods
            // pass the same arguments in the same slots.
            parameters[0].Value = cdCode;
            parameters[1].Value = inDevName;
            parameters[2].Value = addr;
            parameters[3].Value = userName;
            parameters[4].Value = carNo;
            parameters[5].Value = inTmBgTm;
            parameters[6].Value = inTmEndTm;
            parameters[7].Value = outDevName;
            parameters[8].Value = outTmBgTm;
            parameters[9].Value = outTmEndTm;
            // Same "ds" table name as the other methods, so the returned table is looked up the
            // same way.
            return DbHelperMySQL.RunProcedure("MonCdInOutInAreaInfoHis_GetPhotoList_Tao", parameters, "ds").Tables["ds"];
        }

        /// <summary>
        /// 收费停车记录表 GetTckBargainInfoHisPhotoInfo
        /// </summary>
        /// <param name="tckCode"></param>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="outDevName"></param>
        /// <param name="outTmBgTm"></param>
        /// <param name="outTmEndTm"></param>
        /// <returns></returns>
        public DataTable GetTckBargainInfoHisPhotoInfo(string tckCode, string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName, DateTime outTmBgTm, DateTime outTmEndTm)
        {
            // Seven parameters with no ticket code slot. The first one is named rtckCode instead
            // of rcdCode and keeps size 50, followed by the same in and out device and time
            // filters as the temp card queries.
            MySqlParameter[] parameters =
            {
                new MySqlParameter("rtckCode", MySqlDbType.VarChar,50),
                new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                new MySqlParameter("rinTmBgTm", MySqlDbType.Datetime),
                new MySqlParameter("rinTmEndTm", MySqlDbType.Datetime),
                new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
                new MySqlParameter("routTmBgTm", MySqlDbType.Datetime),
                new MySqlParameter("routTmEndTm", MySqlDbType.Datetime)
            };
            // tckCode fills index 0, and indexes 1 to 6 hold the device names and time bounds in
            // the same layout as the temp card methods.
            parameters[0].Value = tckCode;
            parameters[1].Value = inDevName;
            parameters[2].Value = inTmBgTm;
            parameters[3].Value = inTmEndTm;
            parameters[4].Value = outDevName;
            parameters[5].Value = outTmBgTm;
            parameters[6].Value = outTmEndTm;
            // The result table is again taken by the name "ds" passed as the third argument.
            return DbHelperMySQL.RunProcedure("TckBargainInfoHis_GetPhotoList_Li", parameters, "ds").Tables["ds"];
        }

        /// <summary>
        /// 收费停车 GetAddMonCdPersonalHisPhotoInfo
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="outDevName"></param>
        /// <param name="outTmBgTm"></param>
        /// <param name="outTmEndTm"></param>
        /// <returns></returns>
        public DataTable GetAddMonCdPersonalHisPhotoInfo(string cdCode, string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName, DateTime outTmBgTm, DateTime outTmEndTm)
        {
            // Seven parameters laid out like the ticket query, but the first is named rcdNum even
            // though the method argument is cdCode.
            MySqlParameter[] parameters =
            {
                new MySqlParameter("rcdNum", MySqlDbType.VarChar,50),
                new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                new MySqlParameter("rinTmBgTm", MySqlDbType.Datetime),
                new MySqlParameter("rinTmEndTm", MySqlDbType.Datetime),
                new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
                new MySqlParameter("routTmBgTm", MySqlDbType.Datetime),
                new MySqlParameter("routTmEndTm", MySqlDbType.Datetime)
            };
            // cdCode is written into the rcdNum slot, so searching for rcdCode will not lead to
            // this method's first parameter.
            parameters[0].Value = cdCode;
            parameters[1].Value = inDevName;
            parameters[2].Value = inTmBgTm;
            parameters[3].Value = inTmEndTm;
            parameters[4].Value = outDevName;
            parameters[5].Value = outTmBgTm;
            parameters[6].Value = outTmEndTm;
            // Runs the personal added monthly card procedure and returns its "ds" table.
            return DbHelperMySQL.RunProcedure("AddMonCdConsumeInfoPersonalHis_GetPhotoList_Li", parameters, "ds").Tables["ds"];
        }

        /// <summary>
        /// 车位月卡入场出场记录表 GetNumCdInOutInfoHisPhotoInfo
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="inDevName"></param>
        /// <param name="addr"></param>
        /// <param name="userName"></param>
        /// <param name="carNo"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="outDevName"></param>
        /// <param name="outTmBgTm"></param>
        /// <param name="outTmEndTm"></param>
        /// <returns></returns>
        public DataTable GetNumCdInOutInfoHisPhotoInfo(string cdCode, string inDevName, string addr, string userName, string carNo, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName, DateTime outTmBgTm, DateTime outTmEndTm)
        {
            // Same ten-entry list as the two monthly card queries, with address, user name and car
            // number placed before the in-time range.
            MySqlParameter[] parameters =
            {
                new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
                new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                new MySqlParameter("rADdr", MySqlDbType.VarChar,100),
                new MySqlParameter("ruserName", MySqlDbType.VarChar,20),
                new MySqlParameter("rcarNo", MySqlDbType.VarChar,20),
                new MySqlParameter("rinTmBgTm", MySqlDbType.Datetime),
                new MySqlParameter("rinTmEndTm", MySqlDbType.Datetime),
                new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
                new MySqlParameter("routTmBgTm", MySqlDbType.Datetime),
                new MySqlParameter("routTmEndTm", MySqlDbType.Datetime)
            };
            // As in the monthly query, the time bounds start at index 5 because the three text
            // filters occupy indexes 2 to 4.
            parameters[0].Value = cdCode;
            parameters[1].Value = inDevName;
            parameters[2].Value = addr;
            parameters[3].Value = userName;
            parameters[4].Value = carNo;
            parameters[5].Value = inTmBgTm;
            parameters[6].Value = inTmEndTm;
            parameters[7].Value = outDevName;
            parameters[8].Value = outTmBgTm;
            parameters[9].Value = outTmEndTm;
            // Only the procedure name separates this lookup from the monthly card one.
            return DbHelperMySQL.RunProcedure("NumCdInOutInfoHis_GetPhotoList_TW", parameters, "ds").Tables["ds"];
        }

        /// <summary>
        /// 月卡入场缴费记录表 GetMonPsCdInOutInfoHisPhotoInfo
        /// </summary>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="inCarNo"></param>
        /// <param name="addr"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        public DataTable GetMonPsCdInOutInfoHisPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string inCarNo, string addr, string userName)
        {
            // Six parameters with no card code and no out-side filters. The car number is named
            // rinCarNo and comes after the in-time range, ahead of address and user name.
            MySqlParameter[] parameters =
            {
                new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                new MySqlParameter("rinTmBgTm", MySqlDbType.Datetime),
                new MySqlParameter("rinTmEndTm", MySqlDbType.Datetime),
                new MySqlParameter("rinCarNo", MySqlDbType.VarChar,20),
                new MySqlParameter("rADdr", MySqlDbType.VarChar,100),
                new MySqlParameter("ruserName", MySqlDbType.VarChar,20)
            };
            // The in-device name takes index 0 and the time range indexes 1 and 2, unlike the card
            // queries, where a card code takes index 0.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            // inCarNo goes to index 3, then addr to 4 and userName to 5, matching the array order
            // above.
            parameters[3].Value = inCarNo;
            parameters[4].Value = addr;
            parameters[5].Value = userName;
            // Returns the "ds" table from the monthly card payment photo procedure.
            return DbHelperMySQL.RunProcedure("MonCdPsPhotoInfoHis_GetList_TY", parameters, "ds").Tables["ds"];
        }

        /// <summary>
        /// 车位月卡入场缴费记录表 GetNumPsCdInOutInfoHisPhotoInfo
        /// </summary>
        /// <param name="inDevName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="inCarNo"></param>
        /// <param name="addr"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        public DataTable GetNumPsCdInOutInfoHisPhotoInfo(string inDevName, DateTime inTmBgTm, DateTime inTmEndTm, string inCarNo, string addr, string userName)
        {
            // Same six names, types and order as the monthly payment query above, so both methods
            // accept the same argument list.
            MySqlParameter[] parameters =
            {
               new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                new MySqlParameter("rinTmBgTm", MySqlDbType.Datetime),
                new MySqlParameter("rinTmEndTm", MySqlDbType.Datetime),
                new MySqlParameter("rinCarNo", MySqlDbType.VarChar,20),
                new MySqlParameter("rADdr", MySqlDbType.VarChar,100),
                new MySqlParameter("ruserName", MySqlDbType.VarChar,20)
            };
            // Indexes 0 to 5 follow the array exactly as in the monthly payment method.
            parameters[0].Value = inDevName;
            parameters[1].Value = inTmBgTm;
            parameters[2].Value = inTmEndTm;
            parameters[3].Value = inCarNo;
            parameters[4].Value = addr;
            parameters[5].Value = userName;
            // Only the procedure name differs from the monthly payment lookup.
            return DbHelperMySQL.RunProcedure("NumCdPsPhotoInfoHis_GetList_MXX", parameters, "ds").Tables["ds"];
        }

        /// <summary>
        /// VIP出场记录表 GetVIPCdInOutInfoHisPhotoInfo
        /// </summary>
        /// <param name="cdCode"></param>
        /// <param name="inDevName"></param>
        /// <param name="userName"></param>
        /// <param name="inTmBgTm"></param>
        /// <param name="inTmEndTm"></param>
        /// <param name="outDevName"></param>
        /// <param name="outTmBgTm"></param>
        /// <param name="outTmEndTm"></param>
        /// <returns></returns>
        public DataTable GetVIPCdInOutInfoHisPhotoInfo(string cdCode, string inDevName, string userName, DateTime inTmBgTm, DateTime inTmEndTm, string outDevName, DateTime outTmBgTm, DateTime outTmEndTm)
        {
            // Eight parameters. The user name comes third, directly after the in-device name, and
            // there is no address or car number filter.
            MySqlParameter[] parameters =
            {
                new MySqlParameter("rcdCode", MySqlDbType.VarChar,50),
                new MySqlParameter("rinDevName", MySqlDbType.VarChar,10),
                new MySqlParameter("ruserName", MySqlDbType.VarChar,20),
                new MySqlParameter("rinTmBgTm", MySqlDbType.Datetime),
                new MySqlParameter("rinTmEndTm", MySqlDbType.Datetime),
                new MySqlParameter("routDevName", MySqlDbType.VarChar,10),
                new MySqlParameter("routTmBgTm", MySqlDbType.Datetime),
                new MySqlParameter("routTmEndTm", MySqlDbType.Datetime)
            };
            // userName takes index 2, so the in-time range sits at 3 and 4 and the out side at 5
            // to 7. In the monthly query userName is index 3, after addr, so copying assignments
            // between the two methods would misplace the values.
            parameters[0].Value = cdCode;
            parameters[1].Value = inDevName;
            parameters[2].Value = userName;
            parameters[3].Value = inTmBgTm;
            parameters[4].Value = inTmEndTm;
            parameters[5].Value = outDevName;
            parameters[6].Value = outTmBgTm;
            parameters[7].Value = outTmEndTm;
            // The VIP out-photo rows come back through the same "ds" table lookup.
            return DbHelperMySQL.RunProcedure("VIPCdOutPhotoInfoHis_GetList_Tao", parameters, "ds").Tables["ds"];
        }
    }
}
