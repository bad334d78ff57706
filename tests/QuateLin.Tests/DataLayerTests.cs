/*
 * Checks the data layer against an emptied database: the constructor clears the stocktake lines,
 * sheets and period masters, and each test inserts rows through STDataContext. Results are then
 * read back through StocktakeListStore or a later context, so only values that reached the
 * database are compared. The "db" collection shares one DatabaseFixture with the other test
 * classes, and tests run one at a time, so one constructor's deletes cannot run in the middle of
 * another test.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using QuateLin.Data;
using Xunit;

namespace QuateLin.Tests
{
    /// <summary>The periods list store and STDataContext against the SQL Server stand-in.</summary>
    [Collection("db")]
    public class DataLayerTests
    {
        /// <summary>
        /// Kept only so the last test can send raw SQL through the fixture's Execute.
        /// </summary>
        private readonly DatabaseFixture db;

        public DataLayerTests(DatabaseFixture db)
        {
            this.db = db;
            // Tables are emptied lines first, then sheets, then masters, so no row is deleted
            // while a row that points at it by STPeriodID or MasterID still exists.
            db.Execute("DELETE FROM StockTake; DELETE FROM StocktakePeriod; DELETE FROM StocktakePeriodMaster");
        }

        /// <summary>
        /// IsByBranch is true for any non-empty branch, including "JHB " with its trailing space,
        /// and DateTo is always the day after DateFrom, so 2026-03-01 gives 2026-03-02.
        /// </summary>
        private static StocktakePeriodMaster Master(string period, string branch, DateTime from, bool finalized)
        {
            return new StocktakePeriodMaster { Period = period, BranchCode = branch, IsByBranch = branch != "", DateFrom = from, DateTo = from.AddDays(1), Finalized = finalized };
        }

        /// <summary>
        /// Every text field gets an empty string rather than null; only the master, warehouse and
        /// the processed and finalized flags vary.
        /// </summary>
        private static StocktakePeriod Sheet(int masterId, string warehouse, bool processed, bool finalized)
        {
            return new StocktakePeriod { MasterID = masterId, Warehouse = warehouse, InvGroup = "", InvType = "", InvBrand = "", FinalizedBy = "", CountSheetProcess = processed, Finalized = finalized };
        }

        [Fact]
        public void PeriodsListFiltersByStateBranchDatesAndText()
        {
            // Saved so GetMaster can be checked after the context that learned the ID is disposed.
            int marchId;
            using (var cntx = new STDataContext())
            {
                var march = Master("MARCH COUNT", "JHB ", new DateTime(2026, 3, 1), false);
                var april = Master("April count", "CPT", new DateTime(2026, 4, 1), true);
                var may = Master("May", "", new DateTime(2026, 5, 1), false);
                cntx.StocktakePeriodMasters.InsertAllOnSubmit(new[] { march, april, may });
                // Masters are submitted first because MasterID is only filled in by SubmitChanges,
                // and the sheets below need it.
                cntx.SubmitChanges();
                marchId = march.MasterID;
                cntx.StocktakePeriods.InsertAllOnSubmit(new[] { Sheet(march.MasterID, "MAIN", true, false), Sheet(march.MasterID, "SHOP", false, false), Sheet(april.MasterID, "MAIN", true, true) });
                cntx.SubmitChanges();
            }

            // The expected order, May, April, March, runs from the latest DateFrom to the
            // earliest.
            var all = StocktakeListStore.GetPeriods(new PeriodFilter { State = PeriodState.All });
            Assert.Equal(new[] { "May", "April count", "MARCH COUNT" }, all.Select(p => p.Period));
            PeriodRow row = all[2];
            Assert.True(row.IsByBranch);
            Assert.False(row.Finalized);
            // Stored as "JHB " but expected as "JHB", so the row's branch comes back trimmed.
            Assert.Equal("JHB", row.BranchCode);
            Assert.Equal(new DateTime(2026, 3, 1), row.DateFrom);
            // Only March's two sheets count: MAIN is processed and neither is finalized, giving 2,
            // 1 and 0; April's sheet is not added in.
            Assert.Equal(2, row.Sheets);
            Assert.Equal(1, row.SheetsProcessed);
            Assert.Equal(0, row.SheetsFinalized);
            Assert.Equal(new[] { "MAIN", "SHOP" }, row.CountSheets.Select(s => s.Warehouse));
            Assert.True(row.CountSheets[0].CountSheetProcess);
            // May has no sheets and still gets an empty list rather than null.
            Assert.Empty(all[0].CountSheets);

            Assert.Equal(new[] { "May", "MARCH COUNT" }, StocktakeListStore.GetPeriods(new PeriodFilter { State = PeriodState.Open }).Select(p => p.Period));
            Assert.Equal(new[] { "April count" }, StocktakeListStore.GetPeriods(new PeriodFilter { State = PeriodState.Finalized }).Select(p => p.Period));
            // "jhb" finds the master stored as "JHB ", so the branch match ignores case and the
            // trailing space.
            Assert.Equal(new[] { "MARCH COUNT" }, StocktakeListStore.GetPeriods(new PeriodFilter { Branch = "jhb" }).Select(p => p.Period));
            // March is kept though its DateFrom at midnight is before the From of 15:00 that day,
            // and April is kept with a DateFrom equal to To; May, a month later, is left out.
            Assert.Equal(new[] { "April count", "MARCH COUNT" }, StocktakeListStore.GetPeriods(new PeriodFilter { From = new DateTime(2026, 3, 1, 15, 0, 0), To = new DateTime(2026, 4, 1) }).Select(p => p.Period));
            // The text match ignores case: "count" finds "MARCH COUNT" and "April count" but not
            // "May".
            Assert.Equal(new[] { "April count", "MARCH COUNT" }, StocktakeListStore.GetPeriods(new PeriodFilter { Text = "count" }).Select(p => p.Period));
            Assert.Empty(StocktakeListStore.GetPeriods(new PeriodFilter { Text = "June" }));

            // May's empty branch is not listed, "JHB " comes back trimmed, and the branches are in
            // alphabetical order.
            Assert.Equal(new[] { "CPT", "JHB" }, StocktakeListStore.GetBranches());
            Assert.Equal("MARCH COUNT", StocktakeListStore.GetMaster(marchId).Period);
            // An ID with no master gives null rather than an exception.
            Assert.Null(StocktakeListStore.GetMaster(-1));
        }

        [Fact]
        public void StockTakeLineIsInsertedChangedAndDeleted()
        {
            int id;
            using (var cntx = new STDataContext())
            {
                var master = Master("P1", "", DateTime.Today, false);
                cntx.StocktakePeriodMasters.InsertOnSubmit(master);
                cntx.SubmitChanges();
                var sheet = Sheet(master.MasterID, "MAIN", true, false);
                cntx.StocktakePeriods.InsertOnSubmit(sheet);
                cntx.SubmitChanges();
                var line = new StockTake { STPeriodID = sheet.ID, StockTakePeriod = "P1", PartNumber = "A100", Location = "", Warehouse = "MAIN", InvGroup = "", InvType = "", InvBrand = "", BranchCode = "", Colour = "", Size = "", AliasItemcode = "", ScanUser = "", SecScanUser = "", OnHandQty = 5, ConsOnHandQty = 0, STDate = DateTime.Now, Finalized = 0 };
                cntx.StockTakes.InsertOnSubmit(line);
                cntx.SubmitChanges();
                id = line.ID;
                Assert.True(id > 0);
            }
            using (var cntx = new STDataContext())
            {
                StockTake line = cntx.StockTakes.First(x => x.ID == id);
                line.CountQty = 3;
                // Variance is the count less the on-hand figure: 3 - 5 = -2, checked after
                // reloading in the next context.
                line.Variance = line.CountQty - line.OnHandQty;
                cntx.SubmitChanges();
                // The query with lower-case "a100" is expected to find the "A100" line, so the
                // database compares part numbers without regard to case.
                Assert.Equal(5, cntx.StockTakes.Where(x => x.PartNumber == "a100").Sum(x => x.OnHandQty));
            }
            // A fresh context makes the checks below read the saved row rather than an object
            // already in memory.
            using (var cntx = new STDataContext())
            {
                StockTake line = cntx.StockTakes.Single(x => x.ID == id);
                Assert.Equal(-2, line.Variance);
                Assert.Equal("P1", line.StocktakePeriod1.StocktakePeriodMaster.Period);
                // ExecuteCommand sends the id as the parameter for {0} and returns the number of
                // rows deleted, here 1.
                Assert.Equal(1, cntx.ExecuteCommand("DELETE FROM StockTake where ID = {0}", id));
                Assert.False(cntx.StockTakes.Any(x => x.ID == id));
            }
        }

        [Fact]
        public void RolledBackTransactionLeavesNoRow()
        {
            using (var conn = new SqlConnection(MelvinixDataLib.ConnectionSettings.Default.NewDataSQLConnectionString))
            {
                conn.Open();
                // A command on a connection with an open transaction must be given that
                // transaction; the insert reports one row before Rollback undoes it.
                SqlTransaction tx = conn.BeginTransaction();
                var cmd = new SqlCommand("INSERT INTO StocktakeLocations (Location) VALUES (@Location)", conn, tx);
                cmd.Parameters.AddWithValue("@Location", "ROLLED-1");
                Assert.Equal(1, cmd.ExecuteNonQuery());
                tx.Rollback();
            }
            using (var cntx = new STDataContext())
                Assert.False(cntx.StocktakeLocations.Any(x => x.Location == "ROLLED-1"));
            // Execute does not catch errors, so an unknown column surfaces as SqlException.
            Assert.Throws<SqlException>(() => db.Execute("SELECT NoSuchColumn FROM StocktakeLocations"));
        }
    }
}
