/*
 * Rebuilds the not-counted rows for one stocktake master by clearing its earlier unfinalised rows
 * and then walking every stocked inventory line, one row per part and warehouse. A line is skipped
 * when a stocktake period under the same master matches it on the group, type or brand fields that
 * the master's flags switch on. Every other line goes down one of three paths: plain part,
 * serialised firearm or alias part. Each path checks the count results and the existing
 * not-counted rows before inserting. Each insert is submitted at once, so rows written earlier in
 * the run are visible to the checks made for later lines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Data.Linq.SqlClient;
using System.Data.Linq;
using System.Data.SqlTypes;
using MelvinixDataLib;
using MelvinixFAC;
namespace QuateLin
{
    public static partial class Stocktake
    {
        public static void ProcessNotCountedStocktakeMaster(int MasterID)
        {
            List<TempStockItem> itemArray = new List<TempStockItem>();
            List<InventoryAlia> InventoryAliasArray = new List<InventoryAlia>();
            List<clsFA.AvailableFirearm> AvailableFirearms = new List<clsFA.AvailableFirearm>();
            // Read once before the loop and compared ordinally, and so case-sensitively, against
            // each item's inventory group to pick the firearm path.
            string FirearmsInventoryGroup = FirearmsDL.GetFirearmsInventoryGroup();
            // These flags come from the master's G, T and B columns and decide which fields a
            // period must share with an item for that item to count as covered by a count sheet.
            bool byGroup = false;
            bool byInvType = false;
            bool byBrand = false;
            try
            {
                using (STDataContext myDC = new STDataContext())
                {
                StocktakePeriodMaster stMaster = new StocktakePeriodMaster();
                // The master row must exist, because its flags and its Period name are read
                // straight after the query.
                stMaster = (from p in myDC.StocktakePeriodMasters where p.MasterID == MasterID select p).FirstOrDefault();
                byGroup = stMaster.G;
                byInvType = stMaster.T;
                byBrand = stMaster.B;
                // Delete all the previous stock counts for this not counted period
                myDC.ExecuteCommand("DELETE FROM StocktakeNotCounted WHERE STPeriodID = {0} AND SetToZero = 0 AND MasterID = {1} ", NoCountSheetPeriodID, stMaster.MasterID);
                // The delete above leaves rows whose SetToZero is set. Those rows still take part
                // in the not-counted checks below, so a part that already has one under this
                // master is not added again.
                stMaster = (from p in myDC.StocktakePeriodMasters where p.MasterID == MasterID select p).FirstOrDefault();
                byGroup = stMaster.G;
                byInvType = stMaster.T;
                byBrand = stMaster.B;
                using (MelvinixDataContext InventoryDC = new MelvinixDataContext())
                {
                    // The join gives one row per part per warehouse, but the filter tests the
                    // part-level totals. For example, a part with 5 on hand in warehouse A and 0
                    // in warehouse B yields both rows. Non-stock and labour parts never appear.
                    var Items = from Inv in InventoryDC.Inventories
                                join InvWH in InventoryDC.InventoryWarehouses on
                                    Inv.PartNumber equals InvWH.PartNumber
                                where (Inv.NonStockItem == false && Inv.LabourItem == false && (Inv.OnHandQty != 0 || Inv.ConsOHQty != 0))
                                select new
                                {
                                    // Quantities and the warehouse name come from the warehouse
                                    // row. Codes, costs and flags come from the part.
                                    Inv.PartNumber,
                                    Inv.Barcode,
                                    Inv.Description,
                                    InvWH.OnHandQty,
                                    Inv.UnitPrice,
                                    Inv.LastReceivedCost,
                                    InvWH.WareHouse,
                                    Inv.InventoryGroup,
                                    Inv.InventoryType,
                                    Inv.InventoryCategory,
                                    InvWH.ConsOHQty,
                                    Inv.LotSize,
                                    Inv.Discontinued,
                                    Inv.Serialised,
                                    Inv.LastActionDate
                                };
                    // ToList runs the query here, so the loop works on an in-memory list and the
                    // inventory context can close. LotSize is read as the alias flag. Branch,
                    // colour, size and alias code are filled with "NA" and carried into the
                    // records written for non-alias lines.
                    itemArray = Items.Select(x => new TempStockItem
                    {
                        PartNumber = x.PartNumber,
                        Barcode = x.Barcode,
                        Description = x.Description,
                        OnHandQty = (double)x.OnHandQty,
                        StandardCost = (double)x.UnitPrice,
                        LastReceivedCost = (double)x.LastReceivedCost,
                        Warehouse = x.WareHouse,
                        InvGroup = x.InventoryGroup,
                        InvType = x.InventoryType,
                        InvBrand = x.InventoryCategory,
                        ConsOnHandQty = (double)x.ConsOHQty,
                        BranchCode = "NA",
                        IsAlias = (bool)x.LotSize,
                        Colour = "NA",
                        Size = "NA",
                        AliasItemcode = "NA",
                        Discontinued = (bool)x.Discontinued,
                        IsSerialItem = (bool)x.Serialised,
                        LastActionDate = x.LastActionDate
                    }).ToList();
                }
                // Each line gets its own STDataContext, so the Any checks always query the
                // database and see every row submitted earlier in this run.
                foreach (var item in itemArray)
                {
                    using (STDataContext myDC2 = new STDataContext())
                    {
                        // Are we checking this Item against the stocktake period
                        var pBGroup = PredicateBuilder.True<StocktakePeriod>();
                        // The predicate starts as always-true and gains one case-insensitive
                        // equality for each flag that is set. If no flag is set, any period under
                        // this master matches, so every line is skipped once the master has at
                        // least one period.
                        if (byGroup)
                        {
                            pBGroup = pBGroup.And(I => I.InvGroup.ToUpper() == item.InvGroup.ToUpper());
                        }
                        if (byInvType)
                        {
                            pBGroup = pBGroup.And(I => I.InvType.ToUpper() == item.InvType.ToUpper());
                        }
                        if (byBrand)
                        {
                            pBGroup = pBGroup.And(I => I.InvBrand.ToUpper() == item.InvBrand.ToUpper());
                        }
                        // Limits the match to periods of this master. For example, with byGroup
                        // and byBrand set, a period covers an item only when InvGroup and InvBrand
                        // match ignoring case and MasterID is equal.
                        pBGroup = pBGroup.And(I => I.MasterID == MasterID);
                        List<StocktakePeriod> tempList = new List<StocktakePeriod>();
                        // The whole list is loaded, but only whether it is empty is used.
                        tempList = (from x in myDC2.StocktakePeriods.Where(pBGroup) select x).ToList();
                        if (tempList.Count > 0)
                        {
                            // This Item is covered by a count sheet period, so it is not part of this Not Counted Period
                            continue;
                        }
                        else
                        {
                            // Routes the line. Lines that are neither serialised nor alias take
                            // the plain path. Serialised lines in the firearms group take the
                            // firearm path, even when they are also aliases. Remaining alias lines
                            // take the alias path. A serialised line outside the firearms group
                            // that is not an alias gets no record.
                            if ((item.IsSerialItem == false) && (item.IsAlias == false))
                            {
                                // A count result for this part in this period, from any warehouse,
                                // means the part was counted. Part number and period are compared
                                // trimmed and ignoring case.
                                if (!myDC2.StockTakes.Any(x => x.PartNumber.ToUpper().Trim() == item.PartNumber.ToUpper().Trim() && x.StockTakePeriod.ToUpper().Trim() == stMaster.Period.ToUpper().Trim()))
                                {
                                    // The check uses part number, warehouse and master, so each
                                    // warehouse row of a part writes its own record once.
                                    if (!myDC2.StocktakeNotCounteds.Any(x => x.PartNumber.ToUpper().Trim() == item.PartNumber.ToUpper().Trim() && x.Warehouse == item.Warehouse && x.MasterID == MasterID))
                                    {
                                        // STPeriodID marks the row as belonging to the not-counted
                                        // period, which is the same value the earlier delete
                                        // targets.
                                        StocktakeNotCounted NotCounted = new StocktakeNotCounted();
                                        NotCounted.STPeriodID = NoCountSheetPeriodID; ;
                                        NotCounted.MasterID = MasterID;
                                        NotCounted.PartNumber = item.PartNumber;
                                        NotCounted.Barcode = item.Barcode;
                                        NotCounted.Description = item.Description;
                                        // The quantities are truncated to int, but the totals use
                                        // the double values. For example, 2.75 on hand is stored
                                        // as 2, while TotalCost at a cost of 10 is 27.5.
                                        NotCounted.OnHandQty = (int)item.OnHandQty;
                                        NotCounted.StandardCost = item.StandardCost;
                                        NotCounted.LastReceivedCost = item.LastReceivedCost;
                                        // The totals are valued at last received cost, not
                                        // standard cost. For example, 4 on hand at 12.5 gives 50.
                                        NotCounted.TotalCost = (item.LastReceivedCost * item.OnHandQty);
                                        NotCounted.TotalCostCons = (item.LastReceivedCost * item.ConsOnHandQty);
                                        NotCounted.Warehouse = item.Warehouse;
                                        NotCounted.InvGroup = item.InvGroup;
                                        NotCounted.InvType = item.InvType;
                                        NotCounted.InvBrand = item.InvBrand;
                                        NotCounted.IsSerialItem = false;
                                        NotCounted.SerialNumber = "";
                                        NotCounted.SerialStatus = "";
                                        NotCounted.ConsOnHandQty = (int)item.ConsOnHandQty;
                                        NotCounted.IsAlias = item.IsAlias;
                                        NotCounted.Colour = item.Colour;
                                        NotCounted.Size = item.Size;
                                        NotCounted.AliasItemcode = item.AliasItemcode;
                                        NotCounted.SetToZero = false;
                                        NotCounted.CSheetFinalized = false;
                                        NotCounted.LastActionDate = item.LastActionDate;
                                        // Plain-path rows are flagged with Warning set to true.
                                        // Firearm rows and base-part fallback rows below set it to
                                        // false.
                                        NotCounted.Warning = true;
                                        myDC2.StocktakeNotCounteds.InsertOnSubmit(NotCounted);
                                        myDC2.SubmitChanges();
                                    }
                                }
                            }
                            else
                            {
                                // Check to see if this is a firearm in the firearms inventory group
                                if ((item.IsSerialItem == true) && (String.Compare(FirearmsInventoryGroup, item.InvGroup, StringComparison.Ordinal) == 0))
                                {
                                    // The list is replaced for each line. The call is keyed only
                                    // on the part number, so every warehouse row of the same
                                    // firearm part gets the same serial numbers back.
                                    AvailableFirearms = new List<clsFA.AvailableFirearm>();
                                    // Each serial number returned becomes a candidate record,
                                    // tested on its own against the count results.
                                    AvailableFirearms = clsFA.GetAvailableFirearmsNOTDispatchedNotCounted(item.PartNumber, "*", "*", "*");
                                    foreach (var FAitem in AvailableFirearms)
                                    {
                                        // Does this serial number exist in the Stocktake result table
                                        if (!myDC2.StockTakes.Any(x => x.PartNumber.ToUpper().Trim() == item.PartNumber.ToUpper().Trim() && x.SerialNumber.ToUpper().Trim() == FAitem.SerialNumber.ToUpper().Trim() && x.StockTakePeriod.ToUpper().Trim() == stMaster.Period.ToUpper().Trim()))
                                        {
                                            // Has this serial number already been captured
                                            if (!myDC2.StocktakeNotCounteds.Any(x => x.PartNumber.ToUpper().Trim() == item.PartNumber.ToUpper().Trim() && x.SerialNumber.ToUpper().Trim() == FAitem.SerialNumber.ToUpper().Trim() && x.MasterID == MasterID))
                                            {
                                                // The check above matches on part, serial and master
                                                // but not warehouse. A serial is therefore recorded
                                                // against the warehouse of the first row that
                                                // reaches it, and later warehouse rows of the part
                                                // skip it.
                                                StocktakeNotCounted NotCounted = new StocktakeNotCounted();
                                                NotCounted.STPeriodID = NoCountSheetPeriodID;
                                                NotCounted.MasterID = MasterID;
                                                NotCounted.PartNumber = item.PartNumber;
                                                NotCounted.Barcode = item.Barcode;
                                                NotCounted.Description = item.Description;
                                                // Quantity is 1 for the statuses NONE, GRV, ETR and
                                                // OPENINVOICE and 0 for any other. The
                                                // non-short-circuit | gives the same result as ||
                                                // here because each operand is a plain comparison.
                                                NotCounted.OnHandQty = ((FAitem.Status == "NONE" | FAitem.Status == "GRV" | FAitem.Status == "ETR" | FAitem.Status == "OPENINVOICE") ? 1 : 0);
                                                NotCounted.StandardCost = item.StandardCost;
                                                NotCounted.LastReceivedCost = item.LastReceivedCost;
                                                // Set to last received cost times the quantity the
                                                // status gives. TotalCostCons is left unset on this
                                                // path.
                                                NotCounted.TotalCost = (NotCounted.OnHandQty == 1 ? item.LastReceivedCost : 0);
                                                NotCounted.Warehouse = item.Warehouse;
                                                NotCounted.InvGroup = item.InvGroup;
                                                NotCounted.InvType = item.InvType;
                                                NotCounted.InvBrand = item.InvBrand;
                                                NotCounted.IsSerialItem = item.IsSerialItem;
                                                NotCounted.SerialNumber = FAitem.SerialNumber;
                                                NotCounted.SerialStatus = FAitem.Status;
                                                // The consignment quantity is the line's warehouse
                                                // figure, not a per-serial value.
                                                NotCounted.ConsOnHandQty = (int)item.ConsOnHandQty;
                                                NotCounted.IsAlias = item.IsAlias;
                                                NotCounted.Colour = item.Colour;
                                                NotCounted.Size = item.Size;
                                                NotCounted.AliasItemcode = item.AliasItemcode;
                                                NotCounted.SetToZero = false;
                                                NotCounted.CSheetFinalized = false;
                                                NotCounted.LastActionDate = item.LastActionDate;
                                                // The serial's status is kept in SerialStatus so the
                                                // reason for a 0 quantity stays visible.
                                                NotCounted.Warning = false;
                                                myDC2.StocktakeNotCounteds.InsertOnSubmit(NotCounted);
                                                myDC2.SubmitChanges();
                                            }
                                        }
                                    }
                                }
                                else if (item.IsAlias == true)
                                {
                                    // Aliases are looked up on a fresh inventory context, keyed on
                                    // the base part code trimmed and ignoring case. Only aliases
                                    // with a nonzero on-hand or consignment quantity are loaded.
                                    InventoryAliasArray = new List<InventoryAlia>();
                                    using (MelvinixDataContext InventoryDC = new MelvinixDataContext())
                                    {
                                        InventoryAliasArray = (from x in InventoryDC.InventoryAlias where (x.Itemcode.ToUpper().Trim() == item.PartNumber.ToUpper().Trim() && (x.OnHandQty != 0 || x.ConsOnHandQty != 0)) select x).ToList();
                                        // Becomes true once any alias of the part is inserted,
                                        // already recorded or found in the count results. It stays
                                        // false when no alias has stock or none of them has
                                        // warehouse rows, and that is what sends the line to the
                                        // base-part fallback.
                                        bool bolCreatedAlias = false;
                                        foreach (var Aitem in InventoryAliasArray)
                                        {
                                            // The inner loop runs once per warehouse row of the
                                            // alias. Only the warehouse name comes from that row;
                                            // quantities and costs are the alias's own.
                                            foreach (var oh in Aitem.InventoryAliasWarehouses)
                                            {
                                                // Does this alias exist in the Stocktake result table
                                                if (!myDC2.StockTakes.Any(x => x.PartNumber.ToUpper().Trim() == Aitem.Alias.ToUpper().Trim() && x.Barcode.ToUpper().Trim() == Aitem.AliasBarcode.ToUpper().Trim() && x.StockTakePeriod.ToUpper().Trim() == stMaster.Period.ToUpper().Trim()))
                                                {
                                                    // This check compares the stored AliasItemcode and
                                                    // Barcode with the alias code and alias barcode.
                                                    if (!myDC2.StocktakeNotCounteds.Any(x => x.AliasItemcode.ToUpper().Trim() == Aitem.Alias.ToUpper().Trim() && x.Barcode.ToUpper().Trim() == Aitem.AliasBarcode.ToUpper().Trim() && x.MasterID == MasterID))
                                                    {
                                                        // Passes any nonzero on-hand or consignment
                                                        // quantity, negative balances included.
                                                        if (Aitem.OnHandQty > 0 || Aitem.ConsOnHandQty > 0 || Aitem.OnHandQty < 0 || Aitem.ConsOnHandQty < 0)
                                                        {
                                                            StocktakeNotCounted NotCounted = new StocktakeNotCounted();
                                                            NotCounted.STPeriodID = NoCountSheetPeriodID;
                                                            NotCounted.MasterID = MasterID;
                                                            // The record keeps the base part number and puts the
                                                            // alias code in AliasItemcode. Barcode, colour,
                                                            // size, costs and quantities come from the alias.
                                                            NotCounted.PartNumber = item.PartNumber;
                                                            NotCounted.Barcode = Aitem.AliasBarcode;
                                                            NotCounted.Description = item.Description;
                                                            NotCounted.OnHandQty = (int)Aitem.OnHandQty;
                                                            // AltCost is used as both standard and last received
                                                            // cost. For example, 3 on hand at 20 gives a
                                                            // TotalCost of 60.
                                                            NotCounted.StandardCost = Aitem.AltCost;
                                                            NotCounted.LastReceivedCost = Aitem.AltCost;
                                                            NotCounted.TotalCost = (Aitem.AltCost * Aitem.OnHandQty);
                                                            NotCounted.TotalCostCons = (Aitem.AltCost * Aitem.ConsOnHandQty);
                                                            NotCounted.Warehouse = oh.WareHouse;
                                                            NotCounted.InvGroup = item.InvGroup;
                                                            NotCounted.InvType = item.InvType;
                                                            NotCounted.InvBrand = item.InvBrand;
                                                            NotCounted.IsSerialItem = false;
                                                            NotCounted.SerialNumber = "";
                                                            NotCounted.SerialStatus = "";
                                                            NotCounted.ConsOnHandQty = (int)Aitem.ConsOnHandQty;
                                                            NotCounted.IsAlias = item.IsAlias;
                                                            NotCounted.Colour = Aitem.Colour;
                                                            NotCounted.Size = Aitem.Size;
                                                            NotCounted.AliasItemcode = Aitem.Alias;
                                                            NotCounted.SetToZero = false;
                                                            NotCounted.CSheetFinalized = false;
                                                            NotCounted.LastActionDate = item.LastActionDate;
                                                            NotCounted.Warning = true;
                                                            myDC2.StocktakeNotCounteds.InsertOnSubmit(NotCounted);
                                                            myDC2.SubmitChanges();
                                                            bolCreatedAlias = true;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // An existing not-counted row for the alias still
                                                        // counts as handled, so the base part is not written
                                                        // in its place.
                                                        bolCreatedAlias = true;
                                                    }
                                                }
                                                else
                                                {
                                                    // A counted alias also counts as handled, even
                                                    // though nothing is inserted for it.
                                                    bolCreatedAlias = true;
                                                }
                                            }
                                        }
                                        // Falls back to recording the base part with its own
                                        // warehouse figures. This path checks the count results
                                        // and existing not-counted rows, so it writes at most once
                                        // for each of the part's warehouse rows that has stock.
                                        if (!bolCreatedAlias)
                                        {
                                            // Uses the line's warehouse quantities. For example, a
                                            // warehouse row with 0 on hand and 0 on consignment
                                            // gets no fallback record, even when the part has
                                            // stock elsewhere.
                                            if ((item.ConsOnHandQty != 0 || item.OnHandQty != 0) && !myDC2.StockTakes.Any(x => x.PartNumber.ToUpper().Trim() == item.PartNumber.ToUpper().Trim() && x.StockTakePeriod.ToUpper().Trim() == stMaster.Period.ToUpper().Trim()) && !myDC2.StocktakeNotCounteds.Any(x => x.PartNumber.ToUpper().Trim() == item.PartNumber.ToUpper().Trim() && x.Warehouse == item.Warehouse && x.MasterID == MasterID))
                                            {
                                                // Fallback rows are written with Warning set to
                                                // false, unlike the alias rows above.
                                                bool warning = false;
                                                StocktakeNotCounted NotCounted = new StocktakeNotCounted();
                                                NotCounted.STPeriodID = NoCountSheetPeriodID;
                                                NotCounted.MasterID = MasterID;
                                                NotCounted.PartNumber = item.PartNumber;
                                                NotCounted.Barcode = item.Barcode;
                                                NotCounted.Description = item.Description;
                                                NotCounted.OnHandQty = (int)item.OnHandQty;
                                                NotCounted.StandardCost = item.StandardCost;
                                                NotCounted.LastReceivedCost = item.LastReceivedCost;
                                                // Valued at last received cost, the same way as the
                                                // plain path.
                                                NotCounted.TotalCost = (item.LastReceivedCost * item.OnHandQty);
                                                NotCounted.TotalCostCons = (item.LastReceivedCost * item.ConsOnHandQty);
                                                NotCounted.Warehouse = item.Warehouse;
                                                NotCounted.InvGroup = item.InvGroup;
                                                NotCounted.InvType = item.InvType;
                                                NotCounted.InvBrand = item.InvBrand;
                                                NotCounted.IsSerialItem = false;
                                                NotCounted.SerialNumber = "";
                                                NotCounted.SerialStatus = "";
                                                NotCounted.ConsOnHandQty = (int)item.ConsOnHandQty;
                                                NotCounted.IsAlias = item.IsAlias;
                                                NotCounted.Colour = item.Colour;
                                                NotCounted.Size = item.Size;
                                                NotCounted.AliasItemcode = item.AliasItemcode;
                                                NotCounted.SetToZero = false;
                                                NotCounted.CSheetFinalized = false;
                                                NotCounted.LastActionDate = item.LastActionDate;
                                                NotCounted.Warning = warning;
                                                myDC2.StocktakeNotCounteds.InsertOnSubmit(NotCounted);
                                                myDC2.SubmitChanges();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                }
            }
            catch (Exception)
            {
                // Rethrows with the stack trace unchanged. Rows already submitted stay in the
                // table, because each insert is committed on its own after the initial delete.
                throw;
            }
        }
    }
}
