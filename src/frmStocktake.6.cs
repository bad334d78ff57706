/*
 * Loads one stocktake period with its count lines and its not-counted lines into a DevExpress
 * form, and lets the user scan items into the count. The constructor wires the embedded InvDGTB
 * selector, so that each time its bgwLoadGTB worker completes, LoadSTList reads the period and
 * both line lists from a fresh STDataContext and binds them to the two grids. Unless the form runs
 * as a scan queue, LoadSTList also shows the count panel and docks the shared ctrlItemScanLine.
 * This form watches that control's scan box for becoming disabled. txtScanLine_EnabledChanged then
 * takes the scanned line and either records it at once or leaves it for the Add Stock button,
 * depending on the AutoManual mode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace QuateLin
{
    public partial class frmStocktake : DevExpress.XtraEditors.XtraForm
    {
        // declare datacontext fields
        STDataContext STDB = new STDataContext();
        MelvinixDataLib.MelvinixDataContext FDB = new MelvinixDataLib.MelvinixDataContext();
        /// <summary>
        /// InvDGTB is the selector control that frmStocktake_Load docks into pnlInventory, and
        /// whose four combos the constructor binds to the period's Warehouse, InvGroup, InvType and
        /// InvBrand.
        /// </summary>
        MelvinixCore.ctrInvDGTB InvDGTB = new MelvinixCore.ctrInvDGTB();

        // declare public fields
        public int STPeriodID = 0;
        public int MasterID = 0;
        public string UserName = "";
        public string UserDefaultWH = "";
        /// <summary>
        /// The Selected* strings start at "*", the same token that LoadSTList puts first in the
        /// warehouse combo and selects after every reload.
        /// </summary>
        public string SelectedWarehouse = "*";
        public string SelectedGroup = "*";
        public string SelectedType = "*";
        public string SelectedBrand = "*";
        /// <summary>
        /// The STP* strings hold copies of the loaded period's Warehouse, InvGroup, InvType and
        /// InvBrand, and LoadSTList overwrites them on every reload.
        /// </summary>
        public string STPWarehouse = "*";
        public string STPGroup = "*";
        public string STPType = "*";
        public string STPBrand = "*";
        public string BranchCode = "";
        public string Period = "";
        public bool IsByBranch = false;
        /// <summary>
        /// When true, LoadSTList hides the count panel and never docks the scan line, so scans
        /// cannot reach AddCounted through this form.
        /// </summary>
        public bool IsScanQueue = false;
        /// <summary>
        /// Read in frmStocktake_Load to disable btnRefreshQueue, so it must be set before the form
        /// loads to take effect there.
        /// </summary>
        public bool IsLocked = false;

        // declare private fields
        StocktakePeriod STP = new StocktakePeriod();
        /// <summary>
        /// ST holds the period's StockTake rows ordered by PartNumber and is the count grid's data
        /// source; LoadSTList swaps in a new list object rather than clearing this one, so a
        /// reference kept to the old list goes stale after a reload.
        /// </summary>
        List<StockTake> ST = new List<StockTake>();
        List<StockTakeQ> STQ = new List<StockTakeQ>();
        List<StockTake> FilteredST = new List<StockTake>();
        List<StockTake> SelectedST = new List<StockTake>();
        StockTake STLine = new StockTake();

        /// <summary>
        /// STNotCounted is loaded together with ST in LoadSTList and bound to the second grid
        /// through bsStocktakeNotCounted.
        /// </summary>
        List<StocktakeNotCounted> STNotCounted = new List<StocktakeNotCounted>();
        List<StocktakeNotCounted> STNotCountedFiltered = new List<StocktakeNotCounted>();
        List<StocktakeNotCounted> SelectedNotCounted = new List<StocktakeNotCounted>();
        StocktakeNotCounted NotCountedLine = new StocktakeNotCounted();


        /// <summary>
        /// One scan-line control lives for the whole form; the constructor hooks its EnabledChanged
        /// only once, so docking the same instance again in LoadScanLine on a reload does not
        /// attach the handler twice.
        /// </summary>
        MelvinixCore.UserControls.ctrlItemScanLine ISL = new MelvinixCore.UserControls.ctrlItemScanLine();
        /// <summary>
        /// ISCLine holds the last line taken from ISL when the scan box turned disabled; in Manual
        /// mode it stays here while btnAddStock is enabled.
        /// </summary>
        MelvinixDataLib.InventoryDLLINQ.ItemScannedLine ISCLine = new MelvinixDataLib.InventoryDLLINQ.ItemScannedLine();
        CountOption CO = CountOption.FirstCount;
        /// <summary>
        /// Auto sends each picked-up scan straight to AddCounted; any other value leaves
        /// btnAddStock enabled instead.
        /// </summary>
        AutoManual AM = AutoManual.Auto;
        AUFFilter AUF = AUFFilter.All;
        ACZVFilter ACZV = ACZVFilter.All;
        CONSFilter CONS = CONSFilter.NoCons;

        double TotalStock = 0;
        double TotalStockCounted = 0;
        double TotalVar = 0;
        bool IsFiltered = false;
        int SelectedRow = 0;
        bool NotCountedFiltered = false;
        NCZeroFilter ZeroFilter = NCZeroFilter.All;
        NCWarningFilter WarningFilter = NCWarningFilter.All;

        // designer components
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        public DevExpress.XtraEditors.PanelControl pnlInventory;
        private System.Windows.Forms.BindingSource bsStocktakePeriod;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private System.Windows.Forms.BindingSource bsStockTake;
        private DevExpress.XtraGrid.Views.Grid.GridView gvCountSheet;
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
        /// Builds the designer controls and wires InvDGTB: closing any of its four combos raises a
        /// handler on this form, and completion of its bgwLoadGTB worker starts LoadSTList, which
        /// reads the period data.
        /// </summary>
        public frmStocktake()
        {
            // This must run before the bindings below, because bsStocktakePeriod and the panels
            // are designer fields that stay null until InitializeComponent assigns them.
            InitializeComponent();

            // bind events
            InvDGTB.cmbDivisions.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(cmbDivisions_Closed);
            InvDGTB.cmbGroups.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(cmbGroups_Closed);
            InvDGTB.cmbTypes.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(cmbTypes_Closed);
            InvDGTB.cmbBrands.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(cmbBrands_Closed);
            InvDGTB.bgwLoadGTB.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgwLoadGTB_RunWorkerCompleted);

            // bind data
            InvDGTB.cmbDivisions.DataBindings.Add("EditValue", bsStocktakePeriod, "Warehouse", true);
            // Each combo is bound to a period column with formatting enabled, so edits flow back
            // into the StocktakePeriod object; the combos show nothing until LoadSTList sets
            // bsStocktakePeriod.DataSource.
            InvDGTB.cmbGroups.DataBindings.Add("EditValue", bsStocktakePeriod, "InvGroup", true);
            InvDGTB.cmbTypes.DataBindings.Add("EditValue", bsStocktakePeriod, "InvType", true);
            InvDGTB.cmbBrands.DataBindings.Add("EditValue", bsStocktakePeriod, "InvBrand", true);

            //add event to scanline
            ISL.txtScanLine.EnabledChanged += new EventHandler(txtScanLine_EnabledChanged);
        }

        // EVENTS

        private void bgwLoadGTB_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The period and its lines are reloaded every time InvDGTB's loader finishes, not just
            // the first time.
            LoadSTList();
        }

        // PRIVATE METHODS

        private void LoadSTList()
        {
            // A new data context is created on each reload, so the queries return current database
            // rows rather than entities the previous context was already tracking.
            STDB = new STDataContext();

            // load the sp data
            STP = new StocktakePeriod();
            // FirstOrDefault yields null when no period has this ID, and the lines below read
            // STP.Warehouse without a check, so STPeriodID must name a stored period before this
            // runs.
            STP = STDB.StocktakePeriods.Where(x => x.ID == STPeriodID).FirstOrDefault();
            bsStocktakePeriod.DataSource = STP;
            // When the binding source's DataSource is a single object, Current returns that same
            // object, so STP stays the instance the bound combos edit.
            STP = (StocktakePeriod)bsStocktakePeriod.Current;
            STPWarehouse = STP.Warehouse;
            STPGroup = STP.InvGroup;
            STPType = STP.InvType;
            STPBrand = STP.InvBrand;

            // create the new list
            ST = new List<StockTake>();

            ST = STDB.StockTakes.Where(x => x.STPeriodID == STPeriodID).OrderBy(x=>x.PartNumber).ToList();
            bsStockTake.DataSource = ST;

            // Totals are computed over the full, unfiltered ST list right after it is loaded.
            CalculateTotals(ST, true);

            // load all warehouses for filering
            List<string> WareHouses = ST.Select(x => x.Warehouse).Distinct().ToList();
            // The combo is rebuilt from scratch: "*" comes first, then each distinct Warehouse in
            // the order it first appears in ST, which is PartNumber order. Example: rows whose
            // warehouses run B, A, B give the items "*", "B", "A". Selecting "*" at the end drops
            // any earlier warehouse choice on every reload.
            cmbWareHouse.Properties.Items.Clear();
            cmbWareHouse.Properties.Items.Add("*");
            foreach (string Warehouse in WareHouses)
            {
                cmbWareHouse.Properties.Items.Add(Warehouse.ToString());
            }
            cmbWareHouse.SelectedItem = "*";


            // The count panel and scan line exist only in normal mode; in scan-queue mode the grid
            // is shown without them.
            if (IsScanQueue == false)
            {
                pnlCountPanel.Visible = true;
                LoadScanLine();
            }
            else
            {
                pnlCountPanel.Visible = false;
            }
                         
            gvCountSheet.RefreshData();


            // Load Not Counted

            // create the new list
            STNotCounted = new List<StocktakeNotCounted>();

            // Not-counted rows are filtered by the same STPeriodID and come from the same fresh
            // context as ST, so both grids are read in one reload.
            STNotCounted = STDB.StocktakeNotCounteds.Where(x => x.STPeriodID == STPeriodID).OrderBy(x => x.PartNumber).ToList();
            bsStocktakeNotCounted.DataSource = STNotCounted;

            gvNotCounted.RefreshData();



        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reads the current user name and that user's default warehouse, docks InvDGTB as a
        /// non-inventory selector filling pnlInventory, and disables queue refresh when the form is
        /// locked.
        /// </summary>
        private void frmStocktake_Load(object sender, EventArgs e)
        {
            
            UserName = melvinix.PubClass.PUserName;
            UserDefaultWH = MelvinixDataLib.Users.GetUserDefaultWarehouse(UserName);


            for (int x = 0; x < pnlInventory.Controls.Count; x++)
            {
                pnlInventory.Controls.RemoveAt(x);
            }

            InvDGTB.Dock = DockStyle.Fill;
            InvDGTB.IsInventory = false;
            pnlInventory.Controls.Add(InvDGTB);

            btnRefreshQueue.Enabled = !IsLocked;
        }
        /// <summary>
        /// Shows pnlScanLine and docks the shared ISL in it, set up as a stocktake scanner that is
        /// not wholesale, then focuses its scan box so the next scan lands there.
        /// </summary>
        private void LoadScanLine()
        {
            pnlScanLine.Visible = true;
            for (int x = 0; x < pnlScanLine.Controls.Count; x++)
            {
                pnlScanLine.Controls.RemoveAt(x);
            }
            ISL.Dock = DockStyle.Fill;
            ISL.IsWholesale = false;
            ISL.IsStocktake = true;
            pnlScanLine.Controls.Add(ISL);
            ISL.txtScanLine.Focus();
        }
        /// <summary>
        /// Acts only when the box turns disabled. The handler re-enables the box at its end, which
        /// raises EnabledChanged again, but that second call finds Enabled true and does nothing,
        /// so there is no loop.
        /// </summary>
        private void txtScanLine_EnabledChanged(object sender, EventArgs e)
        {
            if (ISL.txtScanLine.Enabled == false)
            {
                ISL.CustVatable = true;
                ISL.IsWholesale = false;
                ISL.AllowSerialItemSelect = false;
                ISL.IsStocktake = true;
                // ThisWarehouse takes the warehouse combo's current item, which is "*" unless the
                // user picked another; this needs the combo to have a selection, and LoadSTList
                // sets one on each reload.
                ISL.ThisWarehouse = cmbWareHouse.SelectedItem.ToString();

                // load the ISCLine
                ISCLine = new MelvinixDataLib.InventoryDLLINQ.ItemScannedLine();
                // The picked-up line is copied out of ISL here, before the scan box is re-enabled
                // below.
                ISCLine = ISL.ISCLine;

                // In Auto mode the button is disabled and the line is recorded straight away
                // through AddCounted. Otherwise the button is enabled and ISCLine is left in place
                // for it.
                if (AM == AutoManual.Auto)
                {
                    btnAddStock.Enabled = false;
                    AddCounted(ISCLine);
                }
                else
                {
                    btnAddStock.Enabled = true;
                }

                // Enable txtscanline and refocus
                ISL.txtScanLine.Enabled = true;
                // Re-enabling and refocusing the box readies it for the next scan in both modes.
                ISL.txtScanLine.Focus();
            }
        }
    }
}
