/*
 * Lists stocktake periods in a master grid, with each period's count sheets as a detail level,
 * filtered by state, branch, date range and period-name text, and launches the other stocktake
 * screens from the focused row. Every path that can change data ends in RefreshList: the filter
 * editors, the search box, F5, and the close of any child screen opened through Dialog or Window.
 * RefreshList builds a PeriodFilter from the editors, rebinds the grid and puts focus back on the
 * period that was focused before. FocusedPeriod and FocusedSheet turn whichever grid level has
 * focus into the period and sheet that the launch handlers pass on. The _loading flag stops the
 * editor setup in Load from firing one refresh per editor.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MelvinixCore.Classes;
using QuateLin.Data;

namespace QuateLin
{
    /// <summary>
    /// The stocktake landing screen: the periods (stocktake masters) with their count sheets underneath,
    /// each period showing the stock value, the counted value and the variances. Everything is driven
    /// from this list: the periods and count sheets screens, the scan queue, the count itself, the
    /// lookup of an item in the count sheets and the analysis of a period.
    /// </summary>
    public partial class frmMainSTD : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Placeholder entry put first in a filter combo; Any maps it back to null so the filter
        /// leaves that field unrestricted.
        /// </summary>
        private const string AnyItem = "(any)";

        /// <summary>
        /// True only while Load fills the filter editors; filter_Changed checks it so that each
        /// EditValue set there does not reload the grid, and Load does a single refresh at the end
        /// instead.
        /// </summary>
        private bool _loading;

        /// <summary>
        /// Italic font for locked period rows, made once from the grid's font and reused by every
        /// cell paint.
        /// </summary>
        private Font _lockedFont;

        public frmMainSTD()
        {
            InitializeComponent();
            // Icons are set after InitializeComponent because the bar items only exist once it has
            // run.
            ApplyIcons();
        }

        private void ApplyIcons()
        {
            SetIcon(bbiOpenPeriod, "outlook%20inspired/open");
            SetIcon(bbiPeriods, "dashboards/editdatetimeperiods");
            SetIcon(bbiCountSheet, "outlook%20inspired/listnumbers");
            SetIcon(bbiScanQueue, "icon%20builder/electronics_scanner");
            SetIcon(bbiFindItem, "find/find");
            SetIcon(bbiRefresh, "xaf/action_refresh");

            SetIcon(bciOpenPeriods, "icon%20builder/security_unlock");
            SetIcon(bciFinalizedPeriods, "icon%20builder/actions_checkcircled");
            SetIcon(bciAllPeriods, "outlook%20inspired/listbullets");

            SetIcon(bbiAnalyse, "outlook%20inspired/costanalysis");
            SetIcon(bbiDuplicates, "dashboards/duplicate");
            SetIcon(bbiBins, "outlook%20inspired/customerquicklocations");
            SetIcon(bbiManual, "outlook%20inspired/tasklist");
            SetIcon(bbiPrintList, "print/print");
            SetIcon(bbiExport, "export/exporttoxlsx");
            SetIcon(bbiClose, "outlook%20inspired/close");
        }

        private static void SetIcon(BarItem item, string name)
        {
            // Any failure to find or load the image is swallowed, so the item keeps its caption
            // only; one missing resource must not stop the form from opening.
            try
            {
                item.ImageOptions.SvgImage =
                    DevExpress.Images.ImageResourceCache.Default.GetSvgImage("svgimages/" + name + ".svg");
            }
            catch
            {
                // no icon - the screen is still usable
            }
        }

        private void frmMainSTD_Load(object sender, EventArgs e)
        {
            _loading = true;

            try
            {
                cboState.Properties.Items.AddRange(PeriodState.Values);
                // Assigning EditValue raises EditValueChanged, which reaches filter_Changed;
                // _loading keeps that from refreshing here.
                cboState.EditValue = "Open";

                var branches = StocktakeListStore.GetBranches();
                FillAny(cboBranch, branches);
                // With no branches the branch filter is hidden but still holds "(any)", so Filter
                // sends a null branch.
                lciBranch.Visibility = branches.Count > 0 ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
            catch (Exception ex)
            {
                ShowError("load the lists", ex);
            }
            finally
            {
                _loading = false;
            }

            // Runs outside the try so the grid is loaded even when the branch list failed; by now
            // _loading is false, so later editor changes refresh normally.
            RefreshList();
        }

        private static void FillAny(ComboBoxEdit combo, System.Collections.Generic.IEnumerable<string> values)
        {
            // Clearing first means a repeat call does not duplicate entries; "(any)" always sits
            // at index 0, above the values in the order given.
            combo.Properties.Items.Clear();
            combo.Properties.Items.Add(AnyItem);
            combo.Properties.Items.AddRange(values.ToArray());
            combo.EditValue = AnyItem;
        }

        private static string Any(ComboBoxEdit combo)
        {
            // A null EditValue converts to an empty string, so an unset combo and "(any)" both
            // give null, meaning no restriction; any other text is returned unchanged.
            var value = Convert.ToString(combo.EditValue);
            return value == AnyItem || value == "" ? null : value;
        }

        private PeriodFilter Filter()
        {
            // A cleared date editor has a null EditValue, which fails the DateTime test and gives
            // a null bound, so each end of the range can be left open on its own. The search text
            // is passed as typed, and is an empty string when the box is empty.
            return new PeriodFilter
            {
                State = Convert.ToString(cboState.EditValue),
                Branch = Any(cboBranch),
                From = dteFrom.EditValue is DateTime ? (DateTime?)dteFrom.DateTime : null,
                To = dteTo.EditValue is DateTime ? (DateTime?)dteTo.DateTime : null,
                Text = Convert.ToString(btnSearch.EditValue)
            };
        }

        private void RefreshList()
        {
            // Read before rebinding, because a new DataSource resets the focused row; the period
            // is found again by MasterID, not by row position, since a reload can move it.
            var selected = FocusedPeriod();

            try
            {
                Cursor = Cursors.WaitCursor;
                var periods = StocktakeListStore.GetPeriods(Filter());
                grdPeriods.DataSource = periods;

                // Example: three periods with 2, 0 and 4 sheets show "3 periods, 6 count sheets".
                bsiCount.Caption = periods.Count + " periods, " +
                    periods.Sum(r => r.Sheets) + " count sheets";

                if (selected != null)
                {
                    var at = gvPeriods.LocateByValue("MasterID", selected.MasterID);
                    // LocateByValue gives a negative handle when the period is no longer in the
                    // filtered list; focus then stays where the rebind put it.
                    if (at >= 0)
                    {
                        gvPeriods.FocusedRowHandle = at;
                    }
                }
            }
            catch (Exception ex)
            {
                ShowError("load the stocktake periods", ex);
            }
            finally
            {
                // Restored in finally so a failed load does not leave the wait cursor showing.
                Cursor = Cursors.Default;
            }

            // Runs even after a failed load, so the ribbon view buttons always match cboState.
            SyncViewButtons();
        }

        private void SyncViewButtons()
        {
            // The three check items mirror cboState: their click handlers only set cboState, whose
            // change event refreshes the list and comes back here. A state other than these three
            // leaves all of them unchecked.
            var state = Convert.ToString(cboState.EditValue);
            bciOpenPeriods.Checked = state == "Open";
            bciFinalizedPeriods.Checked = state == "Finalized";
            bciAllPeriods.Checked = state == "All";
        }

        private void filter_Changed(object sender, EventArgs e)
        {
            if (!_loading)
            {
                RefreshList();
            }
        }

        private void btnSearch_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The search box has no change handler, so typing alone does not filter; only this
            // button or Enter runs the search.
            RefreshList();
        }

        private void btnSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                RefreshList();
                // Marks the Enter key as handled once the search has run, so it is not processed
                // further.
                e.Handled = true;
            }
        }

        private void bbiRefresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            RefreshList();
        }

        private void bciOpenPeriods_ItemClick(object sender, ItemClickEventArgs e)
        {
            cboState.EditValue = "Open";
        }

        private void bciFinalizedPeriods_ItemClick(object sender, ItemClickEventArgs e)
        {
            cboState.EditValue = "Finalized";
        }

        private void bciAllPeriods_ItemClick(object sender, ItemClickEventArgs e)
        {
            cboState.EditValue = "All";
        }

        /// <summary>
        /// The period a focused grid row belongs to - the count sheet grid is a detail of the period one,
        /// so whichever of the two the click or the buttons came from, this gives the period.
        /// </summary>
        private PeriodRow FocusedPeriod()
        {
            // A focused detail view is the instance of gvCountSheets made for one expanded period;
            // its SourceRowHandle is that period's row handle in gvPeriods.
            var active = grdPeriods.FocusedView as GridView;
            if (active != null && active != gvPeriods && active.ParentView == gvPeriods)
            {
                return gvPeriods.GetRow(active.SourceRowHandle) as PeriodRow;
            }

            // Otherwise the period level has focus; with no focused row GetFocusedRow yields no
            // PeriodRow and the result is null.
            return gvPeriods.GetFocusedRow() as PeriodRow;
        }

        /// <summary>
        /// The count sheet - not the period - a focused grid row is.
        /// </summary>
        private CountSheetRow FocusedSheet()
        {
            var active = grdPeriods.FocusedView as GridView;
            // When the period level has focus there is no sheet, and OpenCountSheet asks the user
            // to expand a period.
            if (active == null || active == gvPeriods)
            {
                return null;
            }

            return active.GetFocusedRow() as CountSheetRow;
        }

        /// <summary>
        /// Greys finalized periods, marks the variances of open ones and shows locked periods in italics.
        /// </summary>
        private void gvPeriods_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            var row = gvPeriods.GetRow(e.RowHandle) as PeriodRow;
            if (row == null)
            {
                return;
            }

            // Finalized is checked first, so a finalized period is greyed and never gets the
            // variance colour.
            if (row.Finalized)
            {
                e.Appearance.ForeColor = Color.Gray;
            }
            else if ((e.Column == colCountVariance && Math.Abs(row.CountVariance) >= 0.005) ||
                     (e.Column == colVariance && Math.Abs(row.Variance) >= 0.005))
            {
                // The 0.005 limit matches the two-decimal display: a variance of 0.004 shows as
                // 0.00 and stays plain, while -0.006 shows as -0.01 and is marked. Only the two
                // variance cells are coloured.
                e.Appearance.ForeColor = Color.FromArgb(196, 43, 28);
            }

            if (row.IsLocked)
            {
                // Applied apart from the colour, so a locked finalized period is both grey and
                // italic.
                var baseFont = e.Appearance.Font;
                if (_lockedFont == null || _lockedFont.Name != baseFont.Name || _lockedFont.Size != baseFont.Size)
                {
                    _lockedFont?.Dispose();
                    _lockedFont = new Font(baseFont, FontStyle.Italic);
                }

                e.Appearance.Font = _lockedFont;
            }
        }

        private void gvCountSheets_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // The sender is the detail view made for one expanded period; gvCountSheets itself is
            // the level template and holds no rows, so the row is read from the sender.
            var row = ((GridView)sender).GetRow(e.RowHandle) as CountSheetRow;
            if (row == null)
            {
                return;
            }

            // Finalized wins over processed: a sheet that is both shows the finalized colour, and
            // one that is neither is grey.
            e.Appearance.ForeColor = row.Finalized ? Color.FromArgb(16, 124, 16)
                : row.CountSheetProcess ? Color.FromArgb(0, 99, 177)
                : Color.Gray;
        }

        private void gvPeriods_DoubleClick(object sender, EventArgs e)
        {
            var view = (GridView)sender;
            // The hit test keeps a double click on a column header or empty grid space from
            // opening the focused period.
            if (view.CalcHitInfo(grdPeriods.PointToClient(MousePosition)).InRow)
            {
                OpenPeriod(FocusedPeriod());
            }
        }

        private void gvPeriods_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                OpenPeriod(FocusedPeriod());
                e.Handled = true;
            }
        }

        private void gvCountSheets_DoubleClick(object sender, EventArgs e)
        {
            var view = (GridView)sender;
            // The detail view shares grdPeriods as its GridControl, so the point is converted
            // against the same grid as for the periods.
            if (view.CalcHitInfo(view.GridControl.PointToClient(MousePosition)).InRow)
            {
                OpenCountSheet();
            }
        }

        private void bbiOpenPeriod_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenPeriod(FocusedPeriod());
        }

        private void bbiPeriods_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opened without a start period, unlike OpenPeriod.
            Dialog(new frmSTPeriodsD());
        }

        private void OpenPeriod(PeriodRow period)
        {
            if (period == null)
            {
                return;
            }

            // StartMasterID tells the periods screen which period to start on.
            Dialog(new frmSTPeriodsD { StartMasterID = period.MasterID });
        }

        private void bbiCountSheet_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenCountSheet();
        }

        /// <summary>
        /// The count sheet screen for a count sheet underneath the focused period - the screen needs the
        /// period's context (the master, the branch, the scan queue) as well as the count sheet to start
        /// on.
        /// </summary>
        private void OpenCountSheet()
        {
            var period = FocusedPeriod();
            var sheet = FocusedSheet();
            if (period == null || sheet == null)
            {
                Info("Expand a period and pick one of its count sheets first.");
                return;
            }

            // An unprocessed sheet is refused here; processing is done from the periods screen.
            if (!sheet.CountSheetProcess)
            {
                Info("Count sheet " + sheet.ID + " has not been processed yet. Process it on the period screen (Open period) first.");
                return;
            }

            // The sheet gives only its ID; the master, period name, flags and branch all come from
            // the parent period.
            Dialog(new frmStocktake
            {
                STPeriodID = sheet.ID,
                MasterID = period.MasterID,
                BranchCode = BranchOf(period),
                Period = period.Period,
                IsByBranch = period.IsByBranch,
                IsScanQueue = period.IsScanQueue,
                IsLocked = period.IsLocked
            });
        }

        private void bbiScanQueue_ItemClick(object sender, ItemClickEventArgs e)
        {
            var period = FocusedPeriod();
            if (period == null)
            {
                return;
            }

            if (!period.IsScanQueue)
            {
                Info("Period " + period.Period + " does not use a scan queue.");
                return;
            }

            // The master is read again from the store rather than taken from the grid row; if it
            // no longer exists, nothing opens and no message is shown.
            var master = StocktakeListStore.GetMaster(period.MasterID);
            if (master == null)
            {
                return;
            }

            // Opened with Window, so the queue stays open beside this list and the list refreshes
            // when the queue closes.
            Window(new frmScanQue
            {
                MasterID = master.MasterID,
                MasterPeriodName = master.Period,
                G = master.G,
                T = master.T,
                B = master.B
            });
        }

        private void bbiFindItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            var period = FocusedPeriod();
            if (period == null)
            {
                return;
            }

            var find = new frmFindItemInCountSheet();
            find.STPeriod = period.Period;
            find.ByBranch = period.IsByBranch;
            // A one-branch list: the period's own branch, the user's default, or "NA" for a period
            // not counted by branch, as BranchOf decides.
            find.SelectedBranches = new[] { BranchOf(period) };
            Dialog(find);
        }

        private static string BranchOf(PeriodRow period)
        {
            // Example: a by-branch period with code "02" gives "02"; with "" or "NA" it falls back
            // to the user's default branch; a period not counted by branch always gives "NA"
            // whatever its code.
            if (!period.IsByBranch)
            {
                return "NA";
            }

            return period.BranchCode != "" && period.BranchCode != "NA"
                ? period.BranchCode
                : LookupLists.GetUserDefaultBranchCode();
        }

        private void bbiAnalyse_ItemClick(object sender, ItemClickEventArgs e)
        {
            var period = FocusedPeriod();
            if (period == null)
            {
                return;
            }

            // Analysis works on the full master record, read again so it reflects changes since
            // the list was loaded; a missing master opens nothing.
            var master = StocktakeListStore.GetMaster(period.MasterID);
            if (master == null)
            {
                return;
            }

            Dialog(new frmAnalizeST { STPMaster = master, MasterID = master.MasterID });
        }

        private void bbiDuplicates_ItemClick(object sender, ItemClickEventArgs e)
        {
            var period = FocusedPeriod();
            if (period == null)
            {
                return;
            }

            Dialog(new frmAnalizeDuplicates { StocktakeMasterID = period.MasterID, StocktakePeriod = period.Period });
        }

        private void bbiBins_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The bins and manual screens need no period and ignore the focused row.
            Window(new frmStocktakeLocations());
        }

        private void bbiManual_ItemClick(object sender, ItemClickEventArgs e)
        {
            Window(new frmStManualN());
        }

        private void bbiPrintList_ItemClick(object sender, ItemClickEventArgs e)
        {
            grdPeriods.ShowRibbonPrintPreview();
        }

        private void bbiExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (var dialog = new SaveFileDialog())
            {
                dialog.Filter = "Excel workbook (*.xlsx)|*.xlsx";
                dialog.FileName = "Stocktake periods.xlsx";
                // Cancelling the save dialog ends here without exporting.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                try
                {
                    // Exports the period level of the grid to the chosen path; a failure is shown
                    // in a message rather than thrown.
                    gvPeriods.ExportToXlsx(dialog.FileName);
                }
                catch (Exception ex)
                {
                    ShowError("export the list", ex);
                }
            }
        }

        private void bbiClose_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs a child screen modally and refreshes the periods afterwards - the periods, the count
        /// sheets and the scan queue all change behind this screen.
        /// </summary>
        private void Dialog(Form form)
        {
            // ShowDialog does not dispose the form, so the using does; the refresh runs whatever
            // result the child returned.
            using (form)
            {
                form.ShowDialog(this);
            }

            RefreshList();
        }

        /// <summary>
        /// Shows a child screen without blocking this one and refreshes the periods once it closes.
        /// </summary>
        private void Window(Form form)
        {
            // The refresh is tied to the child's close, not to Show, because Show returns at once.
            form.FormClosed += (s, a) =>
            {
                // The child can close after this screen is disposed, when its grid may no longer
                // be used; the check skips the refresh then.
                if (!IsDisposed)
                {
                    RefreshList();
                }
            };
            form.Show(this);
        }

        private void Info(string text)
        {
            XtraMessageBox.Show(this, text, "Stocktake",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void ShowError(string what, Exception ex)
        {
            // Example: ShowError("export the list", ex) shows "Could not export the list:" with
            // the exception message on the next line.
            XtraMessageBox.Show(this, "Could not " + what + ":\r\n" + ex.Message, "Stocktake",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
