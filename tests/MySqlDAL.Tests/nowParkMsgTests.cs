using System;
using System.Data;
using System.Linq;
using MySqlDAL.nowParkMsg;
using Xunit;

namespace MySqlDAL.Tests
{
    public class NowDealPhotoSqlHandleTests
    {
        /// <summary>The day of the records in these tests; their plates and keys are their own.</summary>
        internal static readonly DateTime Day = new DateTime(2003, 5, 7, 8, 0, 0), End = Day.AddDays(1), Out = Day.AddHours(2);

        private readonly NowDealPhotoSqlHandle handle = new NowDealPhotoSqlHandle();

        /// <summary>Inserts one row: the columns, then their values.</summary>
        internal static void Add(string table, string cols, params object[] v)
        {
            Db.Scalar("INSERT INTO " + table + " (" + cols + ") VALUES (@p" + string.Join(", @p", Enumerable.Range(0, v.Length)) + ")", v);
        }

        /// <summary>A key short enough for the VarChar(10) filters.</summary>
        internal static string K(string prefix)
        {
            return Db.Key(prefix).Substring(0, 10);
        }

        /// <summary>A device; Item1 its address, Item2 its name.</summary>
        internal static Tuple<string, string> Dev()
        {
            Tuple<string, string> d = Tuple.Create(K("A"), K("N"));
            Add("DevConnDevInfo", "devAdr, devName", d.Item1, d.Item2);
            return d;
        }

        internal static string[] Col(DataTable t, string col)
        {
            return t.AsEnumerable().Select(r => Convert.ToString(r[col])).ToArray();
        }

        [Fact]
        public void MonthlyCardListsFilterByPlateOwnerAndAbnormalMark()
        {
            string card = Db.Key("M"), plate = Db.Key("粤"), name = Db.Key("N");
            Add("MonCdBscInfo", "cdId, name, uAddr", card, name, "A栋1号");
            Add("MonCdInOutInfoTemp", "cdId, inCarNo, inTm, dealTag", card, plate, Day, 0);
            Add("MonCdInOutInfoTemp", "cdId, inCarNo, outCarNo, inTm, outTm, dealTag", card, plate, plate, Day, Out, 1);
            Add("MonCdInOutInAreaInfoTemp", "cdId, inCarNo, inTm, abnormal", card, plate, Day, 1);
            Add("MonCdInOutInAreaInfoTemp", "cdId, inCarNo, inTm", card, plate, Day);
            Add("MonCdInOutInAreaInfoTemp", "cdId, inCarNo, inTm, outTm, dealTag", card, plate, Day, Out, 1);
            Add("MonCdPassbackInOutInfoTemp", "cdId, dealCarNo, dealTm", card, plate, Day);
            Assert.Equal(new[] { name }, Col(handle.GetMonCdInPhotoInfo("", Day, End, plate, "A栋", name), "name"));
            Assert.Empty(handle.GetMonCdInPhotoInfo("", Day, End, plate, "", Db.Key()).Rows);
            Assert.Single(handle.GetMonCdInInAreaPhotoInfo("", Day, End, plate, "", name, 1).Rows);
            Assert.Equal(2, handle.GetMonCdInInAreaPhotoInfo("", Day, End, plate, "", "", 0).Rows.Count);
            Assert.Single(handle.GetMonCdOutPhotoInfo("", Day, End, "", Day, End, "", name, plate).Rows);
            Assert.Single(handle.GetMonCdOutPhotoInAreaInfo("", Day, End, "", Day, End, "", "", plate).Rows);
            Assert.Equal(new[] { plate }, Col(handle.GetMonCdPassbackPhotoInfo("", Day, End, plate, "", name), "dealCarNo"));
        }

        [Fact]
        public void TemporaryCardListsAndExportsByDevice()
        {
            Tuple<string, string> d = Dev();
            string plate = K("粤"), card = K("C"), tck = K("T");
            Add("TmpCdInOutInfoTemp", "cd_id, inCarNo, inTm, inDevAdr", card, plate, Day, d.Item1);
            Add("TmpCdInOutInfoTemp", "cd_id, inCarNo, outCarNo, inTm, outTm, inDevAdr, outDevAdr, dealTag", card, plate, plate, Day, Out, d.Item1, d.Item1, 1);
            Add("TckBargainInfoTemp", "tckCode, inCarNo, inTm, inDevAdr", tck, plate, Day, d.Item1);
            Add("TmpCdInOutInAreaInfoTemp", "cd_id, inCarNo, inTm, abnormal", card, plate, Day, 1);
            Add("TmpCdInOutInAreaInfoTemp", "cd_id, inCarNo, outCarNo, inTm, outTm, dealTag", card, plate, plate, Day, Out, 1);
            Assert.Single(handle.GetTmpCdInPhotoInfo(d.Item2, Day, End, plate, card).Rows);
            Assert.Equal(new[] { card }, Col(handle.GetTmpCdInPhotoInfoExport(d.Item2, Day, End, "", ""), "cd_id"));
            Assert.Equal(new[] { card, tck }, Col(handle.GetTmpCdInPhotoInfoExportWithTck(d.Item2, Day, End, plate, ""), "cd_id"));
            Assert.Single(handle.GetTmpCdInPhotoInAreaInfo("", Day, End, plate, 1, card).Rows);
            Assert.Single(handle.GetTmpCdOutPhotoInfo(d.Item2, Day, End, d.Item2, Day, End, plate, card).Rows);
            Assert.Single(handle.GetTmpCdOutPhotoInAreaInfo("", Day, End, "", Day, End, plate, card).Rows);
            Assert.Equal(2, handle.GetTmpCdOutAllPhotoInfo(d.Item2, Day, End, d.Item2, Day, End).Rows.Count);
        }

        [Fact]
        public void TicketListsByCode()
        {
            string tck = Db.Key("T");
            Add("TckBargainInfoTemp", "tckCode, inTm", tck, Day);
            Add("TckBargainInfoTemp", "tckCode, inTm, outTm, dealTag", tck, Day, Out, 1);
            Assert.Single(handle.GetTckBargainInPhotoInfo("", Day, End, "", tck).Rows);
            Assert.Equal(Out, handle.GetTckBargainOutPhotoInfo("", Day, End, "", Day, End, tck).Rows.Cast<DataRow>().Single()["outTm"]);
        }

        [Fact]
        public void PersonalMonthlyCardListsByDevice()
        {
            Tuple<string, string> d = Dev();
            Add("AddMonCdConsumeInfoPersonalTemp", "cdId, inTm, inDevAdr", "p1", Day, d.Item1);
            Add("AddMonCdConsumeInfoPersonalTemp", "cdId, inTm, outTm, inDevAdr, outDevAdr, dealTag", "p2", Day, Out, d.Item1, d.Item1, 1);
            Assert.Equal(new[] { "p1" }, Col(handle.GetAddMonCdPersonalTmpInPhotoInfo(d.Item2, Day, End, ""), "cdId"));
            Assert.Equal(new[] { "p2" }, Col(handle.GetAddMonCdPersonalTmOutPhotoInfo(d.Item2, Day, End, d.Item2, Day, End), "cdId"));
        }

        [Fact]
        public void CountCardListsByOwnerOperatorAndPlate()
        {
            string card = Db.Key("N"), plate = Db.Key("粤"), user = K("U");
            Add("NumCdBscInfo", "cdId, name, uAddr", card, "王五", "B栋");
            Add("NumCdInOutInfoTemp", "cdId, inCarNo, inTm", card, plate, Day);
            Add("NumCdInOutInfoTemp", "cdId, inCarNo, inTm, outTm, outUserCode, dealTag", card, plate, Day, Out, user, 1);
            Add("NumCdPassbackInOutInfoTemp", "cdId, dealCarNo, dealTm", card, plate, Day);
            Assert.Equal(new[] { "B栋" }, Col(handle.GetNumCdInPhotoInfo("", Day, End, plate, "B", "王"), "uAddr"));
            Assert.Single(handle.GetNumCdOutPhotoInfo("", Day, End, "", Day, End, user, "", "王五", plate).Rows);
            Assert.Empty(handle.GetNumCdOutPhotoInfo("", Day, End, "", Day, End, K("U"), "", "", plate).Rows);
            Assert.Single(handle.GetNumCdPassbackPhotoInfo("", Day, End, plate, "", "").Rows);
        }

        [Fact]
        public void VipListsByHolderAndOperator()
        {
            string name = Db.Key("V"), user = K("U");
            Add("VIPCdDealInfoTemp", "cdId, name, inTm", "v1", name, Day);
            Add("VIPCdDealInfoTemp", "cdId, name, inTm, outTm, outUserCode, dealTag", "v2", name, Day, Out, user, 1);
            Assert.Equal(new[] { "v1" }, Col(handle.GetVIPCdInPhotoInfo("", Day, End, name), "cdId"));
            Assert.Equal(new[] { "v2" }, Col(handle.GetVIPCdOutPhotoInfo("", Day, End, "", Day, End, user, name), "cdId"));
        }

        [Fact]
        public void UpdatesSetTheCardIdBySerialNumber()
        {
            string serial = Db.Key("S"), card = K("C"), plate = Db.Key("粤");
            Add("TmpCdInOutInfoTemp", "serialNum, inCarNo, inTm", serial, plate, Day);
            Add("TmpCdInOutInAreaInfoTemp", "serialNum, inCarNo, inTm", serial, plate, Day);
            Assert.Equal(1, handle.UpdateTmpInCarNoInfo(serial, card));
            Assert.Equal(1, handle.UpdateTmpInInareaInfo(serial, card));
            Assert.Single(handle.GetTmpCdInPhotoInfo("", Day, End, plate, card).Rows);
            Assert.Single(handle.GetTmpCdInPhotoInAreaInfo("", Day, End, plate, 0, card).Rows);
            Assert.Equal(0, handle.UpdateTmpInCarNoInfo(Db.Key(), card));
        }
    }

    public class NowDealPhotoSqlHandleClientTests
    {
        private static readonly DateTime Day = NowDealPhotoSqlHandleTests.Day, End = NowDealPhotoSqlHandleTests.End, Out = NowDealPhotoSqlHandleTests.Out;

        private readonly NowDealPhotoSqlHandleClient handle = new NowDealPhotoSqlHandleClient();

        private static void Add(string table, string cols, params object[] v)
        {
            NowDealPhotoSqlHandleTests.Add(table, cols, v);
        }

        private static string[] Col(DataTable t, string col)
        {
            return NowDealPhotoSqlHandleTests.Col(t, col);
        }

        [Fact]
        public void MonthlyCarsByChargeTagAndExitOperator()
        {
            Tuple<string, string> d = NowDealPhotoSqlHandleTests.Dev();
            string user = NowDealPhotoSqlHandleTests.K("U");
            Add("MonCdInOutInfoTemp", "cdId, inTm, inDevAdr", "m1", Day, d.Item1);
            Add("MonCdInOutInfoTemp", "cdId, inTm, inDevAdr, payTag", "m2", Day, d.Item1, 1);
            Add("MonCdInOutInfoTemp", "cdId, inTm, outTm, inDevAdr, outUserCode, dealTag", "m3", Day, Out, d.Item1, user, 1);
            Assert.Equal(new[] { "m2", "m1" }, Col(handle.GetMonCdInPhotoInfo(d.Item2, Day, End, "", "", "", 0), "cdId").OrderByDescending(c => c));
            Assert.Equal(new[] { "m2" }, Col(handle.GetMonCdInPhotoInfo(d.Item2, Day, End, "", "", "", 1), "cdId"));
            Assert.Equal(new[] { "m3" }, Col(handle.GetMonCdOutPhotoInfo(d.Item2, Day, End, "", Day, End), "cdId"));
            Assert.Single(handle.GetMonCdOutPhotoInfo(d.Item2, Day, End, "", Day, End, user, "en").Rows);
            Assert.Empty(handle.GetMonCdOutPhotoInfo(d.Item2, Day, End, "", Day, End, "x", "zh-TW").Rows);
        }

        [Fact]
        public void TemporaryPlatesByTagWithPagesAndExits()
        {
            Tuple<string, string> d = NowDealPhotoSqlHandleTests.Dev();
            string park = Db.Key("P");
            Add("TmpCdInOutInfoTemp", "cd_id, inCarNo, inTm, inDevAdr, ParkID", "t1", "粤A1", Day, d.Item1, park);
            Add("TmpCdInOutInfoTemp", "cd_id, inCarNo, inTm, inDevAdr, ParkID, payTag", "t2", "粤A2", Day.AddMinutes(1), d.Item1, park, 1);
            Add("TmpCdInOutInfoTemp", "cd_id, inTm, outTm, inDevAdr, outDevAdr, dealTag, ParkID", "t3", Day, Out, d.Item1, d.Item1, 1, park);
            Add("MonCdInOutInfoTemp", "cdId, inTm, inDevAdr, payTag", "m1", Day, d.Item1, 1);
            Add("TmpCdInOutInforTemp", "cd_id, inTm, inDevAdr, payTag", "i1", Day, d.Item1, 1);
            Assert.Equal(new[] { "t1" }, Col(handle.GetTmpCdInPhotoInfo(d.Item2, Day, End, "", 0, "en"), "cd_id"));
            Assert.Equal(new[] { "t2" }, Col(handle.GetTmpCdInPhotoInfo(d.Item2, Day, End, "", 1), "cd_id"));
            Assert.Equal(new[] { "m1" }, Col(handle.GetTmpCdInPhotoInfo(d.Item2, Day, End, "", 2), "cdId"));
            Assert.Equal(2, handle.GetTmpCdInPhotoInfo(d.Item2, Day, End, "", 3).Rows.Count);
            Assert.Equal(new[] { "i1" }, Col(handle.GetTmpCdInPhotoInfo(d.Item2, Day, End, "", 4), "cd_id"));
            Assert.Null(handle.GetTmpCdInPhotoInfo(d.Item2, Day, End, "", 5));
            DataSet page = handle.GetTmpCdInPhotoInfo_ListByPage(d.Item2, null, null, "", -1, 1, 2, 1, "zh-CN", park);
            Assert.Equal(new[] { "t1" }, Col(page.Tables[0], "cd_id"));
            Assert.Equal(2L, page.Tables[1].Rows[0][0]);
            Assert.Equal(3L, handle.GetTmpCdInOutPhotoInfo_ListContainOut(d.Item2, Day, End, "", -1, 0, 1, 10, "", park).Tables[1].Rows[0][0]);
            Assert.Equal(new[] { "t3" }, Col(handle.GetTmpCdOutPhotoInfo(d.Item2, Day, End, d.Item2, Day, End), "cd_id"));
            Assert.Single(handle.GetTmpCdOutPhotoInfo(d.Item2, Day, End, d.Item2, Day, End, "", "en").Rows);
            Assert.Single(handle.GetTmpCdOutPhotoInfo_ListByPage(d.Item2, null, null, d.Item2, null, null, "", "", "", 1, 10, 0, park).Tables[0].Rows);
        }

        [Fact]
        public void TicketsInAndOut()
        {
            Tuple<string, string> d = NowDealPhotoSqlHandleTests.Dev();
            Add("TckBargainInfoTemp", "tckCode, inTm, inDevAdr", "k1", Day, d.Item1);
            Add("TckBargainInfoTemp", "tckCode, inTm, outTm, inDevAdr, outUserCode, dealTag", "k2", Day, Out, d.Item1, "u1", 1);
            Assert.Equal(new[] { "k1" }, Col(handle.GetTckBargainInPhotoInfo(d.Item2, Day, End, "", "en"), "tckCode"));
            Assert.Equal(new[] { "k2" }, Col(handle.GetTckBargainOutPhotoInfo(d.Item2, Day, End, "", Day, End), "tckCode"));
            Assert.Single(handle.GetTckBargainOutPhotoInfo(d.Item2, Day, End, "", Day, End, "u1", "").Rows);
        }

        [Fact]
        public void PersonalMonthlyCardsInAndOut()
        {
            string plate = Db.Key("粤");
            Add("AddMonCdConsumeInfoPersonalTemp", "inCarNo, inTm", plate, Day);
            Add("AddMonCdConsumeInfoPersonalTemp", "inCarNo, inTm, outTm, outUserCode, dealTag", plate, Day, Out, "u1", 1);
            Tuple<string, string> d = NowDealPhotoSqlHandleTests.Dev();
            Add("AddMonCdConsumeInfoPersonalTemp", "inTm, outTm, outDevAdr, outUserCode, dealTag", Day, Out, d.Item1, "u2", 1);
            Assert.Single(handle.GetAddMonCdPersonalTmpInPhotoInfo("", Day, End, plate, "en").Rows);
            Assert.Single(handle.GetAddMonCdPersonalTmOutPhotoInfo("", Day, End, d.Item2, Day, End).Rows);
            Assert.Equal(new[] { "u2" }, Col(handle.GetAddMonCdPersonalTmOutPhotoInfo("", Day, End, d.Item2, Day, End, "u2", ""), "outUserCode"));
        }

        [Fact]
        public void CountCardsInAndOut()
        {
            string plate = Db.Key("粤");
            Add("NumCdInOutInfoTemp", "inCarNo, inTm", plate, Day);
            Add("NumCdInOutInfoTemp", "inCarNo, outCarNo, inTm, outTm, outUserCode, dealTag", plate, plate, Day, Out, "u1", 1);
            Assert.Single(handle.GetNumCdInPhotoInfo("", Day, End, plate, "", "", "en").Rows);
            Assert.Single(handle.GetNumCdOutPhotoInfo("", Day, End, "", Day, End, "u1", "", "", plate, "en").Rows);
            Assert.Single(handle.GetNumCdOutPhotoInfo("", Day, End, "", Day, End, "", "", "", plate, "zh-TW").Rows);
        }

        [Fact]
        public void VipCarsInAndOut()
        {
            string name = Db.Key("V");
            Add("VIPCdDealInfoTemp", "name, inTm", name, Day);
            Add("VIPCdDealInfoTemp", "name, inTm, outTm, dealTag", name, Day, Out, 1);
            Assert.Single(handle.GetVIPCdInPhotoInfo("", Day, End, name).Rows);
            Assert.Single(handle.GetVIPCdOutPhotoInfo("", Day, End, "", Day, End, "", name).Rows);
        }

        [Fact]
        public void CitizenCarsInAndOut()
        {
            string plate = Db.Key("粤");
            Tuple<string, string> d = NowDealPhotoSqlHandleTests.Dev();
            Add("CitizenInOutInfoTemp", "inCarNo, inTm", plate, Day);
            Add("CitizenInOutInfoTemp", "inTm, outTm, outDevAdr, outUserCode, dealTag", Day, Out, d.Item1, "u1", 1);
            Assert.Single(handle.GetCitizenInPhotoInfo("", Day, End, plate, "").Rows);
            Assert.Single(handle.GetCitizenOutPhoeoInfo("", Day, End, d.Item2, Day, End, "u1", "").Rows);
            Assert.Empty(handle.GetCitizenOutPhoeoInfo("", Day, End, d.Item2, Day, End, "u2", "").Rows);
        }

        [Fact]
        public void RentedCardsAreTheRecordsWithADeposit()
        {
            string plate = Db.Key("粤");
            Add("TmpCdInOutInfoTemp", "cd_id, inCarNo, inTm, depositTag", "r1", plate, Day, 1);
            Add("TmpCdInOutInfoTemp", "cd_id, inCarNo, inTm", "r2", plate, Day);
            Tuple<string, string> d = NowDealPhotoSqlHandleTests.Dev();
            Add("TmpCdInOutInfoTemp", "cd_id, inTm, outTm, outDevAdr, depositTag, dealTag", "r3", Day, Out, d.Item1, 1, 1);
            Assert.Equal(new[] { "r1" }, Col(handle.GetRentCdInPhotoInfo("", Day, End, plate), "cd_id"));
            Assert.Equal(new[] { "r3" }, Col(handle.GetRentCdOutPhotoInfo("", Day, End, d.Item2, Day, End, ""), "cd_id"));
        }

        [Fact]
        public void ArrearsArePaymentsShortOfTheCharge()
        {
            string user = NowDealPhotoSqlHandleTests.K("U"), serial = Db.Key("S");
            Add("TmpCdInOutInfoTemp", "serialNum, inTm, outTm, dealTag", serial, Day, Out, 1);
            Add("AddMonToTmpDealTemp", "serialNum, addMonLater, addMonReal, addMonUserCode", serial, 10m, 4m, user);
            Add("AddMonToTmpDealTemp", "serialNum, addMonLater, addMonReal, addMonUserCode", serial, 5m, 5m, user);
            DataTable t = handle.GetErrorPayInfo(Day, End, Day, End, user, "en");
            Assert.Equal(new[] { "6.00" }, Col(t, "qfMon"));
            Assert.Equal("Arrears", t.Rows[0]["payState"]);
        }

        [Fact]
        public void StateAndOtherRecordsOfAPlate()
        {
            string plate = Db.Key("粤"), park = Db.Key("P"), order = Db.Key("S");
            Add("TmpCdInOutInfoTemp", "serialNum, inCarNo, inTm, outTm, dealTag, ParkID", Db.Key("S"), plate, Day, Out, 1, park);
            Add("TmpCdInOutInfoTemp", "serialNum, inCarNo, inTm, ParkID", order, plate, Day.AddHours(3), park);
            Add("MonCdInOutInfoTemp", "serialNum, inCarNo, inTm", Db.Key("S"), plate, Day.AddHours(4));
            Assert.Equal("在场", handle.GetInOutListByPlate(plate, park, "zh-CN").Tables[0].Rows[0]["state"]);
            Assert.Empty(handle.GetInOutListByPlate(plate, Db.Key("P"), "en").Tables[0].Rows);
            Assert.Equal(new[] { "Monthly" }, Col(handle.GetOtherPlateInfoByPlate(plate, order, "en").Tables[0], "kind"));
        }
    }
}
