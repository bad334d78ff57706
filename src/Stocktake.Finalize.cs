/*
 * Turns stocktake count lines into posted stock figures, and can undo that. Each public entry
 * point re-reads its lines from the database and works out the targets first. It then applies them
 * inside RunInTransaction, where SetStock reads the current location stock through CurrentStock,
 * posts the targets and logs adjustments. Finalize stores the before and after figures on each
 * line, and unfinalize reads them back to reverse the change. Problems that do not stop a line are
 * added to FinalizeWarnings. AliasCodeOf and AliasMasterItemOf decide which code the stock is held
 * under.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using MelvinixDataLib;
using MelvinixCore;
using melvinix;

namespace QuateLin
{
    public static partial class Stocktake
    {
        /// <summary>
        /// Deletes each extra count line that shares part number, warehouse and branch with an
        /// earlier line, keeping the first in list order; serial-item extras are kept. Deletes go
        /// to the database only and ST itself is left unchanged. Each delete uses its own data
        /// context rather than one shared transaction.
        /// </summary>
        public static void RemoveDuplicates(List<StockTake> ST)
        {
            var NewList = new List<StockTake>();
            // Takes the IDs of every row in a group with more than one row, so a group of three
            // gives all three IDs; the loops below decide which one survives.
            foreach (int ID in ST.GroupBy(x => new { x.PartNumber, x.Warehouse, x.BranchCode }).Where(g => g.Count() > 1).SelectMany(g => g.Select(G => G.ID)).ToList())
            {
                var Item = ST.Where(x => x.ID == ID).FirstOrDefault();
                NewList.Add(Item);
            }

            foreach (string Item in NewList.Select(x => x.PartNumber).Distinct().ToList())
            {
                var NList = NewList.Where(x => x.PartNumber == Item).ToList();
                foreach (string ItemW in NList.Select(x => x.Warehouse).Distinct().ToList())
                {
                    var NListW = NList.Where(x => x.PartNumber == Item && x.Warehouse == ItemW).ToList();
                    foreach (string ItemB in NListW.Select(x => x.BranchCode).Distinct().ToList())
                    {
                        var NListB = NList.Where(x => x.PartNumber == Item && x.Warehouse == ItemW && x.BranchCode == ItemB).ToList();
                        int Num = NListB.Count;
                        for (int i = 0; i < Num; i++)
                        {
                            // Index 0 survives: with three duplicates, the second and third are
                            // deleted.
                            if (i != 0)
                            {
                                int ID = NListB[i].ID;
                                if (!NListB[i].IsSerialItem)
                                    using (var SDB = new STDataContext())
                                        SDB.ExecuteCommand("DELETE FROM StockTake where ID = {0}", ID);
                            }
                        }
                    }
                }
            }
        }

        internal static bool IsInStockSerialStatus(string status)
        {
            // These serial statuses count as in stock; UnFinalizeSerialItem picks its anchor row
            // only from them.
            return status == "NONE" || status == "GRV" || status == "ETR" || status == "OPENINVOICE";
        }

        // The alias code a counted row's stock is stored under; rows without
        // an alias code (blank or "NA") use the part number.
        private static string AliasCodeOf(StockTake row)
        {
            // Only the "NA" test trims; a non-blank alias code is returned as stored.
            return (string.IsNullOrWhiteSpace(row.AliasItemcode) || row.AliasItemcode.Trim() == "NA")
                ? row.PartNumber
                : row.AliasItemcode;
        }

        // The master item behind an alias row, or the part number itself.
        private static string AliasMasterItemOf(StockTake row)
        {
            // A null from the alias lookup means the code is not an alias, so the part number is
            // used.
            return InventoryDLLINQ.IsItemCodeAliasItem(AliasCodeOf(row)) ?? row.PartNumber;
        }

        // Runs the work on one shared connection and transaction, so either
        // every change commits or none do.
        private static void RunInTransaction(Action<STDataContext, SqlConnection> work)
        {
            using (var DB = new MelvinixDataLib.MelvinixDataContext())
            {
                MelvinixDataLib.SharedTransaction.Run(DB, conn =>
                {
                    // The stocktake context is opened on the same connection, so stocktake rows
                    // and inventory tables change together.
                    using (var SDB = new STDataContext(conn))
                        work(SDB, conn);
                }, 120);
            }
        }

        // Current own and consignment on-hand at the row's location; alias
        // rows read the alias warehouse figures.
        private static void CurrentStock(SqlConnection conn, StockTake row, out double ownQty, out double consQty)
        {
            if (row.IsAlias)
            {
                string Alias = AliasCodeOf(row);
                using (var FDB = new MelvinixDataContext(conn))
                {
                    // A missing alias warehouse row reads as 0 own and 0 consignment.
                    var AW = FDB.InventoryAliasWarehouses.FirstOrDefault(x => x.Alias == Alias && x.WareHouse == row.Warehouse);
                    ownQty = AW != null ? AW.OnHandQty : 0;
                    consQty = AW != null ? AW.ConsOnHandQty : 0;
                }
            }
            else
            {
                ownQty = InventoryDL.GetInventoryWHOHQty(row.PartNumber, row.Warehouse, conn);
                consQty = InventoryDL.GetInventoryWHOHQtyCons(row.PartNumber, row.Warehouse, conn);
            }
        }

        // Posts target own/cons quantities at the row's location and writes the
        // matching stocktake adjustments. Alias rows are set on the alias
        // figures and then rolled up into the master item.
        private static void SetStock(SqlConnection conn, StockTake row, string masterItem, double ownQty, double consQty,
            bool setOwn, bool setCons, string ownReason, string consReason)
        {
            double CurrentOwn, CurrentCons;
            // Read before anything is posted, so the adjustments below record these before figures
            // against the targets.
            CurrentStock(conn, row, out CurrentOwn, out CurrentCons);

            string Code = row.IsAlias ? AliasCodeOf(row) : row.PartNumber;
            if (row.IsAlias)
            {
                if (setCons)
                    Inventories.UpdateAliasConsOH(Code, consQty, row.Warehouse, conn);
                if (setOwn)
                    Inventories.UpdateAliasOH(Code, ownQty, row.Warehouse, conn);
                // After the alias figures change, the master item's warehouse stock is rebuilt
                // from its aliases.
                Inventories.UpdateItemWarehouseFromAliases(masterItem, row.Warehouse, "Stocktake", conn);
            }
            else
            {
                if (setCons)
                {
                    InventoryDL.UpdateInventoryWarehouseQtyOHSETACons(row.PartNumber, consQty, row.Warehouse, "Stocktake", conn);
                    // Each warehouse set is followed by recomputing the item total from its
                    // warehouses, so the total follows the location change.
                    InventoryDL.UpdateInventoryQtyFromWarehouseCons(row.PartNumber, "Stocktake", conn);
                }
                if (setOwn)
                {
                    InventoryDL.UpdateInventoryWarehouseQtyOHSETA(row.PartNumber, ownQty, row.Warehouse, "Stocktake", conn);
                    InventoryDL.UpdateInventoryQtyFromWarehouse(row.PartNumber, "Stocktake", conn);
                }
            }

            // Adjustments are logged under the alias code for alias rows, consignment before own,
            // each from the figure read at entry.
            if (setCons)
                InventoryDL.InsertStockAdjustment(row.Warehouse, Code, CurrentCons, consQty, "STOCKTAKE", row.StockTakePeriod, consReason, row.LastReceivedCost, melvinix.PubClass.PUserName, conn);
            if (setOwn)
                InventoryDL.InsertStockAdjustment(row.Warehouse, Code, CurrentOwn, ownQty, "STOCKTAKE", row.StockTakePeriod, ownReason, row.LastReceivedCost, melvinix.PubClass.PUserName, conn);
        }

        /// <summary>
        /// Zeroes every finalize figure so the line reads as open; FinalizedDate is left as it is.
        /// </summary>
        private static void ClearFinalized(StockTake row)
        {
            row.Finalized = 0;
            row.FinalizedQty = 0;
            row.FinalizedOHQty = 0;
            row.FinalizedVar = 0;
            row.FinalizedConsQty = 0;
            row.FinalizedConsOHQty = 0;
            row.FinalizedConsVar = 0;
            row.QtyINAfter = 0;
            row.QtyOUTAfter = 0;
            row.QtyConsINAfter = 0;
            row.QtyConsOUTAfter = 0;
        }

        /// <summary>
        /// Each line gets its own transaction. If a line throws, the lines before it stay finalized
        /// and the rest are not processed.
        /// </summary>
        public static void FinalizeGeneralStocktake(List<StockTake> ST)
        {
            foreach (StockTake Item in ST.Where(x => x != null))
            {
                // Re-read the row so an already finalized line is skipped.
                StockTake Row;
                using (var SDB = new STDataContext())
                    Row = SDB.StockTakes.FirstOrDefault(x => x.ID == Item.ID);

                if (Row == null || Row.Finalized == 1)
                    continue;

                if (Row.IsLiveCount)
                {
                    // Live counts are finalized separately.
                    FinalizeLiveLine(Row);
                    continue;
                }

                // A second count, when taken, is the definitive count.
                bool hasSecondCount = Row.SecCountQty > 0 && Row.SecCountDate.HasValue;
                // When the line has neither a second count nor STDate, the current time is used as
                // the count date.
                DateTime countedAt = hasSecondCount ? Row.SecCountDate.Value : (Row.STDate ?? DateTime.Now);
                bool isAlias = Row.IsAlias;
                string alias = isAlias ? AliasCodeOf(Row) : "NA";
                string masterItem = isAlias ? AliasMasterItemOf(Row) : Row.PartNumber;

                // Movements since the count, own and consignment.
                double[] OwnMoves = StocktakeMovements(countedAt, null, Row.PartNumber, isAlias, alias, Row.Warehouse, false);
                double[] ConsMoves = StocktakeMovements(countedAt, null, Row.PartNumber, isAlias, alias, Row.Warehouse, true);
                // Movement slots 2 and 3 are summed as stock in, and slots 0, 1 and 4 as stock
                // out. Each slot is truncated before adding, so 2.7 counts as 2.
                double QtyConsINAfter = (int)ConsMoves[2] + (int)ConsMoves[3];
                double QtyConsOUTAfter = (int)ConsMoves[0] + (int)ConsMoves[1] + (int)ConsMoves[4];
                double QtyINAfter = (int)OwnMoves[2] + (int)OwnMoves[3];
                double QtyOUTAfter = (int)OwnMoves[0] + (int)OwnMoves[1] + (int)OwnMoves[4];

                // Consignment on hand at the count; with a later second count it
                // is carried forward by the consignment movements in between.
                double consInHand = (int)Math.Max(0, Row.ConsOnHandQty ?? 0);
                if (hasSecondCount && Row.STDate.HasValue && Row.SecCountDate > Row.STDate)
                {
                    var InBetween = StocktakeMovements(Row.STDate.Value, Row.SecCountDate.Value, Row.PartNumber, isAlias, alias, Row.Warehouse, true);
                    // The movements between the two counts are applied to the consignment figure;
                    // a negative result is clamped to 0.
                    consInHand = Math.Max(0, OnHandAfter(consInHand, InBetween));
                }
                double countedTotal = hasSecondCount ? Row.SecCountQty : Row.CountQty;
                // Consignment takes its share of the count first. A count of 10 with 4 consignment
                // on hand gives 4 consignment and 6 own; a count of 3 gives 3 consignment and 0
                // own.
                double consPart = Math.Min(countedTotal, consInHand);
                double ownPart = countedTotal - consPart;

                // Movements between count and finalize change stock at the
                // location, so the count is taken forward by exactly them. Raw
                // rather than clamped at 0 so the negative check below still
                // sees the shortfall.
                double NewOwnRaw = (ownPart - QtyOUTAfter) + QtyINAfter;
                double NewConsRaw = (consPart - QtyConsOUTAfter) + QtyConsINAfter;

                // The consignment charge is fetched only when consignment stock is or was
                // involved, and before the transaction opens.
                bool haveStock = consInHand > 0 || QtyConsINAfter > 0 || QtyConsOUTAfter > 0 || (double)(Row.ConsOnHandQty ?? 0) > 0;
                var Charge = haveStock ? GetConsignmentCharge(masterItem, Row.LastReceivedCost) : null;
                bool ChargeMissing = false;

                // Variances are taken against the location figures read inside
                // the transaction.
                RunInTransaction((SDB, conn) =>
                {
                    // Re-read on the transaction's context; a line finalized since the first read
                    // is left untouched.
                    var row = SDB.StockTakes.FirstOrDefault(x => x.ID == Item.ID);
                    if (row == null || row.Finalized == 1)
                        return;

                    // Re-check inside the transaction: a count edited while this runs
                    // would otherwise be silently overwritten when this commits.
                    if (row.CountQty != Row.CountQty || row.SecCountQty != Row.SecCountQty)
                        throw new System.InvalidOperationException("The count for " + row.PartNumber + " changed while it was being finalized. Refresh the count sheet and finalize it again.");

                    double OwnCur, ConsCur;
                    // These figures are read inside the transaction and stored as FinalizedQty and
                    // FinalizedConsQty, the before values that unfinalize works from.
                    CurrentStock(conn, row, out OwnCur, out ConsCur);

                    // Example: own part 6, 8 out and 1 in give NewOwnRaw -1, so the target is 0
                    // and the shortfall warning is added after commit.
                    double OwnTarget = Math.Max(0, NewOwnRaw);
                    double ConsTarget = Math.Max(0, NewConsRaw);

                    row.QtyConsINAfter = QtyConsINAfter;
                    row.QtyConsOUTAfter = QtyConsOUTAfter;
                    row.QtyINAfter = QtyINAfter;
                    row.QtyOUTAfter = QtyOUTAfter;
                    // UnFinalizeLine takes back the difference between FinalizedOHQty and
                    // FinalizedQty, so both must hold exactly what was posted.
                    row.FinalizedQty = OwnCur;
                    row.FinalizedOHQty = OwnTarget;
                    row.FinalizedVar = OwnTarget - OwnCur;
                    row.FinalizedConsQty = ConsCur;
                    row.FinalizedConsOHQty = ConsTarget;
                    row.FinalizedConsVar = ConsTarget - ConsCur;

                    SetStock(conn, row, masterItem, OwnTarget, ConsTarget, true, true,
                        "ST Finalize", "ST Cons Finalize");

                    // Consignment stock going down is recorded as consignment usage.
                    if (ConsTarget < ConsCur)
                    {
                        // The usage amount is the drop, so a fall from 5 to 2 records 3.
                        if (Charge != null)
                            RecordConsignmentUsage(row.StockTakePeriod, masterItem, isAlias ? alias : null, row.Warehouse,
                                ConsCur - ConsTarget, Charge, conn);
                        else
                            ChargeMissing = true;
                    }

                    row.FinalizedDate = DateTime.Now;
                    row.Finalized = 1;
                    SDB.SubmitChanges();
                });

                // These warnings use the values worked out before the transaction.
                if (NewOwnRaw < 0 || NewConsRaw < 0)
                    FinalizeWarnings.Add(Row.PartNumber + " (" + Row.Warehouse + "): more went out after the count than was counted, so the stock was set to 0. Check the count and the documents dated after it.");
                if (ChargeMissing)
                    FinalizeWarnings.Add(Row.PartNumber + " (" + Row.Warehouse + "): consignment stock went down, but no consignment charge was read for it, so nothing was written to the consignment register.");
            }
        }

        /// <summary>
        /// Groups lines by period, part, warehouse and branch, then re-reads every database row of
        /// each group, including rows not in ST. A group with no serial row goes to
        /// FinalizeGeneralStocktake with the rows passed in.
        /// </summary>
        public static void FinalizeSerialStocktake(List<StockTake> ST)
        {
            foreach (var GroupedItem in ST.Where(x => x != null).GroupBy(x => new { x.STPeriodID, x.PartNumber, x.Warehouse, x.BranchCode }))
            {
                List<StockTake> GroupedItems;
                using (var SDB = new STDataContext())
                    GroupedItems = SDB.StockTakes.Where(x => x.STPeriodID == GroupedItem.Key.STPeriodID && x.PartNumber == GroupedItem.Key.PartNumber && x.Warehouse == GroupedItem.Key.Warehouse && x.BranchCode == GroupedItem.Key.BranchCode).ToList();

                if (!GroupedItems.Any(x => x.IsSerialItem))
                {
                    FinalizeGeneralStocktake(GroupedItem.ToList());
                    continue;
                }

                // Nothing left to finalize for this item.
                bool AnyOpen = GroupedItems.Any(x => x.Finalized != 1);
                if (!AnyOpen)
                    continue;

                List<StockTake> Unfinalized = GroupedItems.Where(x => x.Finalized != 1).ToList();

                // Serials missing among the open rows, split own and consignment.
                int MissingOwn, MissingCons;
                // Only open rows are checked for missing serials, split between own and
                // consignment.
                CountMissingSerials(Unfinalized, out MissingOwn, out MissingCons);

                // First is the earliest-dated serial row of the group, finalized or not. Stock is
                // set at its location and adjustments are logged from it.
                StockTake First = GroupedItems.Where(x => x.IsSerialItem).OrderBy(x => x.STDate).First();

                // A consignment charge is only needed when consignment serials are missing.
                ConsignmentCharge Charge = MissingCons > 0 ? GetConsignmentCharge(First.PartNumber, First.LastReceivedCost) : null;

                RunInTransaction((SDB, conn) =>
                {
                    var Marked = new List<StockTake>();
                    // Every open row of the group is marked finalized and dated.
                    foreach (int RowID in Unfinalized.Select(x => x.ID))
                    {
                        StockTake Row = SDB.StockTakes.First(x => x.ID == RowID);
                        Row.Finalized = 1;
                        Row.FinalizedDate = DateTime.Now;
                        Marked.Add(Row);
                    }
                    SDB.SubmitChanges();

                    // New figures are based on the current location stock less the missing serials.
                    CurrentStock(conn, First, out double CurrentOwn, out double CurrentCons);
                    // Example: own 10 with 2 missing gives 8; consignment 3 with 5 missing gives
                    // 0.
                    double Final = Math.Max(0, CurrentOwn - MissingOwn);
                    double ConsFinal = Math.Max(0, CurrentCons - MissingCons);

                    SetStock(conn, First, First.PartNumber, Final, ConsFinal, true, true,
                        "ST Finalize", "ST Cons Finalize");

                    // UnFinalizeSerialItem takes back the difference between FinalizedOHQty and
                    // FinalizedQty of a finalized row, so the marked rows hold what was posted.
                    foreach (StockTake Row in Marked)
                    {
                        Row.FinalizedQty = CurrentOwn;
                        Row.FinalizedOHQty = Final;
                        Row.FinalizedVar = Final - CurrentOwn;
                        Row.FinalizedConsQty = CurrentCons;
                        Row.FinalizedConsOHQty = ConsFinal;
                        Row.FinalizedConsVar = ConsFinal - CurrentCons;
                    }
                    SDB.SubmitChanges();

                    // Consignment stock taken off is recorded as consignment usage.
                    double ConsCharged = Math.Max(0, CurrentCons - ConsFinal);
                    if (ConsCharged > 0)
                    {
                        if (Charge != null)
                            RecordConsignmentUsage(First.StockTakePeriod, First.PartNumber, null, First.Warehouse,
                                ConsCharged, Charge, conn);
                        else
                            FinalizeWarnings.Add(First.PartNumber + " (" + First.Warehouse + "): consignment stock went down, but no consignment charge was read for it, so nothing was written to the consignment register.");
                    }
                });
            }
        }

        // Reverses the stock effect of finalized counts and resets the lines
        // so they read as not finalized again.
        public static void UnFinalizeStocktake(List<StockTake> ST)
        {
            // Serial items are reversed once per item and location, other
            // lines one by one.
            foreach (var GroupedItem in ST.Where(x => x != null).GroupBy(x => new { x.STPeriodID, x.PartNumber, x.Warehouse, x.BranchCode }))
            {
                // A group takes the serial path if any row passed in is serial. That path then
                // reads all finalized rows for the key from the database.
                if (GroupedItem.Any(x => x.IsSerialItem))
                {
                    UnFinalizeSerialItem(GroupedItem.Key.STPeriodID, GroupedItem.Key.PartNumber, GroupedItem.Key.Warehouse, GroupedItem.Key.BranchCode);
                    continue;
                }

                // Each line is reversed in its own transaction.
                foreach (StockTake Item in GroupedItem)
                    UnFinalizeLine(Item.ID);
            }
        }

        /// <summary>
        /// Older unfinalize: clears the finalize figures of each line, reopens period STPeriodID,
        /// and sets the location's stock back to the line's on-hand figures, logging each change.
        /// </summary>
        public static void UnFinalizeStocktake(List<StockTake> ST, Int32 STPeriodID)
        {
            using (STDataContext ST1 = new STDataContext())
            {
                foreach (var item in ST)
                {
                    ST1.ExecuteCommand("UPDATE StockTake set Finalized = 0, FinalizedQty = 0, FinalizedOHQty = 0, FinalizedVar = 0,FinalizedConsQty = 0, FinalizedConsOHQty = 0, FinalizedConsVar = 0, QtyConsINAfter = 0, QtyConsOUTAfter = 0 where ID = {0}", item.ID);
                    ST1.ExecuteCommand("UPDATE StocktakePeriod set Finalized = 0, FinalizedBy = '' where ID = {0}", STPeriodID);

                    if (item.IsAlias == true)
                    {
                        Inventories.UpdateAliasConsOH(item.PartNumber, item.ConsOnHandQty.Value, item.Warehouse);
                        STDL.InsertInventoryTransactionStockAdj(item.Warehouse, item.StockTakePeriod, item.PartNumber, (float)item.ConsOnHandQty.Value, item.LastReceivedCost, "ST Cons UnFinalize", melvinix.PubClass.PUserName);
                        Inventories.UpdateAliasOH(item.PartNumber, item.OnHandQty, item.Warehouse);
                        STDL.InsertInventoryTransactionStockAdj(item.Warehouse, item.StockTakePeriod, item.PartNumber, (float)item.OnHandQty, item.LastReceivedCost, "ST UnFinalize", melvinix.PubClass.PUserName);
                        Inventories.UpdateAllAliasOH(item.PartNumber);
                    }

                    else

                    {
                        InventoryDL.UpdateInventoryWarehouseQtyOHSETACons(item.PartNumber, item.ConsOnHandQty.Value, item.Warehouse, "Stocktake");
                        InventoryDL.UpdateInventoryQtyFromWarehouseCons(item.PartNumber, "Stocktake", null);
                        STDL.InsertInventoryTransactionStockAdj(item.Warehouse, item.StockTakePeriod, item.PartNumber, (float)item.ConsOnHandQty.Value, item.LastReceivedCost, "ST Cons UnFinalize", melvinix.PubClass.PUserName);

                        InventoryDL.UpdateInventoryWarehouseQtyOHSETA(item.PartNumber, item.OnHandQty, item.Warehouse, "Stocktake");
                        InventoryDL.UpdateInventoryQtyFromWarehouse(item.PartNumber, "Stocktake", null);
                        STDL.InsertInventoryTransactionStockAdj(item.Warehouse, item.StockTakePeriod, item.PartNumber, (float)item.OnHandQty, item.LastReceivedCost, "ST UnFinalize", melvinix.PubClass.PUserName);
                    }
                }
            }
        }

        /// <summary>
        /// The same as UnFinalizeStocktake(ST, STPeriodID), reopening each line's own period.
        /// </summary>
        public static void UnFinalizeStocktakeAll(List<StockTake> ST)
        {
            using (STDataContext ST1 = new STDataContext())
            {
                foreach (var item in ST)
                {
                    ST1.ExecuteCommand("UPDATE StockTake set Finalized = 0, FinalizedQty = 0, FinalizedOHQty = 0, FinalizedVar = 0,FinalizedConsQty = 0, FinalizedConsOHQty = 0, FinalizedConsVar = 0, QtyConsINAfter = 0, QtyConsOUTAfter = 0 where ID = {0}", item.ID);
                    ST1.ExecuteCommand("UPDATE StocktakePeriod set Finalized = 0, FinalizedBy = '' where ID = {0}", item.STPeriodID);

                    if (item.IsAlias == true)
                    {
                        Inventories.UpdateAliasConsOH(item.PartNumber, item.ConsOnHandQty.Value, item.Warehouse);
                        STDL.InsertInventoryTransactionStockAdj(item.Warehouse, item.StockTakePeriod, item.PartNumber, (float)item.ConsOnHandQty.Value, item.LastReceivedCost, "ST Cons UnFinalize", melvinix.PubClass.PUserName);
                        Inventories.UpdateAliasOH(item.PartNumber, item.OnHandQty, item.Warehouse);
                        STDL.InsertInventoryTransactionStockAdj(item.Warehouse, item.StockTakePeriod, item.PartNumber, (float)item.OnHandQty, item.LastReceivedCost, "ST UnFinalize", melvinix.PubClass.PUserName);
                        Inventories.UpdateAllAliasOH(item.PartNumber);
                    }
                    else
                    {
                        InventoryDL.UpdateInventoryWarehouseQtyOHSETACons(item.PartNumber, item.ConsOnHandQty.Value, item.Warehouse, "Stocktake");
                        InventoryDL.UpdateInventoryQtyFromWarehouseCons(item.PartNumber, "Stocktake", null);
                        STDL.InsertInventoryTransactionStockAdj(item.Warehouse, item.StockTakePeriod, item.PartNumber, (float)item.ConsOnHandQty.Value, item.LastReceivedCost, "ST Cons UnFinalize", melvinix.PubClass.PUserName);

                        InventoryDL.UpdateInventoryWarehouseQtyOHSETA(item.PartNumber, item.OnHandQty, item.Warehouse, "Stocktake");
                        InventoryDL.UpdateInventoryQtyFromWarehouse(item.PartNumber, "Stocktake", null);
                        STDL.InsertInventoryTransactionStockAdj(item.Warehouse, item.StockTakePeriod, item.PartNumber, (float)item.OnHandQty, item.LastReceivedCost, "ST UnFinalize", melvinix.PubClass.PUserName);
                    }
                }
            }
        }

        // Undoes one non-serial finalized line: takes back what finalize
        // changed on the current stock and frees the line.
        private static void UnFinalizeLine(int ID)
        {
            StockTake Row;
            using (var SDB = new STDataContext())
                Row = SDB.StockTakes.FirstOrDefault(x => x.ID == ID);

            // Only a finalized line is reversed; the check inside the
            // transaction keeps the reversal from running twice.
            if (Row == null || Row.Finalized != 1)
                return;

            // The master item is looked up before the transaction opens.
            string masterItem = Row.IsAlias ? AliasMasterItemOf(Row) : Row.PartNumber;

            RunInTransaction((SDB, conn) =>
            {
                var row = SDB.StockTakes.FirstOrDefault(x => x.ID == ID);

                if (row == null || row.Finalized != 1)
                    return;

                double OwnCur, ConsCur;
                CurrentStock(conn, row, out OwnCur, out ConsCur);

                // Example: finalize took own from 8 to 5, a difference of -3; with 6 on hand now,
                // OwnNew is 9. The result is clamped at 0.
                double OwnNew = Math.Max(0, OwnCur - (row.FinalizedOHQty - row.FinalizedQty));
                double ConsNew = Math.Max(0, ConsCur - (row.FinalizedConsOHQty - row.FinalizedConsQty));

                SetStock(conn, row, masterItem, OwnNew, ConsNew, true, true,
                    "ST UnFinalize", "ST Cons UnFinalize");

                // Consignment usage booked by a downward finalize is reversed.
                double UsageDelta = row.FinalizedConsOHQty - row.FinalizedConsQty;
                // A negative consignment difference equals the usage finalize recorded (ConsCur
                // minus ConsTarget), so the same amount is reversed.
                if (UsageDelta < 0)
                    ReverseConsignmentUsage(conn, row.StockTakePeriod, masterItem, row.IsAlias ? AliasCodeOf(row) : null,
                        row.Warehouse, -UsageDelta);

                ClearFinalized(row);

                // The whole stocktake period is marked not finalized, not only this line.
                SDB.ExecuteCommand("UPDATE StocktakePeriod SET Finalized = 0, FinalizedBy = '' WHERE ID = {0}", row.STPeriodID);
                SDB.SubmitChanges();
            });
        }

        /// <summary>
        /// Reverses one serial item at one location in a single transaction. Stock is adjusted once
        /// from an anchor row, then every finalized row for the key is cleared.
        /// </summary>
        private static void UnFinalizeSerialItem(int STPeriodID, string PartNumber, string Warehouse, string BranchCode)
        {
            RunInTransaction((SDB, conn) =>
            {
                List<StockTake> FinalizedRows = SDB.StockTakes.Where(x => x.STPeriodID == STPeriodID
                    && x.PartNumber == PartNumber && x.Warehouse == Warehouse && x.BranchCode == BranchCode
                    && x.Finalized == 1).ToList();

                if (!FinalizedRows.Any())
                    return;

                // The stock change is reversed once, from an in-stock serial row.
                StockTake Anchor = FinalizedRows.FirstOrDefault(x => x.IsSerialItem && IsInStockSerialStatus(x.SerialStatus));
                // With no in-stock serial row, stock is left unchanged, but the rows are still
                // cleared and the period reopened.
                if (Anchor != null)
                {
                    double WarehouseCurrent, WarehouseCons;
                    CurrentStock(conn, Anchor, out WarehouseCurrent, out WarehouseCons);

                    double OwnDelta = Anchor.FinalizedOHQty - Anchor.FinalizedQty;
                    double ConsDelta = Anchor.FinalizedConsOHQty - Anchor.FinalizedConsQty;

                    // Own is always set. Consignment is set only when the anchor recorded a
                    // consignment change, so no zero-change consignment adjustment is written.
                    SetStock(conn, Anchor, Anchor.PartNumber, Math.Max(0, WarehouseCurrent - OwnDelta), Math.Max(0, WarehouseCons - ConsDelta),
                        true, ConsDelta != 0, "ST UnFinalize", "ST Cons UnFinalize");

                    // A negative consignment difference stands for recorded usage, which is
                    // reversed by the same amount.
                    if (ConsDelta < 0)
                        ReverseConsignmentUsage(conn, Anchor.StockTakePeriod, Anchor.PartNumber, null, Anchor.Warehouse, -ConsDelta);
                }

                // Every finalized row for the key is cleared, not only the anchor.
                foreach (StockTake Row in FinalizedRows)
                    ClearFinalized(Row);

                SDB.ExecuteCommand("UPDATE StocktakePeriod SET Finalized = 0, FinalizedBy = '' WHERE ID = {0}", STPeriodID);
                SDB.SubmitChanges();
            });
        }
    }
}
