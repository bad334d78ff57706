/*
 * Lays out an A4 landscape count sheet for a list of stock items that the caller assigns to
 * bsData. The detail band prints one row per item, sorted by part number descending, and shades
 * every second row. The report header shows the hidden Branch and Division parameters with the
 * print time. The page header holds the column headings, so they repeat on every page.
 */
namespace QuateLin.Reports
{
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraPrinting.BarCode;
    using System;
    using System.Drawing;

    public class rptManualStoktake : XtraReport
    {
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private XRLabel xrLabel1;
        private XRTable xrTable4;
        private XRTableRow xrTableRow4;
        private XRTableCell xrTableCell8;
        private XRTableCell xrTableCell34;
        private XRTableCell xrTableCell36;
        private XRTableCell xrTableCell37;
        private XRTableCell xrTableCell38;
        private XRTable xrTable3;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell24;
        private XRTableCell xrTableCell26;
        private XRTableCell xrTableCell27;
        private XRTableCell xrTableCell28;
        /// <summary>
        /// Public so the caller can supply the item list; its design-time source is only the
        /// ManualStockItem type, which defines the field names the cells bind to.
        /// </summary>
        public System.Windows.Forms.BindingSource bsData;
        public XRTableCell xrTableCell3;
        private XRControlStyle xrControlStyle1;
        private XRLine xrLine5;
        private XRControlStyle xrControlStyle2;
        private PageHeaderBand PageHeader;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell5;
        private XRTableCell xrTableCell4;
        public DetailBand Detail;
        public GroupFooterBand GroupFooterDiv;
        private XRLine xrLine7;
        private PageFooterBand PageFooter;
        private XRLabel xrLabel65;
        private XRPageInfo xrPageInfo2;
        private XRPageInfo xrPageInfo1;
        /// <summary>
        /// Hidden and defaulting to "*"; its value is printed in the header label and does not
        /// filter rows.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter Division;
        private DevExpress.XtraReports.Parameters.Parameter Branch;
        private XRLabel xrLabel22;
        private XRLabel xrLabel21;
        private XRLabel xrLabel20;
        private XRLabel xrLabel16;
        private XRLine xrLine8;
        private XRLine xrLine9;

        private System.ComponentModel.IContainer components = null;

        public rptManualStoktake()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only the base
            // call runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sizes are in tenths of a millimetre: a page width of 2970 minus two 122 margins leaves
        /// 2726, the length of the divider lines. Cell weights split each 2701-wide table, and
        /// quantity cells use "{0:#}", so zero prints blank.
        /// </summary>
        private void InitializeComponent()
        {
            Detail = new DetailBand();
            xrTable3 = new XRTable();
            xrTableRow3 = new XRTableRow();
            xrTableCell3 = new XRTableCell();
            xrTableCell24 = new XRTableCell();
            xrTableCell26 = new XRTableCell();
            xrTableCell1 = new XRTableCell();
            xrTableCell27 = new XRTableCell();
            xrTableCell28 = new XRTableCell();
            xrTableCell5 = new XRTableCell();
            TopMargin = new TopMarginBand();
            BottomMargin = new BottomMarginBand();
            ReportHeader = new ReportHeaderBand();
            xrLabel22 = new XRLabel();
            xrLabel21 = new XRLabel();
            this.Division = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel20 = new XRLabel();
            this.Branch = new DevExpress.XtraReports.Parameters.Parameter();
            xrLabel16 = new XRLabel();
            xrPageInfo1 = new XRPageInfo();
            xrLine7 = new XRLine();
            xrLabel1 = new XRLabel();
            bsData = new System.Windows.Forms.BindingSource();
            xrTable4 = new XRTable();
            xrTableRow4 = new XRTableRow();
            xrTableCell8 = new XRTableCell();
            xrTableCell34 = new XRTableCell();
            xrTableCell36 = new XRTableCell();
            xrTableCell37 = new XRTableCell();
            xrTableCell2 = new XRTableCell();
            xrTableCell4 = new XRTableCell();
            xrTableCell38 = new XRTableCell();
            GroupFooterDiv = new GroupFooterBand();
            xrLine9 = new XRLine();
            xrLine8 = new XRLine();

            xrControlStyle1 = new XRControlStyle();
            xrLine5 = new XRLine();
            xrControlStyle2 = new XRControlStyle();
            PageHeader = new PageHeaderBand();
            PageFooter = new PageFooterBand();
            xrPageInfo2 = new XRPageInfo();
            xrLabel65 = new XRLabel();
            ((System.ComponentModel.ISupportInitialize)(xrTable3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bsData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new XRControl[] { xrTable3 } );
            this.Detail.Dpi = 254F;
            this.Detail.EvenStyleName = "xrControlStyle2";
            this.Detail.HeightF = 32.63194F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 254F);
            this.Detail.SortFields.AddRange(new GroupField[] {
            new GroupField("PartNumber", DevExpress.XtraReports.UI.XRColumnSortOrder.Descending)});
            this.Detail.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // xrTable3
            // 
            this.xrTable3.Dpi = 254F;
            this.xrTable3.Font = new Font("Tahoma", 7F, FontStyle.Bold);
            this.xrTable3.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTable3.Name = "xrTable3";
            this.xrTable3.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow3});
            this.xrTable3.SizeF = new System.Drawing.SizeF(2701F, 31F);
            this.xrTable3.StylePriority.UseFont = false;
            this.xrTable3.StylePriority.UseTextAlignment = false;
            this.xrTable3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrTableRow3
            // 
            this.xrTableRow3.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell3,
            this.xrTableCell24,
            this.xrTableCell26,
            this.xrTableCell1,
            this.xrTableCell27,
            this.xrTableCell28,
            this.xrTableCell5});
            this.xrTableRow3.Dpi = 254F;
            this.xrTableRow3.Name = "xrTableRow3";
            this.xrTableRow3.Weight = 1D;
            // 
            // xrTableCell3
            // 
            this.xrTableCell3.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "PartNumber", "{0}"),
            new XRBinding("Bookmark", null, "Itemcode")});
            this.xrTableCell3.Dpi = 254F;
            this.xrTableCell3.Font = new Font("Tahoma", 7F);
            this.xrTableCell3.Name = "xrTableCell3";
            this.xrTableCell3.StylePriority.UseFont = false;
            this.xrTableCell3.StylePriority.UseTextAlignment = false;
            this.xrTableCell3.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableCell3.Weight = 0.22696665921685D;
            // 
            // xrTableCell24
            // 
            this.xrTableCell24.CanGrow = false;
            this.xrTableCell24.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "Description", "{0}")});
            this.xrTableCell24.Dpi = 254F;
            this.xrTableCell24.Font = new Font("Tahoma", 7F);
            this.xrTableCell24.Name = "xrTableCell24";
            this.xrTableCell24.StylePriority.UseFont = false;
            this.xrTableCell24.StylePriority.UseTextAlignment = false;
            this.xrTableCell24.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableCell24.Weight = 0.5871477305261384D;
            // 
            // xrTableCell26
            // 
            this.xrTableCell26.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "Qty", "{0:#}")});
            this.xrTableCell26.Dpi = 254F;
            this.xrTableCell26.Font = new Font("Tahoma", 7F);
            this.xrTableCell26.Name = "xrTableCell26";
            this.xrTableCell26.StylePriority.UseFont = false;
            this.xrTableCell26.StylePriority.UseTextAlignment = false;
            this.xrTableCell26.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.xrTableCell26.Weight = 0.07708430034324261D;
            // 
            // xrTableCell1
            // 
            this.xrTableCell1.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "OHQtyThisWH", "{0:#}")});
            this.xrTableCell1.Dpi = 254F;
            this.xrTableCell1.Font = new Font("Tahoma", 7F);
            this.xrTableCell1.Name = "xrTableCell1";
            this.xrTableCell1.StylePriority.UseFont = false;
            this.xrTableCell1.StylePriority.UseTextAlignment = false;
            this.xrTableCell1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.xrTableCell1.Weight = 0.09166215469580855D;
            // 
            // xrTableCell27
            // 
            this.xrTableCell27.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "WareHouse", "{0}")});
            this.xrTableCell27.Dpi = 254F;
            this.xrTableCell27.Font = new Font("Tahoma", 7F);
            this.xrTableCell27.Name = "xrTableCell27";
            this.xrTableCell27.StylePriority.UseFont = false;
            this.xrTableCell27.StylePriority.UseTextAlignment = false;
            this.xrTableCell27.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableCell27.Weight = 0.13912534037450117D;
            // 
            // xrTableCell28
            // 
            this.xrTableCell28.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "OHQtyOtherWH", "{0:#}")});
            this.xrTableCell28.Dpi = 254F;
            this.xrTableCell28.Font = new Font("Tahoma", 7F);
            this.xrTableCell28.Name = "xrTableCell28";
            this.xrTableCell28.StylePriority.UseFont = false;
            this.xrTableCell28.StylePriority.UseTextAlignment = false;
            this.xrTableCell28.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.xrTableCell28.Weight = 0.07042899889946837D;
            // 
            // xrTableCell5
            // 
            this.xrTableCell5.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, "OtherWareHouse", "{0}")});
            this.xrTableCell5.Dpi = 254F;
            this.xrTableCell5.Font = new Font("Tahoma", 7F);
            this.xrTableCell5.Name = "xrTableCell5";
            this.xrTableCell5.StylePriority.UseFont = false;
            this.xrTableCell5.StylePriority.UseTextAlignment = false;
            this.xrTableCell5.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableCell5.Weight = 0.17177825569295432D;
            // 
            // TopMargin
            // 
            this.TopMargin.Dpi = 254F;
            this.TopMargin.HeightF = 33F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 254F);
            this.TopMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Dpi = 254F;
            this.BottomMargin.HeightF = 48F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 254F);
            this.BottomMargin.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new XRControl[] { xrLabel22, xrLabel21, xrLabel20, xrLabel16, xrPageInfo1, xrLine7, xrLabel1 });
            this.ReportHeader.Dpi = 254F;
            this.ReportHeader.HeightF = 171.3888F;
            this.ReportHeader.Name = "ReportHeader";
            // 
            // xrLabel22
            // 
            this.xrLabel22.Dpi = 254F;
            this.xrLabel22.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            this.xrLabel22.LocationFloat = new DevExpress.Utils.PointFloat(0.0009689331F, 97.08912F);
            this.xrLabel22.Name = "xrLabel22";
            this.xrLabel22.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel22.SizeF = new System.Drawing.SizeF(140.2301F, 46.88416F);
            this.xrLabel22.StylePriority.UseFont = false;
            this.xrLabel22.Text = "Branch:";
            // 
            // xrLabel21
            // 
            this.xrLabel21.CanGrow = false;
            this.xrLabel21.DataBindings.AddRange(new XRBinding[] {
            new XRBinding(this.Branch, "Text", "")});
            this.xrLabel21.Dpi = 254F;
            this.xrLabel21.Font = new Font("Tahoma", 8F);
            this.xrLabel21.LocationFloat = new DevExpress.Utils.PointFloat(144.6275F, 97.08912F);
            this.xrLabel21.Name = "xrLabel21";
            this.xrLabel21.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel21.SizeF = new System.Drawing.SizeF(354.5417F, 46.88416F);
            this.xrLabel21.StylePriority.UseFont = false;
            this.xrLabel21.WordWrap = false;
            // 
            // Division
            // 
            this.Division.Description = "Parameter1";
            this.Division.Name = "Division";
            this.Division.ValueInfo = "*";
            this.Division.Visible = false;
            // 
            // xrLabel20
            // 
            this.xrLabel20.Dpi = 254F;
            this.xrLabel20.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            this.xrLabel20.LocationFloat = new DevExpress.Utils.PointFloat(512.3871F, 97.08911F);
            this.xrLabel20.Name = "xrLabel20";
            this.xrLabel20.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel20.SizeF = new System.Drawing.SizeF(148.828F, 46.88416F);
            this.xrLabel20.StylePriority.UseFont = false;
            this.xrLabel20.Text = "Division:";
            // 
            // Branch
            // 
            this.Branch.Description = "Branch";
            this.Branch.Name = "Branch";
            this.Branch.ValueInfo = "*";
            this.Branch.Visible = false;
            // 
            // xrLabel16
            // 
            this.xrLabel16.CanGrow = false;
            this.xrLabel16.DataBindings.AddRange(new XRBinding[] {
            new XRBinding(this.Division, "Text", "")});
            this.xrLabel16.Dpi = 254F;
            this.xrLabel16.Font = new Font("Tahoma", 8F);
            this.xrLabel16.LocationFloat = new DevExpress.Utils.PointFloat(661.2151F, 97.08911F);
            this.xrLabel16.Name = "xrLabel16";
            this.xrLabel16.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel16.SizeF = new System.Drawing.SizeF(338.0052F, 46.88417F);
            this.xrLabel16.StylePriority.UseFont = false;
            this.xrLabel16.WordWrap = false;
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.Dpi = 254F;
            this.xrPageInfo1.Font = new Font("Tahoma", 8F);
            this.xrPageInfo1.Format = "{0:dd/MM/yyyy HH:mm}";
            this.xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(2433.91F, 27.41085F);
            this.xrPageInfo1.Name = "xrPageInfo1";
            this.xrPageInfo1.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
            this.xrPageInfo1.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.xrPageInfo1.SizeF = new System.Drawing.SizeF(279.9647F, 42.545F);
            this.xrPageInfo1.StylePriority.UseFont = false;
            this.xrPageInfo1.StylePriority.UseTextAlignment = false;
            this.xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrLine7
            // 
            this.xrLine7.Dpi = 254F;
            this.xrLine7.ForeColor = Color.DarkGray;
            this.xrLine7.LocationFloat = new DevExpress.Utils.PointFloat(0.002906799F, 158.4445F);
            this.xrLine7.Name = "xrLine7";
            this.xrLine7.SizeF = new System.Drawing.SizeF(2725.999F, 5.583344F);
            this.xrLine7.StylePriority.UseForeColor = false;
            // 
            // xrLabel1
            // 
            this.xrLabel1.Dpi = 254F;
            this.xrLabel1.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0.002826055F, 0F);
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel1.SizeF = new System.Drawing.SizeF(499.1664F, 69.95584F);
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.Text = "Manual Stocktake";
            // 
            // bsData
            // 
            this.bsData.DataSource = typeof(global::QuateLin.STDL.ManualStockItem);
            // 
            // xrTable4
            // 
            this.xrTable4.Dpi = 254F;
            this.xrTable4.Font = new Font("Tahoma", 7F, FontStyle.Bold);
            this.xrTable4.LocationFloat = new DevExpress.Utils.PointFloat(0F, 13.37027F);
            this.xrTable4.Name = "xrTable4";
            this.xrTable4.Rows.AddRange(new XRTableRow[] {
            this.xrTableRow4});
            this.xrTable4.SizeF = new System.Drawing.SizeF(2701F, 37.04169F);
            this.xrTable4.StylePriority.UseFont = false;
            this.xrTable4.StylePriority.UseTextAlignment = false;
            this.xrTable4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            // 
            // xrTableRow4
            // 
            this.xrTableRow4.Cells.AddRange(new XRTableCell[] {
            this.xrTableCell8,
            this.xrTableCell34,
            this.xrTableCell36,
            this.xrTableCell37,
            this.xrTableCell2,
            this.xrTableCell4,
            this.xrTableCell38});
            this.xrTableRow4.Dpi = 254F;
            this.xrTableRow4.Name = "xrTableRow4";
            this.xrTableRow4.Weight = 1D;
            // 
            // xrTableCell8
            // 
            this.xrTableCell8.Dpi = 254F;
            this.xrTableCell8.Name = "xrTableCell8";
            this.xrTableCell8.StylePriority.UseTextAlignment = false;
            this.xrTableCell8.Text = "Itemcode";
            this.xrTableCell8.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableCell8.Weight = 0.2263951650191245D;
            // 
            // xrTableCell34
            // 
            this.xrTableCell34.Dpi = 254F;
            this.xrTableCell34.Name = "xrTableCell34";
            this.xrTableCell34.StylePriority.UseTextAlignment = false;
            this.xrTableCell34.Text = "Description";
            this.xrTableCell34.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableCell34.Weight = 0.6167897451742915D;
            // 
            // xrTableCell36
            // 
            this.xrTableCell36.Dpi = 254F;
            this.xrTableCell36.Name = "xrTableCell36";
            this.xrTableCell36.StylePriority.UseTextAlignment = false;
            this.xrTableCell36.Text = "CountQty";
            this.xrTableCell36.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.xrTableCell36.Weight = 0.07983670652966553D;
            // 
            // xrTableCell37
            // 
            this.xrTableCell37.Dpi = 254F;
            this.xrTableCell37.Name = "xrTableCell37";
            this.xrTableCell37.StylePriority.UseTextAlignment = false;
            this.xrTableCell37.Text = "Current OH";
            this.xrTableCell37.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.xrTableCell37.Weight = 0.09493536479762656D;
            // 
            // xrTableCell2
            // 
            this.xrTableCell2.Dpi = 254F;
            this.xrTableCell2.Name = "xrTableCell2";
            this.xrTableCell2.StylePriority.UseTextAlignment = false;
            this.xrTableCell2.Text = "Division";
            this.xrTableCell2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableCell2.Weight = 0.14409310995190522D;
            // 
            // xrTableCell4
            // 
            this.xrTableCell4.Dpi = 254F;
            this.xrTableCell4.Name = "xrTableCell4";
            this.xrTableCell4.StylePriority.UseTextAlignment = false;
            this.xrTableCell4.Text = "Other OH";
            this.xrTableCell4.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopCenter;
            this.xrTableCell4.Weight = 0.07294395896466743D;
            // 
            // xrTableCell38
            // 
            this.xrTableCell38.Dpi = 254F;
            this.xrTableCell38.Name = "xrTableCell38";
            this.xrTableCell38.StylePriority.UseTextAlignment = false;
            this.xrTableCell38.Text = "Other Division";
            this.xrTableCell38.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            this.xrTableCell38.Weight = 0.17791207767140585D;
            // 
            // GroupFooterDiv
            // 
            this.GroupFooterDiv.Controls.AddRange(new XRControl[] { xrLine9, xrLine8 });
            this.GroupFooterDiv.Dpi = 254F;
            this.GroupFooterDiv.HeightF = 70.5555F;
            this.GroupFooterDiv.Name = "GroupFooterDiv";
            // 
            // xrLine9
            // 
            this.xrLine9.Dpi = 254F;
            this.xrLine9.ForeColor = Color.DarkGray;
            this.xrLine9.LocationFloat = new DevExpress.Utils.PointFloat(0F, 48.86798F);
            this.xrLine9.Name = "xrLine9";
            this.xrLine9.SizeF = new System.Drawing.SizeF(2726F, 5F);
            this.xrLine9.StylePriority.UseForeColor = false;
            // 
            // xrLine8
            // 
            this.xrLine8.Dpi = 254F;
            this.xrLine8.ForeColor = Color.DarkGray;
            this.xrLine8.LocationFloat = new DevExpress.Utils.PointFloat(0.0006459554F, 43.86802F);
            this.xrLine8.Name = "xrLine8";
            this.xrLine8.SizeF = new System.Drawing.SizeF(2726F, 5F);
            this.xrLine8.StylePriority.UseForeColor = false;

            // xrControlStyle1
            // 
            this.xrControlStyle1.BackColor = System.Drawing.Color.Transparent;
            this.xrControlStyle1.Name = "xrControlStyle1";
            this.xrControlStyle1.Padding = new PaddingInfo(0, 0, 0, 0, 254F);
            // 
            // xrLine5
            // 
            this.xrLine5.Dpi = 254F;
            this.xrLine5.ForeColor = Color.DarkGray;
            this.xrLine5.LocationFloat = new DevExpress.Utils.PointFloat(0F, 50.41192F);
            this.xrLine5.Name = "xrLine5";
            this.xrLine5.SizeF = new System.Drawing.SizeF(2726F, 5F);
            this.xrLine5.StylePriority.UseForeColor = false;
            // 
            // xrControlStyle2
            // 
            this.xrControlStyle2.BackColor = Color.LightGray;
            this.xrControlStyle2.Name = "xrControlStyle2";
            this.xrControlStyle2.Padding = new PaddingInfo(0, 0, 0, 0, 254F);
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new XRControl[] { xrTable4, xrLine5 });
            this.PageHeader.Dpi = 254F;
            this.PageHeader.HeightF = 61.73611F;
            this.PageHeader.Name = "PageHeader";
            // 
            // PageFooter
            // 
            this.PageFooter.Controls.AddRange(new XRControl[] { xrPageInfo2, xrLabel65 });
            this.PageFooter.Dpi = 254F;
            this.PageFooter.HeightF = 70.55556F;
            this.PageFooter.Name = "PageFooter";
            // 
            // xrPageInfo2
            // 
            this.xrPageInfo2.Dpi = 254F;
            this.xrPageInfo2.Font = new Font("Tahoma", 8F);
            this.xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(2459.875F, 14.41665F);
            this.xrPageInfo2.Name = "xrPageInfo2";
            this.xrPageInfo2.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
            this.xrPageInfo2.SizeF = new System.Drawing.SizeF(254F, 37.25354F);
            this.xrPageInfo2.StylePriority.UseFont = false;
            this.xrPageInfo2.StylePriority.UseTextAlignment = false;
            this.xrPageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrLabel65
            // 
            this.xrLabel65.Dpi = 254F;
            this.xrLabel65.Font = new Font("Tahoma", 7F);
            this.xrLabel65.LocationFloat = new DevExpress.Utils.PointFloat(0.0008612738F, 14.41665F);
            this.xrLabel65.Name = "xrLabel65";
            this.xrLabel65.Padding = new PaddingInfo(5,5,0,0,254F);
            this.xrLabel65.SizeF = new System.Drawing.SizeF(412.7499F, 37.25354F);
            this.xrLabel65.StylePriority.UseFont = false;
            this.xrLabel65.StylePriority.UseTextAlignment = false;
            this.xrLabel65.Text = "Printed by Melvinix Business Systems";
            this.xrLabel65.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopLeft;
            // 
            // rptManualStoktake
            // 
            this.Bands.AddRange(new Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.ReportHeader,
            this.GroupFooterDiv,
            this.PageHeader,
            this.PageFooter});
            this.Bookmark = "Contents";
            this.DataSource = this.bsData;
            this.Dpi = 254F;
            this.Landscape = true;
            this.Margins = new System.Drawing.Printing.Margins(122, 122, 33, 48);
            this.PageHeight = 2100;
            this.PageWidth = 2970;
            this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.Branch,
            this.Division});
            this.ReportUnit = DevExpress.XtraReports.UI.ReportUnit.TenthsOfAMillimeter;
            this.ShowPrintMarginsWarning = false;
            this.StyleSheet.AddRange(new XRControlStyle[] {
            this.xrControlStyle1,
            this.xrControlStyle2});
            this.Version = "15.1";
            ((System.ComponentModel.ISupportInitialize)(xrTable3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bsData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTable4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
