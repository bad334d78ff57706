/*
 * Converts stocktake queue lines into count-sheet rows. Each line is first matched to an inventory
 * item or colour/size alias by barcode, alias or part number, and its count is then either added
 * to an existing row or written as a new one. New rows get their on-hand figure by combining the
 * current warehouse (or item-wide) on-hand with the five movement totals from StocktakeMovements,
 * and variance is the count minus on-hand plus consignment on-hand. Second counts are posted
 * against the first-count on-hand, adjusted by the movements between the two count dates. Imported
 * alias lines are handled as a group that shares the pooled on-hand across the lines, serial items
 * count as 0 or 1 per serial, and each path sets the queue line's Processed or SecCountProcessed
 * flag once its row is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static MelvinixDataLib.Inventory;

namespace QuateLin
{
    public static partial class Stocktake
    {
        /// <summary>
        /// Returns false only when the barcode matches no inventory item and the scanned item code
        /// matches no part number either. Alias and serial lines skip the check and return true. If
        /// the barcode is unknown but the scanned code matches a part number, ignoring case and
        /// outer spaces, the item's barcode replaces the line's barcode.
        /// </summary>
        public static bool ProcessScanQueueLineBarcode(StockTakeQ STLine)
        {
            using (MelvinixDataLib.MelvinixDataContext FDB = new MelvinixDataLib.MelvinixDataContext())
            {
                if (STLine.IsAlias || STLine.IsSerialItem)
                {
                    return true;
                }
                else if (!FDB.Inventories.Any(x => x.Barcode == STLine.Barcode))
                {
                    var inv = FDB.Inventories.FirstOrDefault(x => x.PartNumber.ToUpper().Trim() == STLine.ScannedItemcode.ToUpper().Trim());

                    if (inv == null)
                    {
                        return false;
                    }
                    else
                    {
                        // The barcode is set on both the in-memory line and its stored queue row,
                        // so the caller continues with the resolved barcode without reloading.
                        STLine.Barcode = inv.Barcode;
                        using (STDataContext db = new STDataContext())
                        {
                            db.ExecuteCommand("UPDATE StocktakeQ SET Barcode = {0} WHERE ID = {1}", STLine.Barcode, STLine.ID);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Compares trimmed values on both sides, so a scan with trailing spaces still matches a
        /// stored location.
        /// </summary>
        public static bool IsBarcodeABinLocation(string barcode)
        {
            bool isLocation = false;

            using (STDataContext db = new STDataContext())
            {
                isLocation = db.StocktakeLocations.Any(x => x.Location.Trim() == barcode.Trim());
            }

            return isLocation;
        }

        /// <summary>
        /// Resolves a queue line to its master inventory item. For alias lines it tries the alias
        /// barcode exactly, then the alias name ignoring case and outer spaces; if both miss, the
        /// line is handled as a plain item. Plain items are looked up by barcode, then by part
        /// number, both ignoring case and outer spaces. AliasItem is set only when an alias
        /// matched, and itemCode is then the alias's Itemcode.
        /// </summary>
        public static bool TryResolveInventoryItem(
            MelvinixDataLib.MelvinixDataContext FDB,
            StockTakeQ STLine,
            out MelvinixDataLib.Inventory inventory,
            out string itemCode,
            out MelvinixDataLib.InventoryAlia AliasItem)
        {
            // Assigning every out parameter up front covers all return paths, as C# requires.
            AliasItem = null;
            inventory = null;
            itemCode = string.Empty;

            if (STLine.IsAlias)
            {
                MelvinixDataLib.InventoryAlia aliasItem = FDB.InventoryAlias.FirstOrDefault(x => x.AliasBarcode == STLine.Barcode);

                if (aliasItem == null)
                {
                    aliasItem = FDB.InventoryAlias.FirstOrDefault(x => x.Alias.ToUpper().Trim() == STLine.Barcode.ToUpper().Trim());
                    if (aliasItem == null)
                    {
                        using (STDataContext db = new STDataContext())
                        {
                            // Only the stored queue row loses its alias flag; STLine.IsAlias is
                            // not changed here, so the caller still sees the line as an alias.
                            db.ExecuteCommand(
                                "UPDATE StocktakeQ SET IsAlias = 0 WHERE ID = {0}",
                                STLine.ID);
                        }

                        inventory = FDB.Inventories.FirstOrDefault(x => x.Barcode.ToUpper().Trim() == STLine.Barcode.ToUpper().Trim());

                        if (inventory == null)
                        {
                            inventory = FDB.Inventories.FirstOrDefault(x => x.PartNumber.ToUpper().Trim() == STLine.Barcode.ToUpper().Trim());

                            if (inventory == null)
                            {
                                return false;
                            }
                        }

                        itemCode = inventory.PartNumber;
                        return true;
                    }
                }

                // The alias is returned even when its master item is missing; in that case the
                // method returns false with itemCode and AliasItem already set.
                AliasItem = aliasItem;
                itemCode = aliasItem.Itemcode;
                inventory = FDB.Inventories.FirstOrDefault(x =>
                    x.PartNumber.ToUpper().Trim() == aliasItem.Itemcode.ToUpper().Trim());
                return inventory != null;
            }

            // Barcode is tried first, then part number, so a scanned part number also resolves;
            // e.g. ' ab12 ' matches part number 'AB12' on the second query.
            inventory = FDB.Inventories.FirstOrDefault(x =>
                x.Barcode.ToUpper().Trim() == STLine.Barcode.ToUpper().Trim());

            if (inventory == null)
            {
                inventory = FDB.Inventories.FirstOrDefault(x =>
                    x.PartNumber.ToUpper().Trim() == STLine.Barcode.ToUpper().Trim());

                if (inventory == null)
                {
                    return false;
                }
            }

            itemCode = inventory.PartNumber;
            return true;
        }

        /// <summary>
        /// Adds a first-count scan to an existing row. AddLiveCount gets the first chance at the
        /// line, and when it returns true only the queue flag is set here. Otherwise the quantities
        /// accumulate: CountQty 4 plus line Qty 2 gives 6, and with OnHandQty 5 and ConsOnHandQty 1
        /// the variance is 0. Nothing is submitted here; the edits stay pending on db.
        /// </summary>
        private static void UpdateExistingCount(
            StockTake existing,
            StockTakeQ line,
            STDataContext db)
        {
            if (AddLiveCount(existing, line))
            {
                MarkQueueLinePosted(db, line, firstCount: true, secondCount: false);
                return;
            }

            existing.CountQty += line.Qty;
            // The row must have ConsOnHandQty set, because .Value throws on null.
            existing.Variance =
                existing.CountQty - (existing.OnHandQty + (int)existing.ConsOnHandQty.Value);

            MarkQueueLinePosted(db, line, firstCount: true, secondCount: false);
        }

        /// <summary>
        /// Reloads the queue row by ID through db so that the flag change is tracked by that
        /// context and written on its next SubmitChanges; the passed-in line only supplies the ID.
        /// A missing row, or both flags false, changes nothing.
        /// </summary>
        private static void MarkQueueLinePosted(STDataContext db, StockTakeQ line, bool firstCount, bool secondCount)
        {
            var queueLine = db.StockTakeQs.FirstOrDefault(x => x.ID == line.ID);
            if (queueLine == null)
            {
                return;
            }

            if (firstCount)
            {
                queueLine.Processed = true;
            }

            if (secondCount)
            {
                queueLine.SecCountProcessed = true;
            }
        }

        /// <summary>
        /// Example: a second-count line with SCQty 0 gives false, so no second count is posted.
        /// </summary>
        private static bool HasSecondCountToPost(StockTakeQ line)
        {
            return line.IsSecondCount && !line.SecCountProcessed && line.SCQty > 0;
        }

        /// <summary>
        /// Posts a second count onto an existing row. Once AddLiveSecondCount declines the line,
        /// the second-count quantity accumulates. The first-count on-hand figures are then adjusted
        /// with OnHandAfter by the movements between the first-count date and the second-count
        /// date, and the second variance is taken against the adjusted figures.
        /// </summary>
        private static void ProcessSecondCount(StockTake existing, StockTakeQ line, STDataContext db)
        {
            if (AddLiveSecondCount(existing, line))
            {
                MarkQueueLinePosted(db, line, firstCount: false, secondCount: true);
                return;
            }

            existing.SecCountQty += line.SCQty;

            double reconOH = existing.OnHandQty;
            // A missing consignment figure counts as 0 here.
            double reconCon = existing.ConsOnHandQty.GetValueOrDefault();

            // The adjustment applies only when both dates are known and the second count is later;
            // otherwise the first-count figures are used unchanged.
            if (existing.STDate != null && line.SecCountDate != null
                && line.SecCountDate > existing.STDate)
            {
                // Non-alias rows pass "NA", the same value new rows store for non-alias items.
                string aliasCode = existing.IsAlias ? AliasCodeOf(existing) : "NA";

                // Stock and consignment movements are fetched separately for the same dates, item,
                // alias and warehouse, so that each on-hand figure is adjusted by its own
                // movements.
                double[] savedQ = StocktakeMovements(
                    existing.STDate.Value, line.SecCountDate.Value,
                    existing.PartNumber, existing.IsAlias, aliasCode,
                    existing.Warehouse, consignment: false);

                double[] consQ = StocktakeMovements(
                    existing.STDate.Value, line.SecCountDate.Value,
                    existing.PartNumber, existing.IsAlias, aliasCode,
                    existing.Warehouse, consignment: true);

                reconOH = OnHandAfter(reconOH, savedQ);
                reconCon = OnHandAfter(reconCon, consQ);
            }

            // The on-hand sum is truncated to an int before subtracting. Example: SecCountQty 7
            // with 5 and 1 gives 1, and 5 plus 1.6 also gives 1.
            existing.SecVariance = existing.SecCountQty - (int)(reconOH + reconCon);

            // Each posted second-count line overwrites the date and user, so the row keeps those
            // of the last line posted.
            existing.SecCountDate = line.SecCountDate;
            existing.SecScanUser = line.SecondScanUser;

            MarkQueueLinePosted(db, line, firstCount: false, secondCount: true);
        }

        /// <summary>
        /// Creates the first count-sheet row for an item. Imported alias lines go to group
        /// processing, and live lines with a captured on-hand go to CreateLiveCountSheetEntry.
        /// Every other line gets its on-hand at the count date from the current on-hand and the
        /// movements since that date. For imports the supplied OH replaces the computed stock
        /// figure, but consignment on-hand is still computed.
        /// </summary>
        private static void CreateNewCountSheetEntry(
            StockTakeQ STLine,
            string ItemCode,
            MelvinixDataLib.Inventory Inv,
            MelvinixDataLib.InventoryAlia AliasItem,
            int StocktakePeriodID,
            bool IsImport,
            STDataContext db,
            double OH)
        {
            try
            {
                // A second-count line is dated by its second-count date. The needed date must be
                // present: .Value throws on null, and the catch at the end then leaves without
                // writing anything.
                DateTime countBaseDate = STLine.IsSecondCount ? STLine.SecCountDate.Value : STLine.STDate.Value;

                double[] Q, Cons;
                // An imported alias line brings in every unprocessed alias queue line of its
                // master with the same scanned item code, so the whole group is written in one pass.
                if (STLine.IsAlias & IsImport)
                {
                    var STLineList = db.StockTakeQs.Where(x => x.MasterID == STLine.MasterID && x.ScannedItemcode == STLine.ScannedItemcode && x.IsAlias && !x.Processed).ToList();
                    ProcessImportedAliasGroup(db, STLineList, ItemCode, Inv, StocktakePeriodID);
                    return;
                }
                else if (STLine.OnHandCaptured && !IsImport)
                {
                    CreateLiveCountSheetEntry(STLine, ItemCode, Inv, AliasItem, StocktakePeriodID, db);
                    return;
                }
                else
                {
                    if (STLine.IsAlias)
                    {
                        // A null end date passes no upper date to StocktakeMovements. Alias lines
                        // are keyed by AliasItem.Alias, so AliasItem must be set for them.
                        Q = StocktakeMovements(countBaseDate, null, ItemCode,
                            isAlias: true, AliasItem.Alias, STLine.Warehouse, consignment: false);
                        Cons = StocktakeMovements(countBaseDate, null, ItemCode,
                            isAlias: true, AliasItem.Alias, STLine.Warehouse, consignment: true);
                    }
                    else
                    {
                        Q = StocktakeMovements(countBaseDate, null, ItemCode,
                            isAlias: false, "NA", STLine.Warehouse, consignment: false);
                        Cons = StocktakeMovements(countBaseDate, null, ItemCode,
                            isAlias: false, "NA", STLine.Warehouse, consignment: true);
                    }
                }

                int currentOH;
                int currentOH_con;

                using (MelvinixDataLib.MelvinixDataContext FDB = new MelvinixDataLib.MelvinixDataContext())
                {
                    if (STLine.IsAlias)
                    {
                        // The warehouse-level on-hand is preferred; the alias or item total is
                        // used only when no row exists for this warehouse. Values are truncated to
                        // int.
                        var aw = FDB.InventoryAliasWarehouses.FirstOrDefault(x => x.Alias == AliasItem.Alias && x.WareHouse == STLine.Warehouse);
                        currentOH = aw != null ? (int)aw.OnHandQty : (int)AliasItem.OnHandQty;
                        currentOH_con = aw != null ? (int)aw.ConsOnHandQty : (int)AliasItem.ConsOnHandQty;
                    }
                    else
                    {
                        var w = FDB.InventoryWarehouses.FirstOrDefault(x => x.PartNumber == ItemCode && x.WareHouse == STLine.Warehouse);
                        currentOH = w != null ? (int)w.OnHandQty.GetValueOrDefault() : (int)Inv.OnHandQty.GetValueOrDefault();
                        currentOH_con = w != null ? (int)w.ConsOHQty : (int)Inv.ConsOHQty;
                    }
                }

                // Example: current on-hand 10 with movements [3, 1, 2, 1, 0] gives 10 + 3 + 1 - 2
                // - 1 + 0 = 11.
                int start_qty = OnHandAtCount(currentOH, Q);
                int start_qty_con = OnHandAtCount(currentOH_con, Cons);

                // Imports carry their own on-hand in OH; scans use the computed figure.
                double oh = IsImport ? OH : start_qty;

                // Both variances compare against stock plus consignment on-hand, and SecVariance
                // is 0 when no second quantity was counted. Costs come from the import's LRCost,
                // else the alias's AltCost, else the item's standard and last received costs.
                StockTake ST = new StockTake
                {
                    STPeriodID = StocktakePeriodID,
                    StockTakePeriod = STLine.StockTakePeriod,
                    PartNumber = ItemCode,
                    Barcode = STLine.Barcode,
                    Description = Inv.Description,
                    OnHandQty = oh,
                    ConsOnHandQty = start_qty_con,
                    CountQty = STLine.Qty,
                    Variance = STLine.Qty - (oh + start_qty_con),
                    Location = STLine.Location,
                    StandardCost = IsImport ? STLine.LRCost :
                        STLine.IsAlias
                        ? AliasItem.AltCost
                        : (double)Inv.StandardCost.Value,
                    LastReceivedCost = IsImport ? STLine.LRCost :
                        STLine.IsAlias
                        ? AliasItem.AltCost
                        : (double)Inv.LastReceivedCost.Value,
                    STDate = STLine.STDate,
                    Warehouse = STLine.Warehouse,
                    InvGroup = Inv.InventoryGroup,
                    InvType = Inv.InventoryType,
                    InvBrand = Inv.InventoryCategory,
                    Finalized = 0,
                    SecCountQty = (int)STLine.SCQty,
                    SecVariance = STLine.SCQty > 0 ? (int)STLine.SCQty - (oh + start_qty_con) : 0,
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

                db.StockTakes.InsertOnSubmit(ST);

                // The flags are set on the tracked queue row before SubmitChanges, so the insert
                // and the flags are saved together. The second-count flag is set only when the
                // line has a second count to post.
                MarkQueueLinePosted(db, STLine, firstCount: true, secondCount: HasSecondCountToPost(STLine));

                db.SubmitChanges();

                // Runs after the insert is saved. It removes the part number from
                // StocktakeNotCounted for this period and for the other period ID in the
                // statement.
                db.ExecuteCommand("DELETE FROM StocktakeNotCounted WHERE PartNumber = {0} AND STPeriodID IN ({1}, 41901000)",
                    ST.PartNumber, StocktakePeriodID);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// OH-at-count: current live OH adjusted by the movements since the count date
        /// (the 5-element array produced by StocktakeMovements).
        /// </summary>
        private static int OnHandAtCount(int currentOH, double[] q)
        {
            // Each total is truncated to int; adjsOUT is added like the two IN totals.
            int savedIN = (int)q[0], adjsIN = (int)q[1], savedOUT = (int)q[2], consOUT = (int)q[3], adjsOUT = (int)q[4];
            return currentOH + savedIN + adjsIN - savedOUT - consOUT + adjsOUT;
        }

        /// <summary>
        /// Reverses post-cutoff movements off an OnHand figure — used to
        /// reconstruct the snapshot a second count was entered against.
        /// </summary>
        private static double OnHandAfter(double onHand, double[] q)
        {
            // This is the exact arithmetic inverse of OnHandAtCount: OnHandAfter(11, [3, 1, 2, 1,
            // 0]) gives 11 - 3 - 1 + 2 + 1 - 0 = 10. Only the array values are truncated; onHand
            // keeps its fraction.
            return onHand - (int)q[0] - (int)q[1] + (int)q[2] + (int)q[3] - (int)q[4];
        }

        /// <summary>
        /// Writes one row per alias line of an imported group. The imported on-hand of all the
        /// lines is pooled and reallocated: lines with the largest counts are filled first, each up
        /// to its own count, and any surplus is split evenly over lines with a positive count. Each
        /// row's variance is its count minus its allocated on-hand, with consignment on-hand set to
        /// 0.
        /// </summary>
        private static void ProcessImportedAliasGroup(
            STDataContext db,
            List<StockTakeQ> aliasLines,
            string masterItemCode,
            MelvinixDataLib.Inventory masterItem,
            int stocktakePeriodID)
        {
            var FDB = new MelvinixDataLib.MelvinixDataContext();

            // Working on copies keeps the rewritten OnHand values untracked by db, so they are
            // never saved back to the queue rows.
            var allLines = CloneAliasLines(aliasLines);

            double totalOH = allLines.Sum(x => x.OnHand);

            foreach (var l in allLines)
                l.OnHand = 0;

            // Example: lines with Qty 5, 3 and 0 and a pool of 10 get 5 and 3, leaving 2; the
            // zero-count line gets min(0, 2) = 0.
            foreach (var line in allLines.OrderByDescending(x => x.Qty))
            {
                line.OnHand = 0;
                double lineOH = Math.Min(line.Qty, totalOH);
                line.OnHand = lineOH;

                totalOH -= lineOH;
                // The small tolerance absorbs floating-point residue, so the loop stops once the
                // pool is used up.
                if (totalOH <= 0.00001) break;
            }


            double remaining = totalOH;

            // The surplus is truncated to a whole number and spread over positive-count lines in
            // list order, not count order, with the first lines taking one extra unit each.
            // Continuing the example, 2 over two lines gives 1 each, ending at 6 and 4.
            if (remaining > 0.00001)
            {
                var eligibleLines = allLines
                    .Where(x => x.Qty > 0)
                    .ToList();

                int count = eligibleLines.Count;

                int qPer = (int)remaining / count;
                int remainder = (int)remaining % count;

                for (int i = 0; i < count; i++)
                {
                    int extra = i < remainder ? 1 : 0;
                    eligibleLines[i].OnHand += qPer + extra;
                }
            }
            for (int i = 0; i < allLines.Count; i++)
            {
                var line = allLines[i];

                // A match needs both the scanned item code as the alias and the barcode as the
                // alias barcode. A line without a match gets no row, and its queue flags stay
                // unchanged.
                var al = FDB.InventoryAlias
                    .FirstOrDefault(x => x.Alias == line.ScannedItemcode && x.AliasBarcode == line.Barcode);

                if (al != null)
                {
                    var existing = new StockTake
                    {
                        STPeriodID = stocktakePeriodID,
                        StockTakePeriod = line.StockTakePeriod,
                        PartNumber = al.Alias,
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
                        SecVariance = line.SCQty > 0 ? line.SCQty - line.OnHand : 0,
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
                        Colour = al.Colour,
                        Size = al.Size,
                        AliasItemcode = al.Alias,

                        ScanUser = line.FirstScanUser,
                        SecCountDate = line.SecCountDate,
                        SecScanUser = line.SecondScanUser
                    };

                    db.StockTakes.InsertOnSubmit(existing);
                    // Each row is saved and its queue line flagged before the next line is
                    // handled, so rows written before a failure stay written.
                    db.SubmitChanges();
                    db.ExecuteCommand("UPDATE StocktakeQ SET Processed = 1 WHERE ID = {0}", line.ID);
                    // SecCountProcessed comes from the copied value, so a line already posted for
                    // its second count is not updated again.
                    if (line.SCQty > 0 && !line.SecCountProcessed)
                    {
                        db.ExecuteCommand("UPDATE StocktakeQ SET SecCountProcessed = 1 WHERE ID = {0}", line.ID);
                    }
                }
            }
        }

        /// <summary>
        /// Builds new, unattached objects holding only the listed fields; every other field keeps
        /// its default on the copy, so IsSerialItem reads false on these copies.
        /// </summary>
        public static List<StockTakeQ> CloneAliasLines(List<StockTakeQ> original)
        {
            return original
                .Select(x => new StockTakeQ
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
                })
                .ToList();
        }

        /// <summary>
        /// Finds a period's row for a serial number and barcode, comparing both without regard to
        /// case or outer spaces. A blank serial or barcode returns null without querying.
        /// </summary>
        private static StockTake GetExistingSerialItem(
            STDataContext db,
            int periodId,
            string serial,
            string barcode)
        {
            if (string.IsNullOrWhiteSpace(serial) || string.IsNullOrWhiteSpace(barcode))
            {
                return null;
            }

            string normalizedSerial = serial.Trim().ToUpper();
            string normalizedBarcode = barcode.Trim().ToUpper();

            return db.StockTakes.FirstOrDefault(x =>
                x.STPeriodID == periodId
                && x.SerialNumber.ToUpper().Trim() == normalizedSerial
                && x.Barcode.ToUpper().Trim() == normalizedBarcode);
        }

        /// <summary>
        /// Applies a queue line to an existing serial row, where each count is 0 or 1. The first
        /// count applies only to a line not yet Processed: CountQty becomes 1 when Qty is positive,
        /// and a zero Qty leaves the count as it was but still marks the line. The second count
        /// sets SecCountQty to 1 against the stored on-hand, with no movement adjustment.
        /// </summary>
        private static void UpdateExistingSerialItem(
            STDataContext db,
            StockTake existing,
            StockTakeQ line)
        {
            if (existing == null || line == null)
            {
                return;
            }

            try
            {
                if (!line.Processed)
                {
                    if (line.Qty > 0)
                    {
                        existing.CountQty = 1;
                        // Example: OnHandQty 1 and ConsOnHandQty 0 give variance 0; OnHandQty 0
                        // gives 1.
                        existing.Variance = existing.CountQty - (existing.OnHandQty + (int)existing.ConsOnHandQty.Value);
                    }

                    // ExecuteCommand writes the flag to the table at once, not through the
                    // SubmitChanges below.
                    db.ExecuteCommand("UPDATE StocktakeQ SET Processed = 1 WHERE ID = {0}", line.ID);
                }

                if (HasSecondCountToPost(line))
                {
                    existing.SecCountQty = 1;
                    existing.SecVariance = existing.SecCountQty - (existing.OnHandQty + (int)existing.ConsOnHandQty.Value);
                    existing.SecCountDate = line.SecCountDate;
                    existing.SecScanUser = line.SecondScanUser;

                    db.ExecuteCommand("UPDATE StocktakeQ SET SecCountProcessed = 1 WHERE ID = {0}", line.ID);
                }

                db.SubmitChanges();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Inserts a new row for a serial-numbered item. On-hand is 1 or 0 depending on serial
        /// status. Scanned counts collapse to 0 or 1, while imported counts are taken as given, and
        /// each variance is the count minus that on-hand.
        /// </summary>
        private static void InsertNewSerialItem(
            STDataContext db,
            StockTakeQ line,
            int periodId,
            MelvinixDataLib.Inventory inv,
            bool isImport,
            string Itemcode)
        {
            if (line == null || inv == null)
            {
                return;
            }

            // When the item code matches the code from GetUsedFirearmsItemcode, ignoring case and
            // outer spaces, both costs come from GetUsedFACostSerNum for this serial. This takes
            // precedence over import and inventory costs.
            var FCode = MelvinixDataLib.FirearmsDL.GetUsedFirearmsItemcode();

            bool IsUsedFirearm = false;
            double UFACost = 0;

            if (FCode.Trim().ToUpper() == Itemcode.Trim().ToUpper())
            {
                IsUsedFirearm = true;
                UFACost = MelvinixDataLib.InventoryDLLINQ.GetUsedFACostSerNum(line.SerialNumber);
            }

            try
            {
                // On-hand is 1 only for the four listed statuses. Example: a scanned line with Qty
                // 3 and status GRV counts 1 against on-hand 1, giving variance 0; with any other
                // status the variance is 1.
                double OH = (
                    line.SerialStatus == "NONE" ||
                    line.SerialStatus == "GRV" ||
                    line.SerialStatus == "ETR" ||
                    line.SerialStatus == "OPENINVOICE"
                ) ? 1 : 0;

                double thisCount = isImport ? line.Qty : (line.Qty > 0 ? 1 : 0);
                double secCountTot = isImport ? line.SCQty : (line.SCQty > 0 ? 1 : 0);

                StockTake ST = new StockTake
                {
                    STPeriodID = periodId,
                    StockTakePeriod = line.StockTakePeriod,
                    PartNumber = Itemcode,
                    Barcode = line.Barcode,
                    Description = inv.Description,
                    OnHandQty = OH,
                    STDate = line.STDate ?? DateTime.Now,
                    ConsOnHandQty = 0,
                    CountQty = thisCount,
                    Variance = thisCount - OH,
                    Location = line.Location,
                    StandardCost = IsUsedFirearm ? UFACost
                        : isImport ? line.LRCost
                        : (double)inv.StandardCost.Value,
                    LastReceivedCost = IsUsedFirearm ? UFACost :
                        isImport ? line.LRCost : (double)inv.LastReceivedCost.Value,
                    Warehouse = line.Warehouse,
                    InvGroup = inv.InventoryGroup,
                    InvType = inv.InventoryType,
                    InvBrand = inv.InventoryCategory,
                    Finalized = 0,
                    SecCountQty = (int)secCountTot,
                    SecVariance = secCountTot > 0 ? secCountTot - OH : 0,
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

                db.StockTakes.InsertOnSubmit(ST);

                // The row is saved before the queue flags are set and the not-counted entry is
                // removed.
                db.SubmitChanges();
                db.ExecuteCommand("UPDATE StocktakeQ SET Processed = 1 WHERE ID = {0}", line.ID);
                if (secCountTot > 0)
                {
                    db.ExecuteCommand("UPDATE StocktakeQ SET SecCountProcessed = 1 WHERE ID = {0}", line.ID);
                }
                // Only the not-counted entry for this serial in this period is removed, not every
                // entry for the part number.
                db.ExecuteCommand("DELETE FROM StocktakeNotCounted WHERE PartNumber = {0} AND STPeriodID = {1} AND SerialNumber = {2}",
                    ST.PartNumber, ST.STPeriodID, ST.SerialNumber);
            }
            catch (Exception)
            { }
        }
    }
}
