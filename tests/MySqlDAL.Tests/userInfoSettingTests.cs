/*
 * Exercises the userInfoSetting data-access handlers: each test creates rows under new keys, then
 * calls a handler's add, exists, update, list and delete methods in sequence and checks the
 * counts, flags and DataSet contents they return. Where a row needs a parent, the parent is
 * created first and its id passed on: a ParkPmt before an EmpRole, and an EmpRole before an
 * Employments user. Return codes differ between methods, so each assertion fixes the exact value
 * that one method gives on a first call and on a repeat.
 */
using System;
using System.Data;
using System.Linq;
using MySqlDAL.userInfoSetting;
using U = PMS.Model.userInfoSetting;
using Xunit;

namespace MySqlDAL.Tests
{
    public class EmpRoleSqlHandleTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for every test, so each test gets its own pair
        /// of handlers.
        /// </summary>
        private readonly EmpRoleSqlHandle roles = new EmpRoleSqlHandle();
        private readonly ParkPmtSqlHandle pmts = new ParkPmtSqlHandle();

        /// <summary>
        /// Looks the id up by name because ParkPmt Add returns 0 rather than the new id; this
        /// relies on the name being unique.
        /// </summary>
        private int NewPmt(string name)
        {
            pmts.Add(new U.ParkPmt { name = name });
            return pmts.GetPmtId(name);
        }

        [Fact]
        public void AddUpdateListAndDelete()
        {
            // The ParkPmt name is cut to its first ten characters, and GetPmt later is expected to
            // return that same shortened string.
            string pmt = Db.Key("P").Substring(0, 10), name = Db.Key("R");
            int pmtId = NewPmt(pmt);
            // EmpRole Add returns the new row id, which the update, list and delete steps below
            // reuse.
            int id = roles.Add(new U.EmpRole { pmt_id = pmtId, name = name, rValues = 3 });
            Assert.True(roles.Exists(name));
            Assert.True(roles.Update(new U.EmpRole { id = id, pmt_id = pmtId, name = name + "x", rValues = 4 }));
            // An id of -1 matches no row, so Update reports false instead of throwing.
            Assert.False(roles.Update(new U.EmpRole { id = -1, pmt_id = pmtId, name = name }));
            // The search uses the pre-update name and still finds the renamed row, so the name
            // filter is not an exact match; adding "z" to the park name on the next check excludes
            // the row.
            DataRow row = roles.GetList(name, pmt).Tables["EmpRole"].Rows.Cast<DataRow>().Single();
            Assert.Equal(name + "x", row["name"]);
            Assert.Equal(4, Convert.ToInt32(row["rValues"]));
            Assert.Empty(roles.GetList(name, pmt + "z").Tables[0].Rows);
            Assert.Equal(id, Convert.ToInt32(roles.GetList(pmtId).Tables[0].Rows[0]["id"]));
            // The first argument caps the row count and the second is a raw where clause, here
            // "id=<id>".
            Assert.Equal(4, Convert.ToInt32(roles.GetList(1, "id=" + id, "id").Tables[0].Rows[0]["rValues"]));
            Assert.Equal(pmt, roles.GetPmt(id));
            // Delete returns 0 when it removed the row and 1 when nothing matched, as the repeated
            // call shows.
            Assert.Equal(0, roles.Delete(id));
            Assert.Equal(1, roles.Delete(id));
            Assert.False(roles.Exists(name + "x"));
        }

        [Fact]
        public void TopLimitsTheRows()
        {
            int pmtId = NewPmt(Db.Key("P").Substring(0, 10));
            for (int i = 0; i < 3; i++)
            {
                roles.Add(new U.EmpRole { pmt_id = pmtId, name = Db.Key("R") });
            }
            // With three roles under the park, a cap of 2 returns two rows and a cap of 0 returns
            // all three, so 0 means no limit.
            Assert.Equal(2, roles.GetList(2, "pmt_id=" + pmtId, "id desc").Tables[0].Rows.Count);
            Assert.Equal(3, roles.GetList(0, "pmt_id=" + pmtId, "id").Tables[0].Rows.Count);
        }
    }

    public class ParkPmtSqlHandleTests
    {
        private readonly ParkPmtSqlHandle pmts = new ParkPmtSqlHandle();

        [Fact]
        public void AddUpdateListAndDelete()
        {
            string name = Db.Key("P").Substring(0, 10);
            // ParkPmt Add returns 0 after inserting.
            Assert.Equal(0, pmts.Add(new U.ParkPmt { name = name }));
            Assert.True(pmts.Exists(name));
            int id = pmts.GetPmtId(name);
            Assert.True(pmts.Update(new U.ParkPmt { id = id, name = name.Substring(0, 9) }));
            Assert.False(pmts.Update(new U.ParkPmt { id = -1, name = name }));
            // Renaming to the first nine characters and listing by that name finds exactly one row
            // in the "ParkPmt" table.
            Assert.Equal(id, Convert.ToInt32(pmts.GetList(name.Substring(0, 9)).Tables["ParkPmt"].Rows.Cast<DataRow>().Single()["id"]));
            Assert.Equal(0, pmts.Delete(id));
            Assert.Equal(1, pmts.Delete(id));
            Assert.False(pmts.Exists(name.Substring(0, 9)));
        }

        [Fact]
        public void WebPowerTablesCopyFromCloudAndRead()
        {
            string func = Db.Key("F"), role = Db.Key("R");
            int web = new Random().Next(100000, 900000);
            // Columns added by name alone are string-typed, so WebID is stored as text here and
            // only compared as an int when read back.
            DataTable t = new DataTable();
            foreach (string c in new[] { "FuncID", "FuncName", "FuncName_EN", "RoleID", "RoleName", "RolePages", "Status", "WebID", "WebName",
                "WebName_EN", "Url", "KindDegree", "KindNo", "ParentID", "IsShow", "Logo", "MenuType" })
            {
                t.Columns.Add(c);
            }
            DataRow row = t.Rows.Add(func, "fn", "fe", role, "rn", "1,2", "1", web, "wn", "we", "/u", "1", "2", "0", "1", "lg", "");
            Assert.True(pmts.AddWebFunctionPower(row));
            Assert.True(pmts.AddWebPower_Role(row));
            // A second copy of the same role still returns true, and the later Single lookup shows
            // it did not create a duplicate row.
            Assert.True(pmts.AddWebPower_Role(row));
            Assert.True(pmts.AddWebPower(row));
            Assert.Equal("fn", pmts.GetWebFunctionPower().Rows.Cast<DataRow>().Single(r => r["FuncID"].ToString() == func)["FuncName"]);
            Assert.Equal("1,2", pmts.GetWebPower_Role_Cashier().Rows.Cast<DataRow>().Single(r => r["RoleID"].ToString() == role)["RolePages"]);
            DataRow page = pmts.GetWebPower_Cashier().Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["WebID"]) == web);
            Assert.Equal("/u", page["Url"]);
            // MenuType was copied as an empty string but reads back as DBNull, so an empty value
            // is stored as NULL.
            Assert.Equal(DBNull.Value, page["MenuType"]);
        }
    }

    public class EmploymentPowInfoTests
    {
        [Fact]
        public void UpdateAddsThenChangesTheUsersPermissions()
        {
            EmploymentPowInfo pow = new EmploymentPowInfo();
            string user = Db.Key("U") + "long";
            // GetModel returns null for a user with no permission row, and the first Update then
            // creates one.
            Assert.Null(pow.GetModel(user));
            Assert.True(pow.Update(new U.EmploymentPowInfo { uCode = user, sysMsg = "1", special = "0" }));
            Assert.True(pow.Update(new U.EmploymentPowInfo { uCode = user, sysMsg = "2", dayCash = "1" }));
            U.EmploymentPowInfo model = pow.GetModel(user);
            Assert.Equal("2", model.sysMsg);
            Assert.Equal("1", model.dayCash);
            // The second Update left special unset, and it now reads back as "", so Update
            // rewrites every field, not just the ones given.
            Assert.Equal("", model.special);
        }
    }

    public class EmploymentsSqlHandleTests
    {
        private readonly EmploymentsSqlHandle users = new EmploymentsSqlHandle();

        private U.Employments NewUser(string code)
        {
            // Fills the fields the Employments handler writes; tests change uCode or add uRole_id
            // as needed.
            return new U.Employments { uCode = code, uName = "n" + code, uPwd = "pw", uStatus = 1, isAdmin = 1, RoleID = "R1", ParkID = "P1" };
        }

        [Fact]
        public void AddUpdateGetAndDelete()
        {
            string code = Db.Key("U");
            int roleId = new EmpRoleSqlHandle().Add(new U.EmpRole { name = Db.Key("R") });
            U.Employments user = NewUser(code);
            user.uRole_id = roleId;
            // Employments Add returns 0 on insert and 1 when the code already exists.
            Assert.Equal(0, users.Add(user));
            Assert.Equal(1, users.Add(user));
            Assert.True(users.Exists(code));
            user.uName = "changed";
            Assert.True(users.Update(user));
            // Updating a code that was never added returns false.
            Assert.False(users.Update(NewUser(Db.Key("U"))));
            U.Employments model = users.GetModel(code);
            Assert.Equal("changed", model.uName);
            Assert.Equal("P1", model.ParkID);
            Assert.Equal(roleId, model.uRole_id);
            // RoleName was never set on the model, so a non-empty value must come from the linked
            // role.
            Assert.NotEqual("", model.RoleName);
            Assert.Contains(users.GetList().Tables["Employments"].Rows.Cast<DataRow>(), r => r["uCode"].ToString() == code);
            Assert.Single(users.getPageList(code, "en").Tables["employments"].Rows);
            // Only the code and the new password are needed to change the password.
            Assert.True(users.UpdatePwd(new U.Employments { uCode = code, uPwd = "new" }));
            Assert.Equal("new", users.GetModel(code).uPwd);
            Assert.Equal(0, users.Delete(code));
            Assert.Equal(1, users.Delete(code));
            Assert.Null(users.GetModel(code));
        }

        [Fact]
        public void LoginPageRemembersALongCode()
        {
            string code = Db.Key("Login");
            Assert.False(users.ExistsLogin(code));
            // AddLogin returns 1 on insert; UpdateLogin then changes the password and sets the
            // remember flag to 0, and each is read back from the first column of its own table.
            Assert.Equal(1, users.AddLogin(code, "pw", 1));
            Assert.True(users.ExistsLogin(code));
            Assert.True(users.UpdateLogin(code, "pw2", 0));
            Assert.Equal("pw2", users.GetUserPwd(code).Tables["UserPwd"].Rows[0][0]);
            Assert.Equal(0, Convert.ToInt32(users.GetUserIsMemery(code).Tables["UserIsMemery"].Rows[0][0]));
            Assert.Contains(users.GetListLogin().Tables[0].Rows.Cast<DataRow>(), r => r["uCode"].ToString() == code);
        }

        [Fact]
        public void AreaRightsAddCheckListDelete()
        {
            string code = Db.Key("U"), area = Db.Key("A");
            // Creates the area with raw SQL and takes its generated id from last_insert_id().
            int areaId = Convert.ToInt32(Db.Scalar("insert into AreaKd1 (name) values (@p0); select last_insert_id()", area));
            // AddAreaConn returns 1 when it adds the link and 0 when it already exists, the
            // reverse of Employments Add.
            Assert.Equal(1, users.AddAreaConn(code, areaId));
            Assert.Equal(0, users.AddAreaConn(code, areaId));
            Assert.True(users.ExistsAreaToUser(code, areaId));
            Assert.Equal(area, users.GetAreaConnList(code).Tables["UserToArea"].Rows.Cast<DataRow>().Single()["areaKd1_Name"]);
            // The link is deleted by area name, not by area id.
            Assert.Equal(1, users.DeleteAreaConn(code, area));
            Assert.False(users.ExistsAreaToUser(code, areaId));
        }

        [Fact]
        public void TokenIsIssuedOnlyToAUser()
        {
            string code = Db.Key("U");
            users.Add(NewUser(code));
            // For an existing user UpdateToken returns a 32-character token and stores it with the
            // device id; for an unknown code it returns "".
            string token = users.UpdateToken(code, "dev1");
            Assert.Equal(32, token.Length);
            U.Employments model = users.GetModel(code);
            Assert.Equal(token, model.token);
            Assert.Equal("dev1", model.devId);
            Assert.Equal("", users.UpdateToken(Db.Key("U"), "dev1"));
        }

        [Fact]
        public void WebFunctionPowerList()
        {
            string func = Db.Key("F");
            // The function row is inserted with raw SQL, so the list call is checked on its own.
            Db.Scalar("insert into WebFunctionPower (FuncID, FuncName) values (@p0, 'f')", func);
            Assert.Contains(users.getWebFunctionPowerList().Tables["WebFunctionPower"].Rows.Cast<DataRow>(), r => r["FuncID"].ToString() == func);
        }
    }
}
