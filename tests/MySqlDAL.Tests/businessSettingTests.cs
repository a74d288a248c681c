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
}
