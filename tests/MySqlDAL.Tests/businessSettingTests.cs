/*
 * Integration tests for the business-setting data handles, run against the live MySQL databases
 * that the Db fixture points DbHelperMySQL at, with one xUnit class per handle. Each test makes
 * its own rows from fresh Db.Key values and then checks the return codes, DataSets and models the
 * handle gives back. Static factories such as Card and NewRule are shared between classes, so
 * cards or rules made in one class feed the kind, band and link tests of another.
 * RateInfoList1SqlHandleTests and SpecialRateInfoOneSqlHandleTests share the RateLinks collection,
 * so they never run at the same time as each other, and the monthly-card class runs in its own
 * collection with parallel runs turned off.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using MySqlDAL.businessSetting;
using Newtonsoft.Json.Linq;
using PMS.Model.Park_Carkit;
using Xunit;
using M = PMS.Model.businessSetting;
using T_PAK_MonthPackageInfo_AreaRule = PMS.Model.businessSetting.T_PAK_MonthPackageInfo_AreaRule;
using MonCdKdInfo = PMS.Model.businessSetting.MonCdKdInfo;
using MonCdBscInfo = PMS.Model.businessSetting.MonCdBscInfo;
using TmpCdKdInfo = PMS.Model.businessSetting.TmpCdKdInfo;
using TmpCdBscInfo = PMS.Model.businessSetting.TmpCdBscInfo;
using RestDayInfo = PMS.Model.businessSetting.RestDayInfo;
using NumCdKdInfo = PMS.Model.businessSetting.NumCdKdInfo;
using NumCdBscInfo = PMS.Model.businessSetting.NumCdBscInfo;
using ICInitInfoBusModel = PMS.Model.businessSetting.ICInitInfoBusModel;
using FeteDayInfo = PMS.Model.businessSetting.FeteDayInfo;
using AddMonCdKdInfo = PMS.Model.businessSetting.AddMonCdKdInfo;
using AddMonCdBscInfo = PMS.Model.businessSetting.AddMonCdBscInfo;
using ATmWork = PMS.Model.businessSetting.ATmWork;

namespace MySqlDAL.Tests
{
    /// <summary>
    /// ATmWork rows are found by name and by their begin and end times together. The test walks one
    /// row through add, lookup, update and delete, and checks the return code of each step.
    /// </summary>
    public class ATmWorkSqlHandleTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so each test gets its own
        /// handle.
        /// </summary>
        private readonly ATmWorkSqlHandle handle = new ATmWorkSqlHandle();

        [Fact]
        public void AddFindUpdateDelete()
        {
            // Db.Key("") is 12 hex digits with no prefix, and [..9] keeps the first nine. For
            // "3f9a0c1b2d4e" that gives the name "3f9a0c1b2".
            string name = Db.Key("")[..9];
            // The times are fixed: the shift runs from 2001-03-04 08:00 to 17:00, nine hours.
            // Because the name is unique, the lookups below still find only this row.
            DateTime bgn = new DateTime(2001, 3, 4, 8, 0, 0), end = bgn.AddHours(9);
            // Add returns the new row's id, which the later Update and Delete calls need.
            int id = handle.Add(new ATmWork { name = name, bgnTm = bgn, endtm = end });
            Assert.True(handle.Exists(name));
            // GetList filters on name, begin and end all at once. Its first row must be the row
            // just added.
            Assert.Equal(id, (int)handle.GetList(name, bgn, end).Tables[0].Rows[0]["id"]);
            // Update with the real id reports true and moves the end to 18:00. With id -1 it
            // reports false, so the result tells whether any row matched.
            Assert.True(handle.Update(new ATmWork { id = id, name = name, bgnTm = bgn, endtm = end.AddHours(1) }));
            Assert.False(handle.Update(new ATmWork { id = -1, name = name, bgnTm = bgn, endtm = end }));
            // GetModel matches the end time exactly. After the update, a lookup with the old 17:00
            // end finds nothing.
            Assert.Null(handle.GetModel(name, bgn, end));
            Assert.Equal(end.AddHours(1), handle.GetModel(name, bgn, end.AddHours(1)).endtm);
            // Delete returns 0 when it removes the row and 1 when it is called again for a row
            // that is gone. The test fixes this convention for this handle.
            Assert.Equal(0, handle.Delete(id));
            Assert.Equal(1, handle.Delete(id));
            Assert.False(handle.Exists(name));
        }
    }

    /// <summary>
    /// Prepaid cards are keyed by cdId and also found by cdNum. These tests cover the card row, its
    /// status and payment, and its device links.
    /// </summary>
    public class AddMonCdBscInfoSqlHandleTests
    {
        private readonly AddMonCdBscInfoSqlHandle handle = new AddMonCdBscInfoSqlHandle();

        /// <summary>
        /// This factory is internal static so that AddMonCdKdInfoSqlHandleTests can build a card of
        /// a real kind. Each call gets fresh cdId and cdNum keys and an 8-character plate.
        /// </summary>
        internal static M.AddMonCdBscInfo Card(int kind = 0)
        {
            // Both allAddMon and leftMon start at 100. StatusAndPayment derives its expected
            // balance from these numbers.
            return new AddMonCdBscInfo { cdId = Db.Key("S"), cdNum = Db.Key("N"), cdKdId = kind, name = "张三", carNum = Db.Key("")[..8],
                st_tm = new DateTime(2002, 1, 1), ov_tm = new DateTime(2003, 1, 1), cdStatus = "0", allAddMon = 100m, leftMon = 100m, cdTag = 2 };
        }

        [Fact]
        public void AddReadUpdateListDelete()
        {
            AddMonCdBscInfo card = Card();
            // Add reports 1 for one row written.
            Assert.Equal(1, handle.Add(card));
            // Exists matches on either key. The unused key is passed as an empty string, and both
            // ways find the card.
            Assert.True(handle.Exists(card.cdId, ""));
            Assert.True(handle.Exists("", card.cdNum));
            card.name = "李四";
            card.leftMon = 80.5m;
            // Update rewrites the name and the balance. Reading the card back proves both changes
            // stuck and that ov_tm kept its 2003-01-01 value.
            Assert.Equal(1, handle.Update(card));
            AddMonCdBscInfo read = handle.GetModel(card.cdId);
            Assert.Equal(("李四", 80.5m, new DateTime(2003, 1, 1)), (read.name, read.leftMon, read.ov_tm));
            Assert.Contains(handle.GetList().Tables[0].Rows.Cast<DataRow>(), r => (string)r["cdId"] == card.cdId);
            // The single-argument GetList takes a raw SQL condition. The key is put in single
            // quotes by concatenation; it holds only letters and hex digits.
            Assert.Single(handle.GetList("cdId='" + card.cdId + "'").Tables[0].Rows);
            // The three-argument overload takes a row count, a condition and an order column. With
            // a count of 1 it still returns this one card.
            Assert.Single(handle.GetList(1, "cdNum='" + card.cdNum + "'", "cdId").Tables[0].Rows);
            // On this handle Delete reports 1 for the row it removes, which differs from ATmWork.
            // The second argument is passed through as "c1".
            Assert.Equal(1, handle.Delete(card.cdId, "c1"));
            Assert.Null(handle.GetModel(card.cdId));
            // Once the row is gone, Update finds nothing to change and reports 0.
            Assert.Equal(0, handle.Update(card));
        }

        [Fact]
        public void StatusAndPayment()
        {
            AddMonCdBscInfo card = Card();
            handle.Add(card);
            // UpdateCdStatus reports true for an existing card and false for a key that matches no
            // card.
            Assert.True(handle.UpdateCdStatus(card.cdId, "1"));
            Assert.False(handle.UpdateCdStatus(Db.Key(), "1"));
            // A payment of 30 is taken from the card. The read below shows allPayMon 30 and
            // leftMon 100 - 30 = 70, and the status "1" set just before.
            Assert.Equal(1, handle.UpdateAddMonCdBscInfoMon(30m, card.cdId));
            AddMonCdBscInfo read = handle.GetModel(card.cdId);
            Assert.Equal(("1", 30m, 70m), (read.cdStatus, read.allPayMon, read.leftMon));
        }

        [Fact]
        public void DeleteAllDevicesOfACard()
        {
            string cdId = Db.Key("S");
            // Db.Scalar binds only @p0, and the statement uses it in both value rows. The result
            // is two device links, "1" and "2", for one card.
            Db.Scalar("insert into CdToDevInfo (cdId, devAdr) values (@p0, '1'), (@p0, '2')", cdId);
            // DeleteAllDev returns the number of links it removed: 2 the first time, then 0 when
            // none are left.
            Assert.Equal(2, handle.DeleteAllDev(cdId));
            Assert.Equal(0, handle.DeleteAllDev(cdId));
        }
    }

    /// <summary>
    /// Prepaid-card kinds. The tests cover the kind row, its lists in two languages, and the joined
    /// list of cards of a kind.
    /// </summary>
    public class AddMonCdKdInfoSqlHandleTests
    {
        private readonly AddMonCdKdInfoSqlHandle handle = new AddMonCdKdInfoSqlHandle();

        /// <summary>
        /// Single throws when the id is missing or appears twice. So this helper both finds the row
        /// and checks that it is there exactly once.
        /// </summary>
        private static DataRow Row(DataSet ds, int id)
        {
            return ds.Tables[0].Rows.Cast<DataRow>().Single(r => (int)r["id"] == id);
        }

        [Fact]
        public void KindLifecycleAndLanguageLists()
        {
            string name = Db.Key("")[..9];
            // getDiscount is a decimal, so 0.85 must come back exactly. feteDaySta 1 is the flag
            // the en list later turns into text.
            AddMonCdKdInfo kind = new AddMonCdKdInfo { name = name, feteDaySta = 1, getDiscount = 0.85m };
            // Add returns the new id, which is stored on the model so that Update and Delete can
            // use it.
            kind.id = handle.Add(kind);
            Assert.True(handle.Exists(name));
            Assert.Equal(0.85m, handle.GetModel(kind.id).getDiscount);
            kind.restDaySta = 1;
            Assert.Equal(1, handle.Update(kind));
            Assert.Equal(1, handle.GetModel(kind.id).restDaySta);
            Assert.Equal(name, Row(handle.GetList(), kind.id)["name"]);
            // The language overloads show flag columns as text. feteDaySta 1 is shown as "Yes" in
            // the en list, and restDaySta 1, set just before, is shown as the Chinese word for yes
            // in the zh list.
            Assert.Equal("Yes", Row(handle.GetList("en"), kind.id)["feteDaySta"]);
            Assert.Equal("是", Row(handle.GetList("zh"), kind.id)["restDaySta"]);
            Assert.Single(handle.GetList(5, "name='" + name + "'", "id").Tables[0].Rows);
            // Like ATmWork, Delete reports 0 for the removal and 1 on a repeat. After that,
            // GetModel finds nothing.
            Assert.Equal(0, handle.Delete(kind.id));
            Assert.Equal(1, handle.Delete(kind.id));
            Assert.Null(handle.GetModel(kind.id));
        }

        [Fact]
        public void CardsOfAKindByHolderAndPlate()
        {
            // A kind with only a name is enough to link a card to it through cdKdId.
            int kind = handle.Add(new AddMonCdKdInfo { name = Db.Key("")[..9] });
            AddMonCdBscInfo card = AddMonCdBscInfoSqlHandleTests.Card(kind);
            new AddMonCdBscInfoSqlHandle().Add(card);
            // GetList with a holder name, a plate and a language joins cards to their kind. Single
            // asserts that only this card matches.
            DataRow row = handle.GetList("张三", card.carNum, "en").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal((card.cdId, kind), ((string)row["cdId"], (int)row["cdKdId"]));
            // An empty holder name does not narrow the search, so the plate alone finds the card.
            Assert.Single(handle.GetList("", card.carNum, "zh").Tables[0].Rows);
            // A different holder with the same plate finds nothing, so both conditions must hold
            // when both are given.
            Assert.Empty(handle.GetList("李四", card.carNum, "zh").Tables[0].Rows);
        }
    }

    /// <summary>
    /// Rate bands of a prepaid kind. Each band covers StartTm to EndTm and carries a Rate string.
    /// </summary>
    public class AddMonCdRateInfoTests
    {
        /// <summary>
        /// The handle class and the model share the name AddMonCdRateInfo. The businessSetting and
        /// M prefixes tell them apart.
        /// </summary>
        private readonly businessSetting.AddMonCdRateInfo handle = new businessSetting.AddMonCdRateInfo();

        [Fact]
        public void RatesOfAKind()
        {
            string kind = Db.Key("K");
            // Two bands that meet without overlap: 0–59 at rate "5" and 60–119 at rate "8".
            var rate = new M.AddMonCdRateInfo { AddMonKindID = kind, StartTm = 0, EndTm = 59, Rate = "5", AddMsg = "m" };
            rate.id = handle.Add(rate);
            int second = handle.Add(new M.AddMonCdRateInfo { AddMonKindID = kind, StartTm = 60, EndTm = 119, Rate = "8" });
            Assert.True(handle.Exists(rate.id));
            // Other test classes may add rows at the same time, so the test only checks that
            // GetMaxId is at least the newest id it made.
            Assert.True(handle.GetMaxId() >= second);
            rate.Rate = "6";
            Assert.True(handle.Update(rate));
            Assert.Equal("6", handle.GetModel(rate.id).Rate);
            // GetList by kind sees both bands, because the rate update did not change the kind.
            Assert.Equal(2, handle.GetList(kind).Tables[0].Rows.Count);
            // Delete reports true when a row was removed and false once it is gone.
            Assert.True(handle.Delete(rate.id));
            Assert.False(handle.Delete(rate.id));
            Assert.Null(handle.GetModel(rate.id));
            // DeleteList gets a comma-separated id text. With a second id of 57 the text is "
            // x,57". The call reports true, and the kind's list ends empty, so id 57 was removed.
            Assert.True(handle.DeleteList(" x," + second));
            Assert.Empty(handle.GetList(kind).Tables[0].Rows);
        }

        [Fact]
        public void RateByTimeAndByPeriod()
        {
            string kind = Db.Key("K");
            handle.Add(new M.AddMonCdRateInfo { AddMonKindID = kind, StartTm = 0, EndTm = 59, Rate = "5" });
            handle.Add(new M.AddMonCdRateInfo { AddMonKindID = kind, StartTm = 60, EndTm = 119, Rate = "8" });
            // 60 is the first minute of the second band, so GetRateByInTm counts the start bound
            // as inside and returns "8".
            Assert.Equal("8", handle.GetRateByInTm(kind, 60).Rate);
            // 120 lies past both bands (0–59 and 60–119), so no rate is found.
            Assert.Null(handle.GetRateByInTm(kind, 120));
            // GetRateByBgnAndEnd needs both bounds to match a band exactly. 0–59 finds "5", while
            // 0–60 matches neither band and gives null.
            Assert.Equal("5", handle.GetRateByBgnAndEnd(kind, 0, 59).Rate);
            Assert.Null(handle.GetRateByBgnAndEnd(kind, 0, 60));
        }
    }

    /// <summary>Update writes every row of emailinfo (the settings row), so all its tests are here.</summary>
    public class EmailInfoSqlHandleTests
    {
        private readonly EmailInfoSqlHandle handle = new EmailInfoSqlHandle();

        [Fact]
        public void AddReadAndUpdateTheSettings()
        {
            // The sender address is the only unique value in the row. The reads below find the
            // settings row through it.
            string sender = Db.Key("s") + "@a.cn";
            // Add takes the settings as eight separate strings and reports only success. The row
            // id has to be fetched afterwards with SQL.
            Assert.True(handle.Add(sender, "user", "pwd", "r@a.cn", "", "subject", "body", ""));
            Assert.Equal("pwd", handle.GetList("SenderAddress='" + sender + "'").Tables[0].Rows[0]["SenderPwd"]);
            // Db.Scalar returns the cell as object. Convert.ToInt32 turns it into the id that
            // GetModel and Update need.
            int id = Convert.ToInt32(Db.Scalar("select id from emailinfo where SenderAddress=@p0", sender));
            Assert.Equal("subject", handle.GetModel(id).MailSubject);
            var model = handle.GetModel(id);
            model.MailSubject = "new";
            // The model read back from GetModel is changed and written again. The paged GetList by
            // id then shows the new subject.
            Assert.True(handle.Update(model));
            Assert.Equal("new", handle.GetList(1, "id=" + id, "id").Tables[0].Rows[0]["MailSubject"]);
            // No row has id -1, so GetModel returns null instead of throwing.
            Assert.Null(handle.GetModel(-1));
        }
    }

    /// <summary>
    /// Holiday rows are keyed by theDay text. These tests also cover the list by park and the
    /// database clock.
    /// </summary>
    public class FeteDayInfoSqlHandleTests
    {
        private readonly FeteDayInfoSqlHandle handle = new FeteDayInfoSqlHandle();

        [Fact]
        public void HolidayLifecycle()
        {
            // Each of the day, park and name values is a fresh key, so the lookups by any of them
            // find only this row.
            string day = Db.Key("D"), park = Db.Key("P"), name = Db.Key("N");
            // Add reports 0 here when the row is written. Exists right after proves the row is
            // there.
            Assert.Equal(0, handle.Add(new FeteDayInfo { theDay = day, name = name, Discount = 0.5m, ParkID = park }));
            Assert.True(handle.Exists(day));
            // This Update sets no ParkID. GetListByParkID still finds the row under its park
            // afterwards, so the update left ParkID as it was.
            Assert.True(handle.Update(new FeteDayInfo { theDay = day, name = name, Discount = 0.8m }));
            // Update of a day that matches no row reports false.
            Assert.False(handle.Update(new FeteDayInfo { theDay = Db.Key(), name = name }));
            // GetModel here returns a DataSet, not a model. The Discount column shows the 0.8
            // written by Update.
            Assert.Equal(0.8m, handle.GetModel(day).Tables[0].Rows[0]["Discount"]);
            Assert.Equal(day, handle.GetList(name).Tables[0].Rows.Cast<DataRow>().Single()["theDay"]);
            Assert.Equal(name, handle.GetListByParkID(park).Tables[0].Rows.Cast<DataRow>().Single()["name"]);
            // A delete that names another park reports 1. The one naming the row's own park
            // reports 0, and after it the day no longer exists.
            Assert.Equal(1, handle.Delete(day, Db.Key()));
            Assert.Equal(0, handle.Delete(day, park));
            Assert.False(handle.Exists(day));
        }

        [Fact]
        public void ServerTimeIsNow()
        {
            // GetServerTime returns the database clock as the first cell of its first table.
            DateTime server = (DateTime)handle.GetServerTime().Tables[0].Rows[0][0];
            // The database runs on this machine, so its clock matches the test's. Two minutes
            // either way covers the time the call takes.
            Assert.InRange(server, DateTime.Now.AddMinutes(-2), DateTime.Now.AddMinutes(2));
        }
    }

    public class ICInitInfoSqlHandleTests
    {
        [Fact]
        public void SaveTwiceKeepsOneRowPerTag()
        {
            var handle = new ICInitInfoSqlHandle();
            string tag = Db.Key("U");
            // UpdateCus reports 1 both when it first stores a tag and when it saves the same tag
            // again.
            Assert.Equal(1, handle.UpdateCus(new ICInitInfoBusModel { userTag = tag, cdInitCode = "A1" }));
            Assert.Equal(1, handle.UpdateCus(new ICInitInfoBusModel { userTag = tag, cdInitCode = "B2", use1 = "x" }));
            // Single throws if a second row appeared, so this line proves that the second save
            // replaced the first.
            DataRow row = handle.GetList().Tables[0].Rows.Cast<DataRow>().Single(r => (string)r["userTag"] == tag);
            // Both the new cdInitCode and the use1 field set only on the second save are read
            // back.
            Assert.Equal(("B2", "x"), ((string)row["cdInitCode"], (string)row["use1"]));
        }
    }

    /// <summary>
    /// Time limits of a card kind are keyed by kd_id, and their row id is a separate number.
    /// </summary>
    public class MonCdLimitTmInfoTests
    {
        private readonly businessSetting.MonCdLimitTmInfo handle = new businessSetting.MonCdLimitTmInfo();

        [Fact]
        public void LimitsOfAKind()
        {
            // Random.Next excludes its upper bound, so kd falls in 1,000,000 through int.MaxValue
            // - 1. That keeps it away from the small ids other tests create.
            int kd = new Random().Next(1000000, int.MaxValue);
            Assert.Equal(1, handle.Add(new M.MonCdLimitTmInfo { kd_id = kd, Sunday = "08:00-18:00", LimDay = "3", ParkID = "P1" }));
            // Updating the real kind reports 0 and updating kind -1 reports 1. The read below
            // shows that the change to kind kd was applied.
            Assert.Equal(0, handle.Update(new M.MonCdLimitTmInfo { kd_id = kd, Sunday = "09:00-17:00", Monday = "0", LimDay = "4" }));
            Assert.Equal(1, handle.Update(new M.MonCdLimitTmInfo { kd_id = -1 }));
            M.MonCdLimitTmInfo read = handle.GetModel(kd);
            // Monday, set only in the update, and the new Sunday window and LimDay all read back
            // together.
            Assert.Equal(("09:00-17:00", "0", "4"), (read.Sunday, read.Monday, read.LimDay));
            // The row id comes from the list, because Add reports only a count. Exists, GetMaxId
            // and Delete all work by row id, not by kind.
            int id = (int)handle.GetList("kd_id=" + kd).Tables[0].Rows[0]["id"];
            Assert.Single(handle.GetList(1, "kd_id=" + kd, "id").Tables[0].Rows);
            Assert.True(handle.Exists(id));
            Assert.True(handle.GetMaxId() >= id);
            // Delete's result is not checked. The next two lines check instead that the row and
            // the kind's model are gone.
            handle.Delete(id);
            Assert.False(handle.Exists(id));
            Assert.Null(handle.GetModel(kd));
        }
    }

    /// <summary>UpdateDate writes every count card, so all NumCdBscInfo tests are here.</summary>
    public class NumCdBscInfoSqlHandleTests
    {
        private readonly NumCdBscInfoSqlHandle handle = new NumCdBscInfoSqlHandle();

        /// <summary>
        /// This factory is shared with NumCdKdInfoSqlHandleTests. carNum is the same for every
        /// card, so lookups go through cdId or cdCode.
        /// </summary>
        internal static M.NumCdBscInfo Card(int kind = 0)
        {
            return new NumCdBscInfo { cdId = Db.Key("C"), cdCode = Db.Key("N"), kd_id = kind, name = "王五", carNum = "粤B1",
                st_tm = new DateTime(2004, 1, 1), ov_tm = new DateTime(2005, 1, 1), inStatus = "0", cdTag = 3 };
        }

        [Fact]
        public void AddReadUpdateListDelete()
        {
            NumCdBscInfo card = Card();
            Assert.Equal(1, handle.Add(card));
            // Exists is called with an empty cdId and the card's cdCode, and finds the card by its
            // code.
            Assert.True(handle.Exists("", card.cdCode));
            card.allNum = 12;
            card.lastDoTm = new DateTime(2004, 6, 1);
            Assert.Equal(1, handle.Update(card));
            NumCdBscInfo read = handle.GetModel(card.cdId);
            // allNum and lastDoTm come from the update. cdTag 3 comes from the factory, which
            // shows Update leaves it as it was.
            Assert.Equal((12, 3, new DateTime(2004, 6, 1)), (read.allNum, read.cdTag, read.lastDoTm));
            Assert.Single(handle.GetList("cdId='" + card.cdId + "'").Tables[0].Rows);
            Assert.Single(handle.GetList(1, "cdCode='" + card.cdCode + "'", "cdId").Tables[0].Rows);
            Assert.Contains(handle.GetList().Tables[0].Rows.Cast<DataRow>(), r => (string)r["cdId"] == card.cdId);
            // For count cards, Delete reports 1 when it removes the card and 0 on a repeat. That
            // is the reverse of the prepaid-kind handle.
            Assert.Equal(1, handle.Delete(card.cdId, "c1"));
            Assert.Equal(0, handle.Delete(card.cdId, "c1"));
            Assert.Null(handle.GetModel(card.cdId));
        }

        [Fact]
        public void ValidityDatesOfOneCardAndOfAll()
        {
            NumCdBscInfo card = Card();
            handle.Add(card);
            card.ov_tm = new DateTime(2006, 1, 1);
            // UpdateDateD changes one card, the one named by cdId, and moves its ov_tm to
            // 2006-01-01.
            Assert.Equal(1, handle.UpdateDateD(card));
            Assert.Equal(card.ov_tm, handle.GetModel(card.cdId).ov_tm);
            // This model has no cdId, and UpdateDate writes its dates to count cards in general.
            // The next line shows that this card's ov_tm became 2008-01-01.
            Assert.True(handle.UpdateDate(new NumCdBscInfo { st_tm = new DateTime(2007, 1, 1), ov_tm = new DateTime(2008, 1, 1) }) >= 1);
            Assert.Equal(new DateTime(2008, 1, 1), handle.GetModel(card.cdId).ov_tm);
        }

        [Fact]
        public void StatusAndCount()
        {
            NumCdBscInfo card = Card();
            handle.Add(card);
            // The second and third arguments set inStatus and outStatus, which read back as "1"
            // and "2".
            Assert.True(handle.UpdateCdStatus(card.cdId, "1", "2"));
            Assert.False(handle.UpdateCdStatus(Db.Key(), "1", "2"));
            card.allNum = 7;
            // UpdateCdNum writes the count from the model, so allNum reads back as 7.
            Assert.Equal(1, handle.UpdateCdNum(card));
            NumCdBscInfo read = handle.GetModel(card.cdId);
            Assert.Equal(("1", "2", 7), (read.inStatus, read.outStatus, read.allNum));
        }

        [Fact]
        public void CountCardFromAMonthlyCard()
        {
            NumCdBscInfo card = Card();
            // AddNumFromMon creates the card from the model and reports 1. Its cdCode reads back
            // through cdId.
            Assert.Equal(1, handle.AddNumFromMon(card));
            Assert.Equal(card.cdCode, handle.GetModel(card.cdId).cdCode);
        }
    }

    public class NumCdKdInfoSqlHandleTests
    {
        private readonly NumCdKdInfoSqlHandle handle = new NumCdKdInfoSqlHandle();

        [Fact]
        public void KindLifecycleAndLanguageLists()
        {
            string name = Db.Key("K");
            // The kind carries a count of uses, a number of months and a decimal price. Update
            // changes only number, to show the others survive.
            NumCdKdInfo kind = new NumCdKdInfo { name = name, feteDaySta = 1, number = 10, Months = 2, shouldPay = 99.5m };
            kind.id = handle.Add(kind);
            Assert.True(handle.Exists(name));
            kind.number = 20;
            Assert.True(handle.Update(kind));
            NumCdKdInfo read = handle.GetModel(kind.id);
            Assert.Equal((20, 2, 99.5m), (read.number, read.Months, read.shouldPay));
            DataRow en = handle.GetList("en").Tables[0].Rows.Cast<DataRow>().Single(r => (int)r["id"] == kind.id);
            DataRow ch = handle.GetList("zh").Tables[0].Rows.Cast<DataRow>().Single(r => (int)r["id"] == kind.id);
            // feteDaySta 1 is shown as "Yes" in the en list. restDaySta, never set, is shown as
            // the Chinese word for no in the zh list.
            Assert.Equal(("Yes", "否"), ((string)en["feteDaySta"], (string)ch["restDaySta"]));
            // Delete reports 1 for the removal and 0 on a repeat. After that, Update finds no row
            // and reports false.
            Assert.Equal(1, handle.Delete(kind.id));
            Assert.Equal(0, handle.Delete(kind.id));
            Assert.False(handle.Update(kind));
            Assert.Null(handle.GetModel(kind.id));
        }

        [Fact]
        public void CardsOfAKindByHolderAndCardNumber()
        {
            int kind = handle.Add(new NumCdKdInfo { name = Db.Key("K") });
            NumCdBscInfo card = NumCdBscInfoSqlHandleTests.Card(kind);
            new NumCdBscInfoSqlHandle().Add(card);
            // The joined list finds a card by holder name and card code. The kind shows up in its
            // kd_id column.
            DataRow row = handle.GetList("王五", card.cdCode, "en").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal((card.cdId, kind), ((string)row["cdId"], (int)row["kd_id"]));
            // A holder name the card does not have gives an empty list, even though the card code
            // matches.
            Assert.Empty(handle.GetList("赵六", card.cdCode, "zh").Tables[0].Rows);
        }
    }

    public class ReasonInfoTests
    {
        [Fact]
        public void ReasonsOfAType()
        {
            // Reason rows are grouped by ReasonType. GetModel returns a DataTable, with or without
            // a type filter.
            var handle = new businessSetting.ReasonInfo();
            string type = Db.Key("T");
            Assert.Equal(1, handle.Add(new M.ReasonInfo { Reason = "卡丢失", ReasonType = type }));
            // Add reports only a count, so the id comes from the type's list, which holds this
            // single row.
            int id = (int)handle.GetModel(type).Rows[0]["id"];
            Assert.Equal(1, handle.Update(new M.ReasonInfo { id = id, Reason = "卡损坏", ReasonType = type }));
            Assert.Contains(handle.GetModel().Rows.Cast<DataRow>(), r => (int)r["id"] == id && (string)r["Reason"] == "卡损坏");
            // Delete reports 1 when it removes the row and 0 on a repeat. After that, the type's
            // list is empty.
            Assert.Equal(1, handle.Delete(id));
            Assert.Equal(0, handle.Delete(id));
            Assert.Empty(handle.GetModel(type).Rows);
        }
    }

    public class RestDayInfoSqlHandleTests
    {
        [Fact]
        public void RestDaysOfAPark()
        {
            var handle = new RestDayInfoSqlHandle();
            string rest = Db.Key("R"), park = Db.Key("P");
            // Add reports 0 when the row is written. The Saturday value "1" is then changed by the
            // update below.
            Assert.Equal(0, handle.Add(new RestDayInfo { RestID = rest, Sunday = "1", Saturday = "1", Monday = "0", ParkID = park }));
            Assert.True(handle.Update(new RestDayInfo { RestID = rest, Sunday = "1", Saturday = "0", ParkID = park }));
            // A RestID that matches nothing makes Update report false.
            Assert.False(handle.Update(new RestDayInfo { RestID = Db.Key() }));
            // On this handle the language comes before the park id. The en list shows the updated
            // Saturday value "0".
            Assert.Equal("0", handle.GetListByParkID("en", park).Tables[0].Rows.Cast<DataRow>().Single()["Saturday"]);
            Assert.Single(handle.GetListByParkID("zh", park).Tables[0].Rows);
            // Every list call is made, both without a language and with each language, and each
            // one must include the new row.
            Assert.Contains(handle.GetList().Tables[0].Rows.Cast<DataRow>(), r => (string)r["RestID"] == rest);
            Assert.Contains(handle.GetList("en").Tables[0].Rows.Cast<DataRow>(), r => (string)r["RestID"] == rest);
            Assert.Contains(handle.GetList("zh").Tables[0].Rows.Cast<DataRow>(), r => (string)r["ParkID"] == park);
        }
    }

    public class RoomBscInfoTests
    {
        private readonly businessSetting.RoomBscInfo handle = new businessSetting.RoomBscInfo();

        [Fact]
        public void RoomLifecycle()
        {
            // A 9-character name. Exists, Update, Delete and GetModel are checked with it first.
            string name = Db.Key("")[..9];
            var room = new M.RoomBscInfo { kd_id = 3, roomName = name, roomStatus = "0" };
            room.id = handle.Add(room);
            Assert.True(handle.Exists(name));
            Assert.True(handle.GetMaxId() >= room.id);
            room.kd_id = 4;
            Assert.True(handle.Update(room));
            // The kind change from 3 to 4 reads back through GetModel.
            Assert.Equal(4, handle.GetModel(room.id).kd_id);
            Assert.Contains(handle.GetList().Tables[0].Rows.Cast<DataRow>(), r => (int)r["id"] == room.id);
            // Delete reports 1 for the removal and 0 on a repeat.
            Assert.Equal(1, handle.Delete(room.id));
            Assert.Equal(0, handle.Delete(room.id));
            Assert.Null(handle.GetModel(room.id));
            // Db.Key("room") is "room" plus 12 hex digits, 16 characters in all. The name lookups
            // and the status calls are checked again with this longer name.
            string longName = Db.Key("room");
            handle.Add(new M.RoomBscInfo { kd_id = 3, roomName = longName, roomStatus = "0" });
            Assert.True(handle.Exists(longName));
            Assert.True(handle.UpdateStatus(longName, "1"));
            Assert.Equal("1", handle.GetStatusByName(longName));
        }

        [Fact]
        public void RoomStatusByNameAndKind()
        {
            // A random kind in the millions, so that GetRoomName and GetStatusByType below see
            // only this room.
            int kind = new Random().Next(1000000, int.MaxValue);
            // The status is itself a random 9-character string, so each status-based list holds
            // this room alone.
            string name = Db.Key("")[..9], status = Db.Key("")[..9];
            handle.Add(new M.RoomBscInfo { kd_id = kind, roomName = name, roomStatus = "0" });
            Assert.True(handle.UpdateStatus(name, status));
            Assert.False(handle.UpdateStatus(Db.Key(), status));
            Assert.Equal(status, handle.GetStatusByName(name));
            Assert.Equal(name, handle.GetStatusList(status).Tables[0].Rows.Cast<DataRow>().Single()["roomName"]);
            // GetStatusByType takes the kind as text, so the int is converted.
            Assert.Single(handle.GetStatusByType(status, kind.ToString()).Tables[0].Rows);
            // GetRoomName lists the rooms of a kind, and Single checks that there is just this
            // one.
            Assert.Equal(name, handle.GetRoomName(kind).Tables[0].Rows.Cast<DataRow>().Single()["roomName"]);
        }
    }

    /// <summary>DeleteAdd takes back the newest room kind, so all RoomKdInfo tests are here.</summary>
    public class RoomKdInfoTests
    {
        private readonly businessSetting.RoomKdInfo handle = new businessSetting.RoomKdInfo();

        [Fact]
        public void KindLifecycle()
        {
            string name = Db.Key("")[..9];
            // price and deposit are decimals. 188.5 and the later 199.25 must round-trip exactly.
            var kind = new M.RoomKdInfo { name = name, devInfo = "1,2", price = 188.5m, deposit = 100m };
            kind.id = handle.Add(kind);
            Assert.True(handle.Exists(name));
            Assert.Equal(188.5m, handle.GetModel(kind.id).price);
            kind.price = 199.25m;
            Assert.True(handle.Update(kind));
            Assert.Equal(199.25m, handle.GetModel(kind.id).price);
            Assert.Contains(handle.GetList().Tables[0].Rows.Cast<DataRow>(), r => (int)r["id"] == kind.id);
            Assert.True(handle.GetMaxId() >= kind.id);
            // For room kinds, Delete reports 1 when it removes the row.
            Assert.Equal(1, handle.Delete(kind.id));
            Assert.Null(handle.GetModel(kind.id));
        }

        [Fact]
        public void DeleteAddTakesBackTheNewestKind()
        {
            int id = handle.Add(new M.RoomKdInfo { name = Db.Key("")[..9] });
            // No other room kind is added in between, so the newest kind is the one just made.
            // DeleteAdd returns its id and removes it.
            Assert.Equal(id, handle.DeleteAdd());
            Assert.Null(handle.GetModel(id));
        }
    }

    /// <summary>DeleteAllTmp deletes every temporary card, so all TmpCdBscInfo tests are here.</summary>
    public class TmpCdBscInfoSqlHandleTests
    {
        private readonly TmpCdBscInfoSqlHandle handle = new TmpCdBscInfoSqlHandle();

        /// <summary>
        /// Dates are strings in "yyyy-MM-dd HH:mm:ss" form here, and they must read back in the
        /// same text.
        /// </summary>
        private M.TmpCdBscInfo Card()
        {
            return new TmpCdBscInfo { cdId = Db.Key("T"), cdCode = Db.Key("C"), kd_id = 5, IsOpen = 1, cdTag = 2,
                st_tm = "2009-01-01 00:00:00", ov_tm = "2009-12-31 00:00:00", ParkID = "P1" };
        }

        /// <summary>
        /// Any makes this helper usable both ways: it checks that a card is listed or that it is
        /// not.
        /// </summary>
        private bool Listed(DataSet ds, string cdId)
        {
            return ds.Tables[0].Rows.Cast<DataRow>().Any(r => (string)r["cdId"] == cdId);
        }

        [Fact]
        public void CardLifecycleAndLists()
        {
            TmpCdBscInfo card = Card();
            // Add reports 0 the first time and 1 when the same card is added again. The card
            // exists after the first call.
            Assert.Equal(0, handle.Add(card));
            Assert.Equal(1, handle.Add(card));
            Assert.True(handle.Exists("", card.cdCode));
            card.ov_tm = "2010-06-30 00:00:00";
            Assert.True(handle.Update(card));
            // cdStatus is never set on the model, yet it reads back as "0". cdTag 2 from the
            // factory survives the update.
            Assert.Equal(("2010-06-30 00:00:00", 2, "0"), (handle.GetModel(card.cdId).ov_tm, handle.GetModel(card.cdId).cdTag, handle.GetModel(card.cdId).cdStatus));
            Assert.True(Listed(handle.GetList(), card.cdId) && Listed(handle.GetList("en"), card.cdId) && Listed(handle.GetList("zh"), card.cdId));
            // With 5, the cdId, 1 and the cdCode, the paged list includes the card.
            Assert.True(Listed(handle.GetListBypage(5, card.cdId, 1, card.cdCode), card.cdId));
            // With 0, an empty string, 0 and the card's own cdCode, the paged list does not
            // include the card.
            Assert.False(Listed(handle.GetListBypage(0, "", 0, card.cdCode), card.cdId));
            // Delete reports 0 for the removal and 1 on a repeat. After that, Update reports false
            // and GetModel finds nothing.
            Assert.Equal(0, handle.Delete(card.cdId, "c1"));
            Assert.Equal(1, handle.Delete(card.cdId, "c1"));
            Assert.False(handle.Update(card));
            Assert.Null(handle.GetModel(card.cdId));
        }

        [Fact]
        public void CloudCardIsAddedOnce()
        {
            TmpCdBscInfo card = Card();
            card.MonKdID = "M9";
            // The first cloud add writes the card and reports 1. The same card sent again reports
            // 0.
            Assert.Equal(1, handle.Add_Cloud(card));
            Assert.Equal(0, handle.Add_Cloud(card));
            Assert.Equal(card.cdCode, handle.GetModel(card.cdId).cdCode);
        }

        [Fact]
        public void StatusAndInit()
        {
            TmpCdBscInfo card = Card();
            handle.Add(card);
            Assert.True(handle.UpdateCdStatus(card.cdId, "3"));
            Assert.Equal("3", handle.GetModel(card.cdId).cdStatus);
            // InitCd puts cdStatus back from "3" to "0". For an unknown card, both InitCd and
            // UpdateCdStatus report false.
            Assert.True(handle.InitCd(card.cdId));
            Assert.Equal("0", handle.GetModel(card.cdId).cdStatus);
            Assert.False(handle.InitCd(Db.Key()));
            Assert.False(handle.UpdateCdStatus(Db.Key(), "3"));
        }

        [Fact]
        public void ExportThenDeleteAll()
        {
            TmpCdBscInfo card = Card();
            handle.Add(card);
            // The database host is this machine, so a path under the local temp folder is where
            // the server writes the export.
            string path = Db.ExportPath();
            try
            {
                // The export returns the exported rows and writes them to the file. The file must
                // contain the card's cdId.
                Assert.True(Listed(handle.ExportTmpCdBscInfo(path), card.cdId));
                Assert.Contains(card.cdId, File.ReadAllText(path));
            }
            finally
            {
                // The finally block removes the export file even when an assertion above fails.
                File.Delete(path);
            }
            // DeleteAllTmp clears every temporary card, and then the list no longer shows this
            // one.
            handle.DeleteAllTmp();
            Assert.False(Listed(handle.GetList(), card.cdId));
        }
    }

    public class TmpCdKdInfoSqlHandleTests
    {
        private readonly TmpCdKdInfoSqlHandle handle = new TmpCdKdInfoSqlHandle();

        [Fact]
        public void KindLifecycleAndLists()
        {
            string name = Db.Key("")[..9];
            // deposit is a float on this model. rateId 4 becomes 6 below, to show that Update
            // writes it.
            var kind = new TmpCdKdInfo { name = name, rateId = 4, deposit = 10f };
            kind.id = handle.Add(kind);
            Assert.True(handle.Exists(name));
            kind.rateId = 6;
            Assert.True(handle.Update(kind));
            Assert.Equal(6, handle.GetModel(kind.id).rateId);
            // The name-filtered list, both without a language and with each language, must return
            // exactly this kind.
            foreach (DataSet ds in new[] { handle.GetList(name), handle.GetList(name, "en"), handle.GetList(name, "zh") })
            {
                Assert.Equal(kind.id, (int)ds.Tables[0].Rows.Cast<DataRow>().Single()["id"]);
            }
            Assert.Contains(handle.GetList().Tables[0].Rows.Cast<DataRow>(), r => (int)r["id"] == kind.id);
            Assert.Single(handle.GetList(1, "name='" + name + "'", "id").Tables[0].Rows);
            // The second argument of GetListZL separates kinds. One added with Add is found with 0
            // and not with 1, while the cloud kind below is found with 1.
            Assert.Single(handle.GetListZL(name, 0).Rows);
            Assert.Empty(handle.GetListZL(name, 1).Rows);
            // Delete reports 0 for the removal and 1 on a repeat.
            Assert.Equal(0, handle.Delete(kind.id));
            Assert.Equal(1, handle.Delete(kind.id));
            Assert.Null(handle.GetModel(kind.id));
        }

        [Fact]
        public void CloudKindComesWithItsLimits()
        {
            string name = Db.Key("K");
            // Sunday holds the kind's unique name, so the limits row written with the kind can be
            // found by it.
            var limits = new M.MonCdLimitTmInfo { Sunday = name, LimDay = "2", ParkID = "P1" };
            // Add_Cloud writes the kind and its limits together and reports 1.
            Assert.Equal(1, handle.Add_Cloud(new TmpCdKdInfo { name = name, MonKdID = "M1", settle_tag = 1, deposit = 5f }, limits));
            int id = (int)handle.GetListZL(name, 1).Rows[0]["id"];
            // The limits row carries the new kind's local id in kd_id, which links the two.
            Assert.Single(new businessSetting.MonCdLimitTmInfo().GetList("kd_id=" + id + " and Sunday='" + name + "'").Tables[0].Rows);
        }
    }

    public class UserTypeTests
    {
        [Fact]
        public void TypeLifecycle()
        {
            var handle = new businessSetting.UserType();
            string name = Db.Key("")[..9];
            Assert.True(handle.Add(new M.UserType { name = name, rateId = "1", feteDay_rateId = "2" }));
            // Add reports only success, so the UserTypeID is read from the list by name, as text.
            string typeId = handle.GetList("name='" + name + "'").Tables[0].Rows[0]["UserTypeID"].ToString();
            Assert.True(handle.Exists(typeId));
            Assert.True(handle.Update(new M.UserType { UserTypeID = typeId, name = name, rateId = "3" }));
            M.UserType read = handle.GetModel(typeId);
            // This Update model has no feteDay_rateId, and the field reads back as "". So Update
            // writes every field, replacing the earlier "2".
            Assert.Equal(("3", ""), (read.rateId, read.feteDay_rateId));
            // Delete reports true, then false once the type is gone. After that, Exists and
            // GetModel no longer find it.
            Assert.True(handle.Delete(typeId));
            Assert.False(handle.Delete(typeId));
            Assert.False(handle.Exists(typeId));
            Assert.Null(handle.GetModel(typeId));
        }
    }

    public class VIPCdBscInfoTests
    {
        private readonly businessSetting.VIPCdBscInfo handle = new businessSetting.VIPCdBscInfo();

        [Fact]
        public void CardLifecycle()
        {
            var card = new M.VIPCdBscInfo { cdId = Db.Key("V"), cdCode = "C1", cdStatus = "0", Msg1 = "a" };
            // Add reports 1. Msg1 "a" from the add and Msg2 "b" from the update are read back
            // together.
            Assert.Equal(1, handle.Add(card));
            Assert.True(handle.Exists(card.cdId));
            card.Msg2 = "b";
            Assert.True(handle.Update(card));
            Assert.Equal(("a", "b"), (handle.GetModel(card.cdId).Msg1, handle.GetModel(card.cdId).Msg2));
            Assert.Contains(handle.GetList().Tables[0].Rows.Cast<DataRow>(), r => (string)r["cdId"] == card.cdId);
            // Delete reports true and then false. Update of the deleted card reports false.
            Assert.True(handle.Delete(card.cdId));
            Assert.False(handle.Delete(card.cdId));
            Assert.False(handle.Update(card));
            Assert.Null(handle.GetModel(card.cdId));
        }

        [Fact]
        public void CardStatus()
        {
            var card = new M.VIPCdBscInfo { cdId = Db.Key("V"), cdStatus = "0" };
            handle.Add(card);
            // UpdateVIPCdStatus changes cdStatus to "2" and reports false for an unknown card.
            Assert.True(handle.UpdateVIPCdStatus(card.cdId, "2"));
            Assert.Equal("2", handle.GetModel(card.cdId).cdStatus);
            Assert.False(handle.UpdateVIPCdStatus(Db.Key(), "2"));
        }
    }

    public class VIPCdKdInfoTests
    {
        [Fact]
        public void LevelLifecycleAndLookUp()
        {
            var handle = new businessSetting.VIPCdKdInfo();
            string name = Db.Key("L");
            // from is at most 1,999,999,999, so from + 99 still fits in an int. The range is
            // unlikely to overlap another level.
            int from = new Random().Next(1000000, 2000000000);
            var level = new M.VIPCdKdInfo { name = name, StIntegral = from, EndIntegral = from + 99, ExchangeInte = 100, ExchangeMoney = 1 };
            Assert.Equal(1, handle.Add(level));
            Assert.True(handle.Exists(name));
            // GetModel with an integral of 0 finds the level by name.
            level.id = handle.GetModel(0, name).id;
            // With an empty name, GetModel finds the level whose range holds the integral. from +
            // 50 lies inside from to from + 99.
            Assert.Equal(level.id, handle.GetModel(from + 50, "").id);
            // from + 100 is one past EndIntegral, and the name is new, so no level matches.
            Assert.Null(handle.GetModel(from + 100, Db.Key()));
            Assert.True(handle.GetMaxId() >= level.id);
            level.Msg1 = "金卡";
            // Update of Msg1 is confirmed through the full list, and Delete reports true then
            // false.
            Assert.True(handle.Update(level));
            Assert.Contains(handle.GetList().Tables[0].Rows.Cast<DataRow>(), r => (int)r["id"] == level.id && (string)r["Msg1"] == "金卡");
            Assert.True(handle.Delete(level.id));
            Assert.False(handle.Delete(level.id));
        }
    }

    public class CouponBscInfoTests
    {
        private readonly CouponBscInfo coupons = new CouponBscInfo();

        /// <summary>A coupon type of a new name (10 characters, as the shortest parameter takes); returns its id.</summary>
        private int NewType(out string name, string typeC = "T1")
        {
            // Db.Key("C") is "C" plus 12 hex digits, and Substring keeps 10 of them, for example
            // "C3f9a0c1b2".
            name = Db.Key("C").Substring(0, 10);
            // Add reports 0 on success. StartTm carries seconds, to check that the time of day
            // round-trips. DiscountID is "D" plus the name.
            Assert.Equal(0, coupons.Add(new M.CouponBscInfo { name = name, SendCompany = "S", Price = 5.5m, Time = 60,
                Addmsg3 = 2, code = "123", IsFreeAll = true, rateId = 3, TotalTime = 90, DiscountID = "D" + name, typeC = typeC,
                valueC = "10", StartTm = new DateTime(2020, 1, 2, 3, 4, 5), EndTm = new DateTime(2030, 1, 1) }));
            // Add gives back no id, so it is read back by the new name.
            return coupons.GetModelByname(name).id;
        }

        private string NewVoucher(int type, DateTime printed)
        {
            string number = Db.Key("N");
            // AddDiscount prints a voucher of the coupon type. A positive result means it was
            // written.
            Assert.True(coupons.AddDiscount(new M.DiscountInfo { DiscountRateID = type, DiscountNumber = number, PrintTm = printed, AddMsg1 = "a" }) > 0);
            return number;
        }

        [Fact]
        public void CouponTypeAddFindUpdateDelete()
        {
            int id = NewType(out string name);
            Assert.True(coupons.Exists(name));
            // Exists works by name and by id. GetMaxId only has a lower bound because other tests
            // may add rows.
            Assert.True(coupons.Exists(id));
            Assert.True(coupons.GetMaxId() >= id);
            var model = coupons.GetModel(id);
            Assert.Equal(5.5m, model.Price);
            Assert.Equal(2, model.Addmsg3);
            Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5), model.StartTm);
            // Status is never set, yet it reads back as "0".
            Assert.Equal("0", model.Status);
            model.Price = 7m;
            model.SendCompany = "S2";
            // Update reports 0 when it writes. The next two lookups check the change, by
            // DiscountID with id 0 and by id with an empty DiscountID.
            Assert.Equal(0, coupons.Update(model));
            Assert.Equal(7m, coupons.GetModel(0, "D" + name).Price);
            Assert.Equal("S2", coupons.GetModel(id, "").SendCompany);
            // Delete reports 0 for the removal and 1 on a repeat. Update of the deleted row then
            // reports 1, and no lookup finds the row.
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
            // Exist is true when the name belongs to the given record itself. For a record with id
            // 42, Exist(name, 42) is true and Exist(name, 43) is false.
            Assert.True(coupons.Exist(name, id));
            Assert.False(coupons.Exist(name, id + 1));
            // A name no record uses gives true for any id.
            Assert.True(coupons.Exist(Db.Key("F").Substring(0, 10), id));
        }

        [Fact]
        public void CouponTypeLists()
        {
            int id = NewType(out string name);
            // Single throws unless exactly one row has the test's name, so each call of mine is
            // also an assertion.
            Func<DataSet, DataRow> mine = ds => ds.Tables[0].Rows.Cast<DataRow>().Single(r => r["name"].ToString() == name);
            Assert.Equal(id, Convert.ToInt32(mine(coupons.GetList())["id"]));
            // NewType sets no ParkID, yet the type is listed under park P1 with that ParkID.
            Assert.Equal("P1", mine(coupons.GetListByParkID("P1"))["ParkID"]);
            // The distinct list must hold the type exactly once; mine throws otherwise.
            mine(coupons.GetDistinctList());
            Assert.Equal(id, Convert.ToInt32(mine(coupons.GetListbyname(name))["id"]));
        }

        [Fact]
        public void CodeUsageAndPrintOfACouponType()
        {
            int id = NewType(out string name);
            Assert.Equal("123", coupons.GetCodeByName(name));
            // A name with no coupon type gives the code "0", not null.
            Assert.Equal("0", coupons.GetCodeByName(Db.Key("X").Substring(0, 10)));
            Assert.False(coupons.ExistPrint(id));
            string number = NewVoucher(id, DateTime.Now);
            // ExistPrint turns true once one voucher of the type exists.
            Assert.True(coupons.ExistPrint(id));
            Assert.Equal(0, coupons.GetuseState(id));
            Assert.True(coupons.UpdateDiscount(number));
            // Marking the voucher as used raises the type's use state from 0 to 1.
            Assert.Equal(1, coupons.GetuseState(id));
        }

        [Fact]
        public void VouchersIssueClaimUseListAndDelete()
        {
            // A unique typeC makes the date-window list below see only this test's vouchers.
            string typeC = Db.Key("T");
            int id = NewType(out string name, typeC);
            DateTime day = new DateTime(2011, 3, 4, 5, 6, 7);
            string number = NewVoucher(id, day);
            // A second voucher is printed one hour later, so the window holds two vouchers.
            NewVoucher(id, day.AddHours(1));
            M.DiscountInfo model = coupons.GetDiscountModel(number);
            Assert.Equal(id, model.DiscountRateID);
            Assert.Equal(day, model.PrintTm);
            Assert.Equal("a", model.AddMsg1);
            Assert.Null(coupons.GetDiscountModel(Db.Key()));
            // UpdateDiscount with a plate reports 0 the first time and 1 on a repeat.
            Assert.Equal(0, coupons.UpdateDiscount(number, "粤A12345"));
            Assert.Equal(1, coupons.UpdateDiscount(number, "粤A12345"));
            // Without a plate, UpdateDiscount works once: true the first time, false after.
            Assert.True(coupons.UpdateDiscount(number));
            Assert.False(coupons.UpdateDiscount(number));
            // With 0 as the first argument and a page size of 1, one row comes back and the second
            // table holds a total of 1, though two vouchers were printed in the window.
            DataSet page = coupons.GetDiscountList(0, day.AddDays(-1), day.AddDays(1), typeC, 1, 1);
            Assert.Single(page.Tables[0].Rows);
            Assert.Equal(1L, Convert.ToInt64(page.Tables[1].Rows[0][0]));
            // With 1 as the first argument, the first row is the voucher that was just used.
            Assert.Equal(number, coupons.GetDiscountList(1, day.AddDays(-1), day.AddDays(1), typeC, 1, 10).Tables[0].Rows[0]["DiscountNumber"]);
            // DeleteDiscount takes the coupon type id, removes that type's vouchers, and reports
            // false when none are left.
            Assert.True(coupons.DeleteDiscount(id));
            Assert.False(coupons.DeleteDiscount(id));
            Assert.Null(coupons.GetDiscountModel(number));
        }

        [Fact]
        public void VoucherValidityIsExtendedAndResetAtStart()
        {
            string number = NewVoucher(NewType(out string name), DateTime.Now);
            // UpdateSmTm sets SmTm on one voucher. The direct query confirms 30, and an unknown
            // number reports 0.
            Assert.Equal(1, coupons.UpdateSmTm(number, 30));
            Assert.Equal(0, coupons.UpdateSmTm(Db.Key(), 30));
            Assert.Equal(30, Convert.ToInt32(Db.Scalar("select SmTm from DiscountInfo where DiscountNumber=@p0", number)));
            // ResetSmtm sets SmTm back to 0 on every voucher, so it reports at least 1 and this
            // voucher's value returns to 0.
            Assert.True(coupons.ResetSmtm() >= 1);
            Assert.Equal(0, Convert.ToInt32(Db.Scalar("select SmTm from DiscountInfo where DiscountNumber=@p0", number)));
        }

        [Fact]
        public void TicketRedeemsItsVoucherOnce()
        {
            string tck = Db.Key("K"), discountId = Db.Key("D");
            // The trans row links a ticket to a discount with Status 0. It is written directly,
            // because only lookup and redemption are tested.
            Db.Scalar("insert into couponbscinfo_trans (DiscountID, TckCode, Status) values (@p0, @p1, 0)", discountId, tck);
            Assert.Equal(discountId, coupons.GetTckDiscountModel(tck));
            // Redeeming sets the row used. After that, the ticket finds "" instead of the
            // discount, and a second redemption reports false.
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
            // The results of Add, Update and Delete are not checked. The reads after each call
            // check their effect instead.
            his.Add(model);
            Assert.True(his.Exists(serial));
            Assert.Equal(7.5m, his.GetModel(serial).TotalMoney);
            // statDate must round-trip to the second.
            Assert.Equal(new DateTime(2012, 5, 6, 7, 8, 9), his.GetModel(serial).statDate);
            model.CouponNum = "4";
            model.AddMsg2 = "m3";
            his.Update(model);
            Assert.Equal("m3", his.GetModel(serial).AddMsg2);
            // CouponNum is text on this model, so the list shows "4".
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

        /// <summary>
        /// AddMonId defaults to 0. CouponsFoundByTopUpAndByFilter passes a random one to find the
        /// coupon by it.
        /// </summary>
        private static M.CouponBargainInfoTemp Coupon(string serial, int addMonId = 0)
        {
            return new M.CouponBargainInfoTemp { serialNum = serial, tckCode = "K", name = "n", CouponNum = 2, Price = 1.5m, TotalMoney = 3m,
                DealTime = new DateTime(2013, 1, 1), StatTag = 2, AddMsg2 = "m", CouponId = 7, AddMonId = addMonId, ParkID = "P" };
        }

        [Fact]
        public void ThreeWaysToAddACoupon()
        {
            string serial = Db.Key("S");
            // The three add methods all accept the same serial number. The list below holds three
            // rows for it.
            Assert.Equal(1, temp.AddCoupon(Coupon(serial)));
            Assert.Equal(1, temp.AddTwo(Coupon(serial)));
            Assert.True(temp.Add(Coupon(serial)));
            DataRow[] rows = temp.GetListbySeriNum(serial).Tables[0].Rows.Cast<DataRow>().ToArray();
            Assert.Equal(3, rows.Length);
            // DataTable looks up column names without regard to case when only one column matches,
            // so "parkid" reads the ParkID column.
            Assert.Equal("P", rows[0]["parkid"]);
            Assert.Equal(3m, rows[1]["TotalMoney"]);
            Assert.Equal(2, rows[2]["StatTag"]);
        }

        [Fact]
        public void CouponsFoundByTopUpAndByFilter()
        {
            string serial = Db.Key("S");
            // Random.Shared gives a top-up id in 1 through int.MaxValue - 1. The first check
            // proves that no coupon uses it yet.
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
            // UpdateById marks the coupon printed and reports 1. StatTag changes from 2 to 1.
            Assert.Equal(1, temp.UpdateById(id));
            Assert.Equal(1, temp.GetListbySeriNum(serial).Tables[0].Rows[0]["StatTag"]);
            // DeleteById reports 1 and then 0, and the serial's list ends empty.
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
            // A 10-character code. Add returns a positive number when the company is written.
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
            // Delete takes the numeric id from the model and reports 1 and then 0.
            Assert.Equal(1, companies.Delete(model.id));
            Assert.Equal(0, companies.Delete(model.id));
            Assert.False(companies.Exists(code));
            Assert.Null(companies.GetModel(code));
        }

        [Fact]
        public void TopUpRaisesAndPaymentLowersTheBalance()
        {
            string code = NewCompany();
            // A top-up of 100 on a new company makes leftMon 100.
            Assert.Equal(1, companies.AddTradeCompanyMon(code, 100m));
            Assert.Equal(100m, companies.GetModel(code).leftMon);
            Assert.Equal(1, companies.PayTradeCompanyMon(code, 30m));
            M.TradeCompany read = companies.GetModel(code);
            // A payment of 30 raises allPayMon to 30 and lowers leftMon to 100 - 30 = 70, while
            // allAddMon stays 100.
            Assert.Equal((100m, 30m, 70m), (read.allAddMon, read.allPayMon, read.leftMon));
            // Paying from a company code that does not exist reports 0.
            Assert.Equal(0, companies.PayTradeCompanyMon(Db.Key(), 30m));
        }

        [Fact]
        public void TrialVouchersAddUp()
        {
            string code = NewCompany();
            Assert.Equal(1, companies.AddDiscountReel(code, 5));
            // The company started with 2 trial vouchers, so adding 5 gives 7.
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
            // The row is checked directly by id and code. realPay must be the 90 that was stored.
            Assert.Equal(90m, Db.Scalar("select realPay from TradeCompanyAddMonTemp where id=@p0 and tcCode=@p1", id, code));
            // Delete reports 1 and then 0.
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
            // Delete needs both the id and the drCode, and its result is not checked. The direct
            // lookup below gives null once the row is gone.
            handle.Delete(id, drCode);
            Assert.Null(Db.Scalar("select drCode from TradeCompanyDiscountReel where id=@p0", id));
        }
    }

    [Collection("RateLinks")]
    public class RateInfoList1SqlHandleTests
    {
        private readonly RateInfoList1SqlHandle rules = new RateInfoList1SqlHandle();

        /// <summary>
        /// Rules are shared with RateInfoList2SqlHandleTests. Each gets a 10-character name and a
        /// park, by default "P".
        /// </summary>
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
            // Add stores the new id, as text, in RateOneID.
            Assert.Equal(id.ToString(), model.RateOneID);
            Assert.Equal(park, model.ParkID);
            model.thenDayMon = 3f;
            Assert.True(rules.Update(model));
            // Update reports true also when nothing changed since the previous update.
            Assert.True(rules.Update(model));
            Assert.Equal(3f, rules.GetModel(id).thenDayMon);
            // Id -1 matches no rule, so Update reports false.
            Assert.False(rules.Update(new M.RateInfoList1 { id = -1 }));
            Assert.Contains(rules.GetList().Tables[0].Rows.Cast<DataRow>(), r => (int)r["id"] == id);
            // The park is unique to this test, so GetListByParkID returns this rule alone.
            Assert.Equal(id, rules.GetListByParkID(park).Tables[0].Rows.Cast<DataRow>().Single()["id"]);
        }

        [Fact]
        public void DeleteKeepsALinkedRuleAndDropsAFreeOne()
        {
            int linked = NewRule(out string a), free = NewRule(out string b);
            // The free rule gets one band, to check that Delete removes it together with the rule.
            new RateInfoList2SqlHandle().Add(new M.RateInfoList2 { rate1_id = free, bgnTm = "00:00", overTm = "12:00" });
            // The link row makes the first rule linked. The second rule has no link row.
            Db.Scalar("insert into T_PAK_Rate_ToSecRate (RateOneID_SecID, RateOneID) values (@p0, @p1)", Db.Key(), linked.ToString());
            try
            {
                // Delete of the linked rule reports 0 and the rule stays. Delete of the free rule
                // reports 1 and removes the rule and its bands.
                Assert.Equal(0, rules.Delete(linked));
                Assert.NotNull(rules.GetModel(linked));
                Assert.Equal(1, rules.Delete(free));
                Assert.Null(rules.GetModel(free));
                Assert.Empty(new RateInfoList2SqlHandle().GetList(free).Tables[0].Rows);
            }
            finally
            {
                // The link row is removed even when an assertion fails. The linked rule itself
                // stays in the table.
                Db.Scalar("delete from T_PAK_Rate_ToSecRate where RateOneID=@p0", linked.ToString());
            }
        }

        [Fact]
        public void CloudRulesKeepTheirRateOneID()
        {
            string cloudId = Db.Key("C");
            // The cloud model carries its own RateOneID and the fields freeTimeCalType, timePoint
            // and calWithFirstPeriod.
            var model = new M.RateInfoList1 { name = Db.Key("R"), RateOneID = cloudId, Status = 1, freeTimeCalType = 2, timePoint = "08:00", calWithFirstPeriod = 1, ParkID = "P" };
            int id = rules.RateInfoList1_ADD_Cloud_Tao(model);
            M.RateInfoList1 loaded = rules.GetModel(id);
            Assert.Equal(2, loaded.freeTimeCalType);
            Assert.Equal("08:00", loaded.timePoint);
            Assert.Equal(1, loaded.calWithFirstPeriod);
            // GetModelRateOneID turns a cloud RateOneID into the local id, and gives 0 for an
            // unknown one.
            Assert.Equal(id, rules.GetModelRateOneID(cloudId));
            model.RateOneID = Db.Key("C");
            // The _WBM add, given a new RateOneID, returns the same local id that the lookup
            // finds.
            Assert.Equal(rules.RateInfoList1_ADD_Cloud_Tao_WBM(model), rules.GetModelRateOneID(model.RateOneID));
            Assert.Equal(0, rules.GetModelRateOneID(Db.Key()));
        }

        [Fact]
        public void IdsAndNamesLookedUp()
        {
            int id = NewRule(out string name);
            Assert.Equal(id, rules.GetId(name));
            Assert.Equal(name, rules.GetName(id));
            // GetTopId returns text. After one more rule is added it is at least that rule's id.
            Assert.True(int.Parse(rules.GetTopId()) > 0);
            int newest = NewRule(out _);
            Assert.True(int.Parse(rules.GetTopId()) >= newest);
            string cloudId = Db.Key("C");
            int special = new SpecialRateInfoOneSqlHandle().SpecialRateInfoOne_ADD_Cloud_Tao(new M.SpecialRateInfoOne { name = "s", RateOneID = cloudId });
            // GetModelSpecialRateOneID looks in the special rules by cloud RateOneID, and gives 0
            // when nothing matches.
            Assert.Equal(special, rules.GetModelSpecialRateOneID(cloudId));
            Assert.Equal(0, rules.GetModelSpecialRateOneID(Db.Key()));
        }

        [Fact]
        public void SecondLevelLinksNameBothRules()
        {
            int sec = NewRule(out string secName), one = NewRule(out string oneName);
            // A link with sec as the second-level rule and one as the rule it points to.
            Db.Scalar("insert into T_PAK_Rate_ToSecRate (RateOneID_SecID, RateOneID) values (@p0, @p1)", sec.ToString(), one.ToString());
            try
            {
                // The link's row carries the names of both rules, as secName and oneName.
                DataRow row = rules.GetListSecRate(sec.ToString()).Tables[0].Rows.Cast<DataRow>().Single();
                Assert.Equal(secName, row["secName"]);
                Assert.Equal(oneName, row["oneName"]);
            }
            finally
            {
                // The link row is deleted afterwards, so later calls to GetListSecRate(sec) see no
                // link.
                Db.Scalar("delete from T_PAK_Rate_ToSecRate where RateOneID_SecID=@p0", sec.ToString());
            }
        }
    }

    public class RateInfoList2SqlHandleTests
    {
        private readonly RateInfoList2SqlHandle bands = new RateInfoList2SqlHandle();

        /// <summary>
        /// Every band gets the same money fields. Only the rule and the time window differ.
        /// </summary>
        private int Band(int rule, string bgn, string end)
        {
            return bands.Add(new M.RateInfoList2 { rate1_id = rule, bgnTm = bgn, overTm = end, baseTm = 60, baseMon = 5f, addTm = 30, addMon = 2f, maxMon = 30f, isMaxMon = 1 });
        }

        [Fact]
        public void BandAddFindUpdateDelete()
        {
            int rule = RateInfoList1SqlHandleTests.NewRule(out string name), id = Band(rule, "08:00", "12:00");
            // Exists needs the rule, the begin time and the end time all to match. A 13:00 end
            // finds nothing.
            Assert.True(bands.Exists(rule, "08:00", "12:00"));
            Assert.False(bands.Exists(rule, "08:00", "13:00"));
            M.RateInfoList2 model = bands.GetModel(id);
            Assert.Equal(5f, model.baseMon);
            model.addMon = 3f;
            Assert.True(bands.Update(model));
            Assert.Equal(3f, bands.GetList(rule).Tables[0].Rows.Cast<DataRow>().Single()["addMon"]);
            // Delete reports 0 when it removes the band and 1 on a repeat.
            Assert.Equal(0, bands.Delete(id));
            Assert.Equal(1, bands.Delete(id));
            Assert.Null(bands.GetModel(id));
        }

        [Fact]
        public void CloudBandsAdded()
        {
            int rule = RateInfoList1SqlHandleTests.NewRule(out string name);
            var model = new M.RateInfoList2 { rate1_id = rule, bgnTm = "00:00", overTm = "23:59", RateOneID = "c", addTwoTm = 10, addTwoMon = 1.5f, freeTime = 5 };
            // The cloud add returns the new id, so the band can be loaded at once to check
            // addTwoMon and freeTime.
            M.RateInfoList2 loaded = bands.GetModel(bands.RateInfoList2_ADD_Cloud_Tao(model));
            Assert.Equal(1.5f, loaded.addTwoMon);
            Assert.Equal(5, loaded.freeTime);
            // The _WBM add reports 1 and writes a second band, so the rule has two.
            Assert.Equal(1, bands.RateInfoList2_ADD_Cloud_Tao_WBM(model));
            Assert.Equal(2, bands.GetList(rule).Tables[0].Rows.Count);
        }

        [Fact]
        public void EntryTimeFindsItsBandAlsoOverMidnight()
        {
            // The night band runs from 22:00 to 08:00 and crosses midnight.
            int rule = RateInfoList1SqlHandleTests.NewRule(out string name), day = Band(rule, "08:00", "22:00"), night = Band(rule, "22:00", "08:00");
            Assert.Equal(day, bands.GetInTime(rule, "2020-01-01 09:30:00").id);
            // 03:00 falls after midnight inside the 22:00–08:00 band, so the night band is chosen.
            Assert.Equal(night, bands.GetInTime(rule, "2020-01-01 03:00:00").id);
            // A bare "23:00" is accepted as well. Both bands carry maxMon 30, so this proves only
            // that some band was found.
            Assert.Equal(30f, bands.GetInTime(rule, "23:00").maxMon);
            // A rule id a million higher than the new one has no bands, so nothing is found.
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
            // The rule gets one period, to show that Delete removes it with the rule.
            new SpecialRateOneConnInfoSqlHandle().Add(new M.SpecialRateOneConnInfo { father_id = id, perTm = 60, perMon = 1f, perOrder = 1 });
            Assert.True(rules.Exists(name));
            M.SpecialRateInfoOne model = rules.GetModel(id);
            Assert.Equal(4f, model.fstDayMon);
            model.promotion = 0.5f;
            Assert.True(rules.Update(model));
            // The paged list by id shows the promotion of 0.5 written by Update.
            Assert.Equal(0.5f, rules.GetList(1, "id=" + id, "id").Tables[0].Rows[0]["promotion"]);
            Assert.Contains(rules.GetList().Tables[0].Rows.Cast<DataRow>(), r => (int)r["id"] == id);
            // Delete reports 1, and the rule's period list ends empty.
            Assert.Equal(1, rules.Delete(id));
            Assert.Null(rules.GetModel(id));
            Assert.Empty(new SpecialRateOneConnInfoSqlHandle().GetList(id).Tables[0].Rows);
        }

        [Fact]
        public void IdAndNameLookedUp()
        {
            int id = NewRule(out string name);
            // On this handle, GetId returns the id as text and GetName takes it as text.
            Assert.Equal(id.ToString(), rules.GetId(name));
            Assert.Equal(name, rules.GetName(id.ToString()));
        }

        [Fact]
        public void CloudAddsKeepRateOneIDAlsoOfALoadedRule()
        {
            string park = Db.Key("P");
            var model = new M.SpecialRateInfoOne { name = Db.Key("S"), RateOneID = Db.Key("C"), Status = 1, ParkID = park };
            int id = rules.SpecialRateInfoOne_ADD_Cloud_Tao(model);
            // Adding the same model through _WBM writes a new row with a larger id, so the park
            // ends with two rules.
            Assert.True(rules.SpecialRateInfoOne_ADD_Cloud_Tao_WBM(model) > id);
            Assert.Equal(2, rules.GetListByParkID(park).Tables[0].Rows.Count);
            // When the model read back by GetModel is fed to the cloud add, the copy's RateOneID
            // holds the original row's id as text.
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
            // Exists checks the parent rule and the order number, so order 2 is not found.
            Assert.True(periods.Exists(rule, 1));
            Assert.False(periods.Exists(rule, 2));
            model.perMon = 2f;
            Assert.True(periods.Update(model));
            Assert.Equal(2f, periods.GetList(rule).Tables[0].Rows[0]["perMon"]);
            Assert.Single(periods.GetList(5, "father_id=" + rule, "perOrder").Tables[0].Rows);
            // Delete reports 0 when it removes the period and 1 on a repeat.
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
            // The _WBM add reports 1. The second row in the list is the one with perOrder 2 and
            // RateOneId "c1".
            Assert.Equal(1, periods.SpecialRateOneConnInfo_ADD_Cloud_Tao_WBM(model));
            DataTable list = periods.GetList(rule).Tables[0];
            Assert.Equal(2, list.Rows.Count);
            Assert.Equal("c1", list.Rows[1]["RateOneId"]);
        }
    }

    /// <summary>
    /// Monthly cards. deleteAllMon and UpdateDate change every card, so this class runs alone, after the others.
    /// </summary>
    [Collection("MonCdBscInfo whole table")]
    public class MonCdBscInfoSqlHandleTests
    {
        /// <summary>
        /// xUnit matches this definition to the Collection attribute on the outer class by its
        /// name.
        /// </summary>
        [CollectionDefinition("MonCdBscInfo whole table", DisableParallelization = true)]
        public class WholeTable
        {
        }

        private readonly MonCdBscInfoSqlHandle handle = new MonCdBscInfoSqlHandle();

        /// <summary>A plate of 10 characters, the size some calls cut plates to.</summary>
        private static string Plate()
        {
            // A 10-character plate, "P" plus nine hex digits.
            return Db.Key("P").Substring(0, 10);
        }

        /// <summary>
        /// cdId doubles as the plate. ParkID is null unless given, so plain Add leaves the card
        /// without a park.
        /// </summary>
        private static MonCdBscInfo Card(string cdId, string park = null)
        {
            return new MonCdBscInfo { cdId = cdId, cdCode = Db.Key("C"), name = "张三", carNum = cdId, carType = "小车",
                st_tm = new DateTime(2024, 1, 1), ov_tm = new DateTime(2030, 1, 1), isOpen = 1, Spaces = 1, ParkID = park };
        }

        private int AddCard(string cdId)
        {
            int id = handle.Add(Card(cdId));
            Assert.True(id > 0);
            return id;
        }

        [Fact]
        public void AddFindUpdateAndDeleteACard()
        {
            // The key is a Chinese character followed by 12 hex digits, 13 characters in all.
            string plate = Db.Key("粤");
            int id = AddCard(plate);
            // Adding the same plate again reports 0, so no second card is made.
            Assert.Equal(0, handle.Add(Card(plate)));
            Assert.True(handle.Exists(plate, ""));
            Assert.Equal(plate, handle.GetModelById(id.ToString()).cdId);
            MonCdBscInfo card = handle.GetModel(plate, "");
            card.name = "李四";
            card.Spaces = 2;
            Assert.True(handle.Update(card));
            Assert.True(handle.UpdateCdStatus(plate, "1", "2"));
            // The lookup with a null park finds the card just as the one with "" did.
            card = handle.GetModel(plate, null);
            Assert.Equal("李四", card.name);
            Assert.Equal(2, card.Spaces);
            Assert.Equal("1", card.inStatus);
            Assert.Equal(2, card.cdTag);
            // Delete reports 0 for the removal and 1 on a repeat. After that, Exists, Update and
            // GetModel no longer find the card.
            Assert.Equal(0, handle.Delete(plate, "u1"));
            Assert.Equal(1, handle.Delete(plate, "u1"));
            Assert.False(handle.Exists(plate, ""));
            Assert.False(handle.Update(card));
            Assert.Null(handle.GetModel(plate, ""));
        }

        [Fact]
        public void CardsOfOneCarPark()
        {
            string plate = Db.Key("粤"), park = Db.Key("K");
            MonCdBscInfo card = Card(plate, park);
            card.allAddMon = 300;
            Assert.Equal(1, handle.AddByParkID(card));
            // AddByParkID refuses the same card a second time and reports 0.
            Assert.Equal(0, handle.AddByParkID(card));
            card = handle.GetModel(plate, park);
            // allAddMon is a float on this model, so 300 reads back as 300f.
            Assert.Equal(300f, card.allAddMon);
            Assert.Null(handle.GetModel(plate, Db.Key("K")));
            // The plate gives the id through GetMonIDByCarNo, and the id gives the card with its
            // park.
            Assert.Equal(park, handle.GetModelHaveParkIDById(handle.GetMonIDByCarNo(plate).Tables[0].Rows[0]["id"].ToString()).ParkID);
            card.phone = "13800000000";
            Assert.True(handle.UpdateByParkID(card));
            Assert.Equal("13800000000", handle.GetModel(plate, park).phone);
            // A delete that names another park reports 1. The one naming the card's park reports
            // 0, after which an update under a new park reports false.
            Assert.Equal(1, handle.DeleteByParkID(plate, "u1", Db.Key("K")));
            Assert.Equal(0, handle.DeleteByParkID(plate, "u1", park));
            card.ParkID = Db.Key("K");
            Assert.False(handle.UpdateByParkID(card));
        }

        [Fact]
        public void CardsFromTheCloud()
        {
            string plate = Db.Key("粤"), parkPlate = Db.Key("粤"), park = Db.Key("K");
            MonCdBscInfo card = Card(plate);
            card.MonKdID = "M1";
            Assert.Equal(1, handle.Add_Cloud(card));
            card.name = "王五";
            // Add_Cloud for the same card reports 1 again and overwrites the name.
            Assert.Equal(1, handle.Add_Cloud(card));
            Assert.Equal("王五", handle.GetModel(plate, "").name);
            // GetInfoBycdId is given the card's cdCode and finds one row.
            Assert.Equal(1, handle.GetInfoBycdId(card.cdCode).Tables[0].Rows.Count);
            card = new MonCdBscInfo { cdId = parkPlate, ParkID = park, orderId = "A1", MonKdID = "M2", LeftMon = 12.5m,
                st_tm = new DateTime(2025, 1, 1), ov_tm = new DateTime(2025, 12, 31), Spaces = 2 };
            // Add_Cloud_New adds and then updates: the second call reports 1 too, and LeftMon 20
            // replaces 12.5.
            Assert.Equal(1, handle.Add_Cloud_New(card));
            card.LeftMon = 20;
            Assert.Equal(1, handle.Add_Cloud_New(card));
            card = handle.GetModel(parkPlate, park);
            // The orderId sent with the card reads back as addMsg1.
            Assert.Equal("A1", card.addMsg1);
            Assert.Equal(20m, card.LeftMon);
            card.ov_tm = new DateTime(2026, 6, 30);
            Assert.True(handle.UpdateDateD(card));
            Assert.Equal(new DateTime(2026, 6, 30), handle.GetModel(parkPlate, park).ov_tm);
            // A card that was never added makes UpdateDateD report false.
            Assert.False(handle.UpdateDateD(Card(Db.Key())));
        }

        [Fact]
        public void OpenACardFromItsJson()
        {
            string plate = Db.Key("粤");
            JObject open = JObject.FromObject(new { cdId = plate, name = "赵六", st_tm = "2024-02-01", ov_tm = "2024-03-01", Spaces = 1 });
            // The JObject carries dates as strings. The card opened from it reads back with ov_tm
            // 2024-03-01.
            int id = handle.Add_Qf_MonCardOpenInfo(open);
            Assert.True(id > 0);
            Assert.Equal(new DateTime(2024, 3, 1), handle.GetModelById(id.ToString()).ov_tm);
        }

        [Fact]
        public void WhiteListRowsMapToCards()
        {
            string plate = Db.Key("粤");
            AddCard(plate);
            // Select filters the table with a DataTable expression, and Single proves that the
            // plate appears once.
            DataRow row = handle.GetDownLoadWhiteList().Tables[0].Select("cdId = '" + plate + "'").Single();
            Assert.Equal("小车", handle.DataRowToModelNew(row).carType);
            Assert.Equal(plate, handle.DataRowToModel(handle.GetList().Tables[0].Select("cdId = '" + plate + "'").Single()).cdId);
            row["cdId"] = "";
            // A row whose cdId is emptied maps to null, not to a card.
            Assert.Null(handle.DataRowToModelNew(row));
        }

        [Fact]
        public void NorthReloadChangesAndDeletesEveryCard()
        {
            string plate = Db.Key("粤");
            AddCard(plate);
            // UpdateDate carries no cdId and writes its dates to every card, which is why this
            // card's ov_tm becomes 2023-02-01.
            Assert.True(handle.UpdateDate(new MonCdBscInfo { st_tm = new DateTime(2023, 1, 1), ov_tm = new DateTime(2023, 2, 1) }));
            Assert.Equal(new DateTime(2023, 2, 1), handle.GetModel(plate, "").ov_tm);
            // deleteAllMon removes every monthly card, so the list ends empty.
            handle.deleteAllMon();
            Assert.Empty(handle.GetList().Tables[0].Rows);
        }

        [Fact]
        public void ExpiryLookupFollowsRegisteredPlates()
        {
            string plate = Db.Key("粤"), other = Plate(), park = Db.Key("K");
            MonCdBscInfo card = Card(plate, park);
            Assert.Equal(1, handle.AddByParkID(card));
            // The extra plate is registered to the card under the same park.
            Assert.Equal(1, handle.AddOtherPlate_Cloud(plate, other, park));
            // GetModel_ExpireDate finds the card through the extra plate. A park filter naming
            // another park, or a plate nobody registered, gives null.
            Assert.Equal(plate, handle.GetModel_ExpireDate(other).cdId);
            Assert.Equal(park, handle.GetModel_ExpireDate(other, park).ParkID);
            Assert.Null(handle.GetModel_ExpireDate(other, Db.Key("K")));
            Assert.Null(handle.GetModel_ExpireDate(Db.Key()));
        }

        [Fact]
        public void SearchAndPageCards()
        {
            string plate = Db.Key("粤"), park = Db.Key("K"), total = "";
            MonCdBscInfo card = Card(plate, park);
            // ov_tm is in 2001, so the card has already run out when the lists below are searched.
            card.ov_tm = new DateTime(2001, 1, 1);
            Assert.Equal(1, handle.AddByParkID(card));
            // Only the first character of the holder name is given, with the code and the park,
            // and the card is still found.
            Assert.Single(handle.GetModelByCode("", card.cdCode, "张", "", park).Tables[0].Rows);
            // plate.Substring(2) drops the first character and the first hex digit, and the card
            // is still found by this tail.
            Assert.Single(handle.GetModelByCode(plate, "", "", plate.Substring(2), "").Tables[0].Rows);
            Assert.Contains(card.cdCode, handle.GetIDCardList().Tables[0].AsEnumerable().Select(r => r["cdCode"].ToString()));
            // The first 8 characters of the plate are enough for GetAllCarNoByCarNo to list the
            // full plate.
            Assert.Equal(plate, handle.GetAllCarNoByCarNo(plate.Substring(0, 8)).Tables[0].Rows[0]["carNum"]);
            // The paged search sets total to the number of matches, here "1".
            Assert.Single(handle.GetListByPage(plate, 10, 1, ref total).Tables[0].Rows);
            Assert.Equal("1", total);
            Assert.Single(handle.GetListByPageByParkID("", park, 10, 1, 1, plate.Substring(3), "", ref total).Tables[0].Rows);
            // With 0 in the fifth position and no plate text, the park's list is empty and total
            // is "0".
            Assert.Empty(handle.GetListByPageByParkID("", park, 10, 1, 0, "", "", ref total).Tables[0].Rows);
            Assert.Equal("0", total);
        }

        [Fact]
        public void PageCardsByTheirLastHandlingTime()
        {
            string plate = Db.Key("粤");
            AddCard(plate);
            MonCdBscInfo card = handle.GetModel(plate, "");
            // A date in March 1991, on day 1 through 27 (Next excludes 28), keeps this window
            // apart from other tests' dates.
            card.lastDoTm = new DateTime(1991, 3, new Random().Next(1, 28), 8, 0, 0);
            Assert.True(handle.Update(card));
            DataSet page = handle.GetMonCdBscInfoListByPage(card.lastDoTm, card.lastDoTm.AddHours(1), 1, 10);
            Assert.Single(page.Tables[0].Select("cdId = '" + plate + "'"));
            // A window that begins one hour after lastDoTm and has no end leaves the card out.
            Assert.Empty(handle.GetMonCdBscInfoListByPage(card.lastDoTm.AddHours(1), null, 1, 10).Tables[0].Select("cdId = '" + plate + "'"));
        }

        [Fact]
        public void MonthlyAndCountCardsTogether()
        {
            string count = Db.Key("粤"), monthly = Db.Key("粤");
            // The count card is written directly, so that the joined list holds one card of each
            // sort.
            Db.Scalar("INSERT INTO NumCdBscInfo (cdId, cdCode, name) VALUES (@p0, @p1, '次卡')", count, Db.Key("C"));
            AddCard(monthly);
            DataTable all = handle.GetMonNumList().Tables[0];
            Assert.Single(all.Select("cdId = '" + count + "'"));
            Assert.Single(all.Select("cdId = '" + monthly + "'"));
            // DeleteMonNum reports 1 for the count card, 5 when it is called for it again, 0 for
            // an empty key, and 1 for the monthly card.
            Assert.Equal(1, handle.DeleteMonNum(count, "u1"));
            Assert.Equal(5, handle.DeleteMonNum(count, "u1"));
            Assert.Equal(0, handle.DeleteMonNum("", "u1"));
            Assert.Equal(1, handle.DeleteMonNum(monthly, "u1"));
        }

        [Fact]
        public void CountCardBecomesMonthly()
        {
            string plate = Db.Key("粤");
            Db.Scalar("INSERT INTO NumCdBscInfo (cdId, name) VALUES (@p0, '次卡')", plate);
            // AddMonFromMon reports 0. The plate is then a monthly card, and its count card is
            // gone.
            Assert.Equal(0, handle.AddMonFromMon(Card(plate)));
            Assert.True(handle.Exists(plate, ""));
            Assert.Null(Db.Scalar("SELECT cdId FROM NumCdBscInfo WHERE cdId = @p0", plate));
        }

        [Fact]
        public void ExportWritesTheCardsOfACarTypeToTheGivenPath()
        {
            // A unique car type makes the export hold only this card.
            string plate = Db.Key("粤"), type = Db.Key("T"), path = Db.ExportPath();
            MonCdBscInfo card = Card(plate);
            card.carType = type;
            Assert.True(handle.Add(card) > 0);
            try
            {
                // The first cell of the returned table is the exported row count, a long, here 1.
                Assert.Equal(1L, handle.ExportMonBasInfo(path, type).Tables[0].Rows[0][0]);
                // The file starts with the plate and a tab, so cdId is the first tab-separated
                // field.
                Assert.StartsWith(plate + "\t", File.ReadAllText(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void LinkCardsToGates()
        {
            string plate = Db.Key("粤");
            // Without the third argument a link has isCharge 0. With 1 it has isCharge 1, and the
            // list returns them in that order.
            Assert.True(handle.AddDevConn(plate, "1") > 0);
            Assert.True(handle.AddDevConn(plate, "2", 1) > 0);
            DataTable links = handle.GetDevConnList(plate).Tables[0];
            Assert.Equal(new[] { 0, 1 }, links.AsEnumerable().Select(r => Convert.ToInt32(r["isCharge"])));
            // With the extra argument 1, the list still returns both links.
            Assert.Equal(2, handle.GetDevConnList(plate, 1).Tables[0].Rows.Count);
            Assert.True(handle.ExistsConn(plate, "2"));
            Assert.Equal(1, handle.DeleteDevConn(plate, "2"));
            Assert.False(handle.ExistsConn(plate, "2"));
            // After one link is removed, DeleteAllDev removes the remaining one, so
            // DeleteAllDevConn finds nothing and reports 0.
            Assert.Equal(1, handle.DeleteAllDev(plate));
            Assert.Equal(0, handle.DeleteAllDevConn(plate));
            // Links made by AddDevConn_AddMon are checked by ExistsConn_AddMon. Gate "1" is not
            // found there.
            Assert.True(handle.AddDevConn_AddMon(plate, "3", 1) > 0);
            Assert.True(handle.ExistsConn_AddMon(plate, "3"));
            Assert.False(handle.ExistsConn_AddMon(plate, "1"));
        }

        [Fact]
        public void RegisterOtherPlatesOfACard()
        {
            string plate = Db.Key("粤"), other = Plate(), cloudOther = Plate(), park = Db.Key("K");
            // The card carries its own plate as orderId and one space.
            Assert.Equal(1, handle.Add_Cloud_New(new MonCdBscInfo { cdId = plate, ParkID = park, orderId = plate, Spaces = 1 }));
            Assert.Equal(1, handle.AddOtherPlate_Cloud(plate, other, park));
            Assert.Equal(1, handle.AddOtherPlate_Cloud_New(plate, cloudOther, 0, park));
            Assert.Equal(plate, handle.GetcdIdbyOtherId(other));
            Assert.Equal(plate, handle.GetcdIdbyOtherId(cloudOther));
            // Both registered plates point to the card. DeleteOtherPlate removes both, reports 2,
            // and an old plate then finds "".
            Assert.Equal(2, handle.DeleteOtherPlate(plate));
            Assert.Equal("", handle.GetcdIdbyOtherId(other));
        }

        [Fact]
        public void PlatesOfACardShareItsSpaces()
        {
            string card = Plate(), other = Plate(), first = Db.Key("O"), second = Db.Key("O"), holder = "";
            AddCard(card);
            // The card has Spaces 1, and other is a second plate sharing it, registered with an
            // empty park.
            Assert.Equal(1, handle.AddOtherPlate_Cloud(card, other, ""));
            // The first order finds a free space: the result is false.
            Assert.False(handle.IsMorethanSpaces(card, first, ref holder, "1", ""));
            // Recording the first order takes the card's only space.
            Assert.Equal(1, handle.AddOtherPlate(card, first));
            Assert.Single(handle.GetOtherPlateList(first).Tables[0].Rows);
            // A second order on the other plate exceeds the space. holder is set to the card whose
            // space is full.
            Assert.True(handle.IsMorethanSpaces(other, second, ref holder, "1", ""));
            Assert.Equal(card, holder);
            Assert.True(handle.IsMorethanSpaces_New(other, second, ref holder, "1", 0, "S1", "", true));
            // The card's own recorded order is not over the limit, and holder comes back as "".
            Assert.False(handle.IsMorethanSpaces_New(card, first, ref holder, "1", 0, "S1", ""));
            Assert.Equal("", holder);
            handle.UpdateMorethanSpacesNeedPay(other, second, "1", ref holder, "u1", "S1", "");
            // After UpdateMorethanSpacesNeedPay, the second order's row shows Status 1.
            Assert.Equal(1, handle.GetOtherPlateList(second).Tables[0].Rows[0]["Status"]);
            // The other plate's area status lists two rows, one for each order recorded on the
            // card.
            Assert.Equal(2, handle.GetPlateAreaStatus(other, "1").Rows.Count);
        }

        [Fact]
        public void StayTimeCountsFromTheEntry()
        {
            string plate = Plate(), order = Db.Key("O");
            Assert.Equal(1, handle.AddOtherPlate(plate, order));
            // CTime is moved five minutes into the past, so the stay counts from that time.
            Db.Scalar("UPDATE MonCdOtherPlate SET CTime = NOW() - INTERVAL 5 MINUTE WHERE orderId = @p0", order);
            // The stay is given in whole minutes: 5. An order that was never recorded gives 0.
            Assert.Equal(5, handle.GetPlateAreaStayTime(plate, "1", order));
            Assert.Equal(0, handle.GetPlateAreaStayTime(plate, "1", Db.Key("O")));
        }

        [Fact]
        public void PagePlateLists()
        {
            string plate = Db.Key("粤"), park = Db.Key("K"), total = "";
            MonCdKdInfoSqlHandle kinds = new MonCdKdInfoSqlHandle();
            // Two entries in one park. Only the first has Extend1 "7", and only the second has
            // Status 1.
            Assert.Equal(1, kinds.CarkitBlackList_Add(new T_PAK_CarkitBlackList { CarkitNo = plate, ParkinglotID = park, Extend1 = "7" }));
            Assert.Equal(1, kinds.CarkitBlackList_Add(new T_PAK_CarkitBlackList { CarkitNo = plate + "2", ParkinglotID = park, Status = 1 }));
            // The second entry's number starts with the plate, so total is "2" for both, while one
            // row fits the page.
            Assert.Single(handle.t_pak_carkitblacklistByPage(plate, 1, 2, ref total).Tables[0].Rows);
            Assert.Equal("2", total);
            // With 0 and 7 as the filters, only the first entry matches and total is "1".
            DataTable rows = handle.t_pak_carkitblacklistByPage_ParkID("", park, 10, 1, 0, 7, ref total).Tables[0];
            Assert.Equal(plate, rows.Rows[0]["CarkitNo"]);
            Assert.Equal("1", total);
        }
    }

    public class MonCdKdInfoSqlHandleTests
    {
        private readonly MonCdKdInfoSqlHandle handle = new MonCdKdInfoSqlHandle();

        private static MonCdKdInfo Kind(string name)
        {
            return new MonCdKdInfo { name = name, feteDaySta = 1, shouldPay = 200, months = 3, IntervalTm = 5, areaInfo = "A1" };
        }

        /// <summary>A package from the cloud; gives its local id.</summary>
        private int AddCloudKind(string monKdId, string park = "K1")
        {
            MonCdKdInfo kind = new MonCdKdInfo { name = Db.Key("包月"), MonKdID = monKdId, PaytmType = 1, ParkID = park,
                LEDShow = "月卡", LEDVoice = "欢迎", Spaces = 2, st_tm = new DateTime(2024, 1, 1), ov_tm = new DateTime(2025, 1, 1) };
            Assert.Equal(1, handle.Add_Cloud(kind, new PMS.Model.businessSetting.MonCdLimitTmInfo { Monday = "08:00-18:00", LimDay = "1", IsFreeHolidays = "1" }));
            return handle.GetMonKdIDModel(monKdId);
        }

        /// <summary>
        /// This builds a one-row DataTable of string columns from a comma-separated header. Values
        /// are taken in header order, for the area-rule calls.
        /// </summary>
        private static DataRow Row(string columns, params object[] values)
        {
            DataTable table = new DataTable();
            foreach (string column in columns.Split(','))
            {
                table.Columns.Add(column);
            }
            // DataRowCollection.Add with values creates the row, appends it and returns it.
            return table.Rows.Add(values);
        }

        [Fact]
        public void AddFindUpdateAndDeleteAKind()
        {
            string name = Db.Key("月");
            int id = handle.Add(Kind(name));
            Assert.True(id > 0);
            Assert.True(handle.Exists(name));
            MonCdKdInfo kind = handle.GetModel(id, 0);
            Assert.Equal(3, kind.months);
            Assert.Equal(id, handle.GetModel(name).id);
            kind.name = Db.Key("月");
            kind.shouldPay = 250;
            kind.areaInfo = "A2";
            // The rename is written too, so the old name no longer exists and finds no kind.
            Assert.True(handle.Update(kind));
            Assert.Equal(250f, handle.GetModel(kind.name).shouldPay);
            Assert.False(handle.Exists(name));
            Assert.Null(handle.GetModel(name));
            // Delete reports 0 for the removal and 1 on a repeat. After that, GetModel and Update
            // no longer find the kind.
            Assert.Equal(0, handle.Delete(id));
            Assert.Equal(1, handle.Delete(id));
            Assert.Null(handle.GetModel(id, 0));
            Assert.False(handle.Update(kind));
        }

        [Fact]
        public void ListKinds()
        {
            string name = Db.Key("月");
            int id = handle.Add(Kind(name));
            Assert.Single(handle.GetList().Tables[0].Select("id = " + id));
            Assert.Equal("Yes", handle.GetList("en").Tables[0].Select("id = " + id)[0]["feteDaySta"]);
            DataRow row = handle.GetList("zh").Tables[0].Select("id = " + id)[0];
            Assert.Equal("否", row["restDaySta"]);
            // DataRowToModel turns the zh row, whose flags are text, back into feteDaySta 1.
            Assert.Equal(1, handle.DataRowToModel(row).feteDaySta);
            Assert.Equal(name, handle.GetList(1, "id = " + id, "id").Tables[0].Rows[0]["name"]);
            string total = "";
            // The paged search by name returns the kind and sets total to "1".
            Assert.Equal(id, handle.GetListByPage(name, 10, 1, ref total).Tables[0].Rows[0]["id"]);
            Assert.Equal("1", total);
        }

        [Fact]
        public void ListKindsOfOneCarParkAndOfACardOwner()
        {
            string park = Db.Key("K"), owner = Db.Key("户"), total = "";
            int id = AddCloudKind(Db.Key("M"), park);
            Assert.Equal(id, handle.GetListByPage_ParkID("", park, 10, 1, ref total).Tables[0].Rows[0]["id"]);
            Assert.Equal("1", total);
            MonCdBscInfo card = new MonCdBscInfo { cdId = Db.Key("粤"), name = owner, kd_id = id, cdCode = Db.Key("C") };
            Assert.True(new MonCdBscInfoSqlHandle().Add(card) > 0);
            DataTable en = handle.GetList(owner, card.cdCode, "en").Tables[0];
            Assert.Equal(card.cdId, en.Rows[0]["cdId"]);
            // The cloud package sets no feteDaySta, so the en list shows "No".
            Assert.Equal("No", en.Rows[0]["feteDaySta"]);
            // An empty card code does not narrow the search, so the holder alone finds the card.
            Assert.Single(handle.GetList(owner, "", "zh").Tables[0].Rows);
        }

        [Fact]
        public void PackagesFromTheCloudKeepTheirTimeLimitsAndAreas()
        {
            string monKdId = Db.Key("M"), area = Db.Key("A");
            int id = AddCloudKind(monKdId);
            // Adding the package again with the same MonKdID gives the same local id.
            Assert.Equal(id, AddCloudKind(monKdId));
            MonCdKdInfo kind = handle.GetModel(id, 0);
            Assert.Equal(monKdId, kind.MonKdID);
            Assert.Equal("欢迎", kind.LEDVoice);
            Assert.Equal(1, kind.PaytmType);
            // The limits were sent twice, yet the kind has a single limits row.
            Assert.Equal("08:00-18:00", handle.GetLimList(id).Rows.Cast<DataRow>().Single()["Monday"]);
            Assert.Equal(0, handle.GetMonKdIDModel(Db.Key("M")));
            // An area link is added and removed by MonKdID, and each call reports 1.
            Assert.Equal(1, handle.MonKd_Area_Add_Cloud(monKdId, area));
            Assert.Single(handle.GetListKdToArea("MonKdID = '" + monKdId + "'").Tables[0].Rows);
            Assert.Equal(1, handle.MonKd_Area_Delete_Cloud(monKdId));
            Assert.Empty(handle.GetListKdToArea("MonKdID = '" + monKdId + "'").Tables[0].Rows);
        }

        [Fact]
        public void QfPackageIsAddedByItsId()
        {
            string qfId = Db.Key("Q");
            JObject package = JObject.FromObject(new { Id = qfId, name = "季卡", accountType = "1", accountDesc = "", parkingLotSeq = "K9",
                usedCars = "2", isRefCalculation = "0", applyDate = "2024-01-01", applyTime = "09:00:00", startDate = "2024-01-02",
                endDate = "2024-04-01", startTime = "00:00:00", endTime = "23:59:59", faceValue = "600" });
            Assert.Equal(1, handle.Add_Qf_MonCardType(package));
            // The JSON Id becomes the package's MonKdID, so the package is found by it.
            MonCdKdInfo kind = handle.GetModel(handle.GetMonKdIDModel(qfId), 0);
            Assert.Equal("季卡", kind.name);
            // The text faceValue "600" becomes shouldPay 600, and parkingLotSeq becomes ParkID.
            Assert.Equal(600f, kind.shouldPay);
            Assert.Equal("K9", kind.ParkID);
        }

        [Fact]
        public void DeletingByPackageRemovesItsCards()
        {
            string monKdId = Db.Key("M"), plate = Db.Key("粤");
            MonCdBscInfoSqlHandle cards = new MonCdBscInfoSqlHandle();
            Assert.Equal(1, cards.Add_Cloud(new MonCdBscInfo { cdId = plate, MonKdID = monKdId }));
            // Deleting by package removes the cards with that MonKdID.
            Assert.True(handle.DeleteMonByMonKd(monKdId));
            Assert.Null(cards.GetModel(plate, ""));
        }

        [Fact]
        public void AreaRulesOfAPackage()
        {
            string rule = Db.Key("R"), area = Db.Key("A"), park = Db.Key("K"), rate = Db.Key("F"), package = Db.Key("M");
            // The rate and park rows give the names that GetAreaRule joins in.
            Db.Scalar("INSERT INTO RateInfoAll (RateID, rateName) VALUES (@p0, '白天')", rate);
            Db.Scalar("INSERT INTO Park (PMSID, name) VALUES (@p0, '一号停车场')", park);
            // Every value goes in as text; ParkType "2" reads back as the number 2.
            handle.AddAreaRule(Row("RuleName,RuleId,AreaId,LimitTimeId,ParkId,RateID,HolidayRateID,WeekEndRateID,ParkType,Status",
                "规则", rule, area, "L1", park, rate, "", "", "2", "0"), new PMS.Model.businessSetting.MonCdLimitTmInfo { Sunday = "全天" });
            handle.AddMonToAreaRule(Row("RuleId,packageId,ParkID", rule, package, park));
            // The rule is found by area and package through the link row added just before.
            T_PAK_MonthPackageInfo_AreaRule model = handle.GetAreaRule(area, package);
            Assert.Equal(2, model.ParkType);
            Assert.Equal("白天", model.RateName);
            Assert.Equal("一号停车场", model.ParkName);
            Assert.Equal("全天", handle.GetLimList_AreaRule(rule).Rows[0]["Sunday"]);
            // The list shows ParkType 2 as a text name in the ParkTypeName column.
            Assert.Equal("限时", handle.GetListAreaRule("").Tables[0].Select("RuleId = '" + rule + "'")[0]["ParkTypeName"]);
            Assert.Equal("一号停车场", handle.GetListAreaRuleByParkID(park).Tables[0].Rows[0]["parkName"]);
            Assert.Single(handle.GetListKdToAreaRule("packageId = '" + package + "'").Tables[0].Rows);
            // Removing the package's link makes GetAreaRule return null for that area and package.
            handle.DeleteMonToAreaRule(package);
            Assert.Null(handle.GetAreaRule(area, package));
        }

        [Fact]
        public void PlateListEntryIsAddedOnce()
        {
            T_PAK_CarkitBlackList entry = new T_PAK_CarkitBlackList { BlackID = Db.Key("B"), CarkitNo = Db.Key("粤"), Remark = "r" };
            // An entry with the same BlackID is refused the second time, and the call reports 0.
            Assert.Equal(1, handle.CarkitBlackList_Add(entry));
            Assert.Equal(0, handle.CarkitBlackList_Add(entry));
            Assert.Equal(entry.CarkitNo, Db.Scalar("SELECT CarkitNo FROM T_PAK_CarkitBlackList WHERE BlackID = @p0", entry.BlackID));
        }
    }
}
