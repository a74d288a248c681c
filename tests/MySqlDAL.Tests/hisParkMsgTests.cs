/*
 * Tests the history, photo and statistics queries of the parking module on rows written straight
 * into the history, shift and day-end tables. The query methods take many string filters (an empty
 * string leaves a filter out in the calls here), one or two time ranges and integer flags. Several
 * of them also take paging arguments and return the total count in a second table, an out
 * DataTable or an out int, as a long where a table holds it. The export methods also write rows to
 * a file at the given path, which each test deletes in a finally block so a failed assert leaves
 * no file behind.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using MySqlDAL.hisParkMsg;
using PMS.Model.parkCharges;
using Xunit;

namespace MySqlDAL.Tests
{
    public class HisInOutSqlHandleTests
    {
        /// <summary>The day of the records in these tests; their plates and keys are their own.</summary>
        internal static readonly DateTime Day = new DateTime(2004, 6, 8, 8, 0, 0), End = Day.AddDays(1), Out = Day.AddHours(2);

        private readonly HisInOutSqlHandle handle = new HisInOutSqlHandle();

        [Fact]
        public void MonthlyHistoryPagesAndExportsFilterByCarType()
        {
            string plate = Db.Key("粤", 10), a = Db.Key("M"), b = Db.Key("M"), type = Db.Key("G", 10), typeB = Db.Key("G", 10), path = Db.ExportPath();
            Db.Insert("MonCdBscInfo", "cdId, name, carType", a, "张三", type);
            Db.Insert("MonCdBscInfo", "cdId, name, carType", b, "李四", typeB);
            Db.Insert("MonCdInOutInfoHis", "id, cdId, outCarNo, outTm, shouldPay", new Random().Next(), a, plate, Out, 5m);
            Db.Insert("MonCdInOutInfoHis", "id, cdId, outCarNo, outTm", new Random().Next(), b, plate, Out);
            Db.Insert("MonCdInOutInAreaInfoHis", "cdId, inCarNo, outTm, abnormal", a, plate, Out, 1);
            Db.Insert("MonCdInOutInAreaInfoHis", "cdId, inCarNo, outTm", b, plate, Out);
            DataTable dt;
            // With the name fragment 张 and the flag 1, only card a, named 张三, comes back.
            Assert.Equal(new[] { a }, Db.Column(handle.GetMonCdInOutInfoHis("", "", "", "", "张", plate, Day, End, "", 1, 1, 10, out dt, ""), "cdId"));
            // The arguments 2 and 1 ask for a one-row page of the two matching rows. dt carries
            // the total, 2, as a long.
            Assert.Single(handle.GetMonCdInOutInfoHis("", "", "", "", "", plate, Day, End, "", 0, 2, 1, out dt, "").Rows);
            Assert.Equal(2L, dt.Rows[0][0]);
            // The last argument filters by the card's carType in MonCdBscInfo, so typeB leaves
            // only card b.
            Assert.Equal(new[] { b }, Db.Column(handle.GetMonCdInOutInfoHis("", "", "", "", "", plate, Day, End, "", 0, 1, 10, out dt, typeB), "cdId"));
            // In the in-area history, flag 1 leaves only card a's row, which is the one written
            // with abnormal 1.
            Assert.Equal(new[] { a }, Db.Column(handle.GetMonCdInOutInAreaInfoHis("", "", "", "", "", plate, Day, End, "", 1, 1, 10, out dt, ""), "cdId"));
            Assert.Equal(2, handle.GetMonCdInOutInfoHisOut("", "", "", "", "", plate, Day, End, "").Rows.Count);
            try
            {
                // The export returns how many rows it wrote. Filtered by type, it writes card a's
                // row, whose second tab-separated field starts with the card id.
                Assert.Equal(1, handle.ExportMonCdInOutInfoHisOut("", "", "", "", "", plate, Day, End, "", path, 0, type));
                Assert.StartsWith(a, File.ReadAllText(path).Split('\t')[1]);
                // Without a type filter, both in-area rows are written.
                Assert.Equal(2, handle.ExportMonCdInOutInAreaInfoHis("", "", "", "", "", plate, Day, End, "", path + "2", 0, ""));
            }
            finally
            {
                File.Delete(path);
                File.Delete(path + "2");
            }
        }

        [Fact]
        public void MonthlyPassbacksArePagedWithTheirCount()
        {
            string plate = Db.Key("粤", 10);
            Db.Insert("MonCdPassbackInOutInfoHis", "cdId, dealCarNo, dealTm", "p1", plate, Day);
            Db.Insert("MonCdPassbackInOutInfoHis", "cdId, dealCarNo, dealTm", "p2", plate, Out);
            int count;
            // Only p1 comes back while count reports 2, so count is the total of matching rows,
            // not the size of the page.
            Assert.Equal(new[] { "p1" }, Db.Column(handle.GetMonCdPassbackInOutInfoHis("", "", "", "", "", plate, Day, End, "", 2, 1, out count), "cdId"));
            Assert.Equal(2, count);
        }

        [Fact]
        public void TemporaryHistoryListsExportsAndDelete()
        {
            string plate = Db.Key("粤", 10), s1 = Db.Key("S"), pc = Db.Key("pc"), path = Db.ExportPath();
            Db.Insert("PcInfo", "pcAdr, pcName", pc, pc);
            Db.Insert("TmpCdInOutInfoHis", "serialNum, outCarNo, outTm, realPay, abnormal, payPcAdr", s1, plate, Out, 0m, 1, pc);
            Db.Insert("TmpCdInOutInfoHis", "serialNum, outCarNo, outTm, realPay, payTag", Db.Key("S"), plate, Out, 5m, 1);
            Db.Insert("TmpCdInOutInAreaInfoHis", "outCarNo, outTm", plate, Out);
            // With the last two arguments -1 and 1, only s1 is returned, the row written with
            // abnormal 1. The second table holds the count of matching rows.
            DataSet ds = handle.GetTmpCdInOutInfoHis("", "", "", Day, End, 0, "", plate, "", 1, 10, -1, 1);
            Assert.Equal(new[] { s1 }, Db.Column(ds.Tables[0], "serialNum"));
            Assert.Equal(1L, ds.Tables[1].Rows[0][0]);
            // With 1 and 0 instead, only the row written with payTag 1 is returned.
            Assert.Equal(new[] { "1" }, Db.Column(handle.GetTmpCdInOutInfoHis("", "", "", Day, End, 0, "", plate, "", 1, 10, 1, 0).Tables[0], "payTag"));
            // The PC address pc, with the flag before the plate set to 1, leaves s1, the row whose
            // payPcAdr is that PC.
            Assert.Equal(new[] { s1 }, Db.Column(handle.GetTmpCdInOutInfoHis("", "", "", Day, End, 1, "", plate, pc, 1, 10, -1, 0).Tables[0], "serialNum"));
            Assert.Single(handle.GetTmpCdInOutAreaHis("", "", "", Day, End, 0, "", plate, "", 1, 10, -1).Tables[0].Rows);
            DataTable dt;
            // The _ZT variant returns a single page of one row and reports the total, 2, through
            // dt.
            Assert.Single(handle.GetTmpCdInOutInfoHis_ZT("", "", "", Day, End, 0, "", plate, "", 1, 1, out dt).Rows);
            Assert.Equal(2L, dt.Rows[0][0]);
            try
            {
                // The export returns both rows and writes one line in the file for each.
                Assert.Equal(2, handle.GetTmpCdInOutInfoHisOut("", "", "", Day, End, 0, "", plate, path, -1).Rows.Count);
                Assert.Equal(2, File.ReadAllLines(path).Length);
                Assert.Equal(2, handle.GetTmpCdInOutInfoHisOut_HFH("", "", "", Day, End, 0, "", plate, path + "2").Rows.Count);
            }
            finally
            {
                File.Delete(path);
                File.Delete(path + "2");
            }
            // The first delete of s1 reports true and a repeat reports false. Afterwards one row
            // is left for the plate.
            Assert.True(handle.DeleteTmpCdOutInfoTempOutHis_LY(s1));
            Assert.False(handle.DeleteTmpCdOutInfoTempOutHis_LY(s1));
            Assert.Single(handle.GetTmpCdInOutInfoHisOut_ZT("", "", "", Day, End, 0, "", plate).Rows);
        }

        [Fact]
        public void TicketHistoryListExportAndCodes()
        {
            string tck = Db.Key("T"), path = Db.ExportPath();
            Db.Insert("TckBargainInfoHis", "tckCode, outTm, shouldPay, realPay", tck, Out, 5m, 2m);
            Db.Insert("TckBargainInfoHis", "tckCode, outTm, shouldPay, realPay", tck, Out, 5m, 5m);
            // Flag 1 narrows the ticket's two rows to one, while the export below, with 0, keeps
            // both.
            Assert.Single(handle.GetTckBargainInfoHis(tck, "", "", Day, End, 1).Rows);
            try
            {
                Assert.Equal(2, handle.ExportTckBargainInfoHis(tck, "", "", Day, End, 0, path).Rows.Count);
                Assert.Contains(tck, File.ReadAllText(path));
            }
            finally
            {
                File.Delete(path);
            }
            // GetAllTckCode lists ticket codes, and this ticket's code is among them.
            Assert.Contains(tck, Db.Column(handle.GetAllTckCode(), "tckCode"));
        }

        [Fact]
        public void PersonalMonthlyCardHistoryAndExport()
        {
            string card = Db.Key("P"), num = Db.Key("N", 10), path = Db.ExportPath();
            Db.Insert("AddMonCdBscInfo", "cdId, cdNum, name", card, num, "赵六");
            Db.Insert("AddMonCdConsumeInfoPersonalHis", "cdId, outTm, payMon, realPay", card, Out, 8m, 3m);
            Db.Insert("AddMonCdConsumeInfoPersonalHis", "cdId, outTm", card, Out);
            DataTable dt;
            // The list method finds the card by its number num, linked through AddMonCdBscInfo,
            // while the export below takes the card id. The name fragment 赵 and flag 1 leave one
            // of the two rows.
            Assert.Single(handle.GetAddMonCdConsumeInfoPersonalHis(num, "", "", "", "赵", "", "", Day, End, 1, "en", 1, 10, out dt).Rows);
            // The arguments 2 and 1 give a one-row page of the two rows, and dt holds the total.
            Assert.Single(handle.GetAddMonCdConsumeInfoPersonalHis(num, "", "", "", "", "", "", Day, End, 0, "", 2, 1, out dt).Rows);
            Assert.Equal(2L, dt.Rows[0][0]);
            try
            {
                Assert.Equal(2, handle.GetAddMonCdConsumeInfoPersonalHisOut(card, "", "", "", "", "", "", Day, End, 0, path).Rows.Count);
                Assert.True(File.Exists(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void TopUpHistoriesListExportAndDelete()
        {
            string card = Db.Key("M"), type = Db.Key("G", 10), cashier = Db.Key("U", 10), path = Db.ExportPath();
            Db.Insert("MonCdBscInfo", "cdId, name, carType", card, "钱七", type);
            Db.Insert("MonCdAddMonInfoHis", "cdId, doTm, realPay, cashierCode", card, Day, 300m, cashier);
            Db.Insert("NumCdAddMonInfoHis", "cdId, doTm, cashierCode", card, Day, cashier);
            Db.Insert("AddMonCdAddMonInfoHis", "cdId, doTm, cashierCode, st_tm, ov_tm", card, Day, cashier, Day, End);
            // The name fragment 钱, the card, the cashier and the carType together select the one
            // monthly top-up, whose realPay reads 300.00.
            DataTable dt, list = handle.GetMonCdAddInfoTemp("", "钱", "", "", card, cashier, Day, End, "en", 1, 10, out dt, type);
            Assert.Equal(new[] { "300.00" }, Db.Column(list, "realPay"));
            // An unknown carType gives no rows even though card and dates match.
            Assert.Empty(handle.GetMonCdAddInfoTemp("", "", "", "", card, "", Day, End, "", 1, 10, out dt, Db.Key("G", 10)).Rows);
            try
            {
                // Each source table has one row for this card and cashier, so each export returns
                // one row.
                Assert.Single(handle.ExportMonCdAddInfoTemp("", "", "", "", card, cashier, Day, End, "", path, type).Rows);
                Assert.Single(handle.GetAddMonCdPrepareHisOut(card, cashier, "", "", "", "", Day, End, "en", path + "2").Rows);
            }
            finally
            {
                File.Delete(path);
                File.Delete(path + "2");
            }
            Assert.Single(handle.GetNumCdAddInfoTemp(card, cashier, "", "", "", "", Day, End, "en").Rows);
            Assert.Single(handle.GetAddMonCdAddInfoTemp(card, cashier, "", "", "", "", Day, End, "", 1, 10, out dt).Rows);
            // The id column of the listed top-up identifies the row that
            // DeleteMonAddInfoTempHis_LY removes. A second delete finds nothing and returns false.
            int id = Convert.ToInt32(list.Rows[0]["id"]);
            Assert.True(handle.DeleteMonAddInfoTempHis_LY(id));
            Assert.False(handle.DeleteMonAddInfoTempHis_LY(id));
        }

        [Fact]
        public void CountCardHistoryExportAndPassbacks()
        {
            string plate = Db.Key("粤", 10), path = Db.ExportPath();
            Db.Insert("NumCdInOutInfoHis", "cdId, outCarNo, outTm", "n1", plate, Out);
            Db.Insert("NumCdPassbackInOutInfoHis", "cdId, dealCarNo, dealTm", "n1", plate, Day);
            Assert.Single(handle.GetNumCdInOutInfoHis("", "", "", "", "", "", plate, Day, End).Rows);
            try
            {
                // ExportNumCdInOutInfoHis returns the number of rows it wrote, and the file holds
                // the plate.
                Assert.Equal(1, handle.ExportNumCdInOutInfoHis("", "", "", "", "", "", plate, Day, End, path));
                Assert.Contains(plate, File.ReadAllText(path));
            }
            finally
            {
                File.Delete(path);
            }
            Assert.Single(handle.GetNumCdPassbackInOutInfoHis("", "", "", "", "", plate, "", Day, End).Rows);
        }

        [Fact]
        public void VipHistoryByAbnormalAndCash()
        {
            string name = Db.Key("V");
            Db.Insert("VIPCdDealInfoHis", "cdId, name, outTm, shouldPay, realPay", "v1", name, Out, 5m, 0m);
            Db.Insert("VIPCdDealInfoHis", "cdId, name, outTm, shouldPay, realPay", "v2", name, Out, 5m, 5m);
            // With both flags 0, both VIP rows come back. The first flag leaves v1, which paid 0
            // of 5, and the second leaves v2, which paid in full.
            Assert.Equal(2, handle.GetVIPCdOutInfoTemp("", "", name, "", Day, End, 0, 0).Rows.Count);
            Assert.Equal(new[] { "v1" }, Db.Column(handle.GetVIPCdOutInfoTemp("", "", name, "", Day, End, 1, 0), "cdId"));
            Assert.Equal(new[] { "v2" }, Db.Column(handle.GetVIPCdOutInfoTemp("", "", name, "", Day, End, 0, 1), "cdId"));
        }

        [Fact]
        public void CitizenHistoryIsPaged()
        {
            string user = Db.Key("U", 10);
            Db.Insert("CitizenInOutInfoHis", "cd_id, outTm, outUserCode, shouldPay, realPay", "c1", Out, user, 3m, 3m);
            Db.Insert("CitizenInOutInfoHis", "cd_id, outTm, outUserCode, shouldPay", "c2", Out, user, 3m);
            DataTable dt;
            // Flags 0 and 1 leave c1, the row with realPay 3, and flags 1 and 0 leave c2, which
            // has none. dt then counts that single row as 1.
            Assert.Equal(new[] { "c1" }, Db.Column(handle.GetCitizenCdOutInfoHis("", user, Day, End, 0, 1, 1, 10, out dt), "cd_id"));
            Assert.Equal(new[] { "c2" }, Db.Column(handle.GetCitizenCdOutInfoHis("", user, Day, End, 1, 0, 1, 10, out dt), "cd_id"));
            Assert.Equal(1L, dt.Rows[0][0]);
        }
    }

    public class HisPhotoSqlHandleTests
    {
        /// <summary>
        /// Shares the times of HisInOutSqlHandleTests, so the photo rows fall in the same ranges.
        /// </summary>
        private static readonly DateTime Day = HisInOutSqlHandleTests.Day, End = HisInOutSqlHandleTests.End, Out = HisInOutSqlHandleTests.Out;

        private readonly HisPhotoSqlHandle handle = new HisPhotoSqlHandle();

        [Fact]
        public void TemporaryCardPhotosByCardAndSerialNumber()
        {
            string card = Db.Key("C"), serial = Db.Key("S");
            Db.Insert("TmpCdInOutInfoHis", "cd_id, serialNum, inTm, outTm", card, serial, Day, Out);
            Db.Insert("TmpCdInOutInAreaInfoHis", "cd_id, serialNum, inTm, outTm", card, serial, Day, Out);
            // Each photo query here takes two time ranges, both given as Day to End, which hold
            // the rows' inTm Day and outTm Out. The serial number narrows the rows, and an unknown
            // one gives none.
            Assert.Single(handle.GetTmpCdInOutInfoHisPhotoInfo(card, "", Day, End, "", Day, End, serial).Rows);
            Assert.Empty(handle.GetTmpCdInOutInfoHisPhotoInfo(card, "", Day, End, "", Day, End, Db.Key()).Rows);
            // An empty serial number leaves that filter out, so the in-area row is found.
            Assert.Single(handle.GetTmpCdInOutInfoHisPhotoInAreaInfo(card, "", Day, End, "", Day, End, "").Rows);
        }

        [Fact]
        public void MonthlyCardPhotosByOwner()
        {
            Tuple<string, string> d = NowDealPhotoSqlHandleTests.Dev();
            string card = Db.Key("M");
            Db.Insert("MonCdBscInfo", "cdId, name, uAddr", card, "孙八", "C栋");
            // d.Item1 is written as inDevAdr and d.Item2 is passed as a filter. Together with the
            // address C栋 and the name fragment 孙, they find the owner's row.
            Db.Insert("MonCdInOutInfoHis", "id, cdId, inTm, outTm, inDevAdr", new Random().Next(), card, Day, Out, d.Item1);
            Db.Insert("MonCdInOutInAreaInfoHis", "cdId, inTm, outTm, inDevAdr", card, Day, Out, d.Item1);
            Assert.Single(handle.GetMonCdInOutInfoHisPhotoInfo(card, d.Item2, "C栋", "孙", "", Day, End, "", Day, End).Rows);
            // The in-area query finds the row through the d.Item2 filter and the time ranges
            // alone.
            Assert.Single(handle.GetMonCdInOutInAreaInfoHisPhotoInfo("", d.Item2, "", "", "", Day, End, "", Day, End).Rows);
        }

        [Fact]
        public void TicketPhotos()
        {
            string tck = Db.Key("T");
            Db.Insert("TckBargainInfoHis", "tckCode, inTm, outTm", tck, Day, Out);
            Assert.Single(handle.GetTckBargainInfoHisPhotoInfo(tck, "", Day, End, "", Day, End).Rows);
        }

        [Fact]
        public void PersonalMonthlyCardPhotos()
        {
            string card = Db.Key("P");
            Db.Insert("AddMonCdConsumeInfoPersonalHis", "cdId, inTm, outTm", card, Day, Out);
            Assert.Single(handle.GetAddMonCdPersonalHisPhotoInfo(card, "", Day, End, "", Day, End).Rows);
        }

        [Fact]
        public void CountCardPhotosByPlate()
        {
            string plate = Db.Key("粤");
            Db.Insert("NumCdInOutInfoHis", "inCarNo, inTm, outTm", plate, Day, Out);
            // The plate is the fifth filter, and every other filter is left empty.
            Assert.Single(handle.GetNumCdInOutInfoHisPhotoInfo("", "", "", "", plate, Day, End, "", Day, End).Rows);
        }

        [Fact]
        public void PassbackPhotosOfMonthlyAndCountCards()
        {
            string plate = Db.Key("粤");
            Db.Insert("MonCdPassbackInOutInfoHis", "dealCarNo, dealTm", plate, Day);
            Db.Insert("NumCdPassbackInOutInfoHis", "dealCarNo, dealTm", plate, Day);
            // Passback rows have only dealTm, and both kinds are found by the plate passed third.
            Assert.Single(handle.GetMonPsCdInOutInfoHisPhotoInfo("", Day, End, plate, "", "").Rows);
            Assert.Single(handle.GetNumPsCdInOutInfoHisPhotoInfo("", Day, End, plate, "", "").Rows);
        }

        [Fact]
        public void VipPhotosByHolder()
        {
            string name = Db.Key("V");
            Db.Insert("VIPCdDealInfoHis", "name, inTm, outTm", name, Day, Out);
            // The VIP row is found by the holder's name, passed third.
            Assert.Single(handle.GetVIPCdInOutInfoHisPhotoInfo("", "", name, Day, End, "", Day, End).Rows);
        }
    }

    public class StatInfoSqlHandleTests
    {
        private readonly StatInfoSqlHandle handle = new StatInfoSqlHandle();

        /// <summary>A day in the decade from the year given, which only one test uses, for the sums of a day end.</summary>
        private static DateTime Unused(int year)
        {
            // Next(1800) * 2 gives an even offset of 0 to 3598 days, which keeps the day within
            // ten years of the start of the given year.
            return new DateTime(year, 1, 1).AddDays(new Random().Next(1800) * 2);
        }

        [Fact]
        public void DaySummariesOfAnEmployee()
        {
            string user = Db.Key("U", 10);
            DateTime day = HisInOutSqlHandleTests.Day;
            Db.Insert("DayStatInfo", "statTm, empCode, tmpCdRealMon", day, user, 12.5m);
            // The summary written at day lies inside the window from day to day+1h, while the
            // window an hour later misses it.
            Assert.Equal(new[] { "12.50" }, Db.Column(handle.GetDayStatInfo(user, day, day.AddHours(1)), "tmpCdRealMon"));
            Assert.Single(handle.GetDayStatInfo_ZT(user, day, day.AddHours(1)).Rows);
            Assert.Empty(handle.GetDayStatInfo(user, day.AddHours(1), day.AddHours(2)).Rows);
        }

        [Fact]
        public void ShiftsOfAnEmployee()
        {
            string user = Db.Key("U", 10);
            DateTime day = HisInOutSqlHandleTests.Day, end = day.AddDays(1);
            Db.Insert("ChgeUserInfo", "userCode, loginTm, chgeTm", user, day, day.AddHours(8));
            Db.Insert("ChgeUserInfo", "userCode, loginTm, chgeTm", user, day.AddHours(8), day.AddHours(16));
            Db.Insert("ChgeTmpUserInfo", "userCode, chgeTm, tmpDealNum", user, day.AddHours(8), 3);
            Assert.Equal(2, handle.GetChgeUserInfo(user, day, end).Rows.Count);
            Assert.Equal(2, handle.GetChgeUserInfoExport(user, day, end).Rows.Count);
            // Only the first shift has its change time, day+8h, inside the nine-hour window.
            Assert.Single(handle.GetChgeUserInfo_ZT(user, day, day.AddHours(9)).Rows);
            // With the arguments 2 and 1, the first row of the page is the shift changed at
            // day+8h. The second table holds the total, 2, as a long.
            DataSet page = handle.GetChgeUserInfo_ZZW(user, day, end, 2, 1);
            Assert.Equal(day.AddHours(8), page.Tables[0].Rows[0]["chgeTm"]);
            Assert.Equal(2L, page.Tables[1].Rows[0][0]);
            // tmpDealNum comes from the ChgeTmpUserInfo row written at the first shift's change
            // time.
            Assert.Equal(new[] { "3" }, Db.Column(handle.GetTmpChgeUserInfo_Tao(user, day, end), "tmpDealNum"));
        }

        [Fact]
        public void CouponsOfAShift()
        {
            string user = Db.Key("U", 10), serial = Db.Key("S"), kind = Db.Key("券");
            DateTime day = Unused(1960);
            Db.Insert("TmpCdInOutInfoTemp", "serialNum, inTm, outTm, outUserCode, dealTag", serial, day, day.AddHours(2), user, 1);
            Db.Insert("CouponBargainInfoTemp", "serialNum, name, CouponNum, TotalMoney, DealTime", serial, kind, 2, 10m, day.AddHours(2));
            Db.Insert("CouponBargainInfoTemp", "serialNum, name, CouponNum, TotalMoney, DealTime", serial, kind, 1, 5m, day.AddHours(3));
            Db.Insert("ChgeUserInfo", "userCode, loginTm, chgeTm", user, day, day.AddHours(8));
            // Both coupons of the kind fall inside the shift from day to day+8h, so their counts
            // add up to 2 + 1 = 3 in one row, returned as a decimal.
            DataTable list = handle.GetChgeCouponUserInfo(user, day, day.AddHours(8));
            Assert.Equal(new[] { kind }, Db.Column(list, "name"));
            Assert.Equal(3m, list.Rows[0]["CouponNum"]);
            int id = Convert.ToInt32(Db.Scalar("SELECT id FROM ChgeUserInfo WHERE userCode = @p0", user));
            // Looked up by shift id, the money of both coupons sums to 10 + 5 = 15. An unknown id
            // gives an empty table.
            Assert.Equal(15m, handle.GetChgeCouponUserInfo(id).Rows[0]["TotalMoney"]);
            Assert.Empty(handle.GetChgeCouponUserInfo(-1).Rows);
        }

        [Fact]
        public void RenewalTakingsOfACashier()
        {
            string user = Db.Key("U", 10);
            Db.Insert("AddMonToTckDealInfo", "tckCode, addMonLater, addMonUserCode", "t1", 20m, user);
            // The insert gives the row no time, yet the row is found in the two hours around now
            // and not in the hour after.
            Assert.Equal(new[] { "t1" }, Db.Column(handle.GetPsChargeInfo(user, DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1)), "tckCode"));
            Assert.Empty(handle.GetPsChargeInfo(user, DateTime.Now.AddHours(1), DateTime.Now.AddHours(2)).Rows);
            // GetPsName lists the codes of cashiers who took renewals, and this cashier is among
            // them.
            Assert.Contains(user, Db.Column(handle.GetPsName(), "addMonUserCode"));
        }

        [Fact]
        public void TicketFiguresOfADayEnd()
        {
            DateTime t0 = Unused(1970), t1 = t0.AddDays(1);
            string user = Db.Key("U", 10);
            Db.Insert("DayStatInfo", "statTm, empCode", t0, user);
            Db.Insert("DayStatInfo", "statTm, empCode", t1, user);
            Db.Insert("ChgeUserInfo", "userCode, chgeTm, opengate", user, t0.AddHours(5), 2);
            Db.Insert("TckBargainInfoTemp", "inTm, outTm, realPay", t0.AddHours(1), t0.AddMinutes(80), 5m);
            Db.Insert("TckBargainInfoTemp", "inTm", t0.AddHours(2));
            Db.Insert("TckBargainInfoHis", "inTm, outTm, realPay", t0.AddHours(3), t0.AddHours(6), 0m);
            // The day end at t1 is the one read, and the earlier one at t0 marks where its range
            // starts, so DealBgnTm is t0 and DealEndTm is t1.
            int id = Convert.ToInt32(Db.Scalar("SELECT id FROM DayStatInfo WHERE statTm = @p0 AND empCode = @p1", t1, user));
            DayTckInfo m = handle.CityTmpTckGetInfoByID(id);
            // The figures trace to the rows above. Three tickets entered after t0: two current
            // ones and one in history. Two of them left and one is still in. One paid nothing and
            // one paid 5. opengate 2 comes from the shift changed at t0+5h.
            Assert.Equal(new[] { 2, 3, 2, 1, 1, 1 }, new[] { m.opengate, m.tckInNum, m.tckOutNum, m.tckNoOutNum, m.tckFreeNum, m.tckPayNum });
            // HalfTckPay 5 can only come from the ticket that stayed 80 minutes and paid 5.
            // ThreeTckPay 0 matches the ticket that stayed three hours and paid 0.
            Assert.Equal(new[] { 1, 5, 1, 0 }, new[] { m.HalfTckNum, m.HalfTckPay, m.ThreeTckNum, m.ThreeTckPay });
            Assert.Equal(t0, m.DealBgnTm);
            Assert.Equal(t1, m.DealEndTm);
            // An unknown day-end id gives null.
            Assert.Null(handle.CityTmpTckGetInfoByID(-1));
        }

        [Fact]
        public void CouponsAndAbnormalCarsOfADayEnd()
        {
            DateTime t0 = Unused(1980);
            string kind = Db.Key("券"), plate = Db.Key("粤");
            Db.Insert("DayStatInfo", "statTm", t0);
            Db.Insert("CouponBargainInfoTemp", "name, CouponNum, TotalMoney, DealTime", kind, 1, 5m, t0.AddHours(1));
            Db.Insert("CouponBargainInfoTemp", "name, CouponNum, TotalMoney, DealTime", kind, 1, 5m, t0.AddHours(-1));
            Db.Insert("TmpCdInOutInfoTemp", "inCarNo, inTm, abnormal", plate, t0, 1);
            // DayEndGetCouponInfo takes the end time as a yyyy-MM-dd HH:mm:ss string. Of the two
            // coupons, only the one an hour after the day end at t0 is counted, so dealNum is 1,
            // as a long.
            DataTable coupons = handle.DayEndGetCouponInfo(t0.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss"));
            Assert.Equal(1L, coupons.Rows.Cast<DataRow>().Single(r => kind.Equals(r["name"]))["dealNum"]);
            // DayEndGetErrorInfo lists the abnormal car that entered at t0. A string that is not a
            // time gives null rather than an empty table.
            Assert.Contains(plate, Db.Column(handle.DayEndGetErrorInfo(t0.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss")), "inCarNo"));
            Assert.Null(handle.DayEndGetErrorInfo("not a time"));
        }
    }
}
