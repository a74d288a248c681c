/*
 * Runs the device cash and coin handles, dev_now_infoSqlHandle and TicketFormationSqlHandle
 * against the test database. Each test scopes its rows by a fresh devAdr from Db.Key, so rows from
 * other tests or runs never match its filters. Add on the four cash and coin handles returns 1 for
 * one row. For the cash handles and dev_now_infoSqlHandle, GetModelList(dev, since) returns rows
 * dealt at or after since, or null when there are none. Update(devAdr) marks statTag true for that
 * device's rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PMS.DAL.devInfo;
using PMS.Model.devInfo;
using Xunit;

namespace MySqlDAL.Tests
{
    public class send_cash_info_tmpSqlHandleTests
    {
        private readonly send_cash_info_tmpSqlHandle handle = new send_cash_info_tmpSqlHandle();

        /// <summary>
        /// The row is read back by device and time to get its generated sendID and Id; each test
        /// adds in rising time order, so Last() is the row just written.
        /// </summary>
        private send_cash_info_tmp Add(string dev, int count, DateTime tm)
        {
            // totalAmount is count × 10, e.g. 2 → 20, which RowsOfADeviceSinceATime checks.
            Assert.Equal(1, handle.Add(new send_cash_info_tmp { uCode = "u1", devAdr = dev, denominationID = "D10", count = count, dealTm = tm, totalAmount = count * 10 }));
            return handle.GetModelList(dev, tm).Last();
        }

        [Fact]
        public void WriteFindUpdateAndDeleteRows()
        {
            string dev = Db.Key("D");
            send_cash_info_tmp row = Add(dev, 3, new DateTime(2021, 5, 1));
            Assert.True(handle.Exists(row.sendID, row.Id));
            // Exists needs both sendID and Id to match; the right sendID with Id + 1 gives false.
            Assert.False(handle.Exists(row.sendID, row.Id + 1));
            row.count = 5;
            row.addMsg1 = "m";
            Assert.True(handle.Update(row));
            // A second Update with unchanged values still returns true.
            Assert.True(handle.Update(row));
            Assert.Equal(5, handle.GetModel(row.sendID).count);
            Assert.False(handle.GetModel(row.sendID).statTag);
            // Update(devAdr) turns statTag from false to true for this device's row; an unknown
            // device returns false.
            Assert.True(handle.Update(dev));
            Assert.True(handle.GetModel(row.sendID).statTag);
            Assert.False(handle.Update(Db.Key()));
            // An Update whose sendID matches no row returns false.
            Assert.False(handle.Update(new send_cash_info_tmp { sendID = Db.Key() }));
            Assert.Equal(1, handle.Delete(row.sendID, row.Id));
            Assert.Null(handle.GetModel(row.sendID));
            // Delete returns the number of rows removed: 1, then 0 once the row is gone.
            Assert.Equal(0, handle.Delete(row.sendID, row.Id));
        }

        [Fact]
        public void RowsOfADeviceSinceATime()
        {
            string dev = Db.Key("D");
            Add(dev, 1, new DateTime(2021, 5, 1));
            Add(dev, 2, new DateTime(2021, 5, 3));
            // A since of 2021-05-02 leaves only the 2021-05-03 row, with count 2 and totalAmount 2
            // × 10 = 20; a since after both rows gives null, not an empty list.
            List<send_cash_info_tmp> rows = handle.GetModelList(dev, new DateTime(2021, 5, 2));
            Assert.Equal(2, rows.Single().count);
            Assert.Equal(20m, rows[0].totalAmount);
            Assert.Equal("D10", rows[0].denominationID);
            Assert.Null(handle.GetModelList(dev, new DateTime(2021, 6, 1)));
        }

        [Fact]
        public void AdHocLists()
        {
            string dev = Db.Key("D");
            Add(dev, 1, new DateTime(2021, 5, 1));
            Add(dev, 2, new DateTime(2021, 5, 3));
            Assert.Equal(2, handle.GetList("devAdr='" + dev + "'").Tables[0].Rows.Count);
            // GetList(top, where, order) with top 1 and "dealTm desc" keeps only the newest row,
            // 2021-05-03.
            DataTable top = handle.GetList(1, "devAdr='" + dev + "'", "dealTm desc").Tables[0];
            Assert.Equal(new DateTime(2021, 5, 3), top.Rows.Cast<DataRow>().Single()["dealTm"]);
        }
    }

    public class receive_cash_info_tmpSqlHandleTests
    {
        private readonly receive_cash_info_tmpSqlHandle handle = new receive_cash_info_tmpSqlHandle();

        private receive_cash_info_tmp Add(string dev, int count, DateTime tm)
        {
            // Same as the send side, except totalAmount is count × 20, e.g. 2 → 40.
            Assert.Equal(1, handle.Add(new receive_cash_info_tmp { uCode = "u1", devAdr = dev, denominationID = "D20", count = count, dealTm = tm, totalAmount = count * 20 }));
            return handle.GetModelList(dev, tm).Last();
        }

        [Fact]
        public void WriteFindUpdateAndDeleteRows()
        {
            string dev = Db.Key("D");
            receive_cash_info_tmp row = Add(dev, 3, new DateTime(2021, 5, 1));
            // Exists here takes only receiveID, unlike the send side, which needs two keys.
            Assert.True(handle.Exists(row.receiveID));
            Assert.False(handle.Exists(Db.Key()));
            // AddBus writes a second row for the same device with only devAdr and dealTm set, and
            // returns 1.
            Assert.Equal(1, handle.AddBus(new receive_cash_info_tmp { devAdr = dev, dealTm = new DateTime(2021, 5, 2) }));
            row.count = 5;
            row.shiftNum = 2;
            Assert.True(handle.Update(row));
            Assert.Equal(2, handle.GetModel(row.receiveID, row.Id).shiftNum);
            // GetModel needs receiveID and Id together; a wrong Id gives null.
            Assert.Null(handle.GetModel(row.receiveID, row.Id + 1));
            Assert.True(handle.Update(dev));
            Assert.True(handle.GetModel(row.receiveID, row.Id).statTag);
            Assert.False(handle.Update(Db.Key()));
            Assert.False(handle.Update(new receive_cash_info_tmp { receiveID = Db.Key() }));
            Assert.Equal(1, handle.Delete(row.receiveID, row.Id));
            Assert.False(handle.Exists(row.receiveID));
            Assert.Equal(0, handle.Delete(row.receiveID, row.Id));
        }

        [Fact]
        public void RowsOfADeviceSinceATime()
        {
            string dev = Db.Key("D");
            Add(dev, 1, new DateTime(2021, 5, 1));
            Add(dev, 2, new DateTime(2021, 5, 3));
            // A since of 2021-05-02 keeps only the count-2 row, whose totalAmount is 2 × 20 = 40.
            List<receive_cash_info_tmp> rows = handle.GetModelList(dev, new DateTime(2021, 5, 2));
            Assert.Equal(40m, rows.Single().totalAmount);
            Assert.Null(handle.GetModelList(dev, new DateTime(2021, 6, 1)));
        }

        [Fact]
        public void AdHocLists()
        {
            string dev = Db.Key("D");
            Add(dev, 1, new DateTime(2021, 5, 1));
            Add(dev, 2, new DateTime(2021, 5, 3));
            Assert.Equal(2, handle.GetList("devAdr='" + dev + "'").Tables[0].Rows.Count);
            // Order "dealTm" is ascending, so top 1 is the 2021-05-01 row.
            DataTable top = handle.GetList(1, "devAdr='" + dev + "'", "dealTm").Tables[0];
            Assert.Equal(new DateTime(2021, 5, 1), top.Rows.Cast<DataRow>().Single()["dealTm"]);
        }
    }

    public class send_coin_info_tmpSqlHandleTests
    {
        private readonly send_coin_info_tmpSqlHandle handle = new send_coin_info_tmpSqlHandle();

        [Fact]
        public void WriteFindUpdateAndDeleteRows()
        {
            string dev = Db.Key("D");
            send_coin_info_tmp coin = new send_coin_info_tmp { uCode = "u1", devAdr = dev, denominationID = "C1", count = 4, dealTm = new DateTime(2021, 5, 1), totalAmount = 4 };
            Assert.Equal(1, handle.Add(coin));
            Assert.Equal(1, handle.AddBus(coin));
            // Add, AddBus and AddOne each insert a row for dev; AddOne returns the new Id, which
            // the query below maps to its sendID.
            int id = handle.AddOne(coin);
            string sendID = (string)Db.Scalar("select sendID from send_coin_info_tmp where Id = @p0", id);
            Assert.True(handle.Exists(sendID, id));
            send_coin_info_tmp row = handle.GetModel(sendID);
            Assert.Equal(4, row.count);
            Assert.Equal(new DateTime(2021, 5, 1), row.dealTm);
            row.count = 6;
            Assert.True(handle.Update(row));
            Assert.Equal(6, handle.GetModel(sendID).count);
            Assert.False(handle.Update(new send_coin_info_tmp { sendID = Db.Key() }));
            // The device now has three rows, but only the AddOne row's statTag is checked.
            Assert.True(handle.Update(dev));
            Assert.True(handle.GetModel(sendID).statTag);
            Assert.Equal(1, handle.Delete(sendID, id));
            Assert.False(handle.Exists(sendID, id));
            Assert.Null(handle.GetModel(sendID));
        }

        [Fact]
        public void AdHocLists()
        {
            string dev = Db.Key("D");
            handle.Add(new send_coin_info_tmp { devAdr = dev, dealTm = new DateTime(2021, 5, 1) });
            handle.Add(new send_coin_info_tmp { devAdr = dev, dealTm = new DateTime(2021, 5, 3) });
            Assert.Equal(2, handle.GetList("devAdr='" + dev + "'").Tables[0].Rows.Count);
            // Two rows match the filter, and top 1 cuts the result to one.
            Assert.Single(handle.GetList(1, "devAdr='" + dev + "'", "dealTm").Tables[0].Rows);
        }
    }

    public class receive_coin_info_tmpSqlHandleTests
    {
        private readonly receive_coin_info_tmpSqlHandle handle = new receive_coin_info_tmpSqlHandle();

        [Fact]
        public void WriteFindUpdateAndDeleteRows()
        {
            string dev = Db.Key("D");
            Assert.Equal(1, handle.Add(new receive_coin_info_tmp { uCode = "u1", devAdr = dev, denominationID = "C1", count = 2, totalAmount = 2 }));
            // AddBus gets its own fresh device, so dev keeps exactly one row and both Scalar
            // lookups by devAdr find the row Add wrote.
            Assert.Equal(1, handle.AddBus(new receive_coin_info_tmp { devAdr = Db.Key("D") }));
            string receiveID = (string)Db.Scalar("select receiveID from receive_coin_info_tmp where devAdr = @p0", dev);
            // The cast only works if the Id column comes back as an int.
            int id = (int)Db.Scalar("select Id from receive_coin_info_tmp where devAdr = @p0", dev);
            Assert.True(handle.Exists(receiveID));
            receive_coin_info_tmp row = handle.GetModel(receiveID, id);
            Assert.Equal("C1", row.denominationID);
            row.addMsg5 = "x";
            Assert.True(handle.Update(row));
            Assert.Equal("x", handle.GetModel(receiveID, id).addMsg5);
            Assert.False(handle.Update(new receive_coin_info_tmp { receiveID = Db.Key() }));
            Assert.True(handle.Update(dev));
            Assert.True(handle.GetModel(receiveID, id).statTag);
            Assert.Equal(1, handle.Delete(receiveID, id));
            Assert.False(handle.Exists(receiveID));
            Assert.Null(handle.GetModel(receiveID, id));
        }

        [Fact]
        public void AdHocLists()
        {
            string dev = Db.Key("D");
            handle.Add(new receive_coin_info_tmp { devAdr = dev, dealTm = new DateTime(2021, 5, 1) });
            handle.Add(new receive_coin_info_tmp { devAdr = dev, dealTm = new DateTime(2021, 5, 3) });
            Assert.Equal(2, handle.GetList("devAdr='" + dev + "'").Tables[0].Rows.Count);
            Assert.Single(handle.GetList(1, "devAdr='" + dev + "'", "dealTm").Tables[0].Rows);
        }
    }

    public class dev_now_infoSqlHandleTests
    {
        private readonly dev_now_infoSqlHandle handle = new dev_now_infoSqlHandle();

        [Fact]
        public void AddCashRowsAreWrittenAndUpdated()
        {
            string dev = Db.Key("D");
            // Add on this handle returns the new Id rather than a row count, and the read-back
            // row's Id must equal it.
            int id = handle.Add(new add_cash_info_tmp { uCode = "u1", devAdr = dev, denominationID = "D50", count = 2, dealTm = new DateTime(2021, 5, 1), totalAmount = 100 });
            add_cash_info_tmp row = handle.GetModelList(dev, new DateTime(2021, 5, 1)).Single();
            Assert.Equal(id, row.Id);
            row.count = 3;
            row.totalAmount = 150;
            // UpdateTmp rewrites the row and totalAmount 150 reads back; an addID that matches no
            // row returns false.
            Assert.True(handle.UpdateTmp(row));
            Assert.Equal(150m, handle.GetModelList(dev, new DateTime(2021, 5, 1)).Single().totalAmount);
            Assert.False(handle.UpdateTmp(new add_cash_info_tmp { addID = Db.Key() }));
        }

        [Fact]
        public void DeviceCountPerDenomination()
        {
            string dev = Db.Key("D"), currency = Db.Key("C");
            MySqlDAL.CurrencyInfo.DenominationSqlHandle denominations = new MySqlDAL.CurrencyInfo.DenominationSqlHandle();
            Assert.True(denominations.NewAdd(currency, "1", "0", "1", "10"));
            // The fresh currency key leaves exactly one denomination row under it, so Rows[0] is
            // the one just added.
            string denomination = denominations.GetList("currencyId='" + currency + "'").Tables[0].Rows[0]["denominationID"].ToString();
            Assert.False(handle.Exists(dev));
            // Before any count exists, GetModel still returns a model, not null, but its
            // denominationID is null.
            Assert.Null(handle.GetModel(dev, denomination).denominationID);
            // The first Update creates the device's count, so Exists then turns true.
            Assert.True(handle.Update(new dev_now_info { devAdr = dev, denominationID = denomination, count = 7 }));
            Assert.True(handle.Exists(dev));
            // The second Update replaces the count: addMsg1 reads "9", not "7" or "16", so counts
            // are overwritten, not added.
            Assert.True(handle.Update(new dev_now_info { devAdr = dev, denominationID = denomination, count = 9 }));
            PMS.Model.CurrencyInfo.Denomination model = handle.GetModel(dev, denomination);
            Assert.Equal("9", model.addMsg1);
            Assert.Equal("1", model.type);
        }

        [Fact]
        public void AddCashRowsSinceATime()
        {
            string dev = Db.Key("D");
            handle.Add(new add_cash_info_tmp { devAdr = dev, count = 1, dealTm = new DateTime(2021, 5, 1) });
            handle.Add(new add_cash_info_tmp { devAdr = dev, count = 2, dealTm = new DateTime(2021, 5, 3) });
            // A since of 2021-05-02 keeps only the 2021-05-03 row with count 2; a since of
            // 2021-06-01 gives null.
            Assert.Equal(2, handle.GetModelList(dev, new DateTime(2021, 5, 2)).Single().count);
            Assert.Null(handle.GetModelList(dev, new DateTime(2021, 6, 1)));
        }
    }

    public class PMSTicketFormationSqlHandleTests
    {
        [Fact]
        public void TheLayoutReadsBackWhatUpdateWrote()
        {
            TicketFormationSqlHandle handle = new TicketFormationSqlHandle();
            // A row is inserted first so the table has something for Update to change; otherwise
            // Update would not return true.
            Db.Scalar("insert into TicketFormat (ticketHead1) values (@p0)", "head");
            TicketFormat layout = new TicketFormat { ticketHead1 = "停车票", ticketHead2 = "欢迎", ticketNoTitle = "票号", payTmTitle = "缴费时间", ticFormat = "A", addMsg4 = "m4" };
            Assert.True(handle.Update(layout));
            TicketFormat read = handle.GetModel();
            Assert.Equal("停车票", read.ticketHead1);
            Assert.Equal("缴费时间", read.payTmTitle);
            Assert.Equal("m4", read.addMsg4);
            // entryTmTitle is left unset on layout and reads back as null.
            Assert.Null(read.entryTmTitle);
        }
    }
}
