/*
 * Integration tests for the current-park data layer: NowCdDealSqlHandle (card, ticket, coupon,
 * gate and statistics lists), NowTckDealSqlHandle, NowUserIOViewHandle and the two photo handles.
 * Each test inserts rows stamped on a day of its own, then calls the lists with filters that
 * should match or miss them and checks row counts, totals and exported files. Paged lists hand
 * back their total as an out table whose first cell is a long, as an out int, or as a second table
 * of a DataSet. Exports write to a path that Read then empties out by deleting it. The photo tests
 * share a fixed day, its end and an exit time, plus Dev for devices.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using MySqlDAL.nowParkMsg;
using PMS.Model.nowParkMsg;
using Xunit;
using M = PMS.Model.parkCharges;

namespace MySqlDAL.Tests
{
    public class NowCdDealSqlHandleTests
    {
        /// <summary>
        /// xUnit creates a new instance per test, so the handle is never shared between tests.
        /// </summary>
        private readonly NowCdDealSqlHandle dal = new NowCdDealSqlHandle();
        /// <summary>
        /// Static and shared by every test that calls Day, including those in other classes.
        /// </summary>
        private static readonly Random Rnd = new Random();

        /// <summary>Noon of a day in some past year that no other test uses.</summary>
        internal static DateTime Day()
        {
            // System.Random is not thread-safe, and xUnit may run test classes in parallel, so
            // draws are serialised.
            lock (Rnd)
            {
                // Next(40) gives 0 to 39 and Next(365) gives 0 to 364; for example 5 and 31 give
                // 1985-02-01 12:00. Noon keeps d and d.AddHours(1) inside the window from d.Date
                // to the next midnight.
                return new DateTime(1980 + Rnd.Next(40), 1, 1, 12, 0, 0).AddDays(Rnd.Next(365));
            }
        }

        /// <summary>Reads and removes a file that an export wrote.</summary>
        internal static string Read(string path)
        {
            try
            {
                // ReadAllText throws if the export wrote nothing at that path; the finally still
                // runs.
                return File.ReadAllText(path);
            }
            finally
            {
                // Deleting here keeps repeated runs from reading an old export.
                File.Delete(path);
            }
        }

        [Fact]
        public void MonthlyExitsPageFilterAndExport()
        {
            // The window runs from midnight of d to the next midnight.
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string card = Db.Key("M"), path = Db.ExportPath();
            // Two exits of one card: one leaves at d and pays 5, the other leaves at d+1h and pays
            // 0.
            Db.Scalar("insert into MonCdInOutInfoTemp (cdId, inTm, outTm, outCarNo, shouldPay, realPay, dealTag) values "
                + "(@p0, @p1, @p1, @p0, 5, 5, 1), (@p0, @p1, @p2, @p0, 5, 0, 1)", card, d, d.AddHours(1));
            // Page 1 of size 1 is expected to hold the later exit (d+1h), so exits are listed
            // newest first; total still counts both, as a long.
            DataTable page = dal.GetMonCdOutInfoTemp("", card, "", "", "", "", "", b, e, 0, "", 1, 1, out DataTable total);
            Assert.Equal(d.AddHours(1), page.Rows.Cast<DataRow>().Single()["outTm"]);
            Assert.Equal(2L, total.Rows[0][0]);
            // The 1 in the tenth argument narrows the two exits to one.
            Assert.Single(dal.GetMonCdOutInfoTemp("", card, "", "", "", "", "", b, e, 1, "", 1, 10, out total, "", 1).Rows);
            // The card also matches when passed in the sixth filter slot, because outCarNo was set
            // to the card value.
            Assert.Equal(2, dal.GetMonCdOutInfoTempOut("", card, "", "", "", card, "", b, e).Rows.Count);
            // The export returns how many rows it wrote.
            Assert.Equal(2, dal.ExportMonCdOutInfoTempOut("", card, "", "", "", "", "", b, e, path, 0, ""));
            Assert.Contains(card, Read(path));
        }

        [Fact]
        public void MonthlyEntriesFilterByHolderInEveryListAndExport()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            // The range [..10] keeps the first ten characters of the key.
            string card = Db.Key("M"), name = Db.Key("N")[..10], park = Db.Key("P"), path = Db.ExportPath();
            Db.Scalar("insert into MonCdBscInfo (cdId, name) values (@p0, @p1)", card, name);
            // An entry with no exit time, tied to the holder through MonCdBscInfo and to a park
            // through ParkID.
            Db.Scalar("insert into MonCdInOutInfoTemp (cdId, inTm, inCarNo, ParkID) values (@p0, @p1, @p0, @p2)", card, d, park);
            Assert.Single(dal.GetMonCdInInfoTemp("", card, "", "", name, "", "", b, e, "", 1, 10, out int count).Rows);
            Assert.Equal(1, count);
            Assert.Single(dal.GetMonCdInInfoTempByParkID("", "", "", "", name, "", card, b, e, "", 1, 10, park, out count).Rows);
            Assert.Single(dal.GetMonCdInInfoTempOut("", card, "", "", name, "", "", b, e).Rows);
            // A holder name that matches nothing empties the list.
            Assert.Empty(dal.GetMonCdInInfoTempOut("", card, "", "", "other", "", "", b, e).Rows);
            // An export with no matches still writes a file, but an empty one, and returns 0.
            Assert.Equal(0, dal.ExportMonCdInInfoTemp("", card, "", "", "other", "", "", b, e, path, ""));
            Assert.Equal("", Read(path));
            Assert.Equal(1, dal.ExportMonCdInInfoTemp("", card, "", "", name, "", "", b, e, path, ""));
            Assert.Contains(card, Read(path));
        }

        [Fact]
        public void MonthlyEntriesByParkReadTheHistoryForAnyOtherInfoType()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string card = Db.Key("M"), park = Db.Key("P");
            // This row goes only into the history table, with an explicit random id.
            Db.Scalar("insert into MonCdInOutInfoHis (id, cdId, inTm, ParkID) values (@p0, @p1, @p2, @p3)", Rnd.Next(1, int.MaxValue), card, d, park);
            // Info type 1 reads the history, where the row is found.
            Assert.Single(dal.GetMonCdInInfoTempByParkID("", card, "", "", "", "", "", b, e, "", 1, 10, park, out int count, 1).Rows);
            Assert.Equal(1, count);
            // The default info type reads the temp table, which has no row for this card.
            Assert.Empty(dal.GetMonCdInInfoTempByParkID("", card, "", "", "", "", "", b, e, "", 1, 10, park, out count).Rows);
        }

        [Fact]
        public void MonthlyInnerAreaEntriesExitsAndExports()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string card = Db.Key("M"), p1 = Db.ExportPath(), p2 = Db.ExportPath();
            // One row holds both entry and exit at d, so it appears in the inner-area entry and
            // exit lists alike.
            Db.Scalar("insert into MonCdInOutInAreaInfoTemp (cdId, inTm, outTm, inCarNo, outCarNo) values (@p0, @p1, @p1, @p0, @p0)", card, d);
            // The card is passed in the exit-plate slot here and in the entry-plate slot of the
            // entry list below.
            Assert.Single(dal.GetMonCdOutInAreaInfoTemp("", card, "", "", "", card, "", b, e, 0, "", 1, 10, out DataTable total).Rows);
            Assert.Equal(1L, total.Rows[0][0]);
            Assert.Single(dal.GetMonCdInInAreaInfoTemp("", card, "", "", "", "", card, b, e, "", 1, 10, out int count).Rows);
            Assert.Equal(1, count);
            Assert.Equal(1, dal.ExportMonCdOutInAreaInfoTempOut("", card, "", "", "", "", "", b, e, p1, 0, ""));
            Assert.Equal(1, dal.ExportMonCdInInAreaInfoTemp("", card, "", "", "", "", "", b, e, p2, ""));
            Assert.All(new[] { p1, p2 }, p => Assert.Contains(card, Read(p)));
        }

        [Fact]
        public void MonthlyTopUpsListExportAndDeleteOnce()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string card = Db.Key("M"), cashier = Db.Key("C")[..10], path = Db.ExportPath();
            // The insert and last_insert_id run in one batch on one connection, so the id returned
            // is this row's; the validity runs from d to d plus one month.
            int id = Convert.ToInt32(Db.Scalar("insert into MonCdAddMonInfoTemp (cdId, doTm, cashierCode, st_tm, ov_tm) "
                + "values (@p0, @p1, @p2, @p1, @p3); select last_insert_id()", card, d, cashier, d.AddMonths(1)));
            // The short overload filters by card, cashier and the top-up window only.
            Assert.Single(dal.GetMonCdAddInfoTemp(card, cashier, b, e).Rows);
            // Validity bounds from d to d plus one month take in the stored period, giving a total
            // of 1.
            dal.GetMonCdAddInfoTemp(card, "", "", "", "", "", d, d.AddMonths(1), b, e, "en", "", 1, 10, out DataTable total);
            Assert.Equal(1L, total.Rows[0][0]);
            // A start bound one day after the stored st_tm leaves the row out; null is accepted
            // for the end bound.
            Assert.Empty(dal.GetMonCdAddInfoTemp(card, "", "", "", "", "", d.AddDays(1), null, b, e, "", "", 1, 10, out total).Rows);
            // The export both writes the file and returns the rows it wrote.
            Assert.Single(dal.ExportMonCdAddInfoTemp(card, cashier, "", "", "", "", null, null, b, e, "en", path, "").Rows);
            Assert.Contains(card, Read(path));
            Assert.True(dal.DeleteMonAddInfoTemp_LY(id));
            // The second delete finds no row and returns false.
            Assert.False(dal.DeleteMonAddInfoTemp_LY(id));
        }

        [Fact]
        public void StoredValueCardsEntriesExitsTopUpsAndExports()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string card = Db.Key("A"), p1 = Db.ExportPath(), p2 = Db.ExportPath(), p3 = Db.ExportPath();
            // One stored-value record with entry and exit both at d, charged 5 and paid 3; one
            // top-up record follows on the same day.
            Db.Scalar("insert into AddMonCdConsumeInfoPersonalTemp (cdId, inTm, outTm, payMon, realPay) values (@p0, @p1, @p1, 5, 3)", card, d);
            Db.Scalar("insert into AddMonCdAddMonInfoTemp (cdId, doTm) values (@p0, @p1)", card, d);
            Assert.Single(dal.GetAddMonCdIConsumeInfoPersonalTempIn(card, "", "", "", "", "", "", b, e, 1, 10, out int count).Rows);
            Assert.Equal(1, count);
            // The 1 after the window still keeps this record, whose real payment is below the
            // charge.
            Assert.Single(dal.GetAddMonCdIConsumeInfoPersonalTempOut(card, "", "", "", "", "", "", "", b, e, 1, "en", 1, 10, out DataTable total).Rows);
            Assert.Equal(1L, total.Rows[0][0]);
            Assert.Single(dal.GetAddMonCdAddMonInfoTemp(card, "", "", "", "", "", null, null, b, e, "", 1, 10, out total).Rows);
            // The ...Out variants export to the given path and also return the exported rows.
            Assert.Single(dal.GetAddMonCdIConsumeInfoPersonalTempInOut(card, "", "", "", "", "", "", b, e, p1).Rows);
            Assert.Single(dal.GetAddMonCdIConsumeInfoPersonalTempOutOut(card, "", "", "", "", "", "", "", b, e, 0, p2).Rows);
            Assert.Single(dal.GetAddMonCdAddMonInfoTempOut(card, "", "", "", "", "", null, null, b, e, "en", p3).Rows);
            Assert.All(new[] { p1, p2, p3 }, p => Assert.Contains(card, Read(p)));
        }

        [Fact]
        public void CountCardsEntriesExitsExportsAndTopUps()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string card = Db.Key("N"), p1 = Db.ExportPath(), p2 = Db.ExportPath();
            // A single count-card row has both entry and exit at d, so it shows in the entry and
            // exit lists.
            Db.Scalar("insert into NumCdInOutInfoTemp (cdId, inTm, inCarNo, outTm, outCarNo) values (@p0, @p1, @p0, @p1, @p0)", card, d);
            Db.Scalar("insert into NumCdAddMonInfoTemp (cdId, doTm) values (@p0, @p1)", card, d);
            // Card in the seventh slot of the entry list; the ...Out variants take it in the
            // first.
            Assert.Single(dal.GetNumCdInInfoTemp("", "", "", "", "", "", card, b, e).Rows);
            Assert.Single(dal.GetNumCdInInfoTempOut(card, "", "", "", "", "", "", b, e).Rows);
            Assert.Single(dal.GetNumCdOutInfoTemp("", "", "", "", "", card, "", b, e).Rows);
            Assert.Single(dal.GetNumCdOutInfoTempOut(card, "", "", "", "", "", "", b, e).Rows);
            Assert.Equal(1, dal.ExportNumCdInInfoTemp(card, "", "", "", "", "", "", b, e, p1));
            Assert.Equal(1, dal.ExportNumCdOutInfoTemp(card, "", "", "", "", "", "", b, e, p2));
            Assert.All(new[] { p1, p2 }, p => Assert.Contains(card, Read(p)));
            Assert.Single(dal.GetNumCdAddInfoTemp(card, "", "", "", "", "", null, null, b, e, "en").Rows);
            // A window starting at the next midnight leaves out the noon top-up.
            Assert.Empty(dal.GetNumCdAddInfoTemp(card, "", "", "", "", "", null, null, e, e.AddDays(1), "").Rows);
        }

        [Fact]
        public void PassbackEventsByCardAndDeviceListsAndExport()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string card = Db.Key("P"), dev = Db.Key("D"), path = Db.ExportPath();
            // One count-card passback at the device; two monthly passbacks, one at the device and
            // one at 'x'.
            Db.Scalar("insert into NumCdPassbackInOutInfoTemp (cdId, dealTm, dealDevAdr) values (@p0, @p1, @p2)", card, d, dev);
            Db.Scalar("insert into MonCdPassbackInOutInfoTemp (cdId, dealTm, dealDevAdr) values (@p0, @p1, @p2), (@p0, @p1, 'x')", card, d, dev);
            Assert.Single(dal.GetNumCdPassbackInOutInfoTempByCdId(card, dev).Rows);
            Assert.Single(dal.GetNumCdPassbackInOutInfoTemp(card, "", "", "", "", "", "", b, e).Rows);
            Assert.Single(dal.GetMonCdPassbackInOutInfoTempByCdId(card, dev).Rows);
            // An empty device filter returns both monthly events.
            Assert.Equal(2, dal.GetMonCdPassbackInOutInfoTempByCdId(card, "").Rows.Count);
            // Page 2 of size 1 holds one row, while count reports both events.
            Assert.Single(dal.GetMonCdPassbackInOutInfoTemp(card, "", "", "", "", "", "", b, e, 2, 1, out int count).Rows);
            Assert.Equal(2, count);
            Assert.Equal(2, dal.ExportMonCdPassbackInOutInfoTemp(card, "", "", "", "", "", "", b, e, path).Rows.Count);
            Assert.Contains(card, Read(path));
        }

        [Fact]
        public void TemporaryEntriesListsWithTicketsAndExport()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string plate = Db.Key("粤"), park = Db.Key("P"), path = Db.ExportPath();
            // The temporary entry goes in through the parkCharges DAL, with the plate also used as
            // the card id.
            Assert.True(new parkCharges.TmpCdInOutInfoTemp().Add(new M.TmpCdInOutInfoTemp { cd_id = plate, inCarNo = plate, serialNum = Db.Key("S"), inTm = d, parkId = park }));
            // A ticket with the same plate that enters a minute after the card; only the
            // ...WithTck list counts it.
            Db.Scalar("insert into TckBargainInfoTemp (tckCode, inTm, inCarNo) values (@p0, @p1, @p2)", Db.Key("T"), d.AddMinutes(1), plate);
            Assert.Single(dal.GetTmpCdInInfoTemp("", plate, "", "", "", 0, b, e, 1, 10, out int count).Rows);
            Assert.Equal(1, count);
            Assert.Single(dal.GetTmpCdInInfoTempByParkID("", "", "", plate, "", 0, b, e, 1, 10, park, out count).Rows);
            Assert.Single(dal.GetTmpCdInInfoTemp_ZT("", plate, "", "", "", 0, b, e).Rows);
            Assert.Single(dal.GetTmpCdInInfoTempExport("", plate, "", "", "", 0, b, e, 1, 10).Rows);
            // Two rows: the card entry plus the ticket.
            Assert.Equal(2, dal.GetTmpCdInInfoTempExportWithTck("", "", "", plate, "", 0, b, e, 1, 10).Rows.Count);
            Assert.Single(dal.GetTmpCdInInfoTempOut("", plate, "", "", "", 0, b, e, path).Rows);
            Assert.Contains(plate, Read(path));
        }

        [Fact]
        public void TemporaryEntriesOfTheHistoryAndOfInnerAreas()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string card = Db.Key("T"), park = Db.Key("P");
            // A history row with a park, and an inner-area temp row, both for the same card.
            Db.Scalar("insert into TmpCdInOutInfoHis (cd_id, inTm, ParkID) values (@p0, @p1, @p2)", card, d, park);
            Db.Scalar("insert into TmpCdInOutInAreaInfoTemp (cd_id, inTm) values (@p0, @p1)", card, d);
            // Info type 2 reads the history; the default reads the temp table, which holds nothing
            // for this card.
            Assert.Single(dal.GetTmpCdInInfoTempByParkID("", card, "", "", "", 0, b, e, 1, 10, park, out int count, 2).Rows);
            Assert.Empty(dal.GetTmpCdInInfoTempByParkID("", card, "", "", "", 0, b, e, 1, 10, park, out count).Rows);
            Assert.Single(dal.GetTmpCdInAreaTemp("", card, "", "", "", 0, b, e, 1, 10, out count).Rows);
            Assert.Equal(1, count);
            Assert.Single(dal.GetTmpCdInAreaTempExport("", card, "", "", "", 0, b, e, 1, 10).Rows);
            Assert.Single(dal.GetTmpCdInAreaTempExportWithTck("", card, "", "", "", 0, b, e, 1, 10).Rows);
        }

        /// <summary>Two exits of one card on day d: paid in full after 10 minutes, and paid short after 90, marked abnormal.</summary>
        private static string[] Exits(DateTime d, string card, string park)
        {
            // Two separate serial values, one for each exit.
            string[] serials = { Db.Key("S"), Db.Key("S") };
            // Both rows are charged 5; the first pays 5 with payTag 1, stay 10 and abnormal 0, the
            // second pays 2 with payTag 0, stay 90 and abnormal 1.
            Db.Scalar("insert into TmpCdInOutInfoTemp (cd_id, serialNum, inTm, outTm, outCarNo, shouldPay, realPay, payTag, leaveTm, abnormal, ParkID, dealTag)"
                + " values (@p0, @p1, @p2, @p2, @p0, 5, 5, 1, 10, 0, @p3, 1), (@p0, @p4, @p2, @p5, @p0, 5, 2, 0, 90, 1, @p3, 1)",
                card, serials[0], d, park, serials[1], d.AddHours(1));
            return serials;
        }

        [Fact]
        public void TemporaryExitsPageByPayStateStayAndPark()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string card = Db.Key("T"), park = Db.Key("P");
            Exits(d, card, park);
            // With -1 in the thirteenth argument and the park given, both exits come back and the
            // second table's total is 2.
            DataSet all = dal.GetTmpCdOutInfoTemp("", card, "", "", "", b, e, 0, 0, "", 1, 10, -1, 0, park, 1);
            Assert.Equal(2, all.Tables[0].Rows.Count);
            Assert.Equal(2L, all.Tables[1].Rows[0][0]);
            // The pair 1, 1 after the window together with 0 and 60 at the end matches neither
            // exit.
            Assert.Empty(dal.GetTmpCdOutInfoTemp("", card, "", "", "", b, e, 1, 1, "", 1, 10, 0, 60).Tables[0].Rows);
            // Setting the thirteenth argument to 1 instead of -1 keeps one of the two exits.
            Assert.Single(dal.GetTmpCdOutInfoTemp("", card, "", "", "", b, e, 0, 0, "", 1, 10, 1, 0).Tables[0].Rows);
            Assert.Single(dal.GetTmpCdOutInfoTemp("", card, "", "", "", b, e, 1, 1, "", 1, 10, -1, 0).Tables[0].Rows);
            // A park value no row carries empties the list.
            Assert.Empty(dal.GetTmpCdOutInfoTemp("", card, "", "", "", b, e, 0, 0, "", 1, 10, -1, 0, Db.Key()).Tables[0].Rows);
            // Page 2 of size 1 holds one row; the total still counts both.
            Assert.Single(dal.GetTmpCdOutInfoTemp_ZT("", card, "", "", "", b, e, 0, 0, "", 2, 1, out DataTable total).Rows);
            Assert.Equal(2L, total.Rows[0][0]);
            // The card is also matched in the fifth slot, as outCarNo equals the card value.
            Assert.Equal(2, dal.GetTmpCdOutInfoTempOut_ZT("", card, "", "", card, b, e, 0).Rows.Count);
        }

        [Fact]
        public void TemporaryExitsExportsWithTicketsAndDeleteOnce()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string card = Db.Key("T"), p1 = Db.ExportPath(), p2 = Db.ExportPath();
            // An empty park value is stored on both exits.
            string[] serials = Exits(d, card, "");
            // A ticket exit on d whose plate equals the card value, so the ticket lists pick it
            // up.
            Db.Scalar("insert into TckBargainInfoTemp (tckCode, outTm, outCarNo) values (@p0, @p1, @p2)", Db.Key("T"), d, card);
            Assert.Equal(2, dal.GetTmpCdOutInfoTempExport("", card, "", "", "", b, e, 0, 0, "", 1, 10, -1, 0).Tables[0].Rows.Count);
            // The ticket adds a third row to the two card exits.
            Assert.Equal(3, dal.GetTmpCdOutInfoTempExportWhithTck("", "", "", "", card, b, e, 0, 0, "", 1, 10, -1, 0).Tables[0].Rows.Count);
            // The final 1 narrows the export to one exit.
            Assert.Single(dal.GetTmpCdOutInfoTempOut("", card, "", "", "", b, e, 0, p1, 1).Rows);
            Assert.Equal(2, dal.GetTmpCdOutInfoTempOut_HFH("", card, "", "", "", b, e, 0, p2).Rows.Count);
            Assert.All(new[] { p1, p2 }, p => Assert.Contains(card, Read(p)));
            Assert.True(dal.DeleteTmpCdOutInfoTempOut_LY(serials[0]));
            // Once the serial is deleted, a second delete finds nothing and returns false.
            Assert.False(dal.DeleteTmpCdOutInfoTempOut_LY(serials[0]));
        }

        [Fact]
        public void TemporaryInnerAreaExitsAndExports()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string card = Db.Key("T");
            // Two inner-area exits at d, both charged 5: one paid in full, one paid 1 and marked
            // abnormal.
            Db.Scalar("insert into TmpCdInOutInAreaInfoTemp (cd_id, outTm, shouldPay, realPay, abnormal) values (@p0, @p1, 5, 5, 0), (@p0, @p1, 5, 1, 1)", card, d);
            DataSet ds = dal.GetTmpCdOutAreaTemp("", card, "", "", "", b, e, 0, 0, "", 1, 10, -1, 0);
            Assert.Equal(2, ds.Tables[0].Rows.Count);
            Assert.Equal(2L, ds.Tables[1].Rows[0][0]);
            // The pair 0, 1 after the window keeps one of the two.
            Assert.Single(dal.GetTmpCdOutAreaTempExport("", card, "", "", "", b, e, 0, 1, "", 1, 10, -1, 0).Tables[0].Rows);
            Assert.Equal(2, dal.GetTmpCdOutAreaTempExportWithTck("", card, "", "", "", b, e, 0, 0, "", 1, 10, -1, 0).Tables[0].Rows.Count);
        }

        [Fact]
        public void GateOpeningsAndShiftHandOversPageByOperator()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string user = Db.Key("U");
            // Two forced openings by the user at devices d1 and d2, and one shift hand-over at
            // pc1.
            Db.Scalar("insert into ForceOpenBanister (userCode, devAdr, openTm) values (@p0, 'd1', @p1), (@p0, 'd2', @p1)", user, d);
            Db.Scalar("insert into ChgeUserInfo (userCode, pcAdr, chgeTm) values (@p0, 'pc1', @p1)", user, d);
            // Page 1 of size 1 holds one opening, and the second table reports 2.
            DataSet gates = dal.GetGateRecord(b, e, user, "", 1, 1);
            Assert.Single(gates.Tables[0].Rows);
            Assert.Equal(2L, gates.Tables[1].Rows[0][0]);
            Assert.Single(dal.GetGateRecord(b, e, user, "d2", 1, 10).Tables[0].Rows);
            Assert.Single(dal.GetClassRecord(b, e, user, "pc1", 1, 10).Tables[0].Rows);
            Assert.Empty(dal.GetClassRecord(b, e, user, "pc2", 1, 10).Tables[0].Rows);
        }

        [Fact]
        public void DailyStatisticsPageNewestDayFirst()
        {
            // Next(1, 100000) gives 1 to 99999 minutes, about 69 days at most, so the day lies
            // just before the end of year 9999 and sorts ahead of ordinary rows on a newest-first
            // page.
            DateTime day = new DateTime(9999, 12, 31).AddMinutes(-Rnd.Next(1, 100000));
            Db.Scalar("insert into DayStatInfo (statTm, empCode) values (@p0, 'u1')", day);
            DataSet ds = dal.GetDailyRecord(1, 1000);
            Assert.Contains(ds.Tables[0].Rows.Cast<DataRow>(), r => (DateTime)r["statTm"] == day);
            // The total covers all statistics rows, so it can exceed the page of up to 1000.
            Assert.True(Convert.ToInt32(ds.Tables[1].Rows[0][0]) >= ds.Tables[0].Rows.Count);
        }

        [Fact]
        public void LocalCouponsByKindAndUse()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            // c1 is a 30-minute coupon priced 0 with StatTag 1; c2 is priced 5 with no time and
            // StatTag 0.
            Db.Scalar("insert into CouponBargainInfoTemp (tckCode, DealTime, Time, Price, StatTag) values ('c1', @p0, 30, 0, 1), ('c2', @p0, 0, 5, 0)", d);
            Assert.Equal(2, dal.LocalCouponRecord(1, 10, 0, -1, b, e).Tables[0].Rows.Count);
            // Kind 1 keeps c1 alone, state 0 keeps c2 alone, and kind 2 with state 1 matches
            // neither row.
            Assert.Equal("c1", dal.LocalCouponRecord(1, 10, 1, -1, b, e).Tables[0].Rows.Cast<DataRow>().Single()["tckCode"]);
            Assert.Equal("c2", dal.LocalCouponRecord(1, 10, 0, 0, b, e).Tables[0].Rows.Cast<DataRow>().Single()["tckCode"]);
            Assert.Empty(dal.LocalCouponRecord(1, 10, 2, 1, b, e).Tables[0].Rows);
        }

        [Fact]
        public void CardAuthorisationsListAndReport()
        {
            DateTime d = Day();
            string user = Db.Key("U"), room = Db.Key("R");
            // Two authorisations of card c1 under the user: 'in' in the given room and 'out' in
            // room r2.
            Db.Scalar("insert into CardImpowerInfo (OpreateType, CardCode, CheckInTm, AddMsg, RoomNo) values ('in', 'c1', @p0, @p1, @p2), ('out', 'c1', @p0, @p1, 'r2')", d, user, room);
            // An empty type and null bounds leave both rows.
            Assert.Equal(2, dal.GetCardInPowerInfo("", user, null, null, null, null).Rows.Count);
            Assert.Single(dal.GetCardInPowerInfo("in", user, d.Date, d.Date.AddDays(1), null, null).Rows);
            Assert.Single(dal.GetReportCardInPowerInfo("", user, d.Date, d.Date.AddDays(1), room).Rows);
            // A start bound one day after d leaves the row out; null is accepted for the end
            // bound.
            Assert.Empty(dal.GetReportCardInPowerInfo("", user, d.AddDays(1), null, room).Rows);
        }

        [Fact]
        public void VipEntriesAndExitsByHolderAndPayment()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string card = Db.Key("V");
            // Two VIP visits of one card: Li paid 5 of 5, Wu paid 0 of 5.
            Db.Scalar("insert into VIPCdDealInfoTemp (cdId, name, inTm, outTm, shouldPay, realPay) values (@p0, 'Li', @p1, @p1, 5, 5), (@p0, 'Wu', @p1, @p1, 5, 0)", card, d);
            Assert.Equal(2, dal.GetVIPCdInInfoTemp(card, "", "", b, e).Rows.Count);
            Assert.Single(dal.GetVIPCdInInfoTemp(card, "", "Li", b, e).Rows);
            // The arguments 1, -1 put Wu's unpaid visit first; 0, 1 keep only Li's paid visit.
            Assert.Equal("Wu", dal.GetVIPCdOutInfoTemp(card, "", "", "", b, e, 1, -1).Rows[0]["name"]);
            Assert.Equal("Li", dal.GetVIPCdOutInfoTemp(card, "", "", "", b, e, 0, 1).Rows.Cast<DataRow>().Single()["name"]);
        }

        [Fact]
        public void CitizenCardEntriesAndExitsByLane()
        {
            DateTime d = Day(), b = d.Date, e = b.AddDays(1);
            string dev = Db.Key("D"), lane = Db.Key("L")[..10];
            // The lane filter is given as the device name; the records carry only the device
            // address.
            Db.Scalar("insert into DevConnDevInfo (devAdr, devName) values (@p0, @p1)", dev, lane);
            Db.Scalar("insert into CitizenInOutInfoTemp (cd_id, inTm, inDevAdr, outTm, outDevAdr, shouldPay, realPay) values ('c', @p0, @p1, @p0, @p1, 5, 5), ('c', @p0, @p1, @p0, @p1, 5, 0)", d, dev);
            // Page size 1 gives one row while count reports both entries.
            Assert.Single(dal.GetCitizenCdInInfoTemp(lane, b, e, 1, 1, out int count).Rows);
            Assert.Equal(2, count);
            // Arguments 1, -1 and 0, 1 each keep one of the two exits, the total reporting 1.
            Assert.Single(dal.GetCitizenCdOutInfoTemp(lane, "", b, e, 1, -1, 1, 10, out DataTable total).Rows);
            Assert.Equal(1L, total.Rows[0][0]);
            Assert.Single(dal.GetCitizenCdOutInfoTemp(lane, "", b, e, 0, 1, 1, 10, out total).Rows);
        }

        [Fact]
        public void AnotherCouponTradesAndFreeTimeByPlateAndPark()
        {
            // The query goes in as JSON carrying the plate under car_no; the plate keeps its first
            // eight characters.
            string plate = Db.Key("粤")[..8], park = Db.Key("P"), json = "{\"car_no\":\"" + plate + "\"}";
            // Two trades for the plate: one at the park with status 1, one at park p2 with status
            // 0.
            Db.Scalar("insert into T_Trade_CouponInfo (car_no, parkId, MerchantName, status) values (@p0, @p1, 'm1', 1), (@p0, 'p2', 'm2', 0)", plate, park);
            Db.Scalar("insert into T_Trade_CouponInfo_LTFreeInfo (LTFreeID, Car_no, ParkId) values (@p0, @p1, @p2)", Db.Key("F"), plate, park);
            // Page size 1 gives one row while count reports both trades.
            Assert.Single(dal.T_Trade_Couponinfo(json, 1, 1, out int count).Tables[0].Rows);
            Assert.Equal(2, count);
            Assert.Single(dal.T_Trade_CouponinfoByParkID(json, 1, 10, park, out count).Tables[0].Rows);
            // Status 0 keeps only the trade at p2, whose merchant is m2.
            Assert.Equal("m2", dal.T_Trade_Couponinfo(json, null, null, "", 0, 1, 10, out count).Tables[0].Rows[0]["MerchantName"]);
            Assert.Equal(1, count);
            Assert.Single(dal.T_Trade_Couponinfo_LTFreeinfo(json, 1, 10, out count).Tables[0].Rows);
            // The free-time row belongs to the test's own park, so p2 finds nothing.
            Assert.Empty(dal.T_Trade_Couponinfo_LTFreeinfoByParkID(json, 1, 10, "p2", out count).Tables[0].Rows);
        }
    }

    public class NowTckDealSqlHandleTests
    {
        private readonly NowTckDealSqlHandle dal = new NowTckDealSqlHandle();

        [Fact]
        public void TicketEntriesPageByStateAndExport()
        {
            DateTime d = NowCdDealSqlHandleTests.Day(), b = d.Date, e = b.AddDays(1);
            string tck = Db.Key("T"), path = Db.ExportPath();
            // Two entries under one ticket code: car c1 with dealTag 0 and c2 with dealTag 1.
            Db.Scalar("insert into TckBargainInfoTemp (tckCode, inTm, inCarNo, dealTag) values (@p0, @p1, 'c1', 0), (@p0, @p1, 'c2', 1)", tck, d);
            Assert.Single(dal.GetTckBargainInInfoTemp(tck, "", "", b, e, "", 1, 1, out int count).Rows);
            Assert.Equal(2, count);
            // With state "1" the first row is c1, the one with dealTag 0.
            Assert.Equal("c1", dal.GetTckBargainInInfoTemp(tck, "", "", b, e, "1", 1, 10, out count).Rows[0]["inCarNo"]);
            // The second argument filters by car, keeping c2.
            Assert.Single(dal.GetTckBargainInInfoTemp(tck, "c2", "", b, e, "", 1, 10, out count).Rows);
            Assert.Equal(2, dal.ExportTckBargainInInfoTemp(tck, "", b, e, path).Rows.Count);
            Assert.Contains(tck, NowCdDealSqlHandleTests.Read(path));
        }

        [Fact]
        public void TicketExitsByChargeAndExportAndAllCodes()
        {
            DateTime d = NowCdDealSqlHandleTests.Day(), b = d.Date, e = b.AddDays(1);
            string tck = Db.Key("T"), path = Db.ExportPath();
            // Two exits of one ticket, both charged 5: one paid 5, one paid 1.
            Db.Scalar("insert into TckBargainInfoTemp (tckCode, outTm, shouldPay, realPay) values (@p0, @p1, 5, 5), (@p0, @p1, 5, 1)", tck, d);
            Assert.Equal(2, dal.GetTckBargainOutInfoTemp(tck, "", "", b, e, 0).Rows.Count);
            // A charge filter of 1 keeps one of the two exits.
            Assert.Single(dal.GetTckBargainOutInfoTemp(tck, "", "", b, e, 1).Rows);
            Assert.Single(dal.ExportTckBargainOutInfoTemp(tck, "", "", b, e, 1, path).Rows);
            Assert.Contains(tck, NowCdDealSqlHandleTests.Read(path));
            // The full list of codes includes this ticket's code.
            Assert.Contains(dal.GetAllTckCode().Rows.Cast<DataRow>(), r => tck.Equals(r["tckCode"]));
        }
    }

    public class NowUserIOViewHandleTests
    {
        private readonly NowUserIOViewHandle dal = new NowUserIOViewHandle();

        private static string[] Names(DataTable t)
        {
            // Returns the first column of every row as text.
            return t.Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
        }

        [Fact]
        public void DevicePickersListEntryAndExitDevicesThenABlank()
        {
            string entry = Db.Key("I"), exit = Db.Key("O");
            // The entry device is tagged 出票机 and the exit device 验票机; each name equals its
            // address.
            Db.Scalar("insert into DevConnDevInfo (devAdr, devName, devTag) values (@p0, @p0, '出票机'), (@p1, @p1, '验票机')", entry, exit);
            string[] ins = Names(dal.GetInDev()), outs = Names(dal.GetOutDev());
            Assert.Contains(entry, ins);
            Assert.DoesNotContain(exit, ins);
            Assert.Contains(exit, outs);
            // The picker ends with a blank entry.
            Assert.Equal("", ins.Last());
        }

        [Fact]
        public void CardTypePickersAddTheFixedTypes()
        {
            string kind = Db.Key("K");
            Db.Scalar("insert into MonCdKdInfo (name) values (@p0)", kind);
            string[] all = Names(dal.GetCardType()), monthly = Names(dal.GetMonCardType());
            Assert.Contains(kind, all);
            // After the stored kinds come 临时卡 and 授权月卡, then a blank.
            Assert.Equal(new[] { "临时卡", "授权月卡", "" }, all.TakeLast(3));
            Assert.Contains(kind, monthly);
            // The monthly picker leaves out 临时卡.
            Assert.DoesNotContain("临时卡", monthly);
            Assert.Equal("", monthly.Last());
        }

        /// <summary>Two cards authorised in one room; only the first has entered the car park.</summary>
        private static UserInOutView Room(out string used, out string unused)
        {
            // The room value keeps its first ten characters.
            string room = Db.Key("R")[..10];
            used = Db.Key("C");
            unused = Db.Key("C");
            // Both cards are checked in at the current time, so the query needs no time bounds.
            Db.Scalar("insert into CardImpowerInfo (OpreateType, CardCode, RoomNo, CheckInTm) values ('in', @p0, @p2, NOW()), ('in', @p1, @p2, NOW())", used, unused, room);
            // Only the first card gets a temporary entry, charged 5 and paid 2.
            Db.Scalar("insert into TmpCdInOutInfoTemp (cd_id, inTm, shouldPay, realPay) values (@p0, NOW(), 5, 2)", used);
            // The query asks for rows 1 to 10 of the room.
            return new UserInOutView { RoomNo = room, StartIndex = 1, EndIndex = 10 };
        }

        [Fact]
        public void UnusedCardsAreTheAuthorisedCardsWithoutRecords()
        {
            UserInOutView query = Room(out string used, out string unused);
            DataTable total = null;
            // Only the card without an entry record comes back; the total is returned through ref.
            Assert.Equal(unused, dal.GetCardImp(query, ref total).Rows.Cast<DataRow>().Single()["CardCode"]);
            Assert.Equal(1L, total.Rows[0][0]);
            // No card in the room has an 'out' authorisation, so the list empties.
            query.CheckIn = "out";
            Assert.Empty(dal.GetCardImp(query, ref total).Rows);
        }

        [Fact]
        public void UsedCardsInOutRecordsFilterByBalance()
        {
            UserInOutView query = Room(out string used, out string unused);
            DataTable total = null;
            // With Balance set, the used card's entry, which paid 2 of 5, is returned.
            query.Balance = true;
            Assert.Equal(used, dal.GetInOutInfo(query, ref total).Rows.Cast<DataRow>().Single()["cd_id"]);
            Assert.Equal(1L, total.Rows[0][0]);
            // Filtering by the unused card's code finds no entry records.
            query.CarNo = unused;
            Assert.Empty(dal.GetInOutInfo(query, ref total).Rows);
        }

        [Fact]
        public void MonthlyCardsByHolderAndMakeTime()
        {
            string card = Db.Key("M"), maker = Db.Key("U")[..10];
            // The card is made at the current time by the maker; the window below spans an hour
            // either side.
            Db.Scalar("insert into MonCdBscInfo (cdId, name, phone, CTime, addMonUserCode) values (@p0, 'Li', '139', NOW(), @p1)", card, maker);
            var query = new UserInOutView { CarNo = card, Name = "Li", MakeCardUser = maker, MakeCardTmBgn = DateTime.Now.AddHours(-1), MakeCardTmEnd = DateTime.Now.AddHours(1) };
            Assert.Single(dal.GetMonBasInfo(query).Rows);
            // A phone number that differs from the stored '139' empties the list.
            query.Phone = "138";
            Assert.Empty(dal.GetMonBasInfo(query).Rows);
        }
    }

    public class NowDealPhotoSqlHandleTests
    {
        /// <summary>The day of the records in these tests; their plates and keys are their own.</summary>
        internal static readonly DateTime Day = new DateTime(2003, 5, 7, 8, 0, 0), End = Day.AddDays(1), Out = Day.AddHours(2);

        private readonly NowDealPhotoSqlHandle handle = new NowDealPhotoSqlHandle();

        /// <summary>A device; Item1 its address, Item2 its name.</summary>
        internal static Tuple<string, string> Dev()
        {
            // Both values are ten characters long; the device row is inserted before returning.
            Tuple<string, string> d = Tuple.Create(Db.Key("A", 10), Db.Key("N", 10));
            Db.Insert("DevConnDevInfo", "devAdr, devName", d.Item1, d.Item2);
            return d;
        }

        [Fact]
        public void MonthlyCardListsFilterByPlateOwnerAndAbnormalMark()
        {
            string card = Db.Key("M"), plate = Db.Key("粤"), name = Db.Key("N");
            // The holder lives at A栋1号, so the address prefix A栋 matches.
            Db.Insert("MonCdBscInfo", "cdId, name, uAddr", card, name, "A栋1号");
            // An open entry (dealTag 0) and an exited one (dealTag 1) for the card; the entry list
            // returns only one holder row.
            Db.Insert("MonCdInOutInfoTemp", "cdId, inCarNo, inTm, dealTag", card, plate, Day, 0);
            Db.Insert("MonCdInOutInfoTemp", "cdId, inCarNo, outCarNo, inTm, outTm, dealTag", card, plate, plate, Day, Out, 1);
            // Three inner-area entries: one marked abnormal, one plain, one exited.
            Db.Insert("MonCdInOutInAreaInfoTemp", "cdId, inCarNo, inTm, abnormal", card, plate, Day, 1);
            Db.Insert("MonCdInOutInAreaInfoTemp", "cdId, inCarNo, inTm", card, plate, Day);
            Db.Insert("MonCdInOutInAreaInfoTemp", "cdId, inCarNo, inTm, outTm, dealTag", card, plate, Day, Out, 1);
            Db.Insert("MonCdPassbackInOutInfoTemp", "cdId, dealCarNo, dealTm", card, plate, Day);
            Assert.Equal(new[] { name }, Db.Column(handle.GetMonCdInPhotoInfo("", Day, End, plate, "A栋", name), "name"));
            Assert.Empty(handle.GetMonCdInPhotoInfo("", Day, End, plate, "", Db.Key()).Rows);
            // Abnormal filter 1 keeps one row; 0 returns two.
            Assert.Single(handle.GetMonCdInInAreaPhotoInfo("", Day, End, plate, "", name, 1).Rows);
            Assert.Equal(2, handle.GetMonCdInInAreaPhotoInfo("", Day, End, plate, "", "", 0).Rows.Count);
            Assert.Single(handle.GetMonCdOutPhotoInfo("", Day, End, "", Day, End, "", name, plate).Rows);
            Assert.Single(handle.GetMonCdOutPhotoInAreaInfo("", Day, End, "", Day, End, "", "", plate).Rows);
            // Passbacks are matched by plate and the result carries it in dealCarNo.
            Assert.Equal(new[] { plate }, Db.Column(handle.GetMonCdPassbackPhotoInfo("", Day, End, plate, "", name), "dealCarNo"));
        }

        [Fact]
        public void TemporaryCardListsAndExportsByDevice()
        {
            Tuple<string, string> d = Dev();
            string plate = Db.Key("粤", 10), card = Db.Key("C", 10), tck = Db.Key("T", 10);
            // An open and an exited temporary entry at the device, plus a ticket entry and two
            // inner-area rows for the same plate.
            Db.Insert("TmpCdInOutInfoTemp", "cd_id, inCarNo, inTm, inDevAdr", card, plate, Day, d.Item1);
            Db.Insert("TmpCdInOutInfoTemp", "cd_id, inCarNo, outCarNo, inTm, outTm, inDevAdr, outDevAdr, dealTag", card, plate, plate, Day, Out, d.Item1, d.Item1, 1);
            Db.Insert("TckBargainInfoTemp", "tckCode, inCarNo, inTm, inDevAdr", tck, plate, Day, d.Item1);
            Db.Insert("TmpCdInOutInAreaInfoTemp", "cd_id, inCarNo, inTm, abnormal", card, plate, Day, 1);
            Db.Insert("TmpCdInOutInAreaInfoTemp", "cd_id, inCarNo, outCarNo, inTm, outTm, dealTag", card, plate, plate, Day, Out, 1);
            // The entry list is filtered by the device's name, not its address.
            Assert.Single(handle.GetTmpCdInPhotoInfo(d.Item2, Day, End, plate, card).Rows);
            Assert.Equal(new[] { card }, Db.Column(handle.GetTmpCdInPhotoInfoExport(d.Item2, Day, End, "", ""), "cd_id"));
            // The ticket's code is expected to come back in the cd_id column, after the card.
            Assert.Equal(new[] { card, tck }, Db.Column(handle.GetTmpCdInPhotoInfoExportWithTck(d.Item2, Day, End, plate, ""), "cd_id"));
            Assert.Single(handle.GetTmpCdInPhotoInAreaInfo("", Day, End, plate, 1, card).Rows);
            Assert.Single(handle.GetTmpCdOutPhotoInfo(d.Item2, Day, End, d.Item2, Day, End, plate, card).Rows);
            Assert.Single(handle.GetTmpCdOutPhotoInAreaInfo("", Day, End, "", Day, End, plate, card).Rows);
            // The device's name in both the entry and exit slots is expected to yield two rows.
            Assert.Equal(2, handle.GetTmpCdOutAllPhotoInfo(d.Item2, Day, End, d.Item2, Day, End).Rows.Count);
        }

        [Fact]
        public void TicketListsByCode()
        {
            string tck = Db.Key("T");
            Db.Insert("TckBargainInfoTemp", "tckCode, inTm", tck, Day);
            Db.Insert("TckBargainInfoTemp", "tckCode, inTm, outTm, dealTag", tck, Day, Out, 1);
            Assert.Single(handle.GetTckBargainInPhotoInfo("", Day, End, "", tck).Rows);
            // The exit list returns only the exited record, at Out.
            Assert.Equal(Out, handle.GetTckBargainOutPhotoInfo("", Day, End, "", Day, End, tck).Rows.Cast<DataRow>().Single()["outTm"]);
        }

        [Fact]
        public void PersonalMonthlyCardListsByDevice()
        {
            Tuple<string, string> d = Dev();
            Db.Insert("AddMonCdConsumeInfoPersonalTemp", "cdId, inTm, inDevAdr", "p1", Day, d.Item1);
            Db.Insert("AddMonCdConsumeInfoPersonalTemp", "cdId, inTm, outTm, inDevAdr, outDevAdr, dealTag", "p2", Day, Out, d.Item1, d.Item1, 1);
            // The entry list returns p1, which has no exit; the exit list returns p2.
            Assert.Equal(new[] { "p1" }, Db.Column(handle.GetAddMonCdPersonalTmpInPhotoInfo(d.Item2, Day, End, ""), "cdId"));
            Assert.Equal(new[] { "p2" }, Db.Column(handle.GetAddMonCdPersonalTmOutPhotoInfo(d.Item2, Day, End, d.Item2, Day, End), "cdId"));
        }

        [Fact]
        public void CountCardListsByOwnerOperatorAndPlate()
        {
            string card = Db.Key("N"), plate = Db.Key("粤"), user = Db.Key("U", 10);
            Db.Insert("NumCdBscInfo", "cdId, name, uAddr", card, "王五", "B栋");
            Db.Insert("NumCdInOutInfoTemp", "cdId, inCarNo, inTm", card, plate, Day);
            Db.Insert("NumCdInOutInfoTemp", "cdId, inCarNo, inTm, outTm, outUserCode, dealTag", card, plate, Day, Out, user, 1);
            Db.Insert("NumCdPassbackInOutInfoTemp", "cdId, dealCarNo, dealTm", card, plate, Day);
            // The address prefix B and the name fragment 王 both match the stored holder.
            Assert.Equal(new[] { "B栋" }, Db.Column(handle.GetNumCdInPhotoInfo("", Day, End, plate, "B", "王"), "uAddr"));
            Assert.Single(handle.GetNumCdOutPhotoInfo("", Day, End, "", Day, End, user, "", "王五", plate).Rows);
            // An exit operator with no records empties the list.
            Assert.Empty(handle.GetNumCdOutPhotoInfo("", Day, End, "", Day, End, Db.Key("U", 10), "", "", plate).Rows);
            Assert.Single(handle.GetNumCdPassbackPhotoInfo("", Day, End, plate, "", "").Rows);
        }

        [Fact]
        public void VipListsByHolderAndOperator()
        {
            string name = Db.Key("V"), user = Db.Key("U", 10);
            Db.Insert("VIPCdDealInfoTemp", "cdId, name, inTm", "v1", name, Day);
            Db.Insert("VIPCdDealInfoTemp", "cdId, name, inTm, outTm, outUserCode, dealTag", "v2", name, Day, Out, user, 1);
            Assert.Equal(new[] { "v1" }, Db.Column(handle.GetVIPCdInPhotoInfo("", Day, End, name), "cdId"));
            Assert.Equal(new[] { "v2" }, Db.Column(handle.GetVIPCdOutPhotoInfo("", Day, End, "", Day, End, user, name), "cdId"));
        }

        [Fact]
        public void UpdatesSetTheCardIdBySerialNumber()
        {
            string serial = Db.Key("S"), card = Db.Key("C", 10), plate = Db.Key("粤");
            Db.Insert("TmpCdInOutInfoTemp", "serialNum, inCarNo, inTm", serial, plate, Day);
            Db.Insert("TmpCdInOutInAreaInfoTemp", "serialNum, inCarNo, inTm", serial, plate, Day);
            // Each update reports one changed row, found by serial number.
            Assert.Equal(1, handle.UpdateTmpInCarNoInfo(serial, card));
            Assert.Equal(1, handle.UpdateTmpInInareaInfo(serial, card));
            // After the update the card value finds both rows.
            Assert.Single(handle.GetTmpCdInPhotoInfo("", Day, End, plate, card).Rows);
            Assert.Single(handle.GetTmpCdInPhotoInAreaInfo("", Day, End, plate, 0, card).Rows);
            // A serial with no row changes nothing and returns 0.
            Assert.Equal(0, handle.UpdateTmpInCarNoInfo(Db.Key(), card));
        }
    }

    public class NowDealPhotoSqlHandleClientTests
    {
        /// <summary>
        /// Reuses the fixed day, end and exit time of NowDealPhotoSqlHandleTests.
        /// </summary>
        private static readonly DateTime Day = NowDealPhotoSqlHandleTests.Day, End = NowDealPhotoSqlHandleTests.End, Out = NowDealPhotoSqlHandleTests.Out;

        private readonly NowDealPhotoSqlHandleClient handle = new NowDealPhotoSqlHandleClient();

        [Fact]
        public void MonthlyCarsByChargeTagAndExitOperator()
        {
            Tuple<string, string> d = NowDealPhotoSqlHandleTests.Dev();
            string user = Db.Key("U", 10);
            Db.Insert("MonCdInOutInfoTemp", "cdId, inTm, inDevAdr", "m1", Day, d.Item1);
            Db.Insert("MonCdInOutInfoTemp", "cdId, inTm, inDevAdr, payTag", "m2", Day, d.Item1, 1);
            Db.Insert("MonCdInOutInfoTemp", "cdId, inTm, outTm, inDevAdr, outUserCode, dealTag", "m3", Day, Out, d.Item1, user, 1);
            // Charge tag 0 returns both open entries; sorting descending makes the check
            // independent of row order.
            Assert.Equal(new[] { "m2", "m1" }, Db.Column(handle.GetMonCdInPhotoInfo(d.Item2, Day, End, "", "", "", 0), "cdId").OrderByDescending(c => c));
            // Tag 1 keeps only m2, which has payTag 1.
            Assert.Equal(new[] { "m2" }, Db.Column(handle.GetMonCdInPhotoInfo(d.Item2, Day, End, "", "", "", 1), "cdId"));
            Assert.Equal(new[] { "m3" }, Db.Column(handle.GetMonCdOutPhotoInfo(d.Item2, Day, End, "", Day, End), "cdId"));
            Assert.Single(handle.GetMonCdOutPhotoInfo(d.Item2, Day, End, "", Day, End, user, "en").Rows);
            // An operator with no exits empties the list; "zh-TW" is accepted as a language.
            Assert.Empty(handle.GetMonCdOutPhotoInfo(d.Item2, Day, End, "", Day, End, "x", "zh-TW").Rows);
        }

        [Fact]
        public void TemporaryPlatesByTagWithPagesAndExits()
        {
            Tuple<string, string> d = NowDealPhotoSqlHandleTests.Dev();
            string park = Db.Key("P");
            Db.Insert("TmpCdInOutInfoTemp", "cd_id, inCarNo, inTm, inDevAdr, ParkID", "t1", "粤A1", Day, d.Item1, park);
            Db.Insert("TmpCdInOutInfoTemp", "cd_id, inCarNo, inTm, inDevAdr, ParkID, payTag", "t2", "粤A2", Day.AddMinutes(1), d.Item1, park, 1);
            Db.Insert("TmpCdInOutInfoTemp", "cd_id, inTm, outTm, inDevAdr, outDevAdr, dealTag, ParkID", "t3", Day, Out, d.Item1, d.Item1, 1, park);
            Db.Insert("MonCdInOutInfoTemp", "cdId, inTm, inDevAdr, payTag", "m1", Day, d.Item1, 1);
            // An entry in a table whose name differs by one letter, read only with tag 4.
            Db.Insert("TmpCdInOutInforTemp", "cd_id, inTm, inDevAdr, payTag", "i1", Day, d.Item1, 1);
            Assert.Equal(new[] { "t1" }, Db.Column(handle.GetTmpCdInPhotoInfo(d.Item2, Day, End, "", 0, "en"), "cd_id"));
            Assert.Equal(new[] { "t2" }, Db.Column(handle.GetTmpCdInPhotoInfo(d.Item2, Day, End, "", 1), "cd_id"));
            // Tag 2 reads monthly entries, so the column is cdId rather than cd_id.
            Assert.Equal(new[] { "m1" }, Db.Column(handle.GetTmpCdInPhotoInfo(d.Item2, Day, End, "", 2), "cdId"));
            Assert.Equal(2, handle.GetTmpCdInPhotoInfo(d.Item2, Day, End, "", 3).Rows.Count);
            Assert.Equal(new[] { "i1" }, Db.Column(handle.GetTmpCdInPhotoInfo(d.Item2, Day, End, "", 4), "cd_id"));
            // An unsupported tag returns null rather than an empty table.
            Assert.Null(handle.GetTmpCdInPhotoInfo(d.Item2, Day, End, "", 5));
            // With null time bounds the page holds only t1, while the second table counts 2
            // entries.
            DataSet page = handle.GetTmpCdInPhotoInfo_ListByPage(d.Item2, null, null, "", -1, 1, 2, 1, "zh-CN", park);
            Assert.Equal(new[] { "t1" }, Db.Column(page.Tables[0], "cd_id"));
            Assert.Equal(2L, page.Tables[1].Rows[0][0]);
            // The ContainOut list also counts the exited t3, giving 3.
            Assert.Equal(3L, handle.GetTmpCdInOutPhotoInfo_ListContainOut(d.Item2, Day, End, "", -1, 0, 1, 10, "", park).Tables[1].Rows[0][0]);
            Assert.Equal(new[] { "t3" }, Db.Column(handle.GetTmpCdOutPhotoInfo(d.Item2, Day, End, d.Item2, Day, End), "cd_id"));
            Assert.Single(handle.GetTmpCdOutPhotoInfo(d.Item2, Day, End, d.Item2, Day, End, "", "en").Rows);
            Assert.Single(handle.GetTmpCdOutPhotoInfo_ListByPage(d.Item2, null, null, d.Item2, null, null, "", "", "", 1, 10, 0, park).Tables[0].Rows);
        }

        [Fact]
        public void TicketsInAndOut()
        {
            Tuple<string, string> d = NowDealPhotoSqlHandleTests.Dev();
            Db.Insert("TckBargainInfoTemp", "tckCode, inTm, inDevAdr", "k1", Day, d.Item1);
            Db.Insert("TckBargainInfoTemp", "tckCode, inTm, outTm, inDevAdr, outUserCode, dealTag", "k2", Day, Out, d.Item1, "u1", 1);
            Assert.Equal(new[] { "k1" }, Db.Column(handle.GetTckBargainInPhotoInfo(d.Item2, Day, End, "", "en"), "tckCode"));
            Assert.Equal(new[] { "k2" }, Db.Column(handle.GetTckBargainOutPhotoInfo(d.Item2, Day, End, "", Day, End), "tckCode"));
            Assert.Single(handle.GetTckBargainOutPhotoInfo(d.Item2, Day, End, "", Day, End, "u1", "").Rows);
        }

        [Fact]
        public void PersonalMonthlyCardsInAndOut()
        {
            string plate = Db.Key("粤");
            Db.Insert("AddMonCdConsumeInfoPersonalTemp", "inCarNo, inTm", plate, Day);
            Db.Insert("AddMonCdConsumeInfoPersonalTemp", "inCarNo, inTm, outTm, outUserCode, dealTag", plate, Day, Out, "u1", 1);
            Tuple<string, string> d = NowDealPhotoSqlHandleTests.Dev();
            // An exit at the device by operator u2, with no plate.
            Db.Insert("AddMonCdConsumeInfoPersonalTemp", "inTm, outTm, outDevAdr, outUserCode, dealTag", Day, Out, d.Item1, "u2", 1);
            Assert.Single(handle.GetAddMonCdPersonalTmpInPhotoInfo("", Day, End, plate, "en").Rows);
            // Only the exit whose out device has the given name is expected to match.
            Assert.Single(handle.GetAddMonCdPersonalTmOutPhotoInfo("", Day, End, d.Item2, Day, End).Rows);
            Assert.Equal(new[] { "u2" }, Db.Column(handle.GetAddMonCdPersonalTmOutPhotoInfo("", Day, End, d.Item2, Day, End, "u2", ""), "outUserCode"));
        }

        [Fact]
        public void CountCardsInAndOut()
        {
            string plate = Db.Key("粤");
            Db.Insert("NumCdInOutInfoTemp", "inCarNo, inTm", plate, Day);
            Db.Insert("NumCdInOutInfoTemp", "inCarNo, outCarNo, inTm, outTm, outUserCode, dealTag", plate, plate, Day, Out, "u1", 1);
            Assert.Single(handle.GetNumCdInPhotoInfo("", Day, End, plate, "", "", "en").Rows);
            Assert.Single(handle.GetNumCdOutPhotoInfo("", Day, End, "", Day, End, "u1", "", "", plate, "en").Rows);
            // An empty operator with "zh-TW" still finds the exit by plate.
            Assert.Single(handle.GetNumCdOutPhotoInfo("", Day, End, "", Day, End, "", "", "", plate, "zh-TW").Rows);
        }

        [Fact]
        public void VipCarsInAndOut()
        {
            string name = Db.Key("V");
            Db.Insert("VIPCdDealInfoTemp", "name, inTm", name, Day);
            Db.Insert("VIPCdDealInfoTemp", "name, inTm, outTm, dealTag", name, Day, Out, 1);
            Assert.Single(handle.GetVIPCdInPhotoInfo("", Day, End, name).Rows);
            Assert.Single(handle.GetVIPCdOutPhotoInfo("", Day, End, "", Day, End, "", name).Rows);
        }

        [Fact]
        public void CitizenCarsInAndOut()
        {
            string plate = Db.Key("粤");
            Tuple<string, string> d = NowDealPhotoSqlHandleTests.Dev();
            Db.Insert("CitizenInOutInfoTemp", "inCarNo, inTm", plate, Day);
            // An exit at the device by u1; operator u2 finds nothing.
            Db.Insert("CitizenInOutInfoTemp", "inTm, outTm, outDevAdr, outUserCode, dealTag", Day, Out, d.Item1, "u1", 1);
            Assert.Single(handle.GetCitizenInPhotoInfo("", Day, End, plate, "").Rows);
            Assert.Single(handle.GetCitizenOutPhoeoInfo("", Day, End, d.Item2, Day, End, "u1", "").Rows);
            Assert.Empty(handle.GetCitizenOutPhoeoInfo("", Day, End, d.Item2, Day, End, "u2", "").Rows);
        }

        [Fact]
        public void RentedCardsAreTheRecordsWithADeposit()
        {
            string plate = Db.Key("粤");
            // Only rows with depositTag 1 count as rented; r2 has none and is left out.
            Db.Insert("TmpCdInOutInfoTemp", "cd_id, inCarNo, inTm, depositTag", "r1", plate, Day, 1);
            Db.Insert("TmpCdInOutInfoTemp", "cd_id, inCarNo, inTm", "r2", plate, Day);
            Tuple<string, string> d = NowDealPhotoSqlHandleTests.Dev();
            Db.Insert("TmpCdInOutInfoTemp", "cd_id, inTm, outTm, outDevAdr, depositTag, dealTag", "r3", Day, Out, d.Item1, 1, 1);
            Assert.Equal(new[] { "r1" }, Db.Column(handle.GetRentCdInPhotoInfo("", Day, End, plate), "cd_id"));
            Assert.Equal(new[] { "r3" }, Db.Column(handle.GetRentCdOutPhotoInfo("", Day, End, d.Item2, Day, End, ""), "cd_id"));
        }

        [Fact]
        public void ArrearsArePaymentsShortOfTheCharge()
        {
            string user = Db.Key("U", 10), serial = Db.Key("S");
            Db.Insert("TmpCdInOutInfoTemp", "serialNum, inTm, outTm, dealTag", serial, Day, Out, 1);
            // The first payment owes 10 and pays 4; the second owes 5 and pays 5.
            Db.Insert("AddMonToTmpDealTemp", "serialNum, addMonLater, addMonReal, addMonUserCode", serial, 10m, 4m, user);
            Db.Insert("AddMonToTmpDealTemp", "serialNum, addMonLater, addMonReal, addMonUserCode", serial, 5m, 5m, user);
            DataTable t = handle.GetErrorPayInfo(Day, End, Day, End, user, "en");
            // Only the short payment is listed; 10 minus 4 gives 6, shown as "6.00".
            Assert.Equal(new[] { "6.00" }, Db.Column(t, "qfMon"));
            // Under "en" the state reads Arrears.
            Assert.Equal("Arrears", t.Rows[0]["payState"]);
        }

        [Fact]
        public void StateAndOtherRecordsOfAPlate()
        {
            string plate = Db.Key("粤"), park = Db.Key("P"), order = Db.Key("S");
            // An exited entry, then an open one three hours later at the park, then a monthly
            // entry four hours later.
            Db.Insert("TmpCdInOutInfoTemp", "serialNum, inCarNo, inTm, outTm, dealTag, ParkID", Db.Key("S"), plate, Day, Out, 1, park);
            Db.Insert("TmpCdInOutInfoTemp", "serialNum, inCarNo, inTm, ParkID", order, plate, Day.AddHours(3), park);
            Db.Insert("MonCdInOutInfoTemp", "serialNum, inCarNo, inTm", Db.Key("S"), plate, Day.AddHours(4));
            // The first row is expected in state 在场.
            Assert.Equal("在场", handle.GetInOutListByPlate(plate, park, "zh-CN").Tables[0].Rows[0]["state"]);
            // Another park value finds no records for the plate.
            Assert.Empty(handle.GetInOutListByPlate(plate, Db.Key("P"), "en").Tables[0].Rows);
            // Leaving out the given serial, only the monthly entry remains, labelled Monthly under
            // "en".
            Assert.Equal(new[] { "Monthly" }, Db.Column(handle.GetOtherPlateInfoByPlate(plate, order, "en").Tables[0], "kind"));
        }
    }
}
