using System;
using System.Data;
using System.IO;
using System.Linq;
using MySqlDAL.nowParkMsg;
using PMS.Model.nowParkMsg;
using Xunit;
using M = PMS.Model.parkCharges;

namespace MySqlDAL.Tests
{
    public class NowCdDealSqlHandleTests
    {
        private readonly NowCdDealSqlHandle dal = new NowCdDealSqlHandle();
        private static readonly Random Rnd = new Random();

        /// <summary>Noon of a day in some past year that no other test uses.</summary>
        internal static DateTime Day()
        {
            lock (Rnd)
            {
                return new DateTime(1980 + Rnd.Next(40), 1, 1, 12, 0, 0).AddDays(Rnd.Next(365));
            }
        }

        /// <summary>A file for the database host to write.</summary>
        internal static string NewPath()
        {
            return Path.Combine(Path.GetTempPath(), Db.Key("now") + ".txt");
        }

        /// <summary>Reads and removes a file that an export wrote.</summary>
        internal static string Read(string path)
        {
            try
            {
                return File.ReadAllText(path);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void MonthlyExitsPageFilterAndExport()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string card = Db.Key("M"), path = NewPath();
            Db.Scalar("insert into MonCdInOutInfoTemp (cdId, inTm, outTm, outCarNo, shouldPay, realPay, dealTag) values "
                + "(@p0, @p1, @p1, @p0, 5, 5, 1), (@p0, @p1, @p2, @p0, 5, 0, 1)", card, d, d.AddHours(1));
            DataTable page = dal.GetMonCdOutInfoTemp("", card, "", "", "", "", "", b, e, 0, "", 1, 1, out DataTable total);
            Assert.Equal(d.AddHours(1), page.Rows.Cast<DataRow>().Single()["outTm"]);
            Assert.Equal(2L, total.Rows[0][0]);
            Assert.Single(dal.GetMonCdOutInfoTemp("", card, "", "", "", "", "", b, e, 1, "", 1, 10, out total, "", 1).Rows);
            Assert.Equal(2, dal.GetMonCdOutInfoTempOut("", card, "", "", "", card, "", b, e).Rows.Count);
            Assert.Equal(2, dal.ExportMonCdOutInfoTempOut("", card, "", "", "", "", "", b, e, path, 0, ""));
            Assert.Contains(card, Read(path));
        }

        [Fact]
        public void MonthlyEntriesFilterByHolderInEveryListAndExport()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string card = Db.Key("M"), name = Db.Key("N")[..10], park = Db.Key("P"), path = NewPath();
            Db.Scalar("insert into MonCdBscInfo (cdId, name) values (@p0, @p1)", card, name);
            Db.Scalar("insert into MonCdInOutInfoTemp (cdId, inTm, inCarNo, ParkID) values (@p0, @p1, @p0, @p2)", card, d, park);
            Assert.Single(dal.GetMonCdInInfoTemp("", card, "", "", name, "", "", b, e, "", 1, 10, out int count).Rows);
            Assert.Equal(1, count);
            Assert.Single(dal.GetMonCdInInfoTempByParkID("", "", "", "", name, "", card, b, e, "", 1, 10, park, out count).Rows);
            Assert.Single(dal.GetMonCdInInfoTempOut("", card, "", "", name, "", "", b, e).Rows);
            Assert.Empty(dal.GetMonCdInInfoTempOut("", card, "", "", "other", "", "", b, e).Rows);
            Assert.Equal(0, dal.ExportMonCdInInfoTemp("", card, "", "", "other", "", "", b, e, path, ""));
            Assert.Equal("", Read(path));
            Assert.Equal(1, dal.ExportMonCdInInfoTemp("", card, "", "", name, "", "", b, e, path, ""));
            Assert.Contains(card, Read(path));
        }

        [Fact]
        public void MonthlyEntriesByParkReadTheHistoryForAnyOtherInfoType()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string card = Db.Key("M"), park = Db.Key("P");
            Db.Scalar("insert into MonCdInOutInfoHis (id, cdId, inTm, ParkID) values (@p0, @p1, @p2, @p3)", Rnd.Next(1, int.MaxValue), card, d, park);
            Assert.Single(dal.GetMonCdInInfoTempByParkID("", card, "", "", "", "", "", b, e, "", 1, 10, park, out int count, 1).Rows);
            Assert.Equal(1, count);
            Assert.Empty(dal.GetMonCdInInfoTempByParkID("", card, "", "", "", "", "", b, e, "", 1, 10, park, out count).Rows);
        }

        [Fact]
        public void MonthlyInnerAreaEntriesExitsAndExports()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string card = Db.Key("M"), p1 = NewPath(), p2 = NewPath();
            Db.Scalar("insert into MonCdInOutInAreaInfoTemp (cdId, inTm, outTm, inCarNo, outCarNo) values (@p0, @p1, @p1, @p0, @p0)", card, d);
            Assert.Single(dal.GetMonCdOutInAreaInfoTemp("", card, "", "", "", card, "", b, e, 0, "", 1, 10, out DataTable total).Rows);
            Assert.Equal(1L, total.Rows[0][0]);
            Assert.Single(dal.GetMonCdInInAreaInfoTemp("", card, "", "", "", "", card, b, e, "", 1, 10, out int count).Rows);
            Assert.Equal(1, count);
            Assert.Equal(1, dal.ExportMonCdOutInAreaInfoTempOut("", card, "", "", "", "", "", b, e, p1, 0, ""));
            Assert.Equal(1, dal.ExportMonCdInInAreaInfoTemp("", card, "", "", "", "", "", b, e, p2, ""));
            Assert.All(new[] { p1, p2 }, p => Assert.Contains(card, Read(p)));
        }

        [Fact]
        public void MonthlyTopUpsListExportAndDeleteOnce()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string card = Db.Key("M"), cashier = Db.Key("C")[..10], path = NewPath();
            int id = Convert.ToInt32(Db.Scalar("insert into MonCdAddMonInfoTemp (cdId, doTm, cashierCode, st_tm, ov_tm) "
                + "values (@p0, @p1, @p2, @p1, @p3); select last_insert_id()", card, d, cashier, d.AddMonths(1)));
            Assert.Single(dal.GetMonCdAddInfoTemp(card, cashier, b, e).Rows);
            dal.GetMonCdAddInfoTemp(card, "", "", "", "", "", d, d.AddMonths(1), b, e, "en", "", 1, 10, out DataTable total);
            Assert.Equal(1L, total.Rows[0][0]);
            Assert.Empty(dal.GetMonCdAddInfoTemp(card, "", "", "", "", "", d.AddDays(1), null, b, e, "", "", 1, 10, out total).Rows);
            Assert.Single(dal.ExportMonCdAddInfoTemp(card, cashier, "", "", "", "", null, null, b, e, "en", path, "").Rows);
            Assert.Contains(card, Read(path));
            Assert.True(dal.DeleteMonAddInfoTemp_LY(id));
            Assert.False(dal.DeleteMonAddInfoTemp_LY(id));
        }

        [Fact]
        public void StoredValueCardsEntriesExitsTopUpsAndExports()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string card = Db.Key("A"), p1 = NewPath(), p2 = NewPath(), p3 = NewPath();
            Db.Scalar("insert into AddMonCdConsumeInfoPersonalTemp (cdId, inTm, outTm, payMon, realPay) values (@p0, @p1, @p1, 5, 3)", card, d);
            Db.Scalar("insert into AddMonCdAddMonInfoTemp (cdId, doTm) values (@p0, @p1)", card, d);
            Assert.Single(dal.GetAddMonCdIConsumeInfoPersonalTempIn(card, "", "", "", "", "", "", b, e, 1, 10, out int count).Rows);
            Assert.Equal(1, count);
            Assert.Single(dal.GetAddMonCdIConsumeInfoPersonalTempOut(card, "", "", "", "", "", "", "", b, e, 1, "en", 1, 10, out DataTable total).Rows);
            Assert.Equal(1L, total.Rows[0][0]);
            Assert.Single(dal.GetAddMonCdAddMonInfoTemp(card, "", "", "", "", "", null, null, b, e, "", 1, 10, out total).Rows);
            Assert.Single(dal.GetAddMonCdIConsumeInfoPersonalTempInOut(card, "", "", "", "", "", "", b, e, p1).Rows);
            Assert.Single(dal.GetAddMonCdIConsumeInfoPersonalTempOutOut(card, "", "", "", "", "", "", "", b, e, 0, p2).Rows);
            Assert.Single(dal.GetAddMonCdAddMonInfoTempOut(card, "", "", "", "", "", null, null, b, e, "en", p3).Rows);
            Assert.All(new[] { p1, p2, p3 }, p => Assert.Contains(card, Read(p)));
        }

        [Fact]
        public void CountCardsEntriesExitsExportsAndTopUps()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string card = Db.Key("N"), p1 = NewPath(), p2 = NewPath();
            Db.Scalar("insert into NumCdInOutInfoTemp (cdId, inTm, inCarNo, outTm, outCarNo) values (@p0, @p1, @p0, @p1, @p0)", card, d);
            Db.Scalar("insert into NumCdAddMonInfoTemp (cdId, doTm) values (@p0, @p1)", card, d);
            Assert.Single(dal.GetNumCdInInfoTemp("", "", "", "", "", "", card, b, e).Rows);
            Assert.Single(dal.GetNumCdInInfoTempOut(card, "", "", "", "", "", "", b, e).Rows);
            Assert.Single(dal.GetNumCdOutInfoTemp("", "", "", "", "", card, "", b, e).Rows);
            Assert.Single(dal.GetNumCdOutInfoTempOut(card, "", "", "", "", "", "", b, e).Rows);
            Assert.Equal(1, dal.ExportNumCdInInfoTemp(card, "", "", "", "", "", "", b, e, p1));
            Assert.Equal(1, dal.ExportNumCdOutInfoTemp(card, "", "", "", "", "", "", b, e, p2));
            Assert.All(new[] { p1, p2 }, p => Assert.Contains(card, Read(p)));
            Assert.Single(dal.GetNumCdAddInfoTemp(card, "", "", "", "", "", null, null, b, e, "en").Rows);
            Assert.Empty(dal.GetNumCdAddInfoTemp(card, "", "", "", "", "", null, null, e, e.AddDays(1), "").Rows);
        }

        [Fact]
        public void PassbackEventsByCardAndDeviceListsAndExport()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string card = Db.Key("P"), dev = Db.Key("D"), path = NewPath();
            Db.Scalar("insert into NumCdPassbackInOutInfoTemp (cdId, dealTm, dealDevAdr) values (@p0, @p1, @p2)", card, d, dev);
            Db.Scalar("insert into MonCdPassbackInOutInfoTemp (cdId, dealTm, dealDevAdr) values (@p0, @p1, @p2), (@p0, @p1, 'x')", card, d, dev);
            Assert.Single(dal.GetNumCdPassbackInOutInfoTempByCdId(card, dev).Rows);
            Assert.Single(dal.GetNumCdPassbackInOutInfoTemp(card, "", "", "", "", "", "", b, e).Rows);
            Assert.Single(dal.GetMonCdPassbackInOutInfoTempByCdId(card, dev).Rows);
            Assert.Equal(2, dal.GetMonCdPassbackInOutInfoTempByCdId(card, "").Rows.Count);
            Assert.Single(dal.GetMonCdPassbackInOutInfoTemp(card, "", "", "", "", "", "", b, e, 2, 1, out int count).Rows);
            Assert.Equal(2, count);
            Assert.Equal(2, dal.ExportMonCdPassbackInOutInfoTemp(card, "", "", "", "", "", "", b, e, path).Rows.Count);
            Assert.Contains(card, Read(path));
        }

        [Fact]
        public void TemporaryEntriesListsWithTicketsAndExport()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string plate = Db.Key("粤"), park = Db.Key("P"), path = NewPath();
            Assert.True(new parkCharges.TmpCdInOutInfoTemp().Add(new M.TmpCdInOutInfoTemp { cd_id = plate, inCarNo = plate, serialNum = Db.Key("S"), inTm = d, parkId = park }));
            Db.Scalar("insert into TckBargainInfoTemp (tckCode, inTm, inCarNo) values (@p0, @p1, @p2)", Db.Key("T"), d.AddMinutes(1), plate);
            Assert.Single(dal.GetTmpCdInInfoTemp("", plate, "", "", "", 0, b, e, 1, 10, out int count).Rows);
            Assert.Equal(1, count);
            Assert.Single(dal.GetTmpCdInInfoTempByParkID("", "", "", plate, "", 0, b, e, 1, 10, park, out count).Rows);
            Assert.Single(dal.GetTmpCdInInfoTemp_ZT("", plate, "", "", "", 0, b, e).Rows);
            Assert.Single(dal.GetTmpCdInInfoTempExport("", plate, "", "", "", 0, b, e, 1, 10).Rows);
            Assert.Equal(2, dal.GetTmpCdInInfoTempExportWithTck("", "", "", plate, "", 0, b, e, 1, 10).Rows.Count);
            Assert.Single(dal.GetTmpCdInInfoTempOut("", plate, "", "", "", 0, b, e, path).Rows);
            Assert.Contains(plate, Read(path));
        }

        [Fact]
        public void TemporaryEntriesOfTheHistoryAndOfInnerAreas()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string card = Db.Key("T"), park = Db.Key("P");
            Db.Scalar("insert into TmpCdInOutInfoHis (cd_id, inTm, ParkID) values (@p0, @p1, @p2)", card, d, park);
            Db.Scalar("insert into TmpCdInOutInAreaInfoTemp (cd_id, inTm) values (@p0, @p1)", card, d);
            Assert.Single(dal.GetTmpCdInInfoTempByParkID("", card, "", "", "", 0, b, e, 1, 10, park, out int count, 2).Rows);
            Assert.Empty(dal.GetTmpCdInInfoTempByParkID("", card, "", "", "", 0, b, e, 1, 10, park, out count).Rows);
            Assert.Single(dal.GetTmpCdInAreaTemp("", card, "", "", "", 0, b, e, 1, 10, out count).Rows);
            Assert.Equal(1, count);
            Assert.Single(dal.GetTmpCdInAreaTempExport("", card, "", "", "", 0, b, e, 1, 10).Rows);
            Assert.Single(dal.GetTmpCdInAreaTempExportWithTck("", card, "", "", "", 0, b, e, 1, 10).Rows);
        }

        /// <summary>Two exits of one card on day d: paid in full after 10 minutes, and paid short after 90, marked abnormal.</summary>
        private static string[] Exits(DateTime d, string card, string park)
        {
            string[] serials = { Db.Key("S"), Db.Key("S") };
            Db.Scalar("insert into TmpCdInOutInfoTemp (cd_id, serialNum, inTm, outTm, outCarNo, shouldPay, realPay, payTag, leaveTm, abnormal, ParkID, dealTag)"
                + " values (@p0, @p1, @p2, @p2, @p0, 5, 5, 1, 10, 0, @p3, 1), (@p0, @p4, @p2, @p5, @p0, 5, 2, 0, 90, 1, @p3, 1)",
                card, serials[0], d, park, serials[1], d.AddHours(1));
            return serials;
        }

        [Fact]
        public void TemporaryExitsPageByPayStateStayAndPark()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string card = Db.Key("T"), park = Db.Key("P");
            Exits(d, card, park);
            DataSet all = dal.GetTmpCdOutInfoTemp("", card, "", "", "", b, e, 0, 0, "", 1, 10, -1, 0, park, 1);
            Assert.Equal(2, all.Tables[0].Rows.Count);
            Assert.Equal(2L, all.Tables[1].Rows[0][0]);
            Assert.Empty(dal.GetTmpCdOutInfoTemp("", card, "", "", "", b, e, 1, 1, "", 1, 10, 0, 60).Tables[0].Rows);
            Assert.Single(dal.GetTmpCdOutInfoTemp("", card, "", "", "", b, e, 0, 0, "", 1, 10, 1, 0).Tables[0].Rows);
            Assert.Single(dal.GetTmpCdOutInfoTemp("", card, "", "", "", b, e, 1, 1, "", 1, 10, -1, 0).Tables[0].Rows);
            Assert.Empty(dal.GetTmpCdOutInfoTemp("", card, "", "", "", b, e, 0, 0, "", 1, 10, -1, 0, Db.Key()).Tables[0].Rows);
            Assert.Single(dal.GetTmpCdOutInfoTemp_ZT("", card, "", "", "", b, e, 0, 0, "", 2, 1, out DataTable total).Rows);
            Assert.Equal(2L, total.Rows[0][0]);
            Assert.Equal(2, dal.GetTmpCdOutInfoTempOut_ZT("", card, "", "", card, b, e, 0).Rows.Count);
        }

        [Fact]
        public void TemporaryExitsExportsWithTicketsAndDeleteOnce()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string card = Db.Key("T"), p1 = NewPath(), p2 = NewPath();
            string[] serials = Exits(d, card, "");
            Db.Scalar("insert into TckBargainInfoTemp (tckCode, outTm, outCarNo) values (@p0, @p1, @p2)", Db.Key("T"), d, card);
            Assert.Equal(2, dal.GetTmpCdOutInfoTempExport("", card, "", "", "", b, e, 0, 0, "", 1, 10, -1, 0).Tables[0].Rows.Count);
            Assert.Equal(3, dal.GetTmpCdOutInfoTempExportWhithTck("", "", "", "", card, b, e, 0, 0, "", 1, 10, -1, 0).Tables[0].Rows.Count);
            Assert.Single(dal.GetTmpCdOutInfoTempOut("", card, "", "", "", b, e, 0, p1, 1).Rows);
            Assert.Equal(2, dal.GetTmpCdOutInfoTempOut_HFH("", card, "", "", "", b, e, 0, p2).Rows.Count);
            Assert.All(new[] { p1, p2 }, p => Assert.Contains(card, Read(p)));
            Assert.True(dal.DeleteTmpCdOutInfoTempOut_LY(serials[0]));
            Assert.False(dal.DeleteTmpCdOutInfoTempOut_LY(serials[0]));
        }

        [Fact]
        public void TemporaryInnerAreaExitsAndExports()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string card = Db.Key("T");
            Db.Scalar("insert into TmpCdInOutInAreaInfoTemp (cd_id, outTm, shouldPay, realPay, abnormal) values (@p0, @p1, 5, 5, 0), (@p0, @p1, 5, 1, 1)", card, d);
            DataSet ds = dal.GetTmpCdOutAreaTemp("", card, "", "", "", b, e, 0, 0, "", 1, 10, -1, 0);
            Assert.Equal(2, ds.Tables[0].Rows.Count);
            Assert.Equal(2L, ds.Tables[1].Rows[0][0]);
            Assert.Single(dal.GetTmpCdOutAreaTempExport("", card, "", "", "", b, e, 0, 1, "", 1, 10, -1, 0).Tables[0].Rows);
            Assert.Equal(2, dal.GetTmpCdOutAreaTempExportWithTck("", card, "", "", "", b, e, 0, 0, "", 1, 10, -1, 0).Tables[0].Rows.Count);
        }

        [Fact]
        public void GateOpeningsAndShiftHandOversPageByOperator()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string user = Db.Key("U");
            Db.Scalar("insert into ForceOpenBanister (userCode, devAdr, openTm) values (@p0, 'd1', @p1), (@p0, 'd2', @p1)", user, d);
            Db.Scalar("insert into ChgeUserInfo (userCode, pcAdr, chgeTm) values (@p0, 'pc1', @p1)", user, d);
            DataSet gates = dal.GetGateRecord(b, e, user, "", 1, 1);
            Assert.Single(gates.Tables[0].Rows);
            Assert.Equal(2L, gates.Tables[1].Rows[0][0]);
            Assert.Single(dal.GetGateRecord(b, e, user, "d2", 1, 10).Tables[0].Rows);
            Assert.Single(dal.GetClassRecord(b, e, user, "pc1", 1, 10).Tables[0].Rows);
            Assert.Empty(dal.GetClassRecord(b, e, user, "pc2", 1, 10).Tables[0].Rows);
        }

        [Fact]
        public void DailyStatisticsPageNewestDayFirst()
        {
            DateTime day = new DateTime(9999, 12, 31).AddMinutes(-Rnd.Next(1, 100000));
            Db.Scalar("insert into DayStatInfo (statTm, empCode) values (@p0, 'u1')", day);
            DataSet ds = dal.GetDailyRecord(1, 1000);
            Assert.Contains(ds.Tables[0].Rows.Cast<DataRow>(), r => (DateTime)r["statTm"] == day);
            Assert.True(Convert.ToInt32(ds.Tables[1].Rows[0][0]) >= ds.Tables[0].Rows.Count);
        }

        [Fact]
        public void LocalCouponsByKindAndUse()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            Db.Scalar("insert into CouponBargainInfoTemp (tckCode, DealTime, Time, Price, StatTag) values ('c1', @p0, 30, 0, 1), ('c2', @p0, 0, 5, 0)", d);
            Assert.Equal(2, dal.LocalCouponRecord(1, 10, 0, -1, b, e).Tables[0].Rows.Count);
            Assert.Equal("c1", dal.LocalCouponRecord(1, 10, 1, -1, b, e).Tables[0].Rows.Cast<DataRow>().Single()["tckCode"]);
            Assert.Equal("c2", dal.LocalCouponRecord(1, 10, 0, 0, b, e).Tables[0].Rows.Cast<DataRow>().Single()["tckCode"]);
            Assert.Empty(dal.LocalCouponRecord(1, 10, 2, 1, b, e).Tables[0].Rows);
        }

        [Fact]
        public void CardAuthorisationsListAndReport()
        {
            DateTime d = Day();
            string user = Db.Key("U"), room = Db.Key("R");
            Db.Scalar("insert into CardImpowerInfo (OpreateType, CardCode, CheckInTm, AddMsg, RoomNo) values ('in', 'c1', @p0, @p1, @p2), ('out', 'c1', @p0, @p1, 'r2')", d, user, room);
            Assert.Equal(2, dal.GetCardInPowerInfo("", user, null, null, null, null).Rows.Count);
            Assert.Single(dal.GetCardInPowerInfo("in", user, d.Date, d.Date.AddDays(1), null, null).Rows);
            Assert.Single(dal.GetReportCardInPowerInfo("", user, d.Date, d.Date.AddDays(1), room).Rows);
            Assert.Empty(dal.GetReportCardInPowerInfo("", user, d.AddDays(1), null, room).Rows);
        }

        [Fact]
        public void VipEntriesAndExitsByHolderAndPayment()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string card = Db.Key("V");
            Db.Scalar("insert into VIPCdDealInfoTemp (cdId, name, inTm, outTm, shouldPay, realPay) values (@p0, 'Li', @p1, @p1, 5, 5), (@p0, 'Wu', @p1, @p1, 5, 0)", card, d);
            Assert.Equal(2, dal.GetVIPCdInInfoTemp(card, "", "", b, e).Rows.Count);
            Assert.Single(dal.GetVIPCdInInfoTemp(card, "", "Li", b, e).Rows);
            Assert.Equal("Wu", dal.GetVIPCdOutInfoTemp(card, "", "", "", b, e, 1, -1).Rows[0]["name"]);
            Assert.Equal("Li", dal.GetVIPCdOutInfoTemp(card, "", "", "", b, e, 0, 1).Rows.Cast<DataRow>().Single()["name"]);
        }

        [Fact]
        public void CitizenCardEntriesAndExitsByLane()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string dev = Db.Key("D"), lane = Db.Key("L")[..10];
            Db.Scalar("insert into DevConnDevInfo (devAdr, devName) values (@p0, @p1)", dev, lane);
            Db.Scalar("insert into CitizenInOutInfoTemp (cd_id, inTm, inDevAdr, outTm, outDevAdr, shouldPay, realPay) values ('c', @p0, @p1, @p0, @p1, 5, 5), ('c', @p0, @p1, @p0, @p1, 5, 0)", d, dev);
            Assert.Single(dal.GetCitizenCdInInfoTemp(lane, b, e, 1, 1, out int count).Rows);
            Assert.Equal(2, count);
            Assert.Single(dal.GetCitizenCdOutInfoTemp(lane, "", b, e, 1, -1, 1, 10, out DataTable total).Rows);
            Assert.Equal(1L, total.Rows[0][0]);
            Assert.Single(dal.GetCitizenCdOutInfoTemp(lane, "", b, e, 0, 1, 1, 10, out total).Rows);
        }

        [Fact]
        public void AnotherCouponTradesAndFreeTimeByPlateAndPark()
        {
            string plate = Db.Key("粤")[..8], park = Db.Key("P"), json = "{\"car_no\":\"" + plate + "\"}";
            Db.Scalar("insert into T_Trade_CouponInfo (car_no, parkId, MerchantName, status) values (@p0, @p1, 'm1', 1), (@p0, 'p2', 'm2', 0)", plate, park);
            Db.Scalar("insert into T_Trade_CouponInfo_LTFreeInfo (LTFreeID, Car_no, ParkId) values (@p0, @p1, @p2)", Db.Key("F"), plate, park);
            Assert.Single(dal.T_Trade_Couponinfo(json, 1, 1, out int count).Tables[0].Rows);
            Assert.Equal(2, count);
            Assert.Single(dal.T_Trade_CouponinfoByParkID(json, 1, 10, park, out count).Tables[0].Rows);
            Assert.Equal("m2", dal.T_Trade_Couponinfo(json, null, null, "", 0, 1, 10, out count).Tables[0].Rows[0]["MerchantName"]);
            Assert.Equal(1, count);
            Assert.Single(dal.T_Trade_Couponinfo_LTFreeinfo(json, 1, 10, out count).Tables[0].Rows);
            Assert.Empty(dal.T_Trade_Couponinfo_LTFreeinfoByParkID(json, 1, 10, "p2", out count).Tables[0].Rows);
        }
    }

    public class NowTckDealSqlHandleTests
    {
        private readonly NowTckDealSqlHandle dal = new NowTckDealSqlHandle();

        [Fact]
        public void TicketEntriesPageByStateAndExport()
        {
            DateTime d = NowCdDealSqlHandleTests.Day(), b = d.Date, e = b.AddDays(1);
            string tck = Db.Key("T"), path = NowCdDealSqlHandleTests.NewPath();
            Db.Scalar("insert into TckBargainInfoTemp (tckCode, inTm, inCarNo, dealTag) values (@p0, @p1, 'c1', 0), (@p0, @p1, 'c2', 1)", tck, d);
            Assert.Single(dal.GetTckBargainInInfoTemp(tck, "", "", b, e, "", 1, 1, out int count).Rows);
            Assert.Equal(2, count);
            Assert.Equal("c1", dal.GetTckBargainInInfoTemp(tck, "", "", b, e, "1", 1, 10, out count).Rows[0]["inCarNo"]);
            Assert.Single(dal.GetTckBargainInInfoTemp(tck, "c2", "", b, e, "", 1, 10, out count).Rows);
            Assert.Equal(2, dal.ExportTckBargainInInfoTemp(tck, "", b, e, path).Rows.Count);
            Assert.Contains(tck, NowCdDealSqlHandleTests.Read(path));
        }

        [Fact]
        public void TicketExitsByChargeAndExportAndAllCodes()
        {
            DateTime d = NowCdDealSqlHandleTests.Day(), b = d.Date, e = b.AddDays(1);
            string tck = Db.Key("T"), path = NowCdDealSqlHandleTests.NewPath();
            Db.Scalar("insert into TckBargainInfoTemp (tckCode, outTm, shouldPay, realPay) values (@p0, @p1, 5, 5), (@p0, @p1, 5, 1)", tck, d);
            Assert.Equal(2, dal.GetTckBargainOutInfoTemp(tck, "", "", b, e, 0).Rows.Count);
            Assert.Single(dal.GetTckBargainOutInfoTemp(tck, "", "", b, e, 1).Rows);
            Assert.Single(dal.ExportTckBargainOutInfoTemp(tck, "", "", b, e, 1, path).Rows);
            Assert.Contains(tck, NowCdDealSqlHandleTests.Read(path));
            Assert.Contains(dal.GetAllTckCode().Rows.Cast<DataRow>(), r => tck.Equals(r["tckCode"]));
        }
    }

    public class NowUserIOViewHandleTests
    {
        private readonly NowUserIOViewHandle dal = new NowUserIOViewHandle();

        private static string[] Names(DataTable t)
        {
            return t.Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
        }

        [Fact]
        public void DevicePickersListEntryAndExitDevicesThenABlank()
        {
            string entry = Db.Key("I"), exit = Db.Key("O");
            Db.Scalar("insert into DevConnDevInfo (devAdr, devName, devTag) values (@p0, @p0, '出票机'), (@p1, @p1, '验票机')", entry, exit);
            string[] ins = Names(dal.GetInDev()), outs = Names(dal.GetOutDev());
            Assert.Contains(entry, ins);
            Assert.DoesNotContain(exit, ins);
            Assert.Contains(exit, outs);
            Assert.Equal("", ins.Last());
        }

        [Fact]
        public void CardTypePickersAddTheFixedTypes()
        {
            string kind = Db.Key("K");
            Db.Scalar("insert into MonCdKdInfo (name) values (@p0)", kind);
            string[] all = Names(dal.GetCardType()), monthly = Names(dal.GetMonCardType());
            Assert.Contains(kind, all);
            Assert.Equal(new[] { "临时卡", "授权月卡", "" }, all.TakeLast(3));
            Assert.Contains(kind, monthly);
            Assert.DoesNotContain("临时卡", monthly);
            Assert.Equal("", monthly.Last());
        }

        /// <summary>Two cards authorised in one room; only the first has entered the car park.</summary>
        private static UserInOutView Room(out string used, out string unused)
        {
            string room = Db.Key("R")[..10];
            used = Db.Key("C");
            unused = Db.Key("C");
            Db.Scalar("insert into CardImpowerInfo (OpreateType, CardCode, RoomNo, CheckInTm) values ('in', @p0, @p2, NOW()), ('in', @p1, @p2, NOW())", used, unused, room);
            Db.Scalar("insert into TmpCdInOutInfoTemp (cd_id, inTm, shouldPay, realPay) values (@p0, NOW(), 5, 2)", used);
            return new UserInOutView { RoomNo = room, StartIndex = 1, EndIndex = 10 };
        }

        [Fact]
        public void UnusedCardsAreTheAuthorisedCardsWithoutRecords()
        {
            UserInOutView query = Room(out string used, out string unused);
            DataTable total = null;
            Assert.Equal(unused, dal.GetCardImp(query, ref total).Rows.Cast<DataRow>().Single()["CardCode"]);
            Assert.Equal(1L, total.Rows[0][0]);
            query.CheckIn = "out";
            Assert.Empty(dal.GetCardImp(query, ref total).Rows);
        }

        [Fact]
        public void UsedCardsInOutRecordsFilterByBalance()
        {
            UserInOutView query = Room(out string used, out string unused);
            DataTable total = null;
            query.Balance = true;
            Assert.Equal(used, dal.GetInOutInfo(query, ref total).Rows.Cast<DataRow>().Single()["cd_id"]);
            Assert.Equal(1L, total.Rows[0][0]);
            query.CarNo = unused;
            Assert.Empty(dal.GetInOutInfo(query, ref total).Rows);
        }

        [Fact]
        public void MonthlyCardsByHolderAndMakeTime()
        {
            string card = Db.Key("M"), maker = Db.Key("U")[..10];
            Db.Scalar("insert into MonCdBscInfo (cdId, name, phone, CTime, addMonUserCode) values (@p0, 'Li', '139', NOW(), @p1)", card, maker);
            var query = new UserInOutView { CarNo = card, Name = "Li", MakeCardUser = maker, MakeCardTmBgn = DateTime.Now.AddHours(-1), MakeCardTmEnd = DateTime.Now.AddHours(1) };
            Assert.Single(dal.GetMonBasInfo(query).Rows);
            query.Phone = "138";
            Assert.Empty(dal.GetMonBasInfo(query).Rows);
        }
    }
}
