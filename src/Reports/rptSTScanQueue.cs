/*
 * Lays out an A4 landscape list of scan queue lines (StockTakeQ) that the caller assigns to bsData:
 * one row per line in the list's order (the queue screen sorts it by item code), every second row
 * shaded. The report header shows the StocktakePeriod parameter with the print time; the page
 * header holds the column headings, so they repeat on every page. Modelled on rptManualStoktake.
 */
namespace QuateLin.Reports
{
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraPrinting;
    using System.Drawing;

    /// <summary>
    /// Builds its heading and detail rows column by column through AddColumn, so one call fixes a
    /// column's caption, bound field, format, width and alignment in both rows at once. The heading
    /// table sits in the page header and the detail table in the detail band, so headings repeat on
    /// each page while the detail row repeats once per queue line.
    /// </summary>
    public class rptSTScanQueue : XtraReport
    {
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private ReportHeaderBand ReportHeader;
        private PageHeaderBand PageHeader;
        /// <summary>
        /// Even rows take xrControlStyle2, the light grey style, which gives the alternate shading.
        /// </summary>
        private DetailBand Detail;
        private PageFooterBand PageFooter;
        private XRLabel xrLabel1;
        private XRLabel xrLabel2;
        private XRLabel xrLabel3;
        private XRLabel xrLabel65;
        private XRPageInfo xrPageInfo1;
        private XRPageInfo xrPageInfo2;
        private XRLine xrLine1;
        private XRLine xrLine2;
        private XRTable xrTableHeader;
        private XRTableRow xrTableRowHeader;
        private XRTable xrTableDetail;
        private XRTableRow xrTableRowDetail;
        private XRControlStyle xrControlStyle1;
        private XRControlStyle xrControlStyle2;

        /// <summary>
        /// Public so the caller can supply the queue lines; its design-time source is the
        /// StockTakeQ type, which defines the field names the cells bind to.
        /// </summary>
        public System.Windows.Forms.BindingSource bsData;

        /// <summary>
        /// The period name printed in the header; it does not filter rows.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter StocktakePeriod;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Until the caller sets bsData.DataSource, the source is only the StockTakeQ type, which
        /// BindingSource shows as empty, so no rows print.
        /// </summary>
        public rptSTScanQueue()
        {
            InitializeComponent();
        }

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

        /// <summary>
        /// One heading cell and one bound cell per column, with the same weight.
        /// </summary>
        private void AddColumn(string caption, string field, string format, double weight, TextAlignment alignment)
        {
            XRTableCell heading = new XRTableCell();
            heading.Dpi = 254F;
            // Cell names come from the field, so adding the same field twice would give two
            // controls one name.
            heading.Name = "xrTableCellH" + field;
            heading.StylePriority.UseTextAlignment = false;
            heading.Text = caption;
            heading.TextAlignment = alignment;
            heading.Weight = weight;
            // Cells are appended, so the order of AddColumn calls is the left-to-right column
            // order in both rows.
            this.xrTableRowHeader.Cells.AddRange(new XRTableCell[] { heading });

            XRTableCell cell = new XRTableCell();
            // Text is clipped to the detail row's fixed height of about 32.6 instead of growing,
            // so a long description never makes one row taller than the rest.
            cell.CanGrow = false;
            cell.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", null, field, format)});
            cell.Dpi = 254F;
            // With UseFont off, this regular font overrides the detail table's bold one, while
            // heading cells keep the header table's bold font.
            cell.Font = new Font("Tahoma", 7F);
            cell.Name = "xrTableCell" + field;
            cell.StylePriority.UseFont = false;
            cell.StylePriority.UseTextAlignment = false;
            cell.TextAlignment = alignment;
            // Weights here sum to 1.30 and share out the 2701 width: Description gets 0.4 / 1.3 ×
            // 2701 ≈ 831.
            cell.Weight = weight;
            this.xrTableRowDetail.Cells.AddRange(new XRTableCell[] { cell });
        }

        /// <summary>
        /// Sizes are in tenths of a millimetre: a page width of 2970 minus two 122 margins leaves
        /// 2726. Quantity cells use "{0:#}", so zero prints blank.
        /// </summary>
        private void InitializeComponent()
        {
            Detail = new DetailBand();
            TopMargin = new TopMarginBand();
            BottomMargin = new BottomMarginBand();
            ReportHeader = new ReportHeaderBand();
            PageHeader = new PageHeaderBand();
            PageFooter = new PageFooterBand();
            xrLabel1 = new XRLabel();
            xrLabel2 = new XRLabel();
            xrLabel3 = new XRLabel();
            xrLabel65 = new XRLabel();
            xrPageInfo1 = new XRPageInfo();
            xrPageInfo2 = new XRPageInfo();
            xrLine1 = new XRLine();
            xrLine2 = new XRLine();
            xrTableHeader = new XRTable();
            xrTableRowHeader = new XRTableRow();
            xrTableDetail = new XRTable();
            xrTableRowDetail = new XRTableRow();
            xrControlStyle1 = new XRControlStyle();
            xrControlStyle2 = new XRControlStyle();
            this.StocktakePeriod = new DevExpress.XtraReports.Parameters.Parameter();
            bsData = new System.Windows.Forms.BindingSource();
            ((System.ComponentModel.ISupportInitialize)(xrTableHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTableDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bsData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // xrTableRowHeader / xrTableRowDetail
            // 
            this.xrTableRowHeader.Dpi = 254F;
            this.xrTableRowHeader.Name = "xrTableRowHeader";
            this.xrTableRowHeader.Weight = 1D;
            this.xrTableRowDetail.Dpi = 254F;
            this.xrTableRowDetail.Name = "xrTableRowDetail";
            this.xrTableRowDetail.Weight = 1D;
            AddColumn("Bin", "Bin", "{0}", 0.12D, TextAlignment.TopLeft);
            AddColumn("Itemcode", "ScannedItemcode", "{0}", 0.16D, TextAlignment.TopLeft);
            AddColumn("Barcode", "Barcode", "{0}", 0.16D, TextAlignment.TopLeft);
            AddColumn("Description", "Description", "{0}", 0.4D, TextAlignment.TopLeft);
            AddColumn("Serial No", "SerialNumber", "{0}", 0.12D, TextAlignment.TopLeft);
            AddColumn("Division", "Warehouse", "{0}", 0.12D, TextAlignment.TopLeft);
            AddColumn("Qty", "Qty", "{0:#}", 0.06D, TextAlignment.TopCenter);
            AddColumn("Sec Qty", "SCQty", "{0:#}", 0.06D, TextAlignment.TopCenter);
            AddColumn("Scanned By", "FirstScanUser", "{0}", 0.1D, TextAlignment.TopLeft);
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new XRControl[] { xrTableDetail });
            this.Detail.Dpi = 254F;
            this.Detail.EvenStyleName = "xrControlStyle2";
            this.Detail.HeightF = 32.63194F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 254F);
            this.Detail.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrTableDetail
            // 
            this.xrTableDetail.Dpi = 254F;
            this.xrTableDetail.Font = new Font("Tahoma", 7F, FontStyle.Bold);
            this.xrTableDetail.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTableDetail.Name = "xrTableDetail";
            this.xrTableDetail.Rows.AddRange(new XRTableRow[] {
            this.xrTableRowDetail});
            this.xrTableDetail.SizeF = new SizeF(2701F, 31F);
            this.xrTableDetail.StylePriority.UseFont = false;
            // 
            // TopMargin
            // 
            this.TopMargin.Dpi = 254F;
            this.TopMargin.HeightF = 33F;
            this.TopMargin.Name = "TopMargin";
            this.TopMargin.Padding = new PaddingInfo(0, 0, 0, 0, 254F);
            this.TopMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // BottomMargin
            // 
            this.BottomMargin.Dpi = 254F;
            this.BottomMargin.HeightF = 48F;
            this.BottomMargin.Name = "BottomMargin";
            this.BottomMargin.Padding = new PaddingInfo(0, 0, 0, 0, 254F);
            this.BottomMargin.TextAlignment = TextAlignment.TopLeft;
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new XRControl[] { xrLabel1, xrLabel2, xrLabel3, xrPageInfo1, xrLine1 });
            this.ReportHeader.Dpi = 254F;
            this.ReportHeader.HeightF = 171.3888F;
            this.ReportHeader.Name = "ReportHeader";
            // 
            // xrLabel1
            // 
            this.xrLabel1.Dpi = 254F;
            this.xrLabel1.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            this.xrLabel1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrLabel1.Name = "xrLabel1";
            this.xrLabel1.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel1.SizeF = new SizeF(699.1664F, 69.95584F);
            this.xrLabel1.StylePriority.UseFont = false;
            this.xrLabel1.Text = "Stocktake Scan Queue";
            // 
            // xrLabel2
            // 
            this.xrLabel2.Dpi = 254F;
            this.xrLabel2.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            this.xrLabel2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 97.08912F);
            this.xrLabel2.Name = "xrLabel2";
            this.xrLabel2.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel2.SizeF = new SizeF(140.2301F, 46.88416F);
            this.xrLabel2.StylePriority.UseFont = false;
            this.xrLabel2.Text = "Period:";
            // 
            // xrLabel3
            // 
            this.xrLabel3.CanGrow = false;
            this.xrLabel3.DataBindings.AddRange(new XRBinding[] {
            new XRBinding(this.StocktakePeriod, "Text", "")});
            this.xrLabel3.Dpi = 254F;
            this.xrLabel3.Font = new Font("Tahoma", 8F);
            this.xrLabel3.LocationFloat = new DevExpress.Utils.PointFloat(144.6275F, 97.08912F);
            this.xrLabel3.Name = "xrLabel3";
            this.xrLabel3.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel3.SizeF = new SizeF(554.5417F, 46.88416F);
            this.xrLabel3.StylePriority.UseFont = false;
            this.xrLabel3.WordWrap = false;
            // 
            // StocktakePeriod
            // 
            this.StocktakePeriod.Description = "Stocktake Period";
            this.StocktakePeriod.Name = "StocktakePeriod";
            this.StocktakePeriod.ValueInfo = "";
            this.StocktakePeriod.Visible = false;
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.Dpi = 254F;
            this.xrPageInfo1.Font = new Font("Tahoma", 8F);
            this.xrPageInfo1.Format = "{0:dd/MM/yyyy HH:mm}";
            this.xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(2433.91F, 27.41085F);
            this.xrPageInfo1.Name = "xrPageInfo1";
            this.xrPageInfo1.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
            this.xrPageInfo1.PageInfo = PageInfo.DateTime;
            this.xrPageInfo1.SizeF = new SizeF(279.9647F, 42.545F);
            this.xrPageInfo1.StylePriority.UseFont = false;
            this.xrPageInfo1.StylePriority.UseTextAlignment = false;
            this.xrPageInfo1.TextAlignment = TextAlignment.TopRight;
            // 
            // xrLine1
            // 
            this.xrLine1.Dpi = 254F;
            this.xrLine1.ForeColor = Color.DarkGray;
            this.xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 158.4445F);
            this.xrLine1.Name = "xrLine1";
            this.xrLine1.SizeF = new SizeF(2726F, 5.583344F);
            this.xrLine1.StylePriority.UseForeColor = false;
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new XRControl[] { xrTableHeader, xrLine2 });
            this.PageHeader.Dpi = 254F;
            this.PageHeader.HeightF = 61.73611F;
            this.PageHeader.Name = "PageHeader";
            // 
            // xrTableHeader
            // 
            this.xrTableHeader.Dpi = 254F;
            this.xrTableHeader.Font = new Font("Tahoma", 7F, FontStyle.Bold);
            this.xrTableHeader.LocationFloat = new DevExpress.Utils.PointFloat(0F, 13.37027F);
            this.xrTableHeader.Name = "xrTableHeader";
            this.xrTableHeader.Rows.AddRange(new XRTableRow[] {
            this.xrTableRowHeader});
            this.xrTableHeader.SizeF = new SizeF(2701F, 37.04169F);
            this.xrTableHeader.StylePriority.UseFont = false;
            // 
            // xrLine2
            // 
            this.xrLine2.Dpi = 254F;
            this.xrLine2.ForeColor = Color.DarkGray;
            this.xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 50.41192F);
            this.xrLine2.Name = "xrLine2";
            this.xrLine2.SizeF = new SizeF(2726F, 5F);
            this.xrLine2.StylePriority.UseForeColor = false;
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
            this.xrPageInfo2.SizeF = new SizeF(254F, 37.25354F);
            this.xrPageInfo2.StylePriority.UseFont = false;
            this.xrPageInfo2.StylePriority.UseTextAlignment = false;
            this.xrPageInfo2.TextAlignment = TextAlignment.TopRight;
            // 
            // xrLabel65
            // 
            this.xrLabel65.Dpi = 254F;
            this.xrLabel65.Font = new Font("Tahoma", 7F);
            this.xrLabel65.LocationFloat = new DevExpress.Utils.PointFloat(0F, 14.41665F);
            this.xrLabel65.Name = "xrLabel65";
            this.xrLabel65.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
            this.xrLabel65.SizeF = new SizeF(412.7499F, 37.25354F);
            this.xrLabel65.StylePriority.UseFont = false;
            this.xrLabel65.StylePriority.UseTextAlignment = false;
            this.xrLabel65.Text = "Printed by Melvinix Business Systems";
            this.xrLabel65.TextAlignment = TextAlignment.TopLeft;
            // 
            // xrControlStyle1
            // 
            this.xrControlStyle1.BackColor = Color.Transparent;
            this.xrControlStyle1.Name = "xrControlStyle1";
            this.xrControlStyle1.Padding = new PaddingInfo(0, 0, 0, 0, 254F);
            // 
            // xrControlStyle2
            // 
            this.xrControlStyle2.BackColor = Color.LightGray;
            this.xrControlStyle2.Name = "xrControlStyle2";
            this.xrControlStyle2.Padding = new PaddingInfo(0, 0, 0, 0, 254F);
            // 
            // bsData
            // 
            this.bsData.DataSource = typeof(QuateLin.StockTakeQ);
            // 
            // rptSTScanQueue
            // 
            this.Bands.AddRange(new Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin,
            this.ReportHeader,
            this.PageHeader,
            this.PageFooter});
            this.DataSource = this.bsData;
            this.Dpi = 254F;
            this.Landscape = true;
            this.Margins = new System.Drawing.Printing.Margins(122, 122, 33, 48);
            this.PageHeight = 2100;
            this.PageWidth = 2970;
            this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Parameters.AddRange(new DevExpress.XtraReports.Parameters.Parameter[] {
            this.StocktakePeriod});
            this.ReportUnit = ReportUnit.TenthsOfAMillimeter;
            this.ShowPrintMarginsWarning = false;
            this.StyleSheet.AddRange(new XRControlStyle[] {
            this.xrControlStyle1,
            this.xrControlStyle2});
            this.Version = "15.1";
            ((System.ComponentModel.ISupportInitialize)(xrTableHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTableDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bsData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
