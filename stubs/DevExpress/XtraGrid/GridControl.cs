/*
 * Stand-in for DevExpress.XtraGrid.GridControl: hosts its main view's DataGridView, a summary footer,
 * and, when a detail level is defined, a lower pane where a copy of the level's template view lists the
 * focused master row's child list. Print preview is a plain window that lists the rows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>The grid's record navigator (not shown).</summary>
    public class ControlNavigator : Control
    {
    }

    /// <summary>A data grid: shows the rows of DataSource through MainView.</summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        /// <summary>The handle of no row.</summary>
        public const int InvalidRowHandle = int.MinValue;

        object dataSource;
        BaseView mainView;
        BaseView focusedView;
        GridView detail;
        readonly Label footer = new Label { Dock = DockStyle.Bottom, Height = 20, TextAlign = ContentAlignment.MiddleLeft, BorderStyle = BorderStyle.FixedSingle, Visible = false };
        Panel detailPane;
        Label detailCaption;
        object detailList;

        /// <summary>Makes the grid.</summary>
        public GridControl()
        {
            Controls.Add(footer);
        }

        /// <summary>The rows: a list, a BindingSource or a table.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                (mainView as GridView)?.Bind(value);
            }
        }

        /// <summary>The view that shows the rows.</summary>
        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                var view = value as GridView;
                if (view != null)
                {
                    view.GridControl = this;
                    var canvas = view.CreateCanvas();
                    canvas.TabIndex = 0;
                    Controls.Add(canvas);
                    canvas.BringToFront();
                    view.Bind(dataSource);
                }
            }
        }

        /// <summary>The view that has the focus: the main view or a detail view.</summary>
        public BaseView FocusedView { get { return focusedView ?? mainView; } }
        /// <summary>Detail levels.</summary>
        public GridLevelTree LevelTree { get; } = new GridLevelTree();
        /// <summary>The views the grid owns.</summary>
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();
        /// <summary>The cell editors the grid owns.</summary>
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        /// <summary>The record navigator.</summary>
        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        /// <summary>The menu manager (not used by the stand-in).</summary>
        public object MenuManager { get; set; }
        /// <summary>Printing is available (the stand-in's preview window).</summary>
        public bool IsPrintingAvailable { get { return true; } }

        /// <summary>Shows the rows in a preview window.</summary>
        public void ShowPrintPreview()
        {
            var view = mainView as GridView;
            if (view == null)
            {
                return;
            }
            var columns = view.ShownColumns();
            var list = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells, BackgroundColor = Color.White
            };
            foreach (var c in columns)
            {
                list.Columns.Add(c.Name ?? c.FieldName, c.Heading);
            }
            for (int r = 0; r < view.RowCount; r++)
            {
                list.Rows.Add(columns.Select(c => (object)view.CellText(r, c)).ToArray());
            }
            var form = new Form { Text = "Print preview - " + (FindForm()?.Text ?? Name), Size = new Size(900, 600), StartPosition = FormStartPosition.CenterParent };
            form.Controls.Add(list);
            form.Controls.Add(new Label { Dock = DockStyle.Bottom, Text = view.FooterText() });
            form.Show(FindForm());
        }

        /// <summary>Shows the rows in a preview window.</summary>
        public void ShowRibbonPrintPreview()
        {
            ShowPrintPreview();
        }

        /// <summary>Starts a batch of settings.</summary>
        public void BeginInit()
        {
        }

        /// <summary>Ends a batch of settings.</summary>
        public void EndInit()
        {
            (mainView as GridView)?.OnEndInit();
        }

        internal void ViewEntered(GridView view)
        {
            focusedView = view;
        }

        internal void FocusChanged(GridView view)
        {
            if (view == mainView)
            {
                ShowDetail();
            }
        }

        internal void DataRefreshed(GridView view)
        {
            if (view != mainView)
            {
                return;
            }
            footer.Visible = view.OptionsView.ShowFooter;
            if (footer.Visible)
            {
                footer.Text = view.FooterText();
            }
            ShowDetail();
        }

        /// <summary>Shows the focused master row's child list in a copy of the level's template.</summary>
        void ShowDetail()
        {
            var master = mainView as GridView;
            var level = LevelTree.Nodes.FirstOrDefault(n => n.LevelTemplate is GridView);
            if (master == null || level == null)
            {
                return;
            }
            if (detailPane == null)
            {
                detailPane = new Panel { Dock = DockStyle.Bottom, Height = Math.Max(120, Height * 2 / 5), TabIndex = 1 };
                detailCaption = new Label { Dock = DockStyle.Top, Height = 18, BackColor = SystemColors.ControlLight };
                detailPane.Controls.Add(detailCaption);
                Controls.Add(new Splitter { Dock = DockStyle.Bottom });
                Controls.Add(detailPane);
                footer.SendToBack();
                master.Grid?.BringToFront();
            }
            int row = master.FocusedRowHandle;
            object children = RepositoryItemListBase.Field(master.GetRow(row), level.RelationName);
            if (detail != null && detail.SourceRowHandle == row && children != null && ReferenceEquals(ListBindingHelper.GetList(children), detailList))
            {
                return;
            }
            if (detail != null)
            {
                if (focusedView == detail)
                {
                    focusedView = master;
                }
                detailPane.Controls.Remove(detail.Grid);
                // Disposed once the current event is over: a refresh can run inside one of the old
                // canvas's own events (a double click that opens a screen), which reads it afterwards.
                Control old = detail.Grid;
                if (IsHandleCreated)
                {
                    BeginInvoke((Action)old.Dispose);
                }
                else
                {
                    old.Dispose();
                }
                detail = null;
            }
            if (children == null)
            {
                detailCaption.Text = "";
                return;
            }
            var template = (GridView)level.LevelTemplate;
            detail = template.CloneFor(master, row);
            var canvas = detail.CreateCanvas();
            canvas.TabStop = false;
            detailPane.Controls.Add(canvas);
            canvas.BringToFront();
            detail.Bind(children);
            detailList = ListBindingHelper.GetList(children);
            detailCaption.Text = template.ViewCaption ?? level.RelationName;
        }
    }
}
