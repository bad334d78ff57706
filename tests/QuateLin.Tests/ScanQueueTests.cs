/*
 * Drives the stocktake scan queue screen and checks the queue and count lines it writes. Tests
 * open the screen with the fields the landing screen sets, choose a bin by typing it and raising
 * Enter, and scan through the item scan line control. They then tick and process queue rows and
 * read the `StockTakeQ` and `StockTake` tables back. Protected control events are raised by
 * reflection. Modal screens that a click opens, such as the importers, are handled by a polling
 * timer set up before the click. `MessageBoxes` gives the answers to questions in the order given
 * and records every text shown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using MelvinixCore.UserControls;
using Xunit;
using static QuateLin.Tests.TestData;

namespace QuateLin.Tests
{
    /// <summary>The scan queue screen, opened as the landing screen opens it, and the rules its jobs rest on.</summary>
    [Collection("db")]
    public class ScanQueueTests
    {
        /// <summary>
        /// Resets the database before each test and adds the two stocktake bins A-1 and A-2. Any
        /// other bin is refused.
        /// </summary>
        public ScanQueueTests(DatabaseFixture db)
        {
            Reset();
            Sql("INSERT INTO StocktakeLocations (Location) VALUES ('A-1')");
            Sql("INSERT INTO StocktakeLocations (Location) VALUES ('A-2')");
        }

        /// <summary>Opens the queue of the sheet's period (P1, no group/type/brand) with the fields frmMainSTD sets.</summary>
        private static frmScanQue Open(StocktakePeriod sheet)
        {
            return Ui.Show(new frmScanQue { MasterID = sheet.MasterID, MasterPeriodName = "P1", G = false, T = false, B = false });
        }

        /// <summary>Raises a control's event through its On... method, as Windows Forms does for the user's input.</summary>
        private static void Raise(Control control, string method, EventArgs e)
        {
            // Finds the protected `On...` method of `Control` whose parameter type exactly matches
            // the runtime type of `e`. It invokes that method, then pumps the message queue so
            // handlers and follow-up messages run before the test checks anything.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
            Application.DoEvents();
        }

        /// <summary>Types a bin and presses Enter, as the user chooses the bin.</summary>
        private static void Bin(frmScanQue form, string bin)
        {
            // The bin is only taken on Enter, so setting the text alone does not choose it.
            var box = Ui.Get<TextEdit>(form, "txtLocation");
            box.Text = bin;
            Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
        }

        private static void Scan(frmScanQue form, string code)
        {
            // Feeds the code to the scan line as external input, then pumps messages so the queue
            // grid reloads.
            Ui.Get<ctrlItemScanLine>(form, "ISL").EnterFromExternal(code);
            Application.DoEvents();
        }

        private static List<StockTakeQ> Queue()
        {
            // Reads all queue rows in insert order through a new context.
            using (var cntx = new STDataContext())
                return cntx.StockTakeQs.OrderBy(x => x.ID).ToList();
        }

        private static List<StockTake> Lines()
        {
            // Reads all count lines in insert order through a new context.
            using (var cntx = new STDataContext())
                return cntx.StockTakes.OrderBy(x => x.ID).ToList();
        }

        /// <summary>Ticks every row of the queue and processes them (the question must be answered Yes).</summary>
        private static void Process(frmScanQue form)
        {
            var grid = Ui.Get<GridView>(form, "gvQueue");
            // Selects every visible row, since processing acts on the ticked rows.
            for (int i = 0; i < grid.RowCount; i++)
                grid.SelectRow(i);
            Ui.Click(form, "btnProcessQueue");
            // Processing ends with the button enabled again, so the test waits for that before
            // reading results.
            Ui.Wait(() => Ui.Get<SimpleButton>(form, "btnProcessQueue").Enabled);
        }

        /// <summary>Runs an action on a screen of type T once it is shown (modally by the screen under test).</summary>
        private static void WhenShown<T>(Action<T> act) where T : Form
        {
            // The timer polls every 50 ms from the message loop, which keeps running while the
            // screen under test shows a modal form. It must therefore be started before the click
            // that shows that form.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    // Disposing the timer stops it, so the action runs once, on the first visible
                    // form of type T.
                    timer.Dispose();
                    act(form);
                }
            };
            timer.Start();
        }

        /// <summary>A first-count queue line of a master, written as a scanner or an import leaves it.</summary>
        private static void QueueLine(int master, string barcode, string item, bool alias, double onHand)
        {
            // Inserts a first-count line that is neither processed nor serial, at bin A-1 in WH1.
            // The alias flag is written to both IsAlias and IsImport, and the on hand figure goes
            // to OnHand.
            Sql("INSERT INTO StockTakeQ (StockTakePeriod, Barcode, Qty, Location, Warehouse, IsSecondCount, SCQty, IsSerialItem, SerialNumber, SerialStatus, MasterID, IsAlias, Processed, SecCountProcessed, SecCountSerialStatus, Description, Bin, ScannedItemcode, OnHand, IsImport, LRCost, ConsOnHand, SecOnHand, SecConsOnHand, OnHandCaptured, SecOnHandCaptured) "
                + "VALUES ('P1', @p1, 1, 'A-1', 'WH1', 0, 0, 0, 'NONE', 'NONE', @p0, @p3, 0, 0, 'NONE', '', 'A-1', @p2, @p4, @p3, 0, 0, 0, 0, 0, 0)", master, barcode, item, alias, onHand);
        }

        [Fact]
        public void ScanningCountsItemsIntoTheQueueAtTheChosenBin()
        {
            Item("P1", "BC1", 5);
            Item("P2", "BC2", 5);
            StocktakePeriod sheet = Period("P1", scanQueue: true);
            using (var boxes = new MessageBoxes())
            using (var form = Open(sheet))
            {
                // The screen starts on the user's default warehouse and the current user.
                Assert.Equal("WH1", Ui.Get<LookUpEdit>(form, "luDivsSBDivs").Text);
                Assert.Equal(melvinix.PubClass.PUserName, Ui.Get<LookUpEdit>(form, "luUsers").EditValue);

                // A bin that is not a stocktake bin is refused, and so is a scan at it.
                Bin(form, "ZZ");
                Scan(form, "BC1");
                Assert.Equal(new[] { "Stocktake Location is not valid!", "Please scan or enter the Stocktake Location!" }, boxes.Texts);
                Assert.Empty(Queue());

                Bin(form, "A-1");
                Scan(form, "BC1");
                Scan(form, "BC1");
                Scan(form, "BC2");
                // Repeated scans of one item at one bin add to one row, so BC1 gives Qty 2 and BC2
                // gives its own row.
                Assert.Equal(new[] { "A-1 P1 2", "A-1 P2 1" }, Queue().Select(x => x.Bin + " " + x.ScannedItemcode + " " + x.Qty));
                var grid = Ui.Get<GridView>(form, "gvQueue");
                Assert.Equal(2, grid.RowCount);
                // After a scan, the newest row is the only selected row and has focus.
                Assert.Equal(new[] { 1 }, grid.GetSelectedRows());
                Assert.Equal(1, grid.FocusedRowHandle);

                bool closed = false;
                form.FormClosed += (s, e) => closed = true;
                // Close disposes the screen and raises `FormClosed`.
                Ui.Click(form, "btnClose");
                Assert.True(form.IsDisposed);
                Assert.True(closed);
            }
        }

        [Fact]
        public void ManualQuantityIsAddedWithTheButton()
        {
            Item("P1", "BC1", 5);
            StocktakePeriod sheet = Period("P1", scanQueue: true);
            using (var form = Open(sheet))
            {
                Bin(form, "A-1");
                // Index 1 of the mode group is manual entry: a scan only picks the item, and the
                // spin value is queued when the button is clicked.
                Ui.Get<RadioGroup>(form, "rgAM").SelectedIndex = 1;
                Ui.Get<SpinEdit>(form, "seManualAdjust").Value = 4;
                Scan(form, "BC1");
                Assert.Empty(Queue());
                Ui.Click(form, "btnAddStock");
                Assert.Equal(4, Queue().Single().Qty);
            }
        }

        [Fact]
        public void ProcessingPostsTheTickedLinesToSheetsPerGroup()
        {
            Item("P1", "BC1", 5);
            Item("P2", "BC2", 3, group: "H");
            Item("S1", "BCS", 1, serial: true);
            Serial("SN1", "S1", "GRV");
            StocktakePeriod sheet = Period("P1", scanQueue: true);
            // Answers OK to the duplicate-serial message and Yes to the processing question.
            using (var boxes = new MessageBoxes(DialogResult.OK, DialogResult.Yes))
            using (var form = Open(sheet))
            {
                Bin(form, "A-1");
                Scan(form, "BC1");
                Scan(form, "BC2");
                // The second scan of the same serial is refused with a message.
                Scan(form, "SN1");
                Scan(form, "SN1");
                Assert.Equal(new[] { "This serial item is already counted!" }, boxes.Texts);
                // With the G option ticked, processing posts lines to one sheet per inventory
                // group. Here that is a G sheet for P1 and S1 and an H sheet for P2.
                Ui.Get<CheckEdit>(form, "chkG").Checked = true;
                Process(form);

                Assert.Equal(new[] { "G", "G", "H" }, Lines().Select(x => x.InvGroup.Trim()).OrderBy(x => x));
                Assert.Equal(new[] { 1.0, 1.0, 1.0 }, Lines().Select(x => x.CountQty));
                StockTake serial = Lines().Single(x => x.IsSerialItem);
                // The serial line carries its serial number, its GRV status and an on hand of 1.
                Assert.Equal("SN1 GRV 1", serial.SerialNumber.Trim() + " " + serial.SerialStatus + " " + serial.OnHandQty);
                using (var cntx = new STDataContext())
                    Assert.Equal(2, cntx.StocktakePeriods.Count(x => x.MasterID == sheet.MasterID && x.IsByGTB && x.InvGroup != "*"));
                // Processed rows are flagged and drop out of the default queue view.
                Assert.All(Queue(), q => Assert.True(q.Processed));
                Assert.Equal(0, Ui.Get<GridView>(form, "gvQueue").RowCount);
            }

            // Without the AdvancedInventory right the queue can't be processed.
            Sql("UPDATE Users SET AdvancedInventory = 0");
            using (var form = Open(sheet))
                Assert.False(Ui.Get<SimpleButton>(form, "btnProcessQueue").Enabled);
        }

        [Fact]
        public void SecondCountIsScannedAfterTheFirstIsProcessedAndVariesAgainstItsOnHand()
        {
            Item("P1", "BC1", 5);
            StocktakePeriod sheet = Period("P1", scanQueue: true);
            // Two rounds of answers, an OK and a Yes for each processing run.
            using (var boxes = new MessageBoxes(DialogResult.OK, DialogResult.Yes, DialogResult.OK, DialogResult.Yes))
            using (var form = Open(sheet))
            {
                Bin(form, "A-1");
                Scan(form, "BC1");
                var count = Ui.Get<RadioGroup>(form, "rgOptions");
                // Index 1 is the second count, which is refused while the first count is
                // unprocessed.
                count.SelectedIndex = 1;
                Scan(form, "BC1");
                Assert.Contains("2nd Count NOT allowed! Please select 1st Count option.", boxes.Texts);
                count.SelectedIndex = 0;
                Process(form);
                // Processing the first count records an on hand of 5 on the line.
                Assert.Equal(5, Lines().Single().OnHandQty);

                // 3 received after the first count: the second count of 7 is 1 short of 5 + 3.
                Sql("DELETE FROM GRVHeader");
                Sql("DELETE FROM GRVLine");
                Sql("INSERT INTO GRVHeader (GRVNumber, DeliveryDate, IsConsignment) VALUES ('GRV1', @p0, 0)", DateTime.Now);
                Sql("INSERT INTO GRVLine (GRVNumber, PartNumber, AliasItemcode, Warehouse, Qty) VALUES ('GRV1', 'P1', 'NA', 'WH1', 3)");
                Sql("UPDATE InventoryWarehouse SET OnHandQty = 8");
                System.Threading.Thread.Sleep(1000);
                // Shows processed rows. A first-count scan of an item whose first count is
                // processed is refused with a prompt to pick the second count.
                Ui.Get<CheckEdit>(form, "chkProcessed").Checked = true;
                Scan(form, "BC1");
                Assert.Contains("1st Count already processed! Please select 2nd Count option.", boxes.Texts);
                count.SelectedIndex = 1;
                Ui.Get<RadioGroup>(form, "rgAM").SelectedIndex = 1;
                Ui.Get<SpinEdit>(form, "seManualAdjust").Value = 7;
                // In manual mode the scan only picks the item, and the button queues 7 as the
                // second-count quantity.
                Scan(form, "BC1");
                Ui.Click(form, "btnAddStock");
                Assert.Equal(7, Queue().Single().SCQty);
                Process(form);
            }
            StockTake line = Lines().Single();
            Assert.Equal(7, line.SecCountQty);
            // SecVariance is 7 − (5 + 3) = −1, as the delivery after the first count is added to
            // the first on hand.
            Assert.Equal(-1, line.SecVariance);
            Assert.True(Queue().Single().SecCountProcessed);
        }

        [Fact]
        public void TheQueueIsFilteredByBinUserAndProcessedStateAndReloaded()
        {
            Item("P1", "BC1", 5);
            Item("P2", "BC2", 5);
            StocktakePeriod sheet = Period("P1", scanQueue: true);
            // A second user whose queue lines are used to test the user filter.
            Sql("INSERT INTO Users (UserName, DefaultWarehouse, DefaultBranch, StocktakeFinalise, AdvancedInventory) VALUES ('other', 'WH1', 'B1', 0, 0)");
            using (var form = Open(sheet))
            {
                var grid = Ui.Get<GridView>(form, "gvQueue");
                Bin(form, "A-1");
                Scan(form, "BC1");
                Bin(form, "A-2");
                Scan(form, "BC2");
                // The grid shows only the current bin A-2, so one row.
                Assert.Equal(1, grid.RowCount);
                // Selecting the first location switches the grid to A-1's line.
                Ui.Get<LookUpEdit>(form, "luLocations").ItemIndex = 0;
                Assert.Equal("P1", ((StockTakeQ)grid.GetRow(0)).ScannedItemcode);

                // All bins, then another user's lines only.
                Ui.Get<CheckEdit>(form, "chkAllLocations").Checked = true;
                Ui.Click(form, "btnRefreshQueue");
                Assert.Equal(2, grid.RowCount);
                // Hands P2's line to the other user. Clearing "all users" and picking that user
                // leaves only P2.
                Sql("UPDATE StockTakeQ SET FirstScanUser = 'other' WHERE ScannedItemcode = 'P2'");
                Ui.Get<CheckEdit>(form, "chkAll").Checked = false;
                Ui.Get<LookUpEdit>(form, "luUsers").EditValue = "other";
                Assert.Equal("P2", ((StockTakeQ)grid.GetRow(0)).ScannedItemcode);
                Assert.Equal(1, grid.RowCount);

                // Processed lines show only with the processed filter.
                Ui.Get<CheckEdit>(form, "chkAll").Checked = true;
                // Once P2 is processed it leaves the default view. It appears only when the
                // processed filter is ticked.
                Sql("UPDATE StockTakeQ SET Processed = 1 WHERE ScannedItemcode = 'P2'");
                Ui.Click(form, "btnRefreshQueue");
                Assert.Equal("P1", ((StockTakeQ)grid.GetRow(0)).ScannedItemcode);
                Ui.Get<CheckEdit>(form, "chkProcessed").Checked = true;
                Assert.Equal("P2", ((StockTakeQ)grid.GetRow(0)).ScannedItemcode);
                // With the second-count-processed filter ticked, P2, now flagged, is still the one
                // row shown.
                Sql("UPDATE StockTakeQ SET SecCountProcessed = 1 WHERE ScannedItemcode = 'P2'");
                Ui.Get<CheckEdit>(form, "chkSCProcessed").Checked = true;
                Assert.Equal(1, grid.RowCount);
            }
        }

        /// <summary>Right-clicks a row of the queue; returns the popup menu when it shows.</summary>
        private static ContextMenuStrip RightClick(frmScanQue form, int row)
        {
            var view = Ui.Get<GridView>(form, "gvQueue");
            // The queue view wraps a `DataGridView` named "Grid", which receives the mouse events.
            var grid = Ui.Get<DataGridView>(view, "Grid");
            view.FocusedRowHandle = row;
            // Takes the first visible column that has a tag and clicks 2 pixels inside that cell
            // of the row.
            var cell = grid.GetCellDisplayRectangle(grid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible && c.Tag != null).Index, row, false);
            Raise(grid, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, cell.X + 2, cell.Y + 2, 0));
            // The popup menu's strip is returned only if it is visible. A row that gets no menu
            // yields null.
            var menu = Ui.Get<ContextMenuStrip>(Ui.Get<DevExpress.XtraBars.PopupMenu>(form, "pmST"), "menu");
            return menu != null && menu.Visible ? menu : null;
        }

        [Fact]
        public void AnUnprocessedLineIsDeletedFromItsPopupMenuAndAProcessedOneIsNot()
        {
            Item("P1", "BC1", 5);
            Item("P2", "BC2", 5);
            StocktakePeriod sheet = Period("P1", scanQueue: true);
            // Answers Yes to the delete confirmation.
            using (new MessageBoxes(DialogResult.Yes))
            using (var form = Open(sheet))
            {
                Bin(form, "A-1");
                Scan(form, "BC1");
                Scan(form, "BC2");
                ContextMenuStrip menu = RightClick(form, 1);
                // The first menu item deletes the right-clicked row P2, leaving only P1 in the
                // table.
                menu.Items[0].PerformClick();
                Application.DoEvents();
                Assert.Equal("P1", Queue().Single().ScannedItemcode);

                Sql("UPDATE StockTakeQ SET Processed = 1");
                Ui.Get<CheckEdit>(form, "chkProcessed").Checked = true;
                // A processed row gets no popup menu, so nothing can be deleted from it and the
                // queue keeps its one row.
                Assert.Null(RightClick(form, 0));
                Assert.Single(Queue());
            }
        }

        /// <summary>Points at the import button, picks the import in its flyout and clicks it; the import screen is driven as its user would.</summary>
        private static void Import<T>(frmScanQue form, int option, string file) where T : Form
        {
            // Hovering the import button opens its flyout, where the import kind is chosen. Option
            // 0 is barcodes and option 1 is an Excel count sheet.
            Raise(Ui.Get<SimpleButton>(form, "btnImport"), "OnMouseEnter", EventArgs.Empty);
            Assert.True(Ui.Get<DevExpress.Utils.FlyoutPanel>(form, "flyoutPanel").FlyoutPanelState.IsActive);
            Ui.Get<RadioGroup>(form, "rgGroups").SelectedIndex = option;
            // Queued before the click because the import screen is shown modally. It sets the
            // file, runs the import and closes that screen.
            WhenShown<T>(f =>
            {
                Ui.Get<TextEdit>(f, "txtFile").Text = file;
                Ui.Click(f, "btnImport");
                Ui.Click(f, "btnClose");
            });
            Ui.Click(form, "btnImport");
        }

        [Fact]
        public void BarcodesAreImportedIntoTheQueueUnderTheBinScannedBeforeThem()
        {
            Item("P1", "BC1", 5);
            Item("P2", "BC2", 5);
            Item("S1", "BCS", 1, serial: true);
            StocktakePeriod sheet = Period("P1", scanQueue: true);
            string file = Path.GetTempFileName();
            // Each barcode goes under the last bin line before it. The first BC2 comes before any
            // bin and NOPE is unknown, so two codes are not imported.
            File.WriteAllLines(file, new[] { "BC2", "A-2", "BC1", "BC1", "NOPE", "A-1", "BC2", "BCS" });
            using (var boxes = new MessageBoxes())
            using (var form = Open(sheet))
            {
                Ui.Get<CheckEdit>(form, "chkAllLocations").Checked = true;
                Import<frmImportBarcodes>(form, 0, file);
                // All bins are shown, so the three imported rows appear: two BC1 scans as one row
                // at A-2, then BC2 and BCS at A-1.
                Assert.Equal(3, Ui.Get<GridView>(form, "gvQueue").RowCount);
                Assert.Contains(boxes.Texts, t => t.StartsWith("2 barcode(s) not imported"));
            }
            Assert.Equal(new[] { "A-2 P1 2", "A-1 P2 1", "A-1 S1 1" }, Queue().Select(x => x.Bin + " " + x.ScannedItemcode + " " + x.Qty));
            // BCS is the serial item's barcode, so its row is marked serial.
            Assert.Equal(new[] { "S1" }, Queue().Where(x => x.IsSerialItem).Select(x => x.ScannedItemcode));
            File.Delete(file);
        }

        [Fact]
        public void AnExcelCountSheetIsImportedAndItsAliasGroupSharesItsOnHand()
        {
            Item("P1", "BC1", 5);
            Item("PA", "BCA", 10, alias: true);
            Alias("A1", "PA", "ABC1", 10);
            StocktakePeriod sheet = Period("P1", scanQueue: true);
            // A line of another master, which must stay untouched by this period's processing.
            QueueLine(sheet.MasterID + 1, "ABC1", "A1", true, 100);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            using (var book = new XLWorkbook())
            {
                var counts = book.Worksheets.Add("Counts");
                // The count sheet columns, and three rows: P1 with count 4, on hand 5, cost 6 and
                // consignment 1, and alias A1 at two bins with on hand 4 and 6.
                string[] head = { "Warehouse", "Bin", "Barcode", "Description", "Itemcode", "Count Qty", "On Hand", "Cost", "Is Alias", "ConsOnHand" };
                object[][] rows =
                {
                    new object[] { "WH1", "A-1", "BC1", "Item", "P1", 4, 5, 6, "N", 1 },
                    new object[] { "WH1", "A-1", "ABC1", "Red L", "A1", 5, 4, 3, "Y", 0 },
                    new object[] { "WH1", "A-2", "ABC1", "Red L", "A1", 3, 6, 3, "Y", 0 },
                };
                for (int c = 0; c < head.Length; c++)
                {
                    counts.Cell(1, c + 1).Value = head[c];
                    for (int r = 0; r < rows.Length; r++)
                        counts.Cell(r + 2, c + 1).Value = rows[r][c];
                }
                // The on-hand sheet lists only P9, which is on no count row, so the import reports
                // it as existing in on hand only.
                var onHand = book.Worksheets.Add("On hand");
                onHand.Cell(1, 1).Value = "Itemcode";
                onHand.Cell(1, 2).Value = "OnHand";
                onHand.Cell(2, 1).Value = "P9";
                onHand.Cell(2, 2).Value = 2;
                book.SaveAs(file);
            }
            using (new MessageBoxes(DialogResult.OK, DialogResult.Yes))
            using (var form = Open(sheet))
            {
                Ui.Get<CheckEdit>(form, "chkAllLocations").Checked = true;
                frmImportExelCountsheet shown = null;
                WhenShown<frmImportExelCountsheet>(f => shown = f);
                Import<frmImportExelCountsheet>(form, 1, file);
                Assert.Contains(Ui.Get<BindingSource>(shown, "bsVariance").List.Cast<Stocktake.StockTakeQImportOHToCountVar>(), v => v.Itemcode == "P9" && v.Reason == "Itemcode exists in OH only");
                // Skips the other master's line. The imported rows keep the sheet's on hand
                // figures 5, 4 and 6, and the P1 row keeps consignment 1.
                Assert.Equal(new[] { 5.0, 4.0, 6.0 }, Queue().Skip(1).Select(x => x.OnHand));
                Assert.All(Queue(), q => Assert.True(q.IsImport));
                Assert.Equal(1, Queue()[1].ConsOnHand);
                // The three imported rows are listed; the other master's line is not.
                Assert.Equal(3, Ui.Get<GridView>(form, "gvQueue").RowCount);

                Process(form);
            }
            // P1's line takes on hand 5 and last received cost 6 from the import.
            Assert.Equal(new[] { 5.0, 6.0 }, Lines().Where(x => !x.IsAlias).Select(x => x.OnHandQty).Concat(Lines().Where(x => !x.IsAlias).Select(x => x.LastReceivedCost)));
            // The alias lines, ordered by bin, hold 6 at A-1 and 4 at A-2, together the 10
            // imported for the group. Each variance is count minus that share: 5 − 6 and 3 − 4.
            Assert.Equal(new[] { 6.0, 4.0 }, Lines().Where(x => x.IsAlias).OrderBy(x => x.Location).Select(x => x.OnHandQty));
            Assert.Equal(new[] { -1.0, -1.0 }, Lines().Where(x => x.IsAlias).OrderBy(x => x.Location).Select(x => x.Variance));
            // The other period's line is not of the group.
            Assert.Equal(new[] { false, true, true, true }, Queue().Select(q => q.Processed));
            File.Delete(file);
        }

        [Fact]
        public void PrintingPreviewsTheQueueShown()
        {
            Item("P1", "BC1", 5);
            StocktakePeriod sheet = Period("P1", scanQueue: true);
            using (var form = Open(sheet))
            {
                Bin(form, "A-1");
                Scan(form, "BC1");
                Ui.Click(form, "btnPrint");
                // Printing opens a preview form, found by its title, with one grid row for the
                // queued line and a label naming the period.
                Form preview = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Preview - Stocktake Scan Queue");
                Assert.Equal(1, preview.Controls.OfType<DataGridView>().Single().Rows.Count);
                Assert.Contains("StocktakePeriod: P1", preview.Controls.OfType<Label>().Single().Text);
                preview.Close();
            }
        }

        [Fact]
        public void CheckingFirearmsTurnsSerialBarcodesIntoSerialLines()
        {
            Item("S1", "BCS", 1, serial: true);
            Serial("SN1", "S1", "GRV");
            StocktakePeriod sheet = Period("P1", scanQueue: true);
            // Queues the serial number SN1 as a plain barcode line of S1, not marked as serial.
            QueueLine(sheet.MasterID, "SN1", "S1", false, 0);
            // Answers Yes to the check's question.
            using (new MessageBoxes(DialogResult.Yes))
            using (var form = Open(sheet))
            {
                // The designer hides the button and no code shows it: its click is raised directly.
                Raise(Ui.Get<SimpleButton>(form, "btnCheckFirearms"), "OnClick", EventArgs.Empty);
            }
            StockTakeQ line = Queue().Single();
            // The check turns the line into a serial line: SN1 becomes the serial number, the item
            // code S1 becomes the barcode, and the serial's GRV status is copied.
            Assert.True(line.IsSerialItem);
            Assert.Equal("SN1", line.SerialNumber.Trim());
            Assert.Equal("S1", line.Barcode.Trim());
            Assert.Equal("GRV", line.SerialStatus);
        }
    }
}
