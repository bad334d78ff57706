/*
 * These are the event handlers of a stocktake count-sheet form. They filter, print, delete,
 * refresh, finalize and unfinalize StockTake lines for the period STPeriodID, and feed queued
 * scans into the count. The grid events keep SelectedRow and STLine current, and the popup-menu
 * and button handlers act on those values. Finalize, unfinalize and the not-counted refresh gather
 * their input on the UI thread, run the slow work on a BackgroundWorker, and restore the buttons
 * in the completion handler. After almost every change, ST is requeried from STDB for the period,
 * ordered by part number, rebound to bsStockTake, and LoadInvList is run again with the current
 * AUF, ACZV and CONS filters so the grid matches the database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using System.Linq.Expressions;
using MelvinixDataLib;
using QuateLin.Reports;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraReports.UI;
using DevExpress.XtraGrid.Columns;
using System.Windows;

namespace QuateLin
{
    public partial class frmStocktake : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Maps the consignment radio group's position to the CONS filter and reloads the list. If
        /// the sender is not a RadioGroup, or its index is outside 0 to 2, CONS keeps its old
        /// value, but the list is still reloaded.
        /// </summary>
        private void rgConsFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            var rg = sender as DevExpress.XtraEditors.RadioGroup;

            if (rg != null)
            {
                switch (rg.SelectedIndex)
                {
                    case 0: //No Cons
                        CONS = CONSFilter.NoCons;
                        break;
                    case 1: //Cons
                        CONS = CONSFilter.Cons;
                        break;
                    case 2: //All
                        CONS = CONSFilter.All;
                        break;
                }
            }

            LoadInvList(this.AUF, this.ACZV, this.CONS);
        }

        /// <summary>
        /// Opens the inventory view for the row at SelectedRow, which the grid click and focus
        /// handlers below keep up to date.
        /// </summary>
        private void bbtnInventory_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var itmCode = gvCountSheet.GetRowCellValue(SelectedRow, "PartNumber").ToString();

            // The cast assumes the IsAlias cell holds a bool.
            var isAlias = (bool)gvCountSheet.GetRowCellValue(SelectedRow, "IsAlias");

            // An alias line is resolved to its underlying item code. If no code comes back, the
            // alias's own part number is opened instead.
            if (isAlias)
            {
                var aCode = MelvinixCore.Inventories.GetAliasInventoryItemCode(itmCode);

                if (aCode != null)
                     itmCode = aCode;
            }

            MelvinixCore.clsFormView.ViewInventory(itmCode);
        }

      

        /// <summary>
        /// Deletes the line at SelectedRow after the user confirms. The right-click handler sets
        /// SelectedRow before this menu can open.
        /// </summary>
        private void bbtnRemoveSelectedRow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var resMsgUC = DevExpress.XtraEditors.XtraMessageBox.Show("Continue to Delete the selected line?", "Remove Line", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (resMsgUC == DialogResult.Yes)
            {
                STLine = new StockTake();
                STLine = (StockTake)gvCountSheet.GetRow(SelectedRow);


                // ExecuteCommand fills the {0} placeholder from its argument list, so the ID is
                // passed as a value.
                STDB.ExecuteCommand("DELETE from StockTake where ID = {0}", STLine.ID);

                ST = new List<StockTake>();
                // The list is requeried from the database rather than edited in memory, so the
                // grid shows exactly what remains for this period.
                ST = (from s in STDB.StockTakes where s.STPeriodID == STPeriodID orderby s.PartNumber select s).ToList();
                bsStockTake.DataSource = ST;

                LoadInvList(this.AUF, this.ACZV, this.CONS);
            }
        }

        /// <summary>
        /// A right-click on a data cell records the row and opens the popup menu. A click on a
        /// header, an empty area or a group row does nothing.
        /// </summary>
        private void gvCountSheet_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                GridHitInfo hit = gvCountSheet.CalcHitInfo(e.Location);
                if (hit.HitTest == GridHitTest.RowCell)
                {
                    SelectedRow = hit.RowHandle;

                    STLine = new StockTake();
                    // The line is read from the binding source's current item, not from the hit
                    // row handle.
                    STLine = ((StockTake) this.bsStockTake.Current);

                    // Finalized is numeric: 0 hides the Unfinalize menu item, and any other value
                    // shows it.
                    if (STLine.Finalized == 0)
                    {
                        bbtnUnfinalize.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    }
                    else
                    {
                        bbtnUnfinalize.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    }


                    this.pmST.ShowPopup(Cursor.Position);
                }

            }
        }

        /// <summary>
        /// Finalizes the checked grid rows as one batch. Each checked row is looked up by ID in the
        /// bound list, so SelectedST holds the bound StockTake objects. The list is then handed to
        /// bgwFinalize.
        /// </summary>
        private void btnFinalize_Click(object sender, EventArgs e)
        {
            var resMsgUC = DevExpress.XtraEditors.XtraMessageBox.Show("Continue to finalize selected items?", "Stocktake", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (resMsgUC == DialogResult.Yes)
            {
                SelectedST = new List<StockTake>();

                // With no checked rows, an error is shown and nothing is collected or started.
                if (gvCountSheet.SelectedRowsCount == 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("No items selected! Please select items with check box.", "Stocktake",
                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {

                    int[]rows = gvCountSheet.GetSelectedRows();
                    foreach (int i in rows)
                    {
                        var recordID = (int)gvCountSheet.GetRowCellValue(i, "ID");
                        var finalized = Convert.ToBoolean(gvCountSheet.GetRowCellValue(i, "Finalized"));

                        STLine = new StockTake();
                        // Find returns the first bound line with that ID, or null if the bound
                        // list has none.
                        STLine = bsStockTake.List.OfType<StockTake>().ToList().Find(f => f.ID == recordID);

                        SelectedST.Add(STLine);
                    }

                    // A run starts only when the worker is idle. Finalize and Print stay disabled
                    // until bgwFinalize_RunWorkerCompleted turns them back on.
                    if (!bgwFinalize.IsBusy)
                    {
                        pgpProcessStock.Visible = true;
                        btnFinalize.Enabled = false;
                        btnPrint.Enabled = false;

                        bgwFinalize.RunWorkerAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. Its result is the value ProcessList returns.
        /// </summary>
        private void bgwFinalize_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            e.Result = ProcessList(worker, e);
        }

        /// <summary>
        /// Cancellation is checked once, before any work. Otherwise the whole batch goes to one
        /// finalize routine. If any selected line is a serial item, all of them go to
        /// FinalizeSerialStocktake. For example, with three lines of which one is serial, all three
        /// take the serial path. noIterations is never changed, so the result is 0 in every path.
        /// </summary>
        long ProcessList(BackgroundWorker worker, DoWorkEventArgs e)
        {
            long noIterations = 0;
            if (worker.CancellationPending == true)
            {
                e.Cancel = true;
            }
            else
            {
                try
                {
                    var hasSN = SelectedST.Any(x => x.IsSerialItem == true);
                    if (hasSN)
                        Stocktake.FinalizeSerialStocktake(SelectedST);
                    else
                        Stocktake.FinalizeGeneralStocktake(SelectedST);

                }
                catch (Exception ex)
                {
                    // The rethrow lets BackgroundWorker catch the exception and pass it to
                    // RunWorkerCompleted as e.Error.
                    throw;
                }
            }

            return noIterations;
        }

        private void bgwFinalize_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Runs on the UI thread when the worker ends, whether it succeeded or failed. It shows any
        /// error, shows the buttons again, and reloads the list, so lines that were finalized
        /// before a failure still appear.
        /// </summary>
        private void bgwFinalize_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Error.Message, "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Error);
            pgpProcessStock.Visible = false;
            btnFinalize.Enabled = true;
            btnPrint.Enabled = true;
            ST = new List<StockTake>();
            ST = (from s in STDB.StockTakes where s.STPeriodID == STPeriodID orderby s.PartNumber select s).ToList();
            bsStockTake.DataSource = ST;

            LoadInvList(this.AUF, this.ACZV, this.CONS);
        }

        /// <summary>
        /// Prints the filtered list when a filter is active, and the full period list otherwise.
        /// The ReportType parameter joins the AUF text and a label for ACZV with " - ". For
        /// example, if AUF prints as "All" and ACZV is VarOnly, the header is "All - Variance
        /// Only". With ACZV set to All, the header ends in "All - ".
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            var rptST = new rptStocktake();
            if (IsFiltered)
                rptST.bsData.DataSource = FilteredST;
            else
                rptST.bsData.DataSource = ST;

            var aU = AUF.ToString();
            var cZ = "";
            switch (ACZV)
            {
                case ACZVFilter.All:
                    cZ = "";
                    break;
                case ACZVFilter.NoCons:
                    cZ = "Excl Consignment";
                    break;
                case ACZVFilter.Cons:
                    cZ = "Consignment";
                    break;
                case ACZVFilter.ZeroVar:
                    cZ = "No Variance";
                    break;
                case ACZVFilter.VarOnly:
                    cZ = "Variance Only";
                    break;
                case ACZVFilter.NotCounted:
                    cZ = "Not Counted";
                    break;
                case ACZVFilter.CountedOnly:
                    cZ = "Counted Only";
                    break;
                // Any ACZV value not listed leaves the label empty.
                default:
                    break;
            }

            // The report's period section is bound to STP, the period most recently loaded into
            // the form.
            rptST.bsSTPeriod.DataSource = STP;
            rptST.Parameters["ReportType"].Value = aU + " - " + cZ;



            ReportPrintTool pt = new ReportPrintTool(rptST);
            pt.ShowPreview();
        }

        /// <summary>
        /// Runs without a confirmation prompt. Duplicates are removed through
        /// Stocktake.RemoveDuplicates using the in-memory list, and the list is then requeried so
        /// the grid shows the database state.
        /// </summary>
        private void btnRemoveDuplicates_Click(object sender, EventArgs e)
        {
            Stocktake.RemoveDuplicates(ST);

            ST = new List<StockTake>();
            ST = (from s in STDB.StockTakes where s.STPeriodID == STPeriodID orderby s.PartNumber select s).ToList();
            bsStockTake.DataSource = ST;

            LoadInvList(this.AUF, this.ACZV, this.CONS);
        }

        /// <summary>
        /// Rebuilds the not-counted list in the background. While bgwGetNotCounted runs, the
        /// buttons that depend on the list, or that would start other work, are disabled.
        /// </summary>
        private void btnRefreshQueue_Click(object sender, EventArgs e)
        {
            var resMsgUC = DevExpress.XtraEditors.XtraMessageBox.Show("Continue to refresh Not Counted List?", "Stocktake", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (resMsgUC == DialogResult.Yes)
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

        /// <summary>
        /// Posts each queued scan as a count. AM is switched to Manual for the loop and set back to
        /// its saved value afterward.
        /// </summary>
        private void btnProcessQueue_Click(object sender, EventArgs e)
        {
            var resMsgUC = DevExpress.XtraEditors.XtraMessageBox.Show("Continue to process queued items?", "Stocktake", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (resMsgUC == DialogResult.Yes)
            {
                var tmpAM = AM;

                AM = AutoManual.Manual;

                foreach (var sQ in STQ)
                {
                    // Entries already marked ERROR are skipped, so a failed scan is not retried on
                    // every run.
                    if (sQ.Location != "ERROR")
                    {
                        MelvinixDataLib.InventoryDLLINQ.ItemScannedLine iLine = new MelvinixDataLib.InventoryDLLINQ.ItemScannedLine();
                        string errMsg = "";

                        // The queued barcode and warehouse are resolved to an item line. An empty
                        // errMsg means the lookup succeeded.
                        iLine = Stocktake.GetItemFromQ(sQ.Barcode, sQ.Warehouse, out errMsg);

                        if (errMsg == "")
                        {
                            // The queued quantity is put into seManualAdjust before AddCounted
                            // runs for the resolved line.
                            seManualAdjust.Value = (decimal)sQ.Qty;

                            AddCounted(iLine);

                            // The queue row is deleted only after AddCounted returns, so a scan
                            // that throws stays in the queue.
                            STDB.ExecuteCommand("DELETE FROM StockTakeQ where ID = {0}", sQ.ID);


                        }
                        else
                        {
                            // A failed lookup marks the row's Location as ERROR instead of
                            // deleting it, so it stays in the queue.
                            STDB.ExecuteCommand("UPDATE StockTakeQ set Location = 'ERROR' where ID = {0}", sQ.ID);
                        }
                    }

                }

                AM = tmpAM;
            }

        }

        /// <summary>
        /// Unfinalizes the line that is current in the binding source. It clears the line's flag,
        /// and also the period's flag and FinalizedBy. It then writes the on-hand and consignment
        /// on-hand quantities stored on the line back into stock, logging one adjustment for each.
        /// The consignment quantity is written first, then the normal one.
        /// </summary>
        private void bbtnUnfinalize_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var resMsgUC = DevExpress.XtraEditors.XtraMessageBox.Show("Continue to Unfinalize the selected line?", "Unfinalize Line", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (resMsgUC == DialogResult.Yes)
            {
                STLine = new StockTake();
                STLine = ((StockTake)this.bsStockTake.Current);


                STDB.ExecuteCommand("UPDATE StockTake set Finalized = 0 where ID = {0}", STLine.ID);
                // The whole period counts as unfinalized as soon as any one of its lines is.
                STDB.ExecuteCommand("UPDATE StocktakePeriod set Finalized = 0, FinalizedBy = '' where ID = {0}", STPeriodID);
                
                 //ADJUST THE STOCK

                //do on hand from count session
                if (STLine.IsAlias)
                {
                    // ConsOnHandQty is nullable, and .Value requires it to hold a value.
                    MelvinixCore.Inventories.UpdateAliasConsOH(STLine.PartNumber, (double)STLine.ConsOnHandQty.Value, STLine.Warehouse);
                    STDL.InsertInventoryTransactionStockAdj(STLine.Warehouse, STLine.StockTakePeriod, STLine.PartNumber, (float)STLine.ConsOnHandQty.Value,
                      STLine.LastReceivedCost, "ST Cons UnFinalize", melvinix.PubClass.PUserName);

                    MelvinixCore.Inventories.UpdateAliasOH(STLine.PartNumber, STLine.OnHandQty, STLine.Warehouse);
                    STDL.InsertInventoryTransactionStockAdj(STLine.Warehouse, STLine.StockTakePeriod, STLine.PartNumber, (float)STLine.OnHandQty,
                      STLine.LastReceivedCost, "ST UnFinalize", melvinix.PubClass.PUserName);

                    // After the alias's warehouse quantities are set, UpdateAllAliasOH is called
                    // for the part.
                    MelvinixCore.Inventories.UpdateAllAliasOH(STLine.PartNumber);
                }
                else
                {
                    // For a normal item, each quantity is first set on the warehouse row and then
                    // rolled up to the inventory item, before its transaction is logged.
                    MelvinixDataLib.InventoryDL.UpdateInventoryWarehouseQtyOHSETACons(STLine.PartNumber, (double)STLine.ConsOnHandQty.Value, STLine.Warehouse, "Stocktake");
                    MelvinixDataLib.InventoryDL.UpdateInventoryQtyFromWarehouseCons(STLine.PartNumber, "Stocktake");

                    STDL.InsertInventoryTransactionStockAdj(STLine.Warehouse, STLine.StockTakePeriod, STLine.PartNumber, (float)STLine.ConsOnHandQty.Value,
                        STLine.LastReceivedCost, "ST Cons UnFinalize", melvinix.PubClass.PUserName);

                    MelvinixDataLib.InventoryDL.UpdateInventoryWarehouseQtyOHSETA(STLine.PartNumber, STLine.OnHandQty, STLine.Warehouse, "Stocktake");
                    MelvinixDataLib.InventoryDL.UpdateInventoryQtyFromWarehouse(STLine.PartNumber, "Stocktake");

                    STDL.InsertInventoryTransactionStockAdj(STLine.Warehouse, STLine.StockTakePeriod, STLine.PartNumber, (float)STLine.OnHandQty,
                        STLine.LastReceivedCost, "ST UnFinalize", melvinix.PubClass.PUserName);

                }



                // The period is reloaded so its cleared Finalized flag shows. It is bound first,
                // then read back as the binding source's Current, so the form and the cached STP
                // fields use the same object.
                STP = new StocktakePeriod();
                STP = STDB.StocktakePeriods.Where(x => x.ID == this.STPeriodID).FirstOrDefault();
                this.bsStocktakePeriod.DataSource = STP;
                STP = (StocktakePeriod)this.bsStocktakePeriod.Current;
                this.STPWarehouse = STP.Warehouse;
                this.STPGroup = STP.InvGroup;
                this.STPType = STP.InvType;
                this.STPBrand = STP.InvBrand;

                ST = new List<StockTake>();
                ST = (from s in STDB.StockTakes where s.STPeriodID == STPeriodID orderby s.PartNumber select s).ToList();
                bsStockTake.DataSource = ST;

                LoadInvList(this.AUF, this.ACZV, this.CONS);
            }
        }

        /// <summary>
        /// Unfinalizes the checked rows as one batch through bgwUnfinalize. It uses the same
        /// collection steps as btnFinalize_Click, but hides the Unfinalize button instead of
        /// disabling it while the worker runs.
        /// </summary>
        private void btnUnfinalize_Click(object sender, EventArgs e)
        {
            var resMsgUC = DevExpress.XtraEditors.XtraMessageBox.Show("Continue to Unfinalize the selected lines?", "Unfinalize", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (resMsgUC == DialogResult.Yes)
            {
                SelectedST = new List<StockTake>();

                if (gvCountSheet.SelectedRowsCount == 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("No items selected! Please select items with check box.", "Stocktake",
                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {

                    int[] rows = gvCountSheet.GetSelectedRows();
                    foreach (int i in rows)
                    {
                        var recordID = (int)gvCountSheet.GetRowCellValue(i, "ID");
                        var finalized = Convert.ToBoolean(gvCountSheet.GetRowCellValue(i, "Finalized"));

                        STLine = new StockTake();
                        STLine = bsStockTake.List.OfType<StockTake>().ToList().Find(f => f.ID == recordID);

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
        }

        private void bgwUnfinalize_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            e.Result = ProcessUList(worker, e);
        }

        /// <summary>
        /// Passes the whole list and the period ID to UnFinalizeStocktake in one call. The
        /// cancellation check and the result of 0 work the same way as in ProcessList.
        /// </summary>
        long ProcessUList(BackgroundWorker worker, DoWorkEventArgs e)
        {
            long noIterations = 0;
            if (worker.CancellationPending == true)
            {
                e.Cancel = true;
            }
            else
            {
                try
                {
                    Stocktake.UnFinalizeStocktake(SelectedST, STPeriodID);
                }
                catch (Exception ex)
                {
                    throw;
                }
            }

            return noIterations;
        }

        /// <summary>
        /// Shows any error, restores the buttons and reloads the list on the UI thread, whether or
        /// not the run succeeded.
        /// </summary>
        private void bgwUnfinalize_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Error.Message, "Unfinalize", MessageBoxButtons.OK, MessageBoxIcon.Error);
            pgpProcessStock.Visible = false;
            btnUnfinalize.Visible = true;
            btnPrint.Enabled = true;
            ST = new List<StockTake>();
            ST = (from s in STDB.StockTakes where s.STPeriodID == STPeriodID orderby s.PartNumber select s).ToList();
            bsStockTake.DataSource = ST;

            LoadInvList(this.AUF, this.ACZV, this.CONS);
        }

        /// <summary>
        /// Refreshes the stock figures of the current line from the warehouse records. FDB is
        /// replaced with a new MelvinixDataContext for the read. Finalized lines are refused.
        /// </summary>
        private void bbtnRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var resMsgUC = DevExpress.XtraEditors.XtraMessageBox.Show("Continue to Refresh the selected line?", "Refresh Line", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (resMsgUC == DialogResult.Yes)
            {
                FDB = new MelvinixDataContext();

                STLine = new StockTake();
                STLine = ((StockTake)this.bsStockTake.Current);

                if (STLine.Finalized == 1)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("This item has been finalized. Refresh not allowed.", "Refresh Line",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }
                else
                {
                    if (STLine.IsAlias)
                    {
                        var aOH = new InventoryAliasWarehouse();
                        // Alias rows are matched where Alias equals the line's PartNumber. Both
                        // warehouse names are trimmed before comparing.
                        aOH = FDB.InventoryAliasWarehouses.Where(x => x.Alias == STLine.PartNumber && x.WareHouse.Trim() == STLine.Warehouse.Trim()).FirstOrDefault();

                        // If no alias warehouse row matches, the line is left unchanged.
                        if (aOH != null)
                            STDB.ExecuteCommand("UPDATE StockTake set OnHandQty = {0}, ConsOnHandQty = {1}"
                                + ", Variance = {0} + {1} - CountQty where ID = {2}", aOH.OnHandQty, aOH.ConsOnHandQty, STLine.ID);
                    }
                    else
                    {
                        var iWH = new InventoryWarehouse();
                        iWH = FDB.InventoryWarehouses.Where(x => x.PartNumber == STLine.PartNumber && x.WareHouse.Trim() == STLine.Warehouse.Trim()).FirstOrDefault();

                        STDB.ExecuteCommand("UPDATE StockTake set OnHandQty = {0}, ConsOnHandQty = {1}"
                            + ", Variance = {0} + {1} - CountQty where ID = {2}", iWH.OnHandQty, iWH.ConsOHQty, STLine.ID);
                    }

                    // LoadSTList reloads the grid so it shows the updated quantities and variance.
                    LoadSTList();
                }
            }
        }

        /// <summary>
        /// Refreshes the stock figures for every checked row that is not finalized, using the same
        /// updates as the single-line refresh. The reads go through the form's FDB context, and the
        /// grid is reloaded once at the end.
        /// </summary>
        private void btnRefreshSelectedItems_Click(object sender, EventArgs e)
        {
            var resMsgUC = DevExpress.XtraEditors.XtraMessageBox.Show("Continue to Refresh the selected lines?", "Refresh Line", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (resMsgUC == DialogResult.Yes)
            {
                int[] rows = gvCountSheet.GetSelectedRows();
                foreach (int i in rows)
                {
                    var recordID = (int)gvCountSheet.GetRowCellValue(i, "ID");
                    var finalized = Convert.ToBoolean(gvCountSheet.GetRowCellValue(i, "Finalized"));

                    // Finalized rows are skipped without a message.
                    if (!finalized)
                    {
                        STLine = new StockTake();
                        STLine = bsStockTake.List.OfType<StockTake>().ToList().Find(f => f.ID == recordID);

                        if (STLine.IsAlias)
                        {
                            var aOH = new InventoryAliasWarehouse();
                            aOH = FDB.InventoryAliasWarehouses.Where(x => x.Alias == STLine.PartNumber && x.WareHouse.Trim() == STLine.Warehouse.Trim()).FirstOrDefault();

                            STDB.ExecuteCommand("UPDATE StockTake set OnHandQty = {0}, ConsOnHandQty = {1}"
                                + ", Variance = {0} + {1} - CountQty where ID = {2}", aOH.OnHandQty, aOH.ConsOnHandQty, STLine.ID);
                        }
                        else
                        {
                            var iWH = new InventoryWarehouse();
                            iWH = FDB.InventoryWarehouses.Where(x => x.PartNumber == STLine.PartNumber && x.WareHouse.Trim() == STLine.Warehouse.Trim()).FirstOrDefault();

                            STDB.ExecuteCommand("UPDATE StockTake set OnHandQty = {0}, ConsOnHandQty = {1}"
                                + ", Variance = {0} + {1} - CountQty where ID = {2}", iWH.OnHandQty, iWH.ConsOHQty, STLine.ID);
                        }
                    }
                }

                LoadSTList();
            }
        }

        /// <summary>
        /// Runs on the worker thread. Its result is the value ProcessNotCounted returns.
        /// </summary>
        private void bgwGetNotCounted_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            e.Result = ProcessNotCounted(worker, e);
        }

        /// <summary>
        /// Runs the not-counted processing for the period, with the master ID and the period's
        /// group, type and brand. It then reads the resulting rows, ordered by part number, into
        /// STNotCounted. The list is bound only in the completion handler, on the UI thread. The
        /// cancellation check and the result of 0 work the same way as in ProcessList.
        /// </summary>
        long ProcessNotCounted(BackgroundWorker worker, DoWorkEventArgs e)
        {
            long noIterations = 0;
            if (worker.CancellationPending == true)
            {
                e.Cancel = true;
            }
            else
            {
                try
                {

                    Stocktake.ProcessNotCountedStocktakePeriod(STPeriodID, MasterID, STPGroup, STPType, STPBrand);
                    STNotCounted = new List<StocktakeNotCounted>();
                    STNotCounted = (from s in STDB.StocktakeNotCounteds where s.STPeriodID == STPeriodID orderby s.PartNumber select s).ToList();
                }
                catch (Exception ex)
                {
                    throw;
                }
            }

            return noIterations;

        }

        /// <summary>
        /// Binds the not-counted list and turns the buttons back on. The refresh button stays off
        /// while the stocktake is locked.
        /// </summary>
        private void bgwGetNotCounted_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                DevExpress.XtraEditors.XtraMessageBox.Show(e.Error.Message, "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Error);
            bsStocktakeNotCounted.DataSource = STNotCounted;

            pgpNotCounted.Visible = false;
            btnRefreshQueue.Enabled = (IsLocked ? false : true);
            btnFinalize.Enabled = true;
            btnPrint.Enabled = true;
            btnSetToZero.Enabled = true;

            // RefreshData makes the not-counted grid redraw with the newly bound list.
            gvNotCounted.RefreshData();
        }

        /// <summary>
        /// Records the newly focused row. In Manual mode, it also loads that row into the scan
        /// entry: the warehouse combo, then the barcode, then the quantity.
        /// </summary>
        private void gvCountSheet_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            SelectedRow = e.FocusedRowHandle;
            if (AM == AutoManual.Manual)
            {
                string Barcode = "NA";

                string WH = gvCountSheet.GetRowCellValue(SelectedRow, "Warehouse").ToString();
                cmbWareHouse.EditValue = WH;

                var OnHand = Convert.ToDouble(gvCountSheet.GetRowCellValue(SelectedRow, "OnHandQty"));
                var ConsOnHand = Convert.ToDouble(gvCountSheet.GetRowCellValue(SelectedRow, "ConsOnHandQty"));

                // Serial items are entered by serial number, and all other items by part number.
                if ((bool)(gvCountSheet.GetRowCellValue(SelectedRow, "IsSerialItem")))
                {
                    Barcode = gvCountSheet.GetRowCellValue(SelectedRow, "SerialNumber").ToString();
                }
                else
                {
                    Barcode = gvCountSheet.GetRowCellValue(SelectedRow, "PartNumber").ToString();
                }

                ISL.EnterFromExternal(Barcode);
                // The spin edit starts at the total system quantity, rounded to a whole number.
                // For example, 4.6 on hand plus 2 on consignment gives 6.6, which becomes 7.
                // Convert.ToInt32 rounds halves to even, so 2.5 becomes 2.
                seManualAdjust.Value = Convert.ToInt32(OnHand + ConsOnHand);
            }
        }

        /// <summary>
        /// Records the clicked row, so the menu handlers act on the row the user clicked.
        /// </summary>
        private void gvCountSheet_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            SelectedRow = e.RowHandle;
        }

        /// <summary>
        /// Records the clicked row handle as well, the same as the cell-click handler.
        /// </summary>
        private void gvCountSheet_RowClick(object sender, RowClickEventArgs e)
        {
            this.SelectedRow = e.RowHandle;
        }

    }
}
