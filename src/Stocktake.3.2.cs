/*
 * Adds one part number to the stocktake count sheet for a period. It reads the part's inventory
 * record joined with its per-warehouse stock rows into a list of TempStockItem candidates, then
 * writes StockTake rows for them. In by-branch mode each selected branch is expanded to its
 * divisions, and only each division's warehouse is read. Otherwise every warehouse holding the
 * part is read and tagged with the first selected branch. Alias items are written per alias and
 * per alias warehouse, and existing rows for the same period are skipped. Each row is submitted on
 * its own, so an exception partway through leaves the earlier rows saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MelvinixDataLib;
using MelvinixCore.Classes;

namespace QuateLin
{
    public static partial class Stocktake
    {
        /// <summary>
        /// SelectedBranches must be non-null when IsByBranch is true, because the foreach
        /// enumerates it. It must have at least one element when IsByBranch is false, because
        /// SelectedBranches[0] is read inside the query. Period is matched as text against
        /// StockTakePeriod for duplicate checks, while StocktakePeriodID is only stored on new
        /// rows.
        /// </summary>
        public static void AddItemToCountsheet(int StocktakePeriodID, string Period, bool IsByBranch, string[] SelectedBranches, string PartNumber)
        {
            // Candidate rows: the by-branch path appends to this list, while the other path
            // replaces it with its query result.
            List<TempStockItem> Itemtoinsert = new List<TempStockItem>();
            try
            {
                if (IsByBranch == true)
                {
                    // One data context serves every branch and division query in this loop.
                    using (var db = new MelvinixDataContext())
                    {
                        foreach (string branch in SelectedBranches)
                        {
                            List<MelvinixCore.Classes.LookupLists.BranchDivision> SelectedBranchDivisions = new List<MelvinixCore.Classes.LookupLists.BranchDivision>();

                            // Each returned division supplies the warehouse used to filter the
                            // join below; a branch with no divisions adds no candidates.
                            SelectedBranchDivisions = MelvinixCore.Classes.LookupLists.GetDivisionsByBranchList(branch.ToString());
                            foreach (MelvinixCore.Classes.LookupLists.BranchDivision subbranch in SelectedBranchDivisions)
                            {
                                List<TempStockItem> temp = new List<TempStockItem>();
                                // Yields one row per InventoryWarehouses record of the part in
                                // this division's warehouse. If two divisions share a warehouse,
                                // the same row is added twice, but the existence check before each
                                // insert stops the second copy from being written.
                                temp = (from Inv in db.Inventories.Where(x => x.PartNumber == PartNumber)
                                          join InvWH in db.InventoryWarehouses on Inv.PartNumber equals InvWH.PartNumber
                                          where InvWH.WareHouse == subbranch.Warehouse
                                          select new TempStockItem
                                          {
                                              // BranchCode is the selected branch code, not the
                                              // division. IsAlias is read from the LotSize column,
                                              // and Colour, Size and AliasItemcode are fixed to
                                              // "NA" for every candidate.
                                              PartNumber = Inv.PartNumber,
                                              Barcode = Inv.Barcode,
                                              Description = Inv.Description,
                                              OnHandQty = (int)InvWH.OnHandQty,
                                              StandardCost = (double)Inv.UnitPrice,
                                              LastReceivedCost = (double)Inv.LastReceivedCost,
                                              Warehouse = InvWH.WareHouse,
                                              InvGroup = Inv.InventoryGroup,
                                              InvType = Inv.InventoryType,
                                              InvBrand = Inv.InventoryCategory,
                                              ConsOnHandQty = (int)InvWH.ConsOHQty,
                                              BranchCode = branch,
                                              IsAlias = (bool)Inv.LotSize,
                                              Colour = "NA",
                                              Size = "NA",
                                              AliasItemcode = "NA",
                                              Discontinued = (bool)Inv.Discontinued,
                                              IsSerialItem = (bool)Inv.Serialised,
                                              SerialStatus = "",
                                          }).ToList();

                                // Rows from all branches and divisions accumulate in one list
                                // before anything is written.
                                Itemtoinsert.AddRange(temp);
                            }
                        }
                    }
                }
                else
                {
                    using (var db = new MelvinixDataContext())
                    {
                        // No warehouse filter here, so every warehouse row for the part becomes a
                        // candidate, each tagged with SelectedBranches[0].
                        Itemtoinsert = (from Inv in db.Inventories.Where(x => x.PartNumber == PartNumber)
                                        join InvWH in db.InventoryWarehouses on Inv.PartNumber equals InvWH.PartNumber
                                        select new TempStockItem
                                        {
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
                                            BranchCode = SelectedBranches[0],
                                            IsAlias = (bool)Inv.LotSize,
                                            Colour = "NA",
                                            Size = "NA",
                                            AliasItemcode = "NA",
                                            Discontinued = (bool)Inv.Discontinued,
                                            IsSerialItem = (bool)Inv.Serialised,
                                            SerialStatus = "",
                                        }).ToList();
                    }
                }
                // A fresh STDataContext is opened for each candidate, and any rows it inserts are
                // submitted before the next candidate is handled.
                foreach (var item in Itemtoinsert)
                {
                    using (STDataContext stdb = new STDataContext())
                    {
                        // For alias items, the candidate's own warehouse quantity is not written.
                        // Instead, every alias of the part is written for every warehouse listed
                        // for that alias, whichever warehouse the candidate came from. A part with
                        // three warehouse rows therefore runs this loop three times, and only the
                        // first pass inserts anything.
                        if (item.IsAlias == true)
                        {
                            List<InventoryAlia> AliasList = new List<InventoryAlia>();
                            using (var FERoxdb = new MelvinixDataContext())
                            {
                                // Aliases are found by Itemcode equal to the candidate's part
                                // number; an empty result inserts nothing for this candidate.
                                AliasList = FERoxdb.InventoryAlias.Where(x => x.Itemcode == item.PartNumber).ToList();
                                foreach (var Aitem in AliasList)
                                {
                                    foreach (var AWitem in Aitem.InventoryAliasWarehouses)
                                    {
                                        // Part number and period must match exactly. Barcode and
                                        // warehouse are compared after upper-casing and trimming,
                                        // so "wh1 " and "WH1" count as the same row.
                                        if (!stdb.StockTakes.Any(x => x.PartNumber == Aitem.Alias &&
                                                                   x.Barcode.ToUpper().Trim() == Aitem.AliasBarcode.ToUpper().Trim() &&
                                                                   x.StockTakePeriod == Period &&
                                                                   x.Warehouse.ToUpper().Trim() == AWitem.WareHouse.ToUpper().Trim()))
                                        {
                                            StockTake objStockTake = new StockTake();
                                            objStockTake.STPeriodID = StocktakePeriodID;
                                            objStockTake.StockTakePeriod = Period;
                                            // The alias code and alias barcode identify the row,
                                            // while the description and costs below come from the
                                            // main item.
                                            objStockTake.PartNumber = Aitem.Alias;
                                            objStockTake.Barcode = Aitem.AliasBarcode;
                                            objStockTake.Description = item.Description;
                                            // On-hand and consignment quantities come from the
                                            // alias warehouse record, truncated to int.
                                            objStockTake.OnHandQty = (int)AWitem.OnHandQty;
                                            objStockTake.CountQty = 0;
                                            // Variance starts as count minus total stock: with the
                                            // count at 0, 10 on hand and 3 on consignment, it
                                            // gives 0 - (10 + 3) = -13.
                                            objStockTake.Variance = 0 - ((int)objStockTake.OnHandQty + (int)AWitem.ConsOnHandQty);
                                            objStockTake.Location = "";
                                            objStockTake.StandardCost = Convert.ToDouble(item.StandardCost);
                                            objStockTake.LastReceivedCost = Convert.ToDouble(item.LastReceivedCost);
                                            // STDate and FinalizedDate are both set to the current
                                            // local time, while Finalized stays 0.
                                            objStockTake.STDate = DateTime.Now;
                                            objStockTake.Warehouse = AWitem.WareHouse;
                                            objStockTake.InvGroup = item.InvGroup;
                                            objStockTake.InvType = item.InvType;
                                            objStockTake.InvBrand = item.InvBrand;
                                            objStockTake.Finalized = 0;
                                            objStockTake.SecCountQty = 0;
                                            objStockTake.SecVariance = 0;
                                            objStockTake.QtyINAfter = 0;
                                            objStockTake.QtyOUTAfter = 0;
                                            objStockTake.FinalizedDate = DateTime.Now;
                                            objStockTake.FinalizedQty = 0;
                                            objStockTake.FinalizedOHQty = 0;
                                            objStockTake.FinalizedVar = 0;
                                            // Written as false regardless of the Serialised value
                                            // read into the candidate.
                                            objStockTake.IsSerialItem = false;
                                            objStockTake.SerialNumber = "";
                                            objStockTake.SerialStatus = "";
                                            objStockTake.ConsOnHandQty = (int)AWitem.ConsOnHandQty;
                                            objStockTake.FinalizedConsQty = 0;
                                            objStockTake.FinalizedConsOHQty = 0;
                                            objStockTake.FinalizedConsVar = 0;
                                            objStockTake.QtyConsINAfter = 0;
                                            objStockTake.QtyConsOUTAfter = 0;
                                            // BranchCode and the "NA" attribute fields are copied
                                            // from the candidate, not from the alias.
                                            objStockTake.BranchCode = item.BranchCode;
                                            objStockTake.IsAlias = item.IsAlias;
                                            objStockTake.Colour = item.Colour;
                                            objStockTake.Size = item.Size;
                                            objStockTake.AliasItemcode = item.AliasItemcode;
                                            objStockTake.ScanUser = "";
                                            stdb.StockTakes.InsertOnSubmit(objStockTake);
                                            // Submitting inside the loop lets the next existence
                                            // check see this row, which is what stops repeated
                                            // candidates and aliases from inserting duplicates.
                                            stdb.SubmitChanges();
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Unlike the alias check, this compares the warehouse exactly, with no
                            // trimming or case folding, and ignores the barcode.
                            if (stdb.StockTakes.Any(x => x.PartNumber == item.PartNumber &&
                                                       x.StockTakePeriod == Period &&
                                                       x.Warehouse == item.Warehouse))
                                continue;
                            StockTake objStockTake = new StockTake();
                            objStockTake.STPeriodID = StocktakePeriodID;
                            objStockTake.StockTakePeriod = Period;
                            objStockTake.PartNumber = item.PartNumber;
                            objStockTake.Barcode = item.Barcode;
                            objStockTake.Description = item.Description;
                            // Casting to int drops any fraction: an on-hand value of 12.7 is
                            // stored as 12.
                            objStockTake.OnHandQty = (int)item.OnHandQty;
                            objStockTake.CountQty = 0;
                            // Same starting variance as the alias rows: the count of 0 minus
                            // on-hand plus consignment stock.
                            objStockTake.Variance = 0 - (objStockTake.OnHandQty + (int)item.ConsOnHandQty);
                            objStockTake.Location = "";
                            objStockTake.StandardCost = Convert.ToDouble(item.StandardCost);
                            objStockTake.LastReceivedCost = Convert.ToDouble(item.LastReceivedCost);
                            // Both date fields take the current time at insert, so rows from one
                            // call can differ by the time spent between submits.
                            objStockTake.STDate = DateTime.Now;
                            objStockTake.Warehouse = item.Warehouse;
                            objStockTake.InvGroup = item.InvGroup;
                            objStockTake.InvType = item.InvType;
                            objStockTake.InvBrand = item.InvBrand;
                            objStockTake.Finalized = 0;
                            objStockTake.SecCountQty = 0;
                            objStockTake.SecVariance = 0;
                            objStockTake.QtyINAfter = 0;
                            objStockTake.QtyOUTAfter = 0;
                            objStockTake.FinalizedDate = DateTime.Now;
                            objStockTake.FinalizedQty = 0;
                            objStockTake.FinalizedOHQty = 0;
                            objStockTake.FinalizedVar = 0;
                            // Serial fields are reset for every new row regardless of the item's
                            // serial flag.
                            objStockTake.IsSerialItem = false;
                            objStockTake.SerialNumber = "";
                            objStockTake.SerialStatus = "";
                            objStockTake.ConsOnHandQty = (int)item.ConsOnHandQty;
                            objStockTake.FinalizedConsQty = 0;
                            objStockTake.FinalizedConsOHQty = 0;
                            objStockTake.FinalizedConsVar = 0;
                            objStockTake.QtyConsINAfter = 0;
                            objStockTake.QtyConsOUTAfter = 0;
                            objStockTake.BranchCode = item.BranchCode;
                            objStockTake.IsAlias = item.IsAlias;
                            objStockTake.Colour = item.Colour;
                            objStockTake.Size = item.Size;
                            objStockTake.AliasItemcode = item.AliasItemcode;
                            objStockTake.ScanUser = "";
                            stdb.StockTakes.InsertOnSubmit(objStockTake);
                            // Submitted per row for the same reason as in the alias branch: later
                            // duplicate checks rely on rows already saved.
                            stdb.SubmitChanges();
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The rethrow keeps the original stack trace; rows already submitted are not
                // rolled back.
                throw;
            }
        }
    }
}
