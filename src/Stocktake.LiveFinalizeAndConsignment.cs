/*
 * Turns each count line into a stock change. It compares the counted quantity with the on-hand
 * snapshot taken when the line was counted, splits the result into own and consignment variances,
 * and adds those variances to the current stock inside a transaction. Before writing, it re-reads
 * the line to check that it has not already been finalized and that its count is unchanged.
 * Consignment charges are read before the transaction starts, because recording usage inside it
 * needs them ready. FinalizeWarnings is one static list shared by every method here, so warnings
 * from all finalized lines, serial checks and missing suppliers pile up in it until something
 * clears it.
 */
namespace QuateLin
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Windows.Forms;


    using MelvinixCore.Classes;

    using MelvinixDataLib;
    using System.Data;
    using static MelvinixDataLib.InventoryDLLINQ;

    public static partial class Stocktake
    {
        // Problems found during finalize that do not stop it.
        public static System.Collections.Generic.List<string> FinalizeWarnings { get; } = new System.Collections.Generic.List<string>();

        // Finalizes one count line inside a single stock transaction. If the count on the line changed
        // since it was read, nothing is overwritten.
        private static void FinalizeLiveLine(StockTake Row)
        {
            // A positive second count wins. The count, on-hand and consignment on-hand values then
            // all come from the second-count columns, so the variance compares figures from the
            // same count. For example, CountQty 10 and SecCountQty 12 means 12 is compared with
            // SecOnHandQty.
            bool second = Row.SecCountQty > 0;
            double countBefore = second ? Row.SecCountQty : Row.CountQty;
            double ohBefore = second ? Row.SecOnHandQty : Row.OnHandQty;
            // A null consignment on-hand from the first count is treated as zero, which makes
            // every counted unit look like a change against no consignment stock.
            double consOhBefore = second ? Row.SecConsOnHandQty : (Row.ConsOnHandQty ?? 0);

            SplitCount(countBefore, consOhBefore, out double ownCount, out double consCount);

            // Variances are measured against the snapshot, not against the current stock, so
            // movements after the count survive. For example, with snapshot 10, own count 8 and
            // current stock 15, ownVar is -2 and the new own stock is 13.
            double ownVar = ownCount - ohBefore;
            double consVar = consCount - consOhBefore;

            string aliasCode = Row.IsAlias ? AliasCodeOf(Row) : null;
            string masterItem = Row.IsAlias ? AliasMasterItemOf(Row) : Row.PartNumber;
            // This is worked out before the transaction and stamped onto the line inside it. The
            // warning it drives is added only after the transaction delegate returns.
            bool moved = Row.MovedDuringCount || HasMovementsDuringCount(Row);
            // A charge is read only when consignment stock goes down. That is the only case in
            // which usage is recorded inside the transaction, and there a null charge throws.
            ConsignmentCharge charge = consVar < 0 ? GetConsignmentCharge(masterItem, Row.LastReceivedCost) : null;

            RunInTransaction(delegate (STDataContext SDB, SqlConnection conn)
            {
                STDataContext localSDB = SDB;
                SqlConnection localconn = conn;
                // The line is re-read through the transaction's own context, so the check and the
                // update work on the same row.
                StockTake fresh = localSDB.StockTakes.FirstOrDefault(x => x.ID == Row.ID);
                // A missing or already finalized line is skipped without error, so finalizing
                // twice never applies the variance twice.
                if (fresh == null || fresh.Finalized == 1)
                {
                    return;
                }

                // Both count columns are compared with the values the variances were built from.
                // If either differs, this throws before any stock is written in this delegate.
                if (fresh.CountQty != Row.CountQty || fresh.SecCountQty != Row.SecCountQty)
                {
                    throw new InvalidOperationException("The count for " + fresh.PartNumber + " changed while it was being finalized. Refresh the count sheet and finalize it again.");
                }

                // Re-read the totals that are about to be overwritten, so they can be stamped onto this line.
                CurrentStock(localconn, fresh, out double currentOwn, out double currentCons);
                // Stock is clamped at zero, but the recorded variance is not. For example,
                // currentOwn 1 and ownVar -3 give newOwn 0, while FinalizedVar stays -3.
                double newOwn = Math.Max(0, currentOwn + ownVar);
                double newCons = Math.Max(0, currentCons + consVar);

                SetStock(localconn, fresh, masterItem, newOwn, newCons, true, true, "ST Finalize", "ST Cons Finalize");

                // Usage is the real drop after clamping, not consVar. For example, currentCons 2
                // and consVar -5 give newCons 0, so 2 units are charged, not 5.
                if (newCons < currentCons)
                {
                    RecordConsignmentUsage(fresh.StockTakePeriod, masterItem, aliasCode, fresh.Warehouse, currentCons - newCons, charge, localconn);
                }

                // The after-count movement columns are reset. FinalizedQty and FinalizedConsQty
                // keep the stock just before it was overwritten, and the OH fields keep the value
                // written.
                fresh.QtyINAfter = 0;
                fresh.QtyOUTAfter = 0;
                fresh.QtyConsINAfter = 0;
                fresh.QtyConsOUTAfter = 0;
                fresh.FinalizedQty = currentOwn;
                fresh.FinalizedOHQty = newOwn;
                fresh.FinalizedVar = ownVar;
                fresh.FinalizedConsQty = currentCons;
                fresh.FinalizedConsOHQty = newCons;
                fresh.FinalizedConsVar = consVar;
                fresh.MovedDuringCount = moved;
                fresh.FinalizedDate = DateTime.Now;
                // The Finalized flag is set together with the other fields, and one SubmitChanges
                // writes them all.
                fresh.Finalized = 1;
                localSDB.SubmitChanges();
            });

            // This also runs when the delegate returned early for a missing or already finalized
            // line, because that return ends only the delegate.
            if (moved)
            {
                FinalizeWarnings.Add(Row.PartNumber + " (" + Row.Warehouse + "): stock moved while it was being counted - check the count.");
            }
        }

        /// <summary>
        /// Only the newest serial record, by ISID, decides. A blank GRV number means own stock.
        /// Otherwise the serial is consignment when its GRV header is flagged. This opens its own
        /// data context, separate from any transaction.
        /// </summary>
        private static bool IsSerialOnConsignment(string serialNumber)
        {
            using (MelvinixDataContext DB = new MelvinixDataContext())
            {
                string grv = DB.InventorySerialNumbers
                    .Where(x => x.SerialNumber == serialNumber)
                    .OrderByDescending(x => x.ISID)
                    .Select(x => x.GRVNumber)
                    .FirstOrDefault();

                if (string.IsNullOrWhiteSpace(grv))
                {
                    return false;
                }

                return DB.GRVHeaders.Any(h => h.GRVNumber == grv && h.IsConsignment == true);
            }
        }

        // Counts the in-stock serials on the given count lines that were not counted, split into own
        // stock and consignment stock, without changing anything. Serials counted as present but no
        // longer in stock are reported as warnings.
        private static void CountMissingSerials(List<StockTake> rows, out int missingOwn, out int missingCons)
        {
            missingOwn = 0;
            missingCons = 0;

            // Only serial lines are checked. Each one makes two database lookups for its status,
            // plus a consignment check when it is missing.
            foreach (StockTake Row in rows.Where(x => x.IsSerialItem))
            {
                // A serial counts as counted if any of the first count, second count or finalized
                // consignment quantity is positive.
                bool counted = Row.CountQty > 0 || Row.SecCountQty > 0 || Row.FinalizedConsQty > 0;
                string currentStatus = GetSerialNumberStatus(Row.SerialNumber);

                // Not counted, but in stock both on the count sheet and now.
                if (!counted && IsInStockSerialStatus(Row.SerialStatus) && IsInStockSerialStatus(currentStatus))
                {
                    if (IsSerialOnConsignment(Row.SerialNumber))
                    {
                        missingCons += 1;
                    }
                    else
                    {
                        missingOwn += 1;
                    }

                    continue;
                }

                // Counted as present but the serial is no longer in stock: flag it for review.
                if (counted && !IsInStockSerialStatus(currentStatus))
                {
                    FinalizeWarnings.Add(Row.PartNumber + " serial " + Row.SerialNumber + " was counted but the system shows it as " + currentStatus + ". Check the serial's history.");
                }
            }
        }

        // Supplier, selling price and cost used to charge missing consignment units. The cost falls back
        // to the item's last received cost in inventory when none is given.
        private static ConsignmentCharge GetConsignmentCharge(string itemCode, double lastReceivedCost)
        {
            // The fallback is used for zero or negative costs, not only for missing ones.
            return new ConsignmentCharge()
            {
                Supplier = Consignment.GetItemSupplierNumber(itemCode),
                Selling = InventoryDLLINQ.GetLastSellingInvLine(itemCode),
                Cost = lastReceivedCost > 0 ? lastReceivedCost : InventoryDLLINQ.GetLastReceivedCostInventory(itemCode),
            };
        }

        // Document number under which a period's consignment usage is recorded.
        private static string ConsignmentDocumentNo(string period)
        {
            // For example, period " P1 " gives "ST P1", and a null period gives "ST ". Recording
            // and reversing both build the number here, so they find the same register lines.
            return "ST " + (period ?? "").Trim();
        }

        private static void RecordConsignmentUsage(string period, string itemCode, string aliasCode, string warehouse, double qty, ConsignmentCharge charge, SqlConnection conn = null)
        {
            // A zero or negative quantity writes nothing and raises no warning.
            if (qty <= 0)
            {
                return;
            }

            // Inside a transaction the charge must already have been read.
            if (charge == null)
            {
                // A connection means the call is inside a transaction, and a null charge there is
                // an error. Without a connection, the charge is read now with cost 0, which falls
                // back to the last received cost.
                if (conn != null)
                {
                    throw new InvalidOperationException("Consignment charge for " + itemCode + " was not read before the transaction.");
                }

                charge = GetConsignmentCharge(itemCode, 0);
            }

            // Without a supplier nothing is written to the register; the usage is reported instead.
            if (string.IsNullOrWhiteSpace(charge.Supplier))
            {
                // The usage is reported only in FinalizeWarnings. Nothing is kept from which it
                // could later be reversed.
                FinalizeWarnings.Add(itemCode + " (" + warehouse + "): " + qty + " consignment unit(s) missing, but the item has no supplier, so nothing was written to the consignment register.");
                return;
            }

            // Quantity, total selling (unit selling times qty) and total cost (unit cost times
            // qty) go in as positive values. A blank alias is stored as "NA", which is the value
            // ReverseConsignmentUsage searches for.
            Consignment.InsertConsignments(
                ConsignmentDocumentNo(period),
                Consignment.DocType.INVOICE,
                itemCode,
                qty,
                charge.Selling,
                charge.Selling * qty,
                "NONE",
                charge.Supplier,
                warehouse,
                charge.Cost * qty,
                "",
                false,
                "NA",
                "NA",
                string.IsNullOrWhiteSpace(aliasCode) ? "NA" : aliasCode,
                conn);
        }

        // Records consignment usage for the amount by which consignment stock went down.
        private static void RecordConsignmentWriteOff(string period, bool isAlias, string itemCode, string aliasCode, string warehouse, double consBefore, double newCons, double cost)
        {
            // This passes no connection, so the register write is not part of a caller's
            // transaction. The alias code is dropped unless isAlias is set.
            if (newCons < consBefore)
            {
                RecordConsignmentUsage(period, itemCode, isAlias ? aliasCode : null, warehouse, consBefore - newCons, GetConsignmentCharge(itemCode, cost), null);
            }
        }

        // Undoes RecordConsignmentUsage's charge for this period, item and warehouse. An unpaid,
        // uninvoiced charge reversed in full is deleted outright; otherwise a credit line is
        // written against it.
        private static void ReverseConsignmentUsage(SqlConnection conn, string period, string itemCode, string aliasCode, string warehouse, double qty)
        {
            if (qty <= 0)
            {
                return;
            }

            string documentNo = ConsignmentDocumentNo(period);
            // This must match the "NA" written by RecordConsignmentUsage for lines without an
            // alias, or the charge will not be found.
            string alias = string.IsNullOrWhiteSpace(aliasCode) ? "NA" : aliasCode;

            using (MelvinixDataContext DB = new MelvinixDataContext(conn))
            {
                // Only the newest matching INVOICE line is reversed, even if several lines match.
                ConsignmentTable usage = DB.ConsignmentTables
                    .Where(x => x.DocumentNo == documentNo && x.DocType == "INVOICE" && x.PartNumber == itemCode && x.Warehouse == warehouse && x.AliasItemcode == alias)
                    .OrderByDescending(x => x.ID)
                    .FirstOrDefault();

                // When no charge is found, nothing is reversed and no warning is added.
                if (usage == null)
                {
                    return;
                }

                // Deleting is allowed only while the charge is unpaid, no consignment invoice
                // number has been assigned and the whole charged quantity is reversed. Otherwise
                // the original line stays and is offset.
                if (!usage.Paid && string.IsNullOrWhiteSpace(usage.ConsInvNo) && qty >= usage.TransQty)
                {
                    DB.ExecuteCommand("DELETE FROM Consignments WHERE ID = {0}", usage.ID);
                    return;
                }

                // Cost per unit of the original charge.
                double unitCost = usage.TransQty == 0 ? 0 : usage.InvCost / usage.TransQty;

                // The credit negates the quantity and both totals. Supplier and price come from
                // the stored charge rather than being read again, so the credit matches what was
                // charged.
                Consignment.InsertConsignments(
                    documentNo,
                    Consignment.DocType.CREDIT,
                    itemCode,
                    -qty,
                    usage.UnitCostPrice,
                    -usage.UnitCostPrice * qty,
                    "NONE",
                    usage.SupplierNumber,
                    warehouse,
                    -unitCost * qty,
                    "",
                    false,
                    "NA",
                    "NA",
                    alias,
                    conn);
            }
        }

        public class TempStockItem
        {
            public string PartNumber { get; set; }
            public string Barcode { get; set; }
            public string Description { get; set; }
            public string BranchCode { get; set; }
            public string Warehouse { get; set; }
            public string InvGroup { get; set; }
            public string InvType { get; set; }
            public string InvBrand { get; set; }
            public double StandardCost { get; set; }
            public double LastReceivedCost { get; set; }
            public double OnHandQty { get; set; }
            public double ConsOnHandQty { get; set; }
            public bool IsAlias { get; set; }
            public string Colour { get; set; }
            public string Size { get; set; }
            public string AliasItemcode { get; set; }
            public bool Discontinued { get; set; }
            public bool IsSerialItem { get; set; }
            public string SerialStatus { get; set; }
            public DateTime LastActionDate { get; set; }
        }

        /// <summary>
        /// Both totals are computed each time they are read from the own and consignment parts, so
        /// they always match them.
        /// </summary>
        public class StockOnHandValue
        {
            public double OwnQty { get; set; }
            public double ConsQty { get; set; }
            public double OwnValue { get; set; }
            public double ConsValue { get; set; }
            /// <summary>
            /// For example, OwnValue 100 and ConsValue 40 give a TotalValue of 140.
            /// </summary>
            public double TotalValue => OwnValue + ConsValue;
            public double TotalQty => OwnQty + ConsQty;
        }

        public class StocktakeAnalysis
        {
            public int ID { get; set; }
            public int STPeriodID { get; set; }
            public string StockTakePeriod { get; set; }
            public string PartNumber { get; set; }
            public string Barcode { get; set; }
            public string Description { get; set; }
            public double OnHandQty { get; set; }
            public double CountQty { get; set; }
            public double Variance { get; set; }
            public double LastReceivedCost { get; set; }
            public DateTime STDate { get; set; }
            public string Warehouse { get; set; }
            public int Finalized { get; set; }
            public DateTime FinalizedDate { get; set; }
            public double FinalizedQty { get; set; }
            public bool IsSerialItem { get; set; }
            public string SerialNumber { get; set; }
            public double ConsOnHandQty { get; set; }
            public double FinalizedConsQty { get; set; }
            public string BranchCode { get; set; }
            public bool IsAlias { get; set; }
            public string ScanUser { get; set; }
            public bool Removable { get; set; }
        }

        public class StockTakeMasterPeriodList
        {
            public string Period { get; set; }
            public int MasterID { get; set; }
        }

        /// <summary>
        /// Orders warehouses with the culture-sensitive string CompareTo. x's Warehouse must not be
        /// null, or the call throws, while a null on y's side sorts first.
        /// </summary>
        public class SortWarehouseList : IComparer<WarehouseList>
        {
            public int Compare(WarehouseList x, WarehouseList y)
            {
                return x.Warehouse.CompareTo(y.Warehouse);
            }
        }

        public class WarehouseList
        {
            public string Warehouse { get; set; }
        }

        public class StockTakeQImport
        {
            public string Warehouse { get; set; }
            public string Bin { get; set; }
            public string Barcode { get; set; }
            public string Description { get; set; }
            public string Itemcode { get; set; }
            public string SerialNumber { get; set; }
            public double CountQty { get; set; }
            public double OnHand { get; set; }
            public bool IsImport { get; set; }
            public double Cost { get; set; }
            public double TotalOHCost { get; set; }
            public double FinalCountQty { get; set; }
            public double FinalCost { get; set; }
            public double CombinedCost { get; set; }
            public bool Variance { get; set; }
            public bool NotCounted { get; set; }
            public string SerialStatus { get; set; }
            public bool IsAlias { get; set; }
            public bool IsSerial { get; set; }
        }

        public class StockTakeQImportOH
        {
            public string Barcode { get; set; }
            public string Description { get; set; }
            public string Itemcode { get; set; }
            public double OnHand { get; set; }
            public double Cost { get; set; }
            public double TotalOHCost { get; set; }
            public double CountQty2 { get; set; }
            public double Cost2 { get; set; }
        }

        public class StockTakeQImportOHToCountVar
        {
            public string Itemcode { get; set; }
            public string Description { get; set; }
            public double OnHandOH { get; set; }
            public double OnHandCNT { get; set; }
            public double CountOH { get; set; }
            public double CountCNT { get; set; }
            public double CostOH { get; set; }
            public double CostCNT { get; set; }
            public string Barcode { get; set; }
            public string Reason { get; set; }
        }

        public enum TransactionType
        {
            Purchase,
            Sale,
            Transfer,
            Adjustment,
            Return,
            Others,
        }

        public class InventoryTransaction
        {
            public string ItemCode { get; set; }
            public TransactionType Type { get; set; }
            public DateTime TransactionDate { get; set; }
        }

        /// <summary>
        /// Has the same fields as StocktakeAnalysis, so values can be copied between the two
        /// one-to-one.
        /// </summary>
        public class CountsheetSummary
        {
            public int ID { get; set; }
            public int STPeriodID { get; set; }
            public string StockTakePeriod { get; set; }
            public string PartNumber { get; set; }
            public string Barcode { get; set; }
            public string Description { get; set; }
            public double OnHandQty { get; set; }
            public double CountQty { get; set; }
            public double Variance { get; set; }
            public double LastReceivedCost { get; set; }
            public DateTime STDate { get; set; }
            public string Warehouse { get; set; }
            public int Finalized { get; set; }
            public DateTime FinalizedDate { get; set; }
            public double FinalizedQty { get; set; }
            public bool IsSerialItem { get; set; }
            public string SerialNumber { get; set; }
            public double ConsOnHandQty { get; set; }
            public double FinalizedConsQty { get; set; }
            public string BranchCode { get; set; }
            public bool IsAlias { get; set; }
            public string ScanUser { get; set; }
            public bool Removable { get; set; }
        }

        /// <summary>
        /// Read outside the transaction and carried into it, so no extra lookups are needed while
        /// the stock transaction is open.
        /// </summary>
        private class ConsignmentCharge
        {
            public string Supplier;
            public double Selling;
            public double Cost;
        }
    }
}
