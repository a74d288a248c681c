/*
 * Exercises the settings data-access classes InitTktInfo, SysShowSqlHandle and ParkSqlHandle
 * through xUnit facts, with one test class per handler and each holding its own handler instance.
 * Tests that write shared rows capture the current values first and write them back in a finally
 * block, so every assertion runs between a snapshot and a restore. The other tests work on rows
 * keyed by values from Db.Key. A few checks read or clean tables directly with SQL passed to
 * Db.Scalar.
 */
using System;
using System.Data;
using System.Linq;
using MySqlDAL.sysSetting;
using Newtonsoft.Json.Linq;
using PMS.Model.sysSetting;
using Xunit;

namespace MySqlDAL.Tests
{
    /// <summary>The one settings row: every test of it here, each putting back what it found.</summary>
    public class InitTktInfoTests
    {
        /// <summary>
        /// xUnit builds a new test-class instance for each fact, so every test gets its own
        /// handler.
        /// </summary>
        private readonly InitTktInfo info = new InitTktInfo();

        [Fact]
        public void UpdatesChangeTheSettingsRow()
        {
            // Snapshot of the single settings row, taken before any write; the finally block feeds
            // these columns back through UpdateFive.
            DataRow old = info.GetListDN().Tables[0].Rows[0];
            try
            {
                // The write is checked through GetList's table named ds, while the later read goes
                // through GetListDN by table index.
                Assert.True(info.Update(7, "a.png", 1));
                DataRow row = info.GetList().Tables["ds"].Rows[0];
                Assert.Equal(7, Convert.ToInt32(row["tckNum"]));
                Assert.Equal("a.png", row["imageAdr"]);
                // UpdateFive writes discount count and currency symbol on top of the three fields
                // Update takes; afterwards PicturePath is expected to read as an empty string.
                Assert.True(info.UpdateFive(3, "b.png", 0, 2, "$"));
                row = info.GetListDN().Tables[0].Rows[0];
                Assert.Equal(2, Convert.ToInt32(row["discountNum"]));
                Assert.Equal("$", row["currencySymbol"]);
                Assert.Equal("", row["PicturePath"]);
            }
            finally
            {
                // Restores only the five columns UpdateFive writes; "as string" yields null for a
                // DBNull column, so an originally null value is passed back as null.
                info.UpdateFive(Convert.ToInt32(old["tckNum"]), old["imageAdr"] as string, Convert.ToInt32(old["isStat"]),
                    Convert.ToInt32(old["discountNum"]), old["currencySymbol"] as string);
            }
        }

        [Fact]
        public void UnknownRegistrationCodeIsRefused()
        {
            // Both a key from Db.Key and an empty string must be reported absent by Exists.
            Assert.False(info.Exists(Db.Key("REG")));
            Assert.False(info.Exists(""));
        }
    }

    /// <summary>The shared settings rows are changed here only, and put back.</summary>
    public class SysShowSqlHandleTests
    {
        private readonly SysShowSqlHandle show = new SysShowSqlHandle();

        /// <summary>
        /// Puts the same mark in chgeUserInfo and his, so a write can be checked through either
        /// column; SysID is fixed at "1".
        /// </summary>
        private static SysShow Model(string park, string mark, string sysType = "1")
        {
            return new SysShow { SysID = "1", ParkID = park, chgeUserInfo = mark, DayStatInfo = "d", sysType = sysType, nowOut = "n", his = mark };
        }

        [Fact]
        public void ParkRowAddUpdateAndRead()
        {
            string park = Db.Key("P");
            // A park key with no row yet makes GetModelByParkID return null rather than an empty
            // model.
            Assert.Null(show.GetModelByParkID(park));
            Assert.Equal(1, show.ADD(Model(park, "a")));
            Assert.True(show.UpdateByParkID(Model(park, "b")));
            // Updating a park key that has no row reports false.
            Assert.False(show.UpdateByParkID(Model(Db.Key("P"), "b")));
            SysShow model = show.GetModelByParkID(park);
            Assert.Equal("b", model.his);
            Assert.Equal(park, model.ParkID);
        }

        [Fact]
        public void SharedRowUpdateAndRead()
        {
            // Null means no shared row exists; the test then seeds one and deletes it afterwards
            // instead of restoring it.
            SysShow old = show.GetModel();
            string mark = Db.Key("M");
            if (old == null)
            {
                // Seeds the shared row with an empty ParkID; the sysType value is kept exactly as
                // written.
                show.ADD(Model("", "x", new string('0', 150)));
            }
            try
            {
                // Passes the stored sysType back unchanged, taken from the snapshot or from the
                // freshly seeded row.
                Assert.True(show.Update(Model("", mark, (old ?? show.GetModel()).sysType)));
                Assert.Equal(mark, show.GetModel().his);
                // Every row GetList returns must carry the new mark, so Update is expected to
                // reach all listed rows.
                Assert.All(show.GetList().Tables[0].Rows.Cast<DataRow>(), r => Assert.Equal(mark, r["chgeUserInfo"]));
            }
            finally
            {
                if (old == null)
                {
                    // Deletes only the seeded row, matched by an empty or null ParkID together
                    // with the mark the update wrote.
                    Db.Scalar("delete from SysShow where IFNULL(ParkID, '') = '' and his = @p0", mark);
                }
                else
                {
                    // Writes the captured model back so the shared row keeps its original values.
                    show.Update(old);
                }
            }
        }
    }

    public class ParkSqlHandleTests
    {
        private readonly ParkSqlHandle parks = new ParkSqlHandle();

        /// <summary>
        /// Adds a park under a Db.Key value and asserts that exactly one row was inserted; the name
        /// lets the paging test group its parks.
        /// </summary>
        private string NewPark(string name = "park")
        {
            string id = Db.Key("P");
            Assert.Equal(1, parks.ADD(new Park { PMSID = id, name = name, addr = "ad", ETCUrl = "etc" }));
            return id;
        }

        [Fact]
        public void AddUpdateReadAndDelete()
        {
            string id = NewPark();
            // A second ADD with the same PMSID returns 0 instead of inserting again.
            Assert.Equal(0, parks.ADD(new Park { PMSID = id }));
            Assert.True(parks.Update(new Park { PMSID = id, name = "renamed", PhotoUrl = "ph" }));
            Assert.False(parks.Update(new Park { PMSID = Db.Key("P") }));
            Park model = parks.GetModel(id);
            Assert.Equal("renamed", model.name);
            Assert.Equal("ph", model.PhotoUrl);
            // The id is not set by the test, so a positive value shows the row was read back with
            // a stored id.
            Assert.True(model.id > 0);
            Assert.Null(parks.GetModel(Db.Key("P")));
            Assert.Contains(parks.GetList().Tables["Park"].Rows.Cast<DataRow>(), r => r["PMSID"].ToString() == id);
            Assert.Single(parks.GetList(id).Tables["Park"].Rows);
            // DeletePark takes the key inside a JObject; the second call finds nothing and returns
            // false.
            Assert.True(parks.DeletePark(new JObject { ["PMSID"] = id }));
            Assert.False(parks.DeletePark(new JObject { ["PMSID"] = id }));
        }

        [Fact]
        public void ListByPagePagesAndCounts()
        {
            string name = Db.Key("N");
            string first = NewPark(name), second = NewPark(name);
            // With two parks sharing the name and an empty PMSID filter, this call returns one
            // row, the second park added, in table 0 and the total match count of 2 in table 1.
            DataSet ds = parks.GetListByPage(new JObject { ["PMSID"] = "", ["name"] = name }, 2, 2);
            Assert.Equal(second, ds.Tables[0].Rows.Cast<DataRow>().Single()["PMSID"]);
            Assert.Equal(2, Convert.ToInt32(ds.Tables[1].Rows[0][0]));
            // Without the two number arguments, both matching parks come back.
            Assert.Equal(2, parks.GetListByPage(new JObject { ["PMSID"] = "", ["name"] = name }).Tables[0].Rows.Count);
            // A non-empty PMSID narrows the result to that one park, with the name filter left
            // empty.
            Assert.Single(parks.GetListByPage(new JObject { ["PMSID"] = first, ["name"] = "" }).Tables[0].Rows);
        }

        [Fact]
        public void CompanyAndOtherInfo()
        {
            string id = NewPark();
            Assert.True(parks.EditCompany(new Park { PMSID = id, CompanyID = "C1" }));
            Assert.False(parks.EditCompany(new Park { PMSID = Db.Key("P"), CompanyID = "C1" }));
            Assert.Equal("C1", parks.GetParkCompanyList().Tables[0].Rows.Cast<DataRow>().Single(r => r["PMSID"].ToString() == id)["CompanyID"]);
            JObject oss = new JObject { ["ParkID"] = id, ["OSSEndpoint"] = "e", ["OSSBucket"] = "b", ["OSSAccessKeyId"] = "k", ["OSSAccessKeySecret"] = "s" };
            // ADD_Other takes the storage settings and the push settings as two objects and
            // inserts one row for the park.
            Assert.Equal(1, parks.ADD_Other(oss, new JObject { ["PushUrl"] = "http://push" }));
            DataRow row = parks.GetListByParkID_Other(id).Tables[0].Rows[0];
            Assert.Equal("b", row["OSSBucket"]);
            Assert.Equal("http://push", row["PushUrl"]);
        }

        [Fact]
        public void PaymentConfigIsOneRowEach()
        {
            JObject ali = new JObject { ["alipay_app_id"] = "app", ["alipay_pid"] = "pid", ["alipay_rsa_public_key"] = "pub", ["rsa_private_key"] = "pri",
                ["alipay_charset"] = "utf-8", ["alipay_sign_type"] = "RSA2", ["TagName"] = "tag", ["GoodsName"] = "goods" };
            JObject wx = new JObject { ["WeChatAPPID"] = "wx", ["WeChatMCHID"] = "m", ["WeChatSubMCHID"] = "s", ["WeChatKEY"] = "k", ["WeChatSSLCERT_PASSWORD"] = "p" };
            Assert.True(parks.AddWechatAndAlipayConfig(wx, ali));
            Assert.True(parks.AddWechatAndAlipayConfig_ZZW(wx, ali));
            // The read-back objects use other field names: alipay_rsa_public_key returns as
            // ali_public_key and WeChatAPPID as APPID, and GoodsName from the Alipay input appears
            // in the WeChat result.
            JObject alipay = parks.GetModel_Alipay(), wechat = parks.GetModel_WechatPay();
            Assert.Equal("pub", alipay["ali_public_key"].ToString());
            Assert.Equal("RSA2", alipay["sign_type"].ToString());
            Assert.Equal("wx", wechat["APPID"].ToString());
            Assert.Equal("goods", wechat["GoodsName"].ToString());
            // After both add calls, the WeChat parameter table holds exactly one row.
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("select count(*) from T_PAK_WeChat_PayParams")));
        }

        [Fact]
        public void PlateColorRulesAddChangeAndList()
        {
            string park = NewPark("pk"), rate = Db.Key("R");
            // Creates a rate row whose name the plate-color list is expected to join in.
            Db.Scalar("insert into RateInfoAll (RateID, rateName) values (@p0, 'day rate')", rate);
            Assert.Equal(1, parks.Add_RatePlateColor("blue", rate, "", "", 1, "A1", "color", park, ""));
            // Same color and park with a holiday rate still returns 1, yet the list below holds
            // one row carrying that rate's name, so this call changes the existing rule.
            Assert.Equal(1, parks.Add_RatePlateColor("blue", rate, rate, "", 1, "A1", "color", park, ""));
            DataRow row = parks.GetT_PAK_RatePlateColorList(park, "1").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("day rate", row["HolidayRateName"]);
            Assert.Equal("pk", row["parkName"]);
            Assert.Equal("车牌颜色", row["RateTypeShow"]);
            int id = Convert.ToInt32(row["id"]);
            // An existing id updates that rule to the special-car type; id 0 adds a new rule; an
            // id with no row returns 0.
            Assert.Equal(1, parks.Add_RatePlateColor_WBM(id, "black", rate, "", "", 0, "A1", "SpecialCar", park, ""));
            Assert.Equal(1, parks.Add_RatePlateColor_WBM(0, "x", "", "", "", 0, "A1", "color", park, ""));
            Assert.Equal(0, parks.Add_RatePlateColor_WBM(int.MaxValue, "x", "", "", "", 0, "A1", "color", park, ""));
            DataRow[] rows = parks.GetT_PAK_RatePlateColorList(park).Tables[0].Rows.Cast<DataRow>().Where(r => r["ParkID"].ToString() == park).ToArray();
            Assert.Equal(2, rows.Length);
            // RateTypeShow is a display label that depends on the rate type; the color and
            // special-car types are checked.
            Assert.Equal("特殊车辆", rows.Single(r => Convert.ToInt32(r["id"]) == id)["RateTypeShow"]);
        }

        [Fact]
        public void CloudRowsAreCopiedAndCouponStatusRead()
        {
            string key = Db.Key("C");
            // One string-typed table carries the columns for all three copy methods.
            DataTable t = new DataTable();
            foreach (string c in new[] { "RateOneID_SecID", "Status", "RateOneID", "Begin_Date", "End_Date", "RateTag", "ParkId", "id", "plate_number",
                "plate_type", "remark", "del_flag", "cre_user_id", "cre_time", "up_user_id", "up_time", "ParkID", "serialNum", "car_no", "TypeID",
                "BIZID", "dealTag", "dealTime", "deadline", "status", "subscribeInTm", "EmploymentsId", "RelieveTm" })
            {
                t.Columns.Add(c);
            }
            DataRow row = t.Rows.Add(key, "1", "R1", "2020-01-01", "2020-12-31", "0", "P1", key, key, "t", "", "0", "u", "2020-01-02 03:04:05",
                "", "", "P1", key, key, "T", "B", "3", "", "", "0", "", "", "");
            Assert.Equal(1, parks.Add_T_PAK_Rate_ToSecRate(row));
            // Copying the same row twice returns 1 each time, yet only one stored row results.
            Assert.Equal(1, parks.Add_T_PAK_Rate_ToSecRate(row));
            Assert.Equal(1, Convert.ToInt32(Db.Scalar("select count(*) from T_PAK_Rate_ToSecRate where RateOneID_SecID = @p0", key)));
            Assert.Equal(1, parks.AddCatc_t_road_within_special_vehicle(row));
            // The cre_time text comes back from the table as a DateTime.
            Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5), Db.Scalar("select cre_time from Catc_t_road_within_special_vehicle where id = @p0", key));
            Assert.Equal(1, parks.AddT_Trade_CouponInfo_Plate(row));
            // The only 3 in the copied row is dealTag; a key with no copied row reads 2.
            Assert.Equal(3, parks.Gett_trade_couponinfo_plate(key));
            Assert.Equal(2, parks.Gett_trade_couponinfo_plate(Db.Key("C")));
        }
    }
}
