using System;
using System.Data;
using System.Linq;
using MySqlDAL.reports;
using Xunit;

namespace MySqlDAL.Tests
{
    /// <summary>
    /// The report tests add their records on a random day of the 1970s-90s, which no other test uses, and read that day.
    /// </summary>
    public class ReportTckSqlHandleTests
    {
        private readonly ReportTckSqlHandle reports = new ReportTckSqlHandle();

        internal static DateTime Day()
        {
            return new DateTime(1970, 1, 1).AddDays(new Random().Next(0, 10000));
        }

        internal static decimal Sum(DataTable table, string column)
        {
            return table.Rows.Cast<DataRow>().Sum(r => Convert.ToDecimal(r[column]));
        }

        /// <summary>A ticket: in at inTm, paid realPay of shouldPay at payTm (null: not paid), out an hour later.</summary>
        internal static void Ticket(string table, string code, string dev, DateTime inTm, DateTime? payTm, decimal shouldPay, decimal realPay)
        {
            Db.Scalar("insert into TckBargainInfo" + table + " (tckCode, inTm, inDevAdr, inCarNo, inUserCode, outTm, outDevAdr, outUserCode, payTm, "
                + "payPcAdr, shouldPay, realPay, payTag) values (@p0, @p1, @p2, @p0, @p2, @p3, @p2, @p2, @p4, @p2, @p5, @p6, @p7)",
                code, inTm, dev, payTm?.AddHours(1), payTm, shouldPay, realPay, payTm == null ? 0 : 1);
        }

        /// <summary>A payment of a ticket by cashier user at pay device pc.</summary>
        internal static void Payment(string table, string serial, string tck, string user, string pc, DateTime payTm, decimal shouldPay, decimal realPay,
            string dealMode = "")
        {
            Db.Scalar("insert into TckBargainInfoDetail" + table + " (serialNum, tckCode, payTm, payPcAdr, shouldPay, realPay, addMonUserCode, "
                + "dealMode) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)", serial, tck, payTm, pc, shouldPay, realPay, user, dealMode);
        }

        internal static void Shift(string user, string pc, DateTime loginTm, decimal tckRealMon)
        {
            Db.Scalar("insert into ChgeUserInfo (userCode, pcAdr, loginTm, chgeTm, tckDealNum, tckRealMon, tmpCdDealNum, tmpCdRealMon) "
                + "values (@p0, @p1, @p2, @p3, 2, @p4, 1, 1)", user, pc, loginTm, loginTm.AddHours(8), tckRealMon);
        }

        [Fact]
        public void CollectionsByPlateAndAfterPayment()
        {
            string dev = Db.Key("D");
            DateTime day = Day();
            Ticket("Temp", dev + "A", dev, day.AddHours(1), day.AddHours(3), 10, 8);
            Ticket("Temp", dev + "B", dev, day.AddHours(2), day.AddHours(4), 6, 6);
            Ticket("His", dev + "C", dev, day.AddHours(2), day.AddHours(4), 5, 5);
            DateTime end = day.AddDays(1);
            Assert.Equal(2, reports.CarParkingCollectionsReport(day, end, dev, dev, "").Rows.Count);
            DataTable plate = reports.CarParkingCollectionsReport(day, end, "", dev, dev + "A");
            Assert.Equal(8m, Sum(plate, "realPay"));
            Assert.Equal(180, Convert.ToInt32(plate.Rows[0]["stay"]));
            Assert.Equal(5m, Sum(reports.CarParkingCollectionsReportHis(day, end, "", dev, ""), "realPay"));
            DataRow after = reports.AfterPaymentSummaryReport(day, end, dev, "").Rows.Cast<DataRow>().Single();
            Assert.Equal(14m, Convert.ToDecimal(after["realPay"]));
            Assert.Equal(60m, Convert.ToDecimal(after["avgLeaveTm"]));
        }

        [Fact]
        public void TicketsAndTheirPayments()
        {
            string dev = Db.Key("D");
            DateTime day = Day(), end = day.AddDays(1);
            Ticket("Temp", dev + "A", dev, day.AddHours(1), day.AddHours(2), 4, 4);
            Ticket("His", dev + "H", dev, day.AddHours(1), day.AddHours(2), 3, 3);
            Payment("Temp", dev, dev + "A", "u", dev, day.AddHours(2), 4, 4);
            Payment("His", dev, dev + "H", "u", dev, day.AddHours(2), 3, 3);
            Assert.Equal(dev + "A", reports.TicketsReport(day, end, dev, dev, 0).Rows.Cast<DataRow>().Single()["tckCode"]);
            Assert.Equal(4m, Sum(reports.TicketsReport(day, end, dev, "", 1), "realPay"));
            Assert.Equal(dev + "H", reports.TicketsReportHis(day, end, dev, dev, 0).Rows.Cast<DataRow>().Single()["tckCode"]);
            Assert.Equal(3m, Sum(reports.TicketsReportHis(day, end, "", dev, 1), "realPay"));
            Assert.Empty(reports.TicketsReport(day, end, dev + "X", dev, 0).Rows);
        }

        [Fact]
        public void SpecialLostAndOutstandingTickets()
        {
            string dev = Db.Key("D");
            DateTime day = Day(), end = day.AddDays(1);
            Ticket("Temp", dev + "A", dev, day.AddHours(1), day.AddHours(2), 10, 0);
            Ticket("Temp", dev + "B", dev, day.AddHours(1), day.AddHours(2), 10, 4);
            Ticket("Temp", dev + "C", dev, day.AddHours(1), day.AddHours(2), 10, 10);
            Ticket("Temp", dev + "D", dev, day.AddHours(1), null, 0, 0);
            Ticket("His", dev + "E", dev, day.AddHours(1), day.AddHours(2), 10, 0);
            Payment("Temp", dev, dev + "B", dev, dev, day.AddHours(2), 20, 20, "Lost");
            Payment("His", dev, dev + "E", dev, dev, day.AddHours(2), 25, 25, "Lost");
            Payment("Temp", dev + "2", dev + "C", dev, dev, day.AddHours(2), 10, 10);
            DataRow special = reports.SpecialTicketSummaryReport(day, end, dev, dev).Rows.Cast<DataRow>().Single();
            Assert.Equal(2, Convert.ToInt32(special["tckNum"]));
            Assert.Equal(1, Convert.ToInt32(special["freeNum"]));
            Assert.Equal(16m, Convert.ToDecimal(special["discount"]));
            Assert.Equal(1, Convert.ToInt32(reports.SpecialTicketSummaryReportHis(day, end, "", dev).Rows[0]["freeNum"]));
            Assert.Equal(20m, Sum(reports.LostTicketUsageReport(day, end, dev, dev), "realPay"));
            Assert.Equal(25m, Sum(reports.LostTicketUsageReportHis(day, end, "", dev), "realPay"));
            Assert.Equal(dev + "D", reports.OutStandingTicketReport(day, end, dev, dev).Rows.Cast<DataRow>().Single()["tckCode"]);
        }

        [Fact]
        public void CouponReportsFollowThePayment()
        {
            string dev = Db.Key("D");
            DateTime day = Day(), end = day.AddDays(1);
            Payment("Temp", dev, dev, "u" + dev, dev, day.AddHours(1), 5, 3);
            Db.Scalar("insert into CouponBargainInfoTemp (serialNum, tckCode, name, CouponNum, TotalMoney, DealTime) values (@p0, @p0, 'c', 2, 2, @p1)",
                dev, day.AddHours(1));
            Db.Scalar("insert into CouponBargainInfoHis (serialNum, tckCode, name, CouponNum, TotalMoney, statDate) values (@p0, @p0, 'c', 1, 7, @p1)",
                dev, day.AddHours(1));
            DataRow pass = reports.PassThroughTicketReport(day, end, "u" + dev, dev).Rows.Cast<DataRow>().Single();
            Assert.Equal(2, Convert.ToInt32(pass["couponNum"]));
            Assert.Empty(reports.PassThroughTicketReport(day, end, "other", dev).Rows);
            Assert.Equal(7m, Sum(reports.PassThroughTicketReportHis(day, end, "", ""), "totalMoney"));
            Assert.Single(reports.CouponBargainInfoTemp_GetList(day, end, "u" + dev, dev, dev).Rows);
            Assert.Empty(reports.CouponBargainInfoTemp_GetList(day, end, "", "", dev + "X").Rows);
            Assert.Single(reports.CouponBargainInfoTemp_GetListHis(day, end, "", "", dev).Rows);
        }

        [Fact]
        public void TrafficAndLengthOfStay()
        {
            string dev = Db.Key("D");
            DateTime day = Day(), end = day.AddDays(1);
            Ticket("Temp", dev + "A", dev, day.AddHours(1), day.AddHours(1.5), 1, 1);
            Ticket("Temp", dev + "B", dev, day.AddHours(1), day.AddHours(9), 1, 1);
            Ticket("His", dev + "C", dev, day.AddHours(3), day.AddHours(3), 1, 1);
            DataSet traffic = reports.HourlyTrafficDailyReport(day, end, "", dev);
            Assert.Equal(2, Convert.ToInt32(traffic.Tables[0].Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["hour"]) == 1)["inNum"]));
            Assert.Equal(2, Convert.ToInt32(traffic.Tables[1].Rows[0]["outNum"]));
            Assert.Equal(1, Convert.ToInt32(reports.HourlyTrafficDailyReportHis(day, end, dev, dev).Tables[1].Rows[0]["inNum"]));
            DataTable stay = reports.LengthofStayReport(day, end, dev, dev);
            Assert.Equal(new[] { "1-2h", "8-24h" }, stay.Rows.Cast<DataRow>().Select(r => r["stayBand"].ToString()));
            Assert.Equal("1-2h", reports.LengthofStayReportHis(day, end, "", dev).Rows[0]["stayBand"]);
        }

        [Fact]
        public void UserActivityAndEvents()
        {
            string user = Db.Key("U"), dev = Db.Key("D");
            DateTime day = Day();
            Shift(user, "pc", day.AddHours(1), 5);
            Shift(user, "pc", day.AddHours(9), 6);
            DataRow activity = reports.UserActivityReport(day, day.AddDays(1), user, "pc").Rows.Cast<DataRow>().Single();
            Assert.Equal(2, Convert.ToInt32(activity["shiftNum"]));
            Assert.Equal(960, Convert.ToInt32(activity["dutyTm"]));
            Assert.Equal(13m, Convert.ToDecimal(activity["realMon"]));
            Db.Scalar("insert into FaultMsg (DevAdr, FaultName, FaultTm, DealUser) values (@p0, 'jam', @p1, @p2)", dev, day.AddHours(2), user);
            Assert.Single(reports.EventListing(day, day.AddDays(1), user, dev, 0).Rows);
            Assert.Empty(reports.EventListing(day, day.AddDays(1), user, dev, 1).Rows);
        }

        [Fact]
        public void TicketIssueByDeviceName()
        {
            string dev = Db.Key("D");
            DateTime day = Day();
            Db.Scalar("insert into DevConnDevInfo (devAdr, devName) values (@p0, @p1)", dev, "gate " + dev);
            Ticket("Temp", dev + "A", dev, day.AddHours(1), null, 0, 0);
            Ticket("Temp", dev + "B", dev, day.AddHours(5), null, 0, 0);
            DataRow row = reports.GetTicketSummary(day, day.AddDays(1), dev).Rows.Cast<DataRow>().Single();
            Assert.Equal(2, Convert.ToInt32(row["tckNum"]));
            Assert.Equal("gate " + dev, row["devName"]);
        }

        [Fact]
        public void ForcedOpeningsByUserName()
        {
            string user = Db.Key("U"), dev = Db.Key("D");
            DateTime day = Day();
            Db.Scalar("insert into Employments (uCode, uName) values (@p0, @p1)", user, "name" + user);
            Db.Scalar("insert into ForceOpenBanister (userCode, devAdr, openReason, openTm) values (@p0, @p1, 'r', @p2)", user, dev, day.AddHours(3));
            Assert.Equal(user, reports.GetForceOpenBanister("name" + user, day, day.AddDays(1), dev, 0).Rows.Cast<DataRow>().Single()["userCode"]);
            Assert.Single(reports.GetForceOpenBanister(user, day, day.AddDays(1), "", 0).Rows);
            Assert.Empty(reports.GetForceOpenBanister(user, day, day.AddDays(1), dev, 1).Rows);
        }

        [Fact]
        public void ChargeStatisticsPageAndCount()
        {
            string dev = Db.Key("D");
            DateTime day = Day();
            for (int i = 0; i < 3; i++)
            {
                Ticket("Temp", dev + i, dev, day, day.AddHours(i + 1), 1, 1);
                Ticket("His", dev + i, dev, day, day.AddHours(i + 1), 1, 1);
                Payment("Temp", dev + "S" + i, dev + i, "u", dev, day.AddHours(i + 1), 1, 1);
                Payment("His", dev + "S" + i, dev + i, "u", dev, day.AddHours(i + 1), 1, 1);
            }
            int count;
            DataSet ds = reports.GetTckCommonInfo(1, -1, dev, day, day.AddDays(1), "", 1, 2, out count, "");
            Assert.Equal(3, count);
            Assert.Equal(dev + "S2", ds.Tables[0].Rows[0]["serialNum"]);
            Assert.Single(reports.GetTckCommonInfo(-1, 0, dev, null, null, dev + "S1", 1, 2, out count, dev + "1").Tables[0].Rows);
            Assert.Single(reports.GetTckNormalInfo(dev, day, null, 2, 2, 1, out count, "").Tables[0].Rows);
            Assert.Equal(3, count);
            Assert.Equal(2, reports.GetTckHisCommonInfo(1, -1, dev, day, day.AddDays(1), "", 1, 2, out count).Tables[0].Rows.Count);
            Assert.Single(reports.GetTckHisNormalInfo(dev, day, day.AddDays(1), 1, 10, 1, dev + "2", out count).Tables[0].Rows);
            Assert.Equal(0, reports.GetTckCommonInfo(0, -1, dev, day, null, "", 1, 2, out count, "").Tables[0].Rows.Count);
        }
    }

    public class ReportAPMSqlHandleTests
    {
        private readonly ReportAPMSqlHandle apm = new ReportAPMSqlHandle();

        [Fact]
        public void DeviceCashReportsGiveEachRecordsAmount()
        {
            string dev = Db.Key("D");
            DateTime day = ReportTckSqlHandleTests.Day(), end = day.AddDays(1);
            foreach (string s in new[] { "tmp", "his" })
            {
                Db.Scalar("insert into clear_cash_dev_info_" + s + " (uCode, devAdr, dealTm, yuan_1, yuan_100, yuanOut_5) values ('u', @p0, @p1, 1, 2, 3)", dev, day);
                Db.Scalar("insert into clear_coin_dev_info_" + s + " (uCode, devAdr, dealTm, jiao_5, yuan_1, yuanOut_1) values ('u', @p0, @p1, 4, 1, 2)", dev, day);
                Db.Scalar("insert into add_coin_dev_info_" + s + " (uCode, devAdr, dealTm, yuan_1, dealMon) values ('u', @p0, @p1, 7, 7)", dev, day);
                Db.Scalar("insert into add_mon_to_cash_out_dev_info_" + s + " (uCode, devAdr, dealTm, yuan_10, dealMon) values ('u', @p0, @p1, 1, 10)", dev, day);
            }
            var cases = new (Func<DateTime, DateTime, string, string, DataTable> report, decimal amount)[]
            {
                (apm.APMNoteValidatorReport, 201), (apm.APMNoteValidatorReportHis, 201), (apm.APMClearChangeReport, 15),
                (apm.APMClearChangeReportHis, 15), (apm.APMCoinBoxReport, 3), (apm.APMCoinBoxReportHis, 3), (apm.APMCoinHopperReport, 2),
                (apm.APMCoinHopperReportHis, 2), (apm.APMAddCoinReport, 7), (apm.APMAddCoinReportHis, 7), (apm.APMAddCashReport, 10),
                (apm.APMAddCashReportHis, 10)
            };
            foreach (var c in cases)
            {
                Assert.Equal(c.amount, ReportTckSqlHandleTests.Sum(c.report(day, end, "u", dev), "amount"));
                Assert.Empty(c.report(day, end, "other", dev).Rows);
            }
        }

        [Fact]
        public void SalesPerPayStation()
        {
            string pc = Db.Key("PC");
            DateTime day = ReportTckSqlHandleTests.Day();
            ReportTckSqlHandleTests.Shift("u1", pc, day, 5);
            ReportTckSqlHandleTests.Shift("u1", pc, day.AddHours(8), 7);
            DataRow row = apm.APMSalesReport(day, day.AddDays(1), "", pc).Rows.Cast<DataRow>().Single();
            Assert.Equal(2, Convert.ToInt32(row["shiftNum"]));
            Assert.Equal(6, Convert.ToInt32(row["dealNum"]));
            Assert.Equal(14m, Convert.ToDecimal(row["realMon"]));
        }

        [Fact]
        public void EventsOfPayStationsOnly()
        {
            string dev = Db.Key("D"), other = Db.Key("D");
            DateTime day = ReportTckSqlHandleTests.Day(), end = day.AddDays(1);
            Db.Scalar("insert into PayStation (PayStationID) values (@p0)", dev);
            foreach (string table in new[] { "FaultMsg", "FaultMsgHis" })
            {
                Db.Scalar("insert into " + table + " (DevAdr, FaultTm) values (@p0, @p2), (@p1, @p2)", dev, other, day.AddHours(1));
            }
            Assert.Equal(dev, apm.APMEventsListingReport(day, end, "", dev, 1).Rows.Cast<DataRow>().Single()["DevAdr"]);
            Assert.Empty(apm.APMEventsListingReport(day, end, "", other, 1).Rows);
            Assert.Single(apm.APMEventsListingReport(day, end, "", other, 0).Rows);
            Assert.Equal(dev, apm.APMEventsListingReportHis(day, end, "", "", 1).Rows.Cast<DataRow>().Single()["DevAdr"]);
        }
    }

    public class ReportSqlHandleTests
    {
        private readonly ReportSqlHandle reports = new ReportSqlHandle();

        [Fact]
        public void DayListByEntrancePages()
        {
            string a = Db.Key("A"), b = a + "b";
            DateTime day = ReportTckSqlHandleTests.Day();
            ReportTckSqlHandleTests.Ticket("Temp", a, a, day.AddHours(1), day.AddHours(2), 3, 3);
            ReportTckSqlHandleTests.Ticket("Temp", a + "2", a, day.AddDays(1), null, 0, 0);
            ReportTckSqlHandleTests.Ticket("His", b, b, day.AddHours(1), day.AddHours(2), 3, 3);
            DataSet ds = reports.GetDayListByEntranceByPage(0, a, day, day.AddDays(2), 2, 2);
            Assert.Equal(1, Convert.ToInt32(ds.Tables[0].Rows.Cast<DataRow>().Single()["inNum"]));
            Assert.Equal(0, Convert.ToInt32(ds.Tables[0].Rows[0]["outNum"]));
            Assert.Equal(2, Convert.ToInt32(ds.Tables[1].Rows[0][0]));
            Assert.Equal(3m, Convert.ToDecimal(reports.GetDayListByEntranceByPage(1, b, day, null, 1, 0).Tables[0].Rows[0]["realPay"]));
        }

        [Fact]
        public void HourReportsKeepTheHours()
        {
            string dev = Db.Key("D");
            DateTime day = ReportTckSqlHandleTests.Day();
            foreach (int h in new[] { 1, 1, 5, 20 })
            {
                ReportTckSqlHandleTests.Ticket("Temp", dev + h, dev, day.AddHours(h), null, 0, 0);
            }
            DataTable all = reports.GetHourReport(0, dev, day, day.AddDays(1), 0, 12).Tables[0];
            Assert.Equal(new[] { 2, 1 }, all.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["inNum"])));
            DataSet page = reports.GetHourReportByPage(0, dev, day, day.AddDays(1), 0, 23, 3, 3);
            Assert.Equal(20, Convert.ToInt32(page.Tables[0].Rows.Cast<DataRow>().Single()["hour"]));
            Assert.Equal(3, Convert.ToInt32(page.Tables[1].Rows[0][0]));
        }

        [Fact]
        public void SummaryAndDwellCounts()
        {
            string dev = Db.Key("D");
            DateTime day = ReportTckSqlHandleTests.Day();
            ReportTckSqlHandleTests.Ticket("Temp", dev + "A", dev, day.AddHours(1), day.AddHours(1), 4, 4);
            ReportTckSqlHandleTests.Ticket("Temp", dev + "B", dev, day.AddHours(1), day.AddHours(5), 8, 6);
            DataRow bi = reports.BISummary(0, dev, "", day, day.AddDays(1)).Tables[0].Rows[0];
            Assert.Equal(2, Convert.ToInt32(bi["tckNum"]));
            Assert.Equal(10m, Convert.ToDecimal(bi["realPay"]));
            Assert.Equal(180m, Convert.ToDecimal(bi["avgStay"]));
            Assert.Equal(1, Convert.ToInt32(reports.BISummary(0, dev, "200", day, day.AddDays(1)).Tables[0].Rows[0]["tckNum"]));
            DataRow daily = reports.DailyCountSummary(0, dev, "120", day, day.AddDays(1), 1, 10).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(2, Convert.ToInt32(daily["tckNum"]));
            Assert.Equal(1, Convert.ToInt32(daily["overNum"]));
        }

        [Fact]
        public void TicketListFiltersOnEachWindow()
        {
            string dev = Db.Key("D");
            DateTime day = ReportTckSqlHandleTests.Day();
            ReportTckSqlHandleTests.Ticket("Temp", dev + "A", dev, day.AddHours(1), day.AddHours(2), 1, 1);
            ReportTckSqlHandleTests.Ticket("Temp", dev + "B", dev, day.AddHours(1), null, 0, 0);
            DataSet ds = reports.GetTckListByPage(0, dev, dev, day, null, null, null, day, day.AddDays(1), 1, 10);
            Assert.Equal(dev + "A", ds.Tables[0].Rows.Cast<DataRow>().Single()["tckCode"]);
            Assert.Equal(2, reports.GetTckListByPage(0, dev, "", day, day.AddHours(2), null, null, null, null, 1, 10).Tables[1].Rows[0][0]
                is long n ? (int)n : -1);
            Assert.Empty(reports.GetTckListByPage(0, dev, dev, null, null, day.AddHours(4), null, null, null, 1, 10).Tables[0].Rows);
        }

        [Fact]
        public void DailyAmountsPerPayDevice()
        {
            string pc = Db.Key("PC");
            DateTime day = ReportTckSqlHandleTests.Day();
            ReportTckSqlHandleTests.Payment("Temp", pc, "t", "u", pc, day.AddHours(1), 5, 4);
            ReportTckSqlHandleTests.Payment("Temp", pc, "t", "u", pc, day.AddHours(2), 5, 5);
            ReportTckSqlHandleTests.Payment("His", pc, "t", "u", pc, day.AddHours(2), 9, 9);
            DataRow row = reports.DailyAmountSummary(0, pc, day, day.AddDays(1), 1, 0).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(2, Convert.ToInt32(row["payNum"]));
            Assert.Equal(9m, Convert.ToDecimal(row["realPay"]));
            Assert.Equal(9m, Convert.ToDecimal(reports.DailyAmountSummary(1, pc, day, null, 1, 0).Tables[0].Rows[0]["realPay"]));
        }
    }

    public class ReportSummarySqlHandleTests
    {
        private readonly ReportSummarySqlHandle reports = new ReportSummarySqlHandle();

        private static string Payments(DateTime day)
        {
            string pc = Db.Key("PC");
            ReportTckSqlHandleTests.Payment("Temp", pc, "t", pc, pc, day.AddHours(1), 5, 4);
            ReportTckSqlHandleTests.Payment("Temp", pc, "t", pc, pc, day.AddDays(1).AddHours(1), 6, 6);
            ReportTckSqlHandleTests.Payment("His", pc, "t", pc, pc, day.AddHours(1), 9, 8);
            return pc;
        }

        [Fact]
        public void DailyWeeklyMonthlyGroupThePayments()
        {
            DateTime day = new DateTime(1960, 1, 4).AddDays(7 * new Random().Next(0, 1000));
            string pc = Payments(day);
            DateTime end = day.AddDays(2);
            DataTable daily = reports.DailySummaryReport(day, end, pc, pc).Tables[0];
            Assert.Equal(new[] { 4m, 6m }, daily.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["realPay"])));
            Assert.Equal(daily, reports.DailyCashierLaneReport(day, end, pc, "").Tables[0], new RowsEqual());
            Assert.Equal(10m, Convert.ToDecimal(reports.WeeklySummaryReport(day, end, pc, pc).Tables[0].Rows.Cast<DataRow>().Single()["realPay"]));
            Assert.Equal(8m, Convert.ToDecimal(reports.WeeklySummaryReportHis(day, end, "", pc).Tables[0].Rows[0]["realPay"]));
            Assert.Equal(1m, Convert.ToDecimal(reports.MonthlySalesSummaryReport(day, day.AddDays(1), pc, pc).Rows.Cast<DataRow>().Single()["discount"]));
            Assert.Equal(9m, Convert.ToDecimal(reports.MonthlySalesSummaryReportHIs(day, end, pc, "").Rows[0]["shouldPay"]));
        }

        private class RowsEqual : System.Collections.Generic.IEqualityComparer<DataTable>
        {
            public bool Equals(DataTable x, DataTable y)
            {
                return x.Rows.Count == y.Rows.Count && x.Rows.Cast<DataRow>().Zip(y.Rows.Cast<DataRow>()).All(p => p.First.ItemArray.SequenceEqual(p.Second.ItemArray));
            }

            public int GetHashCode(DataTable t)
            {
                return 0;
            }
        }

        [Fact]
        public void UnpaidTicketsBeforePayment()
        {
            string dev = Db.Key("D");
            DateTime day = ReportTckSqlHandleTests.Day();
            ReportTckSqlHandleTests.Ticket("Temp", dev + "A", dev, day.AddHours(1), null, 0, 0);
            ReportTckSqlHandleTests.Ticket("Temp", dev + "B", dev, day.AddHours(2), null, 0, 0);
            ReportTckSqlHandleTests.Ticket("Temp", dev + "C", dev, day.AddHours(2), day.AddHours(3), 2, 2);
            DataRow row = reports.BeforePaymentSummaryReport(day, day.AddDays(1), dev, dev).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(2, Convert.ToInt32(row["tckNum"]));
        }

        [Fact]
        public void CashierShiftsAndShiftSummary()
        {
            string user = Db.Key("U");
            DateTime day = ReportTckSqlHandleTests.Day();
            ReportTckSqlHandleTests.Shift(user, "pc", day, 5);
            DataRow shift = reports.GetCashierShift(day, day.AddDays(1), user, "").Rows.Cast<DataRow>().Single();
            Assert.Equal(6m, Convert.ToDecimal(shift["realMon"]));
            ReportTckSqlHandleTests.Payment("Temp", user, "t", user, "pc1", day.AddHours(1), 5, 4);
            ReportTckSqlHandleTests.Payment("Temp", user, "t", user, "pc2", day.AddHours(1), 3, 3);
            DataTable summary = reports.GetShiftSummary(day, day.AddDays(1), user, "").Tables[0];
            Assert.Equal(new[] { "pc1", "pc2" }, summary.Rows.Cast<DataRow>().Select(r => r["payPcAdr"].ToString()));
            Assert.Equal(1m, Convert.ToDecimal(summary.Rows[0]["discount"]));
        }

        [Fact]
        public void TotalsAndParkingFees()
        {
            DateTime day = ReportTckSqlHandleTests.Day();
            string pc = Payments(day);
            DataRow total = reports.Totalconcat(day, day.AddDays(2), pc, pc).Tables[0].Rows[0];
            Assert.Equal(2, Convert.ToInt32(total["payNum"]));
            Assert.Equal(10m, Convert.ToDecimal(total["realPay"]));
            Assert.Equal(8m, Convert.ToDecimal(reports.TotalconcatHis(day, day.AddDays(2), "", pc).Tables[0].Rows[0]["realPay"]));
            Assert.Single(reports.ParkingFeeReport(day, day.AddDays(1), pc, pc).Tables[0].Rows);
            Assert.Single(reports.ParkingFeeReportHis(day, day.AddDays(1), pc, "").Tables[0].Rows);
        }

        [Fact]
        public void CouponTransactionsOfTheCashier()
        {
            DateTime day = ReportTckSqlHandleTests.Day();
            string pc = Payments(day);
            Db.Scalar("insert into CouponBargainInfoTemp (serialNum, name, CouponNum, TotalMoney, DealTime) values (@p0, 'c', 1, 2, @p1)", pc, day);
            Db.Scalar("insert into CouponBargainInfoHis (serialNum, name, CouponNum, TotalMoney, statDate) values (@p0, 'c', 1, 3, @p1)", pc, day);
            Assert.Equal(2m, Convert.ToDecimal(reports.CouponsTransaction(day, day.AddDays(1), pc, pc).Tables[0].Rows.Cast<DataRow>().Single()["TotalMoney"]));
            Assert.Empty(reports.CouponsTransaction(day, day.AddDays(1), "other", "").Tables[0].Rows);
            Assert.Single(reports.CouponsTransactionHis(day, day.AddDays(1), pc, "").Tables[0].Rows);
        }
    }

    public class TableDealHandleTests
    {
        [Fact]
        public void ReshapesByPositionWithTypes()
        {
            TableDealHandle deal = new TableDealHandle();
            DataTable inOut = new DataTable();
            foreach (string c in new[] { "code", "inTm", "inDev", "inU", "inCar", "outTm", "outDev", "outU", "outCar", "leave", "should", "real" })
            {
                inOut.Columns.Add(c, c.EndsWith("Tm") ? typeof(DateTime) : typeof(string));
            }
            DateTime inTm = new DateTime(2001, 2, 3, 4, 5, 6);
            inOut.Rows.Add("c1", inTm, "d", "u", "car", inTm.AddHours(1), "d", "u", "car", "60", "5.5", "5");
            DataRow row = deal.TableInOutInfoDeal("t", inOut).Rows[0];
            Assert.Equal("t", row["tableName"]);
            Assert.Equal(inTm, row["inTm"]);
            Assert.Equal(60, row["leaveTm"]);
            Assert.Equal(5.5m, row["shouldPay"]);
            inOut.Rows.Add("c2", inTm, "d", "u", "car", DBNull.Value, "", "", "", "0", "0", "0");
            Assert.Equal(DBNull.Value, deal.TableInOutInfoDeal("t", inOut).Rows[1]["outTm"]);
            DataTable income = new DataTable();
            foreach (string c in new[] { "code", "payTm", "should", "real", "cashier", "pc", "present", "style" })
            {
                income.Columns.Add(c);
            }
            income.Rows.Add("c1", "2001-02-03 04:05:06", "1", "2", "u", "pc", "0", "1");
            Assert.Equal(1, deal.TableIncomeInfoDeal("t", income).Rows[0]["dealStyle"]);
            DataTable error = income.Clone();
            error.Rows.Add("c1", "car", "u", "1", "2", "0", "r", "2001-02-03 04:05:06");
            error.Rows.Add("c2", "car", "u", null, null, null, "r", null);
            Assert.Equal(inTm, deal.TableChargeErrorInfoDeal("t", error).Rows[0]["payTm"]);
            Assert.Equal(DBNull.Value, deal.TableChargeErrorInfoDeal("t", error).Rows[1]["shouldPay"]);
        }
    }
}
