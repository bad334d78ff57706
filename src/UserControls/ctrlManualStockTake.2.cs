/*
 * A manual stock-count screen. The user checks one branch in cmbBranch, which loads that branch's
 * divisions into Divisions and the leDivisions list, then picks a division, which becomes
 * SelectedDivision. Each scan from the hosted ctrlItemScanLine either adds a grid row or adds one
 * to an existing row's Qty. Adjust copies the checked rows into CountList and hands them to
 * bgwUpdateQTY, which posts each one to inventory. Print previews a report over CountList. Branch
 * and division should be chosen before scanning, because AddNewLine reads both Divisions and
 * SelectedDivision when it fills a row.
 */
using DevExpress.XtraPrinting;
using MelvinixCore.UserControls;
using MelvinixDataLib;
using static MelvinixDataLib.InventoryDLLINQ;
using QuateLin.Reports;
using STDL;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraSpreadsheet;

namespace QuateLin.UserControls
{
    public partial class ctrlManualStockTake : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Grid row handle kept current by the three gvCount handlers below; leWarehouses_Closed
        /// reads it to find the row whose warehouse was just edited.
        /// </summary>
        int SelectedRow = 0;
        List<MelvinixCore.Classes.LookupLists.BranchList> Branches = new List<MelvinixCore.Classes.LookupLists.BranchList>();
        ctrlItemScanLine ISL = new ctrlItemScanLine();
        ItemScannedLine ISCLine = new ItemScannedLine();
        /// <summary>
        /// Used only by btnLoadFailed_Click to query InventoryTransactions.
        /// </summary>
        MelvinixDataContext DB = new MelvinixDataContext();
        /// <summary>
        /// Snapshot of the checked rows, rebuilt by btnAdjust_Click; the background worker iterates
        /// it and btnPrint_Click binds the report to it.
        /// </summary>
        List<ManualStockItem> CountList = new List<ManualStockItem>();
        ManualStockItem SILNew = new ManualStockItem();
        List<DivisionList> lstDivisions = new List<DivisionList>();
        /// <summary>
        /// Divisions of the selected branch, replaced by cmbBranch_Closed. While empty, AddNewLine
        /// flags no other warehouse and UploadProducts deletes nothing.
        /// </summary>
        List<MelvinixCore.Classes.LookupLists.BranchDivision> Divisions = new List<MelvinixCore.Classes.LookupLists.BranchDivision>();
        bool ByBranch = false;
        /// <summary>
        /// Holds at most one code after cmbBranch_Closed; while empty, btnPrint_Click refuses to
        /// print.
        /// </summary>
        string[] SelectedBranches = new string[] { };
        /// <summary>
        /// Set from leDivisions when its popup closes; until then new rows get an empty WareHouse.
        /// </summary>
        string SelectedDivision = "";

        public ctrlManualStockTake()
        {
            InitializeComponent();
            // The scan line signals a finished scan by disabling its text box, so this
            // subscription is how scans reach the grid.
            this.ISL.txtScanLine.EnabledChanged += txtScanLine_EnabledChanged;
        }

        private void ctrlManualStockTake_Load(object sender, EventArgs e)
        {

            // Fill Lookup Lists
            ByBranch = true;
            lblBranch.Visible = true;
            cmbBranch.Visible = true;

            Branches = new List<MelvinixCore.Classes.LookupLists.BranchList>();
            Branches = MelvinixCore.Classes.LookupLists.GetBranchList();
            bsBranchCodes.DataSource = Branches;

            // Removes children from the end so each RemoveAt leaves lower indices valid; this
            // leaves the scan line as the panel's only child.
            for (int n = pnlScan.Controls.Count - 1; n >= 0; n--)
            {
                pnlScan.Controls.RemoveAt(n);
            }

            ISL.Dock = DockStyle.Fill;
            pnlScan.Controls.Add(ISL);

            // All divisions, for the in-grid warehouse editor, unlike leDivisions, which lists
            // only the selected branch's.
            lstDivisions = InventoryDLLINQ.GetDivisionList();
            bsWarehouseList.DataSource = lstDivisions;

        }

        private void txtScanLine_EnabledChanged(object sender, EventArgs e)
        {

            // Acts only when the box becomes disabled; re-enabling it below fires this handler
            // again, but then Enabled is true and nothing is added twice.
            if (!ISL.txtScanLine.Enabled)
            {
                ISCLine = new ItemScannedLine();
                ISCLine = ISL.ISCLine;
                AddNewLine(ISCLine);
                ISL.txtScanLine.Enabled = true;
            }

        }

        private void AddNewLine(ItemScannedLine Line)
        {

            List<ItemWarehouses> Warehouses = new List<ItemWarehouses>();
            Warehouses = InventoryDLLINQ.GetListItemWarehouses(Line.ItemCode);
            
            foreach(var item in Warehouses)
            {
                // Marks warehouses that belong to the selected branch's divisions (compared after
                // trimming); only those are considered as the "other" warehouse.
                bool isitem = Divisions.Any(x => x.Warehouse == item.Warehouse.Trim());
                if (isitem)
                {
                    item.Use = true;
                }
            }
            
            // Descending order makes FirstOrDefault below pick the flagged warehouse with the
            // largest on-hand quantity. Example: A=5, B=12, C=3 with A selected and all flagged
            // gives B and 12.
            Warehouses = Warehouses.OrderByDescending(x => x.OHQty).ToList();

            // NotTally lines always get a new row, even when the part number is already in the
            // grid.
            if (Line.NotTally)
            {
                // Add as new
                bsManualStockItem.AddNew();
                SILNew = (ManualStockItem)bsManualStockItem.Current;
                SILNew.PartNumber = Line.ItemCode;
                SILNew.Description = Line.Description;
                SILNew.Posted = false;
                SILNew.Qty = 1;
                SILNew.WareHouse = SelectedDivision;
                SILNew.OHQtyThisWH = InventoryDLLINQ.GetOHQtyWarehouse(Line.ItemCode, SelectedDivision, true);
                SILNew.OHQtyOtherWH = Warehouses.Any(x => x.Use == true && x.Warehouse.Trim() != SelectedDivision.Trim()) ? Warehouses.Where(x => x.Warehouse.Trim() != SelectedDivision && x.Use == true).Select(x => x.OHQty).FirstOrDefault() : 0;
                // "NA" when no flagged warehouse other than the selected division holds the item.
                SILNew.OtherWareHouse = Warehouses.Any(x => x.Use == true && x.Warehouse.Trim() != SelectedDivision.Trim()) ? Warehouses.Where(x => x.Warehouse.Trim() != SelectedDivision && x.Use == true).Select(x => x.Warehouse.Trim()).FirstOrDefault() : "NA";
                SILNew.RemoveOtherWarehouses = true;

            }
            else
            {

                // Add or Update existing
                ManualStockItem item = bsManualStockItem.List.OfType<ManualStockItem>().ToList().Find(f => f.PartNumber == Line.ItemCode);
                // Find returns null when the part is absent, and IndexOf then yields -1, which
                // selects the add branch.
                int rowposition = bsManualStockItem.IndexOf(item);

                if (rowposition > -1)
                {
                    // Update Item
                    bsManualStockItem.Position = rowposition;
                    ManualStockItem SILExisting = (ManualStockItem)bsManualStockItem.Current;
                    SILExisting.Qty = SILExisting.Qty + 1;

                }
                else
                {
                    // Add as new
                    bsManualStockItem.AddNew();
                    ManualStockItem SILExisting = (ManualStockItem)bsManualStockItem.Current;
                    SILExisting.PartNumber = Line.ItemCode;
                    SILExisting.Description = Line.Description;
                    SILExisting.Posted = false;
                    SILExisting.Qty = 1;
                    SILExisting.WareHouse = SelectedDivision;
                    SILExisting.OHQtyThisWH = InventoryDLLINQ.GetOHQtyWarehouse(Line.ItemCode, SelectedDivision, true);
                    // Takes Max of the other flagged quantities, which equals the first row after
                    // the descending sort, so it matches the warehouse name taken on the next
                    // line.
                    SILExisting.OHQtyOtherWH = Warehouses.Any(x => x.Use == true && x.Warehouse.Trim() != SelectedDivision.Trim()) ? Warehouses.Where(x => x.Warehouse.Trim() != SelectedDivision && x.Use == true).Select(x => x.OHQty).Max() : 0;
                    SILExisting.OtherWareHouse = Warehouses.Any(x => x.Use == true && x.Warehouse.Trim() != SelectedDivision.Trim()) ? Warehouses.Where(x => x.Warehouse.Trim() != SelectedDivision && x.Use == true).Select(x => x.Warehouse.Trim()).FirstOrDefault() : "NA";
                    SILExisting.RemoveOtherWarehouses = true;

                }
            }
            
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Disposing the user control also removes it from its parent's controls.
            this.Dispose();
        }

        private void gvCount_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            SelectedRow = e.FocusedRowHandle;
        }

        private void gvCount_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            SelectedRow = e.RowHandle;
        }

        private void gvCount_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            SelectedRow = e.RowHandle;
        }

        /// <summary>
        /// RemoveCurrent deletes the binding source's current item, which follows grid focus, not
        /// the checkbox selection.
        /// </summary>
        private void bbtnDelete_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DialogResult result = XtraMessageBox.Show("Continue to Delete the selected line?", "Remove Line", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                bsManualStockItem.RemoveCurrent();
            }
        }

        private void btnAdjust_Click(object sender, EventArgs e)
        {
            DialogResult result = XtraMessageBox.Show("Continue to adjust OnHand Quantities?", "Adjust", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {

                // Only rows ticked in the checkbox selector column are posted.
                int[] SelectedRows = gvCount.GetSelectedRows();
                CountList = new List<ManualStockItem>();
                CountList.Clear();

                foreach (int sr in SelectedRows)
                {
                    // Reads values through the view, so in-cell edits are included; a null cell
                    // makes the ToString calls or the casts below throw.
                    object vPartNumber = gvCount.GetRowCellValue(sr, "PartNumber");
                    object vDescription = gvCount.GetRowCellValue(sr, "Description");
                    object vWareHouse = gvCount.GetRowCellValue(sr, "WareHouse");
                    object vQty = gvCount.GetRowCellValue(sr, "Qty");
                    object vOHQtyThisWH = gvCount.GetRowCellValue(sr, "OHQtyThisWH");
                    object vOHQtyOtherWH = gvCount.GetRowCellValue(sr, "OHQtyOtherWH");
                    object vOtherWareHouse = gvCount.GetRowCellValue(sr, "OtherWareHouse");
                    object vRemoveOtherWarehouses = gvCount.GetRowCellValue(sr, "RemoveOtherWarehouses");

                    ManualStockItem rowdata = new ManualStockItem();
                    rowdata.Description = vDescription.ToString();
                    rowdata.PartNumber = vPartNumber.ToString();
                    rowdata.WareHouse = vWareHouse.ToString();
                    rowdata.Qty = (double)vQty;
                    rowdata.OHQtyThisWH = (double)vOHQtyThisWH;
                    rowdata.OHQtyOtherWH = (double)vOHQtyOtherWH;
                    rowdata.OtherWareHouse = vOtherWareHouse.ToString();
                    rowdata.RemoveOtherWarehouses = (bool)vRemoveOtherWarehouses;
                    CountList.Add(rowdata);

                }

                // Starts only when the worker is idle; the progress panel and disabled Adjust
                // button stay until RunWorkerCompleted restores them.
                if (!bgwUpdateQTY.IsBusy)
                {

                    pgpLoading.Visible = true;
                    btnAdjust.Enabled = false;
                    bgwUpdateQTY.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread; the returned value becomes
        /// RunWorkerCompletedEventArgs.Result.
        /// </summary>
        private void bgwUpdateQTY_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            e.Result = UploadProducts(worker, e);
        }

        private long UploadProducts(BackgroundWorker worker, DoWorkEventArgs e)
        {
            long count = 0;

            // Abort the operation if the user has canceled.
            // Note that a call to CancelAsync may have set 
            // CancellationPending to true just after the
            // last invocation of this method exits, so this 
            // code will not have the opportunity to set the 
            // DoWorkEventArgs.Cancel flag to true. This means
            // that RunWorkerCompletedEventArgs.Cancelled will
            // not be set to true in your RunWorkerCompleted
            // event handler. This is a race condition.

            if (worker.CancellationPending)
            {
                e.Cancel = true;

            }
            else
            {
                try
                {

                    // Per item, in order: log a "Manual Stocktake" transaction, make sure the item
                    // has a row in its warehouse, set that row's on-hand to the counted Qty,
                    // optionally delete other divisions' rows, then update the item's overall
                    // on-hand.
                    foreach (var item in CountList)
                    {

                        InventoryDL.InsertInventoryTransaction(item.WareHouse.Trim(), item.PartNumber, Convert.ToDouble(item.Qty), "Manual Stocktake");

                        bool iteminwh = InventoryDL.IsItemInInvWH(item.PartNumber, item.WareHouse.Trim());
                        // Creates the item's warehouse row with zero quantity, so the new-quantity
                        // update below has a row to set.
                        if (!iteminwh)
                        {
                            string grp = InventoryDLLINQ.GetItemCodeGroup(item.PartNumber);
                            bool grpandwarehouse = InventoryDLLINQ.IsGroupAndWarehouseInCodes(grp, item.WareHouse.Trim());
                            // The item's group is registered for the warehouse before the item row
                            // is inserted.
                            if (!grpandwarehouse) { InventoryDLLINQ.InsertGroupsInCodes(grp, item.WareHouse.Trim()); }
                            InventoryDL.InventoryWHInsert(item.PartNumber, item.WareHouse.Trim(), 0);
                        }
                        STDL.STDL.UpdateInventoryWarehouseQtyOHNewQty(item.PartNumber, item.Qty, item.WareHouse.Trim());

                        if (item.RemoveOtherWarehouses)
                        {
                            // Deletes the item's rows for every division of the selected branch
                            // except the counted one; warehouses outside the branch are untouched.
                            foreach (MelvinixCore.Classes.LookupLists.BranchDivision div in Divisions)
                            {

                                if(div.Warehouse.Trim() != item.WareHouse.Trim())
                                {
                                    using (MelvinixDataContext ctx = new MelvinixDataContext())
                                    {
                                        // ExecuteCommand sends the {0} and {1} placeholders as
                                        // command parameters, not as spliced text.
                                        ctx.ExecuteCommand("DELETE FROM InventoryWareHouse WHERE PartNumber = {0} AND WareHouse = {1}", item.PartNumber, div.Warehouse.Trim());
                                    }
                                }
                                
                            }
                        }

                        STDL.STDL.UpdateInventoryQtyOH(item.PartNumber, item.Qty);
                    }

                } catch (Exception)
                {
                    // Rethrowing lets the BackgroundWorker report the exception as e.Error in
                    // RunWorkerCompleted.
                    throw;
                }
            }

            return count;
        }
               
        /// <summary>
        /// Raised on the UI thread, so controls can be touched here.
        /// </summary>
        private void bgwUpdateQTY_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            pgpLoading.Visible = false;
            btnAdjust.Enabled = true;
            // Any exception from any item ends the run at that item; items already processed keep
            // their changes.
            if (e.Error != null)
            {
                XtraMessageBox.Show(e.Error.Message, "Adjust", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void leWarehouses_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {

            object partnumber = gvCount.GetRowCellValue(SelectedRow, "PartNumber");
            object warehouse = gvCount.GetRowCellValue(SelectedRow, "WareHouse");
            // The sender is the in-place LookUpEdit the grid creates from leWarehouses, and its
            // EditValue is the chosen Division.
            string warehouseselected = ((LookUpEdit)sender).EditValue.ToString();

            bool itemselectedinwarehouse = InventoryDL.IsItemInInvWH(partnumber.ToString(), warehouseselected);
            // Answering Yes creates the group code and a zero-quantity row for the item; No puts
            // the row's previous warehouse back into the editor.
            if (!itemselectedinwarehouse)
            {
                DialogResult result = XtraMessageBox.Show("Item - " + partnumber.ToString() + " - is not in Warehouse - " + warehouseselected.ToString() + " ? Do you want to add it to selected the warehouse?", "Item Warehouse", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    string grp = InventoryDLLINQ.GetItemCodeGroup(partnumber.ToString());
                    bool grpandwarehouse = InventoryDLLINQ.IsGroupAndWarehouseInCodes(grp, warehouseselected.ToString().Trim());
                    if (!grpandwarehouse) { InventoryDLLINQ.InsertGroupsInCodes(grp, warehouseselected.ToString().Trim()); }
                    InventoryDL.InventoryWHInsert(partnumber.ToString(), warehouseselected.ToString().Trim(), 0);
                }
                else
                {
                    ((LookUpEdit)sender).EditValue = warehouse.ToString();
                }
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {

            rptManualStoktake Report = new rptManualStoktake();

            DevExpress.XtraReports.UI.ReportPrintTool PrintTool = new DevExpress.XtraReports.UI.ReportPrintTool(Report);
            // CountList is filled only by Adjust, so the preview shows the last adjusted rows and
            // is empty before any adjustment.
            Report.bsData.DataSource = CountList;

            if (SelectedBranches.Length == 0)
            {
                XtraMessageBox.Show("Select a Branch.", "Manual Count", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Parameter 0 receives the branch and parameter 1 the division.
            Report.Parameters[0].Value = SelectedBranches[0].ToString();
            Report.Parameters[1].Value = SelectedDivision;

            PrintTool.ShowPreview();
        }

        private void cmbBranch_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {

            List<object> items = cmbBranch.Properties.Items.Cast<DevExpress.XtraEditors.Controls.CheckedListBoxItem>()
                                    .Where(item => item.CheckState == CheckState.Checked)
                                    .Select(item => item.Value).ToList();

            // With more than one branch checked, it warns and returns, keeping the previous branch
            // and divisions.
            if (items.Count > 1)
            {
                XtraMessageBox.Show("Select only one Branch.", "Manual Count", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            SelectedBranches = new string[items.Count];
            for (int x = 0; x < items.Count; x++)
            {
                SelectedBranches[x] = items[x].ToString();
            }

            // Runs at most once because of the check above; with nothing checked it leaves
            // Divisions and the division list unchanged.
            foreach (string branch in SelectedBranches)
            {
                Divisions = MelvinixCore.Classes.LookupLists.GetDivisionsByBranchList(branch.ToString());
                bsBranchDivision.DataSource = Divisions;
            }
        }

        private void leDivisions_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            try
            {
                // Display text equals the value here, since leDivisions uses Warehouse for both;
                // any exception is swallowed and the previous division is kept.
                SelectedDivision = (leDivisions).Text;
            }
            catch (Exception)
            {

            }
        }

        private void btnLoadFailed_Click(object sender, EventArgs e)
        {

            DialogResult result = XtraMessageBox.Show("Continue to load failed transactions?", "Load", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {

                List<InventoryTransaction> InvTrans = new List<InventoryTransaction>();
                // Matches the reason text that UploadProducts writes with each transaction.
                InvTrans = DB.InventoryTransactions.Where(x => x.Warehouse == "" && x.Reason == "Manual Stocktake").ToList();
                // A local list: the grid is rebound to it, while the CountList field used by
                // Adjust and Print keeps its old contents.
                List<ManualStockItem> CountList = new List<ManualStockItem>();

                foreach (InventoryTransaction it in InvTrans)
                {
                    ManualStockItem SILExisting = new ManualStockItem();
                    SILExisting.PartNumber = it.PartNumber;
                    SILExisting.Description = InventoryDLLINQ.GetItemDescription(it.PartNumber);
                    SILExisting.Posted = false;
                    // Quantity.Value throws if a transaction has no quantity.
                    SILExisting.Qty = (double)it.Quantity.Value;
                    // Rows take the currently selected division, not a warehouse stored on the
                    // transaction.
                    SILExisting.WareHouse = SelectedDivision;
                    SILExisting.OHQtyThisWH = InventoryDLLINQ.GetOHQtyWarehouse(it.PartNumber, SelectedDivision, true);
                    SILExisting.OHQtyOtherWH = 0;
                    SILExisting.OtherWareHouse = "NA";
                    SILExisting.RemoveOtherWarehouses = true;
                    CountList.Add(SILExisting);
                }

                // Replacing the data source drops every row scanned so far.
                bsManualStockItem.DataSource = CountList;

            }
        }
    }
}
