namespace QuateLin
{
    partial class frmSTPeriodsD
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnlPeriod = new DevExpress.XtraEditors.PanelControl();
            this.lblPeriod = new DevExpress.XtraEditors.LabelControl();
            this.txtPeriod = new DevExpress.XtraEditors.TextEdit();
            this.lblFrom = new DevExpress.XtraEditors.LabelControl();
            this.dteFrom = new DevExpress.XtraEditors.DateEdit();
            this.lblTo = new DevExpress.XtraEditors.LabelControl();
            this.dteTo = new DevExpress.XtraEditors.DateEdit();
            this.chkIsByBranch = new DevExpress.XtraEditors.CheckEdit();
            this.cboBranch = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkIsScanQueue = new DevExpress.XtraEditors.CheckEdit();
            this.chkG = new DevExpress.XtraEditors.CheckEdit();
            this.chkT = new DevExpress.XtraEditors.CheckEdit();
            this.chkB = new DevExpress.XtraEditors.CheckEdit();
            this.chkIsLocked = new DevExpress.XtraEditors.CheckEdit();
            this.btnNewPeriod = new DevExpress.XtraEditors.SimpleButton();
            this.btnSavePeriod = new DevExpress.XtraEditors.SimpleButton();
            this.colMasterID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPeriod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBranchCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDateFrom = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDateTo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsScanQueue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsLocked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFinalized = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdPeriods = new DevExpress.XtraGrid.GridControl();
            this.gvPeriods = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.grpSheets = new DevExpress.XtraEditors.GroupControl();
            this.pnlSheet = new DevExpress.XtraEditors.PanelControl();
            this.pnlInventory = new DevExpress.XtraEditors.PanelControl();
            this.pnlSheetButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnAddSheet = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemoveSheet = new DevExpress.XtraEditors.SimpleButton();
            this.btnProcessSheet = new DevExpress.XtraEditors.SimpleButton();
            this.btnOpenSheet = new DevExpress.XtraEditors.SimpleButton();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWarehouse = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvBrand = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheetValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValueAfterCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCountSheetProcess = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheetFinalized = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdSheets = new DevExpress.XtraGrid.GridControl();
            this.gvSheets = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pnlBottom = new DevExpress.XtraEditors.PanelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsByBranch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBranch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsScanQueue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkG.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsLocked.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPeriods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPeriods)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSheets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSheet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlInventory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSheetButtons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSheets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSheets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPeriod
            // 
            this.pnlPeriod.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPeriod.Name = "pnlPeriod";
            this.pnlPeriod.Size = new System.Drawing.Size(100, 64);
            this.pnlPeriod.Controls.Add(this.btnSavePeriod);
            this.pnlPeriod.Controls.Add(this.btnNewPeriod);
            this.pnlPeriod.Controls.Add(this.chkIsLocked);
            this.pnlPeriod.Controls.Add(this.chkB);
            this.pnlPeriod.Controls.Add(this.chkT);
            this.pnlPeriod.Controls.Add(this.chkG);
            this.pnlPeriod.Controls.Add(this.chkIsScanQueue);
            this.pnlPeriod.Controls.Add(this.cboBranch);
            this.pnlPeriod.Controls.Add(this.chkIsByBranch);
            this.pnlPeriod.Controls.Add(this.dteTo);
            this.pnlPeriod.Controls.Add(this.lblTo);
            this.pnlPeriod.Controls.Add(this.dteFrom);
            this.pnlPeriod.Controls.Add(this.lblFrom);
            this.pnlPeriod.Controls.Add(this.txtPeriod);
            this.pnlPeriod.Controls.Add(this.lblPeriod);
            // 
            // lblPeriod
            // 
            this.lblPeriod.Location = new System.Drawing.Point(8, 11);
            this.lblPeriod.Name = "lblPeriod";
            this.lblPeriod.Text = "Period";
            // 
            // txtPeriod
            // 
            this.txtPeriod.Location = new System.Drawing.Point(60, 8);
            this.txtPeriod.Name = "txtPeriod";
            this.txtPeriod.Size = new System.Drawing.Size(200, 20);
            this.txtPeriod.Properties.MaxLength = 50;
            // 
            // lblFrom
            // 
            this.lblFrom.Location = new System.Drawing.Point(272, 11);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Text = "From";
            // 
            // dteFrom
            // 
            this.dteFrom.Location = new System.Drawing.Point(305, 8);
            this.dteFrom.Name = "dteFrom";
            this.dteFrom.Size = new System.Drawing.Size(110, 20);
            // 
            // lblTo
            // 
            this.lblTo.Location = new System.Drawing.Point(427, 11);
            this.lblTo.Name = "lblTo";
            this.lblTo.Text = "To";
            // 
            // dteTo
            // 
            this.dteTo.Location = new System.Drawing.Point(450, 8);
            this.dteTo.Name = "dteTo";
            this.dteTo.Size = new System.Drawing.Size(110, 20);
            // 
            // chkIsByBranch
            // 
            this.chkIsByBranch.Location = new System.Drawing.Point(575, 9);
            this.chkIsByBranch.Name = "chkIsByBranch";
            this.chkIsByBranch.Properties.Caption = "By branch";
            this.chkIsByBranch.Size = new System.Drawing.Size(80, 19);
            // 
            // cboBranch
            // 
            this.cboBranch.Location = new System.Drawing.Point(660, 8);
            this.cboBranch.Name = "cboBranch";
            this.cboBranch.Size = new System.Drawing.Size(110, 20);
            this.cboBranch.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // chkIsScanQueue
            // 
            this.chkIsScanQueue.Location = new System.Drawing.Point(8, 38);
            this.chkIsScanQueue.Name = "chkIsScanQueue";
            this.chkIsScanQueue.Properties.Caption = "Scan queue";
            this.chkIsScanQueue.Size = new System.Drawing.Size(90, 19);
            // 
            // chkG
            // 
            this.chkG.Location = new System.Drawing.Point(110, 38);
            this.chkG.Name = "chkG";
            this.chkG.Properties.Caption = "Groups";
            this.chkG.Size = new System.Drawing.Size(70, 19);
            // 
            // chkT
            // 
            this.chkT.Location = new System.Drawing.Point(190, 38);
            this.chkT.Name = "chkT";
            this.chkT.Properties.Caption = "Types";
            this.chkT.Size = new System.Drawing.Size(65, 19);
            // 
            // chkB
            // 
            this.chkB.Location = new System.Drawing.Point(260, 38);
            this.chkB.Name = "chkB";
            this.chkB.Properties.Caption = "Brands";
            this.chkB.Size = new System.Drawing.Size(70, 19);
            // 
            // chkIsLocked
            // 
            this.chkIsLocked.Location = new System.Drawing.Point(340, 38);
            this.chkIsLocked.Name = "chkIsLocked";
            this.chkIsLocked.Properties.Caption = "Locked";
            this.chkIsLocked.Size = new System.Drawing.Size(70, 19);
            // 
            // btnNewPeriod
            // 
            this.btnNewPeriod.Location = new System.Drawing.Point(575, 34);
            this.btnNewPeriod.Name = "btnNewPeriod";
            this.btnNewPeriod.Size = new System.Drawing.Size(95, 26);
            this.btnNewPeriod.Text = "New period";
            this.btnNewPeriod.Click += new System.EventHandler(this.btnNewPeriod_Click);
            // 
            // btnSavePeriod
            // 
            this.btnSavePeriod.Location = new System.Drawing.Point(675, 34);
            this.btnSavePeriod.Name = "btnSavePeriod";
            this.btnSavePeriod.Size = new System.Drawing.Size(95, 26);
            this.btnSavePeriod.Text = "Save period";
            this.btnSavePeriod.Click += new System.EventHandler(this.btnSavePeriod_Click);
            // 
            // grdPeriods
            // 
            this.grdPeriods.Dock = System.Windows.Forms.DockStyle.Left;
            this.grdPeriods.MainView = this.gvPeriods;
            this.grdPeriods.Name = "grdPeriods";
            this.grdPeriods.Size = new System.Drawing.Size(560, 400);
            this.grdPeriods.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvPeriods });
            // 
            // gvPeriods
            // 
            this.gvPeriods.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colMasterID,
            this.colPeriod,
            this.colBranchCode,
            this.colDateFrom,
            this.colDateTo,
            this.colIsScanQueue,
            this.colIsLocked,
            this.colFinalized,
            this.colTotalValue});
            this.gvPeriods.GridControl = this.grdPeriods;
            this.gvPeriods.Name = "gvPeriods";
            this.gvPeriods.OptionsBehavior.Editable = false;
            this.gvPeriods.OptionsView.ShowGroupPanel = false;
            this.gvPeriods.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvPeriods_FocusedRowChanged);
            // 
            // colMasterID
            // 
            this.colMasterID.Caption = "ID";
            this.colMasterID.FieldName = "MasterID";
            this.colMasterID.Name = "colMasterID";
            this.colMasterID.Visible = true;
            this.colMasterID.VisibleIndex = 0;
            this.colMasterID.Width = 45;
            // 
            // colPeriod
            // 
            this.colPeriod.Caption = "Period";
            this.colPeriod.FieldName = "Period";
            this.colPeriod.Name = "colPeriod";
            this.colPeriod.Visible = true;
            this.colPeriod.VisibleIndex = 1;
            this.colPeriod.Width = 150;
            // 
            // colBranchCode
            // 
            this.colBranchCode.Caption = "Branch";
            this.colBranchCode.FieldName = "BranchCode";
            this.colBranchCode.Name = "colBranchCode";
            this.colBranchCode.Visible = true;
            this.colBranchCode.VisibleIndex = 2;
            this.colBranchCode.Width = 60;
            // 
            // colDateFrom
            // 
            this.colDateFrom.Caption = "From";
            this.colDateFrom.FieldName = "DateFrom";
            this.colDateFrom.Name = "colDateFrom";
            this.colDateFrom.Visible = true;
            this.colDateFrom.VisibleIndex = 3;
            this.colDateFrom.Width = 80;
            // 
            // colDateTo
            // 
            this.colDateTo.Caption = "To";
            this.colDateTo.FieldName = "DateTo";
            this.colDateTo.Name = "colDateTo";
            this.colDateTo.Visible = true;
            this.colDateTo.VisibleIndex = 4;
            this.colDateTo.Width = 80;
            // 
            // colIsScanQueue
            // 
            this.colIsScanQueue.Caption = "Scan queue";
            this.colIsScanQueue.FieldName = "IsScanQueue";
            this.colIsScanQueue.Name = "colIsScanQueue";
            this.colIsScanQueue.Visible = true;
            this.colIsScanQueue.VisibleIndex = 5;
            this.colIsScanQueue.Width = 45;
            // 
            // colIsLocked
            // 
            this.colIsLocked.Caption = "Locked";
            this.colIsLocked.FieldName = "IsLocked";
            this.colIsLocked.Name = "colIsLocked";
            this.colIsLocked.Visible = true;
            this.colIsLocked.VisibleIndex = 6;
            this.colIsLocked.Width = 45;
            // 
            // colFinalized
            // 
            this.colFinalized.Caption = "Finalized";
            this.colFinalized.FieldName = "Finalized";
            this.colFinalized.Name = "colFinalized";
            this.colFinalized.Visible = true;
            this.colFinalized.VisibleIndex = 7;
            this.colFinalized.Width = 55;
            // 
            // colTotalValue
            // 
            this.colTotalValue.Caption = "Stock value";
            this.colTotalValue.FieldName = "TotalValue";
            this.colTotalValue.Name = "colTotalValue";
            this.colTotalValue.DisplayFormat.FormatString = "N2";
            this.colTotalValue.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colTotalValue.Visible = true;
            this.colTotalValue.VisibleIndex = 8;
            this.colTotalValue.Width = 90;
            // 
            // grpSheets
            // 
            this.grpSheets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpSheets.Name = "grpSheets";
            this.grpSheets.Size = new System.Drawing.Size(100, 400);
            this.grpSheets.Text = "Count sheets";
            this.grpSheets.Controls.Add(this.grdSheets);
            this.grpSheets.Controls.Add(this.pnlSheet);
            // 
            // pnlSheet
            // 
            this.pnlSheet.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSheet.Name = "pnlSheet";
            this.pnlSheet.Size = new System.Drawing.Size(100, 146);
            this.pnlSheet.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlSheet.Controls.Add(this.pnlInventory);
            this.pnlSheet.Controls.Add(this.pnlSheetButtons);
            // 
            // pnlInventory
            // 
            this.pnlInventory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlInventory.Name = "pnlInventory";
            this.pnlInventory.Size = new System.Drawing.Size(100, 110);
            this.pnlInventory.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // pnlSheetButtons
            // 
            this.pnlSheetButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSheetButtons.Name = "pnlSheetButtons";
            this.pnlSheetButtons.Size = new System.Drawing.Size(100, 32);
            this.pnlSheetButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlSheetButtons.Controls.Add(this.btnOpenSheet);
            this.pnlSheetButtons.Controls.Add(this.btnProcessSheet);
            this.pnlSheetButtons.Controls.Add(this.btnRemoveSheet);
            this.pnlSheetButtons.Controls.Add(this.btnAddSheet);
            // 
            // btnAddSheet
            // 
            this.btnAddSheet.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnAddSheet.Name = "btnAddSheet";
            this.btnAddSheet.Size = new System.Drawing.Size(120, 30);
            this.btnAddSheet.Text = "Add count sheet";
            this.btnAddSheet.Click += new System.EventHandler(this.btnAddSheet_Click);
            // 
            // btnRemoveSheet
            // 
            this.btnRemoveSheet.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnRemoveSheet.Name = "btnRemoveSheet";
            this.btnRemoveSheet.Size = new System.Drawing.Size(130, 30);
            this.btnRemoveSheet.Text = "Remove count sheet";
            this.btnRemoveSheet.Click += new System.EventHandler(this.btnRemoveSheet_Click);
            // 
            // btnProcessSheet
            // 
            this.btnProcessSheet.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnProcessSheet.Name = "btnProcessSheet";
            this.btnProcessSheet.Size = new System.Drawing.Size(130, 30);
            this.btnProcessSheet.Text = "Process count sheet";
            this.btnProcessSheet.Click += new System.EventHandler(this.btnProcessSheet_Click);
            // 
            // btnOpenSheet
            // 
            this.btnOpenSheet.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnOpenSheet.Name = "btnOpenSheet";
            this.btnOpenSheet.Size = new System.Drawing.Size(120, 30);
            this.btnOpenSheet.Text = "Open count sheet";
            this.btnOpenSheet.Click += new System.EventHandler(this.btnOpenSheet_Click);
            // 
            // grdSheets
            // 
            this.grdSheets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdSheets.MainView = this.gvSheets;
            this.grdSheets.Name = "grdSheets";
            this.grdSheets.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvSheets });
            // 
            // gvSheets
            // 
            this.gvSheets.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colID,
            this.colWarehouse,
            this.colInvGroup,
            this.colInvType,
            this.colInvBrand,
            this.colSheetValue,
            this.colValueAfterCount,
            this.colCountSheetProcess,
            this.colSheetFinalized});
            this.gvSheets.GridControl = this.grdSheets;
            this.gvSheets.Name = "gvSheets";
            this.gvSheets.OptionsBehavior.Editable = false;
            this.gvSheets.OptionsView.ShowGroupPanel = false;
            // 
            // colID
            // 
            this.colID.Caption = "Sheet";
            this.colID.FieldName = "ID";
            this.colID.Name = "colID";
            this.colID.Visible = true;
            this.colID.VisibleIndex = 0;
            this.colID.Width = 50;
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
            // colInvGroup
            // 
            this.colInvGroup.Caption = "Group";
            this.colInvGroup.FieldName = "InvGroup";
            this.colInvGroup.Name = "colInvGroup";
            this.colInvGroup.Visible = true;
            this.colInvGroup.VisibleIndex = 2;
            this.colInvGroup.Width = 80;
            // 
            // colInvType
            // 
            this.colInvType.Caption = "Type";
            this.colInvType.FieldName = "InvType";
            this.colInvType.Name = "colInvType";
            this.colInvType.Visible = true;
            this.colInvType.VisibleIndex = 3;
            this.colInvType.Width = 80;
            // 
            // colInvBrand
            // 
            this.colInvBrand.Caption = "Brand";
            this.colInvBrand.FieldName = "InvBrand";
            this.colInvBrand.Name = "colInvBrand";
            this.colInvBrand.Visible = true;
            this.colInvBrand.VisibleIndex = 4;
            this.colInvBrand.Width = 80;
            // 
            // colSheetValue
            // 
            this.colSheetValue.Caption = "Stock value";
            this.colSheetValue.FieldName = "TotalValue";
            this.colSheetValue.Name = "colSheetValue";
            this.colSheetValue.DisplayFormat.FormatString = "N2";
            this.colSheetValue.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colSheetValue.Visible = true;
            this.colSheetValue.VisibleIndex = 5;
            this.colSheetValue.Width = 90;
            // 
            // colValueAfterCount
            // 
            this.colValueAfterCount.Caption = "Value after count";
            this.colValueAfterCount.FieldName = "ValueAfterCount";
            this.colValueAfterCount.Name = "colValueAfterCount";
            this.colValueAfterCount.DisplayFormat.FormatString = "N2";
            this.colValueAfterCount.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colValueAfterCount.Visible = true;
            this.colValueAfterCount.VisibleIndex = 6;
            this.colValueAfterCount.Width = 90;
            // 
            // colCountSheetProcess
            // 
            this.colCountSheetProcess.Caption = "Processed";
            this.colCountSheetProcess.FieldName = "CountSheetProcess";
            this.colCountSheetProcess.Name = "colCountSheetProcess";
            this.colCountSheetProcess.Visible = true;
            this.colCountSheetProcess.VisibleIndex = 7;
            this.colCountSheetProcess.Width = 60;
            // 
            // colSheetFinalized
            // 
            this.colSheetFinalized.Caption = "Finalized";
            this.colSheetFinalized.FieldName = "Finalized";
            this.colSheetFinalized.Name = "colSheetFinalized";
            this.colSheetFinalized.Visible = true;
            this.colSheetFinalized.VisibleIndex = 8;
            this.colSheetFinalized.Width = 60;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(100, 34);
            this.pnlBottom.Controls.Add(this.btnClose);
            // 
            // btnClose
            // 
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 30);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmSTPeriodsD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 640);
            this.Controls.Add(this.grpSheets);
            this.Controls.Add(this.grdPeriods);
            this.Controls.Add(this.pnlPeriod);
            this.Controls.Add(this.pnlBottom);
            this.Name = "frmSTPeriodsD";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Stocktake periods and count sheets";
            this.Load += new System.EventHandler(this.frmSTPeriodsD_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsByBranch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBranch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsScanQueue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkG.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsLocked.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPeriods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPeriods)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSheets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSheet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlInventory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSheetButtons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSheets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSheets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl pnlPeriod;
        private DevExpress.XtraEditors.LabelControl lblPeriod;
        private DevExpress.XtraEditors.TextEdit txtPeriod;
        private DevExpress.XtraEditors.LabelControl lblFrom;
        private DevExpress.XtraEditors.DateEdit dteFrom;
        private DevExpress.XtraEditors.LabelControl lblTo;
        private DevExpress.XtraEditors.DateEdit dteTo;
        private DevExpress.XtraEditors.CheckEdit chkIsByBranch;
        private DevExpress.XtraEditors.ComboBoxEdit cboBranch;
        private DevExpress.XtraEditors.CheckEdit chkIsScanQueue;
        private DevExpress.XtraEditors.CheckEdit chkG;
        private DevExpress.XtraEditors.CheckEdit chkT;
        private DevExpress.XtraEditors.CheckEdit chkB;
        private DevExpress.XtraEditors.CheckEdit chkIsLocked;
        private DevExpress.XtraEditors.SimpleButton btnNewPeriod;
        private DevExpress.XtraEditors.SimpleButton btnSavePeriod;
        private DevExpress.XtraGrid.Columns.GridColumn colMasterID;
        private DevExpress.XtraGrid.Columns.GridColumn colPeriod;
        private DevExpress.XtraGrid.Columns.GridColumn colBranchCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDateFrom;
        private DevExpress.XtraGrid.Columns.GridColumn colDateTo;
        private DevExpress.XtraGrid.Columns.GridColumn colIsScanQueue;
        private DevExpress.XtraGrid.Columns.GridColumn colIsLocked;
        private DevExpress.XtraGrid.Columns.GridColumn colFinalized;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalValue;
        private DevExpress.XtraGrid.GridControl grdPeriods;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPeriods;
        private DevExpress.XtraEditors.GroupControl grpSheets;
        private DevExpress.XtraEditors.PanelControl pnlSheet;
        private DevExpress.XtraEditors.PanelControl pnlInventory;
        private DevExpress.XtraEditors.PanelControl pnlSheetButtons;
        private DevExpress.XtraEditors.SimpleButton btnAddSheet;
        private DevExpress.XtraEditors.SimpleButton btnRemoveSheet;
        private DevExpress.XtraEditors.SimpleButton btnProcessSheet;
        private DevExpress.XtraEditors.SimpleButton btnOpenSheet;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colWarehouse;
        private DevExpress.XtraGrid.Columns.GridColumn colInvGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colInvType;
        private DevExpress.XtraGrid.Columns.GridColumn colInvBrand;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetValue;
        private DevExpress.XtraGrid.Columns.GridColumn colValueAfterCount;
        private DevExpress.XtraGrid.Columns.GridColumn colCountSheetProcess;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetFinalized;
        private DevExpress.XtraGrid.GridControl grdSheets;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSheets;
        private DevExpress.XtraEditors.PanelControl pnlBottom;
        private DevExpress.XtraEditors.SimpleButton btnClose;
    }
}
