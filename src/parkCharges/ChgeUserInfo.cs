/*
 * Calls MySQL stored procedures that record and report a parking operator's shift handover. The
 * write methods copy a model's counts and amounts into fixed-position MySqlParameter arrays, put
 * an output slot first, and pass them to DbHelperMySQL. The read methods run a procedure, take the
 * first row of its first result table, and copy each non-empty column into a new model, returning
 * null when there is no row or an exception occurs. The handover operations signal success in
 * different ways: Exist and TmpChangeUserOperate accept an integer return of 1, while both
 * ChangeUserOperate overloads accept a first result cell of "0". The class has no fields, so each
 * call stands alone, and any ordering between calls rests with the callers and the procedures.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using IDAL.parkCharges;
using PMS.DBUtility;//Please add references
namespace MySqlDAL.parkCharges
{
    /// <summary>
    /// 数据访问类:ChgeUserInfo
    /// </summary>
    public class ChgeUserInfo : IChgeUserInfo
    {
        /// <summary>
        /// 判断上次交班时间
        /// </summary>
        /// <param name="pcAdr"></param>
        /// <param name="chgeTime"></param>
        /// <returns></returns>
        public bool Exist(string pcAdr, DateTime chgeTime)
        {
            // Local passed by reference to the helper call below. Nothing reads it afterwards; the
            // answer comes only from the helper's integer return.
            int r = 0;
            // Two inputs in a fixed order: the terminal address as VarChar(50), then the handover
            // time as DateTime. The "r" prefix on each name is part of the name the procedure call
            // carries, so renaming a parameter here changes what the database receives.
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rpcAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rchgeTime",MySql.Data.MySqlClient.MySqlDbType.DateTime)};
            // Index 0 is rpcAdr and index 1 is rchgeTime. The values are set by position, so
            // swapping the two array entries above without changing these lines would send the
            // address as the time.
            parameters[0].Value = pcAdr;
            parameters[1].Value = chgeTime;

            // This is the only method that goes through DbHelperSQL rather than DbHelperMySQL. It
            // passes the parameter array before the by-reference local, and the integer it returns
            // decides the whole result.
            int result = DbHelperSQL.RunProcedure("ChgeUserInfo_Exist_LK", parameters, ref r);

            // Only an exact return of 1 gives true. A return of 0, 2, -1 or any other value gives
            // false. For example, a helper return of 2 is reported as "not existing" even though
            // it is non-zero.
            if (result == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #region  Method

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PMS.Model.parkCharges.ChgeUserInfo model)
        {
            // Local passed by reference to the helper call. This overload never reads it back; it
            // returns the helper's integer instead.
            int r = 0;
            // The array holds 52 parameters at indices 0 to 51, and the assignments below match
            // them purely by index. Counts and park times are Int32 with size 4, money amounts are
            // Decimal with size 9, the operator code is VarChar(10), and the park ID is
            // VarChar(50). To add or remove an entry, the same change must be made in the index
            // list below, or every later value shifts onto the wrong procedure parameter.
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rloginTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("ruserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("rtckDealNum", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rtckParkTm", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rtckShouldMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rtckRealMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rtmpCdInNum", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rtmpCdDealNum", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rtmpCdParkTm", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rtmpCdShouldMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rtmpCdRealMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rmonCdDealNum", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rmonCdParkTm", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rmonCdNewNum", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rmonCdNewShouldMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rmonCdNewRealMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rmonCdOldShouldMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rmonCdOldRealMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("raddMonCdDealNum", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("raddMonCdParkTm", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("raddMonCdDealMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("raddMonCdNewNum", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("raddMonCdOldMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("raddMonShouldMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("raddMonRealMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rnumCdDealNum", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rnumCdParkTm", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rnumCdNewNum", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rnumCdNewShouldMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rnumCdNewRealMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rnumCdOldShouldMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rnumCdOldRealMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rmonCdShouldMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rmonCdRealMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rVIPCdDealNum", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rVIPCdParkTm", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rVIPCdIntegral", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rVIPCdShouldMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rVIPCdRealMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rcityCdDealNum", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rcityCdParkTm", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rcityCdShouldMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rcityCdRealMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rroomCdShouldPay", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rroomCdRealPay", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rroomDeposit", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("ropengate", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rRoomTmpCdShouldMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rRoomTmpCdLeftMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rRoomCdChangeMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rParkID", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)};
            // rid is output-only and gets no value here. This overload never reads it afterwards,
            // so the id the procedure produces is not returned to the caller. The overload with
            // changeType behaves the same way; AddTmpShift is the method that returns its output
            // id.
            parameters[0].Direction = ParameterDirection.Output;
            // Indices 1 to 51 are filled in array order. For example, index 5 is rtckShouldMon and
            // receives model.tckShouldMon, and index 51 is rParkID and receives model.ParkID.
            parameters[1].Value = model.loginTm;
            parameters[2].Value = model.userCode;
            parameters[3].Value = model.tckDealNum;
            parameters[4].Value = model.tckParkTm;
            parameters[5].Value = model.tckShouldMon;
            parameters[6].Value = model.tckRealMon;
            parameters[7].Value = model.tmpCdInNum;
            parameters[8].Value = model.tmpCdDealNum;
            parameters[9].Value = model.tmpCdParkTm;
            parameters[10].Value = model.tmpCdShouldMon;
            parameters[11].Value = model.tmpCdRealMon;
            // Indices 12 to 18 carry the monCd deal count, park time, new-card count and the
            // new/old should-pay and real-pay amounts. The monCd totals monCdShouldMon and
            // monCdRealMon come later, at 33 and 34, because they follow the array order and not
            // the name grouping.
            parameters[12].Value = model.monCdDealNum;
            parameters[13].Value = model.monCdParkTm;
            parameters[14].Value = model.monCdNewNum;
            parameters[15].Value = model.monCdNewShouldMon;
            parameters[16].Value = model.monCdNewRealMon;
            parameters[17].Value = model.monCdOldShouldMon;
            parameters[18].Value = model.monCdOldRealMon;
            // Indices 19 to 25 carry the addMon group. addMonCdDealRealMon, which the read methods
            // fill, has no slot in this insert.
            parameters[19].Value = model.addMonCdDealNum;
            parameters[20].Value = model.addMonCdParkTm;
            parameters[21].Value = model.addMonCdDealMon;
            parameters[22].Value = model.addMonCdNewNum;
            parameters[23].Value = model.addMonCdOldMon;
            parameters[24].Value = model.addMonShouldMon;
            parameters[25].Value = model.addMonRealMon;
            // Indices 26 to 32 carry the numCd group in the same pattern as the monCd group: deal
            // count, park time, new count, then new and old should/real amounts.
            parameters[26].Value = model.numCdDealNum;
            parameters[27].Value = model.numCdParkTm;
            parameters[28].Value = model.numCdNewNum;
            parameters[29].Value = model.numCdNewShouldMon;
            parameters[30].Value = model.numCdNewRealMon;
            parameters[31].Value = model.numCdOldShouldMon;
            parameters[32].Value = model.numCdOldRealMon;
            // monCdShouldMon and monCdRealMon sit here, between the numCd and VIPCd groups,
            // because the array declares rmonCdShouldMon and rmonCdRealMon at these positions.
            parameters[33].Value = model.monCdShouldMon;
            parameters[34].Value = model.monCdRealMon;
            // Indices 35 to 39 carry the VIP card group. VIPCdIntegral is an Int32 like the
            // counts, not a Decimal like the amounts.
            parameters[35].Value = model.VIPCdDealNum;
            parameters[36].Value = model.VIPCdParkTm;
            parameters[37].Value = model.VIPCdIntegral;
            parameters[38].Value = model.VIPCdShouldMon;
            parameters[39].Value = model.VIPCdRealMon;
            parameters[40].Value = model.cityCdDealNum;
            parameters[41].Value = model.cityCdParkTm;
            parameters[42].Value = model.cityCdShouldMon;
            parameters[43].Value = model.cityCdRealMon;
            // Indices 44 to 46 carry the room-card should-pay, real-pay and deposit amounts.
            parameters[44].Value = model.roomCdShouldPay;
            parameters[45].Value = model.roomCdRealPay;
            parameters[46].Value = model.roomDeposit;
            // Opengate is the only Int32 among the trailing fields and goes to ropengate at index
            // 47.
            parameters[47].Value = model.Opengate;
            // Indices 48 to 50 send RoomTmpCdShouldMon, RoomTmpCdLeftMon and RoomCdChangeMon. The
            // read methods fill these same properties from the alipayrealMon, wechatPayrealMon and
            // longPayRealMon columns, so a model read there and passed back here sends those
            // column values under these parameter names.
            parameters[48].Value = model.RoomTmpCdShouldMon;
            parameters[49].Value = model.RoomTmpCdLeftMon;
            parameters[50].Value = model.RoomCdChangeMon;
            // ParkID is the last entry at index 51, so the array length is 52. There is no rpcAdr,
            // rchangeType or rchgeTm in this overload.
            parameters[51].Value = model.ParkID;
            // Runs the procedure named ChgeUserInfo_ADD_YSByParkID_ZZW and returns its integer
            // result unchanged. The caller gets that value, not the output id.
            int result = DbHelperMySQL.RunProcedure("ChgeUserInfo_ADD_YSByParkID_ZZW", ref r, parameters);

            return result;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(PMS.Model.parkCharges.ChgeUserInfo model, int changeType)
        {
            // Local passed by reference to the helper call. As in the other Add overload, its
            // value is not used after the call.
            int r = 0;
            // The array holds 58 parameters. The first 51 (indices 0 to 50, through
            // rRoomCdChangeMon) match the other Add overload. Then come rchangeType (51),
            // rroomCdDealNum (52), rpcAdr (53), rParkID (54), rallTaxrateRealMon (55), rchgeTm
            // (56) and rExtraPaymentShouldMon (57). rpcAdr and rParkID are VarChar with no size,
            // and rroomCdDealNum is declared as Decimal.
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rloginTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("ruserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("rtckDealNum", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rtckParkTm", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rtckShouldMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rtckRealMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rtmpCdInNum", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rtmpCdDealNum", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rtmpCdParkTm", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rtmpCdShouldMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rtmpCdRealMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rmonCdDealNum", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rmonCdParkTm", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rmonCdNewNum", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rmonCdNewShouldMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rmonCdNewRealMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rmonCdOldShouldMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rmonCdOldRealMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("raddMonCdDealNum", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("raddMonCdParkTm", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("raddMonCdDealMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("raddMonCdNewNum", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("raddMonCdOldMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("raddMonShouldMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("raddMonRealMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rnumCdDealNum", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rnumCdParkTm", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rnumCdNewNum", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rnumCdNewShouldMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rnumCdNewRealMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rnumCdOldShouldMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rnumCdOldRealMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rmonCdShouldMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rmonCdRealMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rVIPCdDealNum", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rVIPCdParkTm", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rVIPCdIntegral", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rVIPCdShouldMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rVIPCdRealMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rcityCdDealNum", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rcityCdParkTm", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rcityCdShouldMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rcityCdRealMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rroomCdShouldPay", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rroomCdRealPay", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rroomDeposit", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("ropengate", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rRoomTmpCdShouldMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rRoomTmpCdLeftMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rRoomCdChangeMon", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rchangeType", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rroomCdDealNum", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rpcAdr", MySql.Data.MySqlClient.MySqlDbType.VarChar),
					new MySql.Data.MySqlClient.MySqlParameter("rParkID", MySql.Data.MySqlClient.MySqlDbType.VarChar),
                    new MySql.Data.MySqlClient.MySqlParameter("rallTaxrateRealMon",Decimal.Zero),
                    new MySql.Data.MySqlClient.MySqlParameter("rchgeTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
                    new MySql.Data.MySqlClient.MySqlParameter("rExtraPaymentShouldMon", Decimal.Zero)
                                     };

            // Running index for the assignments. Each line uses the current position and then
            // moves one step, so the lines must stay in exactly the array's order. After the last
            // assignment i equals 58, the array length. Inserting a line in the wrong place shifts
            // every later value onto the wrong parameter without any error.
            int i = 0;
            // The first step hits index 0, rid, which is made output-only and gets no input value.
            // The step still advances i, so the next line fills index 1.
            parameters[i++].Direction = ParameterDirection.Output;
            parameters[i++].Value = model.loginTm;
            parameters[i++].Value = model.userCode;
            parameters[i++].Value = model.tckDealNum;
            parameters[i++].Value = model.tckParkTm;
            parameters[i++].Value = model.tckShouldMon;
            parameters[i++].Value = model.tckRealMon;
            parameters[i++].Value = model.tmpCdInNum;
            parameters[i++].Value = model.tmpCdDealNum;
            parameters[i++].Value = model.tmpCdParkTm;
            parameters[i++].Value = model.tmpCdShouldMon;
            parameters[i++].Value = model.tmpCdRealMon;
            parameters[i++].Value = model.monCdDealNum;
            parameters[i++].Value = model.monCdParkTm;
            parameters[i++].Value = model.monCdNewNum;
            parameters[i++].Value = model.monCdNewShouldMon;
            parameters[i++].Value = model.monCdNewRealMon;
            parameters[i++].Value = model.monCdOldShouldMon;
            parameters[i++].Value = model.monCdOldRealMon;
            parameters[i++].Value = model.addMonCdDealNum;
            parameters[i++].Value = model.addMonCdParkTm;
            parameters[i++].Value = model.addMonCdDealMon;
            parameters[i++].Value = model.addMonCdNewNum;
            parameters[i++].Value = model.addMonCdOldMon;
            parameters[i++].Value = model.addMonShouldMon;
            parameters[i++].Value = model.addMonRealMon;
            parameters[i++].Value = model.numCdDealNum;
            parameters[i++].Value = model.numCdParkTm;
            parameters[i++].Value = model.numCdNewNum;
            parameters[i++].Value = model.numCdNewShouldMon;
            parameters[i++].Value = model.numCdNewRealMon;
            parameters[i++].Value = model.numCdOldShouldMon;
            parameters[i++].Value = model.numCdOldRealMon;
            parameters[i++].Value = model.monCdShouldMon;
            parameters[i++].Value = model.monCdRealMon;
            parameters[i++].Value = model.VIPCdDealNum;
            parameters[i++].Value = model.VIPCdParkTm;
            parameters[i++].Value = model.VIPCdIntegral;
            parameters[i++].Value = model.VIPCdShouldMon;
            parameters[i++].Value = model.VIPCdRealMon;
            parameters[i++].Value = model.cityCdDealNum;
            parameters[i++].Value = model.cityCdParkTm;
            parameters[i++].Value = model.cityCdShouldMon;
            parameters[i++].Value = model.cityCdRealMon;
            parameters[i++].Value = model.roomCdShouldPay;
            parameters[i++].Value = model.roomCdRealPay;
            parameters[i++].Value = model.roomDeposit;
            parameters[i++].Value = model.Opengate;
            parameters[i++].Value = model.RoomTmpCdShouldMon;
            parameters[i++].Value = model.RoomTmpCdLeftMon;
            parameters[i++].Value = model.RoomCdChangeMon;
            // changeType reaches index 51, rchangeType. It is the only value here that comes from
            // the method argument and not from the model.
            parameters[i++].Value = changeType;
            // roomCdDealNum goes into rroomCdDealNum, declared as Decimal. The cash and non-cash
            // read methods fill this property from the cardPayrealMon column.
            parameters[i++].Value = model.roomCdDealNum;
            // pcAdr and ParkID fill indices 53 and 54. The array gives them no length limit.
            parameters[i++].Value = model.pcAdr;
            parameters[i++].Value = model.ParkID;
            // Indices 55 to 57 take allTaxrateRealMon, chgeTm and ExtraPaymentShouldMon. These
            // replace the Decimal.Zero values set in the array, and chgeTm fills the DateTime
            // parameter at 56.
            parameters[i++].Value = model.allTaxrateRealMon;
            parameters[i++].Value = model.chgeTm;
            parameters[i++].Value = model.ExtraPaymentShouldMon;
            // Runs the procedure named ChgeUserInfo_ADD_TY and returns its integer result
            // unchanged. The output id at index 0 is not read.
            int result = DbHelperMySQL.RunProcedure("ChgeUserInfo_ADD_TY", ref r, parameters);

            return result;
        }

        /// <summary>
        /// 交班更新车主数据
        /// </summary>
        public bool ChangeUserOperate(string userCode)
        {
            // Local passed by reference to RunProcedureSW. Only the DataSet that call returns is
            // used.
            int r = 0;
            // A single input, the operator code, declared here as VarChar(50). The read methods
            // declare the same rusercode name as VarChar(10).
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("ruserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)};
            parameters[0].Value = userCode;

            // RunProcedureSW returns a DataSet, and the success flag is read from that result set,
            // not from an integer return.
            DataSet ds = DbHelperMySQL.RunProcedureSW("ChangeUserOperate_YS", ref r, parameters);

            // A null DataSet counts as failure.
            if (ds == null)
            {
                return false;
            }

            // Success means the first column of the first row of the first table prints as "0". A
            // row holding 1, or a DBNull that prints as "", gives false. If the first table has no
            // rows, Rows[0] throws, and nothing in this method catches it. Note that Exist and
            // TmpChangeUserOperate use the opposite convention, an integer 1 for success.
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
        /// 交班更新车主数据
        /// </summary>
        public bool ChangeUserOperate(string userCode, int changeType)
        {
            // Local passed by reference to RunProcedureSW. Its value is not read after the call.
            int r = 0;
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("ruserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)};
            parameters[0].Value = userCode;

            // The empty DataSet is replaced in both branches below, so the null check afterwards
            // only ever sees what the helper returned.
            DataSet ds = new DataSet();
            // A changeType of exactly 1 runs ChangeUserCashOperate_TY. Any other value, such as 0,
            // 2 or -1, runs ChangeUserNotCashOperate_TY.
            if (changeType == 1)
            {
                ds = DbHelperMySQL.RunProcedureSW("ChangeUserCashOperate_TY", ref r, parameters);
            }
            else
            {
                ds = DbHelperMySQL.RunProcedureSW("ChangeUserNotCashOperate_TY", ref r, parameters);
            }


            // A null result from either procedure call counts as failure.
            if (ds == null)
            {
                return false;
            }

            // The same rule as the one-argument overload: a first cell of "0" means true, and any
            // other text means false. An empty first table throws from Rows[0], and this method
            // does not catch it.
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
        /// 获取交班需要显示的信息
        /// </summary>
        /// <param name="userCode"></param>
        /// <returns></returns>
        public PMS.Model.parkCharges.ChgeUserInfo ChangeUserGetInfo(string userCode)
        {
            // Every failure inside, such as a missing column (ArgumentException), unparsable text
            // (FormatException) or a result with no tables, lands in the catch below and turns
            // into a logged null.
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("ruserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10)};
                // Operator code as VarChar(10). A longer code is passed exactly as given, so how
                // it is truncated or rejected depends on the provider and the procedure.
                parameters[0].Value = userCode;

                // Created before the query runs. Any column skipped below because it is empty
                // keeps whatever default value the model type gives it.
                PMS.Model.parkCharges.ChgeUserInfo model = new PMS.Model.parkCharges.ChgeUserInfo();

                // This overload takes a table name, "ds". Only Tables[0] and its first row are
                // read, so any further rows or tables the procedure returns are ignored.
                DataSet ds = DbHelperMySQL.RunProcedure("ChangeUserGetInfo_YS", parameters, "ds");

                // No row means null. The caller cannot tell this apart from the null returned
                // after an exception.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Every column follows the same pattern. ToString() on DBNull.Value gives "",
                    // so database NULLs are skipped rather than parsed, and the model field keeps
                    // its default.
                    if (ds.Tables[0].Rows[0]["loginTm"].ToString() != "")
                    {
                        // The stored time is parsed and then written back as text in the fixed
                        // "yyyy-MM-dd HH:mm:ss" pattern with a 24-hour clock. For example, 2:05 pm
                        // ends with "14:05:00". Both the parse and the cell's ToString use the
                        // current culture, so they agree with each other.
                        model.LogintmValue = Convert.ToDateTime(ds.Tables[0].Rows[0]["loginTm"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                    }

                    // endTm is normalised to the same fixed text pattern as loginTm and stored in
                    // Endtm.
                    if (ds.Tables[0].Rows[0]["endTm"].ToString() != "")
                    {
                        model.Endtm = Convert.ToDateTime(ds.Tables[0].Rows[0]["endTm"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                    }

                    // The duration is copied as raw text with no parsing, so whatever format the
                    // procedure produces reaches the model unchanged.
                    if (ds.Tables[0].Rows[0]["TmDuration"].ToString() != "")
                    {
                        model.TmDuration = ds.Tables[0].Rows[0]["TmDuration"].ToString();
                    }

                    // uName and ErrorPay are copied as strings. Among the readers, only this
                    // method sets loginTm, endTm, TmDuration, uName, ErrorPay and tmpCdInNum.
                    if (ds.Tables[0].Rows[0]["uName"].ToString() != "")
                    {
                        model.UName = ds.Tables[0].Rows[0]["uName"].ToString();
                    }

                    if (ds.Tables[0].Rows[0]["opengate"].ToString() != "")
                    {
                        // int.Parse needs whole-number text. A cell that prints as "3.0" or "3.5"
                        // throws, and the catch then discards the whole model and returns null.
                        model.Opengate = int.Parse(ds.Tables[0].Rows[0]["opengate"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["ErrorPay"].ToString() != "")
                    {
                        model.ErrorPay = ds.Tables[0].Rows[0]["ErrorPay"].ToString();
                    }

                    // The ticket group reads the deal count and park time as int, and the
                    // should-pay and real-pay amounts as decimal.
                    if (ds.Tables[0].Rows[0]["tckDealNum"].ToString() != "")
                    {
                        model.tckDealNum = int.Parse(ds.Tables[0].Rows[0]["tckDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tckParkTm"].ToString() != "")
                    {
                        model.tckParkTm = int.Parse(ds.Tables[0].Rows[0]["tckParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tckShouldMon"].ToString() != "")
                    {
                        // decimal.Parse uses the current culture, matching the culture the cell's
                        // ToString used. For example, a stored 12.50 is printed and parsed back as
                        // 12.50 under the same culture.
                        model.tckShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["tckShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tckRealMon"].ToString() != "")
                    {
                        model.tckRealMon = decimal.Parse(ds.Tables[0].Rows[0]["tckRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tmpCdDealNum"].ToString() != "")
                    {
                        model.tmpCdDealNum = int.Parse(ds.Tables[0].Rows[0]["tmpCdDealNum"].ToString());
                    }

                    // tmpCdInNum is read only here. The other three model readers skip this
                    // column.
                    if (ds.Tables[0].Rows[0]["tmpCdInNum"].ToString() != "")
                    {
                        model.tmpCdInNum = int.Parse(ds.Tables[0].Rows[0]["tmpCdInNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tmpCdParkTm"].ToString() != "")
                    {
                        model.tmpCdParkTm = int.Parse(ds.Tables[0].Rows[0]["tmpCdParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tmpCdShouldMon"].ToString() != "")
                    {
                        model.tmpCdShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["tmpCdShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tmpCdRealMon"].ToString() != "")
                    {
                        model.tmpCdRealMon = decimal.Parse(ds.Tables[0].Rows[0]["tmpCdRealMon"].ToString());
                    }

                    // Room-card should-pay, real-pay and deposit are copied as decimals.
                    if (ds.Tables[0].Rows[0]["roomCdShouldPay"].ToString() != "")
                    {
                        model.roomCdShouldPay = decimal.Parse(ds.Tables[0].Rows[0]["roomCdShouldPay"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["roomCdRealPay"].ToString() != "")
                    {
                        model.roomCdRealPay = decimal.Parse(ds.Tables[0].Rows[0]["roomCdRealPay"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["roomDeposit"].ToString() != "")
                    {
                        model.roomDeposit = decimal.Parse(ds.Tables[0].Rows[0]["roomDeposit"].ToString());
                    }

                    // The monCd group is read column by column. Each column is optional on its
                    // own, so some fields can be set while others keep their defaults.
                    if (ds.Tables[0].Rows[0]["monCdDealNum"].ToString() != "")
                    {
                        model.monCdDealNum = int.Parse(ds.Tables[0].Rows[0]["monCdDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdParkTm"].ToString() != "")
                    {
                        model.monCdParkTm = int.Parse(ds.Tables[0].Rows[0]["monCdParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdNewNum"].ToString() != "")
                    {
                        model.monCdNewNum = int.Parse(ds.Tables[0].Rows[0]["monCdNewNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdNewShouldMon"].ToString() != "")
                    {
                        model.monCdNewShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdNewShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdNewRealMon"].ToString() != "")
                    {
                        model.monCdNewRealMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdNewRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdOldShouldMon"].ToString() != "")
                    {
                        model.monCdOldShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdOldShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdOldRealMon"].ToString() != "")
                    {
                        model.monCdOldRealMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdOldRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdShouldMon"].ToString() != "")
                    {
                        model.monCdShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdRealMon"].ToString() != "")
                    {
                        model.monCdRealMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonCdDealNum"].ToString() != "")
                    {
                        model.addMonCdDealNum = int.Parse(ds.Tables[0].Rows[0]["addMonCdDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonCdParkTm"].ToString() != "")
                    {
                        model.addMonCdParkTm = int.Parse(ds.Tables[0].Rows[0]["addMonCdParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonCdDealMon"].ToString() != "")
                    {
                        model.addMonCdDealMon = decimal.Parse(ds.Tables[0].Rows[0]["addMonCdDealMon"].ToString());
                    }

                    // addMonCdDealRealMon is read here but has no slot in either Add overload.
                    if (ds.Tables[0].Rows[0]["addMonCdDealRealMon"].ToString() != "")
                    {
                        model.addMonCdDealRealMon = decimal.Parse(ds.Tables[0].Rows[0]["addMonCdDealRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonCdNewNum"].ToString() != "")
                    {
                        model.addMonCdNewNum = int.Parse(ds.Tables[0].Rows[0]["addMonCdNewNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonCdOldMon"].ToString() != "")
                    {
                        model.addMonCdOldMon = decimal.Parse(ds.Tables[0].Rows[0]["addMonCdOldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonShouldMon"].ToString() != "")
                    {
                        model.addMonShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["addMonShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonRealMon"].ToString() != "")
                    {
                        model.addMonRealMon = decimal.Parse(ds.Tables[0].Rows[0]["addMonRealMon"].ToString());
                    }
                    // The payment columns go into properties with different names: alipayrealMon
                    // into RoomTmpCdShouldMon, wechatPayrealMon into RoomTmpCdLeftMon, and
                    // longPayRealMon into RoomCdChangeMon. Code that shows these totals must read
                    // those three properties.
                    if (ds.Tables[0].Rows[0]["alipayrealMon"].ToString() != "")
                    {
                        model.RoomTmpCdShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["alipayrealMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["wechatPayrealMon"].ToString() != "")
                    {
                        model.RoomTmpCdLeftMon = decimal.Parse(ds.Tables[0].Rows[0]["wechatPayrealMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["longPayRealMon"].ToString() != "")
                    {
                        model.RoomCdChangeMon = decimal.Parse(ds.Tables[0].Rows[0]["longPayRealMon"].ToString());
                    }

                    // The numCd group follows the same count, time and amount pattern as the monCd
                    // group.
                    if (ds.Tables[0].Rows[0]["numCdDealNum"].ToString() != "")
                    {
                        model.numCdDealNum = int.Parse(ds.Tables[0].Rows[0]["numCdDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdParkTm"].ToString() != "")
                    {
                        model.numCdParkTm = int.Parse(ds.Tables[0].Rows[0]["numCdParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdNewNum"].ToString() != "")
                    {
                        model.numCdNewNum = int.Parse(ds.Tables[0].Rows[0]["numCdNewNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdNewShouldMon"].ToString() != "")
                    {
                        model.numCdNewShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["numCdNewShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdNewRealMon"].ToString() != "")
                    {
                        model.numCdNewRealMon = decimal.Parse(ds.Tables[0].Rows[0]["numCdNewRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdOldShouldMon"].ToString() != "")
                    {
                        model.numCdOldShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["numCdOldShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdOldRealMon"].ToString() != "")
                    {
                        model.numCdOldRealMon = decimal.Parse(ds.Tables[0].Rows[0]["numCdOldRealMon"].ToString());
                    }

                    // VIPCdIntegral is parsed as int along with the VIP count and park time. The
                    // VIP amounts are parsed as decimal.
                    if (ds.Tables[0].Rows[0]["VIPCdDealNum"].ToString() != "")
                    {
                        model.VIPCdDealNum = int.Parse(ds.Tables[0].Rows[0]["VIPCdDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["VIPCdParkTm"].ToString() != "")
                    {
                        model.VIPCdParkTm = int.Parse(ds.Tables[0].Rows[0]["VIPCdParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["VIPCdIntegral"].ToString() != "")
                    {
                        model.VIPCdIntegral = int.Parse(ds.Tables[0].Rows[0]["VIPCdIntegral"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["VIPCdShouldMon"].ToString() != "")
                    {
                        model.VIPCdShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["VIPCdShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["VIPCdRealMon"].ToString() != "")
                    {
                        model.VIPCdRealMon = decimal.Parse(ds.Tables[0].Rows[0]["VIPCdRealMon"].ToString());
                    }

                    // The city card group is the last block of columns read by this method.
                    if (ds.Tables[0].Rows[0]["cityCdDealNum"].ToString() != "")
                    {
                        model.cityCdDealNum = int.Parse(ds.Tables[0].Rows[0]["cityCdDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["cityCdParkTm"].ToString() != "")
                    {
                        model.cityCdParkTm = int.Parse(ds.Tables[0].Rows[0]["cityCdParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["cityCdShouldMon"].ToString() != "")
                    {
                        model.cityCdShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["cityCdShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["cityCdRealMon"].ToString() != "")
                    {
                        model.cityCdRealMon = decimal.Parse(ds.Tables[0].Rows[0]["cityCdRealMon"].ToString());
                    }
                    // Returned with every non-empty column copied. Empty columns keep their
                    // defaults rather than being set to zero explicitly.
                    return model;
                }
                else
                {
                    // An empty first table gives null without logging anything.
                    return null;
                }
            }
            catch (Exception e)
            {
                // The full exception text, including the stack trace, goes to the log before null
                // is returned.
                Common.ExLog.ExceptionLog(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// 获取交班需要显示的信息
        /// </summary>
        /// <param name="userCode"></param>
        /// <returns></returns>
        public PMS.Model.parkCharges.ChgeUserInfo ChangeUserGetAllInfo(string userCode)
        {
            // Same handling as ChangeUserGetInfo: any exception is logged and turned into null.
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("ruserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10)};
                // Operator code as VarChar(10), the same as the other model readers.
                parameters[0].Value = userCode;

                // Fields not set below keep the model's defaults. Unlike ChangeUserGetInfo, this
                // method never sets the login time, end time, duration, name, error-pay text or
                // tmpCdInNum.
                PMS.Model.parkCharges.ChgeUserInfo model = new PMS.Model.parkCharges.ChgeUserInfo();

                // Runs ChangeUserGetInfo_TY. Only the first row of the first table is used.
                DataSet ds = DbHelperMySQL.RunProcedure("ChangeUserGetInfo_TY", parameters, "ds");

                // No row gives null, the same as an exception gives.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A column printing as "" (DBNull) is skipped. A column that does not exist in
                    // the result throws and leads to the logged null.
                    if (ds.Tables[0].Rows[0]["opengate"].ToString() != "")
                    {
                        model.Opengate = int.Parse(ds.Tables[0].Rows[0]["opengate"].ToString());
                    }

                    // The ticket, temporary card and room card blocks below use the same column
                    // names and conversions as ChangeUserGetInfo.
                    if (ds.Tables[0].Rows[0]["tckDealNum"].ToString() != "")
                    {
                        model.tckDealNum = int.Parse(ds.Tables[0].Rows[0]["tckDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tckParkTm"].ToString() != "")
                    {
                        model.tckParkTm = int.Parse(ds.Tables[0].Rows[0]["tckParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tckShouldMon"].ToString() != "")
                    {
                        model.tckShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["tckShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tckRealMon"].ToString() != "")
                    {
                        model.tckRealMon = decimal.Parse(ds.Tables[0].Rows[0]["tckRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tmpCdDealNum"].ToString() != "")
                    {
                        model.tmpCdDealNum = int.Parse(ds.Tables[0].Rows[0]["tmpCdDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tmpCdParkTm"].ToString() != "")
                    {
                        model.tmpCdParkTm = int.Parse(ds.Tables[0].Rows[0]["tmpCdParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tmpCdShouldMon"].ToString() != "")
                    {
                        model.tmpCdShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["tmpCdShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tmpCdRealMon"].ToString() != "")
                    {
                        model.tmpCdRealMon = decimal.Parse(ds.Tables[0].Rows[0]["tmpCdRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["roomCdShouldPay"].ToString() != "")
                    {
                        model.roomCdShouldPay = decimal.Parse(ds.Tables[0].Rows[0]["roomCdShouldPay"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["roomCdRealPay"].ToString() != "")
                    {
                        model.roomCdRealPay = decimal.Parse(ds.Tables[0].Rows[0]["roomCdRealPay"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["roomDeposit"].ToString() != "")
                    {
                        model.roomDeposit = decimal.Parse(ds.Tables[0].Rows[0]["roomDeposit"].ToString());
                    }

                    // The monCd and addMon blocks match ChangeUserGetInfo column for column,
                    // including addMonCdDealRealMon.
                    if (ds.Tables[0].Rows[0]["monCdDealNum"].ToString() != "")
                    {
                        model.monCdDealNum = int.Parse(ds.Tables[0].Rows[0]["monCdDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdParkTm"].ToString() != "")
                    {
                        model.monCdParkTm = int.Parse(ds.Tables[0].Rows[0]["monCdParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdNewNum"].ToString() != "")
                    {
                        model.monCdNewNum = int.Parse(ds.Tables[0].Rows[0]["monCdNewNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdNewShouldMon"].ToString() != "")
                    {
                        model.monCdNewShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdNewShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdNewRealMon"].ToString() != "")
                    {
                        model.monCdNewRealMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdNewRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdOldShouldMon"].ToString() != "")
                    {
                        model.monCdOldShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdOldShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdOldRealMon"].ToString() != "")
                    {
                        model.monCdOldRealMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdOldRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdShouldMon"].ToString() != "")
                    {
                        model.monCdShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdRealMon"].ToString() != "")
                    {
                        model.monCdRealMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonCdDealNum"].ToString() != "")
                    {
                        model.addMonCdDealNum = int.Parse(ds.Tables[0].Rows[0]["addMonCdDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonCdParkTm"].ToString() != "")
                    {
                        model.addMonCdParkTm = int.Parse(ds.Tables[0].Rows[0]["addMonCdParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonCdDealMon"].ToString() != "")
                    {
                        model.addMonCdDealMon = decimal.Parse(ds.Tables[0].Rows[0]["addMonCdDealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonCdDealRealMon"].ToString() != "")
                    {
                        model.addMonCdDealRealMon = decimal.Parse(ds.Tables[0].Rows[0]["addMonCdDealRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonCdNewNum"].ToString() != "")
                    {
                        model.addMonCdNewNum = int.Parse(ds.Tables[0].Rows[0]["addMonCdNewNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonCdOldMon"].ToString() != "")
                    {
                        model.addMonCdOldMon = decimal.Parse(ds.Tables[0].Rows[0]["addMonCdOldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonShouldMon"].ToString() != "")
                    {
                        model.addMonShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["addMonShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonRealMon"].ToString() != "")
                    {
                        model.addMonRealMon = decimal.Parse(ds.Tables[0].Rows[0]["addMonRealMon"].ToString());
                    }
                    // The same three payment columns land in RoomTmpCdShouldMon, RoomTmpCdLeftMon
                    // and RoomCdChangeMon, as in the other readers.
                    if (ds.Tables[0].Rows[0]["alipayrealMon"].ToString() != "")
                    {
                        model.RoomTmpCdShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["alipayrealMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["wechatPayrealMon"].ToString() != "")
                    {
                        model.RoomTmpCdLeftMon = decimal.Parse(ds.Tables[0].Rows[0]["wechatPayrealMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["longPayRealMon"].ToString() != "")
                    {
                        model.RoomCdChangeMon = decimal.Parse(ds.Tables[0].Rows[0]["longPayRealMon"].ToString());
                    }

                    // The numCd, VIPCd and cityCd blocks follow, with int counts and decimal
                    // amounts.
                    if (ds.Tables[0].Rows[0]["numCdDealNum"].ToString() != "")
                    {
                        model.numCdDealNum = int.Parse(ds.Tables[0].Rows[0]["numCdDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdParkTm"].ToString() != "")
                    {
                        model.numCdParkTm = int.Parse(ds.Tables[0].Rows[0]["numCdParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdNewNum"].ToString() != "")
                    {
                        model.numCdNewNum = int.Parse(ds.Tables[0].Rows[0]["numCdNewNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdNewShouldMon"].ToString() != "")
                    {
                        model.numCdNewShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["numCdNewShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdNewRealMon"].ToString() != "")
                    {
                        model.numCdNewRealMon = decimal.Parse(ds.Tables[0].Rows[0]["numCdNewRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdOldShouldMon"].ToString() != "")
                    {
                        model.numCdOldShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["numCdOldShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdOldRealMon"].ToString() != "")
                    {
                        model.numCdOldRealMon = decimal.Parse(ds.Tables[0].Rows[0]["numCdOldRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["VIPCdDealNum"].ToString() != "")
                    {
                        model.VIPCdDealNum = int.Parse(ds.Tables[0].Rows[0]["VIPCdDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["VIPCdParkTm"].ToString() != "")
                    {
                        model.VIPCdParkTm = int.Parse(ds.Tables[0].Rows[0]["VIPCdParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["VIPCdIntegral"].ToString() != "")
                    {
                        model.VIPCdIntegral = int.Parse(ds.Tables[0].Rows[0]["VIPCdIntegral"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["VIPCdShouldMon"].ToString() != "")
                    {
                        model.VIPCdShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["VIPCdShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["VIPCdRealMon"].ToString() != "")
                    {
                        model.VIPCdRealMon = decimal.Parse(ds.Tables[0].Rows[0]["VIPCdRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["cityCdDealNum"].ToString() != "")
                    {
                        model.cityCdDealNum = int.Parse(ds.Tables[0].Rows[0]["cityCdDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["cityCdParkTm"].ToString() != "")
                    {
                        model.cityCdParkTm = int.Parse(ds.Tables[0].Rows[0]["cityCdParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["cityCdShouldMon"].ToString() != "")
                    {
                        model.cityCdShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["cityCdShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["cityCdRealMon"].ToString() != "")
                    {
                        model.cityCdRealMon = decimal.Parse(ds.Tables[0].Rows[0]["cityCdRealMon"].ToString());
                    }
                    // The filled model. A caller that needs the handover times or the operator
                    // name must use ChangeUserGetInfo instead, because this method leaves those
                    // fields at their defaults.
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                // Logs the full exception text and returns null. From the caller's side this looks
                // the same as the no-row case.
                Common.ExLog.ExceptionLog(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// 获取现金交班需要显示的信息
        /// </summary>
        /// <param name="userCode"></param>
        /// <returns></returns>
        public PMS.Model.parkCharges.ChgeUserInfo ChangeUserGetCashInfo(string userCode)
        {
            // Any exception, including a missing cardPayrealMon column, is logged and turned into
            // null.
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("ruserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10)};
                // Operator code as VarChar(10).
                parameters[0].Value = userCode;

                // Fields not set below keep their defaults. The login time, duration, name,
                // error-pay and tmpCdInNum are never set here.
                PMS.Model.parkCharges.ChgeUserInfo model = new PMS.Model.parkCharges.ChgeUserInfo();

                // Runs ChangeUserGetCashInfo_TY. Together with ChangeUserOperate(userCode, 1),
                // this is the cash side of the handover.
                DataSet ds = DbHelperMySQL.RunProcedure("ChangeUserGetCashInfo_TY", parameters, "ds");

                // No row gives null without logging.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Each column is copied only when its text is non-empty, using the same
                    // pattern as the other readers.
                    if (ds.Tables[0].Rows[0]["opengate"].ToString() != "")
                    {
                        model.Opengate = int.Parse(ds.Tables[0].Rows[0]["opengate"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tckDealNum"].ToString() != "")
                    {
                        model.tckDealNum = int.Parse(ds.Tables[0].Rows[0]["tckDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tckParkTm"].ToString() != "")
                    {
                        model.tckParkTm = int.Parse(ds.Tables[0].Rows[0]["tckParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tckShouldMon"].ToString() != "")
                    {
                        model.tckShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["tckShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tckRealMon"].ToString() != "")
                    {
                        model.tckRealMon = decimal.Parse(ds.Tables[0].Rows[0]["tckRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tmpCdDealNum"].ToString() != "")
                    {
                        model.tmpCdDealNum = int.Parse(ds.Tables[0].Rows[0]["tmpCdDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tmpCdParkTm"].ToString() != "")
                    {
                        model.tmpCdParkTm = int.Parse(ds.Tables[0].Rows[0]["tmpCdParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tmpCdShouldMon"].ToString() != "")
                    {
                        model.tmpCdShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["tmpCdShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tmpCdRealMon"].ToString() != "")
                    {
                        model.tmpCdRealMon = decimal.Parse(ds.Tables[0].Rows[0]["tmpCdRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["roomCdShouldPay"].ToString() != "")
                    {
                        model.roomCdShouldPay = decimal.Parse(ds.Tables[0].Rows[0]["roomCdShouldPay"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["roomCdRealPay"].ToString() != "")
                    {
                        model.roomCdRealPay = decimal.Parse(ds.Tables[0].Rows[0]["roomCdRealPay"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["roomDeposit"].ToString() != "")
                    {
                        model.roomDeposit = decimal.Parse(ds.Tables[0].Rows[0]["roomDeposit"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdDealNum"].ToString() != "")
                    {
                        model.monCdDealNum = int.Parse(ds.Tables[0].Rows[0]["monCdDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdParkTm"].ToString() != "")
                    {
                        model.monCdParkTm = int.Parse(ds.Tables[0].Rows[0]["monCdParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdNewNum"].ToString() != "")
                    {
                        model.monCdNewNum = int.Parse(ds.Tables[0].Rows[0]["monCdNewNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdNewShouldMon"].ToString() != "")
                    {
                        model.monCdNewShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdNewShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdNewRealMon"].ToString() != "")
                    {
                        model.monCdNewRealMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdNewRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdOldShouldMon"].ToString() != "")
                    {
                        model.monCdOldShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdOldShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdOldRealMon"].ToString() != "")
                    {
                        model.monCdOldRealMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdOldRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdShouldMon"].ToString() != "")
                    {
                        model.monCdShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdRealMon"].ToString() != "")
                    {
                        model.monCdRealMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonCdDealNum"].ToString() != "")
                    {
                        model.addMonCdDealNum = int.Parse(ds.Tables[0].Rows[0]["addMonCdDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonCdParkTm"].ToString() != "")
                    {
                        model.addMonCdParkTm = int.Parse(ds.Tables[0].Rows[0]["addMonCdParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonCdDealMon"].ToString() != "")
                    {
                        model.addMonCdDealMon = decimal.Parse(ds.Tables[0].Rows[0]["addMonCdDealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonCdDealRealMon"].ToString() != "")
                    {
                        model.addMonCdDealRealMon = decimal.Parse(ds.Tables[0].Rows[0]["addMonCdDealRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonCdNewNum"].ToString() != "")
                    {
                        model.addMonCdNewNum = int.Parse(ds.Tables[0].Rows[0]["addMonCdNewNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonCdOldMon"].ToString() != "")
                    {
                        model.addMonCdOldMon = decimal.Parse(ds.Tables[0].Rows[0]["addMonCdOldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonShouldMon"].ToString() != "")
                    {
                        model.addMonShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["addMonShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonRealMon"].ToString() != "")
                    {
                        model.addMonRealMon = decimal.Parse(ds.Tables[0].Rows[0]["addMonRealMon"].ToString());
                    }
                    // The payment columns go into RoomTmpCdShouldMon, RoomTmpCdLeftMon and
                    // RoomCdChangeMon, the same as in the other readers.
                    if (ds.Tables[0].Rows[0]["alipayrealMon"].ToString() != "")
                    {
                        model.RoomTmpCdShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["alipayrealMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["wechatPayrealMon"].ToString() != "")
                    {
                        model.RoomTmpCdLeftMon = decimal.Parse(ds.Tables[0].Rows[0]["wechatPayrealMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["longPayRealMon"].ToString() != "")
                    {
                        model.RoomCdChangeMon = decimal.Parse(ds.Tables[0].Rows[0]["longPayRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdDealNum"].ToString() != "")
                    {
                        model.numCdDealNum = int.Parse(ds.Tables[0].Rows[0]["numCdDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdParkTm"].ToString() != "")
                    {
                        model.numCdParkTm = int.Parse(ds.Tables[0].Rows[0]["numCdParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdNewNum"].ToString() != "")
                    {
                        model.numCdNewNum = int.Parse(ds.Tables[0].Rows[0]["numCdNewNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdNewShouldMon"].ToString() != "")
                    {
                        model.numCdNewShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["numCdNewShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdNewRealMon"].ToString() != "")
                    {
                        model.numCdNewRealMon = decimal.Parse(ds.Tables[0].Rows[0]["numCdNewRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdOldShouldMon"].ToString() != "")
                    {
                        model.numCdOldShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["numCdOldShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdOldRealMon"].ToString() != "")
                    {
                        model.numCdOldRealMon = decimal.Parse(ds.Tables[0].Rows[0]["numCdOldRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["VIPCdDealNum"].ToString() != "")
                    {
                        model.VIPCdDealNum = int.Parse(ds.Tables[0].Rows[0]["VIPCdDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["VIPCdParkTm"].ToString() != "")
                    {
                        model.VIPCdParkTm = int.Parse(ds.Tables[0].Rows[0]["VIPCdParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["VIPCdIntegral"].ToString() != "")
                    {
                        model.VIPCdIntegral = int.Parse(ds.Tables[0].Rows[0]["VIPCdIntegral"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["VIPCdShouldMon"].ToString() != "")
                    {
                        model.VIPCdShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["VIPCdShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["VIPCdRealMon"].ToString() != "")
                    {
                        model.VIPCdRealMon = decimal.Parse(ds.Tables[0].Rows[0]["VIPCdRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["cityCdDealNum"].ToString() != "")
                    {
                        model.cityCdDealNum = int.Parse(ds.Tables[0].Rows[0]["cityCdDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["cityCdParkTm"].ToString() != "")
                    {
                        model.cityCdParkTm = int.Parse(ds.Tables[0].Rows[0]["cityCdParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["cityCdShouldMon"].ToString() != "")
                    {
                        model.cityCdShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["cityCdShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["cityCdRealMon"].ToString() != "")
                    {
                        model.cityCdRealMon = decimal.Parse(ds.Tables[0].Rows[0]["cityCdRealMon"].ToString());
                    }

                    // Only the cash and non-cash readers require this column. Its decimal value
                    // goes into roomCdDealNum, which Add(model, changeType) sends as
                    // rroomCdDealNum. A result without this column throws and gives null.
                    if (ds.Tables[0].Rows[0]["cardPayrealMon"].ToString() != "")
                    {
                        model.roomCdDealNum = decimal.Parse(ds.Tables[0].Rows[0]["cardPayrealMon"].ToString());
                    }
                    // The filled model, including the card-payment total stored in roomCdDealNum.
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                // Logs the full exception text before returning null.
                Common.ExLog.ExceptionLog(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// 获取非现金交班需要显示的信息
        /// </summary>
        /// <param name="userCode"></param>
        /// <returns></returns>
        public PMS.Model.parkCharges.ChgeUserInfo ChangeUserGetNotCashInfo(string userCode)
        {
            // Any exception is logged and turned into null, the same as in the cash reader.
            try
            {
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("ruserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,10)};
                // Operator code as VarChar(10).
                parameters[0].Value = userCode;

                // Fields not set below keep their defaults.
                PMS.Model.parkCharges.ChgeUserInfo model = new PMS.Model.parkCharges.ChgeUserInfo();

                // Runs ChangeUserGetNotCashInfo_TY. This pairs with ChangeUserOperate when
                // changeType is anything other than 1.
                DataSet ds = DbHelperMySQL.RunProcedure("ChangeUserGetNotCashInfo_TY", parameters, "ds");

                // No row gives null.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The column handling matches the cash reader line for line. Only the
                    // procedure being called is different.
                    if (ds.Tables[0].Rows[0]["opengate"].ToString() != "")
                    {
                        model.Opengate = int.Parse(ds.Tables[0].Rows[0]["opengate"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tckDealNum"].ToString() != "")
                    {
                        model.tckDealNum = int.Parse(ds.Tables[0].Rows[0]["tckDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tckParkTm"].ToString() != "")
                    {
                        model.tckParkTm = int.Parse(ds.Tables[0].Rows[0]["tckParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tckShouldMon"].ToString() != "")
                    {
                        model.tckShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["tckShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tckRealMon"].ToString() != "")
                    {
                        model.tckRealMon = decimal.Parse(ds.Tables[0].Rows[0]["tckRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tmpCdDealNum"].ToString() != "")
                    {
                        model.tmpCdDealNum = int.Parse(ds.Tables[0].Rows[0]["tmpCdDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tmpCdParkTm"].ToString() != "")
                    {
                        model.tmpCdParkTm = int.Parse(ds.Tables[0].Rows[0]["tmpCdParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tmpCdShouldMon"].ToString() != "")
                    {
                        model.tmpCdShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["tmpCdShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["tmpCdRealMon"].ToString() != "")
                    {
                        model.tmpCdRealMon = decimal.Parse(ds.Tables[0].Rows[0]["tmpCdRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["roomCdShouldPay"].ToString() != "")
                    {
                        model.roomCdShouldPay = decimal.Parse(ds.Tables[0].Rows[0]["roomCdShouldPay"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["roomCdRealPay"].ToString() != "")
                    {
                        model.roomCdRealPay = decimal.Parse(ds.Tables[0].Rows[0]["roomCdRealPay"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["roomDeposit"].ToString() != "")
                    {
                        model.roomDeposit = decimal.Parse(ds.Tables[0].Rows[0]["roomDeposit"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdDealNum"].ToString() != "")
                    {
                        model.monCdDealNum = int.Parse(ds.Tables[0].Rows[0]["monCdDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdParkTm"].ToString() != "")
                    {
                        model.monCdParkTm = int.Parse(ds.Tables[0].Rows[0]["monCdParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdNewNum"].ToString() != "")
                    {
                        model.monCdNewNum = int.Parse(ds.Tables[0].Rows[0]["monCdNewNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdNewShouldMon"].ToString() != "")
                    {
                        model.monCdNewShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdNewShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdNewRealMon"].ToString() != "")
                    {
                        model.monCdNewRealMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdNewRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdOldShouldMon"].ToString() != "")
                    {
                        model.monCdOldShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdOldShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdOldRealMon"].ToString() != "")
                    {
                        model.monCdOldRealMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdOldRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdShouldMon"].ToString() != "")
                    {
                        model.monCdShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["monCdRealMon"].ToString() != "")
                    {
                        model.monCdRealMon = decimal.Parse(ds.Tables[0].Rows[0]["monCdRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonCdDealNum"].ToString() != "")
                    {
                        model.addMonCdDealNum = int.Parse(ds.Tables[0].Rows[0]["addMonCdDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonCdParkTm"].ToString() != "")
                    {
                        model.addMonCdParkTm = int.Parse(ds.Tables[0].Rows[0]["addMonCdParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonCdDealMon"].ToString() != "")
                    {
                        model.addMonCdDealMon = decimal.Parse(ds.Tables[0].Rows[0]["addMonCdDealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonCdDealRealMon"].ToString() != "")
                    {
                        model.addMonCdDealRealMon = decimal.Parse(ds.Tables[0].Rows[0]["addMonCdDealRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonCdNewNum"].ToString() != "")
                    {
                        model.addMonCdNewNum = int.Parse(ds.Tables[0].Rows[0]["addMonCdNewNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonCdOldMon"].ToString() != "")
                    {
                        model.addMonCdOldMon = decimal.Parse(ds.Tables[0].Rows[0]["addMonCdOldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonShouldMon"].ToString() != "")
                    {
                        model.addMonShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["addMonShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["addMonRealMon"].ToString() != "")
                    {
                        model.addMonRealMon = decimal.Parse(ds.Tables[0].Rows[0]["addMonRealMon"].ToString());
                    }
                    // The same property mapping for the payment columns as in the other readers.
                    if (ds.Tables[0].Rows[0]["alipayrealMon"].ToString() != "")
                    {
                        model.RoomTmpCdShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["alipayrealMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["wechatPayrealMon"].ToString() != "")
                    {
                        model.RoomTmpCdLeftMon = decimal.Parse(ds.Tables[0].Rows[0]["wechatPayrealMon"].ToString());
                    }
                    if (ds.Tables[0].Rows[0]["longPayRealMon"].ToString() != "")
                    {
                        model.RoomCdChangeMon = decimal.Parse(ds.Tables[0].Rows[0]["longPayRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdDealNum"].ToString() != "")
                    {
                        model.numCdDealNum = int.Parse(ds.Tables[0].Rows[0]["numCdDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdParkTm"].ToString() != "")
                    {
                        model.numCdParkTm = int.Parse(ds.Tables[0].Rows[0]["numCdParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdNewNum"].ToString() != "")
                    {
                        model.numCdNewNum = int.Parse(ds.Tables[0].Rows[0]["numCdNewNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdNewShouldMon"].ToString() != "")
                    {
                        model.numCdNewShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["numCdNewShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdNewRealMon"].ToString() != "")
                    {
                        model.numCdNewRealMon = decimal.Parse(ds.Tables[0].Rows[0]["numCdNewRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdOldShouldMon"].ToString() != "")
                    {
                        model.numCdOldShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["numCdOldShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["numCdOldRealMon"].ToString() != "")
                    {
                        model.numCdOldRealMon = decimal.Parse(ds.Tables[0].Rows[0]["numCdOldRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["VIPCdDealNum"].ToString() != "")
                    {
                        model.VIPCdDealNum = int.Parse(ds.Tables[0].Rows[0]["VIPCdDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["VIPCdParkTm"].ToString() != "")
                    {
                        model.VIPCdParkTm = int.Parse(ds.Tables[0].Rows[0]["VIPCdParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["VIPCdIntegral"].ToString() != "")
                    {
                        model.VIPCdIntegral = int.Parse(ds.Tables[0].Rows[0]["VIPCdIntegral"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["VIPCdShouldMon"].ToString() != "")
                    {
                        model.VIPCdShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["VIPCdShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["VIPCdRealMon"].ToString() != "")
                    {
                        model.VIPCdRealMon = decimal.Parse(ds.Tables[0].Rows[0]["VIPCdRealMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["cityCdDealNum"].ToString() != "")
                    {
                        model.cityCdDealNum = int.Parse(ds.Tables[0].Rows[0]["cityCdDealNum"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["cityCdParkTm"].ToString() != "")
                    {
                        model.cityCdParkTm = int.Parse(ds.Tables[0].Rows[0]["cityCdParkTm"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["cityCdShouldMon"].ToString() != "")
                    {
                        model.cityCdShouldMon = decimal.Parse(ds.Tables[0].Rows[0]["cityCdShouldMon"].ToString());
                    }

                    if (ds.Tables[0].Rows[0]["cityCdRealMon"].ToString() != "")
                    {
                        model.cityCdRealMon = decimal.Parse(ds.Tables[0].Rows[0]["cityCdRealMon"].ToString());
                    }

                    // cardPayrealMon goes into roomCdDealNum here as well. A result without this
                    // column throws, and the method returns null.
                    if (ds.Tables[0].Rows[0]["cardPayrealMon"].ToString() != "")
                    {
                        model.roomCdDealNum = decimal.Parse(ds.Tables[0].Rows[0]["cardPayrealMon"].ToString());
                    }
                    // The filled model.
                    return model;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                // Logs the full exception text and returns null.
                Common.ExLog.ExceptionLog(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// 获取交班需要显示的优惠券信息
        /// </summary>
        /// <param name="userCode"></param>
        /// <returns></returns>
        public DataTable ChangeUserGetCouponInfo(string userCode, string ShiftTime)
        {
            // The bare catch swallows every exception without logging. A null result gives no hint
            // of the cause.
            try
            {
                // Operator code as VarChar(50) and shift time as DateTime.
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("ruserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rShiftTime", MySql.Data.MySqlClient.MySqlDbType.DateTime)};
                parameters[0].Value = userCode;
                // ShiftTime arrives as text and is parsed with the current culture. A null string
                // or a text that does not parse throws, and the method returns null before the
                // procedure runs.
                parameters[1].Value = DateTime.Parse(ShiftTime);
                // Runs ChangeUserGetCouponInfoByTime_Tao with the operator and the parsed time.
                DataSet ds = DbHelperMySQL.RunProcedure("ChangeUserGetCouponInfoByTime_Tao", parameters, "ds");
                // Returns only the first table, with all its rows. If the procedure returns no
                // result set, Tables[0] throws and the catch returns null.
                return ds.Tables[0];
            }
            catch
            {
                return null;
            }
        }
        #endregion Method

        #region Method

        /// <summary>
        /// 获取交班需要显示的信息
        /// </summary>
        /// <param name="userCode"></param>
        /// <returns></returns>
        public DataSet ChangeUserTmpCdGetInfo(string userCode)
        {
            // The bare catch turns every failure into null without logging.
            try
            {
                // Operator code as VarChar(50).
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("ruserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)};
                parameters[0].Value = userCode;

                // Runs TmpChangeUserGetInfo_Tao. The whole DataSet goes back to the caller, so
                // every table the procedure returns is available there rather than only the first.
                DataSet ds = DbHelperMySQL.RunProcedure("TmpChangeUserGetInfo_Tao", parameters, "ds");

                return ds;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 根据储值卡名称查找使用次数
        /// </summary>
        /// <param name="tmpKd"></param>
        /// <returns></returns>
        public DataSet TmpInnerCarsByType(string tmpKd)
        {
            // The bare catch turns every failure into null without logging.
            try
            {
                // A single input, the card type or name, as VarChar(50).
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rtmpKd", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)
                    };
                parameters[0].Value = tmpKd;

                // Runs TmpInnerCarsByType_Tao and returns the full DataSet without inspecting it.
                DataSet ds = DbHelperMySQL.RunProcedure("TmpInnerCarsByType_Tao", parameters, "ds");

                return ds;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 交班更新车主数据
        /// </summary>
        public bool TmpChangeUserOperate(string userCode)
        {
            // Local passed by reference to the helper call. Its value is not read afterwards.
            int r = 0;
            // Operator code as VarChar(50).
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("ruserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)};
            parameters[0].Value = userCode;

            // The integer return decides the result. This differs from ChangeUserOperate, which
            // reads a result cell.
            int result = DbHelperMySQL.RunProcedure("TmpChangeUserOperate_Tao", ref r, parameters);
            // Only exactly 1 counts as success. For example, a return of 0 or 3 gives false. This
            // method does not catch exceptions.
            if (result == 1)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        #endregion Method       

        #region  Method

        /// <summary>
        /// 交班插入储值卡
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddTmpShift(PMS.Model.parkCharges.ChgeTmpUserInfo model)
        {
            // Local passed by reference to the helper call. Its value is not read afterwards.
            int r = 0;
            // The array holds 12 parameters: output id, login time, handover time, operator code
            // as VarChar(20), total real pay, card type, deal count, park time, deposit, real pay,
            // and two extra values. The first extra value is VarChar(50) and the second is Int32.
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("rid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rloginTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("rchgeTm", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("ruserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("rAllRealPay", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rtmpKd", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rtmpDealNum", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rtmpParkTm", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("rtmpDeposit", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rtmpRealpay", MySql.Data.MySqlClient.MySqlDbType.Decimal,9),
					new MySql.Data.MySqlClient.MySqlParameter("rtmpAddmsg", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rtmpAddmsg1", MySql.Data.MySqlClient.MySqlDbType.Int32,4)
                                        };
            // rid is output-only. It is the value this method returns, so the procedure must set
            // it.
            parameters[0].Direction = ParameterDirection.Output;
            // Indices 1 to 11 are filled in array order, and each index must match its declaration
            // above.
            parameters[1].Value = model.loginTm;
            parameters[2].Value = model.chgeTm;
            parameters[3].Value = model.userCode;
            parameters[4].Value = model.AllRealPay;
            parameters[5].Value = model.tmpKd;
            parameters[6].Value = model.tmpDealNum;
            parameters[7].Value = model.tmpParkTm;
            parameters[8].Value = model.tmpDeposit;
            parameters[9].Value = model.tmpRealpay;
            parameters[10].Value = model.tmpAddmsg;
            // tmpAddmsg1 goes to an Int32 parameter, even though tmpAddmsg goes to a VarChar one.
            parameters[11].Value = model.tmpAddmsg1;
            // Runs ChgeTmpUserInfo_ADD. Its integer return is stored in result but does not affect
            // what the method returns.
            int result = DbHelperMySQL.RunProcedure("ChgeTmpUserInfo_ADD", ref r, parameters);
            // Returns the output id. Convert.ToInt32 turns a null Value into 0 and throws
            // InvalidCastException on DBNull. The method has no catch, so that exception reaches
            // the caller.
            return Convert.ToInt32(parameters[0].Value);
        }

        #endregion  Method

        /// <summary>
        /// 获取异常处理的信息
        /// </summary>
        /// <param name="userCode"></param>
        /// <returns></returns>
        public DataTable ChangeUserGetErrorInfo(string userCode, string ShiftTime)
        {
            // The bare catch turns every failure into null without logging.
            try
            {
                // Operator code as VarChar(50) and shift time as DateTime, the same shape as the
                // coupon query.
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("ruserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("rShiftTime", MySql.Data.MySqlClient.MySqlDbType.DateTime)};
                parameters[0].Value = userCode;
                // The shift time text is parsed with the current culture. A null string or
                // unparsable text throws, and the method returns null without calling the
                // procedure.
                parameters[1].Value = DateTime.Parse(ShiftTime);
                // Runs ChangeUserGetErrorInfoByTime_Tao for the operator and the parsed time.
                DataSet ds = DbHelperMySQL.RunProcedure("ChangeUserGetErrorInfoByTime_Tao", parameters, "ds");

                // Only the first table is returned. If no table comes back, the catch returns
                // null.
                return ds.Tables[0];
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获取异常处理的信息
        /// </summary>
        /// <param name="userCode"></param>
        /// <returns></returns>
        public DataTable ChangeUserGetErrorInfo(string userCode)
        {
            // The bare catch turns every failure into null without logging.
            try
            {
                // Only the operator code is sent. This overload passes no time, unlike the
                // two-argument overload.
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("ruserCode", MySql.Data.MySqlClient.MySqlDbType.VarChar,50)};
                parameters[0].Value = userCode;

                // Runs ChangeUserGetErrorInfo_Tao, a different procedure from the time-based
                // overload.
                DataSet ds = DbHelperMySQL.RunProcedure("ChangeUserGetErrorInfo_Tao", parameters, "ds");

                // Returns the first table. If the procedure returns no tables, the catch returns
                // null.
                return ds.Tables[0];
            }
            catch
            {
                return null;
            }
        }
    }
}
