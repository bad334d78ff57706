/*
 * Runs a manual stock count. The user picks one branch and a division. Scans arrive from the
 * embedded ctrlItemScanLine and collect in bsManualStockItem. Adjust copies the ticked grid rows
 * into CountList and posts them on a BackgroundWorker. The branch choice fills Divisions, which
 * decides which warehouses count as "other" for a scanned item and which warehouse rows are
 * deleted when posting. Serialised mismatches must pass SerialCountApproved before posting, and
 * CountReason stamps the outcome onto each adjustment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Model;
using static MelvinixCore.Classes.LookupLists;
using MelvinixCore.UserControls;
using MelvinixDataLib;
using static MelvinixDataLib.InventoryDLLINQ;
using QuateLin.UserControls;
using melvinix;
using QuateLin.Reports;
using System.Diagnostics;
using MelvinixCore;
using DevExpress.Spreadsheet;

namespace QuateLin.UserControls
{
    public partial class ctrlManualStockTake : DevExpress.XtraEditors.XtraUserControl
    {
        #region Declarations

        /// <summary>
        /// Grid row handle that leWarehouses_Closed reads. The focus, cell-click and row-click
        /// handlers keep it current.
        /// </summary>
        int SelectedRow = 0;
        bool ByBranch = false;
        /// <summary>
        /// Supervisor name from SupervisorPrompt.Ask for the current Adjust, or null when no
        /// approval was needed or given. CountReason reads it on the worker thread.
        /// </summary>
        string SerialSupervisor = null;
        List<BranchList> Branches = new List<BranchList>();
        /// <summary>
        /// Embedded scan control. Its txtScanLine turning disabled is the signal that ISL.ISCLine
        /// holds a new scan.
        /// </summary>
        ctrlItemScanLine ISL = new ctrlItemScanLine();
        ItemScannedLine ISCLine = new ItemScannedLine();
        /// <summary>
        /// Lives as long as the control and is used only by btnLoadFailed_Click. UploadProducts
        /// opens its own context for each delete.
        /// </summary>
        MelvinixDataContext DB = new MelvinixDataContext();
        /// <summary>
        /// Snapshot of the ticked rows, built by btnAdjust_Click. UploadProducts and the print
        /// preview read this list, not the grid.
        /// </summary>
        List<STDL.ManualStockItem> CountList = new List<STDL.ManualStockItem>();
        List<DivisionList> lstDivisions = new List<DivisionList>();
        STDL.ManualStockItem SILNew = new STDL.ManualStockItem();
        /// <summary>
        /// Divisions of the chosen branch, set by cmbBranch_Closed. Until a branch is picked it is
        /// empty: no warehouse is marked Use, and posting deletes nothing in other warehouses.
        /// </summary>
        List<BranchDivision> Divisions = new List<BranchDivision>();
        string[] SelectedBranches = new string[0];
        /// <summary>
        /// Warehouse code every new line is counted into. It stays empty until leDivisions has been
        /// closed once.
        /// </summary>
        string SelectedDivision = "";

        // PartNumbers whose counted quantity would not match their serial numbers in stock.
        readonly HashSet<string> SerialMismatch = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        #endregion Declarations

        public ctrlManualStockTake()
        {
            InitializeComponent();
            // Hooked in the constructor, before Load, so every enabled/disabled switch of the scan
            // box reaches this control.
            ISL.txtScanLine.EnabledChanged += txtScanLine_EnabledChanged;
        }

        #region Events

        private void ctrlManualStockTake_Load(object sender, EventArgs e)
        {
            ByBranch = true;
            lblBranch.Visible = true;
            cmbBranch.Visible = true;

            // Populate the branch codes
            Branches = MelvinixCore.Classes.LookupLists.GetBranchList();
            // The branch combo shows BranchCode and also returns it as the value.
            bsBranchCodes.DataSource = Branches;

            for (int i = 0; i <= pnlScan.Controls.Count - 1; i++)
            {
                pnlScan.Controls.RemoveAt(i);
            }

            // Setup scan panel
            ISL.Dock = DockStyle.Fill;
            pnlScan.Controls.Add(ISL);

            // Setup warehouse list
            lstDivisions = InventoryDLLINQ.GetDivisionList();
            // The per-row warehouse editor leWarehouses lists these entries and returns their
            // Division field.
            bsWarehouseList.DataSource = lstDivisions;
        }

        private void txtScanLine_EnabledChanged(object sender, EventArgs e)
        {
            // Only the switch to disabled matters. Re-enabling the box below raises EnabledChanged
            // again, and that second call falls through without adding a line.
            if (!ISL.txtScanLine.Enabled)
            {
                // Get Scanned Line
                ISCLine = ISL.ISCLine;
                AddNewLine(ISCLine);

                // Enable the text box
                ISL.txtScanLine.Enabled = true;
            }
        }

        /// <summary>
        /// Turns one scan into a grid line counted into SelectedDivision. It also fills the on-hand
        /// quantity there and the best-stocked other warehouse within the branch.
        /// </summary>
        private void AddNewLine(ItemScannedLine Line)
        {
            List<ItemWarehouses> lstItemWH = new List<ItemWarehouses>();

            // Get warehouses for selected item
            lstItemWH = InventoryDLLINQ.GetListItemWarehouses(Line.ItemCode) ?? new List<ItemWarehouses>();

            // Mark those in this branch as Use
            foreach (ItemWarehouses item in lstItemWH)
            {
                // Only warehouses in the selected branch's Divisions are marked, comparing trimmed
                // codes. With no branch chosen nothing is marked, and the other-warehouse columns
                // fall back to 0 and "NA".
                if (Divisions.Any(x => x.Warehouse == item.Warehouse.Trim()))
                {
                    item.Use = true;
                }
            }

            // Order the list descending
            lstItemWH = lstItemWH.OrderByDescending(x => x.OHQty).ToList();

            // Non-tally items never merge. Each scan adds its own row with Qty 1, so three scans
            // of one code give three rows.
            if (Line.NotTally)
            {
                // Nontally Item - add a new line
                bsManualStockItem.AddNew();
                SILNew = (STDL.ManualStockItem)bsManualStockItem.Current;
                SILNew.PartNumber = Line.ItemCode;
                SILNew.Description = Line.Description;
                SILNew.Posted = false;
                SILNew.Qty = 1;
                SILNew.WareHouse = SelectedDivision;
                SILNew.OHQtyThisWH = InventoryDLLINQ.GetOHQtyWarehouse(Line.ItemCode, SelectedDivision, true);
                // FirstOrDefault here and Max on the tally path give the same number, because the
                // list is already in descending OHQty order.
                SILNew.OHQtyOtherWH = lstItemWH.Any(x => x.Use == true && x.Warehouse.Trim() != SelectedDivision.Trim()) ? lstItemWH.Where(x => x.Warehouse.Trim() != SelectedDivision && x.Use).Select(x => x.OHQty).FirstOrDefault() : 0;
                SILNew.OtherWareHouse = lstItemWH.Any(x => x.Use == true && x.Warehouse.Trim() != SelectedDivision.Trim()) ? lstItemWH.Where(x => x.Warehouse.Trim() != SelectedDivision && x.Use).Select(x => x.Warehouse.Trim()).FirstOrDefault() : "NA";
                SILNew.RemoveOtherWarehouses = true;
            }
            else
            {
                // Tally Item
                // Check that the part number is not in the grid if not add it
                STDL.ManualStockItem SILFind = bsManualStockItem.List.OfType<STDL.ManualStockItem>().ToList().Find(
                    delegate (STDL.ManualStockItem f) { return f.PartNumber == Line.ItemCode; });
                // Matching compares PartNumber with a case-sensitive ==. When nothing matches,
                // SILFind is null and the index check below sends the scan to the insert path.
                int index = bsManualStockItem.IndexOf(SILFind);

                // For tally items, scanning the same code three times leaves one row with Qty 3.
                if (index > -1)
                {
                    // Part number exists - update the quantity
                    bsManualStockItem.Position = index;
                    STDL.ManualStockItem SIL = (STDL.ManualStockItem)bsManualStockItem.Current;
                    SIL.Qty = SIL.Qty + 1;
                }
                else
                {
                    // Part number not in list - insert it
                    bsManualStockItem.AddNew();
                    STDL.ManualStockItem SIL = (STDL.ManualStockItem)bsManualStockItem.Current;
                    SIL.PartNumber = Line.ItemCode;
                    SIL.Description = Line.Description;
                    SIL.Posted = false;
                    SIL.Qty = 1;
                    SIL.WareHouse = SelectedDivision;
                    SIL.OHQtyThisWH = InventoryDLLINQ.GetOHQtyWarehouse(Line.ItemCode, SelectedDivision, true);
                    SIL.OHQtyOtherWH = lstItemWH.Any(x => x.Use == true && x.Warehouse.Trim() != SelectedDivision.Trim()) ? lstItemWH.Where(x => x.Warehouse.Trim() != SelectedDivision && x.Use).Select(x => x.OHQty).Max() : 0;
                    SIL.OtherWareHouse = lstItemWH.Any(x => x.Use == true && x.Warehouse.Trim() != SelectedDivision.Trim()) ? lstItemWH.Where(x => x.Warehouse.Trim() != SelectedDivision && x.Use).Select(x => x.Warehouse.Trim()).FirstOrDefault() : "NA";
                    SIL.RemoveOtherWarehouses = true;
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Disposing removes the control from its parent, which closes the screen.
            this.Dispose();
        }

        private void gvCount_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            SelectedRow = e.FocusedRowHandle;
        }

        private void gvCount_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            SelectedRow = e.RowHandle;
        }

        private void gvCount_RowClick(object sender, RowClickEventArgs e)
        {
            SelectedRow = e.RowHandle;
        }

        /// <summary>
        /// Removes the binding source's current row, which follows the focused row. This is not
        /// necessarily one of the rows ticked for adjusting.
        /// </summary>
        private void bbtnDelete_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Remove selected line
            if (DevExpress.XtraEditors.XtraMessageBox.Show("Continue to Delete the selected line?", "Remove Line", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                bsManualStockItem.RemoveCurrent();
            }
        }

        private void btnAdjust_Click(object sender, EventArgs e)
        {
            // Check user rights
            if (!PubClass.StocktakeFinalise)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("You do not have the right to adjust on hand quantities. Ask an administrator to add it to one of your rights groups.", "Access Rights", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Update Inventory Warehouse quantities
            if (DevExpress.XtraEditors.XtraMessageBox.Show("Continue to adjust OnHand Quantities?", "Adjust", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Process to Adjust Qty of selected Part Number
                int[] SelectedRows = gvCount.GetSelectedRows();
                // Rebuilt on every Adjust, so earlier runs leave nothing behind.
                CountList = new List<STDL.ManualStockItem>();
                CountList.Clear();
                // In CheckBoxRowSelect mode GetSelectedRows returns the ticked rows. With none
                // ticked, CountList ends up empty.
                foreach (int i in SelectedRows)
                {
                    // Fill values into array to process later
                    object PartNumber = gvCount.GetRowCellValue(i, "PartNumber");
                    object Description = gvCount.GetRowCellValue(i, "Description");
                    object WarehouseCode = gvCount.GetRowCellValue(i, "WareHouse");
                    object Qty = gvCount.GetRowCellValue(i, "Qty");
                    object OHQtyThisWH = gvCount.GetRowCellValue(i, "OHQtyThisWH");
                    object OHQtyOtherWH = gvCount.GetRowCellValue(i, "OHQtyOtherWH");
                    object OtherWareHouse = gvCount.GetRowCellValue(i, "OtherWareHouse");
                    object RemoveOtherWarehouses = gvCount.GetRowCellValue(i, "RemoveOtherWarehouses");

                    // Each row is copied into a new item. The unboxing casts below throw if Qty,
                    // either on-hand value or RemoveOtherWarehouses is null.
                    STDL.ManualStockItem SIL = new STDL.ManualStockItem();
                    SIL.Description = Description.ToString();
                    SIL.PartNumber = PartNumber.ToString();
                    SIL.WareHouse = WarehouseCode.ToString();
                    SIL.Qty = (double)Qty;
                    SIL.OHQtyThisWH = (double)OHQtyThisWH;
                    SIL.OHQtyOtherWH = (double)OHQtyOtherWH;
                    SIL.OtherWareHouse = OtherWareHouse.ToString();
                    SIL.RemoveOtherWarehouses = (bool)RemoveOtherWarehouses;
                    CountList.Add(SIL);
                }

                // A serialised item's on-hand has to match the serial numbers in stock.
                if (!SerialCountApproved())
                {
                    // Returning here posts nothing. The check runs after CountList is built
                    // because both it and CountReason work from that list.
                    return;
                }

                //Run worker to update on hand quantities
                if (!bgwUpdateQTY.IsBusy)
                {
                    pgpLoading.Visible = true;
                    btnAdjust.Enabled = false;
                    bgwUpdateQTY.RunWorkerAsync();
                }
            }
        }

        // Gets SerialMismatch ready for CountReason and stops for a supervisor where a
        // serialised item is about to be counted as something it is not.
        private bool SerialCountApproved()
        {
            // Reset so an earlier Adjust's approval or mismatch set never carries into this one.
            SerialSupervisor = null;
            SerialMismatch.Clear();

            // Each line goes in as (PartNumber, WareHouse, Qty, RemoveOtherWarehouses).
            // SerialMismatch is passed along with the call, and CountReason checks it later.
            List<string> Issues = InventoryDL.SerialCountWarnings(CountList.Select(x =>
                Tuple.Create(x.PartNumber, x.WareHouse, x.Qty, x.RemoveOtherWarehouses)), SerialMismatch);
            if (Issues.Count == 0)
            {
                return true;
            }

            // Shows at most 20 issues. With 25, the box lists the first 20 and then "... and 5
            // more".
            if (XtraMessageBox.Show(
                    "A serialised item's on-hand quantity should match its serial numbers in stock. After this count these would not:\r\n\r\n"
                        + string.Join("\r\n", Issues.Take(20))
                        + (Issues.Count > 20 ? "\r\n... and " + (Issues.Count - 20) + " more" : "")
                        + "\r\n\r\nUse the item's firearm check to correct the serials instead. A supervisor must approve this adjustment. Continue?",
                    "Serialised Items", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return false;
            }

            // A null answer from SupervisorPrompt.Ask counts as a refusal, so the Adjust is
            // abandoned.
            SerialSupervisor = SupervisorPrompt.Ask(FindForm(), "Serialised Items", "The count was not adjusted and nothing was changed.");
            return SerialSupervisor != null;
        }

        /// <summary>
        /// Gives "Manual Stocktake (serials differ, approved by &lt;name&gt;)" only when a
        /// supervisor approved and the part is in SerialMismatch (compared case-insensitively).
        /// Otherwise it gives plain "Manual Stocktake". Both start with "Manual Stocktake", which
        /// the btnLoadFailed_Click filter matches.
        /// </summary>
        private string CountReason(string PartNumber)
        {
            return "Manual Stocktake" + (SerialSupervisor != null && SerialMismatch.Contains(PartNumber) ? " (serials differ, approved by " + SerialSupervisor + ")" : "");
        }

        private void bgwUpdateQTY_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // Runs off the UI thread. Whatever UploadProducts returns reaches RunWorkerCompleted
            // through e.Result.
            e.Result = UploadProducts(worker, e);
        }

        /// <summary>
        /// Works from CountList, Divisions and the serial fields rather than the grid. Cancellation
        /// is checked once, before the loop starts. For each line it records the adjustment, makes
        /// sure a warehouse row exists, writes the counted quantity, clears other branch
        /// warehouses, then refreshes totals.
        /// </summary>
        private long UploadProducts(BackgroundWorker worker, DoWorkEventArgs e)
        {
            long NoOfProductsUpdated = 0;

            if (worker.CancellationPending)
            {
                e.Cancel = true;
            }
            else
            {
                try
                {
                    foreach (STDL.ManualStockItem SIL in CountList)
                    {
                        // Save to InventoryTransactions
                        double OHQty = InventoryDL.GetInventoryWHOHQty(SIL.PartNumber, SIL.WareHouse.Trim());
                        InventoryDL.InsertStockAdjustment(SIL.WareHouse.Trim(), SIL.PartNumber, OHQty, Convert.ToDouble(SIL.Qty), "STOCK ADJUSTMENT", "NA", CountReason(SIL.PartNumber), 0, null);

                        // Check if Item is in Inventory Warehouse, create record if not there
                        if (!InventoryDL.IsItemInInvWH(SIL.PartNumber, SIL.WareHouse.Trim()))
                        {
                            string ItemCode = InventoryDLLINQ.GetItemCodeGroup(SIL.PartNumber);
                            if (!InventoryDLLINQ.IsGroupAndWarehouseInCodes(ItemCode, SIL.WareHouse.Trim()))
                            {
                                InventoryDLLINQ.InsertGroupsInCodes(ItemCode, SIL.WareHouse.Trim());
                            }
                            InventoryDL.InventoryWHInsert(SIL.PartNumber, SIL.WareHouse.Trim(), 0);
                        }

                        // Update Inventory Warehouse
                        STDL.UpdateInventoryWarehouseQtyOHNewQty(SIL.PartNumber, SIL.Qty, SIL.WareHouse.Trim());

                        // Remove line countend is other warehouses
                        if (SIL.RemoveOtherWarehouses)
                        {
                            // Deletes this part's rows in every other warehouse of the chosen
                            // branch, comparing trimmed codes. Warehouses outside Divisions are
                            // left alone. Example: branch divisions A, B, C, counted into A,
                            // removes the B and C rows.
                            foreach (BranchDivision div in Divisions)
                            {
                                if (div.Warehouse.Trim() != SIL.WareHouse.Trim())
                                {
                                    using (MelvinixDataContext DB = new MelvinixDataContext())
                                    {
                                        // ExecuteCommand sends {0} and {1} as SQL parameters.
                                        // LTRIM/RTRIM lets stored codes with padding still match
                                        // the trimmed code.
                                        DB.ExecuteCommand("DELETE FROM InventoryWareHouse WHERE PartNumber = {0} AND LTRIM(RTRIM(WareHouse)) = {1}", SIL.PartNumber, div.Warehouse.Trim());
                                    }
                                }
                            }
                        }

                        // Update Inventory Qty
                        InventoryDL.UpdateInventoryQtyFromWarehouse(SIL.PartNumber, "Manual Stocktake");
                        // Both total refreshes run last for each line, after its warehouse rows
                        // are written and deleted.
                        InventoryDL.UpdateInventoryQtyFromWarehouseCons(SIL.PartNumber, "Manual Stocktake");
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
            return NoOfProductsUpdated;
        }

        private void bgwUpdateQTY_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Hides the progress panel however the worker ended.
            pgpLoading.Visible = false;
            btnAdjust.Enabled = true;
            if (e.Error != null)
            {
                XtraMessageBox.Show("The adjustment did not complete and some lines may not have been posted: " + e.Error.Message, "Adjust", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs when a row's warehouse dropdown closes. SelectedRow supplies the part and its
        /// previous warehouse. If the part has no row in the chosen warehouse, Yes creates one at 0
        /// and No puts the previous warehouse back.
        /// </summary>
        private void leWarehouses_Closed(object sender, ClosedEventArgs e)
        {
            object PartNumber = gvCount.GetRowCellValue(SelectedRow, "PartNumber");
            object Warehouse = gvCount.GetRowCellValue(SelectedRow, "WareHouse");
            if (PartNumber == null || Warehouse == null || ((LookUpEdit)sender).EditValue == null)
            {
                return;
            }
            string ToWarehouse = ((LookUpEdit)sender).EditValue.ToString();

            //Check if item is in selected warehouse, ask if not
            if (!InventoryDL.IsItemInInvWH(PartNumber.ToString(), ToWarehouse))
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show("Item - " + PartNumber.ToString() + " - is not in Warehouse - " + ToWarehouse.ToString() + " ? Do you want to add it to selected the warehouse?", "Item Warehouse", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    //check if group is in Codes, insert if not there
                    string ItemCode = InventoryDLLINQ.GetItemCodeGroup(PartNumber.ToString());
                    if (!InventoryDLLINQ.IsGroupAndWarehouseInCodes(ItemCode, ToWarehouse.ToString().Trim()))
                    {
                        InventoryDLLINQ.InsertGroupsInCodes(ItemCode, ToWarehouse.ToString().Trim());
                    }

                    //insert new item/warehouse
                    InventoryDL.InventoryWHInsert(PartNumber.ToString(), ToWarehouse.ToString().Trim(), (0));
                }
                else
                {
                    ((LookUpEdit)sender).EditValue = Warehouse.ToString();
                }
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Show Report
            rptManualStoktake Report = new rptManualStoktake();
            DevExpress.XtraReports.UI.ReportPrintTool printHandler = new DevExpress.XtraReports.UI.ReportPrintTool(Report, false);
            // The report reads CountList, the rows gathered by the last Adjust, not what the grid
            // currently shows.
            Report.bsData.DataSource = CountList;

            // Parameter 0 gets the single selected branch, or "" when none is ticked. Parameter 1
            // gets the division.
            Report.Parameters[0].Value = SelectedBranches.Length > 0 ? SelectedBranches[0].ToString() : "";
            Report.Parameters[1].Value = SelectedDivision;
            printHandler.ShowPreview();
        }

        private void cmbBranch_Closed(object sender, ClosedEventArgs e)
        {
            //Get list of Checked items - forms list of branches
            List<object> SelectedBranchesList = cmbBranch.Properties.Items
                .Cast<CheckedListBoxItem>()
                .Where(item => item.CheckState == CheckState.Checked)
                .Select(item => item.Value)
                .ToList();

            // Ticking more than one branch leaves SelectedBranches and Divisions unchanged.
            if (SelectedBranchesList.Count > 1)
            {
                XtraMessageBox.Show("Select only one Branch.", "Manual Count", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //Convert list to an array
            SelectedBranches = new string[SelectedBranchesList.Count];
            for (int i = 0; i < SelectedBranchesList.Count; i++)
            {
                SelectedBranches[i] = SelectedBranchesList[i].ToString();
            }

            //Read Warehouses for each branch

            foreach (string branch in SelectedBranches)
            {
                // With at most one branch the loop runs once. With none ticked, Divisions keeps
                // its previous list.
                Divisions = MelvinixCore.Classes.LookupLists.GetDivisionsByBranchList(branch.ToString());
                bsBranchDivision.DataSource = Divisions;
            }
        }

        private void leDivisions_Closed(object sender, ClosedEventArgs e)
        {
            try
            {
                // Text is the displayed Warehouse, which is also the value member, so the code is
                // stored as shown.
                SelectedDivision = leDivisions.Text;
            }
            catch (Exception)
            {
            }
        }

        private void btnLoadFailed_Click(object sender, EventArgs e)
        {
            // Replaces the grid's lines with ones rebuilt from stocktake transactions whose
            // Warehouse is empty. Any lines already in the grid are dropped when the data source
            // is swapped.
            if (DevExpress.XtraEditors.XtraMessageBox.Show("Continue to load failed transactions?", "Load", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Find manual stocktake transactions without a warehouse
                List<InventoryTransaction> lstINTtrans = DB.InventoryTransactions.Where(x => x.Warehouse == "" && x.Reason.StartsWith("Manual Stocktake")).ToList();

                // Get Manual Stock Lines
                List<STDL.ManualStockItem> lstMS = new List<STDL.ManualStockItem>();

                // Build a line for each transaction
                foreach (InventoryTransaction item in lstINTtrans)
                {
                    STDL.ManualStockItem SIL = new STDL.ManualStockItem();
                    SIL.PartNumber = item.PartNumber;
                    SIL.Description = InventoryDLLINQ.GetItemDescription(item.PartNumber);
                    SIL.Posted = false;
                    // QtyAfter is used when present, otherwise Quantity.
                    SIL.Qty = (double)(item.QtyAfter ?? item.Quantity);
                    // Every reloaded line is counted into the current SelectedDivision, with no
                    // other-warehouse data, and is set to clear other warehouses.
                    SIL.WareHouse = SelectedDivision;
                    SIL.OHQtyThisWH = InventoryDLLINQ.GetOHQtyWarehouse(item.PartNumber, SelectedDivision, true);
                    SIL.OHQtyOtherWH = 0;
                    SIL.OtherWareHouse = "NA";
                    SIL.RemoveOtherWarehouses = true;
                    lstMS.Add(SIL);
                }

                // Attache Manual Stock to datasource
                bsManualStockItem.DataSource = lstMS;
            }
        }

        #endregion Events

    }
}
