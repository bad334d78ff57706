/*
 * Builds zero-count stocktake rows for one part number. It first joins the part's inventory record
 * to its warehouse rows to make TempStockItem values, then turns each of them into StockTake rows
 * in the stocktake database. Quantities come from the warehouse rows, while description, costs and
 * grouping come from the inventory record. Items flagged as alias expand instead into one row per
 * alias and alias warehouse, and each such row is written only when no matching row exists yet.
 * Every row is submitted on its own, so rows written before a failure stay written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvinixDataLib;

namespace QuateLin
{
    public static partial class Stocktake
    {
        /// <summary>
        /// StocktakePeriodID and Period are both stamped on every row, but only Period is used when
        /// checking for existing alias rows. IsByBranch only chooses which gathering loop runs.
        /// SelectedBranches must hold at least one entry in either mode: by branch, each row's
        /// BranchCode is the branch it was gathered for, otherwise the first entry. Given
        /// Warehouses (upper case, trimmed), only rows of those warehouses are written.
        /// </summary>
        public static void AddItemToCountsheet(int StocktakePeriodID, string Period, bool IsByBranch, string[] SelectedBranches, string PartNumber, ICollection<string> Warehouses = null)
        {
            // Holds every item and warehouse pair from either gathering path, so all lookups
            // finish before the first row is inserted.
            var itemList = new List<TempStockItem>();

            try
            {
                if (IsByBranch)
                {
                    using (var dataContext = new MelvinixDataContext())
                    {
                        foreach (var b in SelectedBranches)
                        {
                            // The divisions come from the shared branch lookup, and the inner
                            // query runs once for each division, over that division's warehouse.
                            var bdList = MelvinixCore.Classes.LookupLists.GetDivisionsByBranchList(b.ToString());
                            foreach (var bd in bdList)
                            {
                                List<TempStockItem> query = null;
                                // This is an inner join, so a part with no warehouse rows yields
                                // nothing and the method writes no rows. A part stocked in three
                                // warehouses yields three items.
                                query = (from i in dataContext.Inventories
                                             join wh in dataContext.InventoryWarehouses on i.PartNumber equals wh.PartNumber
                                             where i.PartNumber == PartNumber && wh.WareHouse == bd.Warehouse
                                             select new TempStockItem
                                             {
                                                 // Both quantities are cast through int, which drops
                                                 // the fraction before widening back: an on-hand of
                                                 // 5.7 becomes 5.0. IsAlias is read from the LotSize
                                                 // column and later decides whether the item expands
                                                 // into alias rows. Colour, Size and AliasItemcode
                                                 // are set to NA.
                                                 PartNumber = i.PartNumber,
                                                 Barcode = i.Barcode,
                                                 Description = i.Description,
                                                 OnHandQty = (double)(int)wh.OnHandQty,
                                                 StandardCost = (double)i.UnitPrice,
                                                 LastReceivedCost = (double)i.LastReceivedCost,
                                                 Warehouse = wh.WareHouse,
                                                 InvGroup = i.InventoryGroup,
                                                 InvType = i.InventoryType,
                                                 InvBrand = i.InventoryCategory,
                                                 ConsOnHandQty = (double)(int)wh.ConsOHQty,
                                                 BranchCode = b,
                                                 IsAlias = (bool)i.LotSize,
                                                 Colour = "NA",
                                                 Size = "NA",
                                                 AliasItemcode = "NA",
                                                 Discontinued = (bool)i.Discontinued,
                                                 IsSerialItem = (bool)i.Serialised,
                                                 SerialStatus = ""
                                             }).ToList();

                                itemList.AddRange(query.Where(q => !itemList.Any(x => x.PartNumber == q.PartNumber && x.Warehouse == q.Warehouse)).ToList());
                            }
                        }
                    }
                }

                else
                {
                    using (var dataContext = new MelvinixDataContext())
                    {

                        List<TempStockItem> query = null;
                        query = (from i in dataContext.Inventories
                                 join wh in dataContext.InventoryWarehouses on i.PartNumber equals wh.PartNumber
                                 where i.PartNumber == PartNumber
                                 select new TempStockItem
                                 {
                                     // Unlike the by-branch query, quantities keep their fractions
                                     // here and are cut to whole units only when the row is built.
                                     // BranchCode still takes the first selected branch, so an
                                     // empty SelectedBranches cannot be used in this mode either.
                                     PartNumber = i.PartNumber,
                                     Barcode = i.Barcode,
                                     Description = i.Description,
                                     OnHandQty = (double)wh.OnHandQty,
                                     StandardCost = (double)i.UnitPrice,
                                     LastReceivedCost = (double)i.LastReceivedCost,
                                     Warehouse = wh.WareHouse,
                                     InvGroup = i.InventoryGroup,
                                     InvType = i.InventoryType,
                                     InvBrand = i.InventoryCategory,
                                     ConsOnHandQty = (double)wh.ConsOHQty,
                                     BranchCode = SelectedBranches[0],
                                     IsAlias = (bool)i.LotSize,
                                     Colour = "NA",
                                     Size = "NA",
                                     AliasItemcode = "NA",
                                     Discontinued = (bool)i.Discontinued,
                                     IsSerialItem = (bool)i.Serialised,
                                     SerialStatus = ""
                                 }).ToList();

                        itemList.AddRange(query);
                    }
                }
                if (Warehouses != null)
                    itemList.RemoveAll(x => !Warehouses.Contains(x.Warehouse.ToUpper().Trim()));

                // Each item gets its own STDataContext, so its inserts are tracked apart from
                // those of other items.
                foreach (var item in itemList)
                {

                    using (var dataContext = new STDataContext())
                    {
                        // Alias items write rows under their alias part numbers, not the base part
                        // number. Their quantities come from the alias warehouse rows rather than
                        // from the item's own warehouse.
                        if (item.IsAlias)
                        {
                            var aQuery = new List<InventoryAlia>();
                            using (var alDataContext = new MelvinixDataContext())
                            {
                                // The list is built while alDataContext is still open. The
                                // InventoryAliasWarehouses association below is also read inside
                                // this using block, because deferred loading needs the context to
                                // be live.
                                aQuery = (from iw in alDataContext.InventoryAlias
                                          where iw.Itemcode == item.PartNumber
                                          select iw).ToList();

                                foreach (var aitem in aQuery)
                                {
                                    // An alias with no alias warehouse rows adds no rows.
                                    foreach (var awItem in aitem.InventoryAliasWarehouses.Where(x => Warehouses == null || Warehouses.Contains(x.WareHouse.ToUpper().Trim())))
                                    {
                                        // Barcode and warehouse are compared trimmed and without
                                        // regard to case, but part number and period must match
                                        // exactly. A stored warehouse of "wh1 " still matches
                                        // "WH1".
                                        var stockTake = dataContext.StockTakes
                                                             .Any(st => st.PartNumber == aitem.Alias &&
                                                                        st.Barcode.ToUpper().Trim() == aitem.AliasBarcode.ToUpper().Trim() &&
                                                                        st.StockTakePeriod == Period &&
                                                                        st.Warehouse.ToUpper().Trim() == awItem.WareHouse.ToUpper().Trim());

                                        // Each insert is submitted at once, so this check also
                                        // sees rows from earlier passes. An alias item stocked in
                                        // several warehouses appears several times in itemList,
                                        // and only its first pass writes the alias rows.
                                        if (!stockTake)
                                        {
                                            var sTakeItem = new StockTake();

                                            sTakeItem.STPeriodID = StocktakePeriodID;
                                            sTakeItem.StockTakePeriod = Period;
                                            sTakeItem.PartNumber = aitem.Alias;
                                            sTakeItem.Barcode = aitem.AliasBarcode;
                                            sTakeItem.Description = item.Description;
                                            // Both the alias on-hand and consignment quantities
                                            // are truncated to whole units before they are stored
                                            // or used in the variance.
                                            sTakeItem.OnHandQty = (double)(int)awItem.OnHandQty;
                                            sTakeItem.CountQty = 0;
                                            // Variance is the count minus the total stock, with
                                            // the count fixed at zero. On-hand 5 and consignment 3
                                            // give 0 - (5 + 3) = -8.
                                            sTakeItem.Variance = ((0 - ((int)sTakeItem.OnHandQty + (int)awItem.ConsOnHandQty)));
                                            sTakeItem.Location = "";
                                            sTakeItem.StandardCost = (double)item.StandardCost;
                                            sTakeItem.LastReceivedCost = (double)item.LastReceivedCost;
                                            // STDate and FinalizedDate both take the local time.
                                            // Every finalized, second-count and after-count figure
                                            // starts at zero.
                                            sTakeItem.STDate = DateTime.Now;
                                            sTakeItem.Warehouse = awItem.WareHouse;
                                            sTakeItem.InvGroup = item.InvGroup;
                                            sTakeItem.InvType = item.InvType;
                                            sTakeItem.InvBrand = item.InvBrand;
                                            sTakeItem.Finalized = 0;
                                            sTakeItem.SecCountQty = 0;
                                            sTakeItem.SecVariance = 0;
                                            sTakeItem.QtyINAfter = 0;
                                            sTakeItem.QtyOUTAfter = 0;
                                            sTakeItem.FinalizedDate = DateTime.Now;
                                            sTakeItem.FinalizedQty = 0;
                                            sTakeItem.FinalizedOHQty = 0;
                                            sTakeItem.FinalizedVar = 0;
                                            sTakeItem.IsSerialItem = false;
                                            sTakeItem.SerialNumber = "";
                                            sTakeItem.SerialStatus = "";
                                            sTakeItem.ConsOnHandQty = (double)(int)awItem.ConsOnHandQty;
                                            sTakeItem.FinalizedConsQty = 0;
                                            sTakeItem.FinalizedConsOHQty = 0;
                                            sTakeItem.FinalizedConsVar = 0;
                                            sTakeItem.QtyConsINAfter = 0;
                                            sTakeItem.QtyConsOUTAfter = 0;
                                            // The row takes the descriptive fields of the base
                                            // item, so IsAlias is true here. AliasItemcode, Colour
                                            // and Size carry the NA set by the query.
                                            sTakeItem.BranchCode = item.BranchCode;
                                            sTakeItem.IsAlias = item.IsAlias;
                                            sTakeItem.Colour = item.Colour;
                                            sTakeItem.Size = item.Size;
                                            sTakeItem.AliasItemcode = item.AliasItemcode;
                                            sTakeItem.ScanUser = "";
                                            sTakeItem.SecScanUser = "";
                                            dataContext.StockTakes.InsertOnSubmit(sTakeItem);
                                            // Submitting inside the loop commits this row before
                                            // the next existence check runs against the table.
                                            dataContext.SubmitChanges();
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {

                            // Non-alias items write one row for the item's own part number and
                            // warehouse, using the quantities gathered above.
                            var sTakeItem = new StockTake();
                        
                            sTakeItem.STPeriodID = StocktakePeriodID;
                            sTakeItem.StockTakePeriod = Period;
                            sTakeItem.PartNumber = item.PartNumber;
                            sTakeItem.Barcode = item.Barcode;
                            sTakeItem.Description = item.Description;
                            // In the non-branch path this is where truncation first happens. 4.6
                            // on hand with 2.9 on consignment gives an OnHandQty of 4 and a
                            // Variance of 0 - (4 + 2) = -6.
                            sTakeItem.OnHandQty = (double)(int)item.OnHandQty;
                            sTakeItem.CountQty = 0;
                            sTakeItem.Variance = (0 - (sTakeItem.OnHandQty + (int)item.ConsOnHandQty));
                            sTakeItem.Location = "";
                            sTakeItem.StandardCost = (double)item.StandardCost;
                            sTakeItem.LastReceivedCost = (double)item.LastReceivedCost;
                            sTakeItem.STDate = DateTime.Now;
                            sTakeItem.Warehouse = item.Warehouse;
                            sTakeItem.InvGroup = item.InvGroup;
                            sTakeItem.InvType = item.InvType;
                            sTakeItem.InvBrand = item.InvBrand;
                            sTakeItem.Finalized = 0;
                            sTakeItem.SecCountQty = 0;
                            sTakeItem.SecVariance = 0;
                            sTakeItem.QtyINAfter = 0;
                            sTakeItem.QtyOUTAfter = 0;
                            sTakeItem.FinalizedDate = DateTime.Now;
                            sTakeItem.FinalizedQty = 0;
                            sTakeItem.FinalizedOHQty = 0;
                            sTakeItem.FinalizedVar = 0;
                            sTakeItem.IsSerialItem = false;
                            sTakeItem.SerialNumber = "";
                            sTakeItem.SerialStatus = "";
                            // The stored consignment quantity is truncated the same way as the one
                            // used in the variance, so the two always agree.
                            sTakeItem.ConsOnHandQty = (double)(int)item.ConsOnHandQty;
                            sTakeItem.FinalizedConsQty = 0;
                            sTakeItem.FinalizedConsOHQty = 0;
                            sTakeItem.FinalizedConsVar = 0;
                            sTakeItem.QtyConsINAfter = 0;
                            sTakeItem.QtyConsOUTAfter = 0;
                            sTakeItem.BranchCode = item.BranchCode;
                            sTakeItem.IsAlias = item.IsAlias;
                            sTakeItem.Colour = item.Colour;
                            sTakeItem.Size = item.Size;
                            sTakeItem.AliasItemcode = item.AliasItemcode;
                            sTakeItem.ScanUser = "";
                            sTakeItem.SecScanUser = "";

                            dataContext.StockTakes.InsertOnSubmit(sTakeItem);
                            // Each non-alias row is committed on its own, as on the alias path.
                            dataContext.SubmitChanges();
                        }
                    }
                }
            }
            catch (Exception)
            {

                // A bare throw keeps the original stack trace. Rows submitted before the failure
                // remain in the stocktake table.
                throw;
            }
        }

        /// <summary>
        /// The serial twin of AddItemToCountsheet: adds one zero-count line for the serial number of
        /// the part. The line goes to the count sheet's own warehouse, or for a sheet over all
        /// warehouses to the first warehouse holding the part (within SelectedBranches when
        /// IsByBranch); with neither, nothing is added. On-hand is 1 when the serial is in stock.
        /// </summary>
        public static void AddSerialItemToCountsheet(int StocktakePeriodID, string Period, bool IsByBranch, string[] SelectedBranches, string SerialNumber, string PartNumber)
        {
            using (var dataContext = new STDataContext())
            using (var invContext = new MelvinixDataContext())
            {
                var inv = invContext.Inventories.FirstOrDefault(x => x.PartNumber == PartNumber);
                string sheetWarehouse = dataContext.StocktakePeriods.Where(x => x.ID == StocktakePeriodID).Select(x => x.Warehouse).FirstOrDefault();
                var branchWarehouses = IsByBranch
                    ? SelectedBranches.SelectMany(b => MelvinixCore.Classes.LookupLists.GetDivisionsByBranchList(b)).Select(d => d.Warehouse.ToUpper().Trim()).ToList()
                    : null;
                string warehouse = !string.IsNullOrWhiteSpace(sheetWarehouse) && sheetWarehouse.Trim() != "*" ? sheetWarehouse
                    : invContext.InventoryWarehouses.Where(x => x.PartNumber == PartNumber).Select(x => x.WareHouse).ToList()
                        .Where(w => branchWarehouses == null || branchWarehouses.Contains(w.ToUpper().Trim())).OrderBy(w => w).FirstOrDefault();
                if (inv == null || warehouse == null)
                    return;

                string status = GetSerialNumberStatus(SerialNumber);
                double OH = IsInStockSerialStatus(status) ? 1 : 0;
                dataContext.StockTakes.InsertOnSubmit(new StockTake
                {
                    STPeriodID = StocktakePeriodID,
                    StockTakePeriod = Period,
                    PartNumber = PartNumber,
                    Barcode = inv.Barcode,
                    Description = inv.Description,
                    OnHandQty = OH,
                    CountQty = 0,
                    Variance = 0 - OH,
                    Location = "",
                    StandardCost = (double)inv.UnitPrice,
                    LastReceivedCost = (double)inv.LastReceivedCost,
                    STDate = DateTime.Now,
                    Warehouse = warehouse,
                    InvGroup = inv.InventoryGroup,
                    InvType = inv.InventoryType,
                    InvBrand = inv.InventoryCategory,
                    Finalized = 0,
                    FinalizedDate = DateTime.Now,
                    IsSerialItem = true,
                    SerialNumber = SerialNumber,
                    SerialStatus = status,
                    ConsOnHandQty = 0,
                    BranchCode = SelectedBranches[0],
                    IsAlias = false,
                    Colour = "NA",
                    Size = "NA",
                    AliasItemcode = "NA",
                    ScanUser = "",
                    SecScanUser = ""
                });
                dataContext.SubmitChanges();
            }
        }
    }
}
