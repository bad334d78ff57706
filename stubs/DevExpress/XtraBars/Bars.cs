/*
 * Stand-in for DevExpress.XtraBars (bar items, BarManager, PopupMenu) and DevExpress.XtraBars.Ribbon
 * (RibbonForm, RibbonControl, pages, groups, status bar): items are shown as tool-strip buttons, labels
 * and context-menu entries, and a user click raises the item's ItemClick. Check items in one group work
 * as radio buttons; setting Checked from code raises nothing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    /// <summary>When an item shows.</summary>
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    /// <summary>Arguments of an item click.</summary>
    public class ItemClickEventArgs : EventArgs
    {
        /// <summary>Makes the arguments.</summary>
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        /// <summary>The item clicked.</summary>
        public BarItem Item { get; }
    }

    /// <summary>Handles an item click.</summary>
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>An item's keyboard shortcut.</summary>
    public class BarShortcut
    {
        /// <summary>Makes the shortcut.</summary>
        public BarShortcut(Keys key)
        {
            Key = key;
        }

        /// <summary>The keys.</summary>
        public Keys Key { get; }
    }

    /// <summary>An item's images.</summary>
    public class BarItemImageOptions
    {
        /// <summary>The vector image (not drawn).</summary>
        public SvgImage SvgImage { get; set; }
    }

    /// <summary>An image named by URI (not drawn).</summary>
    public class DxImageUri
    {
        /// <summary>The image's name.</summary>
        public string Uri { get; set; }
    }

    /// <summary>A command of a bar, ribbon or menu.</summary>
    public class BarItem : Component
    {
        string caption;
        BarItemVisibility visibility;
        /// <summary>The tool-strip items that show this item.</summary>
        internal readonly List<ToolStripItem> Views = new List<ToolStripItem>();
        /// <summary>The collection the item belongs to.</summary>
        internal BarItems Owner;

        /// <summary>The text.</summary>
        public string Caption
        {
            get { return caption; }
            set { caption = value; Views.ForEach(v => v.Text = value); }
        }
        /// <summary>Tooltip text.</summary>
        public string Hint { get; set; }
        /// <summary>Small image.</summary>
        public Image Glyph { get; set; }
        /// <summary>Large image.</summary>
        public Image LargeGlyph { get; set; }
        /// <summary>Identifier.</summary>
        public int Id { get; set; }
        /// <summary>The item's name.</summary>
        public string Name { get; set; }
        /// <summary>Image options.</summary>
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        /// <summary>Image by name.</summary>
        public DxImageUri ImageUri { get; } = new DxImageUri();
        /// <summary>Keyboard shortcut (handled by the ribbon form).</summary>
        public BarShortcut ItemShortcut { get; set; }
        /// <summary>Size style in a ribbon.</summary>
        public RibbonItemStyles RibbonStyle { get; set; }
        /// <summary>Category.</summary>
        public Guid CategoryGuid { get; set; }
        /// <summary>Width in a large ribbon.</summary>
        public int LargeWidth { get; set; }
        /// <summary>Whether the item shows.</summary>
        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; Views.ForEach(v => v.Visible = value != BarItemVisibility.Never); }
        }

        /// <summary>Raised when the user clicks the item.</summary>
        public event ItemClickEventHandler ItemClick;

        /// <summary>Acts on a user click.</summary>
        internal virtual void PerformClick()
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this));
        }

        /// <summary>Makes a tool-strip item that shows this item.</summary>
        internal virtual ToolStripItem MakeView(bool menu)
        {
            ToolStripItem v = menu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            v.Text = caption;
            v.ToolTipText = Hint;
            v.Image = Glyph;
            v.Visible = visibility != BarItemVisibility.Never;
            v.Click += (s, e) => PerformClick();
            Views.Add(v);
            return v;
        }
    }

    /// <summary>A button item.</summary>
    public class BarButtonItem : BarItem
    {
    }

    /// <summary>A toggle item; items sharing a GroupIndex work as radio buttons.</summary>
    public class BarCheckItem : BarItem
    {
        bool isChecked;

        /// <summary>Whether it is checked; setting it raises no ItemClick.</summary>
        public bool Checked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                foreach (var v in Views)
                {
                    var b = v as ToolStripButton;
                    if (b != null) b.Checked = value;
                    var m = v as ToolStripMenuItem;
                    if (m != null) m.Checked = value;
                }
            }
        }
        /// <summary>Same as Checked.</summary>
        public bool BindableChecked
        {
            get { return Checked; }
            set { Checked = value; }
        }
        /// <summary>Radio group (0: none).</summary>
        public int GroupIndex { get; set; }

        internal override void PerformClick()
        {
            if (GroupIndex == 0)
            {
                Checked = !Checked;
            }
            else
            {
                foreach (var peer in (Owner ?? Enumerable.Empty<BarItem>()).OfType<BarCheckItem>().Where(p => p.GroupIndex == GroupIndex))
                {
                    peer.Checked = false;
                }
                Checked = true;
            }
            base.PerformClick();
        }

        internal override ToolStripItem MakeView(bool menu)
        {
            var v = base.MakeView(menu);
            Checked = isChecked;
            return v;
        }
    }

    /// <summary>A text item.</summary>
    public class BarStaticItem : BarItem
    {
        internal override ToolStripItem MakeView(bool menu)
        {
            var v = new ToolStripStatusLabel { Text = Caption, ToolTipText = Hint, Visible = Visibility != BarItemVisibility.Never };
            Views.Add(v);
            return v;
        }
    }

    /// <summary>Items of a manager or ribbon.</summary>
    public class BarItems : Collection<BarItem>
    {
        /// <summary>Adds the items.</summary>
        public void AddRange(BarItem[] items)
        {
            foreach (var i in items)
            {
                Add(i);
            }
        }

        /// <summary>Adds an item and owns it.</summary>
        protected override void InsertItem(int index, BarItem item)
        {
            base.InsertItem(index, item);
            item.Owner = this;
        }
    }

    /// <summary>Links to items placed in a group or status bar.</summary>
    public class BarItemLinkCollection : Collection<BarItem>
    {
        internal Action Changed;

        /// <summary>Adds a link.</summary>
        protected override void InsertItem(int index, BarItem item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke();
        }
    }

    /// <summary>An edge area of a bar manager (empty here).</summary>
    public class BarDockControl : Control
    {
        /// <summary>Makes the area.</summary>
        public BarDockControl()
        {
            Size = Size.Empty;
        }
    }

    /// <summary>A bar manager's edge areas.</summary>
    public class BarDockControls : Collection<BarDockControl>
    {
    }

    /// <summary>Owns a form's bar items and menus.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        /// <summary>Edge areas.</summary>
        public BarDockControls DockControls { get; } = new BarDockControls();
        /// <summary>The form served.</summary>
        public Control Form { get; set; }
        /// <summary>The items.</summary>
        public BarItems Items { get; } = new BarItems();
        /// <summary>Next item id.</summary>
        public int MaxItemId { get; set; }

        /// <summary>Starts a batch of settings.</summary>
        public void BeginInit()
        {
        }

        /// <summary>Ends a batch of settings.</summary>
        public void EndInit()
        {
        }
    }

    /// <summary>A link of a menu to an item.</summary>
    public class LinkPersistInfo
    {
        /// <summary>Makes the link.</summary>
        public LinkPersistInfo(BarItem item)
        {
            Item = item;
        }

        /// <summary>The item.</summary>
        public BarItem Item { get; }
    }

    /// <summary>A menu's links.</summary>
    public class LinksInfo : Collection<LinkPersistInfo>
    {
        /// <summary>Adds the links.</summary>
        public void AddRange(LinkPersistInfo[] links)
        {
            foreach (var l in links)
            {
                Add(l);
            }
        }
    }

    /// <summary>A context menu of bar items.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        ContextMenuStrip menu;

        /// <summary>The menu's links.</summary>
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        /// <summary>The manager that owns the items.</summary>
        public BarManager Manager { get; set; }
        /// <summary>The menu's name.</summary>
        public string Name { get; set; }

        /// <summary>Shows the menu at a screen point.</summary>
        public void ShowPopup(Point screenPoint)
        {
            if (menu == null)
            {
                menu = new ContextMenuStrip();
                foreach (var link in LinksPersistInfo)
                {
                    menu.Items.Add(link.Item.MakeView(true));
                }
            }
            menu.Show(screenPoint);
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
}

namespace DevExpress.XtraBars.Ribbon
{
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;

    /// <summary>Size styles of a ribbon item.</summary>
    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }

    /// <summary>Where the quick-access toolbar is.</summary>
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }

    /// <summary>When page headers show.</summary>
    public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }

    /// <summary>A form with a ribbon; the ribbon items' shortcuts work anywhere in it.</summary>
    public class RibbonForm : XtraForm
    {
        /// <summary>The ribbon.</summary>
        public RibbonControl Ribbon { get; set; }
        /// <summary>The status bar.</summary>
        public RibbonStatusBar StatusBar { get; set; }
        /// <summary>Glass frame (not drawn).</summary>
        public DefaultBoolean AllowFormGlass { get; set; }

        /// <summary>Raises ItemClick of the ribbon item whose shortcut was pressed.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            var item = Ribbon?.Items.FirstOrDefault(i => i.ItemShortcut != null && i.ItemShortcut.Key == keyData && i.Visibility != BarItemVisibility.Never);
            if (item != null)
            {
                item.PerformClick();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    /// <summary>The ribbon's expand/collapse command.</summary>
    public class RibbonExpandCollapseItem : BarButtonItem
    {
    }

    /// <summary>The quick-access toolbar (not shown).</summary>
    public class RibbonQuickAccessToolbar
    {
        /// <summary>Whether its customise item shows.</summary>
        public bool ShowCustomizeItem { get; set; }
    }

    /// <summary>A group of item links on a page.</summary>
    public class RibbonPageGroup : Component
    {
        /// <summary>The items placed in the group.</summary>
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        /// <summary>The group's name.</summary>
        public string Name { get; set; }
        /// <summary>The caption.</summary>
        public string Text { get; set; }
    }

    /// <summary>A page's groups.</summary>
    public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
    {
        /// <summary>Adds the groups.</summary>
        public void AddRange(RibbonPageGroup[] groups)
        {
            foreach (var g in groups)
            {
                Add(g);
            }
        }
    }

    /// <summary>A ribbon page.</summary>
    public class RibbonPage : Component
    {
        /// <summary>The groups.</summary>
        public RibbonPageGroupCollection Groups { get; } = new RibbonPageGroupCollection();
        /// <summary>The page's name.</summary>
        public string Name { get; set; }
        /// <summary>The caption.</summary>
        public string Text { get; set; }
    }

    /// <summary>The ribbon's pages.</summary>
    public class RibbonPageCollection : Collection<RibbonPage>
    {
        /// <summary>Adds the pages.</summary>
        public void AddRange(RibbonPage[] pages)
        {
            foreach (var p in pages)
            {
                Add(p);
            }
        }
    }

    /// <summary>The ribbon, docked at the top: one tab per page holding a tool strip whose sections are the
    /// page's groups.</summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };

        /// <summary>Makes the ribbon.</summary>
        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Height = 56;
            Controls.Add(tabs);
        }

        /// <summary>The expand/collapse command.</summary>
        public RibbonExpandCollapseItem ExpandCollapseItem { get; } = new RibbonExpandCollapseItem();
        /// <summary>The items.</summary>
        public BarItems Items { get; } = new BarItems();
        /// <summary>Next item id.</summary>
        public int MaxItemId { get; set; }
        /// <summary>The pages.</summary>
        public RibbonPageCollection Pages { get; } = new RibbonPageCollection();
        /// <summary>Whether the application button shows (never, here).</summary>
        public DefaultBoolean ShowApplicationButton { get; set; }
        /// <summary>Whether the toolbar's customise item shows.</summary>
        public bool ShowToolbarCustomizeItem { get; set; }
        /// <summary>The status bar.</summary>
        public RibbonStatusBar StatusBar { get; set; }
        /// <summary>The quick-access toolbar.</summary>
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        /// <summary>Where the toolbar is.</summary>
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
        /// <summary>Application icon.</summary>
        public Image ApplicationIcon { get; set; }
        /// <summary>Whether group borders are drawn.</summary>
        public bool DrawGroupsBorder { get; set; }
        /// <summary>Whether the full-screen button shows.</summary>
        public DefaultBoolean ShowFullScreenButton { get; set; }
        /// <summary>When page headers show.</summary>
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        /// <summary>Whether the toolbar location selector shows.</summary>
        public bool ShowQatLocationSelector { get; set; }

        /// <summary>Starts a batch of settings.</summary>
        public void BeginInit()
        {
        }

        /// <summary>Ends a batch of settings: builds the pages.</summary>
        public void EndInit()
        {
            Height = 56;
            tabs.TabPages.Clear();
            foreach (var page in Pages.Where(p => p.Groups.Count > 0))
            {
                // Flow layout wraps the items onto more rows rather than hiding them in an overflow.
                var strip = new ToolStrip { Dock = DockStyle.Top, GripStyle = ToolStripGripStyle.Hidden, LayoutStyle = ToolStripLayoutStyle.Flow };
                strip.SizeChanged += (s, e) =>
                {
                    if (IsHandleCreated)
                    {
                        BeginInvoke((Action)(() => Height = Math.Max(56, strip.Bottom + tabs.Height - tabs.DisplayRectangle.Height + 4)));
                    }
                };
                foreach (var group in page.Groups)
                {
                    if (strip.Items.Count > 0)
                    {
                        strip.Items.Add(new ToolStripSeparator());
                    }
                    strip.Items.Add(new ToolStripLabel(group.Text) { Font = new Font(strip.Font, FontStyle.Bold), ForeColor = SystemColors.GrayText });
                    foreach (var item in group.ItemLinks)
                    {
                        strip.Items.Add(item.MakeView(false));
                    }
                }
                var tab = new TabPage(page.Text);
                tab.Controls.Add(strip);
                tabs.TabPages.Add(tab);
            }
        }
    }

    /// <summary>The status bar under a ribbon form, docked at the bottom.</summary>
    public class RibbonStatusBar : Control
    {
        readonly StatusStrip strip = new StatusStrip { Dock = DockStyle.Fill, SizingGrip = false };

        /// <summary>Makes the status bar.</summary>
        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
            Height = 24;
            Controls.Add(strip);
            ItemLinks.Changed = () =>
            {
                strip.Items.Clear();
                foreach (var item in ItemLinks)
                {
                    strip.Items.Add(item.MakeView(false));
                }
            };
        }

        /// <summary>The items shown.</summary>
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        /// <summary>The ribbon it belongs to.</summary>
        public RibbonControl Ribbon { get; set; }
    }
}
