/*
 * Supplies filter lists and search results for card and vehicle in/out views from MySQL. The four
 * list methods run fixed SELECTs through DbHelperMySQL.Query and then append extra rows after the
 * database rows. The three search methods copy fields of a UserInOutView model into positional
 * MySqlParameter arrays, call a named procedure through DbHelperMySQL.RunProcedure and return the
 * first result table. Two of them also hand back a second table through a ref argument. The search
 * methods catch every exception and return null, so callers must test for null.
 */
namespace MySqlDAL.nowParkMsg {
    using IDAL.nowParkMsg;
    using MySql.Data.MySqlClient;
    using PMS.DBUtility;
    using PMS.Model.nowParkMsg;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    /// NowUserIOViewHandle 的简要说明
    /// </summary>
    public class NowUserIOViewHandle : INowUserIOViewHandle {
        /// <summary>
        /// Returns devName for each DevConnDevInfo row tagged 出票机, then appends one row holding an
        /// empty string, so the table always has one row more than the matches, even when none
        /// match.
        /// </summary>
        public DataTable GetInDev() {
            DataTable dt = DbHelperMySQL.Query("SELECT devName FROM DevConnDevInfo WHERE devTag='出票机'").Tables[0];
            dt.Rows.Add(new object[] { "" });
            return dt;
        }

        /// <summary>
        /// Works like GetInDev but for devices tagged 验票机, again with one trailing empty row.
        /// </summary>
        public DataTable GetOutDev() {
            DataTable dt = DbHelperMySQL.Query("SELECT devName FROM DevConnDevInfo WHERE devTag='验票机'").Tables[0];
            dt.Rows.Add(new object[] { "" });
            return dt;
        }

        /// <summary>
        /// Appends three rows after the MonCdKdInfo names in this order: 临时卡, 授权月卡, then an empty
        /// string. With three names stored, the result has six rows.
        /// </summary>
        public DataTable GetCardType() {
            DataTable dt = DbHelperMySQL.Query("SELECT name FROM MonCdKdInfo").Tables[0];
            dt.Rows.Add(new object[] { "临时卡" });
            dt.Rows.Add(new object[] { "授权月卡" });
            dt.Rows.Add(new object[] { "" });
            return dt;
        }

        /// <summary>
        /// Runs the same query as GetCardType but adds only the empty row, so the two lists differ
        /// just by the two fixed card names.
        /// </summary>
        public DataTable GetMonCardType() {
            DataTable dt = DbHelperMySQL.Query("SELECT name FROM MonCdKdInfo").Tables[0];
            dt.Rows.Add(new object[] { "" });
            return dt;
        }

        /// <summary>
        /// 未使用卡进出场查询
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataTable GetCardImp(UserInOutView model, ref DataTable dt) {
            // On success dt is replaced by the second result table and the first table is
            // returned. If the procedure call or the table lookup throws, the method returns null
            // and dt keeps whatever the caller passed in.
            try {
                // Indices 0 to 16 below must line up with this array order, so inserting a
                // parameter means renumbering every later assignment.
                MySqlParameter[] parameters = {
					new MySqlParameter("rcardcode", MySqlDbType.VarChar,50),
                    new MySqlParameter("rroomNo", MySqlDbType.VarChar,10),
                    new MySqlParameter("rcardType", MySqlDbType.VarChar,10),
                    new MySqlParameter("rAddMsg", MySqlDbType.VarChar,10),
                    new MySqlParameter("ruserStInTm",MySqlDbType.Datetime),
                    new MySqlParameter("ruserEndInTm",MySqlDbType.Datetime),
                    new MySqlParameter("rcarStInTm",MySqlDbType.Datetime),
                    new MySqlParameter("rcarEndInTm",MySqlDbType.Datetime),
                    new MySqlParameter("rcarStOutTm",MySqlDbType.Datetime),
                    new MySqlParameter("rcarEndOutTm",MySqlDbType.Datetime),
                    new MySqlParameter("ruserCheckOutTmBgn",MySqlDbType.Datetime),
                     new MySqlParameter("ruserCheckOutTmEnd",MySqlDbType.Datetime),
                    new MySqlParameter("rstartIndex", MySqlDbType.Int32,4),
                    new MySqlParameter("rendIndex", MySqlDbType.Int32,4),
                      new MySqlParameter("rCheckIn", MySqlDbType.VarChar,10),
                    new MySqlParameter("rCheckOut", MySqlDbType.VarChar,10),
                    new MySqlParameter("rCheckDelay", MySqlDbType.VarChar,10)
					};
                parameters[0].Value = model.CarNo;
                parameters[1].Value = model.RoomNo;
                parameters[2].Value = model.CardType;
                parameters[3].Value = model.OpreateUser;
                parameters[4].Value = model.UserStInTm;
                parameters[5].Value = model.UserEndInTm;
                parameters[6].Value = model.CarStInTm;
                parameters[7].Value = model.CarEndInTm;
                parameters[8].Value = model.CarStOutTm;
                parameters[9].Value = model.CarEndOutTm;
                parameters[10].Value = model.UserCheckOutTmBgn;
                parameters[11].Value = model.UserCheckOutTmEnd;
                // Start and end indexes are sent as given, unlike the page index and size of the
                // ticket query; nothing here orders them or keeps them non-negative.
                parameters[12].Value = model.StartIndex;
                parameters[13].Value = model.EndIndex;
                parameters[14].Value = model.CheckIn;
                parameters[15].Value = model.CheckOut;
                parameters[16].Value = model.Checkdelay;


                // The table name "dt" given here is not used for lookup, because both results are
                // read by position.
                DataSet ds = DbHelperMySQL.RunProcedure("CardImpowerInfo_GetList_MQ", parameters, "dt");
                dt = ds.Tables[1];
                return ds.Tables[0];
            } catch {
                return null;
            }
        }

        /// <summary>
        /// 已使用卡进出场查询
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public DataTable GetInOutInfo(UserInOutView model, ref DataTable dt) {
            // Follows the same pattern as GetCardImp with a wider filter of 23 parameters, adding
            // name, phone, device addresses, balance, remark and make-card bounds and operator.
            try {
                // Indices 0 to 22 below follow this order, and the make-card fields sit last at 20
                // to 22.
                MySqlParameter[] parameters = {
                new MySqlParameter("rcd_Id", MySqlDbType.VarChar, 50),
                new MySqlParameter("rroomNo", MySqlDbType.VarChar,10),
                new MySqlParameter("rcardType", MySqlDbType.VarChar,10),
                new MySqlParameter("rname", MySqlDbType.VarChar,10),
                new MySqlParameter("rphone", MySqlDbType.VarChar,20),
                new MySqlParameter("ruserStInTm",MySqlDbType.Datetime),
                new MySqlParameter("ruserEndInTm",MySqlDbType.Datetime),
                new MySqlParameter("rinDevAdd", MySqlDbType.VarChar,50),
                new MySqlParameter("rcarStInTm",MySqlDbType.Datetime),
                new MySqlParameter("rcarEndInTm",MySqlDbType.Datetime),
                new MySqlParameter("routDevAdd", MySqlDbType.VarChar,50),
                new MySqlParameter("rcarStOutTm",MySqlDbType.Datetime),
                new MySqlParameter("rCarEndOutTm",MySqlDbType.Datetime),
                new MySqlParameter("routUserCode", MySqlDbType.VarChar,10),
                new MySqlParameter("rbalance", MySqlDbType.Bit),
                 new MySqlParameter("rremark",MySqlDbType.VarChar,10000),
                new MySqlParameter("rstartIndex", MySqlDbType.Int32,4),
                new MySqlParameter("rendIndex", MySqlDbType.Int32,4),
                 new MySqlParameter("ruserCheckOutTmBgn",MySqlDbType.Datetime),
                  new MySqlParameter("ruserCheckOutTmEnd",MySqlDbType.Datetime),
                   new MySqlParameter("rMakeCardTmBgn",MySqlDbType.Datetime),
                    new MySqlParameter("rMakeCardTmEnd",MySqlDbType.Datetime),
                     new MySqlParameter("rMakeUser",MySqlDbType.VarChar,10)
					};
                parameters[0].Value = model.CarNo;
                parameters[1].Value = model.RoomNo;
                parameters[2].Value = model.CardType;
                parameters[3].Value = model.Name;
                parameters[4].Value = model.Phone;
                parameters[5].Value = model.UserStInTm;
                parameters[6].Value = model.UserEndInTm;
                parameters[7].Value = model.InDevAdd;
                parameters[8].Value = model.CarStInTm;
                parameters[9].Value = model.CarEndInTm;
                parameters[10].Value = model.OutDevAdd;
                parameters[11].Value = model.CarStOutTm;
                parameters[12].Value = model.CarEndOutTm;
                parameters[13].Value = model.OutUserCode;
                // Balance is sent as a Bit parameter, and Remark is declared with a size of 10000,
                // the widest field in this array.
                parameters[14].Value = model.Balance;
                parameters[15].Value = model.Remark;
                parameters[16].Value = model.StartIndex;
                parameters[17].Value = model.EndIndex;
                parameters[18].Value = model.UserCheckOutTmBgn;
                parameters[19].Value = model.UserCheckOutTmEnd;
                parameters[20].Value = model.MakeCardTmBgn;
                parameters[21].Value = model.MakeCardTmEnd;
                parameters[22].Value = model.MakeCardUser;


                // The result is handled as in GetCardImp: table 1 goes into dt and table 0 is
                // returned. If the call fails, null is returned and dt is left as passed.
                DataSet ds = DbHelperMySQL.RunProcedure("TmpCdInOutInfoTemp_GetList_MQ", parameters, "dt");
                dt = ds.Tables[1];
                return ds.Tables[0];
            } catch {
                return null;
            }
        }

        /// <summary>
        /// 月卡信息查询
        /// </summary>
        /// <returns></returns>
        public DataTable GetMonBasInfo(UserInOutView model) {
            // Unlike the two searches above, this takes no ref table and no start or end indexes,
            // so every matching row comes back in one table, and any failure yields null.
            try {
                // Indices 0 to 10 below follow this order, and the four month bounds sit at 4 to
                // 7.
                MySqlParameter[] parameters = {
					new MySqlParameter("rcd_Id", MySqlDbType.VarChar,50),
                    new MySqlParameter("rcardType", MySqlDbType.VarChar,10),
                    new MySqlParameter("rname", MySqlDbType.VarChar,10),
                    new MySqlParameter("rphone", MySqlDbType.VarChar,20),
                    new MySqlParameter("rMonBgnTmBgn",MySqlDbType.Datetime),
                    new MySqlParameter("rMonBgnTmEnd",MySqlDbType.Datetime),
                     new MySqlParameter("rMonEndTmBgn",MySqlDbType.Datetime),
                      new MySqlParameter("rMonEndTmEnd",MySqlDbType.Datetime),
                      new MySqlParameter("rMakeCardTmBgn",MySqlDbType.Datetime),
                    new MySqlParameter("rMakeCardTmEnd",MySqlDbType.Datetime),
                     new MySqlParameter("rMakeUser",MySqlDbType.VarChar,10),
					};
                parameters[0].Value = model.CarNo;
                parameters[1].Value = model.CardType;
                parameters[2].Value = model.Name;
                parameters[3].Value = model.Phone;
                // The month bounds form two ranges, first on the start time and then on the end
                // time, each sent as a Datetime parameter.
                parameters[4].Value = model.MonBgnTmBgn;
                parameters[5].Value = model.MonBgnTmEnd;
                parameters[6].Value = model.MonEndTmBgn;
                parameters[7].Value = model.MonEndTmEnd;
                parameters[8].Value = model.MakeCardTmBgn;
                parameters[9].Value = model.MakeCardTmEnd;
                parameters[10].Value = model.MakeCardUser;

                // Only ds.Tables[0] is read, and any further tables the procedure returns are
                // ignored.
                DataSet ds = DbHelperMySQL.RunProcedure("MonCdBscInfo_GetList_dradelor_Tao", parameters, "dt");
                return ds.Tables[0];
            } catch {
                return null;
            }
        }
    }
}
