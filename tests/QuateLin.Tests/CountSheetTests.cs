/*
 * Exercises the count sheet screen: loading lines and totals, scanning, manual counts, filters,
 * finalizing and unfinalizing, refreshing on-hand, and the not-counted queue. Open sets the same
 * properties the landing screen passes and waits for the lines to bind. Choose and Scan pump the
 * message loop after acting so the form's handlers run before the asserts. Line and the Sql/Number
 * helpers read the database directly, so each assert checks stored state and not only what the
 * grid shows. Shown finds preview and inventory windows by title.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using MelvinixCore;
using MelvinixCore.UserControls;
using Xunit;
using static QuateLin.Tests.TestData;

namespace QuateLin.Tests
{
    /// <summary>The count sheet screen (frmStocktake), opened as the landing screen opens it.</summary>
    [Collection("db")]
    public class CountSheetTests
    {
        public CountSheetTests(DatabaseFixture db)
        {
            // The previews and inventory windows opened by earlier tests are disposed so Shown
            // only finds windows this test opens.
            Reset();
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Text.StartsWith("Preview") || f.Name == "frmInventoryView").ToList())
                f.Dispose();
        }

        /// <summary>Opens the sheet as frmMainSTD does and waits until its lines are loaded.</summary>
        private static frmStocktake Open(StocktakePeriod sheet, bool locked = false)
        {
            var form = Ui.Show(new frmStocktake { STPeriodID = sheet.ID, MasterID = sheet.MasterID, BranchCode = "NA", Period = "P1", IsByBranch = false, IsScanQueue = false, IsLocked = locked });
            // Until the binding source holds a list the grid has no lines, so reading RowCount
            // earlier would see an empty sheet.
            Ui.Wait(() => Ui.Get<BindingSource>(form, "bsStockTake").DataSource is System.Collections.IList);
            return form;
        }

        /// <summary>A sheet of the period P1 with a line per warehouse of each item.</summary>
        private static StocktakePeriod Sheet(string warehouse, params string[] parts)
        {
            // With warehouse "*" the sheet gets a line for each warehouse that holds the item. P1
            // in WH1 and WH2 gives two rows.
            StocktakePeriod sheet = Period("P1", warehouse);
            foreach (string part in parts)
                Stocktake.AddItemToCountsheet(sheet.ID, "P1", false, new[] { "NA" }, part);
            return sheet;
        }

        private static StockTake Line(string part, string warehouse = "WH1")
        {
            // SingleOrDefault returns null once a line is deleted, which one test relies on. It
            // throws if two lines share the part and warehouse.
            using (var cntx = new STDataContext())
                return cntx.StockTakes.SingleOrDefault(x => x.PartNumber == part && x.Warehouse == warehouse);
        }

        private static string Text(Form form, string field)
        {
            return Ui.Get<TextEdit>(form, field).Text;
        }

        private static void Choose(Form form, string radioGroup, int index)
        {
            Ui.Get<RadioGroup>(form, radioGroup).SelectedIndex = index;
            // DoEvents lets the radio group's change handlers refilter the grid before the caller
            // asserts.
            Application.DoEvents();
        }

        private static void Scan(Form form, string code)
        {
            // EnterFromExternal feeds the code to the scan line as if it had been scanned.
            Ui.Get<ctrlItemScanLine>(form, "ISL").EnterFromExternal(code);
            Application.DoEvents();
        }

        private static Form Shown(string text)
        {
            // LastOrDefault picks the most recently opened matching window, or null if none is
            // open.
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Text.StartsWith(text));
        }

        [Fact]
        public void TheSheetLoadsWithItsTotalsAndScansCountInTheChosenWarehouseAndBin()
        {
            Item("P1", "BC1", 5);
            Stock("P1", "WH2", 2);
            StocktakePeriod sheet = Sheet("*", "P1");
            using (var form = Open(sheet))
            {
                // Two rows: P1 in WH1 from Item and in WH2 from Stock.
                Assert.Equal(2, Ui.Get<GridView>(form, "gvCountSheet").RowCount);
                Assert.Equal("42.00", Text(form, "txtSelValue"));
                var warehouse = Ui.Get<ComboBoxEdit>(form, "cmbWareHouse");
                // The combo lists "*" and then each warehouse on the sheet's lines.
                Assert.Equal(new object[] { "*", "WH1", "WH2" }, warehouse.Properties.Items.Cast<object>());
                warehouse.EditValue = "WH2";
                Ui.Get<TextEdit>(form, "txtLocation").Text = "A-1";
                // With WH2 and bin A-1 chosen, two scans count 2 on the WH2 line. Its variance is
                // count minus on-hand, 2 − 2 = 0, and the WH1 line stays uncounted.
                Scan(form, "BC1");
                Scan(form, "BC1");
                StockTake line = Line("P1", "WH2");
                Assert.Equal(2, line.CountQty);
                Assert.Equal(0, line.Variance);
                Assert.Equal("A-1", line.Location);
                Assert.Equal(0, Line("P1").CountQty);
                Assert.Equal("12.00", Text(form, "txtSelCountValue"));
                // The count also updates the period's stored ValueAfterCount, not only the form's
                // text box.
                Assert.Equal(12, Number("SELECT ValueAfterCount FROM StocktakePeriod"));
                Ui.Click(form, "btnClose");
                Assert.True(form.IsDisposed);
            }
        }

        [Fact]
        public void ManualCountAddsTheQuantityOfTheFocusedLine()
        {
            Item("P1", "BC1", 5);
            Item("P2", "BC2", 3);
            StocktakePeriod sheet = Sheet("WH1", "P1", "P2");
            using (var form = Open(sheet))
            {
                // Option 1 in both radio groups puts the form into manual counting, which shows
                // seManualAdjust.
                Choose(form, "rgAM", 1);
                Choose(form, "rgOptions", 1);
                var spin = Ui.Get<SpinEdit>(form, "seManualAdjust");
                Assert.True(spin.Visible);
                // Focusing row 1 (P2) loads its on-hand of 3 into the spin box.
                Ui.Get<GridView>(form, "gvCountSheet").FocusedRowHandle = 1;
                Application.DoEvents();
                Assert.Equal(3, spin.Value);
                Assert.True(Ui.Get<SimpleButton>(form, "btnAddStock").Enabled);
                // Counting 4 against an on-hand of 3 stores a variance of 4 − 3 = 1 on P2 alone.
                spin.Value = 4;
                Ui.Click(form, "btnAddStock");
                Assert.Equal(4, Line("P2").CountQty);
                Assert.Equal(1, Line("P2").Variance);
                Assert.Equal(0, Line("P1").CountQty);
            }
        }

        [Fact]
        public void AScannedItemNotOnTheSheetIsAddedAndCounted()
        {
            Item("P1", "BC1", 5);
            Item("P2", "BC2", 3);
            Item("S1", "BCS", 1, serial: true);
            Serial("SN1", "S1");
            StocktakePeriod sheet = Sheet("WH1", "P1");
            // The three answers are used in order by the dialogs the scans raise.
            using (var boxes = new MessageBoxes(DialogResult.No, DialogResult.Yes, DialogResult.Yes))
            using (var form = Open(sheet))
            {
                // BC2 is not on the sheet, so scanning it adds a P2 line and counts 1.
                Scan(form, "BC2");
                Assert.Equal(1, Line("P2").CountQty);
                // A serial scan adds a line for its part S1, holding that serial number, so the
                // grid now has three rows.
                Scan(form, "SN1");
                StockTake serial = Line("S1");
                Assert.Equal("SN1", serial.SerialNumber);
                Assert.Equal(1, serial.CountQty);
                Assert.Equal(3, Ui.Get<GridView>(form, "gvCountSheet").RowCount);
                // Scanning the same serial again is refused with an "already counted" message.
                Scan(form, "SN1");
                Assert.Contains(boxes.Texts, t => t.Contains("already counted"));
            }
        }

        [Fact]
        public void FiltersNarrowTheLinesAndTheirTotals()
        {
            Item("P1", "BC1", 5);
            Stock("P1", "WH2", 2);
            Item("P2", "BC2", 4, group: "X");
            Item("P3", "BC3", 1, consOnHand: 2);
            StocktakePeriod sheet = Sheet("*", "P1", "P2", "P3");
            using (var form = Open(sheet))
            {
                var grid = Ui.Get<GridView>(form, "gvCountSheet");
                var filter = Ui.Get<ctrInvDGTB>(form, "InvDGTB");
                Assert.Equal(4, grid.RowCount);
                // Index 2 of the consignment filter is selected on load and shows every line.
                Assert.Equal(2, Ui.Get<RadioGroup>(form, "rgConsFilter").SelectedIndex);
                // Group X keeps only P2, and the value total follows the filtered lines.
                Ui.Pick(filter.cmbGroups, "X");
                Assert.Equal(1, grid.RowCount);
                Assert.Equal("24.00", Text(form, "txtSelValue"));
                Ui.Pick(filter.cmbGroups, "*");
                Assert.Equal(4, grid.RowCount);
                // Choosing WH2 in the division filter narrows the lines and also moves the count
                // warehouse combo to WH2.
                Ui.Pick(filter.cmbDivisions, "WH2");
                Assert.Equal("WH2", grid.GetRowCellValue(0, "Warehouse"));
                Assert.Equal(1, grid.RowCount);
                Assert.Equal("WH2", Ui.Get<ComboBoxEdit>(form, "cmbWareHouse").EditValue);
                Ui.Pick(filter.cmbDivisions, "*");
                // Index 1 keeps only P3, the item given consignment on-hand.
                Choose(form, "rgConsFilter", 1);
                Assert.Equal("P3", grid.GetRowCellValue(0, "PartNumber"));
                Assert.Equal(1, grid.RowCount);
                Assert.Equal("18.00", Text(form, "txtSelValue"));
                Choose(form, "rgConsFilter", 2);
                Assert.Equal(4, grid.RowCount);
                Ui.Get<ComboBoxEdit>(form, "cmbWareHouse").EditValue = "WH1";
                // After one scan in WH1, index 3 of rgACZ shows that single counted line and index
                // 4 shows the other three.
                Scan(form, "BC1");
                Choose(form, "rgACZ", 3);
                Assert.Equal(1, grid.RowCount);
                Assert.Equal("6.00", Text(form, "txtSelCountValue"));
                Choose(form, "rgACZ", 4);
                Assert.Equal(3, grid.RowCount);
                Choose(form, "rgACZ", 0);
                // Index 2 of rgAUF shows finalized lines, and none exist yet.
                Choose(form, "rgAUF", 2);
                Assert.Equal(0, grid.RowCount);
                // Filtering by group does not change the group stored on the period.
                Assert.Equal("*", (string)Sql("SELECT InvGroup FROM StocktakePeriod"));
            }
        }

        [Fact]
        public void FinalizingTheTickedLinesNeedsTheRightAndShowsTheWarnings()
        {
            Item("P1", "BC1", 5);
            Item("P2", "BC2", 3);
            StocktakePeriod sheet = Sheet("WH1", "P1", "P2");
            // P1 is counted at 7 and flagged as moved during a live count, which the finalize step
            // warns about.
            Sql("UPDATE StockTake SET CountQty = 7, IsLiveCount = 1, MovedDuringCount = 1, LastCountDate = STDate WHERE PartNumber = 'P1'");
            // Without the finalise right the first click only shows a message.
            Sql("UPDATE Users SET StocktakeFinalise = 0");
            using (var boxes = new MessageBoxes(DialogResult.OK, DialogResult.Yes))
            using (var form = Open(sheet))
            {
                // Index 1 of rgAUF shows lines not yet finalized.
                Choose(form, "rgAUF", 1);
                var grid = Ui.Get<GridView>(form, "gvCountSheet");
                grid.SelectRow(0);
                Ui.Click(form, "btnFinalize");
                Assert.Contains("right to finalise", boxes.Texts.Last());
                Assert.Equal(0, Line("P1").Finalized);

                Sql("UPDATE Users SET StocktakeFinalise = 1");
                Ui.Click(form, "btnFinalize");
                // The finalize runs on a background worker. The wait needs it idle and three
                // messages: the refusal plus two more from this run.
                Ui.Wait(() => !Ui.Get<System.ComponentModel.BackgroundWorker>(form, "bgwFinalize").IsBusy && boxes.Texts.Count == 3);
                Assert.Contains("stock moved while it was being counted", boxes.Texts.Last());
                Assert.Equal(1, Line("P1").Finalized);
                Assert.Equal(0, Line("P2").Finalized);
                // Finalizing P1 sets its warehouse on-hand to the counted 7 and drops it from the
                // unfinalized view, leaving P2.
                Assert.Equal(7, Number("SELECT OnHandQty FROM InventoryWarehouse WHERE PartNumber = 'P1'"));
                Assert.Equal(1, grid.RowCount);
            }
        }

        [Fact]
        public void TickedLinesAndThePopupLineAreUnfinalized()
        {
            Item("P1", "BC1", 5);
            Item("P2", "BC2", 3);
            Item("P3", "BC3", 2);
            StocktakePeriod sheet = Sheet("WH1", "P1", "P2", "P3");
            Sql("UPDATE StockTake SET CountQty = 1 WHERE PartNumber <> 'P3'");
            using (var cntx = new STDataContext())
                Stocktake.FinalizeGeneralStocktake(cntx.StockTakes.Where(x => x.PartNumber != "P3").ToList());
            using (var boxes = new MessageBoxes(DialogResult.Yes, DialogResult.Yes))
            using (var form = Open(sheet))
            {
                var grid = Ui.Get<GridView>(form, "gvCountSheet");
                // The finalized view shows the unfinalize button.
                Choose(form, "rgAUF", 2);
                Assert.True(Ui.Get<SimpleButton>(form, "btnUnfinalize").Visible);
                grid.SelectRow(0);
                // Unfinalizing P1 restores its on-hand to 5 and removes it from the finalized
                // view, so one row remains.
                Ui.Click(form, "btnUnfinalize");
                Ui.Wait(() => !Ui.Get<System.ComponentModel.BackgroundWorker>(form, "bgwUnfinalize").IsBusy && grid.RowCount == 1);
                Assert.Equal(0, Line("P1").Finalized);
                Assert.Equal(5, Number("SELECT OnHandQty FROM InventoryWarehouse WHERE PartNumber = 'P1'"));

                // The popup offers Unfinalize for a finalized line, even after an unfinalized one hid it.
                Choose(form, "rgAUF", 0);
                Ui.RightClick(grid, 2);
                Ui.RightClick(grid, 1);
                // The popup's current line is the last right-clicked row, P2.
                Assert.Equal("P2", ((StockTake)Ui.Get<BindingSource>(form, "bsStockTake").Current).PartNumber);
                Ui.ClickItem(Ui.Get<BarItem>(form, "bbtnUnfinalize"));
                Assert.Equal(0, Line("P2").Finalized);
                // Unfinalizing from the popup restores P2's on-hand to 3.
                Assert.Equal(3, Number("SELECT OnHandQty FROM InventoryWarehouse WHERE PartNumber = 'P2'"));
            }
        }

        [Fact]
        public void PopupAndTickedLinesRefreshTheirOnHandAndALineIsDeleted()
        {
            Item("P1", "BC1", 5);
            Item("P2", "BC2", 3);
            Item("P3", "BC3", 2);
            StocktakePeriod sheet = Sheet("WH1", "P1", "P2", "P3");
            // P3 is finalized, P1 is counted at 2 with a null on-hand, and every other part gets
            // an on-hand of 9.
            Sql("UPDATE StockTake SET Finalized = 1 WHERE PartNumber = 'P3'");
            Sql("UPDATE StockTake SET CountQty = 2 WHERE PartNumber = 'P1'");
            Sql("UPDATE InventoryWarehouse SET OnHandQty = NULL WHERE PartNumber = 'P1'");
            Sql("UPDATE InventoryWarehouse SET OnHandQty = 9 WHERE PartNumber <> 'P1'");
            // The answers are used in order by the confirmations and notices of the refresh and
            // delete steps.
            using (var boxes = new MessageBoxes(DialogResult.Yes, DialogResult.Yes, DialogResult.OK, DialogResult.Yes, DialogResult.Yes, DialogResult.Yes, DialogResult.OK, DialogResult.Yes))
            using (var form = Open(sheet))
            {
                var grid = Ui.Get<GridView>(form, "gvCountSheet");
                Ui.RightClick(grid, 0);
                Ui.ClickItem(Ui.Get<BarItem>(form, "bbtnRefresh"));
                // A null warehouse on-hand is stored as 0, so the variance is 2 − 0 = 2.
                Assert.Equal(new[] { 0.0, 2.0 }, new[] { Line("P1").OnHandQty, Line("P1").Variance });

                Ui.RightClick(grid, 2);
                Ui.ClickItem(Ui.Get<BarItem>(form, "bbtnRefresh"));
                // A finalized line (P3) refuses the popup refresh.
                Assert.Contains("Refresh not allowed", boxes.Texts.Last());

                grid.SelectRow(1);
                grid.SelectRow(2);
                // Ticking P2 and P3 refreshes P2 to on-hand 9 and variance 0 − 9 = −9. The
                // finalized P3 keeps 2.
                Ui.Click(form, "btnRefreshSelectedItems");
                Assert.Equal(new[] { 9.0, -9.0 }, new[] { Line("P2").OnHandQty, Line("P2").Variance });
                Assert.Equal(2, Line("P3").OnHandQty);
                // Refreshing leaves the warehouse list as it was.
                Assert.Equal(new object[] { "*", "WH1" }, Ui.Get<ComboBoxEdit>(form, "cmbWareHouse").Properties.Items.Cast<object>());

                Ui.RightClick(grid, 1);
                // Removing from the popup deletes the P2 line from the table and the grid.
                Ui.ClickItem(Ui.Get<BarItem>(form, "bbtnRemoveSelectedRow"));
                Assert.Null(Line("P2"));
                Assert.Equal(2, grid.RowCount);

                // A line whose item has no warehouse row any more is left as it is.
                Sql("DELETE FROM InventoryWarehouse WHERE PartNumber = 'P1'");
                Ui.RightClick(grid, 0);
                Ui.ClickItem(Ui.Get<BarItem>(form, "bbtnRefresh"));
                // Both the popup and the ticked-line refresh leave P1 as it was once its warehouse
                // row is gone; the popup also shows a message.
                Assert.Contains("No warehouse record", boxes.Texts.Last());
                grid.ClearSelection();
                grid.SelectRow(0);
                Ui.Click(form, "btnRefreshSelectedItems");
                Assert.Equal(2, Line("P1").Variance);
            }
        }

        [Fact]
        public void TheItemIsViewedTheSheetPrintedAndDuplicatesRemoved()
        {
            Item("P1", "BC1", 5);
            Item("P2", "BC2", 3);
            // P2 is added twice, so the sheet holds a duplicate pair.
            StocktakePeriod sheet = Sheet("WH1", "P1", "P2", "P2");
            using (var form = Open(sheet))
            {
                var grid = Ui.Get<GridView>(form, "gvCountSheet");
                // Clicking a part number cell opens that item's inventory window, titled with the
                // part.
                Ui.ClickCell(grid, 1, "PartNumber");
                Assert.NotNull(Shown("Inventory - P2"));

                Ui.Click(form, "btnPrint");
                var preview = Shown("Preview");
                // The preview lists all three lines, and its label names the unfiltered selection.
                Assert.Equal(3, preview.Controls.OfType<DataGridView>().Single().RowCount);
                Assert.Contains("All - ", preview.Controls.OfType<Label>().Single().Text);

                // One P2 copy is removed, leaving two lines.
                Ui.Click(form, "btnRemoveDuplicates");
                Assert.Equal(2, Number("SELECT COUNT(*) FROM StockTake"));
                Assert.Equal(2, grid.RowCount);
            }
        }

        [Fact]
        public void TheNotCountedListIsBuiltFilteredPrintedAndTheTickedItemsSetToZero()
        {
            Item("P1", "BC1", 5);
            Item("P3", "BC3", 7);
            Item("P4", "BC4", 4);
            StocktakePeriod sheet = Sheet("WH1", "P1");
            // The count date is tomorrow, and P4 was received the day after it.
            Sql("UPDATE StockTake SET STDate = @p0", DateTime.Now.AddDays(1));
            Sql("UPDATE Inventory SET LastReceivedDate = @p0 WHERE PartNumber = 'P4'", DateTime.Now.AddDays(2));
            // The five answers are used in order by the dialogs of the two set-to-zero runs.
            using (var boxes = new MessageBoxes(DialogResult.Yes, DialogResult.Yes, DialogResult.No, DialogResult.Yes, DialogResult.Yes))
            using (var form = Open(sheet))
            {
                var grid = Ui.Get<GridView>(form, "gvNotCounted");
                Ui.Get<TabControl>(form, "xtraTabControl1").SelectedTab = Ui.Get<TabPage>(form, "xtraTabPage2");
                // The not-counted queue lists items with no line on the sheet: P3 and P4, not P1.
                Ui.Click(form, "btnRefreshQueue");
                Ui.Wait(() => grid.RowCount == 2);
                Assert.Equal(new[] { "P3", "P4" }, Enumerable.Range(0, 2).Select(r => grid.GetRowCellValue(r, "PartNumber")));

                // Index 1 of the warning filter keeps only P4, the item received after the count
                // date, and printing shows that one row.
                Choose(form, "rgWarningFilter", 1);
                Assert.Equal("P4", grid.GetRowCellValue(0, "PartNumber"));
                Assert.Equal(1, grid.RowCount);
                Ui.Click(form, "btnPrintNotCounted");
                Assert.Equal(1, Shown("Preview").Controls.OfType<DataGridView>().Single().RowCount);
                Ui.ClickCell(grid, 0, "PartNumber");
                Assert.NotNull(Shown("Inventory - P4"));
                Choose(form, "rgWarningFilter", 0);

                grid.SelectRow(0);
                grid.SelectRow(1);
                // Of the two ticked items, P3 goes to 0 and P4 keeps 4. The wait ends when the
                // button is enabled again after the run.
                Ui.Click(form, "btnSetToZero");
                Ui.Wait(() => Ui.Get<SimpleButton>(form, "btnSetToZero").Enabled);
                Assert.Contains("waring", boxes.Texts.Last());
                Assert.Equal(0, Number("SELECT OnHandQty FROM InventoryWarehouse WHERE PartNumber = 'P3'"));
                Assert.Equal(4, Number("SELECT OnHandQty FROM InventoryWarehouse WHERE PartNumber = 'P4'"));
                // The transaction written for P3 carries the period name as its number.
                Assert.Equal("P1", (string)Sql("SELECT TransactionNumber FROM InventoryTransaction WHERE PartNumber = 'P3'"));
                // Index 1 of this filter shows the items set to zero: P3.
                Choose(form, "rgNotCountedFilter", 1);
                Assert.Equal("P3", grid.GetRowCellValue(0, "PartNumber"));
                Assert.Equal(1, grid.RowCount);

                // With nothing counted and no start date there is no count date: the failure is told.
                Sql("UPDATE StockTake SET STDate = NULL");
                Sql("UPDATE StocktakePeriodMaster SET DateFrom = NULL");
                // With index 2, row 0 is P4, whose set-to-zero now fails with no count date.
                Choose(form, "rgNotCountedFilter", 2);
                grid.SelectRow(0);
                Ui.Click(form, "btnSetToZero");
                Ui.Wait(() => Ui.Get<SimpleButton>(form, "btnSetToZero").Enabled);
                Assert.StartsWith("Setting on hand qty to zero failed!", boxes.Texts.Last());
                Assert.Equal(4, Number("SELECT OnHandQty FROM InventoryWarehouse WHERE PartNumber = 'P4'"));
            }
        }

        [Fact]
        public void ANotCountedSerialOfAPartFinalizedInThePeriodKeepsItsStock()
        {
            Item("F1", "BCF", 2, serial: true, group: "FIREARMS");
            Serial("SN1", "F1");
            Serial("SN2", "F1");
            // A second sheet of the period: one of the two has an ID other than its period's.
            StocktakePeriod sheet = Period("P1"), other = new StocktakePeriod { MasterID = sheet.MasterID, Warehouse = "WH1", InvGroup = "*", InvType = "*", InvBrand = "*", FinalizedBy = "", CountSheetProcess = true };
            using (var cntx = new STDataContext())
            {
                cntx.StocktakePeriods.InsertOnSubmit(other);
                cntx.SubmitChanges();
            }
            // The test keeps whichever sheet's ID differs from its master's.
            sheet = sheet.ID == sheet.MasterID ? other : sheet;
            Stocktake.AddSerialItemToCountsheet(sheet.ID, "P1", false, new[] { "NA" }, "SN1", "F1");
            Sql("UPDATE StockTake SET CountQty = 1");
            using (var cntx = new STDataContext())
                Stocktake.FinalizeSerialStocktake(cntx.StockTakes.ToList());
            double stock = Number("SELECT OnHandQty FROM InventoryWarehouse");
            using (var boxes = new MessageBoxes(DialogResult.Yes, DialogResult.Yes, DialogResult.Yes))
            using (var form = Open(sheet))
            {
                var grid = Ui.Get<GridView>(form, "gvNotCounted");
                Ui.Get<TabControl>(form, "xtraTabControl1").SelectedTab = Ui.Get<TabPage>(form, "xtraTabPage2");
                Ui.Click(form, "btnRefreshQueue");
                // Only SN2 is left uncounted.
                Ui.Wait(() => grid.RowCount == 1);
                Assert.Equal("SN2", grid.GetRowCellValue(0, "SerialNumber"));
                grid.SelectRow(0);
                Ui.Click(form, "btnSetToZero");
                Ui.Wait(() => Ui.Get<SimpleButton>(form, "btnSetToZero").Enabled);
                // Setting SN2 to zero marks its queue entry, but the warehouse on-hand stays as it
                // was after finalizing.
                Assert.Equal(1, Number("SELECT COUNT(*) FROM StocktakeNotCounted WHERE SetToZero = 1"));
                Assert.Equal(stock, Number("SELECT OnHandQty FROM InventoryWarehouse"));
            }
        }

        [Fact]
        public void ALockedPeriodRefusesTheNotCountedRebuild()
        {
            Item("P1", "BC1", 5);
            // Opening the sheet locked leaves the queue rebuild button disabled.
            using (var form = Open(Sheet("WH1", "P1"), locked: true))
                Assert.False(Ui.Get<SimpleButton>(form, "btnRefreshQueue").Enabled);
        }
    }
}
