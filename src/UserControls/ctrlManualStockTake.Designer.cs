namespace QuateLin.UserControls
{
    partial class ctrlManualStockTake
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlManualStockTake));
            this.bgwUpdateQTY = new System.ComponentModel.BackgroundWorker();
            this.bsManualStockItem = new System.Windows.Forms.BindingSource();
            this.bsWarehouseList = new System.Windows.Forms.BindingSource();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.leDivisions = new DevExpress.XtraEditors.LookUpEdit();
            this.bsBranchDivision = new System.Windows.Forms.BindingSource();
            this.lblBranch = new DevExpress.XtraEditors.LabelControl();
            this.cmbBranch = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.bsBranchCodes = new System.Windows.Forms.BindingSource();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.btnAdjust = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.pnlScan = new DevExpress.XtraEditors.PanelControl();
            this.gcCount = new DevExpress.XtraGrid.GridControl();
            this.gvCount = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPartNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOHQtyThisWH = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWareHouse = new DevExpress.XtraGrid.Columns.GridColumn();
            this.leWarehouses = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colOHQtyOtherWH = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOtherWareHouse = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDelete = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bbtnDelete = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colRemoveOtherWarehouses = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pgpLoading = new DevExpress.XtraWaitForm.ProgressPanel();
            this.btnLoadFailed = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.bsManualStockItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWarehouseList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leDivisions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsBranchDivision)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBranch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsBranchCodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlScan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leWarehouses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bbtnDelete)).BeginInit();
            this.SuspendLayout();
            // 
            // bgwUpdateQTY
            // 
            this.bgwUpdateQTY.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwUpdateQTY_DoWork);
            this.bgwUpdateQTY.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwUpdateQTY_RunWorkerCompleted);
            // 
            // bsManualStockItem
            // 
            this.bsManualStockItem.DataSource = typeof(STDL.ManualStockItem);
            // 
            // bsWarehouseList
            // 
            this.bsWarehouseList.DataSource = typeof(MelvinixDataLib.InventoryDLLINQ.DivisionList);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnLoadFailed);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.leDivisions);
            this.panelControl1.Controls.Add(this.lblBranch);
            this.panelControl1.Controls.Add(this.cmbBranch);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1288, 36);
            this.panelControl1.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(244, 10);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(82, 16);
            this.labelControl1.TabIndex = 46;
            this.labelControl1.Text = "Select Division";
            // 
            // leDivisions
            // 
            this.leDivisions.EditValue = "NA";
            this.leDivisions.Location = new System.Drawing.Point(330, 6);
            this.leDivisions.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.leDivisions.Name = "leDivisions";
            this.leDivisions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.leDivisions.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Warehouse", "Division")});
            this.leDivisions.Properties.DataSource = this.bsBranchDivision;
            this.leDivisions.Properties.DisplayMember = "Warehouse";
            this.leDivisions.Properties.ValueMember = "Warehouse";
            this.leDivisions.Size = new System.Drawing.Size(192, 22);
            this.leDivisions.TabIndex = 45;
            this.leDivisions.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.leDivisions_Closed);
            // 
            // bsBranchDivision
            // 
            this.bsBranchDivision.DataSource = typeof(MelvinixCore.Classes.LookupLists.BranchDivision);
            // 
            // lblBranch
            // 
            this.lblBranch.Location = new System.Drawing.Point(14, 10);
            this.lblBranch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblBranch.Name = "lblBranch";
            this.lblBranch.Size = new System.Drawing.Size(78, 16);
            this.lblBranch.TabIndex = 44;
            this.lblBranch.Text = "Select Branch";
            // 
            // cmbBranch
            // 
            this.cmbBranch.Location = new System.Drawing.Point(97, 6);
            this.cmbBranch.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbBranch.Name = "cmbBranch";
            this.cmbBranch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbBranch.Properties.DataSource = this.bsBranchCodes;
            this.cmbBranch.Properties.DisplayMember = "BranchCode";
            this.cmbBranch.Properties.ValueMember = "BranchCode";
            this.cmbBranch.Size = new System.Drawing.Size(93, 22);
            this.cmbBranch.TabIndex = 43;
            this.cmbBranch.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.cmbBranch_Closed);
            // 
            // bsBranchCodes
            // 
            this.bsBranchCodes.DataSource = typeof(MelvinixCore.Classes.LookupLists.BranchList);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.btnAdjust);
            this.panelControl2.Controls.Add(this.btnClose);
            this.panelControl2.Controls.Add(this.btnPrint);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(0, 624);
            this.panelControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(1288, 34);
            this.panelControl2.TabIndex = 2;
            // 
            // btnAdjust
            // 
            this.btnAdjust.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAdjust.Image = ((System.Drawing.Image)(resources.GetObject("btnAdjust.Image")));
            this.btnAdjust.Location = new System.Drawing.Point(1025, 2);
            this.btnAdjust.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAdjust.Name = "btnAdjust";
            this.btnAdjust.Size = new System.Drawing.Size(169, 30);
            this.btnAdjust.TabIndex = 0;
            this.btnAdjust.Text = "Adjust Stock Qty";
            this.btnAdjust.Click += new System.EventHandler(this.btnAdjust_Click);
            // 
            // btnClose
            // 
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(2, 2);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(87, 30);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.Image")));
            this.btnPrint.Location = new System.Drawing.Point(1194, 2);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(92, 30);
            this.btnPrint.TabIndex = 23;
            this.btnPrint.Text = "Print";
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // pnlScan
            // 
            this.pnlScan.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlScan.Location = new System.Drawing.Point(0, 587);
            this.pnlScan.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pnlScan.Name = "pnlScan";
            this.pnlScan.Size = new System.Drawing.Size(1288, 37);
            this.pnlScan.TabIndex = 4;
            // 
            // gcCount
            // 
            this.gcCount.DataSource = this.bsManualStockItem;
            this.gcCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcCount.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gcCount.Location = new System.Drawing.Point(0, 36);
            this.gcCount.MainView = this.gvCount;
            this.gcCount.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gcCount.Name = "gcCount";
            this.gcCount.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.bbtnDelete,
            this.leWarehouses});
            this.gcCount.Size = new System.Drawing.Size(1288, 551);
            this.gcCount.TabIndex = 5;
            this.gcCount.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvCount});
            // 
            // gvCount
            // 
            this.gvCount.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPartNumber,
            this.colDescription,
            this.colQty,
            this.colOHQtyThisWH,
            this.colWareHouse,
            this.colOHQtyOtherWH,
            this.colOtherWareHouse,
            this.colDelete,
            this.colRemoveOtherWarehouses});
            this.gvCount.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            this.gvCount.GridControl = this.gcCount;
            this.gvCount.Name = "gvCount";
            this.gvCount.OptionsPrint.AutoWidth = false;
            this.gvCount.OptionsPrint.EnableAppearanceEvenRow = true;
            this.gvCount.OptionsPrint.EnableAppearanceOddRow = true;
            this.gvCount.OptionsPrint.ExpandAllDetails = true;
            this.gvCount.OptionsPrint.PrintDetails = true;
            this.gvCount.OptionsPrint.PrintVertLines = false;
            this.gvCount.OptionsSelection.CheckBoxSelectorColumnWidth = 25;
            this.gvCount.OptionsSelection.MultiSelect = true;
            this.gvCount.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gvCount.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.gvCount.OptionsView.ShowFooter = true;
            this.gvCount.OptionsView.ShowGroupPanel = false;
            this.gvCount.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gvCount_RowClick);
            this.gvCount.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gvCount_RowCellClick);
            this.gvCount.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvCount_FocusedRowChanged);
            // 
            // colPartNumber
            // 
            this.colPartNumber.FieldName = "PartNumber";
            this.colPartNumber.Name = "colPartNumber";
            this.colPartNumber.OptionsColumn.AllowEdit = false;
            this.colPartNumber.OptionsColumn.AllowSize = false;
            this.colPartNumber.OptionsColumn.FixedWidth = true;
            this.colPartNumber.OptionsColumn.ReadOnly = true;
            this.colPartNumber.Visible = true;
            this.colPartNumber.VisibleIndex = 1;
            this.colPartNumber.Width = 120;
            // 
            // colDescription
            // 
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 2;
            this.colDescription.Width = 439;
            // 
            // colQty
            // 
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            this.colQty.OptionsColumn.AllowSize = false;
            this.colQty.OptionsColumn.FixedWidth = true;
            this.colQty.Visible = true;
            this.colQty.VisibleIndex = 3;
            this.colQty.Width = 50;
            // 
            // colOHQtyThisWH
            // 
            this.colOHQtyThisWH.Caption = "OHQty This WH";
            this.colOHQtyThisWH.FieldName = "OHQtyThisWH";
            this.colOHQtyThisWH.Name = "colOHQtyThisWH";
            this.colOHQtyThisWH.OptionsColumn.FixedWidth = true;
            this.colOHQtyThisWH.Visible = true;
            this.colOHQtyThisWH.VisibleIndex = 4;
            this.colOHQtyThisWH.Width = 60;
            // 
            // colWareHouse
            // 
            this.colWareHouse.ColumnEdit = this.leWarehouses;
            this.colWareHouse.FieldName = "WareHouse";
            this.colWareHouse.Name = "colWareHouse";
            this.colWareHouse.OptionsColumn.AllowSize = false;
            this.colWareHouse.OptionsColumn.FixedWidth = true;
            this.colWareHouse.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colWareHouse.Visible = true;
            this.colWareHouse.VisibleIndex = 5;
            this.colWareHouse.Width = 120;
            // 
            // leWarehouses
            // 
            this.leWarehouses.AutoHeight = false;
            this.leWarehouses.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.leWarehouses.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Division", "Division")});
            this.leWarehouses.DataSource = this.bsWarehouseList;
            this.leWarehouses.DisplayMember = "Division";
            this.leWarehouses.Name = "leWarehouses";
            this.leWarehouses.ValueMember = "Division";
            this.leWarehouses.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.leWarehouses_Closed);
            // 
            // colOHQtyOtherWH
            // 
            this.colOHQtyOtherWH.Caption = "OHQty Other WH";
            this.colOHQtyOtherWH.FieldName = "OHQtyOtherWH";
            this.colOHQtyOtherWH.Name = "colOHQtyOtherWH";
            this.colOHQtyOtherWH.OptionsColumn.FixedWidth = true;
            this.colOHQtyOtherWH.Visible = true;
            this.colOHQtyOtherWH.VisibleIndex = 6;
            this.colOHQtyOtherWH.Width = 60;
            // 
            // colOtherWareHouse
            // 
            this.colOtherWareHouse.Caption = "Other WH";
            this.colOtherWareHouse.FieldName = "OtherWareHouse";
            this.colOtherWareHouse.Name = "colOtherWareHouse";
            this.colOtherWareHouse.OptionsColumn.AllowSize = false;
            this.colOtherWareHouse.OptionsColumn.FixedWidth = true;
            this.colOtherWareHouse.Visible = true;
            this.colOtherWareHouse.VisibleIndex = 7;
            this.colOtherWareHouse.Width = 120;
            // 
            // colDelete
            // 
            this.colDelete.Caption = ".";
            this.colDelete.ColumnEdit = this.bbtnDelete;
            this.colDelete.FieldName = "colDelete";
            this.colDelete.Name = "colDelete";
            this.colDelete.OptionsColumn.FixedWidth = true;
            this.colDelete.OptionsColumn.ShowCaption = false;
            this.colDelete.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colDelete.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.colDelete.Visible = true;
            this.colDelete.VisibleIndex = 9;
            this.colDelete.Width = 29;
            // 
            // bbtnDelete
            // 
            this.bbtnDelete.AutoHeight = false;
            this.bbtnDelete.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, ((System.Drawing.Image)(resources.GetObject("bbtnDelete.Buttons"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.bbtnDelete.Name = "bbtnDelete";
            this.bbtnDelete.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.bbtnDelete_ButtonClick);
            // 
            // colRemoveOtherWarehouses
            // 
            this.colRemoveOtherWarehouses.Caption = "Remove From Other WH";
            this.colRemoveOtherWarehouses.FieldName = "RemoveOtherWarehouses";
            this.colRemoveOtherWarehouses.Name = "colRemoveOtherWarehouses";
            this.colRemoveOtherWarehouses.OptionsColumn.AllowSize = false;
            this.colRemoveOtherWarehouses.OptionsColumn.FixedWidth = true;
            this.colRemoveOtherWarehouses.Visible = true;
            this.colRemoveOtherWarehouses.VisibleIndex = 8;
            this.colRemoveOtherWarehouses.Width = 65;
            // 
            // pgpLoading
            // 
            this.pgpLoading.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pgpLoading.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.pgpLoading.Appearance.Options.UseBackColor = true;
            this.pgpLoading.Appearance.Options.UseFont = true;
            this.pgpLoading.AppearanceCaption.BackColor = System.Drawing.Color.Transparent;
            this.pgpLoading.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.pgpLoading.AppearanceCaption.Options.UseBackColor = true;
            this.pgpLoading.AppearanceCaption.Options.UseFont = true;
            this.pgpLoading.AppearanceDescription.BackColor = System.Drawing.Color.Transparent;
            this.pgpLoading.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.pgpLoading.AppearanceDescription.Options.UseBackColor = true;
            this.pgpLoading.AppearanceDescription.Options.UseFont = true;
            this.pgpLoading.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pgpLoading.Description = "Updating OnHand Quantities ...";
            this.pgpLoading.Location = new System.Drawing.Point(534, 304);
            this.pgpLoading.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pgpLoading.Name = "pgpLoading";
            this.pgpLoading.Size = new System.Drawing.Size(220, 49);
            this.pgpLoading.TabIndex = 41;
            this.pgpLoading.Text = "progressPanel2";
            this.pgpLoading.Visible = false;
            // 
            // btnLoadFailed
            // 
            this.btnLoadFailed.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnLoadFailed.Image = ((System.Drawing.Image)(resources.GetObject("btnLoadFailed.Image")));
            this.btnLoadFailed.Location = new System.Drawing.Point(1117, 2);
            this.btnLoadFailed.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnLoadFailed.Name = "btnLoadFailed";
            this.btnLoadFailed.Size = new System.Drawing.Size(169, 32);
            this.btnLoadFailed.TabIndex = 47;
            this.btnLoadFailed.Text = "Load from Failed ";
            this.btnLoadFailed.Click += new System.EventHandler(this.btnLoadFailed_Click);
            // 
            // ctrlManualStockTake
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pgpLoading);
            this.Controls.Add(this.gcCount);
            this.Controls.Add(this.pnlScan);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ctrlManualStockTake";
            this.Size = new System.Drawing.Size(1288, 658);
            this.Load += new System.EventHandler(this.ctrlManualStockTake_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bsManualStockItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsWarehouseList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leDivisions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsBranchDivision)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBranch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsBranchCodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlScan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leWarehouses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bbtnDelete)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.BindingSource bsManualStockItem;
        private System.ComponentModel.BackgroundWorker bgwUpdateQTY;
        private System.Windows.Forms.BindingSource bsWarehouseList;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton btnAdjust;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraEditors.PanelControl pnlScan;
        private DevExpress.XtraGrid.GridControl gcCount;
        private DevExpress.XtraGrid.Views.Grid.GridView gvCount;
        private DevExpress.XtraGrid.Columns.GridColumn colPartNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        private DevExpress.XtraGrid.Columns.GridColumn colWareHouse;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit leWarehouses;
        private DevExpress.XtraGrid.Columns.GridColumn colDelete;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit bbtnDelete;
        private DevExpress.XtraWaitForm.ProgressPanel pgpLoading;
        private System.Windows.Forms.BindingSource bsBranchCodes;
        private DevExpress.XtraEditors.LabelControl lblBranch;
        private DevExpress.XtraEditors.CheckedComboBoxEdit cmbBranch;
        private DevExpress.XtraEditors.LookUpEdit leDivisions;
        private System.Windows.Forms.BindingSource bsBranchDivision;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraGrid.Columns.GridColumn colOHQtyThisWH;
        private DevExpress.XtraGrid.Columns.GridColumn colOHQtyOtherWH;
        private DevExpress.XtraGrid.Columns.GridColumn colOtherWareHouse;
        private DevExpress.XtraGrid.Columns.GridColumn colRemoveOtherWarehouses;
        private DevExpress.XtraEditors.SimpleButton btnLoadFailed;
    }
}
