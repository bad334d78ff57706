/*
 * Runs a stocktake count sheet: a grid bound through bsStockTake to the list ST, which holds the
 * lines for period STPeriodID read from the STDB context. Row events keep SelectedRow current. In
 * manual mode they also load the focused line into the scan controls. Menu and button handlers
 * delete, refresh, finalize, unfinalize, print and process queued lines. Finalize and multi-line
 * unfinalize fill the shared SelectedST list on the UI thread before starting a BackgroundWorker;
 * its completion handler shows warnings, re-enables buttons and reloads. Most edits go to the
 * database through ExecuteCommand, then re-query ST and call LoadInvList with the current AUF,
 * ACZV and CONS filters.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.Spreadsheet;
using MelvinixDataLib;
using System.Data;
using System.Data.Linq;
using System.ComponentModel;
using System.Security;
using DevExpress.XtraSpreadsheet;
using System.Collections.Generic;
using System.Reflection.Emit;
using System.Data.Linq.Mapping;
using DevExpress.XtraReports;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;

namespace QuateLin
{
    public partial class frmStocktake : XtraForm
    {
     
        #region Event Methods
        /// <summary>
        /// Maps the radio index to a CONSFilter value and reloads the inventory list with it.
        /// </summary>
        private void rgConsFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            RadioGroup RB = sender as RadioGroup;
            // If the sender is not a RadioGroup, or the index is outside 0 to 2, CONS keeps its
            // previous value, but the list is still reloaded below.
            if (RB != null)
            {
                switch (RB.SelectedIndex)
                {
                    case 0: CONS = CONSFilter.NoCons;
                        break;
                    case 1: CONS = CONSFilter.Cons;
                        break;
                    case 2: CONS = CONSFilter.All;
                        break;
                }
            }
            LoadInvList(AUF, ACZV, CONS);
        }

        #region Count Sheet Events
        /// <summary>
        /// Runs for every focus change, so keyboard navigation also updates SelectedRow, not only
        /// mouse clicks.
        /// </summary>
        private void gvCountSheet_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {            
            SelectedRow = e.FocusedRowHandle;
            // The scan controls are only filled in manual mode; in automatic mode focusing a row
            // just records its handle.
            if (AM == AutoManual.Manual && gvCountSheet.IsDataRow(SelectedRow))
            {
                string Stock = "NA";
                string Warehouse = gvCountSheet.GetRowCellValue(SelectedRow, "Warehouse").ToString();
                cmbWareHouse.EditValue = Warehouse;
                double OnHandQty = (double)gvCountSheet.GetRowCellValue(SelectedRow, "OnHandQty");
                double ConsOnHand = (double)gvCountSheet.GetRowCellValue(SelectedRow, "ConsOnHandQty");
                // Serial-tracked lines are identified by their serial number, and all other lines
                // by part number. The chosen code is what goes to ISL.EnterFromExternal.
                if ((bool)gvCountSheet.GetRowCellValue(SelectedRow, "IsSerialItem"))
                {
                    Stock = gvCountSheet.GetRowCellValue(SelectedRow, "SerialNumber").ToString();
                }
                else
                {
                    Stock = gvCountSheet.GetRowCellValue(SelectedRow, "PartNumber").ToString();
                }
                ISL.EnterFromExternal(Stock);
                // The adjust editor starts at the total the system expects, on hand plus
                // consignment on hand. For example, 12.0 + 3.0 gives 15. Convert.ToInt32 rounds
                // half to even, so 2.5 becomes 2.
                seManualAdjust.Value = Convert.ToInt32(OnHandQty + ConsOnHand);
            }
        }

        /// <summary>
        /// Keeps SelectedRow in step with clicks, because the inventory button reads the row
        /// through that handle rather than the focused row.
        /// </summary>
        private void gvCountSheet_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            SelectedRow = e.RowHandle;
        }

        private void gvCountSheet_RowClick(object sender, RowClickEventArgs e)
        {
            SelectedRow = e.RowHandle;
        }

        /// <summary>
        /// Opens the inventory record for the line at SelectedRow. For an alias line, it first
        /// tries to resolve the alias to its real item code.
        /// </summary>
        private void bbtnInventory_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string StockCode = gvCountSheet.GetRowCellValue(SelectedRow, "PartNumber").ToString();
            bool IsAlias = (bool)gvCountSheet.GetRowCellValue(SelectedRow, "IsAlias");
            if (IsAlias == true)
            {
                string StockCode2 = MelvinixCore.Inventories.GetAliasInventoryItemCode(StockCode);
                // If the alias lookup finds nothing, the alias code itself is passed to the
                // viewer.
                if (StockCode2 != null)
                {
                    StockCode = StockCode2;
                }
            }
            MelvinixCore.clsFormView.ViewInventory(StockCode);

        }

        #endregion

        #region Count Sheet
        /// <summary>
        /// Deletes the line under bsStockTake.Current, not the one at SelectedRow, after
        /// confirmation.
        /// </summary>
        private void bbtnRemoveSelectedRow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (XtraMessageBox.Show("Continue to Delete the selected line?", "Remove Line",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                STLine = (StockTake)bsStockTake.Current;
                string SQL = "DELETE from StockTake where ID = {0}";
                // The {0} placeholder is sent by LINQ to SQL as a command parameter, so the ID is
                // not spliced into the SQL text.
                STDB.ExecuteCommand(SQL, STLine.ID);
                ST = new List<StockTake>();
                // The DataContext does not see a raw ExecuteCommand delete, so the period's lines
                // are queried again and rebound to drop the removed row.
                ST = STDB.StockTakes.Where(x => x.STPeriodID == STPeriodID).OrderBy(x => x.PartNumber).ToList();
                bsStockTake.DataSource = ST;
                LoadInvList(AUF, ACZV, CONS);
            }
            return;
        }

        /// <summary>
        /// Opens the line context menu, but only for a right-click that lands on a data cell;
        /// headers and empty space are ignored.
        /// </summary>
        private void gvCountSheet_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            // Check if the right-click was on a data cell
            var hitInfo = gvCountSheet.CalcHitInfo(e.Location);

            if (hitInfo.HitTest != DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowCell)
                return;

            // SelectedRow is updated from the hit point, while STLine is taken from the binding
            // source's current item.
            SelectedRow = hitInfo.RowHandle;
            STLine = (StockTake)bsStockTake.Current;
            // A line that is not finalized has nothing to reverse, so the Unfinalize item is
            // hidden for it, and shown again for a finalized one.
            if (STLine.Finalized == 0)
            {
                bbtnUnfinalize.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            else
            {
                bbtnUnfinalize.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }

            // Show the popup at the mouse cursor position
            pmST.ShowPopup(MousePosition);
        }
        #endregion

        #region Finalize

        /// <summary>
        /// Checks order: the finalise right first, then the user's confirmation, then that at least
        /// one row is checked.
        /// </summary>
        private void btnFinalize_Click(object sender, EventArgs e)
        {
            if (!melvinix.PubClass.StocktakeFinalise)
            {
                XtraMessageBox.Show("You do not have the right to finalise stocktakes. " +
                    "Ask an administrator to add it to one of your rights groups.", "Access Rights",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (XtraMessageBox.Show("Continue to finalize selected items?", "Stocktake",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                SelectedST = new List<StockTake>();
                if (gvCountSheet.SelectedRowsCount == 0)
                {
                    XtraMessageBox.Show("No items selected! Please select items with check box.",
                        "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                var selectedRows = gvCountSheet.GetSelectedRows();
                // Row handles are turned into StockTake objects by matching the ID column against
                // the bound list. Find returns null for an ID that is not in the list, and
                // ProcessList drops those nulls.
                for (int i = 0; i < selectedRows.Length; i++)
                {
                    int selectedRow = selectedRows[i];
                    int RecordID = (int)gvCountSheet.GetRowCellValue(selectedRow, "ID");
                    bool Finalized = Convert.ToBoolean(gvCountSheet.GetRowCellValue(selectedRow, "Finalized"));
                    STLine = bsStockTake.List.OfType<StockTake>().ToList().Find(f => f.ID == RecordID);
                    // SelectedST is shared with the worker thread, which reads it in ProcessList,
                    // so it is fully built here before RunWorkerAsync is called.
                    SelectedST.Add(STLine);
                }
                // Finalize and Print are disabled while the worker runs, and the completion
                // handler turns them back on.
                if (!bgwFinalize.IsBusy)
                {
                    pgpProcessStock.Visible = true;
                    btnFinalize.Enabled = false;
                    btnPrint.Enabled = false;
                    bgwFinalize.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Runs on a worker thread, so ProcessList must not touch the controls.
        /// </summary>
        private void bgwFinalize_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
			e.Result = ProcessList(worker, e);
        }

        /// <summary>
        /// Splits the selection into serial and non-serial groups and finalizes each with its own
        /// routine. The returned count is always 0.
        /// </summary>
        private long ProcessList(BackgroundWorker worker, DoWorkEventArgs e)
        {
            long result = 0;
            // Cancellation is only checked once, before any work starts; once finalizing begins it
            // runs to the end.
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return result;
            }
            var validItems = SelectedST.Where(x => x != null).ToList();
            // Grouping is by part number, not per line. If any selected line of a part is a serial
            // item, every selected line with that part number goes to the serial routine. For
            // example, a selection of A (serial), A and B sends both A lines to
            // FinalizeSerialStocktake and only B to FinalizeGeneralStocktake.
            var selectedSerials = new HashSet<string>(
                validItems.Where(x => x.IsSerialItem).Select(x => x.PartNumber)
            );
            Stocktake.FinalizeGeneralStocktake(
                validItems.Where(x => !selectedSerials.Contains(x.PartNumber)).ToList()
            );
            Stocktake.FinalizeSerialStocktake(
                validItems.Where(x => selectedSerials.Contains(x.PartNumber)).ToList()
            );
            return result;
        }

        private void bgwFinalize_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        // Shows any warnings collected by the stocktake run, at most 30 of them.
        private void ShowFinalizeWarnings()
        {
            // Copies the warnings before clearing them, so the next finalize or unfinalize run
            // starts with an empty list. For example, 45 warnings show the first 30 lines and then
            // "... and 15 more."
            var warnings = Stocktake.FinalizeWarnings.ToList();
            Stocktake.FinalizeWarnings.Clear();
            if (warnings.Count == 0)
                return;
            string message = string.Join("\r\n", warnings.Take(30));
            if (warnings.Count > 30)
                message += "\r\n... and " + (warnings.Count - 30).ToString() + " more.";
            XtraMessageBox.Show("Please check:\r\n\r\n" + message, "Stocktake",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Warnings come first, then the controls are restored. An exception thrown in DoWork
        /// arrives here as e.Error instead of being raised.
        /// </summary>
        private void bgwFinalize_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ShowFinalizeWarnings();
            pgpProcessStock.Visible = false;
            btnFinalize.Enabled = true;
            btnPrint.Enabled = true;
            if (e.Error != null)
            {
                XtraMessageBox.Show("Finalizing stopped with an error. The items " +
                    "finalized before it are saved.\r\n\r\n" + e.Error.Message,
                    "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The sheet is reloaded even after an error, because lines processed before the
            // failure have already been saved.
            ReloadCountSheet();
        }

        // Reloads the count sheet from the database after finalizing or
        // unfinalizing, so the grid reflects the adjusted on hand quantities.
        private void ReloadCountSheet()
        {
            // LINQ to SQL returns entities it already tracks with their cached values.
            // OverwriteCurrentValues forces the database values into them, so quantities changed
            // by the finalize routines become visible.
            ST = STDB.StockTakes.Where(x => x.STPeriodID == STPeriodID)
                               .OrderBy(x => x.PartNumber).ToList();
            STDB.Refresh(RefreshMode.OverwriteCurrentValues, ST);
            STP = STDB.StocktakePeriods.Where(x => x.ID == STPeriodID).FirstOrDefault();
            // The period is refreshed the same way, but only if it still exists; the binding
            // source receives null otherwise.
            if (STP != null)
                STDB.Refresh(RefreshMode.OverwriteCurrentValues, STP);
            bsStocktakePeriod.DataSource = STP;
            bsStockTake.DataSource = ST;
            LoadInvList(AUF, ACZV, CONS);
        }
        #endregion

        #region Print
        /// <summary>
        /// Prints the filtered list when a filter is active, otherwise the full list for the
        /// period.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            Reports.rptStocktake report = new Reports.rptStocktake();
            if (IsFiltered == true)
            {
                report.bsData.DataSource = FilteredST;
            }
            else
            {
                report.bsData.DataSource = ST;
            }
            // The report title joins the AUF name and a label for the ACZV filter. For example,
            // VarOnly gives "<AUF> - Variance Only", and All leaves an empty label after the dash.
            string AUReportParameter = AUF.ToString();
            string CZVReportParameter = "";
            switch (ACZV)
            {
                case ACZVFilter.All: CZVReportParameter = ""; break;
                case ACZVFilter.NoCons: CZVReportParameter = "Excl Consignment"; break;
                case ACZVFilter.Cons: CZVReportParameter = "Consignment"; break;
                case ACZVFilter.ZeroVar: CZVReportParameter = "No Variance"; break;
                case ACZVFilter.VarOnly: CZVReportParameter = "Variance Only"; break;
                case ACZVFilter.NotCounted: CZVReportParameter = "Not Counted"; break;
                case ACZVFilter.CountedOnly: CZVReportParameter = "Counted Only"; break;
            }
            report.bsSTPeriod.DataSource = STP;
            report.Parameters["ReportType"].Value = AUReportParameter + " - " + CZVReportParameter;
            DevExpress.XtraReports.UI.ReportPrintTool printTool = new DevExpress.XtraReports.UI.ReportPrintTool(report);
            printTool.ShowPreview();
        }
        #endregion

        #region Remove Duplicates

        /// <summary>
        /// RemoveDuplicates works on the current list, and the lines are then re-read from the
        /// database and rebound so the grid shows what is left.
        /// </summary>
        private void btnRemoveDuplicates_Click(object sender, EventArgs e)
        {
            Stocktake.RemoveDuplicates(ST);
            ST = STDB.StockTakes.Where(x => x.STPeriodID == STPeriodID).OrderBy(x => x.PartNumber).ToList();
            bsStockTake.DataSource = ST;
            LoadInvList(AUF, ACZV, CONS);
        }

        #endregion

        #region Not Counted
        /// <summary>
        /// Builds the not-counted list in the background. Queue refresh, finalize, print and
        /// set-to-zero are disabled until the worker finishes.
        /// </summary>
        private void btnRefreshQueue_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show("Continue to refresh Not Counted List?", "Stocktake",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                if (!bgwGetNotCounted.IsBusy)
                {
                    pgpNotCounted.Visible = true;
                    btnRefreshQueue.Enabled = false;
                    btnFinalize.Enabled = false;
                    btnPrint.Enabled = false;
                    btnSetToZero.Enabled = false;
                    bgwGetNotCounted.RunWorkerAsync();
                }
            }
        }

        private void btnProcessQueue_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show("Continue to process queued items?", "Stocktake",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // The current AutoManual mode is saved and AM is forced to Manual for the whole
                // queue run, then set back to the saved value after the loop.
                AutoManual AMhold = AM;
                AM = AutoManual.Manual;
                foreach (StockTakeQ STQ1 in STQ)
                {
                    // Entries already marked ERROR are skipped, so each failing entry is tried
                    // once and then left in the queue for a person to look at.
                    if (STQ1.Location != "ERROR")
                    {
                        InventoryDLLINQ.ItemScannedLine ISL1 = new InventoryDLLINQ.ItemScannedLine();
                        string Error = "";
                        // GetItemFromQ reports failure through its Error out value. Only an empty
                        // string counts as success.
                        ISL1 = Stocktake.GetItemFromQ(STQ1.Barcode, STQ1.Warehouse, out Error);
                        if (Error == "")
                        {
                            // The queued quantity is placed in the adjust editor before AddCounted
                            // is called for this item.
                            seManualAdjust.Value = Convert.ToDecimal(STQ1.Qty);
                            AddCounted(ISL1);
                            string SQL = "DELETE FROM StockTakeQ where ID = {0}";
                            // A counted entry is deleted from the StockTakeQ table by ID. The STQ
                            // list being looped over is not changed, so the loop keeps running
                            // safely.
                            STDB.ExecuteCommand(SQL, STQ1.ID);
                        }
                        else
                        {
                            // A failed lookup marks the entry with Location ERROR instead of
                            // deleting it, which excludes it from later runs.
                            string SQL = "UPDATE StockTakeQ set Location = 'ERROR' where ID = {0}";
                            STDB.ExecuteCommand(SQL, STQ1.ID);
                        }
                    } 
                }
                AM = AMhold;
            }
        }

        #endregion

        #region Unfinalize 
        /// <summary>
        /// Reverses only the current line, synchronously on the UI thread. The finalise right is
        /// required for this as well.
        /// </summary>
        private void bbtnUnfinalize_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!melvinix.PubClass.StocktakeFinalise)
            {
                XtraMessageBox.Show("You do not have the right to unfinalise stocktakes. " +
                    "Ask an administrator to add it to one of your rights groups.", "Access Rights",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (XtraMessageBox.Show("Continue to Unfinalize the selected line?", "Unfinalize Line",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                STLine = (StockTake)bsStockTake.Current;
                if (STLine == null)
                    return;
                try
                {
                    // A failure is reported to the user but not rethrown, and the sheet is
                    // reloaded in either case.
                    Stocktake.UnFinalizeStocktake(new List<StockTake> { STLine });
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show("The line was not unfinalized.\r\n\r\n" + ex.Message,
                        "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                ReloadCountSheet();
            }
        }

        /// <summary>
        /// Same selection and rights rules as finalizing, but the work runs on bgwUnfinalize. The
        /// Unfinalize button is hidden, rather than disabled, while it runs.
        /// </summary>
        private void btnUnfinalize_Click(object sender, EventArgs e)
        {
            if (!melvinix.PubClass.StocktakeFinalise)
            {
                XtraMessageBox.Show("You do not have the right to unfinalise stocktakes. " +
                    "Ask an administrator to add it to one of your rights groups.", "Access Rights",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (XtraMessageBox.Show("Continue to Unfinalize the selected lines?", "Unfinalize",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                SelectedST = new List<StockTake>();
                if (gvCountSheet.SelectedRowsCount == 0)
                {
                    XtraMessageBox.Show("No items selected! Please select items with check box.",
                        "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                var selectedRows = gvCountSheet.GetSelectedRows();
                for (int i = 0; i < selectedRows.Length; i++)
                {
                    int selectedRow = selectedRows[i];
                    int RecordID = (int)gvCountSheet.GetRowCellValue(selectedRow, "ID");
                    bool Finalized = Convert.ToBoolean(gvCountSheet.GetRowCellValue(selectedRow, "Finalized"));
                    STLine = new StockTake();
                    // As in finalize, each selected row handle is turned into its StockTake object
                    // by matching the ID column against the bound list.
                    STLine = bsStockTake.List.OfType<StockTake>().ToList().Find(f => f.ID == RecordID);
                    SelectedST.Add(STLine);
                }
                if (!bgwUnfinalize.IsBusy)
                {
                    pgpProcessStock.Visible = true;
                    btnUnfinalize.Visible = false;
                    btnPrint.Enabled = false;
                    bgwUnfinalize.RunWorkerAsync();
                }
            }
        }

        private void bgwUnfinalize_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            e.Result = ProcessUList(worker, e);
        }

        /// <summary>
        /// Passes the whole SelectedST list to UnFinalizeStocktake. Cancellation is checked only
        /// before the call, and the result is always 0.
        /// </summary>
        private long ProcessUList(BackgroundWorker worker, DoWorkEventArgs e)
        {
            long result = 0;
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return result;
            }
            Stocktake.UnFinalizeStocktake(SelectedST);
            return result;
        }

        /// <summary>
        /// Mirrors the finalize completion: shows warnings, restores the hidden button and Print,
        /// reports any error, then reloads from the database.
        /// </summary>
        private void bgwUnfinalize_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ShowFinalizeWarnings();
            pgpProcessStock.Visible = false;
            btnUnfinalize.Visible = true;
            btnPrint.Enabled = true;
            if (e.Error != null)
            {
                XtraMessageBox.Show("Unfinalizing stopped with an error. The items " +
                    "unfinalized before it are saved.\r\n\r\n" + e.Error.Message,
                    "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            ReloadCountSheet(); 
        }
        #endregion

        #region Refresh
        /// <summary>
        /// Re-reads one line's on-hand figures from inventory and recomputes its variance.
        /// Finalized lines are refused.
        /// </summary>
        private void bbtnRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (XtraMessageBox.Show("Continue to Refresh the selected line?", "Refresh Line",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // A new MelvinixDataContext is created so the warehouse figures are read fresh
                // instead of from cached entities.
                FDB = new MelvinixDataContext();
                STLine = (StockTake)bsStockTake.Current;
                if (STLine.Finalized == 1)
                {
                    XtraMessageBox.Show("This item has been finalized. Refresh not allowed.",
                        "Refresh Line", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Alias lines take their figures from the alias warehouse table, matched on Alias.
                // Other lines use the inventory warehouse table, matched on PartNumber. Both
                // compare the warehouse names trimmed.
                if (STLine.IsAlias == true)
                {
                    InventoryAliasWarehouse IAW = FDB.InventoryAliasWarehouses
                        .Where(x => x.Alias == STLine.PartNumber && x.WareHouse.Trim() == STLine.Warehouse.Trim())
                        .FirstOrDefault();
                    // The variance is computed in SQL as counted minus on hand plus consignment on
                    // hand. For example, 11 - (10 + 2) gives -1, and a positive result means more
                    // was counted than was expected.
                    string SQL = "UPDATE StockTake set OnHandQty = {0}, ConsOnHandQty = {1}" +
                        ", Variance = CountQty - ({0} + {1}) where ID = {2}";
                    STDB.ExecuteCommand(SQL, IAW.OnHandQty, IAW.ConsOnHandQty, STLine.ID);
                }
                else
                {
                    InventoryWarehouse IW = FDB.InventoryWarehouses
                        .Where(x => x.PartNumber == STLine.PartNumber && x.WareHouse.Trim() == STLine.Warehouse.Trim())
                        .FirstOrDefault();
                    if (IW == null)
                    {
                        XtraMessageBox.Show("No warehouse record was found for this item.",
                            "Refresh Line", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    string SQL = "UPDATE StockTake set OnHandQty = {0}, ConsOnHandQty = {1}" +
                        ", Variance = CountQty - ({0} + {1}) where ID = {2}";
                    STDB.ExecuteCommand(SQL, IW.OnHandQty ?? 0, IW.ConsOHQty, STLine.ID);
                }
                // LoadSTList is called after the update so the grid picks up the values written by
                // the raw SQL.
                LoadSTList();
            }
        }

        /// <summary>
        /// Does the same refresh for every checked row, using a fresh FDB context. Finalized
        /// rows, and rows whose item has no warehouse record, are skipped without a message.
        /// </summary>
        private void btnRefreshSelectedItems_Click(object sender, EventArgs e)
        {
            if (XtraMessageBox.Show("Continue to Refresh the selected lines?", "Refresh Line",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                FDB = new MelvinixDataContext();
                var selectedRows = gvCountSheet.GetSelectedRows();
                for (int i = 0; i < selectedRows.Length; i++)
                {
                    int selectedRow = selectedRows[i];
                    int RecordID = (int)gvCountSheet.GetRowCellValue(selectedRow, "ID");
                    bool Finalized = Convert.ToBoolean(gvCountSheet.GetRowCellValue(selectedRow, "Finalized"));
                    // The finalized flag is read from the grid cell, not from the entity, to
                    // decide whether to skip the row.
                    if (Finalized == false)
                    {
                        STLine = bsStockTake.List.OfType<StockTake>().ToList().Find(f => f.ID == RecordID);
                        if (STLine.IsAlias == true)
                        {
                            InventoryAliasWarehouse IAW = FDB.InventoryAliasWarehouses
                                .Where(x => x.Alias == STLine.PartNumber && x.WareHouse.Trim() == STLine.Warehouse.Trim())
                                .FirstOrDefault();
                            string SQL = "UPDATE StockTake set OnHandQty = {0}, ConsOnHandQty = {1}" +
                                ", Variance = CountQty - ({0} + {1}) where ID = {2}";
                            STDB.ExecuteCommand(SQL, IAW.OnHandQty, IAW.ConsOnHandQty, STLine.ID);
                        }
                        else
                        {
                            InventoryWarehouse IW = FDB.InventoryWarehouses
                                .Where(x => x.PartNumber == STLine.PartNumber && x.WareHouse.Trim() == STLine.Warehouse.Trim())
                                .FirstOrDefault();
                            if (IW == null)
                            {
                                continue;
                            }
                            string SQL = "UPDATE StockTake set OnHandQty = {0}, ConsOnHandQty = {1}" +
                                ", Variance = CountQty - ({0} + {1}) where ID = {2}";
                            STDB.ExecuteCommand(SQL, IW.OnHandQty ?? 0, IW.ConsOHQty, STLine.ID);
                        }
                    }
                }
                // The list is reloaded once, after all rows are updated, instead of once per row.
                LoadSTList();
            }
        }
        #endregion

        #region Not Counted Tab
        private void bgwGetNotCounted_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            e.Result = ProcessNotCounted(worker, e);
        }

        /// <summary>
        /// Rebuilds the not-counted rows for the period on the server, using the period's group,
        /// type and brand settings. It then reads the rows back, ordered by part number, into
        /// STNotCounted.
        /// </summary>
        private long ProcessNotCounted(BackgroundWorker worker, DoWorkEventArgs e)
        {
            long result = 0;
            if (worker.CancellationPending == true)
            {
                e.Cancel = true;
            }
            else
            {
                try
                {

                    Stocktake.ProcessNotCountedStocktakePeriod(STPeriodID, MasterID, STPGroup, STPType, STPBrand);
                    // STNotCounted is assigned here on the worker thread but only bound to the
                    // grid in the completion handler on the UI thread.
                    STNotCounted = STDB.StocktakeNotCounteds.Where(x => x.STPeriodID == STPeriodID).OrderBy(x => x.PartNumber).ToList();
                    // Rows this context already tracks keep their cached values (a SetToZero flag
                    // set since) unless the database values are forced into them.
                    STDB.Refresh(RefreshMode.OverwriteCurrentValues, STNotCounted);
                }
                catch (Exception)
                {
                    throw;
                }
            }
            return result;
        }

        /// <summary>
        /// Binds the new list and re-enables the buttons. The queue refresh button comes back only
        /// while the period is not locked.
        /// </summary>
        private void bgwGetNotCounted_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bsStocktakeNotCounted.DataSource = STNotCounted;
            pgpNotCounted.Visible = false;
            btnRefreshQueue.Enabled = !IsLocked;
            btnFinalize.Enabled = true;
            btnPrint.Enabled = true;
            btnSetToZero.Enabled = true;
            gvNotCounted.RefreshData();
            if (e.Error != null)
            {
                XtraMessageBox.Show("The Not Counted list was not refreshed.\r\n\r\n" + e.Error.Message,
                    "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads the row through SelectedRow, which both grids write to, so it uses the handle from
        /// whichever grid last changed it.
        /// </summary>
        private void bbtnViewNotCountedItem_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            MelvinixCore.clsFormView.ViewInventory(gvNotCounted.GetRowCellValue(SelectedRow, "PartNumber").ToString());
        }
        /// <summary>
        /// Keeps SelectedRow pointing at the focused not-counted row for the view button.
        /// </summary>
        private void gvNotCounted_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            SelectedRow = e.FocusedRowHandle;
        }
        #endregion
        #endregion
    }
}
