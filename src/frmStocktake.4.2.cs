/*
 * Handles the not-counted side of a stocktake: tracking the grid row in use, filtering the
 * not-counted list, printing it and setting chosen items' on-hand quantity to zero. Checked rows
 * in gvNotCounted are matched to bound StocktakeNotCounted objects and collected in
 * SelectedNotCounted, asking again for any item flagged with a warning. bgwSetToZero then passes
 * that list and STPeriodID to Stocktake.SetNotCountedToZero off the UI thread. When it finishes,
 * bgwGetNotCounted is started to reload the list. The two filter radio groups set ZeroFilter and
 * WarningFilter, and FilterNotCounted rebinds the grid; NotCountedFiltered tells printing which
 * list the grid is showing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using QuateLin.Reports;

namespace QuateLin
{
    public partial class frmStocktake : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The part number comes from SelectedRow, which the focus and click handlers below keep
        /// current, so the inventory view opens for the row last focused or clicked.
        /// </summary>
        void bbtnViewNotCountedItem_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string PartNumber = gvNotCounted.GetRowCellValue(SelectedRow, "PartNumber").ToString();
            MelvinixCore.clsFormView.ViewInventory(PartNumber);
        }

        /// <summary>
        /// Focus changes from keyboard navigation and clicks on a row or cell all write
        /// SelectedRow, so any of them sets the row the view button uses.
        /// </summary>
        void gvNotCounted_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            SelectedRow = e.FocusedRowHandle;
        }

        void gvNotCounted_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            SelectedRow = e.RowHandle;
        }

        void gvNotCounted_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            SelectedRow = e.RowHandle;
        }

        /// <summary>
        /// The report shows the same list as the grid: the filtered copy when a filter is active,
        /// otherwise the full STNotCounted list, with the stocktake period and a report title
        /// supplied alongside.
        /// </summary>
        void btnPrintNotCounted_Click(object sender, EventArgs e)
        {
            rptSTNotCounted Rpt = new rptSTNotCounted();

            if (NotCountedFiltered)
            {
                Rpt.bsData.DataSource = STNotCountedFiltered;
            }
            else
            {
                Rpt.bsData.DataSource = STNotCounted;
            }

            Rpt.bsSTPeriod.DataSource = STP;
            Rpt.Parameters["ReportType"].Value = "Stock Not Counted";

            DevExpress.XtraReports.UI.ReportPrintTool Print = new DevExpress.XtraReports.UI.ReportPrintTool(Rpt);
            Print.ShowPreview();

        }

        /// <summary>
        /// Confirmation comes first; only after Yes is the selection checked and SelectedNotCounted
        /// rebuilt from scratch, so earlier selections never carry over.
        /// </summary>
        void btnSetToZero_Click(object sender, EventArgs e)
        {
            DialogResult Result = DevExpress.XtraEditors.XtraMessageBox.Show("Continue to set selected records on hand qty to zero?", "Stocktake", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (Result == DialogResult.Yes)
            {
                SelectedNotCounted = new List<StocktakeNotCounted>();

                if (gvNotCounted.SelectedRowsCount == 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("No items selected! Please select items with check box.", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    int[] selectedRows = gvNotCounted.GetSelectedRows();

                    for (int i = 0; i < selectedRows.Length; i++)
                    {
                        int row = selectedRows[i];
                        int RecordID = (int)gvNotCounted.GetRowCellValue(row, "ID");
                        Boolean SetToZero = Convert.ToBoolean(gvNotCounted.GetRowCellValue(row, "SetToZero"));
                        NotCountedLine = new StocktakeNotCounted();
                        // The ID from the grid row is used to find the bound StocktakeNotCounted
                        // object itself, so the worker receives the same objects the binding
                        // source holds.
                        NotCountedLine = bsStocktakeNotCounted.List.OfType<StocktakeNotCounted>().ToList().Find(f => f.ID == RecordID);

                        // A flagged item needs its own Yes before it is added; answering No skips
                        // only that item and the loop goes on with the rest.
                        if (NotCountedLine.Warning)
                        {
                            DialogResult Result2 = DevExpress.XtraEditors.XtraMessageBox.Show("Item (" + NotCountedLine.PartNumber + ") has a waring!\r\nThe Last Action Date (" + NotCountedLine.LastActionDate.ToString() + ") is later than the Count Date and should NOT be set to zero!\r\n Do you want to set on hand qty to zero ? ", "Stocktake", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                            if (Result2 == DialogResult.Yes)
                            {
                                SelectedNotCounted.Add(NotCountedLine);
                            }
                        }
                        else
                        {
                            SelectedNotCounted.Add(NotCountedLine);
                        }
                    }

                    // The worker still starts if every flagged item was declined, in which case it
                    // receives an empty list. If it is already running, nothing starts and the new
                    // list simply stays in SelectedNotCounted.
                    if (!bgwSetToZero.IsBusy)
                    {
                        // The progress panel is shown and refresh, finalize, print and set-to-zero
                        // are disabled so none of them can act on the list while it is being
                        // changed.
                        pgpNotCounted.Visible = true;
                        btnRefreshQueue.Enabled = false;
                        btnFinalize.Enabled = false;
                        btnPrint.Enabled = false;
                        btnSetToZero.Enabled = false;
                        bgwSetToZero.RunWorkerAsync();
                    }
                }
            }
        }

        #region Set To Zero BackgroundWorker

        void bgwSetToZero_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            e.Result = SetToZero(worker, e);
        }

        /// <summary>
        /// The result is always 0; it only fills e.Result. Cancellation is checked once, before the
        /// call, so a running update is not interrupted.
        /// </summary>
        long SetToZero(BackgroundWorker worker, DoWorkEventArgs e)
        {

            long Result = 0;

            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
            else
            {
                try
                {
                    Stocktake.SetNotCountedToZero(SelectedNotCounted, STPeriodID);
                }
                catch (Exception)
                {
                    // Rethrowing lets BackgroundWorker hand the exception to RunWorkerCompleted as
                    // e.Error instead of it being lost on the worker thread.
                    throw;
                }
            }
            return Result;

        }

        /// <summary>
        /// After an error message the list is still reloaded, so the grid reflects whatever the
        /// update actually changed before it failed.
        /// </summary>
        void bgwSetToZero_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Setting on hand qty to zero failed!\r\n" + e.Error.Message, "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // If a reload is already running, no second one is started.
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

        #endregion

        /// <summary>
        /// Indices map 0 to All, 1 to Zero and 2 to NotZero; any other index, or a sender that is
        /// not a RadioGroup, leaves ZeroFilter as it was, but the grid is still refiltered.
        /// </summary>
        void rgNotCountedFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.RadioGroup rg = sender as DevExpress.XtraEditors.RadioGroup;

            if (rg != null)
            {
                switch (rg.SelectedIndex)
                {
                    case 0 :
                        ZeroFilter = NCZeroFilter.All;
                        break;
                    case 1:
                        ZeroFilter = NCZeroFilter.Zero;
                        break;
                    case 2:
                        ZeroFilter = NCZeroFilter.NotZero;
                        break;
                }
            }

            FilterNotCounted();
        }

        /// <summary>
        /// Same mapping as the zero filter: 0 All, 1 Warning, 2 NoWarning, and refiltering happens
        /// in every case.
        /// </summary>
        void rgWarningFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.RadioGroup rg = sender as DevExpress.XtraEditors.RadioGroup;

            if (rg != null)
            {
                switch (rg.SelectedIndex)
                {
                    case 0:
                        WarningFilter = NCWarningFilter.All;
                        break;
                    case 1:
                        WarningFilter = NCWarningFilter.Warning;
                        break;
                    case 2:
                        WarningFilter = NCWarningFilter.NoWarning;
                        break;
                }
            }

            FilterNotCounted();
        }

        /// <summary>
        /// Combines both filters into one of nine views. For example, Zero with Warning keeps
        /// records whose SetToZero and Warning are both true, and NotZero with All keeps every
        /// record whose SetToZero is false.
        /// </summary>
        void FilterNotCounted()
        {
            STNotCountedFiltered = new List<StocktakeNotCounted>();
            STNotCountedFiltered.Clear();

             switch (ZeroFilter)
            {
                case NCZeroFilter.All :
                    switch (WarningFilter)
                    {
                        case NCWarningFilter.All : 
                            // Only the All/All combination binds the master list itself and clears
                            // NotCountedFiltered; every other combination binds a new filtered
                            // list.
                            bsStocktakeNotCounted.DataSource = STNotCounted;
                            NotCountedFiltered = false;
                            break;
                        case NCWarningFilter.Warning:
                            STNotCountedFiltered = STNotCounted.Where(x => x.Warning).ToList();
                            bsStocktakeNotCounted.DataSource = STNotCountedFiltered;
                            NotCountedFiltered = true;
                            break;
                        case NCWarningFilter.NoWarning:
                            STNotCountedFiltered = STNotCounted.Where(x => x.Warning == false).ToList();
                            bsStocktakeNotCounted.DataSource = STNotCountedFiltered;
                            NotCountedFiltered = true;
                            break; 
                    }
                    break;
                case NCZeroFilter.Zero :
                    switch (WarningFilter)
                    {
                        case NCWarningFilter.All:
                            STNotCountedFiltered = STNotCounted.Where(x => x.SetToZero).ToList();
                            break;
                        case NCWarningFilter.Warning:
                            STNotCountedFiltered = STNotCounted.Where(x => x.SetToZero && x.Warning).ToList();
                            break;
                        case NCWarningFilter.NoWarning:
                            STNotCountedFiltered = STNotCounted.Where(x => x.SetToZero && x.Warning == false).ToList();
                            break;
                    }
                    // Set once after the inner switch because all three warning cases for this
                    // zero setting bind a filtered list.
                    NotCountedFiltered = true;
                    bsStocktakeNotCounted.DataSource = STNotCountedFiltered;
                    break;
                case NCZeroFilter.NotZero :
                    switch (WarningFilter)
                    {
                        case NCWarningFilter.All:
                            STNotCountedFiltered = STNotCounted.Where(x => x.SetToZero == false).ToList();
                            break;
                        case NCWarningFilter.Warning:
                            STNotCountedFiltered = STNotCounted.Where(x => x.SetToZero == false && x.Warning).ToList();
                            break;
                        case NCWarningFilter.NoWarning:
                            STNotCountedFiltered = STNotCounted.Where(x => x.SetToZero == false && x.Warning == false).ToList();
                            break;
                    }
                    NotCountedFiltered = true;
                    bsStocktakeNotCounted.DataSource = STNotCountedFiltered;
                    break;
            }
            // Redraws the grid from whichever list the binding source now holds.
            gvNotCounted.RefreshData();
        }

        /// <summary>
        /// Disposes the form's designer components together with the form when it is disposed
        /// explicitly, then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
