namespace QuateLin
{
    partial class frmAnalizeDuplicates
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAnalizeDuplicates));
            DevExpress.XtraGrid.GridFormatRule gridFormatRule1 = new DevExpress.XtraGrid.GridFormatRule();
            DevExpress.XtraEditors.FormatConditionRuleExpression formatConditionRuleExpression1 = new DevExpress.XtraEditors.FormatConditionRuleExpression();
            DevExpress.XtraGrid.GridFormatRule gridFormatRule2 = new DevExpress.XtraGrid.GridFormatRule();
            DevExpress.XtraEditors.FormatConditionRuleExpression formatConditionRuleExpression2 = new DevExpress.XtraEditors.FormatConditionRuleExpression();
            DevExpress.XtraGrid.GridFormatRule gridFormatRule3 = new DevExpress.XtraGrid.GridFormatRule();
            DevExpress.XtraEditors.FormatConditionRuleExpression formatConditionRuleExpression3 = new DevExpress.XtraEditors.FormatConditionRuleExpression();
            this.colOnHandQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.btnRemoveSelected = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnFindDuplicates = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.bsStockTake = new System.Windows.Forms.BindingSource(this.components);
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gvCountSheet = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSTPeriodID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStockTakePeriod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPartNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bbtnInventory = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colBarcode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCountQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVariance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colConsOnHandQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFinalizedConsQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastReceivedCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSTDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWarehouse = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFinalized = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFinalizedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFinalizedQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsSerialItem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSerialNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBranchCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsAlias = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colScanUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemovable = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStockTake)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCountSheet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bbtnInventory)).BeginInit();
            this.SuspendLayout();
            // 
            // colOnHandQty
            // 
            this.colOnHandQty.Caption = "OH Qty";
            this.colOnHandQty.FieldName = "OnHandQty";
            this.colOnHandQty.Name = "colOnHandQty";
            this.colOnHandQty.OptionsColumn.AllowEdit = false;
            this.colOnHandQty.OptionsColumn.AllowFocus = false;
            this.colOnHandQty.OptionsColumn.AllowSize = false;
            this.colOnHandQty.OptionsColumn.FixedWidth = true;
            this.colOnHandQty.OptionsColumn.ReadOnly = true;
            this.colOnHandQty.Visible = true;
            this.colOnHandQty.VisibleIndex = 5;
            this.colOnHandQty.Width = 45;
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.btnRemoveSelected);
            this.panelControl2.Controls.Add(this.btnClose);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(0, 523);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(1482, 34);
            this.panelControl2.TabIndex = 2;
            // 
            // btnRemoveSelected
            // 
            this.btnRemoveSelected.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRemoveSelected.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveSelected.Image")));
            this.btnRemoveSelected.Location = new System.Drawing.Point(1280, 0);
            this.btnRemoveSelected.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRemoveSelected.Name = "btnRemoveSelected";
            this.btnRemoveSelected.Size = new System.Drawing.Size(202, 34);
            this.btnRemoveSelected.TabIndex = 68;
            this.btnRemoveSelected.Text = "Remove Selected Records";
            this.btnRemoveSelected.Click += new System.EventHandler(this.btnRemoveSelected_Click);
            // 
            // btnClose
            // 
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(0, 0);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(87, 34);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnFindDuplicates);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1482, 38);
            this.panelControl1.TabIndex = 3;
            // 
            // btnFindDuplicates
            // 
            this.btnFindDuplicates.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnFindDuplicates.Image = ((System.Drawing.Image)(resources.GetObject("btnFindDuplicates.Image")));
            this.btnFindDuplicates.Location = new System.Drawing.Point(2, 2);
            this.btnFindDuplicates.Name = "btnFindDuplicates";
            this.btnFindDuplicates.Size = new System.Drawing.Size(148, 34);
            this.btnFindDuplicates.TabIndex = 0;
            this.btnFindDuplicates.Text = "Find Duplicates";
            this.btnFindDuplicates.Click += new System.EventHandler(this.btnFindDuplicates_Click);
            // 
            // panelControl3
            // 
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl3.Location = new System.Drawing.Point(1440, 38);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(42, 485);
            this.panelControl3.TabIndex = 4;
            // 
            // bsStockTake
            // 
            this.bsStockTake.DataSource = typeof(Stocktake.StocktakeAnalysis);
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.bsStockTake;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 38);
            this.gridControl1.MainView = this.gvCountSheet;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.bbtnInventory});
            this.gridControl1.Size = new System.Drawing.Size(1440, 485);
            this.gridControl1.TabIndex = 5;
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
            this.colBarcode,
            this.colDescription,
            this.colOnHandQty,
            this.colCountQty,
            this.colVariance,
            this.colConsOnHandQty,
            this.colFinalizedConsQty,
            this.colLastReceivedCost,
            this.colSTDate,
            this.colWarehouse,
            this.colFinalized,
            this.colFinalizedDate,
            this.colFinalizedQty,
            this.colIsSerialItem,
            this.colSerialNumber,
            this.colBranchCode,
            this.colIsAlias,
            this.colScanUser,
            this.colRemovable});
            this.gvCountSheet.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            gridFormatRule1.ApplyToRow = true;
            gridFormatRule1.Column = this.colOnHandQty;
            gridFormatRule1.Name = "NoOHVar";
            formatConditionRuleExpression1.Expression = "[Variance] = 0";
            formatConditionRuleExpression1.PredefinedName = "Green Fill";
            gridFormatRule1.Rule = formatConditionRuleExpression1;
            gridFormatRule2.ApplyToRow = true;
            gridFormatRule2.Column = this.colOnHandQty;
            gridFormatRule2.Name = "OHVar";
            formatConditionRuleExpression2.Expression = "[Variance] < 0";
            formatConditionRuleExpression2.PredefinedName = "Red Fill";
            gridFormatRule2.Rule = formatConditionRuleExpression2;
            gridFormatRule3.ApplyToRow = true;
            gridFormatRule3.Column = this.colOnHandQty;
            gridFormatRule3.Name = "OHVarP";
            formatConditionRuleExpression3.Expression = "[Variance] > 0";
            formatConditionRuleExpression3.PredefinedName = "Yellow Fill, Yellow Text";
            gridFormatRule3.Rule = formatConditionRuleExpression3;
            this.gvCountSheet.FormatRules.Add(gridFormatRule1);
            this.gvCountSheet.FormatRules.Add(gridFormatRule2);
            this.gvCountSheet.FormatRules.Add(gridFormatRule3);
            this.gvCountSheet.GridControl = this.gridControl1;
            this.gvCountSheet.Name = "gvCountSheet";
            this.gvCountSheet.OptionsSelection.CheckBoxSelectorColumnWidth = 25;
            this.gvCountSheet.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvCountSheet.OptionsSelection.MultiSelect = true;
            this.gvCountSheet.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gvCountSheet.OptionsView.ColumnAutoWidth = false;
            this.gvCountSheet.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.gvCountSheet.OptionsView.EnableAppearanceEvenRow = true;
            this.gvCountSheet.OptionsView.EnableAppearanceOddRow = true;
            this.gvCountSheet.OptionsView.ShowGroupPanel = false;
            // 
            // colID
            // 
            this.colID.FieldName = "ID";
            this.colID.Name = "colID";
            // 
            // colSTPeriodID
            // 
            this.colSTPeriodID.FieldName = "STPeriodID";
            this.colSTPeriodID.Name = "colSTPeriodID";
            this.colSTPeriodID.OptionsColumn.AllowEdit = false;
            this.colSTPeriodID.OptionsColumn.AllowFocus = false;
            this.colSTPeriodID.OptionsColumn.AllowSize = false;
            this.colSTPeriodID.OptionsColumn.FixedWidth = true;
            this.colSTPeriodID.OptionsColumn.ReadOnly = true;
            this.colSTPeriodID.Visible = true;
            this.colSTPeriodID.VisibleIndex = 4;
            this.colSTPeriodID.Width = 60;
            // 
            // colStockTakePeriod
            // 
            this.colStockTakePeriod.FieldName = "StockTakePeriod";
            this.colStockTakePeriod.Name = "colStockTakePeriod";
            // 
            // colPartNumber
            // 
            this.colPartNumber.ColumnEdit = this.bbtnInventory;
            this.colPartNumber.FieldName = "PartNumber";
            this.colPartNumber.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colPartNumber.Name = "colPartNumber";
            this.colPartNumber.OptionsColumn.FixedWidth = true;
            this.colPartNumber.OptionsColumn.ReadOnly = true;
            this.colPartNumber.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colPartNumber.Visible = true;
            this.colPartNumber.VisibleIndex = 1;
            this.colPartNumber.Width = 110;
            // 
            // bbtnInventory
            // 
            this.bbtnInventory.AutoHeight = false;
            this.bbtnInventory.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.bbtnInventory.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.bbtnInventory.Name = "bbtnInventory";
            // 
            // colBarcode
            // 
            this.colBarcode.FieldName = "Barcode";
            this.colBarcode.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colBarcode.Name = "colBarcode";
            this.colBarcode.OptionsColumn.AllowEdit = false;
            this.colBarcode.OptionsColumn.AllowFocus = false;
            this.colBarcode.OptionsColumn.AllowSize = false;
            this.colBarcode.OptionsColumn.FixedWidth = true;
            this.colBarcode.OptionsColumn.ReadOnly = true;
            this.colBarcode.Visible = true;
            this.colBarcode.VisibleIndex = 2;
            this.colBarcode.Width = 100;
            // 
            // colDescription
            // 
            this.colDescription.FieldName = "Description";
            this.colDescription.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            this.colDescription.OptionsColumn.AllowFocus = false;
            this.colDescription.OptionsColumn.FixedWidth = true;
            this.colDescription.OptionsColumn.ReadOnly = true;
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 3;
            this.colDescription.Width = 307;
            // 
            // colCountQty
            // 
            this.colCountQty.Caption = "1st Count";
            this.colCountQty.DisplayFormat.FormatString = "{0:0}";
            this.colCountQty.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colCountQty.FieldName = "CountQty";
            this.colCountQty.Name = "colCountQty";
            this.colCountQty.OptionsColumn.AllowEdit = false;
            this.colCountQty.OptionsColumn.AllowFocus = false;
            this.colCountQty.OptionsColumn.AllowSize = false;
            this.colCountQty.OptionsColumn.FixedWidth = true;
            this.colCountQty.OptionsColumn.ReadOnly = true;
            this.colCountQty.Visible = true;
            this.colCountQty.VisibleIndex = 6;
            this.colCountQty.Width = 55;
            // 
            // colVariance
            // 
            this.colVariance.Caption = "Var";
            this.colVariance.FieldName = "Variance";
            this.colVariance.Name = "colVariance";
            this.colVariance.OptionsColumn.AllowEdit = false;
            this.colVariance.OptionsColumn.AllowFocus = false;
            this.colVariance.OptionsColumn.AllowSize = false;
            this.colVariance.OptionsColumn.FixedWidth = true;
            this.colVariance.OptionsColumn.ReadOnly = true;
            this.colVariance.Visible = true;
            this.colVariance.VisibleIndex = 9;
            this.colVariance.Width = 45;
            // 
            // colConsOnHandQty
            // 
            this.colConsOnHandQty.Caption = "Cons OH Qty";
            this.colConsOnHandQty.DisplayFormat.FormatString = "{0:0}";
            this.colConsOnHandQty.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colConsOnHandQty.FieldName = "ConsOnHandQty";
            this.colConsOnHandQty.Name = "colConsOnHandQty";
            this.colConsOnHandQty.OptionsColumn.AllowEdit = false;
            this.colConsOnHandQty.OptionsColumn.AllowFocus = false;
            this.colConsOnHandQty.OptionsColumn.AllowSize = false;
            this.colConsOnHandQty.OptionsColumn.FixedWidth = true;
            this.colConsOnHandQty.OptionsColumn.ReadOnly = true;
            this.colConsOnHandQty.Visible = true;
            this.colConsOnHandQty.VisibleIndex = 7;
            this.colConsOnHandQty.Width = 55;
            // 
            // colFinalizedConsQty
            // 
            this.colFinalizedConsQty.Caption = "Cons Count";
            this.colFinalizedConsQty.DisplayFormat.FormatString = "{0:0}";
            this.colFinalizedConsQty.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colFinalizedConsQty.FieldName = "FinalizedConsQty";
            this.colFinalizedConsQty.Name = "colFinalizedConsQty";
            this.colFinalizedConsQty.OptionsColumn.AllowEdit = false;
            this.colFinalizedConsQty.OptionsColumn.AllowFocus = false;
            this.colFinalizedConsQty.OptionsColumn.AllowSize = false;
            this.colFinalizedConsQty.OptionsColumn.FixedWidth = true;
            this.colFinalizedConsQty.OptionsColumn.ReadOnly = true;
            this.colFinalizedConsQty.Visible = true;
            this.colFinalizedConsQty.VisibleIndex = 8;
            this.colFinalizedConsQty.Width = 55;
            // 
            // colLastReceivedCost
            // 
            this.colLastReceivedCost.Caption = "LRC";
            this.colLastReceivedCost.DisplayFormat.FormatString = "{0:N2}";
            this.colLastReceivedCost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colLastReceivedCost.FieldName = "LastReceivedCost";
            this.colLastReceivedCost.Name = "colLastReceivedCost";
            this.colLastReceivedCost.OptionsColumn.AllowEdit = false;
            this.colLastReceivedCost.OptionsColumn.AllowFocus = false;
            this.colLastReceivedCost.OptionsColumn.AllowSize = false;
            this.colLastReceivedCost.OptionsColumn.FixedWidth = true;
            this.colLastReceivedCost.OptionsColumn.ReadOnly = true;
            this.colLastReceivedCost.Visible = true;
            this.colLastReceivedCost.VisibleIndex = 10;
            // 
            // colSTDate
            // 
            this.colSTDate.FieldName = "STDate";
            this.colSTDate.Name = "colSTDate";
            this.colSTDate.Visible = true;
            this.colSTDate.VisibleIndex = 11;
            // 
            // colWarehouse
            // 
            this.colWarehouse.FieldName = "Warehouse";
            this.colWarehouse.Name = "colWarehouse";
            this.colWarehouse.Visible = true;
            this.colWarehouse.VisibleIndex = 12;
            // 
            // colFinalized
            // 
            this.colFinalized.FieldName = "Finalized";
            this.colFinalized.Name = "colFinalized";
            this.colFinalized.Visible = true;
            this.colFinalized.VisibleIndex = 13;
            // 
            // colFinalizedDate
            // 
            this.colFinalizedDate.FieldName = "FinalizedDate";
            this.colFinalizedDate.Name = "colFinalizedDate";
            this.colFinalizedDate.Visible = true;
            this.colFinalizedDate.VisibleIndex = 14;
            // 
            // colFinalizedQty
            // 
            this.colFinalizedQty.FieldName = "FinalizedQty";
            this.colFinalizedQty.Name = "colFinalizedQty";
            this.colFinalizedQty.Visible = true;
            this.colFinalizedQty.VisibleIndex = 15;
            // 
            // colIsSerialItem
            // 
            this.colIsSerialItem.FieldName = "IsSerialItem";
            this.colIsSerialItem.Name = "colIsSerialItem";
            this.colIsSerialItem.Visible = true;
            this.colIsSerialItem.VisibleIndex = 16;
            // 
            // colSerialNumber
            // 
            this.colSerialNumber.FieldName = "SerialNumber";
            this.colSerialNumber.Name = "colSerialNumber";
            this.colSerialNumber.Visible = true;
            this.colSerialNumber.VisibleIndex = 17;
            // 
            // colBranchCode
            // 
            this.colBranchCode.FieldName = "BranchCode";
            this.colBranchCode.Name = "colBranchCode";
            this.colBranchCode.Visible = true;
            this.colBranchCode.VisibleIndex = 18;
            // 
            // colIsAlias
            // 
            this.colIsAlias.FieldName = "IsAlias";
            this.colIsAlias.Name = "colIsAlias";
            this.colIsAlias.Visible = true;
            this.colIsAlias.VisibleIndex = 19;
            // 
            // colScanUser
            // 
            this.colScanUser.FieldName = "ScanUser";
            this.colScanUser.Name = "colScanUser";
            this.colScanUser.Visible = true;
            this.colScanUser.VisibleIndex = 20;
            // 
            // colRemovable
            // 
            this.colRemovable.FieldName = "Removable";
            this.colRemovable.Name = "colRemovable";
            this.colRemovable.Visible = true;
            this.colRemovable.VisibleIndex = 21;
            // 
            // frmAnalizeDuplicates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1482, 557);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelControl2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmAnalizeDuplicates";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Analize Duplicates";
            this.Load += new System.EventHandler(this.frmAnalizeDuplicates_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStockTake)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCountSheet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bbtnInventory)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private System.Windows.Forms.BindingSource bsStockTake;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gvCountSheet;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colSTPeriodID;
        private DevExpress.XtraGrid.Columns.GridColumn colStockTakePeriod;
        private DevExpress.XtraGrid.Columns.GridColumn colPartNumber;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit bbtnInventory;
        private DevExpress.XtraGrid.Columns.GridColumn colBarcode;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colOnHandQty;
        private DevExpress.XtraGrid.Columns.GridColumn colCountQty;
        private DevExpress.XtraGrid.Columns.GridColumn colVariance;
        private DevExpress.XtraGrid.Columns.GridColumn colConsOnHandQty;
        private DevExpress.XtraGrid.Columns.GridColumn colFinalizedConsQty;
        private DevExpress.XtraGrid.Columns.GridColumn colLastReceivedCost;
        private DevExpress.XtraGrid.Columns.GridColumn colSTDate;
        private DevExpress.XtraGrid.Columns.GridColumn colWarehouse;
        private DevExpress.XtraGrid.Columns.GridColumn colFinalized;
        private DevExpress.XtraGrid.Columns.GridColumn colFinalizedDate;
        private DevExpress.XtraGrid.Columns.GridColumn colFinalizedQty;
        private DevExpress.XtraGrid.Columns.GridColumn colIsSerialItem;
        private DevExpress.XtraGrid.Columns.GridColumn colSerialNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colBranchCode;
        private DevExpress.XtraGrid.Columns.GridColumn colIsAlias;
        private DevExpress.XtraGrid.Columns.GridColumn colScanUser;
        private DevExpress.XtraEditors.SimpleButton btnFindDuplicates;
        private DevExpress.XtraGrid.Columns.GridColumn colRemovable;
        private DevExpress.XtraEditors.SimpleButton btnRemoveSelected;
    }
}
