using System;
using System.Data;
using System.IO;
using System.Linq;
using MySqlDAL.businessSetting;
using PMS.Model.businessSetting;
using Xunit;
using M = PMS.Model.businessSetting;

namespace MySqlDAL.Tests
{
    public class ATmWorkSqlHandleTests
    {
        private readonly ATmWorkSqlHandle handle = new ATmWorkSqlHandle();

        [Fact]
        public void AddFindUpdateDelete()
        {
            string name = Db.Key("")[..9];
            DateTime bgn = new DateTime(2001, 3, 4, 8, 0, 0), end = bgn.AddHours(9);
            int id = handle.Add(new ATmWork { name = name, bgnTm = bgn, endtm = end });
            Assert.True(handle.Exists(name));
            Assert.Equal(id, (int)handle.GetList(name, bgn, end).Tables[0].Rows[0]["id"]);
            Assert.True(handle.Update(new ATmWork { id = id, name = name, bgnTm = bgn, endtm = end.AddHours(1) }));
            Assert.False(handle.Update(new ATmWork { id = -1, name = name, bgnTm = bgn, endtm = end }));
            Assert.Null(handle.GetModel(name, bgn, end));
            Assert.Equal(end.AddHours(1), handle.GetModel(name, bgn, end.AddHours(1)).endtm);
            Assert.Equal(0, handle.Delete(id));
            Assert.Equal(1, handle.Delete(id));
            Assert.False(handle.Exists(name));
        }
    }

    public class AddMonCdBscInfoSqlHandleTests
    {
        private readonly AddMonCdBscInfoSqlHandle handle = new AddMonCdBscInfoSqlHandle();

        internal static AddMonCdBscInfo Card(int kind = 0)
        {
            return new AddMonCdBscInfo { cdId = Db.Key("S"), cdNum = Db.Key("N"), cdKdId = kind, name = "张三", carNum = Db.Key("")[..8],
                st_tm = new DateTime(2002, 1, 1), ov_tm = new DateTime(2003, 1, 1), cdStatus = "0", allAddMon = 100m, leftMon = 100m, cdTag = 2 };
        }

        [Fact]
        public void AddReadUpdateListDelete()
        {
            AddMonCdBscInfo card = Card();
            Assert.Equal(1, handle.Add(card));
            Assert.True(handle.Exists(card.cdId, ""));
            Assert.True(handle.Exists("", card.cdNum));
            card.name = "李四";
            card.leftMon = 80.5m;
            Assert.Equal(1, handle.Update(card));
            AddMonCdBscInfo read = handle.GetModel(card.cdId);
            Assert.Equal(("李四", 80.5m, new DateTime(2003, 1, 1)), (read.name, read.leftMon, read.ov_tm));
            Assert.Contains(handle.GetList().Tables[0].Rows.Cast<DataRow>(), r => (string)r["cdId"] == card.cdId);
            Assert.Single(handle.GetList("cdId='" + card.cdId + "'").Tables[0].Rows);
            Assert.Single(handle.GetList(1, "cdNum='" + card.cdNum + "'", "cdId").Tables[0].Rows);
            Assert.Equal(1, handle.Delete(card.cdId, "c1"));
            Assert.Null(handle.GetModel(card.cdId));
            Assert.Equal(0, handle.Update(card));
        }

        [Fact]
        public void StatusAndPayment()
        {
            AddMonCdBscInfo card = Card();
            handle.Add(card);
            Assert.True(handle.UpdateCdStatus(card.cdId, "1"));
            Assert.False(handle.UpdateCdStatus(Db.Key(), "1"));
            Assert.Equal(1, handle.UpdateAddMonCdBscInfoMon(30m, card.cdId));
            AddMonCdBscInfo read = handle.GetModel(card.cdId);
            Assert.Equal(("1", 30m, 70m), (read.cdStatus, read.allPayMon, read.leftMon));
        }

        [Fact]
        public void DeleteAllDevicesOfACard()
        {
            string cdId = Db.Key("S");
            Db.Scalar("insert into CdToDevInfo (cdId, devAdr) values (@p0, '1'), (@p0, '2')", cdId);
            Assert.Equal(2, handle.DeleteAllDev(cdId));
            Assert.Equal(0, handle.DeleteAllDev(cdId));
        }
    }

    public class AddMonCdKdInfoSqlHandleTests
    {
        private readonly AddMonCdKdInfoSqlHandle handle = new AddMonCdKdInfoSqlHandle();

        private static DataRow Row(DataSet ds, int id)
        {
            return ds.Tables[0].Rows.Cast<DataRow>().Single(r => (int)r["id"] == id);
        }

        [Fact]
        public void KindLifecycleAndLanguageLists()
        {
            string name = Db.Key("")[..9];
            AddMonCdKdInfo kind = new AddMonCdKdInfo { name = name, feteDaySta = 1, getDiscount = 0.85m };
            kind.id = handle.Add(kind);
            Assert.True(handle.Exists(name));
            Assert.Equal(0.85m, handle.GetModel(kind.id).getDiscount);
            kind.restDaySta = 1;
            Assert.Equal(1, handle.Update(kind));
            Assert.Equal(1, handle.GetModel(kind.id).restDaySta);
            Assert.Equal(name, Row(handle.GetList(), kind.id)["name"]);
            Assert.Equal("Yes", Row(handle.GetList("en"), kind.id)["feteDaySta"]);
            Assert.Equal("是", Row(handle.GetList("zh"), kind.id)["restDaySta"]);
            Assert.Single(handle.GetList(5, "name='" + name + "'", "id").Tables[0].Rows);
            Assert.Equal(0, handle.Delete(kind.id));
            Assert.Equal(1, handle.Delete(kind.id));
            Assert.Null(handle.GetModel(kind.id));
        }

        [Fact]
        public void CardsOfAKindByHolderAndPlate()
        {
            int kind = handle.Add(new AddMonCdKdInfo { name = Db.Key("")[..9] });
            AddMonCdBscInfo card = AddMonCdBscInfoSqlHandleTests.Card(kind);
            new AddMonCdBscInfoSqlHandle().Add(card);
            DataRow row = handle.GetList("张三", card.carNum, "en").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal((card.cdId, kind), ((string)row["cdId"], (int)row["cdKdId"]));
            Assert.Single(handle.GetList("", card.carNum, "zh").Tables[0].Rows);
            Assert.Empty(handle.GetList("李四", card.carNum, "zh").Tables[0].Rows);
        }
    }

    public class AddMonCdRateInfoTests
    {
        private readonly businessSetting.AddMonCdRateInfo handle = new businessSetting.AddMonCdRateInfo();

        [Fact]
        public void RatesOfAKind()
        {
            string kind = Db.Key("K");
            var rate = new M.AddMonCdRateInfo { AddMonKindID = kind, StartTm = 0, EndTm = 59, Rate = "5", AddMsg = "m" };
            rate.id = handle.Add(rate);
            int second = handle.Add(new M.AddMonCdRateInfo { AddMonKindID = kind, StartTm = 60, EndTm = 119, Rate = "8" });
            Assert.True(handle.Exists(rate.id));
            Assert.True(handle.GetMaxId() >= second);
            rate.Rate = "6";
            Assert.True(handle.Update(rate));
            Assert.Equal("6", handle.GetModel(rate.id).Rate);
            Assert.Equal(2, handle.GetList(kind).Tables[0].Rows.Count);
            Assert.True(handle.Delete(rate.id));
            Assert.False(handle.Delete(rate.id));
            Assert.Null(handle.GetModel(rate.id));
            Assert.True(handle.DeleteList(" x," + second));
            Assert.Empty(handle.GetList(kind).Tables[0].Rows);
        }

        [Fact]
        public void RateByTimeAndByPeriod()
        {
            string kind = Db.Key("K");
            handle.Add(new M.AddMonCdRateInfo { AddMonKindID = kind, StartTm = 0, EndTm = 59, Rate = "5" });
            handle.Add(new M.AddMonCdRateInfo { AddMonKindID = kind, StartTm = 60, EndTm = 119, Rate = "8" });
            Assert.Equal("8", handle.GetRateByInTm(kind, 60).Rate);
            Assert.Null(handle.GetRateByInTm(kind, 120));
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
            string sender = Db.Key("s") + "@a.cn";
            Assert.True(handle.Add(sender, "user", "pwd", "r@a.cn", "", "subject", "body", ""));
            Assert.Equal("pwd", handle.GetList("SenderAddress='" + sender + "'").Tables[0].Rows[0]["SenderPwd"]);
            int id = Convert.ToInt32(Db.Scalar("select id from emailinfo where SenderAddress=@p0", sender));
            Assert.Equal("subject", handle.GetModel(id).MailSubject);
            var model = handle.GetModel(id);
            model.MailSubject = "new";
            Assert.True(handle.Update(model));
            Assert.Equal("new", handle.GetList(1, "id=" + id, "id").Tables[0].Rows[0]["MailSubject"]);
            Assert.Null(handle.GetModel(-1));
        }
    }

    public class FeteDayInfoSqlHandleTests
    {
        private readonly FeteDayInfoSqlHandle handle = new FeteDayInfoSqlHandle();

        [Fact]
        public void HolidayLifecycle()
        {
            string day = Db.Key("D"), park = Db.Key("P"), name = Db.Key("N");
            Assert.Equal(0, handle.Add(new FeteDayInfo { theDay = day, name = name, Discount = 0.5m, ParkID = park }));
            Assert.True(handle.Exists(day));
            Assert.True(handle.Update(new FeteDayInfo { theDay = day, name = name, Discount = 0.8m }));
            Assert.False(handle.Update(new FeteDayInfo { theDay = Db.Key(), name = name }));
            Assert.Equal(0.8m, handle.GetModel(day).Tables[0].Rows[0]["Discount"]);
            Assert.Equal(day, handle.GetList(name).Tables[0].Rows.Cast<DataRow>().Single()["theDay"]);
            Assert.Equal(name, handle.GetListByParkID(park).Tables[0].Rows.Cast<DataRow>().Single()["name"]);
            Assert.Equal(1, handle.Delete(day, Db.Key()));
            Assert.Equal(0, handle.Delete(day, park));
            Assert.False(handle.Exists(day));
        }

        [Fact]
        public void ServerTimeIsNow()
        {
            DateTime server = (DateTime)handle.GetServerTime().Tables[0].Rows[0][0];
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
            Assert.Equal(1, handle.UpdateCus(new ICInitInfoBusModel { userTag = tag, cdInitCode = "A1" }));
            Assert.Equal(1, handle.UpdateCus(new ICInitInfoBusModel { userTag = tag, cdInitCode = "B2", use1 = "x" }));
            DataRow row = handle.GetList().Tables[0].Rows.Cast<DataRow>().Single(r => (string)r["userTag"] == tag);
            Assert.Equal(("B2", "x"), ((string)row["cdInitCode"], (string)row["use1"]));
        }
    }

    public class MonCdLimitTmInfoTests
    {
        private readonly businessSetting.MonCdLimitTmInfo handle = new businessSetting.MonCdLimitTmInfo();

        [Fact]
        public void LimitsOfAKind()
        {
            int kd = new Random().Next(1000000, int.MaxValue);
            Assert.Equal(1, handle.Add(new M.MonCdLimitTmInfo { kd_id = kd, Sunday = "08:00-18:00", LimDay = "3", ParkID = "P1" }));
            Assert.Equal(0, handle.Update(new M.MonCdLimitTmInfo { kd_id = kd, Sunday = "09:00-17:00", Monday = "0", LimDay = "4" }));
            Assert.Equal(1, handle.Update(new M.MonCdLimitTmInfo { kd_id = -1 }));
            M.MonCdLimitTmInfo read = handle.GetModel(kd);
            Assert.Equal(("09:00-17:00", "0", "4"), (read.Sunday, read.Monday, read.LimDay));
            int id = (int)handle.GetList("kd_id=" + kd).Tables[0].Rows[0]["id"];
            Assert.Single(handle.GetList(1, "kd_id=" + kd, "id").Tables[0].Rows);
            Assert.True(handle.Exists(id));
            Assert.True(handle.GetMaxId() >= id);
            handle.Delete(id);
            Assert.False(handle.Exists(id));
            Assert.Null(handle.GetModel(kd));
        }
    }

    /// <summary>UpdateDate writes every count card, so all NumCdBscInfo tests are here.</summary>
    public class NumCdBscInfoSqlHandleTests
    {
        private readonly NumCdBscInfoSqlHandle handle = new NumCdBscInfoSqlHandle();

        internal static NumCdBscInfo Card(int kind = 0)
        {
            return new NumCdBscInfo { cdId = Db.Key("C"), cdCode = Db.Key("N"), kd_id = kind, name = "王五", carNum = "粤B1",
                st_tm = new DateTime(2004, 1, 1), ov_tm = new DateTime(2005, 1, 1), inStatus = "0", cdTag = 3 };
        }

        [Fact]
        public void AddReadUpdateListDelete()
        {
            NumCdBscInfo card = Card();
            Assert.Equal(1, handle.Add(card));
            Assert.True(handle.Exists("", card.cdCode));
            card.allNum = 12;
            card.lastDoTm = new DateTime(2004, 6, 1);
            Assert.Equal(1, handle.Update(card));
            NumCdBscInfo read = handle.GetModel(card.cdId);
            Assert.Equal((12, 3, new DateTime(2004, 6, 1)), (read.allNum, read.cdTag, read.lastDoTm));
            Assert.Single(handle.GetList("cdId='" + card.cdId + "'").Tables[0].Rows);
            Assert.Single(handle.GetList(1, "cdCode='" + card.cdCode + "'", "cdId").Tables[0].Rows);
            Assert.Contains(handle.GetList().Tables[0].Rows.Cast<DataRow>(), r => (string)r["cdId"] == card.cdId);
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
            Assert.Equal(1, handle.UpdateDateD(card));
            Assert.Equal(card.ov_tm, handle.GetModel(card.cdId).ov_tm);
            Assert.True(handle.UpdateDate(new NumCdBscInfo { st_tm = new DateTime(2007, 1, 1), ov_tm = new DateTime(2008, 1, 1) }) >= 1);
            Assert.Equal(new DateTime(2008, 1, 1), handle.GetModel(card.cdId).ov_tm);
        }

        [Fact]
        public void StatusAndCount()
        {
            NumCdBscInfo card = Card();
            handle.Add(card);
            Assert.True(handle.UpdateCdStatus(card.cdId, "1", "2"));
            Assert.False(handle.UpdateCdStatus(Db.Key(), "1", "2"));
            card.allNum = 7;
            Assert.Equal(1, handle.UpdateCdNum(card));
            NumCdBscInfo read = handle.GetModel(card.cdId);
            Assert.Equal(("1", "2", 7), (read.inStatus, read.outStatus, read.allNum));
        }

        [Fact]
        public void CountCardFromAMonthlyCard()
        {
            NumCdBscInfo card = Card();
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
            NumCdKdInfo kind = new NumCdKdInfo { name = name, feteDaySta = 1, number = 10, Months = 2, shouldPay = 99.5m };
            kind.id = handle.Add(kind);
            Assert.True(handle.Exists(name));
            kind.number = 20;
            Assert.True(handle.Update(kind));
            NumCdKdInfo read = handle.GetModel(kind.id);
            Assert.Equal((20, 2, 99.5m), (read.number, read.Months, read.shouldPay));
            DataRow en = handle.GetList("en").Tables[0].Rows.Cast<DataRow>().Single(r => (int)r["id"] == kind.id);
            DataRow ch = handle.GetList("zh").Tables[0].Rows.Cast<DataRow>().Single(r => (int)r["id"] == kind.id);
            Assert.Equal(("Yes", "否"), ((string)en["feteDaySta"], (string)ch["restDaySta"]));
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
            DataRow row = handle.GetList("王五", card.cdCode, "en").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal((card.cdId, kind), ((string)row["cdId"], (int)row["kd_id"]));
            Assert.Empty(handle.GetList("赵六", card.cdCode, "zh").Tables[0].Rows);
        }
    }

    public class ReasonInfoTests
    {
        [Fact]
        public void ReasonsOfAType()
        {
            var handle = new businessSetting.ReasonInfo();
            string type = Db.Key("T");
            Assert.Equal(1, handle.Add(new M.ReasonInfo { Reason = "卡丢失", ReasonType = type }));
            int id = (int)handle.GetModel(type).Rows[0]["id"];
            Assert.Equal(1, handle.Update(new M.ReasonInfo { id = id, Reason = "卡损坏", ReasonType = type }));
            Assert.Contains(handle.GetModel().Rows.Cast<DataRow>(), r => (int)r["id"] == id && (string)r["Reason"] == "卡损坏");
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
            Assert.Equal(0, handle.Add(new RestDayInfo { RestID = rest, Sunday = "1", Saturday = "1", Monday = "0", ParkID = park }));
            Assert.True(handle.Update(new RestDayInfo { RestID = rest, Sunday = "1", Saturday = "0", ParkID = park }));
            Assert.False(handle.Update(new RestDayInfo { RestID = Db.Key() }));
            Assert.Equal("0", handle.GetListByParkID("en", park).Tables[0].Rows.Cast<DataRow>().Single()["Saturday"]);
            Assert.Single(handle.GetListByParkID("zh", park).Tables[0].Rows);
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
            string name = Db.Key("")[..9];
            var room = new M.RoomBscInfo { kd_id = 3, roomName = name, roomStatus = "0" };
            room.id = handle.Add(room);
            Assert.True(handle.Exists(name));
            Assert.True(handle.GetMaxId() >= room.id);
            room.kd_id = 4;
            Assert.True(handle.Update(room));
            Assert.Equal(4, handle.GetModel(room.id).kd_id);
            Assert.Contains(handle.GetList().Tables[0].Rows.Cast<DataRow>(), r => (int)r["id"] == room.id);
            Assert.Equal(1, handle.Delete(room.id));
            Assert.Equal(0, handle.Delete(room.id));
            Assert.Null(handle.GetModel(room.id));
        }

        [Fact]
        public void RoomStatusByNameAndKind()
        {
            int kind = new Random().Next(1000000, int.MaxValue);
            string name = Db.Key("")[..9], status = Db.Key("")[..9];
            handle.Add(new M.RoomBscInfo { kd_id = kind, roomName = name, roomStatus = "0" });
            Assert.True(handle.UpdateStatus(name, status));
            Assert.False(handle.UpdateStatus(Db.Key(), status));
            Assert.Equal(status, handle.GetStatusByName(name));
            Assert.Equal(name, handle.GetStatusList(status).Tables[0].Rows.Cast<DataRow>().Single()["roomName"]);
            Assert.Single(handle.GetStatusByType(status, kind.ToString()).Tables[0].Rows);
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
            var kind = new M.RoomKdInfo { name = name, devInfo = "1,2", price = 188.5m, deposit = 100m };
            kind.id = handle.Add(kind);
            Assert.True(handle.Exists(name));
            Assert.Equal(188.5m, handle.GetModel(kind.id).price);
            kind.price = 199.25m;
            Assert.True(handle.Update(kind));
            Assert.Equal(199.25m, handle.GetModel(kind.id).price);
            Assert.Contains(handle.GetList().Tables[0].Rows.Cast<DataRow>(), r => (int)r["id"] == kind.id);
            Assert.True(handle.GetMaxId() >= kind.id);
            Assert.Equal(1, handle.Delete(kind.id));
            Assert.Null(handle.GetModel(kind.id));
        }

        [Fact]
        public void DeleteAddTakesBackTheNewestKind()
        {
            int id = handle.Add(new M.RoomKdInfo { name = Db.Key("")[..9] });
            Assert.Equal(id, handle.DeleteAdd());
            Assert.Null(handle.GetModel(id));
        }
    }

    /// <summary>DeleteAllTmp deletes every temporary card, so all TmpCdBscInfo tests are here.</summary>
    public class TmpCdBscInfoSqlHandleTests
    {
        private readonly TmpCdBscInfoSqlHandle handle = new TmpCdBscInfoSqlHandle();

        private TmpCdBscInfo Card()
        {
            return new TmpCdBscInfo { cdId = Db.Key("T"), cdCode = Db.Key("C"), kd_id = 5, IsOpen = 1, cdTag = 2,
                st_tm = "2009-01-01 00:00:00", ov_tm = "2009-12-31 00:00:00", ParkID = "P1" };
        }

        private bool Listed(DataSet ds, string cdId)
        {
            return ds.Tables[0].Rows.Cast<DataRow>().Any(r => (string)r["cdId"] == cdId);
        }

        [Fact]
        public void CardLifecycleAndLists()
        {
            TmpCdBscInfo card = Card();
            Assert.Equal(0, handle.Add(card));
            Assert.Equal(1, handle.Add(card));
            Assert.True(handle.Exists("", card.cdCode));
            card.ov_tm = "2010-06-30 00:00:00";
            Assert.True(handle.Update(card));
            Assert.Equal(("2010-06-30 00:00:00", 2, "0"), (handle.GetModel(card.cdId).ov_tm, handle.GetModel(card.cdId).cdTag, handle.GetModel(card.cdId).cdStatus));
            Assert.True(Listed(handle.GetList(), card.cdId) && Listed(handle.GetList("en"), card.cdId) && Listed(handle.GetList("zh"), card.cdId));
            Assert.True(Listed(handle.GetListBypage(5, card.cdId, 1, card.cdCode), card.cdId));
            Assert.False(Listed(handle.GetListBypage(0, "", 0, card.cdCode), card.cdId));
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
            string path = Path.Combine(Path.GetTempPath(), Db.Key("export") + ".txt");
            try
            {
                Assert.True(Listed(handle.ExportTmpCdBscInfo(path), card.cdId));
                Assert.Contains(card.cdId, File.ReadAllText(path));
            }
            finally
            {
                File.Delete(path);
            }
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
            var kind = new TmpCdKdInfo { name = name, rateId = 4, deposit = 10f };
            kind.id = handle.Add(kind);
            Assert.True(handle.Exists(name));
            kind.rateId = 6;
            Assert.True(handle.Update(kind));
            Assert.Equal(6, handle.GetModel(kind.id).rateId);
            foreach (DataSet ds in new[] { handle.GetList(name), handle.GetList(name, "en"), handle.GetList(name, "zh") })
            {
                Assert.Equal(kind.id, (int)ds.Tables[0].Rows.Cast<DataRow>().Single()["id"]);
            }
            Assert.Contains(handle.GetList().Tables[0].Rows.Cast<DataRow>(), r => (int)r["id"] == kind.id);
            Assert.Single(handle.GetList(1, "name='" + name + "'", "id").Tables[0].Rows);
            Assert.Single(handle.GetListZL(name, 0).Rows);
            Assert.Empty(handle.GetListZL(name, 1).Rows);
            Assert.Equal(0, handle.Delete(kind.id));
            Assert.Equal(1, handle.Delete(kind.id));
            Assert.Null(handle.GetModel(kind.id));
        }

        [Fact]
        public void CloudKindComesWithItsLimits()
        {
            string name = Db.Key("K");
            var limits = new M.MonCdLimitTmInfo { Sunday = name, LimDay = "2", ParkID = "P1" };
            Assert.Equal(1, handle.Add_Cloud(new TmpCdKdInfo { name = name, MonKdID = "M1", settle_tag = 1, deposit = 5f }, limits));
            int id = (int)handle.GetListZL(name, 1).Rows[0]["id"];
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
            string typeId = handle.GetList("name='" + name + "'").Tables[0].Rows[0]["UserTypeID"].ToString();
            Assert.True(handle.Exists(typeId));
            Assert.True(handle.Update(new M.UserType { UserTypeID = typeId, name = name, rateId = "3" }));
            M.UserType read = handle.GetModel(typeId);
            Assert.Equal(("3", ""), (read.rateId, read.feteDay_rateId));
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
            Assert.Equal(1, handle.Add(card));
            Assert.True(handle.Exists(card.cdId));
            card.Msg2 = "b";
            Assert.True(handle.Update(card));
            Assert.Equal(("a", "b"), (handle.GetModel(card.cdId).Msg1, handle.GetModel(card.cdId).Msg2));
            Assert.Contains(handle.GetList().Tables[0].Rows.Cast<DataRow>(), r => (string)r["cdId"] == card.cdId);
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
            int from = new Random().Next(1000000, 2000000000);
            var level = new M.VIPCdKdInfo { name = name, StIntegral = from, EndIntegral = from + 99, ExchangeInte = 100, ExchangeMoney = 1 };
            Assert.Equal(1, handle.Add(level));
            Assert.True(handle.Exists(name));
            level.id = handle.GetModel(0, name).id;
            Assert.Equal(level.id, handle.GetModel(from + 50, "").id);
            Assert.Null(handle.GetModel(from + 100, Db.Key()));
            Assert.True(handle.GetMaxId() >= level.id);
            level.Msg1 = "金卡";
            Assert.True(handle.Update(level));
            Assert.Contains(handle.GetList().Tables[0].Rows.Cast<DataRow>(), r => (int)r["id"] == level.id && (string)r["Msg1"] == "金卡");
            Assert.True(handle.Delete(level.id));
            Assert.False(handle.Delete(level.id));
        }
    }
}
