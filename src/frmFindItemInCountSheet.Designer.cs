namespace QuateLin
{
    partial class frmFindItemInCountSheet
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
            this.pnlTop = new DevExpress.XtraEditors.PanelControl();
            this.lblSearch = new DevExpress.XtraEditors.LabelControl();
            this.txtSearch = new DevExpress.XtraEditors.TextEdit();
            this.btnFind = new DevExpress.XtraEditors.SimpleButton();
            this.grpLines = new DevExpress.XtraEditors.GroupControl();
            this.colLineSheet = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLinePart = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLineBarcode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLineDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLineWarehouse = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLineSerial = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLineOnHand = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLineCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLineVariance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLineFinalized = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdLines = new DevExpress.XtraGrid.GridControl();
            this.gvLines = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.grpSheets = new DevExpress.XtraEditors.GroupControl();
            this.pnlSheetButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnAddToSheet = new DevExpress.XtraEditors.SimpleButton();
            this.colSheetID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheetWarehouse = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheetGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheetType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheetBrand = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheetProcessed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheetFinalized = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdSheets = new DevExpress.XtraGrid.GridControl();
            this.gvSheets = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pnlBottom = new DevExpress.XtraEditors.PanelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSheets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSheetButtons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSheets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSheets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(100, 40);
            this.pnlTop.Controls.Add(this.btnFind);
            this.pnlTop.Controls.Add(this.txtSearch);
            this.pnlTop.Controls.Add(this.lblSearch);
            // 
            // lblSearch
            // 
            this.lblSearch.Location = new System.Drawing.Point(8, 13);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Text = "Part number, barcode or serial number";
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(210, 10);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(220, 20);
            this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(440, 7);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(90, 26);
            this.btnFind.Text = "Find";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // grpLines
            // 
            this.grpLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpLines.Name = "grpLines";
            this.grpLines.Size = new System.Drawing.Size(100, 300);
            this.grpLines.Text = "Count lines holding the item";
            this.grpLines.Controls.Add(this.grdLines);
            // 
            // grdLines
            // 
            this.grdLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdLines.MainView = this.gvLines;
            this.grdLines.Name = "grdLines";
            this.grdLines.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvLines });
            // 
            // gvLines
            // 
            this.gvLines.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colLineSheet,
            this.colLinePart,
            this.colLineBarcode,
            this.colLineDescription,
            this.colLineWarehouse,
            this.colLineSerial,
            this.colLineOnHand,
            this.colLineCount,
            this.colLineVariance,
            this.colLineFinalized});
            this.gvLines.GridControl = this.grdLines;
            this.gvLines.Name = "gvLines";
            this.gvLines.OptionsBehavior.Editable = false;
            this.gvLines.OptionsView.ShowGroupPanel = false;
            // 
            // colLineSheet
            // 
            this.colLineSheet.Caption = "Sheet";
            this.colLineSheet.FieldName = "STPeriodID";
            this.colLineSheet.Name = "colLineSheet";
            this.colLineSheet.Visible = true;
            this.colLineSheet.VisibleIndex = 0;
            this.colLineSheet.Width = 50;
            // 
            // colLinePart
            // 
            this.colLinePart.Caption = "Part number";
            this.colLinePart.FieldName = "PartNumber";
            this.colLinePart.Name = "colLinePart";
            this.colLinePart.Visible = true;
            this.colLinePart.VisibleIndex = 1;
            this.colLinePart.Width = 110;
            // 
            // colLineBarcode
            // 
            this.colLineBarcode.Caption = "Barcode";
            this.colLineBarcode.FieldName = "Barcode";
            this.colLineBarcode.Name = "colLineBarcode";
            this.colLineBarcode.Visible = true;
            this.colLineBarcode.VisibleIndex = 2;
            this.colLineBarcode.Width = 100;
            // 
            // colLineDescription
            // 
            this.colLineDescription.Caption = "Description";
            this.colLineDescription.FieldName = "Description";
            this.colLineDescription.Name = "colLineDescription";
            this.colLineDescription.Visible = true;
            this.colLineDescription.VisibleIndex = 3;
            this.colLineDescription.Width = 250;
            // 
            // colLineWarehouse
            // 
            this.colLineWarehouse.Caption = "Warehouse";
            this.colLineWarehouse.FieldName = "Warehouse";
            this.colLineWarehouse.Name = "colLineWarehouse";
            this.colLineWarehouse.Visible = true;
            this.colLineWarehouse.VisibleIndex = 4;
            this.colLineWarehouse.Width = 80;
            // 
            // colLineSerial
            // 
            this.colLineSerial.Caption = "Serial number";
            this.colLineSerial.FieldName = "SerialNumber";
            this.colLineSerial.Name = "colLineSerial";
            this.colLineSerial.Visible = true;
            this.colLineSerial.VisibleIndex = 5;
            this.colLineSerial.Width = 100;
            // 
            // colLineOnHand
            // 
            this.colLineOnHand.Caption = "OH Qty";
            this.colLineOnHand.FieldName = "OnHandQty";
            this.colLineOnHand.Name = "colLineOnHand";
            this.colLineOnHand.Visible = true;
            this.colLineOnHand.VisibleIndex = 6;
            this.colLineOnHand.Width = 60;
            // 
            // colLineCount
            // 
            this.colLineCount.Caption = "Count";
            this.colLineCount.FieldName = "CountQty";
            this.colLineCount.Name = "colLineCount";
            this.colLineCount.Visible = true;
            this.colLineCount.VisibleIndex = 7;
            this.colLineCount.Width = 60;
            // 
            // colLineVariance
            // 
            this.colLineVariance.Caption = "Var";
            this.colLineVariance.FieldName = "Variance";
            this.colLineVariance.Name = "colLineVariance";
            this.colLineVariance.Visible = true;
            this.colLineVariance.VisibleIndex = 8;
            this.colLineVariance.Width = 60;
            // 
            // colLineFinalized
            // 
            this.colLineFinalized.Caption = "Finalized";
            this.colLineFinalized.FieldName = "Finalized";
            this.colLineFinalized.Name = "colLineFinalized";
            this.colLineFinalized.Visible = true;
            this.colLineFinalized.VisibleIndex = 9;
            this.colLineFinalized.Width = 60;
            // 
            // grpSheets
            // 
            this.grpSheets.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpSheets.Name = "grpSheets";
            this.grpSheets.Size = new System.Drawing.Size(100, 200);
            this.grpSheets.Text = "Count sheets of the period";
            this.grpSheets.Controls.Add(this.grdSheets);
            this.grpSheets.Controls.Add(this.pnlSheetButtons);
            // 
            // pnlSheetButtons
            // 
            this.pnlSheetButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSheetButtons.Name = "pnlSheetButtons";
            this.pnlSheetButtons.Size = new System.Drawing.Size(100, 32);
            this.pnlSheetButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlSheetButtons.Controls.Add(this.btnAddToSheet);
            // 
            // btnAddToSheet
            // 
            this.btnAddToSheet.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnAddToSheet.Name = "btnAddToSheet";
            this.btnAddToSheet.Size = new System.Drawing.Size(250, 30);
            this.btnAddToSheet.Text = "Add the item to the focused count sheet";
            this.btnAddToSheet.Click += new System.EventHandler(this.btnAddToSheet_Click);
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
            this.colSheetID,
            this.colSheetWarehouse,
            this.colSheetGroup,
            this.colSheetType,
            this.colSheetBrand,
            this.colSheetProcessed,
            this.colSheetFinalized});
            this.gvSheets.GridControl = this.grdSheets;
            this.gvSheets.Name = "gvSheets";
            this.gvSheets.OptionsBehavior.Editable = false;
            this.gvSheets.OptionsView.ShowGroupPanel = false;
            // 
            // colSheetID
            // 
            this.colSheetID.Caption = "Sheet";
            this.colSheetID.FieldName = "ID";
            this.colSheetID.Name = "colSheetID";
            this.colSheetID.Visible = true;
            this.colSheetID.VisibleIndex = 0;
            this.colSheetID.Width = 50;
            // 
            // colSheetWarehouse
            // 
            this.colSheetWarehouse.Caption = "Warehouse";
            this.colSheetWarehouse.FieldName = "Warehouse";
            this.colSheetWarehouse.Name = "colSheetWarehouse";
            this.colSheetWarehouse.Visible = true;
            this.colSheetWarehouse.VisibleIndex = 1;
            this.colSheetWarehouse.Width = 90;
            // 
            // colSheetGroup
            // 
            this.colSheetGroup.Caption = "Group";
            this.colSheetGroup.FieldName = "InvGroup";
            this.colSheetGroup.Name = "colSheetGroup";
            this.colSheetGroup.Visible = true;
            this.colSheetGroup.VisibleIndex = 2;
            this.colSheetGroup.Width = 80;
            // 
            // colSheetType
            // 
            this.colSheetType.Caption = "Type";
            this.colSheetType.FieldName = "InvType";
            this.colSheetType.Name = "colSheetType";
            this.colSheetType.Visible = true;
            this.colSheetType.VisibleIndex = 3;
            this.colSheetType.Width = 80;
            // 
            // colSheetBrand
            // 
            this.colSheetBrand.Caption = "Brand";
            this.colSheetBrand.FieldName = "InvBrand";
            this.colSheetBrand.Name = "colSheetBrand";
            this.colSheetBrand.Visible = true;
            this.colSheetBrand.VisibleIndex = 4;
            this.colSheetBrand.Width = 80;
            // 
            // colSheetProcessed
            // 
            this.colSheetProcessed.Caption = "Processed";
            this.colSheetProcessed.FieldName = "CountSheetProcess";
            this.colSheetProcessed.Name = "colSheetProcessed";
            this.colSheetProcessed.Visible = true;
            this.colSheetProcessed.VisibleIndex = 5;
            this.colSheetProcessed.Width = 60;
            // 
            // colSheetFinalized
            // 
            this.colSheetFinalized.Caption = "Finalized";
            this.colSheetFinalized.FieldName = "Finalized";
            this.colSheetFinalized.Name = "colSheetFinalized";
            this.colSheetFinalized.Visible = true;
            this.colSheetFinalized.VisibleIndex = 6;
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
            // frmFindItemInCountSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 600);
            this.Controls.Add(this.grpLines);
            this.Controls.Add(this.grpSheets);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Name = "frmFindItemInCountSheet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Find an item in the count sheets";
            this.Load += new System.EventHandler(this.frmFindItemInCountSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSheets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSheetButtons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSheets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSheets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl pnlTop;
        private DevExpress.XtraEditors.LabelControl lblSearch;
        private DevExpress.XtraEditors.TextEdit txtSearch;
        private DevExpress.XtraEditors.SimpleButton btnFind;
        private DevExpress.XtraEditors.GroupControl grpLines;
        private DevExpress.XtraGrid.Columns.GridColumn colLineSheet;
        private DevExpress.XtraGrid.Columns.GridColumn colLinePart;
        private DevExpress.XtraGrid.Columns.GridColumn colLineBarcode;
        private DevExpress.XtraGrid.Columns.GridColumn colLineDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colLineWarehouse;
        private DevExpress.XtraGrid.Columns.GridColumn colLineSerial;
        private DevExpress.XtraGrid.Columns.GridColumn colLineOnHand;
        private DevExpress.XtraGrid.Columns.GridColumn colLineCount;
        private DevExpress.XtraGrid.Columns.GridColumn colLineVariance;
        private DevExpress.XtraGrid.Columns.GridColumn colLineFinalized;
        private DevExpress.XtraGrid.GridControl grdLines;
        private DevExpress.XtraGrid.Views.Grid.GridView gvLines;
        private DevExpress.XtraEditors.GroupControl grpSheets;
        private DevExpress.XtraEditors.PanelControl pnlSheetButtons;
        private DevExpress.XtraEditors.SimpleButton btnAddToSheet;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetID;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetWarehouse;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetType;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetBrand;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetProcessed;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetFinalized;
        private DevExpress.XtraGrid.GridControl grdSheets;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSheets;
        private DevExpress.XtraEditors.PanelControl pnlBottom;
        private DevExpress.XtraEditors.SimpleButton btnClose;
    }
}
