/*
 * Stand-in for DevExpress.XtraLayout: the layout control keeps the hosted controls where the designer
 * put them, writes each item's label to the left of its control, frames the captioned groups, and
 * stretches the items on the right and bottom edges when it is resized. An item's Visibility shows or
 * hides its label and control together.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    /// <summary>When a layout item shows.</summary>
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
}

namespace DevExpress.XtraLayout
{
    /// <summary>How item labels are aligned.</summary>
    public enum TextAlignMode { AlignInGroups, AlignInLayoutControl, CustomSize, AutoSize }

    /// <summary>Label options.</summary>
    public class OptionsItemText
    {
        /// <summary>How labels are aligned.</summary>
        public TextAlignMode TextAlignMode { get; set; }
    }

    /// <summary>A cell of a layout.</summary>
    public class BaseLayoutItem : Component, ISupportInitialize
    {
        LayoutVisibility visibility;

        /// <summary>The item's name.</summary>
        public string Name { get; set; }
        /// <summary>The label or caption.</summary>
        public string Text { get; set; }
        /// <summary>Whether the label or caption shows.</summary>
        public bool TextVisible { get; set; } = true;
        /// <summary>Position in the parent group.</summary>
        public Point Location { get; set; }
        /// <summary>Size of the cell.</summary>
        public Size Size { get; set; }
        /// <summary>Whether the item shows.</summary>
        public LayoutVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; OnVisibilityChanged(); }
        }

        internal virtual void OnVisibilityChanged()
        {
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

    /// <summary>A cell holding one control and its label.</summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        internal Label Label;

        /// <summary>The control held.</summary>
        public Control Control { get; set; }
        /// <summary>Size of the label.</summary>
        public Size TextSize { get; set; }

        internal override void OnVisibilityChanged()
        {
            bool show = Visibility != LayoutVisibility.Never;
            if (Control != null)
            {
                Control.Visible = show;
            }
            if (Label != null)
            {
                Label.Visible = show;
            }
        }
    }

    /// <summary>A layout group's items.</summary>
    public class LayoutGroupItemCollection : Collection<BaseLayoutItem>
    {
        /// <summary>Adds the items.</summary>
        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (var i in items)
            {
                Add(i);
            }
        }
    }

    /// <summary>A group of layout items, framed with its caption when borders show.</summary>
    public class LayoutControlGroup : BaseLayoutItem
    {
        /// <summary>The items.</summary>
        public LayoutGroupItemCollection Items { get; } = new LayoutGroupItemCollection();
        /// <summary>Whether the frame shows.</summary>
        public bool GroupBordersVisible { get; set; } = true;
        /// <summary>Indents without borders.</summary>
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
    }

    /// <summary>A container that lays its controls out by its items.</summary>
    public class LayoutControl : Control, ISupportInitialize
    {
        const int Edge = 20;
        readonly Dictionary<Control, Rectangle> design = new Dictionary<Control, Rectangle>();
        readonly List<LayoutControlItem> items = new List<LayoutControlItem>();
        readonly List<LayoutControlGroup> groups = new List<LayoutControlGroup>();

        /// <summary>Label options.</summary>
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();
        /// <summary>The root group.</summary>
        public LayoutControlGroup Root { get; set; }

        /// <summary>Starts a batch of settings.</summary>
        public void BeginInit()
        {
        }

        /// <summary>Ends a batch of settings: makes the labels and places everything.</summary>
        public void EndInit()
        {
            if (Root == null)
            {
                return;
            }
            Collect(Root);
            foreach (var item in items.Where(i => i.Control != null))
            {
                design[item.Control] = item.Control.Bounds;
                if (item.TextVisible && !string.IsNullOrEmpty(item.Text))
                {
                    item.Label = new Label { Text = item.Text, AutoSize = false, Size = new Size(Math.Max(item.TextSize.Width, 20) + 4, item.Control.Height), TextAlign = ContentAlignment.MiddleLeft };
                    Controls.Add(item.Label);
                }
                item.OnVisibilityChanged();
            }
            Arrange();
        }

        void Collect(LayoutControlGroup group)
        {
            groups.Add(group);
            foreach (var i in group.Items)
            {
                if (i is LayoutControlGroup)
                {
                    Collect((LayoutControlGroup)i);
                }
                else if (i is LayoutControlItem)
                {
                    items.Add((LayoutControlItem)i);
                }
            }
        }

        /// <summary>Places the controls again for the new size.</summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Arrange();
            Invalidate();
        }

        void Arrange()
        {
            if (Root == null)
            {
                return;
            }
            int dx = ClientSize.Width - Root.Size.Width, dy = ClientSize.Height - Root.Size.Height;
            foreach (var item in items.Where(i => i.Control != null && design.ContainsKey(i.Control)))
            {
                var r = design[item.Control];
                if (r.Right >= Root.Size.Width - Edge)
                {
                    r.Width = Math.Max(20, r.Width + dx);
                }
                if (r.Bottom >= Root.Size.Height - Edge)
                {
                    r.Height = Math.Max(20, r.Height + dy);
                }
                item.Control.Bounds = r;
                if (item.Label != null)
                {
                    item.Label.Location = new Point(r.Left - item.Label.Width - 2, r.Top);
                }
            }
        }

        /// <summary>Frames the captioned groups.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Root == null)
            {
                return;
            }
            int dx = ClientSize.Width - Root.Size.Width;
            foreach (var g in groups.Where(g => g != Root && g.GroupBordersVisible))
            {
                var r = new Rectangle(g.Location.X + 10, g.Location.Y + 10, g.Size.Width, g.Size.Height - 4);
                if (g.Location.X + g.Size.Width >= Root.Size.Width - Edge)
                {
                    r.Width += dx;
                }
                e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
                if (g.TextVisible)
                {
                    TextRenderer.DrawText(e.Graphics, g.Text, Font, new Point(r.Left + 4, r.Top + 4), ForeColor);
                }
            }
        }
    }
}
