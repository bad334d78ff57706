/*
 * Builds a manual stock count from scanned items and posts the checked counts as on-hand quantity
 * adjustments. The embedded scan line control signals a finished scan by disabling its text box;
 * the form then reads the scanned line, adds a grid row or increments an existing one, and
 * re-enables the box. Grid event handlers keep SelectedRow in step with the focused or clicked
 * row, and the warehouse lookup depends on it when the user changes a row's warehouse. Adjust
 * copies the checked rows into CountList on the UI thread, and the background worker writes each
 * of them through the data layer, with any failure shown once the worker completes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MelvinixCore;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using MelvinixDataLib;

namespace QuateLin
{
    public partial class frmManualCount : DevExpress.XtraEditors.XtraForm
    {
        #region "Variables"

        /// <summary>
        /// The scan control is placed into pnlScan on load, and its text box's EnabledChanged event
        /// is how scans reach this form.
        /// </summary>
        private MelvinixCore.UserControls.ctrlItemScanLine ISL = new MelvinixCore.UserControls.ctrlItemScanLine();
        private InventoryDLLINQ.ItemScannedLine ISCLine = new InventoryDLLINQ.ItemScannedLine();
        private MelvinixDataContext DB = new MelvinixDataContext();

        public frmManualCount()
        {
            InitializeComponent();

            // Subscribed in the constructor, so scans are already captured when the control is
            // added to the panel at load.
            this.ISL.txtScanLine.EnabledChanged += this.txtScanLine_EnabledChanged;
        }

        /// <summary>
        /// Grid row handle of the last focused or clicked row. leWarehouses_Closed reads it to find
        /// which row's warehouse is being edited.
        /// </summary>
        private int SelectedRow;
        /// <summary>
        /// A copy of the checked rows, built on the UI thread so that the worker thread reads this
        /// list and not the grid.
        /// </summary>
        private List<STDL.ManualStockItem> CountList = new List<STDL.ManualStockItem>();
        private STDL.ManualStockItem SILNew = new STDL.ManualStockItem();
        private List<InventoryDLLINQ.DivisionList> lstDivisions = new List<InventoryDLLINQ.DivisionList>();
        
                private void frmManualCount_Load(object sender, EventArgs e)
        {
            // Clears whatever pnlScan holds. The loop runs backwards so the RemoveAt indices stay
            // valid as the collection shrinks.
            for (int x = pnlScan.Controls.Count - 1; x >= 0; x--)
            {
                pnlScan.Controls.RemoveAt(x);
            }

            ISL.Dock = DockStyle.Fill;
            pnlScan.Controls.Add(ISL);

            // The lookup's DisplayMember and ValueMember are both Division, so a row's WareHouse
            // stores the Division value itself.
            lstDivisions = InventoryDLLINQ.GetDivisionList();
            bsWarehouseList.DataSource = lstDivisions;
        }


        private void btnClose_Click(object sender, EventArgs e)
        {
            Dispose();
            Close();
        }

        #endregion
        #region "Methods"

        //capture the scan for stock taking
        private void txtScanLine_EnabledChanged(object sender, EventArgs e)
        {
            // Only the change to disabled is handled. Re-enabling the box at the end raises this
            // event again, but that call fails this check and does nothing.
            if (ISL.txtScanLine.Enabled == false)
            {
                ISCLine = new InventoryDLLINQ.ItemScannedLine();
                // The freshly created line is replaced at once by the control's own ISCLine
                // object.
                ISCLine = ISL.ISCLine;

                AddNewLine(ISCLine);
                ISL.txtScanLine.Enabled = true;

            }

        }

        private void AddNewLine(InventoryDLLINQ.ItemScannedLine Line)
        {
            // NotTally lines always get a new row with Qty 1. Other scans of the same part
            // accumulate instead: scanning part A three times gives one row with Qty 3, or three
            // rows with Qty 1 each if NotTally is set.
            if (Line.NotTally)
            {
                // AddNew makes the new item Current, so casting Current returns the row to fill.
                bsManualStockItem.AddNew();
                SILNew = (STDL.ManualStockItem)bsManualStockItem.Current;
                SILNew.PartNumber = Line.ItemCode;
                SILNew.Description = Line.Description;
                SILNew.Posted = false;
                SILNew.Qty = 1;
                SILNew.WareHouse = Line.ItemWarehouse;
            }
            else
            {
                // Only the first row with this part number is considered. When none matches, the
                // else branch adds a new row.
                STDL.ManualStockItem SILExists = bsManualStockItem.List.OfType<STDL.ManualStockItem>().ToList().Find(f => f.PartNumber == Line.ItemCode);
                int Index = bsManualStockItem.IndexOf(SILExists);

                if (Index > -1)
                {
                    //Part Number exists
                    //Update Qty 
                    bsManualStockItem.Position = Index;
                    // Setting Position first makes the matched row Current, so this cast returns
                    // the row whose Qty is incremented.
                    STDL.ManualStockItem SLNew = (STDL.ManualStockItem)bsManualStockItem.Current;
                    SLNew.Qty = SLNew.Qty + 1;
                }
                else
                {
                    //part number not in list
                    //add new to list
                    
                    bsManualStockItem.AddNew();
                    STDL.ManualStockItem newLine = (STDL.ManualStockItem)bsManualStockItem.Current;
                    
                    newLine.PartNumber = Line.ItemCode;
                    newLine.Description = Line.Description;
                    newLine.Posted = false;
                    newLine.Qty = 1;
                    newLine.WareHouse = Line.ItemWarehouse;
                }

                
            }
        }



        #endregion
        #region "EVENTS"
        
        /// <summary>
        /// This handler and the two click handlers below all record the row handle, so SelectedRow
        /// follows keyboard focus changes as well as mouse clicks.
        /// </summary>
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

        private void bbtnDelete_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DialogResult result;
            result = XtraMessageBox.Show("Continue to Delete the selected line?", "Remove Line", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                // RemoveCurrent removes the binding source's current item, that is the focused
                // row, not the rows ticked in the checkbox column.
                bsManualStockItem.RemoveCurrent();
            }
        }
        private void btnAdjust_Click(object sender, EventArgs e)
        {
            DialogResult result;
            result = XtraMessageBox.Show("Continue to adjust OnHand Quantities?", "Adjust", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                // With CheckBoxRowSelect, these are the handles of the ticked rows. Rows that are
                // not ticked are not posted.
                int[] SelectedRows = gvCount.GetSelectedRows();

                CountList = new List<STDL.ManualStockItem>();

                CountList.Clear();
                foreach (int Row in SelectedRows)
                {
                    object ItemCode = gvCount.GetRowCellValue(Row, "PartNumber");
                    object ItemWareHouse = gvCount.GetRowCellValue(Row, "WareHouse");
                    object ItemQty = gvCount.GetRowCellValue(Row, "Qty");
                    STDL.ManualStockItem Item = new STDL.ManualStockItem();
                    Item.Description = "";
                    Item.PartNumber = ItemCode.ToString();
                    Item.WareHouse = ItemWareHouse.ToString();
                    // The cell value is unboxed straight to double, so the Qty field must hold a
                    // double.
                    Item.Qty = (double)ItemQty;

                    CountList.Add(Item);
                }

                // If the worker is already running, the list is rebuilt here but no second run
                // starts.
                if (!bgwUpdateQTY.IsBusy)
                {
                    // The progress panel and the disabled Adjust button stay that way until
                    // RunWorkerCompleted reverses both.
                    pgpLoading.Visible = true;
                    btnAdjust.Enabled = false;
                    bgwUpdateQTY.RunWorkerAsync();
                }

            }
        }

        #endregion
        #region "WORKER EVENTS"
        private void bgwUpdateQTY_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            e.Result = UploadProducts(worker, e);
        }
        /// <summary>
        /// For each item, three updates are made in order with the counted Qty: a "Manual
        /// Stocktake" transaction, then the warehouse quantity, then the item quantity. An
        /// exception stops the loop at the failing item, leaves the updates for earlier items in
        /// place, and reaches RunWorkerCompleted as e.Error.
        /// </summary>
        private long UploadProducts(BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e)
        {

            long count = 0;

            if ((worker.CancellationPending == true))
            {
                e.Cancel = true;
            }
            else
            {
                try
                {
                    foreach (STDL.ManualStockItem item in CountList)
                    {
                        //update 'InventoryTransaction & InventoryWarehouse'
                        InventoryDL.InsertInventoryTransaction(item.WareHouse, item.PartNumber, Convert.ToDouble(item.Qty), "Manual Stocktake");
                        STDL.UpdateInventoryWarehouseQtyOHNewQty(item.PartNumber, item.Qty, item.WareHouse);
                        STDL.UpdateInventoryQtyOH(item.PartNumber, item.Qty);
                    }
                }
                catch (Exception)
                {

                    throw;
                }

            }
            return count;
        }

        private void bgwUpdateQTY_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            pgpLoading.Visible = false;
            btnAdjust.Enabled = true;
            // A successful run shows no message; only a failure is reported.
            if (e.Error != null)
            {
                XtraMessageBox.Show(e.Error.Message, "Adjust", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// Runs when the warehouse dropdown closes. It reads the part number and current warehouse
        /// of the SelectedRow row, and returns early if either is missing or nothing was chosen.
        /// </summary>
        private void leWarehouses_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {

            object SelectedItem = gvCount.GetRowCellValue(SelectedRow, "PartNumber");
            object SelectedWareHouse = gvCount.GetRowCellValue(SelectedRow, "WareHouse");
            if (SelectedItem == null || SelectedWareHouse == null || ((LookUpEdit) sender).EditValue == null)
            {
                return;
            }

            string WareHouse = ((LookUpEdit) sender).EditValue.ToString();


            //check that item in selected warehouse
            bool Exists = InventoryDL.IsItemInInvWH(SelectedItem.ToString(), WareHouse);
            // When the item has no record in the chosen warehouse, the user can create one. That
            // step links the item's group to the warehouse if needed, then inserts the
            // item-warehouse record with quantity 0. If the user declines, the editor is set back
            // to the WareHouse value read from the row at the start of this handler.
            if (Exists == false)
            {
                DialogResult result;
                result = XtraMessageBox.Show("Item - " + SelectedItem.ToString()+" - is not in Warehouse - "+ WareHouse.ToString()+ " ? Do you want to add it to selected the warehouse?", "Item Warehouse", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    //add the item to the warehouse selected
                    string thisGrp = InventoryDLLINQ.GetItemCodeGroup(SelectedItem.ToString());
                    bool GrpExist = InventoryDLLINQ.IsGroupAndWarehouseInCodes(thisGrp, WareHouse.ToString().Trim());
                    if (GrpExist == false)
                    {
                        InventoryDLLINQ.InsertGroupsInCodes(thisGrp, WareHouse.ToString().Trim());
                    }
                    InventoryDL.InventoryWHInsert(SelectedItem.ToString(), WareHouse.ToString().Trim(), 0);
                }
                else
                {
                    ((LookUpEdit) sender).EditValue = SelectedWareHouse.ToString();
                }
            }

            
                    }



        private void btnPrint_Click(object sender, EventArgs e)
        {
            // IsPrintingAvailable is false when the DevExpress printing library cannot be loaded,
            // and preview is then refused.
            if(gcCount.IsPrintingAvailable == false)
    {
        MessageBox.Show("The 'DevExpress.XtraPrinting' library is not found", "Error");
        return;
            }
            // The preview uses the view's print appearances, including the even and odd row styles
            // that were enabled for printing.
            gvCount.OptionsPrint.UsePrintStyles = true;
            gcCount.ShowPrintPreview();
    
        }
    }
}
