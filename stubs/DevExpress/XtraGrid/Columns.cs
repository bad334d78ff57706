/*
 * Stand-in for the DevExpress.XtraGrid column, summary, level and rule types: plain settings that the
 * stand-in GridView reads when it lays out its DataGridView.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>Side a column is frozen to.</summary>
    public enum FixedStyle { None, Left, Right }

    /// <summary>Per-column behaviour.</summary>
    public class OptionsColumn
    {
        /// <summary>Whether the cell can be edited.</summary>
        public bool AllowEdit { get; set; } = true;
        /// <summary>Whether the cell can take focus.</summary>
        public bool AllowFocus { get; set; } = true;
        /// <summary>Whether the user can resize the column.</summary>
        public bool AllowSize { get; set; } = true;
        /// <summary>Whether the width is fixed.</summary>
        public bool FixedWidth { get; set; }
        /// <summary>Whether the column prints.</summary>
        public DefaultBoolean Printable { get; set; }
        /// <summary>Whether the value is read-only.</summary>
        public bool ReadOnly { get; set; }
        /// <summary>Whether the heading shows the caption.</summary>
        public bool ShowCaption { get; set; } = true;
    }

    /// <summary>A column's footer summaries.</summary>
    public class GridColumnSummaryItemCollection : Collection<GridSummaryItem>
    {
        /// <summary>Adds the summaries.</summary>
        public void AddRange(GridSummaryItem[] items)
        {
            foreach (var i in items)
            {
                Add(i);
            }
        }
    }

    /// <summary>A grid column: a field of the bound rows.</summary>
    public class GridColumn : Component
    {
        int visibleIndex = -1;

        /// <summary>The column's name.</summary>
        public string Name { get; set; }
        /// <summary>The heading (the field name when empty).</summary>
        public string Caption { get; set; }
        /// <summary>The bound field.</summary>
        public string FieldName { get; set; }
        /// <summary>Width in pixels.</summary>
        public int Width { get; set; } = 75;
        /// <summary>Whether the column shows.</summary>
        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set { if (value != Visible) visibleIndex = value ? 1000 : -1; }
        }
        /// <summary>Position among the shown columns (-1: hidden).</summary>
        public int VisibleIndex
        {
            get { return visibleIndex; }
            set { visibleIndex = value; }
        }
        /// <summary>Cell editor.</summary>
        public RepositoryItem ColumnEdit { get; set; }
        /// <summary>When the editor's buttons show.</summary>
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        /// <summary>How values are shown.</summary>
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        /// <summary>Behaviour.</summary>
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        /// <summary>Footer summaries.</summary>
        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();
        /// <summary>Value type when the field is not in the data.</summary>
        public UnboundColumnType UnboundType { get; set; }
        /// <summary>Frozen side.</summary>
        public FixedStyle Fixed { get; set; }

        /// <summary>The heading shown.</summary>
        internal string Heading { get { return !OptionsColumn.ShowCaption ? "" : string.IsNullOrEmpty(Caption) ? FieldName : Caption; } }
    }

    /// <summary>A view's columns.</summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        /// <summary>Adds the columns.</summary>
        public void AddRange(GridColumn[] columns)
        {
            foreach (var c in columns)
            {
                Add(c);
            }
        }

        /// <summary>The column bound to the field, or null.</summary>
        public GridColumn this[string fieldName]
        {
            get { return this.FirstOrDefault(c => c.FieldName == fieldName); }
        }
    }
}

namespace DevExpress.XtraGrid
{
    using DevExpress.XtraGrid.Columns;

    /// <summary>A footer summary.</summary>
    public class GridSummaryItem
    {
        /// <summary>The aggregate.</summary>
        public SummaryItemType SummaryType { get; set; }
        /// <summary>The field aggregated.</summary>
        public string FieldName { get; set; }
        /// <summary>The composite format of the result.</summary>
        public string DisplayFormat { get; set; }
    }

    /// <summary>A column footer summary.</summary>
    public class GridColumnSummaryItem : GridSummaryItem
    {
        /// <summary>Makes the summary.</summary>
        public GridColumnSummaryItem(SummaryItemType type, string fieldName, string displayFormat)
        {
            SummaryType = type;
            FieldName = fieldName;
            DisplayFormat = displayFormat;
        }
    }

    /// <summary>A conditional-format rule; display only, kept.</summary>
    public class GridFormatRule
    {
        /// <summary>The column tested.</summary>
        public GridColumn Column { get; set; }
        /// <summary>The rule's name.</summary>
        public string Name { get; set; }
        /// <summary>Whether the whole row takes the appearance.</summary>
        public bool ApplyToRow { get; set; }
        /// <summary>The rule.</summary>
        public FormatConditionRuleBase Rule { get; set; }
    }

    /// <summary>A view's format rules.</summary>
    public class GridFormatRuleCollection : Collection<GridFormatRule>
    {
    }

    /// <summary>A detail level: the child list in the master rows' RelationName field, shown by a copy of LevelTemplate.</summary>
    public class GridLevelNode
    {
        /// <summary>The view copied for each master row's detail.</summary>
        public BaseView LevelTemplate { get; set; }
        /// <summary>The master row's field that holds the child list.</summary>
        public string RelationName { get; set; }
    }

    /// <summary>Detail levels.</summary>
    public class GridLevelNodeCollection : Collection<GridLevelNode>
    {
        /// <summary>Adds the levels.</summary>
        public void AddRange(GridLevelNode[] nodes)
        {
            foreach (var n in nodes)
            {
                Add(n);
            }
        }
    }

    /// <summary>The grid's level tree.</summary>
    public class GridLevelTree
    {
        /// <summary>Levels under the main view.</summary>
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }

    /// <summary>The views a grid owns.</summary>
    public class ViewRepositoryCollection : Collection<BaseView>
    {
        /// <summary>Adds the views.</summary>
        public void AddRange(BaseView[] views)
        {
            foreach (var v in views)
            {
                Add(v);
            }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The editors a grid owns.</summary>
    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        /// <summary>Adds the editors.</summary>
        public void AddRange(RepositoryItem[] items)
        {
            foreach (var i in items)
            {
                Add(i);
            }
        }
    }
}
