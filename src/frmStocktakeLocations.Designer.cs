namespace QuateLin
{
    partial class frmStocktakeLocations
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStocktakeLocations));
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.btnPrintLabels = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemoveLocations = new DevExpress.XtraEditors.SimpleButton();
            this.btnCreateLocations = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.seNoOfLocations = new DevExpress.XtraEditors.SpinEdit();
            this.txtStart = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtPreFix = new DevExpress.XtraEditors.TextEdit();
            this.labelControl31 = new DevExpress.XtraEditors.LabelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.bsStocktakeLocation = new System.Windows.Forms.BindingSource();
            this.gvLocations = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seNoOfLocations.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPreFix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStocktakeLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLocations)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.btnClose);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(0, 381);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(444, 28);
            this.panelControl2.TabIndex = 2;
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
            this.panelControl3.Controls.Add(this.btnPrintLabels);
            this.panelControl3.Controls.Add(this.btnRemoveLocations);
            this.panelControl3.Controls.Add(this.btnCreateLocations);
            this.panelControl3.Controls.Add(this.labelControl2);
            this.panelControl3.Controls.Add(this.seNoOfLocations);
            this.panelControl3.Controls.Add(this.txtStart);
            this.panelControl3.Controls.Add(this.labelControl1);
            this.panelControl3.Controls.Add(this.txtPreFix);
            this.panelControl3.Controls.Add(this.labelControl31);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl3.Location = new System.Drawing.Point(266, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(178, 381);
            this.panelControl3.TabIndex = 4;
            // 
            // btnPrintLabels
            // 
            this.btnPrintLabels.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintLabels.Image")));
            this.btnPrintLabels.Location = new System.Drawing.Point(6, 235);
            this.btnPrintLabels.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnPrintLabels.Name = "btnPrintLabels";
            this.btnPrintLabels.Size = new System.Drawing.Size(161, 20);
            this.btnPrintLabels.TabIndex = 69;
            this.btnPrintLabels.Text = "Print Selected Labels";
            this.btnPrintLabels.Click += new System.EventHandler(this.btnPrintLabels_Click);
            // 
            // btnRemoveLocations
            // 
            this.btnRemoveLocations.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveLocations.Image")));
            this.btnRemoveLocations.Location = new System.Drawing.Point(6, 174);
            this.btnRemoveLocations.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnRemoveLocations.Name = "btnRemoveLocations";
            this.btnRemoveLocations.Size = new System.Drawing.Size(161, 20);
            this.btnRemoveLocations.TabIndex = 68;
            this.btnRemoveLocations.Text = "Remove Selected Bins";
            this.btnRemoveLocations.Click += new System.EventHandler(this.btnRemoveLocations_Click);
            // 
            // btnCreateLocations
            // 
            this.btnCreateLocations.Image = ((System.Drawing.Image)(resources.GetObject("btnCreateLocations.Image")));
            this.btnCreateLocations.Location = new System.Drawing.Point(6, 112);
            this.btnCreateLocations.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCreateLocations.Name = "btnCreateLocations";
            this.btnCreateLocations.Size = new System.Drawing.Size(161, 22);
            this.btnCreateLocations.TabIndex = 67;
            this.btnCreateLocations.Text = "Create Bins";
            this.btnCreateLocations.Click += new System.EventHandler(this.btnCreateLocations_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(6, 91);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(51, 13);
            this.labelControl2.TabIndex = 64;
            this.labelControl2.Text = "No of  Bins";
            // 
            // seNoOfLocations
            // 
            this.seNoOfLocations.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seNoOfLocations.Location = new System.Drawing.Point(104, 88);
            this.seNoOfLocations.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.seNoOfLocations.Name = "seNoOfLocations";
            this.seNoOfLocations.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seNoOfLocations.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.seNoOfLocations.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.seNoOfLocations.Size = new System.Drawing.Size(63, 20);
            this.seNoOfLocations.TabIndex = 63;
            // 
            // txtStart
            // 
            this.txtStart.EditValue = "100";
            this.txtStart.Location = new System.Drawing.Point(104, 63);
            this.txtStart.Name = "txtStart";
            this.txtStart.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.txtStart.Properties.Appearance.Options.UseFont = true;
            this.txtStart.Properties.Appearance.Options.UseTextOptions = true;
            this.txtStart.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtStart.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.White;
            this.txtStart.Properties.AppearanceReadOnly.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStart.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtStart.Properties.AppearanceReadOnly.Options.UseFont = true;
            this.txtStart.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtStart.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtStart.Properties.DisplayFormat.FormatString = "{0:N0}";
            this.txtStart.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtStart.Properties.EditFormat.FormatString = "{0:N0}";
            this.txtStart.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtStart.Properties.ReadOnly = true;
            this.txtStart.Size = new System.Drawing.Size(63, 20);
            this.txtStart.TabIndex = 44;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(6, 67);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(80, 13);
            this.labelControl1.TabIndex = 43;
            this.labelControl1.Text = "Increment starts";
            // 
            // txtPreFix
            // 
            this.txtPreFix.EditValue = "STL";
            this.txtPreFix.Location = new System.Drawing.Point(6, 31);
            this.txtPreFix.Name = "txtPreFix";
            this.txtPreFix.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.txtPreFix.Properties.Appearance.Options.UseFont = true;
            this.txtPreFix.Properties.AppearanceReadOnly.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPreFix.Properties.AppearanceReadOnly.Options.UseFont = true;
            this.txtPreFix.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtPreFix.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPreFix.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPreFix.Properties.MaxLength = 9;
            this.txtPreFix.Size = new System.Drawing.Size(98, 20);
            this.txtPreFix.TabIndex = 42;
            // 
            // labelControl31
            // 
            this.labelControl31.Location = new System.Drawing.Point(6, 12);
            this.labelControl31.Name = "labelControl31";
            this.labelControl31.Size = new System.Drawing.Size(161, 13);
            this.labelControl31.TabIndex = 41;
            this.labelControl31.Text = "Prefix to start (Max 9 characters)";
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.bsStocktakeLocation;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gvLocations;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(266, 381);
            this.gridControl1.TabIndex = 5;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvLocations});
            // 
            // bsStocktakeLocation
            // 
            this.bsStocktakeLocation.DataSource = typeof(QuateLin.StocktakeLocation);
            // 
            // gvLocations
            // 
            this.gvLocations.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colID,
            this.colLocation});
            this.gvLocations.GridControl = this.gridControl1;
            this.gvLocations.Name = "gvLocations";
            this.gvLocations.OptionsSelection.CheckBoxSelectorColumnWidth = 25;
            this.gvLocations.OptionsSelection.MultiSelect = true;
            this.gvLocations.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gvLocations.OptionsView.ShowGroupPanel = false;
            // 
            // colID
            // 
            this.colID.FieldName = "ID";
            this.colID.Name = "colID";
            // 
            // colLocation
            // 
            this.colLocation.Caption = "Stocktake Bin";
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            this.colLocation.Visible = true;
            this.colLocation.VisibleIndex = 1;
            // 
            // frmStocktakeLocations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 409);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelControl2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmStocktakeLocations";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Stocktake Bins";
            this.Load += new System.EventHandler(this.frmStocktakeLocations_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seNoOfLocations.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPreFix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStocktakeLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLocations)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gvLocations;
        private System.Windows.Forms.BindingSource bsStocktakeLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraEditors.TextEdit txtPreFix;
        private DevExpress.XtraEditors.LabelControl labelControl31;
        private DevExpress.XtraEditors.TextEdit txtStart;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit seNoOfLocations;
        private DevExpress.XtraEditors.SimpleButton btnCreateLocations;
        private DevExpress.XtraEditors.SimpleButton btnRemoveLocations;
        private DevExpress.XtraEditors.SimpleButton btnPrintLabels;
    }
}
