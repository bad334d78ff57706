/*
 * Helpers for stocktake scanning and count sheets, using the inventory data context for item,
 * price and stock data and the stocktake data context for queue, period and count rows.
 * GetItemFromQ turns a scanned barcode into an ItemScannedLine with prices, costs, on-hand
 * quantities and a resolved warehouse. PostToCountsheet runs a fixed order of steps: it normalises
 * the queue line's barcode, resolves the inventory item, finds or creates the stocktake period for
 * the chosen group/type/category split, and then updates or inserts the count row. Other methods
 * value stock at last received cost, list duplicate count rows, periods and warehouses, and look
 * up serial numbers and bin locations.
 */
using DevExpress.XtraEditors;
using MelvinixCore;
using MelvinixCore.Classes.ClientAPI;
using MelvinixCore.Classes.MelvinixAPI.Alias;
using static MelvinixCore.Classes.LookupLists;
using MelvinixDataLib;
using static MelvinixDataLib.InventoryDLLINQ;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using FDL = MelvinixDataLib;
using SL = QuateLin.Stock_Take_Count_Sheet;

namespace QuateLin
{
    public static partial class Stocktake
    {
        /// <summary>
        /// Get Item From queue and add inventory information to it
        /// </summary>
        /// <param name="Barcode"></param>
        /// <param name="ThisWarehouse"></param>
        /// <param name="Message"></param>
        /// <returns></returns>
        public static ItemScannedLine GetItemFromQ(string Barcode,string ThisWarehouse, out string Message)
        {
            // Message stays empty on success and becomes "ITEM NOT FOUND" when the item cannot be
            // resolved; callers check it together with the returned line.
            Message = "";
            ItemScannedLine newSL = new ItemScannedLine();
            List<MelvinixAccount.Classes.TaxTypes.TaxType> ListOfTaxTypes = new List<MelvinixAccount.Classes.TaxTypes.TaxType>();
            // The tax type list is handed to GetItemPriceAndCosts below so that price and tax
            // percentage are worked out against the current tax setup.
            ListOfTaxTypes = melvinix.PubClass.MyTaxTypes;
            MelvinixDataContext dc = new MelvinixDataContext();

            var Item = new MelvinixDataLib.InventoryDLLINQ.InventoryS();
            ItemPriceAndCost itemPAC = new ItemPriceAndCost();
            // dis is never changed afterwards, so every line built here carries a Discount of 0.
            double aprice = 0, uprice = 0, dis = 0, sdc = 0, lrc = 0;
            bool isSerial = false;
            bool wholesale = false;
            string ItemCode = Barcode;
            // SN keeps the raw scanned barcode and becomes the line's Serialnumber, while ItemCode
            // is replaced by the resolved code below.
            string SN = Barcode;
            bool IsConsignment = false;
            string RegFaid = "0";
            double OH = 0;
            double ConsOH = 0;
            string notes = "";
            bool NotTally = false;
            bool IsAlias = false;
            string AliasItemCode = "NA";

            MelvinixDataLib.InventoryDLLINQ.ItemLookup ItemCodeInfo = new MelvinixDataLib.InventoryDLLINQ.ItemLookup();
            // The lookup turns the scanned barcode into an item code and reports whether that code
            // is an alias.
            ItemCodeInfo = MelvinixDataLib.InventoryDLLINQ.GetItemCode(Barcode);
            IsAlias = ItemCodeInfo.IsAlias;
            // For an alias, the looked-up code is the alias code. It is mapped to the real
            // inventory item code and kept in AliasItemCode; otherwise AliasItemCode stays "NA".
            if (IsAlias == true)
            {
                ItemCode = MelvinixCore.Inventories.GetAliasInventoryItemCode(ItemCodeInfo.ItemCode);
                AliasItemCode = ItemCodeInfo.ItemCode;
            }
            else
            {
                ItemCode = ItemCodeInfo.ItemCode;
            }

            isSerial = MelvinixDataLib.InventoryDLLINQ.IsSerialInvItem(ItemCode);
            // The empty serial branch skips the inventory, warehouse and price lookups, so a
            // serial line is built from the zero initial values and the default Item object.
            if (isSerial) 
            {
            }
            else if (ItemCode != "" && ItemCode != null)
            {
                Item = MelvinixDataLib.InventoryDLLINQ.GetInventoryItem(ItemCode);

                // An unknown item code warns the user and returns the empty line with the message
                // set, so no prices or quantities are filled in.
                if (Item == null)
                {
                    XtraMessageBox.Show("The itemcode - "+ItemCode+" is not in the inventory. Please correct this in the Inventory.", "Inventory Item", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Message = "ITEM NOT FOUND";
                    return newSL;
                }

                NotTally = Item.NotTally;
                //                        'Give unknown inventory type the value of *
                if (Item.InventoryType == null)
                {
                    // A missing type is replaced with "*" on the fetched object only, and after
                    // the warning the scan carries on.
                    Item.InventoryType = "*";
                    XtraMessageBox.Show("Item does not have an Inventory Type. Please correct this in the Inventory.", "Inventory Item", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
               
                wholesale = Item.IsWholesale;
                
                
                //                        'Check quantity in warehouse
                if ((MelvinixDataLib.InventoryDLLINQ.IsItemInWarehouse(ItemCode, ThisWarehouse) == false))
                {

                    List<ItemWarehouses> ItemWH = new List<ItemWarehouses>();
                    ItemWH = MelvinixDataLib.InventoryDLLINQ.GetListItemWarehouses(ItemCode);
                    //---------------------B R A N C H --------------------------------------------BRANCH-----BRANCH-------------------------------------------------------------------BRANCH
                    if (MelvinixDataLib.InventoryDLLINQ.IsBranchesEnabled())
                    {
                        // With branches enabled, the first division warehouse of the user's
                        // default branch that holds the item wins, and it is upper-cased to match
                        // the other warehouse values.
                        string BranchCode = MelvinixCore.Classes.LookupLists.GetUserDefaultBranchCode(melvinix.PubClass.PUserName);
                        var Divisions = new List<MelvinixCore.Classes.LookupLists.BranchDivision>();
                        Divisions = MelvinixCore.Classes.LookupLists.GetDivisionsByBranchList(BranchCode);
                        bool found = false;
                        foreach (MelvinixCore.Classes.LookupLists.BranchDivision Division in Divisions)
                        {
                            if (MelvinixDataLib.InventoryDLLINQ.IsItemInWarehouse(ItemCode, Division.Warehouse))
                            {
                                ThisWarehouse = Division.Warehouse.ToUpper();
                                found = true;
                                break;
                            }
                        }
                        // If no division holds the item, the user is warned, but the original
                        // warehouse is kept and the lookup continues.
                        if (found == false)
                        {
                            XtraMessageBox.Show("Item not in a Warehouse. Contact system administrator.", "Inventory Item", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        }
                    }
                    else
                    {
                        if (ItemWH == null)
                        {
                            XtraMessageBox.Show("Item not in a Warehouse. Contact system administrator.", "Inventory Item", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            // Without branches, the first warehouse listed for the item is used,
                            // upper-cased.
                            ThisWarehouse = ItemWH[0].Warehouse.ToUpper();
                        }
                    }
                    //---------------------B R A N C H --------------------------------------------BRANCH-----BRANCH-------------------------------------------------------------------BRANCH

                }
                // Selling prices and the SD and LR costs all come from one price-and-cost call;
                // its description, tax percentage and units are also copied onto the line below.
                itemPAC = MelvinixDataLib.InventoryDLLINQ.GetItemPriceAndCosts(ItemCode,false,false,0,0,ListOfTaxTypes,true,"");
                uprice = itemPAC.UnitPrice;
                aprice = itemPAC.IntUnitPrice;
                sdc = itemPAC.SDCost;
                lrc = itemPAC.LRCost;
                // Regular and consignment on-hand quantities are both read for the finally chosen
                // warehouse, so they reflect any warehouse substitution above.
                OH = MelvinixDataLib.InventoryDL.GetInventoryWHOHQty(ItemCode, ThisWarehouse, null);
                ConsOH = MelvinixDataLib.InventoryDL.GetInventoryWHOHQtyCons(ItemCode, ThisWarehouse, null);
                // A line counts as consignment only when there is no regular stock but some
                // consignment stock. For example, OH 0 and ConsOH 3 gives true, while OH 2 and
                // ConsOH 3 gives false.
                if (OH <= 0 && ConsOH > 0)
                {
                    IsConsignment = true;
                }
            }

            // An empty or null resolved code yields the not-found message and the untouched empty
            // line.
            if (ItemCode == "" || ItemCode == null)
            {
                Message = "ITEM NOT FOUND";
            }
            else
            {
                // Several fields are fixed rather than looked up: AccType "GEN", FARegID "0", an
                // empty InventoryType and IsInTransactionLine false.
                newSL = new ItemScannedLine();
                newSL.AccType = "GEN";
                newSL.Barcode = Item.Barcode;
                newSL.ConsOHQty = ConsOH;
                newSL.Description = itemPAC.Description;
                newSL.Discount = dis;
                newSL.FARegID = RegFaid;
                newSL.IntUnitPrice = aprice;
                newSL.InventoryType = "";
                newSL.IsConsignment = IsConsignment;
                newSL.IsInTransactionLine = false;
                newSL.IsSerialItem = isSerial;
                newSL.ItemCode = ItemCode;
                newSL.ItemWarehouse = ThisWarehouse;
                newSL.LRCost = lrc;
                newSL.Notes = notes;
                newSL.NotTally = NotTally;
                newSL.OnHandQty = OH;
                newSL.SDCost = sdc;
                newSL.Serialnumber = SN;
                newSL.UnitPrice = uprice;
                newSL.TaxPercentage = itemPAC.TaxPercentage;
                newSL.Units = itemPAC.Units;
                // IsAlias comes from the inventory record, while IsAliasOnly records whether the
                // scanned barcode itself was an alias.
                newSL.IsAlias = Item.IsAlias;
                newSL.IsAliasOnly = IsAlias;
                newSL.AliasItemCode = AliasItemCode;
            }
            return newSL;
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
                    // Sums OnHandQty × LastReceivedCost over undeleted, non-discontinued,
                    // non-labour stock items with non-zero stock. Negative stock lowers the total:
                    // 10 at 2.50 plus -2 at 3.00 gives 25 - 6 = 19.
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

                // Exceptions are rethrown unchanged to the caller.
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
                    // Each branch is expanded to its divisions, and each division's warehouse is
                    // valued separately; the results are added into one total.
                    foreach (var SelectedBranch in SelectedBranches)
                    {
                        var Divisions = new List<BranchDivision>();
                        Divisions = MelvinixCore.Classes.LookupLists.GetDivisionsByBranchList(SelectedBranch.ToString());
                        foreach (var Ditem in Divisions)
                        {
                            mValue = 0;
                            // The warehouse filter compares trimmed, upper-cased names, so "main "
                            // matches "MAIN".
                            var predicate = PredicateBuilder.True<InventoryWarehouse>();
                            predicate = predicate.And(I => I.WareHouse.ToUpper().Trim() == Ditem.Warehouse.ToUpper().Trim());
                            // Unlike the overall valuation, this one uses warehouse-level on-hand
                            // from the join on PartNumber and also excludes web-active items.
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

                // Exceptions are rethrown unchanged to the caller.
                throw;
            }

        }

        /// <summary>
        /// Get duplicates on the countsheet
        /// </summary>
        /// <param name="STMasterID"></param>
        /// <param name="Period"></param>
        /// <returns></returns>

        public static List<StocktakeAnalysis> GetSTDuplicates(int STMasterID,string Period)
        {
            var stlist = new List<StockTake>();
            var duplicates = new List<StocktakeAnalysis>();
            
            using (var dc = new STDataContext())
            {
                // Rows are selected only by StockTakePeriod text, then grouped in memory.
                stlist = dc.StockTakes.Where(x => x.StockTakePeriod == Period).ToList();
                // A duplicate is any group of rows sharing part number, warehouse, branch and
                // serial number. Every ID in such a group is returned, including the first, so
                // three identical rows give three entries.
                var stlist_dups = stlist.GroupBy(x => new { x.PartNumber, x.Warehouse, x.BranchCode, x.SerialNumber })
                           .Where(g => g.Count() > 1)
                           .SelectMany(g => g.Select(G => G.ID).ToList()).ToList();
                foreach (var item in stlist_dups)
                {
                    // Each duplicate ID is mapped back to its row. Nullable fields fall back to
                    // their defaults, and Removable always starts false.
                    var stDups = stlist.Where(x => x.ID == item)
                        .Select(S => new StocktakeAnalysis
                                                {
                                                    Barcode = S.Barcode,
                                                    BranchCode = S.BranchCode,
                                                    ConsOnHandQty = Convert.ToDouble(S.ConsOnHandQty.GetValueOrDefault()),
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
                                                }
                            )
                        .FirstOrDefault();
                    duplicates.Add(stDups);
                }
            }
            return duplicates;
        }

        /// <summary>
        /// Get list of stocktake master periods used to filter records in stocktake module
        /// </summary>
        /// <returns></returns>
        public static List<StockTakeMasterPeriodList> GetSTMasterPeriods()
        {
            var dlist = new List<StockTakeMasterPeriodList>();
            using (var dc = new STDataContext())
            {
                // Only ID and period text are projected, ordered by MasterID ascending.
                dlist = dc.StocktakePeriodMasters.Select(x => new StockTakeMasterPeriodList { MasterID = x.MasterID, Period = x.Period }).OrderBy(x => x.MasterID).ToList();
            }
            return dlist;
        }
        /// <summary>
        /// Get List of Warehouses - this is used when replacing the warehouse in a stocktake period
        /// </summary>
        /// <returns></returns>
        public static List<WarehouseList> GetWarehouseList()
        {
            try
            {
                using (var dc = new MelvinixDataContext())
                {
                    var Divisions = new List<WarehouseList>();
                    // Warehouse short names are upper-cased before being sorted with
                    // SortWarehouseList.
                    Divisions = dc.WareHouses.Select(Divs => new WarehouseList { Warehouse = Divs.WarehouseShortName.ToUpper() }).ToList();
                    Divisions.Sort(new SortWarehouseList());
                    return Divisions;
                }

            }
            catch (Exception)
            {

                throw;
            }

        }
        /// <summary>
        /// Obtains the status for a serial number
        /// </summary>
        /// <param name="SerialNumber"></param>
        /// <returns></returns>
        public static string GetSerialNumberStatus(string SerialNumber)
        {
            string status = string.Empty;
            using (var fdc = new MelvinixDataContext())
            {
                // The serial match is trimmed and case-insensitive. Rows are ordered by FARegID,
                // and the last one, the highest FARegID, is taken as the current record.
                var Ser = fdc.InventorySerialNumbers.Where(X => X.SerialNumber.ToUpper().Trim() == SerialNumber.ToUpper().Trim()).OrderBy(x => x.FARegID).ToList();

                if (Ser.Count > 0)
                {
                    // For example, rows with FARegID 4 and 9 return the Objecttype of the row with
                    // 9; no rows return "NONE".
                    status = Ser[Ser.Count - 1].Objecttype;
                }
                else
                {
                    status = "NONE";
                }

            }
            return status;
        }
        /// <summary>
        /// Given a serial number get the item that is associated to it.
        /// If there is no entry stating to what item it belongs than the return will be NONE.
        /// </summary>
        /// <param name="SerialNumber"></param>
        /// <returns></returns>
        public static string GetSerialNumberItemCode(string SerialNumber)
        {
            string status = string.Empty;
            using (var fdc = new MelvinixDataContext())
            {
                // Uses the same trimmed, case-insensitive match and highest-FARegID rule as
                // GetSerialNumberStatus, but returns the PartNumber.
                var Ser = fdc.InventorySerialNumbers.Where(X => X.SerialNumber.ToUpper().Trim() == SerialNumber.ToUpper().Trim()).OrderBy(x => x.FARegID).ToList();

                if (Ser.Count > 0)
                {
                    status = Ser[Ser.Count - 1].PartNumber;
                }
                else
                {
                    // "NONE" signals that no serial record exists, so callers must test for that
                    // text rather than for null or empty.
                    status = "NONE";
                }

            }
            return status;
        }
        /// <summary>
        /// Save an Itemscanned line to the countsheet
        /// </summary>
        /// <param name="STLine"></param>
        /// <param name="G"></param>
        /// <param name="T"></param>
        /// <param name="B"></param>
        /// <param name="MasterID"></param>
        /// <param name="IsImport"></param>
        /// <param name="OH"></param>
        public static void PostToCountsheet(StockTakeQ STLine, bool G, bool T, bool B, int MasterID, bool IsImport, double OH) 
        {
            try 
            {
                using (var Fdb = new MelvinixDataContext())
                {
                    // This is a static DevExpress setting, so turning off threading-problem
                    // detection here affects the whole process, not just this call.
                    DevExpress.Data.CurrencyDataController.DisableThreadingProblemsDetection = true;

                    // "*" means the period is not split by that attribute. G, T and B select
                    // whether group, type or category keys the period; for example, only G true
                    // gives a period for (group, "*", "*").
                    string Ig = "*";
                    string It = "*";
                    string Ib = "*";

                    // Barcode normalisation runs first because the count-row lookups below match
                    // on STLine.Barcode. A false result drops the line silently.
                    if (!ProcessScanQueueLineBarcode(STLine))
                        return;

                    var Item = new FDL.InventoryAlia();
                    var Inv = new FDL.Inventory();
                    string Barcode = string.Empty;

                    // If the inventory item cannot be resolved, the line is dropped without
                    // posting anything.
                    if (!TryResolveInventoryItem(Fdb, STLine, out Inv, out Barcode, out Item))
                        return;

                    if (G)
                        Ig = Inv.InventoryGroup;

                    if (T)
                        It = Inv.InventoryType;

                    // The category fills the third key, which is stored as InvBrand on the period.
                    if (B)
                        Ib = Inv.InventoryCategory;

                    // The period is found or created and committed in its own context before any
                    // count row is touched, so a new period stays saved even if a later step
                    // throws.
                    int StocktakePeriodID = GetOrCreateStocktakePeriodId(Ig, It, Ib, MasterID, STLine);

                    using (var Stdb = new STDataContext())
                    {
                        if (!STLine.IsSerialItem)
                        {
                            // Non-serial counts keep one row per period and barcode, matched
                            // trimmed and case-insensitive, so repeated scans update that row.
                            var STS = Stdb.StockTakes.FirstOrDefault(x => x.STPeriodID == StocktakePeriodID && x.Barcode.ToUpper().Trim() == STLine.Barcode.ToUpper().Trim());
                            if (STS != null)
                            {
                                // An unprocessed line updates the count. A processed line flagged
                                // for a second count that has not yet been applied runs the second
                                // count. Any other state changes nothing, though SubmitChanges
                                // still runs.
                                if (!STLine.Processed)
                                {
                                    UpdateExistingCount(STS, STLine, Stdb);
                                }
                                else if (STLine.Processed && STLine.IsSecondCount && !STLine.SecCountProcessed)
                                {
                                    ProcessSecondCount(STS, STLine, Stdb);
                                }
                                Stdb.SubmitChanges();
                            }
                            else
                            {
                                try
                                {
                                    CreateNewCountSheetEntry(STLine, Barcode, Inv, Item, StocktakePeriodID, IsImport, Stdb, OH);
                                }
                                catch (Exception) { throw; }
                            }
                        }
                        else
                        {
                            // Serial items are matched by period, serial number and barcode, so
                            // each serial gets its own row.
                            var STSer = GetExistingSerialItem(Stdb, StocktakePeriodID, STLine.SerialNumber, STLine.Barcode);
                            if (STSer != null)
                            {
                                UpdateExistingSerialItem(Stdb, STSer, STLine);
                            }
                            else
                            {
                                InsertNewSerialItem(Stdb, STLine, StocktakePeriodID, Inv, IsImport, Barcode);
                            }
                        }
                    }
                }
            }
            catch(Exception)
            {
                // Exceptions are rethrown unchanged to the caller.
                throw;
                
            }
        }
        /// <summary>
        /// Find the stocktake period for the group, type and brand in the master period or create it
        /// </summary>
        /// <param name="group"></param>
        /// <param name="type"></param>
        /// <param name="brand"></param>
        /// <param name="masterId"></param>
        /// <param name="STLine"></param>
        /// <returns></returns>
        private static int GetOrCreateStocktakePeriodId(string group, string type, string brand, int masterId, StockTakeQ STLine)
        {
            // Keys are trimmed and upper-cased for comparison only, with null treated as "*". For
            // example, "Tools " matches a stored "TOOLS".
            string normalizedGroup = group?.ToUpper().Trim() ?? "*";
            string normalizedType = type?.ToUpper().Trim() ?? "*";
            string normalizedBrand = brand?.ToUpper().Trim() ?? "*";

            using (var Stdb = new STDataContext())
            {
                var ST = Stdb.StocktakePeriods.FirstOrDefault(x => x.MasterID == masterId
                                                                  && x.InvGroup.ToUpper().Trim() == normalizedGroup
                                                                  && x.InvType.ToUpper().Trim() == normalizedType
                                                                  && x.InvBrand.ToUpper().Trim() == normalizedBrand);
                if (ST != null)
                {
                    return ST.ID;
                }

                // A new period stores the raw non-null keys, zero values, an unfinalised state
                // with FinalizedBy "NA", and the warehouse of the line that created it.
                var newST = new StocktakePeriod
                {
                    InvGroup = group ?? "*",
                    InvType = type ?? "*",
                    InvBrand = brand ?? "*",
                    Warehouse = STLine.Warehouse,
                    IsByGTB = true,
                    TotalValue = 0,
                    ValueAfterCount = 0,
                    Variance = 0,
                    ForceFinalize = false,
                    Finalized = false,
                    FinalizedBy = "NA",
                    MasterID = masterId,
                    CountSheetProcess = true
                };
                Stdb.StocktakePeriods.InsertOnSubmit(newST);
                // The ID is read after SubmitChanges so that it belongs to the inserted row.
                Stdb.SubmitChanges();
                return newST.ID;
            }
        }
        /// <summary>
        /// Make sure the barcode of a scan queue line belongs to an item; when it does not, take the barcode of the scanned item code
        /// </summary>
        /// <param name="STLine"></param>
        /// <returns>false when no item could be found for the line</returns>
        public static bool ProcessScanQueueLineBarcode(StockTakeQ STLine)
        {
            using (var Fdb = new MelvinixDataContext())
            {
                // Alias and serial lines keep their barcode untouched and always pass.
                if (STLine.IsAlias || STLine.IsSerialItem)
                {
                    return true;
                }

                // The barcode test is an exact match with no trimming or case folding.
                var checkBarcode = Fdb.Inventories.Any(x => x.Barcode == STLine.Barcode);
                if (!checkBarcode)
                {
                    // As a fallback, the scanned item code is matched to a part number (trimmed,
                    // case-insensitive), and that item's barcode replaces the line's barcode.
                    var Itm = Fdb.Inventories.FirstOrDefault(x => x.PartNumber.ToUpper().Trim() == STLine.ScannedItemcode.ToUpper().Trim());
                    if (Itm == null)
                    {
                        return false;
                    }

                    STLine.Barcode = Itm.Barcode;
                    using (var Stdb = new STDataContext())
                    {
                        // The corrected barcode is also written to the queue row by ID, so the
                        // stored queue and the in-memory line agree.
                        Stdb.ExecuteCommand("UPDATE StocktakeQ SET Barcode = {0} WHERE ID = {1}", STLine.Barcode, STLine.ID);
                    }
                }
                return true;
            }
        }
        /// <summary>
        /// Check if the provided barcode is a location on list of barcodes for each location in stocktake
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        public static bool IsBarcodeABinLocation(string barcode)
        {
            bool result = false;
            using (var dc = new STDataContext())
            {
                // Both the stored location and the barcode are trimmed before comparison.
                result = dc.StocktakeLocations.Any(x => x.Location.Trim() == barcode.Trim());
            }
            return result;
        }
    }
}
