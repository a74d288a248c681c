/*
 * Exercises LogsSqlHandle and UpOrDownInfoTemp against the database by writing rows and reading
 * them back through the handle's queries. Login and card-use logs are written for a user value and
 * read within a window of one hour either side of the current time. Data-operation logs go to a
 * text file under the temp folder instead of a table. Error and machine-message rows are stamped
 * on a random past day, and the tests check that a window over that day finds them and a later
 * window does not.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using MySqlDAL.logs;
using Xunit;

namespace MySqlDAL.Tests
{
    public class LogsSqlHandleTests
    {
        /// <summary>
        /// xUnit builds a new class instance for every test, so each test gets its own handle.
        /// </summary>
        private readonly LogsSqlHandle handle = new LogsSqlHandle();

        /// <summary>
        /// Read again on every access, so two uses in one statement can differ slightly; the hour
        /// of margin on each side absorbs that.
        /// </summary>
        private static DateTime Now
        {
            get { return DateTime.Now; }
        }

        [Fact]
        public void LoginsAreLoggedPerEmployee()
        {
            // Only the first ten characters of the key are used as the employee value.
            string user = Db.Key("U").Substring(0, 10);
            handle.AddLoninLog(user, "登录");
            handle.AddLoninLog(user, "退出");
            DataTable log = handle.GetLoginLog(user, Now.AddHours(-1), Now.AddHours(1));
            // Newest first: the logout, written second, is expected before the login.
            Assert.Equal(new[] { "退出", "登录" }, log.AsEnumerable().Select(r => r["theAction"]));
            // A window that starts an hour from now excludes both rows and gives an empty table,
            // not null.
            Assert.Empty(handle.GetLoginLog(user, Now.AddHours(1), Now.AddHours(2)).Rows);
        }

        [Fact]
        public void CardUsesAreLoggedAndFilteredByStyle()
        {
            string user = Db.Key("U").Substring(0, 10);
            handle.AddCdUsedLog(user, "粤A12345", 2);
            handle.AddCdUsedLog(user, "粤A12346", 3);
            DateTime bgn = Now.AddHours(-1), end = Now.AddHours(1);
            // Without a style filter both uses match; style 2 then keeps only the first plate, and
            // "zh-CN" with style 3 keeps only the second.
            Assert.Equal(2, handle.GetCdUsedLog(user, bgn, end).Rows.Count);
            Assert.Equal("粤A12345", handle.GetCdUsedLog(user, bgn, end, "en", 2).Rows[0]["carNo"]);
            Assert.Single(handle.GetCdUsedLog(user, bgn, end, "zh-CN", 3).Rows);
            // With -1 as the style the _ZT variant is expected to return both rows.
            Assert.Equal(2, handle.GetCdUsedLog_ZT(user, bgn, end, "", -1).Rows.Count);
        }

        [Fact]
        public void DataOperationsAreKeptInATextFile()
        {
            string path = Path.Combine(Path.GetTempPath(), Db.Key("oplog") + ".txt");
            // Before anything is written the file does not exist, and the read returns null rather
            // than an empty table.
            Assert.Null(handle.GetDataOpLog(path));
            try
            {
                // The time goes in as a ready-made string, not a DateTime.
                handle.AddDataOpLog("张三", "2014-06-09 10:00:00", "删除月卡", path);
                handle.AddDataOpLog("李四", "2014-06-09 11:00:00", "增加月卡", path);
                DataTable log = handle.GetDataOpLog(path);
                // Rows come back in the order they were written.
                Assert.Equal(new[] { "张三", "李四" }, log.AsEnumerable().Select(r => r["uName"]));
                Assert.Equal("删除月卡", log.Rows[0]["theAction"]);
            }
            finally
            {
                // Runs even when an assertion fails, so no temp file is left behind.
                File.Delete(path);
            }
        }

        [Fact]
        public void UnmatchedSerialNumbersOfTheWindow()
        {
            // Next(5000) adds 0 to 4999 days, so the day falls between 1990-01-01 and late 2003.
            DateTime day = new DateTime(1990, 1, 1).AddDays(new Random().Next(5000));
            string cd = Db.Key("E");
            Db.Scalar("INSERT INTO ErrInfo (cdId, devAdr, doTm) VALUES (@p0, '1', @p1)", cd, day);
            Assert.Contains(cd, handle.GetErrorInfo(day, day.AddHours(1)).AsEnumerable().Select(r => r["cdId"]));
            Assert.Contains(cd, handle.GetErrorInfo(day, day.AddHours(1), "en").AsEnumerable().Select(r => r["cdId"]));
            // A window starting an hour after the row's doTm leaves the row out.
            Assert.DoesNotContain(cd, handle.GetErrorInfo(day.AddHours(1), day.AddHours(2), "").AsEnumerable().Select(r => r["cdId"]));
        }

        [Fact]
        public void MachineMessagesOfTheWindow()
        {
            DateTime day = new DateTime(1990, 1, 1).AddDays(new Random().Next(5000));
            string src = Db.Key("S");
            // Add reports success as true.
            Assert.True(new UpOrDownInfoTemp().Add(new PMS.Model.logs.UpOrDownInfoTemp { srcAdr = src, aimAdr = "2", orderData = "A1", doTm = day, upDownTag = 1 }));
            Assert.Contains(src, handle.GetUpOrDownInfoTemp(day, day.AddHours(1), "en").AsEnumerable().Select(r => r["srcAdr"]));
            Assert.Contains(src, handle.GetUpOrDownInfoTemp(day, day.AddHours(1), "zh-CN").AsEnumerable().Select(r => r["srcAdr"]));
        }
    }

    public class UpOrDownInfoTempTests
    {
        [Fact]
        public void AddKeepsTheMessage()
        {
            string src = Db.Key("S");
            DateTime tm = new DateTime(2011, 3, 4, 5, 6, 7);
            Assert.True(new UpOrDownInfoTemp().Add(new PMS.Model.logs.UpOrDownInfoTemp { srcAdr = src, aimAdr = "9", orderData = "FA01", doTm = tm, upDownTag = 1 }));
            // The lookup matches doTm to the second, so the stored time must keep its seconds.
            Assert.Equal("FA01", Db.Scalar("SELECT orderData FROM UpOrDownInfoTemp WHERE srcAdr = @p0 AND doTm = @p1 AND upDownTag = 1", src, tm));
        }
    }
}
