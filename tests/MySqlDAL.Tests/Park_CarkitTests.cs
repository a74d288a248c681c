/*
 * Exercises the plate-entry handle against MySQL: entries are added to a lot, read back through
 * the paged and filtered list, updated and deleted. Each test filters its reads by the lot or id
 * it created itself.
 */
using System.Data;
using MySqlDAL.Park_Carkit;
using PMS.Model.Park_Carkit;
using Xunit;

namespace MySqlDAL.Tests
{
    public class Park_CarkitTests
    {
        private readonly T_PAK_CarkitBlackListSqlHandle handle = new T_PAK_CarkitBlackListSqlHandle();

        /// <summary>
        /// Adds one entry under the given lot and returns the id that Add_ZJD gives back.
        /// </summary>
        private string Add(string lot, string plate)
        {
            return handle.Add_ZJD(new T_PAK_CarkitBlackList { CarkitNo = plate, ParkinglotID = lot, OpreateUser = "u1", Remark = "r" });
        }

        [Fact]
        public void AddThenPageThroughTheLot()
        {
            string lot = Db.Key("L");
            string first = Add(lot, "粤A0001");
            Add(lot, "粤A0002");
            Add(lot, "粤B0003");
            Assert.NotEqual("", first);
            // Three entries exist here. Positions 1 to 2 give two rows in "dt", and the second
            // table carries the total, 3, as a long.
            DataSet page = handle.GetList_ZJD(new T_PAK_CarkitBlackList { ParkinglotID = lot }, "u1", 1, 2);
            Assert.Equal(2, page.Tables["dt"].Rows.Count);
            Assert.Equal(3L, page.Tables[1].Rows[0][0]);
            // Positions 3 to 4 leave only the third entry.
            Assert.Single(handle.GetList_ZJD(new T_PAK_CarkitBlackList { ParkinglotID = lot }, "u1", 3, 4).Tables["dt"].Rows);
            // The filter "B00" matches part of a plate, not the whole value.
            DataTable one = handle.GetList_ZJD(new T_PAK_CarkitBlackList { ParkinglotID = lot, CarkitNo = "B00" }, "u1", 1, 10).Tables["dt"];
            Assert.Equal("粤B0003", one.Rows[0]["CarkitNo"]);
        }

        [Fact]
        public void UpdateChangesTheEntry()
        {
            string lot = Db.Key("L"), id = Add(lot, "粤C0001");
            Assert.Equal(1, handle.Update_ZJD(new T_PAK_CarkitBlackList { BlackID = id, CarkitNo = "粤C0002", ParkinglotID = lot, Remark = "new" }));
            DataRow row = handle.GetList_ZJD(new T_PAK_CarkitBlackList { BlackID = id }, "u1", 1, 10).Tables["dt"].Rows[0];
            Assert.Equal("粤C0002", row["CarkitNo"]);
            Assert.Equal("new", row["Remark"]);
            // An id with no entry updates nothing and returns 0.
            Assert.Equal(0, handle.Update_ZJD(new T_PAK_CarkitBlackList { BlackID = Db.Key() }));
        }

        [Fact]
        public void DeleteRemovesTheEntryOnce()
        {
            string lot = Db.Key("L"), id = Add(lot, "粤D0001");
            Assert.Equal(1, handle.Del_ZJD(id, "u1"));
            Assert.Equal(0, handle.Del_ZJD(id, "u1"));
            Assert.Empty(handle.GetList_ZJD(new T_PAK_CarkitBlackList { ParkinglotID = lot }, "u1", 1, 10).Tables["dt"].Rows);
        }
    }
}
