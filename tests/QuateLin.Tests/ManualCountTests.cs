/*
 * Drives the manual stocktake screen (frmStManualN hosting ctrlManualStockTake) and the manual
 * count screen (frmManualCount) through their own controls, then checks the count grid and the
 * database tables they change. The constructor resets the data and sets up two branches, B1 owning
 * WH1 to WH3 and B2 owning WH9, with part P1 stocked in WH2 and WH9. Each test follows the same
 * order: open a screen, scan codes, then optionally change warehouses, delete lines, adjust or
 * print. Private helpers do each step and pump pending messages so the screens' event handlers run
 * before the next assertion. Queued MessageBoxes answers and the Supervisors timer reply to the
 * dialogs that adjusting raises.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using MelvinixCore.UserControls;
using QuateLin.UserControls;
using Xunit;
using static QuateLin.Tests.TestData;

namespace QuateLin.Tests
{
    /// <summary>The manual stocktake (frmStManualN with ctrlManualStockTake) and manual count screens, driven through their controls.</summary>
    [Collection("db")]
    public class ManualCountTests
    {
        /// <summary>
        /// Clearing codigrp lets group-code assertions see only the rows that the screens add, and
        /// B2's WH9 is the out-of-branch warehouse the branch tests compare against.
        /// </summary>
        public ManualCountTests(DatabaseFixture db)
        {
            Reset();
            Sql("DELETE FROM codigrp");
            Sql("INSERT INTO WareHouse (WarehouseShortName) VALUES ('WH2'), ('WH3'), ('WH9')");
            Sql("INSERT INTO Branches (BranchCode) VALUES ('B1'), ('B2')");
            Sql("INSERT INTO BranchDivisions (BranchCode, Warehouse) VALUES ('B1', 'WH1'), ('B1', 'WH2'), ('B1', 'WH3'), ('B2', 'WH9')");
            Item("P1", "BC1", 5);
            Stock("P1", "WH2", 3);
            Stock("P1", "WH9", 4);
        }

        /// <summary>Opens the manual stocktake as the landing screen does; picks branch B1 and division WH1.</summary>
        private static ctrlManualStockTake Open(out frmStManualN form, bool pick = true)
        {
            // With pick false the screen stays at branch and division unset, so a test can make
            // those choices itself.
            form = Ui.Show(new frmStManualN());
            var tool = Ui.Get<ctrlManualStockTake>(form, "tool");
            if (pick)
            {
                // Index 0 is B1, the first branch in the list that BranchesAndWarehousesAreLoaded
                // checks.
                Branch(tool, 0);
                Division(tool, "WH1");
            }
            return tool;
        }

        /// <summary>Ticks a branch in the branch drop-down and closes it.</summary>
        private static void Branch(ctrlManualStockTake tool, int index)
        {
            var cmb = Ui.Get<CheckedComboBoxEdit>(tool, "cmbBranch");
            var drop = Ui.Get<ToolStripDropDown>(cmb, "drop");
            // The item is ticked while the popup is open, and both DoEvents calls let the check
            // and the close-up be handled before the popup shuts or the caller reads the screen.
            drop.Show(cmb, Point.Empty);
            Ui.Get<CheckedListBox>(cmb, "list").SetItemChecked(index, true);
            Application.DoEvents();
            drop.Close();
            Application.DoEvents();
        }

        /// <summary>Chooses a division in the division drop-down and closes it.</summary>
        private static void Division(ctrlManualStockTake tool, string warehouse)
        {
            var le = Ui.Get<LookUpEdit>(tool, "leDivisions");
            var box = Ui.Get<ComboBox>(le, "box");
            box.DroppedDown = true;
            // IndexOf returns -1 for a warehouse that is not listed, and SelectedIndex -1 clears
            // the selection rather than throwing.
            box.SelectedIndex = box.Items.IndexOf(warehouse);
            box.DroppedDown = false;
            Application.DoEvents();
        }

        /// <summary>Scans a code into a screen's scan line.</summary>
        private static void Scan(object screen, string code)
        {
            Ui.Get<ctrlItemScanLine>(screen, "ISL").EnterFromExternal(code);
            Application.DoEvents();
        }

        /// <summary>The count grid's rows as "part:qty:warehouse:other warehouse".</summary>
        private static string[] Rows(object screen)
        {
            var grid = Ui.Get<GridView>(screen, "gvCount");
            // Null cells add nothing to the string, and the fourth part appears only when the grid
            // has an OtherWareHouse column; the manual count grid has none, so its rows read
            // "P1:2:WH1".
            return Enumerable.Range(0, grid.RowCount).Select(i => grid.GetRowCellValue(i, "PartNumber") + ":" + grid.GetRowCellValue(i, "Qty") + ":"
                + grid.GetRowCellValue(i, "WareHouse") + (grid.Columns.Any(c => c.FieldName == "OtherWareHouse") ? ":" + grid.GetRowCellValue(i, "OtherWareHouse") : "")).ToArray();
        }

        /// <summary>The grid's cell of a row and field, in the grid's DataGridView.</summary>
        private static DataGridViewCell Cell(object screen, int row, string field)
        {
            var canvas = Ui.Get<DataGridView>(Ui.Get<GridView>(screen, "gvCount"), "Grid");
            // The grid's cells are matched through the GridColumn stored in each DataGridView
            // column's Tag; First throws when no column has the field.
            return canvas.Rows[row].Cells.Cast<DataGridViewCell>().First(c => (c.OwningColumn.Tag as DevExpress.XtraGrid.Columns.GridColumn)?.FieldName == field);
        }

        /// <summary>Picks a warehouse in a row's warehouse drop-down.</summary>
        private static void Warehouse(object screen, int row, string warehouse)
        {
            DataGridViewCell cell = Cell(screen, row, "WareHouse");
            cell.DataGridView.CurrentCell = cell;
            // BeginEdit(true) creates the editing control, and the cast assumes the warehouse
            // column edits through a ComboBox.
            cell.DataGridView.BeginEdit(true);
            var combo = (ComboBox)cell.DataGridView.EditingControl;
            combo.DroppedDown = true;
            combo.SelectedItem = warehouse;
            combo.DroppedDown = false;
            Application.DoEvents();
        }

        /// <summary>Clicks a row's delete button.</summary>
        private static void Delete(object screen, int row)
        {
            DataGridViewCell cell = Cell(screen, row, "colDelete");
            // OnCellContentClick is protected, so reflection raises CellContentClick on the delete
            // button's cell as a real click on its content would.
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(cell.DataGridView, new object[] { new DataGridViewCellEventArgs(cell.ColumnIndex, row) });
            Application.DoEvents();
        }

        /// <summary>Ticks the rows, clicks Adjust and waits for the background worker.</summary>
        private static void Adjust(object screen, params int[] rows)
        {
            // With no rows given, the grid keeps whatever selection it already has; the serial
            // test's second Adjust relies on row 0 staying selected.
            foreach (int row in rows)
                Ui.Get<GridView>(screen, "gvCount").SelectRow(row);
            Ui.Click(screen, "btnAdjust");
            // Adjusting runs on bgwUpdateQTY, so the database checks wait until the worker is no
            // longer busy.
            Ui.Wait(() => !Ui.Get<System.ComponentModel.BackgroundWorker>(screen, "bgwUpdateQTY").IsBusy);
        }

        /// <summary>
        /// Without a warehouse this reads the item's total OnHandQty; with one it sums that
        /// warehouse's rows and gives -1 when there is no row, which tells "not stocked there"
        /// apart from a row holding 0.
        /// </summary>
        private static double OnHand(string part, string warehouse = null)
        {
            return warehouse == null ? Number("SELECT OnHandQty FROM Inventory WHERE PartNumber = @p0", part)
                : Number("SELECT ISNULL(SUM(OnHandQty), -1) FROM InventoryWarehouse WHERE PartNumber = @p0 AND WareHouse = @p1", part, warehouse);
        }

        /// <summary>The preview window's rows (first cell of each), closing the window.</summary>
        private static string[] Preview(out string header)
        {
            // The last open form whose title contains "review" (as in "Preview") is taken as the
            // newest preview.
            Form preview = Application.OpenForms.Cast<Form>().Last(f => f.Text.Contains("review"));
            header = string.Join("|", preview.Controls.OfType<Label>().Select(l => l.Text));
            // Single throws unless the preview holds exactly one DataGridView; only the first cell
            // of each row is read.
            string[] rows = preview.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[0].Value)).ToArray();
            preview.Close();
            return rows;
        }

        /// <summary>Answers the supervisor prompts, in order, with a user name (null: Cancel).</summary>
        private sealed class Supervisors : IDisposable
        {
            /// <summary>
            /// A WinForms Timer ticks on the UI thread, so it still fires while a modal prompt's
            /// message loop is running.
            /// </summary>
            private readonly Timer timer = new Timer { Interval = 40 };

            public Supervisors(params string[] names)
            {
                // Names are used in order, one per prompt that appears; once the queue is empty,
                // later prompts are left unanswered.
                var queue = new System.Collections.Generic.Queue<string>(names);
                timer.Tick += (s, e) =>
                {
                    Form prompt = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "frmSupervisorPrompt" && f.Visible);
                    if (prompt == null || queue.Count == 0)
                        return;
                    string name = queue.Dequeue();
                    // A null name clicks Cancel with the user name left empty; any other name is
                    // typed with a fixed password and confirmed with OK.
                    prompt.Controls["txtUserName"].Text = name ?? "";
                    prompt.Controls["txtPassword"].Text = "secret";
                    ((Button)prompt.Controls[name == null ? "btnCancel" : "btnOK"]).PerformClick();
                };
                timer.Start();
            }

            /// <summary>
            /// Stopping the timer here keeps it from answering prompts raised by later tests.
            /// </summary>
            public void Dispose()
            {
                timer.Dispose();
            }
        }

        [Fact]
        public void BranchesAndWarehousesAreLoaded()
        {
            var tool = Open(out frmStManualN form, pick: false);
            using (form)
            {
                Assert.Equal(new[] { "B1", "B2" }, Ui.Get<CheckedComboBoxEdit>(tool, "cmbBranch").Properties.Items.Select(i => i.Value));
                // The warehouse list also holds WH1, which the constructor does not insert itself.
                Assert.Equal(new[] { "WH1", "WH2", "WH3", "WH9" }, Ui.Get<BindingSource>(tool, "bsWarehouseList").Cast<MelvinixDataLib.InventoryDLLINQ.DivisionList>().Select(d => d.Division));
            }
        }

        [Fact]
        public void TheBranchListsItsDivisionsAndTheDivisionTakesTheCount()
        {
            // WH3 gets 1 and WH9 is raised to 9, so WH9 is the best-stocked warehouse overall but
            // lies outside B1.
            Stock("P1", "WH3", 1);
            Sql("UPDATE InventoryWarehouse SET OnHandQty = 9 WHERE WareHouse = 'WH9'");
            using (var boxes = new MessageBoxes())
            {
                var tool = Open(out frmStManualN form, pick: false);
                using (form)
                {
                    Branch(tool, 0);
                    Assert.Equal(new[] { "WH1", "WH2", "WH3" }, Ui.Get<BindingSource>(tool, "bsBranchDivision").Cast<MelvinixCore.Classes.LookupLists.BranchDivision>().Select(d => d.Warehouse));
                    Division(tool, "WH2");
                    Scan(tool, "BC1");
                    // Counted into WH2; the best-stocked other warehouse is in the branch (WH9 has more but is B2's).
                    Assert.Equal(new[] { "P1:1:WH2:WH1" }, Rows(tool));
                    // OHQtyThisWH is the 3 that the constructor stocked into WH2.
                    Assert.Equal(3.0, Ui.Get<GridView>(tool, "gvCount").GetRowCellValue(0, "OHQtyThisWH"));

                    // Ticking B2 as well leaves two branches checked, which the screen refuses
                    // with a message.
                    Branch(tool, 1);
                    Assert.Contains("Select only one Branch.", boxes.Texts);
                }
            }
        }

        [Fact]
        public void ScansCollectInTheCountList()
        {
            // P2 is set up with no InventoryWarehouse row, so it is stocked in no warehouse.
            Item("P2", "BC2", 0);
            Sql("DELETE FROM InventoryWarehouse WHERE PartNumber = 'P2'");
            Item("N1", "BCN", 1);
            // N1 is flagged NotTally, and the expected rows show each of its scans as a separate
            // line of 1 instead of a summed quantity.
            Sql("UPDATE Inventory SET NotTally = 1 WHERE PartNumber = 'N1'");
            var tool = Open(out frmStManualN form);
            using (form)
            {
                Scan(tool, "BC1");
                // Scanning the part number P1 adds to the same row as barcode BC1, so P1 reaches a
                // count of 2.
                Scan(tool, "P1");
                Scan(tool, "BCN");
                Scan(tool, "BCN");
                // An unknown code adds no row at all.
                Scan(tool, "NOSUCH");
                // P2 is stocked in no warehouse yet: it is counted in with no other warehouse.
                Scan(tool, "BC2");
                Assert.Equal(new[] { "P1:2:WH1:WH2", "N1:1:WH1:NA", "N1:1:WH1:NA", "P2:1:WH1:NA" }, Rows(tool));
                // The scan line is expected to stay usable after an unknown code.
                Assert.True(Ui.Get<ctrlItemScanLine>(tool, "ISL").txtScanLine.Enabled);
            }
        }

        [Fact]
        public void ChangingARowsWarehouseAddsTheItemThere()
        {
            // The first answer, Yes, accepts adding P1 to WH3; the second, No, declines the same
            // question later on.
            using (new MessageBoxes(DialogResult.Yes, DialogResult.No))
            {
                var tool = Open(out frmStManualN form);
                using (form)
                {
                    Scan(tool, "BC1");
                    Warehouse(tool, 0, "WH3");
                    // Accepting creates a WH3 stock row holding 0, together with group G in
                    // codigrp for WH3.
                    Assert.Equal(0, OnHand("P1", "WH3"));
                    Assert.Equal("G", Sql("SELECT GroupCode FROM codigrp WHERE Warehouse = 'WH3'"));
                    Assert.Equal(new[] { "P1:1:WH3:WH2" }, Rows(tool));

                    // Declining keeps the row in its warehouse; a warehouse that stocks the item is taken without asking.
                    Warehouse(tool, 0, "WH1");
                    // Removing the WH3 row makes the next move to WH3 ask again, and this time the
                    // queued No is given.
                    Sql("DELETE FROM InventoryWarehouse WHERE WareHouse = 'WH3'");
                    Warehouse(tool, 0, "WH3");
                    Assert.Equal(new[] { "P1:1:WH1:WH2" }, Rows(tool));
                    // -1 shows that no WH3 stock row was created after the decline.
                    Assert.Equal(-1, OnHand("P1", "WH3"));
                }
            }
        }

        [Fact]
        public void DeletingALineRemovesIt()
        {
            Item("P2", "BC2", 1);
            // The first Delete is answered No and keeps the line; the second is answered Yes and
            // removes it, so both target row 1.
            using (new MessageBoxes(DialogResult.No, DialogResult.Yes))
            {
                var tool = Open(out frmStManualN form);
                using (form)
                {
                    Scan(tool, "BC1");
                    Scan(tool, "BC2");
                    Delete(tool, 1);
                    Delete(tool, 1);
                    Assert.Equal(new[] { "P1:1:WH1:WH2" }, Rows(tool));
                }
            }
        }

        [Fact]
        public void AdjustingSetsOnHandToTheCountAndRecordsIt()
        {
            Item("P2", "BC2", 0);
            Sql("DELETE FROM InventoryWarehouse WHERE PartNumber = 'P2'");
            using (new MessageBoxes(DialogResult.Yes))
            {
                var tool = Open(out frmStManualN form);
                using (form)
                {
                    Scan(tool, "BC1");
                    // Two scans of BC1 give P1 a count of 2 in WH1.
                    Scan(tool, "BC1");
                    Scan(tool, "BC2");
                    Adjust(tool, 0, 1);
                    // WH1 goes from 5 to the counted 2, recorded as a transaction of -3.
                    Assert.Equal(2, OnHand("P1", "WH1"));
                    // The total 6 is WH1's 2 plus WH9's 4; WH2's 3 is gone because WH2 is another
                    // of B1's divisions.
                    Assert.Equal(6, OnHand("P1"));
                    Assert.Equal("WH1 -3 Manual Stocktake", Sql("SELECT Warehouse + ' ' + CONVERT(NVARCHAR(10), Quantity) + ' ' + Reason FROM InventoryTransaction WHERE PartNumber = 'P1'"));
                    // P2 was stocked nowhere: it is added to WH1 (and its group set up there) with the count.
                    Assert.Equal(1, OnHand("P2", "WH1"));
                    Assert.Equal(1, OnHand("P2"));
                    Assert.Equal("G", Sql("SELECT GroupCode FROM codigrp WHERE Warehouse = 'WH1'"));
                    // The loading panel is expected to be hidden again once the worker has
                    // finished.
                    Assert.False(Ui.Get<Control>(tool, "pgpLoading").Visible);
                }
            }
        }

        [Fact]
        public void ThePrintListsTheAdjustedRows()
        {
            Item("P2", "BC2", 1);
            using (new MessageBoxes(DialogResult.Yes))
            {
                var tool = Open(out frmStManualN form);
                using (form)
                {
                    Scan(tool, "BC1");
                    Scan(tool, "BC2");
                    // Only row 1 (P2) is adjusted, so the preview is expected to list P2 alone.
                    Adjust(tool, 1);
                    Ui.Click(tool, "btnPrint");
                    Assert.Equal(new[] { "P2" }, Preview(out string header));
                    Assert.Contains("Branch: B1", header);
                    Assert.Contains("Division: WH1", header);
                }
            }
        }

        [Fact]
        public void FailedCountsAreLoaded()
        {
            // Of these four rows, the expected grid holds the first two, which have a blank
            // warehouse and a Manual Stocktake reason; the first shows its QtyAfter of 7, and the
            // WH1 row and the ST Finalize row are not expected.
            Sql("INSERT INTO InventoryTransaction (Warehouse, PartNumber, Quantity, QtyAfter, Reason) VALUES ('', 'P1', 2, 7, 'Manual Stocktake'), ('', 'P1', 1, NULL, 'Manual Stocktake (serials differ, approved by S)'), ('WH1', 'P1', 1, 4, 'Manual Stocktake'), ('', 'P1', 1, 4, 'ST Finalize')");
            using (new MessageBoxes(DialogResult.Yes))
            {
                var tool = Open(out frmStManualN form);
                using (form)
                {
                    Ui.Click(tool, "btnLoadFailed");
                    // The loaded rows are placed in the chosen division WH1 and show no other
                    // warehouse.
                    Assert.Equal(new[] { "P1:7:WH1:NA", "P1:1:WH1:NA" }, Rows(tool));
                }
            }
        }

        [Fact]
        public void CloseClosesTheScreen()
        {
            var tool = Open(out frmStManualN form, pick: false);
            // The form is not wrapped in using here, since Close is expected to dispose it.
            Ui.Click(tool, "btnClose");
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void AdjustingNeedsTheFinaliseRight()
        {
            // Every user loses the finalise right, so the attempt to adjust is refused with a
            // message.
            Sql("UPDATE Users SET StocktakeFinalise = 0");
            using (var boxes = new MessageBoxes())
            {
                var tool = Open(out frmStManualN form);
                using (form)
                {
                    Scan(tool, "BC1");
                    Adjust(tool, 0);
                    Assert.Contains(boxes.Texts, t => t.StartsWith("You do not have the right"));
                    Assert.Equal(5, OnHand("P1", "WH1"));
                    // No stock change and no transaction show that the refusal happens before
                    // anything is written.
                    Assert.Equal(0, Number("SELECT COUNT(*) FROM InventoryTransaction"));
                }
            }
        }

        [Fact]
        public void AdjustingRemovesTheItemFromTheBranchsOtherDivisionsOnly()
        {
            Item("P2", "BC2", 1);
            Stock("P2", "WH2", 2);
            using (new MessageBoxes(DialogResult.Yes))
            {
                var tool = Open(out frmStManualN form);
                using (form)
                {
                    Scan(tool, "BC1");
                    Scan(tool, "BC2");
                    // Clearing RemoveOtherWarehouses on P2's row keeps its stock in B1's other
                    // divisions.
                    Ui.Get<GridView>(tool, "gvCount").SetRowCellValue(1, "RemoveOtherWarehouses", false);
                    Adjust(tool, 0, 1);
                    // P1's row in WH2 (branch B1) goes, its WH9 row (branch B2) stays; P2 keeps its WH2 row.
                    Assert.Equal(-1, OnHand("P1", "WH2"));
                    Assert.Equal(4, OnHand("P1", "WH9"));
                    // P1's total 5 is WH1's count of 1 plus WH9's 4, and P2's total 3 is its count
                    // of 1 plus the 2 kept in WH2.
                    Assert.Equal(5, OnHand("P1"));
                    Assert.Equal(2, OnHand("P2", "WH2"));
                    Assert.Equal(3, OnHand("P2"));
                }
            }
        }

        [Fact]
        public void AdjustingASerialCountAwayFromItsSerialsNeedsASupervisor()
        {
            // S1 holds 2 on hand and two serial numbers, and scanning SN1 counts it as 1, which no
            // longer matches its serials.
            Item("S1", "BCS", 2, serial: true);
            Serial("SN1", "S1");
            Serial("SN2", "S1");
            Sql("INSERT INTO Users (UserName, DefaultWarehouse, DefaultBranch, StocktakeFinalise, AdvancedInventory) VALUES ('clerk', 'WH1', 'B1', 0, 0), ('boss', 'WH1', 'B1', 1, 0)");
            // The queued answers cover the confirmations and notices of both Adjust attempts, in
            // the order they appear.
            using (var boxes = new MessageBoxes(DialogResult.Yes, DialogResult.Yes, DialogResult.OK, DialogResult.Yes, DialogResult.Yes))
            using (new Supervisors("clerk", null, "boss"))
            {
                var tool = Open(out frmStManualN form);
                using (form)
                {
                    Scan(tool, "SN1");
                    // A clerk may not approve; cancelling leaves the stock alone.
                    Adjust(tool, 0);
                    Assert.Contains(boxes.Texts, t => t.Contains("S1: on hand would be 1, serial numbers in stock 2"));
                    Assert.Contains("The count was not adjusted and nothing was changed.", boxes.Texts);
                    Assert.Equal(2, OnHand("S1", "WH1"));
                    Assert.Equal(0, Number("SELECT COUNT(*) FROM InventoryTransaction"));

                    // No rows are passed, so row 0 stays selected from the first attempt and is
                    // adjusted again.
                    Adjust(tool);
                    Assert.Equal(1, OnHand("S1", "WH1"));
                    // The recorded reason names the supervisor who approved the mismatch.
                    Assert.Equal("Manual Stocktake (serials differ, approved by boss)", Sql("SELECT Reason FROM InventoryTransaction"));
                }
            }
        }

        [Fact]
        public void ManualCountScansIntoTheItemsWarehouse()
        {
            using (var form = Ui.Show(new frmManualCount()))
            {
                Scan(form, "BC1");
                Scan(form, "BC1");
                // The manual count grid has no OtherWareHouse column, and repeated scans add up in
                // the item's warehouse WH1.
                Assert.Equal(new[] { "P1:2:WH1" }, Rows(form));
            }
        }

        [Fact]
        public void ManualCountChangesARowsWarehouse()
        {
            // Yes accepts adding P1 to WH3, which has no stock row for it.
            using (new MessageBoxes(DialogResult.Yes))
            using (var form = Ui.Show(new frmManualCount()))
            {
                Scan(form, "BC1");
                Warehouse(form, 0, "WH3");
                Assert.Equal(0, OnHand("P1", "WH3"));
                Assert.Equal(new[] { "P1:1:WH3" }, Rows(form));
            }
        }

        [Fact]
        public void ManualCountDeletesALine()
        {
            // Yes confirms the delete, which leaves the grid empty.
            using (new MessageBoxes(DialogResult.Yes))
            using (var form = Ui.Show(new frmManualCount()))
            {
                Scan(form, "BC1");
                Delete(form, 0);
                Assert.Empty(Rows(form));
            }
        }

        [Fact]
        public void ManualCountAdjustsOnHand()
        {
            using (new MessageBoxes(DialogResult.Yes))
            using (var form = Ui.Show(new frmManualCount()))
            {
                Scan(form, "BC1");
                Adjust(form, 0);
                // WH1 goes from 5 to 1, recorded as -4, and WH2's 3 is kept, so the total 8 is 1
                // plus 3 plus WH9's 4.
                Assert.Equal(1, OnHand("P1", "WH1"));
                Assert.Equal(3, OnHand("P1", "WH2"));
                Assert.Equal(8, OnHand("P1"));
                Assert.Equal(-4, Number("SELECT Quantity FROM InventoryTransaction WHERE Reason = 'Manual Stocktake'"));
            }
        }

        [Fact]
        public void ManualCountPrintsTheList()
        {
            using (var form = Ui.Show(new frmManualCount()))
            {
                Scan(form, "BC1");
                Ui.Click(form, "btnPrint");
                // The list prints without any adjusting first, and the preview shows the scanned
                // P1.
                Assert.Equal(new[] { "P1" }, Preview(out string header));
            }
        }

        [Fact]
        public void ManualCountCloses()
        {
            var form = Ui.Show(new frmManualCount());
            // Close is expected to dispose the form, so it is not wrapped in using.
            Ui.Click(form, "btnClose");
            Assert.True(form.IsDisposed);
        }
    }
}
