using System;
using System.Data;
using System.IO;
using System.Linq;
using MySqlDAL.businessSetting;
using Newtonsoft.Json.Linq;
using PMS.Model.businessSetting;
using PMS.Model.Park_Carkit;
using Xunit;

namespace MySqlDAL.Tests
{
    /// <summary>
    /// Monthly cards. deleteAllMon and UpdateDate change every card, so this class runs alone, after the others.
    /// </summary>
    [Collection("MonCdBscInfo whole table")]
    public class MonCdBscInfoSqlHandleTests
    {
        [CollectionDefinition("MonCdBscInfo whole table", DisableParallelization = true)]
        public class WholeTable
        {
        }

        private readonly MonCdBscInfoSqlHandle handle = new MonCdBscInfoSqlHandle();

        /// <summary>A plate of 10 characters, the size some calls cut plates to.</summary>
        private static string Plate()
        {
            return Db.Key("P").Substring(0, 10);
        }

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
            string plate = Db.Key("粤");
            int id = AddCard(plate);
            Assert.Equal(0, handle.Add(Card(plate)));
            Assert.True(handle.Exists(plate, ""));
            Assert.Equal(plate, handle.GetModelById(id.ToString()).cdId);
            MonCdBscInfo card = handle.GetModel(plate, "");
            card.name = "李四";
            card.Spaces = 2;
            Assert.True(handle.Update(card));
            Assert.True(handle.UpdateCdStatus(plate, "1", "2"));
            card = handle.GetModel(plate, null);
            Assert.Equal("李四", card.name);
            Assert.Equal(2, card.Spaces);
            Assert.Equal("1", card.inStatus);
            Assert.Equal(2, card.cdTag);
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
            Assert.Equal(0, handle.AddByParkID(card));
            card = handle.GetModel(plate, park);
            Assert.Equal(300f, card.allAddMon);
            Assert.Null(handle.GetModel(plate, Db.Key("K")));
            Assert.Equal(park, handle.GetModelHaveParkIDById(handle.GetMonIDByCarNo(plate).Tables[0].Rows[0]["id"].ToString()).ParkID);
            card.phone = "13800000000";
            Assert.True(handle.UpdateByParkID(card));
            Assert.Equal("13800000000", handle.GetModel(plate, park).phone);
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
            Assert.Equal(1, handle.Add_Cloud(card));
            Assert.Equal("王五", handle.GetModel(plate, "").name);
            Assert.Equal(1, handle.GetInfoBycdId(card.cdCode).Tables[0].Rows.Count);
            card = new MonCdBscInfo { cdId = parkPlate, ParkID = park, orderId = "A1", MonKdID = "M2", LeftMon = 12.5m,
                st_tm = new DateTime(2025, 1, 1), ov_tm = new DateTime(2025, 12, 31), Spaces = 2 };
            Assert.Equal(1, handle.Add_Cloud_New(card));
            card.LeftMon = 20;
            Assert.Equal(1, handle.Add_Cloud_New(card));
            card = handle.GetModel(parkPlate, park);
            Assert.Equal("A1", card.addMsg1);
            Assert.Equal(20m, card.LeftMon);
            card.ov_tm = new DateTime(2026, 6, 30);
            Assert.True(handle.UpdateDateD(card));
            Assert.Equal(new DateTime(2026, 6, 30), handle.GetModel(parkPlate, park).ov_tm);
            Assert.False(handle.UpdateDateD(Card(Db.Key())));
        }

        [Fact]
        public void OpenACardFromItsJson()
        {
            string plate = Db.Key("粤");
            JObject open = JObject.FromObject(new { cdId = plate, name = "赵六", st_tm = "2024-02-01", ov_tm = "2024-03-01", Spaces = 1 });
            int id = handle.Add_Qf_MonCardOpenInfo(open);
            Assert.True(id > 0);
            Assert.Equal(new DateTime(2024, 3, 1), handle.GetModelById(id.ToString()).ov_tm);
        }

        [Fact]
        public void WhiteListRowsMapToCards()
        {
            string plate = Db.Key("粤");
            AddCard(plate);
            DataRow row = handle.GetDownLoadWhiteList().Tables[0].Select("cdId = '" + plate + "'").Single();
            Assert.Equal("小车", handle.DataRowToModelNew(row).carType);
            Assert.Equal(plate, handle.DataRowToModel(handle.GetList().Tables[0].Select("cdId = '" + plate + "'").Single()).cdId);
            row["cdId"] = "";
            Assert.Null(handle.DataRowToModelNew(row));
        }

        [Fact]
        public void NorthReloadChangesAndDeletesEveryCard()
        {
            string plate = Db.Key("粤");
            AddCard(plate);
            Assert.True(handle.UpdateDate(new MonCdBscInfo { st_tm = new DateTime(2023, 1, 1), ov_tm = new DateTime(2023, 2, 1) }));
            Assert.Equal(new DateTime(2023, 2, 1), handle.GetModel(plate, "").ov_tm);
            handle.deleteAllMon();
            Assert.Empty(handle.GetList().Tables[0].Rows);
        }

        [Fact]
        public void ExpiryLookupFollowsRegisteredPlates()
        {
            string plate = Db.Key("粤"), other = Plate(), park = Db.Key("K");
            MonCdBscInfo card = Card(plate, park);
            Assert.Equal(1, handle.AddByParkID(card));
            Assert.Equal(1, handle.AddOtherPlate_Cloud(plate, other, park));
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
            card.ov_tm = new DateTime(2001, 1, 1);
            Assert.Equal(1, handle.AddByParkID(card));
            Assert.Single(handle.GetModelByCode("", card.cdCode, "张", "", park).Tables[0].Rows);
            Assert.Single(handle.GetModelByCode(plate, "", "", plate.Substring(2), "").Tables[0].Rows);
            Assert.Contains(card.cdCode, handle.GetIDCardList().Tables[0].AsEnumerable().Select(r => r["cdCode"].ToString()));
            Assert.Equal(plate, handle.GetAllCarNoByCarNo(plate.Substring(0, 8)).Tables[0].Rows[0]["carNum"]);
            Assert.Single(handle.GetListByPage(plate, 10, 1, ref total).Tables[0].Rows);
            Assert.Equal("1", total);
            Assert.Single(handle.GetListByPageByParkID("", park, 10, 1, 1, plate.Substring(3), "", ref total).Tables[0].Rows);
            Assert.Empty(handle.GetListByPageByParkID("", park, 10, 1, 0, "", "", ref total).Tables[0].Rows);
            Assert.Equal("0", total);
        }

        [Fact]
        public void PageCardsByTheirLastHandlingTime()
        {
            string plate = Db.Key("粤");
            AddCard(plate);
            MonCdBscInfo card = handle.GetModel(plate, "");
            card.lastDoTm = new DateTime(1991, 3, new Random().Next(1, 28), 8, 0, 0);
            Assert.True(handle.Update(card));
            DataSet page = handle.GetMonCdBscInfoListByPage(card.lastDoTm, card.lastDoTm.AddHours(1), 1, 10);
            Assert.Single(page.Tables[0].Select("cdId = '" + plate + "'"));
            Assert.Empty(handle.GetMonCdBscInfoListByPage(card.lastDoTm.AddHours(1), null, 1, 10).Tables[0].Select("cdId = '" + plate + "'"));
        }

        [Fact]
        public void MonthlyAndCountCardsTogether()
        {
            string count = Db.Key("粤"), monthly = Db.Key("粤");
            Db.Scalar("INSERT INTO NumCdBscInfo (cdId, cdCode, name) VALUES (@p0, @p1, '次卡')", count, Db.Key("C"));
            AddCard(monthly);
            DataTable all = handle.GetMonNumList().Tables[0];
            Assert.Single(all.Select("cdId = '" + count + "'"));
            Assert.Single(all.Select("cdId = '" + monthly + "'"));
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
            Assert.Equal(0, handle.AddMonFromMon(Card(plate)));
            Assert.True(handle.Exists(plate, ""));
            Assert.Null(Db.Scalar("SELECT cdId FROM NumCdBscInfo WHERE cdId = @p0", plate));
        }

        [Fact]
        public void ExportWritesTheCardsOfACarTypeToTheGivenPath()
        {
            string plate = Db.Key("粤"), type = Db.Key("T"), path = Path.Combine(Path.GetTempPath(), Db.Key("export") + ".txt");
            MonCdBscInfo card = Card(plate);
            card.carType = type;
            Assert.True(handle.Add(card) > 0);
            try
            {
                Assert.Equal(1L, handle.ExportMonBasInfo(path, type).Tables[0].Rows[0][0]);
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
            Assert.True(handle.AddDevConn(plate, "1") > 0);
            Assert.True(handle.AddDevConn(plate, "2", 1) > 0);
            DataTable links = handle.GetDevConnList(plate).Tables[0];
            Assert.Equal(new[] { 0, 1 }, links.AsEnumerable().Select(r => Convert.ToInt32(r["isCharge"])));
            Assert.Equal(2, handle.GetDevConnList(plate, 1).Tables[0].Rows.Count);
            Assert.True(handle.ExistsConn(plate, "2"));
            Assert.Equal(1, handle.DeleteDevConn(plate, "2"));
            Assert.False(handle.ExistsConn(plate, "2"));
            Assert.Equal(1, handle.DeleteAllDev(plate));
            Assert.Equal(0, handle.DeleteAllDevConn(plate));
            Assert.True(handle.AddDevConn_AddMon(plate, "3", 1) > 0);
            Assert.True(handle.ExistsConn_AddMon(plate, "3"));
            Assert.False(handle.ExistsConn_AddMon(plate, "1"));
        }

        [Fact]
        public void RegisterOtherPlatesOfACard()
        {
            string plate = Db.Key("粤"), other = Plate(), cloudOther = Plate(), park = Db.Key("K");
            Assert.Equal(1, handle.Add_Cloud_New(new MonCdBscInfo { cdId = plate, ParkID = park, orderId = plate, Spaces = 1 }));
            Assert.Equal(1, handle.AddOtherPlate_Cloud(plate, other, park));
            Assert.Equal(1, handle.AddOtherPlate_Cloud_New(plate, cloudOther, 0, park));
            Assert.Equal(plate, handle.GetcdIdbyOtherId(other));
            Assert.Equal(plate, handle.GetcdIdbyOtherId(cloudOther));
            Assert.Equal(2, handle.DeleteOtherPlate(plate));
            Assert.Equal("", handle.GetcdIdbyOtherId(other));
        }

        [Fact]
        public void PlatesOfACardShareItsSpaces()
        {
            string card = Plate(), other = Plate(), first = Db.Key("O"), second = Db.Key("O"), holder = "";
            AddCard(card);
            Assert.Equal(1, handle.AddOtherPlate_Cloud(card, other, ""));
            Assert.False(handle.IsMorethanSpaces(card, first, ref holder, "1", ""));
            Assert.Equal(1, handle.AddOtherPlate(card, first));
            Assert.Single(handle.GetOtherPlateList(first).Tables[0].Rows);
            Assert.True(handle.IsMorethanSpaces(other, second, ref holder, "1", ""));
            Assert.Equal(card, holder);
            Assert.True(handle.IsMorethanSpaces_New(other, second, ref holder, "1", 0, "S1", "", true));
            Assert.False(handle.IsMorethanSpaces_New(card, first, ref holder, "1", 0, "S1", ""));
            Assert.Equal("", holder);
            handle.UpdateMorethanSpacesNeedPay(other, second, "1", ref holder, "u1", "S1", "");
            Assert.Equal(1, handle.GetOtherPlateList(second).Tables[0].Rows[0]["Status"]);
            Assert.Equal(2, handle.GetPlateAreaStatus(other, "1").Rows.Count);
        }

        [Fact]
        public void StayTimeCountsFromTheEntry()
        {
            string plate = Plate(), order = Db.Key("O");
            Assert.Equal(1, handle.AddOtherPlate(plate, order));
            Db.Scalar("UPDATE MonCdOtherPlate SET CTime = NOW() - INTERVAL 5 MINUTE WHERE orderId = @p0", order);
            Assert.Equal(5, handle.GetPlateAreaStayTime(plate, "1", order));
            Assert.Equal(0, handle.GetPlateAreaStayTime(plate, "1", Db.Key("O")));
        }

        [Fact]
        public void PagePlateLists()
        {
            string plate = Db.Key("粤"), park = Db.Key("K"), total = "";
            MonCdKdInfoSqlHandle kinds = new MonCdKdInfoSqlHandle();
            Assert.Equal(1, kinds.CarkitBlackList_Add(new T_PAK_CarkitBlackList { CarkitNo = plate, ParkinglotID = park, Extend1 = "7" }));
            Assert.Equal(1, kinds.CarkitBlackList_Add(new T_PAK_CarkitBlackList { CarkitNo = plate + "2", ParkinglotID = park, Status = 1 }));
            Assert.Single(handle.t_pak_carkitblacklistByPage(plate, 1, 2, ref total).Tables[0].Rows);
            Assert.Equal("2", total);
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

        private static DataRow Row(string columns, params object[] values)
        {
            DataTable table = new DataTable();
            foreach (string column in columns.Split(','))
            {
                table.Columns.Add(column);
            }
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
            Assert.True(handle.Update(kind));
            Assert.Equal(250f, handle.GetModel(kind.name).shouldPay);
            Assert.False(handle.Exists(name));
            Assert.Null(handle.GetModel(name));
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
            Assert.Equal(1, handle.DataRowToModel(row).feteDaySta);
            Assert.Equal(name, handle.GetList(1, "id = " + id, "id").Tables[0].Rows[0]["name"]);
            string total = "";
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
            Assert.Equal("No", en.Rows[0]["feteDaySta"]);
            Assert.Single(handle.GetList(owner, "", "zh").Tables[0].Rows);
        }

        [Fact]
        public void PackagesFromTheCloudKeepTheirTimeLimitsAndAreas()
        {
            string monKdId = Db.Key("M"), area = Db.Key("A");
            int id = AddCloudKind(monKdId);
            Assert.Equal(id, AddCloudKind(monKdId));
            MonCdKdInfo kind = handle.GetModel(id, 0);
            Assert.Equal(monKdId, kind.MonKdID);
            Assert.Equal("欢迎", kind.LEDVoice);
            Assert.Equal(1, kind.PaytmType);
            Assert.Equal("08:00-18:00", handle.GetLimList(id).Rows.Cast<DataRow>().Single()["Monday"]);
            Assert.Equal(0, handle.GetMonKdIDModel(Db.Key("M")));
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
            MonCdKdInfo kind = handle.GetModel(handle.GetMonKdIDModel(qfId), 0);
            Assert.Equal("季卡", kind.name);
            Assert.Equal(600f, kind.shouldPay);
            Assert.Equal("K9", kind.ParkID);
        }

        [Fact]
        public void DeletingByPackageRemovesItsCards()
        {
            string monKdId = Db.Key("M"), plate = Db.Key("粤");
            MonCdBscInfoSqlHandle cards = new MonCdBscInfoSqlHandle();
            Assert.Equal(1, cards.Add_Cloud(new MonCdBscInfo { cdId = plate, MonKdID = monKdId }));
            Assert.True(handle.DeleteMonByMonKd(monKdId));
            Assert.Null(cards.GetModel(plate, ""));
        }

        [Fact]
        public void AreaRulesOfAPackage()
        {
            string rule = Db.Key("R"), area = Db.Key("A"), park = Db.Key("K"), rate = Db.Key("F"), package = Db.Key("M");
            Db.Scalar("INSERT INTO RateInfoAll (RateID, rateName) VALUES (@p0, '白天')", rate);
            Db.Scalar("INSERT INTO Park (PMSID, name) VALUES (@p0, '一号停车场')", park);
            handle.AddAreaRule(Row("RuleName,RuleId,AreaId,LimitTimeId,ParkId,RateID,HolidayRateID,WeekEndRateID,ParkType,Status",
                "规则", rule, area, "L1", park, rate, "", "", "2", "0"), new PMS.Model.businessSetting.MonCdLimitTmInfo { Sunday = "全天" });
            handle.AddMonToAreaRule(Row("RuleId,packageId,ParkID", rule, package, park));
            T_PAK_MonthPackageInfo_AreaRule model = handle.GetAreaRule(area, package);
            Assert.Equal(2, model.ParkType);
            Assert.Equal("白天", model.RateName);
            Assert.Equal("一号停车场", model.ParkName);
            Assert.Equal("全天", handle.GetLimList_AreaRule(rule).Rows[0]["Sunday"]);
            Assert.Equal("限时", handle.GetListAreaRule("").Tables[0].Select("RuleId = '" + rule + "'")[0]["ParkTypeName"]);
            Assert.Equal("一号停车场", handle.GetListAreaRuleByParkID(park).Tables[0].Rows[0]["parkName"]);
            Assert.Single(handle.GetListKdToAreaRule("packageId = '" + package + "'").Tables[0].Rows);
            handle.DeleteMonToAreaRule(package);
            Assert.Null(handle.GetAreaRule(area, package));
        }

        [Fact]
        public void PlateListEntryIsAddedOnce()
        {
            T_PAK_CarkitBlackList entry = new T_PAK_CarkitBlackList { BlackID = Db.Key("B"), CarkitNo = Db.Key("粤"), Remark = "r" };
            Assert.Equal(1, handle.CarkitBlackList_Add(entry));
            Assert.Equal(0, handle.CarkitBlackList_Add(entry));
            Assert.Equal(entry.CarkitNo, Db.Scalar("SELECT CarkitNo FROM T_PAK_CarkitBlackList WHERE BlackID = @p0", entry.BlackID));
        }
    }
}
