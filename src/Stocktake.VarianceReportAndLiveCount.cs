/*
 * Builds stocktake variance data and posts live counts onto stocktake sheet lines.
 * GenerateVarianceReport compares an imported on-hand list with an imported count list and returns
 * one flat list of discrepancy rows, each tagged with a Reason. The live-count helpers work on a
 * shared rule: the own and consignment on hand are snapshotted when counting starts, and the
 * variance is the count minus that snapshot. The second count keeps its own snapshot.
 * RecalculateVariances rewrites the stored variance columns for a whole period in SQL using the
 * same arithmetic.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data.Linq.SqlClient;
using System.Collections.Concurrent;
using System.Data;
using System.Net.Mail;
using MelvinixDataLib;

namespace QuateLin
{
    public static partial class Stocktake
    {
        public static List<StockTakeQImportOHToCountVar> GenerateVarianceReport(List<StockTakeQImportOH> importOHList, List<StockTakeQImport> importList)
        {
            var varianceList = new List<StockTakeQImportOHToCountVar>();

            // Matched itemcode, variance in quantity or cost
            foreach (var onHandItem in importOHList)
            {
                // Itemcodes are matched ignoring case and surrounding spaces. The first matching
                // count row is used and any later rows with the same code are ignored.
                var correspondingCountItem = importList.FirstOrDefault(c => c.Itemcode.ToUpper().Trim() == onHandItem.Itemcode.ToUpper().Trim());
                // A row is produced only when the two OnHand values differ. An item missing from
                // the count list falls to the OH-only section below instead.
                if (correspondingCountItem != null && (onHandItem.OnHand != correspondingCountItem.OnHand))
                {
                    varianceList.Add(new StockTakeQImportOHToCountVar
                    {
                        Itemcode = onHandItem.Itemcode,
                        Barcode = onHandItem.Barcode,
                        Description = onHandItem.Description,
                        OnHandOH = onHandItem.OnHand,
                        OnHandCNT = correspondingCountItem.CountQty,
                        CountOH = onHandItem.CountQty2,
                        CountCNT = correspondingCountItem.CountQty,
                        CostOH = onHandItem.Cost2,
                        CostCNT = correspondingCountItem.Cost,
                        Reason = "Matched itemcode, variance in quantity or cost"
                    });
                }
            }

            // Itemcode exists in OH only
            var ohOnlyItems = importOHList.Where(oh => !importList.Any(cnt => cnt.Itemcode.ToUpper().Trim() == oh.Itemcode.ToUpper().Trim())).Select(oh => new StockTakeQImportOHToCountVar
            {
                Itemcode = oh.Itemcode,
                Description = oh.Description,
                OnHandOH = oh.OnHand,
                OnHandCNT = 0,
                CountOH = oh.CountQty2,
                CountCNT = 0,
                CostOH = oh.Cost2,
                CostCNT = 0,
                Reason = "Itemcode exists in OH only"
            });
            varianceList.AddRange(ohOnlyItems);

            // Itemcode exists in Count only
            var cntOnlyItems = importList.Where(cnt => !importOHList.Any(oh => oh.Itemcode.ToUpper().Trim() == cnt.Itemcode.ToUpper().Trim())).Select(cnt => new StockTakeQImportOHToCountVar
            {
                Itemcode = cnt.Itemcode,
                Description = cnt.Description,
                OnHandOH = 0,
                OnHandCNT = cnt.CountQty,
                CountOH = 0,
                CountCNT = cnt.CountQty,
                CostOH = 0,
                CostCNT = cnt.Cost,
                Reason = "Itemcode exists in Count only"
            });
            varianceList.AddRange(cntOnlyItems);

            // Barcode match, Itemcode mismatch
            var barcodeMismatchItems = importOHList.SelectMany(oh =>
                importList.Where(cnt => !string.IsNullOrWhiteSpace(cnt.Barcode) && cnt.Barcode == oh.Barcode && !cnt.Itemcode.Equals(oh.Itemcode, StringComparison.OrdinalIgnoreCase)).Select(cnt => new StockTakeQImportOHToCountVar
                {
                    Itemcode = oh.Itemcode + " ≠ " + cnt.Itemcode,
                    Barcode = oh.Barcode,
                    Description = oh.Description + " / " + cnt.Description,
                    OnHandOH = oh.OnHand,
                    OnHandCNT = cnt.CountQty,
                    CountOH = oh.CountQty2,
                    CountCNT = cnt.CountQty,
                    CostOH = oh.Cost2,
                    CostCNT = cnt.Cost,
                    Reason = "Barcode match, Itemcode mismatch"
                }));
            varianceList.AddRange(barcodeMismatchItems);

            // Unit cost per side is compared. For example, Cost 100 over OnHand 10 gives 10.00 and
            // Cost2 45 over CountQty2 5 gives 9.00; the difference of 1 exceeds 0.01, so the item
            // is reported. Rows with zero OnHand or CountQty2 are filtered out first, so neither
            // division can divide by zero.
            double tolerance = 0.01;
            // Unlike the earlier matching, grouping here uses the raw Itemcode, so codes differing
            // in case or spacing form separate groups. The reported costs are summed cost over
            // summed quantity, rounded to 2 places.
            var costOHMismatchGroups = importOHList
                .Where(oh => oh.OnHand != 0 && oh.CountQty2 != 0 && Math.Abs((oh.Cost / oh.OnHand) - (oh.Cost2 / oh.CountQty2)) > tolerance)
                .GroupBy(oh => oh.Itemcode)
                .Select(g => new StockTakeQImportOHToCountVar
                {
                    Itemcode = g.Key,
                    Description = g.First().Description,
                    OnHandOH = g.Sum(x => x.OnHand),
                    OnHandCNT = g.Sum(x => x.CountQty2),
                    CountOH = 0,
                    CountCNT = 0,
                    CostOH = Math.Round(g.Sum(x => x.Cost) / g.Sum(x => x.OnHand), 2),
                    CostCNT = Math.Round(g.Sum(x => x.Cost2) / g.Sum(x => x.CountQty2), 2),
                    Reason = "Variance Sheet Value Error"
                });
            varianceList.AddRange(costOHMismatchGroups);

            // Counted in OH differ from Count sheet
            var ohAndCNTDupes = importList
                .GroupBy(item => item.Itemcode)
                .Where(group => group.Sum(x => x.CountQty) != group.Sum(x => x.FinalCountQty))
                .Select(group =>
                {
                    // The first row of the group supplies the code, description and OnHand. The
                    // quantities come from sums over the whole group.
                    var price = group.First();
                    return new StockTakeQImportOHToCountVar
                    {
                        Itemcode = price.Itemcode,
                        Description = price.Description,
                        OnHandOH = price.OnHand,
                        OnHandCNT = group.Sum(x => x.FinalCountQty),
                        CountOH = 0,
                        CountCNT = group.Sum(x => x.CountQty),
                        CostOH = 0,
                        CostCNT = 0,
                        Reason = "Counted in OH differ from Count sheet"
                    };
                });
            varianceList.AddRange(ohAndCNTDupes);

            // The sections are appended in a fixed order and are not deduplicated, so one item can
            // appear under several Reasons.
            return varianceList;
        }


        public static void GetLastTransactionDate(string ItemCode, bool IsAlias) {
                using(MelvinixDataContext fdb = new MelvinixDataContext()) {
                }
        }

        /// <summary>
        /// The alias path is taken only for alias items with a non-blank alias code other than "NA"
        /// (compared trimmed and uppercased). Every other case falls back to the plain warehouse
        /// row.
        /// </summary>
        public static void GetOnHandNow(bool isAlias, string itemCode, string aliasCode, string warehouse, out double ownOH, out double consOH) {
            if(isAlias && !string.IsNullOrWhiteSpace(aliasCode) && aliasCode.Trim().ToUpper() != "NA") {
                AliasWarehouseStock(aliasCode, warehouse, out ownOH, out consOH);
            } else {
                GetWarehouseOnHand(itemCode, warehouse, out ownOH, out consOH);
            }
        }
        
        static void GetWarehouseOnHand(string partNumber, string warehouse, out double ownOH, out double consOH) {

            // When no warehouse row exists for the part, both outputs are zero. A null OnHandQty
            // is also read as zero.
            using(MelvinixDataContext fdb = new MelvinixDataContext()) {
                var stock = fdb.InventoryWarehouses
                    .Where(x => x.PartNumber == partNumber && x.WareHouse == warehouse)
                    .Select(x => new { OH = x.OnHandQty ?? 0, Cons = x.ConsOHQty })
                    .FirstOrDefault();


                ownOH = stock == null ? 0 : stock.OH;
                consOH = stock == null ? 0 : stock.Cons;
            }
        }

        //Locks the on-hand and consignment snapshot onto the line
        public static void CaptureOnHandAtCount(StockTake line)
        {
            // The snapshot is taken at most once per line: setting IsLiveCount at the end makes
            // any later call return here. Serial lines and lines with Finalized equal to 1 are
            // never snapshotted.
            if(line == null || line.IsLiveCount || line.IsSerialItem ||
               line.Finalized.GetValueOrDefault() == 1) { return; }

            // Only when nothing has been counted yet
            if(line.CountQty != 0 || line.SecCountQty != 0 || line.FinalizedConsQty != 0) { return; }

            // Alias lines look up stock with the values returned by AliasCodeOf and
            // AliasMasterItemOf. Other lines use their own PartNumber.
            string aliasCode = line.IsAlias ? AliasCodeOf(line) : null;
            string partNo = line.IsAlias ? AliasMasterItemOf(line) : line.PartNumber;

            double own, consg;
            GetOnHandNow(line.IsAlias, partNo, aliasCode, line.Warehouse, out own, out consg);
            line.OnHandQty = own;
            line.ConsOnHandQty = consg;
            // LastCountDate starts equal to the snapshot time, so a line with no scans yet still
            // has a count date.
            line.STDate = DateTime.Now;
            line.LastCountDate = line.STDate;
            line.IsLiveCount = true;
        }

        //Splits a count between own stock and consignment stock using the consignment on hand captured at the time of the count
        public static void SplitCount(double counted, double consOnHandAtCount, out double ownCount, out double consCount)
        {
            // Consignment is filled first, capped by the captured consignment on hand, and own
            // stock takes the rest. For example, counting 12 against 5 consignment gives 5
            // consignment and 7 own. Counting 3 gives 3 consignment and 0 own. Negative inputs are
            // clamped to 0.
            counted = Math.Max(0, counted);
            consCount = Math.Min(counted, Math.Max(0, consOnHandAtCount));
            ownCount = counted - consCount;
        }

        public static double LiveVariance(double counted, double ownAtCount, double consAtCount)
        {
            // For example, counting 10 against 6 own and 3 consignment gives a variance of +1.
            return counted - (ownAtCount + consAtCount);
        }

        //Recalculates the variance columns for a stocktake period from the stored counts and on-hand values
        public static void RecalculateVariances(string period)
        {
            // The three updates must run in this order, because the last one overrides Variance
            // set by the first. The {0} placeholder is passed to ExecuteCommand as a parameter
            // rather than spliced into the SQL text.
            using(STDataContext db = new STDataContext())
            {
                // Serial items are compared to own stock only. A null ConsOnHandQty counts as 0.
                db.ExecuteCommand(
                    "UPDATE StockTake SET Variance = " +
                    "CASE WHEN IsSerialItem = 1 " +
                    "THEN CountQty - OnHandQty " +
                    "ELSE CountQty - OnHandQty - ISNULL(ConsOnHandQty, 0) END " +
                    "WHERE StockTakePeriod = {0}", period);

                // The CASE branches are tested in order. An absent second count forces 0, and
                // serial items are checked before live ones. Live lines use the second-count
                // snapshot columns rather than the first-count ones.
                db.ExecuteCommand(
                    "UPDATE StockTake SET SecVariance = " +
                    "CASE WHEN SecCountQty = 0 THEN 0 " +
                    "WHEN IsSerialItem = 1 THEN SecCountQty - OnHandQty " +
                    "WHEN IsLiveCount = 1 THEN SecCountQty - SecOnHandQty - SecConsOnHandQty " +
                    "ELSE SecCountQty - OnHandQty - ISNULL(ConsOnHandQty, 0) END " +
                    "WHERE StockTakePeriod = {0}", period);

                // Serial items with no stock on hand end with a zero first variance, whatever the
                // first update set.
                db.ExecuteCommand(
                    "UPDATE StockTake SET Variance = 0 " +
                    "WHERE IsSerialItem = 1 AND OnHandQty = 0 AND StockTakePeriod = {0}", period);
            }
        }

        private static void CreateLiveCountSheetEntry(StockTakeQ STLine, string ItemCode, Inventory Inv, InventoryAlia AliasItem, int StocktakePeriodID, STDataContext db)
        {
            bool hasSecondCount = HasSecondCountToPost(STLine);
            // When no second snapshot was captured, the second variance is measured against the
            // first-count snapshot.
            double secOwn = STLine.SecOnHandCaptured ? STLine.SecOnHand : STLine.OnHand;
            double secCons = STLine.SecOnHandCaptured ? STLine.SecConsOnHand : STLine.ConsOnHand;

            StockTake STLine2 = new StockTake
            {
                STPeriodID = StocktakePeriodID,
                StockTakePeriod = STLine.StockTakePeriod,
                PartNumber = ItemCode,
                Barcode = STLine.Barcode,
                Description = Inv.Description,
                OnHandQty = STLine.OnHand,
                ConsOnHandQty = STLine.ConsOnHand,
                CountQty = STLine.Qty,
                Variance = LiveVariance(STLine.Qty, STLine.OnHand, STLine.ConsOnHand),
                Location = STLine.Location,
                StandardCost = STLine.IsAlias ? AliasItem.AltCost : (double)Inv.StandardCost,
                LastReceivedCost = STLine.IsAlias ? AliasItem.AltCost : (double)Inv.LastReceivedCost,
                STDate = STLine.STDate,
                LastCountDate = Later(STLine.LastScanDate, STLine.STDate),
                Warehouse = STLine.Warehouse,
                InvGroup = Inv.InventoryGroup,
                InvType = Inv.InventoryType,
                InvBrand = Inv.InventoryCategory,
                Finalized = 0,
                SecCountQty = hasSecondCount ? STLine.SCQty : 0,
                SecOnHandQty = hasSecondCount ? secOwn : 0,
                SecConsOnHandQty = hasSecondCount ? secCons : 0,
                SecVariance = hasSecondCount ? LiveVariance(STLine.SCQty, secOwn, secCons) : 0,
                QtyINAfter = 0,
                QtyOUTAfter = 0,
                FinalizedDate = DateTime.Now,
                FinalizedQty = 0,
                FinalizedOHQty = 0,
                FinalizedVar = 0,
                IsSerialItem = false,
                SerialNumber = "",
                SerialStatus = "",
                FinalizedConsQty = 0,
                FinalizedConsOHQty = 0,
                FinalizedConsVar = 0,
                QtyConsINAfter = 0,
                QtyConsOUTAfter = 0,
                BranchCode = "NA",
                IsAlias = STLine.IsAlias,
                Colour = STLine.IsAlias ? AliasItem.Colour : "NA",
                Size = STLine.IsAlias ? AliasItem.Size : "NA",
                AliasItemcode = STLine.IsAlias ? AliasItem.Alias : "NA",
                ScanUser = STLine.FirstScanUser,
                SecCountDate = STLine.SecCountDate,
                SecScanUser = STLine.SecondScanUser,
                IsLiveCount = true
            };
            // This is set after the object is fully built, because HasMovementsDuringCount is
            // given the populated line.
            STLine2.MovedDuringCount = HasMovementsDuringCount(STLine2);

            db.StockTakes.InsertOnSubmit(STLine2);

            // This is called before SubmitChanges, so whatever it stages on db is written in the
            // same submit as the insert.
            MarkQueueLinePosted(db, STLine, true, hasSecondCount);

            db.SubmitChanges();

            // clear any not counted markers for this part in this period
            db.ExecuteCommand("DELETE FROM StocktakeNotCounted WHERE PartNumber = {0} AND STPeriodID = {1}", STLine2.PartNumber, StocktakePeriodID);
        }

        /// <summary>
        /// Returns false when the queue line cannot be merged live: its on hand was never captured,
        /// it came from an import, or the sheet line already holds non-live counts.
        /// </summary>
        private static bool AddLiveCount(StockTake existing, StockTakeQ line)
        {
            if(!line.OnHandCaptured || line.IsImport) { return false; }

            if(!existing.IsLiveCount && (existing.CountQty != 0 || existing.SecCountQty != 0)) { return false; }

            //OH not yet captured, or this line captured it earlier
            if(!existing.IsLiveCount || (line.STDate.HasValue && line.STDate < existing.STDate))
            {
                existing.OnHandQty = line.OnHand;
                existing.ConsOnHandQty = line.ConsOnHand;
                existing.STDate = line.STDate;
                existing.IsLiveCount = true;
            }
            

            // Counts from several queue lines accumulate, and the variance is always recomputed
            // from the running total against the single snapshot.
            existing.CountQty += line.Qty;
            existing.LastCountDate = Later(existing.LastCountDate, Later(line.LastScanDate, line.STDate));
            existing.Variance = LiveVariance(existing.CountQty, existing.OnHandQty, existing.ConsOnHandQty.GetValueOrDefault());
            existing.MovedDuringCount = HasMovementsDuringCount(existing);
            return true;
        }

        private static bool AddLiveSecondCount(StockTake existing, StockTakeQ line)
        {
            if(!existing.IsLiveCount) { return false; }

            // This must be read before the add below. Only the first second count sets the second
            // snapshot; later ones just add quantity.
            bool firstSecondCount = existing.SecCountQty == 0;
            existing.SecCountQty += line.SCQty; //whether it be the first sec count or additional sec count, in both cases it should be added to the existing sec count

            if(firstSecondCount)
            {
                if(line.SecOnHandCaptured)
                {
                    existing.SecOnHandQty = line.SecOnHand;
                    existing.SecConsOnHandQty = line.SecConsOnHand;
                }
                else
                {
                    // Without a captured second snapshot, the first-count snapshot is reused and
                    // the line is flagged as moved during the count.
                    existing.SecOnHandQty = existing.OnHandQty;
                    existing.SecConsOnHandQty = existing.ConsOnHandQty.GetValueOrDefault();
                    existing.MovedDuringCount = true;
                }
            }

            existing.SecVariance = LiveVariance(existing.SecCountQty, existing.SecOnHandQty, existing.SecConsOnHandQty);
            existing.SecCountDate = line.SecCountDate;
            existing.SecScanUser = line.SecondScanUser;
            return true;
        }

        /// <summary>
        /// Returns the non-null value when only one is set, and null when both are null. When the
        /// two are equal, b is returned.
        /// </summary>
        private static DateTime? Later(DateTime? a, DateTime? b)
        {
            if(!a.HasValue) { return b; }
            if(!b.HasValue) { return a; }
            return a > b ? a : b;
        }
    }
}
