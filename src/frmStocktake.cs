/*
 * Runs a stock count for one count period. When the embedded inventory filter control's background
 * load completes, LoadSTList reads the period, its count lines and its not-counted lines into
 * bound grids. It also fills the warehouse combo and, unless the form is in scan-queue mode, docks
 * the item scan control. A scan is picked up when that control disables its text box: in Auto mode
 * the handler records the scanned line at once through AddCounted, and in Manual mode it enables
 * the add button instead. The lists, the period and both data contexts are shared form state that
 * LoadSTList replaces on each load.
 */
using DevExpress.Spreadsheet;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraSpreadsheet.Model;
using MelvinixCore;
using MelvinixCore.UserControls;
using MelvinixDataLib;
using MelvinixDataLib.Classes.Other;
using static MelvinixDataLib.InventoryDLLINQ;
using MelvinixShared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace QuateLin
{
    public partial class frmStocktake : XtraForm
    {
        /// <summary>
        /// Set in frmStocktake_Load from the shared session value and used to look up the user's
        /// default warehouse.
        /// </summary>
        public string UserName = "";
        public string UserDefaultWH = "";

        /// <summary>
        /// Must be set by the caller before the inventory control's load completes, because
        /// LoadSTList selects the period, its count lines and its not-counted lines by this ID.
        /// </summary>
        public int STPeriodID = 0;
        public int MasterID = 0;
        public bool IsByBranch = false;
        /// <summary>
        /// When true, LoadSTList hides the count panel and never docks the scan line, so no scans
        /// can be recorded from this form.
        /// </summary>
        public bool IsScanQueue = false;
        /// <summary>
        /// Read once in frmStocktake_Load to disable btnRefreshQueue, so it must be set before the
        /// form is shown.
        /// </summary>
        public bool IsLocked = false;

        /// <summary>
        /// Count behaviour for a scan (first count by default) and whether a scan is recorded
        /// automatically or waits for the add button; txtScanLine_EnabledChanged branches on AM.
        /// </summary>
        CountOption CO = CountOption.FirstCount;
        AutoManual AM = AutoManual.Auto;

        /// <summary>
        /// The "*" default matches the first entry that LoadSTList puts into the warehouse combo.
        /// </summary>
        public string SelectedWarehouse = "*";
        public string SelectedGroup = "*";
        public string SelectedType = "*";
        public string SelectedBrand = "*";

        AUFFilter AUF = AUFFilter.All;
        ACZVFilter ACZV = ACZVFilter.All;
        CONSFilter CONS = CONSFilter.All;

        /// <summary>
        /// Copies of the loaded period's own Warehouse, InvGroup, InvType and InvBrand values,
        /// refreshed each time LoadSTList runs.
        /// </summary>
        public string STPWarehouse = "*";
        public string STPGroup = "*";
        public string STPType = "*";
        public string STPBrand = "*";

        public string BranchCode = "";
        public string Period = "";

        /// <summary>
        /// Running totals for the count sheet; LoadSTList passes the full list to CalculateTotals
        /// after every load.
        /// </summary>
        double TotalStock = 0;
        double TotalStockCounted = 0;
        double TotalVar = 0;

        /// <summary>
        /// LoadSTList replaces STDB with a new context on each load, so LINQ to SQL returns freshly
        /// read rows rather than entities cached by the previous context's identity tracking.
        /// </summary>
        STDataContext STDB = new STDataContext();
        MelvinixDataContext FDB = new MelvinixDataContext();

        /// <summary>
        /// The inventory filter control; its combos are bound to the period and its background
        /// worker's completion triggers LoadSTList.
        /// </summary>
        ctrInvDGTB InvDGTB = new ctrInvDGTB();
        StocktakePeriod STP = new StocktakePeriod();

        /// <summary>
        /// ST holds every count line of the period; the filtered and selected lists are separate
        /// views over those lines, so the totals can be taken over either the full set or a subset.
        /// </summary>
        List<StockTake> ST = new List<StockTake>();
        List<StockTakeQ> STQ = new List<StockTakeQ>();
        List<StockTake> FilteredST = new List<StockTake>();
        List<StockTake> SelectedST = new List<StockTake>();
        StockTake STLine = new StockTake();
        bool IsFiltered = false;

        /// <summary>
        /// Lines of the period that have no count yet, shown on the second grid through
        /// bsStocktakeNotCounted.
        /// </summary>
        List<StocktakeNotCounted> STNotCounted = new List<StocktakeNotCounted>();
        List<StocktakeNotCounted> STNotCountedFiltered = new List<StocktakeNotCounted>();
        List<StocktakeNotCounted> SelectedNotCounted = new List<StocktakeNotCounted>();
        StocktakeNotCounted NotCountedLine = new StocktakeNotCounted();
        int SelectedRow = 0;
        bool NotCountedFiltered = false;
        NCZeroFilter ZeroFilter = NCZeroFilter.All;
        NCWarningFilter WarningFilter = NCWarningFilter.All;

        /// <summary>
        /// The scan control and the last line it produced; ISCLine is replaced on every scan and
        /// handed to AddCounted in Auto mode.
        /// </summary>
        ctrlItemScanLine ISL = new ctrlItemScanLine();
        ItemScannedLine ISCLine = new ItemScannedLine();

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        public DevExpress.XtraEditors.PanelControl pnlInventory;
        private System.Windows.Forms.BindingSource bsStocktakePeriod;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private System.Windows.Forms.BindingSource bsStockTake;
        private DevExpress.XtraGrid.Views.Grid.GridView gvCountSheet;
        private DevExpress.XtraGrid.Columns.GridColumn colMovedDuringCount;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colSTPeriodID;
        private DevExpress.XtraGrid.Columns.GridColumn colStockTakePeriod;
        private DevExpress.XtraGrid.Columns.GridColumn colPartNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colBarcode;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colOnHandQty;
        private DevExpress.XtraGrid.Columns.GridColumn colCountQty;
        private DevExpress.XtraGrid.Columns.GridColumn colVariance;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colStandardCost;
        private DevExpress.XtraGrid.Columns.GridColumn colLastReceivedCost;
        private DevExpress.XtraGrid.Columns.GridColumn colSTDate;
        private DevExpress.XtraGrid.Columns.GridColumn colWarehouse;
        private DevExpress.XtraGrid.Columns.GridColumn colInvGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colInvType;
        private DevExpress.XtraGrid.Columns.GridColumn colInvBrand;
        private DevExpress.XtraGrid.Columns.GridColumn colFinalized;
        private DevExpress.XtraGrid.Columns.GridColumn colSecCountQty;
        private DevExpress.XtraGrid.Columns.GridColumn colSecVariance;
        private DevExpress.XtraGrid.Columns.GridColumn colQtyINAfter;
        private DevExpress.XtraGrid.Columns.GridColumn colQtyOUTAfter;
        private DevExpress.XtraGrid.Columns.GridColumn colFinalizedDate;
        private DevExpress.XtraGrid.Columns.GridColumn colFinalizedQty;
        private DevExpress.XtraGrid.Columns.GridColumn colFinalizedOHQty;
        private DevExpress.XtraGrid.Columns.GridColumn colFinalizedVar;
        private DevExpress.XtraGrid.Columns.GridColumn colIsSerialItem;
        private DevExpress.XtraGrid.Columns.GridColumn colSerialNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colSerialStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colConsOnHandQty;
        private DevExpress.XtraGrid.Columns.GridColumn colFinalizedConsQty;
        private DevExpress.XtraGrid.Columns.GridColumn colFinalizedConsOHQty;
        private DevExpress.XtraGrid.Columns.GridColumn colFinalizedConsVar;
        private DevExpress.XtraGrid.Columns.GridColumn colQtyConsINAfter;
        private DevExpress.XtraGrid.Columns.GridColumn colQtyConsOUTAfter;
        private DevExpress.XtraGrid.Columns.GridColumn colBranchCode;
        private DevExpress.XtraGrid.Columns.GridColumn colIsAlias;
        private DevExpress.XtraGrid.Columns.GridColumn colColour;
        private DevExpress.XtraGrid.Columns.GridColumn colSize;
        private DevExpress.XtraGrid.Columns.GridColumn colAliasItemcode;
        private DevExpress.XtraGrid.Columns.GridColumn colScanUser;
        private DevExpress.XtraGrid.Columns.GridColumn colStocktakePeriod1;
        private DevExpress.XtraEditors.PanelControl pnlCountPanel;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.CheckEdit chkRecount;
        private DevExpress.XtraEditors.RadioGroup rgOptions;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.RadioGroup rgAM;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.PanelControl pnlScanLine;
        private DevExpress.XtraEditors.TextEdit txtLocation;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SimpleButton btnAddStock;
        private DevExpress.XtraEditors.SpinEdit seManualAdjust;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.CheckEdit chkFinalized;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit textEdit3;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit txtCountedValue;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit txtTotalValue;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.ComboBoxEdit cmbWareHouse;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.TextEdit txtSelCountValue;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit txtSelVariance;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.TextEdit txtSelValue;
        private DevExpress.XtraEditors.RadioGroup rgAUF;
        private DevExpress.XtraEditors.RadioGroup rgACZ;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraEditors.SimpleButton btnFinalize;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit bbtnInventory;
        private DevExpress.XtraBars.PopupMenu pmST;
        private DevExpress.XtraBars.BarButtonItem bbtnRemoveSelectedRow;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.ComponentModel.BackgroundWorker bgwFinalize;
        private DevExpress.XtraWaitForm.ProgressPanel pgpProcessStock;
        private DevExpress.XtraEditors.SimpleButton btnRemoveDuplicates;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.PanelControl panelControl7;
        private DevExpress.XtraEditors.SimpleButton btnRefreshQueue;
        private DevExpress.XtraEditors.RadioGroup rgConsFilter;
        private DevExpress.XtraBars.BarButtonItem bbtnUnfinalize;
        private DevExpress.XtraEditors.SimpleButton btnUnfinalize;
        private System.ComponentModel.BackgroundWorker bgwUnfinalize;
        private DevExpress.XtraBars.BarButtonItem bbtnRefresh;
        private DevExpress.XtraEditors.SimpleButton btnRefreshSelectedItems;
        private DevExpress.XtraGrid.Columns.GridColumn colSecScanUser;
        private DevExpress.XtraGrid.Columns.GridColumn colSecCountDate;
        private System.Windows.Forms.BindingSource bsStocktakeNotCounted;
        private System.ComponentModel.BackgroundWorker bgwGetNotCounted;
        private DevExpress.XtraEditors.SimpleButton btnPrintNotCounted;
        private DevExpress.XtraEditors.PanelControl panelControl9;
        private DevExpress.XtraEditors.SimpleButton btnSetToZero;
        private System.ComponentModel.BackgroundWorker bgwSetToZero;
        private DevExpress.XtraWaitForm.ProgressPanel pgpNotCounted;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gvNotCounted;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit bbtnViewNotCountedItem;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn colOH;
        private DevExpress.XtraGrid.Columns.GridColumn colCOH;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn15;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn16;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn18;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn19;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn20;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn21;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn29;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn30;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn31;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn37;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn38;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn39;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn40;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn42;
        private DevExpress.XtraGrid.Columns.GridColumn colSetToZero;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.Utils.ImageCollection imageCollection2;
        private DevExpress.XtraEditors.RadioGroup rgNotCountedFilter;
        private DevExpress.XtraEditors.RadioGroup rgWarningFilter;

        /// <summary>
        /// Wiring done here comes before any load: combo close events, the worker-completion hook
        /// that starts LoadSTList, the period bindings and the scan hook.
        /// </summary>
        public frmStocktake()
        {
            InitializeComponent();
            InvDGTB.cmbDivisions.Closed += cmbDivisions_Closed;
            InvDGTB.cmbGroups.Closed += cmbGroups_Closed;
            InvDGTB.cmbTypes.Closed += cmbTypes_Closed;
            InvDGTB.cmbBrands.Closed += cmbBrands_Closed;
            // LoadSTList runs only from this completion event, so the count sheet appears after
            // the inventory control has finished its own background load.
            InvDGTB.bgwLoadGTB.RunWorkerCompleted += bgwLoadGTB_RunWorkerCompleted;

            // Each filter combo shows one field of the period through bsStocktakePeriod, so it
            // displays the period's values as soon as LoadSTList sets that source.
            InvDGTB.cmbDivisions.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bsStocktakePeriod, "Warehouse", true));
            InvDGTB.cmbGroups.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bsStocktakePeriod, "InvGroup", true));
            InvDGTB.cmbTypes.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bsStocktakePeriod, "InvType", true));
            InvDGTB.cmbBrands.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bsStocktakePeriod, "InvBrand", true));

            // The scan control signals a finished scan by disabling its text box; this hook is the
            // only path by which scans reach the count.
            ISL.txtScanLine.EnabledChanged += txtScanLine_EnabledChanged;
        }

        private void bgwLoadGTB_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            LoadSTList();
        }

        /// <summary>
        /// Loads the period, then its count lines, then the warehouse list and the not-counted
        /// lines, binding each to its grid. A period with count lines in warehouses A and B puts
        /// "*", "A", "B" into the combo and selects "*".
        /// </summary>
        private void LoadSTList()
        {
            STDB = new STDataContext();

            STP = new StocktakePeriod();
            // FirstOrDefault returns a single period or null; the next line binds that single
            // object, and a BindingSource wraps a non-list object so that Current is that same
            // instance.
            STP = STDB.StocktakePeriods.Where(x => x.ID == STPeriodID).FirstOrDefault();
            bsStocktakePeriod.DataSource = STP;
            STP = (StocktakePeriod)bsStocktakePeriod.Current;

            // Keeps the period's own filter values separate from the Selected* fields, which start
            // at "*".
            STPWarehouse = STP.Warehouse;
            STPGroup = STP.InvGroup;
            STPType = STP.InvType;
            STPBrand = STP.InvBrand;

            ST = new List<StockTake>();
            // Ordering by PartNumber here fixes the row order of the bound list the grid shows.
            ST = STDB.StockTakes.Where(x => x.STPeriodID == STPeriodID).OrderBy(x => x.PartNumber).ToList();
            // The list is a plain List, which raises no change notifications, so the grid is
            // refreshed explicitly further down.
            bsStockTake.DataSource = ST;
            // The true argument is passed together with the full unfiltered list.
            CalculateTotals(ST, true);

            // The combo entries come only from warehouses that actually appear on this period's
            // count lines.
            List<string> Warehouses = ST.Select(x => x.Warehouse).Distinct().ToList();
            cmbWareHouse.Properties.Items.Clear();
            cmbWareHouse.Properties.Items.Add("*");
            foreach (string item in Warehouses)
            {
                cmbWareHouse.Properties.Items.Add(item.ToString());
            }
            // Selecting "*" here gives the combo a non-null SelectedItem, which the scan handler
            // reads with ToString on every scan.
            cmbWareHouse.SelectedItem = "*";

            // The scan line is loaded only after the warehouse combo is filled, so a scan can
            // never arrive before a warehouse is selected.
            if (!IsScanQueue)
            {
                pnlCountPanel.Visible = true;
                LoadScanLine();
            }
            else
            {
                pnlCountPanel.Visible = false;
            }

            gvCountSheet.RefreshData();

            STNotCounted = new List<StocktakeNotCounted>();
            // The same period ID and part-number ordering is used as for the count sheet, so both
            // grids list items in the same order.
            STNotCounted = STDB.StocktakeNotCounteds.Where(x => x.STPeriodID == STPeriodID).OrderBy(x => x.PartNumber).ToList();
            bsStocktakeNotCounted.DataSource = STNotCounted;
            gvNotCounted.RefreshData();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reads the current user, docks the inventory filter control into pnlInventory with
        /// IsInventory false, and applies IsLocked to the queue refresh button.
        /// </summary>
        private void frmStocktake_Load(object sender, EventArgs e)
        {
            UserName = melvinix.PubClass.PUserName;
            // Looks up the default warehouse for the user read in the previous line.
            UserDefaultWH = Users.GetUserDefaultWarehouse(UserName);

            for (int i = 0; i < pnlInventory.Controls.Count; i++)
            {
                pnlInventory.Controls.RemoveAt(i);
            }
            InvDGTB.Dock = DockStyle.Fill;
            InvDGTB.IsInventory = false;
            pnlInventory.Controls.Add(InvDGTB);

            // A locked period never gets an enabled queue refresh button from this form.
            btnRefreshQueue.Enabled = IsLocked ? false : true;
        }

        #region SCAN LINE

        /// <summary>
        /// Docks the scan control into pnlScanLine in retail stocktake mode and focuses its text
        /// box so scanner input lands there straight away.
        /// </summary>
        private void LoadScanLine()
        {
            pnlScanLine.Visible = true;
            for (int i = 0; i < pnlScanLine.Controls.Count; i++)
            {
                pnlScanLine.Controls.RemoveAt(i);
            }
            ISL.Dock = DockStyle.Fill;
            ISL.IsWholesale = false;
            ISL.IsStocktake = true;
            pnlScanLine.Controls.Add(ISL);
            ISL.txtScanLine.Focus();
        }

        /// <summary>
        /// Runs on every change of Enabled, including the re-enable at the end of this method. Only
        /// the disabled state is handled, so re-enabling the box fires this event again without any
        /// further effect.
        /// </summary>
        private void txtScanLine_EnabledChanged(object sender, EventArgs e)
        {
            if (ISL.txtScanLine.Enabled == false)
            {
                // The scan control's flags are set again on every scan, before its line is read.
                ISL.CustVatable = true;
                ISL.IsWholesale = false;
                ISL.AllowSerialItemSelect = false;
                ISL.IsStocktake = true;
                // The current warehouse choice, "*" or a specific code, is passed to the scan
                // control with each scan.
                ISL.ThisWarehouse = cmbWareHouse.SelectedItem.ToString();

                ISCLine = new ItemScannedLine();
                // Takes the line that the scan control has just filled in; the preceding new
                // instance is replaced immediately.
                ISCLine = ISL.ISCLine;

                // Auto records the scan at once and keeps the add button disabled; Manual leaves
                // the line in ISCLine and enables btnAddStock, so the manual adjustment can be
                // applied through that button.
                if (AM == AutoManual.Auto)
                {
                    btnAddStock.Enabled = false;
                    AddCounted(ISCLine);
                }
                else
                {
                    btnAddStock.Enabled = true;
                }

                // Re-enabling and focusing readies the box for the next scan; the EnabledChanged
                // event this raises falls outside the disabled branch.
                ISL.txtScanLine.Enabled = true;
                ISL.txtScanLine.Focus();
            }
        }
        #endregion
    }
}
