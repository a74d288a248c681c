/*
 * xUnit tests for the report data-access classes, run against a database. Each test seeds rows on
 * a randomly chosen day, then calls a report method and checks row counts, sums and single values
 * against numbers worked out from those rows. Keys from Db.Key act as device, user, ticket and
 * desk codes, and the same keys are passed as report filters, so each test reads back mainly its
 * own rows. The static helpers Day, Sum, Ticket, Payment and Shift in ReportTckSqlHandleTests are
 * shared by the other test classes. ReportsSqlHandleTests has its own Day range, and
 * TableDealHandleTests works on in-memory tables only.
 */
using System;
using System.Data;
using System.Linq;
using MySqlDAL.reports;
using Xunit;
using MySqlDAL.parkCharges;
using B = PMS.Model.businessSetting;
using M = PMS.Model.parkCharges;

namespace MySqlDAL.Tests
{
    /// <summary>
    /// The report tests add their records on a random day of the 1970s-90s, which no other test uses, and read that day.
    /// </summary>
    public class ReportTckSqlHandleTests
    {
        /// <summary>
        /// A fresh report handle is created for each test instance; it holds no seeded data itself.
        /// </summary>
        private readonly ReportTckSqlHandle reports = new ReportTckSqlHandle();

        /// <summary>
        /// Picks a random day up to 9999 days after a fixed base day. Tests then keep every record
        /// and report window within that day or a few days after it.
        /// </summary>
        internal static DateTime Day()
        {
            // A new Random is created per call, so two tests that start at almost the same moment
            // may draw the same day; the key-based filters keep their rows apart.
            return new DateTime(1970, 1, 1).AddDays(new Random().Next(0, 10000));
        }

        /// <summary>
        /// Adds up one column over all rows with Convert.ToDecimal, so integer, decimal and
        /// numeric-string cells all sum. An empty table gives 0. A DBNull cell makes
        /// Convert.ToDecimal throw.
        /// </summary>
        internal static decimal Sum(DataTable table, string column)
        {
            return table.Rows.Cast<DataRow>().Sum(r => Convert.ToDecimal(r[column]));
        }

        /// <summary>A ticket: in at inTm, paid realPay of shouldPay at payTm (null: not paid), out an hour later.</summary>
        internal static void Ticket(string table, string code, string dev, DateTime inTm, DateTime? payTm, decimal shouldPay, decimal realPay)
        {
            // The ticket code goes as @p0 into both tckCode and inCarNo, so a ticket's plate
            // equals its code. The plate filter in CollectionsByPlateAndAfterPayment relies on
            // this. The device code fills every device, user and pay-desk column. outTm is payTm
            // plus one hour and is null for an unpaid ticket, with payTag 0 in that case and 1
            // otherwise.
            Db.Scalar("insert into TckBargainInfo" + table + " (tckCode, inTm, inDevAdr, inCarNo, inUserCode, outTm, outDevAdr, outUserCode, payTm, "
                + "payPcAdr, shouldPay, realPay, payTag) values (@p0, @p1, @p2, @p0, @p2, @p3, @p2, @p2, @p4, @p2, @p5, @p6, @p7)",
                code, inTm, dev, payTm?.AddHours(1), payTm, shouldPay, realPay, payTm == null ? 0 : 1);
        }

        /// <summary>A payment of a ticket by cashier user at pay device pc.</summary>
        internal static void Payment(string table, string serial, string tck, string user, string pc, DateTime payTm, decimal shouldPay, decimal realPay,
            string dealMode = "")
        {
            // The cashier code is stored in addMonUserCode, and dealMode defaults to an empty
            // string; only the lost-ticket cases pass "Lost". The table suffix picks the Temp or
            // His detail table, matching the one used for the ticket.
            Db.Scalar("insert into TckBargainInfoDetail" + table + " (serialNum, tckCode, payTm, payPcAdr, shouldPay, realPay, addMonUserCode, "
                + "dealMode) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)", serial, tck, payTm, pc, shouldPay, realPay, user, dealMode);
        }

        /// <summary>
        /// A shift always lasts eight hours, from loginTm to chgeTm. It always records two ticket
        /// deals plus one temporary-card deal worth 1, so its deal count is 3 and its money is
        /// tckRealMon plus 1.
        /// </summary>
        internal static void Shift(string user, string pc, DateTime loginTm, decimal tckRealMon)
        {
            // The fixed 2 and 1 in the values list are the counts and money behind the shift
            // totals asserted later. For example, shifts of 5 and 6 give realMon 13, that is
            // (5+1)+(6+1).
            Db.Scalar("insert into ChgeUserInfo (userCode, pcAdr, loginTm, chgeTm, tckDealNum, tckRealMon, tmpCdDealNum, tmpCdRealMon) "
                + "values (@p0, @p1, @p2, @p3, 2, @p4, 1, 1)", user, pc, loginTm, loginTm.AddHours(8), tckRealMon);
        }

        /// <summary>
        /// Ticket A: in 1h, paid 3h, out 4h, 8 of 10. Ticket B: in 2h, paid 4h, out 5h, 6 of 6. C
        /// lies only in the His table. The plate row's stay of 180 is minutes from in to out
        /// (4h−1h). The after-payment sum 14 is 8+6, and avgLeaveTm 60 is out minus pay, one hour
        /// for both Temp tickets.
        /// </summary>
        [Fact]
        public void CollectionsByPlateAndAfterPayment()
        {
            string dev = Db.Key("D");
            DateTime day = Day();
            Ticket("Temp", dev + "A", dev, day.AddHours(1), day.AddHours(3), 10, 8);
            Ticket("Temp", dev + "B", dev, day.AddHours(2), day.AddHours(4), 6, 6);
            Ticket("His", dev + "C", dev, day.AddHours(2), day.AddHours(4), 5, 5);
            DateTime end = day.AddDays(1);
            // Only the two Temp tickets count here; ticket C, being in His, is read by the His
            // variant below.
            Assert.Equal(2, reports.CarParkingCollectionsReport(day, end, dev, dev, "").Rows.Count);
            // The plate argument dev+"A" matches ticket A because Ticket writes the ticket code as
            // the plate.
            DataTable plate = reports.CarParkingCollectionsReport(day, end, "", dev, dev + "A");
            Assert.Equal(8m, Sum(plate, "realPay"));
            Assert.Equal(180, Convert.ToInt32(plate.Rows[0]["stay"]));
            Assert.Equal(5m, Sum(reports.CarParkingCollectionsReportHis(day, end, "", dev, ""), "realPay"));
            DataRow after = reports.AfterPaymentSummaryReport(day, end, dev, "").Rows.Cast<DataRow>().Single();
            Assert.Equal(14m, Convert.ToDecimal(after["realPay"]));
            Assert.Equal(60m, Convert.ToDecimal(after["avgLeaveTm"]));
        }

        /// <summary>
        /// One ticket and one payment are seeded in Temp and one of each in His. The last
        /// TicketsReport argument switches between listing tickets (0) and summing their payments
        /// (1), and the His variants read only the His pair.
        /// </summary>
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
            // A device filter that matches no seeded record gives an empty table rather than an
            // error.
            Assert.Empty(reports.TicketsReport(day, end, dev + "X", dev, 0).Rows);
        }

        /// <summary>
        /// A pays 0 of 10, B 4 of 10, C 10 of 10, D is unpaid, and E in His pays 0 of 10. The
        /// special summary counts only A and B, the underpaid tickets: tckNum 2, freeNum 1 for A's
        /// zero pay, discount 16 = (10−0)+(10−4). C has no discount and D has no payment.
        /// </summary>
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
            // Only payments with dealMode "Lost" feed the lost-ticket usage report: 20 from Temp
            // and 25 from His. C's payment has the default empty mode.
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
            // D is the only ticket with a null payTm and payTag 0, and it is the single
            // outstanding row expected.
            Assert.Equal(dev + "D", reports.OutStandingTicketReport(day, end, dev, dev).Rows.Cast<DataRow>().Single()["tckCode"]);
        }

        /// <summary>
        /// One Temp payment (serial dev, cashier "u"+dev) and one coupon record in each of the Temp
        /// and His coupon tables, all keyed by dev. The pass-through report is expected to find the
        /// coupon through the payment, so a different cashier gives no row.
        /// </summary>
        [Fact]
        public void CouponReportsFollowThePayment()
        {
            string dev = Db.Key("D");
            DateTime day = Day(), end = day.AddDays(1);
            Payment("Temp", dev, dev, "u" + dev, dev, day.AddHours(1), 5, 3);
            // The Temp coupon table takes DealTime while the His table takes statDate; both get
            // the same moment, one hour into the day.
            Db.Scalar("insert into CouponBargainInfoTemp (serialNum, tckCode, name, CouponNum, TotalMoney, DealTime) values (@p0, @p0, 'c', 2, 2, @p1)",
                dev, day.AddHours(1));
            Db.Scalar("insert into CouponBargainInfoHis (serialNum, tckCode, name, CouponNum, TotalMoney, statDate) values (@p0, @p0, 'c', 1, 7, @p1)",
                dev, day.AddHours(1));
            DataRow pass = reports.PassThroughTicketReport(day, end, "u" + dev, dev).Rows.Cast<DataRow>().Single();
            Assert.Equal(2, Convert.ToInt32(pass["couponNum"]));
            Assert.Empty(reports.PassThroughTicketReport(day, end, "other", dev).Rows);
            // Empty user and pc filters still give 7, the His coupon's TotalMoney.
            Assert.Equal(7m, Sum(reports.PassThroughTicketReportHis(day, end, "", ""), "totalMoney"));
            Assert.Single(reports.CouponBargainInfoTemp_GetList(day, end, "u" + dev, dev, dev).Rows);
            // With empty user and pc filters the serial or ticket filter dev+"X" alone decides,
            // and no record carries that value.
            Assert.Empty(reports.CouponBargainInfoTemp_GetList(day, end, "", "", dev + "X").Rows);
            Assert.Single(reports.CouponBargainInfoTemp_GetListHis(day, end, "", "", dev).Rows);
        }

        /// <summary>
        /// A is in at 1h and out at 2.5h (1.5h stay). B is in at 1h and out at 10h (9h stay). C in
        /// His is in at 3h and out at 4h (1h stay). The bands come out as "1-2h" for A, "8-24h" for
        /// B and "1-2h" for C, so a stay of exactly one hour falls in the "1-2h" band.
        /// </summary>
        [Fact]
        public void TrafficAndLengthOfStay()
        {
            string dev = Db.Key("D");
            DateTime day = Day(), end = day.AddDays(1);
            Ticket("Temp", dev + "A", dev, day.AddHours(1), day.AddHours(1.5), 1, 1);
            Ticket("Temp", dev + "B", dev, day.AddHours(1), day.AddHours(9), 1, 1);
            Ticket("His", dev + "C", dev, day.AddHours(3), day.AddHours(3), 1, 1);
            DataSet traffic = reports.HourlyTrafficDailyReport(day, end, "", dev);
            // Both Temp tickets enter in hour 1, so that hour's row has inNum 2. The second table
            // of the set is expected to hold the totals, with outNum 2.
            Assert.Equal(2, Convert.ToInt32(traffic.Tables[0].Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["hour"]) == 1)["inNum"]));
            Assert.Equal(2, Convert.ToInt32(traffic.Tables[1].Rows[0]["outNum"]));
            Assert.Equal(1, Convert.ToInt32(reports.HourlyTrafficDailyReportHis(day, end, dev, dev).Tables[1].Rows[0]["inNum"]));
            DataTable stay = reports.LengthofStayReport(day, end, dev, dev);
            Assert.Equal(new[] { "1-2h", "8-24h" }, stay.Rows.Cast<DataRow>().Select(r => r["stayBand"].ToString()));
            Assert.Equal("1-2h", reports.LengthofStayReportHis(day, end, "", dev).Rows[0]["stayBand"]);
        }

        /// <summary>
        /// Two eight-hour shifts of one user on desk "pc" give shiftNum 2, dutyTm 960 minutes
        /// (2×480) and realMon 13, that is (5+1)+(6+1) from the fixed temporary-card money in
        /// Shift.
        /// </summary>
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
            // With 0 as the last argument the fault logged by this user on this device is listed;
            // with 1 it is not.
            Assert.Single(reports.EventListing(day, day.AddDays(1), user, dev, 0).Rows);
            Assert.Empty(reports.EventListing(day, day.AddDays(1), user, dev, 1).Rows);
        }

        /// <summary>
        /// Two unpaid tickets from one device are counted under that device. The device name comes
        /// from the DevConnDevInfo row inserted first, so that insert must stay ahead of the report
        /// call.
        /// </summary>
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

        /// <summary>
        /// The user filter accepts either the employee name from Employments or the user code
        /// itself. An empty device filter matches any device, and a last argument of 1 gives no row
        /// for this opening.
        /// </summary>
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

        /// <summary>
        /// Three tickets and three payments (serials S0, S1, S2, paid at 1h, 2h, 3h) are seeded in
        /// each of Temp and His. The count out-parameter gives the total of 3 whatever the page
        /// size. The first row being S2 shows that the latest payment comes first.
        /// </summary>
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
            // With paging arguments 1 and 2 the first page holds two of the three rows; count
            // still reports all 3.
            DataSet ds = reports.GetTckCommonInfo(1, -1, dev, day, day.AddDays(1), "", 1, 2, out count, "");
            Assert.Equal(3, count);
            Assert.Equal(dev + "S2", ds.Tables[0].Rows[0]["serialNum"]);
            // Null dates drop the time window; the serial dev+"S1" and ticket dev+"1" narrow the
            // result to one payment.
            Assert.Single(reports.GetTckCommonInfo(-1, 0, dev, null, null, dev + "S1", 1, 2, out count, dev + "1").Tables[0].Rows);
            // Page 2 with a page size of 2 over three payments leaves the single third row, while
            // count stays 3.
            Assert.Single(reports.GetTckNormalInfo(dev, day, null, 2, 2, 1, out count, "").Tables[0].Rows);
            Assert.Equal(3, count);
            Assert.Equal(2, reports.GetTckHisCommonInfo(1, -1, dev, day, day.AddDays(1), "", 1, 2, out count).Tables[0].Rows.Count);
            Assert.Single(reports.GetTckHisNormalInfo(dev, day, day.AddDays(1), 1, 10, 1, dev + "2", out count).Tables[0].Rows);
            // A first argument of 0, with the other filters as in the first call, gives no rows.
            Assert.Equal(0, reports.GetTckCommonInfo(0, -1, dev, day, null, "", 1, 2, out count, "").Tables[0].Rows.Count);
        }
    }

    /// <summary>
    /// Tests of the pay-station cash and sales reports, which reuse the seeding helpers and day
    /// picker of ReportTckSqlHandleTests.
    /// </summary>
    public class ReportAPMSqlHandleTests
    {
        private readonly ReportAPMSqlHandle apm = new ReportAPMSqlHandle();

        /// <summary>
        /// The same counts go into both the tmp and his copies of each cash table. Expected amounts
        /// match each count times the value in its column name. Note validator: 1×1 + 2×100 = 201.
        /// Clear change: 3 out at 5 = 15. Coin box: 4×0.5 + 1×1 = 3. Hopper: 2 out at 1 = 2. The
        /// add-coin and add-cash reports equal their dealMon, 7 and 10.
        /// </summary>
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
            // Pairs each report delegate with its expected amount. Every delegate takes (start,
            // end, user, device), so one loop checks both the sum and the user filter.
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
                // The records were stored with user 'u', so another user code must return nothing
                // from every report.
                Assert.Empty(c.report(day, end, "other", dev).Rows);
            }
        }

        /// <summary>
        /// Two shifts of user u1 on one desk. The sales row has shiftNum 2, dealNum 6 = 2×(2+1)
        /// from Shift's fixed counts, and realMon 14 = (5+1)+(7+1).
        /// </summary>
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

        /// <summary>
        /// Faults are logged for two devices, of which only dev is registered in PayStation. With 1
        /// as the last argument only pay-station devices are listed, so other drops out; with 0 the
        /// fault of other is listed too.
        /// </summary>
        [Fact]
        public void EventsOfPayStationsOnly()
        {
            string dev = Db.Key("D"), other = Db.Key("D");
            DateTime day = ReportTckSqlHandleTests.Day(), end = day.AddDays(1);
            Db.Scalar("insert into PayStation (PayStationID) values (@p0)", dev);
            foreach (string table in new[] { "FaultMsg", "FaultMsgHis" })
            {
                // The third value (@p2) gives both fault rows the same time, one hour into the
                // day.
                Db.Scalar("insert into " + table + " (DevAdr, FaultTm) values (@p0, @p2), (@p1, @p2)", dev, other, day.AddHours(1));
            }
            Assert.Equal(dev, apm.APMEventsListingReport(day, end, "", dev, 1).Rows.Cast<DataRow>().Single()["DevAdr"]);
            Assert.Empty(apm.APMEventsListingReport(day, end, "", other, 1).Rows);
            Assert.Single(apm.APMEventsListingReport(day, end, "", other, 0).Rows);
            Assert.Equal(dev, apm.APMEventsListingReportHis(day, end, "", "", 1).Rows.Cast<DataRow>().Single()["DevAdr"]);
        }
    }

    /// <summary>
    /// Tests of the entrance, hourly, summary and ticket-list reports, seeded through the shared
    /// ticket and payment helpers.
    /// </summary>
    public class ReportSqlHandleTests
    {
        private readonly ReportSqlHandle reports = new ReportSqlHandle();

        /// <summary>
        /// Entrance a has a paid ticket on the first day and an unpaid one on the second; entrance
        /// b has one His ticket. The page row with inNum 1 and outNum 0 is the second day, whose
        /// only ticket never left. The second table counts two day rows.
        /// </summary>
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
            // First argument 1 with entrance b reads the His ticket, and a null end date still
            // returns its realPay of 3.
            Assert.Equal(3m, Convert.ToDecimal(reports.GetDayListByEntranceByPage(1, b, day, null, 1, 0).Tables[0].Rows[0]["realPay"]));
        }

        /// <summary>
        /// Entries at hours 1, 1, 5 and 20. The 0 to 12 hour range gives rows for hours 1 and 5
        /// only, with counts 2 and 1. The paged call over 0 to 23 counts three hour rows in its
        /// second table, and with paging arguments 3 and 3 only the row for hour 20 is on the page.
        /// </summary>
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

        /// <summary>
        /// A stays from 1h to 2h (60 minutes, pays 4). B stays from 1h to 6h (300 minutes, pays 6).
        /// That gives tckNum 2, realPay 10 and avgStay (60+300)/2 = 180. The third BISummary
        /// argument "200" keeps only B's 300-minute stay. In the daily summary "120" leaves both
        /// tickets counted while overNum is 1 for B.
        /// </summary>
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

        /// <summary>
        /// A is in at 1h, paid at 2h and out at 3h; B is unpaid. The second pair of dates limits
        /// the list to tickets paid within the day, so only A is listed.
        /// </summary>
        [Fact]
        public void TicketListFiltersOnEachWindow()
        {
            string dev = Db.Key("D");
            DateTime day = ReportTckSqlHandleTests.Day();
            ReportTckSqlHandleTests.Ticket("Temp", dev + "A", dev, day.AddHours(1), day.AddHours(2), 1, 1);
            ReportTckSqlHandleTests.Ticket("Temp", dev + "B", dev, day.AddHours(1), null, 0, 0);
            DataSet ds = reports.GetTckListByPage(0, dev, dev, day, null, null, null, day, day.AddDays(1), 1, 10);
            Assert.Equal(dev + "A", ds.Tables[0].Rows.Cast<DataRow>().Single()["tckCode"]);
            // The first pair of dates, from the day start to 2h, covers both entries at 1h. The
            // count in the second table must be a long, otherwise the pattern yields −1 and the
            // test fails.
            Assert.Equal(2, reports.GetTckListByPage(0, dev, "", day, day.AddHours(2), null, null, null, null, 1, 10).Tables[1].Rows[0][0]
                is long n ? (int)n : -1);
            // The window given by the third date argument starts four hours into the day, after
            // every time seeded here, so nothing is listed.
            Assert.Empty(reports.GetTckListByPage(0, dev, dev, null, null, day.AddHours(4), null, null, null, 1, 10).Tables[0].Rows);
        }

        /// <summary>
        /// Two Temp payments at one desk, paying 4 and 5, give payNum 2 and realPay 9. The His
        /// payment of 9 is read only when the first argument is 1, and a null end date still finds
        /// it.
        /// </summary>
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

    /// <summary>
    /// Tests of the daily, weekly, monthly, shift and total summaries, built on three payments from
    /// the Payments helper.
    /// </summary>
    public class ReportSummarySqlHandleTests
    {
        private readonly ReportSummarySqlHandle reports = new ReportSummarySqlHandle();

        /// <summary>
        /// Seeds one desk: a Temp payment of 4 of 5 on the day, a Temp payment of 6 of 6 a day
        /// later, and a His payment of 8 of 9 on the day. The desk key doubles as the serial and
        /// cashier code. It returns the key for the report filters.
        /// </summary>
        private static string Payments(DateTime day)
        {
            string pc = Db.Key("PC");
            ReportTckSqlHandleTests.Payment("Temp", pc, "t", pc, pc, day.AddHours(1), 5, 4);
            ReportTckSqlHandleTests.Payment("Temp", pc, "t", pc, pc, day.AddDays(1).AddHours(1), 6, 6);
            ReportTckSqlHandleTests.Payment("His", pc, "t", pc, pc, day.AddHours(1), 9, 8);
            return pc;
        }

        /// <summary>
        /// The day is the base day moved by a whole number of weeks, so it always has the base
        /// day's weekday and both Temp payments, one day apart, land in one week. Daily rows come
        /// out as 4 and 6, the weekly sum is 10, and the His week gives 8. A one-day monthly window
        /// gives discount 1 (5−4).
        /// </summary>
        [Fact]
        public void DailyWeeklyMonthlyGroupThePayments()
        {
            DateTime day = new DateTime(1960, 1, 4).AddDays(7 * new Random().Next(0, 1000));
            string pc = Payments(day);
            DateTime end = day.AddDays(2);
            DataTable daily = reports.DailySummaryReport(day, end, pc, pc).Tables[0];
            Assert.Equal(new[] { 4m, 6m }, daily.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["realPay"])));
            // The cashier-lane report must give row for row the same values as the daily summary.
            // RowsEqual compares cell values, because DataTable equality would only compare
            // references.
            Assert.Equal(daily, reports.DailyCashierLaneReport(day, end, pc, "").Tables[0], new RowsEqual());
            Assert.Equal(10m, Convert.ToDecimal(reports.WeeklySummaryReport(day, end, pc, pc).Tables[0].Rows.Cast<DataRow>().Single()["realPay"]));
            Assert.Equal(8m, Convert.ToDecimal(reports.WeeklySummaryReportHis(day, end, "", pc).Tables[0].Rows[0]["realPay"]));
            Assert.Equal(1m, Convert.ToDecimal(reports.MonthlySalesSummaryReport(day, day.AddDays(1), pc, pc).Rows.Cast<DataRow>().Single()["discount"]));
            Assert.Equal(9m, Convert.ToDecimal(reports.MonthlySalesSummaryReportHIs(day, end, pc, "").Rows[0]["shouldPay"]));
        }

        /// <summary>
        /// Two tables are equal when they have the same number of rows and each pair of rows, in
        /// order, holds equal ItemArray values; column names are not compared.
        /// </summary>
        private class RowsEqual : System.Collections.Generic.IEqualityComparer<DataTable>
        {
            public bool Equals(DataTable x, DataTable y)
            {
                return x.Rows.Count == y.Rows.Count && x.Rows.Cast<DataRow>().Zip(y.Rows.Cast<DataRow>()).All(p => p.First.ItemArray.SequenceEqual(p.Second.ItemArray));
            }

            /// <summary>
            /// A constant hash sends every comparison to Equals; Assert.Equal with this comparer
            /// then decides by content alone.
            /// </summary>
            public int GetHashCode(DataTable t)
            {
                return 0;
            }
        }

        /// <summary>
        /// Of three tickets, A and B have no payment and C is paid. The before-payment summary
        /// counts the two unpaid ones.
        /// </summary>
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

        /// <summary>
        /// One shift gives realMon 6 (5 plus Shift's fixed 1). Two payments by the same cashier at
        /// desks pc1 and pc2 come out as two summary rows in that order, and pc1's discount is 5−4
        /// = 1.
        /// </summary>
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

        /// <summary>
        /// Over two days the Temp payments give payNum 2 and realPay 10 (4+6), and His gives 8. The
        /// one-day fee reports each find a single row for the desk.
        /// </summary>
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

        /// <summary>
        /// The coupon records take the serial of the Payments desk. The cashier filter pc finds the
        /// Temp coupon with TotalMoney 2, and an unknown cashier finds nothing.
        /// </summary>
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

    /// <summary>
    /// TableDealHandle reads source tables by column position, not by name. It adds a tableName
    /// column and converts string cells to typed values. The error-table case uses the income
    /// columns in a different order to show that only position counts.
    /// </summary>
    public class TableDealHandleTests
    {
        [Fact]
        public void ReshapesByPositionWithTypes()
        {
            TableDealHandle deal = new TableDealHandle();
            DataTable inOut = new DataTable();
            foreach (string c in new[] { "code", "inTm", "inDev", "inU", "inCar", "outTm", "outDev", "outU", "outCar", "leave", "should", "real" })
            {
                // Only columns whose names end in "Tm" are DateTime; the rest hold strings that
                // the handler has to parse.
                inOut.Columns.Add(c, c.EndsWith("Tm") ? typeof(DateTime) : typeof(string));
            }
            DateTime inTm = new DateTime(2001, 2, 3, 4, 5, 6);
            inOut.Rows.Add("c1", inTm, "d", "u", "car", inTm.AddHours(1), "d", "u", "car", "60", "5.5", "5");
            DataRow row = deal.TableInOutInfoDeal("t", inOut).Rows[0];
            Assert.Equal("t", row["tableName"]);
            Assert.Equal(inTm, row["inTm"]);
            // The string "60" in the tenth position comes back as an int, and "5.5" in the
            // eleventh comes back as the decimal 5.5.
            Assert.Equal(60, row["leaveTm"]);
            Assert.Equal(5.5m, row["shouldPay"]);
            inOut.Rows.Add("c2", inTm, "d", "u", "car", DBNull.Value, "", "", "", "0", "0", "0");
            // A DBNull exit time passes through as DBNull instead of failing the conversion.
            Assert.Equal(DBNull.Value, deal.TableInOutInfoDeal("t", inOut).Rows[1]["outTm"]);
            DataTable income = new DataTable();
            foreach (string c in new[] { "code", "payTm", "should", "real", "cashier", "pc", "present", "style" })
            {
                income.Columns.Add(c);
            }
            income.Rows.Add("c1", "2001-02-03 04:05:06", "1", "2", "u", "pc", "0", "1");
            // The eighth income column, "1", becomes an int dealStyle.
            Assert.Equal(1, deal.TableIncomeInfoDeal("t", income).Rows[0]["dealStyle"]);
            DataTable error = income.Clone();
            // The time string is placed in the eighth position here, and it parses to the same
            // moment as inTm. Its column is named "style" in the clone, so the handler follows
            // position.
            error.Rows.Add("c1", "car", "u", "1", "2", "0", "r", "2001-02-03 04:05:06");
            error.Rows.Add("c2", "car", "u", null, null, null, "r", null);
            Assert.Equal(inTm, deal.TableChargeErrorInfoDeal("t", error).Rows[0]["payTm"]);
            // Null cells in the error row come back as DBNull after conversion.
            Assert.Equal(DBNull.Value, deal.TableChargeErrorInfoDeal("t", error).Rows[1]["shouldPay"]);
        }
    }

    /// <summary>
    /// Tests of ReportsSqlHandle. Most seed rows through Db.Insert or the model-based Add methods,
    /// then read lists, day sums and printouts. Tests that read fixed windows use this class's own
    /// Day, and tests that read lists without a window pick their own rows out with the Rows
    /// helper.
    /// </summary>
    public class ReportsSqlHandleTests
    {
        /// <summary>
        /// Temporary-card in/out table shared by most tests here.
        /// </summary>
        private const string Tmp = "TmpCdInOutInfoTemp";
        private readonly ReportsSqlHandle dal = new ReportsSqlHandle();

        /// <summary>A day of 1900-68 (the other report tests take 1970-97); the sums are asserted on that day only.</summary>
        internal static DateTime Day()
        {
            // Random.Shared is used here, so picks are not tied to a per-call seed.
            return new DateTime(1900, 1, 1).AddDays(Random.Shared.Next(25000));
        }

        /// <summary>
        /// Finds rows by value with object.Equals, so the value's type must match the cell's type
        /// exactly; for example, a string code does not equal a numeric cell.
        /// </summary>
        private static DataRow[] Rows(DataTable table, string column, object value)
        {
            return table.Rows.Cast<DataRow>().Where(r => r[column].Equals(value)).ToArray();
        }

        /// <summary>
        /// Fails the test unless the table has exactly one row, and returns that row.
        /// </summary>
        private static DataRow One(DataTable table)
        {
            return Assert.Single(table.Rows.Cast<DataRow>());
        }

        /// <summary>
        /// Two monthly cards enter at the named device, one with dealTag 0 and one with dealTag 1.
        /// Only the dealTag 0 card is listed. The kind label is English when the language argument
        /// is "en" and another text otherwise. An unknown device name gives nothing.
        /// </summary>
        [Fact]
        public void InnerCarsAreTheMonthlyCarsInTheParkThatCameInAtTheEntry()
        {
            string dev = Db.Key("D"), name = Db.Key("N"), car = Db.Key("M");
            Db.Insert("DevConnDevInfo", "devAdr, devName", dev, name);
            Db.Insert("MonCdInOutInfoTemp", "cdId, inTm, inDevAdr, dealTag", car, DateTime.Now, dev, 0);
            Db.Insert("MonCdInOutInfoTemp", "cdId, inTm, inDevAdr, dealTag", Db.Key("M"), DateTime.Now, dev, 1);
            DataRow row = One(dal.GetParkInnerCars(name, "en"));
            Assert.Equal(car, row["cdId"]);
            Assert.Equal("Monthly Card Users", row["cdKind"]);
            Assert.Equal("月卡用户", One(dal.GetParkInnerCars(name, ""))["cdKind"]);
            Assert.Empty(dal.GetParkInnerCars(Db.Key("N"), "").Rows);
        }

        /// <summary>The desk's name is longer than the eight characters the old rpcName size 10 let through.</summary>
        [Fact]
        public void PayDeskIncomeSumsTodayAndTheShiftOfTheDesk()
        {
            // The user key is built with a second argument of 10, as are other cashier and device
            // keys in this class.
            string pc = Db.Key("PC"), name = Db.Key("Desk"), user = Db.Key("U", 10);
            Db.Insert("PcInfo", "pcAdr, pcName", pc, name);
            Db.Insert(Tmp, "cd_id, payTm, payPcAdr, cashierCode, realPay", Db.Key(), DateTime.Now, pc, user, 5m);
            Db.Insert(Tmp, "cd_id, payTm, payPcAdr, cashierCode, realPay", Db.Key(), DateTime.Now.AddDays(-3), pc, user, 9m);
            Db.Insert("MonCdInOutInfoTemp", "cdId, payTm, payPcAdr, cashierCode, realPay", Db.Key(), DateTime.Now, pc, user, 2m);
            // Ten characters from the middle of the desk name act as the filter, so the desk name
            // is matched by a part of it.
            string part = name.Substring(2, 10);
            // Today's Temp record pays 5, a Temp record three days old pays 9, and a monthly-card
            // record pays 2. His day reports give 5, their _ZT form 7 (5+2). The Tmp day reports
            // give 14 (5+9), their _ZT form 16 (14+2). So only the _ZT forms add the monthly-card
            // money, and only the Tmp forms take in the older record.
            var expected = new (DataTable, decimal)[] { (dal.GetHisDayIncomeDetail(part, "en"), 5m), (dal.GetHisDayIncomeDetail(part, ""), 5m),
                (dal.GetHisDayIncomeDetail_ZT(part, ""), 7m), (dal.GetTmpDayIncomeDetail(part, "en"), 14m),
                (dal.GetTmpDayIncomeDetail(part, ""), 14m), (dal.GetTmpDayIncomeDetail_ZT(part, ""), 16m) };
            foreach (var (table, realPay) in expected)
            {
                Assert.Equal(realPay, One(table)["realPay"]);
            }
            Assert.Empty(dal.GetHisDayIncomeDetail(Db.Key(), "").Rows);
        }

        [Fact]
        public void InOutInfoListsTheRecordsOfNowAndOfTheHistory()
        {
            string now = Db.Key("C"), his = Db.Key("H");
            // The current record goes in through the parkCharges model handler, so its own Add and
            // this report both work on the same table layout; Add must return true.
            Assert.True(new TmpCdInOutInfoTemp().Add(new M.TmpCdInOutInfoTemp { cd_id = now, serialNum = now, inTm = DateTime.Now, inCarNo = "粤A1" }));
            Db.Insert("TmpCdInOutInfoHis", "cd_id, inTm, outTm", his, DateTime.Now.AddHours(-2), DateTime.Now);
            foreach (string lang in new[] { "en", "" })
            {
                // Both language forms must list each record exactly once.
                Assert.Single(Rows(dal.GetTmpInOutInfo(lang), "cd_id", now));
                Assert.Single(Rows(dal.GetHisInOutInfo(lang), "cd_id", his));
            }
        }

        [Fact]
        public void ChargeErrorsAndForcedOpeningsAreListed()
        {
            // Of two Temp records by one cashier, only the one with abnormal 1 is a charge error.
            // The name filter matches on part of the name (uName.Substring(3)), and an unknown
            // name lists neither record.
            string user = Db.Key("U", 10), uName = Db.Key("N"), cd = Db.Key("C"), dev = Db.Key("D");
            Db.Insert("Employments", "uCode, uName", user, uName);
            Db.Insert(Tmp, "cd_id, cashierCode, abnormal, payTm", cd, user, 1, DateTime.Now);
            Db.Insert(Tmp, "cd_id, cashierCode, abnormal, payTm", Db.Key("C"), user, 0, DateTime.Now);
            foreach (DataTable table in new[] { dal.GetHisChargeError(uName.Substring(3), "en"), dal.GetHisChargeError(uName, ""), dal.GetHisChargeError_ZT("") })
            {
                Assert.Equal(cd, Assert.Single(Rows(table, "cashierCode", user))["cd_id"]);
            }
            Assert.Empty(Rows(dal.GetHisChargeError(Db.Key(), ""), "cashierCode", user));
            Db.Insert("DevConnDevInfo", "devAdr, devName", dev, "Gate");
            // Opening added through ForceOpenBanister.Add without an open time; the listing joins
            // the user name from Employments and the device name from DevConnDevInfo.
            Assert.True(new ForceOpenBanister().Add(new M.ForceOpenBanister { userCode = user, devAdr = dev, openReason = "stuck" }));
            DataRow row = Assert.Single(Rows(dal.GetForceOpenBanisterInfo(), "devAdr", dev));
            Assert.Equal(uName, row["uName"]);
            Assert.Equal("Gate", row["devName"]);
        }

        /// <summary>
        /// A monthly card of kind 3 with a top-up of 90 at 9h. The kind filter "3" finds the card
        /// and "4" does not. An empty end-to-end last window, or a recharge window starting after
        /// the top-up, gives no row. A count card of kind 2 with a top-up of 30 is found the same
        /// way.
        /// </summary>
        [Fact]
        public void CardReportsFindTheCardsAndTheirTopUps()
        {
            DateTime day = Day(), end = day.AddDays(2);
            string cd = Db.Key("C", 10), code = Db.Key("K"), user = Db.Key("U", 10), num = Db.Key("N");
            Db.Insert("MonCdBscInfo", "cdId, cdCode, carNum, kd_id, st_tm, ov_tm, lastDoTm, addMonUserCode", cd, code, "粤B" + code, 3, day, day.AddMonths(1), day.AddDays(1), user);
            new MonCdAddMonInfoTempSqlHandle().Add(new M.MonCdAddMonInfoTemp { cdId = cd, doTm = day.AddHours(9), realPay = 90, cashierCode = user }, day, end);
            // The card code is passed as both the code filter and the plate filter; the plate is
            // "粤B" followed by the code, so a partial match is enough.
            Assert.Equal(cd, One(dal.GetMonCdBscInfo(day, day.AddMonths(1), code, user, code, "3", day, end))["cdId"]);
            Assert.Empty(dal.GetMonCdBscInfo(day, day.AddMonths(1), code, user, code, "4", day, end).Rows);
            Assert.Empty(dal.GetMonCdBscInfo(day, day.AddMonths(1), code, user, code, "", end, end).Rows);
            Assert.Equal(90m, One(dal.GetAddMonCdBscInfo(day, end, code, user, "", "3"))["realPay"]);
            Assert.Equal(90m, One(dal.GetMonthlyCardRecharge(cd, user, day, end))["realPay"]);
            Assert.Empty(dal.GetMonthlyCardRecharge(cd, user, end, end.AddDays(1)).Rows);
            Db.Insert("NumCdBscInfo", "cdId, cdCode, kd_id", num, num, 2);
            new NumCdAddMonInfoTempSqlHandle().Add(new M.NumCdAddMonInfoTemp { cdId = num, doTm = day, realPay = 30m, cashierCode = user }, day, end);
            Assert.Equal(30m, One(dal.GetNumCdBscInfo(day, end, num, "", "", "2"))["realPay"]);
        }

        /// <summary>
        /// One card with a history stay, a history top-up, an employee and a desk. The use-info set
        /// holds three named tables. The stay row gets inUName from the employee, and the top-up
        /// row gets pcName from the desk and keeps realPay 50. A code that matches nothing gives an
        /// empty stay table.
        /// </summary>
        [Fact]
        public void UseInfoGivesTheCardItsStaysAndItsTopUps()
        {
            string cd = Db.Key("C"), code = Db.Key("K"), user = Db.Key("U", 10), pc = Db.Key("P");
            Db.Insert("MonCdBscInfo", "cdId, cdCode, name", cd, code, "Li");
            Db.Insert("Employments", "uCode, uName", user, "Wang");
            Db.Insert("PcInfo", "pcAdr, pcName", pc, "Desk1");
            Db.Insert("MonCdInOutInfoHis", "id, cdId, inTm, inUserCode, leaveTm", Random.Shared.Next(), cd, DateTime.Today, user, 30);
            Db.Insert("MonCdAddMonInfoHis", "cdId, doTm, realPay, cashierCode, payPcAdr", cd, DateTime.Today, 50m, user, pc);
            // Only the code without its first two characters is passed, so the card is found by a
            // part of its code.
            DataSet ds = dal.GetMonCdUseInfo(code.Substring(2));
            Assert.Equal("Li", One(ds.Tables["MonCdBscInfo"])["name"]);
            Assert.Equal("Wang", One(ds.Tables["inOutInfo"])["inUName"]);
            DataRow topUp = One(ds.Tables["monCdAddMonInfo"]);
            Assert.Equal("Desk1", topUp["pcName"]);
            Assert.Equal(50m, topUp["realPay"]);
            Assert.Empty(dal.GetMonCdUseInfo(Db.Key()).Tables["inOutInfo"].Rows);
        }

        /// <summary>
        /// At 10h: one temporary card in, out and paid 5; one temporary card in only; one monthly
        /// card in, out and paid 3; one ticket in and paid 2 with no exit; one monthly top-up of
        /// 100. Counts are 2/1, 1/1 and 1/0. allRealMon is 110 = 5+3+2+100, and the daily row has 3
        /// deals paying 10, so the top-up is left out of it.
        /// </summary>
        [Fact]
        public void ParkCountsAndIncomeSumTheDayAndTheParksOfACity()
        {
            DateTime day = Day(), end = day.AddDays(1), at = day.AddHours(10);
            Db.Insert(Tmp, "cd_id, inTm, outTm, payTm, realPay", Db.Key(), at, at, at, 5m);
            Db.Insert(Tmp, "cd_id, inTm", Db.Key(), at);
            Db.Insert("MonCdInOutInfoTemp", "cdId, inTm, outTm, payTm, realPay", Db.Key(), at, at, at, 3m);
            Db.Insert("TckBargainInfoTemp", "tckCode, inTm, payTm, realPay", Db.Key(), at, at, 2m);
            new MonCdAddMonInfoTempSqlHandle().Add(new M.MonCdAddMonInfoTemp { cdId = Db.Key(), doTm = at, realPay = 100 }, day, end);
            DataRow num = dal.GetParkNum(day, end).Rows[0];
            string[] columns = { "tmpCdInNum", "tmpCdOutNum", "monCdInNum", "monCdOutNum", "tckInNum", "tckOutNum" };
            // The counts must come back as long; a cast would throw on another numeric type.
            Assert.Equal(new long[] { 2, 1, 1, 1, 1, 0 }, columns.Select(c => (long)num[c]));
            Assert.Equal(110m, dal.GetParkIncome(day, end).Rows[0]["allRealMon"]);
            DataRow daily = One(dal.GetParkDaliyIncome(day, end));
            Assert.Equal((3L, 10m), ((long)daily["dealNum"], (decimal)daily["realPay"]));
            string park = Db.Key("P", 10), province = Db.Key("省"), city = Db.Key("市");
            Db.Insert("T_PAK_Parkinglot", "ParkinglotID, ProvinceName, CityName", park, province, city);
            // This 8 is inserted after the day sums above have been read. Moving it earlier would
            // raise both the income total and the daily sum.
            Db.Insert(Tmp, "cd_id, ParkID, payTm, realPay", Db.Key(), park, at, 8m);
            Assert.Equal(8m, One(dal.GetTmpCdIncomeStatistics(province, city))["realPay"]);
            // The city filter must match too: the right province with an unknown city gives no
            // row.
            Assert.Empty(dal.GetTmpCdIncomeStatistics(province, Db.Key()).Rows);
        }

        /// <summary>
        /// The coupon is added to Temp through the business-setting handler with count 2, user u1
        /// and plate. His gets count "3" and user u2 with no plate. The list reports join
        /// SendCompany from CouponBscInfo and give the His count as the decimal 3. Each Temp or His
        /// report finds only its own table's record, by user and plate.
        /// </summary>
        [Fact]
        public void CouponStatisticsListTheCouponsUsed()
        {
            DateTime day = Day(), end = day.AddDays(1);
            string coupon = Db.Key("Q"), tck = Db.Key("T"), plate = Db.Key("粤");
            Db.Insert("CouponBscInfo", "name, SendCompany", coupon, "Mall");
            new MySqlDAL.businessSetting.CouponBargainInfoTemp().AddCoupon(new B.CouponBargainInfoTemp { serialNum = Db.Key(), tckCode = tck, name = coupon,
                CouponNum = 2, TotalMoney = 10m, DealTime = day, AddMsg1 = "u1", AddMsg2 = plate });
            Db.Insert("CouponBargainInfoHis", "serialNum, tckCode, name, CouponNum, DealTime, AddMsg1", Db.Key(), tck, coupon, "3", day, "u2");
            Assert.Equal("Mall", Assert.Single(Rows(dal.GetCouponTempInfo(""), "name", coupon))["SendCompany"]);
            Assert.Equal(3m, Assert.Single(Rows(dal.GetCouponInfo(""), "name", coupon))["CouponNum"]);
            Assert.Single(dal.CouponInfoReportTemp(day, end, "u1", coupon, tck, plate).Rows);
            Assert.Empty(dal.CouponInfoReportTemp(day, end, "u2", coupon, "", "").Rows);
            Assert.Single(dal.CouponInfoReportHis(day, end, "u2", coupon, "", "").Rows);
            Assert.Empty(dal.CouponInfoReportHis(day, end, "", coupon, "", plate).Rows);
        }

        /// <summary>
        /// Pay-station deals of 5 (Temp) and 6 (His) are read in both language forms. The VIP Temp
        /// deal has dealTag 1 and pays 4; the His deal has dealTag 2. Device and user names come
        /// from the inserted rows, the His card filter accepts part of the code, and a wrong user
        /// name or a mismatched deal tag gives nothing.
        /// </summary>
        [Fact]
        public void PayStationAndVipDealsAreListed()
        {
            string cd = Db.Key("C");
            Db.Insert("AddMonToTmpDealTemp", "cd_id, addMonReal, Remark, AddMsg", cd, 5m, "2", DateTime.Now);
            Db.Insert("AddMonToTmpDealHis", "id, cd_id, addMonReal, Remark, AddMsg", Random.Shared.Next(), cd, 6m, "2", DateTime.Now);
            Assert.Equal(5m, Assert.Single(Rows(dal.GetTmpCenterIncomeTemp(""), "cd_id", cd))["addMonReal"]);
            Assert.Equal(6m, Assert.Single(Rows(dal.GetTmpCenterIncomeHis("en"), "cd_id", cd))["addMonReal"]);
            Assert.Single(Rows(dal.GetTmpCenterIncomeHis(""), "cd_id", cd));
            string dev = Db.Key("D"), user = Db.Key("U", 10);
            Db.Insert("DevConnDevInfo", "devAdr, devName", dev, "Desk");
            Db.Insert("Employments", "uCode, uName", user, "Li");
            Db.Insert("VIPCdDealInfoTemp", "cdId, outDevAdr, outUserCode, realPay, dealTag", cd, dev, user, 4m, 1);
            Db.Insert("VIPCdDealInfoHis", "cdId, outDevAdr, outUserCode, dealTag", cd, dev, user, 2);
            Assert.Equal(4m, One(dal.GetVIPIncomeTemp("Desk", cd, "Li", 1))["realPay"]);
            Assert.Empty(dal.GetVIPIncomeTemp("", cd, "", 2).Rows);
            Assert.Single(dal.GetVIPIncomeHis("", cd.Substring(1), "Li", 2).Rows);
            Assert.Empty(dal.GetVIPIncomeHis("Desk", cd, "Wu", 2).Rows);
        }

        /// <summary>A summary is saved with its times; the next one begins where the saved one ended.</summary>
        [Fact]
        public void CityTicketSummaryCountsSinceTheLastSavedOne()
        {
            // A 45-minute ticket that left one second ago with 12.5 paid and dealTag 1. The
            // summary is read over recent records, so the assertions use lower bounds instead of
            // exact totals.
            Db.Insert("TckBargainInfoTemp", "tckCode, inTm, outTm, tmSum, realPay, dealTag", Db.Key(), DateTime.Now.AddMinutes(-45), DateTime.Now.AddSeconds(-1), 45, 12.5m, 1);
            M.DayTckInfo summary = dal.CityTmpTckGetInfo();
            Assert.True(summary.OneTckNum >= 1 && summary.OneTckPay >= 13 && summary.tckOutNum >= summary.OneTckNum);
            Assert.True(dal.AddCityTmp(summary));
            // After the summary is saved, the next one must start at the saved summary's
            // DealEndTm, so each ticket counts in one summary only.
            Assert.Equal(summary.DealEndTm, dal.CityTmpTckGetInfo().DealBgnTm);
        }

        [Fact]
        public void InnerAreaRecordsAreReportedMarkedAndSettled()
        {
            // Two records by one cashier with one plate: one settled (dealTag 1, pays 6) and one
            // not (dealTag 0). Mode 2 lists both, mode 1 only the settled one, and the last filter
            // "none" matches neither. The plate filter accepts part of the plate.
            DateTime day = Day(), end = day.AddDays(1), at = day.AddHours(8);
            string user = Db.Key("U", 10), serial = Db.Key("S"), plate = Db.Key("粤"), columns = "cd_id, serialNum, inCarNo, inTm, cashierCode, realPay, dealTag";
            Db.Insert("TmpCdInOutInforTemp", columns, Db.Key(), serial, plate, at, user, 6m, 1);
            Db.Insert("TmpCdInOutInforTemp", columns, Db.Key(), Db.Key(), plate, at, user, 0m, 0);
            Assert.Equal(2, dal.TmpCdInOutInforTemp(day, end, user, plate.Substring(2), 2, "").Rows.Count);
            Assert.Equal(serial, One(dal.TmpCdInOutInforTemp(day, end, user, "", 1, ""))["serialNum"]);
            Assert.Empty(dal.TmpCdInOutInforTemp(day, end, user, "", 2, "none").Rows);
            // Marking an account returns true only when the serial exists; an unknown serial gives
            // false.
            Assert.True(dal.updateTmpCdInOutInforTempAcountTag("acc", 6m, serial));
            Assert.False(dal.updateTmpCdInOutInforTempAcountTag("acc", 6m, Db.Key()));
            // After AccountTempToHis, mode 2 finds just the dealTag 0 record, so the settled one
            // has left the Temp table. The His report then finds it with its payAccount "acc" by
            // the "boss" user and a window around the present time.
            Assert.True(dal.AccountTempToHis("boss", day, end, user, "", 1, ""));
            Assert.Equal(0, One(dal.TmpCdInOutInforTemp(day, end, user, "", 2, ""))["dealTag"]);
            DataRow his = One(dal.TmpCdInOutInforHis(day, end, user, "", 2, "", "boss", DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1)));
            Assert.Equal("acc", his["payAccount"]);
            Assert.Empty(dal.TmpCdInOutInforHis(day, end, user, "", 2, "", "boss", end, end).Rows);
            // The year report still counts both records, 2 deals worth 6, once one has moved to
            // His.
            DataRow year = One(dal.TmpCdInOutInforYear(user, day, end, "", ""));
            Assert.Equal((2L, 6m), ((long)year["dealNum"], (decimal)year["realPay"]));
        }

        [Fact]
        public void PayStationCashReportsListTheDaysRecords()
        {
            DateTime day = Day(), end = day.AddDays(1);
            string dev = Db.Key("D", 10), user = Db.Key("U", 10);
            // Pairs each cash table with its report, so one loop checks every tmp and his report.
            // Each receives one row worth 7 by this user and device.
            var reports = new (string, Func<DateTime, DateTime, string, string, DataTable>)[] {
                ("add_coin_dev_info_tmp", dal.GetAddCoinReport), ("add_coin_dev_info_his", dal.GetAddCoinReportHis),
                ("add_cash_dev_info_tmp", dal.GetAddCashReport), ("add_cash_dev_info_his", dal.GetAddCashReportHis),
                ("clear_cash_dev_info_tmp", dal.GetClearCashReport), ("clear_cash_dev_info_his", dal.GetClearCashReportHis),
                ("clear_coin_dev_info_tmp", dal.GetClearCoinReport), ("clear_coin_dev_info_his", dal.GetClearCoinReportHis) };
            foreach (var (table, read) in reports)
            {
                Db.Insert(table, "uCode, devAdr, dealMon, dealTm", user, dev, 7m, day.AddHours(9));
                Assert.Equal(7m, One(read(day, end, user, dev))["dealMon"]);
                // A different user key must give no row even for the same device.
                Assert.Empty(read(day, end, Db.Key("U", 10), dev).Rows);
            }
            // Change and receive stocks are read by pay-station ID alone, without a time window.
            Db.Insert("paystation_now_changecash", "PayStationID, CashOut_5", dev, 4);
            Db.Insert("paystation_now_receivecash", "PayStationID, CashIn_5", dev, 3);
            Assert.Equal(4, One(dal.GetPaystationChange(dev))["CashOut_5"]);
            Assert.Equal(3, One(dal.GetPaystationReceive(dev))["CashIn_5"]);
        }

        [Fact]
        public void DailyDealReportsAndTheTablesBuiltFromThem()
        {
            // Two Temp deals with Remark "100" and "0" worth 8 and 9, and one His deal worth 5.
            // The Temp day report and its details give 8, so the deal with Remark "0" is left out.
            DateTime day = Day(), end = day.AddDays(1), at = day.AddHours(11);
            string cd = Db.Key("C"), date = day.ToString("yyyy-MM-dd");
            Db.Insert("AddMonToTmpDealTemp", "cd_id, addMonReal, Remark, AddMsg", cd, 8m, "100", at);
            Db.Insert("AddMonToTmpDealTemp", "cd_id, addMonReal, Remark, AddMsg", cd, 9m, "0", at);
            Db.Insert("AddMonToTmpDealHis", "id, cd_id, addMonReal, Remark, AddMsg", Random.Shared.Next(), cd, 5m, "2", at);
            Assert.Equal(8m, One(dal.Gettdayinfo(day, end))["realMon"]);
            Assert.Equal(5m, One(dal.Gettdayinfohis(day, end))["realMon"]);
            Assert.Equal(8m, One(dal.GetDayDetails(day, end, cd).Tables[0])["addMonReal"]);
            // Calling the add-up for one date a second time returns the same count of 2.
            Assert.Equal(2, dal.AddAddmonReport(date));
            Assert.Equal(2, dal.AddAddmonReport(date));
            // After the add-up the history details hold two rows for this card.
            Assert.Equal(2, dal.GetDayDetailshis(day, end, cd).Tables[0].Rows.Count);
            Assert.Empty(dal.GetDayDetailshis(day, end, Db.Key()).Tables[0].Rows);
            Assert.Equal(2, dal.AddAddmonDayReport(date));
            // The all-history day report lists 8 and then 5.
            Assert.Equal(new[] { 8m, 5m }, dal.GettdayinfohisAll(day, end).Rows.Cast<DataRow>().Select(r => (decimal)r["realMon"]));
        }

        /// <summary>
        /// A temporary card in at 8h and out at 9h, and a monthly card in at 8h. The first
        /// AddEntranceExit stores the day and returns 2; a second call for a stored day returns 0.
        /// The forced call recounts after an extra entry at 10h and returns 3. Kind 0 then has rows
        /// for hours 8 and 10, and kind 1 has a single row.
        /// </summary>
        [Fact]
        public void EntranceExitCountsTheDayOnceOrAgainWhenForced()
        {
            DateTime day = Day();
            string date = day.ToString("yyyy-MM-dd");
            Db.Insert(Tmp, "cd_id, inTm, outTm", Db.Key(), day.AddHours(8), day.AddHours(9));
            Db.Insert("MonCdInOutInfoTemp", "cdId, inTm", Db.Key(), day.AddHours(8));
            Assert.False(dal.Exists(date));
            Assert.Equal(2, dal.AddEntranceExit(date));
            Assert.True(dal.Exists(date));
            Assert.Equal(0, dal.AddEntranceExit(date));
            DataRow eight = One(dal.GetDailyEntranceExitReport(date, 0).Tables[0]);
            // Hour 8 holds both entries, and both columns are read as int.
            Assert.Equal((8, 2), ((int)eight["hours"], (int)eight["num"]));
            Db.Insert(Tmp, "cd_id, inTm", Db.Key(), day.AddHours(10));
            Assert.Equal(3, dal.AddEntranceExitForce(date));
            Assert.Equal(2, dal.GetDailyEntranceExitReport(date, 0).Tables[0].Rows.Count);
            Assert.Single(dal.GetDailyEntranceExitReport(date, 1).Tables[0].Rows);
        }

        /// <summary>
        /// One handover on desk pc from 8h to 16h with 30 in temporary-card money. Add returns the
        /// new id. The daily report finds it by user. A time three hours into the day, before the
        /// login, still finds the handover, while the next day finds none.
        /// </summary>
        [Fact]
        public void HandoversOfTheWindowAndOfTheDay()
        {
            DateTime day = Day();
            string user = Db.Key("U", 10), pc = Db.Key("PC");
            int id = new ChgeUserInfo().Add(new M.ChgeUserInfo { userCode = user, loginTm = day.AddHours(8), chgeTm = day.AddHours(16), pcAdr = pc, tmpCdRealMon = 30m }, 1);
            Assert.Equal(30m, One(dal.GetDailyReport(day, day.AddDays(1), user).Tables[0])["tmpCdRealMon"]);
            Assert.Empty(dal.GetDailyReport(day, day.AddDays(1), Db.Key("U", 10)).Tables[0].Rows);
            Assert.Equal(id, One(dal.prt_LCReport(day.AddHours(3), pc))["id"]);
            Assert.Empty(dal.prt_LCReport(day.AddDays(1), pc).Rows);
        }

        /// <summary>
        /// Three Temp entries and one His entry of one card count as 4. The band from 2 to 5
        /// contains 4, and the band from 5 to 9 does not.
        /// </summary>
        [Fact]
        public void TemporaryCardsAreBandedByHowOftenTheyCameIn()
        {
            DateTime day = Day();
            string cd = Db.Key("C");
            for (int i = 1; i <= 3; i++)
            {
                Db.Insert(Tmp, "cd_id, inTm", cd, day.AddHours(i));
            }
            Db.Insert("TmpCdInOutInfoHis", "cd_id, inTm", cd, day.AddHours(5));
            Assert.Equal(4L, One(dal.GetDayTmpcount(day, day.AddDays(1), cd, 2, 5).Tables[0])["inNum"]);
            Assert.Empty(dal.GetDayTmpcount(day, day.AddDays(1), cd, 5, 9).Tables[0].Rows);
        }

        /// <summary>
        /// ETC request with an exit time stored as a formatted string and isUpload 1: found in
        /// modes 1 and 2, not in 0. A Temp payment with payTag 3 is found for 3, not 4. A deal with
        /// Remark "3" is found for 0, not 1, after a UnionPay row links its trace number to the
        /// deal's id.
        /// </summary>
        [Fact]
        public void CheckoutReportsReconcileEtcLongPayAndBankCards()
        {
            DateTime day = Day(), end = day.AddDays(1);
            string card = Db.Key("E"), cd = Db.Key("C"), trace = Db.Key("T"), account = Db.Key("A");
            Db.Insert("CarParkConsumptionReq", "Id, CardId, ExitTime, isUpload", Db.Key(), card, day.AddHours(9).ToString("yyyy-MM-dd HH:mm:ss"), 1);
            Assert.Single(dal.GetETCCheckout(day, end, card, 1).Tables[0].Rows);
            Assert.Single(dal.GetETCCheckout(day, end, card, 2).Tables[0].Rows);
            Assert.Empty(dal.GetETCCheckout(day, end, card, 0).Tables[0].Rows);
            Db.Insert(Tmp, "cd_id, payTm, realPay, payTag", cd, day.AddHours(9), 4m, 3);
            Assert.Equal(4m, One(dal.GetDragonCheckout(day, end, cd, 3).Tables[0])["realPay"]);
            Assert.Empty(dal.GetDragonCheckout(day, end, cd, 4).Tables[0].Rows);
            Db.Insert("AddMonToTmpDealTemp", "cd_id, addMonReal, Remark, AddMsg", cd, 6m, "3", day.AddHours(10));
            // The id is read back with max(id) for this card, so the link points to the deal
            // inserted on the line above.
            Db.Insert("Unionpayinfo", "PosTraceNumber, AddMonId", trace, Db.Scalar("select max(id) from AddMonToTmpDealTemp where cd_id=@p0", cd));
            Assert.Equal(6m, One(dal.GetUnionpayCheckout(day, end, cd, 0).Tables[0])["addMonReal"]);
            Assert.Empty(dal.GetUnionpayCheckout(day, end, cd, 1).Tables[0].Rows);
            Assert.Single(Rows(dal.GetUnionPayInfo().Tables[0], "PosTraceNumber", trace));
            Db.Insert("unionpayaccountinfo", "Account", account);
            Assert.Single(Rows(dal.GetUnionPayAccount().Tables[0], "Account", account));
        }

        /// <summary>
        /// The card is registered with kind 4. The Temp record enters within the window but leaves
        /// a day later, and the His record enters and leaves within it. Mode 1 with kind 4 finds
        /// the Temp entry, and kind 5 does not. Mode 2 finds nothing in Temp but finds the His
        /// record, matched on part of its code.
        /// </summary>
        [Fact]
        public void AcsReportTakesEntriesOrExitsOfTheCardKind()
        {
            DateTime day = Day(), end = day.AddDays(1);
            string cd = Db.Key("C");
            Db.Insert("AllCdInfo", "cdId, cdKdTag", cd, 4);
            Db.Insert(Tmp, "cd_id, inTm, outTm", cd, day.AddHours(8), end.AddHours(8));
            Db.Insert("TmpCdInOutInfoHis", "cd_id, inTm, outTm", cd, day.AddHours(8), day.AddHours(20));
            Assert.Single(dal.prt_ACSReport(day, end, 1, 4, cd).Rows);
            Assert.Empty(dal.prt_ACSReport(day, end, 1, 5, cd).Rows);
            Assert.Empty(dal.prt_ACSReport(day, end, 2, 0, cd).Rows);
            Assert.Single(dal.prt_ACSReportHis(day, end, 2, 0, cd.Substring(3)).Rows);
        }

        /// <summary>
        /// The same record, in at 9h on the lane, out at 10h, paid 4 at desk pc by the user, goes
        /// into both Temp and His. Each charge printout gives 4, not 8, so each reads one table.
        /// The lane printouts count one entry and one exit as decimals, and the entry-exit listings
        /// give two rows.
        /// </summary>
        [Fact]
        public void PrintoutsSumAndListTheDaysChargesEntriesAndExits()
        {
            DateTime day = Day(), end = day.AddDays(1), at = day.AddHours(9);
            string pc = Db.Key("PC"), lane = Db.Key("L"), user = Db.Key("U");
            foreach (string table in new[] { Tmp, "TmpCdInOutInfoHis" })
            {
                Db.Insert(table, "cd_id, inTm, inDevAdr, outTm, outDevAdr, payTm, payPcAdr, cashierCode, realPay", Db.Key(), at, lane, at.AddHours(1), lane, at, pc, user, 4m);
            }
            foreach (var read in new Func<DateTime, DateTime, string, DataTable>[] { dal.prt_SDReport, dal.prt_SDReportHis, dal.prt_SRReport,
                dal.prt_SRReportHis, dal.prt_DSDReport, dal.prt_DSDReportHis })
            {
                Assert.Equal(4m, One(read(day, end, pc))["realPay"]);
            }
            foreach (var read in new Func<DateTime, DateTime, string, DataTable>[] { dal.prt_DSEReport, dal.prt_DSEReportHis })
            {
                DataRow row = One(read(day, end, lane));
                Assert.Equal((1m, 1m), ((decimal)row["inNum"], (decimal)row["outNum"]));
            }
            Assert.Single(dal.prt_DSExitReport(day, end, lane).Rows);
            Assert.Single(dal.prt_DSExitReportHis(day, end, lane).Rows);
            Assert.Equal(2, dal.prt_DSEntryexitReport(day, end, lane).Rows.Count);
            Assert.Equal(2, dal.prt_DSEntryexitReportHis(day, end, lane).Rows.Count);
            Assert.Equal(4m, One(dal.prt_DLCReport(day, end, user, pc).Tables[0])["realPay"]);
            // An unknown desk key gives no charge row.
            Assert.Empty(dal.prt_SRReport(day, end, Db.Key()).Rows);
        }

        /// <summary>
        /// The deal's AddMsg1 holds the pay station, and the invoice points to the deal through
        /// PaySerialNum. The report finds the deal's 9 for that station and nothing for another
        /// station key.
        /// </summary>
        [Fact]
        public void InvoiceReportListsTheInvoicesOfThePayStation()
        {
            DateTime day = Day();
            string serial = Db.Key("S"), station = Db.Key("PS", 10);
            Db.Insert("AddMonToTmpDealTemp", "serialNum, cd_id, addMonReal, Remark, AddMsg, AddMsg1", serial, "c", 9m, "2", day, station);
            Db.Insert("Invoice_UserInfo", "InvoiceNo, PaySerialNum, CTime", Db.Key(), serial, day.AddHours(1));
            Assert.Equal(9m, One(dal.InvoiceReport(day, day.AddDays(1), station))["addMonReal"]);
            Assert.Empty(dal.InvoiceReport(day, day.AddDays(1), Db.Key("PS", 10)).Rows);
        }
    }
}
