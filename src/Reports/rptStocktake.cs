/*
 * Lays out an A4 landscape count sheet for the StockTake lines the caller assigns to bsData
 * (frmStocktake prints the lines its filters show). The report header names the filter in the
 * ReportType parameter and shows the count sheet (bsSTPeriod: its ID, warehouse, group, type,
 * brand and value totals) with the print time. The page header holds the column headings, so they
 * repeat on every page; the detail band prints one line per item and shades every second line.
 */
namespace QuateLin.Reports
{
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraPrinting;
    using System.Drawing;

    /// <summary>
    /// Builds the count sheet in its constructor and also owns the static helpers that
    /// rptSTNotCounted uses for its header labels and table cells. Every label starts from Label's
    /// fixed caption; the bound variants add one binding, to a field of a given binding source or
    /// to a parameter. Cell makes either a heading or a bound cell with a weight and an alignment.
    /// Detail rows read bsData while the header labels read bsSTPeriod, so the caller fills both
    /// sources before printing.
    /// </summary>
    public class rptStocktake : XtraReport
    {
        /// <summary>
        /// The count lines to print; the caller sets DataSource to a List of StockTake.
        /// </summary>
        public System.Windows.Forms.BindingSource bsData;
        /// <summary>
        /// The count sheet whose header fields are printed; the caller sets DataSource to the
        /// StocktakePeriod.
        /// </summary>
        public System.Windows.Forms.BindingSource bsSTPeriod;
        private DevExpress.XtraReports.Parameters.Parameter ReportType;
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        /// <summary>
        /// The values row sits at y 130 with height 42 and ends at 172, just above the line at 178
        /// inside the 190-high band, so a taller row here needs both moved.
        /// </summary>
        private ReportHeaderBand ReportHeader;
        private PageHeaderBand PageHeader;
        private PageFooterBand PageFooter;
        private XRControlStyle xrControlStyle1;
        private XRTable xrTableHead;
        private XRTableRow xrTableRowHead;
        private XRTable xrTableData;
        /// <summary>
        /// Quantities use "{0:0.##}": 2.5 prints 2.5, 3 prints 3 and 0 prints 0. Weights total
        /// 1.01, so Description gets 0.27 / 1.01 × 2726 ≈ 729.
        /// </summary>
        private XRTableRow xrTableRowData;
        private XRLine xrLine1;
        private XRLine xrLine2;
        private XRPageInfo xrPageInfo1;
        private XRPageInfo xrPageInfo2;

        private System.ComponentModel.IContainer components = null;

        public rptStocktake()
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
        /// Sizes are in tenths of a millimetre: a page width of 2970 minus two 122 margins leaves
        /// 2726 for the tables and lines. Heading and data cells share their weights, so each
        /// heading stands over its column.
        /// </summary>
        private void InitializeComponent()
        {
            bsData = new System.Windows.Forms.BindingSource();
            bsSTPeriod = new System.Windows.Forms.BindingSource();
            ReportType = new DevExpress.XtraReports.Parameters.Parameter();
            Detail = new DetailBand();
            TopMargin = new TopMarginBand();
            BottomMargin = new BottomMarginBand();
            ReportHeader = new ReportHeaderBand();
            PageHeader = new PageHeaderBand();
            PageFooter = new PageFooterBand();
            xrControlStyle1 = new XRControlStyle();
            xrTableHead = new XRTable();
            xrTableRowHead = new XRTableRow();
            xrTableData = new XRTable();
            xrTableRowData = new XRTableRow();
            xrLine1 = new XRLine();
            xrLine2 = new XRLine();
            xrPageInfo1 = new XRPageInfo();
            xrPageInfo2 = new XRPageInfo();
            ((System.ComponentModel.ISupportInitialize)(bsData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bsSTPeriod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTableHead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xrTableData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // bsData
            // 
            this.bsData.DataSource = typeof(QuateLin.StockTake);
            // 
            // bsSTPeriod
            // 
            this.bsSTPeriod.DataSource = typeof(QuateLin.StocktakePeriod);
            // 
            // ReportType
            // 
            this.ReportType.Description = "Report type";
            this.ReportType.Name = "ReportType";
            this.ReportType.ValueInfo = "";
            this.ReportType.Visible = false;
            // 
            // ReportHeader
            // 
            this.ReportHeader.Controls.AddRange(new XRControl[] {
            Label("Stocktake Count Sheet", 0F, 0F, 900F, 70F, 14F, FontStyle.Bold),
            ParameterLabel(this.ReportType, 900F, 12F, 1100F, 50F),
            this.xrPageInfo1,
            Label("Count sheet:", 0F, 85F, 250F, 42F, 8F, FontStyle.Bold),
            PeriodLabel(this.bsSTPeriod, "ID", "{0}", 250F, 85F, 200F),
            Label("Warehouse:", 470F, 85F, 220F, 42F, 8F, FontStyle.Bold),
            PeriodLabel(this.bsSTPeriod, "Warehouse", "{0}", 690F, 85F, 300F),
            Label("Group / Type / Brand:", 1000F, 85F, 380F, 42F, 8F, FontStyle.Bold),
            PeriodLabel(this.bsSTPeriod, "InvGroup", "{0}", 1380F, 85F, 300F),
            PeriodLabel(this.bsSTPeriod, "InvType", "{0}", 1690F, 85F, 300F),
            PeriodLabel(this.bsSTPeriod, "InvBrand", "{0}", 2000F, 85F, 300F),
            Label("Sheet value:", 0F, 130F, 250F, 42F, 8F, FontStyle.Bold),
            PeriodLabel(this.bsSTPeriod, "TotalValue", "{0:N2}", 250F, 130F, 200F),
            Label("Counted value:", 470F, 130F, 220F, 42F, 8F, FontStyle.Bold),
            PeriodLabel(this.bsSTPeriod, "ValueAfterCount", "{0:N2}", 690F, 130F, 300F),
            Label("Variance:", 1000F, 130F, 380F, 42F, 8F, FontStyle.Bold),
            PeriodLabel(this.bsSTPeriod, "Variance", "{0:N2}", 1380F, 130F, 300F),
            this.xrLine1});
            this.ReportHeader.Dpi = 254F;
            this.ReportHeader.HeightF = 190F;
            this.ReportHeader.Name = "ReportHeader";
            // 
            // xrPageInfo1
            // 
            this.xrPageInfo1.Dpi = 254F;
            this.xrPageInfo1.Font = new Font("Tahoma", 8F);
            this.xrPageInfo1.Format = "{0:dd/MM/yyyy HH:mm}";
            this.xrPageInfo1.LocationFloat = new DevExpress.Utils.PointFloat(2433F, 12F);
            this.xrPageInfo1.Name = "xrPageInfo1";
            this.xrPageInfo1.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
            this.xrPageInfo1.PageInfo = DevExpress.XtraPrinting.PageInfo.DateTime;
            this.xrPageInfo1.SizeF = new System.Drawing.SizeF(280F, 42F);
            this.xrPageInfo1.StylePriority.UseFont = false;
            this.xrPageInfo1.StylePriority.UseTextAlignment = false;
            this.xrPageInfo1.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // xrLine1
            // 
            this.xrLine1.Dpi = 254F;
            this.xrLine1.ForeColor = Color.DarkGray;
            this.xrLine1.LocationFloat = new DevExpress.Utils.PointFloat(0F, 178F);
            this.xrLine1.Name = "xrLine1";
            this.xrLine1.SizeF = new System.Drawing.SizeF(2726F, 5F);
            this.xrLine1.StylePriority.UseForeColor = false;
            // 
            // PageHeader
            // 
            this.PageHeader.Controls.AddRange(new XRControl[] { this.xrTableHead, this.xrLine2 });
            this.PageHeader.Dpi = 254F;
            this.PageHeader.HeightF = 60F;
            this.PageHeader.Name = "PageHeader";
            // 
            // xrTableHead
            // 
            this.xrTableHead.Dpi = 254F;
            this.xrTableHead.Font = new Font("Tahoma", 7F, FontStyle.Bold);
            this.xrTableHead.LocationFloat = new DevExpress.Utils.PointFloat(0F, 10F);
            this.xrTableHead.Name = "xrTableHead";
            this.xrTableHead.Rows.AddRange(new XRTableRow[] { this.xrTableRowHead });
            this.xrTableHead.SizeF = new System.Drawing.SizeF(2726F, 40F);
            this.xrTableHead.StylePriority.UseFont = false;
            // 
            // xrTableRowHead
            // 
            this.xrTableRowHead.Cells.AddRange(new XRTableCell[] {
            Cell("Part Number", null, 0.13D, false),
            Cell("Description", null, 0.27D, false),
            Cell("Warehouse", null, 0.08D, false),
            Cell("Bin", null, 0.07D, false),
            Cell("Serial Number", null, 0.10D, false),
            Cell("On Hand", null, 0.06D, true),
            Cell("Cons OH", null, 0.06D, true),
            Cell("Count", null, 0.06D, true),
            Cell("Variance", null, 0.06D, true),
            Cell("2nd Count", null, 0.06D, true),
            Cell("Last Cost", null, 0.06D, true)});
            this.xrTableRowHead.Dpi = 254F;
            this.xrTableRowHead.Name = "xrTableRowHead";
            this.xrTableRowHead.Weight = 1D;
            // 
            // xrLine2
            // 
            this.xrLine2.Dpi = 254F;
            this.xrLine2.ForeColor = Color.DarkGray;
            this.xrLine2.LocationFloat = new DevExpress.Utils.PointFloat(0F, 52F);
            this.xrLine2.Name = "xrLine2";
            this.xrLine2.SizeF = new System.Drawing.SizeF(2726F, 5F);
            this.xrLine2.StylePriority.UseForeColor = false;
            // 
            // Detail
            // 
            this.Detail.Controls.AddRange(new XRControl[] { this.xrTableData });
            this.Detail.Dpi = 254F;
            this.Detail.EvenStyleName = "xrControlStyle1";
            this.Detail.HeightF = 36F;
            this.Detail.Name = "Detail";
            this.Detail.Padding = new PaddingInfo(0, 0, 0, 0, 254F);
            // 
            // xrTableData
            // 
            this.xrTableData.Dpi = 254F;
            this.xrTableData.Font = new Font("Tahoma", 7F);
            this.xrTableData.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
            this.xrTableData.Name = "xrTableData";
            this.xrTableData.Rows.AddRange(new XRTableRow[] { this.xrTableRowData });
            this.xrTableData.SizeF = new System.Drawing.SizeF(2726F, 34F);
            this.xrTableData.StylePriority.UseFont = false;
            // 
            // xrTableRowData
            // 
            this.xrTableRowData.Cells.AddRange(new XRTableCell[] {
            Cell(null, new XRBinding("Text", null, "PartNumber", "{0}"), 0.13D, false),
            Cell(null, new XRBinding("Text", null, "Description", "{0}"), 0.27D, false),
            Cell(null, new XRBinding("Text", null, "Warehouse", "{0}"), 0.08D, false),
            Cell(null, new XRBinding("Text", null, "Location", "{0}"), 0.07D, false),
            Cell(null, new XRBinding("Text", null, "SerialNumber", "{0}"), 0.10D, false),
            Cell(null, new XRBinding("Text", null, "OnHandQty", "{0:0.##}"), 0.06D, true),
            Cell(null, new XRBinding("Text", null, "ConsOnHandQty", "{0:0.##}"), 0.06D, true),
            Cell(null, new XRBinding("Text", null, "CountQty", "{0:0.##}"), 0.06D, true),
            Cell(null, new XRBinding("Text", null, "Variance", "{0:0.##}"), 0.06D, true),
            Cell(null, new XRBinding("Text", null, "SecCountQty", "{0:0.##}"), 0.06D, true),
            Cell(null, new XRBinding("Text", null, "LastReceivedCost", "{0:N2}"), 0.06D, true)});
            this.xrTableRowData.Dpi = 254F;
            this.xrTableRowData.Name = "xrTableRowData";
            this.xrTableRowData.Weight = 1D;
            // 
            // xrControlStyle1
            // 
            this.xrControlStyle1.BackColor = Color.LightGray;
            this.xrControlStyle1.Name = "xrControlStyle1";
            this.xrControlStyle1.Padding = new PaddingInfo(0, 0, 0, 0, 254F);
            // 
            // TopMargin
            // 
            this.TopMargin.Dpi = 254F;
            this.TopMargin.HeightF = 33F;
            this.TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            this.BottomMargin.Dpi = 254F;
            this.BottomMargin.HeightF = 48F;
            this.BottomMargin.Name = "BottomMargin";
            // 
            // PageFooter
            // 
            this.PageFooter.Controls.AddRange(new XRControl[] { this.xrPageInfo2 });
            this.PageFooter.Dpi = 254F;
            this.PageFooter.HeightF = 60F;
            this.PageFooter.Name = "PageFooter";
            // 
            // xrPageInfo2
            // 
            this.xrPageInfo2.Dpi = 254F;
            this.xrPageInfo2.Font = new Font("Tahoma", 8F);
            this.xrPageInfo2.LocationFloat = new DevExpress.Utils.PointFloat(2472F, 14F);
            this.xrPageInfo2.Name = "xrPageInfo2";
            this.xrPageInfo2.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
            this.xrPageInfo2.SizeF = new System.Drawing.SizeF(254F, 37F);
            this.xrPageInfo2.StylePriority.UseFont = false;
            this.xrPageInfo2.StylePriority.UseTextAlignment = false;
            this.xrPageInfo2.TextAlignment = DevExpress.XtraPrinting.TextAlignment.TopRight;
            // 
            // rptStocktake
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
            this.ReportType});
            this.ReportUnit = DevExpress.XtraReports.UI.ReportUnit.TenthsOfAMillimeter;
            this.ShowPrintMarginsWarning = false;
            this.StyleSheet.AddRange(new XRControlStyle[] {
            this.xrControlStyle1});
            this.Version = "15.1";
            ((System.ComponentModel.ISupportInitialize)(bsData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bsSTPeriod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTableHead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xrTableData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        /// <summary>
        /// A fixed caption at a position in tenths of a millimetre (rptSTNotCounted lays out with
        /// these helpers too).
        /// </summary>
        internal static XRLabel Label(string text, float x, float y, float w, float h, float size, FontStyle style)
        {
            XRLabel label = new XRLabel();
            label.Dpi = 254F;
            // Every label built here, bound ones included, is Tahoma, and UseFont off makes this
            // font win over any style.
            label.Font = new Font("Tahoma", size, style);
            label.LocationFloat = new DevExpress.Utils.PointFloat(x, y);
            label.Padding = new PaddingInfo(5, 5, 0, 0, 254F);
            label.SizeF = new System.Drawing.SizeF(w, h);
            label.StylePriority.UseFont = false;
            label.Text = text;
            return label;
        }

        /// <summary>
        /// A label showing one field of the count sheet in source (a report's bsSTPeriod).
        /// </summary>
        internal static XRLabel PeriodLabel(System.Windows.Forms.BindingSource source, string field, string format, float x, float y, float w)
        {
            // The 42 height and 8 pt size line the bound field up with the 42-high caption beside
            // it; the ID value at x 250, width 200, ends at 450, before the caption at 470.
            XRLabel label = Label(null, x, y, w, 42F, 8F, FontStyle.Regular);
            // Kept to one clipped line, neither grown nor wrapped, so a long name cannot push into
            // the values row below.
            label.CanGrow = false;
            // The binding names its own source, so this label reads the count sheet rather than
            // the report's bsData rows.
            label.DataBindings.AddRange(new XRBinding[] {
            new XRBinding("Text", source, field, format)});
            label.WordWrap = false;
            return label;
        }

        /// <summary>
        /// A label showing a parameter's value.
        /// </summary>
        internal static XRLabel ParameterLabel(DevExpress.XtraReports.Parameters.Parameter parameter, float x, float y, float w, float h)
        {
            XRLabel label = Label(null, x, y, w, h, 10F, FontStyle.Bold);
            // The empty format in the binding prints the parameter's value as it is, on one
            // clipped line.
            label.CanGrow = false;
            label.DataBindings.AddRange(new XRBinding[] {
            new XRBinding(parameter, "Text", "")});
            label.WordWrap = false;
            return label;
        }

        /// <summary>
        /// A table cell holding a heading (text) or a bound field (binding); numbers sit on the right.
        /// </summary>
        internal static XRTableCell Cell(string text, XRBinding binding, double weight, bool number)
        {
            XRTableCell cell = new XRTableCell();
            // A non-null binding wins and text is ignored; with both null the cell prints blank.
            if (binding != null)
            {
                cell.CanGrow = false;
                cell.DataBindings.AddRange(new XRBinding[] { binding });
            }
            else
            {
                cell.Text = text;
            }
            cell.Dpi = 254F;
            // With UseTextAlignment off, this alignment overrides any style alignment, so a
            // heading and its column match whenever both pass the same flag.
            cell.StylePriority.UseTextAlignment = false;
            cell.TextAlignment = number ? DevExpress.XtraPrinting.TextAlignment.TopRight : DevExpress.XtraPrinting.TextAlignment.TopLeft;
            cell.Weight = weight;
            return cell;
        }
    }
}
