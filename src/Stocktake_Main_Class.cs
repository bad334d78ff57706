/*
 * Rebuilds the list of stock that was not counted in a stocktake period. It first deletes the
 * period's StocktakeNotCounted rows that are not flagged SetToZero. It then reads the period
 * master's G, T and B flags to decide which of the Group, Type and Brand filters apply, and
 * queries inventory joined to warehouses for stock items that have on-hand or consignment
 * quantity. Each resulting row is written out by one of three paths: a plain item, a serialised
 * firearm (one row per serial), or an alias item (one row per alias per alias warehouse). Every
 * path checks StockTakes for the period and existing StocktakeNotCounted rows for the master
 * before inserting, and submits each insert at once through a per-item data context.
 */
using System;
using System.Collections.Generic;
using MelvinixAccount;
using MelvinixDataLib;
using MelvinixFAC;
using System.Linq;

namespace QuateLin
{
    public static partial class Stocktake
    {
        /// <summary>
        /// Group, Type and Brand are only applied when the matching flag on the period master row
        /// for MasterID is set, and they are compared upper-cased, so casing in the arguments does
        /// not matter.
        /// </summary>
        public static void ProcessNotCountedStocktakePeriod(int StocktakePeriodID, int MasterID, string Group, string Type, string Brand)
        {
            // Holds one entry per inventory part per warehouse row, ordered by part number; every
            // later insert is driven from this list.
            List<TempStockItem> results = new List<TempStockItem>();
            List<InventoryAlia> availableAliases = new List<InventoryAlia>();
            // Replaced for each serial item, so it only ever holds the firearms of the part
            // currently being processed.
            List<clsFA.AvailableFirearm> AvailableFirearms = new List<clsFA.AvailableFirearm>();
            // Serial items take the firearm path only when their InvGroup equals this value under
            // an ordinal, case-sensitive comparison.
            string invFirearmsGroup = FirearmsDL.GetFirearmsInventoryGroup();

            bool GroupSearch = false, TypeSearch = false, BrandSearch = false;

            try
            {

                // The delete that follows removes only rows whose SetToZero is 0. Rows already
                // marked SetToZero survive, and any of them with this MasterID will block a new
                // row with the same key, because the later duplicate checks filter on MasterID.
                using (STDataContext dcST = new STDataContext())
                {
                    //clear out previous
                    dcST.ExecuteCommand("DELETE FROM StocktakeNotCounted WHERE STPeriodID = " + StocktakePeriodID + " AND SetToZero = 0 ");
                    // The empty instance is replaced straight away by the master row looked up by
                    // MasterID.
                    StocktakePeriodMaster period = new StocktakePeriodMaster();
                    period = dcST.StocktakePeriodMasters.Where(x => x.MasterID == MasterID).FirstOrDefault();

                    // G, T and B are the master's switches for the Group, Type and Brand filters.
                    GroupSearch = period.G;
                    TypeSearch = period.T;
                    BrandSearch = period.B;

                    using (var db = new MelvinixDataContext())
                    {
                        // Starts from a predicate that matches every inventory row, and each
                        // enabled flag ANDs on one more condition. For example, with G and B set
                        // and T clear, the query keeps rows whose InventoryGroup matches Group and
                        // whose InventoryCategory matches Brand, whatever their type.
                        var predicate = MelvinixDataLib.PredicateBuilder.True<Inventory>();
                        if (GroupSearch)
                            predicate = PredicateBuilder.And<Inventory>(predicate, I => I.InventoryGroup.ToUpper() == Group.ToUpper());
                        if (TypeSearch)
                            predicate = PredicateBuilder.And<Inventory>(predicate, I => I.InventoryType.ToUpper() == Type.ToUpper());
                        if (BrandSearch)
                            predicate = PredicateBuilder.And<Inventory>(predicate, I => I.InventoryCategory.ToUpper() == Brand.ToUpper());

                        // The query is only composed here; nothing runs against the database until
                        // the ToList below.
                        var invs = db.Inventories.Where(predicate);

                        // The join yields one row per part per warehouse. Non-stock and labour
                        // items are excluded, as are parts whose inventory-level OnHandQty and
                        // ConsOHQty are both zero. The quantities selected come from the warehouse
                        // row, so a warehouse holding zero can still appear when the part has
                        // stock elsewhere.
                        var records = from Inv in invs
                                      join InvWH in db.InventoryWarehouses on Inv.PartNumber equals InvWH.PartNumber
                                      where Inv.NonStockItem == false
                                      && Inv.LabourItem == false
                                      && (Inv.OnHandQty != 0 || Inv.ConsOHQty != 0)

                                      select new TempStockItem
                                      {
                                          // LotSize is read as the alias flag. Colour, Size,
                                          // AliasItemcode and BranchCode are set to "NA" here and
                                          // only replaced on the alias path. LastActionDate is
                                          // whatever GetLatestDate returns for the last selling
                                          // and last received dates.
                                          PartNumber = Inv.PartNumber,
                                          Barcode = Inv.Barcode,
                                          Description = Inv.Description,
                                          OnHandQty = (double)InvWH.OnHandQty,
                                          StandardCost = (double)Inv.UnitPrice,
                                          LastReceivedCost = (double)Inv.LastReceivedCost,
                                          Warehouse = InvWH.WareHouse,
                                          InvGroup = Inv.InventoryGroup,
                                          InvType = Inv.InventoryType,
                                          InvBrand = Inv.InventoryCategory,
                                          ConsOnHandQty = (double)InvWH.ConsOHQty,
                                          BranchCode = "NA",
                                          IsAlias = (bool)Inv.LotSize,
                                          Colour = "NA",
                                          Size = "NA",
                                          AliasItemcode = "NA",
                                          Discontinued = (bool)Inv.Discontinued,
                                          IsSerialItem = (bool)Inv.Serialised,
                                          LastActionDate = (DateTime)GetLatestDate(Inv.LastSellingDate, Inv.LastReceivedDate)
                                      };

                        // Materialises the query, so the inventory context can be disposed before
                        // any inserts begin.
                        results = records.OrderBy(x => x.PartNumber).ToList();

                    }
                    //put all the results in the StocktakeNotCounted
                    foreach (TempStockItem item in results)
                    {
                        // A fresh context per item keeps each item's lookups and inserts together;
                        // every insert is submitted at once rather than batched.
                        using (STDataContext dcST2 = new STDataContext())
                        {
                            // The latest STDate among the period's counts, or the default DateTime
                            // when the period has no counts yet; Warning is computed against this
                            // value.
                            DateTime LastActionDate = dcST2.StockTakes.Where(x => x.STPeriodID == StocktakePeriodID).Max(x => x.STDate).GetValueOrDefault();
                            // The period's Finalized flag, converted to bool, is copied onto every
                            // row written for this item.
                            Boolean CSheetFinalized = Convert.ToBoolean(dcST2.StocktakePeriods
                            .Where(x => x.ID == StocktakePeriodID)
                            .Select(x => x.Finalized).FirstOrDefault());

                            DateTime CSheetFinalizedDate = dcST2.StockTakes.Where(x => x.STPeriodID == StocktakePeriodID).Max(x => x.FinalizedDate).GetValueOrDefault();

                            // Plain items, neither serialised nor alias. Serialised items outside
                            // the firearms group that are not alias items match none of the three
                            // branches and get no row.
                            if (item.IsSerialItem == false && item.IsAlias == false)//non serial
                            {
                                //check if not in stockTake
                                if (!dcST2.StockTakes.Any(x => x.PartNumber.ToUpper().Trim() == item.PartNumber.ToUpper().Trim() && x.STPeriodID == StocktakePeriodID))
                                {
                                    // The duplicate check includes the warehouse, so a part can
                                    // have one not-counted row per warehouse under the same
                                    // master.
                                    if (!dcST2.StocktakeNotCounteds.Any(x => x.PartNumber.ToUpper().Trim() == item.PartNumber.ToUpper().Trim() && x.Warehouse == item.Warehouse && x.MasterID == MasterID))
                                    {
                                        // True when the item sold or was received after the latest
                                        // count in the period, which flags stock that moved after
                                        // counting began.
                                        Boolean Warning = item.LastActionDate > LastActionDate;
                                        StocktakeNotCounted temp = new StocktakeNotCounted();
                                        temp.STPeriodID = StocktakePeriodID;
                                        temp.MasterID = MasterID;
                                        temp.PartNumber = item.PartNumber;
                                        temp.Barcode = item.Barcode;
                                        temp.Description = item.Description;
                                        // The cast truncates a fractional quantity, e.g. 2.7
                                        // becomes 2, while the cost lines below use the unrounded
                                        // double.
                                        temp.OnHandQty = (int)item.OnHandQty;
                                        temp.StandardCost = item.StandardCost;
                                        temp.LastReceivedCost = item.LastReceivedCost;
                                        // Valued at last received cost rather than standard cost;
                                        // for example, 4 on hand at 12.50 gives 50, and 2 on
                                        // consignment gives 25 for TotalCostCons.
                                        temp.TotalCost = item.LastReceivedCost * item.OnHandQty;
                                        temp.TotalCostCons = item.LastReceivedCost * item.ConsOnHandQty;
                                        temp.Warehouse = item.Warehouse;
                                        temp.InvGroup = item.InvGroup;
                                        temp.InvType = item.InvType;
                                        temp.InvBrand = item.InvBrand;
                                        temp.IsSerialItem = false;
                                        temp.SerialNumber = "";
                                        temp.SerialStatus = "";
                                        temp.ConsOnHandQty = (int)item.ConsOnHandQty;
                                        temp.IsAlias = item.IsAlias;
                                        temp.Colour = item.Colour;
                                        temp.Size = item.Size;
                                        temp.AliasItemcode = item.AliasItemcode;
                                        temp.SetToZero = false;
                                        temp.CSheetFinalized = CSheetFinalized;
                                        temp.LastActionDate = item.LastActionDate;
                                        temp.Warning = Warning;

                                        dcST2.StocktakeNotCounteds.InsertOnSubmit(temp);
                                        // Submitting immediately means later existence checks in
                                        // this run already see the row.
                                        dcST2.SubmitChanges();
                                    }
                                }

                            }
                            else if (item.IsSerialItem == true && String.Compare(invFirearmsGroup, item.InvGroup, StringComparison.Ordinal) == 0)
                            {
                                // Firearm path: serialised items in the firearms inventory group,
                                // handled serial by serial.
                                AvailableFirearms = new List<clsFA.AvailableFirearm>();
                                // Fetches the firearms for this part, passing "*" for the other
                                // three arguments.
                                AvailableFirearms = clsFA.GetAvailableFirearmsNOTDispatchedNotCounted(item.PartNumber, "*", "*", "*");

                                var SOHTOT = item.OnHandQty;
                                var CONSSOHTOT = item.ConsOnHandQty;

                                var SOH_CONS_TOT = SOHTOT + CONSSOHTOT;
                                int innerloopcount = 0;

                                // When no firearms come back, a single row for the part is added
                                // by AddNotCountedNoStockSerialItem instead.
                                if (AvailableFirearms.Count > 0)
                                {
                                    foreach (clsFA.AvailableFirearm FAitem in AvailableFirearms)
                                    {
                                        // A serial counts as counted only when a StockTakes row in
                                        // this period matches both the part and the serial number.
                                        if (!dcST2.StockTakes.Any(x => x.PartNumber.ToUpper().Trim() == item.PartNumber.ToUpper().Trim() && x.SerialNumber.ToUpper().Trim() == FAitem.SerialNumber.ToUpper().Trim() && x.STPeriodID == StocktakePeriodID))
                                        {
                                            // Serials with status INVOICE never get a not-counted
                                            // row.
                                            if (FAitem.Status == "INVOICE")
                                                continue;

                                            // Existing rows with status INVOICE are ignored by
                                            // this duplicate check, so only a non-invoiced row for
                                            // the same part and serial under this master blocks
                                            // the insert.
                                            if (!dcST2.StocktakeNotCounteds.Any(x => x.PartNumber.ToUpper().Trim() == item.PartNumber.ToUpper().Trim() && x.SerialNumber.ToUpper().Trim() == FAitem.SerialNumber.ToUpper().Trim() && x.MasterID == MasterID && x.SerialStatus != "INVOICE"))
                                            {
                                                Boolean Warning = item.LastActionDate > LastActionDate;
                                                StocktakeNotCounted temp = new StocktakeNotCounted();
                                                temp.STPeriodID = StocktakePeriodID;
                                                temp.MasterID = MasterID;
                                                temp.PartNumber = item.PartNumber;
                                                temp.Barcode = item.Barcode;
                                                temp.Description = item.Description;
                                                // Each serial row represents at most one unit: 1
                                                // when the status is NONE, GRV, ETR or OPENINVOICE,
                                                // otherwise 0. For example, a serial with another
                                                // status is still listed but with quantity 0.
                                                temp.OnHandQty = ((FAitem.Status == "NONE") || (FAitem.Status == "GRV") || (FAitem.Status == "ETR") || (FAitem.Status == "OPENINVOICE")) ? 1 : 0;
                                                temp.StandardCost = item.StandardCost;
                                                temp.LastReceivedCost = item.LastReceivedCost;
                                                // TotalCost is one unit's last received cost even
                                                // when OnHandQty is 0, and TotalCostCons is not set
                                                // on this path.
                                                temp.TotalCost = item.LastReceivedCost;
                                                temp.Warehouse = item.Warehouse;
                                                temp.InvGroup = item.InvGroup;
                                                temp.InvType = item.InvType;
                                                temp.InvBrand = item.InvBrand;
                                                temp.IsSerialItem = item.IsSerialItem;
                                                temp.SerialNumber = FAitem.SerialNumber;
                                                temp.SerialStatus = FAitem.Status;
                                                // The consignment quantity is the part's warehouse
                                                // total, repeated on every serial row for that part.
                                                temp.ConsOnHandQty = (int)item.ConsOnHandQty;
                                                temp.IsAlias = item.IsAlias;
                                                temp.Colour = item.Colour;
                                                temp.Size = item.Size;
                                                temp.AliasItemcode = item.AliasItemcode;
                                                temp.SetToZero = false;
                                                temp.CSheetFinalized = CSheetFinalized;
                                                temp.LastActionDate = item.LastActionDate;
                                                temp.Warning = Warning;

                                                dcST2.StocktakeNotCounteds.InsertOnSubmit(temp);
                                                dcST2.SubmitChanges();
                                                innerloopcount += 1;
                                            }
                                        }

                                    }
                                }
                                else
                                {
                                    // Receives the latest count date of the period for its own
                                    // comparisons.
                                    AddNotCountedNoStockSerialItem(item, StocktakePeriodID, MasterID, LastActionDate);
                                }

                            }
                            else if (item.IsAlias == true)
                            {
                                // Alias path: also reached by serialised alias items outside the
                                // firearms group.
                                availableAliases = new List<InventoryAlia>();

                                using (var db = new MelvinixDataContext())
                                {
                                    // Loads the part's aliases with non-zero alias-level on-hand
                                    // or consignment quantity, matching item codes trimmed and
                                    // upper-cased.
                                    availableAliases = db.InventoryAlias.Where(x => x.Itemcode.ToUpper().Trim() == item.PartNumber.ToUpper().Trim()
                                    && (x.OnHandQty != 0 || x.ConsOnHandQty != 0)).ToList();

                                    // Stays false only when no alias was inserted, already listed,
                                    // or already counted; in that case the part itself is listed
                                    // at the end.
                                    bool setZero = false;

                                    foreach (InventoryAlia Aitem in availableAliases)
                                    {
                                        // Each alias gets its own last action date and its own
                                        // warning against the latest count date.
                                        DateTime LastActionDate2 = GetLatestDate(Aitem.LastSellingDate, Aitem.LastReceivedDate).Value;
                                        Boolean Warning = LastActionDate2 > LastActionDate;
                                        // Rows are keyed by alias warehouse, but all quantities
                                        // and costs come from the alias itself.
                                        foreach (InventoryAliasWarehouse item2 in Aitem.InventoryAliasWarehouses)
                                        {
                                            // An alias counts as counted when a StockTakes row in
                                            // this period matches the part, the alias code and the
                                            // alias barcode. The stored AliasItemcode is compared
                                            // as-is against the upper-cased, trimmed alias.
                                            if (!dcST2.StockTakes.Any(x => x.PartNumber.ToUpper().Trim() == Aitem.Itemcode.ToUpper().Trim() && x.AliasItemcode == Aitem.Alias.ToUpper().Trim() && x.Barcode.ToUpper().Trim() == Aitem.AliasBarcode.ToUpper().Trim() && x.STPeriodID == StocktakePeriodID))
                                            {
                                                // The check ignores the warehouse, so after the
                                                // first insert for an alias its later warehouses
                                                // land in the else branch and only set setZero.
                                                if (!dcST2.StocktakeNotCounteds.Any(x => x.PartNumber.ToUpper().Trim() == Aitem.Itemcode.ToUpper().Trim() && x.AliasItemcode == Aitem.Alias.ToUpper().Trim() && x.Barcode.ToUpper().Trim() == Aitem.AliasBarcode.ToUpper().Trim() && x.MasterID == MasterID))
                                                {
                                                    // Passes when either alias quantity is non-zero, in
                                                    // either direction.
                                                    if (Aitem.OnHandQty > 0 || Aitem.ConsOnHandQty > 0 || Aitem.OnHandQty < 0 || Aitem.ConsOnHandQty < 0)
                                                    {
                                                        StocktakeNotCounted temp = new StocktakeNotCounted();

                                                        temp.STPeriodID = StocktakePeriodID;
                                                        temp.MasterID = MasterID;
                                                        temp.PartNumber = item.PartNumber;
                                                        temp.Barcode = Aitem.AliasBarcode;
                                                        temp.Description = item.Description;
                                                        temp.OnHandQty = (int)Aitem.OnHandQty;
                                                        // The alias's AltCost serves as both standard and
                                                        // received cost; for example, 3 on hand at 20 gives
                                                        // a TotalCost of 60.
                                                        temp.StandardCost = Aitem.AltCost;
                                                        temp.LastReceivedCost = Aitem.AltCost;
                                                        temp.TotalCost = Aitem.AltCost * Aitem.OnHandQty;
                                                        temp.TotalCostCons = Aitem.AltCost * Aitem.ConsOnHandQty;
                                                        // Only the warehouse comes from the alias warehouse
                                                        // row; the part's own warehouse from the join is not
                                                        // used on this path.
                                                        temp.Warehouse = item2.WareHouse;
                                                        temp.InvGroup = item.InvGroup;
                                                        temp.InvType = item.InvType;
                                                        temp.InvBrand = item.InvBrand;
                                                        temp.IsSerialItem = false;
                                                        temp.SerialNumber = "";
                                                        temp.SerialStatus = "";
                                                        temp.ConsOnHandQty = (int)Aitem.ConsOnHandQty;
                                                        temp.IsAlias = item.IsAlias;
                                                        temp.Colour = Aitem.Colour;
                                                        temp.Size = Aitem.Size;
                                                        temp.AliasItemcode = Aitem.Alias;
                                                        temp.SetToZero = false;
                                                        temp.CSheetFinalized = CSheetFinalized;
                                                        temp.LastActionDate = LastActionDate2;
                                                        temp.Warning = Warning;

                                                        dcST2.StocktakeNotCounteds.InsertOnSubmit(temp);
                                                        dcST2.SubmitChanges();
                                                        // Records that the part is covered by at least one
                                                        // alias row, so the part-level fallback below is
                                                        // skipped.
                                                        setZero = true;
                                                    }
                                                }
                                                else
                                                {
                                                    // An existing not-counted row for the alias also
                                                    // covers the part.
                                                    setZero = true;
                                                }

                                            }
                                            else
                                            {
                                                // An alias already counted in this period also
                                                // covers the part.
                                                setZero = true;
                                            }
                                        }
                                    }

                                    // Fallback for an alias part where no alias produced, matched
                                    // or was counted, for example when none of its aliases hold
                                    // stock. The part is listed per joined warehouse row, the same
                                    // way as the plain path.
                                    if (setZero == false)
                                    {
                                        //add the stock item id available no aliases
                                        if (item.ConsOnHandQty != 0 || item.OnHandQty != 0)
                                        {
                                            // Uses the part's own last action date, not an alias
                                            // date.
                                            Boolean Warning = item.LastActionDate > LastActionDate;
                                            StocktakeNotCounted temp = new StocktakeNotCounted();
                                            temp.STPeriodID = StocktakePeriodID;
                                            temp.MasterID = MasterID;
                                            temp.PartNumber = item.PartNumber;
                                            temp.Barcode = item.Barcode;
                                            temp.Description = item.Description;
                                            temp.OnHandQty = (int)item.OnHandQty;
                                            temp.StandardCost = item.StandardCost;
                                            temp.LastReceivedCost = item.LastReceivedCost;
                                            // Valued at last received cost, as on the plain path.
                                            temp.TotalCost = item.LastReceivedCost * item.OnHandQty;
                                            temp.TotalCostCons = item.LastReceivedCost * item.ConsOnHandQty;
                                            temp.Warehouse = item.Warehouse;
                                            temp.InvGroup = item.InvGroup;
                                            temp.InvType = item.InvType;
                                            temp.InvBrand = item.InvBrand;
                                            temp.IsSerialItem = false;
                                            temp.SerialNumber = "";
                                            temp.SerialStatus = "";
                                            temp.ConsOnHandQty = (int)item.ConsOnHandQty;
                                            temp.IsAlias = item.IsAlias;
                                            temp.Colour = item.Colour;
                                            temp.Size = item.Size;
                                            temp.AliasItemcode = item.AliasItemcode;
                                            temp.SetToZero = false;
                                            temp.CSheetFinalized = CSheetFinalized;
                                            temp.LastActionDate = item.LastActionDate;
                                            temp.Warning = Warning;

                                            dcST2.StocktakeNotCounteds.InsertOnSubmit(temp);
                                            // Submitted immediately, like the other inserts.
                                            dcST2.SubmitChanges();
                                        }

                                    }


                                }
                            }
                        }
                    }// end for each

                }


            }
            catch (Exception)
            {
                // Rethrows with the original stack. Rows already submitted before a failure stay
                // in the table, because each insert was committed by its own SubmitChanges call.
                throw;
            }
        }
    }
}
