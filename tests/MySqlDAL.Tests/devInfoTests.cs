/*
 * Checks two cash-record handles of the devices module against the database. Rows are added, read
 * back by device address plus a time or key, and then updated or deleted. The temporary cash rows
 * carry an addID string that is filled in on Add. The money-to-cash-out rows use an integer id
 * that Add returns.
 */
using System;
using System.Data;
using System.Linq;
using MySqlDAL.devInfo;
using PMS.Model.devInfo;
using Xunit;

namespace MySqlDAL.Tests
{
    public class add_cash_info_tmpSqlHandleTests
    {
        private readonly add_cash_info_tmpSqlHandle handle = new add_cash_info_tmpSqlHandle();

        [Fact]
        public void AddThenUpdateARow()
        {
            string dev = Db.Key("D");
            // This Add answers 0 for a stored row, not an id.
            Assert.Equal(0, handle.Add(new add_cash_info_tmp { uCode = "u1", devAdr = dev, denominationID = "D100", count = 2, dealTm = new DateTime(2021, 5, 1), totalAmount = 200 }));
            // GetModelList returns the device's rows whose dealTm is at or after the given time,
            // so the row written at that exact time is found.
            add_cash_info_tmp row = handle.GetModelList(dev, new DateTime(2021, 5, 1)).Single();
            row.statTag = true;
            row.endShiftTm = new DateTime(2021, 5, 2, 8, 0, 0);
            Assert.True(handle.Update(row));
            row = handle.GetModelList(dev, new DateTime(2021, 5, 1)).Single();
            Assert.True(row.statTag);
            Assert.Equal(new DateTime(2021, 5, 2, 8, 0, 0), row.endShiftTm);
            // Update finds its row by addID, and an addID that matches nothing gives false.
            Assert.False(handle.Update(new add_cash_info_tmp { addID = Db.Key() }));
        }

        [Fact]
        public void RowsOfADeviceSinceATime()
        {
            string dev = Db.Key("D");
            handle.Add(new add_cash_info_tmp { devAdr = dev, count = 1, dealTm = new DateTime(2021, 5, 1) });
            handle.Add(new add_cash_info_tmp { devAdr = dev, count = 2, dealTm = new DateTime(2021, 5, 3), uCode = "u2" });
            // Only the later of the two rows lies at or after the given time, so exactly one comes
            // back, with its count and uCode.
            add_cash_info_tmp row = handle.GetModelList(dev, new DateTime(2021, 5, 2)).Single();
            Assert.Equal(2, row.count);
            Assert.Equal("u2", row.uCode);
            Assert.NotEmpty(row.addID);
            // When no row is late enough, the result is null rather than an empty list.
            Assert.Null(handle.GetModelList(dev, new DateTime(2021, 6, 1)));
        }
    }

    public class add_mon_to_cash_out_dev_info_tmpSqlHandleTests
    {
        private readonly add_mon_to_cash_out_dev_info_tmpSqlHandle handle = new add_mon_to_cash_out_dev_info_tmpSqlHandle();

        [Fact]
        public void AddFindUpdateAndDelete()
        {
            string dev = Db.Key("D");
            // Here Add returns the new id, and GetMaxId is at least that id.
            int id = handle.Add(new add_mon_to_cash_out_dev_info_tmp { uCode = "u1", devAdr = dev, yuan_5 = 3, yuan_10 = 2, dealTm = new DateTime(2021, 5, 1), dealMon = 35 });
            Assert.True(handle.GetMaxId() >= id);
            Assert.True(handle.Exists(id));
            // GetModel finds the row by device address and uCode, and another uCode gives null.
            add_mon_to_cash_out_dev_info_tmp model = handle.GetModel(dev, "u1");
            Assert.Equal(id, model.id);
            Assert.Equal(35m, model.dealMon);
            model.yuan_100 = 1;
            model.Add_msg = "m";
            Assert.True(handle.Update(model));
            Assert.Equal(1, handle.GetModel(dev, "u1").yuan_100);
            Assert.Null(handle.GetModel(dev, "u2"));
            Assert.False(handle.Update(new add_mon_to_cash_out_dev_info_tmp { id = -1 }));
            // Unlike the area handles, this Delete returns 1 when a row went and 0 when none did.
            Assert.Equal(1, handle.Delete(id));
            Assert.False(handle.Exists(id));
            Assert.Equal(0, handle.Delete(id));
        }

        [Fact]
        public void AdHocLists()
        {
            string dev = Db.Key("D");
            handle.Add(new add_mon_to_cash_out_dev_info_tmp { devAdr = dev, yuan_1 = 1, dealTm = new DateTime(2021, 5, 1) });
            handle.Add(new add_mon_to_cash_out_dev_info_tmp { devAdr = dev, yuan_1 = 2, dealTm = new DateTime(2021, 5, 3) });
            Assert.Equal(2, handle.GetList("devAdr='" + dev + "'").Tables[0].Rows.Count);
            // GetList(top, where, order) keeps the first rows of the sorted result. With dealTm
            // desc and 1, that is the later row, whose yuan_1 is 2.
            DataTable top = handle.GetList(1, "devAdr='" + dev + "'", "dealTm desc").Tables[0];
            Assert.Equal(2, top.Rows.Cast<DataRow>().Single()["yuan_1"]);
        }
    }
}
