/*
 * Main ribbon window for the stocktake screens. Ribbon buttons switch the left navigation pane
 * between its two groups: Groups[0] holds the stocktake period items and Groups[1] holds the
 * manual stocktake items. The accordion items inside those groups do one of two things. Some open
 * a separate window (periods, locations). The manual count item hosts a fresh ctrlManualStockTake
 * docked inside pnlControls. InitializeComponent fixes the group order that the index-based
 * handlers rely on.
 */
namespace QuateLin
    {
        using System;
        using System.Drawing;
        using System.Windows.Forms;
        using System.Collections.Generic;
        using DevExpress.LookAndFeel;
        using DevExpress.Utils;
        using DevExpress.Spreadsheet;
        using DevExpress.XtraEditors;
        using DevExpress.XtraPrinting;
        using DevExpress.XtraBars;
        using DevExpress.XtraBars.Docking;
        using DevExpress.XtraGrid;
        using DevExpress.XtraGrid.Views.Grid;
        using DevExpress.XtraGrid.Columns;
        using DevExpress.XtraGrid.Views.Base;
        using DevExpress.XtraWaitForm;
        using DevExpress.XtraEditors.Controls;
        using MelvinixClasses;
        using DevExpress.XtraSpreadsheet;
        using DevExpress.XtraBars.Ribbon;
        using DevExpress.XtraSplashScreen;
        using System.ComponentModel;
        using MelvinixDocs;
        using QuateLin.UserControls;

        public class frmMainSTD : RibbonForm
        {     
            private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
            private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
            private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
            private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
            private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
            private DevExpress.XtraBars.BarButtonItem bbtnExit;
            private DevExpress.XtraBars.BarButtonItem bbtnStocktakePeriods;
            private DevExpress.XtraBars.BarButtonItem bbtnManualStockTake;
            private DevExpress.XtraNavBar.NavBarControl navBarMenus;
            private DevExpress.XtraNavBar.NavBarGroup navBarSTPeriods;
            private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
            private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer2;
            private DevExpress.XtraNavBar.NavBarGroup navBarManual;
            private DevExpress.XtraBars.Navigation.AccordionControl accordionControl1;
            private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement2;
            public DevExpress.XtraBars.Navigation.AccordionControlElement aceMnualCount;
            private DevExpress.XtraBars.Navigation.AccordionControlElement acePrintCounts;
            private DevExpress.XtraBars.Navigation.AccordionControl accStocktakePeriods;
            private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement1;
            public DevExpress.XtraBars.Navigation.AccordionControlElement aceStocktakePeriods;
            public DevExpress.XtraEditors.PanelControl pnlControls;
            private DevExpress.XtraBars.Navigation.AccordionControlElement acestockLocations;
            /// <summary>
            /// Holds the control most recently hosted by aceMnualCount_Click; each click replaces
            /// it, so the instance created here is only a starting value.
            /// </summary>
            ctrlManualStockTake Manual = new ctrlManualStockTake();
            private System.ComponentModel.IContainer components = null;

            public frmMainSTD()
            {
                this.InitializeComponent();
            }
            private void bbtnExit_ItemClick(object sender, ItemClickEventArgs e)
            {
                this.Close();
            }           

            private void bbtnManualStockTake_ItemClick(object sender, ItemClickEventArgs e)
            {
                // Index 1 is navBarManual because of the order passed to Groups.AddRange in
                // InitializeComponent; reordering that array changes which menu this button shows.
                this.navBarMenus.ActiveGroup = this.navBarMenus.Groups[1];
                for (int i = 0; i < this.pnlControls.Controls.Count; i++)
                {
                    this.pnlControls.Controls.RemoveAt(i);
                }
            }
            private void aceMnualCount_Click(object sender, EventArgs e)
            {
                for (int i = 0; i < this.pnlControls.Controls.Count; i++)
                {
                    Control removed = this.pnlControls.Controls[i];
                    this.pnlControls.Controls.RemoveAt(i);
                    removed.Dispose();
                }     
                // A new control is built on every click, so the manual stocktake view starts
                // without state from an earlier visit.
                Manual = new ctrlManualStockTake();
                // Fill docking makes the control take the whole panel, which itself fills the area
                // right of the navigation pane.
                Manual.Dock = DockStyle.Fill;
                this.pnlControls.Controls.Add(Manual);
            }        
            private void bbtnStocktakePeriods_ItemClick(object sender, ItemClickEventArgs e)
            {
                // Index 0 is navBarSTPeriods, the group the form also starts with as ActiveGroup.
                this.navBarMenus.ActiveGroup = this.navBarMenus.Groups[0];
                for (int i = 0; i < this.pnlControls.Controls.Count; i++)
                {
                    this.pnlControls.Controls.RemoveAt(i);
                }
            }
            private void aceStocktakePeriods_Click(object sender, EventArgs e)
            {

                for (int i = 0; i < this.pnlControls.Controls.Count; i++)
                {
                    this.pnlControls.Controls.RemoveAt(i);
                }
                // Periods opens as its own modeless window, not inside pnlControls, and each click
                // opens another instance.
                frmSTPeriodsD Periods = new frmSTPeriodsD();
                Periods.Show();
            }

            private void acestockLocations_Click(object sender, EventArgs e)
            {
                // Opens the window behind the "Stocktake Bins" item, again modeless and a new
                // instance per click.
                frmStocktakeLocations fStockLocate = new frmStocktakeLocations(); fStockLocate.Show();
            }

            /// <summary>
            /// Releases the designer's component container only on explicit disposal, then lets the
            /// base form dispose its controls.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing && this.components != null)
                {
                    this.components.Dispose();
                }
                base.Dispose(disposing);
            }

            /// <summary>
            /// BeginInit and SuspendLayout calls here pair with the EndInit and ResumeLayout calls
            /// at the end, so properties are applied as one batch. The order of Controls.Add on the
            /// form matters for docking. The last-added control docks first, so the ribbon takes
            /// the top, the status bar the bottom, the navigation pane the left, and pnlControls
            /// fills what remains.
            /// </summary>
            private void InitializeComponent()
            {
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMainSTD));
                DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
                DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
                DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
                DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
                DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
                DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
                this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
                this.bbtnExit = new DevExpress.XtraBars.BarButtonItem();
                this.bbtnStocktakePeriods = new DevExpress.XtraBars.BarButtonItem();
                this.bbtnManualStockTake = new DevExpress.XtraBars.BarButtonItem();
                this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
                this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
                this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
                this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel();
                this.navBarMenus = new DevExpress.XtraNavBar.NavBarControl();
                this.navBarSTPeriods = new DevExpress.XtraNavBar.NavBarGroup();
                this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
                this.accStocktakePeriods = new DevExpress.XtraBars.Navigation.AccordionControl();
                this.accordionControlElement1 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
                this.aceStocktakePeriods = new DevExpress.XtraBars.Navigation.AccordionControlElement();
                this.acestockLocations = new DevExpress.XtraBars.Navigation.AccordionControlElement();
                this.navBarGroupControlContainer2 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
                this.accordionControl1 = new DevExpress.XtraBars.Navigation.AccordionControl();
                this.accordionControlElement2 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
                this.aceMnualCount = new DevExpress.XtraBars.Navigation.AccordionControlElement();
                this.acePrintCounts = new DevExpress.XtraBars.Navigation.AccordionControlElement();
                this.navBarManual = new DevExpress.XtraNavBar.NavBarGroup();
                this.pnlControls = new DevExpress.XtraEditors.PanelControl();
                ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.navBarMenus)).BeginInit();
                this.navBarMenus.SuspendLayout();
                this.navBarGroupControlContainer1.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.accStocktakePeriods)).BeginInit();
                this.navBarGroupControlContainer2.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.pnlControls)).BeginInit();
                this.SuspendLayout();
                // 
                // ribbon
                // 
                this.ribbon.ApplicationIcon = ((System.Drawing.Bitmap)(resources.GetObject("ribbon.ApplicationIcon")));
                this.ribbon.DrawGroupsBorder = false;
                this.ribbon.ExpandCollapseItem.Id = 0;
                this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                this.ribbon.ExpandCollapseItem,
                this.bbtnExit,
                this.bbtnStocktakePeriods,
                this.bbtnManualStockTake});
                this.ribbon.Location = new System.Drawing.Point(0, 0);
                this.ribbon.MaxItemId = 5;
                this.ribbon.Name = "ribbon";
                this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
                this.ribbonPage1});
                this.ribbon.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.True;
                this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
                this.ribbon.ShowQatLocationSelector = false;
                this.ribbon.ShowToolbarCustomizeItem = false;
                this.ribbon.Size = new System.Drawing.Size(1143, 129);
                this.ribbon.StatusBar = this.ribbonStatusBar;
                this.ribbon.Toolbar.ShowCustomizeItem = false;
                // 
                // bbtnExit
                // 
                this.bbtnExit.Caption = "Exit";
                this.bbtnExit.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
                this.bbtnExit.Glyph = ((System.Drawing.Image)(resources.GetObject("bbtnExit.Glyph")));
                this.bbtnExit.Id = 1;
                this.bbtnExit.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbtnExit.LargeGlyph")));
                this.bbtnExit.LargeWidth = 80;
                this.bbtnExit.Name = "bbtnExit";
                this.bbtnExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnExit_ItemClick);
                // 
                // bbtnStocktakePeriods
                // 
                this.bbtnStocktakePeriods.Caption = "Stocktake Periods";
                this.bbtnStocktakePeriods.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
                this.bbtnStocktakePeriods.Glyph = ((System.Drawing.Image)(resources.GetObject("bbtnStocktakePeriods.Glyph")));
                this.bbtnStocktakePeriods.Id = 2;
                this.bbtnStocktakePeriods.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbtnStocktakePeriods.LargeGlyph")));
                this.bbtnStocktakePeriods.LargeWidth = 80;
                this.bbtnStocktakePeriods.Name = "bbtnStocktakePeriods";
                this.bbtnStocktakePeriods.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnStocktakePeriods_ItemClick);
                // 
                // bbtnManualStockTake
                // 
                this.bbtnManualStockTake.Caption = "Manual Stock Adjustment";
                this.bbtnManualStockTake.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
                this.bbtnManualStockTake.Glyph = ((System.Drawing.Image)(resources.GetObject("bbtnManualStockTake.Glyph")));
                this.bbtnManualStockTake.Id = 3;
                this.bbtnManualStockTake.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbtnManualStockTake.LargeGlyph")));
                this.bbtnManualStockTake.LargeWidth = 80;
                this.bbtnManualStockTake.Name = "bbtnManualStockTake";
                this.bbtnManualStockTake.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbtnManualStockTake_ItemClick);
                // 
                // ribbonPage1
                // 
                this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
                this.ribbonPageGroup1});
                this.ribbonPage1.Name = "ribbonPage1";
                this.ribbonPage1.Text = "ribbonPage1";
                // 
                // ribbonPageGroup1
                // 
                this.ribbonPageGroup1.ItemLinks.Add(this.bbtnStocktakePeriods);
                this.ribbonPageGroup1.ItemLinks.Add(this.bbtnManualStockTake);
                this.ribbonPageGroup1.ItemLinks.Add(this.bbtnExit);
                this.ribbonPageGroup1.Name = "ribbonPageGroup1";
                this.ribbonPageGroup1.Text = "ribbonPageGroup1";
                // 
                // ribbonStatusBar
                // 
                this.ribbonStatusBar.Location = new System.Drawing.Point(0, 581);
                this.ribbonStatusBar.Name = "ribbonStatusBar";
                this.ribbonStatusBar.Ribbon = this.ribbon;
                this.ribbonStatusBar.Size = new System.Drawing.Size(1143, 25);
                // 
                // defaultLookAndFeel1
                // 
                this.defaultLookAndFeel1.EnableBonusSkins = true;
                this.defaultLookAndFeel1.LookAndFeel.SkinName = "London Liquid Sky";
                // 
                // navBarMenus
                // 
                this.navBarMenus.ActiveGroup = this.navBarSTPeriods;
                this.navBarMenus.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                this.navBarMenus.Controls.Add(this.navBarGroupControlContainer1);
                this.navBarMenus.Controls.Add(this.navBarGroupControlContainer2);
                this.navBarMenus.Dock = System.Windows.Forms.DockStyle.Left;
                this.navBarMenus.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
                this.navBarSTPeriods,
                this.navBarManual});
                this.navBarMenus.HideGroupCaptions = true;
                this.navBarMenus.Location = new System.Drawing.Point(0, 129);
                this.navBarMenus.Name = "navBarMenus";
                this.navBarMenus.OptionsNavPane.ExpandedWidth = 244;
                this.navBarMenus.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.NavigationPane;
                this.navBarMenus.Size = new System.Drawing.Size(244, 452);
                this.navBarMenus.TabIndex = 9;
                // 
                // navBarSTPeriods
                // 
                this.navBarSTPeriods.Caption = "Stocktake Periods";
                this.navBarSTPeriods.ControlContainer = this.navBarGroupControlContainer1;
                this.navBarSTPeriods.Expanded = true;
                this.navBarSTPeriods.GroupClientHeight = 358;
                this.navBarSTPeriods.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
                this.navBarSTPeriods.Name = "navBarSTPeriods";
                // 
                // navBarGroupControlContainer1
                // 
                this.navBarGroupControlContainer1.Appearance.BackColor = System.Drawing.SystemColors.Control;
                this.navBarGroupControlContainer1.Appearance.Options.UseBackColor = true;
                this.navBarGroupControlContainer1.Controls.Add(this.accStocktakePeriods);
                this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
                this.navBarGroupControlContainer1.Size = new System.Drawing.Size(240, 385);
                this.navBarGroupControlContainer1.TabIndex = 0;
                // 
                // accStocktakePeriods
                // 
                this.accStocktakePeriods.Appearance.Item.Normal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.accStocktakePeriods.Appearance.Item.Normal.Options.UseFont = true;
                this.accStocktakePeriods.ContextButtonsOptions.BottomPanelColor = System.Drawing.Color.Empty;
                this.accStocktakePeriods.ContextButtonsOptions.BottomPanelPadding = new System.Windows.Forms.Padding(5);
                this.accStocktakePeriods.ContextButtonsOptions.CenterPanelColor = System.Drawing.Color.Empty;
                this.accStocktakePeriods.ContextButtonsOptions.FarPanelColor = System.Drawing.Color.Empty;
                this.accStocktakePeriods.ContextButtonsOptions.FarPanelPadding = new System.Windows.Forms.Padding(5);
                this.accStocktakePeriods.ContextButtonsOptions.NearPanelColor = System.Drawing.Color.Empty;
                this.accStocktakePeriods.ContextButtonsOptions.NearPanelPadding = new System.Windows.Forms.Padding(5);
                this.accStocktakePeriods.ContextButtonsOptions.TopPanelColor = System.Drawing.Color.Empty;
                this.accStocktakePeriods.ContextButtonsOptions.TopPanelPadding = new System.Windows.Forms.Padding(5);
                this.accStocktakePeriods.Dock = System.Windows.Forms.DockStyle.Fill;
                this.accStocktakePeriods.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
                this.accordionControlElement1});
                this.accStocktakePeriods.ItemHeight = 50;
                this.accStocktakePeriods.Location = new System.Drawing.Point(0, 0);
                this.accStocktakePeriods.Name = "accStocktakePeriods";
                this.accStocktakePeriods.ShowGroupExpandButtons = false;
                this.accStocktakePeriods.Size = new System.Drawing.Size(240, 385);
                this.accStocktakePeriods.TabIndex = 16;
                this.accStocktakePeriods.Text = "accordionControl2";
                // 
                // accordionControlElement1
                // 
                this.accordionControlElement1.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
                this.aceStocktakePeriods,
                this.acestockLocations});
                this.accordionControlElement1.Expanded = true;
                this.accordionControlElement1.HeaderVisible = false;
                this.accordionControlElement1.Text = "accordionControlElement1";
                // 
                // aceStocktakePeriods
                // 
                this.aceStocktakePeriods.Image = ((System.Drawing.Image)(resources.GetObject("aceStocktakePeriods.Image")));
                this.aceStocktakePeriods.ImageLayoutMode = DevExpress.XtraBars.Navigation.ImageLayoutMode.Stretch;
                this.aceStocktakePeriods.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
                toolTipTitleItem1.Text = "StockTake Periods";
                toolTipItem1.LeftIndent = 6;
                toolTipItem1.Text = "Create and Edit Stocktake Periods";
                superToolTip1.Items.Add(toolTipTitleItem1);
                superToolTip1.Items.Add(toolTipItem1);
                this.aceStocktakePeriods.SuperTip = superToolTip1;
                this.aceStocktakePeriods.Text = "Stocktake Periods";
                this.aceStocktakePeriods.Click += new System.EventHandler(this.aceStocktakePeriods_Click);
                // 
                // acestockLocations
                // 
                this.acestockLocations.Image = ((System.Drawing.Image)(resources.GetObject("acestockLocations.Image")));
                this.acestockLocations.ImageLayoutMode = DevExpress.XtraBars.Navigation.ImageLayoutMode.Stretch;
                this.acestockLocations.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
                this.acestockLocations.Text = "Stocktake Bins";
                this.acestockLocations.Click += new System.EventHandler(this.acestockLocations_Click);
                // 
                // navBarGroupControlContainer2
                // 
                this.navBarGroupControlContainer2.Appearance.BackColor = System.Drawing.SystemColors.Control;
                this.navBarGroupControlContainer2.Appearance.Options.UseBackColor = true;
                this.navBarGroupControlContainer2.Controls.Add(this.accordionControl1);
                this.navBarGroupControlContainer2.Name = "navBarGroupControlContainer2";
                this.navBarGroupControlContainer2.Size = new System.Drawing.Size(240, 329);
                this.navBarGroupControlContainer2.TabIndex = 1;
                // 
                // accordionControl1
                // 
                this.accordionControl1.Appearance.Item.Normal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.accordionControl1.Appearance.Item.Normal.Options.UseFont = true;
                this.accordionControl1.ContextButtonsOptions.BottomPanelColor = System.Drawing.Color.Empty;
                this.accordionControl1.ContextButtonsOptions.BottomPanelPadding = new System.Windows.Forms.Padding(5);
                this.accordionControl1.ContextButtonsOptions.CenterPanelColor = System.Drawing.Color.Empty;
                this.accordionControl1.ContextButtonsOptions.FarPanelColor = System.Drawing.Color.Empty;
                this.accordionControl1.ContextButtonsOptions.FarPanelPadding = new System.Windows.Forms.Padding(5);
                this.accordionControl1.ContextButtonsOptions.NearPanelColor = System.Drawing.Color.Empty;
                this.accordionControl1.ContextButtonsOptions.NearPanelPadding = new System.Windows.Forms.Padding(5);
                this.accordionControl1.ContextButtonsOptions.TopPanelColor = System.Drawing.Color.Empty;
                this.accordionControl1.ContextButtonsOptions.TopPanelPadding = new System.Windows.Forms.Padding(5);
                this.accordionControl1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.accordionControl1.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
                this.accordionControlElement2});
                this.accordionControl1.ItemHeight = 50;
                this.accordionControl1.Location = new System.Drawing.Point(0, 0);
                this.accordionControl1.Name = "accordionControl1";
                this.accordionControl1.ShowGroupExpandButtons = false;
                this.accordionControl1.Size = new System.Drawing.Size(240, 329);
                this.accordionControl1.TabIndex = 15;
                this.accordionControl1.Text = "accordionControl1";
                // 
                // accordionControlElement2
                // 
                this.accordionControlElement2.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
                this.aceMnualCount,
                this.acePrintCounts});
                this.accordionControlElement2.Expanded = true;
                this.accordionControlElement2.HeaderVisible = false;
                this.accordionControlElement2.Text = "accordionControlElement1";
                // 
                // aceMnualCount
                // 
                this.aceMnualCount.Image = ((System.Drawing.Image)(resources.GetObject("aceMnualCount.Image")));
                this.aceMnualCount.ImageLayoutMode = DevExpress.XtraBars.Navigation.ImageLayoutMode.Stretch;
                this.aceMnualCount.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
                toolTipTitleItem2.Text = "Manual StockTake";
                toolTipItem2.LeftIndent = 6;
                toolTipItem2.Text = "Do a manual stocktake by branch and a selected division.";
                superToolTip2.Items.Add(toolTipTitleItem2);
                superToolTip2.Items.Add(toolTipItem2);
                this.aceMnualCount.SuperTip = superToolTip2;
                this.aceMnualCount.Text = "Manual Stocktake";
                this.aceMnualCount.Click += new System.EventHandler(this.aceMnualCount_Click);
                // 
                // acePrintCounts
                // 
                this.acePrintCounts.Image = ((System.Drawing.Image)(resources.GetObject("acePrintCounts.Image")));
                this.acePrintCounts.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
                this.acePrintCounts.Text = "Reprint Adjustments";
                // 
                // navBarManual
                // 
                this.navBarManual.Caption = "Manual Stocktake";
                this.navBarManual.ControlContainer = this.navBarGroupControlContainer2;
                this.navBarManual.GroupClientHeight = 329;
                this.navBarManual.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
                this.navBarManual.Name = "navBarManual";
                // 
                // pnlControls
                // 
                this.pnlControls.Dock = System.Windows.Forms.DockStyle.Fill;
                this.pnlControls.Location = new System.Drawing.Point(244, 129);
                this.pnlControls.Name = "pnlControls";
                this.pnlControls.Padding = new System.Windows.Forms.Padding(1);
                this.pnlControls.Size = new System.Drawing.Size(899, 452);
                this.pnlControls.TabIndex = 10;
                // 
                // frmMainSTD
                // 
                this.AllowFormGlass = DevExpress.Utils.DefaultBoolean.False;
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(1143, 606);
                this.Controls.Add(this.pnlControls);
                this.Controls.Add(this.navBarMenus);
                this.Controls.Add(this.ribbonStatusBar);
                this.Controls.Add(this.ribbon);
                this.Name = "frmMainSTD";
                this.Ribbon = this.ribbon;
                this.StatusBar = this.ribbonStatusBar;
                this.Text = "QuateLin";
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.navBarMenus)).EndInit();
                this.navBarMenus.ResumeLayout(false);
                this.navBarGroupControlContainer1.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.accStocktakePeriods)).EndInit();
                this.navBarGroupControlContainer2.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.accordionControl1)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.pnlControls)).EndInit();
                this.ResumeLayout(false);
                this.PerformLayout();
            }
        }
    }
