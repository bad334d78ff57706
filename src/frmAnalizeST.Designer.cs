namespace QuateLin
{
    partial class frmAnalizeST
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
            this.lblFigures = new DevExpress.XtraEditors.LabelControl();
            this.grpSheets = new DevExpress.XtraEditors.GroupControl();
            this.colSheetID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheetWarehouse = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheetGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheetType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheetBrand = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheetValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheetCounted = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheetVariance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheetFinalized = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSheetFinalizedBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdSheets = new DevExpress.XtraGrid.GridControl();
            this.gvSheets = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.grpVariances = new DevExpress.XtraEditors.GroupControl();
            this.colLineSheet = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLinePart = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLineBarcode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLineDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLineWarehouse = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLineSerial = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLineOnHand = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLineCons = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLineCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLineVariance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLineCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLineFinalized = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdVariances = new DevExpress.XtraGrid.GridControl();
            this.gvVariances = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.grpNotCounted = new DevExpress.XtraEditors.GroupControl();
            this.pnlNotCountedButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnBuildNotCounted = new DevExpress.XtraEditors.SimpleButton();
            this.btnSetToZero = new DevExpress.XtraEditors.SimpleButton();
            this.btnClearNotCounted = new DevExpress.XtraEditors.SimpleButton();
            this.btnClearCounted = new DevExpress.XtraEditors.SimpleButton();
            this.colNCPart = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNCBarcode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNCDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNCWarehouse = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNCSerial = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNCOnHand = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNCCons = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNCCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNCTotalCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNCTotalCostCons = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNCSetToZero = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNCWarning = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdNotCounted = new DevExpress.XtraGrid.GridControl();
            this.gvNotCounted = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pnlBottom = new DevExpress.XtraEditors.PanelControl();
            this.btnFinalizePeriod = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSheets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSheets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSheets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpVariances)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdVariances)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVariances)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpNotCounted)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNotCountedButtons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdNotCounted)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvNotCounted)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(100, 34);
            this.pnlTop.Controls.Add(this.lblFigures);
            // 
            // lblFigures
            // 
            this.lblFigures.Location = new System.Drawing.Point(8, 10);
            this.lblFigures.Name = "lblFigures";
            this.lblFigures.Text = "";
            // 
            // grpSheets
            // 
            this.grpSheets.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpSheets.Name = "grpSheets";
            this.grpSheets.Size = new System.Drawing.Size(100, 170);
            this.grpSheets.Text = "Count sheets";
            this.grpSheets.Controls.Add(this.grdSheets);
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
            this.colSheetValue,
            this.colSheetCounted,
            this.colSheetVariance,
            this.colSheetFinalized,
            this.colSheetFinalizedBy});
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
            // colSheetValue
            // 
            this.colSheetValue.Caption = "Stock value";
            this.colSheetValue.FieldName = "TotalValue";
            this.colSheetValue.Name = "colSheetValue";
            this.colSheetValue.DisplayFormat.FormatString = "N2";
            this.colSheetValue.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colSheetValue.Visible = true;
            this.colSheetValue.VisibleIndex = 5;
            this.colSheetValue.Width = 100;
            // 
            // colSheetCounted
            // 
            this.colSheetCounted.Caption = "Counted value";
            this.colSheetCounted.FieldName = "ValueAfterCount";
            this.colSheetCounted.Name = "colSheetCounted";
            this.colSheetCounted.DisplayFormat.FormatString = "N2";
            this.colSheetCounted.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colSheetCounted.Visible = true;
            this.colSheetCounted.VisibleIndex = 6;
            this.colSheetCounted.Width = 100;
            // 
            // colSheetVariance
            // 
            this.colSheetVariance.Caption = "Variance";
            this.colSheetVariance.FieldName = "Variance";
            this.colSheetVariance.Name = "colSheetVariance";
            this.colSheetVariance.DisplayFormat.FormatString = "N2";
            this.colSheetVariance.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colSheetVariance.Visible = true;
            this.colSheetVariance.VisibleIndex = 7;
            this.colSheetVariance.Width = 100;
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
            // colSheetFinalizedBy
            // 
            this.colSheetFinalizedBy.Caption = "Finalized by";
            this.colSheetFinalizedBy.FieldName = "FinalizedBy";
            this.colSheetFinalizedBy.Name = "colSheetFinalizedBy";
            this.colSheetFinalizedBy.Visible = true;
            this.colSheetFinalizedBy.VisibleIndex = 9;
            this.colSheetFinalizedBy.Width = 100;
            // 
            // grpVariances
            // 
            this.grpVariances.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpVariances.Name = "grpVariances";
            this.grpVariances.Size = new System.Drawing.Size(100, 200);
            this.grpVariances.Text = "Count lines with a variance";
            this.grpVariances.Controls.Add(this.grdVariances);
            // 
            // grdVariances
            // 
            this.grdVariances.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdVariances.MainView = this.gvVariances;
            this.grdVariances.Name = "grdVariances";
            this.grdVariances.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvVariances });
            // 
            // gvVariances
            // 
            this.gvVariances.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colLineSheet,
            this.colLinePart,
            this.colLineBarcode,
            this.colLineDescription,
            this.colLineWarehouse,
            this.colLineSerial,
            this.colLineOnHand,
            this.colLineCons,
            this.colLineCount,
            this.colLineVariance,
            this.colLineCost,
            this.colLineFinalized});
            this.gvVariances.GridControl = this.grdVariances;
            this.gvVariances.Name = "gvVariances";
            this.gvVariances.OptionsBehavior.Editable = false;
            this.gvVariances.OptionsView.ShowGroupPanel = false;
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
            // colLineCons
            // 
            this.colLineCons.Caption = "Cons OH Qty";
            this.colLineCons.FieldName = "ConsOnHandQty";
            this.colLineCons.Name = "colLineCons";
            this.colLineCons.Visible = true;
            this.colLineCons.VisibleIndex = 7;
            this.colLineCons.Width = 60;
            // 
            // colLineCount
            // 
            this.colLineCount.Caption = "Count";
            this.colLineCount.FieldName = "CountQty";
            this.colLineCount.Name = "colLineCount";
            this.colLineCount.Visible = true;
            this.colLineCount.VisibleIndex = 8;
            this.colLineCount.Width = 60;
            // 
            // colLineVariance
            // 
            this.colLineVariance.Caption = "Var";
            this.colLineVariance.FieldName = "Variance";
            this.colLineVariance.Name = "colLineVariance";
            this.colLineVariance.Visible = true;
            this.colLineVariance.VisibleIndex = 9;
            this.colLineVariance.Width = 60;
            // 
            // colLineCost
            // 
            this.colLineCost.Caption = "LRC";
            this.colLineCost.FieldName = "LastReceivedCost";
            this.colLineCost.Name = "colLineCost";
            this.colLineCost.DisplayFormat.FormatString = "N2";
            this.colLineCost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colLineCost.Visible = true;
            this.colLineCost.VisibleIndex = 10;
            this.colLineCost.Width = 80;
            // 
            // colLineFinalized
            // 
            this.colLineFinalized.Caption = "Finalized";
            this.colLineFinalized.FieldName = "Finalized";
            this.colLineFinalized.Name = "colLineFinalized";
            this.colLineFinalized.Visible = true;
            this.colLineFinalized.VisibleIndex = 11;
            this.colLineFinalized.Width = 60;
            // 
            // grpNotCounted
            // 
            this.grpNotCounted.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpNotCounted.Name = "grpNotCounted";
            this.grpNotCounted.Size = new System.Drawing.Size(100, 200);
            this.grpNotCounted.Text = "Items not counted on any count sheet";
            this.grpNotCounted.Controls.Add(this.grdNotCounted);
            this.grpNotCounted.Controls.Add(this.pnlNotCountedButtons);
            // 
            // pnlNotCountedButtons
            // 
            this.pnlNotCountedButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNotCountedButtons.Name = "pnlNotCountedButtons";
            this.pnlNotCountedButtons.Size = new System.Drawing.Size(100, 32);
            this.pnlNotCountedButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlNotCountedButtons.Controls.Add(this.btnClearCounted);
            this.pnlNotCountedButtons.Controls.Add(this.btnClearNotCounted);
            this.pnlNotCountedButtons.Controls.Add(this.btnSetToZero);
            this.pnlNotCountedButtons.Controls.Add(this.btnBuildNotCounted);
            // 
            // btnBuildNotCounted
            // 
            this.btnBuildNotCounted.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnBuildNotCounted.Name = "btnBuildNotCounted";
            this.btnBuildNotCounted.Size = new System.Drawing.Size(150, 30);
            this.btnBuildNotCounted.Text = "Build not counted list";
            this.btnBuildNotCounted.Click += new System.EventHandler(this.btnBuildNotCounted_Click);
            // 
            // btnSetToZero
            // 
            this.btnSetToZero.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSetToZero.Name = "btnSetToZero";
            this.btnSetToZero.Size = new System.Drawing.Size(140, 30);
            this.btnSetToZero.Text = "Set ticked to zero";
            this.btnSetToZero.Click += new System.EventHandler(this.btnSetToZero_Click);
            // 
            // btnClearNotCounted
            // 
            this.btnClearNotCounted.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnClearNotCounted.Name = "btnClearNotCounted";
            this.btnClearNotCounted.Size = new System.Drawing.Size(110, 30);
            this.btnClearNotCounted.Text = "Clear ticked";
            this.btnClearNotCounted.Click += new System.EventHandler(this.btnClearNotCounted_Click);
            // 
            // btnClearCounted
            // 
            this.btnClearCounted.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnClearCounted.Name = "btnClearCounted";
            this.btnClearCounted.Size = new System.Drawing.Size(140, 30);
            this.btnClearCounted.Text = "Clear counted items";
            this.btnClearCounted.Click += new System.EventHandler(this.btnClearCounted_Click);
            // 
            // grdNotCounted
            // 
            this.grdNotCounted.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdNotCounted.MainView = this.gvNotCounted;
            this.grdNotCounted.Name = "grdNotCounted";
            this.grdNotCounted.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvNotCounted });
            // 
            // gvNotCounted
            // 
            this.gvNotCounted.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colNCPart,
            this.colNCBarcode,
            this.colNCDescription,
            this.colNCWarehouse,
            this.colNCSerial,
            this.colNCOnHand,
            this.colNCCons,
            this.colNCCost,
            this.colNCTotalCost,
            this.colNCTotalCostCons,
            this.colNCSetToZero,
            this.colNCWarning});
            this.gvNotCounted.GridControl = this.grdNotCounted;
            this.gvNotCounted.Name = "gvNotCounted";
            this.gvNotCounted.OptionsBehavior.Editable = false;
            this.gvNotCounted.OptionsView.ShowGroupPanel = false;
            this.gvNotCounted.OptionsView.ColumnAutoWidth = false;
            this.gvNotCounted.OptionsSelection.MultiSelect = true;
            this.gvNotCounted.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            // 
            // colNCPart
            // 
            this.colNCPart.Caption = "Part number";
            this.colNCPart.FieldName = "PartNumber";
            this.colNCPart.Name = "colNCPart";
            this.colNCPart.Visible = true;
            this.colNCPart.VisibleIndex = 1;
            this.colNCPart.Width = 110;
            // 
            // colNCBarcode
            // 
            this.colNCBarcode.Caption = "Barcode";
            this.colNCBarcode.FieldName = "Barcode";
            this.colNCBarcode.Name = "colNCBarcode";
            this.colNCBarcode.Visible = true;
            this.colNCBarcode.VisibleIndex = 2;
            this.colNCBarcode.Width = 100;
            // 
            // colNCDescription
            // 
            this.colNCDescription.Caption = "Description";
            this.colNCDescription.FieldName = "Description";
            this.colNCDescription.Name = "colNCDescription";
            this.colNCDescription.Visible = true;
            this.colNCDescription.VisibleIndex = 3;
            this.colNCDescription.Width = 250;
            // 
            // colNCWarehouse
            // 
            this.colNCWarehouse.Caption = "Warehouse";
            this.colNCWarehouse.FieldName = "Warehouse";
            this.colNCWarehouse.Name = "colNCWarehouse";
            this.colNCWarehouse.Visible = true;
            this.colNCWarehouse.VisibleIndex = 4;
            this.colNCWarehouse.Width = 80;
            // 
            // colNCSerial
            // 
            this.colNCSerial.Caption = "Serial number";
            this.colNCSerial.FieldName = "SerialNumber";
            this.colNCSerial.Name = "colNCSerial";
            this.colNCSerial.Visible = true;
            this.colNCSerial.VisibleIndex = 5;
            this.colNCSerial.Width = 100;
            // 
            // colNCOnHand
            // 
            this.colNCOnHand.Caption = "OH Qty";
            this.colNCOnHand.FieldName = "OnHandQty";
            this.colNCOnHand.Name = "colNCOnHand";
            this.colNCOnHand.Visible = true;
            this.colNCOnHand.VisibleIndex = 6;
            this.colNCOnHand.Width = 60;
            // 
            // colNCCons
            // 
            this.colNCCons.Caption = "Cons OH Qty";
            this.colNCCons.FieldName = "ConsOnHandQty";
            this.colNCCons.Name = "colNCCons";
            this.colNCCons.Visible = true;
            this.colNCCons.VisibleIndex = 7;
            this.colNCCons.Width = 60;
            // 
            // colNCCost
            // 
            this.colNCCost.Caption = "LRC";
            this.colNCCost.FieldName = "LastReceivedCost";
            this.colNCCost.Name = "colNCCost";
            this.colNCCost.DisplayFormat.FormatString = "N2";
            this.colNCCost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colNCCost.Visible = true;
            this.colNCCost.VisibleIndex = 8;
            this.colNCCost.Width = 80;
            // 
            // colNCTotalCost
            // 
            this.colNCTotalCost.Caption = "Own value";
            this.colNCTotalCost.FieldName = "TotalCost";
            this.colNCTotalCost.Name = "colNCTotalCost";
            this.colNCTotalCost.DisplayFormat.FormatString = "N2";
            this.colNCTotalCost.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colNCTotalCost.Visible = true;
            this.colNCTotalCost.VisibleIndex = 9;
            this.colNCTotalCost.Width = 90;
            // 
            // colNCTotalCostCons
            // 
            this.colNCTotalCostCons.Caption = "Cons. value";
            this.colNCTotalCostCons.FieldName = "TotalCostCons";
            this.colNCTotalCostCons.Name = "colNCTotalCostCons";
            this.colNCTotalCostCons.DisplayFormat.FormatString = "N2";
            this.colNCTotalCostCons.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colNCTotalCostCons.Visible = true;
            this.colNCTotalCostCons.VisibleIndex = 10;
            this.colNCTotalCostCons.Width = 90;
            // 
            // colNCSetToZero
            // 
            this.colNCSetToZero.Caption = "Set to zero";
            this.colNCSetToZero.FieldName = "SetToZero";
            this.colNCSetToZero.Name = "colNCSetToZero";
            this.colNCSetToZero.Visible = true;
            this.colNCSetToZero.VisibleIndex = 11;
            this.colNCSetToZero.Width = 60;
            // 
            // colNCWarning
            // 
            this.colNCWarning.Caption = "Warning";
            this.colNCWarning.FieldName = "Warning";
            this.colNCWarning.Name = "colNCWarning";
            this.colNCWarning.Visible = true;
            this.colNCWarning.VisibleIndex = 12;
            this.colNCWarning.Width = 60;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(100, 34);
            this.pnlBottom.Controls.Add(this.btnFinalizePeriod);
            this.pnlBottom.Controls.Add(this.btnClose);
            // 
            // btnFinalizePeriod
            // 
            this.btnFinalizePeriod.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnFinalizePeriod.Name = "btnFinalizePeriod";
            this.btnFinalizePeriod.Size = new System.Drawing.Size(130, 30);
            this.btnFinalizePeriod.Text = "Finalize period";
            this.btnFinalizePeriod.Click += new System.EventHandler(this.btnFinalizePeriod_Click);
            // 
            // btnClose
            // 
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 30);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmAnalizeST
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 700);
            this.Controls.Add(this.grpNotCounted);
            this.Controls.Add(this.grpVariances);
            this.Controls.Add(this.grpSheets);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.Name = "frmAnalizeST";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Analyse stocktake period";
            this.Load += new System.EventHandler(this.frmAnalizeST_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSheets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSheets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSheets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpVariances)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdVariances)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvVariances)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpNotCounted)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlNotCountedButtons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdNotCounted)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvNotCounted)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBottom)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl pnlTop;
        private DevExpress.XtraEditors.LabelControl lblFigures;
        private DevExpress.XtraEditors.GroupControl grpSheets;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetID;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetWarehouse;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetType;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetBrand;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetValue;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetCounted;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetVariance;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetFinalized;
        private DevExpress.XtraGrid.Columns.GridColumn colSheetFinalizedBy;
        private DevExpress.XtraGrid.GridControl grdSheets;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSheets;
        private DevExpress.XtraEditors.GroupControl grpVariances;
        private DevExpress.XtraGrid.Columns.GridColumn colLineSheet;
        private DevExpress.XtraGrid.Columns.GridColumn colLinePart;
        private DevExpress.XtraGrid.Columns.GridColumn colLineBarcode;
        private DevExpress.XtraGrid.Columns.GridColumn colLineDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colLineWarehouse;
        private DevExpress.XtraGrid.Columns.GridColumn colLineSerial;
        private DevExpress.XtraGrid.Columns.GridColumn colLineOnHand;
        private DevExpress.XtraGrid.Columns.GridColumn colLineCons;
        private DevExpress.XtraGrid.Columns.GridColumn colLineCount;
        private DevExpress.XtraGrid.Columns.GridColumn colLineVariance;
        private DevExpress.XtraGrid.Columns.GridColumn colLineCost;
        private DevExpress.XtraGrid.Columns.GridColumn colLineFinalized;
        private DevExpress.XtraGrid.GridControl grdVariances;
        private DevExpress.XtraGrid.Views.Grid.GridView gvVariances;
        private DevExpress.XtraEditors.GroupControl grpNotCounted;
        private DevExpress.XtraEditors.PanelControl pnlNotCountedButtons;
        private DevExpress.XtraEditors.SimpleButton btnBuildNotCounted;
        private DevExpress.XtraEditors.SimpleButton btnSetToZero;
        private DevExpress.XtraEditors.SimpleButton btnClearNotCounted;
        private DevExpress.XtraEditors.SimpleButton btnClearCounted;
        private DevExpress.XtraGrid.Columns.GridColumn colNCPart;
        private DevExpress.XtraGrid.Columns.GridColumn colNCBarcode;
        private DevExpress.XtraGrid.Columns.GridColumn colNCDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colNCWarehouse;
        private DevExpress.XtraGrid.Columns.GridColumn colNCSerial;
        private DevExpress.XtraGrid.Columns.GridColumn colNCOnHand;
        private DevExpress.XtraGrid.Columns.GridColumn colNCCons;
        private DevExpress.XtraGrid.Columns.GridColumn colNCCost;
        private DevExpress.XtraGrid.Columns.GridColumn colNCTotalCost;
        private DevExpress.XtraGrid.Columns.GridColumn colNCTotalCostCons;
        private DevExpress.XtraGrid.Columns.GridColumn colNCSetToZero;
        private DevExpress.XtraGrid.Columns.GridColumn colNCWarning;
        private DevExpress.XtraGrid.GridControl grdNotCounted;
        private DevExpress.XtraGrid.Views.Grid.GridView gvNotCounted;
        private DevExpress.XtraEditors.PanelControl pnlBottom;
        private DevExpress.XtraEditors.SimpleButton btnFinalizePeriod;
        private DevExpress.XtraEditors.SimpleButton btnClose;
    }
}
