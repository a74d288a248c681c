/*
 * Integration tests, run with xUnit against MySQL, for the parking-charge data-access classes in
 * MySqlDAL.parkCharges. Each test seeds its own rows, either with raw SQL through the Db helper or
 * through the class's own Add methods, and keys them with Db.Key values that the assertions treat
 * as not yet present. It then calls the class and checks both the returned value and the stored
 * columns. The tables are shared by all tests, so lookups are narrowed to the test's own keys and
 * day-end totals are compared as differences. Tests that touch the second car park's database, or
 * settle whole tables, are grouped into named xUnit collections, and tests in one collection run
 * one after another.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using MySql.Data.MySqlClient;
using MySqlDAL.parkCharges;
using Newtonsoft.Json.Linq;
using PMS.DBUtility;
using Xunit;
using M = PMS.Model.parkCharges;

namespace MySqlDAL.Tests
{
    public class AllCdInfoTests
    {
        /// <summary>
        /// xUnit builds a new instance of the test class for each test, so every test gets its own
        /// DAL object.
        /// </summary>
        private readonly AllCdInfo dal = new AllCdInfo();

        /// <summary>A card record of the park (nothing in the project adds one), with its plate.</summary>
        private static string Card(string park, string plate, string room = null)
        {
            // The card id also becomes the suffix of CardName ("n" + id), which ListsFindTheCard
            // uses to find the card by name.
            string cd = Db.Key("C");
            // The row is written as kind 2 in cdKdTag, checked in with isCheck 1, and expected to
            // leave a day from now. GetModel is checked against that 2.
            // CheckOutExtensionAndAutoCheckOut moves ExpectTm an hour into the past through
            // UpdateExtension before it calls AutoCheckOut.
            Db.Scalar("insert into AllCdInfo (cdId, cdKdTag, ParkID, PlateNum, CardName, RoomNo, isCheck, ExpectTm) values (@p0, 2, @p1, @p2, @p3, @p4, 1, @p5)",
                cd, park, plate, "n" + cd, room, DateTime.Now.AddDays(1));
            return cd;
        }

        /// <summary>
        /// Shorthand for Db.Scalar. Results go to Assert.Equal as object, which compares with
        /// Equals, so the expected literal must have the CLR type the provider returns for the
        /// column: 7 for an int column, 1L for count(*), 12.5m for a decimal.
        /// </summary>
        private static object Cell(string sql, params object[] values)
        {
            return Db.Scalar(sql, values);
        }

        [Fact]
        public void ExistsGetModelAndGetRealPlateReadTheRecord()
        {
            string park = Db.Key("P"), plate = Db.Key("粤"), cd = Card(park, plate);
            // Exists looks only at the card id, so an unused key gives false.
            Assert.True(dal.Exists(cd));
            Assert.False(dal.Exists(Db.Key()));
            // GetModel matches both the card id and its park, so the same card asked for under
            // another park key gives null.
            M.AllCdInfo model = dal.GetModel(cd, park);
            Assert.Equal(2, model.cdKdTag);
            Assert.Equal(plate, model.plateNum);
            Assert.Null(dal.GetModel(cd, Db.Key("P")));
            // GetRealPlate finds the card record from its plate within the park, and returns null
            // for a plate that has no card.
            Assert.Equal(cd, dal.GetRealPlate(plate, park).cdId);
            Assert.Null(dal.GetRealPlate(Db.Key(), park));
        }

        [Fact]
        public void UpdatesChangeTheRecord()
        {
            string park = Db.Key("P"), cd = Card(park, "粤A1");
            // Every date is set to today. Update is matched on cdId, so the same model under an
            // unused cdId further down changes no row and returns 0.
            M.AllCdInfo model = new M.AllCdInfo { cdId = cd, cdKdTag = 3, isDown = "d", kd_id = 4, ParkID = park, Remark = "r",
                st_tm = DateTime.Today, ov_tm = DateTime.Today, CheckInTm = DateTime.Today, CheckOutTm = DateTime.Today, ExpectTm = DateTime.Today };
            // Update returns the number of rows changed: 1 for the card just made.
            Assert.Equal(1, dal.Update(model));
            Assert.Equal("r", Cell("select Remark from AllCdInfo where cdId=@p0", cd));
            // UpdateAllCdInfo takes the card id, a cdTag value and a parking area. The check reads
            // the row with cdTag 1 and expects ParkingAreaID A9, so both values are written. The
            // call returns false when no card has that id.
            Assert.True(dal.UpdateAllCdInfo(cd, "1", "A9"));
            Assert.Equal("A9", Cell("select ParkingAreaID from AllCdInfo where cdId=@p0 and cdTag=1", cd));
            // UpdateAllCdInfoKd returns nothing, so its effect is read straight from kd_id,
            // compared as an int.
            dal.UpdateAllCdInfoKd(cd, 7);
            Assert.Equal(7, Cell("select kd_id from AllCdInfo where cdId=@p0", cd));
            model.cdId = Db.Key();
            Assert.Equal(0, dal.Update(model));
            Assert.False(dal.UpdateAllCdInfo(model.cdId, "1", "A9"));
        }

        [Fact]
        public void ListsFindTheCard()
        {
            string plate = Db.Key("粤"), cd = Card(Db.Key("P"), plate);
            // Both full lists come back in a table named AllCdInfo. The check only asks that the
            // new card is among the rows, because the table holds other tests' cards too.
            Assert.Contains(dal.GetAllIcCardInfo().Tables["AllCdInfo"].Rows.Cast<DataRow>(), r => r["cdId"].Equals(cd));
            Assert.Contains(dal.GetAllCardInfo().Tables["AllCdInfo"].Rows.Cast<DataRow>(), r => r["cdId"].Equals(cd));
            // GetOneIcCardInfo gets no card id, the card's name and the plate without its first
            // character, and must return exactly this card. Part of a plate is therefore enough to
            // match, and the name narrows the result to one row.
            DataTable one = dal.GetOneIcCardInfo("", "n" + cd, plate.Substring(1)).Tables["AllCdInfo"];
            Assert.Equal(cd, Assert.Single(one.Rows.Cast<DataRow>())["cdId"]);
            // With the card id but a wrong name the result is empty, so the name filter still
            // applies when a card id is given.
            Assert.Empty(dal.GetOneIcCardInfo(cd, "x" + cd, "").Tables["AllCdInfo"].Rows);
        }

        [Fact]
        public void CheckOutExtensionAndAutoCheckOut()
        {
            string cd = Card(Db.Key("P"), "粤A2", "101");
            M.AllCdInfo model = new M.AllCdInfo { cdId = cd, isCheck = 1, RoomNo = "102", CheckInTm = DateTime.Today,
                CheckOutTm = DateTime.Today, ExpectTm = DateTime.Now.AddHours(-1), st_tm = DateTime.Today, ov_tm = DateTime.Today };
            // The card was made in room 101. UpdateExtension takes the room the card is in now:
            // 999 matches no row and gives 0, while 101 matches and moves the card to the model's
            // room, 102.
            Assert.Equal(0, dal.UpdateExtension(model, "999"));
            Assert.Equal(1, dal.UpdateExtension(model, "101"));
            Assert.Equal("102", Cell("select RoomNo from AllCdInfo where cdId=@p0", cd));
            // With ExpectTm now an hour in the past, AutoCheckOut clears isCheck to 0 on this
            // card.
            Assert.True(dal.AutoCheckOut());
            Assert.Equal(0, Cell("select isCheck from AllCdInfo where cdId=@p0", cd));
            // UpdateTmpExit returns the rows changed: 1 for the card and 0 for an unknown id.
            Assert.Equal(1, dal.UpdateTmpExit(1, cd));
            Assert.Equal(0, dal.UpdateTmpExit(1, Db.Key()));
            model.isCheck = 0;
            model.Remark = "out";
            // UpdateExit writes isCheck and Remark from the model, so the row is found again with
            // isCheck 0 and Remark "out". An unused cdId changes nothing and returns 0.
            Assert.Equal(1, dal.UpdateExit(model));
            Assert.Equal("out", Cell("select Remark from AllCdInfo where cdId=@p0 and isCheck=0", cd));
            model.cdId = Db.Key();
            Assert.Equal(0, dal.UpdateExit(model));
        }

        [Fact]
        public void EtcListAddsThePlateToThePark()
        {
            string park = Db.Key("P"), plate = Db.Key("粤");
            // A new plate is not on the park's ETC list yet.
            Assert.False(dal.ExistsETC(plate, park));
            // OpreateETCList with status 1 adds the plate. A second call with status 2 for the
            // same plate also succeeds, and the Status then read for the plate is 2.
            Assert.True(dal.OpreateETCList(plate, "1", "2020-01-02 03:04:05", park));
            Assert.True(dal.OpreateETCList(plate, "2", "2020-01-02 03:04:05", park));
            Assert.True(dal.ExistsETC(plate, park));
            Assert.Equal(2, Cell("select Status from T_PAK_ETC where CarkitNo=@p0", plate));
            // ExistsETC is per park: the same plate under another park key is not found.
            Assert.False(dal.ExistsETC(plate, Db.Key("P")));
            // The call with status "x" and a date-only time returns false.
            Assert.False(dal.OpreateETCList(plate, "x", "2020-01-02", park));
        }

        [Fact]
        public void BlacklistBarsThePlateInTheDevicesArea()
        {
            string park = Db.Key("P"), area = Db.Key("A"), dev = Db.Key("D"), plate = Db.Key("粤");
            // The device is tied to the area. This is how CheckBlackListLimitArea gets from a
            // device address to the blacklist row's ParkingAreaID.
            Db.Scalar("insert into DevConnDevInfo (devAdr, ParkingAreaID) values (@p0, @p1)", dev, area);
            // A query that matches no rows still returns the table's columns, so NewRow gives an
            // empty row with the T_PAK_CarkitBlackList schema to fill and save.
            DataRow row = DbHelperMySQL.Query("select * from T_PAK_CarkitBlackList where 1=0").Tables[0].NewRow();
            row["CarkitNo"] = plate;
            row["ParkinglotID"] = park;
            row["ParkingAreaID"] = area;
            // SpecialClass 3 is the class GetBlacklist is asked for below, and Extend1 is the text
            // it returns.
            row["SpecialClass"] = "3";
            row["Extend1"] = "stolen";
            Assert.True(dal.T_PAK_CarkitBlackList(row));
            // The plate is barred at the area's device and not at a device with no area row.
            Assert.True(dal.CheckBlackListLimitArea(dev, plate));
            Assert.False(dal.CheckBlackListLimitArea(Db.Key("D"), plate));
            // GetBlacklist returns Extend1 when the class matches, and an empty string when it
            // does not (class 4 here).
            Assert.Equal("stolen", dal.GetBlacklist(plate, dev, 3, park));
            Assert.Equal("", dal.GetBlacklist(plate, dev, 4, park));
            // With BlackID set, the same row, now carrying a new plate, is saved under that id,
            // and the plate is read back by BlackID.
            string id = Db.Key("CLOUD");
            row["BlackID"] = id;
            row["CarkitNo"] = Db.Key("粤");
            Assert.True(dal.T_PAK_CarkitBlackList(row));
            Assert.Equal(row["CarkitNo"], Cell("select CarkitNo from T_PAK_CarkitBlackList where BlackID=@p0", id));
        }

        [Fact]
        public void SpecialVehicleIsReadFromTheParksList()
        {
            string park = Db.Key("P"), plate = Db.Key("粤"), cd = Card(park, plate);
            // GetCatc_t_road_within_special_vehicle returns 1 while the plate is not on the park's
            // special list, and 0 once a row with del_flag 0 is there. GetObject_SpecialCard is
            // null until then.
            Assert.Equal(1, dal.GetCatc_t_road_within_special_vehicle(plate, park));
            Assert.Null(dal.GetObject_SpecialCard(plate, park));
            Db.Scalar("insert into Catc_t_road_within_special_vehicle (id, plate_number, plate_type, del_flag, ParkID) values (@p0, @p1, 'police', 0, @p2)",
                Db.Key(), plate, park);
            Assert.Equal(0, dal.GetCatc_t_road_within_special_vehicle(plate, park));
            // The JObject carries the card id from AllCdInfo next to plate_type from the special
            // list, so the card made by Card is what fills cdId.
            JObject special = dal.GetObject_SpecialCard(plate, park);
            Assert.Equal(cd, (string)special["cdId"]);
            Assert.Equal("police", (string)special["plate_type"]);
        }
    }

    /// <summary>
    /// Tests for ChgeUserInfo. It records cashier handovers and sums a shift's takings from the
    /// temporary tables until a handover closes them.
    /// </summary>
    public class ChgeUserInfoTests
    {
        private readonly ChgeUserInfo dal = new ChgeUserInfo();

        /// <summary>A user code short enough for the readers' VarChar(10) parameter.</summary>
        private static string User()
        {
            return Db.Key("U").Substring(0, 10);
        }

        /// <summary>A temporary car record the cashier settled, not handed over yet.</summary>
        private static void Settled(string user, int payTag, decimal realPay, int abnormal = 0, decimal ptickets = 0, decimal deposit = 0, string rateId = null)
        {
            // Each record has a leaveTm of 30 minutes and realPay equal to shouldPay (both bound
            // to @p3). It has dealTag 1 and the user as cashier. The plate key is used as both
            // card id and plate.
            Db.Scalar("insert into TmpCdInOutInfoTemp (cd_id, inCarNo, inTm, payTm, dealTag, cashierCode, payTag, shouldPay, realPay, leaveTm, abnormal, ptickets, deposit, rateId)"
                + " values (@p0, @p0, NOW(), NOW(), 1, @p1, @p2, @p3, @p3, 30, @p4, @p5, @p6, @p7)", Db.Key("粤"), user, payTag, realPay, abnormal, ptickets, deposit, rateId);
        }

        [Fact]
        public void AddRecordsTheHandoverThatExistFinds()
        {
            string user = User(), pc = Db.Key("PC");
            // Thirty hours before today's midnight, which is 18:00 the day before yesterday. The
            // time is fixed relative to now and lies before today.
            DateTime at = DateTime.Today.AddHours(-30);
            M.ChgeUserInfo model = new M.ChgeUserInfo { userCode = user, loginTm = at.AddHours(-8), chgeTm = at, pcAdr = pc, tmpCdRealMon = 12.5m, ParkID = "P1" };
            // Add with changeType 1 returns the new id, and the row keeps tmpCdRealMon and pcAdr
            // as given.
            int id = dal.Add(model, 1);
            Assert.True(id > 0);
            Assert.Equal(12.5m, Db.Scalar("select tmpCdRealMon from ChgeUserInfo where id=@p0 and changeType=1 and pcAdr=@p1", id, pc));
            // Exist(pc, t) is true for a time a minute before the handover and false for a minute
            // after it, and false for another PC, so it asks whether that PC has a handover later
            // than t.
            Assert.True(dal.Exist(pc, at.AddMinutes(-1)));
            Assert.False(dal.Exist(pc, at.AddMinutes(1)));
            Assert.False(dal.Exist(Db.Key("PC"), at.AddMinutes(-1)));
            // Add without a changeType still stores the row, under a larger id.
            int second = dal.Add(model);
            Assert.True(second > id);
            Assert.Equal(user, Db.Scalar("select userCode from ChgeUserInfo where id=@p0 and chgeTm is not null", second));
        }

        [Fact]
        public void ReadersSumTheShiftAndHandoverClosesIt()
        {
            string user = User();
            // The employee row supplies UName for the summary.
            Db.Scalar("insert into Employments (uCode, uName) values (@p0, 'Li')", user);
            // One record with payTag 1 paying 5 and one with payTag 2 paying 7, each 30 minutes
            // long.
            Settled(user, 1, 5m);
            Settled(user, 2, 7m);
            Db.Scalar("insert into TckBargainInfoTemp (tckCode, outUserCode, payTag, realPay) values (@p0, @p1, 1, 3)", Db.Key("T"), user);
            Db.Scalar("insert into MonCdInOutInfoTemp (cdId, cashierCode, payTag, realPay) values (@p0, @p1, 2, 4)", Db.Key("M"), user);
            // Traced: the two temporary records give tmpCdDealNum 2, tmpCdRealMon 5 + 7 = 12 and
            // tmpCdParkTm 30 + 30 = 60, while the ticket row gives 3 and the monthly row gives 4.
            M.ChgeUserInfo all = dal.ChangeUserGetInfo(user);
            Assert.Equal(3m, all.tckRealMon);
            Assert.Equal(4m, all.monCdRealMon);
            Assert.Equal("Li", all.UName);
            Assert.Equal(2, all.tmpCdDealNum);
            Assert.Equal(12m, all.tmpCdRealMon);
            Assert.Equal(60, all.tmpCdParkTm);
            // The cash reader counts only the payTag 1 record (5), and the non-cash reader only
            // the payTag 2 record (7).
            Assert.Equal(5m, dal.ChangeUserGetCashInfo(user).tmpCdRealMon);
            Assert.Equal(7m, dal.ChangeUserGetNotCashInfo(user).tmpCdRealMon);
            // ChangeUserOperate with 1 closes the payTag 1 part: ChangeUserGetAllInfo afterwards
            // still sees the 7 from the payTag 2 record. Without the argument the rest is closed,
            // and the three deal counts then sum to 0.
            Assert.True(dal.ChangeUserOperate(user, 1));
            Assert.Equal(7m, dal.ChangeUserGetAllInfo(user).tmpCdRealMon);
            Assert.True(dal.ChangeUserOperate(user));
            all = dal.ChangeUserGetInfo(user);
            Assert.Equal(0, all.tmpCdDealNum + all.tckDealNum + all.monCdDealNum);
        }

        [Fact]
        public void SideListsShowCouponsAndAbnormalRecords()
        {
            // The shift start is passed as a string in the "yyyy-MM-dd HH:mm:ss" form, an hour
            // back.
            string user = User(), shift = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss");
            // An abnormal record paying 4, with 3 in ptickets.
            Settled(user, 1, 4m, abnormal: 1, ptickets: 3m);
            // The coupon list returns the record's ptickets. The error list finds the abnormal
            // record with or without a shift start, and not when the start is an hour ahead. A
            // start that is not a time makes the coupon list return null rather than an empty
            // table.
            Assert.Equal(3m, Assert.Single(dal.ChangeUserGetCouponInfo(user, shift).Rows.Cast<DataRow>())["ptickets"]);
            Assert.Single(dal.ChangeUserGetErrorInfo(user, shift).Rows);
            Assert.Single(dal.ChangeUserGetErrorInfo(user).Rows);
            Assert.Empty(dal.ChangeUserGetErrorInfo(user, DateTime.Now.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss")).Rows);
            Assert.Null(dal.ChangeUserGetCouponInfo(user, "not a time"));
        }

        [Fact]
        public void StoredValueCardHandover()
        {
            string user = User(), kind = Db.Key("K");
            // A settled record under rate id kind, with a deposit of 20.
            Settled(user, 1, 6m, deposit: 20m, rateId: kind);
            // The row carries the record's rateId as tmpKd and its deposit as tmpDeposit.
            DataRow row = Assert.Single(dal.ChangeUserTmpCdGetInfo(user).Tables[0].Rows.Cast<DataRow>());
            Assert.Equal(kind, row["tmpKd"]);
            Assert.Equal(20m, row["tmpDeposit"]);
            // useNum is a count, so the provider returns it as a long, hence 1L.
            Assert.Equal(1L, dal.TmpInnerCarsByType(kind).Tables[0].Rows[0]["useNum"]);
            // AddTmpShift returns the new id of the ChgeTmpUserInfo row, which keeps tmpKd.
            int id = dal.AddTmpShift(new M.ChgeTmpUserInfo { userCode = user, tmpKd = kind, tmpDealNum = 1, tmpRealpay = 6m, loginTm = DateTime.Today, chgeTm = DateTime.Now });
            Assert.Equal(kind, Db.Scalar("select tmpKd from ChgeTmpUserInfo where id=@p0", id));
            // After TmpChangeUserOperate, the user's records no longer appear in
            // ChangeUserTmpCdGetInfo.
            Assert.True(dal.TmpChangeUserOperate(user));
            Assert.Empty(dal.ChangeUserTmpCdGetInfo(user).Tables[0].Rows);
        }
    }

    /// <summary>Settling a record pushes to the second car park (a *_Sec path), so the class runs in that collection.</summary>
    [Collection("SecondPark")]
    public class TmpCdInOutInfoTempTests
    {
        private readonly TmpCdInOutInfoTemp dal = new TmpCdInOutInfoTemp();

        /// <summary>A car that entered (through Add) two hours ago, to the second; its plate is its card id.</summary>
        internal static M.TmpCdInOutInfoTemp Enter(TmpCdInOutInfoTemp dal, string park, string dev = "D1")
        {
            // Two hours back, so a settlement made now covers a stay of about 120 minutes.
            DateTime t = DateTime.Now.AddHours(-2);
            string plate = Db.Key("粤");
            // The ticks past the last whole second are dropped, so 10:15:30.789 becomes
            // 10:15:30.000. Exact comparisons with the stored time, as in GetModelByInTm, then
            // hold when the column keeps whole seconds.
            M.TmpCdInOutInfoTemp m = new M.TmpCdInOutInfoTemp { cd_id = plate, inCarNo = plate, serialNum = Db.Key("S"), parkId = park,
                inTm = t.AddTicks(-(t.Ticks % TimeSpan.TicksPerSecond)), inDevAdr = dev, inPic = "/p/" + plate, phone = "138" };
            // The record is read back by serial number so the caller gets its id and stored
            // values.
            Assert.True(dal.Add(m));
            return dal.GetModelBySerialNum(m.serialNum);
        }

        private static object Cell(string sql, params object[] values)
        {
            return Db.Scalar(sql, values);
        }

        /// <summary>Runs one parameterised statement on the second car park's database.</summary>
        private static void OnSecond(string sql, params object[] values)
        {
            // A separate connection to connectionString_Sec is opened for the one statement, and
            // it is disposed together with the command when the using blocks end.
            using (MySqlConnection c = new MySqlConnection(DbHelperMySQL.connectionString_Sec))
            using (MySqlCommand cmd = new MySqlCommand(sql, c))
            {
                // Values bind by position to @p0, @p1 and so on, the same naming the Db.Scalar
                // calls in these tests use.
                for (int i = 0; i < values.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                }
                c.Open();
                cmd.ExecuteNonQuery();
            }
        }

        [Fact]
        public void AddEntersTheCarThatTheLookupsFind()
        {
            string park = Db.Key("P");
            M.TmpCdInOutInfoTemp m = Enter(dal, park);
            Assert.Equal(park, m.parkId);
            // Every lookup below reaches the same stored row. GetModelDescId with 0 reads the
            // temporary table, and GetModel_Exit works with the plate alone or with the park and
            // kind 0.
            Assert.Equal(m.id, dal.GetModel(m.cd_id, park).id);
            Assert.Equal(m.id, dal.GetModelByCode(m.cd_id).id);
            Assert.Equal(m.id, dal.GetModelNoClient(m.cd_id).id);
            Assert.Equal(m.id, dal.GetModelDescId(m.cd_id, 0, park).id);
            Assert.Equal(m.id, dal.GetModel_Exit(m.inCarNo).id);
            Assert.Equal(m.id, dal.GetModel_Exit(m.inCarNo, park, 0).id);
            // GetModelByLike gets eight characters from inside the plate, starting at its third,
            // and still finds the record.
            Assert.Equal(m.id, dal.GetModelByLike(m.inCarNo.Substring(2, 8), park).id);
            // An unused park key, card id or serial number finds nothing.
            Assert.Null(dal.GetModel(m.cd_id, Db.Key("P")));
            Assert.Null(dal.GetModelByCode(Db.Key()));
            Assert.Null(dal.GetModelBySerialNum(Db.Key("S")));
        }

        [Fact]
        public void LookupsByDeviceTimeAndPicture()
        {
            string dev = Db.Key("D", 10);
            M.TmpCdInOutInfoTemp m = Enter(dal, "P1", dev);
            // GetModelByIndevice with 1 finds the car that entered at dev.
            Assert.Equal(m.id, dal.GetModelByIndevice(dev, 1).id);
            // The entry-time lookup matches to the second: one second later it finds nothing.
            Assert.Equal(m.id, dal.GetModelByInTm(m.cd_id, m.inTm).id);
            Assert.Null(dal.GetModelByInTm(m.cd_id, m.inTm.AddSeconds(1)));
            // GetModelByUrl finds a record by its entry picture path, and returns null for an
            // unknown path.
            Assert.Equal(m.id, dal.GetModelByUrl(m.inPic).id);
            Assert.Null(dal.GetModelByUrl(Db.Key()));
            // Until an exit is recorded at dev, IsExistTempCdNoExit finds no car there.
            Assert.Null(dal.IsExistTempCdNoExit(dev));
            m.shouldPay = 8m;
            m.outDevAdr = dev;
            // SaveModelAddWaitPayInfo_Exit with 0 stores the exit device and the amount due. The
            // car is then found waiting at dev with shouldPay 8.
            Assert.True(dal.SaveModelAddWaitPayInfo_Exit(m, 0));
            Assert.Equal(m.id, dal.IsExistTempCdNoExit(dev).id);
            Assert.Equal(8m, dal.GetModelByOutdeviceNoExit(dev, m.inCarNo).shouldPay);
            // Out 75 minutes after entry. After UpdateOutInfo, the exit row reads a leaveTm of 75,
            // the minutes between inTm and outTm.
            m.outTm = m.inTm.AddMinutes(75);
            dal.UpdateOutInfo(m);
            M.TmpCdInOutInfoTemp exit = dal.GetModelByOutTm(m.cd_id, m.outTm);
            Assert.Equal(75, exit.leaveTm);
            // GetModelByOutTm matches the exit time, so the entry time gives null.
            Assert.Null(dal.GetModelByOutTm(m.cd_id, m.inTm));
        }

        [Fact]
        public void UpdateSettlesTheRecord()
        {
            M.TmpCdInOutInfoTemp m = Enter(dal, Db.Key("P"));
            // Settling: dealTag 1, payTag 1, 6.5 paid, and the out, pay and deadline times set to
            // now.
            m.dealTag = 1;
            m.payTag = 1;
            m.realPay = 6.5m;
            m.cashierCode = "c1";
            m.outTm = m.payTm = m.deadline = DateTime.Now;
            Assert.True(dal.Update(m, 0));
            M.TmpCdInOutInfoTemp paid = dal.GetModelBySerialNum(m.serialNum);
            Assert.Equal(6.5m, paid.realPay);
            Assert.Equal(1, paid.dealTag);
            // After settling, GetModelByCode no longer returns the record.
            Assert.Null(dal.GetModelByCode(m.cd_id));
            // An id that matches no row makes Update return false.
            m.id = -1;
            Assert.False(dal.Update(m));
            M.TmpCdInOutInfoTemp other = Enter(dal, "P1");
            other.outUserCode = "u1";
            // UpdateByID with 2 succeeds once and returns false when repeated. The record then
            // cannot be saved as waiting to pay at an exit.
            Assert.True(dal.UpdateByID(other, 2));
            Assert.False(dal.UpdateByID(other, 2));
            Assert.Equal("u1", dal.GetModelBySerialNum(other.serialNum).outUserCode);
            Assert.False(dal.SaveModelAddWaitPayInfo_Exit(other, 0));
        }

        [Fact]
        public void LaneReleaseLetsTheNewestCarAtTheDeviceOut()
        {
            string dev = Db.Key("D", 10), exit = Db.Key("X", 10);
            // Two cars entered at the same device.
            M.TmpCdInOutInfoTemp a = Enter(dal, "P1", dev), b = Enter(dal, "P1", dev);
            // UpdateTckAndMonByInPR2 closes one of them: the two dealTags sum to 1.
            Assert.True(dal.UpdateTckAndMonByInPR2(dev));
            Assert.Equal(1, dal.GetModelBySerialNum(a.serialNum).dealTag + dal.GetModelBySerialNum(b.serialNum).dealTag);
            // After UpdateTckAndMonByInPR4 at the device, a further PR2 call there returns false.
            Assert.True(dal.UpdateTckAndMonByInPR4(dev));
            Assert.False(dal.UpdateTckAndMonByInPR2(dev));
            // Car c waits at the exit device. UpdateTckAndMonByOutPR2 closes it with dealTag 1,
            // and a second call returns false.
            M.TmpCdInOutInfoTemp c = Enter(dal, "P1");
            c.outDevAdr = exit;
            dal.SaveModelAddWaitPayInfo_Exit(c, 0);
            Assert.True(dal.UpdateTckAndMonByOutPR2(exit));
            Assert.Equal(1, dal.GetModelBySerialNum(c.serialNum).dealTag);
            Assert.False(dal.UpdateTckAndMonByOutPR2(exit));
        }

        [Fact]
        public void EmbeddedBarrierRecords()
        {
            string park = Db.Key("P"), plate = Db.Key("粤");
            DateTime inTm = DateTime.Today.AddHours(1);
            // AddInArea with a TmpCdInOutInfoTemp model is found by GetModel_InArea until
            // UpdateInArea stores dealTag 1.
            Assert.True(dal.AddInArea(new M.TmpCdInOutInfoTemp { cd_id = plate, inCarNo = plate, inTm = inTm, parkId = park }));
            M.TmpCdInOutInfoTemp area = dal.GetModel_InArea(plate);
            Assert.Equal(park, area.parkId);
            area.dealTag = 1;
            Assert.True(dal.UpdateInArea(area));
            Assert.Null(dal.GetModel_InArea(plate));
            // The overload taking a TmpCdInOutInforTemp writes to TmpCdInOutInforTemp.
            // GetModelDescId with kind 1 and no park reads that table, so its id equals the row's
            // Id.
            Assert.True(dal.AddInArea(new M.TmpCdInOutInforTemp { cd_id = plate, inCarNo = plate, inTm = inTm }));
            M.TmpCdInOutInforTemp inner = dal.GetInAreaModelByInTm(plate, inTm);
            Assert.Equal(inner.Id, dal.GetModelDescId(plate, 1, "").id);
            // The inner-area entry-time lookup needs the exact inTm: an hour later gives null.
            Assert.Null(dal.GetInAreaModelByInTm(plate, inTm.AddHours(1)));
            inner.remarks = "moved";
            Assert.True(dal.UpdateInArea(inner));
            Assert.Equal("moved", Cell("select remarks from TmpCdInOutInforTemp where Id=@p0", inner.Id));
            // An Id of -1 updates nothing, so UpdateInArea returns false.
            inner.Id = -1;
            Assert.False(dal.UpdateInArea(inner));
        }

        [Fact]
        public void MonthlyRecordsAreReadAsTemporaryOnes()
        {
            string park = Db.Key("P"), plate = Db.Key("粤"), serial = "YZ" + Db.Key();
            // A monthly record with its plate as card id and a serial key prefixed "YZ".
            Db.Scalar("insert into MonCdInOutInfoTemp (cdId, serialNum, inCarNo, inTm, ParkID) values (@p0, @p1, @p0, NOW(), @p2)", plate, serial, park);
            // GetModelBySerialNum also reads the monthly table and maps cdId to cd_id.
            // GetModel_Exit with kind 1 finds the monthly record, and with kind 0 it does not.
            Assert.Equal(plate, dal.GetModelBySerialNum(serial).cd_id);
            Assert.Equal(serial, dal.GetModel_Exit(plate, park, 1).serialNum);
            Assert.Null(dal.GetModel_Exit(plate, park, 0));
            string tmpSerial = "YZ" + Db.Key();
            // A temporary record with a "YZ" serial is still found by the same call.
            Assert.True(dal.Add(new M.TmpCdInOutInfoTemp { cd_id = plate, inCarNo = plate, serialNum = tmpSerial, inTm = DateTime.Now }));
            Assert.Equal(tmpSerial, dal.GetModelBySerialNum(tmpSerial).serialNum);
        }

        [Fact]
        public void PlateAndPhoneSearchReadCurrentAndPastStays()
        {
            M.TmpCdInOutInfoTemp m = Enter(dal, "P1");
            string past = Db.Key("粤");
            // A past stay in the history table with phone 139, and a monthly record with dealTag
            // 0, both under plate past.
            Db.Scalar("insert into TmpCdInOutInfoHis (inCarNo, phone, inTm) values (@p0, '139', NOW())", past);
            Db.Scalar("insert into MonCdInOutInfoTemp (cdId, inCarNo, dealTag) values (@p0, @p0, 0)", past);
            // The search with the plate's first nine characters returns one row, with this car's
            // plate in column 0. The past plate is found through the history or monthly rows.
            Assert.Equal(m.inCarNo, Assert.Single(dal.GetAllCarNoByCarNo(m.inCarNo.Substring(0, 9)).Tables[0].Rows.Cast<DataRow>())[0]);
            Assert.Equal(past, Assert.Single(dal.GetAllCarNoByCarNo(past).Tables[0].Rows.Cast<DataRow>())[0]);
            // GetPhoneNum gives the phone of the current stay, 138, or of the past stay, 139.
            Assert.Equal("138", dal.GetPhoneNum(m.inCarNo));
            Assert.Equal("139", dal.GetPhoneNum(past));
            // The monthly plate search matches the part of the plate from its fourth character on.
            Assert.Equal(past, Assert.Single(dal.GetAllMonCarNoByCarNo(past.Substring(3)).Tables[0].Rows.Cast<DataRow>())[0]);
        }

        [Fact]
        public void TicketsAreReadPaidAndRated()
        {
            string tck = Db.Key("T"), lpn = Db.Key("粤"), serial = Db.Key("S");
            DateTime inTm = DateTime.Today.AddHours(2);
            // rate1_id is stored as the text 3 and read back as the integer rateId 3.
            Db.Scalar("insert into TckBargainInfoTemp (tckCode, serialNum, inCarNo, inTm, rate1_id) values (@p0, @p1, @p2, @p3, '3')", tck, serial, lpn, inTm);
            Assert.Equal(3, dal.GetModel(tck).rateId);
            // GetModelByLPN finds the ticket by the plate on it and maps tckCode to cd_id.
            Assert.Equal(tck, dal.GetModelByLPN(lpn).cd_id);
            Assert.Null(dal.GetModel(Db.Key("T")));
            M.TmpCdInOutInfoTemp paid = new M.TmpCdInOutInfoTemp { cd_id = tck, inTm = inTm, payTag = 1, realPay = 9m, shouldPay = 9m,
                leaveTm = 40, dealTag = 1, outTm = DateTime.Now, payTm = DateTime.Now, serialNum = serial, rateId = 5 };
            // UpdateOne writes the payment and UpdateRateID writes rateId 5. With inTm a minute
            // off, UpdateOne matches no row and returns false, so it is keyed on the code together
            // with the entry time.
            Assert.True(dal.UpdateOne(paid));
            Assert.True(dal.UpdateRateID(paid));
            M.TmpCdInOutInfoTemp read = dal.GetModel(tck);
            Assert.Equal(40, read.leaveTm);
            Assert.Equal(5, read.rateId);
            paid.inTm = inTm.AddMinutes(1);
            Assert.False(dal.UpdateOne(paid));
            // Exists and GetModelHis look at the history table: false and null while the ticket is
            // only in the temporary table, then true and the serial once a history row is added.
            Assert.False(dal.Exists(tck));
            Assert.Null(dal.GetModelHis(tck));
            Db.Scalar("insert into TckBargainInfoHis (tckCode, serialNum, tmSum, rate1_id) values (@p0, @p1, 40, '5')", tck, serial);
            Assert.True(dal.Exists(tck));
            Assert.Equal(serial, dal.GetModelHis(tck).serialNum);
        }

        [Fact]
        public void ExistCouponFindsTheCouponOfTheSerialNumber()
        {
            string coupon = Db.Key("C"), serial = Db.Key("S");
            // ExistCoupon matches the coupon code and the serial number together: the code under
            // another serial gives false.
            Assert.False(dal.ExistCoupon(coupon, serial));
            Db.Scalar("insert into CouponBargainInfoTemp (tckCode, serialNum) values (@p0, @p1)", coupon, serial);
            Assert.True(dal.ExistCoupon(coupon, serial));
            Assert.False(dal.ExistCoupon(coupon, Db.Key("S")));
        }

        [Fact]
        public void ManualClearingOfRecordsBySerialNumber()
        {
            M.TmpCdInOutInfoTemp m = Enter(dal, "P1");
            string plate = Db.Key("粤");
            // Kind 0 works on the temporary table. The plate and tag are changed first, then the
            // exit is cleared with outUserCode "ClearExit".
            Assert.True(dal.AllCdInfo_UpdateBySerialNum(m.serialNum, plate, "2", 0));
            Assert.True(dal.AllCdInfo_ExitBySerialNum(m.serialNum, 0));
            M.TmpCdInOutInfoTemp cleared = dal.GetModelBySerialNum(m.serialNum);
            Assert.Equal(plate, cleared.inCarNo);
            Assert.Equal("ClearExit", cleared.outUserCode);
            // EntryBySerialNum puts the record back inside with dealTag 0, and DeleteBySerialNum
            // then removes it.
            Assert.True(dal.AllCdInfo_EntryBySerialNum(m.serialNum, 0));
            Assert.Equal(0, dal.GetModelBySerialNum(m.serialNum).dealTag);
            Assert.True(dal.AllCdInfo_DeleteBySerialNum(m.serialNum, 0));
            Assert.Null(dal.GetModelBySerialNum(m.serialNum));
            string inner = Db.Key("S");
            // A bare row in TmpCdInOutInforTemp, the table kind 1 works on. The serial key is also
            // its card id.
            Db.Scalar("insert into TmpCdInOutInforTemp (cd_id, serialNum) values (@p0, @p0)", inner);
            Assert.True(dal.AllCdInfo_UpdateBySerialNum(inner, plate, "2", 1));
            // The third argument of AllCdInfo_UpdateBySerialNum is stored as depositTag, here 2.
            Assert.Equal(2, Cell("select depositTag from TmpCdInOutInforTemp where serialNum=@p0", inner));
            // For each kind from 1 to 4, exit, entry and delete must all return true. The && stops
            // at the first false, and the assertion then fails.
            for (int tag = 1; tag <= 4; tag++)
            {
                Assert.True(dal.AllCdInfo_ExitBySerialNum(inner, tag) && dal.AllCdInfo_EntryBySerialNum(inner, tag) && dal.AllCdInfo_DeleteBySerialNum(inner, tag));
            }
            // After the loop the inner-area row is gone.
            Assert.Null(Cell("select Id from TmpCdInOutInforTemp where serialNum=@p0", inner));
        }

        [Fact]
        public void DeleteInAndClearByAreaCloseTheCarsInside()
        {
            string area = Db.Key("A"), dev = Db.Key("D", 10);
            // The device belongs to area, so ClearExitInfoByArea reaches the cars that entered
            // there.
            Db.Scalar("insert into DevConnDevInfo (devAdr, ParkingAreaID) values (@p0, @p1)", dev, area);
            // a and b entered at dev, and c at the default device D1, which has no row for this
            // area.
            M.TmpCdInOutInfoTemp a = Enter(dal, "P1", dev), b = Enter(dal, "P1", dev), c = Enter(dal, "P1");
            // Clearing with "0": a gets outUserCode "ClearExit", b has its entry device as exit
            // device, and c stays inside with dealTag 0.
            Assert.True(dal.ClearExitInfoByArea(area, "0"));
            Assert.Equal("ClearExit", dal.GetModelBySerialNum(a.serialNum).outUserCode);
            Assert.Equal(b.inDevAdr, dal.GetModelBySerialNum(b.serialNum).outDevAdr);
            Assert.Equal(0, dal.GetModelBySerialNum(c.serialNum).dealTag);
            // The same clearing with "1" also returns true.
            Assert.True(dal.ClearExitInfoByArea(area, "1"));
            // DeleteIn removes c, which is still inside: true once, then false. It returns false
            // for a, which the area clearing closed.
            Assert.True(dal.DeleteIn(c.cd_id));
            Assert.False(dal.DeleteIn(c.cd_id));
            Assert.False(dal.DeleteIn(a.cd_id));
        }

        [Fact]
        public void ListsAndReportsOfTheDay()
        {
            // mark is used as the plate of a car without one, for the no-plate list.
            string dev = Db.Key("D", 10), mark = Db.Key("无");
            // A random day in a span of 3000 days from the start of 2011, so the history rows
            // written for QfAccount rarely share a day with rows of earlier runs.
            DateTime day = new DateTime(2011, 1, 1).AddDays(new Random().Next(3000));
            Db.Scalar("insert into DevConnDevInfo (devAdr, devName) values (@p0, @p0)", dev);
            M.TmpCdInOutInfoTemp m = Enter(dal, "P1", dev);
            DateTime from = m.inTm.AddMinutes(-1), to = m.inTm.AddMinutes(1);
            // The photo list, filtered by device and a window of a minute either side of entry,
            // finds the car with an empty plate filter and not with mark.
            Assert.Equal(m.inCarNo, Assert.Single(dal.GetTmpCdNoCheckInInPhotoInfo(dev, from, to, "").Rows.Cast<DataRow>())["inCarNo"]);
            Assert.Empty(dal.GetTmpCdNoCheckInInPhotoInfo(dev, from, to, mark).Rows);
            // Changing the plate to mark puts the car in the no-plate list for the same window.
            Assert.True(dal.AllCdInfo_UpdateBySerialNum(m.serialNum, mark, "", 0));
            Assert.Equal(mark, Assert.Single(dal.GetNoPlateTmpCdInInfoTemp(from, to, mark).Rows.Cast<DataRow>())["inCarNo"]);
            // Two history exits on that day: 10 due with 4 paid, and 5 due with 5 paid.
            Db.Scalar("insert into TmpCdInOutInfoHis (inCarNo, outTm, shouldPay, realPay) values (@p0, @p1, 10, 4), (@p0, @p1, 5, 5)", mark, day.AddHours(9));
            // QfAccount returns one row for the day, with qfMon (10 - 4) + (5 - 5) = 6.
            DataRow qf = Assert.Single(dal.QfAccount(day, day.AddDays(1)).Rows.Cast<DataRow>());
            Assert.Equal(6m, qf["qfMon"]);
            // TmSum 30 and AddmonId 7 are stored as text.
            Db.Scalar("insert into TmpCdLastPayRecord (carNo, PayTm, TmSum, AddmonId) values (@p0, @p1, '30', '7')", mark, day);
            // GetLastPayRecord returns the car's row, and null for an unknown plate.
            Assert.Equal("7", dal.GetLastPayRecord(mark).AddmonId);
            Assert.Null(dal.GetLastPayRecord(Db.Key()));
        }

        [Fact]
        public void DragonAccountAddsThePaymentToTheCarInside()
        {
            M.TmpCdInOutInfoTemp m = Enter(dal, "P1");
            // DragonAccount adds the amount to realPay: 12.5, then 2 more, gives 14.5. Each call
            // returns 1 row changed, and an unknown serial gives 0.
            Assert.Equal(1, dal.DragonAccount(m.serialNum, "12.5"));
            Assert.Equal(1, dal.DragonAccount(m.serialNum, "2"));
            Assert.Equal(14.5m, dal.GetModelBySerialNum(m.serialNum).realPay);
            Assert.Equal(0, dal.DragonAccount(Db.Key("S"), "2"));
        }

        [Fact]
        public void EtcPaymentsAreStoredUntilUploaded()
        {
            string serial = Db.Key("S"), plate = Db.Key("粤");
            // Fee and realFee get different values, 300 and 250, and are read back to their own
            // fields. realFee is an unsigned long, hence 250UL.
            etcLibrary.CarParkConsumptionReq req = new etcLibrary.CarParkConsumptionReq { Id = Db.Key("E"), VehicleNumber = plate, Fee = 300,
                realFee = 250, PostBalance = 1000, Tac = "ab12", EnterTime = "2021-01-01 08:00:00" };
            // The request is stored under the serial number and read back by it.
            dal.AddCarParkConsumptionReq(req, serial);
            etcLibrary.CarParkConsumptionReq read = dal.GetCarParkConsumptionReq(serial);
            Assert.Equal(300, read.Fee);
            Assert.Equal(250UL, read.realFee);
            Assert.Equal("ab12", read.Tac);
            // Before upload, the plate has a request that is not uploaded, and the list for status
            // 0 includes it.
            Assert.True(dal.GetCarParkConsumptionReqNoUpload(plate));
            Assert.Contains(dal.GetCarParkConsumptionReqList(0).Rows.Cast<DataRow>(), r => r["Id"].Equals(req.Id));
            // Marking the request 1 by its id hides it from the serial lookup and the not-uploaded
            // check. An unknown id returns false.
            Assert.True(dal.UpdateCarParkConsumptionReq(req.Id, 1));
            Assert.False(dal.UpdateCarParkConsumptionReq(Db.Key("E"), 1));
            Assert.Null(dal.GetCarParkConsumptionReq(serial));
            Assert.False(dal.GetCarParkConsumptionReqNoUpload(plate));
        }

        [Fact]
        public void SettlingPushesTheGroundTimeToTheSecondPark()
        {
            string park = Db.Key("P");
            M.TmpCdInOutInfoTemp m = Enter(dal, park);
            // The same car on the second park's ground, entered an hour before its entry here, so
            // three hours ago.
            OnSecond("insert into TmpCdInOutInfoTemp (cd_id, inCarNo, inTm, ParkID) values (@p0, @p0, @p1, @p2)", m.cd_id, m.inTm.AddHours(-1), park);
            // The ground record starts unpaid, with payTag 0.
            M.TmpCdInOutInfoTemp ground = dal.GetModelDescId_Sec(m.inCarNo, park);
            Assert.Equal(0, ground.payTag);
            m.dealTag = 1;
            m.outTm = m.payTm = m.deadline = DateTime.Now;
            // Settling here pushes to the second park: GetListAfterEntrySec finds one stay here
            // after the ground entry, and the ground payTag becomes 996.
            Assert.True(dal.Update(m));
            Assert.Single(dal.GetListAfterEntrySec(m.cd_id, ground.inTm).Tables[0].Rows);
            ground = dal.GetModelDescId_Sec(m.inCarNo, park);
            Assert.Equal(996, ground.payTag);
            // 180 minutes in all, 120 of them here: the ground's 60 minutes count as paid.
            Assert.InRange((DateTime.Now - ground.deadline).TotalMinutes, 58, 62);
            // With the second park paid until tomorrow, a later settlement here leaves that
            // deadline as it is.
            DateTime paidUntil = DateTime.Today.AddDays(1);
            Assert.True(dal.Update_Sec(m.inCarNo, 1, paidUntil));
            Assert.True(dal.Update(m));
            Assert.Equal(paidUntil, dal.GetModelDescId_Sec(m.inCarNo, park).deadline);
            // Update_Sec returns false for a plate with no ground record.
            Assert.False(dal.Update_Sec(Db.Key("粤"), 1, paidUntil));
        }

        [Fact]
        public void SecondParkIsOffWhenItsConnectionStringIsEmpty()
        {
            // The connection string is kept so it can be put back.
            string park = Db.Key("P"), second = DbHelperMySQL.connectionString_Sec;
            M.TmpCdInOutInfoTemp m = Enter(dal, park);
            OnSecond("insert into TmpCdInOutInfoTemp (cd_id, inCarNo, inTm, ParkID) values (@p0, @p0, @p1, @p2)", m.cd_id, m.inTm, park);
            // connectionString_Sec is static and shared. The finally block restores it even when
            // an assertion fails, and the SecondPark collection keeps the other tests that use it
            // from running in the meantime.
            try
            {
                DbHelperMySQL.connectionString_Sec = "";
                // With the string empty, GetModelDescId_Sec returns null and Update still
                // succeeds.
                Assert.Null(dal.GetModelDescId_Sec(m.inCarNo, park));
                m.dealTag = 1;
                Assert.True(dal.Update(m));
            }
            finally
            {
                DbHelperMySQL.connectionString_Sec = second;
            }
            // Once restored, the ground record is still unpaid, so nothing was pushed while the
            // string was empty.
            Assert.Equal(0, dal.GetModelDescId_Sec(m.inCarNo, park).payTag);
        }

        [Fact]
        public void MonthlyAndInnerCarsSettleAsTemporaryOnes()
        {
            string park = Db.Key("P"), plate = Db.Key("粤"), tck = Db.Key("T");
            DateTime inTm = DateTime.Today.AddHours(3);
            // A monthly record with its plate as card id and serial number.
            Db.Scalar("insert into MonCdInOutInfoTemp (cdId, serialNum, inCarNo, inTm, ParkID) values (@p0, @p0, @p0, @p1, @p2)", plate, inTm, park);
            // GetModelDescId with kind 2 reads the monthly table, and Update with kind 2 writes
            // realPay back to it.
            M.TmpCdInOutInfoTemp mon = dal.GetModelDescId(plate, 2, park);
            mon.realPay = 4m;
            mon.dealTag = 1;
            mon.outTm = mon.payTm = mon.deadline = DateTime.Now;
            Assert.True(dal.Update(mon, 2));
            Assert.Equal(4m, dal.GetModelDescId(plate, 2, park).realPay);
            // An inner-area record, read with kind 1 and no park. Update with kind 1 writes its
            // realPay.
            Assert.True(dal.AddInArea(new M.TmpCdInOutInforTemp { cd_id = plate, inCarNo = plate, inTm = inTm }));
            M.TmpCdInOutInfoTemp inner = dal.GetModelDescId(plate, 1, "");
            inner.realPay = 3m;
            Assert.True(dal.Update(inner, 1));
            Assert.Equal(3m, dal.GetModelDescId(plate, 1, "").realPay);
            // A ticket found by code and exact entry time, with rate1_id "2" read as rateId 2.
            Db.Scalar("insert into TckBargainInfoTemp (tckCode, serialNum, inTm, rate1_id) values (@p0, @p0, @p1, '2')", tck, inTm);
            Assert.Equal(2, dal.GetModelByCardIDAndInTime(tck, inTm).rateId);
        }
    }

    /// <summary>
    /// Monthly exits also push to the second car park, so this class shares the SecondPark
    /// collection and does not run at the same time as the temporary-card tests.
    /// </summary>
    [Collection("SecondPark")]
    public class MonCdInOutInfoTempTests
    {
        private readonly MonCdInOutInfoTemp dal = new MonCdInOutInfoTemp();
        /// <summary>
        /// A fixed entry time at a whole second, so the exact time lookups match.
        /// </summary>
        private static readonly DateTime In = new DateTime(2021, 3, 4, 8, 0, 0);

        /// <summary>
        /// Adds a monthly entry at In through the DAL and reads it back by card. inPic is empty and
        /// no user code is set.
        /// </summary>
        private M.MonCdInOutInfoTemp Enter(string card, string serial, string plate)
        {
            Assert.True(dal.Add(new M.MonCdInOutInfoTemp { cdId = card, serialNum = serial, inTm = In, inPic = "", inDevAdr = "IN" + card, inCarNo = plate, ParkID = "P1" }));
            return dal.GetModel(card);
        }

        [Fact]
        public void AddThenLookUpTheEntry()
        {
            string card = Db.Key("C"), serial = Db.Key("S"), plate = Db.Key("粤");
            M.MonCdInOutInfoTemp m = Enter(card, serial, plate);
            Assert.Equal(serial, m.serialNum);
            // The empty inPic and the unset inUserCode are both read back as "0".
            Assert.Equal("0", m.inPic);
            Assert.Equal("0", m.inUserCode);
            Assert.Equal(In, m.inTm);
            // GetModelTao finds the entry while it is open. GetModelDesc matches the park, and P2
            // gives null.
            Assert.Equal(m.id, dal.GetModelTao(card).id);
            Assert.Equal("P1", dal.GetModelDesc(card, "P1").ParkID);
            Assert.Null(dal.GetModelDesc(card, "P2"));
            Assert.Equal(m.id, dal.GetModelBySerialNumAsTmp(serial).id);
            Assert.Equal(m.id, dal.GetModelBySerialNum(serial).id);
            Assert.Equal(m.id, dal.GetModelByInTm(card, In).id);
            // GetModelByNotInTm gives null for the card's own entry time.
            Assert.Null(dal.GetModelByNotInTm(card, In));
            // The date string selects the day of In, and the next day gives null.
            Assert.Equal(m.id, dal.GetModel_NowDate(plate, "2021-03-04", "P1").id);
            Assert.Null(dal.GetModel_NowDate(plate, "2021-03-05", "P1"));
            // Kind 0 looks up the entry device. After the exit, kind 1 finds the exit device.
            Assert.Equal(m.id, dal.GetModelByIndevice("IN" + card, 0).id);
            Assert.Null(dal.GetModel(Db.Key()));
        }

        [Fact]
        public void UpdateRecordsTheExit()
        {
            string card = Db.Key("C"), plate = Db.Key("粤");
            M.MonCdInOutInfoTemp m = Enter(card, Db.Key("S"), plate);
            // An exit two hours after entry, with leaveTm 120 and dealTag 1.
            m.outTm = In.AddHours(2); m.outPic = "pic/" + card; m.outDevAdr = "OUT" + card; m.outCarNo = plate; m.dealTag = 1; m.leaveTm = 120;
            Assert.True(dal.Update(m));
            // The closed entry is no longer returned by GetModelTao, while the exit time, exit
            // device and exit picture still find it.
            Assert.Null(dal.GetModelTao(card));
            Assert.Equal(120, dal.GetModelByOutTm(card, In.AddHours(2)).leaveTm);
            Assert.Equal(m.id, dal.GetModelByIndevice("OUT" + card, 1).id);
            Assert.Equal(m.id, dal.GetModelByUrl("pic/" + card).id);
            Assert.Null(dal.GetModelByUrl(Db.Key()));
            m.id = -1;
            Assert.False(dal.Update(m));
        }

        [Fact]
        public void UpdateAllWritesThePayment()
        {
            string card = Db.Key("C");
            M.MonCdInOutInfoTemp m = Enter(card, Db.Key("S"), Db.Key("粤"));
            m.shouldPay = 12.5m; m.realPay = 10m; m.payTag = 2; m.rateId = 7; m.deadline = In.AddHours(3); m.payTm = In.AddHours(1);
            // UpdateAll writes the payment fields, which GetModelDesc reads back when given an
            // empty park.
            Assert.True(dal.UpdateAll(m));
            M.MonCdInOutInfoTemp got = dal.GetModelDesc(card, "");
            Assert.Equal(10m, got.realPay);
            Assert.Equal(7, got.rateId);
            Assert.Equal(In.AddHours(3), got.deadline);
            // UpdateAllAsTmp takes a temporary-card model for the same id. payTag 3 is written,
            // and statTag 1 shows up as is_stat 1.
            Assert.True(dal.UpdateAllAsTmp(new M.TmpCdInOutInfoTemp { id = m.id, cd_id = card, inTm = In, payTag = 3, statTag = 1, deadline = In }));
            Assert.Equal(3, dal.GetModelDesc(card, "").payTag);
            Assert.Equal(1, dal.GetModel(card).is_stat);
            // An id of -1 matches nothing and gives false.
            Assert.False(dal.UpdateAll(new M.MonCdInOutInfoTemp { id = -1 }));
        }

        [Fact]
        public void InterfaceGivesTheEntryAsATemporaryCard()
        {
            string card = Db.Key("C"), serial = Db.Key("S"), plate = Db.Key("粤");
            M.MonCdInOutInfoTemp m = Enter(card, serial, plate);
            // The call goes through the IMonCdInOutInfoTemp interface. The monthly entry comes
            // back as a TmpCdInOutInfoTemp with cdId as cd_id and ParkID as parkId, and an unknown
            // serial gives null.
            IDAL.parkCharges.IMonCdInOutInfoTemp i = dal;
            M.TmpCdInOutInfoTemp tmp = i.GetModelBySerialNumAsTmp(serial);
            Assert.Equal(m.id, tmp.id);
            Assert.Equal(card, tmp.cd_id);
            Assert.Equal(plate, tmp.inCarNo);
            Assert.Equal("P1", tmp.parkId);
            Assert.Null(i.GetModelBySerialNumAsTmp(Db.Key()));
        }

        [Fact]
        public void TransferIsKeptBySerialNumber()
        {
            string card = Db.Key("C"), serial = Db.Key("S");
            // AddTransfer stores deadline and payTag, which are read back by serial.
            Assert.True(dal.AddTransfer(new M.MonCdInOutInfoTemp { cdId = card, serialNum = serial, inTm = In, deadline = In.AddHours(1), payTag = 4 }));
            M.MonCdInOutInfoTemp t = dal.GetTransferModelBySerialNum(serial);
            Assert.Equal(card, t.cdId);
            Assert.Equal(In.AddHours(1), t.deadline);
            Assert.Equal(4, t.payTag);
            Assert.Null(dal.GetTransferModelBySerialNum(Db.Key()));
        }

        [Fact]
        public void ExitPushesTheGroundTimeToTheSecondPark()
        {
            string card = Db.Key("C"), plate = Db.Key("粤");
            M.MonCdInOutInfoTemp m = Enter(card, Db.Key("S"), plate);
            // The car has been on the second park's ground since three hours ago. MySqlHelper runs
            // the insert on that connection.
            MySqlHelper.ExecuteNonQuery(DbHelperMySQL.connectionString_Sec, "insert into TmpCdInOutInfoTemp (cd_id, inCarNo, inTm, ParkID) values (@p0, @p0, @p1, 'P1')",
                new MySqlParameter("@p0", plate), new MySqlParameter("@p1", DateTime.Now.AddHours(-3)));
            m.outTm = DateTime.Now; m.dealTag = 1;
            // The exit here pushes to the ground record, which gets payTag 996.
            Assert.True(dal.Update(m));
            TmpCdInOutInfoTemp tmp = new TmpCdInOutInfoTemp();
            M.TmpCdInOutInfoTemp ground = tmp.GetModelDescId_Sec(plate, "P1");
            Assert.Equal(996, ground.payTag);
            // 180 minutes on the ground and none in this park's finished stays: the ground time counts from 180 minutes ago.
            Assert.InRange((DateTime.Now - ground.deadline).TotalMinutes, 178, 182);
            // Paid until two days ahead, so a further exit leaves that deadline.
            DateTime paid = DateTime.Today.AddDays(2);
            Assert.True(tmp.Update_Sec(plate, 1, paid));
            Assert.True(dal.Update(m));
            Assert.Equal(paid, tmp.GetModelDescId_Sec(plate, "P1").deadline);
            // Paid for its first 60 minutes and now due: those minutes are not charged again.
            Assert.True(tmp.Update_Sec(plate, 1, DateTime.Now.AddHours(-2)));
            Assert.True(dal.Update(m));
            // Traced: 180 minutes on the ground, paid up to 120 minutes ago, so the deadline lands
            // about 120 minutes back.
            Assert.InRange((DateTime.Now - tmp.GetModelDescId_Sec(plate, "P1").deadline).TotalMinutes, 118, 122);
        }

        [Fact]
        public void ASecondExitWithinFiveMinutesIsTheSameExit()
        {
            // cd is passed by ref and receives the matched card id.
            string card = Db.Key("C"), plate = Db.Key("粤"), order = Db.Key("O"), cd = null;
            M.MonCdInOutInfoTemp m = Enter(card, Db.Key("S"), plate);
            DateTime outTm = In.AddHours(1);
            m.outTm = outTm; m.dealTag = 1;
            // The first exit, at outTm, is stored through UpdateAll.
            Assert.True(dal.UpdateAll(m));
            // A second exit three minutes later with no order id counts as the same exit. The call
            // returns true, sets cd to the card and moves the stored exit time to the new one.
            Assert.True(dal.UpdateMorethanSpaces("", plate, outTm.AddMinutes(3), ref cd, Db.Key("S")));
            Assert.Equal(card, cd);
            Assert.Equal(outTm.AddMinutes(3), dal.GetModel(card).outTm);
            // An hour later it is not the same exit: the call returns false and resets cd to an
            // empty string.
            Assert.False(dal.UpdateMorethanSpaces("", plate, outTm.AddHours(1), ref cd, Db.Key("S")));
            Assert.Equal("", cd);
            // The card gets an order id. With that order, a call four minutes after the first exit
            // matches, and an unknown order gives false.
            Db.Scalar("insert into MonCdBscInfo (cdId, orderId) values (@p0, @p1)", card, order);
            Assert.True(dal.UpdateMorethanSpaces(order, plate, outTm.AddMinutes(4), ref cd, ""));
            Assert.False(dal.UpdateMorethanSpaces(Db.Key("O"), plate, outTm.AddMinutes(5), ref cd, ""));
        }
    }

    public class TmpCdInOutInforTempTests
    {
        private readonly TmpCdInOutInforTemp dal = new TmpCdInOutInforTemp();
        private static readonly DateTime In = new DateTime(2021, 5, 6, 9, 0, 0);

        [Fact]
        public void EnterThenLeaveTheInnerArea()
        {
            string card = Db.Key("C");
            // Add returns 0 when it stores the row.
            Assert.Equal(0, dal.Add(new M.TmpCdInOutInfoTemp { cd_id = card, serialNum = "S" + card, inTm = In, inCarNo = "粤A1", phone = "139", parkId = "P1" }));
            M.TmpCdInOutInforTemp m = dal.GetModel(card);
            Assert.Equal("139", m.phone);
            Assert.Equal("P1", m.ParkID);
            // FreeRentCarIsFull gives 1 while the car is in the area, and 0 after Update closes
            // the stay.
            Assert.Equal(m.Id, dal.GetModel_InArea(card).Id);
            Assert.Equal(1, dal.FreeRentCarIsFull(card));
            m.outTm = In.AddHours(1); m.dealTag = 1; m.realPay = 5m; m.ptickets = 2m; m.deadline = In.AddHours(2);
            // Update returns 0 when it writes the row, and 1 when the Id matches none.
            Assert.Equal(0, dal.Update(m));
            Assert.Null(dal.GetModel_InArea(card));
            Assert.Equal(0, dal.FreeRentCarIsFull(card));
            // The ptickets written by Update are read back.
            Assert.Equal(2m, dal.GetModel(card).ptickets);
            m.Id = -1;
            Assert.Equal(1, dal.Update(m));
            Assert.Null(dal.GetModel(Db.Key()));
        }

        [Fact]
        public void UpdateInAreaSendsNoPaperTickets()
        {
            string card = Db.Key("C");
            dal.Add(new M.TmpCdInOutInfoTemp { cd_id = card, inTm = In });
            M.TmpCdInOutInforTemp m = dal.GetModel(card);
            // UpdateInArea takes a TmpCdInOutInfoTemp whose id is the inner row's Id. realPay and
            // parkId are written, and the 3 given in ptickets reads back as 0.
            dal.UpdateInArea(new M.TmpCdInOutInfoTemp { id = m.Id, cd_id = card, inTm = In, realPay = 8m, ptickets = 3m, remarks = "r", parkId = "P2" });
            m = dal.GetModel(card);
            Assert.Equal(8m, m.realPay);
            Assert.Equal(0m, m.ptickets);
            Assert.Equal("P2", m.ParkID);
        }

        [Fact]
        public void TicketByCodeAndEntryTimeThroughTheSqlHelper()
        {
            string code = Db.Key("T");
            Db.Scalar("insert into TckBargainInfoTemp (tckCode, serialNum, inTm, tmSum, shouldPay) values (@p0, @p1, @p2, 30, 6)", code, "S" + code, In);
            // GetModelByCardIDAndInTime reads the ticket table: tmSum becomes leaveTm and
            // shouldPay is kept. A one-second difference in inTm gives null.
            M.TmpCdInOutInforTemp m = dal.GetModelByCardIDAndInTime(code, In);
            Assert.Equal(code, m.cd_id);
            Assert.Equal(30, m.leaveTm);
            Assert.Equal(6m, m.shouldPay);
            Assert.Null(dal.GetModelByCardIDAndInTime(code, In.AddSeconds(1)));
        }
    }

    public class AddMonToTmpDealTempTests
    {
        private readonly AddMonToTmpDealTemp dal = new AddMonToTmpDealTemp();

        /// <summary>
        /// Builds a pending payment for a card and serial, with addMonTm 30, user u1, AddMsg1 PS1
        /// and park P1. The remark, the amount due and the amount paid can be set.
        /// </summary>
        private M.AddMonToTmpDealTemp Deal(string card, string serial, string remark = "0", decimal later = 10m, decimal real = 10m)
        {
            return new M.AddMonToTmpDealTemp { serialNum = serial, cd_id = card, addMonLater = later, addMonReal = real, addMonUserCode = "u1", addMonTm = 30, Remark = remark, AddMsg = new DateTime(2021, 7, 8, 10, 0, 0), AddMsg1 = "PS1", ParkId = "P1" };
        }

        [Fact]
        public void AddThenLookUpThePayment()
        {
            string card = Db.Key("C"), serial = Db.Key("S");
            // Add returns the new id.
            int id = dal.Add(Deal(card, serial, later: 12m, real: 9m));
            Assert.True(id > 0);
            // GetModel takes the id as a string, and "-1" gives null.
            M.AddMonToTmpDealTemp m = dal.GetModel(id.ToString());
            Assert.Equal(serial, m.serialNum);
            Assert.Equal(9m, m.addMonReal);
            Assert.Equal(30, m.addMonTm);
            Assert.Equal("P1", m.ParkId);
            Assert.Equal(id, dal.GetModelBySerialNum(serial).id);
            Assert.Equal(id, dal.GetModelByCd_id(card).id);
            // GetModel_NoPay finds the deal while its Remark is "0".
            Assert.Equal(id, dal.GetModel_NoPay(serial, card).id);
            Assert.Null(dal.GetModel("-1"));
            // A second deal on the same serial, with Remark "-1" and 10 due. GetList for the
            // serial then gives 12 in addMonLater, the first deal's amount and not 12 + 10.
            dal.Add(Deal(card, serial, "-1"));
            DataRow sums = dal.GetList(serial).Tables[0].Rows[0];
            Assert.Equal(12m, sums["addMonLater"]);
        }

        [Fact]
        public void UpdateChangesThePayment()
        {
            string card = Db.Key("C"), serial = Db.Key("S");
            M.AddMonToTmpDealTemp m = Deal(card, serial);
            m.id = dal.Add(m);
            m.addMonReal = 20m; m.AddMonChange = 10m; m.Remark = "12";
            // Update writes addMonReal and Remark. Remark "12" takes the deal out of
            // GetModel_NoPay.
            dal.Update(m);
            M.AddMonToTmpDealTemp got = dal.GetModel(m.id.ToString());
            Assert.Equal(20m, got.addMonReal);
            Assert.Equal("12", got.Remark);
            Assert.Null(dal.GetModel_NoPay(serial, card));
        }

        [Fact]
        public void DeleteOneOrByCardAndPayStation()
        {
            string card = Db.Key("C");
            int id = dal.Add(Deal(card, Db.Key("S")));
            // Delete by id returns true once, then false.
            Assert.True(dal.Delete(id));
            Assert.False(dal.Delete(id));
            dal.Add(Deal(card, Db.Key("S")));
            // DeleteByCdid needs both the card and its AddMsg1 value: PS2 deletes nothing, and PS1
            // deletes the deal.
            Assert.False(dal.DeleteByCdid(card, "PS2"));
            Assert.True(dal.DeleteByCdid(card, "PS1"));
            Assert.Null(dal.GetModelByCd_id(card));
        }

        [Fact]
        public void PendingListsFilterAndPage()
        {
            string card = Db.Key("C");
            // Three deals for one card, with Remark "0", "-1" and "12".
            dal.Add(Deal(card, Db.Key("S"), "0"));
            dal.Add(Deal(card, Db.Key("S"), "-1", 10m, 4m));
            dal.Add(Deal(card, Db.Key("S"), "12"));
            // The pairs 1, 10 and 1, 2 and 2, 2 act as page number and page size. All 3 rows fit
            // one page of ten, page one of two holds 2, and page two holds the last 1.
            Assert.Equal(3, dal.GetAddMonToTmpDealTemp(card, "", 0, 1, 10, "", -1, "P1").Tables[0].Rows.Count);
            Assert.Equal(2, dal.GetAddMonToTmpDealTemp(card, "u1", 0, 1, 2, "").Tables[0].Rows.Count);
            Assert.Single(dal.GetAddMonToTmpDealTemp(card, "", 0, 2, 2, "").Tables[0].Rows);
            // A third argument of 1 leaves one of the three deals, and a seventh argument of 12
            // also leaves one.
            Assert.Single(dal.GetAddMonToTmpDealTemp(card, "", 1, 1, 10, "").Tables[0].Rows);
            Assert.Single(dal.GetAddMonToTmpDealTemp(card, "", 0, 1, 10, "", 12).Tables[0].Rows);
            DateTime day = new DateTime(2021, 7, 8);
            // The park list also filters by P1, PS1 and a day range. The deals' AddMsg time falls
            // on the first day and not on the next.
            Assert.Equal(3, dal.GetAddMonToTmpDealTempByParkID(card, "", 0, 1, 10, "", "P1", "PS1", day, day.AddDays(1)).Tables[0].Rows.Count);
            Assert.Empty(dal.GetAddMonToTmpDealTempByParkID(card, "", 0, 1, 10, "", "P1", "PS1", day.AddDays(1), day.AddDays(2)).Tables[0].Rows);
            Assert.Equal(3, dal.GetAddMonToTmpDealTempNoVip(card, "", 0, 1, 10, "").Tables[0].Rows.Count);
        }

        [Fact]
        public void HistoryListsAndDelete()
        {
            string card = Db.Key("C");
            // An id above any in the history table: the current maximum, plus a million, plus a
            // random offset below a million.
            int id = Convert.ToInt32(Db.Scalar("select ifnull(max(id), 0) + 1000000 + floor(rand() * 1000000) from AddMonToTmpDealHis"));
            Db.Scalar("insert into AddMonToTmpDealHis (id, cd_id, serialNum, Remark, addMonUserCode, AddMsg, AddMsg1, ParkID) values (@p0, @p1, 'S', '1', 'u1', '2021-07-08 10:00', 'PS1', 'P1')", id, card);
            // The history list finds the row by card, user u1 and serial S, while the no-VIP
            // history list with empty filters does not return it.
            Assert.Single(dal.GetAddMonToTmpDealHis(card, "u1", 0, 1, 10, "S").Tables[0].Rows);
            Assert.Empty(dal.GetAddMonToTmpDealHisNoVip(card, "", 0, 1, 10, "").Tables[0].Rows);
            DateTime day = new DateTime(2021, 7, 8);
            // The park list with a last argument of 1 reads history and finds one row in the day
            // range.
            Assert.Single(dal.GetAddMonToTmpDealTempByParkID(card, "", 0, 1, 10, "", "P1", "PS1", day, day.AddDays(1), 1).Tables[0].Rows);
            // DeleteMonToTmpDealHis returns true once, then false.
            Assert.True(dal.DeleteMonToTmpDealHis(id));
            Assert.False(dal.DeleteMonToTmpDealHis(id));
        }

        [Fact]
        public void LastPaymentIsKeptOncePerCar()
        {
            string card = Db.Key("C");
            // Two last payments for one car leave one row, holding the second call's values.
            dal.AddPayLastRecord(new M.AddMonToTmpDealTemp { cd_id = card, addMonTm = 30, AddMsg3 = "2", id = 5, AddMonId = "O1", ParkId = "P1" });
            dal.AddPayLastRecord(new M.AddMonToTmpDealTemp { cd_id = card, addMonTm = 45, AddMsg3 = "100", id = 6, AddMonId = "O2", ParkId = "P1" });
            Assert.Equal(1L, Db.Scalar("select count(*) from TmpCdLastPayRecord where carNo = @p0", card));
            // Traced: the second call has id 6, AddMonId O2 and addMonTm 45, which are stored as
            // AddmonId 6, Remark O2 and TmSum 45.
            Assert.Equal("6|O2|45", Db.Scalar("select concat(AddmonId, '|', Remark, '|', TmSum) from TmpCdLastPayRecord where carNo = @p0", card));
        }

        [Fact]
        public void PaymentByCodeFromPendingAndPaidRecords()
        {
            string card = Db.Key("C"), serial = Db.Key("S");
            // A pending deal with 10 due and addMonTm 30, and a paid ticket detail with 5 due and
            // tmSum 20, under the same serial.
            dal.Add(Deal(card, serial, "0", 10m, 0m));
            Db.Scalar("insert into TckBargainInfoDetailTemp (serialNum, tckCode, payTm, shouldPay, realPay, payMode, dealMode, tmSum, thirdPayNo) values (@p0, @p1, '2021-07-08 11:00', 5, 5, '101', 'd', 20, @p2)", serial, card, "N" + serial);
            // Kind 0 adds the pending and paid parts: addMonLater 10 + 5 = 15 and addMonTm 30 + 20
            // = 50.
            M.AddMonToTmpDealTemp sum = dal.GetModelByCode(serial, 0);
            Assert.Equal(15m, sum.addMonLater);
            Assert.Equal(50, sum.addMonTm);
            // Kind 2 by card gives payMode 101 as Remark, kind 3 by card gives addMonReal 0, kind
            // 4 by thirdPayNo gives dealMode as AddMsg4, and kind 1 by serial gives the card id.
            Assert.Equal("101", dal.GetModelByCode(card, 2).Remark);
            Assert.Equal(0m, dal.GetModelByCode(card, 3).addMonReal);
            Assert.Equal("d", dal.GetModelByCode("N" + serial, 4).AddMsg4);
            Assert.Equal(card, dal.GetModelByCode(serial, 1).cd_id);
            Assert.Null(dal.GetModelByCode(Db.Key(), 0));
        }

        [Fact]
        public void InvoiceDetailsAreSavedPerUser()
        {
            string user = Db.Key("U");
            // SaveInvoiceModel stores a row per user, which is read back with its invoice number
            // and pay serial. An unknown user gives an empty table.
            Assert.True(dal.SaveInvoiceModel(user, "n", "addr", "tel", "e@x", "INV1", "S1", "r"));
            DataRow row = dal.GetInvoiceModel(user).Tables[0].Rows[0];
            Assert.Equal("INV1", row["InvoiceNo"]);
            Assert.Equal("S1", row["PaySerialNum"]);
            Assert.Empty(dal.GetInvoiceModel(Db.Key()).Tables[0].Rows);
        }

        [Fact]
        public void PaymentFromAMonthlyBalance()
        {
            string card = Db.Key("C");
            // A monthly card with a balance of 20.
            Db.Scalar("insert into MonCdBscInfo (cdId, leftMon) values (@p0, 20)", card);
            PMS.Model.businessSetting.MonCdKdInfo kind = new PMS.Model.businessSetting.MonCdKdInfo { MonKdID = "K1", RowID = "1" };
            // Paying 15 leaves 5. A second payment of 15 is refused, and the balance stays 5. An
            // unknown card gives false.
            Assert.True(dal.UpdateLeftMonOfMonthly(kind, 15m, card, "O1"));
            Assert.False(dal.UpdateLeftMonOfMonthly(kind, 15m, card, "O1"));
            Assert.Equal(5m, Db.Scalar("select leftMon from MonCdBscInfo where cdId = @p0", card));
            Assert.False(dal.UpdateLeftMonOfMonthly(kind, 1m, Db.Key(), "O1"));
        }
    }

    public class CardImpowerInfoTests
    {
        private readonly CardImpowerInfo dal = new CardImpowerInfo();
        private static readonly DateTime In = new DateTime(2021, 9, 1, 12, 0, 0);

        [Fact]
        public void AddUpdateDeleteAnAuthorisation()
        {
            string code = Db.Key("K");
            // Check-out is two days after check-in, and GetModel returns it as ExpectTm.
            int id = dal.Add(new M.CardImpowerInfo { OpreateType = "入住", CardType = "t", CardCode = code, CheckInTm = In, CheckOutTm = In.AddDays(2), CheckDays = 2, AddMsg = "u1" });
            Assert.True(dal.Exists(id));
            Assert.True(dal.GetMaxId() >= id);
            M.CardImpowerInfo m = dal.GetModel(code);
            Assert.Equal(id, m.id);
            Assert.Equal(In.AddDays(2), m.ExpectTm);
            m.OpreateType = "续住"; m.CheckDays = 3;
            // Update writes the operate type, which is read back through the first table of
            // GetModelByID.
            dal.Update(m);
            Assert.Equal("续住", dal.GetModelByID(code).Tables[0].Rows[0]["OpreateType"]);
            dal.Delete(id);
            Assert.False(dal.Exists(id));
            Assert.Null(dal.GetModel(code));
        }

        [Fact]
        public void ListsByOperatorTypeAndDates()
        {
            string user = Db.Key("U");
            // Two authorisations by the same user, the second five days after the first.
            dal.Add(new M.CardImpowerInfo { OpreateType = "入住", CardCode = Db.Key("K"), CheckInTm = In, CheckOutTm = In.AddDays(1), AddMsg = user });
            dal.Add(new M.CardImpowerInfo { OpreateType = "退宿", CardCode = Db.Key("K"), CheckInTm = In.AddDays(5), CheckOutTm = In.AddDays(6), AddMsg = user });
            // GetList by user returns both, in a table named CardImpowerInfo.
            Assert.Equal(2, dal.GetList(user).Tables["CardImpowerInfo"].Rows.Count);
            // GetCardInPowerInfo skips empty and null filters. The type 退宿 keeps one record, the
            // window In to In + 1 day keeps the first, and a fifth argument of In + 5 days keeps
            // the second.
            Assert.Equal(2, dal.GetCardInPowerInfo("", user, null, null, null, null).Rows.Count);
            Assert.Single(dal.GetCardInPowerInfo("退宿", user, null, null, null, null).Rows);
            Assert.Single(dal.GetCardInPowerInfo("", user, In, In.AddDays(1), null, null).Rows);
            Assert.Single(dal.GetCardInPowerInfo("", user, null, null, In.AddDays(5), null).Rows);
        }

        [Fact]
        public void EntriesOfACardNewestFirst()
        {
            string code = Db.Key("K");
            // Two entries of the card, a day apart.
            Db.Scalar("insert into TmpCdInOutInfoTemp (cd_id, inTm) values (@p0, @p1), (@p0, @p2)", code, In, In.AddDays(1));
            // Rows come newest first, so the later entry is in row 0.
            DataTable t = dal.CardInOutInfo_Tao(code).Tables["CardImpowerInfo"];
            Assert.Equal(2, t.Rows.Count);
            Assert.Equal(In.AddDays(1), t.Rows[0]["inTm"]);
        }
    }

    public class CardImpowerInfoNewTests
    {
        private readonly CardImpowerInfoNew dal = new CardImpowerInfoNew();

        [Fact]
        public void NotCheckedOutListIsPagedWithItsTotal()
        {
            string user = Db.Key("U");
            DateTime now = DateTime.Now.Date;
            for (int i = 0; i < 3; i++)
            {
                // Three 入住 records ending two days ahead, and one 退宿 record that ended yesterday.
                dal.Add(new M.CardImpowerInfo { OpreateType = "入住", CardCode = Db.Key("K"), CheckInTm = now, CheckOutTm = now.AddDays(2), AddMsg = user });
            }
            int gone = dal.Add(new M.CardImpowerInfo { OpreateType = "退宿", CardCode = Db.Key("K"), CheckInTm = now, CheckOutTm = now.AddDays(-1), AddMsg = user });
            Assert.True(dal.Exists(gone));
            int total;
            // With dates around today the total is 3, so the 退宿 record is not counted, while page
            // 1 of size 2 returns two rows.
            DataSet ds = dal.GetList(user, 1, 2, out total, now.AddDays(-1), now.AddDays(1));
            Assert.Equal(3, total);
            Assert.Equal(2, ds.Tables["CardImpowerInfo"].Rows.Count);
            // A window starting tomorrow gives a total of 0.
            dal.GetList(user, 3, 4, out total, now.AddDays(1), now.AddDays(2));
            Assert.Equal(0, total);
        }

        [Fact]
        public void OperateTypeIsTheNewestOrCheckedOut()
        {
            string code = Db.Key("K");
            // A code with no records reports 退宿. Otherwise GetOperateType gives the newest
            // record's type.
            Assert.Equal("退宿", dal.GetOperateType(code));
            dal.Add(new M.CardImpowerInfo { OpreateType = "入住", CardCode = code });
            int id = dal.Add(new M.CardImpowerInfo { OpreateType = "续住", CardCode = code });
            Assert.Equal("续住", dal.GetOperateType(code));
            // GetModel returns the newest record of the code.
            Assert.Equal(id, dal.GetModel(code).id);
        }

        [Fact]
        public void TheSharedJobsWorkThroughThisClassToo()
        {
            string code = Db.Key("K"), user = Db.Key("U");
            int id = dal.Add(new M.CardImpowerInfo { OpreateType = "入住", CardCode = code, AddMsg = user });
            // Update, GetModelByID, GetCardInPowerInfo, CardInOutInfo_Tao and Delete are checked
            // here on CardImpowerInfoNew.
            dal.Update(new M.CardImpowerInfo { id = id, OpreateType = "退宿", CardCode = code, AddMsg = user });
            Assert.Equal("退宿", dal.GetModelByID(code).Tables[0].Rows[0]["OpreateType"]);
            Assert.Single(dal.GetCardInPowerInfo("退宿", user, null, null, null, null).Rows);
            Db.Scalar("insert into TmpCdInOutInfoTemp (cd_id, inTm) values (@p0, now())", code);
            Assert.Single(dal.CardInOutInfo_Tao(code).Tables[0].Rows);
            dal.Delete(id);
            Assert.False(dal.Exists(id));
        }

        [Fact]
        public void RoomNumberAndTheKindOfCar()
        {
            string car = Db.Key("粤"), monthly = Db.Key("粤");
            Assert.False(dal.IsCarContain(car));
            Assert.False(dal.IsTempCard(car));
            // Both plates have a stay in the temporary table.
            Db.Scalar("insert into TmpCdInOutInfoTemp (cd_id, inTm) values (@p0, now()), (@p1, now())", car, monthly);
            Assert.True(dal.IsCarContain(car));
            Assert.True(dal.IsTempCard(car));
            // Update(car, room) writes RoomNo on the car's stay.
            dal.Update(car, "R101");
            Assert.Equal("R101", Db.Scalar("select RoomNo from TmpCdInOutInfoTemp where cd_id = @p0", car));
            // With an AllCdInfo row of kind 2, IsTempCard turns false for monthly, while
            // IsCarContain stays true.
            Db.Scalar("insert into AllCdInfo (cdId, cdKdTag) values (@p0, 2)", monthly);
            Assert.False(dal.IsTempCard(monthly));
            Assert.True(dal.IsCarContain(monthly));
        }
    }

    public class T_Trade_CouponInfoTests
    {
        private readonly T_Trade_CouponInfo dal = new T_Trade_CouponInfo();

        /// <summary>
        /// A coupon with its discount fields set, for reading back.
        /// </summary>
        private M.T_Trade_CouponInfo Coupon(string serial, string trans)
        {
            return new M.T_Trade_CouponInfo { serialNum = serial, trans_serialNum = trans, parkId = "P1", car_no = "粤A1", coupon_amount = 5m, status = 1, DiscountType = 2, DisTimeType = 1, CanUseTmForFree = 1, MerchantName = "m" };
        }

        [Fact]
        public void CouponsOfATradeAreStoredReadAndUpdated()
        {
            string trans = Db.Key("T"), a = Db.Key("A"), b = Db.Key("B");
            // Add_Cloud returns 1 for each coupon, also for the repeat of b. The list read
            // afterwards still has just the keys a and b.
            Assert.Equal(1, dal.Add_Cloud(Coupon(a, trans)));
            Assert.Equal(1, dal.Add_Cloud(Coupon(b, trans)));
            Assert.Equal(1, dal.Add_Cloud(Coupon(b, trans)));
            // GetModel by trade serial returns coupon a. c_time is filled in although the model
            // left it unset.
            M.T_Trade_CouponInfo m = dal.GetModel(trans);
            Assert.Equal(a, m.serialNum);
            Assert.Equal(2, m.DiscountType);
            Assert.Equal(1, m.CanUseTmForFree);
            Assert.True(m.c_time > DateTime.MinValue);
            // GetModel_List is keyed by serialNum.
            Assert.Equal(new[] { a, b }, dal.GetModel_List(trans).Keys.OrderBy(k => k).ToArray());
            // Update finds the coupon by trade and serial, and an unknown serial gives false.
            Assert.True(dal.Update(new M.T_Trade_CouponInfo { trans_serialNum = trans, serialNum = b, actual_coupon_amount = 3m, actual_coupon_time = 30 }));
            Assert.Equal(3m, dal.GetModel_List(trans)[b].actual_coupon_amount);
            Assert.False(dal.Update(new M.T_Trade_CouponInfo { trans_serialNum = trans, serialNum = Db.Key() }));
            Assert.Null(dal.GetModel(Db.Key()));
        }

        [Fact]
        public void CloudDiscountInfoIsStored()
        {
            string id = Db.Key("D"), serial = Db.Key("S");
            // Add_Cloud_BaseInfo for the same id a second time returns 1 and leaves Name as n2.
            Assert.Equal(1, dal.Add_Cloud_BaseInfo(new M.T_PAK_DiscountInfo { T_PAK_DiscountInfoID = id, Name = "n", MTime = DateTime.Now, DealTag = 0 }));
            Assert.Equal(1, dal.Add_Cloud_BaseInfo(new M.T_PAK_DiscountInfo { T_PAK_DiscountInfoID = id, Name = "n2", MTime = DateTime.Now, DealTag = 1 }));
            Assert.Equal(1, dal.Add_Cloud_TimePoint(new M.T_PAK_DiscountType_TimePoint { T_PAK_DiscountTypeID = id, ParkId = "P1", S_TimePoint = "08:00", E_TimePoint = "18:00" }));
            Assert.Equal(1, dal.Add_Cloud_Bind_BaseInfo(new M.T_Trade_CouponInfo_BscInfo { T_PAK_DiscountInfoID = id, serialNum = serial }));
            Assert.Equal("n2", Db.Scalar("select Name from T_PAK_DiscountInfo where T_PAK_DiscountInfoID = @p0", id));
            Assert.Equal("18:00", Db.Scalar("select E_TimePoint from T_PAK_DiscountType_TimePoint where T_PAK_DiscountTypeID = @p0", id));
            Assert.Equal(serial, Db.Scalar("select serialNum from T_Trade_CouponInfo_BscInfo where T_PAK_DiscountInfoID = @p0", id));
        }

        [Fact]
        public void LongTermFreeInfoByPlate()
        {
            string plate = Db.Key("粤");
            Assert.Equal(1, dal.Add_LTFreeInfo_Cloud(new M.T_Trade_CouponInfo_LTFreeInfo { LTFreeID = Db.Key("L"), Car_no = plate, Merchant = "m", Status = 1, CTm = "2021-01-01", ParkId = "P1" }));
            // The long-term free info is read back by plate, and an unknown plate gives null.
            M.T_Trade_CouponInfo_LTFreeInfo m = dal.GetT_Trade_CouponInfo_LTFreeInfoModel(plate);
            Assert.Equal("m", m.Merchant);
            Assert.Equal(1, m.Status);
            Assert.Equal("P1", m.ParkId);
            Assert.Null(dal.GetT_Trade_CouponInfo_LTFreeInfoModel(Db.Key()));
        }
    }

    public class PressInfoTests
    {
        private readonly PressInfo dal = new PressInfo();

        [Fact]
        public void AddExistsDeleteById()
        {
            int id = dal.Add(new M.PressInfo { devAdr = Db.Key("D"), picAdr = "p", carNum = "粤A1", addMsg = "a" });
            Assert.True(dal.Exists(id));
            Assert.True(dal.GetMaxId() >= id);
            dal.Delete(id);
            Assert.False(dal.Exists(id));
        }

        [Fact]
        public void LastCaptureOfADevice()
        {
            string dev = Db.Key("D"), plate = Db.Key("粤");
            // Update stores the device's latest capture: after two calls GetModel gives p2, and
            // the second plate finds the device.
            dal.Update(new M.PressInfo { devAdr = dev, picAdr = "p1", carNum = "x", ParkID = "P1" });
            dal.Update(new M.PressInfo { devAdr = dev, picAdr = "p2", carNum = plate, ParkID = "P1" });
            Assert.Equal("p2", dal.GetModel(dev).picAdr);
            Assert.Equal(dev, dal.GetModelByCarNo(plate).devAdr);
            Db.Scalar("insert into DevConnDevInfo (devAdr, devName) values (@p0, 'lane 1')", dev);
            // GetListInOutPicture takes a where clause on the alias p and brings in the device
            // name.
            DataRow row = dal.GetListInOutPicture("p.devAdr='" + dev + "'").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("lane 1", row["devName"]);
            // Deleting by device address removes its captures, so neither lookup finds them.
            dal.Delete(dev);
            Assert.Null(dal.GetModel(dev));
            Assert.Null(dal.GetModelByCarNo(plate));
        }

        [Fact]
        public void LoopStatusAndQueuedVehicles()
        {
            // A random loop index from 1000 to 31999.
            int loop = new Random().Next(1000, 32000);
            // Add_Loop with true writes the loop. The device is then set by SQL, and Add_Loop with
            // false returns it.
            dal.Add_Loop(loop, true);
            Db.Scalar("update LoopInfo set devAdr = 'D9' where loopIndex = @p0", loop);
            Assert.Equal("D9", dal.Add_Loop(loop, false));
            // Get_Loop with false gives the device and 0 joined by "|". With true it gives an
            // empty string.
            Assert.Equal("D9|0", dal.Get_Loop(loop, false));
            Assert.Equal("", dal.Get_Loop(loop, true));
            string dev = Db.Key("D");
            // UpdatePressVehicles sets 1 for the device, and after DeletePressVehicles the count
            // reads 0.
            dal.UpdatePressVehicles(dev, 1);
            Assert.Equal(1, dal.GetPressVehiclesModel(dev));
            dal.DeletePressVehicles(dev);
            Assert.Equal(0, dal.GetPressVehiclesModel(dev));
        }
    }

    /// <summary>
    /// The day end settles and moves every finished record, so these tests run alone, after all others.
    /// </summary>
    [Collection("DayEnd")]
    public class DayStatInfoTests
    {
        [CollectionDefinition("DayEnd", DisableParallelization = true)]
        public class DayEnd { }

        private readonly DayStatInfo dal = new DayStatInfo();

        [Fact]
        public void AddSavesTheSummary()
        {
            string emp = Db.Key("E").Substring(0, 10);
            Assert.True(dal.Add(new M.DayStatInfo { empCode = emp, tckDealNum = 3, tckRealMon = 4.5m, roomCdDealNum = 6.25m }));
            // Traced: 3, 4.5 and 6.25 come back in the concat as 3|4.50|6.25, so the amounts keep
            // two decimal places.
            Assert.Equal("3|4.50|6.25", Db.Scalar("select concat(tckDealNum, '|', tckRealMon, '|', roomCdDealNum) from DayStatInfo where empCode = @p0", emp));
        }

        [Fact]
        public void MonthlyExitsAndPaymentsAreCountedSettledAndMoved()
        {
            MonCdInOutInfoTemp mon = new MonCdInOutInfoTemp();
            AddMonToTmpDealTemp pay = new AddMonToTmpDealTemp();
            string card = Db.Key("C");
            // The totals include other tests' records, so the checks compare the change from
            // before to after.
            M.DayStatInfo before = dal.DayEndGetInfo();
            // A monthly stay of an hour with 3 paid, and a payment of 8 due and 7 paid with Remark
            // "12".
            mon.Add(new M.MonCdInOutInfoTemp { cdId = card, inTm = DateTime.Now.AddHours(-1) });
            M.MonCdInOutInfoTemp m = mon.GetModel(card);
            m.outTm = DateTime.Now; m.dealTag = 1; m.leaveTm = 60; m.realPay = 3m;
            Assert.True(mon.UpdateAll(m));
            int id = pay.Add(new M.AddMonToTmpDealTemp { cd_id = card, addMonLater = 8m, addMonReal = 7m, Remark = "12" });
            M.DayStatInfo after = dal.DayEndGetInfo();
            // Traced: one more monthly exit, 60 more minutes, and 7 more paid.
            Assert.Equal(before.monCdDealNum + 1, after.monCdDealNum);
            Assert.Equal(before.monCdParkTm + 60, after.monCdParkTm);
            Assert.Equal(before.addMonRealMon + 7m, after.addMonRealMon);
            // Settling comes before moving. DayEndOperate_Mon and _Pay set is_stat 1 and bring the
            // payment count to 0, and then the ToHis calls take the records out of the temporary
            // tables.
            Assert.True(dal.DayEndOperate_Mon());
            Assert.True(dal.DayEndOperate_Pay());
            Assert.Equal(1, mon.GetModel(card).is_stat);
            Assert.Equal(0, dal.DayEndGetInfo().addMonCdDealNum);
            Assert.True(dal.DayEndOperateToHis_Mon());
            Assert.True(dal.DayEndOperateToHis_Pay());
            Assert.Null(mon.GetModel(card));
            Assert.Null(pay.GetModel(id.ToString()));
            Assert.Equal(1L, Db.Scalar("select count(*) from MonCdInOutInfoHis where cdId = @p0", card));
        }

        [Fact]
        public void TicketsAndTemporaryCardsAreCountedSettledAndMoved()
        {
            string tck = Db.Key("T"), card = Db.Key("C");
            M.DayStatInfo before = dal.DayEndGetInfo();
            // A ticket with 40 minutes, 6 due and 5 paid, and a temporary card with 30 minutes and
            // 4 due and paid.
            Db.Scalar("insert into TckBargainInfoTemp (tckCode, tmSum, shouldPay, realPay, dealTag) values (@p0, 40, 6, 5, 1)", tck);
            Db.Scalar("insert into TmpCdInOutInfoTemp (cd_id, leaveTm, shouldPay, realPay, dealTag) values (@p0, 30, 4, 4, 1)", card);
            M.DayStatInfo after = dal.DayEndGetInfo();
            Assert.Equal(before.tckParkTm + 40, after.tckParkTm);
            Assert.Equal(before.tckRealMon + 5m, after.tckRealMon);
            Assert.Equal(before.tmpCdDealNum + 1, after.tmpCdDealNum);
            Assert.Equal(before.tmpCdShouldMon + 4m, after.tmpCdShouldMon);
            // Settling brings both counts to 0. DayEndOperateToHis_Tmp then moves the card to
            // history with its leaveTm.
            Assert.True(dal.DayEndOperate());
            Assert.True(dal.DayEndOperate_Tmp());
            M.DayStatInfo settled = dal.DayEndGetInfo();
            Assert.Equal(0, settled.tckDealNum);
            Assert.Equal(0, settled.tmpCdDealNum);
            Assert.True(dal.DayEndOperateToHis_Tmp());
            Assert.Equal(0L, Db.Scalar("select count(*) from TmpCdInOutInfoTemp where cd_id = @p0", card));
            Assert.Equal(30, Db.Scalar("select leaveTm from TmpCdInOutInfoHis where cd_id = @p0", card));
        }

        [Fact]
        public void CouponsAreReportedSettledAndMoved()
        {
            T_Trade_CouponInfo coupons = new T_Trade_CouponInfo();
            string trans = Db.Key("T"), merchant = Db.Key("M");
            coupons.Add_Cloud(new M.T_Trade_CouponInfo { serialNum = Db.Key("S"), trans_serialNum = trans, MerchantName = merchant, actual_coupon_amount = 2m });
            // Picks this test's merchant from the coupon report for a flag, because the report
            // covers all merchants.
            Func<int, DataRow> report = flag => dal.ChangeUserGetCouponInfo(flag).Rows.Cast<DataRow>().SingleOrDefault(r => r["MerchantName"].ToString() == merchant);
            Assert.Equal(2m, report(0)["couponAmount"]);
            // After settling, the merchant is gone from report 0 and shows one coupon in report 1.
            // Moving to history then removes the coupon.
            Assert.True(dal.DayEndOperate_Coupon());
            Assert.Null(report(0));
            Assert.Equal(1L, report(1)["couponNum"]);
            Assert.True(dal.DayEndOperateToHis_Coupon());
            Assert.Null(coupons.GetModel(trans));
        }

        [Fact]
        public void AFailedStepIsReportedAndLeavesItsRecords()
        {
            AddMonToTmpDealTemp pay = new AddMonToTmpDealTemp();
            int id = pay.Add(new M.AddMonToTmpDealTemp { cd_id = Db.Key("C"), Remark = "12" });
            Assert.True(dal.DayEndOperate_Pay());
            // A history row with the same id makes the move fail. The failure is logged under the
            // procedure name, and the payment stays in the temporary table.
            Db.Scalar("insert into AddMonToTmpDealHis (id) values (@p0)", id);
            Assert.False(dal.DayEndOperateToHis_Pay());
            Assert.Equal("DayEndOperateToHis_Pay_Tao", dal.DayEndGetErrorInfo_Tao().Rows[0]["procName"]);
            Assert.NotNull(pay.GetModel(id.ToString()));
            // Once that history row is deleted the move succeeds, and the payment leaves the
            // temporary table.
            Assert.True(pay.DeleteMonToTmpDealHis(id));
            Assert.True(dal.DayEndOperateToHis_Pay());
            Assert.Null(pay.GetModel(id.ToString()));
        }
    }

    public class AddMonCdConsumeInfoPersonalTempTests
    {
        [Fact]
        public void AddThenGetByCardOrSerialAndUpdate()
        {
            AddMonCdConsumeInfoPersonalTemp dal = new AddMonCdConsumeInfoPersonalTemp();
            M.AddMonCdConsumeInfoPersonalTemp m = new M.AddMonCdConsumeInfoPersonalTemp { cdId = Db.Key("C"), serialNum = Db.Key("S"),
                inTm = new DateTime(2011, 3, 4, 5, 6, 7), inCarNo = "粤B1", inDevAdr = "D1", inUserCode = "u1" };
            Assert.True(dal.Add(m));
            M.AddMonCdConsumeInfoPersonalTemp read = dal.GetModel(m.cdId);
            // Tuples compare field by field. A new record reads dealTag 0.
            Assert.Equal((m.serialNum, m.inTm, "粤B1", 0), (read.serialNum, read.inTm, read.inCarNo, read.dealTag));
            read.outTm = read.inTm.AddHours(2);
            read.payMon = 12.5m;
            read.dealTag = 1;
            read.isPerson = 1;
            Assert.True(dal.Update(read));
            // The same GetModel finds the record by card id or by serial number.
            read = dal.GetModel(m.serialNum);
            Assert.Equal((12.5m, 1, m.inTm.AddHours(2), 1), (read.payMon, read.dealTag, read.outTm, read.isPerson));
            Assert.Null(dal.GetModel(Db.Key()));
            read.id = -1;
            Assert.False(dal.Update(read));
        }
    }

    public class AddMonToTckDealInfoTests
    {
        [Fact]
        public void AddRecordsTheTicketsPayment()
        {
            string tck = Db.Key("T");
            Assert.True(new AddMonToTckDealInfo().Add(new M.AddMonToTckDealInfo { tckCode = tck, addMonLater = 8.5m, addMonUserCode = "u2" }));
            Assert.Equal(8.5m, Db.Scalar("select addMonLater from AddMonToTckDealInfo where tckCode=@p0", tck));
        }
    }

    public class AreaCarInfoTests
    {
        /// <summary>
        /// True when any row of the first table has that cdId.
        /// </summary>
        private static bool Has(DataSet ds, string cd)
        {
            return ds.Tables[0].Rows.Cast<DataRow>().Any(r => r["cdId"].Equals(cd));
        }

        [Fact]
        public void CarsStillInAZoneAreListed()
        {
            // Random zone ids from 1 to 100000000, with two the next id after one.
            int one = Math.Abs(Guid.NewGuid().GetHashCode() % 100000000) + 1, two = one + 1;
            string dev = Db.Key("D"), tmp = Db.Key("C"), num = Db.Key("N"), mon = Db.Key("M");
            // The device's areaKd1_id is zone one, and its areaId is zone two.
            Db.Scalar("insert into DevConnDevInfo (devAdr, areaKd1_id, areaId) values (@p0, @p1, @p2)", dev, one, two.ToString());
            // A temporary, a NumCd and a monthly inner-area entry, all at the device.
            Db.Scalar("insert into TmpCdInOutInfoTemp (cd_id, inCarNo, inTm, inDevAdr) values (@p0, 'A', now(), @p1)", tmp, dev);
            new NumCdInOutInfoTempSqlHandle().Add(new M.NumCdInOutInfoTemp { cdId = num, inTm = DateTime.Now, inDevAdr = dev });
            new MonCdInOutInAreaInfoTemp().Add(new M.MonCdInOutInAreaInfoTemp { cdId = mon, inTm = DateTime.Now, inDevAdr = dev });
            AreaCarInfo dal = new AreaCarInfo();
            DataSet zone = dal.GetAreaOneCarInfo(one);
            // GetAreaOneCarInfo(one) lists the temporary and NumCd entries but not the monthly
            // inner-area one. GetInAreaCarInfo(two) returns that one alone, and two used as a zone
            // id does not list tmp.
            Assert.True(Has(zone, tmp) && Has(zone, num) && !Has(zone, mon));
            Assert.False(Has(dal.GetAreaOneCarInfo(two), tmp));
            Assert.True(Has(dal.GetAreaOneCarInfoLed(), num));
            Assert.Equal(mon, Assert.Single(dal.GetInAreaCarInfo(two).Tables[0].Rows.Cast<DataRow>())["cdId"]);
            // Once its dealTag is 1, the temporary entry drops out of the zone list.
            Db.Scalar("update TmpCdInOutInfoTemp set dealTag = 1 where cd_id=@p0", tmp);
            Assert.False(Has(dal.GetAreaOneCarInfo(one), tmp));
        }
    }

    public class Catc_t_collector_operationLogTests
    {
        [Fact]
        public void AddGivesTheNewId()
        {
            string collector = Db.Key("K");
            // Add returns the new id.
            int id = new Catc_t_collector_operationLog().Add(new M.Catc_t_collector_operationLog { collector_id = collector, type = 2, OperationMode = 1 });
            Assert.True(id > 0);
            Assert.Equal(collector, Db.Scalar("select collector_id from Catc_t_collector_operationLog where id=@p0", id));
        }
    }

    public class CitizenInOutInfoHisTests
    {
        [Fact]
        public void AddFindUpdateListAndDelete()
        {
            CitizenInOutInfoHis dal = new CitizenInOutInfoHis();
            string cd = Db.Key("Z");
            dal.Add(new M.CitizenInOutInfoHis { cd_id = cd, inTm = new DateTime(2012, 1, 2, 3, 4, 5), shouldPay = 5m, statDate = new DateTime(2012, 1, 2) });
            // The id comes from GetList with a where clause on the card.
            int id = Convert.ToInt32(dal.GetList("cd_id='" + cd + "'").Tables[0].Rows[0]["id"]);
            Assert.True(dal.Exists(id) && dal.GetMaxId() >= id);
            M.CitizenInOutInfoHis m = dal.GetModel(id);
            Assert.Equal((cd, 5m, new DateTime(2012, 1, 2)), (m.cd_id, m.shouldPay, m.statDate));
            m.realPay = 4m;
            dal.Update(m);
            // The three-argument GetList also takes a where clause and an order.
            Assert.Equal(4m, dal.GetList(1, "cd_id='" + cd + "'", "id desc").Tables[0].Rows[0]["realPay"]);
            dal.Delete(id);
            Assert.False(dal.Exists(id));
            Assert.Null(dal.GetModel(id));
        }
    }

    public class CitizenInOutInfoTempTests
    {
        [Fact]
        public void AddFindUpdateListAndDelete()
        {
            CitizenInOutInfoTemp dal = new CitizenInOutInfoTemp();
            DateTime inTm = new DateTime(2012, 2, 3, 4, 5, 6);
            string cd = Db.Key("Z");
            dal.Add(new M.CitizenInOutInfoTemp { cd_id = cd, inTm = inTm, phone = "139", inCarNo = "粤C1" });
            // GetModel matches the card and the exact entry time.
            M.CitizenInOutInfoTemp m = dal.GetModel(cd, inTm);
            Assert.True(dal.Exists(m.id) && dal.GetMaxId() >= m.id);
            Assert.Equal(("139", 0), (m.phone, m.dealTag));
            Assert.Null(dal.GetModel(cd, inTm.AddSeconds(1)));
            m.outTm = inTm.AddHours(1);
            m.realPay = 3m;
            m.dealTag = 1;
            dal.Update(m);
            Assert.Equal((3m, 1), (dal.GetModel(cd, inTm).realPay, dal.GetModel(cd, inTm).dealTag));
            Assert.Single(dal.GetList(0, "cd_id='" + cd + "'", "id").Tables[0].Rows);
            dal.Delete(m.id);
            Assert.False(dal.Exists(m.id));
            Assert.Empty(dal.GetList("cd_id='" + cd + "'").Tables[0].Rows);
        }
    }

    public class ForceOpenBanisterTests
    {
        private readonly ForceOpenBanister dal = new ForceOpenBanister();

        private string Open(string dev)
        {
            string user = Db.Key("U").Substring(0, 10);
            Assert.True(dal.Add(new M.ForceOpenBanister { userCode = user, devAdr = dev, devPic = "p.jpg", openReason = "故障" }));
            return user;
        }

        [Fact]
        public void AddLogsTheOpeningWithItsTime()
        {
            string dev = Db.Key("D"), user = Open(dev);
            // The opening is logged with the current time. A window of five minutes either side
            // finds it, and one starting a minute ahead does not.
            DataRow row = Assert.Single(dal.GetForceOpenBanister(user, DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5)).Rows.Cast<DataRow>());
            Assert.Equal((dev, "故障"), (row["devAdr"], row["openReason"]));
            Assert.Empty(dal.GetForceOpenBanister(user, DateTime.Now.AddMinutes(1), DateTime.Now.AddMinutes(5)).Rows);
        }

        [Fact]
        public void ListAndExportOfAnOperator()
        {
            // ExportPath gives the file the export writes to. The finally block deletes it even if
            // an assertion fails.
            string dev = Db.Key("D"), user = Open(dev), path = Db.ExportPath();
            Open(dev);
            DateTime bgn = DateTime.Now.AddMinutes(-5), end = DateTime.Now.AddMinutes(5);
            // An empty user code lists every operator, so both openings at the device appear.
            Assert.Equal(2, dal.GetForceOpenBanister("", bgn, end).Rows.Cast<DataRow>().Count(r => r["devAdr"].Equals(dev)));
            try
            {
                // The export returns the user's rows and writes fields separated by tabs, the user
                // code followed by the device address.
                Assert.Equal(user, Assert.Single(dal.ExportForceOpenBanister(user, bgn, end, path).Rows.Cast<DataRow>())["userCode"]);
                Assert.Contains(user + "\t" + dev, File.ReadAllText(path));
            }
            finally
            {
                File.Delete(path);
            }
        }
    }

    public class MonCdAddMonInfoTempSqlHandleTests
    {
        [Fact]
        public void AddRecordsTheTopUpAndItsPeriod()
        {
            string cd = Db.Key("M");
            M.MonCdAddMonInfoTemp m = new M.MonCdAddMonInfoTemp { cdId = cd, doTm = DateTime.Now, shouldPay = 300, realPay = 280, cashierCode = "c1" };
            // Add returns 0 and stores the end of the period as ov_tm.
            Assert.Equal(0, new MonCdAddMonInfoTempSqlHandle().Add(m, new DateTime(2013, 1, 1), new DateTime(2013, 4, 1)));
            Assert.Equal(new DateTime(2013, 4, 1), Db.Scalar("select ov_tm from MonCdAddMonInfoTemp where cdId=@p0 and realPay=280", cd));
        }
    }

    public class MonCdInOutInAreaInfoTempTests
    {
        [Fact]
        public void EnterLookUpAndLeaveTheInnerArea()
        {
            MonCdInOutInAreaInfoTemp dal = new MonCdInOutInAreaInfoTemp();
            DateTime inTm = new DateTime(2014, 5, 6, 7, 8, 9);
            string cd = Db.Key("M");
            Assert.True(dal.Add(new M.MonCdInOutInAreaInfoTemp { cdId = cd, inTm = inTm, inCarNo = "粤D1", ParkID = "P1" }));
            // The second entry, an hour later, is the one GetModel returns, while
            // GetInAreaModelByInTm finds the first by its time.
            Assert.True(dal.Add(new M.MonCdInOutInAreaInfoTemp { cdId = cd, inTm = inTm.AddHours(1) }));
            Assert.Equal(inTm.AddHours(1), dal.GetModel(cd).inTm);
            M.MonCdInOutInAreaInfoTemp m = dal.GetInAreaModelByInTm(cd, inTm);
            Assert.Equal(("粤D1", "P1"), (m.inCarNo, m.ParkID));
            Assert.Equal(inTm, (DateTime)Assert.Single(dal.GetModelNew(cd, inTm).Rows.Cast<DataRow>())["inTm"]);
            // GetModelTY gives the newest entry. Closing it leaves the earlier entry for GetModel,
            // and GetModelDescId shows dealTag 1 and is_stat 1.
            M.MonCdInOutInAreaInfoTemp last = dal.GetModelTY(cd);
            last.dealTag = 1;
            last.is_stat = 1;
            last.outTm = inTm.AddHours(2);
            Assert.True(dal.Update(last));
            Assert.Equal(inTm, dal.GetModel(cd).inTm);
            Assert.Equal((1, 1), (dal.GetModelDescId(cd).dealTag, dal.GetModelDescId(cd).is_stat));
            Assert.Null(dal.GetModelTY(Db.Key()));
            last.id = -1;
            Assert.False(dal.Update(last));
        }
    }

    public class MonCdPassbackInOutInfoTempTests
    {
        [Fact]
        public void AddThenListTheCardsPassbacks()
        {
            MonCdPassbackInOutInfoTemp dal = new MonCdPassbackInOutInfoTemp();
            string cd = Db.Key("M");
            Assert.True(dal.Add(new M.MonCdPassbackInOutInfoTemp { cdId = cd, dealTm = DateTime.Now, dealCarNo = "粤E1", dealDevAdr = "D2" }));
            // Passbacks are listed by card, and an unknown card gives an empty table.
            Assert.Equal("粤E1", Assert.Single(dal.GetMonCdPassbackInOutInfoTempByCdId(cd).Rows.Cast<DataRow>())["dealCarNo"]);
            Assert.Empty(dal.GetMonCdPassbackInOutInfoTempByCdId(Db.Key()).Rows);
        }
    }

    public class NumCdAddMonInfoTempSqlHandleTests
    {
        [Fact]
        public void AddRecordsTheTopUp()
        {
            string cd = Db.Key("N");
            M.NumCdAddMonInfoTemp m = new M.NumCdAddMonInfoTemp { cdId = cd, doTm = DateTime.Now, shouldPay = 50m, realPay = 45.5m };
            // Add returns a positive value and stores realPay.
            Assert.True(new NumCdAddMonInfoTempSqlHandle().Add(m, new DateTime(2015, 1, 1), new DateTime(2015, 2, 1)) > 0);
            Assert.Equal(45.5m, Db.Scalar("select realPay from NumCdAddMonInfoTemp where cdId=@p0", cd));
        }
    }

    public class NumCdInOutInAreaInfoTempSqlHandleTests
    {
        [Fact]
        public void EnterFindAndLeaveTheInnerArea()
        {
            NumCdInOutInAreaInfoTempSqlHandle dal = new NumCdInOutInAreaInfoTempSqlHandle();
            string cd = Db.Key("N");
            Assert.True(dal.Add(new M.NumCdInOutInAreaInfoTemp { cdId = cd, inTm = new DateTime(2015, 3, 4, 5, 6, 7), inCarNo = "粤F1" }));
            M.NumCdInOutInAreaInfoTemp m = dal.GetModel(cd);
            Assert.Equal(("粤F1", new DateTime(2015, 3, 4, 5, 6, 7)), (m.inCarNo, m.inTm));
            m.dealTag = 1;
            m.outTm = m.inTm.AddHours(1);
            // After dealTag 1, GetModel no longer returns the entry, but the row keeps dealTag 1.
            Assert.True(dal.Update(m));
            Assert.Null(dal.GetModel(cd));
            Assert.Equal(1, Db.Scalar("select dealTag from NumCdInOutInAreaInfoTemp where id=@p0", m.id));
            m.id = -1;
            Assert.False(dal.Update(m));
        }
    }

    public class NumCdInOutInfoTempSqlHandleTests
    {
        [Fact]
        public void EnterFindAndLeave()
        {
            NumCdInOutInfoTempSqlHandle dal = new NumCdInOutInfoTempSqlHandle();
            string cd = Db.Key("N"), serial = Db.Key("S");
            Assert.True(dal.Add(new M.NumCdInOutInfoTemp { cdId = cd, serialNum = serial, inTm = new DateTime(2015, 6, 7, 8, 9, 10), inCarNo = "粤G1", outUserCode = "o1" }));
            M.NumCdInOutInfoTemp m = dal.GetModel(cd);
            Assert.Equal(("粤G1", "o1", serial), (m.inCarNo, m.outUserCode, m.serialNum));
            m.dealTag = 1;
            m.statTag = 1;
            m.outCarNo = "粤G1";
            m.outTm = m.inTm.AddHours(1);
            // Once closed, the entry is no longer returned by GetModel. The serial lookup still
            // finds it, with dealTag, statTag and outCarNo written.
            Assert.True(dal.Update(m));
            Assert.Null(dal.GetModel(cd));
            m = dal.GetModelBySerialNum(serial);
            Assert.Equal((1, 1, "粤G1"), (m.dealTag, m.statTag, m.outCarNo));
            Assert.Null(dal.GetModelBySerialNum(Db.Key()));
            m.id = -1;
            Assert.False(dal.Update(m));
        }
    }

    public class NumCdPassbackInOutInfoTempSqlHandleTests
    {
        [Fact]
        public void AddLogsThePassback()
        {
            string cd = Db.Key("N");
            Assert.True(new NumCdPassbackInOutInfoTempSqlHandle().Add(new M.NumCdPassbackInOutInfoTemp { cdId = cd, dealTm = DateTime.Now, dealCarNo = "粤H1" }));
            Assert.Equal("粤H1", Db.Scalar("select dealCarNo from NumCdPassbackInOutInfoTemp where cdId=@p0", cd));
        }
    }

    /// <summary>Deletes every expired package, so it runs in the collection that runs alone.</summary>
    [Collection("MonCdBscInfo whole table")]
    public class ParkDataOperateTests
    {
        [Fact]
        public void ExpiredMonthlyPackagesAreDeleted()
        {
            string old = Db.Key("K"), valid = Db.Key("K");
            // One package expired yesterday and one ends tomorrow.
            Db.Scalar("insert into MonCdKdInfo (name, ov_tm) values (@p0, @p1), (@p2, @p3)", old, DateTime.Now.AddDays(-1), valid, DateTime.Now.AddDays(1));
            // MonthPackage_Delete removes the expired package of the two and keeps the other.
            Assert.True(new ParkDataOperate().MonthPackage_Delete());
            Assert.Null(Db.Scalar("select id from MonCdKdInfo where name=@p0", old));
            Assert.NotNull(Db.Scalar("select id from MonCdKdInfo where name=@p0", valid));
        }
    }

    public class ParkingNumberManageTests
    {
        [Fact]
        public void AddSetFindListAndDeleteAZonesCounters()
        {
            ParkingNumberManage dal = new ParkingNumberManage();
            int area = Math.Abs(Guid.NewGuid().GetHashCode() % 100000000) + 1;
            Assert.False(dal.Exists(area));
            // Add returns 1 for a new area and 0 when the area exists.
            Assert.Equal(1, dal.Add(area));
            Assert.Equal(0, dal.Add(area));
            Assert.True(dal.Exists(area) && dal.GetMaxId() >= area);
            // Update returns 0 when it writes the counters, and 1 for an area that has been
            // deleted. NumCdCars is left unset and reads 0.
            Assert.Equal(0, dal.Update(new M.ParkingNumberManage { AreaKd1Id = area, TmpCdCarsNumber = 3, MonCdCarsNumber = 2, CityCdCars = 1 }));
            M.ParkingNumberManage m = dal.GetModel(area);
            Assert.Equal((3, 2, 1, 0), (m.TmpCdCarsNumber, m.MonCdCarsNumber, m.CityCdCars, m.NumCdCars));
            Assert.Equal(3, dal.GetList(1, "AreaKd1Id=" + area, "AreaKd1Id").Tables[0].Rows[0]["TmpCdCarsNumber"]);
            // Delete returns 1, after which neither GetModel nor GetList finds the area.
            Assert.Equal(1, dal.Delete(area));
            Assert.Null(dal.GetModel(area));
            Assert.Empty(dal.GetList("AreaKd1Id=" + area).Tables[0].Rows);
            Assert.Equal(1, dal.Update(m));
        }
    }

    public class PcVideoDevDetailViewYSTests
    {
        [Fact]
        public void VideosOfAPcByLaneKind()
        {
            string pc = Db.Key("PC"), entry = Db.Key("D"), exit = Db.Key("D"), other = Db.Key("D");
            // Three devices with the devTag values 出票机, 验票机 and 屏, each tied to a video of the PC.
            Db.Scalar("insert into DevConnDevInfo (devAdr, devTag) values (@p0, '出票机'), (@p1, '验票机'), (@p2, '屏')", entry, exit, other);
            Db.Scalar("insert into PcVideoConnDev (pcAdr, videoCode, devAdr) values (@p0, 'v1', @p1), (@p0, 'v2', @p2), (@p0, 'v3', @p3)", pc, entry, exit, other);
            PcVideoDevDetailViewYS dal = new PcVideoDevDetailViewYS();
            // GetAllInVideo gives all three, GetAllVideo two, and GetAllOutVideo only the 验票机
            // device. GetVideoID finds a device's video code.
            Assert.Equal(3, dal.GetAllInVideo(pc).Tables[0].Rows.Count);
            Assert.Equal(2, dal.GetAllVideo(pc).Tables[0].Rows.Count);
            Assert.Equal(exit, Assert.Single(dal.GetAllOutVideo(pc).Tables[0].Rows.Cast<DataRow>())["devAdr"]);
            Assert.Equal("v1", Assert.Single(dal.GetVideoID(entry).Tables[0].Rows.Cast<DataRow>())["videoCode"]);
        }
    }
}
