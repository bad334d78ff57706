/*
 * Stand-in for DevExpress.XtraReports (UI, Parameters) and the DevExpress.XtraPrinting types a report
 * uses. A report keeps its bands, controls, bindings and parameters as the designer builds them; page
 * rendering is a renderer's job, so ReportPrintTool.ShowPreview opens a plain window with the report's
 * captions and parameter values and a grid of its bound rows, one column per bound detail cell.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraPrinting
{
    /// <summary>Inner spacing of a report control.</summary>
    public struct PaddingInfo
    {
        /// <summary>Makes the spacing.</summary>
        public PaddingInfo(int left, int right, int top, int bottom, float dpi)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        /// <summary>Left.</summary>
        public int Left { get; }
        /// <summary>Right.</summary>
        public int Right { get; }
        /// <summary>Top.</summary>
        public int Top { get; }
        /// <summary>Bottom.</summary>
        public int Bottom { get; }
    }

    /// <summary>What a page-info control prints.</summary>
    public enum PageInfo { None, Number, NumberOfTotal, RomanLowNumber, RomanHiNumber, DateTime, UserName, GUID }

    /// <summary>Text alignment in a report control.</summary>
    public enum TextAlignment { TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight, TopJustify, MiddleJustify, BottomJustify }

    /// <summary>Arguments of a mail being sent (named only).</summary>
    public class SendingMailEventArgs : EventArgs
    {
    }
}

namespace DevExpress.XtraReports.Parameters
{
    /// <summary>A report parameter.</summary>
    public class Parameter : Component
    {
        /// <summary>Prompt text.</summary>
        public string Description { get; set; }
        /// <summary>Name.</summary>
        public string Name { get; set; }
        /// <summary>Value.</summary>
        public object Value { get; set; }
        /// <summary>Default value as text.</summary>
        public string ValueInfo { get; set; }
        /// <summary>Whether the user is asked for it.</summary>
        public bool Visible { get; set; } = true;
    }

    /// <summary>A report's parameters, by position or by name.</summary>
    public class ParameterCollection : Collection<Parameter>
    {
        /// <summary>Adds the parameters.</summary>
        public void AddRange(Parameter[] parameters)
        {
            foreach (var p in parameters)
            {
                Add(p);
            }
        }

        /// <summary>The parameter of that name, or null.</summary>
        public Parameter this[string name]
        {
            get { return this.FirstOrDefault(p => p.Name == name); }
        }
    }
}

namespace DevExpress.XtraReports.UI
{
    /// <summary>Units of a report's coordinates.</summary>
    public enum ReportUnit { HundredthsOfAnInch, TenthsOfAMillimeter, Pixels }

    /// <summary>Sort order of a sort field.</summary>
    public enum XRColumnSortOrder { None, Ascending, Descending }

    /// <summary>Which style settings a control overrides.</summary>
    public class StylePriority
    {
        /// <summary>Own font.</summary>
        public bool UseFont { get; set; } = true;
        /// <summary>Own fore colour.</summary>
        public bool UseForeColor { get; set; } = true;
        /// <summary>Own back colour.</summary>
        public bool UseBackColor { get; set; } = true;
        /// <summary>Own alignment.</summary>
        public bool UseTextAlignment { get; set; } = true;
        /// <summary>Own padding.</summary>
        public bool UsePadding { get; set; } = true;
    }

    /// <summary>A binding of a control property to a data field or a parameter.</summary>
    public class XRBinding
    {
        /// <summary>Binds to a field.</summary>
        public XRBinding(string propertyName, object dataSource, string dataMember) : this(propertyName, dataSource, dataMember, null)
        {
        }

        /// <summary>Binds to a field with a format.</summary>
        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString)
        {
            PropertyName = propertyName;
            DataMember = dataMember;
            FormatString = formatString;
        }

        /// <summary>Binds to a parameter.</summary>
        public XRBinding(Parameter parameter, string propertyName, string formatString)
        {
            Parameter = parameter;
            PropertyName = propertyName;
            FormatString = formatString;
        }

        /// <summary>The bound property.</summary>
        public string PropertyName { get; }
        /// <summary>The field.</summary>
        public string DataMember { get; }
        /// <summary>The composite format.</summary>
        public string FormatString { get; }
        /// <summary>The parameter.</summary>
        public Parameter Parameter { get; }

        /// <summary>The value formatted as the control shows it.</summary>
        internal string Format(object value)
        {
            return string.IsNullOrEmpty(FormatString) ? Convert.ToString(value) : string.Format(FormatString, value);
        }
    }

    /// <summary>A control's bindings.</summary>
    public class XRBindingCollection : Collection<XRBinding>
    {
        /// <summary>Adds the bindings.</summary>
        public void AddRange(XRBinding[] bindings)
        {
            foreach (var b in bindings)
            {
                Add(b);
            }
        }
    }

    /// <summary>Child controls.</summary>
    public class XRControlCollection : Collection<XRControl>
    {
        /// <summary>Adds the controls.</summary>
        public void AddRange(XRControl[] controls)
        {
            foreach (var c in controls)
            {
                Add(c);
            }
        }
    }

    /// <summary>A report element.</summary>
    public class XRControl : Component
    {
        /// <summary>Name.</summary>
        public string Name { get; set; }
        /// <summary>Text.</summary>
        public virtual string Text { get; set; }
        /// <summary>Dots per inch of the coordinates.</summary>
        public float Dpi { get; set; }
        /// <summary>Font.</summary>
        public Font Font { get; set; }
        /// <summary>Fore colour.</summary>
        public Color ForeColor { get; set; }
        /// <summary>Back colour.</summary>
        public Color BackColor { get; set; }
        /// <summary>Position.</summary>
        public PointFloat LocationFloat { get; set; }
        /// <summary>Size.</summary>
        public SizeF SizeF { get; set; }
        /// <summary>Height.</summary>
        public float HeightF { get; set; }
        /// <summary>Inner spacing.</summary>
        public PaddingInfo Padding { get; set; }
        /// <summary>Alignment.</summary>
        public TextAlignment TextAlignment { get; set; }
        /// <summary>Whether it grows to fit.</summary>
        public bool CanGrow { get; set; } = true;
        /// <summary>Whether text wraps.</summary>
        public bool WordWrap { get; set; } = true;
        /// <summary>Bookmark text.</summary>
        public string Bookmark { get; set; }
        /// <summary>Own settings that override the style.</summary>
        public StylePriority StylePriority { get; } = new StylePriority();
        /// <summary>Child controls.</summary>
        public XRControlCollection Controls { get; } = new XRControlCollection();
        /// <summary>Bindings.</summary>
        public XRBindingCollection DataBindings { get; } = new XRBindingCollection();

        /// <summary>This control and every control under it.</summary>
        internal virtual IEnumerable<XRControl> All()
        {
            return new[] { this }.Concat(Controls.SelectMany(c => c.All()));
        }
    }

    /// <summary>A label.</summary>
    public class XRLabel : XRControl
    {
    }

    /// <summary>A line.</summary>
    public class XRLine : XRControl
    {
    }

    /// <summary>A page number or print time.</summary>
    public class XRPageInfo : XRLabel
    {
        /// <summary>Composite format.</summary>
        public string Format { get; set; }
        /// <summary>What it prints.</summary>
        public PageInfo PageInfo { get; set; } = PageInfo.NumberOfTotal;
    }

    /// <summary>A table cell.</summary>
    public class XRTableCell : XRLabel
    {
        /// <summary>Relative width.</summary>
        public double Weight { get; set; }
    }

    /// <summary>A row's cells.</summary>
    public class XRTableCellCollection : Collection<XRTableCell>
    {
        /// <summary>Adds the cells.</summary>
        public void AddRange(XRTableCell[] cells)
        {
            foreach (var c in cells)
            {
                Add(c);
            }
        }
    }

    /// <summary>A table row.</summary>
    public class XRTableRow : XRControl
    {
        /// <summary>Cells.</summary>
        public XRTableCellCollection Cells { get; } = new XRTableCellCollection();
        /// <summary>Relative height.</summary>
        public double Weight { get; set; }

        internal override IEnumerable<XRControl> All()
        {
            return base.All().Concat(Cells);
        }
    }

    /// <summary>A table's rows.</summary>
    public class XRTableRowCollection : Collection<XRTableRow>
    {
        /// <summary>Adds the rows.</summary>
        public void AddRange(XRTableRow[] rows)
        {
            foreach (var r in rows)
            {
                Add(r);
            }
        }
    }

    /// <summary>A table.</summary>
    public class XRTable : XRControl, ISupportInitialize
    {
        /// <summary>Rows.</summary>
        public XRTableRowCollection Rows { get; } = new XRTableRowCollection();

        internal override IEnumerable<XRControl> All()
        {
            return base.All().Concat(Rows.SelectMany(r => r.All()));
        }

        /// <summary>Starts a batch of settings.</summary>
        public void BeginInit()
        {
        }

        /// <summary>Ends a batch of settings.</summary>
        public void EndInit()
        {
        }
    }

    /// <summary>A sort field.</summary>
    public class GroupField
    {
        /// <summary>Makes the field.</summary>
        public GroupField(string fieldName, XRColumnSortOrder sortOrder)
        {
            FieldName = fieldName;
            SortOrder = sortOrder;
        }

        /// <summary>Field.</summary>
        public string FieldName { get; }
        /// <summary>Order.</summary>
        public XRColumnSortOrder SortOrder { get; }
    }

    /// <summary>Sort fields.</summary>
    public class GroupFieldCollection : Collection<GroupField>
    {
        /// <summary>Adds the fields.</summary>
        public void AddRange(GroupField[] fields)
        {
            foreach (var f in fields)
            {
                Add(f);
            }
        }
    }

    /// <summary>A named style.</summary>
    public class XRControlStyle : Component
    {
        /// <summary>Back colour.</summary>
        public Color BackColor { get; set; }
        /// <summary>Name.</summary>
        public string Name { get; set; }
        /// <summary>Inner spacing.</summary>
        public PaddingInfo Padding { get; set; }
    }

    /// <summary>A report's styles.</summary>
    public class XRControlStyleSheet : Collection<XRControlStyle>
    {
        /// <summary>Adds the styles.</summary>
        public void AddRange(XRControlStyle[] styles)
        {
            foreach (var s in styles)
            {
                Add(s);
            }
        }
    }

    /// <summary>A report band.</summary>
    public class Band : XRControl
    {
    }

    /// <summary>The per-row band.</summary>
    public class DetailBand : Band
    {
        /// <summary>Style of every second row.</summary>
        public string EvenStyleName { get; set; }
        /// <summary>Sort order of the rows.</summary>
        public GroupFieldCollection SortFields { get; } = new GroupFieldCollection();
    }

    /// <summary>Group footer.</summary>
    public class GroupFooterBand : Band
    {
    }

    /// <summary>Page footer.</summary>
    public class PageFooterBand : Band
    {
    }

    /// <summary>Page header.</summary>
    public class PageHeaderBand : Band
    {
    }

    /// <summary>Report header.</summary>
    public class ReportHeaderBand : Band
    {
    }

    /// <summary>Top margin.</summary>
    public class TopMarginBand : Band
    {
    }

    /// <summary>Bottom margin.</summary>
    public class BottomMarginBand : Band
    {
    }

    /// <summary>A report's bands.</summary>
    public class BandCollection : Collection<Band>
    {
        /// <summary>Adds the bands.</summary>
        public void AddRange(Band[] bands)
        {
            foreach (var b in bands)
            {
                Add(b);
            }
        }
    }

    /// <summary>A report.</summary>
    public class XtraReport : Band, ISupportInitialize
    {
        /// <summary>Bands.</summary>
        public BandCollection Bands { get; } = new BandCollection();
        /// <summary>The rows (a BindingSource, list or table).</summary>
        public object DataSource { get; set; }
        /// <summary>The list inside DataSource.</summary>
        public string DataMember { get; set; }
        /// <summary>Landscape pages.</summary>
        public bool Landscape { get; set; }
        /// <summary>Page margins.</summary>
        public Margins Margins { get; set; }
        /// <summary>Page height.</summary>
        public int PageHeight { get; set; }
        /// <summary>Page width.</summary>
        public int PageWidth { get; set; }
        /// <summary>Paper.</summary>
        public PaperKind PaperKind { get; set; }
        /// <summary>Parameters.</summary>
        public ParameterCollection Parameters { get; } = new ParameterCollection();
        /// <summary>Units.</summary>
        public ReportUnit ReportUnit { get; set; }
        /// <summary>Margin warning.</summary>
        public bool ShowPrintMarginsWarning { get; set; }
        /// <summary>Styles.</summary>
        public XRControlStyleSheet StyleSheet { get; } = new XRControlStyleSheet();
        /// <summary>Designer version.</summary>
        public string Version { get; set; }

        /// <summary>Starts a batch of settings.</summary>
        public void BeginInit()
        {
        }

        /// <summary>Ends a batch of settings.</summary>
        public void EndInit()
        {
        }
    }

    /// <summary>Shows a report: here a plain window listing its bound rows and parameter values.</summary>
    public class ReportPrintTool
    {
        readonly XtraReport report;

        /// <summary>Makes the tool for a report.</summary>
        public ReportPrintTool(XtraReport report)
        {
            this.report = report;
        }

        /// <summary>Makes the tool for a report.</summary>
        public ReportPrintTool(XtraReport report, bool createDocument) : this(report)
        {
        }

        /// <summary>Opens the preview window; data and parameters are read now.</summary>
        public void ShowPreview()
        {
            MakePreview().Show();
        }

        /// <summary>Opens the preview window and waits for it to close.</summary>
        public void ShowPreviewDialog()
        {
            using (var form = MakePreview())
            {
                form.ShowDialog();
            }
        }

        /// <summary>The preview window: captions and parameters above a grid of the bound rows.</summary>
        internal Form MakePreview()
        {
            var header = report.Bands.OfType<ReportHeaderBand>().SelectMany(b => b.All()).ToList();
            var lines = header.Where(c => c.DataBindings.Count == 0 && !string.IsNullOrEmpty(c.Text) && !(c is XRPageInfo)).Select(c => c.Text).ToList();
            lines.AddRange(report.Parameters.Select(p => (p.Name ?? p.Description) + ": " + Convert.ToString(p.Value)));
            var cells = report.Bands.OfType<DetailBand>().SelectMany(b => b.All())
                .SelectMany(c => c.DataBindings.Where(b => b.PropertyName == "Text" && b.DataMember != null)).ToList();
            var headings = report.Bands.OfType<PageHeaderBand>().SelectMany(b => b.All()).OfType<XRTableCell>().Select(c => c.Text).ToList();
            var grid = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells, BackgroundColor = Color.White
            };
            for (int i = 0; i < cells.Count; i++)
            {
                grid.Columns.Add(cells[i].DataMember, headings.Count == cells.Count ? headings[i] : cells[i].DataMember);
            }
            var even = report.StyleSheet.FirstOrDefault(s => s.Name == report.Bands.OfType<DetailBand>().Select(b => b.EvenStyleName).FirstOrDefault());
            if (even != null)
            {
                grid.AlternatingRowsDefaultCellStyle.BackColor = even.BackColor;
            }
            foreach (object row in Rows())
            {
                grid.Rows.Add(cells.Select(b => (object)b.Format(Field(row, b.DataMember))).ToArray());
            }
            var form = new Form { Text = "Preview - " + (lines.FirstOrDefault() ?? report.Name), Size = new Size(1000, 650) };
            form.Controls.Add(grid);
            form.Controls.Add(new Label { Dock = DockStyle.Top, Height = 16 * Math.Max(1, lines.Count) + 8, Text = string.Join(Environment.NewLine, lines) });
            return form;
        }

        IEnumerable<object> Rows()
        {
            var list = report.DataSource == null ? null : ListBindingHelper.GetList(report.DataSource, report.DataMember) as IEnumerable;
            IEnumerable<object> rows = list == null ? Enumerable.Empty<object>() : list.Cast<object>().ToList();
            foreach (var f in report.Bands.OfType<DetailBand>().SelectMany(b => b.SortFields).Reverse())
            {
                var field = f.FieldName;
                rows = f.SortOrder == XRColumnSortOrder.Descending ? rows.OrderByDescending(r => Field(r, field)) : rows.OrderBy(r => Field(r, field));
            }
            return rows;
        }

        static object Field(object row, string field)
        {
            var pd = row == null ? null : TypeDescriptor.GetProperties(row).Find(field, true);
            return pd == null ? null : pd.GetValue(row);
        }
    }
}
