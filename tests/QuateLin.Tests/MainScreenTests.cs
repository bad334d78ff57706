/*
 * Drives the landing screen as a user would and checks what it lists and opens. Each test seeds
 * periods after Reset, starts frmMainSTD and acts on it through helpers. These click the
 * tool-strip item behind a ribbon button, send a key through pre-processing and the window
 * procedure, or double click a grid row by reflection on protected Control methods, pumping
 * messages after each step. Child<T> catches the screen an action opens, inserts a period named
 * "Added" and closes it. Finding "Added" in the list then proves the landing screen reloaded after
 * the child closed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using QuateLin.Data;
using Xunit;
using static QuateLin.Tests.TestData;

namespace QuateLin.Tests
{
    /// <summary>The landing screen, frmMainSTD, as Program starts it: its ribbon, filters, grid and the screens it opens.</summary>
    [Collection("db")]
    public class MainScreenTests
    {
        public MainScreenTests(DatabaseFixture db)
        {
            Reset();
        }

        /// <summary>Clicks a ribbon item the way the user does: through the tool-strip item that shows it.</summary>
        private static void Item(frmMainSTD form, string item)
        {
            // PerformClick goes through the same Click handling as the mouse, and DoEvents lets
            // the messages it posted be handled before the test looks at the form.
            Ui.Get<List<ToolStripItem>>(Ui.Get<BarItem>(form, item), "Views").First().PerformClick();
            Application.DoEvents();
        }

        /// <summary>A key pressed on a control, taken through the message loop's steps: pre-processing, then the window procedure.</summary>
        private static void Key(Control control, Keys key)
        {
            // The key goes in as the message's wParam, with no lParam, addressed to the control's
            // handle.
            var msg = Message.Create(control.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
            // PreProcessMessage returns true when the control or its form has consumed the key as
            // a command key; only otherwise does the key reach the window procedure.
            if (!control.PreProcessMessage(ref msg))
            {
                // WndProc is protected, so it is reached by reflection on Control.
                typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { msg });
            }
            Application.DoEvents();
        }

        /// <summary>A double click with the mouse on a row of a grid.</summary>
        private static void DoubleClick(DataGridView grid, int row)
        {
            // The cursor is placed 5 pixels inside the row's cell in column 1, so code that finds
            // the row from the mouse position lands on this row; the protected OnDoubleClick is
            // then raised by reflection.
            Rectangle cell = grid.GetCellDisplayRectangle(1, row, false);
            Cursor.Position = grid.PointToScreen(new Point(cell.X + 5, cell.Y + 5));
            Application.DoEvents();
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { EventArgs.Empty });
        }

        private static GridView Periods(frmMainSTD form)
        {
            return Ui.Get<GridView>(form, "gvPeriods");
        }

        private static string[] Names(frmMainSTD form)
        {
            GridView view = Periods(form);
            // Row handles 0 to RowCount - 1 give the periods in the order the grid shows them.
            return Enumerable.Range(0, view.RowCount).Select(r => ((PeriodRow)view.GetRow(r)).Period).ToArray();
        }

        /// <summary>Focuses a period, then (sheet >= 0) one of its count sheets in the detail pane.</summary>
        private static void Focus(frmMainSTD form, string period, int sheet = -1)
        {
            GridView view = Periods(form);
            // LocateByValue finds the row handle by the Period field; the commands in the tests
            // below then act on the focused period.
            view.FocusedRowHandle = view.LocateByValue("Period", period);
            Application.DoEvents();
            if (sheet >= 0)
            {
                GridView detail = Ui.Get<GridView>(Ui.Get<GridControl>(form, "grdPeriods"), "detail");
                // Focus goes into the sheet grid first, as it would after a click there, and then
                // the sheet's row is focused by its index.
                form.ActiveControl = Ui.Get<Control>(detail, "Grid");
                detail.FocusedRowHandle = sheet;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Runs the action that opens a child screen of type T; once the child shows, inserts the period
        /// "Added" and closes it. Returns the child, after the landing screen has had its refresh.
        /// </summary>
        private static T Child<T>(Action open) where T : Form
        {
            T child = null;
            bool closed = false;
            using (var timer = new Timer { Interval = 50 })
            {
                // The timer ticks on the UI thread from inside whatever message loop is running,
                // so it keeps working while open() shows the child, even as a modal dialog.
                timer.Tick += (s, e) =>
                {
                    // The child is taken once it is visible and kept from then on.
                    child = child ?? Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    // Nothing happens while a modal message box is showing, and the closed flag
                    // makes the insert and Close happen once only.
                    if (child != null && !closed && !Application.OpenForms.Cast<Form>().Any(f => f.Modal && f.GetType().Name == "MessageBoxForm"))
                    {
                        closed = true;
                        // The period is inserted before Close, so "Added" can only reach the list
                        // through the landing screen's reload after the child closes.
                        Period("Added");
                        child.Close();
                    }
                };
                timer.Start();
                open();
                Ui.Wait(() => closed);
            }
            // One more pass of the message queue lets the landing screen finish its handling of
            // the closed child before the caller checks it.
            Application.DoEvents();
            return child;
        }

        /// <summary>A second count sheet of a period.</summary>
        private static StocktakePeriod Sheet(int masterId, bool processed)
        {
            using (var cntx = new STDataContext())
            {
                // The sheet is in WH2 with "*" filters; processed decides whether it may be
                // opened, which OpensAProcessedCountSheetOnly relies on.
                var sheet = new StocktakePeriod { MasterID = masterId, Warehouse = "WH2", InvGroup = "*", InvType = "*", InvBrand = "*", FinalizedBy = "", CountSheetProcess = processed };
                cntx.StocktakePeriods.InsertOnSubmit(sheet);
                cntx.SubmitChanges();
                return sheet;
            }
        }

        private static frmMainSTD Start()
        {
            return Ui.Show(new frmMainSTD());
        }

        [Fact]
        public void LoadsAndRefreshesOnF5()
        {
            // With this added sheet, P1 has the 2 count sheets the caption expects.
            Sheet(Period("P1").MasterID, false);
            using (var form = Start())
            {
                Assert.Equal(new[] { "P1" }, Names(form));
                Assert.Equal("1 periods, 2 count sheets", Ui.Get<BarStaticItem>(form, "bsiCount").Caption);
                Period("P2");
                // F5 goes to whatever control has focus; P2, inserted after the form loaded, only
                // shows after that refresh, and its own sheet brings the count to 3.
                Key(form.ActiveControl, Keys.F5);
                Assert.Equal(new[] { "P2", "P1" }, Names(form));
                Assert.Equal("2 periods, 3 count sheets", Ui.Get<BarStaticItem>(form, "bsiCount").Caption);
            }
        }

        [Fact]
        public void FiltersByStateBranchAndDates()
        {
            Period("P1", byBranch: true, branch: "02");
            Period("P2", byBranch: true, branch: "03");
            Period("P3");
            Sql("UPDATE StocktakePeriodMaster SET DateFrom = @p0 WHERE Period = 'P2'", DateTime.Today.AddDays(-30));
            Sql("UPDATE StocktakePeriodMaster SET Finalized = 1 WHERE Period = 'P3'");
            using (var form = Start())
            {
                // The screen starts on open periods only, so the finalized P3 stays hidden until
                // the state is All.
                Assert.Equal(new[] { "P1", "P2" }, Names(form));
                Ui.Get<ComboBoxEdit>(form, "cboState").EditValue = "Finalized";
                Assert.Equal(new[] { "P3" }, Names(form));
                Ui.Get<ComboBoxEdit>(form, "cboState").EditValue = "All";
                Assert.Equal(new[] { "P3", "P1", "P2" }, Names(form));

                var branch = Ui.Get<ComboBoxEdit>(form, "cboBranch");
                // The branch list starts with "(any)", followed by the branches the periods use.
                Assert.Equal(new object[] { "(any)", "02", "03" }, branch.Properties.Items.Cast<object>().ToArray());
                branch.EditValue = "03";
                Assert.Equal(new[] { "P2" }, Names(form));
                branch.EditValue = "(any)";

                // A From of yesterday drops P2, whose DateFrom is 30 days back.
                Ui.Get<DateEdit>(form, "dteFrom").EditValue = DateTime.Today.AddDays(-1);
                Assert.Equal(new[] { "P3", "P1" }, Names(form));
                Ui.Get<DateEdit>(form, "dteFrom").EditValue = null;
                // With From cleared, a To of yesterday keeps only P2.
                Ui.Get<DateEdit>(form, "dteTo").EditValue = DateTime.Today.AddDays(-1);
                Assert.Equal(new[] { "P2" }, Names(form));
            }
        }

        [Fact]
        public void SearchesByNameWithTheButtonAndEnter()
        {
            Period("Main store");
            Period("Annex");
            using (var form = Start())
            {
                var search = Ui.Get<ButtonEdit>(form, "btnSearch");
                TextBox box = search.Controls.OfType<TextBox>().Single();
                box.Text = "STORE";
                // Typing alone does not filter; the search runs on the button or on Enter.
                Assert.Equal(2, Names(form).Length);
                search.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single().PerformClick();
                // The match ignores case: "STORE" finds "Main store".
                Assert.Equal(new[] { "Main store" }, Names(form));

                box.Text = "nne";
                // Enter is sent to the inner text box, and "nne" matches inside "Annex".
                Key(box, Keys.Return);
                Assert.Equal(new[] { "Annex" }, Names(form));
            }
        }

        [Fact]
        public void ViewButtonsShowOpenFinalizedOrAllPeriods()
        {
            Period("P1");
            Period("P2");
            Sql("UPDATE StocktakePeriodMaster SET Finalized = 1 WHERE Period = 'P2'");
            using (var form = Start())
            {
                Assert.True(Ui.Get<BarCheckItem>(form, "bciOpenPeriods").Checked);
                Item(form, "bciFinalizedPeriods");
                // The view buttons act through the state combo: Finalized sets it to "Finalized"
                // and unchecks Open.
                Assert.Equal("Finalized", Ui.Get<ComboBoxEdit>(form, "cboState").EditValue);
                Assert.Equal(new[] { "P2" }, Names(form));
                Assert.False(Ui.Get<BarCheckItem>(form, "bciOpenPeriods").Checked);
                Item(form, "bciAllPeriods");
                Assert.Equal(new[] { "P2", "P1" }, Names(form));
                // The three view buttons behave as one choice: checking Open clears All.
                Item(form, "bciOpenPeriods");
                Assert.Equal(new[] { "P1" }, Names(form));
                Assert.True(Ui.Get<BarCheckItem>(form, "bciOpenPeriods").Checked);
                Assert.False(Ui.Get<BarCheckItem>(form, "bciAllPeriods").Checked);
            }
        }

        /// <summary>The style the grid paints a cell in.</summary>
        private static DataGridViewCellStyle Style(GridView view, int row, string column)
        {
            var grid = Ui.Get<DataGridView>(view, "Grid");
            // The column is found through the GridColumn kept in its Tag, matched on FieldName; a
            // column with a null Tag yields a null name and is passed over.
            int index = grid.Columns.Cast<DataGridViewColumn>().First(c => ((DevExpress.XtraGrid.Columns.GridColumn)c.Tag)?.FieldName == column).Index;
            // The event starts from a Black fore colour and the grid's own font, so any other
            // colour, or italic, was set by the form's formatting.
            var e = new DataGridViewCellFormattingEventArgs(index, row, null, typeof(string), new DataGridViewCellStyle { ForeColor = Color.Black, Font = grid.Font });
            // OnCellFormatting is protected, so it is invoked by reflection; it raises
            // CellFormatting, whose handlers change e.CellStyle in place.
            typeof(DataGridView).GetMethod("OnCellFormatting", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { e });
            return e.CellStyle;
        }

        [Fact]
        public void ColoursFinalizedVarianceAndLockedRowsAndTheSheets()
        {
            int open = Period("Open").MasterID;
            Sheet(open, false);
            // Open gets three sheets: the one Period makes, an unprocessed WH2 sheet, and a
            // processed WH2 sheet marked finalized.
            Sql("UPDATE StocktakePeriod SET Finalized = 1 WHERE ID = @p0", Sheet(open, true).ID);
            Period("Done");
            Sql("UPDATE StocktakePeriodMaster SET Variance = -0.006, CountVariance = 0.004, IsLocked = 1 WHERE Period = 'Open'");
            Sql("UPDATE StocktakePeriodMaster SET Variance = 5, Finalized = 1 WHERE Period = 'Done'");
            using (var form = Start())
            {
                Item(form, "bciAllPeriods");
                GridView view = Periods(form);
                int o = view.LocateByValue("Period", "Open"), d = view.LocateByValue("Period", "Done");
                // Open's Variance of -0.006 gets the colour (196, 43, 28), its CountVariance of
                // 0.004 keeps the base Black, and being locked makes its Period italic.
                Assert.Equal(Color.FromArgb(196, 43, 28), Style(view, o, "Variance").ForeColor);
                Assert.Equal(Color.Black, Style(view, o, "CountVariance").ForeColor);
                Assert.True(Style(view, o, "Period").Font.Italic);
                // Done is finalized and shows its Variance of 5 in Gray, without italics.
                Assert.Equal(Color.Gray, Style(view, d, "Variance").ForeColor);
                Assert.False(Style(view, d, "Period").Font.Italic);

                Focus(form, "Open", 0);
                GridView sheets = Ui.Get<GridView>(Ui.Get<GridControl>(form, "grdPeriods"), "detail");
                // In row order, the period's own sheet is expected in (0, 99, 177), the
                // unprocessed one in Gray and the finalized one in (16, 124, 16).
                Assert.Equal(new[] { Color.FromArgb(0, 99, 177), Color.Gray, Color.FromArgb(16, 124, 16) },
                    Enumerable.Range(0, 3).Select(r => Style(sheets, r, "ID").ForeColor));
            }
        }

        [Fact]
        public void OpensTheFocusedPeriodOnThePeriodsScreen()
        {
            Period("P1");
            int p2 = Period("P2").MasterID;
            using (var form = Start())
            {
                Focus(form, "P2");
                // The focused period's MasterID reaches the periods screen as StartMasterID, and
                // after the reload P2 is still the focused row.
                var child = Child<frmSTPeriodsD>(() => Item(form, "bbiOpenPeriod"));
                Assert.Equal(p2, child.StartMasterID);
                Assert.Contains("Added", Names(form));
                Assert.Equal(p2, ((PeriodRow)Periods(form).GetFocusedRow()).MasterID);

                // Enter on the grid and a double click on the period's row open it too.
                var grid = Ui.Get<DataGridView>(Periods(form), "Grid");
                // Both ways still open P2, so the focus survives each reload that Child causes.
                Assert.Equal(p2, Child<frmSTPeriodsD>(() => Key(grid, Keys.Return)).StartMasterID);
                Assert.Equal(p2, Child<frmSTPeriodsD>(() => DoubleClick(grid, Periods(form).FocusedRowHandle)).StartMasterID);
            }
        }

        [Fact]
        public void OpensThePeriodsScreen()
        {
            Period("P1");
            using (var form = Start())
            {
                var child = Child<frmSTPeriodsD>(() => Item(form, "bbiPeriods"));
                // Opened from the Periods button, the screen gets StartMasterID 0 even though P1
                // is listed.
                Assert.Equal(0, child.StartMasterID);
                Assert.Contains("Added", Names(form));
            }
        }

        [Fact]
        public void OpensAProcessedCountSheetOnly()
        {
            StocktakePeriod first = Period("P1", byBranch: true, branch: "02");
            Sheet(first.MasterID, false);
            // Every master is made locked and set to use a scan queue, and the count sheet screen
            // is expected to receive both flags.
            Sql("UPDATE StocktakePeriodMaster SET IsLocked = 1, IsScanQueue = 1");
            using (var boxes = new MessageBoxes())
            using (var form = Start())
            {
                Focus(form, "P1");
                // With only the period focused, the command shows the first message; with the
                // unprocessed second sheet focused, it shows the second, whose ID is expected to
                // be first.ID + 1.
                Item(form, "bbiCountSheet");
                Focus(form, "P1", 1);
                Item(form, "bbiCountSheet");
                Assert.Equal(new[] { "Expand a period and pick one of its count sheets first.",
                    "Count sheet " + (first.ID + 1) + " has not been processed yet. Process it on the period screen (Open period) first." }, boxes.Texts);

                Focus(form, "P1", 0);
                var child = Child<frmStocktake>(() => Item(form, "bbiCountSheet"));
                // The processed first sheet opens with its ID, its master, branch "02", the period
                // name, and the by-branch, scan-queue and locked flags all true.
                Assert.Equal(new object[] { first.ID, first.MasterID, "02", "P1", true, true, true },
                    new object[] { child.STPeriodID, child.MasterID, child.BranchCode, child.Period, child.IsByBranch, child.IsScanQueue, child.IsLocked });
                Assert.Contains("Added", Names(form));

                // A double click on the sheet's row opens it too.
                Focus(form, "P1", 0);
                var sheets = Ui.Get<GridView>(Ui.Get<GridControl>(form, "grdPeriods"), "detail");
                // A double click on row 0 of the sheet grid opens the same sheet.
                Assert.Equal(first.ID, Child<frmStocktake>(() => DoubleClick(Ui.Get<DataGridView>(sheets, "Grid"), 0)).STPeriodID);
            }
        }

        [Fact]
        public void OpensTheScanQueueOfAPeriodThatHasOne()
        {
            Period("Plain");
            int queued = Period("Queued", scanQueue: true, group: "G").MasterID;
            using (var boxes = new MessageBoxes())
            using (var form = Start())
            {
                Focus(form, "Plain");
                Item(form, "bbiScanQueue");
                // A period without a scan queue gets a message that names it, and nothing opens.
                Assert.Equal(new[] { "Period Plain does not use a scan queue." }, boxes.Texts);

                Focus(form, "Queued");
                var child = Child<frmScanQue>(() => Item(form, "bbiScanQueue"));
                // The child receives the queued period's MasterID and name.
                Assert.Equal(new object[] { queued, "Queued", true, false, false }, new object[] { child.MasterID, child.MasterPeriodName, child.G, child.T, child.B });
                Assert.Contains("Added", Names(form));
            }
        }

        [Fact]
        public void OpensFindItemForTheFocusedPeriod()
        {
            Period("P1", byBranch: true, branch: "02");
            using (var form = Start())
            {
                Focus(form, "P1");
                var child = Child<frmFindItemInCountSheet>(() => Item(form, "bbiFindItem"));
                // A by-branch period passes its name, ByBranch true and its single branch "02".
                Assert.Equal("P1", child.STPeriod);
                Assert.True(child.ByBranch);
                Assert.Equal(new[] { "02" }, child.SelectedBranches);
                Assert.Contains("Added", Names(form));
            }
        }

        [Fact]
        public void OpensTheAnalysisOfTheFocusedPeriod()
        {
            int p1 = Period("P1").MasterID;
            Period("P2");
            using (var form = Start())
            {
                Focus(form, "P1");
                var child = Child<frmAnalizeST>(() => Item(form, "bbiAnalyse"));
                // The analysis screen gets both the MasterID and the master row itself.
                Assert.Equal(p1, child.MasterID);
                Assert.Equal("P1", child.STPMaster.Period);
                Assert.Contains("Added", Names(form));
            }
        }

        [Fact]
        public void OpensTheDuplicatesOfTheFocusedPeriod()
        {
            int p1 = Period("P1").MasterID;
            using (var form = Start())
            {
                Focus(form, "P1");
                var child = Child<frmAnalizeDuplicates>(() => Item(form, "bbiDuplicates"));
                // The duplicates screen gets the MasterID and the period name.
                Assert.Equal(p1, child.StocktakeMasterID);
                Assert.Equal("P1", child.StocktakePeriod);
                Assert.Contains("Added", Names(form));
            }
        }

        [Fact]
        public void OpensTheBins()
        {
            using (var form = Start())
            {
                Child<frmStocktakeLocations>(() => Item(form, "bbiBins"));
                // No period needs focusing here; the list holds only "Added" because nothing else
                // was seeded.
                Assert.Equal(new[] { "Added" }, Names(form));
            }
        }

        [Fact]
        public void OpensTheManualStocktake()
        {
            using (var form = Start())
            {
                Child<frmStManualN>(() => Item(form, "bbiManual"));
                Assert.Equal(new[] { "Added" }, Names(form));
            }
        }

        [Fact]
        public void PrintsTheList()
        {
            Period("P1");
            using (var form = Start())
            {
                Item(form, "bbiPrintList");
                // The preview is found by its title prefix and lists one row per period, with the
                // name in the first cell.
                Form preview = Application.OpenForms.Cast<Form>().Single(f => f.Text.StartsWith("Print preview"));
                var rows = preview.Controls.OfType<DataGridView>().Single().Rows;
                Assert.Equal("P1", rows.Cast<DataGridViewRow>().Single().Cells[0].Value);
                preview.Close();
            }
        }

        [Fact]
        public void ExportsTheListToXlsx()
        {
            Period("P1");
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            using (var form = Start())
            using (var timer = new Timer { Interval = 50 })
            {
                // The save dialog: the path typed as its file name, then Save.
                timer.Tick += (s, e) =>
                {
                    // The save dialog is taken to be the modal DialogForm whose file-name box
                    // still shows the suggested "Stocktake periods.xlsx"; until it appears, each
                    // tick does nothing.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.GetType().Name == "DialogForm");
                    ComboBox name = dialog?.Controls.OfType<ComboBox>().FirstOrDefault(c => c.Text == "Stocktake periods.xlsx");
                    if (name != null)
                    {
                        // The timer stops before the path is typed, so later ticks do nothing
                        // while the save runs.
                        timer.Stop();
                        name.Text = path;
                        dialog.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                    }
                };
                timer.Start();
                // The click returns only after the dialog closes, because the timer does its work
                // from inside the dialog's message loop.
                Item(form, "bbiExport");
            }
            using (var book = new XLWorkbook(path))
            {
                var sheet = book.Worksheets.First();
                // The export puts the column caption "Period" in A1 and the first period in A2.
                Assert.Equal("Period", sheet.Cell(1, 1).GetString());
                Assert.Equal("P1", sheet.Cell(2, 1).GetString());
            }
            File.Delete(path);
        }

        [Fact]
        public void Closes()
        {
            var form = Start();
            Item(form, "bbiClose");
            // Closing through the ribbon leaves the form disposed.
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void APeriodNoLongerListedLosesTheFocus()
        {
            Period("P1");
            Period("P2");
            Period("P3");
            using (var form = Start())
            {
                Focus(form, "P1");
                Sql("UPDATE StocktakePeriodMaster SET Finalized = 1 WHERE Period = 'P1'");
                // P1 drops out of the open list on refresh, so the focus moves to row 0, which is
                // P3.
                Item(form, "bbiRefresh");
                Assert.Equal(new[] { "P3", "P2" }, Names(form));
                Assert.Equal(0, Periods(form).FocusedRowHandle);
            }
        }

        [Fact]
        public void AByBranchPeriodWithoutABranchTakesTheUsersDefaultBranch()
        {
            Period("ByBranch", byBranch: true, branch: "");
            Period("NotByBranch", branch: "02");
            using (var form = Start())
            {
                Focus(form, "ByBranch");
                // The by-branch period stored with an empty branch passes "B1", while a period not
                // by branch passes "NA" even though "02" is stored on it.
                Assert.Equal(new[] { "B1" }, Child<frmFindItemInCountSheet>(() => Item(form, "bbiFindItem")).SelectedBranches);
                Focus(form, "NotByBranch");
                Assert.Equal(new[] { "NA" }, Child<frmFindItemInCountSheet>(() => Item(form, "bbiFindItem")).SelectedBranches);
            }
        }
    }
}
