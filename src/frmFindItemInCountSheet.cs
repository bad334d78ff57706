/*
 * Finds an item on the count sheets of one stocktake period by part number, barcode or serial
 * number, and lists the count lines that hold it. The item is the inventory part with that part
 * number or barcode, or the part that the serial number belongs to (Stocktake.
 * GetSerialNumberItemCode). An item on none of the sheets can be added to the count sheet the user
 * focuses, through Stocktake.AddItemToCountsheet with the period and branch the caller gives.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MelvinixDataLib;

namespace QuateLin
{
    /// <summary>
    /// Finds an item in a stocktake period's count sheets and adds it to one of them.
    /// </summary>
    public partial class frmFindItemInCountSheet : XtraForm
    {
        /// <summary>
        /// The period's name, which every count line of the period carries.
        /// </summary>
        public string STPeriod = "";
        /// <summary>
        /// Whether the period counts by branch: the IsByBranch argument of AddItemToCountsheet.
        /// </summary>
        public bool ByBranch = false;
        /// <summary>
        /// The period's branch ("NA" when not by branch): the SelectedBranches argument of
        /// AddItemToCountsheet, whose first entry every added line carries.
        /// </summary>
        public string[] SelectedBranches = new[] { "NA" };

        STDataContext STDB = new STDataContext();

        /// <summary>
        /// The inventory part of the last search; null when the searched code is no item.
        /// </summary>
        string PartNumber;
        /// <summary>
        /// How many count lines the last search found.
        /// </summary>
        int LinesFound = 0;

        public frmFindItemInCountSheet()
        {
            InitializeComponent();
        }

        private void frmFindItemInCountSheet_Load(object sender, EventArgs e)
        {
            Text = "Find an item in the count sheets of " + STPeriod;
            grdSheets.DataSource = (from s in STDB.StocktakePeriods
                                    join m in STDB.StocktakePeriodMasters on s.MasterID equals m.MasterID
                                    where m.Period == STPeriod
                                    select s).OrderBy(x => x.ID).ToList();
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                Find();
                e.Handled = true;
            }
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            Find();
        }

        /// <summary>
        /// Lists the period's count lines whose part number, barcode or serial number is the searched
        /// code, or whose part is the item it names.
        /// </summary>
        private void Find()
        {
            string Code = txtSearch.Text.Trim();
            if (Code == "")
            {
                XtraMessageBox.Show("Enter a part number, barcode or serial number to find.", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            using (var dbc = new MelvinixDataContext())
            {
                PartNumber = dbc.Inventories.Where(x => x.PartNumber == Code || x.Barcode == Code).Select(x => x.PartNumber).FirstOrDefault();
            }
            if (PartNumber == null)
            {
                string SerialItem = Stocktake.GetSerialNumberItemCode(Code);
                PartNumber = SerialItem == "NONE" ? null : SerialItem;
            }

            string Part = PartNumber ?? Code;
            var Lines = STDB.StockTakes.Where(x => x.StockTakePeriod == STPeriod
                    && (x.PartNumber == Part || x.Barcode == Code || x.SerialNumber == Code))
                .OrderBy(x => x.STPeriodID).ThenBy(x => x.Warehouse).ToList();
            grdLines.DataSource = Lines;
            LinesFound = Lines.Count;
            if (Lines.Count == 0)
            {
                XtraMessageBox.Show(PartNumber == null
                    ? Code + " is on no count sheet of " + STPeriod + " and is not an item in the inventory."
                    : PartNumber + " is on no count sheet of " + STPeriod + ". Focus a count sheet and add it.",
                    "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Adds the item found by the last search to the focused count sheet, then searches again to
        /// show its new lines.
        /// </summary>
        private void btnAddToSheet_Click(object sender, EventArgs e)
        {
            var STP = gvSheets.GetFocusedRow() as StocktakePeriod;
            if (PartNumber == null || STP == null)
            {
                XtraMessageBox.Show("Find an item in the inventory and focus a count sheet first.", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (LinesFound > 0)
            {
                XtraMessageBox.Show(PartNumber + " is already on a count sheet of " + STPeriod + ".", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            Stocktake.AddItemToCountsheet(STP.ID, STPeriod, ByBranch, SelectedBranches, PartNumber);
            Find();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
