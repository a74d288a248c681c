/*
 * xUnit tests that run each data-access class under MySqlDAL.hardwareSetting (alias Hw) against a
 * MySQL database, building PMS.Model.hardwareSetting models (alias M) and checking what the
 * methods return and what they write. Each test seeds its own rows from Db.Key values, through
 * handle methods or raw SQL passed to Db.Scalar when no handle method writes that table. It then
 * checks both a hit and a miss, such as null, an empty string, false or 0. The database is the
 * only shared state, so steps inside a test must keep their order: rows exist before they are
 * updated, linked or read. Several classes borrow static builders from DevConnDevInfoTests and
 * LEDInfoSqlHandleTests.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using Hw = MySqlDAL.hardwareSetting;
using M = PMS.Model.hardwareSetting;
using Xunit;

namespace MySqlDAL.Tests
{
    public class AreaSlipSettingSqlHandleTests
    {
        /// <summary>
        /// xUnit builds a new instance of the test class for every test, so each test gets its own
        /// handle object; only the database rows carry over between tests.
        /// </summary>
        private readonly Hw.AreaSlipSettingSqlHandle handle = new Hw.AreaSlipSettingSqlHandle();

        [Fact]
        public void AddListUpdateGetModelDelete()
        {
            string area = Db.Key("A");
            Assert.Equal(1, handle.Add(new M.AreaSlipSetting { AreaID = area, SlipName = "slip1" }));
            // GetList takes a raw SQL where clause built by string concatenation, so the area
            // value is placed inside single quotes and must not contain a quote itself.
            Assert.Equal("slip1", handle.GetList("AreaID='" + area + "'").Tables[0].Rows[0]["SlipName"]);
            // Add is not given ID or ASID, so the test finds its row by AreaID in the unfiltered
            // list; Single throws if no row, or more than one, carries this AreaID.
            DataRow row = handle.GetList().Tables[0].Rows.Cast<DataRow>().Single(r => r["AreaID"].ToString() == area);
            int id = Convert.ToInt32(row["ID"]);
            string asid = row["ASID"].ToString();
            handle.Update(new M.AreaSlipSetting { ID = id, ASID = asid, AreaID = area, SlipName = "slip2", AddMsg1 = "m1" });
            M.AreaSlipSetting model = handle.GetModel(id, asid);
            Assert.Equal("slip2", model.SlipName);
            Assert.Equal("m1", model.AddMsg1);
            // GetModel needs both keys to match: the right numeric ID paired with a different ASID
            // gives null, not the row.
            Assert.Null(handle.GetModel(id, Db.Key()));
            // Delete is keyed by ASID alone; afterwards the same ID and ASID pair that found the
            // row gives null.
            handle.Delete(asid);
            Assert.Null(handle.GetModel(id, asid));
        }
    }

    public class ChCtrlInfoSqlHandleTests
    {
        private readonly Hw.ChCtrlInfoSqlHandle handle = new Hw.ChCtrlInfoSqlHandle();

        [Fact]
        public void TimetableAddUpdateDelete()
        {
            string dev = Db.Key("D");
            // The open time is 07:00 on a fixed day; closeTm below is twelve hours later, 19:00
            // the same day.
            DateTime open = new DateTime(2020, 1, 1, 7, 0, 0);
            Assert.Equal(1, handle.Add(new M.ChCtrlInfo { devBscAdr = dev, openTm = open, closeTm = open.AddHours(12), isValid = 1 }));
            // Exists looks the timetable up by device address, not by the numeric row id.
            Assert.True(handle.Exists(dev));
            DataRow row = handle.GetList().Tables[0].Rows.Cast<DataRow>().Single(r => r["devBscAdr"].ToString() == dev);
            int id = Convert.ToInt32(row["id"]);
            Assert.True(handle.Update(new M.ChCtrlInfo { id = id, devBscAdr = dev, openTm = open, closeTm = open, feteDaySta = 1 }));
            // An id of -1 matches no row, so Update reports false rather than throwing.
            Assert.False(handle.Update(new M.ChCtrlInfo { id = -1, devBscAdr = dev, openTm = open, closeTm = open }));
            Assert.Equal(0, handle.Delete(id));
            Assert.Equal(1, handle.Delete(id));
            Assert.False(handle.Exists(dev));
        }

        [Fact]
        public void DevLimitsAddOrUpdateAndPage()
        {
            string dev = Db.Key("L"), park = Db.Key("P");
            Assert.Equal(1, handle.AddOrUpdate(new M.DevLimitInfo { DevAdr = dev + "a", TempCard = 1, MonthCard = 2 }));
            // Worked example: the second AddOrUpdate for the same DevAdr still returns 1. The row
            // then holds TempCard 5 and ETCCard 6, and MonthCard is 0, not the 2 from the first
            // call. So a later call rewrites every column from the new model instead of merging
            // with the old values.
            Assert.Equal(1, handle.AddOrUpdate(new M.DevLimitInfo { DevAdr = dev + "a", TempCard = 5, ETCCard = 6 }));
            handle.AddOrUpdate(new M.DevLimitInfo { DevAdr = dev + "b", BusinessCard = 3 });
            M.DevLimitInfo model = handle.GetModel(dev + "a");
            Assert.Equal(5, model.TempCard);
            Assert.Equal(6, model.ETCCard);
            Assert.Equal(0, model.MonthCard);
            Assert.Null(handle.GetModel(Db.Key()));
            int count;
            // Both devices, dev+"a" and dev+"b", match the filter dev, so count is the total of 2
            // while the requested page holds one row. The out count is therefore the size of the
            // whole match, not of the page.
            Assert.Single(handle.GetDevList(dev, 2, 1, out count).Tables[0].Rows);
            Assert.Equal(2, count);
            // GetDevListByParkID reaches devices through DevConnDevInfo.ParkID, so the link row is
            // written directly. Only dev+"b" is linked, which gives a count of 1 and its
            // BusinessCard 3 in the businessCard column.
            Db.Scalar("insert into DevConnDevInfo (devAdr, ParkID) values (@p0, @p1)", dev + "b", park);
            DataTable inPark = handle.GetDevListByParkID("", park, 1, 10, out count).Tables[0];
            Assert.Equal(1, count);
            Assert.Equal(3, Convert.ToInt32(inPark.Rows[0]["businessCard"]));
        }
    }

    public class CommunicateDevManagerSqlHandleTests
    {
        private readonly Hw.CommunicateDevManagerSqlHandle handle = new Hw.CommunicateDevManagerSqlHandle();

        private string Add(string ip, string type)
        {
            // Substring(0, 10) throws ArgumentOutOfRangeException if the key is shorter than ten
            // characters. The return value of Add is not checked here; later lookups show whether
            // the row exists.
            string adr = Db.Key("C").Substring(0, 10);
            handle.Add(new M.CommunicateDevManager { devAdr = adr, devIP = ip, devType = type });
            return adr;
        }

        [Fact]
        public void AddUpdateGetModelDelete()
        {
            string adr = Add("10.0.0.1", "t1");
            Assert.True(handle.Exists(adr));
            // Update finds the row by devAdr and rewrites both IP and type, as the GetModel read
            // below shows.
            handle.Update(new M.CommunicateDevManager { devAdr = adr, devIP = "10.0.0.2", devType = "t2" });
            M.CommunicateDevManager model = handle.GetModel(adr);
            Assert.Equal("10.0.0.2", model.devIP);
            Assert.Equal("t2", model.devType);
            Assert.Contains(handle.GetList().Tables[0].Rows.Cast<DataRow>(), r => r["devAdr"].ToString() == adr);
            handle.Delete(adr);
            Assert.False(handle.Exists(adr));
            Assert.Null(handle.GetModel(adr));
        }

        [Fact]
        public void LookUpByIpTypeAndVideoServer()
        {
            // GetTypeByIP and GetIPByType are read at Rows[0], so these checks hold only while
            // this test's row is the first match for its IP or type.
            string ip = Db.Key("I").Substring(0, 12), type = Db.Key("T").Substring(0, 10);
            string pc = Add(ip, type), dev = Db.Key("D");
            Assert.Equal(type, handle.GetTypeByIP(ip).Tables[0].Rows[0]["devType"]);
            Assert.Equal(ip, handle.GetIPByType(type).Tables[0].Rows[0]["devIP"]);
            // GetVedioIP returns an empty string, not null, while no video link exists for the
            // device.
            Assert.Equal("", handle.GetVedioIP(dev));
            // The PcVideoConnDev row ties the communication machine's devAdr (pc) to dev. After it
            // exists, GetVedioIP(dev) follows the link back to that machine's devIP.
            new Hw.PcVideoConnDev().Add(pc, "v1", dev);
            Assert.Equal(ip, handle.GetVedioIP(dev));
        }
    }

    public class ControlCardSqlHandleTests
    {
        private readonly Hw.ControlCardSqlHandle handle = new Hw.ControlCardSqlHandle();

        private M.ControlCard Add(string dev, string type)
        {
            // CardAddress is not set on the model. The tests read card.CardAddress after Add, so
            // they depend on Add writing the assigned address back into the passed model.
            M.ControlCard card = new M.ControlCard { addStr2 = dev, addStr1 = type, CardType = 2, SerialBaud = "9600", IpAddress = "10.1.1.1", SoundVolume = 5 };
            Assert.True(handle.Add(card));
            return card;
        }

        [Fact]
        public void AddUpdateGetModelDelete()
        {
            string dev = Db.Key("D"), park = Db.Key("P");
            M.ControlCard card = Add(dev, "1");
            // Exists takes the card address as a string, while GetModel and Delete take it as an
            // int.
            Assert.True(handle.Exists(card.CardAddress.ToString()));
            // GetMaxId is compared with >= because cards from other tests may have higher
            // addresses.
            Assert.True(handle.GetMaxId() >= card.CardAddress);
            card.ScreemWidth = 64;
            card.IpAddress = "10.1.1.2";
            Assert.True(handle.Update(card));
            M.ControlCard model = handle.GetModel(card.CardAddress);
            Assert.Equal(64, model.ScreemWidth);
            Assert.Equal("10.1.1.2", model.IpAddress);
            Assert.Contains(handle.GetList().Tables[0].Rows.Cast<DataRow>(), r => r["addStr2"].ToString() == dev);
            // The int overload of GetList filters to the single card with that address.
            Assert.Single(handle.GetList(card.CardAddress).Tables[0].Rows);
            // The control card is matched to the park through its addStr2 device address and the
            // DevConnDevInfo row written here, so GetListByParkID finds exactly this card.
            Db.Scalar("insert into DevConnDevInfo (devAdr, ParkID) values (@p0, @p1)", dev, park);
            Assert.Single(handle.GetListByParkID(park).Tables[0].Rows);
            Assert.Equal(1, handle.Delete(card.CardAddress));
            Assert.Null(handle.GetModel(card.CardAddress));
        }

        [Fact]
        public void CardInUseByAnLedStaysUntilItsLedsGo()
        {
            string dev = Db.Key("D");
            M.ControlCard card = Add(dev, "1");
            // The LEDInfo row refers to the card by cardAdr and is found again by
            // GetListByCardAdr.
            Db.Scalar("insert into LEDInfo (cardAdr, name) values (@p0, 'led')", card.CardAddress);
            Assert.Equal("led", handle.GetListByCardAdr(card.CardAddress).Rows[0]["name"]);
            // While an LEDInfo row refers to the card, Delete(int) returns 0 and the card stays.
            // DeleteLEDInfo(dev) removes the LED rows through the device address held in addStr2,
            // and only then does Delete(int) remove the card.
            Assert.Equal(0, handle.Delete(card.CardAddress));
            Assert.NotNull(handle.GetModel(card.CardAddress));
            Assert.Equal(1, handle.DeleteLEDInfo(dev));
            Assert.Equal(1, handle.Delete(card.CardAddress));
        }

        [Fact]
        public void CardsOfADeviceByTypeAndDeleted()
        {
            string dev = Db.Key("D").Substring(0, 10);
            Add(dev, "1");
            Add(dev, "2");
            // Both cards have CardType 2 but addStr1 values "1" and "2", so a single row for
            // argument 2 shows that GetListbyArea filters on addStr1, not on CardType.
            Assert.Single(handle.GetListbyArea(dev, 2).Rows);
            // The string overload of Delete removes every card whose addStr2 is the device and
            // returns the count, 2 here; afterwards no card of either type remains.
            Assert.Equal(2, handle.Delete(dev));
            Assert.Empty(handle.GetListbyArea(dev, 1).Rows);
        }
    }

    public class PSPayDetilTests
    {
        [Fact]
        public void AddStoresThePayment()
        {
            string id = Db.Key("P");
            M.PSPaydetail pay = new M.PSPaydetail { PSPayDetailID = id, TradingID = "T1", PayTm = new DateTime(2021, 5, 6, 7, 8, 9), ShouldPay = 7.5m, RealPay = 10m, OddChange = 2.5m, R_Bill10 = 1, C_Coin05 = 5, PayAdress = "kiosk", UpDownTime = DateTime.Now };
            Assert.Equal(1, new Hw.PSPayDetil().Add(pay));
            // Assert.Equal with a boxed database value also compares the runtime type, so these
            // checks also fix the column types: decimal for OddChange and 32-bit integer for
            // C_Coin05.
            Assert.Equal(2.5m, Db.Scalar("select OddChange from PSPayDetil where PSPayDetilID=@p0", id));
            Assert.Equal(5, Db.Scalar("select C_Coin05 from PSPayDetil where PSPayDetilID=@p0", id));
        }
    }

    public class PcVideoConnDevTests
    {
        private readonly Hw.PcVideoConnDev handle = new Hw.PcVideoConnDev();

        [Fact]
        public void AddListUpdateStateDelete()
        {
            string pc = Db.Key("PC"), dev = Db.Key("D");
            Assert.True(handle.Add(pc, "v1", dev));
            // The row id is not returned by Add, so it is read back from the first row listed for
            // the PC.
            int id = Convert.ToInt32(handle.GetList(pc).Tables[0].Rows[0]["id"]);
            Assert.True(handle.Update(id, pc, "v2", dev));
            // UpdateState is keyed by the PC and device pair; with a device that has no link, as
            // two lines below, it returns false.
            Assert.True(handle.UpdateState(pc, dev, 1));
            DataRow row = handle.GetListByGateAdr(dev).Tables[0].Rows[0];
            Assert.Equal("v2", row["videoCode"]);
            // The state is compared as a boxed int, so the column must read back as Int32, not as
            // a byte or long.
            Assert.Equal(1, row["state"]);
            Assert.False(handle.UpdateState(pc, Db.Key(), 1));
            Assert.True(handle.Delete(id));
            // A second Delete of the same id affects no row and returns false.
            Assert.False(handle.Delete(id));
            Assert.Empty(handle.GetList(pc).Tables[0].Rows);
        }
    }

    public class SlipFormationSqlHandleTests
    {
        private readonly Hw.SlipFormationSqlHandle handle = new Hw.SlipFormationSqlHandle();

        [Fact]
        public void SaveReadAndDeleteByName()
        {
            string name = Db.Key("S");
            M.SlipFormation slip = new M.SlipFormation { slipName = name, sliptTitle = "title", devType = "PS", slipType = 1, change = true, code = true };
            // Update acts as insert-or-update by slip: the first call creates the slip and the
            // second changes its title, and both return true.
            Assert.True(handle.Update(slip));
            slip.sliptTitle = "title2";
            Assert.True(handle.Update(slip));
            // GetIDByNameDevType returns the id as a string, which both GetModel overloads accept;
            // once the slip is deleted it returns null.
            string id = handle.GetIDByNameDevType(name, "PS", 1);
            M.SlipFormation model = handle.GetModel(id);
            Assert.Equal("title2", model.sliptTitle);
            Assert.True(model.change);
            // payTm is never set on the model, so it reads back as false.
            Assert.False(model.payTm);
            Assert.Equal(id, handle.GetModelBySlipType(name, "PS", 1).slipID);
            Assert.Single(handle.GetListLK("slipName='" + name + "'").Tables[0].Rows);
            Assert.True(handle.Delete(slip));
            Assert.False(handle.Delete(slip));
            Assert.Null(handle.GetModel(id));
            Assert.Null(handle.GetIDByNameDevType(name, "PS", 1));
        }

        [Fact]
        public void ManualRechargeTemplateAndAddedHeads()
        {
            string name = Db.Key("S");
            // GetModelMon returns a slip with slipType 2 and devType "Manual". The test checks
            // only these two fields, so any such slip in the database satisfies it, not only the
            // one written here.
            handle.Update(new M.SlipFormation { slipName = name, devType = "Manual", slipType = 2 });
            M.SlipFormation mon = handle.GetModelMon();
            Assert.Equal(2, mon.slipType);
            Assert.Equal("Manual", mon.devType);
            // Worked mapping of the positional arguments, shown by the lookup that follows: the
            // first (name) lands in sliptHead1, the thirteenth ("info") in informationContent and
            // the sixteenth ("ig") in InclusiveGST.
            Assert.True(handle.Add(name, "h2", "no", "in", "exp", "stay", "total", "web", "site", "a1", "a2", "a3", "info", 0, "g", "ig"));
            DataRow row = handle.GetListLK("sliptHead1='" + name + "'").Tables[0].Rows[0];
            Assert.Equal("info", row["informationContent"]);
            Assert.Equal("ig", row["InclusiveGST"]);
        }
    }

    public class TckInInfoTests
    {
        [Fact]
        public void UpdateWritesTheLines()
        {
            string dev = Db.Key("I");
            // The TckInInfo row for the device is created first, so Update is given a device whose
            // row already exists.
            Db.Scalar("insert into TckInInfo (devAdr) values (@p0)", dev);
            new Hw.TckInInfo().Update(new M.TckInInfo { devAdr = dev, areaName = "3", line1 = "welcome", line29 = "last" });
            Assert.Equal("last", Db.Scalar("select line29 from TckInInfo where devAdr=@p0", dev));
            DataRow row = new Hw.TckInInfo().GetListDevAdr().Tables[0].Rows.Cast<DataRow>().Single(r => r["devAdr"].ToString() == dev);
            // The areaName given to Update comes back in the areaId column of GetListDevAdr, so
            // Update stores areaName into areaId.
            Assert.Equal("3", row["areaId"]);
        }
    }

    public class TckOutInfoTests
    {
        private readonly Hw.TckOutInfo handle = new Hw.TckOutInfo();

        [Fact]
        public void UpdateThenGetModelAndLists()
        {
            string dev = Db.Key("O"), entry = Db.Key("I"), park = Db.Key("P");
            Db.Scalar("insert into TckOutInfo (devAdr) values (@p0)", dev);
            Db.Scalar("insert into TckInInfo (devAdr) values (@p0)", entry);
            // One multi-row insert links both the exit and the entry device to the same park,
            // reusing @p1 for both.
            Db.Scalar("insert into DevConnDevInfo (devAdr, ParkID) values (@p0, @p1), (@p2, @p1)", dev, park, entry);
            handle.Update(new M.TckOutInfo { devAdr = dev, areaName = "4", line2 = "bye", line28 = "x" });
            M.TckOutInfo model = handle.GetModel(dev);
            Assert.Equal("4", model.areaName);
            Assert.Equal("bye", model.line2);
            Assert.Equal("x", model.line28);
            Assert.Contains(handle.GetListDevAdr().Tables[0].Rows.Cast<DataRow>(), r => r["devAdr"].ToString() == dev);
            // The first argument chooses the device kind: "1" lists the park's exit devices (rows
            // in TckOutInfo) and "2" its entry devices (rows in TckInInfo).
            Assert.Equal(dev, handle.GetListDevAdrByParkID("1", park).Tables[0].Rows.Cast<DataRow>().Single()["devAdr"]);
            Assert.Equal(entry, handle.GetListDevAdrByParkID("2", park).Tables[0].Rows.Cast<DataRow>().Single()["devAdr"]);
            // Unlike the other GetModel methods here, an unknown devAdr gives a model, not null:
            // devAdr is filled and the display lines stay null.
            M.TckOutInfo none = handle.GetModel(Db.Key());
            Assert.NotNull(none.devAdr);
            Assert.Null(none.line1);
        }
    }

    public class TicketFormationSqlHandleTests
    {
        private readonly Hw.TicketFormationSqlHandle handle = new Hw.TicketFormationSqlHandle();

        [Fact]
        public void AddUpdateReadDelete()
        {
            string name = Db.Key("T"), dev = Db.Key("D").Substring(0, 10);
            M.TicketFormat ticket = new M.TicketFormat { ticketName = name, ticketTitle = "t1", devType = dev, TicketType = 1, needLogo = true };
            Assert.True(handle.Add(ticket));
            ticket.ticketTitle = "t2";
            Assert.True(handle.Update(ticket));
            // Two GetModel overloads are used: by device type and ticket type, and by the ticketID
            // the first one returns.
            M.TicketFormat model = handle.GetModel(dev, 1);
            Assert.Equal("t2", model.ticketTitle);
            Assert.True(model.needLogo);
            Assert.Equal(name, handle.GetModel(model.ticketID).ticketName);
            Assert.Single(handle.GetListNormal("devType='" + dev + "'").Tables[0].Rows);
            Assert.True(handle.Delete(ticket));
            // Deleting an already deleted ticket affects no row and returns false; afterwards
            // GetModel by device type gives null.
            Assert.False(handle.Delete(ticket));
            Assert.Null(handle.GetModel(dev, 1));
        }

        [Fact]
        public void ListJoinsTicketsAndSlips()
        {
            string dev = Db.Key("D").Substring(0, 10);
            handle.Add(new M.TicketFormat { ticketName = "lost", devType = dev, TicketType = 0 });
            new Hw.SlipFormationSqlHandle().Update(new M.SlipFormation { slipName = "top", devType = dev, slipType = 2 });
            // GetList merges ticket and slip rows for the device type. Select with an empty filter
            // sorts them by TicketOrSlip ascending, so the slip comes first: slipType 2 is shown
            // as "Recharge" with the slip name in ticketName, then TicketType 0 is shown as "Lost
            // Ticket".
            DataRow[] rows = handle.GetList("devType='" + dev + "'").Tables[0].Select("", "TicketOrSlip");
            Assert.Equal(2, rows.Length);
            Assert.Equal("Lost Ticket", rows[1]["ticketType"]);
            Assert.Equal("Recharge", rows[0]["ticketType"]);
            Assert.Equal("top", rows[0]["ticketName"]);
        }
    }

    public class WebFunctionPowerListTests
    {
        [Fact]
        public void ListsTheChildrenInTheLanguage()
        {
            string parent = Db.Key("F"), id = Db.Key("F");
            // The child function row carries both a local and an English name under one ParentID;
            // GetListByPage selects children by that ParentID.
            Db.Scalar("insert into WebFunctionPower (FuncID, FuncName, FuncName_EN, ParentID) values (@p0, '收费', 'Charge', @p1)", id, parent);
            Hw.WebFunctionPowerList list = new Hw.WebFunctionPowerList();
            M.WebFunctionPower model = new M.WebFunctionPower { ParentID = parent };
            Assert.Equal("收费", list.GetListByPage(model).Tables[0].Rows.Cast<DataRow>().Single()["FuncName"]);
            // With the language argument 1, the FuncName column carries the FuncName_EN value
            // instead of the local name.
            Assert.Equal("Charge", list.GetListByPage(model, 1).Tables[0].Rows.Cast<DataRow>().Single()["FuncName"]);
        }
    }

    public class WebPowerListTests
    {
        private readonly Hw.WebPowerList handle = new Hw.WebPowerList();

        private DataRow[] Pages(string user, int maintenance, int terrace, string title)
        {
            // The title is placed inside quotes in a DataTable.Select filter on WebName, so it
            // must not contain a single quote.
            return handle.GetListByPage(user, maintenance, terrace).Tables[0].Select("WebName='" + title + "'");
        }

        [Fact]
        public void AddedPageGoesToTheUsersRole()
        {
            string user = Db.Key("U"), role = Db.Key("R"), title = Db.Key("W");
            // Employments ties the user to a role and WebPower_Role holds that role; a page added
            // for the user is assigned to this role.
            Db.Scalar("insert into Employments (uCode, RoleID) values (@p0, @p1)", user, role);
            Db.Scalar("insert into WebPower_Role (RoleID, RoleName, RolePages_Rpt) values (@p0, @p0, '')", role);
            M.WebPower_m page = new M.WebPower_m { UserId = user, Title = title, IsAdd = 1, Index = "/r" };
            // IsAdd 1 makes AddWebPageNew insert a new page; with maintenance 0 only the owning
            // user sees it, and another user gets nothing.
            Assert.True(handle.AddWebPageNew(page, 2));
            Assert.Single(Pages(user, 0, 2, title));
            Assert.Empty(Pages(Db.Key(), 0, 2, title));
            // With terrace 0 the page added under terrace 2 is not listed, even with maintenance
            // 1, so pages are kept apart by terrace.
            Assert.Empty(Pages(user, 1, 0, title));
            // The generated WebID is read back so that IsAdd 0 edits this page instead of
            // inserting another.
            page.Id = Convert.ToInt32(Pages(user, 0, 2, title)[0]["WebID"]);
            page.IsAdd = 0;
            page.Index = "/r2";
            Assert.True(handle.AddWebPageNew(page, 2));
            // With maintenance 1 a user that owns no role still lists the page, and it shows the
            // updated Url.
            Assert.Equal("/r2", Pages(Db.Key(), 1, 2, title)[0]["Url"]);
            // The same edit sent with terrace 0 or 1 returns false, so an update only reaches
            // pages of the terrace they were added under.
            Assert.False(handle.AddWebPageNew(page, 0));
            Assert.False(handle.AddWebPageNew(page, 1));
            Assert.True(handle.DeleteWebPageNew(user, page.Id.ToString(), 2));
            // A second delete of the same page returns false because nothing is left to remove.
            Assert.False(handle.DeleteWebPageNew(user, page.Id.ToString(), 2));
        }

        [Fact]
        public void WebPageTitleInTheLanguage()
        {
            string title = Db.Key("W");
            Assert.True(handle.AddWebPageNew(new M.WebPower_m { UserId = Db.Key(), Title = title, WebName_EN = "Home", IsAdd = 1 }, 0));
            DataRow row = Pages(Db.Key(), 1, 0, title)[0];
            Assert.Equal(title, row["title"]);
            // The fourth argument 1 makes the title column carry WebName_EN ("Home"); without it,
            // title holds WebName, as the row read above shows.
            Assert.Contains(handle.GetListByPage("", 1, 0, 1).Tables[0].Rows.Cast<DataRow>(), r => r["WebID"].Equals(row["WebID"]) && r["title"].ToString() == "Home");
        }
    }

    public class WebRoleListTests
    {
        private readonly Hw.WebRoleList handle = new Hw.WebRoleList();

        [Fact]
        public void AddPageAndUpdateRoles()
        {
            string name = Db.Key("R");
            M.WebRole_m role = new M.WebRole_m { RoleID = name + "a", RoleName = name + "a", RolePages = "1,2", Status = 1 };
            // UpdateRoleNew inserts when the RoleID is new; the same role sent again returns
            // false, so duplicates are refused.
            Assert.True(handle.UpdateRoleNew(role, "u1", "1"));
            Assert.False(handle.UpdateRoleNew(role, "u1", "1"));
            // The Admin user may add a role with no RoleID; one is generated (checked non-empty
            // below). A second role with the same name is refused.
            Assert.True(handle.UpdateRoleNew(new M.WebRole_m { RoleName = name + "b" }, "Admin", "1"));
            Assert.False(handle.UpdateRoleNew(new M.WebRole_m { RoleName = name + "b" }, "Admin", "1"));
            DataSet page = handle.GetListByPage("u1", 0, name, 2, 1);
            // Worked example: the two roles whose names begin with name ("a" and "b") give a total
            // of 2L in Tables[1], read as a 64-bit count. Page 2 of size 1 then holds only the "b"
            // role.
            Assert.Equal(2L, page.Tables[1].Rows[0][0]);
            DataRow row = page.Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(name + "b", row["RoleName"]);
            Assert.NotEqual("", row["RoleID"].ToString());
            // Role "a" was added by u1 and role "b" by Admin, and u1 lists both, so the list is
            // not limited to the caller's own roles.
            Assert.Equal(name + "a", handle.GetListByPage("u1", 0, name + "a").Tables[0].Rows[0]["RoleID"]);
            Assert.True(handle.UpdateRoleNew(new M.WebRole_m { RoleID = name + "d", RoleName = name + "d" }, "Admin", "1"));
            Assert.Equal(name + "d", handle.GetListByPage("u1", 0, name + "d").Tables[0].Rows[0]["RoleID"]);
            role = new M.WebRole_m { ID = Convert.ToInt32(row["ID"]), RoleID = row["RoleID"].ToString(), RoleName = name + "c", Status = 0 };
            // With an ID and the third argument "0" the call updates the existing role, renaming
            // it to name+"c".
            Assert.True(handle.UpdateRoleNew(role, "u1", "0"));
            Assert.Single(handle.GetListByPage("u1", 0, name + "c").Tables[0].Rows);
            role.ID = -1;
            // No role has ID -1, so the same update returns false.
            Assert.False(handle.UpdateRoleNew(role, "u1", "0"));
        }
    }

    public class receive_atm_info_tmpTests
    {
        [Fact]
        public void AddStoresTheReceipt()
        {
            string serial = Db.Key("S");
            PMS.Model.receive_atm_info_tmp receipt = new PMS.Model.receive_atm_info_tmp { devAdr = "D1", serialNum = serial, cdNum = "6222", dealTm = new DateTime(2022, 3, 4), dealMon = 12.5, Deal_tag = 1, CardBin = "622" };
            Assert.Equal(1, new Hw.receive_atm_info_tmp().Add(receipt));
            // The boxed comparison with 12.5 requires dealMon to read back as a double, not as a
            // decimal.
            Assert.Equal(12.5, Db.Scalar("select dealMon from Receive_Atm_Info_Tmp where serialNum=@p0", serial));
            Assert.Equal("622", Db.Scalar("select CardBin from Receive_Atm_Info_Tmp where serialNum=@p0", serial));
        }
    }

    public class PayStationTests
    {
        private readonly Hw.PayStation stations = new Hw.PayStation();

        private string AddCloud(string serial, string ip, string park)
        {
            string id = Db.Key("P");
            // Add_Cloud takes the PayStationID from the caller and stores IsCenter 1, which the
            // GetModel checks below depend on.
            Assert.Equal(1, stations.Add_Cloud(new M.PayStation { PayStationID = id, SerialNumber = serial, Name = "S", Type = "1", DevIP = ip, ParkInfoID = park, IsCenter = 1 }));
            return id;
        }

        [Fact]
        public void AddCloudThenFindByIdDeviceIpAndPark()
        {
            string serial = Db.Key("S"), ip = Db.Key("I"), park = Db.Key("K");
            string id = AddCloud(serial, ip, park);
            // Exits is looked up by serial number, not by PayStationID.
            Assert.True(stations.Exits(serial));
            Assert.False(stations.Exits(Db.Key()));
            Assert.Equal(serial, stations.GetModel(id).SerialNumber);
            Assert.Equal(1, stations.GetModel(id, 1).IsCenter);
            // The second GetModel argument filters on IsCenter: this station has 1, so asking for
            // 0 gives null.
            Assert.Null(stations.GetModel(id, 0));
            Assert.Equal(id, stations.GetPayStationInfo(ip).PayStationID);
            Assert.Null(stations.GetPayStationInfo(Db.Key()));
            // The four empty strings leave those filters off, so only the park decides which
            // stations are listed.
            Assert.Equal(id, stations.GetListByParkID("", "", "", "", park).Tables[0].Rows.Cast<DataRow>().Single()["PayStationID"]);
        }

        [Fact]
        public void AddListUpdateAndDelete()
        {
            string serial = Db.Key("S"), area = Db.Key("A");
            // AddTckInInfo generates the PayStationID itself, so the test reads it back from the
            // list filtered by area and type.
            Assert.Equal(1, stations.AddTckInInfo(new M.PayStation { Name = "N1", SerialNumber = serial, Type = "2", ParkingAreaID = area, LeaveTm = 5 }));
            DataRow row = stations.GetList("", "", area, "2").Tables[0].Rows.Cast<DataRow>().Single();
            string id = row["PayStationID"].ToString();
            // The name filter "N" finds the station named "N1", so the name is matched on part of
            // the value.
            Assert.Single(stations.GetList("N", serial, "", "").Tables[0].Rows);
            Assert.Equal(1, stations.UpdateTckInInfo(new M.PayStation { PayStationID = id, Name = "N2", SerialNumber = serial, Type = "2", ParkingAreaID = area }));
            Assert.Single(stations.GetList("N2", serial, "", "").Tables[0].Rows);
            Assert.True(stations.DeleteTckInInfo(id));
            Assert.False(stations.DeleteTckInInfo(id));
            // After the delete no row has this id, so UpdateTckInInfo returns 0.
            Assert.Equal(0, stations.UpdateTckInInfo(new M.PayStation { PayStationID = id }));
        }

        [Fact]
        public void HeartbeatAndHardwareStatus()
        {
            string id = AddCloud(Db.Key("S"), "", "");
            Assert.Equal(1, stations.Update(id));
            // Repeating the heartbeat still returns 1, so every call stamps the row again; an
            // unknown id returns 0.
            Assert.Equal(1, stations.Update(id));
            Assert.Equal(0, stations.Update(Db.Key()));
            Assert.Equal(1, stations.UpdateState(id, "E01"));
            DataSet ds = stations.GetStatusOfPayStation(id, 1, 10);
            Assert.Equal("E01", ds.Tables[0].Rows[0]["HardwareStatus"]);
            Assert.NotEqual(DBNull.Value, ds.Tables[0].Rows[0]["HeartbeatTm"]);
            // Tables[1] carries the total as a 64-bit value, 1L for the one station.
            Assert.Equal(1L, ds.Tables[1].Rows[0][0]);
        }

        [Fact]
        public void ExtraPaymentItemsAndTheirPayments()
        {
            string name = Db.Key("E"), dev = Db.Key("D"), user = Db.Key("U");
            Assert.Equal(1, stations.Add_ExtraPayment(new M.ExtraPayment { name = name, price = 3m }));
            // GetList_GetRecord also inserts an item: it returns 1, and the total of items
            // matching name becomes 2L.
            Assert.Equal(1, stations.GetList_GetRecord(new M.ExtraPayment { name = name + "b", price = 4m }));
            // Page 1 of size 1 holds one of the two items, while Tables[1] still reports both.
            DataSet items = stations.GetList_ExtraPayment(name, 1, 1);
            Assert.Single(items.Tables[0].Rows);
            Assert.Equal(2L, items.Tables[1].Rows[0][0]);
            string paymentId = items.Tables[0].Rows[0]["id"].ToString();
            // The price is passed as text "3" and read back from the payment record as decimal 3.
            Assert.Equal(1, stations.Add_ExtraPaymentSubmit(dev, paymentId, "3", user));
            DataRow paid = stations.GetRecord_ExtraPayment(user, dev, 1, 10).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(3m, paid["price"]);
            Assert.Equal(name, paid["name"]);
        }

        [Fact]
        public void PaymentsTakenAtTheDevice()
        {
            string dev = Db.Key("D");
            // The payment is tied to the device through PayAdress, which PayStationByCurrency
            // filters on.
            Db.Scalar("INSERT INTO PSPayDetil (PSPayDetilID, PayAdress, PayTm, RealPay) VALUES (@p0, @p1, NOW(), 7)", Db.Key(), dev);
            DataRow row = stations.PayStationByCurrency(dev).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(7m, row["RealPay"]);
            Assert.Empty(stations.PayStationByCurrency(Db.Key()).Tables[0].Rows);
        }
    }

    public class DevConnDevInfoTests
    {
        private readonly Hw.DevConnDevInfo devices = new Hw.DevConnDevInfo();

        internal static string Area()
        {
            // Nine-digit values from 100000000 to 999999998 fit in int, so Device can parse the
            // same text into AreaId.
            return Random.Shared.Next(100000000, 999999999).ToString();
        }

        internal static M.DevConnDevInfo Device(string devAdr, string area)
        {
            // tckDevAdr and AlarmIP are derived from devAdr with the prefixes "T" and "A", so
            // lookups by those fields can be traced back to the device.
            return new M.DevConnDevInfo { devAdr = devAdr, areaName = area, AreaId = int.Parse(area), devName = "N", devWay = "1", tckDevAdr = "T" + devAdr, devTag = "1", AlarmIP = "A" + devAdr };
        }

        [Fact]
        public void AddCloudThenLookUpTheDevice()
        {
            string dev = Db.Key("D"), area = Area(), park = Db.Key("K");
            M.DevConnDevInfo model = Device(dev, area);
            model.ParkID = park;
            model.ServerPC = "S1";
            Assert.True(devices.Add_Cloud(model));
            // Adding the same device address a second time returns false.
            Assert.False(devices.Add_Cloud(model));
            M.DevConnDevInfo read = devices.GetModel(dev);
            Assert.Equal(int.Parse(area), read.AreaId);
            Assert.Equal("T" + dev, read.tckDevAdr);
            Assert.Equal(park, read.ParkID);
            Assert.Equal("S1", read.ServerPC);
            Assert.Null(devices.GetModel(Db.Key()));
            Assert.Equal(area, devices.GetAreaIDByDevAdr(dev));
            // An unknown device gives an empty string rather than null.
            Assert.Equal("", devices.GetAreaIDByDevAdr(Db.Key()));
            Assert.Equal(park, devices.GetParkIdByDev(dev).Rows[0]["ParkID"]);
            Assert.Equal(dev, devices.GetAllDevAdrByParkID(park).Tables[0].Rows.Cast<DataRow>().Single()["devAdr"]);
        }

        [Fact]
        public void AddEntryAndExitUpdateAndDelete()
        {
            string exit = Db.Key("O"), entry = Db.Key("I"), area = Area();
            Assert.True(devices.AddTckOutInfo(Device(exit, area)));
            Assert.True(devices.AddTckInInfo(Device(entry, area)));
            Assert.False(devices.AddTckInInfo(Device(entry, area)));
            // Exit and entry share one area; GetDevInSameArea(exit) returns only the entry, so the
            // device asked about is left out.
            Assert.Equal(entry, devices.GetDevInSameArea(exit).Rows.Cast<DataRow>().Single()["devAdr"]);
            Assert.Contains(devices.GetAllDevAdrInTck().Tables[0].Rows.Cast<DataRow>(), r => r["devAdr"].ToString() == entry);
            // The Select keeps just these two devices and sorts by IsIn; the exit coming first
            // shows its IsIn value sorts before the entry's.
            DataRow[] isIn = devices.GetDevAdrIsIn().Tables["DevConnDevInfo"].Select("devAdr in ('" + exit + "','" + entry + "')", "IsIn");
            Assert.Equal(new[] { exit, entry }, isIn.Select(r => r["devAdr"].ToString()));
            M.DevConnDevInfo model = Device(exit, area);
            model.devName = "New";
            Assert.True(devices.Update(model));
            Assert.Equal("New", devices.GetModel(exit).devName);
            Assert.True(devices.DeleteTckOutInfo(exit));
            Assert.True(devices.DeleteTckInInfo(entry));
            Assert.False(devices.DeleteTckOutInfo(exit));
            Assert.False(devices.Update(model));
            // Once both devices are deleted, GetDevInSameArea returns null rather than an empty
            // table.
            Assert.Null(devices.GetDevInSameArea(exit));
        }

        [Fact]
        public void DisplayLinesOfAnExitAndAnEntry()
        {
            string exit = Db.Key("O"), entry = Db.Key("I"), area = Area();
            devices.AddTckOutInfo(Device(exit, area));
            devices.AddTckInInfo(Device(entry, area));
            // AddTckOutInfo and AddTckInInfo created the rows in TckOutInfo and TckInInfo that
            // these updates fill.
            Db.Scalar("UPDATE TckOutInfo SET line1 = 'out', line29 = 'end' WHERE devAdr = @p0", exit);
            Db.Scalar("UPDATE TckInInfo SET line1 = 'in' WHERE devAdr = @p0", entry);
            M.TckOutInfo lines = devices.TckOutInfo_GetLine(exit);
            // The devAdr of the returned model carries the device's tckDevAdr ("T" + exit), not
            // the device address itself.
            Assert.Equal("T" + exit, lines.devAdr);
            Assert.Equal("out", lines.line1);
            Assert.Equal("end", lines.line29);
            Assert.Equal("in", devices.TckInInfo_GetLine(entry).line1);
            // Each reader returns null for a device that has no row in its own table.
            Assert.Null(devices.TckInInfo_GetLine(exit));
            Assert.Null(devices.TckOutInfo_GetLine(entry));
        }

        [Fact]
        public void DeviceListsAndStatus()
        {
            string dev = Db.Key("D");
            devices.Add_Cloud(Device(dev, Area()));
            devices.UpdateStatus(dev, 3);
            Assert.Contains(devices.GetDevAdr_TKK().Tables[0].Rows.Cast<DataRow>(), r => r["devAdr"].ToString() == dev);
            Assert.Contains(devices.GetAllDevAdr().Tables[0].Rows.Cast<DataRow>(), r => r["devAdr"].ToString() == dev);
            DataRow row = devices.GetDevAdrInfo().Rows.Cast<DataRow>().Single(r => r["devAdr"].ToString() == dev);
            // UpdateStatus writes the value that GetDevAdrInfo returns in Status, compared here as
            // a boxed int.
            Assert.Equal(3, row["Status"]);
        }

        [Fact]
        public void PlateCameraAndInternetModuleLookups()
        {
            string dev = Db.Key("D").Substring(0, 10), ip = Db.Key("M");
            devices.Add_Cloud(Device(dev, Area()));
            Db.Scalar("INSERT INTO PcPlateIdentify (devAdr, devIP) VALUES (@p0, '10.0.0.9')", dev);
            Db.Scalar("UPDATE DevConnDevInfo SET InternetModuleIp = @p0, callIp = '10.0.0.8' WHERE devAdr = @p1", ip, dev);
            // GetPlateIP is looked up by AlarmIP ("A" + dev) and returns the plate camera's devIP
            // and the device address joined by "|"; an unknown value gives "".
            Assert.Equal("10.0.0.9|" + dev, devices.GetPlateIP("A" + dev));
            Assert.Equal("", devices.GetPlateIP(Db.Key()));
            // GetModelByInternetModule finds the device by InternetModuleIp and fills callIp and
            // AlarmIP.
            M.DevConnDevInfo model = devices.GetModelByInternetModule(ip);
            Assert.Equal(dev, model.devAdr);
            Assert.Equal("10.0.0.8", model.callIp);
            Assert.Equal("A" + dev, model.AlarmIP);
            Assert.Null(devices.GetModelByInternetModule(Db.Key()));
        }

        [Fact]
        public void FaultsArePagedWithTheirTotal()
        {
            string dev = Db.Key("D");
            // The day is drawn at random from 3000 consecutive days, and every fault below falls
            // within hours of its midnight.
            DateTime day = new DateTime(2011, 1, 1).AddDays(Random.Shared.Next(3000));
            for (int i = 0; i < 3; i++)
            {
                Assert.True(devices.AddFaultInfo(new M.FaultMsg { DevAdr = dev, DevName = "N", FaultType = "1", FaultName = "F" + i, FaultTm = day }));
            }
            // Worked example: three faults on the day, pages of size 2, page 2, so the total is 3
            // and the page holds the single third row.
            DataSet page = devices.GetFaultInfo(dev, day, day.AddDays(1), 2, 2, out int count);
            Assert.Equal(3, count);
            Assert.Single(page.Tables[0].Rows);
            // A window that begins at the next midnight holds none of the three faults, so the
            // count is 0.
            devices.GetFaultInfo(dev, day.AddDays(1), day.AddDays(2), 1, 2, out count);
            Assert.Equal(0, count);
            Assert.True(devices.AddFaultInfo(new M.FaultMsg { DevAdr = dev, DevName = "N", FaultType = "1", FaultName = "F", FaultTm = day.AddHours(10.5) }));
            // Only the fault at 10:30 lies between 10:00 and 11:00; the three at midnight do not,
            // so the window uses the time of day and not just the date.
            devices.GetFaultInfo(dev, day.AddHours(10), day.AddHours(11), 1, 2, out count);
            Assert.Equal(1, count);
        }
    }

    /// <summary>
    /// configurationinfo holds one settings row that every test here replaces or reads, so all its tests stay in this class.
    /// </summary>
    public class ConfigurationInfoTests
    {
        private readonly Hw.ConfigurationInfo config = new Hw.ConfigurationInfo();

        private string AddSettings()
        {
            string text = Db.Key("L");
            // Calling Add from each test and then GetRecordCount("") being 1 show that Add leaves
            // a single settings row.
            Assert.Equal(1, config.Add(new M.ConfigurationInfo { LedNormal = text, OperatTime = 30, CashOut1Warn = 4, addmsg5 = "m5", CoinInCount02Warn = 12, CoinInCount05Warn = 13, CoinInCount02Alarm = 2, CoinInCount05Alarm = 3, Cashoutvalue1 = 100, Cashoutvalue5 = 500 }));
            return text;
        }

        [Fact]
        public void AddedSettingsReadBackWhole()
        {
            string text = AddSettings();
            M.ConfigurationInfo read = config.GetModel();
            Assert.Equal(text, read.LedNormal);
            Assert.Equal(30, read.OperatTime);
            // CashOut01Warn is never set in AddSettings and reads back as null, so unset nullable
            // fields stay null.
            Assert.Null(read.CashOut01Warn);
            Assert.Equal(new int?[] { 12, 13, 2, 3, 100, 500 }, new[] { read.CoinInCount02Warn, read.CoinInCount05Warn, read.CoinInCount02Alarm, read.CoinInCount05Alarm, read.Cashoutvalue1, read.Cashoutvalue5 });
            Assert.Equal(1, config.GetRecordCount(""));
        }

        [Fact]
        public void UpdateChangesTheOneRow()
        {
            AddSettings();
            M.ConfigurationInfo model = config.GetModel();
            // The text holds a single quote and a non-ASCII character, which must round-trip
            // unchanged through Update.
            model.LedMaintain = "它's";
            model.CoinInCount05Alarm = 9;
            model.Cashoutvalue5 = null;
            // Sets the thread's current culture to en-US for the rest of this test, so Update runs
            // under that culture.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            Assert.True(config.Update(model));
            // Update stamps MTime with the current time, checked to fall within the last minute.
            Assert.InRange((DateTime)Db.Scalar("select MTime from configurationinfo"), DateTime.Now.AddMinutes(-1), DateTime.Now);
            M.ConfigurationInfo read = config.GetModel();
            Assert.Equal("它's", read.LedMaintain);
            Assert.Equal(9, read.CoinInCount05Alarm);
            // Setting Cashoutvalue5 to null writes null, while Cashoutvalue1, left at 100 on the
            // model, keeps its value.
            Assert.Null(read.Cashoutvalue5);
            Assert.Equal(100, read.Cashoutvalue1);
        }

        [Fact]
        public void ListsCountAndPage()
        {
            string text = AddSettings();
            Assert.Equal("m5", config.GetList("LedNormal='" + text + "'").Tables[0].Rows[0]["addmsg5"]);
            Assert.Empty(config.GetList("LedNormal='x'").Tables[0].Rows);
            // This GetList overload takes a row limit, a where clause and an order column.
            Assert.Equal(text, config.GetList(1, "", "addmsg5").Tables[0].Rows[0]["LedNormal"]);
            Assert.Equal(0, config.GetRecordCount("LedNormal='x'"));
            DataTable page = config.GetListByPage("", "", 1, 1).Tables[0];
            Assert.Equal(text, page.Rows.Cast<DataRow>().Single()["LedNormal"]);
            // With only one settings row, any page after the first is empty.
            Assert.Empty(config.GetListByPage("", "LedNormal", 2, 3).Tables[0].Rows);
        }

        [Fact]
        public void EmailRecipientsAndParkLedTexts()
        {
            string sender = Db.Key("E"), type = Db.Key("T"), park = Db.Key("K");
            Db.Scalar("INSERT INTO emailinfo (SenderAddress, RecipientAddress) VALUES (@p0, 'to@x')", sender);
            // GetEmailinfoList takes a row limit, a raw where clause and an order column, like the
            // GetList overload above.
            Assert.Equal("to@x", config.GetEmailinfoList(5, "SenderAddress='" + sender + "'", "SenderAddress").Tables[0].Rows[0]["RecipientAddress"]);
            // The six-argument Update writes the LED texts of a display type for one park, which
            // GetLeddevinfoList filters by type and park.
            new Hw.LedDevInfo().Update(type, "in", "out", "3rd", "2nd", park);
            Assert.Equal("3rd", config.GetLeddevinfoList(type, park).Tables[0].Rows.Cast<DataRow>().Single()["thirdWord"]);
            Assert.Empty(config.GetLeddevinfoList(type, Db.Key()).Tables[0].Rows);
        }
    }

    public class LedDevInfoTests
    {
        private readonly Hw.LedDevInfo leds = new Hw.LedDevInfo();

        [Fact]
        public void TextsOfADisplayType()
        {
            string type = Db.Key("T").Substring(0, 10);
            // Update works as insert-or-update per display type: after two calls the type has one
            // row with the newer entry text.
            Assert.True(leds.Update(type, "in", "out"));
            Assert.True(leds.Update(type, "in2", "out"));
            Assert.Equal("in2", leds.GetList(type).Tables[0].Rows.Cast<DataRow>().Single()["inWord"]);
            // The GetList overload without arguments returns a DataTable, while GetList(type)
            // returns a DataSet.
            Assert.Contains(leds.GetList().Rows.Cast<DataRow>(), r => r["showType"].ToString() == type);
        }

        [Fact]
        public void TextsOfACarPark()
        {
            string type = Db.Key("T").Substring(0, 10), park = Db.Key("K");
            Assert.True(leds.Update(type, "in", "out", "3rd", "2nd", park));
            // The two methods differ only in letter case: GetListByParkId(park) returns a
            // DataTable, GetListByParkID(type, park) a DataSet. The fourth Update argument lands
            // in thirdWord and the fifth in insecondWord.
            Assert.Equal("2nd", leds.GetListByParkId(park).Rows.Cast<DataRow>().Single()["insecondWord"]);
            Assert.Equal("3rd", leds.GetListByParkID(type, park).Tables[0].Rows.Cast<DataRow>().Single()["thirdWord"]);
            Assert.Empty(leds.GetListByParkId(Db.Key()).Rows);
        }

        [Fact]
        public void ControllerSettingsAddListDelete()
        {
            string card = Db.Key("C").Substring(0, 10);
            Assert.Equal(1, leds.Add(new M.LED { Adr = card, Name = "N", CommunicationMode = "1", ScreemWidth = "64", ScreemHeight = "32", SerialBaud = "9600", SerialNum = "1", IpAddress = "10.0.0.1" }));
            Assert.Contains(leds.GetListLedInfo("en").Tables["LedSettingInfo"].Rows.Cast<DataRow>(), r => r["cardNum"].ToString() == card);
            // Both language codes list the same controller, and screen width comes back as the
            // string "64" in screenWidth.
            DataRow row = leds.GetListLedInfo("zh").Tables["LedSettingInfo"].Rows.Cast<DataRow>().Single(r => r["cardNum"].ToString() == card);
            Assert.Equal("64", row["screenWidth"]);
            // A second delete finds no controller and returns 0.
            Assert.Equal(1, leds.Delete(card));
            Assert.Equal(0, leds.Delete(card));
            Assert.NotNull(leds.Getled_dictionary().Tables["ds"]);
        }
    }

    public class LEDInfoSqlHandleTests
    {
        private readonly Hw.LEDInfoSqlHandle screens = new Hw.LEDInfoSqlHandle();

        internal static int Card()
        {
            // Values run from 100000000 up to int.MaxValue − 1.
            return Random.Shared.Next(100000000, int.MaxValue);
        }

        /// <summary>A new control card of the device, at the IP.</summary>
        internal static int ControlCard(string devAdr, string ip)
        {
            M.ControlCard card = new M.ControlCard { addStr2 = devAdr, IpAddress = ip, NetPort = 5005 };
            Assert.True(new Hw.ControlCardSqlHandle().Add(card));
            return card.CardAddress;
        }

        internal static int Area(int max, int cur)
        {
            // Both statements run in one call, and LAST_INSERT_ID returns the new area's id; free
            // places equal maxCarNum minus curCarNum.
            return Convert.ToInt32(Db.Scalar("INSERT INTO AreaKd1 (name, maxCarNum, curCarNum) VALUES ('A', @p0, @p1); SELECT LAST_INSERT_ID()", max, cur));
        }

        internal static M.LEDInfo Screen(int card, string area)
        {
            return new M.LEDInfo { cardAdr = card, screeWidth = 64, screeHeight = 32, name = "S", direction = 1, area = area, x_index = 2, y_index = 1 };
        }

        [Fact]
        public void AddThenTheExistenceChecks()
        {
            int card = Card();
            // Worked example of area: "3,5" matches ExistsByArea with area 3 but not 5, so only
            // the text before the comma is stored; for ",5" below, the empty part is stored as 0.
            Assert.True(screens.Add(Screen(card, "3,5")));
            Assert.True(screens.Exists(card));
            Assert.False(screens.Exists(Card()));
            // ExistsByIndex compares x_index, which Screen sets to 2.
            Assert.True(screens.ExistsByIndex(card, 2));
            Assert.False(screens.ExistsByIndex(card, 3));
            Assert.True(screens.ExistsByArea(card, 2, 3));
            Assert.False(screens.ExistsByArea(card, 2, 5));
            Assert.True(screens.ExistsByDir(card, 2, 3, 1));
            Assert.False(screens.ExistsByDir(card, 2, 3, 0));
            Assert.True(screens.Add(Screen(card, ",5")));
            Assert.True(screens.ExistsByArea(card, 2, 0));
        }

        [Fact]
        public void ListUpdateAndDelete()
        {
            int card = Card();
            screens.Add(Screen(card, "3"));
            Assert.Contains(screens.GetCardAdrList().Rows.Cast<DataRow>(), r => (int)r["cardAdr"] == card);
            M.LEDInfo model = Screen(card, "4");
            model.id = (int)screens.GetListByCardAdr(card).Rows.Cast<DataRow>().Single()["id"];
            model.name = "New";
            Assert.True(screens.Update(model));
            DataRow row = screens.GetList().Rows.Cast<DataRow>().Single(r => (int)r["id"] == model.id);
            Assert.Equal("New", row["name"]);
            // The area text "4" is stored as the int 4, and an empty area below becomes 0.
            Assert.Equal(4, row["area"]);
            model.area = "";
            Assert.True(screens.Update(model));
            Assert.Equal(0, screens.GetList().Rows.Cast<DataRow>().Single(r => (int)r["id"] == model.id)["area"]);
            Assert.Equal(0, screens.Delete(model.id.ToString()));
            Assert.Equal(1, screens.Delete(model.id.ToString()));
            Assert.False(screens.Update(model));
            Assert.Empty(screens.GetListByCardAdr(card).Rows);
        }

        [Fact]
        public void ScreensOfADeviceAndTheirSpaces()
        {
            int area = Area(50, 20);
            string dev = Db.Key("D");
            int card = ControlCard(dev, "10.1.1.1");
            screens.Add(Screen(card, area.ToString()));
            Assert.Equal(area.ToString(), screens.GetModel(dev).area);
            Assert.Null(screens.GetModel(Db.Key()));
            Assert.Equal(card, screens.GetCardAdrListByDev(dev).Rows[0]["cardAdr"]);
            // Worked example: an area with maxCarNum 50 and curCarNum 20 gives 50 − 20 = 30 spaces
            // for the card's screen.
            Assert.Equal(30, Convert.ToInt32(screens.GetSpaces_LED().Rows.Cast<DataRow>().Single(r => (int)r["cardAdr"] == card)["spaces"]));
        }

        [Fact]
        public void DeleteTheScreensOfADevice()
        {
            string dev = Db.Key("D").Substring(0, 10), exit = Db.Key("X").Substring(0, 10);
            int card = ControlCard(dev, ""), other = ControlCard(exit, "");
            screens.Add(Screen(card, "1"));
            screens.Add(Screen(other, "1"));
            // DeleteAllLED(dev) removes the screen on the device's own card, while the other
            // device's screen stays until DeleteAllLED_EntryExit runs.
            Assert.Equal(1, screens.DeleteAllLED(dev));
            Assert.False(screens.Exists(card));
            Assert.Equal(2, screens.DeleteAllLED_EntryExit(exit));
            Assert.False(screens.Exists(other));
            Assert.Empty(screens.GetCardAdrListByDev(exit).Rows);
        }
    }

    public class PcInfoTests
    {
        private readonly Hw.PcInfo pcs = new Hw.PcInfo();

        private M.PcInfo Pc(string pcAdr, string park)
        {
            return new M.PcInfo { pcAdr = pcAdr, pcName = "PC", leaveTm = 10, LEDCom = "COM1", hasTckIn = 1, videoModel = 2, CreateRFIDCom = "COM5", ParkID = park };
        }

        [Fact]
        public void AddReadAndUpdateAPc()
        {
            string pc = Db.Key("P"), park = Db.Key("K");
            Assert.True(pcs.Add(Pc(pc, park)));
            M.PcInfo read = pcs.GetModel(pc, park);
            Assert.Equal(10, read.leaveTm);
            Assert.Equal("COM5", read.CreateRFIDCom);
            // GetModel needs both the PC address and the park; the right PC in another park gives
            // null.
            Assert.Null(pcs.GetModel(pc, Db.Key()));
            M.PcInfo model = Pc(pc, park);
            model.pcName = "New";
            Assert.True(pcs.Update(model));
            Assert.Equal("New", pcs.GetModel(pc, park).pcName);
            // A PC that was never added cannot be updated, so Update returns false.
            Assert.False(pcs.Update(Pc(Db.Key(), park)));
            Assert.Contains(pcs.GetListPcAdr().Tables[0].Rows.Cast<DataRow>(), r => r["pcAdr"].ToString() == pc);
            Assert.Equal(pc, pcs.GetListPcAdrByParkID(park).Tables[0].Rows.Cast<DataRow>().Single()["pcAdr"]);
            Assert.Contains(pcs.GetListPcAdrByParkID().Tables[0].Rows.Cast<DataRow>(), r => r["pcAdr"].ToString() == pc);
        }

        [Fact]
        public void PcOfACommunicationMachineIp()
        {
            string pc = Db.Key("P").Substring(0, 10), ip = Db.Key("I");
            pcs.Add(Pc(pc, ""));
            Db.Scalar("INSERT INTO CommunicateDevManager (devAdr, devIP, devType) VALUES (@p0, @p1, '1')", pc, ip);
            // GetTypeByIP finds the CommunicateDevManager row by devIP and returns the PcInfo
            // whose pcAdr equals that row's devAdr; an unknown IP gives null.
            Assert.Equal(pc, pcs.GetTypeByIP(ip).pcAdr);
            Assert.Null(pcs.GetTypeByIP(Db.Key()));
        }

        [Fact]
        public void LedDataForTheClient()
        {
            int area = LEDInfoSqlHandleTests.Area(40, 15);
            string dev = Db.Key("D"), ip = Db.Key("I");
            int card = LEDInfoSqlHandleTests.ControlCard(dev, ip);
            new Hw.LEDInfoSqlHandle().Add(LEDInfoSqlHandleTests.Screen(card, area.ToString()));
            new Hw.LEDInfoSqlHandle().Add(LEDInfoSqlHandleTests.Screen(card, ""));
            Assert.Equal(ip, pcs.GetLEDIPModel(dev).Rows[0]["IpAddress"]);
            DataTable counts = pcs.GetCurNumByIP(ip, out DataTable direction);
            // Worked example: area 40 − 15 = 25 spaces comes from the one screen with an area; the
            // screen with an empty area still appears in direction, giving two rows.
            Assert.Equal(25, Convert.ToInt32(counts.Rows.Cast<DataRow>().Single()["spaces"]));
            Assert.Equal(2, direction.Rows.Count);
            DataTable summary = pcs.GetSummaryLED(out DataTable left);
            Assert.Equal(ip, summary.Rows.Cast<DataRow>().Single(r => (int)r["cardAdr"] == card)["IpAddress"]);
            Assert.True(left.Columns.Contains("LeftCarNum") && left.Rows.Count == 1);
        }

        [Fact]
        public void ModelOfADeviceType()
        {
            string type = Db.Key("T");
            // DevTypeMoedelUpdate is insert-or-update per device type: both calls succeed and one
            // row remains, holding the later model.
            Assert.True(pcs.DevTypeMoedelUpdate(type, "M1"));
            Assert.True(pcs.DevTypeMoedelUpdate(type, "M2"));
            Assert.Equal("M2", pcs.DevTypeModelGetList(type).Tables[0].Rows.Cast<DataRow>().Single()["DevModel"]);
        }
    }

    public class PcPlateIdentifyTests
    {
        private readonly Hw.PcPlateIdentify cameras = new Hw.PcPlateIdentify();

        private int Camera(string devAdr, string pcAdr, string park)
        {
            // The camera row is inserted directly so that pcAdr, ParkID and CameraType are set;
            // the id comes back from LAST_INSERT_ID.
            return Convert.ToInt32(Db.Scalar("INSERT INTO PcPlateIdentify (devAdr, pcAdr, ParkID, CameraType) VALUES (@p0, @p1, @p2, 1); SELECT LAST_INSERT_ID()", devAdr, pcAdr, park));
        }

        [Fact]
        public void UpdateThenReadTheCamera()
        {
            string dev = Db.Key("K", 10), park = Db.Key("K");
            int id = Camera(dev, "P1", park);
            Assert.Equal(1, cameras.Update(new M.PcPlateIdentify { id = id, devAdr = dev, videoCode = "V1", devIP = "10.2.0.1", CameraSerialno = "ABC", status = 1 }));
            M.PcPlateIdentify read = cameras.GetModel(dev);
            Assert.Equal("10.2.0.1", read.devIP);
            // The serial number given as "ABC" reads back as "abc", so it is stored or read in
            // lower case.
            Assert.Equal("abc", read.CameraSerialno);
            Assert.Equal(park, read.ParkID);
            Assert.Equal(1, read.CameraType);
            Assert.Null(cameras.GetModel(Db.Key("K", 10)));
            // No camera has id -1, so Update reports 0 rows changed.
            Assert.Equal(0, cameras.Update(new M.PcPlateIdentify { id = -1 }));
        }

        [Fact]
        public void ListsByPcParkAndDevice()
        {
            string dev = Db.Key("K", 10), pc = Db.Key("K", 10), park = Db.Key("K");
            int id = Camera(dev, pc, park);
            Assert.Contains(cameras.GetList().Tables[0].Rows.Cast<DataRow>(), r => (int)r["id"] == id);
            Assert.Single(cameras.GetListByParkID(park).Tables[0].Rows);
            Assert.Equal(dev, cameras.GetListIP(pc).Tables[0].Rows.Cast<DataRow>().Single()["devAdr"]);
            // GetListIP finds the camera by its PC address and GetListIP_ZZW finds it by park.
            Assert.Equal(dev, cameras.GetListIP_ZZW(park).Tables[0].Rows.Cast<DataRow>().Single()["devAdr"]);
            Assert.Equal(id, cameras.GetList(dev).Tables[0].Rows.Cast<DataRow>().Single()["id"]);
        }

        [Fact]
        public void DeviceAndParkOfACamera()
        {
            string dev = Db.Key("K", 10), park = Db.Key("K"), ip = Db.Key("I");
            int id = Camera(dev, "P2", park);
            cameras.Update(new M.PcPlateIdentify { id = id, devAdr = dev, videoCode = "V2", devIP = ip, CameraSerialno = "S9" });
            Assert.Equal(dev, cameras.GetDevAdr(ip, "V2", "P2", "S9").Tables[0].Rows.Cast<DataRow>().Single()["devAdr"]);
            // Null and empty filter values are left out of the match, while a videoCode that
            // differs (the next line) gives no rows.
            Assert.Equal(dev, cameras.GetDevAdr(ip, null, "", null).Tables[0].Rows.Cast<DataRow>().Single()["devAdr"]);
            Assert.Empty(cameras.GetDevAdr(ip, "V3", "", "").Tables[0].Rows);
            Assert.Equal(park, cameras.GerParkIdByDevIP(ip));
            // An IP no camera uses gives an empty string, not null.
            Assert.Equal("", cameras.GerParkIdByDevIP(Db.Key()));
        }

        [Fact]
        public void DeleteByDeviceAndPc()
        {
            string dev = Db.Key("K", 10), pc = Db.Key("K", 10);
            Camera(dev, pc, "");
            Assert.Equal(1, cameras.Delete(dev, pc));
            // Once removed, the same device and PC pair matches nothing and Delete returns 0.
            Assert.Equal(0, cameras.Delete(dev, pc));
        }

        [Fact]
        public void DeviceGoesOffline()
        {
            string dev = Db.Key("K", 10), ip = Db.Key("I");
            new Hw.DevConnDevInfo().Add_Cloud(DevConnDevInfoTests.Device(dev, DevConnDevInfoTests.Area()));
            // UpdateDevDownTime(dev) returns 1 for a registered device and 0 for an unknown
            // address.
            Assert.Equal(1, cameras.UpdateDevDownTime(dev));
            Assert.Equal(0, cameras.UpdateDevDownTime(Db.Key("K", 10)));
            // DownTime is cleared so that the check below can only pass if the IP overload writes
            // it again.
            Db.Scalar("UPDATE DevConnDevInfo SET DownTime = NULL WHERE devAdr = @p0", dev);
            int id = Camera(dev, "P3", "");
            cameras.Update(new M.PcPlateIdentify { id = id, devAdr = dev, devIP = ip });
            // This overload is given the camera's IP and reaches the device through
            // PcPlateIdentify.devIP, setting DownTime on its DevConnDevInfo row.
            cameras.UpdateDevDownTime(ip, "none");
            Assert.NotNull(Db.Scalar("SELECT DownTime FROM DevConnDevInfo WHERE devAdr = @p0", dev));
        }
    }
}
