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
        private readonly AllCdInfo dal = new AllCdInfo();

        /// <summary>A card record of the park (nothing in the project adds one), with its plate.</summary>
        private static string Card(string park, string plate, string room = null)
        {
            string cd = Db.Key("C");
            Db.Scalar("insert into AllCdInfo (cdId, cdKdTag, ParkID, PlateNum, CardName, RoomNo, isCheck, ExpectTm) values (@p0, 2, @p1, @p2, @p3, @p4, 1, @p5)",
                cd, park, plate, "n" + cd, room, DateTime.Now.AddDays(1));
            return cd;
        }

        private static object Cell(string sql, params object[] values)
        {
            return Db.Scalar(sql, values);
        }

        [Fact]
        public void ExistsGetModelAndGetRealPlateReadTheRecord()
        {
            string park = Db.Key("P"), plate = Db.Key("粤"), cd = Card(park, plate);
            Assert.True(dal.Exists(cd));
            Assert.False(dal.Exists(Db.Key()));
            M.AllCdInfo model = dal.GetModel(cd, park);
            Assert.Equal(2, model.cdKdTag);
            Assert.Equal(plate, model.plateNum);
            Assert.Null(dal.GetModel(cd, Db.Key("P")));
            Assert.Equal(cd, dal.GetRealPlate(plate, park).cdId);
            Assert.Null(dal.GetRealPlate(Db.Key(), park));
        }

        [Fact]
        public void UpdatesChangeTheRecord()
        {
            string park = Db.Key("P"), cd = Card(park, "粤A1");
            M.AllCdInfo model = new M.AllCdInfo { cdId = cd, cdKdTag = 3, isDown = "d", kd_id = 4, ParkID = park, Remark = "r",
                st_tm = DateTime.Today, ov_tm = DateTime.Today, CheckInTm = DateTime.Today, CheckOutTm = DateTime.Today, ExpectTm = DateTime.Today };
            Assert.Equal(1, dal.Update(model));
            Assert.Equal("r", Cell("select Remark from AllCdInfo where cdId=@p0", cd));
            Assert.True(dal.UpdateAllCdInfo(cd, "1", "A9"));
            Assert.Equal("A9", Cell("select ParkingAreaID from AllCdInfo where cdId=@p0 and cdTag=1", cd));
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
            Assert.Contains(dal.GetAllIcCardInfo().Tables["AllCdInfo"].Rows.Cast<DataRow>(), r => r["cdId"].Equals(cd));
            Assert.Contains(dal.GetAllCardInfo().Tables["AllCdInfo"].Rows.Cast<DataRow>(), r => r["cdId"].Equals(cd));
            DataTable one = dal.GetOneIcCardInfo("", "n" + cd, plate.Substring(1)).Tables["AllCdInfo"];
            Assert.Equal(cd, Assert.Single(one.Rows.Cast<DataRow>())["cdId"]);
            Assert.Empty(dal.GetOneIcCardInfo(cd, "x" + cd, "").Tables["AllCdInfo"].Rows);
        }

        [Fact]
        public void CheckOutExtensionAndAutoCheckOut()
        {
            string cd = Card(Db.Key("P"), "粤A2", "101");
            M.AllCdInfo model = new M.AllCdInfo { cdId = cd, isCheck = 1, RoomNo = "102", CheckInTm = DateTime.Today,
                CheckOutTm = DateTime.Today, ExpectTm = DateTime.Now.AddHours(-1), st_tm = DateTime.Today, ov_tm = DateTime.Today };
            Assert.Equal(0, dal.UpdateExtension(model, "999"));
            Assert.Equal(1, dal.UpdateExtension(model, "101"));
            Assert.Equal("102", Cell("select RoomNo from AllCdInfo where cdId=@p0", cd));
            Assert.True(dal.AutoCheckOut());
            Assert.Equal(0, Cell("select isCheck from AllCdInfo where cdId=@p0", cd));
            Assert.Equal(1, dal.UpdateTmpExit(1, cd));
            Assert.Equal(0, dal.UpdateTmpExit(1, Db.Key()));
            model.isCheck = 0;
            model.Remark = "out";
            Assert.Equal(1, dal.UpdateExit(model));
            Assert.Equal("out", Cell("select Remark from AllCdInfo where cdId=@p0 and isCheck=0", cd));
            model.cdId = Db.Key();
            Assert.Equal(0, dal.UpdateExit(model));
        }

        [Fact]
        public void EtcListAddsThePlateToThePark()
        {
            string park = Db.Key("P"), plate = Db.Key("粤");
            Assert.False(dal.ExistsETC(plate, park));
            Assert.True(dal.OpreateETCList(plate, "1", "2020-01-02 03:04:05", park));
            Assert.True(dal.OpreateETCList(plate, "2", "2020-01-02 03:04:05", park));
            Assert.True(dal.ExistsETC(plate, park));
            Assert.Equal(2, Cell("select Status from T_PAK_ETC where CarkitNo=@p0", plate));
            Assert.False(dal.ExistsETC(plate, Db.Key("P")));
            Assert.False(dal.OpreateETCList(plate, "x", "2020-01-02", park));
        }

        [Fact]
        public void BlacklistBarsThePlateInTheDevicesArea()
        {
            string park = Db.Key("P"), area = Db.Key("A"), dev = Db.Key("D"), plate = Db.Key("粤");
            Db.Scalar("insert into DevConnDevInfo (devAdr, ParkingAreaID) values (@p0, @p1)", dev, area);
            DataRow row = DbHelperMySQL.Query("select * from T_PAK_CarkitBlackList where 1=0").Tables[0].NewRow();
            row["CarkitNo"] = plate;
            row["ParkinglotID"] = park;
            row["ParkingAreaID"] = area;
            row["SpecialClass"] = "3";
            row["Extend1"] = "stolen";
            Assert.True(dal.T_PAK_CarkitBlackList(row));
            Assert.True(dal.CheckBlackListLimitArea(dev, plate));
            Assert.False(dal.CheckBlackListLimitArea(Db.Key("D"), plate));
            Assert.Equal("stolen", dal.GetBlacklist(plate, dev, 3, park));
            Assert.Equal("", dal.GetBlacklist(plate, dev, 4, park));
        }

        [Fact]
        public void SpecialVehicleIsReadFromTheParksList()
        {
            string park = Db.Key("P"), plate = Db.Key("粤"), cd = Card(park, plate);
            Assert.Equal(1, dal.GetCatc_t_road_within_special_vehicle(plate, park));
            Assert.Null(dal.GetObject_SpecialCard(plate, park));
            Db.Scalar("insert into Catc_t_road_within_special_vehicle (id, plate_number, plate_type, del_flag, ParkID) values (@p0, @p1, 'police', 0, @p2)",
                Db.Key(), plate, park);
            Assert.Equal(0, dal.GetCatc_t_road_within_special_vehicle(plate, park));
            JObject special = dal.GetObject_SpecialCard(plate, park);
            Assert.Equal(cd, (string)special["cdId"]);
            Assert.Equal("police", (string)special["plate_type"]);
        }
    }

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
            Db.Scalar("insert into TmpCdInOutInfoTemp (cd_id, inCarNo, inTm, payTm, dealTag, cashierCode, payTag, shouldPay, realPay, leaveTm, abnormal, ptickets, deposit, rateId)"
                + " values (@p0, @p0, NOW(), NOW(), 1, @p1, @p2, @p3, @p3, 30, @p4, @p5, @p6, @p7)", Db.Key("粤"), user, payTag, realPay, abnormal, ptickets, deposit, rateId);
        }

        [Fact]
        public void AddRecordsTheHandoverThatExistFinds()
        {
            string user = User(), pc = Db.Key("PC");
            DateTime at = DateTime.Today.AddHours(-30);
            M.ChgeUserInfo model = new M.ChgeUserInfo { userCode = user, loginTm = at.AddHours(-8), chgeTm = at, pcAdr = pc, tmpCdRealMon = 12.5m, ParkID = "P1" };
            int id = dal.Add(model, 1);
            Assert.True(id > 0);
            Assert.Equal(12.5m, Db.Scalar("select tmpCdRealMon from ChgeUserInfo where id=@p0 and changeType=1 and pcAdr=@p1", id, pc));
            Assert.True(dal.Exist(pc, at.AddMinutes(-1)));
            Assert.False(dal.Exist(pc, at.AddMinutes(1)));
            Assert.False(dal.Exist(Db.Key("PC"), at.AddMinutes(-1)));
            int second = dal.Add(model);
            Assert.True(second > id);
            Assert.Equal(user, Db.Scalar("select userCode from ChgeUserInfo where id=@p0 and chgeTm is not null", second));
        }

        [Fact]
        public void ReadersSumTheShiftAndHandoverClosesIt()
        {
            string user = User();
            Db.Scalar("insert into Employments (uCode, uName) values (@p0, 'Li')", user);
            Settled(user, 1, 5m);
            Settled(user, 2, 7m);
            Db.Scalar("insert into TckBargainInfoTemp (tckCode, outUserCode, payTag, realPay) values (@p0, @p1, 1, 3)", Db.Key("T"), user);
            Db.Scalar("insert into MonCdInOutInfoTemp (cdId, cashierCode, payTag, realPay) values (@p0, @p1, 2, 4)", Db.Key("M"), user);
            M.ChgeUserInfo all = dal.ChangeUserGetInfo(user);
            Assert.Equal(3m, all.tckRealMon);
            Assert.Equal(4m, all.monCdRealMon);
            Assert.Equal("Li", all.UName);
            Assert.Equal(2, all.tmpCdDealNum);
            Assert.Equal(12m, all.tmpCdRealMon);
            Assert.Equal(60, all.tmpCdParkTm);
            Assert.Equal(5m, dal.ChangeUserGetCashInfo(user).tmpCdRealMon);
            Assert.Equal(7m, dal.ChangeUserGetNotCashInfo(user).tmpCdRealMon);
            Assert.True(dal.ChangeUserOperate(user, 1));
            Assert.Equal(7m, dal.ChangeUserGetAllInfo(user).tmpCdRealMon);
            Assert.True(dal.ChangeUserOperate(user));
            all = dal.ChangeUserGetInfo(user);
            Assert.Equal(0, all.tmpCdDealNum + all.tckDealNum + all.monCdDealNum);
        }

        [Fact]
        public void SideListsShowCouponsAndAbnormalRecords()
        {
            string user = User(), shift = DateTime.Now.AddHours(-1).ToString("yyyy-MM-dd HH:mm:ss");
            Settled(user, 1, 4m, abnormal: 1, ptickets: 3m);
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
            Settled(user, 1, 6m, deposit: 20m, rateId: kind);
            DataRow row = Assert.Single(dal.ChangeUserTmpCdGetInfo(user).Tables[0].Rows.Cast<DataRow>());
            Assert.Equal(kind, row["tmpKd"]);
            Assert.Equal(20m, row["tmpDeposit"]);
            Assert.Equal(1L, dal.TmpInnerCarsByType(kind).Tables[0].Rows[0]["useNum"]);
            int id = dal.AddTmpShift(new M.ChgeTmpUserInfo { userCode = user, tmpKd = kind, tmpDealNum = 1, tmpRealpay = 6m, loginTm = DateTime.Today, chgeTm = DateTime.Now });
            Assert.Equal(kind, Db.Scalar("select tmpKd from ChgeTmpUserInfo where id=@p0", id));
            Assert.True(dal.TmpChangeUserOperate(user));
            Assert.Empty(dal.ChangeUserTmpCdGetInfo(user).Tables[0].Rows);
        }
    }

    /// <summary>Settling a record pushes to the second car park (a *_Sec path), so the class runs in that collection.</summary>
    [Collection("SecondPark")]
    public class TmpCdInOutInfoTempTests
    {
        private readonly TmpCdInOutInfoTemp dal = new TmpCdInOutInfoTemp();

        /// <summary>A key that fits the VarChar(10) device and user parameters.</summary>
        internal static string Short(string prefix)
        {
            return Db.Key(prefix).Substring(0, 10);
        }

        /// <summary>A car that entered (through Add) two hours ago, to the second; its plate is its card id.</summary>
        internal static M.TmpCdInOutInfoTemp Enter(TmpCdInOutInfoTemp dal, string park, string dev = "D1")
        {
            DateTime t = DateTime.Now.AddHours(-2);
            string plate = Db.Key("粤");
            M.TmpCdInOutInfoTemp m = new M.TmpCdInOutInfoTemp { cd_id = plate, inCarNo = plate, serialNum = Db.Key("S"), parkId = park,
                inTm = t.AddTicks(-(t.Ticks % TimeSpan.TicksPerSecond)), inDevAdr = dev, inPic = "/p/" + plate, phone = "138" };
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
            using (MySqlConnection c = new MySqlConnection(DbHelperMySQL.connectionString_Sec))
            using (MySqlCommand cmd = new MySqlCommand(sql, c))
            {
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
            Assert.Equal(m.id, dal.GetModel(m.cd_id, park).id);
            Assert.Equal(m.id, dal.GetModelByCode(m.cd_id).id);
            Assert.Equal(m.id, dal.GetModelNoClient(m.cd_id).id);
            Assert.Equal(m.id, dal.GetModelDescId(m.cd_id, 0, park).id);
            Assert.Equal(m.id, dal.GetModel_Exit(m.inCarNo).id);
            Assert.Equal(m.id, dal.GetModel_Exit(m.inCarNo, park, 0).id);
            Assert.Equal(m.id, dal.GetModelByLike(m.inCarNo.Substring(2, 8), park).id);
            Assert.Null(dal.GetModel(m.cd_id, Db.Key("P")));
            Assert.Null(dal.GetModelByCode(Db.Key()));
            Assert.Null(dal.GetModelBySerialNum(Db.Key("S")));
        }

        [Fact]
        public void LookupsByDeviceTimeAndPicture()
        {
            string dev = Short("D");
            M.TmpCdInOutInfoTemp m = Enter(dal, "P1", dev);
            Assert.Equal(m.id, dal.GetModelByIndevice(dev, 1).id);
            Assert.Equal(m.id, dal.GetModelByInTm(m.cd_id, m.inTm).id);
            Assert.Null(dal.GetModelByInTm(m.cd_id, m.inTm.AddSeconds(1)));
            Assert.Equal(m.id, dal.GetModelByUrl(m.inPic).id);
            Assert.Null(dal.GetModelByUrl(Db.Key()));
            Assert.Null(dal.IsExistTempCdNoExit(dev));
            m.shouldPay = 8m;
            m.outDevAdr = dev;
            Assert.True(dal.SaveModelAddWaitPayInfo_Exit(m, 0));
            Assert.Equal(m.id, dal.IsExistTempCdNoExit(dev).id);
            Assert.Equal(8m, dal.GetModelByOutdeviceNoExit(dev, m.inCarNo).shouldPay);
            m.outTm = m.inTm.AddMinutes(75);
            dal.UpdateOutInfo(m);
            M.TmpCdInOutInfoTemp exit = dal.GetModelByOutTm(m.cd_id, m.outTm);
            Assert.Equal(75, exit.leaveTm);
            Assert.Null(dal.GetModelByOutTm(m.cd_id, m.inTm));
        }

        [Fact]
        public void UpdateSettlesTheRecord()
        {
            M.TmpCdInOutInfoTemp m = Enter(dal, Db.Key("P"));
            m.dealTag = 1;
            m.payTag = 1;
            m.realPay = 6.5m;
            m.cashierCode = "c1";
            m.outTm = m.payTm = m.deadline = DateTime.Now;
            Assert.True(dal.Update(m, 0));
            M.TmpCdInOutInfoTemp paid = dal.GetModelBySerialNum(m.serialNum);
            Assert.Equal(6.5m, paid.realPay);
            Assert.Equal(1, paid.dealTag);
            Assert.Null(dal.GetModelByCode(m.cd_id));
            m.id = -1;
            Assert.False(dal.Update(m));
            M.TmpCdInOutInfoTemp other = Enter(dal, "P1");
            other.outUserCode = "u1";
            Assert.True(dal.UpdateByID(other, 2));
            Assert.False(dal.UpdateByID(other, 2));
            Assert.Equal("u1", dal.GetModelBySerialNum(other.serialNum).outUserCode);
            Assert.False(dal.SaveModelAddWaitPayInfo_Exit(other, 0));
        }

        [Fact]
        public void LaneReleaseLetsTheNewestCarAtTheDeviceOut()
        {
            string dev = Short("D"), exit = Short("X");
            M.TmpCdInOutInfoTemp a = Enter(dal, "P1", dev), b = Enter(dal, "P1", dev);
            Assert.True(dal.UpdateTckAndMonByInPR2(dev));
            Assert.Equal(1, dal.GetModelBySerialNum(a.serialNum).dealTag + dal.GetModelBySerialNum(b.serialNum).dealTag);
            Assert.True(dal.UpdateTckAndMonByInPR4(dev));
            Assert.False(dal.UpdateTckAndMonByInPR2(dev));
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
            Assert.True(dal.AddInArea(new M.TmpCdInOutInfoTemp { cd_id = plate, inCarNo = plate, inTm = inTm, parkId = park }));
            M.TmpCdInOutInfoTemp area = dal.GetModel_InArea(plate);
            Assert.Equal(park, area.parkId);
            area.dealTag = 1;
            Assert.True(dal.UpdateInArea(area));
            Assert.Null(dal.GetModel_InArea(plate));
            Assert.True(dal.AddInArea(new M.TmpCdInOutInforTemp { cd_id = plate, inCarNo = plate, inTm = inTm }));
            M.TmpCdInOutInforTemp inner = dal.GetInAreaModelByInTm(plate, inTm);
            Assert.Equal(inner.Id, dal.GetModelDescId(plate, 1, "").id);
            Assert.Null(dal.GetInAreaModelByInTm(plate, inTm.AddHours(1)));
            inner.remarks = "moved";
            Assert.True(dal.UpdateInArea(inner));
            Assert.Equal("moved", Cell("select remarks from TmpCdInOutInforTemp where Id=@p0", inner.Id));
            inner.Id = -1;
            Assert.False(dal.UpdateInArea(inner));
        }

        [Fact]
        public void MonthlyRecordsAreReadAsTemporaryOnes()
        {
            string park = Db.Key("P"), plate = Db.Key("粤"), serial = "YZ" + Db.Key();
            Db.Scalar("insert into MonCdInOutInfoTemp (cdId, serialNum, inCarNo, inTm, ParkID) values (@p0, @p1, @p0, NOW(), @p2)", plate, serial, park);
            Assert.Equal(plate, dal.GetModelBySerialNum(serial).cd_id);
            Assert.Equal(serial, dal.GetModel_Exit(plate, park, 1).serialNum);
            Assert.Null(dal.GetModel_Exit(plate, park, 0));
            string tmpSerial = "YZ" + Db.Key();
            Assert.True(dal.Add(new M.TmpCdInOutInfoTemp { cd_id = plate, inCarNo = plate, serialNum = tmpSerial, inTm = DateTime.Now }));
            Assert.Equal(tmpSerial, dal.GetModelBySerialNum(tmpSerial).serialNum);
        }

        [Fact]
        public void PlateAndPhoneSearchReadCurrentAndPastStays()
        {
            M.TmpCdInOutInfoTemp m = Enter(dal, "P1");
            string past = Db.Key("粤");
            Db.Scalar("insert into TmpCdInOutInfoHis (inCarNo, phone, inTm) values (@p0, '139', NOW())", past);
            Db.Scalar("insert into MonCdInOutInfoTemp (cdId, inCarNo, dealTag) values (@p0, @p0, 0)", past);
            Assert.Equal(m.inCarNo, Assert.Single(dal.GetAllCarNoByCarNo(m.inCarNo.Substring(0, 9)).Tables[0].Rows.Cast<DataRow>())[0]);
            Assert.Equal(past, Assert.Single(dal.GetAllCarNoByCarNo(past).Tables[0].Rows.Cast<DataRow>())[0]);
            Assert.Equal("138", dal.GetPhoneNum(m.inCarNo));
            Assert.Equal("139", dal.GetPhoneNum(past));
            Assert.Equal(past, Assert.Single(dal.GetAllMonCarNoByCarNo(past.Substring(3)).Tables[0].Rows.Cast<DataRow>())[0]);
        }

        [Fact]
        public void TicketsAreReadPaidAndRated()
        {
            string tck = Db.Key("T"), lpn = Db.Key("粤"), serial = Db.Key("S");
            DateTime inTm = DateTime.Today.AddHours(2);
            Db.Scalar("insert into TckBargainInfoTemp (tckCode, serialNum, inCarNo, inTm, rate1_id) values (@p0, @p1, @p2, @p3, '3')", tck, serial, lpn, inTm);
            Assert.Equal(3, dal.GetModel(tck).rateId);
            Assert.Equal(tck, dal.GetModelByLPN(lpn).cd_id);
            Assert.Null(dal.GetModel(Db.Key("T")));
            M.TmpCdInOutInfoTemp paid = new M.TmpCdInOutInfoTemp { cd_id = tck, inTm = inTm, payTag = 1, realPay = 9m, shouldPay = 9m,
                leaveTm = 40, dealTag = 1, outTm = DateTime.Now, payTm = DateTime.Now, serialNum = serial, rateId = 5 };
            Assert.True(dal.UpdateOne(paid));
            Assert.True(dal.UpdateRateID(paid));
            M.TmpCdInOutInfoTemp read = dal.GetModel(tck);
            Assert.Equal(40, read.leaveTm);
            Assert.Equal(5, read.rateId);
            paid.inTm = inTm.AddMinutes(1);
            Assert.False(dal.UpdateOne(paid));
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
            Assert.True(dal.AllCdInfo_UpdateBySerialNum(m.serialNum, plate, "2", 0));
            Assert.True(dal.AllCdInfo_ExitBySerialNum(m.serialNum, 0));
            M.TmpCdInOutInfoTemp cleared = dal.GetModelBySerialNum(m.serialNum);
            Assert.Equal(plate, cleared.inCarNo);
            Assert.Equal("ClearExit", cleared.outUserCode);
            Assert.True(dal.AllCdInfo_EntryBySerialNum(m.serialNum, 0));
            Assert.Equal(0, dal.GetModelBySerialNum(m.serialNum).dealTag);
            Assert.True(dal.AllCdInfo_DeleteBySerialNum(m.serialNum, 0));
            Assert.Null(dal.GetModelBySerialNum(m.serialNum));
            string inner = Db.Key("S");
            Db.Scalar("insert into TmpCdInOutInforTemp (cd_id, serialNum) values (@p0, @p0)", inner);
            Assert.True(dal.AllCdInfo_UpdateBySerialNum(inner, plate, "2", 1));
            Assert.Equal(2, Cell("select depositTag from TmpCdInOutInforTemp where serialNum=@p0", inner));
            for (int tag = 1; tag <= 4; tag++)
            {
                Assert.True(dal.AllCdInfo_ExitBySerialNum(inner, tag) && dal.AllCdInfo_EntryBySerialNum(inner, tag) && dal.AllCdInfo_DeleteBySerialNum(inner, tag));
            }
            Assert.Null(Cell("select Id from TmpCdInOutInforTemp where serialNum=@p0", inner));
        }

        [Fact]
        public void DeleteInAndClearByAreaCloseTheCarsInside()
        {
            string area = Db.Key("A"), dev = Short("D");
            Db.Scalar("insert into DevConnDevInfo (devAdr, ParkingAreaID) values (@p0, @p1)", dev, area);
            M.TmpCdInOutInfoTemp a = Enter(dal, "P1", dev), b = Enter(dal, "P1", dev), c = Enter(dal, "P1");
            Assert.True(dal.ClearExitInfoByArea(area, "0"));
            Assert.Equal("ClearExit", dal.GetModelBySerialNum(a.serialNum).outUserCode);
            Assert.Equal(b.inDevAdr, dal.GetModelBySerialNum(b.serialNum).outDevAdr);
            Assert.Equal(0, dal.GetModelBySerialNum(c.serialNum).dealTag);
            Assert.True(dal.ClearExitInfoByArea(area, "1"));
            Assert.True(dal.DeleteIn(c.cd_id));
            Assert.False(dal.DeleteIn(c.cd_id));
            Assert.False(dal.DeleteIn(a.cd_id));
        }

        [Fact]
        public void ListsAndReportsOfTheDay()
        {
            string dev = Short("D"), mark = Db.Key("无");
            DateTime day = new DateTime(2011, 1, 1).AddDays(new Random().Next(3000));
            Db.Scalar("insert into DevConnDevInfo (devAdr, devName) values (@p0, @p0)", dev);
            M.TmpCdInOutInfoTemp m = Enter(dal, "P1", dev);
            DateTime from = m.inTm.AddMinutes(-1), to = m.inTm.AddMinutes(1);
            Assert.Equal(m.inCarNo, Assert.Single(dal.GetTmpCdNoCheckInInPhotoInfo(dev, from, to, "").Rows.Cast<DataRow>())["inCarNo"]);
            Assert.Empty(dal.GetTmpCdNoCheckInInPhotoInfo(dev, from, to, mark).Rows);
            Assert.True(dal.AllCdInfo_UpdateBySerialNum(m.serialNum, mark, "", 0));
            Assert.Equal(mark, Assert.Single(dal.GetNoPlateTmpCdInInfoTemp(from, to, mark).Rows.Cast<DataRow>())["inCarNo"]);
            Db.Scalar("insert into TmpCdInOutInfoHis (inCarNo, outTm, shouldPay, realPay) values (@p0, @p1, 10, 4), (@p0, @p1, 5, 5)", mark, day.AddHours(9));
            DataRow qf = Assert.Single(dal.QfAccount(day, day.AddDays(1)).Rows.Cast<DataRow>());
            Assert.Equal(6m, qf["qfMon"]);
            Db.Scalar("insert into TmpCdLastPayRecord (carNo, PayTm, TmSum, AddmonId) values (@p0, @p1, '30', '7')", mark, day);
            Assert.Equal("7", dal.GetLastPayRecord(mark).AddmonId);
            Assert.Null(dal.GetLastPayRecord(Db.Key()));
        }

        [Fact]
        public void DragonAccountAddsThePaymentToTheCarInside()
        {
            M.TmpCdInOutInfoTemp m = Enter(dal, "P1");
            Assert.Equal(1, dal.DragonAccount(m.serialNum, "12.5"));
            Assert.Equal(1, dal.DragonAccount(m.serialNum, "2"));
            Assert.Equal(14.5m, dal.GetModelBySerialNum(m.serialNum).realPay);
            Assert.Equal(0, dal.DragonAccount(Db.Key("S"), "2"));
        }

        [Fact]
        public void EtcPaymentsAreStoredUntilUploaded()
        {
            string serial = Db.Key("S"), plate = Db.Key("粤");
            etcLibrary.CarParkConsumptionReq req = new etcLibrary.CarParkConsumptionReq { Id = Db.Key("E"), VehicleNumber = plate, Fee = 300,
                realFee = 250, PostBalance = 1000, Tac = "ab12", EnterTime = "2021-01-01 08:00:00" };
            dal.AddCarParkConsumptionReq(req, serial);
            etcLibrary.CarParkConsumptionReq read = dal.GetCarParkConsumptionReq(serial);
            Assert.Equal(300, read.Fee);
            Assert.Equal(250UL, read.realFee);
            Assert.Equal("ab12", read.Tac);
            Assert.True(dal.GetCarParkConsumptionReqNoUpload(plate));
            Assert.Contains(dal.GetCarParkConsumptionReqList(0).Rows.Cast<DataRow>(), r => r["Id"].Equals(req.Id));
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
            OnSecond("insert into TmpCdInOutInfoTemp (cd_id, inCarNo, inTm, ParkID) values (@p0, @p0, @p1, @p2)", m.cd_id, m.inTm.AddHours(-1), park);
            M.TmpCdInOutInfoTemp ground = dal.GetModelDescId_Sec(m.inCarNo, park);
            Assert.Equal(0, ground.payTag);
            m.dealTag = 1;
            m.outTm = m.payTm = m.deadline = DateTime.Now;
            Assert.True(dal.Update(m));
            Assert.Single(dal.GetListAfterEntrySec(m.cd_id, ground.inTm).Tables[0].Rows);
            ground = dal.GetModelDescId_Sec(m.inCarNo, park);
            Assert.Equal(996, ground.payTag);
            // 180 minutes in all, 120 of them here: the ground's 60 minutes count as paid.
            Assert.InRange((DateTime.Now - ground.deadline).TotalMinutes, 58, 62);
            DateTime paidUntil = DateTime.Today.AddDays(1);
            Assert.True(dal.Update_Sec(m.inCarNo, 1, paidUntil));
            Assert.True(dal.Update(m));
            Assert.Equal(paidUntil, dal.GetModelDescId_Sec(m.inCarNo, park).deadline);
            Assert.False(dal.Update_Sec(Db.Key("粤"), 1, paidUntil));
        }

        [Fact]
        public void SecondParkIsOffWhenItsConnectionStringIsEmpty()
        {
            string park = Db.Key("P"), second = DbHelperMySQL.connectionString_Sec;
            M.TmpCdInOutInfoTemp m = Enter(dal, park);
            OnSecond("insert into TmpCdInOutInfoTemp (cd_id, inCarNo, inTm, ParkID) values (@p0, @p0, @p1, @p2)", m.cd_id, m.inTm, park);
            try
            {
                DbHelperMySQL.connectionString_Sec = "";
                Assert.Null(dal.GetModelDescId_Sec(m.inCarNo, park));
                m.dealTag = 1;
                Assert.True(dal.Update(m));
            }
            finally
            {
                DbHelperMySQL.connectionString_Sec = second;
            }
            Assert.Equal(0, dal.GetModelDescId_Sec(m.inCarNo, park).payTag);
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
            Assert.Equal((m.serialNum, m.inTm, "粤B1", 0), (read.serialNum, read.inTm, read.inCarNo, read.dealTag));
            read.outTm = read.inTm.AddHours(2);
            read.payMon = 12.5m;
            read.dealTag = 1;
            Assert.True(dal.Update(read));
            read = dal.GetModel(m.serialNum);
            Assert.Equal((12.5m, 1, m.inTm.AddHours(2)), (read.payMon, read.dealTag, read.outTm));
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
        private static bool Has(DataSet ds, string cd)
        {
            return ds.Tables[0].Rows.Cast<DataRow>().Any(r => r["cdId"].Equals(cd));
        }

        [Fact]
        public void CarsStillInAZoneAreListed()
        {
            int one = Math.Abs(Guid.NewGuid().GetHashCode() % 100000000) + 1, two = one + 1;
            string dev = Db.Key("D"), tmp = Db.Key("C"), num = Db.Key("N"), mon = Db.Key("M");
            Db.Scalar("insert into DevConnDevInfo (devAdr, areaKd1_id, areaId) values (@p0, @p1, @p2)", dev, one, two.ToString());
            Db.Scalar("insert into TmpCdInOutInfoTemp (cd_id, inCarNo, inTm, inDevAdr) values (@p0, 'A', now(), @p1)", tmp, dev);
            new NumCdInOutInfoTempSqlHandle().Add(new M.NumCdInOutInfoTemp { cdId = num, inTm = DateTime.Now, inDevAdr = dev });
            new MonCdInOutInAreaInfoTemp().Add(new M.MonCdInOutInAreaInfoTemp { cdId = mon, inTm = DateTime.Now, inDevAdr = dev });
            AreaCarInfo dal = new AreaCarInfo();
            DataSet zone = dal.GetAreaOneCarInfo(one);
            Assert.True(Has(zone, tmp) && Has(zone, num) && !Has(zone, mon));
            Assert.False(Has(dal.GetAreaOneCarInfo(two), tmp));
            Assert.True(Has(dal.GetAreaOneCarInfoLed(), num));
            Assert.Equal(mon, Assert.Single(dal.GetInAreaCarInfo(two).Tables[0].Rows.Cast<DataRow>())["cdId"]);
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
            int id = Convert.ToInt32(dal.GetList("cd_id='" + cd + "'").Tables[0].Rows[0]["id"]);
            Assert.True(dal.Exists(id) && dal.GetMaxId() >= id);
            M.CitizenInOutInfoHis m = dal.GetModel(id);
            Assert.Equal((cd, 5m, new DateTime(2012, 1, 2)), (m.cd_id, m.shouldPay, m.statDate));
            m.realPay = 4m;
            dal.Update(m);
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
            DataRow row = Assert.Single(dal.GetForceOpenBanister(user, DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5)).Rows.Cast<DataRow>());
            Assert.Equal((dev, "故障"), (row["devAdr"], row["openReason"]));
            Assert.Empty(dal.GetForceOpenBanister(user, DateTime.Now.AddMinutes(1), DateTime.Now.AddMinutes(5)).Rows);
        }

        [Fact]
        public void ListAndExportOfAnOperator()
        {
            string dev = Db.Key("D"), user = Open(dev), path = Path.Combine(Path.GetTempPath(), Db.Key("export") + ".txt");
            Open(dev);
            DateTime bgn = DateTime.Now.AddMinutes(-5), end = DateTime.Now.AddMinutes(5);
            Assert.Equal(2, dal.GetForceOpenBanister("", bgn, end).Rows.Cast<DataRow>().Count(r => r["devAdr"].Equals(dev)));
            try
            {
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
            Assert.True(dal.Add(new M.MonCdInOutInAreaInfoTemp { cdId = cd, inTm = inTm.AddHours(1) }));
            Assert.Equal(inTm.AddHours(1), dal.GetModel(cd).inTm);
            M.MonCdInOutInAreaInfoTemp m = dal.GetInAreaModelByInTm(cd, inTm);
            Assert.Equal(("粤D1", "P1"), (m.inCarNo, m.ParkID));
            Assert.Equal(inTm, (DateTime)Assert.Single(dal.GetModelNew(cd, inTm).Rows.Cast<DataRow>())["inTm"]);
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
            Db.Scalar("insert into MonCdKdInfo (name, ov_tm) values (@p0, @p1), (@p2, @p3)", old, DateTime.Now.AddDays(-1), valid, DateTime.Now.AddDays(1));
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
            Assert.Equal(1, dal.Add(area));
            Assert.Equal(0, dal.Add(area));
            Assert.True(dal.Exists(area) && dal.GetMaxId() >= area);
            Assert.Equal(0, dal.Update(new M.ParkingNumberManage { AreaKd1Id = area, TmpCdCarsNumber = 3, MonCdCarsNumber = 2, CityCdCars = 1 }));
            M.ParkingNumberManage m = dal.GetModel(area);
            Assert.Equal((3, 2, 1, 0), (m.TmpCdCarsNumber, m.MonCdCarsNumber, m.CityCdCars, m.NumCdCars));
            Assert.Equal(3, dal.GetList(1, "AreaKd1Id=" + area, "AreaKd1Id").Tables[0].Rows[0]["TmpCdCarsNumber"]);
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
            Db.Scalar("insert into DevConnDevInfo (devAdr, devTag) values (@p0, '出票机'), (@p1, '验票机'), (@p2, '屏')", entry, exit, other);
            Db.Scalar("insert into PcVideoConnDev (pcAdr, videoCode, devAdr) values (@p0, 'v1', @p1), (@p0, 'v2', @p2), (@p0, 'v3', @p3)", pc, entry, exit, other);
            PcVideoDevDetailViewYS dal = new PcVideoDevDetailViewYS();
            Assert.Equal(3, dal.GetAllInVideo(pc).Tables[0].Rows.Count);
            Assert.Equal(2, dal.GetAllVideo(pc).Tables[0].Rows.Count);
            Assert.Equal(exit, Assert.Single(dal.GetAllOutVideo(pc).Tables[0].Rows.Cast<DataRow>())["devAdr"]);
            Assert.Equal("v1", Assert.Single(dal.GetVideoID(entry).Tables[0].Rows.Cast<DataRow>())["videoCode"]);
        }
    }
}
