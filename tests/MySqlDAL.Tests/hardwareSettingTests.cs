using System;
using System.Data;
using System.Linq;
using Hw = MySqlDAL.hardwareSetting;
using M = PMS.Model.hardwareSetting;
using Xunit;

namespace MySqlDAL.Tests
{
    public class AreaSlipSettingSqlHandleTests
    {
        private readonly Hw.AreaSlipSettingSqlHandle handle = new Hw.AreaSlipSettingSqlHandle();

        [Fact]
        public void AddListUpdateGetModelDelete()
        {
            string area = Db.Key("A");
            Assert.Equal(1, handle.Add(new M.AreaSlipSetting { AreaID = area, SlipName = "slip1" }));
            Assert.Equal("slip1", handle.GetList("AreaID='" + area + "'").Tables[0].Rows[0]["SlipName"]);
            DataRow row = handle.GetList().Tables[0].Rows.Cast<DataRow>().Single(r => r["AreaID"].ToString() == area);
            int id = Convert.ToInt32(row["ID"]);
            string asid = row["ASID"].ToString();
            handle.Update(new M.AreaSlipSetting { ID = id, ASID = asid, AreaID = area, SlipName = "slip2", AddMsg1 = "m1" });
            M.AreaSlipSetting model = handle.GetModel(id, asid);
            Assert.Equal("slip2", model.SlipName);
            Assert.Equal("m1", model.AddMsg1);
            Assert.Null(handle.GetModel(id, Db.Key()));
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
            DateTime open = new DateTime(2020, 1, 1, 7, 0, 0);
            Assert.Equal(1, handle.Add(new M.ChCtrlInfo { devBscAdr = dev, openTm = open, closeTm = open.AddHours(12), isValid = 1 }));
            Assert.True(handle.Exists(dev));
            DataRow row = handle.GetList().Tables[0].Rows.Cast<DataRow>().Single(r => r["devBscAdr"].ToString() == dev);
            int id = Convert.ToInt32(row["id"]);
            Assert.True(handle.Update(new M.ChCtrlInfo { id = id, devBscAdr = dev, openTm = open, closeTm = open, feteDaySta = 1 }));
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
            Assert.Equal(1, handle.AddOrUpdate(new M.DevLimitInfo { DevAdr = dev + "a", TempCard = 5, ETCCard = 6 }));
            handle.AddOrUpdate(new M.DevLimitInfo { DevAdr = dev + "b", BusinessCard = 3 });
            M.DevLimitInfo model = handle.GetModel(dev + "a");
            Assert.Equal(5, model.TempCard);
            Assert.Equal(6, model.ETCCard);
            Assert.Equal(0, model.MonthCard);
            Assert.Null(handle.GetModel(Db.Key()));
            int count;
            Assert.Single(handle.GetDevList(dev, 2, 1, out count).Tables[0].Rows);
            Assert.Equal(2, count);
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
            string adr = Db.Key("C").Substring(0, 10);
            handle.Add(new M.CommunicateDevManager { devAdr = adr, devIP = ip, devType = type });
            return adr;
        }

        [Fact]
        public void AddUpdateGetModelDelete()
        {
            string adr = Add("10.0.0.1", "t1");
            Assert.True(handle.Exists(adr));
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
            string ip = Db.Key("I").Substring(0, 12), type = Db.Key("T").Substring(0, 10);
            string pc = Add(ip, type), dev = Db.Key("D");
            Assert.Equal(type, handle.GetTypeByIP(ip).Tables[0].Rows[0]["devType"]);
            Assert.Equal(ip, handle.GetIPByType(type).Tables[0].Rows[0]["devIP"]);
            Assert.Equal("", handle.GetVedioIP(dev));
            new Hw.PcVideoConnDev().Add(pc, "v1", dev);
            Assert.Equal(ip, handle.GetVedioIP(dev));
        }
    }

    public class ControlCardSqlHandleTests
    {
        private readonly Hw.ControlCardSqlHandle handle = new Hw.ControlCardSqlHandle();

        private M.ControlCard Add(string dev, string type)
        {
            M.ControlCard card = new M.ControlCard { addStr2 = dev, addStr1 = type, CardType = 2, SerialBaud = "9600", IpAddress = "10.1.1.1", SoundVolume = 5 };
            Assert.True(handle.Add(card));
            return card;
        }

        [Fact]
        public void AddUpdateGetModelDelete()
        {
            string dev = Db.Key("D"), park = Db.Key("P");
            M.ControlCard card = Add(dev, "1");
            Assert.True(handle.Exists(card.CardAddress.ToString()));
            Assert.True(handle.GetMaxId() >= card.CardAddress);
            card.ScreemWidth = 64;
            card.IpAddress = "10.1.1.2";
            Assert.True(handle.Update(card));
            M.ControlCard model = handle.GetModel(card.CardAddress);
            Assert.Equal(64, model.ScreemWidth);
            Assert.Equal("10.1.1.2", model.IpAddress);
            Assert.Contains(handle.GetList().Tables[0].Rows.Cast<DataRow>(), r => r["addStr2"].ToString() == dev);
            Assert.Single(handle.GetList(card.CardAddress).Tables[0].Rows);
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
            Db.Scalar("insert into LEDInfo (cardAdr, name) values (@p0, 'led')", card.CardAddress);
            Assert.Equal("led", handle.GetListByCardAdr(card.CardAddress).Rows[0]["name"]);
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
            Assert.Single(handle.GetListbyArea(dev, 2).Rows);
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
            int id = Convert.ToInt32(handle.GetList(pc).Tables[0].Rows[0]["id"]);
            Assert.True(handle.Update(id, pc, "v2", dev));
            Assert.True(handle.UpdateState(pc, dev, 1));
            DataRow row = handle.GetListByGateAdr(dev).Tables[0].Rows[0];
            Assert.Equal("v2", row["videoCode"]);
            Assert.Equal(1, row["state"]);
            Assert.False(handle.UpdateState(pc, Db.Key(), 1));
            Assert.True(handle.Delete(id));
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
            Assert.True(handle.Update(slip));
            slip.sliptTitle = "title2";
            Assert.True(handle.Update(slip));
            string id = handle.GetIDByNameDevType(name, "PS", 1);
            M.SlipFormation model = handle.GetModel(id);
            Assert.Equal("title2", model.sliptTitle);
            Assert.True(model.change);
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
            handle.Update(new M.SlipFormation { slipName = name, devType = "Manual", slipType = 2 });
            M.SlipFormation mon = handle.GetModelMon();
            Assert.Equal(2, mon.slipType);
            Assert.Equal("Manual", mon.devType);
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
            Db.Scalar("insert into TckInInfo (devAdr) values (@p0)", dev);
            new Hw.TckInInfo().Update(new M.TckInInfo { devAdr = dev, areaName = "3", line1 = "welcome", line29 = "last" });
            Assert.Equal("last", Db.Scalar("select line29 from TckInInfo where devAdr=@p0", dev));
            DataRow row = new Hw.TckInInfo().GetListDevAdr().Tables[0].Rows.Cast<DataRow>().Single(r => r["devAdr"].ToString() == dev);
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
            Db.Scalar("insert into DevConnDevInfo (devAdr, ParkID) values (@p0, @p1), (@p2, @p1)", dev, park, entry);
            handle.Update(new M.TckOutInfo { devAdr = dev, areaName = "4", line2 = "bye", line28 = "x" });
            M.TckOutInfo model = handle.GetModel(dev);
            Assert.Equal("4", model.areaName);
            Assert.Equal("bye", model.line2);
            Assert.Equal("x", model.line28);
            Assert.Contains(handle.GetListDevAdr().Tables[0].Rows.Cast<DataRow>(), r => r["devAdr"].ToString() == dev);
            Assert.Equal(dev, handle.GetListDevAdrByParkID("1", park).Tables[0].Rows.Cast<DataRow>().Single()["devAdr"]);
            Assert.Equal(entry, handle.GetListDevAdrByParkID("2", park).Tables[0].Rows.Cast<DataRow>().Single()["devAdr"]);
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
            M.TicketFormat model = handle.GetModel(dev, 1);
            Assert.Equal("t2", model.ticketTitle);
            Assert.True(model.needLogo);
            Assert.Equal(name, handle.GetModel(model.ticketID).ticketName);
            Assert.Single(handle.GetListNormal("devType='" + dev + "'").Tables[0].Rows);
            Assert.True(handle.Delete(ticket));
            Assert.False(handle.Delete(ticket));
            Assert.Null(handle.GetModel(dev, 1));
        }

        [Fact]
        public void ListJoinsTicketsAndSlips()
        {
            string dev = Db.Key("D").Substring(0, 10);
            handle.Add(new M.TicketFormat { ticketName = "lost", devType = dev, TicketType = 0 });
            new Hw.SlipFormationSqlHandle().Update(new M.SlipFormation { slipName = "top", devType = dev, slipType = 2 });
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
            Db.Scalar("insert into WebFunctionPower (FuncID, FuncName, FuncName_EN, ParentID) values (@p0, '收费', 'Charge', @p1)", id, parent);
            Hw.WebFunctionPowerList list = new Hw.WebFunctionPowerList();
            M.WebFunctionPower model = new M.WebFunctionPower { ParentID = parent };
            Assert.Equal("收费", list.GetListByPage(model).Tables[0].Rows.Cast<DataRow>().Single()["FuncName"]);
            Assert.Equal("Charge", list.GetListByPage(model, 1).Tables[0].Rows.Cast<DataRow>().Single()["FuncName"]);
        }
    }

    public class WebPowerListTests
    {
        private readonly Hw.WebPowerList handle = new Hw.WebPowerList();

        private DataRow[] Pages(string user, int maintenance, int terrace, string title)
        {
            return handle.GetListByPage(user, maintenance, terrace).Tables[0].Select("WebName='" + title + "'");
        }

        [Fact]
        public void AddedPageGoesToTheUsersRole()
        {
            string user = Db.Key("U"), role = Db.Key("R"), title = Db.Key("W");
            Db.Scalar("insert into Employments (uCode, RoleID) values (@p0, @p1)", user, role);
            Db.Scalar("insert into WebPower_Role (RoleID, RoleName, RolePages_Rpt) values (@p0, @p0, '')", role);
            M.WebPower_m page = new M.WebPower_m { UserId = user, Title = title, IsAdd = 1, Index = "/r" };
            Assert.True(handle.AddWebPageNew(page, 2));
            Assert.Single(Pages(user, 0, 2, title));
            Assert.Empty(Pages(Db.Key(), 0, 2, title));
            Assert.Empty(Pages(user, 1, 0, title));
            page.Id = Convert.ToInt32(Pages(user, 0, 2, title)[0]["WebID"]);
            page.IsAdd = 0;
            page.Index = "/r2";
            Assert.True(handle.AddWebPageNew(page, 2));
            Assert.Equal("/r2", Pages(Db.Key(), 1, 2, title)[0]["Url"]);
            Assert.False(handle.AddWebPageNew(page, 0));
            Assert.False(handle.AddWebPageNew(page, 1));
            Assert.True(handle.DeleteWebPageNew(user, page.Id.ToString(), 2));
            Assert.False(handle.DeleteWebPageNew(user, page.Id.ToString(), 2));
        }

        [Fact]
        public void WebPageTitleInTheLanguage()
        {
            string title = Db.Key("W");
            Assert.True(handle.AddWebPageNew(new M.WebPower_m { UserId = Db.Key(), Title = title, WebName_EN = "Home", IsAdd = 1 }, 0));
            DataRow row = Pages(Db.Key(), 1, 0, title)[0];
            Assert.Equal(title, row["title"]);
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
            M.WebRole_m role = new M.WebRole_m { RoleName = name + "a", RolePages = "1,2", Status = 1 };
            Assert.True(handle.UpdateRoleNew(role, "u1", "1"));
            Assert.False(handle.UpdateRoleNew(role, "u1", "1"));
            Assert.True(handle.UpdateRoleNew(new M.WebRole_m { RoleName = name + "b" }, "Admin", "1"));
            Assert.False(handle.UpdateRoleNew(new M.WebRole_m { RoleName = name + "b" }, "Admin", "1"));
            DataSet page = handle.GetListByPage("u1", 0, name, 2, 1);
            Assert.Equal(2L, page.Tables[1].Rows[0][0]);
            DataRow row = page.Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(name + "b", row["RoleName"]);
            Assert.NotEqual("", row["RoleID"].ToString());
            role = new M.WebRole_m { ID = Convert.ToInt32(row["ID"]), RoleID = row["RoleID"].ToString(), RoleName = name + "c", Status = 0 };
            Assert.True(handle.UpdateRoleNew(role, "u1", "0"));
            Assert.Single(handle.GetListByPage("u1", 0, name + "c").Tables[0].Rows);
            role.ID = -1;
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
            Assert.Equal(12.5, Db.Scalar("select dealMon from Receive_Atm_Info_Tmp where serialNum=@p0", serial));
            Assert.Equal("622", Db.Scalar("select CardBin from Receive_Atm_Info_Tmp where serialNum=@p0", serial));
        }
    }
}
