/*
 * Stand-in for DevExpress.XtraGrid.Views (BaseView, GridView and their options, events and hit info): a
 * GridView lays its columns out on a DataGridView in virtual mode that reads the cells from the grid's
 * data source and writes edits back to it. Row handles are indexes in the bound list; the focused row
 * follows a BindingSource's current position both ways and the list's change notices; ticked
 * rows of the check-box column are the selection; cell values come from the row objects in their own
 * types; the view raises its row and mouse events with itself as the sender.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>When the cell editor's buttons show.</summary>
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedCell, ShowForFocusedRow, ShowOnlyInEditor }

    /// <summary>Arguments of a focused-row change.</summary>
    public class FocusedRowChangedEventArgs : EventArgs
    {
        /// <summary>Makes the arguments.</summary>
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        /// <summary>The row focused before.</summary>
        public int PrevFocusedRowHandle { get; }
        /// <summary>The row focused now.</summary>
        public int FocusedRowHandle { get; }
    }

    /// <summary>Handles a focused-row change.</summary>
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    /// <summary>A view of a grid's data.</summary>
    public class BaseView : Component, ISupportInitialize
    {
        /// <summary>The grid the view belongs to.</summary>
        public GridControl GridControl { get; set; }
        /// <summary>The view's name.</summary>
        public string Name { get; set; }
        /// <summary>Caption shown above a detail view.</summary>
        public string ViewCaption { get; set; }
        /// <summary>The master view of a detail view (null for the main view).</summary>
        public BaseView ParentView { get; internal set; }
        /// <summary>The master row a detail view shows the children of.</summary>
        public int SourceRowHandle { get; internal set; } = GridControl.InvalidRowHandle;

        /// <summary>Starts a batch of settings.</summary>
        public void BeginInit()
        {
        }

        /// <summary>Ends a batch of settings: a shown view lays itself out again.</summary>
        public void EndInit()
        {
            OnEndInit();
        }

        internal virtual void OnEndInit()
        {
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>What is at a point of a view.</summary>
    public enum GridHitTest { None, RowCell, Row, RowIndicator, Column, ColumnButton, EmptyRow, Footer }

    /// <summary>What is at a point of a view.</summary>
    public class GridHitInfo
    {
        /// <summary>The kind of element.</summary>
        public GridHitTest HitTest { get; internal set; }
        /// <summary>The row at the point.</summary>
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        /// <summary>The column at the point.</summary>
        public GridColumn Column { get; internal set; }
        /// <summary>True on a data row.</summary>
        public bool InRow { get { return HitTest == GridHitTest.RowCell || HitTest == GridHitTest.Row || HitTest == GridHitTest.RowIndicator; } }
        /// <summary>True on a data cell.</summary>
        public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;

    /// <summary>How the focused cell is outlined.</summary>
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    /// <summary>How several rows are selected.</summary>
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

    /// <summary>Behaviour options.</summary>
    public class GridOptionsBehavior
    {
        /// <summary>Whether cells can be edited.</summary>
        public bool Editable { get; set; } = true;
    }

    /// <summary>Print options (kept).</summary>
    public class GridOptionsPrint
    {
        /// <summary>Fit the page width.</summary>
        public bool AutoWidth { get; set; } = true;
        /// <summary>Print even rows' appearance.</summary>
        public bool EnableAppearanceEvenRow { get; set; }
        /// <summary>Print odd rows' appearance.</summary>
        public bool EnableAppearanceOddRow { get; set; }
        /// <summary>Expand every detail.</summary>
        public bool ExpandAllDetails { get; set; }
        /// <summary>Print details.</summary>
        public bool PrintDetails { get; set; }
        /// <summary>Print vertical lines.</summary>
        public bool PrintVertLines { get; set; } = true;
        /// <summary>Use the print styles.</summary>
        public bool UsePrintStyles { get; set; }
    }

    /// <summary>Selection options; switching them lays the view out again.</summary>
    public class GridOptionsSelection
    {
        internal Action Changed;
        bool multiSelect;
        GridMultiSelectMode mode;

        /// <summary>Width of the check-box column.</summary>
        public int CheckBoxSelectorColumnWidth { get; set; } = 25;
        /// <summary>Whether the focused cell is highlighted.</summary>
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        /// <summary>Whether several rows can be selected.</summary>
        public bool MultiSelect
        {
            get { return multiSelect; }
            set { multiSelect = value; Changed?.Invoke(); }
        }
        /// <summary>How several rows are selected.</summary>
        public GridMultiSelectMode MultiSelectMode
        {
            get { return mode; }
            set { mode = value; Changed?.Invoke(); }
        }

        internal bool CheckBoxes { get { return multiSelect && mode == GridMultiSelectMode.CheckBoxRowSelect; } }
    }

    /// <summary>Display options.</summary>
    public class GridOptionsView
    {
        /// <summary>Stretch the columns to the view's width.</summary>
        public bool ColumnAutoWidth { get; set; } = true;
        /// <summary>Wrap headings.</summary>
        public DefaultBoolean ColumnHeaderAutoHeight { get; set; }
        /// <summary>Shade even rows.</summary>
        public bool EnableAppearanceEvenRow { get; set; }
        /// <summary>Shade odd rows.</summary>
        public bool EnableAppearanceOddRow { get; set; }
        /// <summary>Show the filter row.</summary>
        public bool ShowAutoFilterRow { get; set; }
        /// <summary>Show the summary footer.</summary>
        public bool ShowFooter { get; set; }
        /// <summary>Show the group panel.</summary>
        public bool ShowGroupPanel { get; set; } = true;
    }

    /// <summary>Arguments of a row click.</summary>
    public class RowClickEventArgs : EventArgs
    {
        /// <summary>Makes the arguments.</summary>
        public RowClickEventArgs(int rowHandle, MouseButtons button)
        {
            RowHandle = rowHandle;
            Button = button;
        }

        /// <summary>The row clicked.</summary>
        public int RowHandle { get; }
        /// <summary>The mouse button.</summary>
        public MouseButtons Button { get; }
    }

    /// <summary>Handles a row click.</summary>
    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    /// <summary>Arguments of a cell click.</summary>
    public class RowCellClickEventArgs : RowClickEventArgs
    {
        /// <summary>Makes the arguments.</summary>
        public RowCellClickEventArgs(int rowHandle, GridColumn column, MouseButtons button) : base(rowHandle, button)
        {
            Column = column;
        }

        /// <summary>The column clicked.</summary>
        public GridColumn Column { get; }
    }

    /// <summary>Handles a cell click.</summary>
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    /// <summary>Arguments asking for a cell's appearance.</summary>
    public class RowCellStyleEventArgs : EventArgs
    {
        /// <summary>Makes the arguments.</summary>
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            Appearance = appearance;
        }

        /// <summary>The row.</summary>
        public int RowHandle { get; }
        /// <summary>The column.</summary>
        public GridColumn Column { get; }
        /// <summary>The cell's appearance, to change.</summary>
        public AppearanceObject Appearance { get; }
    }

    /// <summary>Handles a cell appearance request.</summary>
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    /// <summary>The DataGridView a view draws on; Enter reaches the view's KeyDown first.</summary>
    internal class GridCanvas : DataGridView
    {
        public GridCanvas()
        {
            DoubleBuffered = true;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if ((keyData & Keys.KeyCode) == Keys.Enter && !IsCurrentCellInEditMode)
            {
                var e = new KeyEventArgs(keyData);
                OnKeyDown(e);
                if (e.Handled)
                {
                    return true;
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>Mono's DataGridView acts on a key (Enter moves to the next row) even after a KeyDown
        /// handler has handled it; the grid does not.</summary>
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            return e.Handled || base.ProcessDataGridViewKey(e);
        }
    }

    /// <summary>A table view of the bound rows.</summary>
    public class GridView : BaseView
    {
        internal GridCanvas Grid;
        object dataSource;
        IBindingList watched;
        CurrencyManager currency;
        HashSet<int> selected = new HashSet<int>();
        int focused = GridControl.InvalidRowHandle;
        bool binding;
        bool inListChange;
        int updates;

        /// <summary>Makes the view.</summary>
        public GridView()
        {
            OptionsSelection.Changed = Layout;
        }

        /// <summary>The columns.</summary>
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        /// <summary>Behaviour options.</summary>
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        /// <summary>Print options.</summary>
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        /// <summary>Selection options.</summary>
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        /// <summary>Display options.</summary>
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        /// <summary>Conditional formats (kept, not drawn).</summary>
        public GridFormatRuleCollection FormatRules { get; } = new GridFormatRuleCollection();
        /// <summary>Focus outline.</summary>
        public DrawFocusRectStyle FocusRectStyle { get; set; }

        /// <summary>Raised when the focused row changes, by the user or from code.</summary>
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        /// <summary>Raised when a row is clicked.</summary>
        public event RowClickEventHandler RowClick;
        /// <summary>Raised when a cell is clicked.</summary>
        public event RowCellClickEventHandler RowCellClick;
        /// <summary>Raised for each cell drawn, to change its appearance.</summary>
        public event RowCellStyleEventHandler RowCellStyle;
        /// <summary>Raised on a double click.</summary>
        public event EventHandler DoubleClick;
        /// <summary>Raised on a key press in the view.</summary>
        public event KeyEventHandler KeyDown;
        /// <summary>Raised when a mouse button is released; the location is in grid-control coordinates.</summary>
        public event MouseEventHandler MouseUp;

        /// <summary>The bound rows.</summary>
        IList List { get { return dataSource == null ? null : ListBindingHelper.GetList(dataSource) as IList; } }

        /// <summary>The number of rows.</summary>
        public int RowCount { get { return List == null ? 0 : List.Count; } }

        /// <summary>The focused row (GridControl.InvalidRowHandle when none).</summary>
        public int FocusedRowHandle
        {
            get { return focused; }
            set
            {
                if (Grid != null && value >= 0 && value < Grid.Rows.Count && (Grid.CurrentCell == null || Grid.CurrentCell.RowIndex != value))
                {
                    int column = Grid.CurrentCell != null ? Grid.CurrentCell.ColumnIndex : 0;
                    var cell = Grid.Rows[value].Cells.Cast<DataGridViewCell>().Where(c => c.Visible).OrderBy(c => c.ColumnIndex == column ? 0 : 1).FirstOrDefault();
                    if (cell != null)
                    {
                        Grid.CurrentCell = cell;
                    }
                }
                Focus(value >= 0 && value < RowCount ? value : GridControl.InvalidRowHandle);
            }
        }

        /// <summary>The number of selected rows.</summary>
        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

        /// <summary>The row object at the handle, or null.</summary>
        public object GetRow(int rowHandle)
        {
            var list = List;
            return list != null && rowHandle >= 0 && rowHandle < list.Count ? list[rowHandle] : null;
        }

        /// <summary>Whether the handle is one of the bound rows.</summary>
        public bool IsDataRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < RowCount;
        }

        /// <summary>The focused row object, or null.</summary>
        public object GetFocusedRow()
        {
            return GetRow(FocusedRowHandle);
        }

        /// <summary>A field of a row, in the field's own type.</summary>
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            return RepositoryItemListBase.Field(GetRow(rowHandle), fieldName ?? "?");
        }

        /// <summary>A column's value in a row, in the field's own type.</summary>
        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return GetRowCellValue(rowHandle, column.FieldName);
        }

        /// <summary>Sets a field of a row.</summary>
        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            object row = GetRow(rowHandle);
            var pd = row == null ? null : TypeDescriptor.GetProperties(row).Find(fieldName, true);
            if (pd != null)
            {
                pd.SetValue(row, value == null || pd.PropertyType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType));
                Grid?.InvalidateRow(rowHandle);
            }
        }

        /// <summary>The handle of a list index.</summary>
        public int GetRowHandle(int dataSourceIndex)
        {
            return dataSourceIndex >= 0 && dataSourceIndex < RowCount ? dataSourceIndex : GridControl.InvalidRowHandle;
        }

        /// <summary>The first row whose field equals the value, or GridControl.InvalidRowHandle.</summary>
        public int LocateByValue(string fieldName, object value)
        {
            for (int i = 0; i < RowCount; i++)
            {
                object v = GetRowCellValue(i, fieldName);
                if (Equals(v, value) || (v != null && value != null && v.ToString() == value.ToString()))
                {
                    return i;
                }
            }
            return GridControl.InvalidRowHandle;
        }

        /// <summary>The selected rows: the ticked ones, or the focused one without multi-select.</summary>
        public int[] GetSelectedRows()
        {
            if (!OptionsSelection.MultiSelect)
            {
                return focused >= 0 ? new[] { focused } : new int[0];
            }
            return selected.Where(h => h < RowCount).OrderBy(h => h).ToArray();
        }

        /// <summary>Ticks a row.</summary>
        public void SelectRow(int rowHandle)
        {
            if (rowHandle >= 0)
            {
                selected.Add(rowHandle);
                ShowTicks();
            }
        }

        /// <summary>Unticks a row.</summary>
        public void UnselectRow(int rowHandle)
        {
            selected.Remove(rowHandle);
            ShowTicks();
        }

        /// <summary>Unticks every row.</summary>
        public void ClearSelection()
        {
            selected.Clear();
            ShowTicks();
        }

        /// <summary>Reads the rows again (for lists that send no change notices).</summary>
        public void RefreshData()
        {
            SyncRows();
            GridControl?.DataRefreshed(this);
        }

        /// <summary>Holds back drawing.</summary>
        public void BeginUpdate()
        {
            updates++;
            Grid?.SuspendLayout();
        }

        /// <summary>Draws again, with the rows read again.</summary>
        public void EndUpdate()
        {
            if (updates > 0 && --updates == 0)
            {
                Grid?.ResumeLayout();
                RefreshData();
            }
        }

        /// <summary>What is at a point given in grid-control coordinates.</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            var hit = new GridHitInfo();
            if (Grid == null || GridControl == null)
            {
                return hit;
            }
            Point p = Grid.PointToClient(GridControl.PointToScreen(point));
            var ht = Grid.HitTest(p.X, p.Y);
            if (ht.RowIndex >= 0 && ht.Type == DataGridViewHitTestType.Cell)
            {
                hit.RowHandle = ht.RowIndex;
                hit.Column = Grid.Columns[ht.ColumnIndex].Tag as GridColumn;
                hit.HitTest = hit.Column == null ? GridHitTest.RowIndicator : GridHitTest.RowCell;
            }
            else if (ht.Type == DataGridViewHitTestType.RowHeader && ht.RowIndex >= 0)
            {
                hit.RowHandle = ht.RowIndex;
                hit.HitTest = GridHitTest.RowIndicator;
            }
            else if (ht.Type == DataGridViewHitTestType.ColumnHeader)
            {
                hit.HitTest = GridHitTest.Column;
            }
            else
            {
                hit.HitTest = GridHitTest.EmptyRow;
            }
            return hit;
        }

        /// <summary>Writes the shown columns and rows to an Excel workbook.</summary>
        public void ExportToXlsx(string filePath)
        {
            var columns = ShownColumns();
            using (var book = new XLWorkbook())
            {
                var sheet = book.Worksheets.Add(string.IsNullOrEmpty(ViewCaption) ? "Sheet1" : ViewCaption);
                for (int c = 0; c < columns.Count; c++)
                {
                    sheet.Cell(1, c + 1).Value = columns[c].Heading;
                    sheet.Cell(1, c + 1).Style.Font.Bold = true;
                }
                for (int r = 0; r < RowCount; r++)
                {
                    for (int c = 0; c < columns.Count; c++)
                    {
                        object v = GetRowCellValue(r, columns[c]);
                        var cell = sheet.Cell(r + 2, c + 1);
                        if (v is DateTime)
                        {
                            cell.Value = (DateTime)v;
                        }
                        else if (v is bool)
                        {
                            cell.Value = (bool)v;
                        }
                        else if (v is IConvertible && !(v is string) && !(v is char))
                        {
                            cell.Value = Convert.ToDouble(v);
                        }
                        else if (v != null)
                        {
                            cell.SetValue(v.ToString());
                        }
                    }
                }
                sheet.Columns().AdjustToContents();
                book.SaveAs(filePath);
            }
        }

        /// <summary>The shown columns in their order.</summary>
        internal List<GridColumn> ShownColumns()
        {
            return Columns.Select((c, i) => new { c, i }).Where(x => x.c.Visible)
                .OrderBy(x => x.c.VisibleIndex).ThenBy(x => x.i).Select(x => x.c).ToList();
        }

        /// <summary>A cell's text as the view shows it.</summary>
        internal string CellText(int rowHandle, GridColumn column)
        {
            object v = GetRowCellValue(rowHandle, column);
            string f = column.DisplayFormat.CellFormat;
            return v is IFormattable && !string.IsNullOrEmpty(f) ? ((IFormattable)v).ToString(f, null) : Convert.ToString(v);
        }

        /// <summary>The footer text: each column summary, formatted.</summary>
        internal string FooterText()
        {
            var parts = new List<string>();
            foreach (var column in ShownColumns())
            {
                foreach (var s in column.Summary)
                {
                    var values = Enumerable.Range(0, RowCount).Select(r => GetRowCellValue(r, s.FieldName ?? column.FieldName)).ToList();
                    object result;
                    switch (s.SummaryType)
                    {
                        case DevExpress.Data.SummaryItemType.Count: result = values.Count; break;
                        case DevExpress.Data.SummaryItemType.Sum: result = values.Where(v => v != null).Sum(v => Convert.ToDouble(v)); break;
                        default: continue;
                    }
                    parts.Add(column.Heading + ": " + string.Format(string.IsNullOrEmpty(s.DisplayFormat) ? "{0}" : s.DisplayFormat, result));
                }
            }
            return string.Join("    ", parts);
        }

        /// <summary>A copy of this template that shows one master row's children.</summary>
        internal GridView CloneFor(GridView master, int masterRow)
        {
            var copy = (GridView)MemberwiseClone();
            copy.Grid = null;
            copy.dataSource = null;
            copy.watched = null;
            copy.selected = new HashSet<int>();
            copy.focused = GridControl.InvalidRowHandle;
            copy.ParentView = master;
            copy.SourceRowHandle = masterRow;
            copy.GridControl = master.GridControl;
            return copy;
        }

        internal override void OnEndInit()
        {
            Layout();
        }

        /// <summary>Makes the DataGridView the view draws on.</summary>
        internal GridCanvas CreateCanvas()
        {
            if (Grid != null)
            {
                return Grid;
            }
            Grid = new GridCanvas
            {
                Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, RowHeadersWidth = 24,
                BackgroundColor = SystemColors.Window, EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2
            };
            Grid.VirtualMode = true;
            // An own binding context: on Mono a context made later (first read by a combo cell)
            // rebinds the grid and moves the current cell to the first column.
            Grid.BindingContext = new BindingContext();
            Grid.CurrentCellChanged += (s, e) =>
            {
                if (!binding && Grid.CurrentCell != null)
                {
                    Focus(Grid.CurrentCell.RowIndex);
                }
            };
            Grid.CellValueNeeded += (s, e) =>
            {
                var column = Grid.Columns[e.ColumnIndex];
                e.Value = column.Name == "Selector" ? selected.Contains(e.RowIndex) : column.Tag is GridColumn ? GetRowCellValue(e.RowIndex, (GridColumn)column.Tag) : null;
            };
            Grid.CellValuePushed += (s, e) =>
            {
                var column = Grid.Columns[e.ColumnIndex].Tag as GridColumn;
                if (column != null)
                {
                    try
                    {
                        SetRowCellValue(e.RowIndex, column.FieldName, e.Value);
                    }
                    catch (FormatException)
                    {
                    }
                }
            };
            Grid.CellMouseDown += (s, e) =>
            {
                if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
                {
                    FocusedRowHandle = e.RowIndex;
                }
            };
            Grid.CellMouseClick += CellMouseClick;
            Grid.CellClick += (s, e) =>
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && !Grid.Columns[e.ColumnIndex].ReadOnly && !(Grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn))
                {
                    Grid.BeginEdit(true);
                }
            };
            Grid.CellContentClick += CellContentClick;
            Grid.CellFormatting += CellFormatting;
            Grid.CellPainting += (s, e) =>
            {
                var image = e.RowIndex >= 0 && e.ColumnIndex >= 0 && Grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn
                    ? ((Grid.Columns[e.ColumnIndex].Tag as GridColumn)?.ColumnEdit as RepositoryItemButtonEdit)?.Buttons.FirstOrDefault()?.Image : null;
                if (image != null)
                {
                    e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
                    e.Graphics.DrawImage(image, e.CellBounds.X + (e.CellBounds.Width - image.Width) / 2, e.CellBounds.Y + (e.CellBounds.Height - image.Height) / 2);
                    e.Handled = true;
                }
            };
            Grid.DataError += (s, e) => e.ThrowException = false;
            Grid.CellParsing += (s, e) =>
            {
                if (e.Value is string && e.DesiredType != typeof(string) && e.DesiredType != typeof(object))
                {
                    try
                    {
                        e.Value = Convert.ChangeType(e.Value, Nullable.GetUnderlyingType(e.DesiredType) ?? e.DesiredType);
                        e.ParsingApplied = true;
                    }
                    catch (Exception)
                    {
                    }
                }
            };
            Grid.EditingControlShowing += EditingControlShowing;
            Grid.ColumnHeaderMouseClick += (s, e) =>
            {
                if (Grid.Columns[e.ColumnIndex].Name == "Selector")
                {
                    if (selected.Count == RowCount) selected.Clear(); else selected.UnionWith(Enumerable.Range(0, RowCount));
                    ShowTicks();
                }
            };
            Grid.DoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
            Grid.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
            Grid.MouseUp += (s, e) =>
            {
                Point p = GridControl == null ? e.Location : GridControl.PointToClient(Grid.PointToScreen(e.Location));
                MouseUp?.Invoke(this, new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta));
            };
            Grid.Enter += (s, e) => GridControl?.ViewEntered(this);
            Layout();
            return Grid;
        }

        /// <summary>Binds the view to a list, a BindingSource or a table.</summary>
        internal void Bind(object source)
        {
            if (watched != null)
            {
                watched.ListChanged -= ListChanged;
            }
            if (currency != null)
            {
                currency.PositionChanged -= PositionChanged;
            }
            dataSource = source;
            watched = List as IBindingList;
            if (watched != null)
            {
                watched.ListChanged += ListChanged;
            }
            currency = (source as ICurrencyManagerProvider)?.CurrencyManager;
            if (currency != null)
            {
                currency.PositionChanged += PositionChanged;
            }
            selected.Clear();
            Layout();
            GridControl?.DataRefreshed(this);
        }

        void ListChanged(object sender, ListChangedEventArgs e)
        {
            if (Grid != null && Grid.IsHandleCreated && Grid.InvokeRequired)
            {
                // A list filled by a worker thread (CurrencyDataController.DisableThreadingProblemsDetection).
                Grid.BeginInvoke((Action)(() => ListChanged(sender, e)));
                return;
            }
            if (e.ListChangedType == ListChangedType.Reset)
            {
                selected.Clear();
            }
            if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                selected = new HashSet<int>(selected.Where(h => h != e.NewIndex).Select(h => h > e.NewIndex ? h - 1 : h));
            }
            if (e.ListChangedType == ListChangedType.ItemChanged && Grid != null && e.NewIndex >= 0 && e.NewIndex < Grid.RowCount)
            {
                Grid.InvalidateRow(e.NewIndex);
                return;
            }
            inListChange = true;
            try
            {
                SyncRows();
            }
            finally
            {
                inListChange = false;
            }
            // A row added at the end (BindingSource.AddNew) becomes the current one, as on .NET;
            // Mono's BindingSource leaves the position where it was.
            if (e.ListChangedType == ListChangedType.ItemAdded && currency != null && e.NewIndex == currency.Count - 1)
            {
                currency.Position = e.NewIndex;
            }
            GridControl?.DataRefreshed(this);
        }

        void PositionChanged(object sender, EventArgs e)
        {
            if (currency.Position >= 0 && currency.Position != focused && currency.Position < RowCount)
            {
                FocusedRowHandle = currency.Position;
            }
        }

        /// <summary>Makes the DataGridView's row count match the list and keeps a valid focused row.</summary>
        void SyncRows()
        {
            int count = RowCount;
            if (Grid != null && Grid.Columns.Count > 0)
            {
                binding = true;
                try
                {
                    if (Grid.RowCount != count)
                    {
                        Grid.CurrentCell = null;
                        Grid.RowCount = count;
                    }
                }
                finally
                {
                    binding = false;
                }
                Grid.Invalidate();
            }
            int want = currency != null && currency.Position >= 0 && currency.Position < count ? currency.Position
                : focused >= 0 && focused < count ? focused : count > 0 ? 0 : GridControl.InvalidRowHandle;
            focused = focused < count ? focused : GridControl.InvalidRowHandle;
            if (want >= 0)
            {
                FocusedRowHandle = want;
            }
            else
            {
                Focus(want);
            }
        }

        void Focus(int handle)
        {
            if (handle == focused)
            {
                return;
            }
            int prev = focused;
            focused = handle;
            if (currency != null && !inListChange && handle >= 0 && currency.Position != handle && handle < currency.Count)
            {
                currency.Position = handle;
            }
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, handle));
            GridControl?.FocusChanged(this);
        }

        /// <summary>Lays the columns out on the DataGridView.</summary>
        void Layout()
        {
            if (Grid == null)
            {
                return;
            }
            binding = true;
            try
            {
                Grid.RowCount = 0;
                Grid.Columns.Clear();
                Grid.ReadOnly = false;
                if (OptionsSelection.CheckBoxes)
                {
                    Grid.Columns.Add(new DataGridViewCheckBoxColumn
                    {
                        Name = "Selector", HeaderText = "", Width = OptionsSelection.CheckBoxSelectorColumnWidth, ReadOnly = true,
                        Frozen = true, SortMode = DataGridViewColumnSortMode.NotSortable, Resizable = DataGridViewTriState.False
                    });
                }
                foreach (var column in ShownColumns())
                {
                    Grid.Columns.Add(MakeColumn(column));
                }
                if (OptionsView.EnableAppearanceOddRow || OptionsView.EnableAppearanceEvenRow)
                {
                    Grid.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(240, 244, 250);
                }
            }
            finally
            {
                binding = false;
            }
            SyncRows();
        }

        DataGridViewColumn MakeColumn(GridColumn column)
        {
            DataGridViewColumn c;
            var edit = column.ColumnEdit;
            if (edit is RepositoryItemButtonEdit && !(edit is RepositoryItemPopupBase) && !(edit is RepositoryItemSpinEdit))
            {
                var button = ((RepositoryItemButtonEdit)edit).Buttons.FirstOrDefault();
                bool unbound = column.UnboundType != DevExpress.Data.UnboundColumnType.Bound;
                c = new DataGridViewButtonColumn { UseColumnTextForButtonValue = unbound, Text = button == null ? "…" : button.Face };
            }
            else if (edit is RepositoryItemLookUpEdit || edit is RepositoryItemComboBox)
            {
                var combo = new DataGridViewComboBoxColumn { DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing, FlatStyle = FlatStyle.Flat };
                FillCombo(combo, edit);
                c = combo;
            }
            else if (edit is RepositoryItemCheckEdit || column.UnboundType == DevExpress.Data.UnboundColumnType.Boolean || FieldType(column) == typeof(bool))
            {
                c = new DataGridViewCheckBoxColumn();
            }
            else
            {
                c = new DataGridViewTextBoxColumn();
            }
            c.Name = column.Name ?? column.FieldName;
            c.DataPropertyName = column.FieldName;
            c.HeaderText = column.Heading;
            c.Width = column.Width;
            c.Tag = column;
            c.SortMode = DataGridViewColumnSortMode.NotSortable;
            c.Frozen = column.Fixed == FixedStyle.Left;
            c.ReadOnly = !(c is DataGridViewButtonColumn) && (!OptionsBehavior.Editable || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly || (edit != null && edit.ReadOnly));
            c.Resizable = column.OptionsColumn.AllowSize && !column.OptionsColumn.FixedWidth ? DataGridViewTriState.True : DataGridViewTriState.False;
            if (OptionsView.ColumnAutoWidth && !c.Frozen && !column.OptionsColumn.FixedWidth)
            {
                c.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                c.FillWeight = Math.Max(1, column.Width);
            }
            c.DefaultCellStyle.Format = column.DisplayFormat.CellFormat;
            if (!(c is DataGridViewButtonColumn) && !(c is DataGridViewComboBoxColumn))
            {
                c.ValueType = FieldType(column);
            }
            return c;
        }

        /// <summary>The declared type of a column's field (null when it is not in the data).</summary>
        Type FieldType(GridColumn column)
        {
            var pd = dataSource == null ? null : ListBindingHelper.GetListItemProperties(dataSource).Find(column.FieldName ?? "", true);
            return pd == null ? null : Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType;
        }

        static void FillCombo(DataGridViewComboBoxColumn combo, RepositoryItem edit)
        {
            combo.Items.Clear();
            var lookup = edit as RepositoryItemLookUpEdit;
            if (lookup != null)
            {
                if (lookup.Rows != null)
                {
                    foreach (object row in lookup.Rows)
                    {
                        combo.Items.Add(RepositoryItemListBase.Field(row, lookup.ValueMember) ?? "");
                    }
                }
                var bl = lookup.Rows as IBindingList;
                if (bl != null && combo.Tag == null)
                {
                    combo.Tag = bl;
                    bl.ListChanged += (s, e) => FillCombo(combo, edit);
                }
            }
            else
            {
                foreach (object item in ((RepositoryItemComboBox)edit).Items)
                {
                    combo.Items.Add(item);
                }
            }
        }

        void ShowTicks()
        {
            if (Grid == null || !OptionsSelection.CheckBoxes || Grid.Columns.Count == 0 || Grid.Columns[0].Name != "Selector")
            {
                return;
            }
            Grid.InvalidateColumn(0);
        }

        void CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.ColumnIndex >= 0 && Grid.Columns[e.ColumnIndex].Name == "Selector")
            {
                if (!selected.Remove(e.RowIndex))
                {
                    selected.Add(e.RowIndex);
                }
                ShowTicks();
            }
            var column = e.ColumnIndex >= 0 ? Grid.Columns[e.ColumnIndex].Tag as GridColumn : null;
            RowCellClick?.Invoke(this, new RowCellClickEventArgs(e.RowIndex, column, e.Button));
            RowClick?.Invoke(this, new RowClickEventArgs(e.RowIndex, e.Button));
        }

        void CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || !(Grid.Columns[e.ColumnIndex] is DataGridViewButtonColumn))
            {
                return;
            }
            var edit = (Grid.Columns[e.ColumnIndex].Tag as GridColumn)?.ColumnEdit as RepositoryItemButtonEdit;
            if (edit != null)
            {
                FocusedRowHandle = e.RowIndex;
                edit.RaiseButtonClick(edit, edit.Buttons.FirstOrDefault());
            }
        }

        void CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var column = e.ColumnIndex >= 0 ? Grid.Columns[e.ColumnIndex].Tag as GridColumn : null;
            if (column == null || e.RowIndex < 0)
            {
                return;
            }
            foreach (var rule in FormatRules.Where(r => r.ApplyToRow || r.Column == column))
            {
                var expression = rule.Rule as FormatConditionRuleExpression;
                if (expression != null && expression.Holds(f => GetRowCellValue(e.RowIndex, f)))
                {
                    var colors = expression.Colors();
                    if (!colors[0].IsEmpty) e.CellStyle.BackColor = colors[0];
                    if (!colors[1].IsEmpty) e.CellStyle.ForeColor = colors[1];
                }
            }
            if (RowCellStyle == null)
            {
                return;
            }
            var app = new AppearanceObject { ForeColor = e.CellStyle.ForeColor, Font = e.CellStyle.Font ?? Grid.Font };
            RowCellStyle(this, new RowCellStyleEventArgs(e.RowIndex, column, app));
            e.CellStyle.ForeColor = app.ForeColor;
            e.CellStyle.Font = app.Font;
            if (!app.BackColor.IsEmpty)
            {
                e.CellStyle.BackColor = app.BackColor;
            }
        }

        /// <summary>A lookup cell raises its item's Closed with an in-place LookUpEdit as the sender; the
        /// value that editor holds afterwards is the one posted to the row.</summary>
        void EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            var combo = e.Control as ComboBox;
            var lookup = (Grid.CurrentCell?.OwningColumn.Tag as GridColumn)?.ColumnEdit as RepositoryItemPopupBase;
            if (combo == null || lookup == null || combo.Tag != null)
            {
                return;
            }
            combo.Tag = lookup;
            combo.DropDownClosed += (s, a) =>
            {
                var item = (Grid.CurrentCell?.OwningColumn.Tag as GridColumn)?.ColumnEdit as RepositoryItemPopupBase;
                if (item == null)
                {
                    return;
                }
                var editor = new LookUpEdit();
                editor.EditValue = combo.SelectedItem;
                item.RaiseClosed(editor);
                if (!Equals(editor.EditValue, combo.SelectedItem))
                {
                    combo.SelectedItem = editor.EditValue;
                }
                Grid.NotifyCurrentCellDirty(true);
                Grid.EndEdit();
            };
        }
    }
}
