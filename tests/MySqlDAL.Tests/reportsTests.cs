using System;
using System.Data;
using System.Linq;
using MySqlDAL.parkCharges;
using MySqlDAL.reports;
using Xunit;
using B = PMS.Model.businessSetting;
using M = PMS.Model.parkCharges;

namespace MySqlDAL.Tests
{
    public class ReportsSqlHandleTests
    {
        private const string Tmp = "TmpCdInOutInfoTemp";
        private readonly ReportsSqlHandle dal = new ReportsSqlHandle();

        /// <summary>A day of a past year that no other test uses; the sums are asserted on that day only.</summary>
        internal static DateTime Day()
        {
            return new DateTime(1950, 1, 1).AddDays(Random.Shared.Next(18000));
        }

        /// <summary>Inserts one row of the given columns.</summary>
        internal static void Ins(string table, string columns, params object[] values)
        {
            Db.Scalar("insert into " + table + " (" + columns + ") values (" + string.Join(",", values.Select((v, i) => "@p" + i)) + ")", values);
        }

        private static DataRow[] Rows(DataTable table, string column, object value)
        {
            return table.Rows.Cast<DataRow>().Where(r => r[column].Equals(value)).ToArray();
        }

        private static DataRow One(DataTable table)
        {
            return Assert.Single(table.Rows.Cast<DataRow>());
        }

        private static string Short(string prefix)
        {
            return Db.Key(prefix).Substring(0, 10);
        }

        [Fact]
        public void InnerCarsAreTheMonthlyCarsInTheParkThatCameInAtTheEntry()
        {
            string dev = Db.Key("D"), name = Db.Key("N"), car = Db.Key("M");
            Ins("DevConnDevInfo", "devAdr, devName", dev, name);
            Ins("MonCdInOutInfoTemp", "cdId, inTm, inDevAdr, dealTag", car, DateTime.Now, dev, 0);
            Ins("MonCdInOutInfoTemp", "cdId, inTm, inDevAdr, dealTag", Db.Key("M"), DateTime.Now, dev, 1);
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
            string pc = Db.Key("PC"), name = Db.Key("Desk"), user = Short("U");
            Ins("PcInfo", "pcAdr, pcName", pc, name);
            Ins(Tmp, "cd_id, payTm, payPcAdr, cashierCode, realPay", Db.Key(), DateTime.Now, pc, user, 5m);
            Ins(Tmp, "cd_id, payTm, payPcAdr, cashierCode, realPay", Db.Key(), DateTime.Now.AddDays(-3), pc, user, 9m);
            Ins("MonCdInOutInfoTemp", "cdId, payTm, payPcAdr, cashierCode, realPay", Db.Key(), DateTime.Now, pc, user, 2m);
            string part = name.Substring(2, 10);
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
            Assert.True(new TmpCdInOutInfoTemp().Add(new M.TmpCdInOutInfoTemp { cd_id = now, serialNum = now, inTm = DateTime.Now, inCarNo = "粤A1" }));
            Ins("TmpCdInOutInfoHis", "cd_id, inTm, outTm", his, DateTime.Now.AddHours(-2), DateTime.Now);
            foreach (string lang in new[] { "en", "" })
            {
                Assert.Single(Rows(dal.GetTmpInOutInfo(lang), "cd_id", now));
                Assert.Single(Rows(dal.GetHisInOutInfo(lang), "cd_id", his));
            }
        }

        [Fact]
        public void ChargeErrorsAndForcedOpeningsAreListed()
        {
            string user = Short("U"), uName = Db.Key("N"), cd = Db.Key("C"), dev = Db.Key("D");
            Ins("Employments", "uCode, uName", user, uName);
            Ins(Tmp, "cd_id, cashierCode, abnormal, payTm", cd, user, 1, DateTime.Now);
            Ins(Tmp, "cd_id, cashierCode, abnormal, payTm", Db.Key("C"), user, 0, DateTime.Now);
            foreach (DataTable table in new[] { dal.GetHisChargeError(uName.Substring(3), "en"), dal.GetHisChargeError(uName, ""), dal.GetHisChargeError_ZT("") })
            {
                Assert.Equal(cd, Assert.Single(Rows(table, "cashierCode", user))["cd_id"]);
            }
            Assert.Empty(Rows(dal.GetHisChargeError(Db.Key(), ""), "cashierCode", user));
            Ins("DevConnDevInfo", "devAdr, devName", dev, "Gate");
            Ins("ForceOpenBanister", "doTm, userCode, devAdr, openReason", DateTime.Now, user, dev, "stuck");
            DataRow row = Assert.Single(Rows(dal.GetForceOpenBanisterInfo(), "devAdr", dev));
            Assert.Equal(uName, row["uName"]);
            Assert.Equal("Gate", row["devName"]);
        }

        [Fact]
        public void CardReportsFindTheCardsAndTheirTopUps()
        {
            DateTime day = Day(), end = day.AddDays(2);
            string cd = Short("C"), code = Db.Key("K"), user = Short("U"), num = Db.Key("N");
            Ins("MonCdBscInfo", "cdId, cdCode, carNum, kd_id, st_tm, ov_tm, lastDoTm, addMonUserCode", cd, code, "粤B" + code, 3, day, day.AddMonths(1), day.AddDays(1), user);
            Ins("MonCdAddMonInfoTemp", "cdId, doTm, realPay, cashierCode", cd, day.AddHours(9), 90m, user);
            Assert.Equal(cd, One(dal.GetMonCdBscInfo(day, day.AddMonths(1), code, user, code, "3", day, end))["cdId"]);
            Assert.Empty(dal.GetMonCdBscInfo(day, day.AddMonths(1), code, user, code, "4", day, end).Rows);
            Assert.Empty(dal.GetMonCdBscInfo(day, day.AddMonths(1), code, user, code, "", end, end).Rows);
            Assert.Equal(90m, One(dal.GetAddMonCdBscInfo(day, end, code, user, "", "3"))["realPay"]);
            Assert.Equal(90m, One(dal.GetMonthlyCardRecharge(cd, user, day, end))["realPay"]);
            Assert.Empty(dal.GetMonthlyCardRecharge(cd, user, end, end.AddDays(1)).Rows);
            Ins("NumCdBscInfo", "cdId, cdCode, kd_id", num, num, 2);
            Ins("NumCdAddMonInfoTemp", "cdId, doTm, realPay, cashierCode", num, day, 30m, user);
            Assert.Equal(30m, One(dal.GetNumCdBscInfo(day, end, num, "", "", "2"))["realPay"]);
        }

        [Fact]
        public void UseInfoGivesTheCardItsStaysAndItsTopUps()
        {
            string cd = Db.Key("C"), code = Db.Key("K"), user = Short("U"), pc = Db.Key("P");
            Ins("MonCdBscInfo", "cdId, cdCode, name", cd, code, "Li");
            Ins("Employments", "uCode, uName", user, "Wang");
            Ins("PcInfo", "pcAdr, pcName", pc, "Desk1");
            Ins("MonCdInOutInfoHis", "id, cdId, inTm, inUserCode, leaveTm", Random.Shared.Next(), cd, DateTime.Today, user, 30);
            Ins("MonCdAddMonInfoHis", "cdId, doTm, realPay, cashierCode, payPcAdr", cd, DateTime.Today, 50m, user, pc);
            DataSet ds = dal.GetMonCdUseInfo(code.Substring(2));
            Assert.Equal("Li", One(ds.Tables["MonCdBscInfo"])["name"]);
            Assert.Equal("Wang", One(ds.Tables["inOutInfo"])["inUName"]);
            DataRow topUp = One(ds.Tables["monCdAddMonInfo"]);
            Assert.Equal("Desk1", topUp["pcName"]);
            Assert.Equal(50m, topUp["realPay"]);
            Assert.Empty(dal.GetMonCdUseInfo(Db.Key()).Tables["inOutInfo"].Rows);
        }

        [Fact]
        public void ParkCountsAndIncomeSumTheDayAndTheParksOfACity()
        {
            DateTime day = Day(), end = day.AddDays(1), at = day.AddHours(10);
            Ins(Tmp, "cd_id, inTm, outTm, payTm, realPay", Db.Key(), at, at, at, 5m);
            Ins(Tmp, "cd_id, inTm", Db.Key(), at);
            Ins("MonCdInOutInfoTemp", "cdId, inTm, outTm, payTm, realPay", Db.Key(), at, at, at, 3m);
            Ins("TckBargainInfoTemp", "tckCode, inTm, payTm, realPay", Db.Key(), at, at, 2m);
            Ins("MonCdAddMonInfoTemp", "cdId, doTm, realPay", Db.Key(), at, 100m);
            DataRow num = dal.GetParkNum(day, end).Rows[0];
            string[] columns = { "tmpCdInNum", "tmpCdOutNum", "monCdInNum", "monCdOutNum", "tckInNum", "tckOutNum" };
            Assert.Equal(new long[] { 2, 1, 1, 1, 1, 0 }, columns.Select(c => (long)num[c]));
            Assert.Equal(110m, dal.GetParkIncome(day, end).Rows[0]["allRealMon"]);
            DataRow daily = One(dal.GetParkDaliyIncome(day, end));
            Assert.Equal((3L, 10m), ((long)daily["dealNum"], (decimal)daily["realPay"]));
            string park = Short("P"), province = Db.Key("省"), city = Db.Key("市");
            Ins("T_PAK_Parkinglot", "ParkinglotID, ProvinceName, CityName", park, province, city);
            Ins(Tmp, "cd_id, ParkID, payTm, realPay", Db.Key(), park, at, 8m);
            Assert.Equal(8m, One(dal.GetTmpCdIncomeStatistics(province, city))["realPay"]);
            Assert.Empty(dal.GetTmpCdIncomeStatistics(province, Db.Key()).Rows);
        }

        [Fact]
        public void CouponStatisticsListTheCouponsUsed()
        {
            DateTime day = Day(), end = day.AddDays(1);
            string coupon = Db.Key("Q"), tck = Db.Key("T"), plate = Db.Key("粤");
            Ins("CouponBscInfo", "name, SendCompany", coupon, "Mall");
            new MySqlDAL.businessSetting.CouponBargainInfoTemp().AddCoupon(new B.CouponBargainInfoTemp { serialNum = Db.Key(), tckCode = tck, name = coupon,
                CouponNum = 2, TotalMoney = 10m, DealTime = day, AddMsg1 = "u1", AddMsg2 = plate });
            Ins("CouponBargainInfoHis", "serialNum, tckCode, name, CouponNum, DealTime, AddMsg1", Db.Key(), tck, coupon, "3", day, "u2");
            Assert.Equal("Mall", Assert.Single(Rows(dal.GetCouponTempInfo(""), "name", coupon))["SendCompany"]);
            Assert.Equal(3m, Assert.Single(Rows(dal.GetCouponInfo(""), "name", coupon))["CouponNum"]);
            Assert.Single(dal.CouponInfoReportTemp(day, end, "u1", coupon, tck, plate).Rows);
            Assert.Empty(dal.CouponInfoReportTemp(day, end, "u2", coupon, "", "").Rows);
            Assert.Single(dal.CouponInfoReportHis(day, end, "u2", coupon, "", "").Rows);
            Assert.Empty(dal.CouponInfoReportHis(day, end, "", coupon, "", plate).Rows);
        }

        [Fact]
        public void PayStationAndVipDealsAreListed()
        {
            string cd = Db.Key("C");
            Ins("AddMonToTmpDealTemp", "cd_id, addMonReal, Remark, AddMsg", cd, 5m, "2", DateTime.Now);
            Ins("AddMonToTmpDealHis", "id, cd_id, addMonReal, Remark, AddMsg", Random.Shared.Next(), cd, 6m, "2", DateTime.Now);
            Assert.Equal(5m, Assert.Single(Rows(dal.GetTmpCenterIncomeTemp(""), "cd_id", cd))["addMonReal"]);
            Assert.Equal(6m, Assert.Single(Rows(dal.GetTmpCenterIncomeHis("en"), "cd_id", cd))["addMonReal"]);
            Assert.Single(Rows(dal.GetTmpCenterIncomeHis(""), "cd_id", cd));
            string dev = Db.Key("D"), user = Short("U");
            Ins("DevConnDevInfo", "devAdr, devName", dev, "Desk");
            Ins("Employments", "uCode, uName", user, "Li");
            Ins("VIPCdDealInfoTemp", "cdId, outDevAdr, outUserCode, realPay, dealTag", cd, dev, user, 4m, 1);
            Ins("VIPCdDealInfoHis", "cdId, outDevAdr, outUserCode, dealTag", cd, dev, user, 2);
            Assert.Equal(4m, One(dal.GetVIPIncomeTemp("Desk", cd, "Li", 1))["realPay"]);
            Assert.Empty(dal.GetVIPIncomeTemp("", cd, "", 2).Rows);
            Assert.Single(dal.GetVIPIncomeHis("", cd.Substring(1), "Li", 2).Rows);
            Assert.Empty(dal.GetVIPIncomeHis("Desk", cd, "Wu", 2).Rows);
        }

        /// <summary>A summary is saved with its times; the next one begins where the saved one ended.</summary>
        [Fact]
        public void CityTicketSummaryCountsSinceTheLastSavedOne()
        {
            Ins("TckBargainInfoTemp", "tckCode, inTm, outTm, tmSum, realPay, dealTag", Db.Key(), DateTime.Now.AddMinutes(-45), DateTime.Now.AddSeconds(-1), 45, 12.5m, 1);
            M.DayTckInfo summary = dal.CityTmpTckGetInfo();
            Assert.True(summary.OneTckNum >= 1 && summary.OneTckPay >= 13 && summary.tckOutNum >= summary.OneTckNum);
            Assert.True(dal.AddCityTmp(summary));
            Assert.Equal(summary.DealEndTm, dal.CityTmpTckGetInfo().DealBgnTm);
        }

        [Fact]
        public void InnerAreaRecordsAreReportedMarkedAndSettled()
        {
            DateTime day = Day(), end = day.AddDays(1), at = day.AddHours(8);
            string user = Short("U"), serial = Db.Key("S"), plate = Db.Key("粤"), columns = "cd_id, serialNum, inCarNo, inTm, cashierCode, realPay, dealTag";
            Ins("TmpCdInOutInforTemp", columns, Db.Key(), serial, plate, at, user, 6m, 1);
            Ins("TmpCdInOutInforTemp", columns, Db.Key(), Db.Key(), plate, at, user, 0m, 0);
            Assert.Equal(2, dal.TmpCdInOutInforTemp(day, end, user, plate.Substring(2), 2, "").Rows.Count);
            Assert.Equal(serial, One(dal.TmpCdInOutInforTemp(day, end, user, "", 1, ""))["serialNum"]);
            Assert.Empty(dal.TmpCdInOutInforTemp(day, end, user, "", 2, "none").Rows);
            Assert.True(dal.updateTmpCdInOutInforTempAcountTag("acc", 6m, serial));
            Assert.False(dal.updateTmpCdInOutInforTempAcountTag("acc", 6m, Db.Key()));
            Assert.True(dal.AccountTempToHis("boss", day, end, user, "", 1, ""));
            Assert.Equal(0, One(dal.TmpCdInOutInforTemp(day, end, user, "", 2, ""))["dealTag"]);
            DataRow his = One(dal.TmpCdInOutInforHis(day, end, user, "", 2, "", "boss", DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1)));
            Assert.Equal("acc", his["payAccount"]);
            Assert.Empty(dal.TmpCdInOutInforHis(day, end, user, "", 2, "", "boss", end, end).Rows);
            DataRow year = One(dal.TmpCdInOutInforYear(user, day, end, "", ""));
            Assert.Equal((2L, 6m), ((long)year["dealNum"], (decimal)year["realPay"]));
        }

        [Fact]
        public void PayStationCashReportsListTheDaysRecords()
        {
            DateTime day = Day(), end = day.AddDays(1);
            string dev = Short("D"), user = Short("U");
            var reports = new (string, Func<DateTime, DateTime, string, string, DataTable>)[] {
                ("add_coin_dev_info_tmp", dal.GetAddCoinReport), ("add_coin_dev_info_his", dal.GetAddCoinReportHis),
                ("add_cash_dev_info_tmp", dal.GetAddCashReport), ("add_cash_dev_info_his", dal.GetAddCashReportHis),
                ("clear_cash_dev_info_tmp", dal.GetClearCashReport), ("clear_cash_dev_info_his", dal.GetClearCashReportHis),
                ("clear_coin_dev_info_tmp", dal.GetClearCoinReport), ("clear_coin_dev_info_his", dal.GetClearCoinReportHis) };
            foreach (var (table, read) in reports)
            {
                Ins(table, "uCode, devAdr, dealMon, dealTm", user, dev, 7m, day.AddHours(9));
                Assert.Equal(7m, One(read(day, end, user, dev))["dealMon"]);
                Assert.Empty(read(day, end, Short("U"), dev).Rows);
            }
            Ins("paystation_now_changecash", "PayStationID, CashOut_5", dev, 4);
            Ins("paystation_now_receivecash", "PayStationID, CashIn_5", dev, 3);
            Assert.Equal(4, One(dal.GetPaystationChange(dev))["CashOut_5"]);
            Assert.Equal(3, One(dal.GetPaystationReceive(dev))["CashIn_5"]);
        }

        [Fact]
        public void DailyDealReportsAndTheTablesBuiltFromThem()
        {
            DateTime day = Day(), end = day.AddDays(1), at = day.AddHours(11);
            string cd = Db.Key("C"), date = day.ToString("yyyy-MM-dd");
            Ins("AddMonToTmpDealTemp", "cd_id, addMonReal, Remark, AddMsg", cd, 8m, "100", at);
            Ins("AddMonToTmpDealTemp", "cd_id, addMonReal, Remark, AddMsg", cd, 9m, "0", at);
            Ins("AddMonToTmpDealHis", "id, cd_id, addMonReal, Remark, AddMsg", Random.Shared.Next(), cd, 5m, "2", at);
            Assert.Equal(8m, One(dal.Gettdayinfo(day, end))["realMon"]);
            Assert.Equal(5m, One(dal.Gettdayinfohis(day, end))["realMon"]);
            Assert.Equal(8m, One(dal.GetDayDetails(day, end, cd).Tables[0])["addMonReal"]);
            Assert.Equal(2, dal.AddAddmonReport(date));
            Assert.Equal(2, dal.AddAddmonReport(date));
            Assert.Equal(2, dal.GetDayDetailshis(day, end, cd).Tables[0].Rows.Count);
            Assert.Empty(dal.GetDayDetailshis(day, end, Db.Key()).Tables[0].Rows);
            Assert.Equal(2, dal.AddAddmonDayReport(date));
            Assert.Equal(new[] { 8m, 5m }, dal.GettdayinfohisAll(day, end).Rows.Cast<DataRow>().Select(r => (decimal)r["realMon"]));
        }

        [Fact]
        public void EntranceExitCountsTheDayOnceOrAgainWhenForced()
        {
            DateTime day = Day();
            string date = day.ToString("yyyy-MM-dd");
            Ins(Tmp, "cd_id, inTm, outTm", Db.Key(), day.AddHours(8), day.AddHours(9));
            Ins("MonCdInOutInfoTemp", "cdId, inTm", Db.Key(), day.AddHours(8));
            Assert.False(dal.Exists(date));
            Assert.Equal(2, dal.AddEntranceExit(date));
            Assert.True(dal.Exists(date));
            Assert.Equal(0, dal.AddEntranceExit(date));
            DataRow eight = One(dal.GetDailyEntranceExitReport(date, 0).Tables[0]);
            Assert.Equal((8, 2), ((int)eight["hours"], (int)eight["num"]));
            Ins(Tmp, "cd_id, inTm", Db.Key(), day.AddHours(10));
            Assert.Equal(3, dal.AddEntranceExitForce(date));
            Assert.Equal(2, dal.GetDailyEntranceExitReport(date, 0).Tables[0].Rows.Count);
            Assert.Single(dal.GetDailyEntranceExitReport(date, 1).Tables[0].Rows);
        }

        [Fact]
        public void HandoversOfTheWindowAndOfTheDay()
        {
            DateTime day = Day();
            string user = Short("U"), pc = Db.Key("PC");
            int id = new ChgeUserInfo().Add(new M.ChgeUserInfo { userCode = user, loginTm = day.AddHours(8), chgeTm = day.AddHours(16), pcAdr = pc, tmpCdRealMon = 30m }, 1);
            Assert.Equal(30m, One(dal.GetDailyReport(day, day.AddDays(1), user).Tables[0])["tmpCdRealMon"]);
            Assert.Empty(dal.GetDailyReport(day, day.AddDays(1), Short("U")).Tables[0].Rows);
            Assert.Equal(id, One(dal.prt_LCReport(day.AddHours(3), pc))["id"]);
            Assert.Empty(dal.prt_LCReport(day.AddDays(1), pc).Rows);
        }

        [Fact]
        public void TemporaryCardsAreBandedByHowOftenTheyCameIn()
        {
            DateTime day = Day();
            string cd = Db.Key("C");
            for (int i = 1; i <= 3; i++)
            {
                Ins(Tmp, "cd_id, inTm", cd, day.AddHours(i));
            }
            Ins("TmpCdInOutInfoHis", "cd_id, inTm", cd, day.AddHours(5));
            Assert.Equal(4L, One(dal.GetDayTmpcount(day, day.AddDays(1), cd, 2, 5).Tables[0])["inNum"]);
            Assert.Empty(dal.GetDayTmpcount(day, day.AddDays(1), cd, 5, 9).Tables[0].Rows);
        }

        [Fact]
        public void CheckoutReportsReconcileEtcLongPayAndBankCards()
        {
            DateTime day = Day(), end = day.AddDays(1);
            string card = Db.Key("E"), cd = Db.Key("C"), trace = Db.Key("T"), account = Db.Key("A");
            Ins("CarParkConsumptionReq", "Id, CardId, ExitTime, isUpload", Db.Key(), card, day.AddHours(9).ToString("yyyy-MM-dd HH:mm:ss"), 1);
            Assert.Single(dal.GetETCCheckout(day, end, card, 1).Tables[0].Rows);
            Assert.Single(dal.GetETCCheckout(day, end, card, 2).Tables[0].Rows);
            Assert.Empty(dal.GetETCCheckout(day, end, card, 0).Tables[0].Rows);
            Ins(Tmp, "cd_id, payTm, realPay, payTag", cd, day.AddHours(9), 4m, 3);
            Assert.Equal(4m, One(dal.GetDragonCheckout(day, end, cd, 3).Tables[0])["realPay"]);
            Assert.Empty(dal.GetDragonCheckout(day, end, cd, 4).Tables[0].Rows);
            Ins("AddMonToTmpDealTemp", "cd_id, addMonReal, Remark, AddMsg", cd, 6m, "3", day.AddHours(10));
            Ins("Unionpayinfo", "PosTraceNumber, AddMonId", trace, Db.Scalar("select max(id) from AddMonToTmpDealTemp where cd_id=@p0", cd));
            Assert.Equal(6m, One(dal.GetUnionpayCheckout(day, end, cd, 0).Tables[0])["addMonReal"]);
            Assert.Empty(dal.GetUnionpayCheckout(day, end, cd, 1).Tables[0].Rows);
            Assert.Single(Rows(dal.GetUnionPayInfo().Tables[0], "PosTraceNumber", trace));
            Ins("unionpayaccountinfo", "Account", account);
            Assert.Single(Rows(dal.GetUnionPayAccount().Tables[0], "Account", account));
        }

        [Fact]
        public void AcsReportTakesEntriesOrExitsOfTheCardKind()
        {
            DateTime day = Day(), end = day.AddDays(1);
            string cd = Db.Key("C");
            Ins("AllCdInfo", "cdId, cdKdTag", cd, 4);
            Ins(Tmp, "cd_id, inTm, outTm", cd, day.AddHours(8), end.AddHours(8));
            Ins("TmpCdInOutInfoHis", "cd_id, inTm, outTm", cd, day.AddHours(8), day.AddHours(20));
            Assert.Single(dal.prt_ACSReport(day, end, 1, 4, cd).Rows);
            Assert.Empty(dal.prt_ACSReport(day, end, 1, 5, cd).Rows);
            Assert.Empty(dal.prt_ACSReport(day, end, 2, 0, cd).Rows);
            Assert.Single(dal.prt_ACSReportHis(day, end, 2, 0, cd.Substring(3)).Rows);
        }

        [Fact]
        public void PrintoutsSumAndListTheDaysChargesEntriesAndExits()
        {
            DateTime day = Day(), end = day.AddDays(1), at = day.AddHours(9);
            string pc = Db.Key("PC"), lane = Db.Key("L"), user = Db.Key("U");
            foreach (string table in new[] { Tmp, "TmpCdInOutInfoHis" })
            {
                Ins(table, "cd_id, inTm, inDevAdr, outTm, outDevAdr, payTm, payPcAdr, cashierCode, realPay", Db.Key(), at, lane, at.AddHours(1), lane, at, pc, user, 4m);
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
            Assert.Empty(dal.prt_SRReport(day, end, Db.Key()).Rows);
        }

        [Fact]
        public void InvoiceReportListsTheInvoicesOfThePayStation()
        {
            DateTime day = Day();
            string serial = Db.Key("S"), station = Short("PS");
            Ins("AddMonToTmpDealTemp", "serialNum, cd_id, addMonReal, Remark, AddMsg, AddMsg1", serial, "c", 9m, "2", day, station);
            Ins("Invoice_UserInfo", "InvoiceNo, PaySerialNum, CTime", Db.Key(), serial, day.AddHours(1));
            Assert.Equal(9m, One(dal.InvoiceReport(day, day.AddDays(1), station))["addMonReal"]);
            Assert.Empty(dal.InvoiceReport(day, day.AddDays(1), Short("PS")).Rows);
        }
    }
}
