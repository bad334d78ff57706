/*
 * Turns queued stocktake scan lines into count-sheet rows. TryResolveInventoryItem maps a queue
 * line's barcode to an inventory item, and to an alias where one matches, and its outputs supply
 * the item code, inventory record and alias that the insert helpers need. CreateNewCountSheetEntry
 * inserts a first count row, but hands imported alias lines as a whole group to
 * ProcessImportedAliasGroup, which shares their pooled on-hand quantity among them.
 * GetExistingSerialItem finds the row a serial-numbered scan would update, with
 * UpdateExistingSerialItem and InsertNewSerialItem covering the update and insert cases. The
 * helpers mark queue rows as processed with direct SQL commands as they apply counts.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.SqlTypes;

namespace QuateLin
{
   public static partial class Stocktake
   {
        /// <summary>
        /// Resolve a scanned barcode to:
        /// - alias line if IsAlias is true
        /// - Inventory item if IsAlias is false
        /// Falls back safely if StocktakeQ was saved incorrectly.
        /// </summary>
        public static bool TryResolveInventoryItem(
            MelvinixDataLib.MelvinixDataContext FDB,
            StockTakeQ STLine,
            out MelvinixDataLib.Inventory inventory,
            out string itemCode,
            out MelvinixDataLib.InventoryAlia AliasItem)
        {
            // All outputs are cleared first, so on a false return the caller sees null or empty
            // values except where the alias branch has already filled them in.
            AliasItem = null;
            inventory = null;
            itemCode = string.Empty;

            // Normal alias scan
            if (STLine.IsAlias)
            {
                // An alias line is first matched exactly on the alias barcode, with no trimming or
                // case folding.
                MelvinixDataLib.InventoryAlia aliasItem =
                    FDB.InventoryAlias.FirstOrDefault(x => x.AliasBarcode == STLine.Barcode);

                // Recovery path: StocktakeQ may have IsAlias = true even though
                // the scanned barcode belongs to a normal Inventory item.
                if (aliasItem == null)
                {
                    // The second try compares the alias code itself, trimmed and upper-cased on
                    // both sides, to the scanned barcode.
                    aliasItem = FDB.InventoryAlias
                        .FirstOrDefault(x => x.Alias.ToUpper().Trim() == STLine.Barcode.ToUpper().Trim());

                    // When neither alias lookup matches, the line is treated as a plain item scan
                    // from here on.
                    if (aliasItem == null)
                    {
                        // The IsAlias correction is written through its own short-lived context
                        // and runs at once; STLine.IsAlias in memory is not changed by this
                        // method.
                        using (STDataContext objDB = new STDataContext())
                        {
                            objDB.ExecuteCommand(
                                "UPDATE StocktakeQ SET IsAlias = 0 WHERE ID = {0}",
                                STLine.ID);
                        }

                        // An item match on barcode wins over one on part number. Both compare
                        // trimmed, upper-cased text.
                        inventory = FDB.Inventories.FirstOrDefault(
                            x => x.Barcode.ToUpper().Trim() == STLine.Barcode.ToUpper().Trim());

                        if (inventory == null)
                        {
                            inventory = FDB.Inventories.FirstOrDefault(
                                x => x.PartNumber.ToUpper().Trim() == STLine.Barcode.ToUpper().Trim());

                            if (inventory == null)
                                return false;
                        }

                        // For plain items the item code is the part number, and AliasItem stays
                        // null.
                        itemCode = inventory.PartNumber;
                        return true;
                    }
                }

                // AliasItem and itemCode are set before the inventory lookup, so they stay filled
                // even when that lookup fails and the method returns false.
                AliasItem = aliasItem;
                itemCode = aliasItem.Itemcode;

                // The master item is found by matching its part number to the alias's Itemcode.
                inventory = FDB.Inventories.FirstOrDefault(
                    x => x.PartNumber.ToUpper().Trim() == aliasItem.Itemcode.ToUpper().Trim());

                return inventory != null;
            }

            // Normal Inventory scan
            inventory = FDB.Inventories.FirstOrDefault(
                x => x.Barcode.ToUpper().Trim() == STLine.Barcode.ToUpper().Trim());

            // Same fallback order as the recovery path: barcode first, then part number.
            if (inventory == null)
            {
                inventory = FDB.Inventories.FirstOrDefault(
                    x => x.PartNumber.ToUpper().Trim() == STLine.Barcode.ToUpper().Trim());

                if (inventory == null)
                    return false;
            }

            itemCode = inventory.PartNumber;
            return true;
        }
        /// <summary>
        /// Adds a repeat first-count scan to an existing row. The queue flag is written at once,
        /// but the row changes only reach the database when the caller submits db. Example: on-hand
        /// 10, count 4, consignment 2, then a line with OnHand 0 and Qty 3 gives count 7 and
        /// variance 7 - (10 + 2) = -5.
        /// </summary>
        private static void UpdateExistingCount(StockTake existing, StockTakeQ line, STDataContext db)
        {
            existing.OnHandQty += line.OnHand;
            existing.CountQty += line.Qty;
            // ConsOnHandQty must have a value, because .Value is read without a check.
            existing.Variance = existing.CountQty - (existing.OnHandQty + (int)existing.ConsOnHandQty.Value);

            db.ExecuteCommand("UPDATE StocktakeQ SET Processed = 1 WHERE ID = {0}", line.ID);
        }

        /// <summary>
        /// Adds a second-count scan to an existing row. It keeps SecCountQty and SecVariance
        /// separate from the first count and takes the date and user from this line. As in
        /// UpdateExistingCount, the caller has to submit db.
        /// </summary>
        private static void ProcessSecondCount(StockTake existing, StockTakeQ line, STDataContext db)
        {
            existing.SecCountQty += line.SCQty;
            existing.SecVariance = existing.SecCountQty - (existing.OnHandQty + (int)existing.ConsOnHandQty.Value);
            existing.SecCountDate = line.SecCountDate;
            existing.SecScanUser = line.SecondScanUser;

            db.ExecuteCommand("UPDATE StocktakeQ SET SecCountProcessed = 1 WHERE ID = {0}", line.ID);
        }

        private static void CreateNewCountSheetEntry(
    StockTakeQ STLine,
    string ItemCode,
    MelvinixDataLib.Inventory Inv,
    MelvinixDataLib.InventoryAlia AliasItem,
    int StocktakePeriodID,
    bool IsImport,
    STDataContext db,
    double OH
)
        {
            // Any exception is caught and discarded, so steps after the failing one, including the
            // queue flag and the not-counted cleanup, do not run.
            try
            {
                // Second-count lines take their transaction cut-off from SecCountDate and other
                // lines from STDate. The chosen date must have a value.
                DateTime Date = STLine.IsSecondCount ? STLine.SecCountDate.Value : STLine.STDate.Value;

                double[] ItemQuantities;
                double[] ItemConsQuantities;

                // Imported alias lines are not handled one at a time. All unprocessed alias lines
                // with the same scanned item code are collected and allocated together, and
                // nothing is inserted for STLine directly.
                if (STLine.IsAlias && IsImport)
                {
                    var aliasLines = db.StockTakeQs
                        .Where(x => x.ScannedItemcode == STLine.ScannedItemcode
                                 && x.IsAlias
                                 && !x.Processed)
                        .ToList();

                    ProcessImportedAliasGroup(db, aliasLines, ItemCode, Inv, StocktakePeriodID);
                    return;
                }
                else if (STLine.IsAlias)
                {
                    // Alias lines query transactions by alias code, and plain items pass "NA" with
                    // the alias flag off. The last argument switches between normal and
                    // consignment quantities.
                    ItemQuantities = MelvinixDataLib.InventoryDLLINQ.GetTransactionQuantities(
                        Date, ItemCode, true, AliasItem.Alias, true, STLine.Warehouse, false);

                    ItemConsQuantities = MelvinixDataLib.InventoryDLLINQ.GetTransactionQuantities(
                        Date, ItemCode, true, AliasItem.Alias, true, STLine.Warehouse, true);
                }
                else
                {
                    ItemQuantities = MelvinixDataLib.InventoryDLLINQ.GetTransactionQuantities(
                        Date, ItemCode, false, "NA", true, STLine.Warehouse, false);

                    ItemConsQuantities = MelvinixDataLib.InventoryDLLINQ.GetTransactionQuantities(
                        Date, ItemCode, false, "NA", true, STLine.Warehouse, true);
                }

                // Alias lines read on-hand and consignment on-hand from the alias record; other
                // lines read them from the inventory item.
                int OnHandQty = STLine.IsAlias ? (int)AliasItem.OnHandQty : (int)Inv.OnHandQty.Value;
                int ConsOnHandQty = STLine.IsAlias ? (int)AliasItem.ConsOnHandQty : (int)Inv.ConsOHQty;

                // The balance removes net movement from current on-hand using the first five array
                // entries. Example: on-hand 20 with quantities [5, 2, 1, 0, 3] gives 20 - (5 - 2 +
                // 1 + 0 - 3) = 19.
                int OH_Balance = OnHandQty - ((int)ItemQuantities[0] - (int)ItemQuantities[1]
                                            + ((int)ItemQuantities[2] + (int)ItemQuantities[3])
                                            - (int)ItemQuantities[4]);

                int Cons_OH_Balance = ConsOnHandQty - ((int)ItemConsQuantities[0] - (int)ItemConsQuantities[1]
                                                    + ((int)ItemConsQuantities[2] + (int)ItemConsQuantities[3])
                                                    - (int)ItemConsQuantities[4]);

                // For imports, the stored on-hand is the OH argument, but Variance and SecVariance
                // subtract the item's current OnHandQty. Otherwise both variances subtract the
                // normal balance plus the consignment balance. Imports take both costs from
                // LRCost, and alias lines take both from AltCost.
                var STQ = new StockTake
                {
                    STPeriodID = StocktakePeriodID,
                    StockTakePeriod = STLine.StockTakePeriod,
                    PartNumber = ItemCode,
                    Barcode = STLine.Barcode,
                    Description = Inv.Description,
                    OnHandQty = IsImport ? OH : OH_Balance,
                    ConsOnHandQty = Cons_OH_Balance,
                    CountQty = STLine.Qty,
                    Variance = STLine.Qty - (IsImport ? OnHandQty : OH_Balance + Cons_OH_Balance),
                    Location = STLine.Location,
                    StandardCost = IsImport ? STLine.LRCost : (STLine.IsAlias ? AliasItem.AltCost : (double)Inv.StandardCost.Value),
                    LastReceivedCost = IsImport ? STLine.LRCost : (STLine.IsAlias ? AliasItem.AltCost : (double)Inv.LastReceivedCost.Value),
                    STDate = STLine.STDate,
                    Warehouse = STLine.Warehouse,
                    InvGroup = Inv.InventoryGroup,
                    InvType = Inv.InventoryType,
                    InvBrand = Inv.InventoryCategory,
                    Finalized = 0,
                    SecCountQty = (int)STLine.SCQty,
                    SecVariance = (int)STLine.SCQty - (IsImport ? OnHandQty : OH_Balance + Cons_OH_Balance),
                    QtyINAfter = 0,
                    QtyOUTAfter = 0,
                    FinalizedDate = DateTime.Now,
                    FinalizedQty = 0,
                    FinalizedOHQty = 0,
                    FinalizedVar = 0,
                    IsSerialItem = STLine.IsSerialItem,
                    SerialNumber = STLine.IsSerialItem ? STLine.SerialNumber : "",
                    SerialStatus = STLine.IsSerialItem ? STLine.SerialStatus : "",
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
                    SecScanUser = STLine.SecondScanUser
                };

                // The insert is submitted before the queue flag and cleanup commands, so a failed
                // insert leaves the line unprocessed.
                db.StockTakes.InsertOnSubmit(STQ);
                db.SubmitChanges();

                db.ExecuteCommand("UPDATE StocktakeQ SET Processed = 1 WHERE ID = {0}", STLine.ID);
                // Not-counted entries for this part are cleared for the given period and for the
                // fixed period ID written into the statement.
                db.ExecuteCommand("DELETE FROM StocktakeNotCounted WHERE PartNumber = {0} AND STPeriodID IN ({1}, 41901000)",
                    STQ.PartNumber, StocktakePeriodID);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shares the group's summed imported on-hand among its alias lines, largest count first,
        /// then inserts one count row per line that still matches an alias record.
        /// </summary>
        private static void ProcessImportedAliasGroup(STDataContext db,List<StockTakeQ> aliasLines,
    string masterItemCode,MelvinixDataLib.Inventory masterItem,int stocktakePeriodID)
        {
            // Alias records are read through a new inventory context of their own, not through db.
            MelvinixDataLib.MelvinixDataContext FDB = new MelvinixDataLib.MelvinixDataContext ();

            // The allocation changes OnHand on copies, not on the queried queue rows.
            var lines = CloneAliasLines(aliasLines);

            // The group's on-hand quantities are pooled, and each copy is reset so it only gets
            // what the allocation gives it.
            double original_qty = lines.Sum(x => x.OnHand);

            foreach (var line in lines)
                line.OnHand = 0;

            // Each line in turn, largest Qty first, takes up to its counted quantity from the
            // pool. Example: Qty 5, 3 and 2 with a pool of 12 gives 5, 3 and 2, leaving 2.
            foreach (var line in lines.OrderByDescending(x => x.Qty))
            {
                line.OnHand = 0;

                double maxAlloc = line.Qty;
                double alloc = Math.Min(maxAlloc, original_qty);

                line.OnHand = alloc;
                original_qty -= alloc;

                // The tolerance stops floating-point residue from keeping the loop going.
                if (original_qty <= 0.00001)
                    break;
            }

            double remainder = original_qty;

            // Any leftover is spread evenly over lines with a positive count, in list order rather
            // than sorted order. The first (remainder % count) lines get one extra unit. Example:
            // a leftover of 2 over three lines gives 1, 1 and 0.
            if (remainder > 0.00001)
            {
                var eligible = lines.Where(x => x.Qty > 0).ToList();
                int count = eligible.Count;

                // The cast drops any fractional part of the leftover before it is split.
                int each = (int)remainder / count;
                int leftover = (int)remainder % count;

                for (int i = 0; i < count; i++)
                {
                    int extra = (i < leftover) ? 1 : 0;
                    eligible[i].OnHand += each + extra;
                }
            }

            for (int i = 0; i < lines.Count; i++)
            {
                StockTakeQ line = lines[i];

                // A line is matched to its alias on both alias code and barcode. Lines with no
                // match are skipped and are not marked processed.
                var aliasItem = FDB.InventoryAlias.FirstOrDefault(x => x.Alias == line.ScannedItemcode && x.AliasBarcode == line.Barcode);

                if (aliasItem == null)
                    continue;

                // PartNumber holds the alias code rather than the master item code. Consignment is
                // fixed at 0, and the variances subtract only the allocated on-hand.
                // CloneAliasLines does not copy IsSerialItem, so the serial fields depend on what
                // a new StockTakeQ holds.
                StockTake STQ = new StockTake
                {
                    STPeriodID = stocktakePeriodID,
                    StockTakePeriod = line.StockTakePeriod,
                    PartNumber = aliasItem.Alias,
                    Barcode = line.Barcode,
                    Description = masterItem.Description,
                    OnHandQty = line.OnHand,
                    ConsOnHandQty = 0,
                    CountQty = line.Qty,
                    Variance = line.Qty - line.OnHand,
                    Location = line.Location,
                    StandardCost = line.LRCost,
                    LastReceivedCost = line.LRCost,
                    STDate = line.STDate,
                    Warehouse = line.Warehouse,
                    InvGroup = masterItem.InventoryGroup,
                    InvType = masterItem.InventoryType,
                    InvBrand = masterItem.InventoryCategory,
                    Finalized = 0,
                    SecCountQty = line.SCQty,
                    SecVariance = line.SCQty - line.OnHand,
                    QtyINAfter = 0,
                    QtyOUTAfter = 0,
                    FinalizedDate = DateTime.Now,
                    FinalizedQty = 0,
                    FinalizedOHQty = 0,
                    FinalizedVar = 0,
                    IsSerialItem = line.IsSerialItem,
                    SerialNumber = line.IsSerialItem ? line.SerialNumber : "",
                    SerialStatus = line.IsSerialItem ? line.SerialStatus : "",
                    FinalizedConsQty = 0,
                    FinalizedConsOHQty = 0,
                    FinalizedConsVar = 0,
                    QtyConsINAfter = 0,
                    QtyConsOUTAfter = 0,
                    BranchCode = "NA",
                    IsAlias = true,
                    Colour = aliasItem.Colour,
                    Size = aliasItem.Size,
                    AliasItemcode = aliasItem.Alias,
                    ScanUser = line.FirstScanUser,
                    SecCountDate = line.SecCountDate,
                    SecScanUser = line.SecondScanUser
                };

                // Each row is submitted and its queue line flagged inside the loop, so the rows
                // inserted before an exception stay in place.
                db.StockTakes.InsertOnSubmit(STQ);
                db.SubmitChanges();

                db.ExecuteCommand("UPDATE StocktakeQ SET Processed = 1 WHERE ID = {0}", line.ID);
            }
        }

        /// <summary>
        /// Copies only the listed fields. Flags such as IsAlias, Processed, IsSecondCount and the
        /// serial fields are not carried over.
        /// </summary>
        public static List<StockTakeQ> CloneAliasLines(List<StockTakeQ> original)
        {
            return original.Select(x => new StockTakeQ
            {
                ID = x.ID,
                Barcode = x.Barcode,
                StockTakePeriod = x.StockTakePeriod,
                OnHand = x.OnHand,
                STDate = x.STDate,
                FirstScanUser = x.FirstScanUser,
                Location = x.Location,
                LRCost = x.LRCost,
                Qty = x.Qty,
                SCQty = x.SCQty,
                SecCountDate = x.SecCountDate,
                SecCountProcessed = x.SecCountProcessed,
                SecondScanUser = x.SecondScanUser,
                Warehouse = x.Warehouse,
                ScannedItemcode = x.ScannedItemcode
            }).ToList();
        }

        /// <summary>
        /// Returns null for a blank serial number or barcode. Otherwise it returns the first row in
        /// the period whose serial number and barcode match, after trimming and case folding.
        /// </summary>
        private static StockTake GetExistingSerialItem(STDataContext db, int periodId, string serial, string barcode)
        {
            if (string.IsNullOrWhiteSpace(serial) || string.IsNullOrWhiteSpace(barcode))
                return null;

            string normalizedSerial = serial.Trim().ToUpper();
            string normalizedBarcode = barcode.Trim().ToUpper();

            return db.StockTakes
                     .FirstOrDefault(x => x.STPeriodID == periodId
                                       && x.SerialNumber.ToUpper().Trim() == normalizedSerial
                                       && x.Barcode.ToUpper().Trim() == normalizedBarcode);
        }


        /// <summary>
        /// Serial items count as one unit, so a scan sets the quantity to 1 instead of adding to
        /// it.
        /// </summary>
        private static void UpdateExistingSerialItem(STDataContext db, StockTake existing, StockTakeQ line)
        {
            if (existing == null || line == null) return;

            try
            {
                // An unprocessed line is treated as the first count. A processed second-count line
                // that has not yet been applied updates the second-count fields. Any other line
                // changes nothing before the submit.
                if (!line.Processed)
                {
                    // First count update
                    existing.CountQty = 1;
                    existing.Variance = existing.CountQty - (existing.OnHandQty + (int)existing.ConsOnHandQty.Value);
                    db.ExecuteCommand("UPDATE StocktakeQ SET Processed = 1 WHERE ID = {0}", line.ID);
                }
                else if (line.Processed && line.IsSecondCount && !line.SecCountProcessed)
                {
                    // Second count update
                    existing.SecCountQty = 1;
                    existing.SecVariance = existing.SecCountQty - (existing.OnHandQty + (int)existing.ConsOnHandQty.Value);
                    existing.SecCountDate = line.SecCountDate;
                    existing.SecScanUser = line.SecondScanUser;
                    db.ExecuteCommand("UPDATE StocktakeQ SET SecCountProcessed = 1 WHERE ID = {0}", line.ID);
                }

                // Unlike UpdateExistingCount, this method submits db itself, after the queue flag
                // has already been written.
                db.SubmitChanges();
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Inserts the count row for a serial number scanned for the first time. For the item code
        /// returned by GetUsedFirearmsItemcode, both costs come from that serial's own cost lookup.
        /// </summary>
        private static void InsertNewSerialItem(STDataContext db, StockTakeQ line, int periodId, MelvinixDataLib.Inventory inv, bool isImport, string Itemcode)
        {
            if (line == null || inv == null) return;

            // This lookup and the cost lookup run outside the try block, so their exceptions reach
            // the caller.
            string UsedFirearmsItemcode = MelvinixDataLib.FirearmsDL.GetUsedFirearmsItemcode();
            bool IsUsedFirearms = false;
            double Used_Firearms_Cost = 0;

            if (UsedFirearmsItemcode.Trim().ToUpper() == Itemcode.Trim().ToUpper())
            {
                IsUsedFirearms = true;
                Used_Firearms_Cost = MelvinixDataLib.InventoryDLLINQ.GetUsedFACostSerNum(line.SerialNumber);
            }

            try
            {
                // Outside imports, on-hand is 1 only when SerialStatus is NONE, GRV, ETR or
                // OPENINVOICE, and 0 otherwise, while the count is always 1. For example, a GRV
                // line gives variance 0 and any other status gives 1. Imports use the line's
                // OnHand and Qty, with variance Qty - 1.
                var STQ = new StockTake
                {
                    STPeriodID = periodId,
                    StockTakePeriod = line.StockTakePeriod,
                    PartNumber = Itemcode,
                    Barcode = line.Barcode,
                    Description = inv.Description,
                    OnHandQty = isImport ? line.OnHand : (line.SerialStatus == "NONE" || line.SerialStatus == "GRV" || line.SerialStatus == "ETR" || line.SerialStatus == "OPENINVOICE" ? 1 : 0),
                    CountQty = isImport ? line.Qty : 1,
                    STDate = isImport ? line.STDate : DateTime.Now,
                    ConsOnHandQty = 0,
                    Variance = (isImport ? line.Qty : 1) - (isImport ? 1 : (line.SerialStatus == "NONE" || line.SerialStatus == "GRV" || line.SerialStatus == "ETR" || line.SerialStatus == "OPENINVOICE" ? 1 : 0)),
                    Location = line.Location,
                    StandardCost = IsUsedFirearms ? Used_Firearms_Cost : (isImport ? line.LRCost : (double)inv.StandardCost.Value),
                    LastReceivedCost = IsUsedFirearms ? Used_Firearms_Cost : (isImport ? line.LRCost : (double)inv.LastReceivedCost.Value),
                    Warehouse = line.Warehouse,
                    InvGroup = inv.InventoryGroup,
                    InvType = inv.InventoryType,
                    InvBrand = inv.InventoryCategory,
                    Finalized = 0,
                    SecCountQty = 0,
                    SecVariance = 0,
                    QtyINAfter = 0,
                    QtyOUTAfter = 0,
                    FinalizedDate = DateTime.Now,
                    FinalizedQty = 0,
                    FinalizedOHQty = 0,
                    FinalizedVar = 0,
                    IsSerialItem = line.IsSerialItem,
                    SerialNumber = line.IsSerialItem ? line.SerialNumber : "",
                    SerialStatus = line.IsSerialItem ? line.SerialStatus : "",
                    FinalizedConsQty = 0,
                    FinalizedConsOHQty = 0,
                    FinalizedConsVar = 0,
                    QtyConsINAfter = 0,
                    QtyConsOUTAfter = 0,
                    BranchCode = "NA",
                    IsAlias = line.IsAlias,
                    Colour = "NA",
                    Size = "NA",
                    AliasItemcode = "NA",
                    ScanUser = line.FirstScanUser,
                    SecCountDate = line.SecCountDate,
                    SecScanUser = line.SecondScanUser
                };

                db.StockTakes.InsertOnSubmit(STQ);
                db.SubmitChanges();

                db.ExecuteCommand("UPDATE StocktakeQ SET Processed = 1 WHERE ID = {0}", line.ID);
                // Not-counted cleanup is narrowed to this serial number, so other serials of the
                // same part stay listed.
                db.ExecuteCommand("DELETE FROM StocktakeNotCounted WHERE PartNumber = {0} AND STPeriodID = {1} AND SerialNumber = {2}",
                    STQ.PartNumber, STQ.STPeriodID, STQ.SerialNumber);
            }
            catch (Exception )
            {
            }
        }
    }
}
