/*
 * Looks up a scanned code and fills an ItemScannedLine with the resolved item code, warehouse,
 * prices, costs and on-hand quantities, warning the user through message boxes when inventory data
 * is incomplete. Stock on hand is valued by summing warehouse quantities times a per-part cost,
 * optionally limited to the warehouses of chosen branches. Count lines, period lists, warehouse
 * names and serial-number records are read through two data contexts, each opened and disposed
 * within a single call. PostToCountsheet resolves the scan's item, finds or creates the period row
 * for the chosen group, type and category filters, and then updates or inserts the count line on
 * separate paths for serial and non-serial scans.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MelvinixCore;
using MelvinixCore.Classes;
using MelvinixDataLib;
using static MelvinixDataLib.InventoryDLLINQ;
using static MelvinixCore.Classes.LookupLists;
using melvinix;
using QuateLin;

namespace QuateLin
{
    public static partial class Stocktake
    {

        /// <summary>
        /// Maps an alias to its base item code and, for non-serial items, reads price, cost and
        /// on-hand figures. Serial items skip that lookup, so their line is flagged IsSerialItem and
        /// otherwise carries the starting values: zero prices and quantities, FARegID "0", and the
        /// scanned text as the serial number. Message is set to ITEM NOT FOUND when no item code is resolved or the item code has
        /// no inventory record, and the returned line is then a fresh, empty ItemScannedLine.
        /// </summary>
        public static ItemScannedLine GetItemFromQ(string Barcode, string ThisWarehouse, out string Message)
        {
            // Message stays empty on every path that resolves an item code to an inventory record,
            // so callers can test it for emptiness.
            Message = "";
            var sl = new ItemScannedLine();
            
            // Declare temporary variables
            string FARegID;
            var c = new System.Collections.Generic.List<TaxType>();

            // These tax types feed the price-and-cost lookup further down.
            c = PubClass.MyTaxTypes;
            var dbc = new MelvinixDataContext();

                                var StockItemOnly = new InventoryS();

            var ItemInformation = new ItemPriceAndCost();
            
            double UnitPrice = 0;
            double IntUnitPrice = 0;
            double Discount = 0;
            double Costs = 0;
            double LRCost = 0;
            bool IsSerialItem = false; ;
            // Both start as the raw scan; SerialNumber2 is not reassigned below, so the returned
            // Serialnumber always holds the text that was scanned.
            string ItemCode = Barcode;
            string SerialNumber2 = Barcode;
            FARegID = "0";
            double OnHandQty = 0;
            double ConsOHQty = 0;
            bool IsConsignment = false;
            string Notes ="";
            bool NotTally = false;
            bool IsExistingAliasItemCheck = false;
            var ItemCodeAliasFoundOnly = new ItemLookup();
            // The lookup reports whether the scanned text is an alias. An alias is mapped to its
            // inventory item code and also kept in ThisAliasItemCode; otherwise ThisAliasItemCode
            // stays NA.
            ItemCodeAliasFoundOnly = InventoryDLLINQ.GetItemCode(Barcode);
            IsExistingAliasItemCheck = ItemCodeAliasFoundOnly.IsAlias;
            string ThisAliasItemCode = "NA";
            if (IsExistingAliasItemCheck == true)
            {
                ItemCode = MelvinixCore.Inventories.GetAliasInventoryItemCode(ItemCodeAliasFoundOnly.ItemCode);
                ThisAliasItemCode = ItemCodeAliasFoundOnly.ItemCode;
            }
            else
            {
                ItemCode = ItemCodeAliasFoundOnly.ItemCode;
            }
            
            //first check if not serial number
            if (InventoryDLLINQ.IsSerialInvItem(ItemCode) == false)
            {
                if (ItemCode != "" && ItemCode != null)
                {
                    StockItemOnly = InventoryDLLINQ.GetInventoryItem(ItemCode);
                    if (StockItemOnly == null)
                    {
                        XtraMessageBox.Show("The itemcode - " + ItemCode + " is not in the inventory. Please correct this in the Inventory.",
                            "Inventory Item", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Message = "ITEM NOT FOUND";
                        return sl;
                    }

                            NotTally = StockItemOnly.NotTally;

                    // A missing type is replaced by * on the loaded record and the user is warned,
                    // but the returned line's InventoryType is set to an empty string regardless.
                    if (StockItemOnly.InventoryType == null)
                    {
                        StockItemOnly.InventoryType = "*";
                        XtraMessageBox.Show("Item does not have an Inventory Type. Please correct this in the Inventory.",
                            "Inventory Item", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                
                    }

                    bool IsWholesale = StockItemOnly.IsWholesale;

                    // When the item is not stocked in the requested warehouse, a fallback is
                    // chosen. With branches enabled, it is the first division warehouse of the
                    // user's default branch that holds the item; otherwise it is the first
                    // warehouse listed for the item. If no fallback is found, the user is warned
                    // and the requested warehouse is kept.
                    if (InventoryDLLINQ.IsItemInWarehouse(ItemCode, ThisWarehouse) == false)
                    {
                        System.Collections.Generic.List<ItemWarehouses> IW = InventoryDLLINQ.GetListItemWarehouses(ItemCode);
                        if (InventoryDLLINQ.IsBranchesEnabled() == true)
                        {
                            string BC = MelvinixCore.Classes.LookupLists.GetUserDefaultBranchCode(PubClass.PUserName);
                            var GetAllUserDivs = MelvinixCore.Classes.LookupLists.GetDivisionsByBranchList(BC);
                            bool hasItwarehouse = false;
                            foreach (MelvinixCore.Classes.LookupLists.BranchDivision givd in GetAllUserDivs)
                            {
                                if (InventoryDLLINQ.IsItemInWarehouse(ItemCode, givd.Warehouse) == true)
                                {
                                    ThisWarehouse = givd.Warehouse.ToUpper();
                                    hasItwarehouse = true;
                                    break;
                                }
                            }
                            if (hasItwarehouse == false)
                                XtraMessageBox.Show("Item not in a Warehouse. Contact system administrator.",
                                 "Inventory Item", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else if (IW == null)
                        {
                            XtraMessageBox.Show("Item not in a Warehouse. Contact system administrator.",
                                    "Inventory Item", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                            ThisWarehouse = IW[0].Warehouse.ToUpper();
                    }
       
                    // Prices and costs come from this single call, while quantities are read for
                    // ThisWarehouse, so they reflect any fallback warehouse chosen above.
                    ItemInformation = InventoryDLLINQ.GetItemPriceAndCosts(ItemCode, false, false, 0, 0, c, true, "");
                    UnitPrice = ItemInformation.UnitPrice;
                    IntUnitPrice = ItemInformation.IntUnitPrice;
                    Costs = ItemInformation.SDCost;
                    LRCost = ItemInformation.LRCost;
                    OnHandQty = InventoryDL.GetInventoryWHOHQty(ItemCode, ThisWarehouse);
                    ConsOHQty = InventoryDL.GetInventoryWHOHQtyCons(ItemCode, ThisWarehouse);
                    // Consignment is flagged when own stock is zero or negative and consignment
                    // stock is positive. For example, own 0 with consignment 5 gives true, but own
                    // 2 with consignment 5 gives false.
                    if (OnHandQty <= 0 && ConsOHQty > 0)
                        IsConsignment = true;
                }
            }
            else
                IsSerialItem = true;

            // Both null and empty codes count as not found. This covers an unknown barcode whose
            // lookup yields no code.
            if (ItemCode == "" || ItemCode == null)
            {
                Message = "ITEM NOT FOUND";
            }
            else
            {
                // Barcode is copied from the inventory record, not from the scan, so an alias scan
                // returns the base item's barcode. AccType is fixed at GEN and Discount stays 0.
                var ScannedLine = new ItemScannedLine();

                ScannedLine.AccType = "GEN";
                ScannedLine.Barcode = StockItemOnly.Barcode;
                ScannedLine.ConsOHQty = ConsOHQty;
                ScannedLine.Description = ItemInformation.Description;
                ScannedLine.Discount = Discount;
                ScannedLine.FARegID = FARegID;
                ScannedLine.IntUnitPrice = IntUnitPrice;
                ScannedLine.InventoryType = "";
                ScannedLine.IsConsignment = IsConsignment;
                ScannedLine.IsInTransactionLine = false;
                ScannedLine.IsSerialItem = IsSerialItem;
                ScannedLine.ItemCode = ItemCode;
                ScannedLine.ItemWarehouse = ThisWarehouse;
                ScannedLine.LRCost = LRCost;
                ScannedLine.Notes = Notes;
                ScannedLine.NotTally = NotTally;
                ScannedLine.OnHandQty = OnHandQty;
                ScannedLine.SDCost = Costs;
                ScannedLine.Serialnumber = SerialNumber2;
                ScannedLine.UnitPrice = UnitPrice;
                ScannedLine.TaxPercentage = ItemInformation.TaxPercentage;
                ScannedLine.Units = ItemInformation.Units;
                // IsAlias comes from the inventory record, while IsAliasOnly records whether the
                // scanned text itself was an alias.
                ScannedLine.IsAlias = StockItemOnly.IsAlias;
                ScannedLine.IsAliasOnly = IsExistingAliasItemCheck;
                ScannedLine.AliasItemCode = ThisAliasItemCode;
                sl = ScannedLine;
            }
            return sl; 

        }

        /// <summary>
        /// Return Value of Stock at Cost Price
        /// </summary>
        public static double GetInventoryValuation()
        {
            try
            {
                using (var dcfd = new MelvinixDataContext())
                {
                    double Value = 0;
                    Value = dcfd.Inventories.Where(x =>
                                                        x.Deleted == false
                                                        &&
                                                        x.Discontinued == false
                                                        &&
                                                        x.LabourItem == false
                                                        &&
                                                        x.NonStockItem == false
                                                        &&
                                                        x.OnHandQty != 0
                        ).Sum(x => (double)x.OnHandQty * (double)x.LastReceivedCost);
                    return Value;                }

            }
            catch (Exception)
            {

                throw;
            }

        }
        /// <summary>
        /// Return Value of Stock at Cost Price by the selected branches
        /// </summary>
        public static double GetInventoryValuationByBranch(string[] SelectedBranches)
        {
            try
            {
                using (var dcfd = new MelvinixDataContext())
                {
                    double Value = 0;
                    double mValue = 0;
                    foreach (var SelectedBranch in SelectedBranches)
                    {
                        var Divisions = MelvinixCore.Classes.LookupLists.GetDivisionsByBranchList(SelectedBranch.ToString());
                        foreach (var Ditem in Divisions)
                        {
                            mValue = 0;
                            var predicate = PredicateBuilder.True<InventoryWarehouse>();
                            predicate = predicate.And(I => I.WareHouse.ToUpper().Trim() == Ditem.Warehouse.ToUpper().Trim());
                            mValue = dcfd.Inventories
                           .Where(inv => inv.Deleted == false
                                         && inv.Discontinued == false
                                         && inv.LabourItem == false
                                         && inv.NonStockItem == false
                                         && inv.WebActive == false)
                           .Join(dcfd.InventoryWarehouses.Where(predicate)
                                , Inv => Inv.PartNumber
                                , InvWH => InvWH.PartNumber
                                , (Inv, InvWH) => new { Inv, InvWH }
                                ).Sum(x => (double?)x.InvWH.OnHandQty * (double?)x.Inv.LastReceivedCost) ?? 0;
                            Value += mValue;
                        }
                    }
                    return Value;                }

            }
            catch (Exception)
            {

                throw;
            }

        }

        /// <summary>
        /// Returns own and consignment quantity and value totals, where each value is quantity
        /// times the part's cost.
        /// </summary>
        public static StockOnHandValue GetStockOnHandValue(bool byBranch, string[] selectedBranches)
        {
            HashSet<string> warehouses = null;
            // Branch warehouses are collected upper-cased and trimmed from every division of the
            // selected branches. A null branch array gives an empty set, which filters out every
            // row and leaves all totals at zero.
            if (byBranch)
            {
                warehouses = new HashSet<string>(
                    (selectedBranches ?? new string[0])
                    .SelectMany(b => LookupLists.GetDivisionsByBranchList(b))
                    .Where(d => d.Warehouse != null)
                    .Select(d => d.Warehouse.ToUpper().Trim()));
            }

            // Single join query — pulls only qualifying rows (non-zero stock, non-deleted
            // inventory item). Deduplication of part numbers that exist in multiple
            // warehouses and optional branch filter are applied in memory.
            using (var dbc = new MelvinixDataContext())
            {
                // Rows where either own or consignment quantity is non-zero are kept, so negative
                // quantities are included and reduce the totals. Missing own quantity and missing
                // last received cost count as 0.
                var rows = (
                    from inv in dbc.Inventories
                    join wh in dbc.InventoryWarehouses on inv.PartNumber equals wh.PartNumber
                    where inv.Deleted == false
                       && (inv.NonStockItem ?? false) == false
                       && ((wh.OnHandQty ?? 0) != 0 || wh.ConsOHQty != 0)
                    select new
                    {
                        PartNumber = inv.PartNumber,
                        WareHouse  = wh.WareHouse,
                        Own        = wh.OnHandQty   ?? 0,
                        Cons       = wh.ConsOHQty,
                        Cost       = inv.LastReceivedCost ?? 0
                    }).ToList();

                // Both sides are upper-cased and trimmed, so differences in case or padding in the
                // warehouse column still match.
                if (warehouses != null)
                    rows = rows.Where(r => warehouses.Contains(
                        (r.WareHouse ?? "").ToUpper().Trim())).ToList();

                // Build cost lookup per part number (first row wins)
                var costLookup = rows
                    .GroupBy(r => r.PartNumber)
                    .ToDictionary(g => g.Key, g => g.First().Cost);

                // Override costs for items that use average/weighted costing.
                if (InventoryDLLINQ.IsAverageCostEnabled())
                {
                    // The keys are copied to a list first because assigning into the dictionary
                    // while enumerating its key collection would throw. A weighted cost of 0 keeps
                    // the last received cost.
                    foreach (string key in costLookup.Keys.ToList())
                    {
                        double averageCost = InventoryDLLINQ.GetItemWeightedCost(key);
                        if (averageCost != 0)
                            costLookup[key] = averageCost;
                    }
                }

                var result = new StockOnHandValue();
                foreach (var r in rows)
                {
                    result.OwnQty    += r.Own;
                    result.ConsQty   += r.Cons;
                    // Every row's part is present in costLookup because the lookup was built from
                    // these same rows. For example, own 10 at cost 2.5 adds 25 to OwnValue.
                    result.OwnValue  += r.Own  * costLookup[r.PartNumber];
                    result.ConsValue += r.Cons * costLookup[r.PartNumber];
                }
                return result;
            }
        }

        /// <summary>
        /// Lines are selected by period text alone. Every member of each duplicated part,
        /// warehouse, branch and serial combination is returned, not just the extra copies.
        /// </summary>
        public static List<StocktakeAnalysis> GetSTDuplicates(int STMasterID, string Period)
        {
            var sds = new List<StockTake>();
            var listLines = new List<StocktakeAnalysis>();
            using (var dbc = new STDataContext())
            {
                // All lines of the period are loaded into memory, so the grouping and ID lookups
                // below run in memory rather than in the database.
                sds = dbc.StockTakes.Where(x => x.StockTakePeriod == Period).ToList();


            // For example, two lines for the same part, warehouse and branch, both with null
            // serial numbers, form one group of 2, so both IDs are listed.
            var Duplicates =
                        sds
                        .GroupBy(x => new { x.PartNumber, x.Warehouse, x.BranchCode, x.SerialNumber })
                        .Where(g => g.Count() > 1)
                        .SelectMany(g => g.Select(G => G.ID))
                        .ToList();

                    foreach (int i in Duplicates)
                    {
                        // Each ID is found by scanning the loaded list again. Removable is always
                        // set to false.
                        var it = sds.Where(S => S.ID == i).Select(S => new StocktakeAnalysis
                        {
                            Barcode = S.Barcode,
                            BranchCode = S.BranchCode,
                            ConsOnHandQty = S.ConsOnHandQty.GetValueOrDefault(),
                            CountQty = S.CountQty,
                            Description = S.Description,
                            Finalized = S.Finalized.GetValueOrDefault(),
                            FinalizedConsQty = S.FinalizedConsQty,
                            FinalizedDate = S.FinalizedDate.GetValueOrDefault(),
                            FinalizedQty = S.FinalizedQty,
                            IsAlias = S.IsAlias,
                            IsSerialItem = S.IsSerialItem,
                            LastReceivedCost = S.LastReceivedCost,
                            OnHandQty = S.OnHandQty,
                            PartNumber = S.PartNumber,
                            Removable = false,
                            ScanUser = S.ScanUser,
                            SerialNumber = S.SerialNumber,
                            STDate = S.STDate.GetValueOrDefault(),
                            StockTakePeriod = S.StockTakePeriod,
                            STPeriodID = S.STPeriodID,
                            Variance = S.Variance,
                            Warehouse = S.Warehouse,
                            ID = S.ID
                        })
                        .FirstOrDefault();
                    // Lines are added in group order, so copies of the same combination sit next
                    // to each other.
                    listLines.Add(it);
                }

            }
            return listLines;
        }

        public static List<StockTakeMasterPeriodList> GetSTMasterPeriods()
        {
            var sds = new List<StockTakeMasterPeriodList>();
            using (var dbc = new STDataContext())
            {
            
            // Periods are returned in ascending MasterID order, as MasterID and Period pairs.
            sds = dbc.StocktakePeriodMasters.Select(x => new StockTakeMasterPeriodList
                 {
                     MasterID = x.MasterID,
                     Period = x.Period
                 }).OrderBy(x => x.MasterID).ToList();
            
            }
            return sds;
        }

        public static System.Collections.Generic.List<WarehouseList> GetWarehouseList()
        {
            try
            {
                var SL = new System.Collections.Generic.List<WarehouseList>();
                using (var dbc = new MelvinixDataContext())
                {
                    // Every warehouse short name is upper-cased before sorting.
                    SL = dbc.WareHouses
                        .Select(Divs => new WarehouseList
                        {
                            Warehouse = Divs.WarehouseShortName.ToUpper()
                        })
                        .ToList();
                }
                // Sorting happens in memory with SortWarehouseList after the context is disposed.
                // The catch below rethrows the exception unchanged, keeping its stack trace.
                SL.Sort(new SortWarehouseList());
                return SL;
            }
            catch (Exception ex)
            {
                throw;
            }


        }

        /// <summary>
        /// Serial numbers are matched ignoring case and surrounding spaces. The result is the
        /// Objecttype of the last matching record in FARegID order, or NONE when nothing matches.
        /// </summary>
        public static string GetSerialNumberStatus(string SerialNumber)
        {
            string InvType = string.Empty;
            using (var dbc = new MelvinixDataContext())
            {
                var InvS = dbc.InventorySerialNumbers
                .Where(X => X.SerialNumber.ToUpper().Trim() == SerialNumber.ToUpper().Trim())
                    .OrderBy(x => x.FARegID)
                    .ToList();
                if (InvS.Count > 0)
                {
                    // The record last in FARegID order is taken as the current state when a serial
                    // number has several records.
                    InvType = InvS[InvS.Count - 1].Objecttype;
                }
                else
                    InvType = "NONE";
            }
            return InvType;
        }

        /// <summary>
        /// Uses the same matching as GetSerialNumberStatus but returns the part number of the last
        /// record in FARegID order, or NONE when nothing matches.
        /// </summary>
        public static string GetSerialNumberItemCode(string SerialNumber)
        {
            string InvType = string.Empty;
            using (var dbc = new MelvinixDataContext())
            {
                var InvS = dbc.InventorySerialNumbers
                .Where(X => X.SerialNumber.ToUpper().Trim() == SerialNumber.ToUpper().Trim())
                    .OrderBy(x => x.FARegID)
                    .ToList();
                if (InvS.Count > 0)
                {
                    InvType = InvS[InvS.Count - 1].PartNumber;
                }
                else
                    InvType = "NONE";
            }
            return InvType;
        }

        /// <summary>
        /// Posts a scanned item to the stock take count sheet.
        /// </summary>
        public static void PostToCountsheet(StockTakeQ STLine, bool G, bool T, bool B, int MasterID, bool IsImport, double OH)
        {
            int StocktakePeriodID;
            try
            {
                using (MelvinixDataContext dbc = new MelvinixDataContext())
                {
                    // This setting is static, so once the first post sets it, it stays set for the
                    // rest of the process.
                    DevExpress.Data.CurrencyDataController.DisableThreadingProblemsDetection = true;

                    // Each filter defaults to *; only the filters switched on by G, T and B take
                    // the item's group, type or category, so the period row is keyed by those
                    // choices.
                    string InventoryGroup = "*";
                    string InventoryType = "*";
                    string InventoryCategory = "*";

                    // Posting stops early if the barcode step or the item resolution fails. The
                    // skip reason and alias from resolution are passed on to both insert paths.
                    if (!ProcessScanQueueLineBarcode(STLine))
                        return;

                    // Resolve inventory item
                    InventoryAlia a2 = new InventoryAlia();
                    Inventory invItem = new Inventory();
                    string skipReason = string.Empty;
                    if (!TryResolveInventoryItem(dbc, STLine, out invItem, out skipReason, out a2))
                        return;

                    if (G)
                        InventoryGroup = invItem.InventoryGroup ?? "*";
                    if (T)
                        InventoryType = invItem.InventoryType ?? "*";
                    if (B)
                        InventoryCategory = invItem.InventoryCategory ?? "*";

                    // Resolve stocktake period ID
                    StocktakePeriodID = GetOrCreateStocktakePeriodId(InventoryGroup, InventoryType, InventoryCategory, MasterID, STLine);

                    // Work with stock take records
                    using (var dbc2 = new STDataContext())
                    {
                        if (STLine.IsSerialItem == false)
                        {
                            // A non-serial scan matches an existing line of the same period by
                            // barcode, ignoring case and padding.
                            var STC2 = dbc2.StockTakes.FirstOrDefault(x => x.STPeriodID == StocktakePeriodID && x.Barcode.ToUpper().Trim() == STLine.Barcode.ToUpper().Trim());
                            if (STC2 != null)
                            {
                                // A scan already marked as processed does not change the first
                                // count but can still post a second count.
                                if (STLine.Processed == false)
                                {
                                    UpdateExistingCount(STC2, STLine, dbc2);
                                }

                                if (HasSecondCountToPost(STLine))
                                {
                                    ProcessSecondCount(STC2, STLine, dbc2);
                                }

                                // The update and the second count are saved together in a single
                                // SubmitChanges.
                                dbc2.SubmitChanges();
                            }
                            else
                            {
                                try
                                {
                                    // With no matching line, a new count-sheet entry is created,
                                    // using OH as the on-hand figure.
                                    CreateNewCountSheetEntry(STLine, skipReason, invItem, a2, StocktakePeriodID, IsImport, dbc2, OH);
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                            }
                        }
                        else
                        {
                            // A serial scan matches an existing line by period, serial number and
                            // barcode, so each serial number gets its own line.
                            StockTake existingSerialItem = GetExistingSerialItem(dbc2, StocktakePeriodID, STLine.SerialNumber, STLine.Barcode);
                            if (existingSerialItem != null)
                            {
                                UpdateExistingSerialItem(dbc2, existingSerialItem, STLine);
                            }
                            else
                            {
                                InsertNewSerialItem(dbc2, STLine, StocktakePeriodID, invItem, IsImport, skipReason);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Finds the master's period whose group, type and brand match, ignoring case and padding,
        /// with null arguments treated as *. PostToCountsheet fills the brand argument from the
        /// item's category.
        /// </summary>
        private static int GetOrCreateStocktakePeriodId(string group, string type, string brand, int masterId, StockTakeQ STLine)
        {
            string normalizedGroup = group?.ToUpper().Trim() ?? "*";
            string normalizedType = type?.ToUpper().Trim() ?? "*";
            string normalizedBrand = brand?.ToUpper().Trim() ?? "*";

            using (var dbc = new STDataContext())
            {
                StocktakePeriod existingPeriod = dbc.StocktakePeriods
                    .FirstOrDefault(x => x.MasterID == masterId &&
                                         x.InvGroup.ToUpper().Trim() == normalizedGroup &&
                                         x.InvType.ToUpper().Trim() == normalizedType &&
                                         x.InvBrand.ToUpper().Trim() == normalizedBrand);

                if (existingPeriod != null)
                {
                    return existingPeriod.ID;
                }

                // A new period stores the arguments as passed rather than normalised, takes its
                // warehouse from the scan, and starts with zero values, unfinalized, with
                // FinalizedBy set to NA.
                var newPeriod = new StocktakePeriod
                {
                    InvGroup = group,
                    InvType = type,
                    InvBrand = brand,
                    Warehouse = STLine.Warehouse,
                    IsByGTB = true,
                    TotalValue = 0,
                    ValueAfterCount = 0,
                    Variance = 0,
                    ForceFinalize = false,
                    Finalized = false,
                    FinalizedBy = "NA",
                    MasterID = masterId,
                    CountSheetProcess = true,
                };

                dbc.StocktakePeriods.InsertOnSubmit(newPeriod);
                // Saving at once makes the generated ID available to return, so later scans with
                // the same filters find this row instead of creating another.
                dbc.SubmitChanges();

                return newPeriod.ID;
            }
        }
    }
}
