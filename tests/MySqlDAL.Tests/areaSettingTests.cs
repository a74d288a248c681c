/*
 * Exercises the area data handles against a live database: level-1 areas, level-2 areas that point
 * to one through areaKd1_id, groups tied to a level-1 area, and the detail rows of a group. Each
 * test builds its own rows, mostly through the static helpers NewArea, NewDevice and NewGroup,
 * which the other test classes here reuse so that level-2 areas, devices and groups point at a
 * real area. Some handles report success from Add, Update and Delete as 0 and failure as 1, while
 * others return bool. The asserts pin down which convention each method follows.
 */
using System;
using System.Data;
using System.Linq;
using MySqlDAL.areaSetting;
using PMS.Model.areaSetting;
using PMS.Model.ThirdService.ZXDZ;
using Xunit;

namespace MySqlDAL.Tests
{
    public class AreaKd1SqlHandleTests
    {
        /// <summary>
        /// xUnit creates a new class instance for every test, so this handle carries no state from
        /// one test to the next.
        /// </summary>
        private readonly AreaKd1SqlHandle areas = new AreaKd1SqlHandle();

        /// <summary>
        /// Creates a level-1 area with rate R1, room for 5 temporary cars and the StartTm–EndTm
        /// span that AddFindUpdateAndDeleteAnArea reads back, and returns the id that Add gives.
        /// </summary>
        public static int NewArea(string name)
        {
            return new AreaKd1SqlHandle().Add(new AreaKd1 { name = name, nml_rateId = "R1", MaxTempCarNum = 5, StartTm = new DateTime(2020, 1, 1), EndTm = new DateTime(2030, 1, 1) });
        }

        /// <summary>
        /// Links a new device to the given level-1 area by writing its DevConnDevInfo row directly,
        /// and returns the devAdr. Such a row is what makes Delete refuse the area, and it is how
        /// AreaCurNum_Update_Tao finds the area from a device.
        /// </summary>
        public static string NewDevice(int area)
        {
            string dev = Db.Key("D", 10);
            Db.Scalar("insert into DevConnDevInfo (devAdr, devName, areaKd1_id) values (@p0, 'lane', @p1)", dev, area);
            return dev;
        }

        [Fact]
        public void AddFindUpdateAndDeleteAnArea()
        {
            string name = Db.Key("A", 10);
            // Exists looks the area up by name, so it is false before NewArea and true after it.
            Assert.False(areas.Exists(name));
            int id = NewArea(name);
            Assert.True(areas.Exists(name));
            Assert.Equal(id, areas.GetId(name));
            AreaKd1 model = areas.GetModel(id);
            Assert.Equal(5, model.MaxTempCarNum);
            Assert.Equal(new DateTime(2030, 1, 1), model.EndTm);
            model.curCarNum = 3;
            model.nml_rateId = "R2";
            Assert.True(areas.Update(model));
            Assert.Equal("R2", areas.GetModel(id).nml_rateId);
            Assert.Equal(3, areas.GetModel(id).curCarNum);
            // Update returns bool, and an id that matches no row gives false.
            Assert.False(areas.Update(new AreaKd1 { id = -1, name = "x" }));
            // Delete answers 0 when it removed the row and 1 when there was nothing to remove.
            // Once the row is gone, GetModel gives null.
            Assert.Equal(0, areas.Delete(id));
            Assert.Null(areas.GetModel(id));
            Assert.Equal(1, areas.Delete(id));
        }

        [Fact]
        public void AnAreaWithDevicesIsNotDeleted()
        {
            int id = NewArea(Db.Key("A", 10));
            NewDevice(id);
            // A DevConnDevInfo row pointing at the area makes Delete refuse with 1, and the area
            // can still be read.
            Assert.Equal(1, areas.Delete(id));
            Assert.NotNull(areas.GetModel(id));
        }

        [Fact]
        public void CloudAreaComesWithItsLevel2AreaAndGateTemplate()
        {
            string park = Db.Key("P"), cloudId = Db.Key("C");
            AreaKd1 area = new AreaKd1 { ParkingAreaID = cloudId, name = Db.Key("A", 10), ParkID = park, Status = 1, WarnTime = 30, IsFulll = 1, TimeOutPayType = 2, SlipName = "S1", StartTm = DateTime.Today, EndTm = DateTime.Today };
            // AreaKd_ADD_Cloud_Tao writes the level-1 area and the given level-2 area together. It
            // returns the new level-1 id, and the level-2 row is later found under the same park
            // with its areaKd1_id set to that id.
            int id = areas.AreaKd_ADD_Cloud_Tao(area, new AreaKd2 { name = Db.Key("B", 10), maxCarNum = 50, is_valid = 1 });
            AreaKd1 model = areas.GetModel(id);
            Assert.Equal("S1", model.SlipName);
            Assert.Equal(1, model.IsFulll);
            // GetModelAreaID maps the cloud area id plus the park back to the local id. When the
            // park doesn't match, it answers 0 rather than null.
            Assert.Equal(id, areas.GetModelAreaID(cloudId, park));
            Assert.Equal(0, areas.GetModelAreaID(cloudId, Db.Key()));
            // GetList by park names its table AreaKd1. The new park has exactly one area, and
            // DataRowToModel turns that row back into a model that carries WarnTime and
            // TimeOutPayType.
            AreaKd1 listed = areas.DataRowToModel(areas.GetList(park).Tables["AreaKd1"].Rows.Cast<DataRow>().Single());
            Assert.Equal(30, listed.WarnTime);
            Assert.Equal(2, listed.TimeOutPayType);
            Assert.Equal(50, new AreaKd2SqlHandle().GetListByParkId(park).Tables[0].Rows.Cast<DataRow>().Single(r => (int)r["areaKd1_id"] == id)["maxCarNum"]);
        }

        [Fact]
        public void ParkingSpacesOfAnArea()
        {
            int area = NewArea(Db.Key("A", 10));
            // AreaByParkingSpace_ADD_Cloud_WBM stores the counts against the area id and returns
            // the new space id. GetAreaByParkingSpace takes that area id as a string.
            int id = areas.AreaByParkingSpace_ADD_Cloud_WBM(new ParkingSpace { totalNum = 10, oilNum = 4, extend = "e" }, area);
            ParkingSpace space = areas.GetAreaByParkingSpace(area.ToString());
            Assert.Equal(id, space.id);
            Assert.Equal(4, space.oilNum);
            space.totalNum = 20;
            Assert.True(areas.UpdateAreaByParkingSpace(space));
            // A second update with unchanged values still returns true, so repeating the same
            // values counts as success. Only an unknown id (-1) gives false.
            Assert.True(areas.UpdateAreaByParkingSpace(space));
            Assert.Equal(20, areas.GetAreaByParkingSpace(area.ToString()).totalNum);
            Assert.Null(areas.GetAreaByParkingSpace("-1"));
            Assert.False(areas.UpdateAreaByParkingSpace(new ParkingSpace { id = -1 }));
        }

        [Fact]
        public void CarsAreCountedInTheirArea()
        {
            int area = NewArea(Db.Key("A", 10));
            string dev = NewDevice(area);
            // Each call finds the area through the device's row and adds one temporary car to it,
            // so two calls on a new area give CurTempCarNum 2.
            Assert.True(areas.AreaCurNum_Update_Tao(dev));
            Assert.True(areas.AreaCurNum_Update_Tao(dev));
            Assert.Equal(2, areas.GetModel(area).CurTempCarNum);
            // A device address with no DevConnDevInfo row gives false.
            Assert.False(areas.AreaCurNum_Update_Tao(Db.Key("X", 10)));
            AreaKd2SqlHandle level2 = new AreaKd2SqlHandle();
            int id2 = level2.Add(new AreaKd2 { areaKd1_id = area, name = Db.Key("B", 10) });
            level2.UpdateCar(id2, 7);
            // GetCurTempCarNum_InArea takes a level-2 id as a string and reads the curCarNum that
            // UpdateCar set to 7. An unknown id reads as 0.
            Assert.Equal(7, areas.GetCurTempCarNum_InArea(id2.ToString()));
            Assert.Equal(0, areas.GetCurTempCarNum_InArea("-1"));
        }

        [Fact]
        public void DeviceAndSpaceLists()
        {
            int area = NewArea(Db.Key("A", 10)), empty = NewArea(Db.Key("A", 10));
            string dev = NewDevice(area), monKd = Db.Key("M");
            // GetCarPort returns devices of more than one area together with their areaKd1_id, so
            // the test looks for its own row instead of counting rows.
            Assert.Contains(areas.GetCarPort().Rows.Cast<DataRow>(), r => (string)r["devAdr"] == dev && (int)r["areaKd1_id"] == area);
            Assert.Equal(dev, areas.GetDevByArea1(area).Rows[0]["devAdr"]);
            // For an area without devices, GetDevByArea1 gives null, not an empty table.
            Assert.Null(areas.GetDevByArea1(empty));
            int id2 = new AreaKd2SqlHandle().Add(new AreaKd2 { areaKd1_id = area, name = Db.Key("B", 10), maxCarNum = 9 });
            Assert.Equal(9, areas.GetSpaceList().Rows.Cast<DataRow>().Single(r => (int)r["id"] == id2)["maxCarNum"]);
            string cloudId = Db.Key("C");
            // GetParkArea reaches the area through moncdkdtoarea.AreaId, which holds the cloud
            // ParkingAreaID rather than the local id, so that column is set first. An unknown
            // MonKdID gives null.
            Db.Scalar("update AreaKd1 set ParkingAreaID = @p0 where id = @p1", cloudId, area);
            Db.Scalar("insert into moncdkdtoarea (MonKdID, AreaId) values (@p0, @p1)", monKd, cloudId);
            Assert.Equal(area, areas.GetParkArea(monKd).Rows.Cast<DataRow>().Single()["id"]);
            Assert.Null(areas.GetParkArea(Db.Key()));
        }
    }

    public class AreaKd2SqlHandleTests
    {
        private readonly AreaKd2SqlHandle areas = new AreaKd2SqlHandle();

        private static int NewArea2(int area1, string name)
        {
            // Sets freeTm 15 and leaveTm 10, which the tests below read back, plus isIn and
            // is_valid 1. With these values the row appears in GetAreaKd2List(1) and not in
            // GetAreaKd2List(0).
            return new AreaKd2SqlHandle().Add(new AreaKd2 { areaKd1_id = area1, name = name, maxCarNum = 20, isIn = 1, freeTm = 15, is_valid = 1, leaveTm = 10 });
        }

        [Fact]
        public void AddFindUpdateAndDeleteALevel2Area()
        {
            string area1Name = Db.Key("A", 10), name = Db.Key("B", 10), park = Db.Key("P");
            int area1 = AreaKd1SqlHandleTests.NewArea(area1Name), id = NewArea2(area1, name);
            Assert.True(id > 0);
            // Exists checks the level-2 name together with the name of its level-1 area, so the
            // same name under another parent name is false.
            Assert.True(areas.Exists(name, area1Name));
            Assert.False(areas.Exists(name, "other"));
            AreaKd2 model = areas.GetModel(id);
            Assert.Equal(15, model.freeTm);
            Assert.Equal(area1, model.areaKd1_id);
            model.maxCarNum = 30;
            Assert.True(areas.Update(model));
            Assert.Equal(30, areas.GetModel(id).maxCarNum);
            // ParkID is written straight into the row because UpdateByParkID finds its row by
            // ParkID. An unknown ParkID gives false.
            Db.Scalar("update AreaKd2 set ParkID = @p0 where id = @p1", park, id);
            model.ParkID = park;
            model.curCarNum = 4;
            Assert.True(areas.UpdateByParkID(model));
            Assert.Equal(4, areas.GetModel(id).curCarNum);
            model.ParkID = Db.Key();
            Assert.False(areas.UpdateByParkID(model));
            Assert.False(areas.Update(new AreaKd2 { id = -1, name = "x" }));
            // Delete uses the same convention as the level-1 handle: 0 when a row was removed, 1
            // when none was.
            Assert.Equal(0, areas.Delete(id));
            Assert.Null(areas.GetModel(id));
            Assert.Equal(1, areas.Delete(id));
        }

        [Fact]
        public void CarCountAndLeaveTime()
        {
            string park = Db.Key("P");
            int id = NewArea2(AreaKd1SqlHandleTests.NewArea(Db.Key("A", 10)), Db.Key("B", 10));
            // UpdateCar sets curCarNum to the given value rather than adding to it, so two calls
            // with 7 leave 7. A repeat still returns true, and only the missing id -1 gives false.
            Assert.True(areas.UpdateCar(id, 7));
            Assert.True(areas.UpdateCar(id, 7));
            Assert.Equal(7, areas.GetModel(id).curCarNum);
            Assert.False(areas.UpdateCar(-1, 7));
            Db.Scalar("update AreaKd2 set ParkID = @p0 where id = @p1", park, id);
            // UpdateLeaveTm finds the level-2 area whose ParkID equals parkCode and stores
            // duration as its leaveTm.
            Assert.True(areas.UpdateLeaveTm(new sendTime { duration = 25, parkCode = park }));
            Assert.Equal(25, areas.GetModel(id).leaveTm);
            Assert.False(areas.UpdateLeaveTm(new sendTime { duration = 25, parkCode = Db.Key() }));
        }

        [Fact]
        public void ListsAndLookups()
        {
            string area1Name = Db.Key("A", 10), park = Db.Key("P");
            int area1 = AreaKd1SqlHandleTests.NewArea(area1Name), id = NewArea2(area1, Db.Key("B", 10));
            string dev = AreaKd1SqlHandleTests.NewDevice(area1);
            Db.Scalar("update AreaKd2 set ParkID = @p0 where id = @p1", park, id);
            // The park row whose PMSID equals the area's ParkID supplies the parkName column that
            // GetListByWhere returns.
            Db.Scalar("insert into park (PMSID, name) values (@p0, '一号停车场')", park);
            // GetList takes the level-1 area name, not its id, and names its table AreaKd2.
            Assert.Equal(id, areas.GetList(area1Name).Tables["AreaKd2"].Rows.Cast<DataRow>().Single()["id"]);
            Assert.Equal(id, areas.GetListByParkId(park).Tables["AreaKd2"].Rows.Cast<DataRow>().Single()["id"]);
            Assert.Empty(areas.GetListByParkId(Db.Key()).Tables[0].Rows);
            Assert.Contains(areas.GetAreaKd2List(1).Tables[0].Rows.Cast<DataRow>(), r => (int)r["id"] == id);
            Assert.DoesNotContain(areas.GetAreaKd2List(0).Tables[0].Rows.Cast<DataRow>(), r => (int)r["id"] == id);
            // GetListByWhere takes a raw condition, so the caller writes the quotes around the
            // park value.
            DataRow row = areas.GetListByWhere("ParkID='" + park + "'").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("一号停车场", row["parkName"]);
            Assert.Equal(10, areas.DataRowToModel(row).leaveTm);
            // GetOwnerId returns the level-2 area's areaKd1_id. GetCarPort(area1) lists the
            // devices of that level-1 area.
            Assert.Equal(area1, areas.GetOwnerId(id));
            Assert.Equal(dev, areas.GetCarPort(area1).Rows.Cast<DataRow>().Single()["devAdr"]);
        }
    }

    public class AreakdGroupSqlHandlerTests
    {
        private readonly AreakdGroupSqlHandler groups = new AreakdGroupSqlHandler();

        /// <summary>
        /// Add returns no id, so the groupid is read back by name, and this lookup relies on the
        /// name being unique.
        /// </summary>
        public static int NewGroup(string name, int area1)
        {
            new AreakdGroupSqlHandler().Add(new AreakdGroup { groupname = name, areakd1ID = area1 });
            return (int)Db.Scalar("select groupid from AreakdGroup where groupname = @p0", name);
        }

        [Fact]
        public void AddUpdateTurnOnAndDeleteAGroup()
        {
            string name = Db.Key("G");
            Assert.False(groups.Exists(name));
            // Add answers 0 on success rather than returning the new id.
            Assert.Equal(0, groups.Add(new AreakdGroup { groupname = name, areakd1ID = 3 }));
            Assert.True(groups.Exists(name));
            int id = (int)Db.Scalar("select groupid from AreakdGroup where groupname = @p0", name);
            DataRow row = groups.GetList(id.ToString()).Tables["AreakdGroup"].Rows.Cast<DataRow>().Single();
            // A new group starts with isused 0.
            Assert.Equal(0, row["isused"]);
            Assert.Equal(0, groups.Update(new AreakdGroup { groupid = id, groupname = name, areakd1ID = 4, isused = 0 }));
            Assert.Equal(4, groups.GetList(id.ToString()).Tables[0].Rows[0]["areakd1ID"]);
            // UpdateState takes only the groupid and turns isused from 0 to 1. Like Update, it
            // answers 0 on success.
            Assert.Equal(0, groups.UpdateState(new AreakdGroup { groupid = id }));
            Assert.Equal(1, groups.GetList(id.ToString()).Tables[0].Rows[0]["isused"]);
            // An empty id makes GetList drop the id filter, so the list includes this group among
            // others.
            Assert.Contains(groups.GetList("").Tables[0].Rows.Cast<DataRow>(), r => (int)r["groupid"] == id);
            Assert.Equal(0, groups.Delete(id));
            Assert.Empty(groups.GetList(id.ToString()).Tables[0].Rows);
            Assert.Equal(1, groups.Delete(id));
            // Once the group is gone, Update and UpdateState both answer 1.
            Assert.Equal(1, groups.Update(new AreakdGroup { groupid = id, groupname = name }));
            Assert.Equal(1, groups.UpdateState(new AreakdGroup { groupid = id }));
        }
    }

    public class AreakdGroupDetailsSqlHandleTests
    {
        private readonly AreakdGroupDetailsSqlHandle details = new AreakdGroupDetailsSqlHandle();

        [Fact]
        public void DetailsOfAGroup()
        {
            string area1Name = Db.Key("A", 10);
            int group = AreakdGroupSqlHandlerTests.NewGroup(Db.Key("G"), AreaKd1SqlHandleTests.NewArea(area1Name));
            // ExitID counts a group's detail rows, and it is 0 before any are added.
            Assert.Equal(0, details.ExitID(group));
            // The id of a detail row is the groupid. Two rows for one group are both kept, so
            // ExitID reaches 2.
            Assert.Equal(0, details.Add(new AreakdGroupDetails { id = group, count = "12" }));
            details.Add(new AreakdGroupDetails { id = group, count = "5" });
            Assert.Equal(2, details.ExitID(group));
            Assert.Equal(2, details.GetList(group.ToString()).Tables["AreakdGroupDetails"].Rows.Count);
            // This GetList overload also filters by the name of the level-1 area the group belongs
            // to, so a different name gives no rows.
            Assert.Equal(2, details.GetList(area1Name, group).Tables[0].Rows.Count);
            Assert.Empty(details.GetList("other", group).Tables[0].Rows);
            // Delete removes every detail row of the group at once and returns 0. With nothing
            // left, it returns 1.
            Assert.Equal(0, details.Delete(group));
            Assert.Equal(0, details.ExitID(group));
            Assert.Equal(1, details.Delete(group));
        }
    }
}
