namespace QuateLin
{
    partial class frmMainSTD
    {
        /// <summary>
        ///   Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///   Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvCountSheets = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSheetId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWarehouse = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBrand = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheetValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheetAfter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheetVariance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheetProcessed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheetFinalized = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFinalizedBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.bbiOpenPeriod = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPeriods = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCountSheet = new DevExpress.XtraBars.BarButtonItem();
            this.bbiScanQueue = new DevExpress.XtraBars.BarButtonItem();
            this.bbiFindItem = new DevExpress.XtraBars.BarButtonItem();
            this.bbiRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.bciOpenPeriods = new DevExpress.XtraBars.BarCheckItem();
            this.bciFinalizedPeriods = new DevExpress.XtraBars.BarCheckItem();
            this.bciAllPeriods = new DevExpress.XtraBars.BarCheckItem();
            this.bbiAnalyse = new DevExpress.XtraBars.BarButtonItem();
            this.bbiDuplicates = new DevExpress.XtraBars.BarButtonItem();
            this.bbiBins = new DevExpress.XtraBars.BarButtonItem();
            this.bbiManual = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPrintList = new DevExpress.XtraBars.BarButtonItem();
            this.bbiExport = new DevExpress.XtraBars.BarButtonItem();
            this.bbiClose = new DevExpress.XtraBars.BarButtonItem();
            this.bsiCount = new DevExpress.XtraBars.BarStaticItem();
            this.ribbonPageStocktake = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageTools = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.rpgPeriod = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgCount = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgView = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgAnalyse = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgSetup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgOutput = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgClose = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.rpgToolsClose = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.cboState = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cboBranch = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dteFrom = new DevExpress.XtraEditors.DateEdit();
            this.dteTo = new DevExpress.XtraEditors.DateEdit();
            this.btnSearch = new DevExpress.XtraEditors.ButtonEdit();
            this.grdPeriods = new DevExpress.XtraGrid.GridControl();
            this.gvPeriods = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colMasterId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPeriod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBranch = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFrom = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colScanQueue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheets = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheetsProcessed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheetsFinalized = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStockValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCountValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCountVariance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValueAfter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVariance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOnHandQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCountQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNotCountedOwn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNotCountedCons = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFinalized = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgFilter = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciState = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciBranch = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciFrom = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciTo = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciSearch = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciPeriods = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.gvCountSheets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboState.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBranch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPeriods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPeriods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBranch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPeriods)).BeginInit();
            this.SuspendLayout();
            //
            // gvCountSheets
            //
            this.gvCountSheets.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSheetId,
            this.colWarehouse,
            this.colGroup,
            this.colType,
            this.colBrand,
            this.colSheetValue,
            this.colSheetAfter,
            this.colSheetVariance,
            this.colSheetProcessed,
            this.colSheetFinalized,
            this.colFinalizedBy});
            this.gvCountSheets.GridControl = this.grdPeriods;
            this.gvCountSheets.Name = "gvCountSheets";
            this.gvCountSheets.OptionsBehavior.Editable = false;
            this.gvCountSheets.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvCountSheets.OptionsView.ColumnAutoWidth = false;
            this.gvCountSheets.OptionsView.ShowGroupPanel = false;
            this.gvCountSheets.ViewCaption = "Count sheets";
            this.gvCountSheets.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvCountSheets_RowCellStyle);
            this.gvCountSheets.DoubleClick += new System.EventHandler(this.gvCountSheets_DoubleClick);
            //
            // colSheetId
            //
            this.colSheetId.Caption = "Sheet";
            this.colSheetId.FieldName = "ID";
            this.colSheetId.Name = "colSheetId";
            this.colSheetId.Visible = true;
            this.colSheetId.VisibleIndex = 0;
            this.colSheetId.Width = 55;
            //
            // colWarehouse
            //
            this.colWarehouse.Caption = "Warehouse";
            this.colWarehouse.FieldName = "Warehouse";
            this.colWarehouse.Name = "colWarehouse";
            this.colWarehouse.Visible = true;
            this.colWarehouse.VisibleIndex = 1;
            this.colWarehouse.Width = 90;
            //
            // colGroup
            //
            this.colGroup.Caption = "Group";
            this.colGroup.FieldName = "InvGroup";
            this.colGroup.Name = "colGroup";
            this.colGroup.Visible = true;
            this.colGroup.VisibleIndex = 2;
            this.colGroup.Width = 130;
            //
            // colType
            //
            this.colType.Caption = "Type";
            this.colType.FieldName = "InvType";
            this.colType.Name = "colType";
            this.colType.Visible = true;
            this.colType.VisibleIndex = 3;
            this.colType.Width = 130;
            //
            // colBrand
            //
            this.colBrand.Caption = "Brand";
            this.colBrand.FieldName = "InvBrand";
            this.colBrand.Name = "colBrand";
            this.colBrand.Visible = true;
            this.colBrand.VisibleIndex = 4;
            this.colBrand.Width = 130;
            //
            // colSheetValue
            //
            this.colSheetValue.Caption = "Stock value";
            this.colSheetValue.DisplayFormat.FormatString = "n2";
            this.colSheetValue.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colSheetValue.FieldName = "TotalValue";
            this.colSheetValue.Name = "colSheetValue";
            this.colSheetValue.Visible = true;
            this.colSheetValue.VisibleIndex = 5;
            this.colSheetValue.Width = 115;
            //
            // colSheetAfter
            //
            this.colSheetAfter.Caption = "Value after count";
            this.colSheetAfter.DisplayFormat.FormatString = "n2";
            this.colSheetAfter.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colSheetAfter.FieldName = "ValueAfterCount";
            this.colSheetAfter.Name = "colSheetAfter";
            this.colSheetAfter.Visible = true;
            this.colSheetAfter.VisibleIndex = 6;
            this.colSheetAfter.Width = 115;
            //
            // colSheetVariance
            //
            this.colSheetVariance.Caption = "Variance";
            this.colSheetVariance.DisplayFormat.FormatString = "n2";
            this.colSheetVariance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colSheetVariance.FieldName = "Variance";
            this.colSheetVariance.Name = "colSheetVariance";
            this.colSheetVariance.Visible = true;
            this.colSheetVariance.VisibleIndex = 7;
            this.colSheetVariance.Width = 110;
            //
            // colSheetProcessed
            //
            this.colSheetProcessed.Caption = "Processed";
            this.colSheetProcessed.FieldName = "CountSheetProcess";
            this.colSheetProcessed.Name = "colSheetProcessed";
            this.colSheetProcessed.Visible = true;
            this.colSheetProcessed.VisibleIndex = 8;
            this.colSheetProcessed.Width = 70;
            //
            // colSheetFinalized
            //
            this.colSheetFinalized.Caption = "Finalized";
            this.colSheetFinalized.FieldName = "Finalized";
            this.colSheetFinalized.Name = "colSheetFinalized";
            this.colSheetFinalized.Visible = true;
            this.colSheetFinalized.VisibleIndex = 9;
            this.colSheetFinalized.Width = 65;
            //
            // colFinalizedBy
            //
            this.colFinalizedBy.Caption = "Finalized by";
            this.colFinalizedBy.FieldName = "FinalizedBy";
            this.colFinalizedBy.Name = "colFinalizedBy";
            this.colFinalizedBy.Visible = true;
            this.colFinalizedBy.VisibleIndex = 10;
            this.colFinalizedBy.Width = 100;
            //
            // ribbonControl
            //
            this.ribbonControl.ExpandCollapseItem.Id = 0;
            this.ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl.ExpandCollapseItem,
            this.bbiOpenPeriod,
            this.bbiPeriods,
            this.bbiCountSheet,
            this.bbiScanQueue,
            this.bbiFindItem,
            this.bbiRefresh,
            this.bciOpenPeriods,
            this.bciFinalizedPeriods,
            this.bciAllPeriods,
            this.bbiAnalyse,
            this.bbiDuplicates,
            this.bbiBins,
            this.bbiManual,
            this.bbiPrintList,
            this.bbiExport,
            this.bbiClose,
            this.bsiCount});
            this.ribbonControl.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl.MaxItemId = 18;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPageStocktake,
            this.ribbonPageTools});
            this.ribbonControl.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl.ShowToolbarCustomizeItem = false;
            this.ribbonControl.Size = new System.Drawing.Size(1280, 158);
            this.ribbonControl.StatusBar = this.ribbonStatusBar;
            this.ribbonControl.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            //
            // bbiOpenPeriod
            //
            this.bbiOpenPeriod.Caption = "Open period";
            this.bbiOpenPeriod.Hint = "The focused period and its count sheets";
            this.bbiOpenPeriod.Id = 1;
            this.bbiOpenPeriod.Name = "bbiOpenPeriod";
            this.bbiOpenPeriod.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiOpenPeriod_ItemClick);
            //
            // bbiPeriods
            //
            this.bbiPeriods.Caption = "Periods and count sheets";
            this.bbiPeriods.Hint = "Add, change and process stocktake periods";
            this.bbiPeriods.Id = 2;
            this.bbiPeriods.Name = "bbiPeriods";
            this.bbiPeriods.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPeriods_ItemClick);
            //
            // bbiCountSheet
            //
            this.bbiCountSheet.Caption = "Open count sheet";
            this.bbiCountSheet.Hint = "The focused count sheet (expand a period to pick one)";
            this.bbiCountSheet.Id = 3;
            this.bbiCountSheet.Name = "bbiCountSheet";
            this.bbiCountSheet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCountSheet_ItemClick);
            //
            // bbiScanQueue
            //
            this.bbiScanQueue.Caption = "Scan queue";
            this.bbiScanQueue.Hint = "The focused period's scan queue";
            this.bbiScanQueue.Id = 4;
            this.bbiScanQueue.Name = "bbiScanQueue";
            this.bbiScanQueue.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiScanQueue_ItemClick);
            //
            // bbiFindItem
            //
            this.bbiFindItem.Caption = "Find item";
            this.bbiFindItem.Hint = "Find an item in the focused period's count sheets";
            this.bbiFindItem.Id = 5;
            this.bbiFindItem.Name = "bbiFindItem";
            this.bbiFindItem.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            this.bbiFindItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiFindItem_ItemClick);
            //
            // bbiRefresh
            //
            this.bbiRefresh.Caption = "Refresh";
            this.bbiRefresh.Id = 6;
            this.bbiRefresh.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F5);
            this.bbiRefresh.Name = "bbiRefresh";
            this.bbiRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiRefresh_ItemClick);
            //
            // bciOpenPeriods
            //
            this.bciOpenPeriods.BindableChecked = true;
            this.bciOpenPeriods.Caption = "Open periods";
            this.bciOpenPeriods.Checked = true;
            this.bciOpenPeriods.GroupIndex = 1;
            this.bciOpenPeriods.Hint = "Periods that are not finalized";
            this.bciOpenPeriods.Id = 7;
            this.bciOpenPeriods.Name = "bciOpenPeriods";
            this.bciOpenPeriods.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            this.bciOpenPeriods.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bciOpenPeriods_ItemClick);
            //
            // bciFinalizedPeriods
            //
            this.bciFinalizedPeriods.BindableChecked = false;
            this.bciFinalizedPeriods.Caption = "Finalized periods";
            this.bciFinalizedPeriods.GroupIndex = 1;
            this.bciFinalizedPeriods.Id = 8;
            this.bciFinalizedPeriods.Name = "bciFinalizedPeriods";
            this.bciFinalizedPeriods.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            this.bciFinalizedPeriods.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bciFinalizedPeriods_ItemClick);
            //
            // bciAllPeriods
            //
            this.bciAllPeriods.BindableChecked = false;
            this.bciAllPeriods.Caption = "All periods";
            this.bciAllPeriods.GroupIndex = 1;
            this.bciAllPeriods.Id = 9;
            this.bciAllPeriods.Name = "bciAllPeriods";
            this.bciAllPeriods.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            this.bciAllPeriods.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bciAllPeriods_ItemClick);
            //
            // bbiAnalyse
            //
            this.bbiAnalyse.Caption = "Analyse";
            this.bbiAnalyse.Hint = "Variances, not counted items and finalizing of the focused period";
            this.bbiAnalyse.Id = 10;
            this.bbiAnalyse.Name = "bbiAnalyse";
            this.bbiAnalyse.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAnalyse_ItemClick);
            //
            // bbiDuplicates
            //
            this.bbiDuplicates.Caption = "Analyse duplicates";
            this.bbiDuplicates.Id = 11;
            this.bbiDuplicates.Name = "bbiDuplicates";
            this.bbiDuplicates.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            this.bbiDuplicates.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiDuplicates_ItemClick);
            //
            // bbiBins
            //
            this.bbiBins.Caption = "Stocktake bins";
            this.bbiBins.Id = 12;
            this.bbiBins.Name = "bbiBins";
            this.bbiBins.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            this.bbiBins.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiBins_ItemClick);
            //
            // bbiManual
            //
            this.bbiManual.Caption = "Manual stocktake";
            this.bbiManual.Hint = "Count by branch and division without a period";
            this.bbiManual.Id = 13;
            this.bbiManual.Name = "bbiManual";
            this.bbiManual.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            this.bbiManual.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiManual_ItemClick);
            //
            // bbiPrintList
            //
            this.bbiPrintList.Caption = "Print list";
            this.bbiPrintList.Id = 14;
            this.bbiPrintList.Name = "bbiPrintList";
            this.bbiPrintList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPrintList_ItemClick);
            //
            // bbiExport
            //
            this.bbiExport.Caption = "Export to Excel";
            this.bbiExport.Id = 15;
            this.bbiExport.Name = "bbiExport";
            this.bbiExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiExport_ItemClick);
            //
            // bbiClose
            //
            this.bbiClose.Caption = "Close";
            this.bbiClose.Id = 16;
            this.bbiClose.Name = "bbiClose";
            this.bbiClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiClose_ItemClick);
            //
            // bsiCount
            //
            this.bsiCount.Id = 17;
            this.bsiCount.Name = "bsiCount";
            //
            // ribbonPageStocktake
            //
            this.ribbonPageStocktake.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.rpgPeriod,
            this.rpgCount,
            this.rpgView,
            this.rpgAnalyse,
            this.rpgSetup,
            this.rpgOutput,
            this.rpgClose});
            this.ribbonPageStocktake.Name = "ribbonPageStocktake";
            this.ribbonPageStocktake.Text = "Stocktake";
            //
            // rpgPeriod
            //
            this.rpgPeriod.ItemLinks.Add(this.bbiOpenPeriod);
            this.rpgPeriod.ItemLinks.Add(this.bbiPeriods);
            this.rpgPeriod.Name = "rpgPeriod";
            this.rpgPeriod.Text = "Period";
            //
            // rpgCount
            //
            this.rpgCount.ItemLinks.Add(this.bbiCountSheet);
            this.rpgCount.ItemLinks.Add(this.bbiScanQueue);
            this.rpgCount.ItemLinks.Add(this.bbiFindItem);
            this.rpgCount.Name = "rpgCount";
            this.rpgCount.Text = "Count";
            //
            // rpgView
            //
            this.rpgView.ItemLinks.Add(this.bbiRefresh);
            this.rpgView.ItemLinks.Add(this.bciOpenPeriods);
            this.rpgView.ItemLinks.Add(this.bciFinalizedPeriods);
            this.rpgView.ItemLinks.Add(this.bciAllPeriods);
            this.rpgView.Name = "rpgView";
            this.rpgView.Text = "View";
            //
            // rpgAnalyse
            //
            this.rpgAnalyse.ItemLinks.Add(this.bbiAnalyse);
            this.rpgAnalyse.ItemLinks.Add(this.bbiDuplicates);
            this.rpgAnalyse.Name = "rpgAnalyse";
            this.rpgAnalyse.Text = "Analyse";
            //
            // rpgSetup
            //
            this.rpgSetup.ItemLinks.Add(this.bbiBins);
            this.rpgSetup.ItemLinks.Add(this.bbiManual);
            this.rpgSetup.Name = "rpgSetup";
            this.rpgSetup.Text = "Setup";
            //
            // rpgOutput
            //
            this.rpgOutput.ItemLinks.Add(this.bbiPrintList);
            this.rpgOutput.ItemLinks.Add(this.bbiExport);
            this.rpgOutput.Name = "rpgOutput";
            this.rpgOutput.Text = "Output";
            //
            // rpgClose
            //
            this.rpgClose.ItemLinks.Add(this.bbiClose);
            this.rpgClose.Name = "rpgClose";
            this.rpgClose.Text = "Close";
            //
            // ribbonStatusBar
            //
            this.ribbonStatusBar.ItemLinks.Add(this.bsiCount);
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 774);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbonControl;
            this.ribbonStatusBar.Size = new System.Drawing.Size(1280, 24);
            //
            // layoutControl
            //
            this.layoutControl.Controls.Add(this.cboState);
            this.layoutControl.Controls.Add(this.cboBranch);
            this.layoutControl.Controls.Add(this.dteFrom);
            this.layoutControl.Controls.Add(this.dteTo);
            this.layoutControl.Controls.Add(this.btnSearch);
            this.layoutControl.Controls.Add(this.grdPeriods);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 158);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignMode.AlignInGroups;
            this.layoutControl.Root = this.layoutRoot;
            this.layoutControl.Size = new System.Drawing.Size(1280, 616);
            this.layoutControl.TabIndex = 0;
            //
            // cboState
            //
            this.cboState.Location = new System.Drawing.Point(107, 45);
            this.cboState.MenuManager = this.ribbonControl;
            this.cboState.Name = "cboState";
            this.cboState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboState.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cboState.Size = new System.Drawing.Size(107, 20);
            this.cboState.StyleController = this.layoutControl;
            this.cboState.TabIndex = 0;
            this.cboState.EditValueChanged += new System.EventHandler(this.filter_Changed);
            //
            // cboBranch
            //
            this.cboBranch.Location = new System.Drawing.Point(313, 45);
            this.cboBranch.MenuManager = this.ribbonControl;
            this.cboBranch.Name = "cboBranch";
            this.cboBranch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboBranch.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cboBranch.Size = new System.Drawing.Size(107, 20);
            this.cboBranch.StyleController = this.layoutControl;
            this.cboBranch.TabIndex = 1;
            this.cboBranch.EditValueChanged += new System.EventHandler(this.filter_Changed);
            //
            // dteFrom
            //
            this.dteFrom.EditValue = null;
            this.dteFrom.Location = new System.Drawing.Point(519, 45);
            this.dteFrom.MenuManager = this.ribbonControl;
            this.dteFrom.Name = "dteFrom";
            this.dteFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dteFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dteFrom.Size = new System.Drawing.Size(107, 20);
            this.dteFrom.StyleController = this.layoutControl;
            this.dteFrom.TabIndex = 2;
            this.dteFrom.EditValueChanged += new System.EventHandler(this.filter_Changed);
            //
            // dteTo
            //
            this.dteTo.EditValue = null;
            this.dteTo.Location = new System.Drawing.Point(725, 45);
            this.dteTo.MenuManager = this.ribbonControl;
            this.dteTo.Name = "dteTo";
            this.dteTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dteTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dteTo.Size = new System.Drawing.Size(107, 20);
            this.dteTo.StyleController = this.layoutControl;
            this.dteTo.TabIndex = 3;
            this.dteTo.EditValueChanged += new System.EventHandler(this.filter_Changed);
            //
            // btnSearch
            //
            this.btnSearch.Location = new System.Drawing.Point(931, 45);
            this.btnSearch.MenuManager = this.ribbonControl;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.btnSearch.Properties.NullValuePrompt = "Period name";
            this.btnSearch.Size = new System.Drawing.Size(107, 20);
            this.btnSearch.StyleController = this.layoutControl;
            this.btnSearch.TabIndex = 4;
            this.btnSearch.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.btnSearch_ButtonClick);
            this.btnSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnSearch_KeyDown);
            //
            // grdPeriods
            //
            gridLevelNode1.LevelTemplate = this.gvCountSheets;
            gridLevelNode1.RelationName = "CountSheets";
            this.grdPeriods.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.grdPeriods.Location = new System.Drawing.Point(12, 81);
            this.grdPeriods.MainView = this.gvPeriods;
            this.grdPeriods.MenuManager = this.ribbonControl;
            this.grdPeriods.Name = "grdPeriods";
            this.grdPeriods.Size = new System.Drawing.Size(1256, 523);
            this.grdPeriods.TabIndex = 6;
            this.grdPeriods.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPeriods,
            this.gvCountSheets});
            //
            // gvPeriods
            //
            this.gvPeriods.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colMasterId,
            this.colPeriod,
            this.colBranch,
            this.colFrom,
            this.colTo,
            this.colScanQueue,
            this.colLocked,
            this.colSheets,
            this.colSheetsProcessed,
            this.colSheetsFinalized,
            this.colStockValue,
            this.colCountValue,
            this.colCountVariance,
            this.colValueAfter,
            this.colVariance,
            this.colOnHandQty,
            this.colCountQty,
            this.colNotCountedOwn,
            this.colNotCountedCons,
            this.colFinalized});
            this.gvPeriods.GridControl = this.grdPeriods;
            this.gvPeriods.Name = "gvPeriods";
            this.gvPeriods.OptionsBehavior.Editable = false;
            this.gvPeriods.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvPeriods.OptionsView.ColumnAutoWidth = false;
            this.gvPeriods.OptionsView.ShowAutoFilterRow = true;
            this.gvPeriods.OptionsView.ShowFooter = true;
            this.gvPeriods.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvPeriods_RowCellStyle);
            this.gvPeriods.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvPeriods_KeyDown);
            this.gvPeriods.DoubleClick += new System.EventHandler(this.gvPeriods_DoubleClick);
            //
            // colMasterId
            //
            this.colMasterId.Caption = "ID";
            this.colMasterId.FieldName = "MasterID";
            this.colMasterId.Name = "colMasterId";
            this.colMasterId.Width = 50;
            //
            // colPeriod
            //
            this.colPeriod.Caption = "Period";
            this.colPeriod.FieldName = "Period";
            this.colPeriod.Name = "colPeriod";
            this.colPeriod.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "Period", "{0} periods")});
            this.colPeriod.Visible = true;
            this.colPeriod.VisibleIndex = 0;
            this.colPeriod.Width = 120;
            //
            // colBranch
            //
            this.colBranch.Caption = "Branch";
            this.colBranch.FieldName = "BranchCode";
            this.colBranch.Name = "colBranch";
            this.colBranch.Visible = true;
            this.colBranch.VisibleIndex = 1;
            this.colBranch.Width = 60;
            //
            // colFrom
            //
            this.colFrom.Caption = "From";
            this.colFrom.DisplayFormat.FormatString = "d";
            this.colFrom.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colFrom.FieldName = "DateFrom";
            this.colFrom.Name = "colFrom";
            this.colFrom.Visible = true;
            this.colFrom.VisibleIndex = 2;
            this.colFrom.Width = 80;
            //
            // colTo
            //
            this.colTo.Caption = "To";
            this.colTo.DisplayFormat.FormatString = "d";
            this.colTo.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colTo.FieldName = "DateTo";
            this.colTo.Name = "colTo";
            this.colTo.Visible = true;
            this.colTo.VisibleIndex = 3;
            this.colTo.Width = 80;
            //
            // colScanQueue
            //
            this.colScanQueue.Caption = "Scan queue";
            this.colScanQueue.FieldName = "IsScanQueue";
            this.colScanQueue.Name = "colScanQueue";
            this.colScanQueue.Visible = true;
            this.colScanQueue.VisibleIndex = 4;
            this.colScanQueue.Width = 70;
            //
            // colLocked
            //
            this.colLocked.Caption = "Locked";
            this.colLocked.FieldName = "IsLocked";
            this.colLocked.Name = "colLocked";
            this.colLocked.Visible = true;
            this.colLocked.VisibleIndex = 5;
            this.colLocked.Width = 55;
            //
            // colSheets
            //
            this.colSheets.Caption = "Count sheets";
            this.colSheets.FieldName = "Sheets";
            this.colSheets.Name = "colSheets";
            this.colSheets.Visible = true;
            this.colSheets.VisibleIndex = 6;
            this.colSheets.Width = 75;
            //
            // colSheetsProcessed
            //
            this.colSheetsProcessed.Caption = "Processed";
            this.colSheetsProcessed.FieldName = "SheetsProcessed";
            this.colSheetsProcessed.Name = "colSheetsProcessed";
            this.colSheetsProcessed.Visible = true;
            this.colSheetsProcessed.VisibleIndex = 7;
            this.colSheetsProcessed.Width = 70;
            //
            // colSheetsFinalized
            //
            this.colSheetsFinalized.Caption = "Finalized sheets";
            this.colSheetsFinalized.FieldName = "SheetsFinalized";
            this.colSheetsFinalized.Name = "colSheetsFinalized";
            this.colSheetsFinalized.Visible = true;
            this.colSheetsFinalized.VisibleIndex = 8;
            this.colSheetsFinalized.Width = 90;
            //
            // colStockValue
            //
            this.colStockValue.Caption = "Stock value";
            this.colStockValue.DisplayFormat.FormatString = "n2";
            this.colStockValue.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colStockValue.FieldName = "StockValue";
            this.colStockValue.Name = "colStockValue";
            this.colStockValue.Visible = true;
            this.colStockValue.VisibleIndex = 9;
            this.colStockValue.Width = 115;
            //
            // colCountValue
            //
            this.colCountValue.Caption = "Counted value";
            this.colCountValue.DisplayFormat.FormatString = "n2";
            this.colCountValue.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colCountValue.FieldName = "CountValue";
            this.colCountValue.Name = "colCountValue";
            this.colCountValue.Visible = true;
            this.colCountValue.VisibleIndex = 10;
            this.colCountValue.Width = 115;
            //
            // colCountVariance
            //
            this.colCountVariance.Caption = "Count variance";
            this.colCountVariance.DisplayFormat.FormatString = "n2";
            this.colCountVariance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colCountVariance.FieldName = "CountVariance";
            this.colCountVariance.Name = "colCountVariance";
            this.colCountVariance.Visible = true;
            this.colCountVariance.VisibleIndex = 11;
            this.colCountVariance.Width = 110;
            //
            // colValueAfter
            //
            this.colValueAfter.Caption = "Value after count";
            this.colValueAfter.DisplayFormat.FormatString = "n2";
            this.colValueAfter.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colValueAfter.FieldName = "ValueAfterCount";
            this.colValueAfter.Name = "colValueAfter";
            this.colValueAfter.Visible = true;
            this.colValueAfter.VisibleIndex = 12;
            this.colValueAfter.Width = 115;
            //
            // colVariance
            //
            this.colVariance.Caption = "Stock variance";
            this.colVariance.DisplayFormat.FormatString = "n2";
            this.colVariance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colVariance.FieldName = "Variance";
            this.colVariance.Name = "colVariance";
            this.colVariance.Visible = true;
            this.colVariance.VisibleIndex = 13;
            this.colVariance.Width = 110;
            //
            // colOnHandQty
            //
            this.colOnHandQty.Caption = "On-hand qty";
            this.colOnHandQty.DisplayFormat.FormatString = "n0";
            this.colOnHandQty.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colOnHandQty.FieldName = "OnHandQty";
            this.colOnHandQty.Name = "colOnHandQty";
            this.colOnHandQty.Visible = true;
            this.colOnHandQty.VisibleIndex = 14;
            this.colOnHandQty.Width = 85;
            //
            // colCountQty
            //
            this.colCountQty.Caption = "Counted qty";
            this.colCountQty.DisplayFormat.FormatString = "n0";
            this.colCountQty.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colCountQty.FieldName = "CountQty";
            this.colCountQty.Name = "colCountQty";
            this.colCountQty.Visible = true;
            this.colCountQty.VisibleIndex = 15;
            this.colCountQty.Width = 85;
            //
            // colNotCountedOwn
            //
            this.colNotCountedOwn.Caption = "Not counted (own)";
            this.colNotCountedOwn.DisplayFormat.FormatString = "n2";
            this.colNotCountedOwn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colNotCountedOwn.FieldName = "NotCountedOwn";
            this.colNotCountedOwn.Name = "colNotCountedOwn";
            this.colNotCountedOwn.Visible = true;
            this.colNotCountedOwn.VisibleIndex = 16;
            this.colNotCountedOwn.Width = 115;
            //
            // colNotCountedCons
            //
            this.colNotCountedCons.Caption = "Not counted (cons.)";
            this.colNotCountedCons.DisplayFormat.FormatString = "n2";
            this.colNotCountedCons.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colNotCountedCons.FieldName = "NotCountedCons";
            this.colNotCountedCons.Name = "colNotCountedCons";
            this.colNotCountedCons.Visible = true;
            this.colNotCountedCons.VisibleIndex = 17;
            this.colNotCountedCons.Width = 115;
            //
            // colFinalized
            //
            this.colFinalized.Caption = "Finalized";
            this.colFinalized.FieldName = "Finalized";
            this.colFinalized.Name = "colFinalized";
            this.colFinalized.Visible = true;
            this.colFinalized.VisibleIndex = 18;
            this.colFinalized.Width = 65;
            //
            // layoutRoot
            //
            this.layoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutRoot.GroupBordersVisible = false;
            this.layoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgFilter,
            this.lciPeriods});
            this.layoutRoot.Name = "layoutRoot";
            this.layoutRoot.Size = new System.Drawing.Size(1280, 616);
            this.layoutRoot.TextVisible = false;
            //
            // lcgFilter
            //
            this.lcgFilter.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciState,
            this.lciBranch,
            this.lciFrom,
            this.lciTo,
            this.lciSearch});
            this.lcgFilter.Location = new System.Drawing.Point(0, 0);
            this.lcgFilter.Name = "lcgFilter";
            this.lcgFilter.Size = new System.Drawing.Size(1260, 69);
            this.lcgFilter.Text = "Filter";
            //
            // lciState
            //
            this.lciState.Control = this.cboState;
            this.lciState.Location = new System.Drawing.Point(0, 0);
            this.lciState.Name = "lciState";
            this.lciState.Size = new System.Drawing.Size(206, 24);
            this.lciState.Text = "Show";
            this.lciState.TextSize = new System.Drawing.Size(71, 13);
            //
            // lciBranch
            //
            this.lciBranch.Control = this.cboBranch;
            this.lciBranch.Location = new System.Drawing.Point(206, 0);
            this.lciBranch.Name = "lciBranch";
            this.lciBranch.Size = new System.Drawing.Size(206, 24);
            this.lciBranch.Text = "Branch";
            this.lciBranch.TextSize = new System.Drawing.Size(71, 13);
            //
            // lciFrom
            //
            this.lciFrom.Control = this.dteFrom;
            this.lciFrom.Location = new System.Drawing.Point(412, 0);
            this.lciFrom.Name = "lciFrom";
            this.lciFrom.Size = new System.Drawing.Size(206, 24);
            this.lciFrom.Text = "From";
            this.lciFrom.TextSize = new System.Drawing.Size(71, 13);
            //
            // lciTo
            //
            this.lciTo.Control = this.dteTo;
            this.lciTo.Location = new System.Drawing.Point(618, 0);
            this.lciTo.Name = "lciTo";
            this.lciTo.Size = new System.Drawing.Size(206, 24);
            this.lciTo.Text = "To";
            this.lciTo.TextSize = new System.Drawing.Size(71, 13);
            //
            // lciSearch
            //
            this.lciSearch.Control = this.btnSearch;
            this.lciSearch.Location = new System.Drawing.Point(824, 0);
            this.lciSearch.Name = "lciSearch";
            this.lciSearch.Size = new System.Drawing.Size(412, 24);
            this.lciSearch.Text = "Search";
            this.lciSearch.TextSize = new System.Drawing.Size(71, 13);
            //
            // lciPeriods
            //
            this.lciPeriods.Control = this.grdPeriods;
            this.lciPeriods.Location = new System.Drawing.Point(0, 69);
            this.lciPeriods.Name = "lciPeriods";
            this.lciPeriods.Size = new System.Drawing.Size(1260, 527);
            this.lciPeriods.TextVisible = false;
            //
            // frmMainSTD
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 798);
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbonControl);
            this.Name = "frmMainSTD";
            this.Ribbon = this.ribbonControl;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = "QuateLin";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmMainSTD_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gvCountSheets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboState.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBranch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPeriods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPeriods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciBranch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciPeriods)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraBars.BarButtonItem bbiOpenPeriod;
        private DevExpress.XtraBars.BarButtonItem bbiPeriods;
        private DevExpress.XtraBars.BarButtonItem bbiCountSheet;
        private DevExpress.XtraBars.BarButtonItem bbiScanQueue;
        private DevExpress.XtraBars.BarButtonItem bbiFindItem;
        private DevExpress.XtraBars.BarButtonItem bbiRefresh;
        private DevExpress.XtraBars.BarCheckItem bciOpenPeriods;
        private DevExpress.XtraBars.BarCheckItem bciFinalizedPeriods;
        private DevExpress.XtraBars.BarCheckItem bciAllPeriods;
        private DevExpress.XtraBars.BarButtonItem bbiAnalyse;
        private DevExpress.XtraBars.BarButtonItem bbiDuplicates;
        private DevExpress.XtraBars.BarButtonItem bbiBins;
        private DevExpress.XtraBars.BarButtonItem bbiManual;
        private DevExpress.XtraBars.BarButtonItem bbiPrintList;
        private DevExpress.XtraBars.BarButtonItem bbiExport;
        private DevExpress.XtraBars.BarButtonItem bbiClose;
        private DevExpress.XtraBars.BarStaticItem bsiCount;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageStocktake;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageTools;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgPeriod;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgCount;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgView;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgAnalyse;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgSetup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgOutput;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgClose;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup rpgToolsClose;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutRoot;
        private DevExpress.XtraLayout.LayoutControlGroup lcgFilter;
        private DevExpress.XtraEditors.ComboBoxEdit cboState;
        private DevExpress.XtraLayout.LayoutControlItem lciState;
        private DevExpress.XtraEditors.ComboBoxEdit cboBranch;
        private DevExpress.XtraLayout.LayoutControlItem lciBranch;
        private DevExpress.XtraEditors.DateEdit dteFrom;
        private DevExpress.XtraLayout.LayoutControlItem lciFrom;
        private DevExpress.XtraEditors.DateEdit dteTo;
        private DevExpress.XtraLayout.LayoutControlItem lciTo;
        private DevExpress.XtraEditors.ButtonEdit btnSearch;
        private DevExpress.XtraLayout.LayoutControlItem lciSearch;
        private DevExpress.XtraLayout.LayoutControlItem lciPeriods;
        private DevExpress.XtraGrid.GridControl grdPeriods;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPeriods;
        private DevExpress.XtraGrid.Views.Grid.GridView gvCountSheets;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetId;
        private DevExpress.XtraGrid.Columns.GridColumn colWarehouse;
        private DevExpress.XtraGrid.Columns.GridColumn colGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraGrid.Columns.GridColumn colBrand;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetValue;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetAfter;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetVariance;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetProcessed;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetFinalized;
        private DevExpress.XtraGrid.Columns.GridColumn colFinalizedBy;
        private DevExpress.XtraGrid.Columns.GridColumn colMasterId;
        private DevExpress.XtraGrid.Columns.GridColumn colPeriod;
        private DevExpress.XtraGrid.Columns.GridColumn colBranch;
        private DevExpress.XtraGrid.Columns.GridColumn colFrom;
        private DevExpress.XtraGrid.Columns.GridColumn colTo;
        private DevExpress.XtraGrid.Columns.GridColumn colScanQueue;
        private DevExpress.XtraGrid.Columns.GridColumn colLocked;
        private DevExpress.XtraGrid.Columns.GridColumn colSheets;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetsProcessed;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetsFinalized;
        private DevExpress.XtraGrid.Columns.GridColumn colStockValue;
        private DevExpress.XtraGrid.Columns.GridColumn colCountValue;
        private DevExpress.XtraGrid.Columns.GridColumn colCountVariance;
        private DevExpress.XtraGrid.Columns.GridColumn colValueAfter;
        private DevExpress.XtraGrid.Columns.GridColumn colVariance;
        private DevExpress.XtraGrid.Columns.GridColumn colOnHandQty;
        private DevExpress.XtraGrid.Columns.GridColumn colCountQty;
        private DevExpress.XtraGrid.Columns.GridColumn colNotCountedOwn;
        private DevExpress.XtraGrid.Columns.GridColumn colNotCountedCons;
        private DevExpress.XtraGrid.Columns.GridColumn colFinalized;
    }
}
