/*
 * Tests the handles that read and write push records for outside services. Trading and
 * push-history rows get full add, find, update, delete and listing. Read-only models are built
 * from in/out records, payments, barrier openings, lots, areas and server entries. Each test seeds
 * its own rows, calls a handle and compares the model fields, often checking a conversion on the
 * way: money to cents, text to a DateTime, or a negative free-space count to zero. Reads whose key
 * or park does not match are expected to return null.
 */
using System;
using System.Data;
using System.Linq;
using MySqlDAL.ThirdService;
using PMS.Model.PushInfo;
using Xunit;

namespace MySqlDAL.Tests
{
    public class PushInfo_TempTradingInfoTests
    {
        /// <summary>
        /// MySqlDAL.ThirdService and PMS.Model.PushInfo, both imported above, each have a class
        /// named PushInfo_TempTradingInfo. The handle and model types are written in full to avoid
        /// that ambiguity.
        /// </summary>
        private readonly ThirdService.PushInfo_TempTradingInfo handle = new ThirdService.PushInfo_TempTradingInfo();

        private PMS.Model.PushInfo.PushInfo_TempTradingInfo Add(string park)
        {
            // The model's own TradingInfoID is the key used by Exists, GetModel, Update and Delete
            // below.
            var model = new PMS.Model.PushInfo.PushInfo_TempTradingInfo { TradingInfoID = Db.Key(), ParkID = park, RealPay = 12.5m, PayMode = "cash", InTm = new DateTime(2020, 3, 1, 8, 0, 0) };
            handle.Add(model);
            return model;
        }

        [Fact]
        public void AddFindUpdateAndDelete()
        {
            var model = Add("P1");
            Assert.True(handle.Exists(model.TradingInfoID));
            Assert.Equal(12.5m, handle.GetModel(model.TradingInfoID).RealPay);
            model.PayMode = "card";
            Assert.True(handle.Update(model));
            var read = handle.GetModel(model.TradingInfoID);
            Assert.Equal("card", read.PayMode);
            // Update changes PayMode and keeps InTm, which round-trips to the second.
            Assert.Equal(new DateTime(2020, 3, 1, 8, 0, 0), read.InTm);
            Assert.True(handle.Delete(model.TradingInfoID));
            // Delete returns true only when a row went away. The second call returns false, and
            // GetModel then gives null.
            Assert.False(handle.Delete(model.TradingInfoID));
            Assert.Null(handle.GetModel(model.TradingInfoID));
        }

        [Fact]
        public void ListsByConditionAndTop()
        {
            string park = Db.Key("P");
            Add(park);
            string last = Add(park).TradingInfoID;
            // The text passed to GetList is used as the row condition, so both rows of this park
            // are found.
            Assert.Equal(2, handle.GetList("ParkID='" + park + "'").Tables[0].Rows.Count);
            // The overload with a row count and an order text returns only the top row. Ordered by
            // ID descending, that is the last one added.
            DataTable top = handle.GetList(1, "ParkID='" + park + "'", "ID desc").Tables[0];
            Assert.Equal(last, top.Rows.Cast<DataRow>().Single()["TradingInfoID"]);
        }
    }

    public class PushInfoDetailHisTests
    {
        private readonly ThirdService.PushInfoDetailHis handle = new ThirdService.PushInfoDetailHis();

        private PMS.Model.PushInfo.PushInfoDetailHis Add(string server)
        {
            var model = new PMS.Model.PushInfo.PushInfoDetailHis { PushID = Db.Key(), ServerID = server, PushType = 1, InsertTm = new DateTime(2020, 3, 1), PushTm = new DateTime(2020, 3, 2) };
            handle.Add(model);
            return model;
        }

        [Fact]
        public void AddFindUpdateAndDelete()
        {
            var model = Add("S1");
            Assert.True(handle.Exists(model.PushID));
            model.PushTableName = "TmpCdInOutInfoTemp";
            Assert.True(handle.Update(model));
            var read = handle.GetModel(model.PushID);
            Assert.Equal("TmpCdInOutInfoTemp", read.PushTableName);
            Assert.Equal(new DateTime(2020, 3, 2), read.PushTm);
            Assert.True(handle.Delete(model.PushID));
            Assert.False(handle.Exists(model.PushID));
            Assert.Null(handle.GetModel(model.PushID));
        }

        [Fact]
        public void ListsByConditionAndTop()
        {
            string server = Db.Key("S");
            Add(server);
            string last = Add(server).PushID;
            Assert.Equal(2, handle.GetList("ServerID='" + server + "'").Tables[0].Rows.Count);
            // Ordered by id descending with a count of 1, only the newest push comes back.
            DataTable top = handle.GetList(1, "ServerID='" + server + "'", "id desc").Tables[0];
            Assert.Equal(last, top.Rows.Cast<DataRow>().Single()["PushID"]);
        }
    }

    public class PushInfoDetail_WELREROTests
    {
        [Fact]
        public void ReadsABatchAndDeletesASentPush()
        {
            var handle = new PushInfoDetail_WELRERO();
            string server = Db.Key("S");
            // The multi-row insert adds two pushes for the server. MySQL's last_insert_id() gives
            // the id of the first row of such an insert, so id refers to the first push.
            int id = Convert.ToInt32(Db.Scalar("insert into pushinfodetail_welrero (ServerID) values (@p0), (@p0); select last_insert_id()", server));
            // The condition text can carry its own order by, and the second argument caps the
            // rows, here at 1.
            Assert.Single(handle.GetList("ServerID='" + server + "' order by id", 1).Tables[0].Rows);
            // Delete removes the row by the model's id and returns the rows affected, 1 then 0,
            // leaving one push for the server.
            Assert.Equal(1, handle.Delete(new PushInfoDetail { id = id }));
            Assert.Equal(0, handle.Delete(new PushInfoDetail { id = id }));
            Assert.Single(handle.GetList("ServerID='" + server + "'", 5).Tables[0].Rows);
        }
    }

    public class PushInfo_AddMonToTmpDealTempTests
    {
        [Fact]
        public void YesterdaysPaymentsInCentsWithTheirTime()
        {
            var handle = new ThirdService.PushInfo_AddMonToTmpDealTemp();
            string card = Db.Key("C");
            // The payment is placed yesterday at noon, and the list read below is expected to
            // include it.
            DateTime paid = DateTime.Now.Date.AddDays(-1).AddHours(12);
            Db.Scalar("insert into AddMonToTmpDealTemp (cd_id, addMonLater, addMonReal, Remark, AddMsg3) values (@p0, 15.5, 12, '4', @p1)",
                card, paid.ToString("yyyy-MM-dd HH:mm:ss"));
            var item = handle.GetModel_AddMonToTmpDealTemp().list.Single(x => x.carNo == card);
            // Amounts come out in cents: 15.5 becomes 1550 and 12 becomes 1200. Remark '4' is
            // expected as payType 2, and payTime is the GetTimeStamp of the AddMsg3 time.
            Assert.Equal(1550, item.fullFee);
            Assert.Equal(1200, item.payFee);
            Assert.Equal(2, item.payType);
            Assert.Equal(handle.GetTimeStamp(paid), item.payTime);
            // ConvertDateTimeToInt counts in milliseconds: two times one second apart differ by
            // 1000.
            Assert.Equal(1000, handle.ConvertDateTimeToInt(paid.AddSeconds(1)) - handle.ConvertDateTimeToInt(paid));
        }
    }

    public class PushInfo_TmpCdInOutInfoTempTests
    {
        [Fact]
        public void ReadsTheRecordWithRoomAndFreeSpaces()
        {
            string serial = Db.Key(), card = Db.Key("C");
            Db.Scalar("insert into TmpCdInOutInfoTemp (serialNum, ParkID, cd_id, inCarNo, shouldPay, inTm) values (@p0, 'P1', @p1, '粤A1', 12.5, '2020-03-01 08:00:00')", serial, card);
            Db.Scalar("insert into AllCdInfo (cdId, RoomNo) values (@p0, 'R101')", card);
            // Two free-space entries are stored for the serial. RemainSpace is expected to be 33,
            // the value given with 1, not the 40 given with 0.
            new PushOperateInfo().AddLeftNum(serial, 0, 40, "D1");
            new PushOperateInfo().AddLeftNum(serial, 1, 33, "D1");
            var handle = new ThirdService.PushInfo_TmpCdInOutInfoTemp();
            // RoomNo comes from AllCdInfo, matched on the record's card id.
            var model = handle.GetModel(serial, "P1");
            Assert.Equal("粤A1", model.inCarNo);
            Assert.Equal(12.5m, model.shouldPay);
            Assert.Equal("R101", model.RoomNo);
            Assert.Equal(33, model.RemainSpace);
            // The serial alone is not enough: with park P2 nothing matches and null comes back.
            Assert.Null(handle.GetModel(serial, "P2"));
        }
    }

    public class PushInfo_MonCdInOutInfoTempTests
    {
        [Fact]
        public void ReadsTheRecordWithRoomAndFreeSpaces()
        {
            string serial = Db.Key(), card = Db.Key("C");
            Db.Scalar("insert into MonCdInOutInfoTemp (serialNum, ParkID, cdId, inCarNo, inTm) values (@p0, 'P1', @p1, '粤B2', '2020-03-01 08:00:00')", serial, card);
            Db.Scalar("insert into AllCdInfo (cdId, RoomNo) values (@p0, 'R202')", card);
            new PushOperateInfo().AddLeftNum(serial, 0, 7, "D1");
            var handle = new ThirdService.PushInfo_MonCdInOutInfoTemp();
            var model = handle.GetModel(serial, "P1");
            // Here the card column is cdId, and the single free-space entry, given with 0,
            // supplies RemainSpace 7.
            Assert.Equal(card, model.cdId);
            Assert.Equal("粤B2", model.inCarNo);
            Assert.Equal("R202", model.RoomNo);
            Assert.Equal(7, model.RemainSpace);
            Assert.Null(handle.GetModel(Db.Key(), "P1"));
        }
    }

    public class PushInfo_ForceOpenBanisterTests
    {
        [Fact]
        public void ReadsTheOpeningWithItsDeviceTag()
        {
            string dev = Db.Key("D");
            Db.Scalar("insert into DevConnDevInfo (devAdr, devTag) values (@p0, 'out')", dev);
            object id = Db.Scalar("insert into ForceOpenBanister (doTm, userCode, devAdr, openReason) values (now(), 'u1', @p0, 'fire'); select last_insert_id()", dev);
            var handle = new ThirdService.PushInfo_ForceOpenBanister();
            // devTag is taken from DevConnDevInfo through the opening's devAdr. An id that matches
            // no opening, "x", gives null.
            var model = handle.GetModel_ForceOpenBanister(id.ToString());
            Assert.Equal("fire", model.openReason);
            Assert.Equal("out", model.devTag);
            Assert.Null(handle.GetModel_ForceOpenBanister("x"));
        }
    }

    public class PushInfo_ParkinglotTests
    {
        [Fact]
        public void ReadsTheLotById()
        {
            string lot = Db.Key().Substring(3);
            Db.Scalar("insert into T_PAK_Parkinglot (ParkinglotID, ParkinglotName, TotalSpace, Longitude, CTime) values (@p0, 'Lot', 80, 113.25, '2020-03-01')", lot);
            var handle = new ThirdService.PushInfo_Parkinglot();
            // TotalSpace reads as an int and Longitude as a decimal. Images, never set, stays
            // null, and an unknown lot id gives null.
            var model = handle.GetModel(lot);
            Assert.Equal("Lot", model.ParkinglotName);
            Assert.Equal(80, model.TotalSpace);
            Assert.Equal(113.25m, model.Longitude);
            Assert.Null(model.Images);
            Assert.Null(handle.GetModel(Db.Key().Substring(3)));
        }
    }

    public class PushInfo_AreaSpaceInfoTests
    {
        [Fact]
        public void EachAreaWithFreeSpacesNeverBelowZero()
        {
            string name = Db.Key("A");
            object full = Db.Scalar("insert into AreaKd2 (name, maxCarNum, curCarNum) values (@p0, 50, 53); select last_insert_id()", name);
            object free = Db.Scalar("insert into AreaKd2 (name, maxCarNum, curCarNum) values (@p0, 20, 5); select last_insert_id()", name);
            var model = new ThirdService.PushInfo_AreaSpaceInfo().GetModel_AreaSpaceInfo();
            // total is the area's maxCarNum, and overSpace is max minus current but never below
            // zero: 50 − 53 gives 0 and 20 − 5 gives 15.
            AreaInfo a = model.list.Single(x => x.areaId == full.ToString()), b = model.list.Single(x => x.areaId == free.ToString());
            Assert.Equal(50, a.total);
            Assert.Equal(0, a.overSpace);
            Assert.Equal(15, b.overSpace);
            // The model total is only bounded below by 50 + 20 = 70, since the table can hold
            // other areas too.
            Assert.True(model.total >= 70);
        }
    }

    public class PushServerInfoTests
    {
        [Fact]
        public void ReadsOnlyAnActiveServer()
        {
            string on = Db.Key("S"), off = Db.Key("S");
            Db.Scalar("insert into PushServerInfo (ServerID, Name, IPAddress, Port, DataStatus) values (@p0, 'cloud', '10.0.0.1', '8080', 1), (@p1, 'old', '10.0.0.2', '80', 0)", on, off);
            var handle = new ThirdService.PushServerInfo();
            // Only the server with DataStatus 1 is read; the one with 0 yields null.
            var model = handle.GetModel(on);
            Assert.Equal("10.0.0.1", model.IPAddress);
            Assert.Equal("8080", model.Port);
            Assert.Null(handle.GetModel(off));
        }
    }

    public class Push_PayDetailInfoTests
    {
        [Fact]
        public void ReadsThePaymentOfTheSerialInThePark()
        {
            string serial = Db.Key();
            Db.Scalar("insert into AddMonToTmpDealTemp (serialNum, ParkID, cd_id, addMonLater, AddMsg, AddMsg2, AddMsg3) values (@p0, 'P1', 'C1', 9.5, '2020-03-01 08:00:00', 'two', 'three')", serial);
            var handle = new ThirdService.Push_PayDetailInfo();
            // AddMsg is parsed into a DateTime, AddMsg2 and AddMsg3 come back as text, and the
            // park must match the serial's row.
            var model = handle.GetModel(serial, "P1");
            Assert.Equal(9.5m, model.addMonLater);
            Assert.Equal("two", model.AddMsg2);
            Assert.Equal("three", model.AddMsg3);
            Assert.Equal(new DateTime(2020, 3, 1, 8, 0, 0), model.AddMsg);
            Assert.Null(handle.GetModel(serial, "P2"));
        }
    }

    public class PushOperateInfoTests
    {
        [Fact]
        public void AddFindListAndDelete()
        {
            var handle = new PushOperateInfo();
            string server = Db.Key().Substring(0, 10), name = Db.Key("N");
            Db.Scalar("insert into PushServerInfo (ServerID, Name) values (@p0, @p1)", server, name);
            // Add returns 1. Exists matches on server id, table name and the number together, so 3
            // instead of 2 finds nothing.
            Assert.Equal(1, handle.Add(server, "TmpCdInOutInfoTemp", 2));
            Assert.True(handle.Exists(server, "TmpCdInOutInfoTemp", 2));
            Assert.False(handle.Exists(server, "TmpCdInOutInfoTemp", 3));
            // GetList finds entries by the server's Name from PushServerInfo. With -1 the entry is
            // listed, while 3 leaves it out.
            DataRow row = handle.GetList(name, "", -1).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(server, row["ServerID"]);
            Assert.Empty(handle.GetList(name, "", 3).Tables[0].Rows);
            // Delete by row id returns true once and false the second time, after which Exists no
            // longer finds the entry.
            Assert.True(handle.Delete(row["id"].ToString()));
            Assert.False(handle.Delete(row["id"].ToString()));
            Assert.False(handle.Exists(server, "TmpCdInOutInfoTemp", 2));
        }
    }
}
