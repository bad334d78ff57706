/*
 * Analyses one stocktake period: its count sheets with their stock value, counted value and
 * variance, the count lines with a variance, and the items not counted on any sheet. Every load
 * works the figures out from the lines (valued as the count sheet screen values them) and stores
 * them on the sheets and on the master, so the periods list shows them. The not-counted list is
 * built, set to zero or cleared through the Stocktake methods, and the period is finalized once
 * every line of its sheets is. STPMaster comes from a context the caller does not keep, so every
 * read and write goes through this screen's own STDB, by MasterID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace QuateLin
{
    /// <summary>
    /// Variances, not counted items and finalizing of one stocktake period.
    /// </summary>
    public partial class frmAnalizeST : XtraForm
    {
        /// <summary>
        /// The period, as the caller read it; only its name is used.
        /// </summary>
        public StocktakePeriodMaster STPMaster;
        /// <summary>
        /// The period analysed.
        /// </summary>
        public int MasterID = 0;

        STDataContext STDB = new STDataContext();
        StocktakePeriodMaster Master;
        List<StocktakePeriod> Sheets = new List<StocktakePeriod>();
        List<StockTake> Lines = new List<StockTake>();

        public frmAnalizeST()
        {
            InitializeComponent();
        }

        private void frmAnalizeST_Load(object sender, EventArgs e)
        {
            Text = "Analyse stocktake period " + STPMaster?.Period;
            LoadAnalysis();
        }

        /// <summary>
        /// Reads the period, its sheets, their lines and its not-counted items, and stores the
        /// figures: per sheet TotalValue, ValueAfterCount and Variance; on the master the counted
        /// value, quantity and own/consignment split (Stocktake.SplitCount), the count variance, the
        /// not-counted own/consignment value, and, as the count sheet screen stores them on a sheet,
        /// the value after the count (the counted value) with its variance against the stock value.
        /// </summary>
        private void LoadAnalysis()
        {
            STDB = new STDataContext();
            Master = STDB.StocktakePeriodMasters.First(x => x.MasterID == MasterID);
            Sheets = STDB.StocktakePeriods.Where(x => x.MasterID == MasterID).OrderBy(x => x.ID).ToList();
            Lines = (from l in STDB.StockTakes
                     join s in STDB.StocktakePeriods on l.STPeriodID equals s.ID
                     where s.MasterID == MasterID
                     select l).OrderBy(x => x.STPeriodID).ThenBy(x => x.PartNumber).ToList();
            var NotCounted = STDB.StocktakeNotCounteds.Where(x => x.MasterID == MasterID).OrderBy(x => x.PartNumber).ToList();

            foreach (var STP in Sheets)
            {
                var Valued = Lines.Where(x => x.STPeriodID == STP.ID && IsValued(x)).ToList();
                STP.TotalValue = Valued.Sum(x => StockValue(x));
                STP.ValueAfterCount = Valued.Sum(x => x.CountQty * x.LastReceivedCost);
                STP.Variance = STP.ValueAfterCount - STP.TotalValue;
            }

            double CountOwn = 0, CountCons = 0;
            foreach (var Line in Lines.Where(x => IsValued(x)))
            {
                Stocktake.SplitCount(Line.CountQty, Line.ConsOnHandQty ?? 0, out double Own, out double Cons);
                CountOwn += Own * Line.LastReceivedCost;
                CountCons += Cons * Line.LastReceivedCost;
            }
            Master.CountQty = Lines.Where(x => IsValued(x)).Sum(x => x.CountQty);
            Master.TotalCountValue = Sheets.Sum(x => x.ValueAfterCount);
            Master.CountVariance = Sheets.Sum(x => x.Variance);
            Master.CountValueOwn = CountOwn;
            Master.CountValueCons = CountCons;
            Master.NotCountedOwn = NotCounted.Sum(x => x.TotalCost);
            Master.NotCountedCons = NotCounted.Sum(x => x.TotalCostCons);
            Master.ValueAfterCount = Master.TotalCountValue;
            Master.Variance = Master.ValueAfterCount - Master.TotalValue;
            STDB.SubmitChanges();

            grdSheets.DataSource = Sheets;
            grdVariances.DataSource = Lines.Where(x => x.Variance != 0).Select(x => new Stocktake.CountsheetSummary
            {
                ID = x.ID,
                STPeriodID = x.STPeriodID,
                PartNumber = x.PartNumber,
                Barcode = x.Barcode,
                Description = x.Description,
                Warehouse = x.Warehouse,
                SerialNumber = x.SerialNumber,
                OnHandQty = x.OnHandQty,
                ConsOnHandQty = x.ConsOnHandQty ?? 0,
                CountQty = x.CountQty,
                Variance = x.Variance,
                LastReceivedCost = x.LastReceivedCost,
                Finalized = x.Finalized ?? 0
            }).ToList();
            grdNotCounted.DataSource = NotCounted;
            lblFigures.Text = "Stock value " + Master.TotalValue.ToString("N2") + "    Counted value " + Master.TotalCountValue.ToString("N2")
                + " (own " + Master.CountValueOwn.ToString("N2") + ", consignment " + Master.CountValueCons.ToString("N2") + ")"
                + "    Count variance " + Master.CountVariance.ToString("N2")
                + "    Not counted: own " + Master.NotCountedOwn.ToString("N2") + ", consignment " + Master.NotCountedCons.ToString("N2")
                + "    Value after count " + Master.ValueAfterCount.ToString("N2") + "    Stock variance " + Master.Variance.ToString("N2")
                + (Master.Finalized ? "    FINALIZED" : "");
        }

        /// <summary>
        /// A serial line counts in the figures only in the statuses the count sheet screen counts.
        /// </summary>
        private static bool IsValued(StockTake Line)
        {
            return !Line.IsSerialItem || Line.SerialStatus == "NONE" || Line.SerialStatus == "GRV" || Line.SerialStatus == "ETR" || Line.SerialStatus == "OPENINVOICE";
        }

        /// <summary>
        /// Own and consignment stock at cost; a serial line is one unit.
        /// </summary>
        private static double StockValue(StockTake Line)
        {
            return Line.IsSerialItem ? Line.LastReceivedCost : (Line.OnHandQty + (int)(Line.ConsOnHandQty ?? 0)) * Line.LastReceivedCost;
        }

        private List<StocktakeNotCounted> TickedNotCounted()
        {
            return gvNotCounted.GetSelectedRows().Select(x => gvNotCounted.GetRow(x) as StocktakeNotCounted).Where(x => x != null).ToList();
        }

        private void btnBuildNotCounted_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                Stocktake.ProcessNotCountedStocktakeMaster(MasterID);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            LoadAnalysis();
        }

        private void btnSetToZero_Click(object sender, EventArgs e)
        {
            if (!melvinix.PubClass.StocktakeFinalise)
            {
                XtraMessageBox.Show("You do not have the right to set stock on hand to zero. Ask an administrator to add it to one of your rights groups.", "Access Rights", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            var Ticked = TickedNotCounted();
            if (Ticked.Count == 0)
            {
                XtraMessageBox.Show("No items selected! Please select items with check box.", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            Stocktake.SetNotCountedToZero(Ticked, MasterID);
            LoadAnalysis();
        }

        /// <summary>
        /// Takes the ticked items off the list without moving stock.
        /// </summary>
        private void btnClearNotCounted_Click(object sender, EventArgs e)
        {
            var Ticked = TickedNotCounted();
            if (Ticked.Count == 0)
            {
                XtraMessageBox.Show("No items selected! Please select items with check box.", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            Stocktake.DeleteNotCounted(Ticked, Ticked[0].STPeriodID);
            LoadAnalysis();
        }

        /// <summary>
        /// Takes off the list the items counted since it was built, without moving stock.
        /// </summary>
        private void btnClearCounted_Click(object sender, EventArgs e)
        {
            Stocktake.CleanupNotCountedStocktakeMaster(MasterID);
            LoadAnalysis();
        }

        /// <summary>
        /// Marks the period and its count sheets finalized, by the current user; refused while any
        /// line of its sheets is not finalized.
        /// </summary>
        private void btnFinalizePeriod_Click(object sender, EventArgs e)
        {
            LoadAnalysis();
            if (Master.Finalized)
            {
                XtraMessageBox.Show("The period is already finalized.", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            int Open = Lines.Count(x => (x.Finalized ?? 0) != 1);
            if (Open > 0)
            {
                XtraMessageBox.Show(Open + " count lines are not finalized. Finalize them on their count sheets first.", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            foreach (var STP in Sheets)
            {
                STP.Finalized = true;
                STP.FinalizedBy = melvinix.PubClass.PUserName;
            }
            Master.Finalized = true;
            STDB.SubmitChanges();
            LoadAnalysis();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
