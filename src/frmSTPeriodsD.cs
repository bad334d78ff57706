/*
 * The periods screen: the stocktake periods (StocktakePeriodMaster) on the left, the focused
 * period's fields above them and its count sheets (StocktakePeriod) on the right. A period is added
 * or changed here, a count sheet is added for a warehouse/group/type/brand (the maker's lists in
 * ctrInvDGTB) or removed while it holds no lines, processed (a zero-count line for every stocked
 * item it selects in the warehouses it selects, through Stocktake.AddItemToCountsheet (a serialised
 * item one line per serial in stock), and the period's stock figures from
 * Stocktake.GetStockOnHandValue) and opened on the count sheet screen. STDB is made anew on every
 * load, so the grids always show freshly read rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MelvinixCore.Classes;
using MelvinixDataLib;

namespace QuateLin
{
    /// <summary>
    /// Adds, changes and processes stocktake periods and their count sheets.
    /// </summary>
    public partial class frmSTPeriodsD : XtraForm
    {
        /// <summary>
        /// The period focused when the screen opens; 0 leaves the focus on the first (newest) period.
        /// </summary>
        public int StartMasterID = 0;

        /// <summary>
        /// True after New period: Save then inserts a period instead of changing the focused one.
        /// </summary>
        bool IsNewPeriod = false;

        STDataContext STDB = new STDataContext();

        /// <summary>
        /// The maker's warehouse, group, type and brand lists for a new count sheet.
        /// </summary>
        MelvinixCore.ctrInvDGTB InvDGTB = new MelvinixCore.ctrInvDGTB();

        public frmSTPeriodsD()
        {
            InitializeComponent();
        }

        private void frmSTPeriodsD_Load(object sender, EventArgs e)
        {
            cboBranch.Properties.Items.AddRange(LookupLists.GetBranchList().Select(x => x.BranchCode).ToArray());
            InvDGTB.Dock = DockStyle.Fill;
            InvDGTB.IsInventory = false;
            pnlInventory.Controls.Add(InvDGTB);
            LoadPeriods(StartMasterID);
        }

        /// <summary>
        /// Reloads the periods, newest first, and focuses the period MasterID when it is listed.
        /// </summary>
        private void LoadPeriods(int MasterID)
        {
            STDB = new STDataContext();
            grdPeriods.DataSource = STDB.StocktakePeriodMasters.OrderByDescending(x => x.DateFrom).ThenByDescending(x => x.MasterID).ToList();
            int at = gvPeriods.LocateByValue("MasterID", MasterID);
            if (at >= 0)
            {
                gvPeriods.FocusedRowHandle = at;
            }
            ShowPeriod();
        }

        private StocktakePeriodMaster FocusedPeriod()
        {
            return gvPeriods.GetFocusedRow() as StocktakePeriodMaster;
        }

        private StocktakePeriod FocusedSheet()
        {
            return gvSheets.GetFocusedRow() as StocktakePeriod;
        }

        /// <summary>
        /// Puts the focused period into the editors and lists its count sheets. The group, type and
        /// brand lists are open only where the period's switches G, T and B are on.
        /// </summary>
        private void ShowPeriod()
        {
            IsNewPeriod = false;
            var STPM = FocusedPeriod();
            txtPeriod.Text = STPM?.Period ?? "";
            dteFrom.EditValue = STPM?.DateFrom;
            dteTo.EditValue = STPM?.DateTo;
            chkIsByBranch.Checked = STPM?.IsByBranch ?? false;
            cboBranch.EditValue = STPM != null && STPM.IsByBranch ? STPM.BranchCode : null;
            chkIsScanQueue.Checked = STPM?.IsScanQueue ?? false;
            chkG.Checked = STPM?.G ?? false;
            chkT.Checked = STPM?.T ?? false;
            chkB.Checked = STPM?.B ?? false;
            chkIsLocked.Checked = STPM?.IsLocked ?? false;
            InvDGTB.cmbGroups.Enabled = STPM?.G ?? false;
            InvDGTB.cmbTypes.Enabled = STPM?.T ?? false;
            InvDGTB.cmbBrands.Enabled = STPM?.B ?? false;
            grdSheets.DataSource = STPM == null ? new List<StocktakePeriod>()
                : STDB.StocktakePeriods.Where(x => x.MasterID == STPM.MasterID).OrderBy(x => x.ID).ToList();
        }

        private void gvPeriods_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            ShowPeriod();
        }

        private void btnNewPeriod_Click(object sender, EventArgs e)
        {
            txtPeriod.Text = "";
            dteFrom.EditValue = DateTime.Today;
            dteTo.EditValue = DateTime.Today;
            chkIsByBranch.Checked = false;
            cboBranch.EditValue = null;
            chkIsScanQueue.Checked = false;
            chkG.Checked = false;
            chkT.Checked = false;
            chkB.Checked = false;
            chkIsLocked.Checked = false;
            IsNewPeriod = true;
            txtPeriod.Focus();
        }

        /// <summary>
        /// Inserts the new period, or writes the editors to the focused one. A new period starts with
        /// every figure at 0, unfinalized. A period not counted by branch stores the branch "NA".
        /// </summary>
        private void btnSavePeriod_Click(object sender, EventArgs e)
        {
            string Period = txtPeriod.Text.Trim();
            if (Period == "")
            {
                XtraMessageBox.Show("Enter a name for the period.", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var STPM = IsNewPeriod ? new StocktakePeriodMaster() : FocusedPeriod();
            if (STPM == null)
            {
                XtraMessageBox.Show("Click New period first.", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            STPM.Period = Period;
            STPM.DateFrom = dteFrom.EditValue is DateTime ? (DateTime?)dteFrom.DateTime : null;
            STPM.DateTo = dteTo.EditValue is DateTime ? (DateTime?)dteTo.DateTime : null;
            STPM.IsByBranch = chkIsByBranch.Checked;
            STPM.BranchCode = chkIsByBranch.Checked ? Convert.ToString(cboBranch.EditValue).Trim() : "NA";
            STPM.IsScanQueue = chkIsScanQueue.Checked;
            STPM.G = chkG.Checked;
            STPM.T = chkT.Checked;
            STPM.B = chkB.Checked;
            STPM.IsLocked = chkIsLocked.Checked;
            if (IsNewPeriod)
            {
                // The figures are NOT NULL; a new entity already holds 0 and false in each of them.
                STDB.StocktakePeriodMasters.InsertOnSubmit(STPM);
            }
            STDB.SubmitChanges();
            LoadPeriods(STPM.MasterID);
        }

        /// <summary>
        /// Adds a count sheet for the warehouse, group, type and brand picked in the maker's lists;
        /// "*" (or nothing picked) means all, and a switch the period has off always stores "*".
        /// IsByGTB is set when the period has any of its switches on.
        /// </summary>
        private void btnAddSheet_Click(object sender, EventArgs e)
        {
            var STPM = FocusedPeriod();
            if (STPM == null)
            {
                XtraMessageBox.Show("Pick a period first.", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            STDB.StocktakePeriods.InsertOnSubmit(new StocktakePeriod
            {
                MasterID = STPM.MasterID,
                Warehouse = Picked(InvDGTB.cmbDivisions, true),
                InvGroup = Picked(InvDGTB.cmbGroups, STPM.G),
                InvType = Picked(InvDGTB.cmbTypes, STPM.T),
                InvBrand = Picked(InvDGTB.cmbBrands, STPM.B),
                IsByGTB = STPM.G || STPM.T || STPM.B,
                TotalValue = 0,
                ValueAfterCount = 0,
                Variance = 0,
                ForceFinalize = false,
                CountSheetProcess = false,
                Finalized = false,
                FinalizedBy = "NA"
            });
            STDB.SubmitChanges();
            ShowPeriod();
        }

        private static string Picked(ComboBoxEdit List, bool IsOn)
        {
            string Value = IsOn ? Convert.ToString(List.EditValue).Trim() : "";
            return Value == "" ? "*" : Value;
        }

        private void btnRemoveSheet_Click(object sender, EventArgs e)
        {
            var STP = FocusedSheet();
            if (STP == null)
            {
                XtraMessageBox.Show("Pick a count sheet first.", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (STDB.StockTakes.Any(x => x.STPeriodID == STP.ID))
            {
                XtraMessageBox.Show("Count sheet " + STP.ID + " holds count lines and cannot be removed.", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            STDB.StocktakePeriods.DeleteOnSubmit(STP);
            STDB.SubmitChanges();
            ShowPeriod();
        }

        /// <summary>
        /// Puts a zero-count line on the sheet for each stocked item its warehouse, group, type and
        /// brand select (within the period's branch), through AddItemToCountsheet, which writes a line
        /// per selected warehouse of the item (an alias item one per alias and alias warehouse), or
        /// for a serialised item through AddSerialItemToCountsheet, one line per serial number in
        /// stock. Then the sheet is marked processed and the period takes the stock figures of that
        /// moment.
        /// </summary>
        private void btnProcessSheet_Click(object sender, EventArgs e)
        {
            var STPM = FocusedPeriod();
            var STP = FocusedSheet();
            if (STPM == null || STP == null)
            {
                XtraMessageBox.Show("Pick a count sheet first.", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (STP.CountSheetProcess)
            {
                XtraMessageBox.Show("Count sheet " + STP.ID + " has already been processed.", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            try
            {
                Cursor = Cursors.WaitCursor;
                string[] SelectedBranches = new[] { BranchOf(STPM) };
                HashSet<string> Warehouses = SheetWarehouses(STP, STPM.IsByBranch, SelectedBranches);
                foreach (string PartNumber in SelectedItems(STP, Warehouses))
                {
                    if (InventoryDLLINQ.IsSerialInvItem(PartNumber))
                    {
                        foreach (string SerialNumber in SerialsInStock(PartNumber))
                            Stocktake.AddSerialItemToCountsheet(STP.ID, STPM.Period, STPM.IsByBranch, SelectedBranches, SerialNumber, PartNumber);
                    }
                    else
                        Stocktake.AddItemToCountsheet(STP.ID, STPM.Period, STPM.IsByBranch, SelectedBranches, PartNumber, Warehouses);
                }

                var OH = Stocktake.GetStockOnHandValue(STPM.IsByBranch, SelectedBranches);
                STPM.OHQty = OH.TotalQty;
                STPM.StockOwnValue = OH.OwnValue;
                STPM.StockValueCons = OH.ConsValue;
                STPM.TotalValue = OH.TotalValue;
                STP.CountSheetProcess = true;
                STDB.SubmitChanges();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            LoadPeriods(STPM.MasterID);
        }

        /// <summary>
        /// The warehouses (upper case, trimmed) the sheet selects: its own, or for "*" all, null
        /// when not by branch; a period by branch only the branch's warehouses.
        /// </summary>
        private static HashSet<string> SheetWarehouses(StocktakePeriod STP, bool IsByBranch, string[] SelectedBranches)
        {
            if (IsByBranch)
                return new HashSet<string>(SelectedBranches.SelectMany(b => LookupLists.GetDivisionsByBranchList(b))
                    .Where(d => d.Warehouse != null && Selects(STP.Warehouse, d.Warehouse)).Select(d => d.Warehouse.ToUpper().Trim()));
            return Selects(STP.Warehouse, null) ? null : new HashSet<string> { STP.Warehouse.ToUpper().Trim() };
        }

        /// <summary>
        /// The stocked items (as GetStockOnHandValue counts stock: not deleted, not non-stock, own or
        /// consignment on hand) with a row in the Warehouses (null: any) the sheet selects.
        /// </summary>
        private static List<string> SelectedItems(StocktakePeriod STP, HashSet<string> Warehouses)
        {
            using (var dbc = new MelvinixDataContext())
            {
                var rows = (from inv in dbc.Inventories
                            join wh in dbc.InventoryWarehouses on inv.PartNumber equals wh.PartNumber
                            where inv.Deleted == false
                               && (inv.NonStockItem ?? false) == false
                               && ((wh.OnHandQty ?? 0) != 0 || wh.ConsOHQty != 0)
                            select new { inv.PartNumber, wh.WareHouse, inv.InventoryGroup, inv.InventoryType, inv.InventoryCategory }).ToList();
                return rows.Where(r => Selects(STP.InvGroup, r.InventoryGroup)
                        && Selects(STP.InvType, r.InventoryType) && Selects(STP.InvBrand, r.InventoryCategory)
                        && (Warehouses == null || Warehouses.Contains((r.WareHouse ?? "").ToUpper().Trim())))
                    .Select(r => r.PartNumber).Distinct().OrderBy(x => x).ToList();
            }
        }

        /// <summary>The part's serial numbers that are in stock, as the count sheet reads a serial's status.</summary>
        private static List<string> SerialsInStock(string PartNumber)
        {
            using (var dbc = new MelvinixDataContext())
                return dbc.InventorySerialNumbers.Where(x => x.PartNumber == PartNumber).Select(x => x.SerialNumber).ToList()
                    .Select(x => x.Trim()).Distinct(StringComparer.OrdinalIgnoreCase)
                    .Where(x => Stocktake.IsInStockSerialStatus(Stocktake.GetSerialNumberStatus(x))).OrderBy(x => x).ToList();
        }

        private static bool Selects(string Filter, string Value)
        {
            string f = (Filter ?? "").Trim();
            return f == "" || f == "*" || string.Equals(f, (Value ?? "").Trim(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The branch the count works in, as frmMainSTD passes it to the count sheet screen: "NA" for
        /// a period not counted by branch, else its branch or, with none set, the user's default.
        /// </summary>
        private static string BranchOf(StocktakePeriodMaster STPM)
        {
            string BranchCode = (STPM.BranchCode ?? "").Trim();
            if (!STPM.IsByBranch)
            {
                return "NA";
            }
            return BranchCode != "" && BranchCode != "NA" ? BranchCode : LookupLists.GetUserDefaultBranchCode();
        }

        /// <summary>
        /// Opens the focused sheet on the count sheet screen with the fields frmMainSTD sets; an
        /// unprocessed sheet is refused, as there.
        /// </summary>
        private void btnOpenSheet_Click(object sender, EventArgs e)
        {
            var STPM = FocusedPeriod();
            var STP = FocusedSheet();
            if (STPM == null || STP == null)
            {
                XtraMessageBox.Show("Pick a count sheet first.", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!STP.CountSheetProcess)
            {
                XtraMessageBox.Show("Count sheet " + STP.ID + " has not been processed yet. Process it first.", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            using (var CountSheet = new frmStocktake
            {
                STPeriodID = STP.ID,
                MasterID = STPM.MasterID,
                BranchCode = BranchOf(STPM),
                Period = STPM.Period,
                IsByBranch = STPM.IsByBranch,
                IsScanQueue = STPM.IsScanQueue,
                IsLocked = STPM.IsLocked
            })
            {
                CountSheet.ShowDialog(this);
            }
            // The count sheet screen stores the sheet's figures.
            LoadPeriods(STPM.MasterID);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
