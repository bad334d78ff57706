/*
 * Lists stock-count items that were not counted in a period, lets the user narrow the grid with
 * two radio-group filters, prints the visible set, and sets the on-hand quantity of checked rows
 * to zero. FilterNotCounted rebuilds the grid source from STNotCounted using ZeroFilter and
 * WarningFilter. It also sets NotCountedFiltered, so printing uses the same rows the grid shows.
 * Setting to zero first collects the chosen rows into SelectedNotCounted on the UI thread, then
 * hands that list to bgwSetToZero. When that worker completes, the list is reloaded through
 * bgwGetNotCounted.
 */
#region Using Directives

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using melvinix;
using MelvinixCommon;
using MelvinixCore.Documents;
using MelvinixCore.DocumentWeb;
using MelvinixLabel.Controls;
using MelvinixLabel.Labels;
using MelvinixRules;
using MelvinixShared.Contracts;
using MelvinixShared.Packing;
using QuateLin.Reports;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Linq;
using System.Windows.Forms;


#endregion
namespace QuateLin
{
    public partial class frmStocktake:DevExpress.XtraEditors.XtraForm
    {
        private enum ACZVFilter
        {
            All,
            NoCons,
            Cons,
            ZeroVar,
            VarOnly,
            NotCounted,
            CountedOnly
        }
        private enum AUFFilter
        {
            All,
            Unfinalized,
            Finalized
        }
        private enum AutoManual
        {
            Auto,
            Manual
        }
        private enum CONSFilter
        {
            NoCons,
            Cons,
            All
        }
        private enum CountOption
        {
            FirstCount,
            SecondCount
        }
        /// <summary>
        /// The member order matches the radio-group indexes 0, 1 and 2 that
        /// rgNotCountedFilter_SelectedIndexChanged maps onto it; the members test the SetToZero
        /// flag of each row.
        /// </summary>
        private enum NCZeroFilter
        {
            All,
            Zero,
            NotZero,
        }
        /// <summary>
        /// Like NCZeroFilter, but the members test the Warning flag;
        /// rgWarningFilter_SelectedIndexChanged maps indexes 0 to 2 onto them in this order.
        /// </summary>
        private enum NCWarningFilter
        {
            All,
            Warning,
            NoWarning,
        }

        /// <summary>
        /// Keeps the handle of the last clicked cell's row in SelectedRow; RowClick below does the
        /// same for clicks on the row itself.
        /// </summary>
        private void gvNotCounted_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            SelectedRow = e.RowHandle;
        }

        private void gvNotCounted_RowClick(object sender, RowClickEventArgs e)
        {
            SelectedRow = e.RowHandle;
        }
        /// <summary>
        /// The report is bound to the filtered list whenever a filter is active, so the printout
        /// holds the same rows as the grid.
        /// </summary>
        private void btnPrintNotCounted_Click(object sender, EventArgs e)
        {
            rptSTNotCounted rpt = new rptSTNotCounted();
            if (NotCountedFiltered)
            {
                rpt.bsData.DataSource = STNotCountedFiltered;
            }
            else
            {
                rpt.bsData.DataSource = STNotCounted;
            }
            rpt.bsSTPeriod.DataSource = STP;
            rpt.Parameters["ReportType"].Value = "Stock Not Counted";
            ReportPrintTool printTool = new ReportPrintTool(rpt, false);
            printTool.ShowPreview();
        }        

        private void btnSetToZero_Click(object sender, EventArgs e)
        {
            // Nothing is asked or changed unless the user holds the stocktake finalise right.
            if (!melvinix.PubClass.StocktakeFinalise)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("You do not have the right to set stock on hand to zero. Ask an administrator to add it to one of your rights groups.", "Access Rights", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show("Continue to set selected records on hand qty to zero?", "Stocktake", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    // A fresh list is built on each click, so items from an earlier run are not
                    // sent again; the background worker reads this field.
                    SelectedNotCounted = new List<StocktakeNotCounted>();
                    if (gvNotCounted.SelectedRowsCount == 0)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("No items selected! Please select items with check box.", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        // Each selected handle is turned into its ID cell, and the bound
                        // StocktakeNotCounted is found by that ID. This way the object sent on
                        // matches the clicked row even when the grid is sorted or filtered.
                        int[] selected = gvNotCounted.GetSelectedRows();
                        for (int i = 0; i < selected.Length; i++)
                        {
                            var RowIndex = selected[i];
                            int RecordID = (int)gvNotCounted.GetRowCellValue(RowIndex, "ID");
                            var CountStatus = Convert.ToBoolean(gvNotCounted.GetRowCellValue(RowIndex, "SetToZero"));
                            NotCountedLine = bsStocktakeNotCounted.List.OfType<StocktakeNotCounted>().ToList().Find(f => f.ID == RecordID);
                            // A warning row is only added if the user answers Yes to its own
                            // prompt. Answering No skips just that item, and the loop goes on with
                            // the rest.
                            if (NotCountedLine.Warning)
                            {
                                if (DevExpress.XtraEditors.XtraMessageBox.Show("Item (" + NotCountedLine.PartNumber + ") has a waring!\r\nThe Last Action Date (" + NotCountedLine.LastActionDate.ToString() + ") is later than the Count Date and should NOT be set to zero!\r\n Do you want to set on hand qty to zero ? ", "Stocktake", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                                {
                                    SelectedNotCounted.Add(NotCountedLine);
                                }
                            }
                            else
                            {
                                SelectedNotCounted.Add(NotCountedLine);
                            }
                        }
                        // The buttons are disabled and the progress panel is shown before the
                        // worker starts, so no refresh, finalise, print or second zeroing can
                        // start while SelectedNotCounted is in use.
                        if (!bgwSetToZero.IsBusy)
                        {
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
        }

        /// <summary>
        /// Runs off the UI thread, so SetToZero must not touch controls; its return value travels
        /// to RunWorkerCompleted through e.Result.
        /// </summary>
        private void bgwSetToZero_DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            e.Result = SetToZero(worker, e);
        }
        /// <summary>
        /// Checks for cancellation once before the single call to Stocktake.SetNotCountedToZero.
        /// That call gets the collected items and the master period's ID (its parameter is the
        /// master's, not the count sheet's); any exception it throws reaches RunWorkerCompleted as
        /// e.Error.
        /// </summary>
        private long SetToZero(BackgroundWorker worker, DoWorkEventArgs e)
        {
            long result = 0;
            if (worker.CancellationPending)
            {
                e.Cancel = true;                
            }
            else
            {
                try
                {
                    Stocktake.SetNotCountedToZero(SelectedNotCounted, MasterID);
                }
                catch (Exception)
                {
                    throw;
                }
            }
            return result;
        }

        /// <summary>
        /// Runs back on the UI thread after zeroing ends. It shows the finalise warnings, then
        /// starts bgwGetNotCounted to reload the list, so the flags shown reflect the change. The
        /// controls stay disabled during that reload.
        /// </summary>
        private void bgwSetToZero_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ShowFinalizeWarnings();
            if (e.Error != null)
            {
                XtraMessageBox.Show("Setting on hand qty to zero failed!\r\n" + e.Error.Message, "Stocktake",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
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

        /// <summary>
        /// An index outside 0 to 2 leaves ZeroFilter unchanged; the list is refiltered either way,
        /// combined with the current WarningFilter.
        /// </summary>
        private void rgNotCountedFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            RadioGroup rgf = sender as RadioGroup;
            if (rgf != null)
            {
                switch (rgf.SelectedIndex) 
                {
                    case 0:
                        ZeroFilter = NCZeroFilter.All;
                        break;
                    case 1:
                        ZeroFilter = NCZeroFilter.Zero;
                        break;
                    case 2:
                        ZeroFilter = NCZeroFilter.NotZero;
                        break;
                }
            };
            FilterNotCounted();
        }

        /// <summary>
        /// Same mapping as the zero filter, for WarningFilter; the new choice is combined with the
        /// current ZeroFilter.
        /// </summary>
        private void rgWarningFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            RadioGroup rgf = sender as RadioGroup;
            if (rgf != null)
            {
                switch (rgf.SelectedIndex)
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
            };
            FilterNotCounted();
        }
        /// <summary>
        /// Applies both filters together over STNotCounted, for nine combinations. For example,
        /// Zero with Warning keeps only rows where SetToZero and Warning are both true. Only All
        /// with All binds STNotCounted itself and clears NotCountedFiltered; every other case binds
        /// the new filtered list and sets the flag.
        /// </summary>
        private void FilterNotCounted()
        {
            STNotCountedFiltered = new List<StocktakeNotCounted>();
            STNotCountedFiltered.Clear();
            switch (ZeroFilter)
            {
                case NCZeroFilter.All:
                    switch (WarningFilter)
                    {
                        case NCWarningFilter.All:
                            // With no filter, the grid shows the full list, and the print button
                            // falls back to STNotCounted.
                            bsStocktakeNotCounted.DataSource = STNotCounted;
                            NotCountedFiltered = false;
                            break;
                        case NCWarningFilter.Warning:
                            STNotCountedFiltered = STNotCounted.Where(x => x.Warning == true).ToList();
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
                case NCZeroFilter.Zero:
                    switch (WarningFilter)
                    {
                        case NCWarningFilter.All:
                            STNotCountedFiltered = STNotCounted.Where(x => x.SetToZero == true).ToList();
                            break;
                        case NCWarningFilter.Warning:
                            STNotCountedFiltered = STNotCounted.Where(x => x.SetToZero == true && x.Warning == true).ToList();
                            break;
                        case NCWarningFilter.NoWarning:
                            STNotCountedFiltered = STNotCounted.Where(x => x.SetToZero == true && x.Warning == false).ToList();
                            break;
                    }
                    NotCountedFiltered = true;
                    bsStocktakeNotCounted.DataSource = STNotCountedFiltered;
                    break;
                case NCZeroFilter.NotZero:
                    switch (WarningFilter)
                    {
                        case NCWarningFilter.All:
                            STNotCountedFiltered = STNotCounted.Where(x => x.SetToZero == false).ToList();
                            break;
                        case NCWarningFilter.Warning:
                            STNotCountedFiltered = STNotCounted.Where(x => x.SetToZero == false && x.Warning == true).ToList();                            
                            break;
                        case NCWarningFilter.NoWarning:
                            STNotCountedFiltered = STNotCounted.Where(x => x.SetToZero == false && x.Warning == false).ToList();
                            break;
                    }
                    NotCountedFiltered = true;
                    bsStocktakeNotCounted.DataSource = STNotCountedFiltered;
                    break;
            }
            // Redraws the grid from the binding source that was just replaced.
            gvNotCounted.RefreshData();
        }

        /// <summary>
        /// Releases the designer-created components container before the base form disposes its own
        /// resources.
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
