/*
 * Builds and wires the count-sheet screen. The control fields and Dispose stand in frmStocktake.cs
 * and frmStocktake.FiltersAndNotCounted.cs, so this part holds InitializeComponent only. Layout, top to bottom: the
 * filter panel (the group/type/brand filter control docked into pnlInventory), the tab control
 * (count sheet, not counted), the scan and count panel, and the Close bar. The radio groups list
 * their items in the order their SelectedIndexChanged handlers read them. No code reads
 * txtTotalValue, txtCountedValue, textEdit3, chkFinalized or chkRecount, so they stay hidden: the
 * totals the code keeps are txtSelValue, txtSelCountValue and txtSelVariance.
 */
namespace QuateLin
{
    partial class frmStocktake
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Creates every control the other parts declare, lays them out and wires their events. The
        /// inventory filter control's events and the scan line's EnabledChanged are hooked in the
        /// constructor instead, and btnProcessQueue_Click has no control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bsStocktakePeriod = new System.Windows.Forms.BindingSource(this.components);
            this.bsStockTake = new System.Windows.Forms.BindingSource(this.components);
            this.bsStocktakeNotCounted = new System.Windows.Forms.BindingSource(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.pnlInventory = new DevExpress.XtraEditors.PanelControl();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.txtTotalValue = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtCountedValue = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit3 = new DevExpress.XtraEditors.TextEdit();
            this.chkFinalized = new DevExpress.XtraEditors.CheckEdit();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gvCountSheet = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSTPeriodID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStockTakePeriod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPartNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBarcode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWarehouse = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOnHandQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colConsOnHandQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCountQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVariance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSecCountQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSecVariance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStandardCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastReceivedCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSTDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colScanUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSecCountDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSecScanUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFinalized = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFinalizedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFinalizedQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFinalizedOHQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFinalizedVar = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsSerialItem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSerialNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSerialStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsAlias = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMovedDuringCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvBrand = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBranchCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFinalizedConsQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFinalizedConsOHQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFinalizedConsVar = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQtyINAfter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQtyOUTAfter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQtyConsINAfter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQtyConsOUTAfter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colColour = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAliasItemcode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStocktakePeriod1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bbtnInventory = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.rgAUF = new DevExpress.XtraEditors.RadioGroup();
            this.rgACZ = new DevExpress.XtraEditors.RadioGroup();
            this.rgConsFilter = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.txtSelValue = new DevExpress.XtraEditors.TextEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.txtSelCountValue = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txtSelVariance = new DevExpress.XtraEditors.TextEdit();
            this.pgpProcessStock = new DevExpress.XtraWaitForm.ProgressPanel();
            this.btnRefreshSelectedItems = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemoveDuplicates = new DevExpress.XtraEditors.SimpleButton();
            this.btnUnfinalize = new DevExpress.XtraEditors.SimpleButton();
            this.btnFinalize = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gvNotCounted = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn42 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOH = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCOH = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn38 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn39 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSetToZero = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn40 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn19 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn20 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn21 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn29 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn18 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn30 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn31 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn37 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bbtnViewNotCountedItem = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollection2 = new DevExpress.Utils.ImageCollection();
            this.panelControl9 = new DevExpress.XtraEditors.PanelControl();
            this.rgNotCountedFilter = new DevExpress.XtraEditors.RadioGroup();
            this.rgWarningFilter = new DevExpress.XtraEditors.RadioGroup();
            this.pgpNotCounted = new DevExpress.XtraWaitForm.ProgressPanel();
            this.btnRefreshQueue = new DevExpress.XtraEditors.SimpleButton();
            this.btnSetToZero = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrintNotCounted = new DevExpress.XtraEditors.SimpleButton();
            this.pnlCountPanel = new DevExpress.XtraEditors.PanelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.rgOptions = new DevExpress.XtraEditors.RadioGroup();
            this.chkRecount = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.rgAM = new DevExpress.XtraEditors.RadioGroup();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.cmbWareHouse = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtLocation = new DevExpress.XtraEditors.TextEdit();
            this.seManualAdjust = new DevExpress.XtraEditors.SpinEdit();
            this.btnAddStock = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.pnlScanLine = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.pmST = new DevExpress.XtraBars.PopupMenu();
            this.bbtnRemoveSelectedRow = new DevExpress.XtraBars.BarButtonItem();
            this.bbtnUnfinalize = new DevExpress.XtraBars.BarButtonItem();
            this.bbtnRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.bgwFinalize = new System.ComponentModel.BackgroundWorker();
            this.bgwUnfinalize = new System.ComponentModel.BackgroundWorker();
            this.bgwGetNotCounted = new System.ComponentModel.BackgroundWorker();
            this.bgwSetToZero = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.bsStocktakePeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStockTake)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStocktakeNotCounted)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlInventory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCountedValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFinalized.Properties)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCountSheet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bbtnInventory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
            this.panelControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgAUF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgACZ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgConsFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSelValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSelCountValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSelVariance.Properties)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvNotCounted)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bbtnViewNotCountedItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl9)).BeginInit();
            this.panelControl9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgNotCountedFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgWarningFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCountPanel)).BeginInit();
            this.pnlCountPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgOptions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRecount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgAM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWareHouse.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seManualAdjust.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlScanLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pmST)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // bsStocktakePeriod
            // 
            this.bsStocktakePeriod.DataSource = typeof(StocktakePeriod);
            // 
            // bsStockTake
            // 
            this.bsStockTake.DataSource = typeof(StockTake);
            // 
            // bsStocktakeNotCounted
            // 
            this.bsStocktakeNotCounted.DataSource = typeof(StocktakeNotCounted);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.pnlInventory);
            this.panelControl1.Controls.Add(this.panelControl6);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1250, 114);
            this.panelControl1.TabIndex = 0;
            // 
            // pnlInventory
            // 
            this.pnlInventory.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlInventory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInventory.Location = new System.Drawing.Point(2, 2);
            this.pnlInventory.Name = "pnlInventory";
            this.pnlInventory.Size = new System.Drawing.Size(786, 110);
            this.pnlInventory.TabIndex = 0;
            // 
            // panelControl6
            // 
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl6.Controls.Add(this.labelControl8);
            this.panelControl6.Controls.Add(this.txtTotalValue);
            this.panelControl6.Controls.Add(this.labelControl5);
            this.panelControl6.Controls.Add(this.txtCountedValue);
            this.panelControl6.Controls.Add(this.labelControl6);
            this.panelControl6.Controls.Add(this.textEdit3);
            this.panelControl6.Controls.Add(this.chkFinalized);
            this.panelControl6.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl6.Location = new System.Drawing.Point(788, 2);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(460, 110);
            this.panelControl6.TabIndex = 1;
            this.panelControl6.Visible = false;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(8, 9);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(80, 13);
            this.labelControl8.TabIndex = 0;
            this.labelControl8.Text = "Sheet value";
            // 
            // txtTotalValue
            // 
            this.txtTotalValue.Location = new System.Drawing.Point(95, 6);
            this.txtTotalValue.Name = "txtTotalValue";
            this.txtTotalValue.Properties.ReadOnly = true;
            this.txtTotalValue.Size = new System.Drawing.Size(110, 20);
            this.txtTotalValue.TabIndex = 1;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(220, 9);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(80, 13);
            this.labelControl5.TabIndex = 2;
            this.labelControl5.Text = "Counted value";
            // 
            // txtCountedValue
            // 
            this.txtCountedValue.Location = new System.Drawing.Point(305, 6);
            this.txtCountedValue.Name = "txtCountedValue";
            this.txtCountedValue.Properties.ReadOnly = true;
            this.txtCountedValue.Size = new System.Drawing.Size(110, 20);
            this.txtCountedValue.TabIndex = 3;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(8, 37);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(80, 13);
            this.labelControl6.TabIndex = 4;
            this.labelControl6.Text = "Sheet variance";
            // 
            // textEdit3
            // 
            this.textEdit3.Location = new System.Drawing.Point(95, 34);
            this.textEdit3.Name = "textEdit3";
            this.textEdit3.Properties.ReadOnly = true;
            this.textEdit3.Size = new System.Drawing.Size(110, 20);
            this.textEdit3.TabIndex = 5;
            // 
            // chkFinalized
            // 
            this.chkFinalized.Enabled = false;
            this.chkFinalized.Location = new System.Drawing.Point(218, 35);
            this.chkFinalized.Name = "chkFinalized";
            this.chkFinalized.Properties.Caption = "Sheet finalized";
            this.chkFinalized.Size = new System.Drawing.Size(120, 19);
            this.chkFinalized.TabIndex = 6;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 64);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.Size = new System.Drawing.Size(1250, 536);
            this.xtraTabControl1.TabIndex = 1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.gridControl1);
            this.xtraTabPage1.Controls.Add(this.panelControl7);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(1244, 508);
            this.xtraTabPage1.Text = "Count Sheet";
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.bsStockTake;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gvCountSheet;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.bbtnInventory});
            this.gridControl1.Size = new System.Drawing.Size(1244, 442);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvCountSheet});
            // 
            // gvCountSheet
            // 
            this.gvCountSheet.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colID,
            this.colSTPeriodID,
            this.colStockTakePeriod,
            this.colPartNumber,
            this.colDescription,
            this.colBarcode,
            this.colWarehouse,
            this.colLocation,
            this.colOnHandQty,
            this.colConsOnHandQty,
            this.colCountQty,
            this.colVariance,
            this.colSecCountQty,
            this.colSecVariance,
            this.colStandardCost,
            this.colLastReceivedCost,
            this.colSTDate,
            this.colScanUser,
            this.colSecCountDate,
            this.colSecScanUser,
            this.colFinalized,
            this.colFinalizedDate,
            this.colFinalizedQty,
            this.colFinalizedOHQty,
            this.colFinalizedVar,
            this.colIsSerialItem,
            this.colSerialNumber,
            this.colSerialStatus,
            this.colIsAlias,
            this.colMovedDuringCount,
            this.colInvGroup,
            this.colInvType,
            this.colInvBrand,
            this.colBranchCode,
            this.colFinalizedConsQty,
            this.colFinalizedConsOHQty,
            this.colFinalizedConsVar,
            this.colQtyINAfter,
            this.colQtyOUTAfter,
            this.colQtyConsINAfter,
            this.colQtyConsOUTAfter,
            this.colColour,
            this.colSize,
            this.colAliasItemcode,
            this.colStocktakePeriod1});
            this.gvCountSheet.GridControl = this.gridControl1;
            this.gvCountSheet.Name = "gvCountSheet";
            this.gvCountSheet.OptionsSelection.CheckBoxSelectorColumnWidth = 25;
            this.gvCountSheet.OptionsSelection.MultiSelect = true;
            this.gvCountSheet.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gvCountSheet.OptionsView.ColumnAutoWidth = false;
            this.gvCountSheet.OptionsView.ShowGroupPanel = false;
            this.gvCountSheet.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gvCountSheet_RowClick);
            this.gvCountSheet.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gvCountSheet_RowCellClick);
            this.gvCountSheet.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvCountSheet_FocusedRowChanged);
            this.gvCountSheet.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gvCountSheet_MouseUp);
            // 
            // colID
            // 
            this.colID.Caption = "ID";
            this.colID.FieldName = "ID";
            this.colID.Name = "colID";
            this.colID.OptionsColumn.AllowEdit = false;
            this.colID.Width = 50;
            // 
            // colSTPeriodID
            // 
            this.colSTPeriodID.Caption = "Sheet ID";
            this.colSTPeriodID.FieldName = "STPeriodID";
            this.colSTPeriodID.Name = "colSTPeriodID";
            this.colSTPeriodID.OptionsColumn.AllowEdit = false;
            this.colSTPeriodID.Width = 60;
            // 
            // colStockTakePeriod
            // 
            this.colStockTakePeriod.Caption = "Period";
            this.colStockTakePeriod.FieldName = "StockTakePeriod";
            this.colStockTakePeriod.Name = "colStockTakePeriod";
            this.colStockTakePeriod.OptionsColumn.AllowEdit = false;
            this.colStockTakePeriod.Width = 80;
            // 
            // colPartNumber
            // 
            this.colPartNumber.Caption = "Part Number";
            this.colPartNumber.ColumnEdit = this.bbtnInventory;
            this.colPartNumber.FieldName = "PartNumber";
            this.colPartNumber.Name = "colPartNumber";
            this.colPartNumber.OptionsColumn.ReadOnly = true;
            this.colPartNumber.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colPartNumber.Visible = true;
            this.colPartNumber.VisibleIndex = 0;
            this.colPartNumber.Width = 120;
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Description";
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 1;
            this.colDescription.Width = 220;
            // 
            // colBarcode
            // 
            this.colBarcode.Caption = "Barcode";
            this.colBarcode.FieldName = "Barcode";
            this.colBarcode.Name = "colBarcode";
            this.colBarcode.OptionsColumn.AllowEdit = false;
            this.colBarcode.Visible = true;
            this.colBarcode.VisibleIndex = 2;
            this.colBarcode.Width = 100;
            // 
            // colWarehouse
            // 
            this.colWarehouse.Caption = "Warehouse";
            this.colWarehouse.FieldName = "Warehouse";
            this.colWarehouse.Name = "colWarehouse";
            this.colWarehouse.OptionsColumn.AllowEdit = false;
            this.colWarehouse.Visible = true;
            this.colWarehouse.VisibleIndex = 3;
            this.colWarehouse.Width = 80;
            // 
            // colLocation
            // 
            this.colLocation.Caption = "Bin";
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            this.colLocation.OptionsColumn.AllowEdit = false;
            this.colLocation.Visible = true;
            this.colLocation.VisibleIndex = 4;
            this.colLocation.Width = 70;
            // 
            // colOnHandQty
            // 
            this.colOnHandQty.Caption = "On Hand";
            this.colOnHandQty.DisplayFormat.FormatString = "{0:N2}";
            this.colOnHandQty.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colOnHandQty.FieldName = "OnHandQty";
            this.colOnHandQty.Name = "colOnHandQty";
            this.colOnHandQty.OptionsColumn.AllowEdit = false;
            this.colOnHandQty.Visible = true;
            this.colOnHandQty.VisibleIndex = 5;
            this.colOnHandQty.Width = 60;
            // 
            // colConsOnHandQty
            // 
            this.colConsOnHandQty.Caption = "Cons On Hand";
            this.colConsOnHandQty.DisplayFormat.FormatString = "{0:N2}";
            this.colConsOnHandQty.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colConsOnHandQty.FieldName = "ConsOnHandQty";
            this.colConsOnHandQty.Name = "colConsOnHandQty";
            this.colConsOnHandQty.OptionsColumn.AllowEdit = false;
            this.colConsOnHandQty.Visible = true;
            this.colConsOnHandQty.VisibleIndex = 6;
            this.colConsOnHandQty.Width = 70;
            // 
            // colCountQty
            // 
            this.colCountQty.Caption = "Count";
            this.colCountQty.DisplayFormat.FormatString = "{0:N2}";
            this.colCountQty.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colCountQty.FieldName = "CountQty";
            this.colCountQty.Name = "colCountQty";
            this.colCountQty.OptionsColumn.AllowEdit = false;
            this.colCountQty.Visible = true;
            this.colCountQty.VisibleIndex = 7;
            this.colCountQty.Width = 60;
            // 
            // colVariance
            // 
            this.colVariance.Caption = "Variance";
            this.colVariance.DisplayFormat.FormatString = "{0:N2}";
            this.colVariance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colVariance.FieldName = "Variance";
            this.colVariance.Name = "colVariance";
            this.colVariance.OptionsColumn.AllowEdit = false;
            this.colVariance.Visible = true;
            this.colVariance.VisibleIndex = 8;
            this.colVariance.Width = 60;
            // 
            // colSecCountQty
            // 
            this.colSecCountQty.Caption = "2nd Count";
            this.colSecCountQty.DisplayFormat.FormatString = "{0:N2}";
            this.colSecCountQty.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colSecCountQty.FieldName = "SecCountQty";
            this.colSecCountQty.Name = "colSecCountQty";
            this.colSecCountQty.OptionsColumn.AllowEdit = false;
            this.colSecCountQty.Visible = true;
            this.colSecCountQty.VisibleIndex = 9;
            this.colSecCountQty.Width = 60;
            // 
            // colSecVariance
            // 
            this.colSecVariance.Caption = "2nd Variance";
            this.colSecVariance.DisplayFormat.FormatString = "{0:N2}";
            this.colSecVariance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colSecVariance.FieldName = "SecVariance";
            this.colSecVariance.Name = "colSecVariance";
            this.colSecVariance.OptionsColumn.AllowEdit = false;
            this.colSecVariance.Visible = true;
            this.colSecVariance.VisibleIndex = 10;
            this.colSecVariance.Width = 70;
            // 
            // colStandardCost
            // 
            this.colStandardCost.Caption = "Std Cost";
            this.colStandardCost.DisplayFormat.FormatString = "{0:N2}";
            this.colStandardCost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colStandardCost.FieldName = "StandardCost";
            this.colStandardCost.Name = "colStandardCost";
            this.colStandardCost.OptionsColumn.AllowEdit = false;
            this.colStandardCost.Visible = true;
            this.colStandardCost.VisibleIndex = 11;
            this.colStandardCost.Width = 70;
            // 
            // colLastReceivedCost
            // 
            this.colLastReceivedCost.Caption = "Last Cost";
            this.colLastReceivedCost.DisplayFormat.FormatString = "{0:N2}";
            this.colLastReceivedCost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colLastReceivedCost.FieldName = "LastReceivedCost";
            this.colLastReceivedCost.Name = "colLastReceivedCost";
            this.colLastReceivedCost.OptionsColumn.AllowEdit = false;
            this.colLastReceivedCost.Visible = true;
            this.colLastReceivedCost.VisibleIndex = 12;
            this.colLastReceivedCost.Width = 70;
            // 
            // colSTDate
            // 
            this.colSTDate.Caption = "Count Date";
            this.colSTDate.DisplayFormat.FormatString = "d";
            this.colSTDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colSTDate.FieldName = "STDate";
            this.colSTDate.Name = "colSTDate";
            this.colSTDate.OptionsColumn.AllowEdit = false;
            this.colSTDate.Visible = true;
            this.colSTDate.VisibleIndex = 13;
            this.colSTDate.Width = 80;
            // 
            // colScanUser
            // 
            this.colScanUser.Caption = "Counted By";
            this.colScanUser.FieldName = "ScanUser";
            this.colScanUser.Name = "colScanUser";
            this.colScanUser.OptionsColumn.AllowEdit = false;
            this.colScanUser.Visible = true;
            this.colScanUser.VisibleIndex = 14;
            this.colScanUser.Width = 80;
            // 
            // colSecCountDate
            // 
            this.colSecCountDate.Caption = "2nd Count Date";
            this.colSecCountDate.DisplayFormat.FormatString = "d";
            this.colSecCountDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colSecCountDate.FieldName = "SecCountDate";
            this.colSecCountDate.Name = "colSecCountDate";
            this.colSecCountDate.OptionsColumn.AllowEdit = false;
            this.colSecCountDate.Visible = true;
            this.colSecCountDate.VisibleIndex = 15;
            this.colSecCountDate.Width = 80;
            // 
            // colSecScanUser
            // 
            this.colSecScanUser.Caption = "2nd Counted By";
            this.colSecScanUser.FieldName = "SecScanUser";
            this.colSecScanUser.Name = "colSecScanUser";
            this.colSecScanUser.OptionsColumn.AllowEdit = false;
            this.colSecScanUser.Visible = true;
            this.colSecScanUser.VisibleIndex = 16;
            this.colSecScanUser.Width = 80;
            // 
            // colFinalized
            // 
            this.colFinalized.Caption = "Finalized";
            this.colFinalized.FieldName = "Finalized";
            this.colFinalized.Name = "colFinalized";
            this.colFinalized.OptionsColumn.AllowEdit = false;
            this.colFinalized.Visible = true;
            this.colFinalized.VisibleIndex = 17;
            this.colFinalized.Width = 55;
            // 
            // colFinalizedDate
            // 
            this.colFinalizedDate.Caption = "Finalized Date";
            this.colFinalizedDate.DisplayFormat.FormatString = "d";
            this.colFinalizedDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colFinalizedDate.FieldName = "FinalizedDate";
            this.colFinalizedDate.Name = "colFinalizedDate";
            this.colFinalizedDate.OptionsColumn.AllowEdit = false;
            this.colFinalizedDate.Visible = true;
            this.colFinalizedDate.VisibleIndex = 18;
            this.colFinalizedDate.Width = 80;
            // 
            // colFinalizedQty
            // 
            this.colFinalizedQty.Caption = "Final Qty";
            this.colFinalizedQty.DisplayFormat.FormatString = "{0:N2}";
            this.colFinalizedQty.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFinalizedQty.FieldName = "FinalizedQty";
            this.colFinalizedQty.Name = "colFinalizedQty";
            this.colFinalizedQty.OptionsColumn.AllowEdit = false;
            this.colFinalizedQty.Visible = true;
            this.colFinalizedQty.VisibleIndex = 19;
            this.colFinalizedQty.Width = 60;
            // 
            // colFinalizedOHQty
            // 
            this.colFinalizedOHQty.Caption = "Final On Hand";
            this.colFinalizedOHQty.DisplayFormat.FormatString = "{0:N2}";
            this.colFinalizedOHQty.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFinalizedOHQty.FieldName = "FinalizedOHQty";
            this.colFinalizedOHQty.Name = "colFinalizedOHQty";
            this.colFinalizedOHQty.OptionsColumn.AllowEdit = false;
            this.colFinalizedOHQty.Visible = true;
            this.colFinalizedOHQty.VisibleIndex = 20;
            this.colFinalizedOHQty.Width = 70;
            // 
            // colFinalizedVar
            // 
            this.colFinalizedVar.Caption = "Final Variance";
            this.colFinalizedVar.DisplayFormat.FormatString = "{0:N2}";
            this.colFinalizedVar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFinalizedVar.FieldName = "FinalizedVar";
            this.colFinalizedVar.Name = "colFinalizedVar";
            this.colFinalizedVar.OptionsColumn.AllowEdit = false;
            this.colFinalizedVar.Visible = true;
            this.colFinalizedVar.VisibleIndex = 21;
            this.colFinalizedVar.Width = 70;
            // 
            // colIsSerialItem
            // 
            this.colIsSerialItem.Caption = "Serial";
            this.colIsSerialItem.FieldName = "IsSerialItem";
            this.colIsSerialItem.Name = "colIsSerialItem";
            this.colIsSerialItem.OptionsColumn.AllowEdit = false;
            this.colIsSerialItem.Visible = true;
            this.colIsSerialItem.VisibleIndex = 22;
            this.colIsSerialItem.Width = 45;
            // 
            // colSerialNumber
            // 
            this.colSerialNumber.Caption = "Serial Number";
            this.colSerialNumber.FieldName = "SerialNumber";
            this.colSerialNumber.Name = "colSerialNumber";
            this.colSerialNumber.OptionsColumn.AllowEdit = false;
            this.colSerialNumber.Visible = true;
            this.colSerialNumber.VisibleIndex = 23;
            this.colSerialNumber.Width = 110;
            // 
            // colSerialStatus
            // 
            this.colSerialStatus.Caption = "Serial Status";
            this.colSerialStatus.FieldName = "SerialStatus";
            this.colSerialStatus.Name = "colSerialStatus";
            this.colSerialStatus.OptionsColumn.AllowEdit = false;
            this.colSerialStatus.Visible = true;
            this.colSerialStatus.VisibleIndex = 24;
            this.colSerialStatus.Width = 80;
            // 
            // colIsAlias
            // 
            this.colIsAlias.Caption = "Alias";
            this.colIsAlias.FieldName = "IsAlias";
            this.colIsAlias.Name = "colIsAlias";
            this.colIsAlias.OptionsColumn.AllowEdit = false;
            this.colIsAlias.Visible = true;
            this.colIsAlias.VisibleIndex = 25;
            this.colIsAlias.Width = 45;
            // 
            // colMovedDuringCount
            // 
            this.colMovedDuringCount.Caption = "Moved During Count";
            this.colMovedDuringCount.FieldName = "MovedDuringCount";
            this.colMovedDuringCount.Name = "colMovedDuringCount";
            this.colMovedDuringCount.OptionsColumn.AllowEdit = false;
            this.colMovedDuringCount.Visible = true;
            this.colMovedDuringCount.VisibleIndex = 26;
            this.colMovedDuringCount.Width = 70;
            // 
            // colInvGroup
            // 
            this.colInvGroup.Caption = "Group";
            this.colInvGroup.FieldName = "InvGroup";
            this.colInvGroup.Name = "colInvGroup";
            this.colInvGroup.OptionsColumn.AllowEdit = false;
            this.colInvGroup.Visible = true;
            this.colInvGroup.VisibleIndex = 27;
            this.colInvGroup.Width = 80;
            // 
            // colInvType
            // 
            this.colInvType.Caption = "Type";
            this.colInvType.FieldName = "InvType";
            this.colInvType.Name = "colInvType";
            this.colInvType.OptionsColumn.AllowEdit = false;
            this.colInvType.Visible = true;
            this.colInvType.VisibleIndex = 28;
            this.colInvType.Width = 80;
            // 
            // colInvBrand
            // 
            this.colInvBrand.Caption = "Brand";
            this.colInvBrand.FieldName = "InvBrand";
            this.colInvBrand.Name = "colInvBrand";
            this.colInvBrand.OptionsColumn.AllowEdit = false;
            this.colInvBrand.Visible = true;
            this.colInvBrand.VisibleIndex = 29;
            this.colInvBrand.Width = 80;
            // 
            // colBranchCode
            // 
            this.colBranchCode.Caption = "Branch";
            this.colBranchCode.FieldName = "BranchCode";
            this.colBranchCode.Name = "colBranchCode";
            this.colBranchCode.OptionsColumn.AllowEdit = false;
            this.colBranchCode.Visible = true;
            this.colBranchCode.VisibleIndex = 30;
            this.colBranchCode.Width = 60;
            // 
            // colFinalizedConsQty
            // 
            this.colFinalizedConsQty.Caption = "Final Cons Qty";
            this.colFinalizedConsQty.DisplayFormat.FormatString = "{0:N2}";
            this.colFinalizedConsQty.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFinalizedConsQty.FieldName = "FinalizedConsQty";
            this.colFinalizedConsQty.Name = "colFinalizedConsQty";
            this.colFinalizedConsQty.OptionsColumn.AllowEdit = false;
            this.colFinalizedConsQty.Width = 70;
            // 
            // colFinalizedConsOHQty
            // 
            this.colFinalizedConsOHQty.Caption = "Final Cons On Hand";
            this.colFinalizedConsOHQty.DisplayFormat.FormatString = "{0:N2}";
            this.colFinalizedConsOHQty.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFinalizedConsOHQty.FieldName = "FinalizedConsOHQty";
            this.colFinalizedConsOHQty.Name = "colFinalizedConsOHQty";
            this.colFinalizedConsOHQty.OptionsColumn.AllowEdit = false;
            this.colFinalizedConsOHQty.Width = 70;
            // 
            // colFinalizedConsVar
            // 
            this.colFinalizedConsVar.Caption = "Final Cons Variance";
            this.colFinalizedConsVar.DisplayFormat.FormatString = "{0:N2}";
            this.colFinalizedConsVar.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFinalizedConsVar.FieldName = "FinalizedConsVar";
            this.colFinalizedConsVar.Name = "colFinalizedConsVar";
            this.colFinalizedConsVar.OptionsColumn.AllowEdit = false;
            this.colFinalizedConsVar.Width = 70;
            // 
            // colQtyINAfter
            // 
            this.colQtyINAfter.Caption = "Qty In After Count";
            this.colQtyINAfter.DisplayFormat.FormatString = "{0:N2}";
            this.colQtyINAfter.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colQtyINAfter.FieldName = "QtyINAfter";
            this.colQtyINAfter.Name = "colQtyINAfter";
            this.colQtyINAfter.OptionsColumn.AllowEdit = false;
            this.colQtyINAfter.Width = 70;
            // 
            // colQtyOUTAfter
            // 
            this.colQtyOUTAfter.Caption = "Qty Out After Count";
            this.colQtyOUTAfter.DisplayFormat.FormatString = "{0:N2}";
            this.colQtyOUTAfter.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colQtyOUTAfter.FieldName = "QtyOUTAfter";
            this.colQtyOUTAfter.Name = "colQtyOUTAfter";
            this.colQtyOUTAfter.OptionsColumn.AllowEdit = false;
            this.colQtyOUTAfter.Width = 70;
            // 
            // colQtyConsINAfter
            // 
            this.colQtyConsINAfter.Caption = "Cons In After Count";
            this.colQtyConsINAfter.DisplayFormat.FormatString = "{0:N2}";
            this.colQtyConsINAfter.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colQtyConsINAfter.FieldName = "QtyConsINAfter";
            this.colQtyConsINAfter.Name = "colQtyConsINAfter";
            this.colQtyConsINAfter.OptionsColumn.AllowEdit = false;
            this.colQtyConsINAfter.Width = 70;
            // 
            // colQtyConsOUTAfter
            // 
            this.colQtyConsOUTAfter.Caption = "Cons Out After Count";
            this.colQtyConsOUTAfter.DisplayFormat.FormatString = "{0:N2}";
            this.colQtyConsOUTAfter.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colQtyConsOUTAfter.FieldName = "QtyConsOUTAfter";
            this.colQtyConsOUTAfter.Name = "colQtyConsOUTAfter";
            this.colQtyConsOUTAfter.OptionsColumn.AllowEdit = false;
            this.colQtyConsOUTAfter.Width = 70;
            // 
            // colColour
            // 
            this.colColour.Caption = "Colour";
            this.colColour.FieldName = "Colour";
            this.colColour.Name = "colColour";
            this.colColour.OptionsColumn.AllowEdit = false;
            this.colColour.Width = 60;
            // 
            // colSize
            // 
            this.colSize.Caption = "Size";
            this.colSize.FieldName = "Size";
            this.colSize.Name = "colSize";
            this.colSize.OptionsColumn.AllowEdit = false;
            this.colSize.Width = 60;
            // 
            // colAliasItemcode
            // 
            this.colAliasItemcode.Caption = "Alias Of";
            this.colAliasItemcode.FieldName = "AliasItemcode";
            this.colAliasItemcode.Name = "colAliasItemcode";
            this.colAliasItemcode.OptionsColumn.AllowEdit = false;
            this.colAliasItemcode.Width = 100;
            // 
            // colStocktakePeriod1
            // 
            this.colStocktakePeriod1.Caption = "Sheet";
            this.colStocktakePeriod1.FieldName = "StocktakePeriod1";
            this.colStocktakePeriod1.Name = "colStocktakePeriod1";
            this.colStocktakePeriod1.OptionsColumn.AllowEdit = false;
            this.colStocktakePeriod1.Width = 60;
            // 
            // bbtnInventory
            // 
            this.bbtnInventory.AutoHeight = false;
            this.bbtnInventory.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.bbtnInventory.Name = "bbtnInventory";
            this.bbtnInventory.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.bbtnInventory_ButtonClick);
            // 
            // panelControl7
            // 
            this.panelControl7.Controls.Add(this.rgAUF);
            this.panelControl7.Controls.Add(this.rgACZ);
            this.panelControl7.Controls.Add(this.rgConsFilter);
            this.panelControl7.Controls.Add(this.labelControl10);
            this.panelControl7.Controls.Add(this.labelControl11);
            this.panelControl7.Controls.Add(this.txtSelValue);
            this.panelControl7.Controls.Add(this.labelControl12);
            this.panelControl7.Controls.Add(this.txtSelCountValue);
            this.panelControl7.Controls.Add(this.labelControl9);
            this.panelControl7.Controls.Add(this.txtSelVariance);
            this.panelControl7.Controls.Add(this.pgpProcessStock);
            this.panelControl7.Controls.Add(this.btnRefreshSelectedItems);
            this.panelControl7.Controls.Add(this.btnRemoveDuplicates);
            this.panelControl7.Controls.Add(this.btnUnfinalize);
            this.panelControl7.Controls.Add(this.btnFinalize);
            this.panelControl7.Controls.Add(this.btnPrint);
            this.panelControl7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl7.Location = new System.Drawing.Point(0, 442);
            this.panelControl7.Name = "panelControl7";
            this.panelControl7.Size = new System.Drawing.Size(1244, 66);
            this.panelControl7.TabIndex = 1;
            // 
            // rgAUF
            // 
            this.rgAUF.Location = new System.Drawing.Point(4, 4);
            this.rgAUF.Name = "rgAUF";
            this.rgAUF.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "All lines"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Unfinalized"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Finalized")});
            this.rgAUF.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
            this.rgAUF.SelectedIndex = 0;
            this.rgAUF.Size = new System.Drawing.Size(250, 26);
            this.rgAUF.TabIndex = 0;
            this.rgAUF.SelectedIndexChanged += new System.EventHandler(this.rgAUF_SelectedIndexChanged);
            // 
            // rgACZ
            // 
            this.rgACZ.Location = new System.Drawing.Point(258, 4);
            this.rgACZ.Name = "rgACZ";
            this.rgACZ.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "All"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "No variance"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Variance only"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Counted only"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Not counted")});
            this.rgACZ.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
            this.rgACZ.SelectedIndex = 0;
            this.rgACZ.Size = new System.Drawing.Size(470, 26);
            this.rgACZ.TabIndex = 1;
            this.rgACZ.SelectedIndexChanged += new System.EventHandler(this.rgACZ_SelectedIndexChanged);
            // 
            // rgConsFilter
            // 
            this.rgConsFilter.Location = new System.Drawing.Point(732, 4);
            this.rgConsFilter.Name = "rgConsFilter";
            this.rgConsFilter.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Own stock"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Consignment"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Own and consignment")});
            this.rgConsFilter.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
            this.rgConsFilter.SelectedIndex = 2;
            this.rgConsFilter.Size = new System.Drawing.Size(350, 26);
            this.rgConsFilter.TabIndex = 2;
            this.rgConsFilter.SelectedIndexChanged += new System.EventHandler(this.rgConsFilter_SelectedIndexChanged);
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(8, 40);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(70, 13);
            this.labelControl10.TabIndex = 3;
            this.labelControl10.Text = "Lines shown:";
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(82, 40);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(30, 13);
            this.labelControl11.TabIndex = 4;
            this.labelControl11.Text = "Value";
            // 
            // txtSelValue
            // 
            this.txtSelValue.Location = new System.Drawing.Point(115, 37);
            this.txtSelValue.Name = "txtSelValue";
            this.txtSelValue.Properties.ReadOnly = true;
            this.txtSelValue.Size = new System.Drawing.Size(100, 20);
            this.txtSelValue.TabIndex = 5;
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(225, 40);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(45, 13);
            this.labelControl12.TabIndex = 6;
            this.labelControl12.Text = "Counted";
            // 
            // txtSelCountValue
            // 
            this.txtSelCountValue.Location = new System.Drawing.Point(275, 37);
            this.txtSelCountValue.Name = "txtSelCountValue";
            this.txtSelCountValue.Properties.ReadOnly = true;
            this.txtSelCountValue.Size = new System.Drawing.Size(100, 20);
            this.txtSelCountValue.TabIndex = 7;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(385, 40);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(45, 13);
            this.labelControl9.TabIndex = 8;
            this.labelControl9.Text = "Variance";
            // 
            // txtSelVariance
            // 
            this.txtSelVariance.Location = new System.Drawing.Point(435, 37);
            this.txtSelVariance.Name = "txtSelVariance";
            this.txtSelVariance.Properties.ReadOnly = true;
            this.txtSelVariance.Size = new System.Drawing.Size(100, 20);
            this.txtSelVariance.TabIndex = 9;
            // 
            // pgpProcessStock
            // 
            this.pgpProcessStock.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pgpProcessStock.Appearance.Options.UseBackColor = true;
            this.pgpProcessStock.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pgpProcessStock.Description = "Processing count lines ...";
            this.pgpProcessStock.Location = new System.Drawing.Point(545, 32);
            this.pgpProcessStock.Name = "pgpProcessStock";
            this.pgpProcessStock.Size = new System.Drawing.Size(170, 30);
            this.pgpProcessStock.TabIndex = 10;
            this.pgpProcessStock.Visible = false;
            // 
            // btnRefreshSelectedItems
            // 
            this.btnRefreshSelectedItems.Location = new System.Drawing.Point(720, 36);
            this.btnRefreshSelectedItems.Name = "btnRefreshSelectedItems";
            this.btnRefreshSelectedItems.Size = new System.Drawing.Size(145, 24);
            this.btnRefreshSelectedItems.TabIndex = 11;
            this.btnRefreshSelectedItems.Text = "Refresh On Hand (ticked)";
            this.btnRefreshSelectedItems.Click += new System.EventHandler(this.btnRefreshSelectedItems_Click);
            // 
            // btnRemoveDuplicates
            // 
            this.btnRemoveDuplicates.Location = new System.Drawing.Point(870, 36);
            this.btnRemoveDuplicates.Name = "btnRemoveDuplicates";
            this.btnRemoveDuplicates.Size = new System.Drawing.Size(115, 24);
            this.btnRemoveDuplicates.TabIndex = 12;
            this.btnRemoveDuplicates.Text = "Remove Duplicates";
            this.btnRemoveDuplicates.Click += new System.EventHandler(this.btnRemoveDuplicates_Click);
            // 
            // btnUnfinalize
            // 
            this.btnUnfinalize.Location = new System.Drawing.Point(990, 36);
            this.btnUnfinalize.Name = "btnUnfinalize";
            this.btnUnfinalize.Size = new System.Drawing.Size(80, 24);
            this.btnUnfinalize.TabIndex = 13;
            this.btnUnfinalize.Text = "Unfinalize";
            this.btnUnfinalize.Visible = false;
            this.btnUnfinalize.Click += new System.EventHandler(this.btnUnfinalize_Click);
            // 
            // btnFinalize
            // 
            this.btnFinalize.Enabled = false;
            this.btnFinalize.Location = new System.Drawing.Point(1075, 36);
            this.btnFinalize.Name = "btnFinalize";
            this.btnFinalize.Size = new System.Drawing.Size(80, 24);
            this.btnFinalize.TabIndex = 14;
            this.btnFinalize.Text = "Finalize";
            this.btnFinalize.Click += new System.EventHandler(this.btnFinalize_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(1160, 36);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(78, 24);
            this.btnPrint.TabIndex = 15;
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.gridControl2);
            this.xtraTabPage2.Controls.Add(this.panelControl9);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(1244, 508);
            this.xtraTabPage2.Text = "Not Counted";
            // 
            // gridControl2
            // 
            this.gridControl2.DataSource = this.bsStocktakeNotCounted;
            this.gridControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl2.Location = new System.Drawing.Point(0, 0);
            this.gridControl2.MainView = this.gvNotCounted;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.bbtnViewNotCountedItem,
            this.repositoryItemImageComboBox1});
            this.gridControl2.Size = new System.Drawing.Size(1244, 472);
            this.gridControl2.TabIndex = 0;
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvNotCounted});
            // 
            // gvNotCounted
            // 
            this.gvNotCounted.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn42,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.colOH,
            this.colCOH,
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8,
            this.gridColumn9,
            this.gridColumn38,
            this.gridColumn39,
            this.colSetToZero,
            this.gridColumn40,
            this.gridColumn19,
            this.gridColumn20,
            this.gridColumn21,
            this.gridColumn29,
            this.gridColumn15,
            this.gridColumn16,
            this.gridColumn18,
            this.gridColumn30,
            this.gridColumn31,
            this.gridColumn37});
            this.gvNotCounted.GridControl = this.gridControl2;
            this.gvNotCounted.Name = "gvNotCounted";
            this.gvNotCounted.OptionsSelection.CheckBoxSelectorColumnWidth = 25;
            this.gvNotCounted.OptionsSelection.MultiSelect = true;
            this.gvNotCounted.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gvNotCounted.OptionsView.ColumnAutoWidth = false;
            this.gvNotCounted.OptionsView.ShowGroupPanel = false;
            this.gvNotCounted.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gvNotCounted_RowClick);
            this.gvNotCounted.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gvNotCounted_RowCellClick);
            this.gvNotCounted.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvNotCounted_FocusedRowChanged);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "ID";
            this.gridColumn1.FieldName = "ID";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            this.gridColumn1.Width = 50;
            // 
            // gridColumn42
            // 
            this.gridColumn42.Caption = "Sheet ID";
            this.gridColumn42.FieldName = "STPeriodID";
            this.gridColumn42.Name = "gridColumn42";
            this.gridColumn42.OptionsColumn.AllowEdit = false;
            this.gridColumn42.Width = 60;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Part Number";
            this.gridColumn2.ColumnEdit = this.bbtnViewNotCountedItem;
            this.gridColumn2.FieldName = "PartNumber";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.ReadOnly = true;
            this.gridColumn2.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 0;
            this.gridColumn2.Width = 120;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Description";
            this.gridColumn3.FieldName = "Description";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 1;
            this.gridColumn3.Width = 220;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Barcode";
            this.gridColumn4.FieldName = "Barcode";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.OptionsColumn.AllowEdit = false;
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 2;
            this.gridColumn4.Width = 100;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Warehouse";
            this.gridColumn5.FieldName = "Warehouse";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsColumn.AllowEdit = false;
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 3;
            this.gridColumn5.Width = 80;
            // 
            // colOH
            // 
            this.colOH.Caption = "On Hand";
            this.colOH.DisplayFormat.FormatString = "{0:N2}";
            this.colOH.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colOH.FieldName = "OnHandQty";
            this.colOH.Name = "colOH";
            this.colOH.OptionsColumn.AllowEdit = false;
            this.colOH.Visible = true;
            this.colOH.VisibleIndex = 4;
            this.colOH.Width = 60;
            // 
            // colCOH
            // 
            this.colCOH.Caption = "Cons On Hand";
            this.colCOH.DisplayFormat.FormatString = "{0:N2}";
            this.colCOH.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colCOH.FieldName = "ConsOnHandQty";
            this.colCOH.Name = "colCOH";
            this.colCOH.OptionsColumn.AllowEdit = false;
            this.colCOH.Visible = true;
            this.colCOH.VisibleIndex = 5;
            this.colCOH.Width = 70;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Std Cost";
            this.gridColumn6.DisplayFormat.FormatString = "{0:N2}";
            this.gridColumn6.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn6.FieldName = "StandardCost";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.OptionsColumn.AllowEdit = false;
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 6;
            this.gridColumn6.Width = 70;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "Last Cost";
            this.gridColumn7.DisplayFormat.FormatString = "{0:N2}";
            this.gridColumn7.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn7.FieldName = "LastReceivedCost";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.OptionsColumn.AllowEdit = false;
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 7;
            this.gridColumn7.Width = 70;
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "Total Cost";
            this.gridColumn8.DisplayFormat.FormatString = "{0:N2}";
            this.gridColumn8.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn8.FieldName = "TotalCost";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.OptionsColumn.AllowEdit = false;
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 8;
            this.gridColumn8.Width = 80;
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "Total Cons Cost";
            this.gridColumn9.DisplayFormat.FormatString = "{0:N2}";
            this.gridColumn9.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn9.FieldName = "TotalCostCons";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.OptionsColumn.AllowEdit = false;
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 9;
            this.gridColumn9.Width = 80;
            // 
            // gridColumn38
            // 
            this.gridColumn38.Caption = "Last Action Date";
            this.gridColumn38.DisplayFormat.FormatString = "d";
            this.gridColumn38.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumn38.FieldName = "LastActionDate";
            this.gridColumn38.Name = "gridColumn38";
            this.gridColumn38.OptionsColumn.AllowEdit = false;
            this.gridColumn38.Visible = true;
            this.gridColumn38.VisibleIndex = 10;
            this.gridColumn38.Width = 90;
            // 
            // gridColumn39
            // 
            this.gridColumn39.Caption = "Warning";
            this.gridColumn39.FieldName = "Warning";
            this.gridColumn39.Name = "gridColumn39";
            this.gridColumn39.OptionsColumn.AllowEdit = false;
            this.gridColumn39.Visible = true;
            this.gridColumn39.VisibleIndex = 11;
            this.gridColumn39.Width = 55;
            // 
            // colSetToZero
            // 
            this.colSetToZero.Caption = "Set To Zero";
            this.colSetToZero.FieldName = "SetToZero";
            this.colSetToZero.Name = "colSetToZero";
            this.colSetToZero.OptionsColumn.AllowEdit = false;
            this.colSetToZero.Visible = true;
            this.colSetToZero.VisibleIndex = 12;
            this.colSetToZero.Width = 60;
            // 
            // gridColumn40
            // 
            this.gridColumn40.Caption = "Sheet Finalized";
            this.gridColumn40.FieldName = "CSheetFinalized";
            this.gridColumn40.Name = "gridColumn40";
            this.gridColumn40.OptionsColumn.AllowEdit = false;
            this.gridColumn40.Visible = true;
            this.gridColumn40.VisibleIndex = 13;
            this.gridColumn40.Width = 60;
            // 
            // gridColumn19
            // 
            this.gridColumn19.Caption = "Serial";
            this.gridColumn19.FieldName = "IsSerialItem";
            this.gridColumn19.Name = "gridColumn19";
            this.gridColumn19.OptionsColumn.AllowEdit = false;
            this.gridColumn19.Visible = true;
            this.gridColumn19.VisibleIndex = 14;
            this.gridColumn19.Width = 45;
            // 
            // gridColumn20
            // 
            this.gridColumn20.Caption = "Serial Number";
            this.gridColumn20.FieldName = "SerialNumber";
            this.gridColumn20.Name = "gridColumn20";
            this.gridColumn20.OptionsColumn.AllowEdit = false;
            this.gridColumn20.Visible = true;
            this.gridColumn20.VisibleIndex = 15;
            this.gridColumn20.Width = 110;
            // 
            // gridColumn21
            // 
            this.gridColumn21.Caption = "Serial Status";
            this.gridColumn21.FieldName = "SerialStatus";
            this.gridColumn21.Name = "gridColumn21";
            this.gridColumn21.OptionsColumn.AllowEdit = false;
            this.gridColumn21.Visible = true;
            this.gridColumn21.VisibleIndex = 16;
            this.gridColumn21.Width = 80;
            // 
            // gridColumn29
            // 
            this.gridColumn29.Caption = "Alias";
            this.gridColumn29.FieldName = "IsAlias";
            this.gridColumn29.Name = "gridColumn29";
            this.gridColumn29.OptionsColumn.AllowEdit = false;
            this.gridColumn29.Visible = true;
            this.gridColumn29.VisibleIndex = 17;
            this.gridColumn29.Width = 45;
            // 
            // gridColumn15
            // 
            this.gridColumn15.Caption = "Group";
            this.gridColumn15.FieldName = "InvGroup";
            this.gridColumn15.Name = "gridColumn15";
            this.gridColumn15.OptionsColumn.AllowEdit = false;
            this.gridColumn15.Visible = true;
            this.gridColumn15.VisibleIndex = 18;
            this.gridColumn15.Width = 80;
            // 
            // gridColumn16
            // 
            this.gridColumn16.Caption = "Type";
            this.gridColumn16.FieldName = "InvType";
            this.gridColumn16.Name = "gridColumn16";
            this.gridColumn16.OptionsColumn.AllowEdit = false;
            this.gridColumn16.Visible = true;
            this.gridColumn16.VisibleIndex = 19;
            this.gridColumn16.Width = 80;
            // 
            // gridColumn18
            // 
            this.gridColumn18.Caption = "Brand";
            this.gridColumn18.FieldName = "InvBrand";
            this.gridColumn18.Name = "gridColumn18";
            this.gridColumn18.OptionsColumn.AllowEdit = false;
            this.gridColumn18.Visible = true;
            this.gridColumn18.VisibleIndex = 20;
            this.gridColumn18.Width = 80;
            // 
            // gridColumn30
            // 
            this.gridColumn30.Caption = "Colour";
            this.gridColumn30.FieldName = "Colour";
            this.gridColumn30.Name = "gridColumn30";
            this.gridColumn30.OptionsColumn.AllowEdit = false;
            this.gridColumn30.Width = 60;
            // 
            // gridColumn31
            // 
            this.gridColumn31.Caption = "Size";
            this.gridColumn31.FieldName = "Size";
            this.gridColumn31.Name = "gridColumn31";
            this.gridColumn31.OptionsColumn.AllowEdit = false;
            this.gridColumn31.Width = 60;
            // 
            // gridColumn37
            // 
            this.gridColumn37.Caption = "Alias Of";
            this.gridColumn37.FieldName = "AliasItemcode";
            this.gridColumn37.Name = "gridColumn37";
            this.gridColumn37.OptionsColumn.AllowEdit = false;
            this.gridColumn37.Width = 100;
            // 
            // bbtnViewNotCountedItem
            // 
            this.bbtnViewNotCountedItem.AutoHeight = false;
            this.bbtnViewNotCountedItem.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.bbtnViewNotCountedItem.Name = "bbtnViewNotCountedItem";
            this.bbtnViewNotCountedItem.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.bbtnViewNotCountedItem_ButtonClick);
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // panelControl9
            // 
            this.panelControl9.Controls.Add(this.rgNotCountedFilter);
            this.panelControl9.Controls.Add(this.rgWarningFilter);
            this.panelControl9.Controls.Add(this.pgpNotCounted);
            this.panelControl9.Controls.Add(this.btnRefreshQueue);
            this.panelControl9.Controls.Add(this.btnSetToZero);
            this.panelControl9.Controls.Add(this.btnPrintNotCounted);
            this.panelControl9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl9.Location = new System.Drawing.Point(0, 472);
            this.panelControl9.Name = "panelControl9";
            this.panelControl9.Size = new System.Drawing.Size(1244, 36);
            this.panelControl9.TabIndex = 1;
            // 
            // rgNotCountedFilter
            // 
            this.rgNotCountedFilter.Location = new System.Drawing.Point(4, 5);
            this.rgNotCountedFilter.Name = "rgNotCountedFilter";
            this.rgNotCountedFilter.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "All"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Set to zero"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Not set to zero")});
            this.rgNotCountedFilter.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
            this.rgNotCountedFilter.SelectedIndex = 0;
            this.rgNotCountedFilter.Size = new System.Drawing.Size(300, 26);
            this.rgNotCountedFilter.TabIndex = 0;
            this.rgNotCountedFilter.SelectedIndexChanged += new System.EventHandler(this.rgNotCountedFilter_SelectedIndexChanged);
            // 
            // rgWarningFilter
            // 
            this.rgWarningFilter.Location = new System.Drawing.Point(310, 5);
            this.rgWarningFilter.Name = "rgWarningFilter";
            this.rgWarningFilter.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "All"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "With warning"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "No warning")});
            this.rgWarningFilter.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
            this.rgWarningFilter.SelectedIndex = 0;
            this.rgWarningFilter.Size = new System.Drawing.Size(300, 26);
            this.rgWarningFilter.TabIndex = 1;
            this.rgWarningFilter.SelectedIndexChanged += new System.EventHandler(this.rgWarningFilter_SelectedIndexChanged);
            // 
            // pgpNotCounted
            // 
            this.pgpNotCounted.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pgpNotCounted.Appearance.Options.UseBackColor = true;
            this.pgpNotCounted.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pgpNotCounted.Description = "Working on the not counted list ...";
            this.pgpNotCounted.Location = new System.Drawing.Point(620, 3);
            this.pgpNotCounted.Name = "pgpNotCounted";
            this.pgpNotCounted.Size = new System.Drawing.Size(200, 30);
            this.pgpNotCounted.TabIndex = 2;
            this.pgpNotCounted.Visible = false;
            // 
            // btnRefreshQueue
            // 
            this.btnRefreshQueue.Location = new System.Drawing.Point(830, 6);
            this.btnRefreshQueue.Name = "btnRefreshQueue";
            this.btnRefreshQueue.Size = new System.Drawing.Size(150, 24);
            this.btnRefreshQueue.TabIndex = 3;
            this.btnRefreshQueue.Text = "Refresh Not Counted List";
            this.btnRefreshQueue.Click += new System.EventHandler(this.btnRefreshQueue_Click);
            // 
            // btnSetToZero
            // 
            this.btnSetToZero.Location = new System.Drawing.Point(985, 6);
            this.btnSetToZero.Name = "btnSetToZero";
            this.btnSetToZero.Size = new System.Drawing.Size(170, 24);
            this.btnSetToZero.TabIndex = 4;
            this.btnSetToZero.Text = "Set Ticked On Hand to Zero";
            this.btnSetToZero.Click += new System.EventHandler(this.btnSetToZero_Click);
            // 
            // btnPrintNotCounted
            // 
            this.btnPrintNotCounted.Location = new System.Drawing.Point(1160, 6);
            this.btnPrintNotCounted.Name = "btnPrintNotCounted";
            this.btnPrintNotCounted.Size = new System.Drawing.Size(78, 24);
            this.btnPrintNotCounted.TabIndex = 5;
            this.btnPrintNotCounted.Text = "Print";
            this.btnPrintNotCounted.Click += new System.EventHandler(this.btnPrintNotCounted_Click);
            // 
            // pnlCountPanel
            // 
            this.pnlCountPanel.Controls.Add(this.panelControl4);
            this.pnlCountPanel.Controls.Add(this.groupControl2);
            this.pnlCountPanel.Controls.Add(this.groupControl1);
            this.pnlCountPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCountPanel.Location = new System.Drawing.Point(0, 600);
            this.pnlCountPanel.Name = "pnlCountPanel";
            this.pnlCountPanel.Size = new System.Drawing.Size(1250, 70);
            this.pnlCountPanel.TabIndex = 2;
            // 
            // groupControl1
            // 
            this.groupControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControl1.Controls.Add(this.rgOptions);
            this.groupControl1.Controls.Add(this.chkRecount);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupControl1.Location = new System.Drawing.Point(2, 2);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(95, 66);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Count";
            // 
            // rgOptions
            // 
            this.rgOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rgOptions.Location = new System.Drawing.Point(0, 0);
            this.rgOptions.Name = "rgOptions";
            this.rgOptions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgOptions.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "1st count"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "2nd count")});
            this.rgOptions.SelectedIndex = 0;
            this.rgOptions.Size = new System.Drawing.Size(95, 66);
            this.rgOptions.TabIndex = 0;
            this.rgOptions.SelectedIndexChanged += new System.EventHandler(this.rgOptions_SelectedIndexChanged);
            // 
            // chkRecount
            // 
            this.chkRecount.Location = new System.Drawing.Point(0, 44);
            this.chkRecount.Name = "chkRecount";
            this.chkRecount.Properties.Caption = "Recount";
            this.chkRecount.Size = new System.Drawing.Size(90, 19);
            this.chkRecount.TabIndex = 1;
            this.chkRecount.Visible = false;
            // 
            // groupControl2
            // 
            this.groupControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControl2.Controls.Add(this.rgAM);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupControl2.Location = new System.Drawing.Point(97, 2);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.ShowCaption = false;
            this.groupControl2.Size = new System.Drawing.Size(85, 66);
            this.groupControl2.TabIndex = 1;
            this.groupControl2.Text = "Mode";
            // 
            // rgAM
            // 
            this.rgAM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rgAM.Location = new System.Drawing.Point(0, 0);
            this.rgAM.Name = "rgAM";
            this.rgAM.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgAM.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Auto"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Manual")});
            this.rgAM.SelectedIndex = 0;
            this.rgAM.Size = new System.Drawing.Size(85, 66);
            this.rgAM.TabIndex = 0;
            this.rgAM.SelectedIndexChanged += new System.EventHandler(this.rgAM_SelectedIndexChanged);
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.labelControl7);
            this.panelControl4.Controls.Add(this.cmbWareHouse);
            this.panelControl4.Controls.Add(this.labelControl4);
            this.panelControl4.Controls.Add(this.txtLocation);
            this.panelControl4.Controls.Add(this.seManualAdjust);
            this.panelControl4.Controls.Add(this.btnAddStock);
            this.panelControl4.Controls.Add(this.panelControl5);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl4.Location = new System.Drawing.Point(182, 2);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(1066, 66);
            this.panelControl4.TabIndex = 2;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(8, 9);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(55, 13);
            this.labelControl7.TabIndex = 0;
            this.labelControl7.Text = "Warehouse";
            // 
            // cmbWareHouse
            // 
            this.cmbWareHouse.Location = new System.Drawing.Point(70, 6);
            this.cmbWareHouse.Name = "cmbWareHouse";
            this.cmbWareHouse.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbWareHouse.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbWareHouse.Size = new System.Drawing.Size(150, 20);
            this.cmbWareHouse.TabIndex = 1;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(235, 9);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(15, 13);
            this.labelControl4.TabIndex = 2;
            this.labelControl4.Text = "Bin";
            // 
            // txtLocation
            // 
            this.txtLocation.Location = new System.Drawing.Point(258, 6);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.Properties.MaxLength = 30;
            this.txtLocation.Size = new System.Drawing.Size(150, 20);
            this.txtLocation.TabIndex = 3;
            // 
            // seManualAdjust
            // 
            this.seManualAdjust.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seManualAdjust.Location = new System.Drawing.Point(420, 6);
            this.seManualAdjust.Name = "seManualAdjust";
            this.seManualAdjust.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.seManualAdjust.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seManualAdjust.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.seManualAdjust.Properties.MinValue = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.seManualAdjust.Size = new System.Drawing.Size(70, 20);
            this.seManualAdjust.TabIndex = 4;
            this.seManualAdjust.Visible = false;
            // 
            // btnAddStock
            // 
            this.btnAddStock.Enabled = false;
            this.btnAddStock.Location = new System.Drawing.Point(496, 5);
            this.btnAddStock.Name = "btnAddStock";
            this.btnAddStock.Size = new System.Drawing.Size(90, 22);
            this.btnAddStock.TabIndex = 5;
            this.btnAddStock.Text = "Add Count";
            this.btnAddStock.Visible = false;
            this.btnAddStock.Click += new System.EventHandler(this.btnAddStock_Click);
            // 
            // panelControl5
            // 
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.pnlScanLine);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl5.Location = new System.Drawing.Point(0, 33);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(1066, 33);
            this.panelControl5.TabIndex = 6;
            // 
            // pnlScanLine
            // 
            this.pnlScanLine.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlScanLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlScanLine.Location = new System.Drawing.Point(0, 0);
            this.pnlScanLine.Name = "pnlScanLine";
            this.pnlScanLine.Size = new System.Drawing.Size(1066, 33);
            this.pnlScanLine.TabIndex = 0;
            this.pnlScanLine.Visible = false;
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.btnClose);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(0, 670);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(1250, 30);
            this.panelControl2.TabIndex = 3;
            // 
            // btnClose
            // 
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnClose.Location = new System.Drawing.Point(2, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 26);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pmST
            // 
            this.pmST.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbtnRefresh),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbtnUnfinalize),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbtnRemoveSelectedRow)});
            this.pmST.Manager = this.barManager1;
            this.pmST.Name = "pmST";
            // 
            // bbtnRemoveSelectedRow
            // 
            this.bbtnRemoveSelectedRow.Caption = "Delete Line";
            this.bbtnRemoveSelectedRow.Id = 0;
            this.bbtnRemoveSelectedRow.Name = "bbtnRemoveSelectedRow";
            this.bbtnRemoveSelectedRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnRemoveSelectedRow_ItemClick);
            // 
            // bbtnUnfinalize
            // 
            this.bbtnUnfinalize.Caption = "Unfinalize Line";
            this.bbtnUnfinalize.Id = 1;
            this.bbtnUnfinalize.Name = "bbtnUnfinalize";
            this.bbtnUnfinalize.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnUnfinalize_ItemClick);
            // 
            // bbtnRefresh
            // 
            this.bbtnRefresh.Caption = "Refresh On Hand";
            this.bbtnRefresh.Id = 2;
            this.bbtnRefresh.Name = "bbtnRefresh";
            this.bbtnRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnRefresh_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbtnRemoveSelectedRow,
            this.bbtnUnfinalize,
            this.bbtnRefresh});
            this.barManager1.MaxItemId = 3;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1250, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 700);
            this.barDockControlBottom.Size = new System.Drawing.Size(1250, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 700);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1250, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 700);
            // 
            // bgwFinalize
            // 
            this.bgwFinalize.WorkerReportsProgress = true;
            this.bgwFinalize.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwFinalize_DoWork);
            this.bgwFinalize.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwFinalize_ProgressChanged);
            this.bgwFinalize.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwFinalize_RunWorkerCompleted);
            // 
            // bgwUnfinalize
            // 
            this.bgwUnfinalize.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwUnfinalize_DoWork);
            this.bgwUnfinalize.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwUnfinalize_RunWorkerCompleted);
            // 
            // bgwGetNotCounted
            // 
            this.bgwGetNotCounted.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwGetNotCounted_DoWork);
            this.bgwGetNotCounted.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwGetNotCounted_RunWorkerCompleted);
            // 
            // bgwSetToZero
            // 
            this.bgwSetToZero.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwSetToZero_DoWork);
            this.bgwSetToZero.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwSetToZero_RunWorkerCompleted);
            // 
            // frmStocktake
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1250, 700);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.pnlCountPanel);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "frmStocktake";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Count Sheet";
            this.Load += new System.EventHandler(this.frmStocktake_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bsStocktakePeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStockTake)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStocktakeNotCounted)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlInventory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            this.panelControl6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCountedValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFinalized.Properties)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCountSheet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bbtnInventory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
            this.panelControl7.ResumeLayout(false);
            this.panelControl7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgAUF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgACZ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgConsFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSelValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSelCountValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSelVariance.Properties)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvNotCounted)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bbtnViewNotCountedItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl9)).EndInit();
            this.panelControl9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgNotCountedFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgWarningFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCountPanel)).EndInit();
            this.pnlCountPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgOptions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRecount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgAM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbWareHouse.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seManualAdjust.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlScanLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pmST)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
