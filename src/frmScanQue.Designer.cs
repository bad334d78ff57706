namespace QuateLin
{
    partial class frmScanQue
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmScanQue));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.XtraGrid.GridFormatRule gridFormatRule1 = new DevExpress.XtraGrid.GridFormatRule();
            DevExpress.XtraEditors.FormatConditionRuleExpression formatConditionRuleExpression1 = new DevExpress.XtraEditors.FormatConditionRuleExpression();
            DevExpress.XtraGrid.GridFormatRule gridFormatRule2 = new DevExpress.XtraGrid.GridFormatRule();
            DevExpress.XtraEditors.FormatConditionRuleExpression formatConditionRuleExpression2 = new DevExpress.XtraEditors.FormatConditionRuleExpression();
            DevExpress.XtraGrid.GridFormatRule gridFormatRule3 = new DevExpress.XtraGrid.GridFormatRule();
            DevExpress.XtraEditors.FormatConditionRuleExpression formatConditionRuleExpression3 = new DevExpress.XtraEditors.FormatConditionRuleExpression();
            this.colSCQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bsStockTakeQ = new System.Windows.Forms.BindingSource();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.chkSCProcessed = new DevExpress.XtraEditors.CheckEdit();
            this.chkProcessed = new DevExpress.XtraEditors.CheckEdit();
            this.chkAllLocations = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.luLocations = new DevExpress.XtraEditors.LookUpEdit();
            this.bsStocktakeLocation = new System.Windows.Forms.BindingSource();
            this.chkAll = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.luUsers = new DevExpress.XtraEditors.LookUpEdit();
            this.bsUserList = new System.Windows.Forms.BindingSource();
            this.btnRefreshQueue = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtPeriod = new DevExpress.XtraEditors.TextEdit();
            this.btnProcessQueue = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.flyoutPanel = new DevExpress.Utils.FlyoutPanel();
            this.rgGroups = new DevExpress.XtraEditors.RadioGroup();
            this.btnCheckFirearms = new DevExpress.XtraEditors.SimpleButton();
            this.btnImport = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.pgpProcessStock = new DevExpress.XtraWaitForm.ProgressPanel();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.luDivsSBDivs = new DevExpress.XtraEditors.LookUpEdit();
            this.bsWarehouseList = new System.Windows.Forms.BindingSource();
            this.btnAddStock = new DevExpress.XtraEditors.SimpleButton();
            this.seManualAdjust = new DevExpress.XtraEditors.SpinEdit();
            this.txtLocation = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.pnlScanLine = new DevExpress.XtraEditors.PanelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.rgAM = new DevExpress.XtraEditors.RadioGroup();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.rgOptions = new DevExpress.XtraEditors.RadioGroup();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.lblCount = new DevExpress.XtraEditors.LabelControl();
            this.pgbProcess = new DevExpress.XtraEditors.ProgressBarControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.chkG = new DevExpress.XtraEditors.CheckEdit();
            this.chkB = new DevExpress.XtraEditors.CheckEdit();
            this.chkT = new DevExpress.XtraEditors.CheckEdit();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gvQueue = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colStockTakePeriod2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBarcode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSTDate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWarehouse1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsSecondCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFirstScanUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSecondScanUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsSerialItem1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSerialNumber1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSerialStatus1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colID1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProcessed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSecCountDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSecCountProcessed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSecCountSerialStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colImpItemcode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescrip = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOnHand = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLRC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsAlias = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsSerial = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsImport = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMasterID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pmST = new DevExpress.XtraBars.PopupMenu();
            this.bbtnRemoveSelectedRow = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.bbtnUnfinalize = new DevExpress.XtraBars.BarButtonItem();
            this.bbtnRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.bgwProcessQueue = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.bsStockTakeQ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSCProcessed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkProcessed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllLocations.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luLocations.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStocktakeLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luUsers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsUserList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flyoutPanel)).BeginInit();
            this.flyoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgGroups.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luDivsSBDivs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWarehouseList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seManualAdjust.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlScanLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgAM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgOptions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
            this.panelControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pgbProcess.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkG.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvQueue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmST)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // colSCQty
            // 
            this.colSCQty.DisplayFormat.FormatString = "{0:N2}";
            this.colSCQty.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colSCQty.FieldName = "SCQty";
            this.colSCQty.Name = "colSCQty";
            this.colSCQty.OptionsColumn.AllowEdit = false;
            this.colSCQty.OptionsColumn.AllowFocus = false;
            this.colSCQty.OptionsColumn.AllowSize = false;
            this.colSCQty.OptionsColumn.FixedWidth = true;
            this.colSCQty.OptionsColumn.ReadOnly = true;
            this.colSCQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "SCQty", "{0:N0}")});
            this.colSCQty.Visible = true;
            this.colSCQty.VisibleIndex = 10;
            this.colSCQty.Width = 50;
            // 
            // bsStockTakeQ
            // 
            this.bsStockTakeQ.DataSource = typeof(StockTakeQ);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.chkSCProcessed);
            this.panelControl1.Controls.Add(this.chkProcessed);
            this.panelControl1.Controls.Add(this.chkAllLocations);
            this.panelControl1.Controls.Add(this.labelControl5);
            this.panelControl1.Controls.Add(this.luLocations);
            this.panelControl1.Controls.Add(this.chkAll);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.luUsers);
            this.panelControl1.Controls.Add(this.btnRefreshQueue);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.txtPeriod);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1250, 38);
            this.panelControl1.TabIndex = 0;
            // 
            // chkSCProcessed
            // 
            this.chkSCProcessed.Location = new System.Drawing.Point(779, 10);
            this.chkSCProcessed.Name = "chkSCProcessed";
            this.chkSCProcessed.Properties.Caption = "Sec Processed";
            this.chkSCProcessed.Size = new System.Drawing.Size(104, 19);
            this.chkSCProcessed.TabIndex = 73;
            this.chkSCProcessed.CheckedChanged += new System.EventHandler(this.chkSCProcessed_CheckedChanged);
            // 
            // chkProcessed
            // 
            this.chkProcessed.Location = new System.Drawing.Point(695, 10);
            this.chkProcessed.Name = "chkProcessed";
            this.chkProcessed.Properties.Caption = "Processed";
            this.chkProcessed.Size = new System.Drawing.Size(78, 19);
            this.chkProcessed.TabIndex = 72;
            this.chkProcessed.CheckedChanged += new System.EventHandler(this.chkProcessed_CheckedChanged);
            // 
            // chkAllLocations
            // 
            this.chkAllLocations.Location = new System.Drawing.Point(651, 10);
            this.chkAllLocations.Name = "chkAllLocations";
            this.chkAllLocations.Properties.Caption = "All";
            this.chkAllLocations.Size = new System.Drawing.Size(49, 19);
            this.chkAllLocations.TabIndex = 71;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(477, 14);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(19, 13);
            this.labelControl5.TabIndex = 69;
            this.labelControl5.Text = "Bins";
            // 
            // luLocations
            // 
            this.luLocations.EditValue = "NA";
            this.luLocations.Location = new System.Drawing.Point(502, 10);
            this.luLocations.Name = "luLocations";
            this.luLocations.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luLocations.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Location", "Location")});
            this.luLocations.Properties.DataSource = this.bsStocktakeLocation;
            this.luLocations.Properties.DisplayMember = "Location";
            this.luLocations.Properties.ShowFooter = false;
            this.luLocations.Properties.ShowHeader = false;
            this.luLocations.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.luLocations.Properties.ValueMember = "Location";
            this.luLocations.Size = new System.Drawing.Size(143, 20);
            this.luLocations.TabIndex = 70;
            this.luLocations.EditValueChanged += new System.EventHandler(this.luLocations_EditValueChanged);
            // 
            // bsStocktakeLocation
            // 
            this.bsStocktakeLocation.DataSource = typeof(StocktakeLocation);
            // 
            // chkAll
            // 
            this.chkAll.EditValue = true;
            this.chkAll.Location = new System.Drawing.Point(387, 11);
            this.chkAll.Name = "chkAll";
            this.chkAll.Properties.Caption = "All";
            this.chkAll.Size = new System.Drawing.Size(49, 19);
            this.chkAll.TabIndex = 68;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(196, 14);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(22, 13);
            this.labelControl3.TabIndex = 66;
            this.labelControl3.Text = "User";
            // 
            // luUsers
            // 
            this.luUsers.EditValue = "User";
            this.luUsers.Location = new System.Drawing.Point(238, 11);
            this.luUsers.Name = "luUsers";
            this.luUsers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luUsers.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Username", "User")});
            this.luUsers.Properties.DataSource = this.bsUserList;
            this.luUsers.Properties.DisplayMember = "Username";
            this.luUsers.Properties.ShowFooter = false;
            this.luUsers.Properties.ShowHeader = false;
            this.luUsers.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.luUsers.Properties.ValueMember = "Username";
            this.luUsers.Size = new System.Drawing.Size(143, 20);
            this.luUsers.TabIndex = 67;
            this.luUsers.EditValueChanged += new System.EventHandler(this.luUsers_EditValueChanged);
            // 
            // bsUserList
            // 
            this.bsUserList.DataSource = typeof(MelvinixDataLib.Users.UserList);
            // 
            // btnRefreshQueue
            // 
            this.btnRefreshQueue.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshQueue.Image")));
            this.btnRefreshQueue.Location = new System.Drawing.Point(935, 9);
            this.btnRefreshQueue.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnRefreshQueue.Name = "btnRefreshQueue";
            this.btnRefreshQueue.Size = new System.Drawing.Size(87, 23);
            this.btnRefreshQueue.TabIndex = 0;
            this.btnRefreshQueue.Text = "Reload";
            this.btnRefreshQueue.Click += new System.EventHandler(this.btnRefreshQueue_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(9, 13);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(30, 13);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "Period";
            // 
            // txtPeriod
            // 
            this.txtPeriod.Location = new System.Drawing.Point(44, 11);
            this.txtPeriod.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtPeriod.Name = "txtPeriod";
            this.txtPeriod.Properties.MaxLength = 50;
            this.txtPeriod.Size = new System.Drawing.Size(146, 20);
            this.txtPeriod.TabIndex = 3;
            // 
            // btnProcessQueue
            // 
            this.btnProcessQueue.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnProcessQueue.Image = ((System.Drawing.Image)(resources.GetObject("btnProcessQueue.Image")));
            this.btnProcessQueue.Location = new System.Drawing.Point(2, 2);
            this.btnProcessQueue.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnProcessQueue.Name = "btnProcessQueue";
            this.btnProcessQueue.Size = new System.Drawing.Size(165, 23);
            this.btnProcessQueue.TabIndex = 1;
            this.btnProcessQueue.Text = "Process Items in Queue";
            this.btnProcessQueue.Click += new System.EventHandler(this.btnProcessQueue_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.flyoutPanel);
            this.panelControl2.Controls.Add(this.btnCheckFirearms);
            this.panelControl2.Controls.Add(this.btnImport);
            this.panelControl2.Controls.Add(this.btnClose);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(0, 614);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(1250, 28);
            this.panelControl2.TabIndex = 1;
            // 
            // flyoutPanel
            // 
            this.flyoutPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flyoutPanel.Controls.Add(this.rgGroups);
            this.flyoutPanel.Location = new System.Drawing.Point(498, -2);
            this.flyoutPanel.Name = "flyoutPanel";
            this.flyoutPanel.Options.CloseOnOuterClick = true;
            this.flyoutPanel.OptionsBeakPanel.BeakLocation = DevExpress.Utils.BeakPanelBeakLocation.Bottom;
            this.flyoutPanel.OptionsButtonPanel.ButtonPanelHeight = 36;
            toolTipItem1.Text = "Exit";
            superToolTip1.Items.Add(toolTipItem1);
            this.flyoutPanel.OptionsButtonPanel.Buttons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] {
            new DevExpress.Utils.PeekFormButton("Button", ((System.Drawing.Image)(resources.GetObject("flyoutPanel.OptionsButtonPanel.Buttons"))), -1, DevExpress.XtraEditors.ButtonPanel.ImageLocation.Default, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "Exit", false, -1, true, superToolTip1, true, false, true, null, "Exit", -1, false)});
            this.flyoutPanel.Size = new System.Drawing.Size(177, 30);
            this.flyoutPanel.TabIndex = 178;
            // 
            // rgGroups
            // 
            this.rgGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rgGroups.Location = new System.Drawing.Point(0, 0);
            this.rgGroups.Name = "rgGroups";
            this.rgGroups.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Barcodes Only"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Complex")});
            this.rgGroups.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
            this.rgGroups.Size = new System.Drawing.Size(175, 28);
            this.rgGroups.TabIndex = 0;
            this.rgGroups.SelectedIndexChanged += new System.EventHandler(this.rgGroups_SelectedIndexChanged);
            // 
            // btnCheckFirearms
            // 
            this.btnCheckFirearms.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCheckFirearms.Image = ((System.Drawing.Image)(resources.GetObject("btnCheckFirearms.Image")));
            this.btnCheckFirearms.Location = new System.Drawing.Point(1031, 2);
            this.btnCheckFirearms.Name = "btnCheckFirearms";
            this.btnCheckFirearms.Size = new System.Drawing.Size(120, 24);
            this.btnCheckFirearms.TabIndex = 4;
            this.btnCheckFirearms.Text = "Check Firearms";
            this.btnCheckFirearms.Visible = false;
            this.btnCheckFirearms.Click += new System.EventHandler(this.btnCheckFirearms_Click);
            // 
            // btnImport
            // 
            this.btnImport.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnImport.Image = ((System.Drawing.Image)(resources.GetObject("btnImport.Image")));
            this.btnImport.Location = new System.Drawing.Point(1151, 2);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(97, 24);
            this.btnImport.TabIndex = 3;
            this.btnImport.Text = "Import";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            this.btnImport.MouseEnter += new System.EventHandler(this.btnImport_MouseEnter);
            // 
            // btnClose
            // 
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(2, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 24);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.pgpProcessStock);
            this.panelControl3.Controls.Add(this.labelControl2);
            this.panelControl3.Controls.Add(this.luDivsSBDivs);
            this.panelControl3.Controls.Add(this.btnAddStock);
            this.panelControl3.Controls.Add(this.seManualAdjust);
            this.panelControl3.Controls.Add(this.txtLocation);
            this.panelControl3.Controls.Add(this.labelControl4);
            this.panelControl3.Controls.Add(this.panelControl5);
            this.panelControl3.Controls.Add(this.groupControl2);
            this.panelControl3.Controls.Add(this.groupControl1);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl3.Location = new System.Drawing.Point(0, 547);
            this.panelControl3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(1250, 67);
            this.panelControl3.TabIndex = 4;
            // 
            // pgpProcessStock
            // 
            this.pgpProcessStock.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pgpProcessStock.Appearance.Options.UseBackColor = true;
            this.pgpProcessStock.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.pgpProcessStock.AppearanceCaption.Options.UseFont = true;
            this.pgpProcessStock.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.pgpProcessStock.AppearanceDescription.Options.UseFont = true;
            this.pgpProcessStock.Description = "Processing Scan Queue ...";
            this.pgpProcessStock.Dock = System.Windows.Forms.DockStyle.Right;
            this.pgpProcessStock.Location = new System.Drawing.Point(1077, 2);
            this.pgpProcessStock.Name = "pgpProcessStock";
            this.pgpProcessStock.Size = new System.Drawing.Size(171, 30);
            this.pgpProcessStock.TabIndex = 83;
            this.pgpProcessStock.Text = "progressPanel2";
            this.pgpProcessStock.Visible = false;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(167, 9);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(36, 13);
            this.labelControl2.TabIndex = 64;
            this.labelControl2.Text = "Division";
            // 
            // luDivsSBDivs
            // 
            this.luDivsSBDivs.EditValue = "...";
            this.luDivsSBDivs.Location = new System.Drawing.Point(223, 6);
            this.luDivsSBDivs.Name = "luDivsSBDivs";
            this.luDivsSBDivs.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.luDivsSBDivs.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Warehouse", "Warehouse")});
            this.luDivsSBDivs.Properties.DataSource = this.bsWarehouseList;
            this.luDivsSBDivs.Properties.DisplayMember = "Warehouse";
            this.luDivsSBDivs.Properties.ShowFooter = false;
            this.luDivsSBDivs.Properties.ShowHeader = false;
            this.luDivsSBDivs.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.luDivsSBDivs.Properties.ValueMember = "Warehouse";
            this.luDivsSBDivs.Size = new System.Drawing.Size(164, 20);
            this.luDivsSBDivs.TabIndex = 65;
            this.luDivsSBDivs.EditValueChanged += new System.EventHandler(this.luDivsSBDivs_EditValueChanged);
            // 
            // bsWarehouseList
            // 
            this.bsWarehouseList.DataSource = typeof(Stocktake.WarehouseList);
            // 
            // btnAddStock
            // 
            this.btnAddStock.Enabled = false;
            this.btnAddStock.Image = ((System.Drawing.Image)(resources.GetObject("btnAddStock.Image")));
            this.btnAddStock.Location = new System.Drawing.Point(709, 6);
            this.btnAddStock.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnAddStock.Name = "btnAddStock";
            this.btnAddStock.Size = new System.Drawing.Size(64, 19);
            this.btnAddStock.TabIndex = 63;
            this.btnAddStock.Text = "Add";
            this.btnAddStock.Visible = false;
            this.btnAddStock.Click += new System.EventHandler(this.btnAddStock_Click);
            // 
            // seManualAdjust
            // 
            this.seManualAdjust.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seManualAdjust.Location = new System.Drawing.Point(660, 6);
            this.seManualAdjust.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.seManualAdjust.Name = "seManualAdjust";
            this.seManualAdjust.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seManualAdjust.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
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
            this.seManualAdjust.Size = new System.Drawing.Size(45, 20);
            this.seManualAdjust.TabIndex = 62;
            this.seManualAdjust.Visible = false;
            // 
            // txtLocation
            // 
            this.txtLocation.EditValue = "NA";
            this.txtLocation.Location = new System.Drawing.Point(469, 6);
            this.txtLocation.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.txtLocation.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtLocation.Size = new System.Drawing.Size(185, 20);
            this.txtLocation.TabIndex = 61;
            this.txtLocation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtLocation_KeyDown);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(405, 9);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(58, 13);
            this.labelControl4.TabIndex = 60;
            this.labelControl4.Text = "Selected Bin";
            // 
            // panelControl5
            // 
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.pnlScanLine);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl5.Location = new System.Drawing.Point(166, 32);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(1082, 33);
            this.panelControl5.TabIndex = 59;
            // 
            // pnlScanLine
            // 
            this.pnlScanLine.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlScanLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlScanLine.Location = new System.Drawing.Point(0, 0);
            this.pnlScanLine.Name = "pnlScanLine";
            this.pnlScanLine.Size = new System.Drawing.Size(1082, 33);
            this.pnlScanLine.TabIndex = 4;
            this.pnlScanLine.Visible = false;
            // 
            // groupControl2
            // 
            this.groupControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControl2.Controls.Add(this.rgAM);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupControl2.Location = new System.Drawing.Point(89, 2);
            this.groupControl2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.ShowCaption = false;
            this.groupControl2.Size = new System.Drawing.Size(77, 63);
            this.groupControl2.TabIndex = 1;
            this.groupControl2.Text = "groupControl2";
            // 
            // rgAM
            // 
            this.rgAM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rgAM.Location = new System.Drawing.Point(0, 0);
            this.rgAM.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rgAM.Name = "rgAM";
            this.rgAM.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgAM.Properties.Appearance.Options.UseBackColor = true;
            this.rgAM.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgAM.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Auto"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Manual")});
            this.rgAM.Size = new System.Drawing.Size(77, 63);
            this.rgAM.TabIndex = 0;
            this.rgAM.SelectedIndexChanged += new System.EventHandler(this.rgAM_SelectedIndexChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupControl1.Controls.Add(this.rgOptions);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupControl1.Location = new System.Drawing.Point(2, 2);
            this.groupControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(87, 63);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "groupControl1";
            // 
            // rgOptions
            // 
            this.rgOptions.Dock = System.Windows.Forms.DockStyle.Left;
            this.rgOptions.Location = new System.Drawing.Point(0, 0);
            this.rgOptions.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rgOptions.Name = "rgOptions";
            this.rgOptions.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rgOptions.Properties.Appearance.Options.UseBackColor = true;
            this.rgOptions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rgOptions.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "1st Count"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "2nd Count")});
            this.rgOptions.Size = new System.Drawing.Size(87, 63);
            this.rgOptions.TabIndex = 1;
            this.rgOptions.SelectedIndexChanged += new System.EventHandler(this.rgOptions_SelectedIndexChanged);
            // 
            // panelControl7
            // 
            this.panelControl7.Controls.Add(this.lblCount);
            this.panelControl7.Controls.Add(this.pgbProcess);
            this.panelControl7.Controls.Add(this.panelControl4);
            this.panelControl7.Controls.Add(this.btnProcessQueue);
            this.panelControl7.Controls.Add(this.btnPrint);
            this.panelControl7.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl7.Location = new System.Drawing.Point(0, 520);
            this.panelControl7.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelControl7.Name = "panelControl7";
            this.panelControl7.Size = new System.Drawing.Size(1250, 27);
            this.panelControl7.TabIndex = 5;
            // 
            // lblCount
            // 
            this.lblCount.Location = new System.Drawing.Point(630, 7);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(28, 13);
            this.lblCount.TabIndex = 85;
            this.lblCount.Text = "1 of 1";
            this.lblCount.Visible = false;
            // 
            // pgbProcess
            // 
            this.pgbProcess.Dock = System.Windows.Forms.DockStyle.Left;
            this.pgbProcess.Location = new System.Drawing.Point(167, 2);
            this.pgbProcess.Name = "pgbProcess";
            this.pgbProcess.Size = new System.Drawing.Size(457, 23);
            this.pgbProcess.TabIndex = 84;
            this.pgbProcess.Visible = false;
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.labelControl13);
            this.panelControl4.Controls.Add(this.chkG);
            this.panelControl4.Controls.Add(this.chkB);
            this.panelControl4.Controls.Add(this.chkT);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl4.Location = new System.Drawing.Point(792, 2);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(342, 23);
            this.panelControl4.TabIndex = 82;
            this.panelControl4.Visible = false;
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(10, 5);
            this.labelControl13.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(123, 13);
            this.labelControl13.TabIndex = 81;
            this.labelControl13.Text = "Auto Create Countsheets";
            // 
            // chkG
            // 
            this.chkG.Location = new System.Drawing.Point(141, 2);
            this.chkG.Name = "chkG";
            this.chkG.Properties.Caption = "Groups";
            this.chkG.Size = new System.Drawing.Size(60, 19);
            this.chkG.TabIndex = 78;
            this.chkG.CheckedChanged += new System.EventHandler(this.chkG_CheckedChanged);
            // 
            // chkB
            // 
            this.chkB.Location = new System.Drawing.Point(273, 2);
            this.chkB.Name = "chkB";
            this.chkB.Properties.Caption = "Brands";
            this.chkB.Size = new System.Drawing.Size(60, 19);
            this.chkB.TabIndex = 80;
            this.chkB.CheckedChanged += new System.EventHandler(this.chkB_CheckedChanged);
            // 
            // chkT
            // 
            this.chkT.Location = new System.Drawing.Point(207, 2);
            this.chkT.Name = "chkT";
            this.chkT.Properties.Caption = "Types";
            this.chkT.Size = new System.Drawing.Size(60, 19);
            this.chkT.TabIndex = 79;
            this.chkT.CheckedChanged += new System.EventHandler(this.chkT_CheckedChanged);
            // 
            // btnPrint
            // 
            this.btnPrint.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.Image")));
            this.btnPrint.Location = new System.Drawing.Point(1134, 2);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(114, 23);
            this.btnPrint.TabIndex = 83;
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // gridControl2
            // 
            this.gridControl2.DataSource = this.bsStockTakeQ;
            this.gridControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl2.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gridControl2.Location = new System.Drawing.Point(0, 38);
            this.gridControl2.MainView = this.gvQueue;
            this.gridControl2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.Size = new System.Drawing.Size(1250, 482);
            this.gridControl2.TabIndex = 6;
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvQueue});
            // 
            // gvQueue
            // 
            this.gvQueue.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStockTakePeriod2,
            this.colBarcode1,
            this.colQty,
            this.colLocation1,
            this.colSTDate1,
            this.colWarehouse1,
            this.colIsSecondCount,
            this.colSCQty,
            this.colFirstScanUser,
            this.colSecondScanUser,
            this.colIsSerialItem1,
            this.colSerialNumber1,
            this.colSerialStatus1,
            this.colID1,
            this.colProcessed,
            this.colSecCountDate,
            this.colSecCountProcessed,
            this.colSecCountSerialStatus,
            this.colBin,
            this.colImpItemcode,
            this.colDescrip,
            this.colOnHand,
            this.colLRC,
            this.colIsAlias,
            this.colIsSerial,
            this.colIsImport,
            this.colMasterID});
            gridFormatRule1.ApplyToRow = true;
            gridFormatRule1.Column = this.colSCQty;
            gridFormatRule1.Name = "firstCount";
            formatConditionRuleExpression1.Appearance.BackColor = System.Drawing.Color.PaleTurquoise;
            formatConditionRuleExpression1.Appearance.Options.UseBackColor = true;
            formatConditionRuleExpression1.Expression = "[Qty] > 0";
            gridFormatRule1.Rule = formatConditionRuleExpression1;
            gridFormatRule2.ApplyToRow = true;
            gridFormatRule2.Column = this.colSCQty;
            gridFormatRule2.Name = "secCount";
            formatConditionRuleExpression2.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            formatConditionRuleExpression2.Appearance.Options.UseBackColor = true;
            formatConditionRuleExpression2.Expression = "[Qty] = [SCQty]";
            gridFormatRule2.Rule = formatConditionRuleExpression2;
            gridFormatRule3.ApplyToRow = true;
            gridFormatRule3.Column = this.colSCQty;
            gridFormatRule3.Name = "secCountVar";
            formatConditionRuleExpression3.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            formatConditionRuleExpression3.Appearance.Options.UseBackColor = true;
            formatConditionRuleExpression3.Expression = "[Qty] > 0 And [Qty] <> [SCQty] And [IsSecondCount] = True";
            gridFormatRule3.Rule = formatConditionRuleExpression3;
            this.gvQueue.FormatRules.Add(gridFormatRule1);
            this.gvQueue.FormatRules.Add(gridFormatRule2);
            this.gvQueue.FormatRules.Add(gridFormatRule3);
            this.gvQueue.GridControl = this.gridControl2;
            this.gvQueue.Name = "gvQueue";
            this.gvQueue.OptionsSelection.CheckBoxSelectorColumnWidth = 25;
            this.gvQueue.OptionsSelection.MultiSelect = true;
            this.gvQueue.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gvQueue.OptionsView.ColumnAutoWidth = false;
            this.gvQueue.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.gvQueue.OptionsView.ShowFooter = true;
            this.gvQueue.OptionsView.ShowGroupPanel = false;
            this.gvQueue.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gvQueue_RowClick);
            this.gvQueue.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gvQueue_RowCellClick);
            this.gvQueue.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvQueue_FocusedRowChanged);
            this.gvQueue.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gvQueue_MouseUp);
            // 
            // colStockTakePeriod2
            // 
            this.colStockTakePeriod2.FieldName = "StockTakePeriod";
            this.colStockTakePeriod2.Name = "colStockTakePeriod2";
            // 
            // colBarcode1
            // 
            this.colBarcode1.FieldName = "Barcode";
            this.colBarcode1.Name = "colBarcode1";
            this.colBarcode1.OptionsColumn.AllowSize = false;
            this.colBarcode1.OptionsColumn.FixedWidth = true;
            this.colBarcode1.Visible = true;
            this.colBarcode1.VisibleIndex = 1;
            this.colBarcode1.Width = 90;
            // 
            // colQty
            // 
            this.colQty.DisplayFormat.FormatString = "{0:N2}";
            this.colQty.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            this.colQty.OptionsColumn.AllowEdit = false;
            this.colQty.OptionsColumn.AllowFocus = false;
            this.colQty.OptionsColumn.AllowSize = false;
            this.colQty.OptionsColumn.FixedWidth = true;
            this.colQty.OptionsColumn.ReadOnly = true;
            this.colQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Qty", "{0:N2}")});
            this.colQty.Visible = true;
            this.colQty.VisibleIndex = 5;
            this.colQty.Width = 50;
            // 
            // colLocation1
            // 
            this.colLocation1.FieldName = "Location";
            this.colLocation1.Name = "colLocation1";
            this.colLocation1.OptionsColumn.AllowEdit = false;
            this.colLocation1.OptionsColumn.AllowFocus = false;
            this.colLocation1.OptionsColumn.AllowSize = false;
            this.colLocation1.OptionsColumn.FixedWidth = true;
            this.colLocation1.OptionsColumn.ReadOnly = true;
            this.colLocation1.Visible = true;
            this.colLocation1.VisibleIndex = 2;
            this.colLocation1.Width = 90;
            // 
            // colSTDate1
            // 
            this.colSTDate1.FieldName = "STDate";
            this.colSTDate1.Name = "colSTDate1";
            this.colSTDate1.OptionsColumn.AllowEdit = false;
            this.colSTDate1.OptionsColumn.AllowFocus = false;
            this.colSTDate1.OptionsColumn.AllowSize = false;
            this.colSTDate1.OptionsColumn.FixedWidth = true;
            this.colSTDate1.OptionsColumn.ReadOnly = true;
            this.colSTDate1.Visible = true;
            this.colSTDate1.VisibleIndex = 4;
            this.colSTDate1.Width = 80;
            // 
            // colWarehouse1
            // 
            this.colWarehouse1.FieldName = "Warehouse";
            this.colWarehouse1.Name = "colWarehouse1";
            this.colWarehouse1.OptionsColumn.AllowEdit = false;
            this.colWarehouse1.OptionsColumn.AllowFocus = false;
            this.colWarehouse1.OptionsColumn.AllowSize = false;
            this.colWarehouse1.OptionsColumn.FixedWidth = true;
            this.colWarehouse1.OptionsColumn.ReadOnly = true;
            this.colWarehouse1.Visible = true;
            this.colWarehouse1.VisibleIndex = 3;
            this.colWarehouse1.Width = 80;
            // 
            // colIsSecondCount
            // 
            this.colIsSecondCount.Caption = "Sec Count";
            this.colIsSecondCount.FieldName = "IsSecondCount";
            this.colIsSecondCount.Name = "colIsSecondCount";
            this.colIsSecondCount.OptionsColumn.AllowEdit = false;
            this.colIsSecondCount.OptionsColumn.AllowFocus = false;
            this.colIsSecondCount.OptionsColumn.AllowSize = false;
            this.colIsSecondCount.OptionsColumn.FixedWidth = true;
            this.colIsSecondCount.OptionsColumn.ReadOnly = true;
            this.colIsSecondCount.Visible = true;
            this.colIsSecondCount.VisibleIndex = 8;
            this.colIsSecondCount.Width = 50;
            // 
            // colFirstScanUser
            // 
            this.colFirstScanUser.FieldName = "FirstScanUser";
            this.colFirstScanUser.Name = "colFirstScanUser";
            this.colFirstScanUser.OptionsColumn.AllowEdit = false;
            this.colFirstScanUser.OptionsColumn.AllowFocus = false;
            this.colFirstScanUser.OptionsColumn.AllowSize = false;
            this.colFirstScanUser.OptionsColumn.FixedWidth = true;
            this.colFirstScanUser.OptionsColumn.ReadOnly = true;
            this.colFirstScanUser.Visible = true;
            this.colFirstScanUser.VisibleIndex = 6;
            this.colFirstScanUser.Width = 80;
            // 
            // colSecondScanUser
            // 
            this.colSecondScanUser.FieldName = "SecondScanUser";
            this.colSecondScanUser.Name = "colSecondScanUser";
            this.colSecondScanUser.OptionsColumn.AllowEdit = false;
            this.colSecondScanUser.OptionsColumn.AllowFocus = false;
            this.colSecondScanUser.OptionsColumn.AllowSize = false;
            this.colSecondScanUser.OptionsColumn.FixedWidth = true;
            this.colSecondScanUser.OptionsColumn.ReadOnly = true;
            this.colSecondScanUser.Visible = true;
            this.colSecondScanUser.VisibleIndex = 11;
            this.colSecondScanUser.Width = 80;
            // 
            // colIsSerialItem1
            // 
            this.colIsSerialItem1.FieldName = "IsSerialItem";
            this.colIsSerialItem1.Name = "colIsSerialItem1";
            // 
            // colSerialNumber1
            // 
            this.colSerialNumber1.FieldName = "SerialNumber";
            this.colSerialNumber1.Name = "colSerialNumber1";
            this.colSerialNumber1.OptionsColumn.AllowEdit = false;
            this.colSerialNumber1.OptionsColumn.AllowFocus = false;
            this.colSerialNumber1.OptionsColumn.AllowSize = false;
            this.colSerialNumber1.OptionsColumn.FixedWidth = true;
            this.colSerialNumber1.OptionsColumn.ReadOnly = true;
            this.colSerialNumber1.Visible = true;
            this.colSerialNumber1.VisibleIndex = 13;
            this.colSerialNumber1.Width = 110;
            // 
            // colSerialStatus1
            // 
            this.colSerialStatus1.FieldName = "SerialStatus";
            this.colSerialStatus1.Name = "colSerialStatus1";
            this.colSerialStatus1.OptionsColumn.AllowEdit = false;
            this.colSerialStatus1.OptionsColumn.AllowFocus = false;
            this.colSerialStatus1.OptionsColumn.AllowSize = false;
            this.colSerialStatus1.OptionsColumn.Printable = DevExpress.Utils.DefaultBoolean.True;
            this.colSerialStatus1.OptionsColumn.ReadOnly = true;
            this.colSerialStatus1.Visible = true;
            this.colSerialStatus1.VisibleIndex = 14;
            this.colSerialStatus1.Width = 70;
            // 
            // colID1
            // 
            this.colID1.FieldName = "ID";
            this.colID1.Name = "colID1";
            // 
            // colProcessed
            // 
            this.colProcessed.Caption = "Proc";
            this.colProcessed.FieldName = "Processed";
            this.colProcessed.Name = "colProcessed";
            this.colProcessed.OptionsColumn.AllowEdit = false;
            this.colProcessed.OptionsColumn.AllowFocus = false;
            this.colProcessed.OptionsColumn.AllowSize = false;
            this.colProcessed.OptionsColumn.FixedWidth = true;
            this.colProcessed.OptionsColumn.ReadOnly = true;
            this.colProcessed.Visible = true;
            this.colProcessed.VisibleIndex = 7;
            this.colProcessed.Width = 40;
            // 
            // colSecCountDate
            // 
            this.colSecCountDate.Caption = "Sec C Date";
            this.colSecCountDate.DisplayFormat.FormatString = "d";
            this.colSecCountDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colSecCountDate.FieldName = "SecCountDate";
            this.colSecCountDate.Name = "colSecCountDate";
            this.colSecCountDate.OptionsColumn.AllowEdit = false;
            this.colSecCountDate.OptionsColumn.AllowFocus = false;
            this.colSecCountDate.OptionsColumn.AllowSize = false;
            this.colSecCountDate.OptionsColumn.FixedWidth = true;
            this.colSecCountDate.OptionsColumn.ReadOnly = true;
            this.colSecCountDate.Visible = true;
            this.colSecCountDate.VisibleIndex = 9;
            this.colSecCountDate.Width = 80;
            // 
            // colSecCountProcessed
            // 
            this.colSecCountProcessed.Caption = "Sec Proc";
            this.colSecCountProcessed.FieldName = "SecCountProcessed";
            this.colSecCountProcessed.Name = "colSecCountProcessed";
            this.colSecCountProcessed.OptionsColumn.AllowEdit = false;
            this.colSecCountProcessed.OptionsColumn.AllowFocus = false;
            this.colSecCountProcessed.OptionsColumn.AllowSize = false;
            this.colSecCountProcessed.OptionsColumn.FixedWidth = true;
            this.colSecCountProcessed.OptionsColumn.ReadOnly = true;
            this.colSecCountProcessed.Visible = true;
            this.colSecCountProcessed.VisibleIndex = 12;
            this.colSecCountProcessed.Width = 40;
            // 
            // colSecCountSerialStatus
            // 
            this.colSecCountSerialStatus.Caption = "Sec Serial Status";
            this.colSecCountSerialStatus.FieldName = "SecCountSerialStatus";
            this.colSecCountSerialStatus.Name = "colSecCountSerialStatus";
            this.colSecCountSerialStatus.OptionsColumn.AllowEdit = false;
            this.colSecCountSerialStatus.OptionsColumn.AllowFocus = false;
            this.colSecCountSerialStatus.OptionsColumn.AllowSize = false;
            this.colSecCountSerialStatus.OptionsColumn.FixedWidth = true;
            this.colSecCountSerialStatus.OptionsColumn.ReadOnly = true;
            this.colSecCountSerialStatus.Visible = true;
            this.colSecCountSerialStatus.VisibleIndex = 15;
            this.colSecCountSerialStatus.Width = 70;
            // 
            // colBin
            // 
            this.colBin.Caption = "Bin";
            this.colBin.FieldName = "Bin";
            this.colBin.Name = "colBin";
            this.colBin.OptionsColumn.AllowEdit = false;
            this.colBin.OptionsColumn.AllowFocus = false;
            this.colBin.OptionsColumn.AllowSize = false;
            this.colBin.OptionsColumn.FixedWidth = true;
            this.colBin.Visible = true;
            this.colBin.VisibleIndex = 16;
            this.colBin.Width = 55;
            // 
            // colImpItemcode
            // 
            this.colImpItemcode.Caption = "Imp Item";
            this.colImpItemcode.FieldName = "ScannedItemcode";
            this.colImpItemcode.Name = "colImpItemcode";
            this.colImpItemcode.OptionsColumn.AllowEdit = false;
            this.colImpItemcode.OptionsColumn.AllowFocus = false;
            this.colImpItemcode.OptionsColumn.FixedWidth = true;
            this.colImpItemcode.OptionsColumn.ReadOnly = true;
            this.colImpItemcode.Visible = true;
            this.colImpItemcode.VisibleIndex = 17;
            this.colImpItemcode.Width = 140;
            // 
            // colDescrip
            // 
            this.colDescrip.Caption = "Description";
            this.colDescrip.FieldName = "Description";
            this.colDescrip.Name = "colDescrip";
            this.colDescrip.OptionsColumn.AllowEdit = false;
            this.colDescrip.OptionsColumn.AllowFocus = false;
            this.colDescrip.OptionsColumn.FixedWidth = true;
            this.colDescrip.OptionsColumn.ReadOnly = true;
            this.colDescrip.Visible = true;
            this.colDescrip.VisibleIndex = 18;
            this.colDescrip.Width = 220;
            // 
            // colOnHand
            // 
            this.colOnHand.Caption = "OH";
            this.colOnHand.DisplayFormat.FormatString = "{0:N2}";
            this.colOnHand.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colOnHand.FieldName = "OnHand";
            this.colOnHand.Name = "colOnHand";
            this.colOnHand.OptionsColumn.AllowEdit = false;
            this.colOnHand.OptionsColumn.AllowFocus = false;
            this.colOnHand.OptionsColumn.AllowSize = false;
            this.colOnHand.OptionsColumn.FixedWidth = true;
            this.colOnHand.OptionsColumn.ReadOnly = true;
            this.colOnHand.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "OnHand", "{0:0}")});
            this.colOnHand.Visible = true;
            this.colOnHand.VisibleIndex = 19;
            this.colOnHand.Width = 50;
            // 
            // colLRC
            // 
            this.colLRC.Caption = "LRC";
            this.colLRC.DisplayFormat.FormatString = "{0:N2}";
            this.colLRC.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colLRC.FieldName = "LRCost";
            this.colLRC.Name = "colLRC";
            this.colLRC.OptionsColumn.AllowEdit = false;
            this.colLRC.OptionsColumn.AllowFocus = false;
            this.colLRC.OptionsColumn.AllowSize = false;
            this.colLRC.OptionsColumn.FixedWidth = true;
            this.colLRC.OptionsColumn.ReadOnly = true;
            this.colLRC.Visible = true;
            this.colLRC.VisibleIndex = 20;
            this.colLRC.Width = 80;
            // 
            // colIsAlias
            // 
            this.colIsAlias.Caption = "Alias";
            this.colIsAlias.FieldName = "IsAlias";
            this.colIsAlias.Name = "colIsAlias";
            this.colIsAlias.Visible = true;
            this.colIsAlias.VisibleIndex = 21;
            this.colIsAlias.Width = 41;
            // 
            // colIsSerial
            // 
            this.colIsSerial.Caption = "Serial";
            this.colIsSerial.FieldName = "IsSerialItem";
            this.colIsSerial.Name = "colIsSerial";
            this.colIsSerial.Visible = true;
            this.colIsSerial.VisibleIndex = 22;
            this.colIsSerial.Width = 53;
            // 
            // colIsImport
            // 
            this.colIsImport.FieldName = "IsImport";
            this.colIsImport.Name = "colIsImport";
            // 
            // colMasterID
            // 
            this.colMasterID.FieldName = "MasterID";
            this.colMasterID.Name = "colMasterID";
            // 
            // pmST
            // 
            this.pmST.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbtnRemoveSelectedRow)});
            this.pmST.Manager = this.barManager1;
            this.pmST.Name = "pmST";
            // 
            // bbtnRemoveSelectedRow
            // 
            this.bbtnRemoveSelectedRow.Caption = "Remove Selected Row";
            this.bbtnRemoveSelectedRow.Glyph = ((System.Drawing.Image)(resources.GetObject("bbtnRemoveSelectedRow.Glyph")));
            this.bbtnRemoveSelectedRow.Id = 0;
            this.bbtnRemoveSelectedRow.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbtnRemoveSelectedRow.LargeGlyph")));
            this.bbtnRemoveSelectedRow.Name = "bbtnRemoveSelectedRow";
            this.bbtnRemoveSelectedRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnRemoveSelectedRow_ItemClick);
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
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControlTop.Size = new System.Drawing.Size(1250, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 642);
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControlBottom.Size = new System.Drawing.Size(1250, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 642);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1250, 0);
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 642);
            // 
            // bbtnUnfinalize
            // 
            this.bbtnUnfinalize.Caption = "Unfinalize Selected Row";
            this.bbtnUnfinalize.Id = 1;
            this.bbtnUnfinalize.ImageUri.Uri = "Reset";
            this.bbtnUnfinalize.Name = "bbtnUnfinalize";
            // 
            // bbtnRefresh
            // 
            this.bbtnRefresh.Caption = "Refresh ";
            this.bbtnRefresh.Glyph = ((System.Drawing.Image)(resources.GetObject("bbtnRefresh.Glyph")));
            this.bbtnRefresh.Id = 2;
            this.bbtnRefresh.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbtnRefresh.LargeGlyph")));
            this.bbtnRefresh.Name = "bbtnRefresh";
            // 
            // bgwProcessQueue
            // 
            this.bgwProcessQueue.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwProcessQueue_DoWork);
            this.bgwProcessQueue.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwProcessQueue_RunWorkerCompleted);
            // 
            // frmScanQue
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1250, 642);
            this.Controls.Add(this.gridControl2);
            this.Controls.Add(this.panelControl7);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmScanQue";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Scan Queue";
            this.Load += new System.EventHandler(this.frmScanQue_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bsStockTakeQ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSCProcessed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkProcessed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllLocations.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luLocations.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStocktakeLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luUsers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsUserList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flyoutPanel)).EndInit();
            this.flyoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgGroups.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.luDivsSBDivs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWarehouseList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seManualAdjust.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlScanLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgAM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgOptions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
            this.panelControl7.ResumeLayout(false);
            this.panelControl7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pgbProcess.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkG.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvQueue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmST)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.BindingSource bsStockTakeQ;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.SimpleButton btnAddStock;
        private DevExpress.XtraEditors.SpinEdit seManualAdjust;
        private DevExpress.XtraEditors.TextEdit txtLocation;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.PanelControl pnlScanLine;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.RadioGroup rgAM;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.RadioGroup rgOptions;
        private DevExpress.XtraEditors.PanelControl panelControl7;
        private DevExpress.XtraEditors.SimpleButton btnProcessQueue;
        private DevExpress.XtraEditors.SimpleButton btnRefreshQueue;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gvQueue;
        private DevExpress.XtraGrid.Columns.GridColumn colStockTakePeriod2;
        private DevExpress.XtraGrid.Columns.GridColumn colBarcode1;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation1;
        private DevExpress.XtraGrid.Columns.GridColumn colSTDate1;
        private DevExpress.XtraGrid.Columns.GridColumn colWarehouse1;
        private DevExpress.XtraGrid.Columns.GridColumn colIsSecondCount;
        private DevExpress.XtraGrid.Columns.GridColumn colSCQty;
        private DevExpress.XtraGrid.Columns.GridColumn colFirstScanUser;
        private DevExpress.XtraGrid.Columns.GridColumn colSecondScanUser;
        private DevExpress.XtraGrid.Columns.GridColumn colIsSerialItem1;
        private DevExpress.XtraGrid.Columns.GridColumn colSerialNumber1;
        private DevExpress.XtraGrid.Columns.GridColumn colSerialStatus1;
        private DevExpress.XtraGrid.Columns.GridColumn colID1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtPeriod;
        private System.Windows.Forms.BindingSource bsWarehouseList;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LookUpEdit luDivsSBDivs;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LookUpEdit luUsers;
        private DevExpress.XtraEditors.CheckEdit chkAll;
        private System.Windows.Forms.BindingSource bsUserList;
        private DevExpress.XtraGrid.Columns.GridColumn colProcessed;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.CheckEdit chkB;
        private DevExpress.XtraEditors.CheckEdit chkT;
        private DevExpress.XtraEditors.CheckEdit chkG;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.CheckEdit chkAllLocations;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LookUpEdit luLocations;
        private System.Windows.Forms.BindingSource bsStocktakeLocation;
        private DevExpress.XtraEditors.CheckEdit chkProcessed;
        private DevExpress.XtraGrid.Columns.GridColumn colSecCountDate;
        private DevExpress.XtraGrid.Columns.GridColumn colSecCountProcessed;
        private DevExpress.XtraGrid.Columns.GridColumn colSecCountSerialStatus;
        private DevExpress.XtraEditors.CheckEdit chkSCProcessed;
        private DevExpress.XtraBars.PopupMenu pmST;
        private DevExpress.XtraBars.BarButtonItem bbtnRemoveSelectedRow;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem bbtnUnfinalize;
        private DevExpress.XtraBars.BarButtonItem bbtnRefresh;
        private DevExpress.XtraWaitForm.ProgressPanel pgpProcessStock;
        private System.ComponentModel.BackgroundWorker bgwProcessQueue;
        private DevExpress.XtraEditors.SimpleButton btnImport;
        private DevExpress.XtraGrid.Columns.GridColumn colBin;
        private DevExpress.XtraGrid.Columns.GridColumn colImpItemcode;
        private DevExpress.XtraGrid.Columns.GridColumn colDescrip;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraGrid.Columns.GridColumn colOnHand;
        private DevExpress.XtraGrid.Columns.GridColumn colLRC;
        private DevExpress.XtraEditors.SimpleButton btnCheckFirearms;
        private DevExpress.XtraGrid.Columns.GridColumn colIsAlias;
        private DevExpress.XtraGrid.Columns.GridColumn colIsSerial;
        private DevExpress.XtraEditors.LabelControl lblCount;
        private DevExpress.XtraEditors.ProgressBarControl pgbProcess;
        private DevExpress.Utils.FlyoutPanel flyoutPanel;
        private DevExpress.XtraEditors.RadioGroup rgGroups;
        private DevExpress.XtraGrid.Columns.GridColumn colIsImport;
        private DevExpress.XtraGrid.Columns.GridColumn colMasterID;
    }
}
