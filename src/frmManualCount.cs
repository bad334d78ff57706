/*
 * Lets staff build a stock count by scanning items, then overwrite warehouse on-hand quantities
 * with the counted values. Each finished scan from the hosted scan-line control either adds a row
 * to the grid's binding source or adds one to an existing row. The warehouse lookup on each row
 * can add the item to a warehouse it is not yet stocked in. Adjusting copies the checked rows into
 * CountList, asks for supervisor approval when serialised items would no longer match, and hands
 * the list to a background worker that records and writes each new quantity. SerialSupervisor and
 * SerialMismatch carry that approval from the UI thread into the reasons the worker writes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MelvinixCore;
using MelvinixCore.UserControls;
using MelvinixDataLib;
using static MelvinixDataLib.InventoryDLLINQ;

namespace QuateLin {
  public partial class frmManualCount : XtraForm {
    /// <summary>
    /// Scan-line control docked into pnlScan on load. It exposes the finished scan as ISCLine and
    /// signals it by disabling its text box.
    /// </summary>
    ctrlItemScanLine ISL = new ctrlItemScanLine();
    ItemScannedLine ISCLine = new ItemScannedLine();
    MelvinixDataContext DB = new MelvinixDataContext();
    /// <summary>
    /// Snapshot of the checked grid rows, rebuilt on each adjust and read by the background worker,
    /// so it must not change while bgwUpdateQTY is busy.
    /// </summary>
    List<STDL.ManualStockItem> CountList = new List<STDL.ManualStockItem>();
    STDL.ManualStockItem SILNew = new STDL.ManualStockItem();
    List<DivisionList> lstDivisions = new List<DivisionList>();
    /// <summary>
    /// Grid row handle of the last focused or clicked row. leWarehouses_Closed reads the part
    /// number and current warehouse from it.
    /// </summary>
    private int SelectedRow;
    // Supervisor acknowledgement when the count differs from the serials in stock.
    private string SerialSupervisor;
    /// <summary>
    /// Passed to SerialCountWarnings. CountReason looks part numbers up in it ignoring case.
    /// </summary>
    private readonly HashSet<string> SerialMismatch = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
    public frmManualCount() {
      this.InitializeComponent();
      this.ISL.txtScanLine.EnabledChanged += new EventHandler(this.txtScanLine_EnabledChanged);
    }

    private void frmManualCount_Load(object sender, EventArgs e) {
      for (int i = 0; i < this.pnlScan.Controls.Count; i++) {
        this.pnlScan.Controls.RemoveAt(i);
      }
      ISL.Dock = DockStyle.Fill;
      pnlScan.Controls.Add(ISL);

      // Warehouses offered by the row lookup, which both shows and stores the Division value.
      lstDivisions = InventoryDLLINQ.GetDivisionList();
      bsWarehouseList.DataSource = lstDivisions;
    }

    private void btnClose_Click(object sender, EventArgs e) {
      Dispose();
      Close();
    }

    /// <summary>
    /// A disabled text box marks a completed scan, so the line is taken, added and the box
    /// re-enabled. Re-enabling raises this event again, but Enabled is then true, so nothing
    /// repeats.
    /// </summary>
    private void txtScanLine_EnabledChanged(object sender, EventArgs e) {
      if (!ISL.txtScanLine.Enabled) {
        ISCLine = ISL.ISCLine;
        AddNewLine(ISCLine);
        ISL.txtScanLine.Enabled = true;
      }
    }

    /// <summary>
    /// With NotTally, every scan adds its own row of quantity 1. Otherwise rows are tallied by part
    /// number alone, whatever their warehouse. Example: scanning the same tallied part three times
    /// gives one row with Qty 3.
    /// </summary>
    private void AddNewLine(ItemScannedLine Line) {
      if (Line.NotTally) {
        bsManualStockItem.AddNew();
        SILNew = (STDL.ManualStockItem)bsManualStockItem.Current;
        SILNew.PartNumber = Line.ItemCode;
        SILNew.Description = Line.Description;
        SILNew.Posted = false;
        SILNew.Qty = 1;
        SILNew.WareHouse = Line.ItemWarehouse;
      }
      else {
        // Find returns null when no row matches, and IndexOf then gives -1, so a new part falls to
        // the add branch.
        STDL.ManualStockItem csmt = bsManualStockItem.List.OfType<STDL.ManualStockItem>().ToList().Find(f => f.PartNumber == Line.ItemCode);
        int iFound = bsManualStockItem.IndexOf(csmt);
        if (iFound > -1) {
          // Moving Position makes the matched row Current, so the increment below lands on it.
          bsManualStockItem.Position = iFound;
          ((STDL.ManualStockItem)bsManualStockItem.Current).Qty += 1;
        }
        else {
          bsManualStockItem.AddNew();
          STDL.ManualStockItem SIL = (STDL.ManualStockItem)bsManualStockItem.Current;
          SIL.PartNumber = Line.ItemCode;
          SIL.Description = Line.Description;
          SIL.Posted = false;
          SIL.Qty = 1;
          SIL.WareHouse = Line.ItemWarehouse;
        }
      }
    }

    private void gvCount_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
      SelectedRow = e.FocusedRowHandle;
    }

    private void gvCount_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e) {
      SelectedRow = e.RowHandle;
    }

    private void gvCount_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e) {
      SelectedRow = e.RowHandle;
    }

    private void bbtnDelete_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
      if (XtraMessageBox.Show("Continue to Delete the selected line?", "Remove Line", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
        bsManualStockItem.RemoveCurrent();
      }
    }

    private void btnAdjust_Click(object sender, EventArgs e) {
      if (!melvinix.PubClass.StocktakeFinalise) {
        XtraMessageBox.Show("You do not have the right to adjust on hand quantities. Ask an administrator to add it to one of your rights groups.", "Access Rights"
          , MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }
      if (XtraMessageBox.Show("Continue to adjust OnHand Quantities?", "Adjust", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
        // Only rows ticked in the check-box selector column are adjusted. Their values are copied
        // out of the grid here, so the worker never reads the grid.
        int[] iSelectedRow = gvCount.GetSelectedRows();
        CountList = new List<STDL.ManualStockItem>();
        CountList.Clear();
        foreach (int i in iSelectedRow) {
          object PartNumber = gvCount.GetRowCellValue(i, "PartNumber");
          object Warehouse = gvCount.GetRowCellValue(i, "WareHouse");
          object Qty = gvCount.GetRowCellValue(i, "Qty");
          // Qty is unboxed as a double, so the cell must hold a double.
          CountList.Add(new STDL.ManualStockItem {
            Description = "",
            PartNumber = PartNumber.ToString(),
            WareHouse = Warehouse.ToString(),
            Qty = (double)Qty
          });
        }
        // Offer the supervisor prompt before adjusting when serialised items would not match.
        if (!SerialCountApproved()) return;
        // The busy check and the disabled button keep a second run from starting while the worker
        // iterates CountList.
        if (!bgwUpdateQTY.IsBusy) {
          pgpLoading.Visible = true;
          btnAdjust.Enabled = false;
          bgwUpdateQTY.RunWorkerAsync();
        }
      }
    }

    // Reconciles the manual count against the serials in stock before adjusting.
    // Returns false when the user cancels or a supervisor refuses.
    private bool SerialCountApproved() {
      // Both are reset first so that an approval from an earlier adjust cannot carry into this
      // run's reasons.
      SerialSupervisor = null;
      SerialMismatch.Clear();
      var warnings = InventoryDL.SerialCountWarnings(CountList.Select(x => Tuple.Create(x.PartNumber, x.WareHouse, x.Qty, false)), SerialMismatch);
      if (warnings.Count == 0) return true;
      // At most 20 warnings are listed. Example: with 27 warnings the box shows 20 lines followed
      // by "... and 7 more".
      if (XtraMessageBox.Show("A serialised item's on-hand quantity should match its serial numbers in stock. After this count these would not:\r\n\r\n" +
                              string.Join("\r\n", warnings.Take(20)) + (warnings.Count > 20 ? "\r\n... and " + (warnings.Count - 20) + " more" : "") +
                              "\r\n\r\nUse the item's firearm check to correct the serials instead. A supervisor must approve this adjustment. Continue?",
                              "Serialised Items", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
        return false;
      // A null answer means no approval, which cancels the adjust before any stock changes.
      SerialSupervisor = SupervisorPrompt.Ask(this, "Serialised Items", "The count was not adjusted and nothing was changed.");
      return SerialSupervisor != null;
    }

    // Reason recorded on the stock adjustment; the approving supervisor is named when a
    // mismatch was accepted.
    private string CountReason(string PartNumber) {
      // Example: for a part in SerialMismatch approved by supervisor S, the reason is "Manual
      // Stocktake (serials differ, approved by S)". Every other part gets plain "Manual
      // Stocktake".
      return "Manual Stocktake" + (SerialSupervisor != null && SerialMismatch.Contains(PartNumber) ? " (serials differ, approved by " + SerialSupervisor + ")" : "");
    }

    /// <summary>
    /// Runs on a worker thread, and the returned value becomes the Result of the completed event.
    /// </summary>
    private void bgwUpdateQTY_DoWork(object sender, DoWorkEventArgs e) {
      var bwAsync = sender as BackgroundWorker;
      e.Result = UploadProducts(bwAsync, e);
    }

    private long UploadProducts(BackgroundWorker worker, DoWorkEventArgs e) {
      long Result = 0;

      if (worker.CancellationPending == true) {
        e.Cancel = true;
      }
      else {
        try {
          foreach (STDL.ManualStockItem csl in CountList) {
            // The previous warehouse quantity is read before that quantity is overwritten below,
            // so the adjustment records the old value against the counted one.
            double cdblPrevQty = InventoryDL.GetInventoryWHOHQty(csl.PartNumber, csl.WareHouse);
            InventoryDL.InsertStockAdjustment(csl.WareHouse, csl.PartNumber, cdblPrevQty, Convert.ToDouble(csl.Qty),
                                  "STOCK ADJUSTMENT", "NA", CountReason(csl.PartNumber), 0);
            STDL.UpdateInventoryWarehouseQtyOHNewQty(csl.PartNumber, csl.Qty, csl.WareHouse);
            // The item's total is refreshed from its warehouses only after this warehouse row has
            // been updated.
            InventoryDL.UpdateInventoryQtyFromWarehouse(csl.PartNumber, "Manual Stocktake");
          }
        }
        catch (Exception) {
          // Rethrowing ends the loop at the failing item, so later items in CountList are not
          // processed. BackgroundWorker passes the exception to RunWorkerCompleted as Error.
          throw;
        }
      }

      return Result;
    }

    private void bgwUpdateQTY_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
      // Hides the progress panel whether the run finished or failed.
      pgpLoading.Visible = false;
      btnAdjust.Enabled = true;
      if (e.Error != null) {
        XtraMessageBox.Show("The adjustment stopped with an error and the remaining items were not adjusted:\r\n\r\n" + e.Error.Message,
                            "Adjust", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Runs when the warehouse dropdown closes. The chosen value is in the editor, while the grid
    /// row still holds the previous warehouse.
    /// </summary>
    private void leWarehouses_Closed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e) {
      object PartNumber = gvCount.GetRowCellValue(SelectedRow, "PartNumber");
      object CurrWarehouse = gvCount.GetRowCellValue(SelectedRow, "WareHouse");
      object Warehouse = ((LookUpEdit)sender).EditValue;
      if (PartNumber == null || CurrWarehouse == null || Warehouse == null) {
        return;
      }
      // If the item is already stocked in the chosen warehouse, the choice stands without a
      // prompt. Declining the prompt restores the row's previous warehouse.
      if (!InventoryDL.IsItemInInvWH(PartNumber.ToString(), Warehouse.ToString())) {
        if (XtraMessageBox.Show("Item - " + PartNumber.ToString() + " - is not in Warehouse - " + Warehouse.ToString() + " ? Do you want to add it to selected the warehouse?",
                                  "Item Warehouse", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
          // Before inserting Inventory WH, confirm that warehouse combination with Itemcode Group is not in the codigrp table
          string ItemCodeGroup = InventoryDLLINQ.GetItemCodeGroup(PartNumber.ToString());
          // The group and warehouse code row is inserted only when missing, so repeated adds do
          // not duplicate it. The item is then stocked there with quantity 0, and the new choice
          // is kept.
          if (!InventoryDLLINQ.IsGroupAndWarehouseInCodes(ItemCodeGroup, Warehouse.ToString().Trim())) {
            InventoryDLLINQ.InsertGroupsInCodes(ItemCodeGroup, Warehouse.ToString().Trim());
          }
          InventoryDL.InventoryWHInsert(PartNumber.ToString(), Warehouse.ToString().Trim(), 0);
          return;
        }
        ((LookUpEdit)sender).EditValue = CurrWarehouse.ToString();
      }
    }

    private void btnPrint_Click(object sender, EventArgs e) {
      // False when the DevExpress printing library cannot be loaded.
      if (!this.gcCount.IsPrintingAvailable) {
        MessageBox.Show("The 'DevExpress.XtraPrinting' library is not found", "Error");
        return;
      }

      // Enable print styles mode to apply colors in printing.
      this.gvCount.OptionsPrint.UsePrintStyles = true;
      // Show print preview for the grid.
      this.gcCount.ShowPrintPreview();

    }

  }
}
