using System;
using System.Data;
using System.Linq;
using MySqlDAL.businessSetting;
using M = PMS.Model.businessSetting;
using Xunit;

namespace MySqlDAL.Tests
{
    public class CouponBscInfoTests
    {
        private readonly CouponBscInfo coupons = new CouponBscInfo();

        /// <summary>A coupon type of a new name (10 characters, as the shortest parameter takes); returns its id.</summary>
        private int NewType(out string name, string typeC = "T1")
        {
            name = Db.Key("C").Substring(0, 10);
            Assert.Equal(0, coupons.Add(new M.CouponBscInfo { name = name, SendCompany = "S", Price = 5.5m, Time = 60,
                Addmsg3 = 2, code = "123", IsFreeAll = true, rateId = 3, TotalTime = 90, DiscountID = "D" + name, typeC = typeC,
                valueC = "10", StartTm = new DateTime(2020, 1, 2, 3, 4, 5), EndTm = new DateTime(2030, 1, 1) }));
            return coupons.GetModelByname(name).id;
        }

        private string NewVoucher(int type, DateTime printed)
        {
            string number = Db.Key("N");
            Assert.True(coupons.AddDiscount(new M.DiscountInfo { DiscountRateID = type, DiscountNumber = number, PrintTm = printed, AddMsg1 = "a" }) > 0);
            return number;
        }

        [Fact]
        public void CouponTypeAddFindUpdateDelete()
        {
            int id = NewType(out string name);
            Assert.True(coupons.Exists(name));
            Assert.True(coupons.Exists(id));
            Assert.True(coupons.GetMaxId() >= id);
            var model = coupons.GetModel(id);
            Assert.Equal(5.5m, model.Price);
            Assert.Equal(2, model.Addmsg3);
            Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5), model.StartTm);
            Assert.Equal("0", model.Status);
            model.Price = 7m;
            model.SendCompany = "S2";
            Assert.Equal(0, coupons.Update(model));
            Assert.Equal(7m, coupons.GetModel(0, "D" + name).Price);
            Assert.Equal("S2", coupons.GetModel(id, "").SendCompany);
            Assert.Equal(0, coupons.Delete(id));
            Assert.Equal(1, coupons.Delete(id));
            Assert.Equal(1, coupons.Update(model));
            Assert.Null(coupons.GetModel(id));
            Assert.Null(coupons.GetModelByname(name));
            Assert.False(coupons.Exists(id));
        }

        [Fact]
        public void ExistTellsWhetherANameIsFreeForTheRecord()
        {
            int id = NewType(out string name);
            Assert.True(coupons.Exist(name, id));
            Assert.False(coupons.Exist(name, id + 1));
            Assert.True(coupons.Exist(Db.Key("F").Substring(0, 10), id));
        }

        [Fact]
        public void CouponTypeLists()
        {
            int id = NewType(out string name);
            Func<DataSet, DataRow> mine = ds => ds.Tables[0].Rows.Cast<DataRow>().Single(r => r["name"].ToString() == name);
            Assert.Equal(id, Convert.ToInt32(mine(coupons.GetList())["id"]));
            Assert.Equal("P1", mine(coupons.GetListByParkID("P1"))["ParkID"]);
            mine(coupons.GetDistinctList());
            Assert.Equal(id, Convert.ToInt32(mine(coupons.GetListbyname(name))["id"]));
        }

        [Fact]
        public void CodeUsageAndPrintOfACouponType()
        {
            int id = NewType(out string name);
            Assert.Equal("123", coupons.GetCodeByName(name));
            Assert.Equal("0", coupons.GetCodeByName(Db.Key("X").Substring(0, 10)));
            Assert.False(coupons.ExistPrint(id));
            string number = NewVoucher(id, DateTime.Now);
            Assert.True(coupons.ExistPrint(id));
            Assert.Equal(0, coupons.GetuseState(id));
            Assert.True(coupons.UpdateDiscount(number));
            Assert.Equal(1, coupons.GetuseState(id));
        }

        [Fact]
        public void VouchersIssueClaimUseListAndDelete()
        {
            string typeC = Db.Key("T");
            int id = NewType(out string name, typeC);
            DateTime day = new DateTime(2011, 3, 4, 5, 6, 7);
            string number = NewVoucher(id, day);
            NewVoucher(id, day.AddHours(1));
            M.DiscountInfo model = coupons.GetDiscountModel(number);
            Assert.Equal(id, model.DiscountRateID);
            Assert.Equal(day, model.PrintTm);
            Assert.Equal("a", model.AddMsg1);
            Assert.Null(coupons.GetDiscountModel(Db.Key()));
            Assert.Equal(0, coupons.UpdateDiscount(number, "粤A12345"));
            Assert.Equal(1, coupons.UpdateDiscount(number, "粤A12345"));
            Assert.True(coupons.UpdateDiscount(number));
            Assert.False(coupons.UpdateDiscount(number));
            DataSet page = coupons.GetDiscountList(0, day.AddDays(-1), day.AddDays(1), typeC, 1, 1);
            Assert.Single(page.Tables[0].Rows);
            Assert.Equal(1L, Convert.ToInt64(page.Tables[1].Rows[0][0]));
            Assert.Equal(number, coupons.GetDiscountList(1, day.AddDays(-1), day.AddDays(1), typeC, 1, 10).Tables[0].Rows[0]["DiscountNumber"]);
            Assert.True(coupons.DeleteDiscount(id));
            Assert.False(coupons.DeleteDiscount(id));
            Assert.Null(coupons.GetDiscountModel(number));
        }

        [Fact]
        public void VoucherValidityIsExtendedAndResetAtStart()
        {
            string number = NewVoucher(NewType(out string name), DateTime.Now);
            Assert.Equal(1, coupons.UpdateSmTm(number, 30));
            Assert.Equal(0, coupons.UpdateSmTm(Db.Key(), 30));
            Assert.Equal(30, Convert.ToInt32(Db.Scalar("select SmTm from DiscountInfo where DiscountNumber=@p0", number)));
            Assert.True(coupons.ResetSmtm() >= 1);
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select SmTm from DiscountInfo where DiscountNumber=@p0", number)));
        }

        [Fact]
        public void TicketRedeemsItsVoucherOnce()
        {
            string tck = Db.Key("K"), discountId = Db.Key("D");
            Db.Scalar("insert into couponbscinfo_trans (DiscountID, TckCode, Status) values (@p0, @p1, 0)", discountId, tck);
            Assert.Equal(discountId, coupons.GetTckDiscountModel(tck));
            Assert.True(coupons.UpdateCouponStatusAPP(discountId));
            Assert.Equal("", coupons.GetTckDiscountModel(tck));
            Assert.False(coupons.UpdateCouponStatusAPP(discountId));
        }
    }

    public class CouponBargainInfoHisTests
    {
        private readonly CouponBargainInfoHis his = new CouponBargainInfoHis();

        [Fact]
        public void SaleHistoryAddFindUpdateDelete()
        {
            string serial = Db.Key("S");
            var model = new M.CouponBargainInfoHis { serialNum = serial, tckCode = "K1", name = "n", CouponNum = "3", Price = 2.5m, TotalMoney = 7.5m,
                statDate = new DateTime(2012, 5, 6, 7, 8, 9), AddMsg2 = "m2" };
            his.Add(model);
            Assert.True(his.Exists(serial));
            Assert.Equal(7.5m, his.GetModel(serial).TotalMoney);
            Assert.Equal(new DateTime(2012, 5, 6, 7, 8, 9), his.GetModel(serial).statDate);
            model.CouponNum = "4";
            model.AddMsg2 = "m3";
            his.Update(model);
            Assert.Equal("m3", his.GetModel(serial).AddMsg2);
            Assert.Equal("4", his.GetList("serialNum='" + serial + "'").Tables[0].Rows[0]["CouponNum"]);
            Assert.Single(his.GetList(5, "serialNum='" + serial + "'", "statDate").Tables[0].Rows);
            his.Delete(serial);
            Assert.False(his.Exists(serial));
            Assert.Null(his.GetModel(serial));
        }
    }

    public class CouponBargainInfoTempTests
    {
        private readonly CouponBargainInfoTemp temp = new CouponBargainInfoTemp();

        private static M.CouponBargainInfoTemp Coupon(string serial, int addMonId = 0)
        {
            return new M.CouponBargainInfoTemp { serialNum = serial, tckCode = "K", name = "n", CouponNum = 2, Price = 1.5m, TotalMoney = 3m,
                DealTime = new DateTime(2013, 1, 1), StatTag = 2, AddMsg2 = "m", CouponId = 7, AddMonId = addMonId, ParkID = "P" };
        }

        [Fact]
        public void ThreeWaysToAddACoupon()
        {
            string serial = Db.Key("S");
            Assert.Equal(1, temp.AddCoupon(Coupon(serial)));
            Assert.Equal(1, temp.AddTwo(Coupon(serial)));
            Assert.True(temp.Add(Coupon(serial)));
            DataRow[] rows = temp.GetListbySeriNum(serial).Tables[0].Rows.Cast<DataRow>().ToArray();
            Assert.Equal(3, rows.Length);
            Assert.Equal("P", rows[0]["parkid"]);
            Assert.Equal(3m, rows[1]["TotalMoney"]);
            Assert.Equal(2, rows[2]["StatTag"]);
        }

        [Fact]
        public void CouponsFoundByTopUpAndByFilter()
        {
            string serial = Db.Key("S");
            int addMonId = Random.Shared.Next(1, int.MaxValue);
            Assert.Empty(temp.GetListByAddMonId(addMonId).Tables[0].Rows);
            temp.AddCoupon(Coupon(serial, addMonId));
            Assert.Equal(serial, temp.GetListByAddMonId(addMonId).Tables[0].Rows[0]["serialNum"]);
            Assert.Equal(1.5m, temp.GetList("serialNum='" + serial + "'").Tables[0].Rows.Cast<DataRow>().Single()["Price"]);
        }

        [Fact]
        public void CouponMarkedPrintedThenDeleted()
        {
            string serial = Db.Key("S");
            temp.AddTwo(Coupon(serial));
            int id = Convert.ToInt32(temp.GetListbySeriNum(serial).Tables[0].Rows[0]["id"]);
            Assert.Equal(1, temp.UpdateById(id));
            Assert.Equal(1, temp.GetListbySeriNum(serial).Tables[0].Rows[0]["StatTag"]);
            Assert.Equal(1, temp.DeleteById(id));
            Assert.Equal(0, temp.DeleteById(id));
            Assert.Empty(temp.GetListbySeriNum(serial).Tables[0].Rows);
        }
    }

    public class TradeCompanySqlHandleTests
    {
        private readonly TradeCompanySqlHandle companies = new TradeCompanySqlHandle();

        private string NewCompany()
        {
            string code = Db.Key("T").Substring(0, 10);
            Assert.True(companies.Add(new M.TradeCompany { code = code, name = "n", phone = "1", address = "a", getDiscount = 0.9m, discountReel = 2 }) > 0);
            return code;
        }

        [Fact]
        public void DistributorAddFindUpdateDelete()
        {
            string code = NewCompany();
            Assert.True(companies.Exists(code));
            M.TradeCompany model = companies.GetModel(code);
            Assert.Equal(0.9m, model.getDiscount);
            model.phone = "2";
            Assert.Equal(1, companies.Update(model));
            Assert.Equal("2", companies.GetModel(code).phone);
            string where = "code='" + code + "'";
            Assert.Single(companies.GetList(where).Tables[0].Rows);
            Assert.Single(companies.GetList(1, where, "id").Tables[0].Rows);
            Assert.Contains(companies.GetList().Tables[0].Rows.Cast<DataRow>(), r => r["code"].ToString() == code);
            Assert.Equal(1, companies.Delete(model.id));
            Assert.Equal(0, companies.Delete(model.id));
            Assert.False(companies.Exists(code));
            Assert.Null(companies.GetModel(code));
        }

        [Fact]
        public void TopUpRaisesAndPaymentLowersTheBalance()
        {
            string code = NewCompany();
            Assert.Equal(1, companies.AddTradeCompanyMon(code, 100m));
            Assert.Equal(100m, companies.GetModel(code).leftMon);
            Assert.Equal(1, companies.PayTradeCompanyMon(code, 30m));
            Assert.Equal(70m, companies.GetModel(code).leftMon);
            Assert.Equal(0, companies.PayTradeCompanyMon(Db.Key(), 30m));
        }

        [Fact]
        public void TrialVouchersAddUp()
        {
            string code = NewCompany();
            Assert.Equal(1, companies.AddDiscountReel(code, 5));
            Assert.Equal(7, companies.GetModel(code).discountReel);
        }
    }

    public class TradeCompanyAddMonTempSqlHandleTests
    {
        [Fact]
        public void TopUpRecordAddedAndDeleted()
        {
            var handle = new TradeCompanyAddMonTempSqlHandle();
            string code = Db.Key("T").Substring(0, 10);
            int id = handle.Add(new M.TradeCompanyAddMonTemp { tcCode = code, addMon = 100m, presentPay = 10m, realPay = 90m, cashierCode = "c", statTag = 1 });
            Assert.Equal(90m, Db.Scalar("select realPay from TradeCompanyAddMonTemp where id=@p0 and tcCode=@p1", id, code));
            Assert.Equal(1, handle.Delete(id));
            Assert.Equal(0, handle.Delete(id));
        }
    }

    public class TradeCompanyDiscountReelSqlHandleTests
    {
        [Fact]
        public void TrialVoucherAddedAndDeleted()
        {
            var handle = new TradeCompanyDiscountReelSqlHandle();
            string drCode = Db.Key("R");
            int id = handle.Add(new M.TradeCompanyDiscountReel { drCode = drCode, tcCode = "t", endTime = new DateTime(2030, 1, 1), discount = 5m, userCode = "u" });
            Assert.Equal(drCode, Db.Scalar("select drCode from TradeCompanyDiscountReel where id=@p0", id));
            handle.Delete(id, drCode);
            Assert.Null(Db.Scalar("select drCode from TradeCompanyDiscountReel where id=@p0", id));
        }
    }

    [Collection("RateLinks")]
    public class RateInfoList1SqlHandleTests
    {
        private readonly RateInfoList1SqlHandle rules = new RateInfoList1SqlHandle();

        internal static int NewRule(out string name, string park = "P")
        {
            name = Db.Key("R").Substring(0, 10);
            return new RateInfoList1SqlHandle().Add(new M.RateInfoList1 { name = name, freeTm = 15, fstDayMon = 2.5f, thenDayMon = 1f, maxMon = 20f, isMaxMon = 1, ParkID = park });
        }

        [Fact]
        public void RuleAddFindUpdateList()
        {
            string park = Db.Key("P");
            int id = NewRule(out string name, park);
            Assert.True(rules.Exists(name));
            M.RateInfoList1 model = rules.GetModel(id);
            Assert.Equal(2.5f, model.fstDayMon);
            Assert.Equal(id.ToString(), model.RateOneID);
            Assert.Equal(park, model.ParkID);
            model.thenDayMon = 3f;
            Assert.True(rules.Update(model));
            Assert.True(rules.Update(model));
            Assert.Equal(3f, rules.GetModel(id).thenDayMon);
            Assert.False(rules.Update(new M.RateInfoList1 { id = -1 }));
            Assert.Contains(rules.GetList().Tables[0].Rows.Cast<DataRow>(), r => (int)r["id"] == id);
            Assert.Equal(id, rules.GetListByParkID(park).Tables[0].Rows.Cast<DataRow>().Single()["id"]);
        }

        [Fact]
        public void DeleteKeepsALinkedRuleAndDropsAFreeOne()
        {
            int linked = NewRule(out string a), free = NewRule(out string b);
            new RateInfoList2SqlHandle().Add(new M.RateInfoList2 { rate1_id = free, bgnTm = "00:00", overTm = "12:00" });
            Db.Scalar("insert into T_PAK_Rate_ToSecRate (RateOneID_SecID, RateOneID) values (@p0, @p1)", Db.Key(), linked.ToString());
            try
            {
                Assert.Equal(0, rules.Delete(linked));
                Assert.NotNull(rules.GetModel(linked));
                Assert.Equal(1, rules.Delete(free));
                Assert.Null(rules.GetModel(free));
                Assert.Empty(new RateInfoList2SqlHandle().GetList(free).Tables[0].Rows);
            }
            finally
            {
                Db.Scalar("delete from T_PAK_Rate_ToSecRate where RateOneID=@p0", linked.ToString());
            }
        }

        [Fact]
        public void CloudRulesKeepTheirRateOneID()
        {
            string cloudId = Db.Key("C");
            var model = new M.RateInfoList1 { name = Db.Key("R"), RateOneID = cloudId, Status = 1, freeTimeCalType = 2, timePoint = "08:00", calWithFirstPeriod = 1, ParkID = "P" };
            int id = rules.RateInfoList1_ADD_Cloud_Tao(model);
            M.RateInfoList1 loaded = rules.GetModel(id);
            Assert.Equal(2, loaded.freeTimeCalType);
            Assert.Equal("08:00", loaded.timePoint);
            Assert.Equal(1, loaded.calWithFirstPeriod);
            Assert.Equal(id, rules.GetModelRateOneID(cloudId));
            model.RateOneID = Db.Key("C");
            Assert.Equal(rules.RateInfoList1_ADD_Cloud_Tao_WBM(model), rules.GetModelRateOneID(model.RateOneID));
            Assert.Equal(0, rules.GetModelRateOneID(Db.Key()));
        }

        [Fact]
        public void IdsAndNamesLookedUp()
        {
            int id = NewRule(out string name);
            Assert.Equal(id, rules.GetId(name));
            Assert.Equal(name, rules.GetName(id));
            Assert.True(int.Parse(rules.GetTopId()) > 0);
            string cloudId = Db.Key("C");
            int special = new SpecialRateInfoOneSqlHandle().SpecialRateInfoOne_ADD_Cloud_Tao(new M.SpecialRateInfoOne { name = "s", RateOneID = cloudId });
            Assert.Equal(special, rules.GetModelSpecialRateOneID(cloudId));
            Assert.Equal(0, rules.GetModelSpecialRateOneID(Db.Key()));
        }

        [Fact]
        public void SecondLevelLinksNameBothRules()
        {
            int sec = NewRule(out string secName), one = NewRule(out string oneName);
            Db.Scalar("insert into T_PAK_Rate_ToSecRate (RateOneID_SecID, RateOneID) values (@p0, @p1)", sec.ToString(), one.ToString());
            try
            {
                DataRow row = rules.GetListSecRate(sec.ToString()).Tables[0].Rows.Cast<DataRow>().Single();
                Assert.Equal(secName, row["secName"]);
                Assert.Equal(oneName, row["oneName"]);
            }
            finally
            {
                Db.Scalar("delete from T_PAK_Rate_ToSecRate where RateOneID_SecID=@p0", sec.ToString());
            }
        }
    }

    public class RateInfoList2SqlHandleTests
    {
        private readonly RateInfoList2SqlHandle bands = new RateInfoList2SqlHandle();

        private int Band(int rule, string bgn, string end)
        {
            return bands.Add(new M.RateInfoList2 { rate1_id = rule, bgnTm = bgn, overTm = end, baseTm = 60, baseMon = 5f, addTm = 30, addMon = 2f, maxMon = 30f, isMaxMon = 1 });
        }

        [Fact]
        public void BandAddFindUpdateDelete()
        {
            int rule = RateInfoList1SqlHandleTests.NewRule(out string name), id = Band(rule, "08:00", "12:00");
            Assert.True(bands.Exists(rule, "08:00", "12:00"));
            Assert.False(bands.Exists(rule, "08:00", "13:00"));
            M.RateInfoList2 model = bands.GetModel(id);
            Assert.Equal(5f, model.baseMon);
            model.addMon = 3f;
            Assert.True(bands.Update(model));
            Assert.Equal(3f, bands.GetList(rule).Tables[0].Rows.Cast<DataRow>().Single()["addMon"]);
            Assert.Equal(0, bands.Delete(id));
            Assert.Equal(1, bands.Delete(id));
            Assert.Null(bands.GetModel(id));
        }

        [Fact]
        public void CloudBandsAdded()
        {
            int rule = RateInfoList1SqlHandleTests.NewRule(out string name);
            var model = new M.RateInfoList2 { rate1_id = rule, bgnTm = "00:00", overTm = "23:59", RateOneID = "c", addTwoTm = 10, addTwoMon = 1.5f, freeTime = 5 };
            M.RateInfoList2 loaded = bands.GetModel(bands.RateInfoList2_ADD_Cloud_Tao(model));
            Assert.Equal(1.5f, loaded.addTwoMon);
            Assert.Equal(5, loaded.freeTime);
            Assert.Equal(1, bands.RateInfoList2_ADD_Cloud_Tao_WBM(model));
            Assert.Equal(2, bands.GetList(rule).Tables[0].Rows.Count);
        }

        [Fact]
        public void EntryTimeFindsItsBandAlsoOverMidnight()
        {
            int rule = RateInfoList1SqlHandleTests.NewRule(out string name), day = Band(rule, "08:00", "22:00"), night = Band(rule, "22:00", "08:00");
            Assert.Equal(day, bands.GetInTime(rule, "2020-01-01 09:30:00").id);
            Assert.Equal(night, bands.GetInTime(rule, "2020-01-01 03:00:00").id);
            Assert.Equal(30f, bands.GetInTime(rule, "23:00").maxMon);
            Assert.Null(bands.GetInTime(rule + 1000000, "09:30"));
        }
    }

    [Collection("RateLinks")]
    public class SpecialRateInfoOneSqlHandleTests
    {
        private readonly SpecialRateInfoOneSqlHandle rules = new SpecialRateInfoOneSqlHandle();

        internal static int NewRule(out string name)
        {
            name = Db.Key("S").Substring(0, 10);
            return new SpecialRateInfoOneSqlHandle().Add(new M.SpecialRateInfoOne { name = name, freeTm = 10, fstDayMon = 4f, thenDayMon = 2f, isForBuss = 1 });
        }

        [Fact]
        public void SpecialRuleAddFindUpdateDelete()
        {
            int id = NewRule(out string name);
            new SpecialRateOneConnInfoSqlHandle().Add(new M.SpecialRateOneConnInfo { father_id = id, perTm = 60, perMon = 1f, perOrder = 1 });
            Assert.True(rules.Exists(name));
            M.SpecialRateInfoOne model = rules.GetModel(id);
            Assert.Equal(4f, model.fstDayMon);
            model.promotion = 0.5f;
            Assert.True(rules.Update(model));
            Assert.Equal(0.5f, rules.GetList(1, "id=" + id, "id").Tables[0].Rows[0]["promotion"]);
            Assert.Contains(rules.GetList().Tables[0].Rows.Cast<DataRow>(), r => (int)r["id"] == id);
            Assert.Equal(1, rules.Delete(id));
            Assert.Null(rules.GetModel(id));
            Assert.Empty(new SpecialRateOneConnInfoSqlHandle().GetList(id).Tables[0].Rows);
        }

        [Fact]
        public void IdAndNameLookedUp()
        {
            int id = NewRule(out string name);
            Assert.Equal(id.ToString(), rules.GetId(name));
            Assert.Equal(name, rules.GetName(id.ToString()));
        }

        [Fact]
        public void CloudAddsKeepRateOneIDAlsoOfALoadedRule()
        {
            string park = Db.Key("P");
            var model = new M.SpecialRateInfoOne { name = Db.Key("S"), RateOneID = Db.Key("C"), Status = 1, ParkID = park };
            int id = rules.SpecialRateInfoOne_ADD_Cloud_Tao(model);
            Assert.True(rules.SpecialRateInfoOne_ADD_Cloud_Tao_WBM(model) > id);
            Assert.Equal(2, rules.GetListByParkID(park).Tables[0].Rows.Count);
            int copy = rules.SpecialRateInfoOne_ADD_Cloud_Tao(rules.GetModel(id));
            Assert.Equal(id.ToString(), Db.Scalar("select RateOneID from SpecialRateInfoOne where id=@p0", copy));
        }
    }

    public class SpecialRateOneConnInfoSqlHandleTests
    {
        private readonly SpecialRateOneConnInfoSqlHandle periods = new SpecialRateOneConnInfoSqlHandle();

        [Fact]
        public void PeriodAddFindUpdateDelete()
        {
            int rule = SpecialRateInfoOneSqlHandleTests.NewRule(out string name);
            var model = new M.SpecialRateOneConnInfo { father_id = rule, perTm = 60, perMon = 1.5f, perOrder = 1 };
            model.id = periods.Add(model);
            Assert.True(periods.Exists(rule, 1));
            Assert.False(periods.Exists(rule, 2));
            model.perMon = 2f;
            Assert.True(periods.Update(model));
            Assert.Equal(2f, periods.GetList(rule).Tables[0].Rows[0]["perMon"]);
            Assert.Single(periods.GetList(5, "father_id=" + rule, "perOrder").Tables[0].Rows);
            Assert.Equal(0, periods.Delete(model.id));
            Assert.Equal(1, periods.Delete(model.id));
        }

        [Fact]
        public void CloudPeriodsAdded()
        {
            int rule = SpecialRateInfoOneSqlHandleTests.NewRule(out string name);
            var model = new M.SpecialRateOneConnInfo { father_id = rule, perTm = 30, perMon = 1f, perOrder = 1, RateOneId = "c1" };
            Assert.True(periods.SpecialRateOneConnInfo_ADD_Cloud_Tao(model) > 0);
            model.perOrder = 2;
            Assert.Equal(1, periods.SpecialRateOneConnInfo_ADD_Cloud_Tao_WBM(model));
            DataTable list = periods.GetList(rule).Tables[0];
            Assert.Equal(2, list.Rows.Count);
            Assert.Equal("c1", list.Rows[1]["RateOneId"]);
        }
    }
}
