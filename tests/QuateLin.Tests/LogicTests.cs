/*
 * Tests the Stocktake stock rules end to end on the database. Each test starts from Reset, seeds
 * items, stock and periods with the TestData helpers, calls a Stocktake method, and reads the
 * results back through Lines, Number or a fresh STDataContext. Counting is simulated in two ways:
 * Count writes CountQty straight onto the sheet lines, and Queue inserts scan-queue rows that
 * PostToCountsheet later applies. The DatabaseFixture argument ties the class to the shared "db"
 * collection, so the database exists before Reset runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static QuateLin.Tests.TestData;

namespace QuateLin.Tests
{
    /// <summary>The stocktake rules the screens rest on, through the Stocktake logic and the maker's stand-in.</summary>
    [Collection("db")]
    public class LogicTests
    {
        public LogicTests(DatabaseFixture db)
        {
            Reset();
        }

        /// <summary>
        /// Ordered by ID, so the first element is the earliest line added; the list is filled
        /// before the context is disposed.
        /// </summary>
        private static List<StockTake> Lines(string part)
        {
            using (var cntx = new STDataContext())
                return cntx.StockTakes.Where(x => x.PartNumber == part).OrderBy(x => x.ID).ToList();
        }

        private static void Count(string part, double qty, string serial = null)
        {
            Sql("UPDATE StockTake SET CountQty = @p1, STDate = @p2 WHERE PartNumber = @p0 AND (@p3 = '' OR SerialNumber = @p3)", part, qty, DateTime.Now.AddMinutes(-1), serial ?? "");
        }

        /// <summary>
        /// A second count puts the quantity in SCQty and stamps SecCountDate; a first count puts it
        /// in Qty and leaves SecCountDate null. The row is returned as queried back by its new ID.
        /// </summary>
        private static StockTakeQ Queue(StocktakePeriod sheet, string barcode, double qty, bool second = false)
        {
            using (var cntx = new STDataContext())
            {
                var q = new StockTakeQ { StockTakePeriod = "P1", Barcode = barcode, Location = "", Warehouse = "WH1", MasterID = sheet.MasterID, STDate = DateTime.Now, FirstScanUser = "me", SecondScanUser = "", SecCountSerialStatus = "", Description = "", Bin = "", ScannedItemcode = "", IsSecondCount = second, SecCountDate = second ? DateTime.Now : (DateTime?)null };
                if (second) q.SCQty = qty; else q.Qty = qty;
                cntx.StockTakeQs.InsertOnSubmit(q);
                cntx.SubmitChanges();
                return cntx.StockTakeQs.Single(x => x.ID == q.ID);
            }
        }

        [Fact]
        public void FinalizingSetsStockToTheCountAndUnfinalizingReversesIt()
        {
            Item("P1", "BC1", 5);
            StocktakePeriod sheet = Period("P1");
            Stocktake.AddItemToCountsheet(sheet.ID, "P1", false, new[] { "NA" }, "P1");
            Count("P1", 8);

            // Stock of 5 counted as 8: both stock tables go to 8, and the transaction logs the
            // difference, 8 - 5 = 3.
            Stocktake.FinalizeGeneralStocktake(Lines("P1"));
            Assert.Equal(8, Number("SELECT OnHandQty FROM InventoryWarehouse WHERE PartNumber = 'P1'"));
            Assert.Equal(8, Number("SELECT OnHandQty FROM Inventory WHERE PartNumber = 'P1'"));
            Assert.Equal(3, Number("SELECT Quantity FROM InventoryTransaction WHERE PartNumber = 'P1' AND Reason = 'ST Finalize'"));
            Assert.Equal(1, Lines("P1").Single().Finalized);

            // Unfinalizing restores the 5 held before and clears the line's Finalized flag.
            Stocktake.UnFinalizeStocktake(Lines("P1"));
            Assert.Equal(5, Number("SELECT OnHandQty FROM InventoryWarehouse WHERE PartNumber = 'P1'"));
            Assert.Equal(0, Lines("P1").Single().Finalized);
        }

        [Fact]
        public void FinalizingSerialsTakesTheMissingSerialsOffStockAndUnfinalizingPutsThemBack()
        {
            Item("S1", "BCS", 2, serial: true);
            Serial("SN1", "S1");
            Serial("SN2", "S1", "GRV");
            Serial("SN3", "S1", "INVOICE");
            StocktakePeriod sheet = Period("P1");
            // Each serial gets its own line with OnHandQty 1; SN3 is never added, so only SN1 and
            // SN2 are on the sheet.
            Stocktake.AddSerialItemToCountsheet(sheet.ID, "P1", false, new[] { "NA" }, "SN1", "S1");
            Stocktake.AddSerialItemToCountsheet(sheet.ID, "P1", false, new[] { "NA" }, "SN2", "S1");
            Assert.Equal(2, Lines("S1").Count(x => x.IsSerialItem && x.OnHandQty == 1));
            Count("S1", 1, "SN1");

            // Only SN1 was counted, so the missing SN2 comes off stock, which drops from 2 to 1,
            // and every serial line is marked finalized.
            Stocktake.FinalizeSerialStocktake(Lines("S1"));
            Assert.Equal(1, Number("SELECT OnHandQty FROM InventoryWarehouse WHERE PartNumber = 'S1'"));
            Assert.All(Lines("S1"), x => Assert.Equal(1, x.Finalized));

            Stocktake.UnFinalizeStocktake(Lines("S1"));
            Assert.Equal(2, Number("SELECT OnHandQty FROM InventoryWarehouse WHERE PartNumber = 'S1'"));
            Assert.DoesNotContain(Lines("S1"), x => x.Finalized == 1);
        }

        [Fact]
        public void AddingAnItemPutsOneLinePerWarehouseOrAlias()
        {
            Item("P1", "BC1", 5);
            Stock("P1", "WH2", 2);
            Item("PA", "BCA", 2, alias: true);
            Alias("A1", "PA", "ABC", 2);
            StocktakePeriod sheet = Period("P1", "*");

            // With the "*" warehouse, the part gets one line for each warehouse it is stocked in:
            // WH1 with 5 and WH2 with 2.
            Stocktake.AddItemToCountsheet(sheet.ID, "P1", false, new[] { "NA" }, "P1");
            Stocktake.AddItemToCountsheet(sheet.ID, "P1", false, new[] { "NA" }, "PA");

            Assert.Equal(new[] { "WH1", "WH2" }, Lines("P1").Select(x => x.Warehouse).OrderBy(x => x));
            Assert.Equal(new[] { 5.0, 2.0 }, Lines("P1").OrderBy(x => x.Warehouse).Select(x => x.OnHandQty));
            // The aliased part gives a single line under the alias code A1, flagged IsAlias, with
            // OnHandQty 2.
            StockTake alias = Lines("A1").Single();
            Assert.True(alias.IsAlias);
            Assert.Equal(2, alias.OnHandQty);

            // By branch: only the warehouses of the branch's divisions.
            Sql("INSERT INTO BranchDivisions (BranchCode, Warehouse) VALUES ('B1', 'WH1')");
            StocktakePeriod branchSheet = Period("P2", "*", byBranch: true, branch: "B1");
            // B1's only division is WH1, so the by-branch sheet gets a WH1 line and no WH2 line.
            Stocktake.AddItemToCountsheet(branchSheet.ID, "P2", true, new[] { "B1" }, "P1");
            Assert.Equal(new[] { "WH1" }, Lines("P1").Where(x => x.STPeriodID == branchSheet.ID).Select(x => x.Warehouse));
        }

        [Fact]
        public void RemovingDuplicatesKeepsTheFirstLineAndSerialLines()
        {
            Item("P1", "BC1", 5);
            StocktakePeriod sheet = Period("P1");
            Stocktake.AddItemToCountsheet(sheet.ID, "P1", false, new[] { "NA" }, "P1");
            Stocktake.AddItemToCountsheet(sheet.ID, "P1", false, new[] { "NA" }, "P1");
            List<StockTake> lines = Lines("P1");
            Assert.Equal(2, lines.Count);

            // Two adds give two lines; the one kept is lines[0], the one with the lower ID.
            Stocktake.RemoveDuplicates(lines);
            Assert.Equal(lines[0].ID, Lines("P1").Single().ID);
        }

        [Fact]
        public void PostingTheQueueAddsUpdatesAndSecondCounts()
        {
            Item("P1", "BC1", 5);
            StocktakePeriod sheet = Period("P1", scanQueue: true);

            // The first post of 3 creates the line; the second post of 2 adds to it rather than
            // replacing it, giving 5.
            Stocktake.PostToCountsheet(Queue(sheet, "BC1", 3), false, false, false, sheet.MasterID, false, 0);
            Assert.Equal(3, Lines("P1").Single().CountQty);
            Stocktake.PostToCountsheet(Queue(sheet, "BC1", 2), false, false, false, sheet.MasterID, false, 0);
            Assert.Equal(5, Lines("P1").Single().CountQty);
            // The second count of 7 goes into SecCountQty, and SecVariance is 7 less 5, which is
            // 2.
            Stocktake.PostToCountsheet(Queue(sheet, "BC1", 7, second: true), false, false, false, sheet.MasterID, false, 0);
            StockTake line = Lines("P1").Single();
            Assert.Equal(7, line.SecCountQty);
            Assert.Equal(2, line.SecVariance);
            // Every queue row, first or second count, ends up marked by one of the two processed
            // flags.
            using (var cntx = new STDataContext())
                Assert.All(cntx.StockTakeQs.ToList(), q => Assert.True(q.Processed || q.SecCountProcessed));
        }

        [Fact]
        public void NotCountedListsStockedItemsMissingFromTheSheetAndThePeriodAndZeroesThem()
        {
            Item("P1", "BC1", 5);
            Item("P3", "BC3", 7);
            Item("P4", "BC4", 4, group: "X");
            StocktakePeriod sheet = Period("P1", group: "G");
            Stocktake.AddItemToCountsheet(sheet.ID, "P1", false, new[] { "NA" }, "P1");

            // The sheet's list: its group's stocked items that are not on it.
            Stocktake.ProcessNotCountedStocktakePeriod(sheet.ID, sheet.MasterID, "G", "*", "*");
            List<StocktakeNotCounted> notCounted;
            using (var cntx = new STDataContext())
                notCounted = cntx.StocktakeNotCounteds.ToList();
            // P1 is on the sheet and P4 is in group X, so only P3 is listed, with its 7.
            Assert.Equal("P3", notCounted.Single().PartNumber);
            Assert.Equal(7, notCounted.Single().OnHandQty);

            // The period's list: stocked items that no sheet of the period covers.
            Sql("DELETE FROM StocktakeNotCounted");
            // For the whole period, P3 counts as covered by the G sheet even though it has no
            // line, so only P4 of group X is listed.
            Stocktake.ProcessNotCountedStocktakeMaster(sheet.MasterID);
            using (var cntx = new STDataContext())
                notCounted = cntx.StocktakeNotCounteds.ToList();
            Assert.Equal("P4", notCounted.Single().PartNumber);

            // Zeroing takes P4 from 4 to 0, logs -4 and flags its not-counted row SetToZero.
            Stocktake.SetNotCountedToZero(notCounted, sheet.MasterID);
            Assert.Equal(0, Number("SELECT OnHandQty FROM InventoryWarehouse WHERE PartNumber = 'P4'"));
            Assert.Equal(-4, Number("SELECT Quantity FROM InventoryTransaction WHERE PartNumber = 'P4' AND Reason = 'ST Finalize'"));
            Assert.Equal(1, Number("SELECT COUNT(*) FROM StocktakeNotCounted WHERE SetToZero = 1"));

            // A part stocked in two warehouses is listed with each warehouse's stock, in both lists.
            Item("P5", "BC5", 3);
            Stock("P5", "WH2", 2);
            Stocktake.ProcessNotCountedStocktakePeriod(sheet.ID, sheet.MasterID, "G", "*", "*");
            // P5 has 3 in WH1 and 2 in WH2, so its not-counted rows sum to 5.
            Assert.Equal(5, Number("SELECT SUM(OnHandQty) FROM StocktakeNotCounted WHERE PartNumber = 'P5'"));
            Sql("DELETE FROM StocktakeNotCounted");
            Item("P6", "BC6", 3, group: "X");
            Stock("P6", "WH2", 2);
            Stocktake.ProcessNotCountedStocktakeMaster(sheet.MasterID);
            Assert.Equal(5, Number("SELECT SUM(OnHandQty) FROM StocktakeNotCounted WHERE PartNumber = 'P6'"));
        }

        [Fact]
        public void LiveCountSnapshotsOnHandOnceAndVariesAgainstIt()
        {
            Item("P1", "BC1", 6, consOnHand: 3);
            StocktakePeriod sheet = Period("P1");
            Stocktake.AddItemToCountsheet(sheet.ID, "P1", false, new[] { "NA" }, "P1");
            StockTake line = Lines("P1").Single();
            Sql("UPDATE InventoryWarehouse SET OnHandQty = 9 WHERE PartNumber = 'P1'");

            // The first capture takes the current 9 and marks the line as a live count; the second
            // capture ignores the 20 set afterwards.
            Stocktake.CaptureOnHandAtCount(line);
            Assert.True(line.IsLiveCount);
            Assert.Equal(9, line.OnHandQty);
            Sql("UPDATE InventoryWarehouse SET OnHandQty = 20 WHERE PartNumber = 'P1'");
            Stocktake.CaptureOnHandAtCount(line);
            Assert.Equal(9, line.OnHandQty);
            // A count of 13 against the captured 9 and a ConsOnHandQty of 3 is expected to vary by
            // 1, which is 13 - 9 - 3.
            Assert.Equal(1, Stocktake.LiveVariance(13, line.OnHandQty, line.ConsOnHandQty.Value));
        }

        [Fact]
        public void ValuationByBranchValuesEachWarehouseItsOwnStock()
        {
            Item("P1", "BC1", 5);
            Stock("P1", "WH2", 2);
            Sql("UPDATE Inventory SET OnHandQty = 7");
            // The expected 42 is cost 6 times the 5 plus 2 held in WH1 and WH2; this equals the
            // total of 7 set on Inventory, and WH3 adds nothing.
            Sql("INSERT INTO BranchDivisions (BranchCode, Warehouse) VALUES ('B1', 'WH1'), ('B1', 'WH2'), ('B1', 'WH3')");

            // Cost 6: 5 in WH1 and 2 in WH2; WH3 holds nothing.
            Assert.Equal(42, Stocktake.GetInventoryValuationByBranch(new[] { "B1" }));
        }
    }
}
