/*
 * Maintains the stocktake bin table through one LINQ to SQL context (STDB) and shows it in a
 * check-box grid. LoadLocations queries every bin sorted by Location and rebinds the grid; each
 * button handler changes the database and then calls it again, so the grid always reflects what
 * was just written. Create builds sequential names from the prefix and start number and inserts
 * them in one submit. Remove deletes checked rows by ID, skipping any bin whose name already
 * appears in StockTakes. Print reads label settings from a separate labels context and sends one
 * label per checked row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraSpreadsheet;
using MelvinixDataLib;
using MelvinixLabel;

namespace QuateLin
{
    public partial class frmStocktake : XtraForm
    {
        private enum ACZVFilter
        {
            All,
            NoCons,
            Cons,
            ZeroVar,
            VarOnly,
            NotCounted,
            CountedOnly
        }
        private enum AUFFilter
        {
            All,
            Unfinalized,
            Finalized
        }
        private enum AutoManual
        {
            Auto,
            Manual
        }
        private enum CONSFilter
        {
            NoCons,
            Cons,
            All
        }
        private enum CountOption
        {
            FirstCount,
            SecondCount
        }
        private enum NCWarningFilter
        {
            All,
            Warning,
            NoWarning
        }
        private enum NCZeroFilter
        {
            All,
            Zero,
            NotZero
        }
    }
    public class frmStocktakeLocations : XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gvLocations;
        private System.Windows.Forms.BindingSource bsStocktakeLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colID;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraEditors.TextEdit txtPreFix;
        private DevExpress.XtraEditors.LabelControl labelControl31;
        private DevExpress.XtraEditors.TextEdit txtStart;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit seNoOfLocations;
        private DevExpress.XtraEditors.SimpleButton btnCreateLocations;
        private DevExpress.XtraEditors.SimpleButton btnRemoveLocations;
        private DevExpress.XtraEditors.SimpleButton btnPrintLabels;

        /// <summary>
        /// The list bound to the grid; LoadLocations replaces it, so it never holds rows that were
        /// not read back from the database.
        /// </summary>
        private List<StocktakeLocation> stLocations = new List<StocktakeLocation>();
        /// <summary>
        /// Holds only the bins built by the latest Create click; it is reset before each batch.
        /// </summary>
        private List<StocktakeLocation> stLocationsTemp = new List<StocktakeLocation>();
        /// <summary>
        /// One context for the form's whole life: the load query, the inserts, the in-use check and
        /// the raw deletes all go through it.
        /// </summary>
        private STDataContext STDB = new STDataContext();

        #region Constructor & Functions

        public frmStocktakeLocations()
        {
            InitializeComponent();
        }

        private void frmStocktakeLocations_Load(
            object sender,
            EventArgs e)
        {
            LoadLocations();
        }

        /// <summary>
        /// Setting DataSource to a new list after every change makes the grid show the freshly
        /// sorted rows, including ones added or removed by the buttons.
        /// </summary>
        private void LoadLocations()
        {
            stLocations = new List<StocktakeLocation>();
            stLocations =
                (from x in STDB.StocktakeLocations
                    orderby x.Location
                    select x).ToList();
            bsStocktakeLocation.DataSource = stLocations;
        }

        #endregion Constructor & Functions

        #region Form Buttons

        private void btnClose_Click(
            object sender,
            EventArgs e)
        {
            this.Close();
        }

        private void btnCreateLocations_Click(
            object sender,
            EventArgs e)
        {
            if (
                XtraMessageBox.Show(
                    "Continue to create stocktake locations?",
                    "Create Locations",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Exclamation
                ) != DialogResult.Yes
            )
                return;

            stLocationsTemp = new List<StocktakeLocation>();
            string preFix = txtPreFix.Text;

            // The start box is read-only and defaults to "100", so this normally parses that value
            // after trimming.
            int start =
                Convert.ToInt32(
                    txtStart.Text.Trim()
                );
            // The spin editor is limited to 1 to 100 in the designer, so the loop runs at least
            // once and at most 100 times.
            int noOfLocs =
                Convert.ToInt32(
                    seNoOfLocations.Value
                );
            // With prefix "STL", start 100 and 3 bins, this produces "STL-100", "STL-101" and
            // "STL-102".
            for (int i = 0; i < noOfLocs; i++)
            {
                string loc = preFix + "-" + start;
                while (STDB.StocktakeLocations.Any(x => x.Location == loc))
                {
                    start++;
                    loc = preFix + "-" + start;
                }
                start++;

                StocktakeLocation newStLoc = new StocktakeLocation();
                newStLoc.Location = loc;
                stLocationsTemp.Add(newStLoc);
            }

            // All new rows are queued first and written by a single SubmitChanges.
            STDB.StocktakeLocations.InsertAllOnSubmit(stLocationsTemp);
            STDB.SubmitChanges();

            LoadLocations();
        }

        private void btnRemoveLocations_Click(
            object sender,
            EventArgs e)
        {
            // The confirmation is asked before the selection is checked, so the user confirms even
            // when nothing is checked.
            if (
                XtraMessageBox.Show(
                    "Continue to remove selected locations?",
                    "Remove Locations",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Exclamation
                ) != DialogResult.Yes
            )
                return;

            // Rows are selected through the check-box column set up by CheckBoxRowSelect in the
            // designer.
            if (gvLocations.SelectedRowsCount == 0)
            {
                XtraMessageBox.Show(
                    "No items selected! Please select items with check box.",
                    "Stocktake",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand
                );
                return;
            }

            // All row handles are read before any reload; the grid is rebound only after the loop,
            // so the handles stay valid while deleting.
            int[] selectedRows = gvLocations.GetSelectedRows();
            for (int i = 0; i < selectedRows.Length; i++)
            {
                int intGridHandle = selectedRows[i];

                int id =
                    (int)
                        gvLocations.GetRowCellValue(
                            intGridHandle,
                            "ID"
                        );

                string STLocation =
                    gvLocations.GetRowCellValue(
                            intGridHandle,
                            "Location"
                        )
                        .ToString();

                // Both sides are upper-cased and trimmed, so a StockTakes row with "stl-100 "
                // blocks deletion of "STL-100". Each blocked bin gets its own warning and the loop
                // moves on to the next one.
                if (
                    STDB.StockTakes.Any(x => x.Location.ToUpper().Trim() == STLocation.ToUpper().Trim())
                )
                {
                    XtraMessageBox.Show(
                        "Stocktake Location - " + STLocation + " is in use and cannot be deleted.",
                        "Locations",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning
                    );
                    continue;
                }

                // The row is deleted directly by ID with a parameterised command and not through
                // the context's change tracking, so the grid must be requeried afterwards.
                STDB.ExecuteCommand(
                    "DELETE FROM StocktakeLocations where ID = {0}",
                    id
                );
            }

            // Requerying here drops the deleted bins from the grid and keeps the ones that were in
            // use.
            LoadLocations();
        }

        private void btnPrintLabels_Click(
            object sender,
            EventArgs e)
        {
            if (
                XtraMessageBox.Show(
                    "Continue to print selected location labels?",
                    "Print Locations",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Exclamation
                ) != DialogResult.Yes
            )
                return;

            if (gvLocations.SelectedRowsCount == 0)
            {
                XtraMessageBox.Show(
                    "No items selected! Please select items with check box.",
                    "Stocktake",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand
                );
                return;
            }

            int[] selectedRows = gvLocations.GetSelectedRows();

            Parameter Pa = new Parameter();
            using (var DB = new LINQLabelsDataContext())
            {
                // Reads only the first Parameters row; the labels context is disposed once that
                // row has been read.
                Pa = DB.Parameters.Select(P => P).FirstOrDefault();
            }

            List<FALabels.StocktakeLocationLabel> lstLabels =
                new List<FALabels.StocktakeLocationLabel>();

            for (int i = 0; i < selectedRows.Length; i++)
            {
                int intGridHandle = selectedRows[i];

                int ID =
                    (int)
                        gvLocations.GetRowCellValue(
                            intGridHandle,
                            "ID"
                        );

                string loc =
                    gvLocations.GetRowCellValue(
                            intGridHandle,
                            "Location"
                        )
                        .ToString();

                FALabels.StocktakeLocationLabel L = new FALabels.StocktakeLocationLabel();
                // Each label carries only its location text; the logo bytes are passed once, for
                // all labels, from Pa below.
                L.Logo = null;
                L.Location = loc;

                lstLabels.Add(L);
            }

            // The label width and height stored in Parameters are converted to whole numbers
            // before printing.
            FALabels.PrintStocktakelocationlabel(
                lstLabels,
                Pa.LogoLabels.ToArray(),
                Convert.ToInt32(Pa.Label1Width),
                Convert.ToInt32(Pa.Label1Height)
            );
        }

        #endregion Form Buttons

        #region Designer

        /// <summary>
        /// Releases the designer components, the data context and then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                STDB.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the prefix box forces upper case with at most 9 characters, the start
        /// box is read-only with "100", the bin count spins from 1 to 100, and the ID column is not
        /// shown but is still read by the handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStocktakeLocations));
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.btnPrintLabels = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemoveLocations = new DevExpress.XtraEditors.SimpleButton();
            this.btnCreateLocations = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.seNoOfLocations = new DevExpress.XtraEditors.SpinEdit();
            this.txtStart = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtPreFix = new DevExpress.XtraEditors.TextEdit();
            this.labelControl31 = new DevExpress.XtraEditors.LabelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.bsStocktakeLocation = new System.Windows.Forms.BindingSource();
            this.gvLocations = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seNoOfLocations.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPreFix.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStocktakeLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLocations)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.btnClose);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(0, 381);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(444, 28);
            this.panelControl2.TabIndex = 2;
            // 
            // btnClose
            // 
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.Location = new System.Drawing.Point(2, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 24);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.btnPrintLabels);
            this.panelControl3.Controls.Add(this.btnRemoveLocations);
            this.panelControl3.Controls.Add(this.btnCreateLocations);
            this.panelControl3.Controls.Add(this.labelControl2);
            this.panelControl3.Controls.Add(this.seNoOfLocations);
            this.panelControl3.Controls.Add(this.txtStart);
            this.panelControl3.Controls.Add(this.labelControl1);
            this.panelControl3.Controls.Add(this.txtPreFix);
            this.panelControl3.Controls.Add(this.labelControl31);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl3.Location = new System.Drawing.Point(266, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(178, 381);
            this.panelControl3.TabIndex = 4;
            // 
            // btnPrintLabels
            // 
            this.btnPrintLabels.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintLabels.Image")));
            this.btnPrintLabels.Location = new System.Drawing.Point(6, 235);
            this.btnPrintLabels.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnPrintLabels.Name = "btnPrintLabels";
            this.btnPrintLabels.Size = new System.Drawing.Size(161, 20);
            this.btnPrintLabels.TabIndex = 69;
            this.btnPrintLabels.Text = "Print Selected Labels";
            this.btnPrintLabels.Click += new System.EventHandler(this.btnPrintLabels_Click);
            // 
            // btnRemoveLocations
            // 
            this.btnRemoveLocations.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveLocations.Image")));
            this.btnRemoveLocations.Location = new System.Drawing.Point(6, 174);
            this.btnRemoveLocations.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnRemoveLocations.Name = "btnRemoveLocations";
            this.btnRemoveLocations.Size = new System.Drawing.Size(161, 20);
            this.btnRemoveLocations.TabIndex = 68;
            this.btnRemoveLocations.Text = "Remove Selected Bins";
            this.btnRemoveLocations.Click += new System.EventHandler(this.btnRemoveLocations_Click);
            // 
            // btnCreateLocations
            // 
            this.btnCreateLocations.Image = ((System.Drawing.Image)(resources.GetObject("btnCreateLocations.Image")));
            this.btnCreateLocations.Location = new System.Drawing.Point(6, 112);
            this.btnCreateLocations.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCreateLocations.Name = "btnCreateLocations";
            this.btnCreateLocations.Size = new System.Drawing.Size(161, 22);
            this.btnCreateLocations.TabIndex = 67;
            this.btnCreateLocations.Text = "Create Bins";
            this.btnCreateLocations.Click += new System.EventHandler(this.btnCreateLocations_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(6, 91);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(51, 13);
            this.labelControl2.TabIndex = 64;
            this.labelControl2.Text = "No of  Bins";
            // 
            // seNoOfLocations
            // 
            this.seNoOfLocations.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.seNoOfLocations.Location = new System.Drawing.Point(104, 88);
            this.seNoOfLocations.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.seNoOfLocations.Name = "seNoOfLocations";
            this.seNoOfLocations.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seNoOfLocations.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            this.seNoOfLocations.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.seNoOfLocations.Size = new System.Drawing.Size(63, 20);
            this.seNoOfLocations.TabIndex = 63;
            // 
            // txtStart
            // 
            this.txtStart.EditValue = "100";
            this.txtStart.Location = new System.Drawing.Point(104, 63);
            this.txtStart.Name = "txtStart";
            this.txtStart.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.txtStart.Properties.Appearance.Options.UseFont = true;
            this.txtStart.Properties.Appearance.Options.UseTextOptions = true;
            this.txtStart.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtStart.Properties.AppearanceReadOnly.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStart.Properties.AppearanceReadOnly.Options.UseFont = true;
            this.txtStart.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtStart.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtStart.Properties.DisplayFormat.FormatString = "{0:N0}";
            this.txtStart.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtStart.Properties.EditFormat.FormatString = "{0:N0}";
            this.txtStart.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtStart.Properties.ReadOnly = true;
            this.txtStart.Size = new System.Drawing.Size(63, 20);
            this.txtStart.TabIndex = 44;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(6, 67);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(80, 13);
            this.labelControl1.TabIndex = 43;
            this.labelControl1.Text = "Increment starts";
            // 
            // txtPreFix
            // 
            this.txtPreFix.EditValue = "STL";
            this.txtPreFix.Location = new System.Drawing.Point(6, 31);
            this.txtPreFix.Name = "txtPreFix";
            this.txtPreFix.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.txtPreFix.Properties.Appearance.Options.UseFont = true;
            this.txtPreFix.Properties.AppearanceReadOnly.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPreFix.Properties.AppearanceReadOnly.Options.UseFont = true;
            this.txtPreFix.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtPreFix.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPreFix.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPreFix.Properties.MaxLength = 9;
            this.txtPreFix.Size = new System.Drawing.Size(98, 20);
            this.txtPreFix.TabIndex = 42;
            // 
            // labelControl31
            // 
            this.labelControl31.Location = new System.Drawing.Point(6, 12);
            this.labelControl31.Name = "labelControl31";
            this.labelControl31.Size = new System.Drawing.Size(161, 13);
            this.labelControl31.TabIndex = 41;
            this.labelControl31.Text = "Prefix to start (Max 9 characters)";
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.bsStocktakeLocation;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gvLocations;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(266, 381);
            this.gridControl1.TabIndex = 5;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                this.gvLocations});
            // 
            // bsStocktakeLocation
            // 
            this.bsStocktakeLocation.DataSource = typeof(StocktakeLocation);
            // 
            // gvLocations
            // 
            this.gvLocations.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                this.colID,
                this.colLocation});
            this.gvLocations.GridControl = this.gridControl1;
            this.gvLocations.Name = "gvLocations";
            this.gvLocations.OptionsSelection.CheckBoxSelectorColumnWidth = 25;
            this.gvLocations.OptionsSelection.MultiSelect = true;
            this.gvLocations.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gvLocations.OptionsView.ShowGroupPanel = false;
            // 
            // colID
            // 
            this.colID.FieldName = "ID";
            this.colID.Name = "colID";
            // 
            // colLocation
            // 
            this.colLocation.Caption = "Stocktake Bin";
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            this.colLocation.Visible = true;
            this.colLocation.VisibleIndex = 1;
            // 
            // frmStocktakeLocations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(444, 409);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelControl2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmStocktakeLocations";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Stocktake Bins";
            this.Load += new System.EventHandler(this.frmStocktakeLocations_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seNoOfLocations.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPreFix.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsStocktakeLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLocations)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Designer
    }
}
