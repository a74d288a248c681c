/*
 * Tests the pay-station data handles against MySQL: fault records, station state, rate lookup by
 * device area, cash and coin logs, current change and intake counts, LED texts, free spaces,
 * registration and configuration. Most tests seed the rows a handle reads with literal SQL, call
 * the handle, and then read the tables back to check what it stored. Lookups for ids that were
 * never seeded are expected to give null, false, an empty string or a default array rather than
 * throw.
 */
using System;
using System.Data;
using MySqlDAL.PayStation;
using PMS.Common.ErrorFaultMsg;
using PMS.Model.PayStation;
using Xunit;

namespace MySqlDAL.Tests
{
    public class PayStation_StateTests
    {
        private readonly PayStation_State handle = new PayStation_State();

        /// <summary>
        /// Records a fault, then takes its id as the highest FaultMsg id for this device and
        /// module. That only works because AddFaultMsg stores the module name in DevName. The out
        /// id is not used.
        /// </summary>
        private string Fault(string dev, string module, string msg)
        {
            Assert.True(handle.AddFaultMsg(new Fault { ModuleName = module, FaultMsg = msg, SerialNum = "S1", FaultType = "1", ParkID = "P1" }, dev, out string outID, "p.jpg", "粤A1"));
            return Db.Scalar("select max(id) from FaultMsg where DevAdr=@p0 and DevName=@p1", dev, module).ToString();
        }

        [Fact]
        public void FaultsAreAddedClosedAndMailed()
        {
            string dev = Db.Key("D"), longMsg = new string('x', 80);
            string bill = Fault(dev, "Bill", longMsg), coin = Fault(dev, "Coin", "jam");
            // The 80-character message is kept whole, and the serial number is appended after a
            // pipe, giving msg + "|S1".
            Assert.Equal(longMsg + "|S1", Db.Scalar("select FaultInfo from FaultMsg where id=@p0", bill));
            handle.DealFaultMsg(bill, "u1");
            // With an empty id, the fault is closed by device and module instead, here the "Coin"
            // one.
            handle.DealFaultMsg("", "u2", dev, "Coin");
            Assert.Equal("u1", Db.Scalar("select DealUser from FaultMsg where id=@p0 and DealTag=1", bill));
            Assert.Equal("u2", Db.Scalar("select DealUser from FaultMsg where id=@p0 and DealTag=1", coin));
            // UpdateEmail takes a comma-separated id list, so both faults get EmailTag '1'. The
            // list "0" matches no fault and returns false.
            Assert.True(handle.UpdateEmail(bill + "," + coin, "1"));
            Assert.Equal(2L, Db.Scalar("select count(*) from FaultMsg where DevAdr=@p0 and EmailTag='1'", dev));
            Assert.False(handle.UpdateEmail("0", "1"));
        }

        [Fact]
        public void StateIsSetOnAKnownStationOnly()
        {
            string id = Db.Key("K");
            Db.Scalar("insert into PayStation (PayStationID) values (@p0)", id);
            // State writes the integer 2 and returns true only when the station row exists. An
            // unknown id returns false.
            Assert.True(handle.State(id, "2"));
            Assert.Equal(2, Db.Scalar("select State from PayStation where PayStationID=@p0", id));
            Assert.False(handle.State(Db.Key("K"), "2"));
        }
    }

    public class PayStation_PayByCardTests
    {
        [Fact]
        public void RatesOfTheEntryDevicesArea()
        {
            string dev = Db.Key("D");
            object area = Db.Scalar("insert into AreaKd1 (name, nml_rateId, restDay_rateId) values (@p0, '7', '9'); select last_insert_id()", dev);
            Db.Scalar("insert into DevConnDevInfo (devAdr, areaKd1_id) values (@p0, @p1)", dev, area);
            // The rate ids are reached from the device through DevConnDevInfo.areaKd1_id to its
            // AreaKd1 row. A device with no link returns null, not an empty table.
            DataRow rates = new PayStation_PayByCard().GetRateByInDev(dev).Rows[0];
            Assert.Equal("7", rates["nml_rateId"]);
            Assert.Equal("9", rates["restDay_rateId"]);
            Assert.Null(new PayStation_PayByCard().GetRateByInDev(Db.Key("D")));
        }
    }

    public class PayStationOperaSqlHandleTests
    {
        private readonly PayStationOperaSqlHandle handle = new PayStationOperaSqlHandle();

        [Fact]
        public void CashAndCoinIntakeAndClearingAreRecorded()
        {
            string dev = Db.Key("D");
            // Each log call is expected to return 1, the one inserted row. The reads below check
            // that the counts, money and user codes land in the matching columns of each table.
            Assert.Equal(1, handle.AddCashTemp(new add_cash_dev_info_tmp { UCode = "u1", DevAdr = dev, Yuan_5 = 2, Yuan_100 = 1, DealMon = 110 }));
            Assert.Equal(1, handle.AddCoinTemp(new add_coin_dev_info_tmp { UCode = "u1", DevAdr = dev, Jiao_5 = 4, DealMon = 2 }));
            Assert.Equal(1, handle.ClearCashTemp(new clear_cash_dev_info_tmp { UCode = "u2", DevAdr = dev, Yuan_500 = 1, YuanOut_10 = 3, DealMon = 530, Cleartag = 1 }));
            Assert.Equal(1, handle.ClearCoinTemp(new clear_coin_dev_info_tmp { UCode = "u2", DevAdr = dev, YuanOut_1 = 6, DealMon = 6, Cleartag = 1 }));
            Assert.Equal(110m, Db.Scalar("select dealMon from add_cash_dev_info_tmp where devAdr=@p0 and yuan_5=2", dev));
            Assert.Equal("u1", Db.Scalar("select uCode from add_coin_dev_info_tmp where devAdr=@p0 and Jiao_5=4", dev));
            Assert.Equal(3, Db.Scalar("select yuanOut_10 from clear_cash_dev_info_tmp where devAdr=@p0 and cleartag=1", dev));
            Assert.Equal("u2", Db.Scalar("select uCode from clear_coin_dev_info_tmp where devAdr=@p0 and yuanOut_1=6", dev));
        }

        [Fact]
        public void CurrentCountsAreWrittenThenUpdated()
        {
            string ps = Db.Key("K");
            // Before any update the station has no change row, so the getter returns null.
            Assert.Null(handle.GetPaystationNowChangecash(ps));
            // The first update inserts the row. The second replaces the whole row, so CoinOut_5,
            // which is left out the second time, reads back as 0 instead of keeping 2.
            Assert.Equal(1, handle.UpdatePSNowChangecash(new paystation_now_changecash { PayStationID = ps, CashOut_1 = 3, CoinOut_5 = 2 }));
            Assert.Equal(1, handle.UpdatePSNowChangecash(new paystation_now_changecash { PayStationID = ps, CashOut_1 = 4, CoinOut_1 = 7 }));
            paystation_now_changecash change = handle.GetPaystationNowChangecash(ps);
            Assert.Equal(4, change.CashOut_1);
            Assert.Equal(7, change.CoinOut_1);
            Assert.Equal(0, change.CoinOut_5);
            Assert.Null(handle.GetPaystationNowReceivecash(ps));
            // Intake counts follow the same pattern: null before, one row written, each count read
            // back as given.
            Assert.Equal(1, handle.UpdatePSNowReceivecash(new paystation_now_receivecash { PayStationID = ps, CashIn_1 = 5, CashIn_100 = 1, CoinIn_5 = 8 }));
            paystation_now_receivecash taken = handle.GetPaystationNowReceivecash(ps);
            Assert.Equal(5, taken.CashIn_1);
            Assert.Equal(1, taken.CashIn_100);
            Assert.Equal(8, taken.CoinIn_5);
        }

        [Fact]
        public void UnionpayTransactionIsStored()
        {
            string order = Db.Key("O");
            // The decimal 25.5 is expected back unchanged when looked up by order number and
            // AddMonId.
            Assert.Equal(1, handle.AddUnionpayinfo(new Unionpayinfo { OrderNo = order, CardNumber = "6222", Amount = 25.5m, AddMonId = 12 }));
            Assert.Equal(25.5m, Db.Scalar("select Amount from Unionpayinfo where OrderNo=@p0 and AddMonId=12", order));
        }

        [Fact]
        public void LedTextsAndRatesAreLookedUp()
        {
            string ps = Db.Key("K");
            Db.Scalar("insert into PayStation_LEDScreen (ID, LedNormal) values (@p0, 'Welcome')", ps);
            // LEDConfig returns the station's LED row matched on ID, or null for an ID with no
            // row.
            Assert.Equal("Welcome", handle.LEDConfig(ps).Rows[0]["LedNormal"]);
            Assert.Null(handle.LEDConfig(Db.Key("K")));
            object area = Db.Scalar("insert into AreaKd1 (name, nml_rateId) values (@p0, '3'); select last_insert_id()", ps);
            Db.Scalar("insert into DevConnDevInfo (devAdr, areaKd1_id) values (@p0, @p1)", ps, area);
            Assert.Equal("3", handle.GetRateByInDev(ps).Rows[0]["nml_rateId"]);
        }
    }

    public class PayStation_LEDScreenTests
    {
        [Fact]
        public void LedTextsOfTheStation()
        {
            string ps = Db.Key("K");
            Db.Scalar("insert into PayStation_LEDScreen (ID, LedMaintain) values (@p0, 'Closed')", ps);
            Assert.Equal("Closed", new PayStation_LEDScreen().LEDConfig(ps).Rows[0]["LedMaintain"]);
            Assert.Null(new PayStation_LEDScreen().LEDConfig(Db.Key("K")));
        }
    }

    public class PayStation_ParkingSpacesTests
    {
        [Fact]
        public void FreeSpacesOfTheStationsAreas()
        {
            string ps = Db.Key("K"), area = Db.Key("A");
            Db.Scalar("insert into PayStation (PayStationID, ParkingAreaID) values (@p0, @p1)", ps, area);
            Db.Scalar("insert into AreaKd1 (name, ParkingAreaID, maxCarNum, curCarNum) values ('a', @p0, 50, 53), ('b', @p0, 20, 5)", area);
            var handle = new PayStation_ParkingSpaces();
            // Area a is over capacity (50 − 53 = −3) and counts as 0, while area b has 20 − 5 = 15
            // free. The result is therefore "15", not the raw sum 12. A station with no row gives
            // "".
            Assert.Equal("15", handle.ParkingSpaces(ps));
            Assert.Equal("", handle.ParkingSpaces(Db.Key("K")));
        }
    }

    public class PayStation_RegisterTests
    {
        [Fact]
        public void AKnownSerialRegistersAndUnregisters()
        {
            string serial = Db.Key("S"), ps = Db.Key("K");
            Db.Scalar("insert into PayStation (PayStationID, SerialNumber, HeartbeatInterval) values (@p0, @p1, 30)", ps, serial);
            var handle = new PayStation_Register();
            // Register finds the station by serial number and returns a string array: the station
            // id first and the heartbeat interval third. The second item is not checked here.
            var got = handle.Register(serial, "1.2");
            Assert.Equal(ps, got[0]);
            Assert.Equal("30", got[2]);
            Assert.Equal("1.2", Db.Scalar("select Version from Paystation_Register where ID=@p0", ps));
            // Unregister removes the station's Paystation_Register row, so the Version read
            // afterwards yields null.
            handle.Unregister(ps);
            Assert.Null(Db.Scalar("select Version from Paystation_Register where ID=@p0", ps));
            // An unknown serial yields "", "" and "0" instead of null.
            Assert.Equal(new[] { "", "", "0" }, handle.Register(Db.Key("S"), "1.2"));
        }
    }

    public class PayStation_UpdateConfigTests
    {
        [Fact]
        public void StationMarksWhatItHasTaken()
        {
            string ps = Db.Key().Substring(3), slip = Db.Key("S"), ticket = Db.Key("T"), ic = Db.Key("I");
            Db.Scalar("insert into PcInfo (pcAdr) values (@p0); insert into SlipFormation (slipID) values (@p1); insert into TicketFormat (ticketID) values (@p2); insert into ICInitInfo (userTag) values (@p3)", ps, slip, ticket, ic);
            var handle = new PayStation_UpdateConfig();
            var config = new PayStation_BaseConfig();
            // Before PcInfoUpdate, the config comes back with the false flag. After it, false
            // gives null while true still returns the config, so only the false call depends on
            // whether PcInfo has been taken.
            Assert.NotNull(config.GetBaseConfig(ps, false));
            handle.PcInfoUpdate(ps);
            Assert.Null(config.GetBaseConfig(ps, false));
            Assert.NotNull(config.GetBaseConfig(ps, true));
            handle.SlipFormationUpdate(ps, slip);
            handle.TicketFormate(ps, ticket);
            handle.ICInit(ps);
            handle.InitTckInfoUpdate(ps);
            handle.ConfigurationInfoUpdate(ps);
            handle.DevModuleEnable(ps);
            // Each update call stamps the station id into downDevAdr of the row it took, which
            // these reads confirm.
            Assert.Equal(ps, Db.Scalar("select downDevAdr from SlipFormation where slipID=@p0", slip));
            Assert.Equal(ps, Db.Scalar("select downDevAdr from TicketFormat where ticketID=@p0", ticket));
            Assert.Equal(ps, Db.Scalar("select downDevAdr from ICInitInfo where userTag=@p0", ic));
            Assert.Equal(ps, Db.Scalar("select downDevAdr from InitTktInfo limit 1"));
        }
    }

    public class PayStation_BaseConfigTests
    {
        [Fact]
        public void SettingsRowMapsToTheModel()
        {
            var handle = new PayStation_BaseConfig();
            // The settings are not per station: GetBaseConfig is called with a new station key and
            // still returns them.
            Db.Scalar("update PayStation_BaseConfig set HeartTime='30', BillEnableType=0, EnableBillTypes='1,5,10', ImageAdr='http://img', Tel=''");
            var model = handle.GetBaseConfig(Db.Key("K"), true);
            Assert.Equal("30", model.HeartTime);
            // With BillEnableType 0, the model's BillEnableType carries the EnableBillTypes list.
            // ImageAdr maps to BaseUrl, and an empty Tel becomes null.
            Assert.Equal("1,5,10", model.BillEnableType);
            Assert.Equal("http://img", model.BaseUrl);
            Assert.Null(model.Tel);
            Db.Scalar("update PayStation_BaseConfig set BillEnableType=2");
            // With BillEnableType 2, the type itself, "2", comes back instead of the list.
            Assert.Equal("2", handle.GetBaseConfig(Db.Key("K"), true).BillEnableType);
        }
    }
}
