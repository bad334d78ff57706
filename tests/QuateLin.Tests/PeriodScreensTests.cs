/*
 * Drives the stocktake periods, analyse and find-item screens through their controls and checks
 * what they write to the test database. Each test seeds items, periods and sheets through the
 * shared `TestData` helpers and raw SQL. It opens a screen with the same fields `frmMainSTD` sets,
 * clicks its buttons by name through `Ui`, and reads results back through fresh `STDataContext`
 * queries. `MessageBoxes` captures the texts of shown messages so that refusals can be asserted.
 * The constructor's `Reset` puts the database back to the seeded state before each test, so no
 * test sees another's rows.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using QuateLin.Data;
using Xunit;
using static QuateLin.Tests.TestData;

namespace QuateLin.Tests
{
    /// <summary>The periods, analyse and find-item screens, opened as frmMainSTD opens them.</summary>
    [Collection("db")]
    public class PeriodScreensTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this constructor runs `Reset` before each
        /// one. Membership in the "db" collection keeps these tests from running in parallel with
        /// other tests of that collection.
        /// </summary>
        public PeriodScreensTests(DatabaseFixture db)
        {
            Reset();
        }

        /// <summary>
        /// Reads a master through a new context, so the test sees the values the screen saved
        /// rather than any entity tracked earlier. `Single` throws if the id matches no row.
        /// </summary>
        private static StocktakePeriodMaster Master(int id)
        {
            using (var cntx = new STDataContext())
                return cntx.StocktakePeriodMasters.Single(x => x.MasterID == id);
        }

        /// <summary>
        /// Reads a sheet row through a new context. `Single` throws if the id is absent.
        /// </summary>
        private static StocktakePeriod Sheet(int id)
        {
            using (var cntx = new STDataContext())
                return cntx.StocktakePeriods.Single(x => x.ID == id);
        }

        /// <summary>
        /// Returns the sheet's count lines as sorted "part@warehouse" strings, so assertions do not
        /// depend on row order.
        /// </summary>
        private static string[] Lines(int sheet)
        {
            using (var cntx = new STDataContext())
                return cntx.StockTakes.Where(x => x.STPeriodID == sheet).ToList().Select(x => x.PartNumber + "@" + x.Warehouse).OrderBy(x => x).ToArray();
        }

        /// <summary>A period of the given switches with one unprocessed sheet, as the periods screen makes them.</summary>
        private static StocktakePeriod NewSheet(string name, string warehouse = "*", string group = "*", bool byBranch = false, string branch = "NA")
        {
            // `Period` creates the master and its first sheet.
            StocktakePeriod sheet = Period(name, warehouse, false, byBranch, branch, group);
            // Clears the processed flag so that the sheet can still be processed or removed by the
            // screen.
            Sql("UPDATE StocktakePeriod SET CountSheetProcess = 0 WHERE ID = @p0", sheet.ID);
            return sheet;
        }

        /// <summary>Processes a sheet through the periods screen opened on its period.</summary>
        private static void Process(StocktakePeriod sheet)
        {
            // Opens the screen with `StartMasterID`, which puts the sheet's period in focus. The
            // `using` disposes the screen once the click returns.
            using (var form = Ui.Show(new frmSTPeriodsD { StartMasterID = sheet.MasterID }))
            {
                var sheets = Ui.Get<GridView>(form, "gvSheets");
                // `LocateByValue` finds the row handle by ID. Focusing that row makes it the sheet
                // the button acts on.
                sheets.FocusedRowHandle = sheets.LocateByValue("ID", sheet.ID);
                Ui.Click(form, "btnProcessSheet");
            }
        }

        [Fact]
        public void PeriodsAreListedWithTheStartPeriodFocused()
        {
            // Three periods are made. The screen is opened on the second, which has a WH2 sheet,
            // to check that focus follows `StartMasterID` and not the first row.
            Period("P1");
            StocktakePeriod second = Period("P2", "WH2");
            Period("P3");
            using (var form = Ui.Show(new frmSTPeriodsD { StartMasterID = second.MasterID }))
            {
                // All three periods are listed, while the sheet grid shows only the focused
                // period's single sheet.
                Assert.Equal(3, Ui.Get<GridView>(form, "gvPeriods").RowCount);
                Assert.Equal("P2", Ui.Get<TextEdit>(form, "txtPeriod").Text);
                var sheets = Ui.Get<GridView>(form, "gvSheets");
                Assert.Equal(1, sheets.RowCount);
                Assert.Equal("WH2", ((StocktakePeriod)sheets.GetRow(0)).Warehouse);
            }
        }

        [Fact]
        public void PeriodIsAddedAndChangedAndAnEmptyNameRefused()
        {
            // Seeds a branch so that B1 can be chosen in the branch combo below.
            Sql("INSERT INTO Branches (BranchCode) VALUES ('B1')");
            using (var boxes = new MessageBoxes())
            using (var form = Ui.Show(new frmSTPeriodsD()))
            {
                Ui.Click(form, "btnNewPeriod");
                // Saving a new period with no name must show a message mentioning the name and
                // must write no master row.
                Ui.Click(form, "btnSavePeriod");
                Assert.Contains(boxes.Texts, t => t.Contains("name"));
                Assert.Equal(0, Number("SELECT COUNT(*) FROM StocktakePeriodMaster"));

                Ui.Get<TextEdit>(form, "txtPeriod").Text = "March";
                Ui.Get<DateEdit>(form, "dteFrom").EditValue = new DateTime(2026, 3, 1);
                Ui.Get<DateEdit>(form, "dteTo").EditValue = new DateTime(2026, 3, 5);
                Ui.Get<CheckEdit>(form, "chkIsByBranch").Checked = true;
                Ui.Get<ComboBoxEdit>(form, "cboBranch").EditValue = "B1";
                // Ticks scan queue, G, B and locked. T is left clear, so the master must store T
                // as false.
                foreach (string check in new[] { "chkIsScanQueue", "chkG", "chkB", "chkIsLocked" })
                    Ui.Get<CheckEdit>(form, check).Checked = true;
                Ui.Click(form, "btnSavePeriod");
                var master = Master(Convert.ToInt32(Sql("SELECT MasterID FROM StocktakePeriodMaster")));
                // The expected values follow the inputs: the dates, by-branch with B1, scan queue
                // on, G true, T false, B true, locked true. A new master is not finalized, and its
                // TotalValue and OHQty start at 0.
                Assert.Equal(new object[] { "March", new DateTime(2026, 3, 1), new DateTime(2026, 3, 5), true, "B1", true, true, false, true, true, false, 0.0, 0.0 },
                    new object[] { master.Period, master.DateFrom, master.DateTo, master.IsByBranch, master.BranchCode, master.IsScanQueue, master.G, master.T, master.B, master.IsLocked, master.Finalized, master.TotalValue, master.OHQty });

                Ui.Get<TextEdit>(form, "txtPeriod").Text = "April";
                Ui.Get<CheckEdit>(form, "chkIsLocked").Checked = false;
                // A second save on the same screen updates the existing master rather than adding
                // one, which the count of 1 below confirms.
                Ui.Click(form, "btnSavePeriod");
                master = Master(master.MasterID);
                Assert.Equal("April", master.Period);
                Assert.False(master.IsLocked);
                Assert.Equal(1, Number("SELECT COUNT(*) FROM StocktakePeriodMaster"));
            }
        }

        [Fact]
        public void SheetIsAddedFromTheListsAndAnEmptyOneRemoved()
        {
            // Sets up one GUNS item and a GUNS sheet that already holds that item's line, so this
            // sheet cannot be removed.
            Item("P1", "BC1", 5, group: "GUNS");
            StocktakePeriod used = NewSheet("P1", group: "GUNS");
            Stocktake.AddItemToCountsheet(used.ID, "P1", false, new[] { "NA" }, "P1");
            using (var boxes = new MessageBoxes())
            using (var form = Ui.Show(new frmSTPeriodsD { StartMasterID = used.MasterID }))
            {
                var lists = Ui.Get<MelvinixCore.ctrInvDGTB>(form, "InvDGTB");
                // The group list fills after the screen shows, so the test waits until it holds
                // more than one entry before choosing values.
                Ui.Wait(() => lists.cmbGroups.Properties.Items.Count > 1);
                lists.cmbDivisions.EditValue = "WH1";
                lists.cmbGroups.EditValue = "GUNS";
                lists.cmbTypes.EditValue = "T";
                Ui.Click(form, "btnAddSheet");
                var added = Sheet(Convert.ToInt32(Sql("SELECT MAX(ID) FROM StocktakePeriod")));
                // The new sheet takes warehouse WH1 and group GUNS. Type and brand are stored as
                // "*", and the sheet is marked by group/type/brand and unprocessed.
                Assert.Equal(new object[] { "WH1", "GUNS", "*", "*", true, false }, new object[] { added.Warehouse, added.InvGroup, added.InvType, added.InvBrand, added.IsByGTB, added.CountSheetProcess });

                var sheets = Ui.Get<GridView>(form, "gvSheets");
                sheets.FocusedRowHandle = sheets.LocateByValue("ID", used.ID);
                // Removing the sheet that holds a line is refused with a message.
                Ui.Click(form, "btnRemoveSheet");
                Assert.Contains(boxes.Texts, t => t.Contains("holds count lines"));
                sheets.FocusedRowHandle = sheets.LocateByValue("ID", added.ID);
                // Removing the empty new sheet deletes its row, so only the used sheet is left in
                // the table and the grid.
                Ui.Click(form, "btnRemoveSheet");
                Assert.Equal(new[] { used.ID }, new[] { Convert.ToInt32(Sql("SELECT ID FROM StocktakePeriod")) });
                Assert.Equal(1, sheets.RowCount);
            }
        }

        [Fact]
        public void ProcessingFillsTheSheetAndTakesTheStockFigures()
        {
            // Expected figures after processing: OHQty 11 (5 + 2 + 4), StockOwnValue 9 × 6 = 54,
            // StockValueCons 2 × 6 = 12, and TotalValue 66, which is 54 + 12.
            Item("P1", "BC1", 5, 2);
            Item("P2", "BC2", 4);
            StocktakePeriod sheet = NewSheet("P1");
            Process(sheet);
            // Processing writes one line per item in WH1 and sets the sheet's processed flag.
            Assert.Equal(new[] { "P1@WH1", "P2@WH1" }, Lines(sheet.ID));
            Assert.True(Sheet(sheet.ID).CountSheetProcess);
            var master = Master(sheet.MasterID);
            Assert.Equal(new[] { 11, 9 * 6.0, 2 * 6.0, 11 * 6.0 }, new[] { master.OHQty, master.StockOwnValue, master.StockValueCons, master.TotalValue });
        }

        [Fact]
        public void FocusedSheetOpensOnTheCountSheetScreen()
        {
            Item("P1", "BC1", 5);
            // Maps branch B1 to WH1 so the by-branch sheet covers item P1's warehouse.
            Sql("INSERT INTO BranchDivisions (BranchCode, Warehouse) VALUES ('B1', 'WH1')");
            StocktakePeriod sheet = NewSheet("P1", byBranch: true, branch: "B1");
            Process(sheet);
            frmStocktake opened = null;
            int rows = 0;
            // The timer fires on the message loop that keeps running while the count sheet screen
            // is up. This lets the test inspect and close that screen from inside the button
            // click.
            using (var closer = new Timer { Interval = 50 })
            using (var form = Ui.Show(new frmSTPeriodsD { StartMasterID = sheet.MasterID }))
            {
                closer.Tick += (s, e) =>
                {
                    var shown = Application.OpenForms.OfType<frmStocktake>().FirstOrDefault();
                    // `rows` keeps its last value until a `frmStocktake` appears. `opened` records
                    // that screen for the assertions after it closes.
                    rows = shown == null ? rows : Ui.Get<GridView>(opened = shown, "gvCountSheet").RowCount;
                    // Waits until the count sheet grid has loaded its rows before stopping the
                    // timer and closing.
                    if (rows > 0)
                    {
                        closer.Stop();
                        Ui.Click(shown, "btnClose");
                        // Closed, not disposed: the opener disposes it.
                        Assert.False(shown.IsDisposed);
                    }
                };
                closer.Start();
                // Returns only after the count sheet screen has closed.
                Ui.Click(form, "btnOpenSheet");
                // The periods screen answers again once the sheet's Close closed it.
                Assert.True(form.Enabled);
            }
            // The opened screen must carry the sheet's ID, master, branch B1, period name and
            // by-branch flag. Its grid must show the single P1 line.
            Assert.Equal(new object[] { sheet.ID, sheet.MasterID, "B1", "P1", true, 1 },
                new object[] { opened.STPeriodID, opened.MasterID, opened.BranchCode, opened.Period, opened.IsByBranch, rows });
        }

        [Fact]
        public void ProcessedSheetHoldsALinePerSelectedItemInItsWarehousesWithAliasesAndOnlyTheBranchsWarehouses()
        {
            // Sets up a range of items to show which ones a WH1, group-G sheet takes. A also has
            // stock in WH2, D is only in WH2, H is in group H and Z is created with 0. M is an
            // alias item with two WH1 aliases and one WH2 alias.
            Item("A", "BCA", 5);
            Stock("A", "WH2", 3);
            Item("D", "BCD", 4, warehouse: "WH2");
            Item("H", "BCH", 6, group: "H");
            Item("Z", "BCZ", 0);
            Item("M", "BCM", 2, alias: true);
            Alias("M-R", "M", "BCMR", 1);
            Alias("M-B", "M", "BCMB", 1);
            Alias("M-X", "M", "BCMX", 1, "WH2");
            StocktakePeriod sheet = NewSheet("P1", "WH1", "G");
            Process(sheet);
            // Only A and M's two WH1 aliases are listed. M itself gives way to its aliases, and D,
            // H, Z and the WH2 alias M-X are left out.
            Assert.Equal(new[] { "A@WH1", "M-B@WH1", "M-R@WH1" }, Lines(sheet.ID));

            // Branch B2 maps to WH2 only, so the by-branch sheet lists just the WH2 stock of A and
            // D.
            Sql("INSERT INTO BranchDivisions (BranchCode, Warehouse) VALUES ('B2', 'WH2')");
            StocktakePeriod branch = NewSheet("P2", byBranch: true, branch: "B2");
            Process(branch);
            Assert.Equal(new[] { "A@WH2", "D@WH2" }, Lines(branch.ID));
            // OHQty 7 is A's 3 in WH2 plus D's 4.
            Assert.Equal(7, Master(branch.MasterID).OHQty);
        }

        [Fact]
        public void ProcessingGivesASerialisedItemTheLineOfEachSerialInStock()
        {
            // Sets up three serials of S with default, GRV and INVOICE statuses.
            Item("S", "BCS", 2, serial: true);
            Serial("SN1", "S");
            Serial("SN2", "S", "GRV");
            Serial("SN3", "S", "INVOICE");
            StocktakePeriod sheet = NewSheet("P1");
            Process(sheet);
            // Only SN1 and SN2 get serial lines. SN3, with status INVOICE, gets none.
            using (var cntx = new STDataContext())
                Assert.Equal(new[] { "SN1@WH1", "SN2@WH1" }, cntx.StockTakes.Where(x => x.STPeriodID == sheet.ID && x.IsSerialItem).ToList()
                    .Select(x => x.SerialNumber + "@" + x.Warehouse).OrderBy(x => x).ToArray());
            // Each serial line carries the item's part number, so S appears once per listed
            // serial.
            Assert.Equal(new[] { "S@WH1", "S@WH1" }, Lines(sheet.ID));
        }

        /// <summary>The analyse screen as frmMainSTD opens it: on the master read by the list's store.</summary>
        private static frmAnalizeST Analyse(int masterID)
        {
            // Reads the master through `StocktakeListStore.GetMaster` and passes both the entity
            // and its id, as the main screen does.
            StocktakePeriodMaster master = StocktakeListStore.GetMaster(masterID);
            return Ui.Show(new frmAnalizeST { STPMaster = master, MasterID = master.MasterID });
        }

        private static void Count(string part, double qty)
        {
            // Sets the count for every line of the part and recomputes Variance as count minus own
            // and consignment on hand. For example, P1 counted 8 against 5 + 2 gives a variance of
            // 1.
            Sql("UPDATE StockTake SET CountQty = @p1, Variance = @p1 - OnHandQty - ConsOnHandQty WHERE PartNumber = @p0", part, qty);
        }

        [Fact]
        public void AnalysisShowsTheSheetsAndStoresThePeriodsCountFigures()
        {
            Item("P1", "BC1", 5, 2);
            Item("P2", "BC2", 4);
            // N1 is in group H, so the group-G sheet does not list it, yet it still counts in the
            // master's TotalValue.
            Item("N1", "BCN1", 3, group: "H");
            StocktakePeriod sheet = NewSheet("P1", group: "G");
            Process(sheet);
            Count("P1", 8);
            Count("P2", 4);
            using (var form = Analyse(sheet.MasterID))
            {
                var row = (StocktakePeriod)Ui.Get<GridView>(form, "gvSheets").GetRow(0);
                // The sheet row shows TotalValue 66 ((5 + 2 + 4) × 6), ValueAfterCount 72 ((8 + 4)
                // × 6) and a Variance of 72 − 66 = 6. Only P1 varies, so the variance grid has one
                // row.
                Assert.Equal(new[] { 66, 72, 6.0 }, new[] { row.TotalValue, row.ValueAfterCount, row.Variance });
                Assert.Equal(1, Ui.Get<GridView>(form, "gvVariances").RowCount);
            }
            var master = Master(sheet.MasterID);
            // Master figures: TotalValue 84 is 66 plus N1's 3 × 6. CountQty is 12, CountValueCons
            // is 12 and CountValueOwn is 60, which sum to 72. Variance is 72 − 84 = −12, while
            // CountVariance 6 matches the sheet's variance.
            Assert.Equal(new[] { 84, 72, 6, 12, 60, 12, 72, -12.0 },
                new[] { master.TotalValue, master.TotalCountValue, master.CountVariance, master.CountQty, master.CountValueOwn, master.CountValueCons, master.ValueAfterCount, master.Variance });
        }

        /// <summary>A period by group G counting group G, beside two items of group H nobody counts.</summary>
        private static StocktakePeriod NotCountedPeriod()
        {
            // P1 is counted on the group-G sheet. N1 (3 own, 2 consignment) and N2 (1 own) are in
            // group H and are never counted.
            Item("P1", "BC1", 5);
            Item("N1", "BCN1", 3, 2, group: "H");
            Item("N2", "BCN2", 1, group: "H");
            StocktakePeriod sheet = NewSheet("P1", group: "G");
            Process(sheet);
            return sheet;
        }

        [Fact]
        public void NotCountedItemsAreListedWithOwnAndConsignmentTotalsAndTheTickedSetToZero()
        {
            StocktakePeriod sheet = NotCountedPeriod();
            using (var boxes = new MessageBoxes())
            using (var form = Analyse(sheet.MasterID))
            {
                Ui.Click(form, "btnBuildNotCounted");
                var grid = Ui.Get<GridView>(form, "gvNotCounted");
                // Both group-H items are listed. NotCountedOwn is (3 + 1) × 6 = 24 and
                // NotCountedCons is 2 × 6 = 12.
                Assert.Equal(2, grid.RowCount);
                var master = Master(sheet.MasterID);
                Assert.Equal(new[] { 4 * 6.0, 2 * 6.0 }, new[] { master.NotCountedOwn, master.NotCountedCons });

                // Without the finalise right, zeroing shows a message mentioning the right and
                // leaves N1's on hand at 3.
                Sql("UPDATE Users SET StocktakeFinalise = 0");
                grid.SelectRow(grid.LocateByValue("PartNumber", "N1"));
                Ui.Click(form, "btnSetToZero");
                Assert.Contains(boxes.Texts, t => t.Contains("right"));
                Assert.Equal(3, Number("SELECT OnHandQty FROM InventoryWarehouse WHERE PartNumber = 'N1'"));

                // With the right granted, the selected N1 row is zeroed: own and consignment on
                // hand both become 0, and its not-counted row is marked SetToZero.
                Sql("UPDATE Users SET StocktakeFinalise = 1");
                grid.SelectRow(grid.LocateByValue("PartNumber", "N1"));
                Ui.Click(form, "btnSetToZero");
                Assert.Equal(new[] { 0, 0.0 }, new[] { Number("SELECT OnHandQty FROM InventoryWarehouse WHERE PartNumber = 'N1'"), Number("SELECT ConsOHQty FROM InventoryWarehouse WHERE PartNumber = 'N1'") });
                Assert.Equal(1, Number("SELECT COUNT(*) FROM StocktakeNotCounted WHERE SetToZero = 1 AND PartNumber = 'N1'"));
            }
        }

        [Fact]
        public void NotCountedItemsAreClearedWithoutMovingStock()
        {
            StocktakePeriod sheet = NotCountedPeriod();
            using (var form = Analyse(sheet.MasterID))
            {
                Ui.Click(form, "btnBuildNotCounted");
                var grid = Ui.Get<GridView>(form, "gvNotCounted");
                grid.SelectRow(grid.LocateByValue("PartNumber", "N1"));
                // Clearing the selected N1 removes only its not-counted row and leaves N2.
                Ui.Click(form, "btnClearNotCounted");
                Assert.Equal("N2", Sql("SELECT PartNumber FROM StocktakeNotCounted"));

                // Putting N2 on the sheet makes it counted, so clearing the counted items empties
                // the list and the grid.
                Stocktake.AddItemToCountsheet(sheet.ID, "P1", false, new[] { "NA" }, "N2");
                Ui.Click(form, "btnClearCounted");
                Assert.Equal(0, Number("SELECT COUNT(*) FROM StocktakeNotCounted"));
                Assert.Equal(0, grid.RowCount);
            }
            // Neither clear changed stock: N1 keeps 3 and N2 keeps 1.
            Assert.Equal(new[] { 3, 1.0 }, new[] { Number("SELECT OnHandQty FROM InventoryWarehouse WHERE PartNumber = 'N1'"), Number("SELECT OnHandQty FROM InventoryWarehouse WHERE PartNumber = 'N2'") });
        }

        [Fact]
        public void PeriodIsFinalizedOnlyOnceEveryLineIs()
        {
            Item("P1", "BC1", 5);
            StocktakePeriod sheet = NewSheet("P1");
            Process(sheet);
            using (var boxes = new MessageBoxes())
            using (var form = Analyse(sheet.MasterID))
            {
                // Finalizing while the sheet's line is not yet finalized is refused, and the
                // master stays open.
                Ui.Click(form, "btnFinalizePeriod");
                Assert.Contains(boxes.Texts, t => t.Contains("not finalized"));
                Assert.False(Master(sheet.MasterID).Finalized);

                Count("P1", 5);
                using (var cntx = new STDataContext())
                    Stocktake.FinalizeGeneralStocktake(cntx.StockTakes.ToList());
                Ui.Click(form, "btnFinalizePeriod");
            }
            Assert.True(Master(sheet.MasterID).Finalized);
            // The sheet is marked finalized by the current user name.
            Assert.Equal(new object[] { true, melvinix.PubClass.PUserName }, new object[] { Sheet(sheet.ID).Finalized, Sheet(sheet.ID).FinalizedBy });
        }

        /// <summary>The find-item screen as frmMainSTD opens it on the sheet's period.</summary>
        private static frmFindItemInCountSheet Find(string period, string code)
        {
            // Opens the screen on the period for the NA branch without a branch filter, types the
            // code and searches. The caller disposes the returned screen.
            var form = Ui.Show(new frmFindItemInCountSheet { STPeriod = period, ByBranch = false, SelectedBranches = new[] { "NA" } });
            Ui.Get<TextEdit>(form, "txtSearch").Text = code;
            Ui.Click(form, "btnFind");
            return form;
        }

        [Fact]
        public void ItemIsFoundByPartNumberBarcodeOrSerialAndAnEmptySearchRefused()
        {
            Item("P1", "BC1", 5);
            // P1 also has stock in WH2, so the sheet holds two P1 lines.
            Stock("P1", "WH2", 1);
            Item("S1", "BCS", 1, serial: true);
            Serial("SN9", "S1");
            StocktakePeriod sheet = NewSheet("P1");
            Process(sheet);
            using (var boxes = new MessageBoxes())
            {
                // A search by part number or by barcode finds both P1 lines.
                foreach (string code in new[] { "P1", "BC1" })
                    using (var form = Find("P1", code))
                        Assert.Equal(2, Ui.Get<GridView>(form, "gvLines").RowCount);
                // A serial number finds the line of its item S1.
                using (var form = Find("P1", "SN9"))
                    Assert.Equal("S1", ((StockTake)Ui.Get<GridView>(form, "gvLines").GetRow(0)).PartNumber);
                // A search of only a space is refused with a prompt to enter a part number.
                using (var form = Find("P1", " "))
                    Assert.Contains(boxes.Texts, t => t.Contains("Enter a part number"));
            }
        }

        [Fact]
        public void ItemOnNoSheetIsAddedToThePickedSheet()
        {
            Item("P1", "BC1", 5);
            StocktakePeriod first = NewSheet("P1");
            // Inserts a second, already processed sheet with no lines under the same master, so P1
            // sits on no sheet and can be added to this one.
            Sql("INSERT INTO StocktakePeriod (MasterID, Warehouse, InvGroup, InvType, InvBrand, IsByGTB, TotalValue, ValueAfterCount, Variance, ForceFinalize, CountSheetProcess, Finalized, FinalizedBy) VALUES (@p0, 'WH1', '*', '*', '*', 0, 0, 0, 0, 0, 1, 0, '')", first.MasterID);
            int second = Convert.ToInt32(Sql("SELECT MAX(ID) FROM StocktakePeriod"));
            using (var boxes = new MessageBoxes())
            using (var form = Find("P1", "BC1"))
            {
                // Searching shows a message that the item is on no count sheet.
                Assert.Contains(boxes.Texts, t => t.Contains("on no count sheet"));
                var sheets = Ui.Get<GridView>(form, "gvSheets");
                sheets.FocusedRowHandle = sheets.LocateByValue("ID", second);
                // Adds P1 to the focused second sheet, which then holds a WH1 line that the
                // found-lines grid shows.
                Ui.Click(form, "btnAddToSheet");
                Assert.Equal(new[] { "P1@WH1" }, Lines(second));
                Assert.Equal(1, Ui.Get<GridView>(form, "gvLines").RowCount);
            }
        }
    }
}
