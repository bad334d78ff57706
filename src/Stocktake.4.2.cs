/*
 * Finalizes and reverses stocktake counts against inventory through LINQ to SQL. RemoveDuplicates
 * deletes surplus rows that share a part number, warehouse and branch. The two Finalize methods
 * read the movements booked since each count from InventoryDLLINQ. They roll both the system
 * snapshot and the counted quantity forward by those movements and store the results on the
 * StockTake row. Where the code calls for it, they then set warehouse on-hand and consignment
 * on-hand to the rolled-forward count and log a stock adjustment. The two UnFinalize methods clear
 * those fields, reopen the stocktake period and set inventory back to the snapshot quantities held
 * on each row.
 */
using MelvinixCore;
using MelvinixDataLib;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace QuateLin
{
    public static partial class Stocktake
    {
        #region RemoveDuplications
        /// <summary>
        /// Rows whose PartNumber, Warehouse and BranchCode all match count as duplicates. For each
        /// such set, the first row in list order is kept and every later non-serial row is deleted
        /// straight from the database. The list passed in is not changed, so deleted rows are still
        /// in it afterwards.
        /// </summary>
        public static void RemoveDuplicates(List<StockTake> ST)
        {
            List<StockTake> ST2 = new List<StockTake>();
            // Collects the ID of every row in any group of more than one, including the row that
            // will be kept. For example, three rows for part A in warehouse W1 and branch B1 give
            // all three IDs.
            var duplicateKeys = ST.GroupBy(x => new { x.PartNumber, x.Warehouse, x.BranchCode }).Where(g => g.Count() > 1).SelectMany(g => g.Select(G => G.ID)).ToList();
            foreach (var item in duplicateKeys)
            {
                // When IDs repeat in the list, FirstOrDefault always resolves to the first row
                // with that ID.
                var i = ST.Where(x => x.ID == item).FirstOrDefault();
                ST2.Add(i);
            }


            // Walks the duplicates part by part, then warehouse by warehouse, then branch by
            // branch, so each innermost pbc holds exactly one duplicate set.
            var pn = ST2.Select(x => x.PartNumber).Distinct().ToList();
            foreach (var item in pn)
            {
                List<StockTake> ps = new List<StockTake>();
                ps = ST2.Where(x => x.PartNumber == item).ToList();
                var wh = ps.Select(x => x.Warehouse).Distinct().ToList();
                foreach (var itemW in wh)
                {
                    List<StockTake> pwh = new List<StockTake>();
                    pwh = ps.Where(x => x.PartNumber == item && x.Warehouse == itemW).ToList();
                    // Branch codes come from every warehouse of the part. When a warehouse lacks
                    // one of those branches, pbc is empty and its loop does nothing.
                    var bc = ps.Select(x => x.BranchCode).Distinct().ToList();
                    foreach (var itemB in bc)
                    {
                        List<StockTake> pbc = new List<StockTake>();
                        pbc = pwh.Where(x => x.PartNumber == item && x.Warehouse == itemW && x.BranchCode == itemB).ToList();
                        Int32 pbcCount = pbc.Count();
                        for (int i = 0; i < pbcCount; i++)
                        {
                            // Index 0 is skipped, so the first row of each set survives. With
                            // three rows, only the second and third are candidates for deletion.
                            if (i != 0)
                            {
                                var PartnumID = pbc[i].ID;
                                // Serial rows are never deleted, because each stands for a
                                // separate serial number even when the part, warehouse and branch
                                // match.
                                if (!pbc[i].IsSerialItem)
                                {
                                    // Each delete uses its own context and runs at once through
                                    // ExecuteCommand. LINQ to SQL passes {0} as a parameter, and
                                    // no SubmitChanges is needed.
                                    using (STDataContext ST7 = new STDataContext())
                                    {
                                        ST7.ExecuteCommand("DELETE FROM StockTake where ID = {0}", PartnumID);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Finalizes one row at a time, each in its own data context with its own SubmitChanges. If
        /// a later row fails, earlier rows stay finalized and their inventory stays adjusted.
        /// </summary>
        public static void FinalizeGeneralStocktake(List<StockTake> ST)
        {
            foreach (var item in ST)
            {
                using (STDataContext ST5 = new STDataContext())
                {
                    Boolean ConOH = false;

                    // ConsOnHandQty is nullable, and .Value throws when it is null, so every row
                    // must carry a consignment snapshot.
                    ConOH = item.ConsOnHandQty.Value > 0 ? true : false;

                    double[] itemTranModSinceST = new double[5];
                    double[] itemTranModSinceSTCons = new double[5];
                    double ohQty = 0;
                    double ohQtyCon = 0;
                    //Count
                    DateTime countDate = item.SecCountQty > 0 ? item.SecCountDate.Value : item.STDate.Value;

                    // Alias rows pass their alias item code and a true alias flag, while other
                    // rows pass "NA" and false. In each pair of calls, the last argument switches
                    // between the ordinary figures (false) and the consignment figures (true).
                    if (item.IsAlias == true)
                    {
                        itemTranModSinceST = InventoryDLLINQ.GetTransactionQuantities(countDate, item.PartNumber, true, item.AliasItemcode, true, item.Warehouse, false);
                        itemTranModSinceSTCons = InventoryDLLINQ.GetTransactionQuantities(countDate, item.PartNumber, true, item.AliasItemcode, true, item.Warehouse, true);
                    }
                    else
                    {
                        itemTranModSinceST = InventoryDLLINQ.GetTransactionQuantities(countDate, item.PartNumber, false, "NA", true, item.Warehouse, false);
                        itemTranModSinceSTCons = InventoryDLLINQ.GetTransactionQuantities(countDate, item.PartNumber, false, "NA", true, item.Warehouse, true);
                    }

                    // Negative snapshot quantities are floored at 0, so a system balance below
                    // zero is treated as empty before rolling forward.
                    ohQty = item.OnHandQty;
                    // The consignment snapshot is truncated to a whole number, so 4.7 becomes 4.
                    ohQtyCon = (int)item.ConsOnHandQty.Value;

                    if (ohQty < 0)
                    {
                        ohQty = 0;
                    }
                    if (ohQtyCon < 0)
                    {
                        ohQtyCon = 0;
                    }
                    StockTake ST7 = new StockTake();
                    // The row is reloaded in this context so that changes to it are tracked and
                    // saved by SubmitChanges. The ID must exist in the table, or the assignments
                    // below throw on null.
                    ST7 = ST5.StockTakes.Where(x => x.ID == item.ID).FirstOrDefault();
                    // Elements 2 and 3 of the returned array are summed as movement in, and
                    // elements 0, 1 and 4 as movement out. Each element is truncated to an integer
                    // before the sum.
                    ST7.QtyConsINAfter = (int)itemTranModSinceSTCons[2] + (int)itemTranModSinceSTCons[3];
                    ST7.QtyConsOUTAfter = (int)itemTranModSinceSTCons[0] + (int)itemTranModSinceSTCons[1] + (int)itemTranModSinceSTCons[4];
                    ST7.QtyINAfter = (int)itemTranModSinceST[2] + (int)itemTranModSinceST[3];
                    ST7.QtyOUTAfter = (int)itemTranModSinceST[0] + (int)itemTranModSinceST[1] + (int)itemTranModSinceST[4];
                    // The count is split between ordinary stock and consignment, with consignment
                    // served first. For example, a count of 12 with a consignment snapshot of 5
                    // gives 7 ordinary and 5 consignment. A count of 3 with the same snapshot
                    // gives 0 ordinary and 3 consignment. With no consignment snapshot, all 12 are
                    // ordinary.
                    double ohQty1 = ohQtyCon > 0 ? (item.CountQty - ohQtyCon < 0 ? 0 : item.CountQty - ohQtyCon) : item.CountQty;
                    // Consignment receives its full snapshot only when some ordinary stock
                    // remains. Otherwise it receives the whole count, which is at most the
                    // snapshot.
                    double con1 = ohQty1 > 0 ? ohQtyCon : item.CountQty;

                    // The same split is applied to the second count. It gives 0 for both parts
                    // when there was no second count.
                    double ohQty2 = item.SecCountQty > 0 ? (ohQtyCon > 0 ? (item.SecCountQty - ohQtyCon < 0 ? 0 : item.SecCountQty - ohQtyCon) : item.SecCountQty) : 0;
                    double con2 = item.SecCountQty > 0 ? (ohQty2 > 0 ? ohQtyCon : item.SecCountQty) : 0;

                    // FinalizedQty rolls the system snapshot forward: a snapshot of 10 with 3 out
                    // and 2 in gives 9. FinalizedOHQty rolls the count forward the same way, using
                    // the second count when there was one.
                    ST7.FinalizedQty = ohQty - ST7.QtyOUTAfter + ST7.QtyINAfter;
                    ST7.FinalizedOHQty = item.SecCountQty > 0 ? (ohQty2 - ST7.QtyOUTAfter + ST7.QtyINAfter) : (ohQty1 - ST7.QtyOUTAfter + ST7.QtyINAfter);
                    // Variance is counted minus system. It is taken before the floors below, so
                    // negative intermediates still feed it. For example, a count of 7 against a
                    // system figure of 9 gives -2.
                    ST7.FinalizedVar = ST7.FinalizedOHQty - ST7.FinalizedQty;

                    ST7.FinalizedConsQty = ohQtyCon - ST7.QtyConsOUTAfter + ST7.QtyConsINAfter;
                    ST7.FinalizedConsOHQty = item.SecCountQty > 0 ? (con2 - ST7.QtyConsOUTAfter + ST7.QtyConsINAfter) : (con1 - ST7.QtyConsOUTAfter + ST7.QtyConsINAfter);
                    ST7.FinalizedConsVar = ST7.FinalizedConsOHQty - ST7.FinalizedConsQty;

                    // The four stored quantities are floored at 0 after the variances are fixed.
                    // Inventory is therefore never set below zero.
                    ST7.FinalizedQty = ST7.FinalizedQty < 0 ? 0 : ST7.FinalizedQty;
                    ST7.FinalizedOHQty = ST7.FinalizedOHQty < 0 ? 0 : ST7.FinalizedOHQty;
                    ST7.FinalizedConsQty = ST7.FinalizedConsQty < 0 ? 0 : ST7.FinalizedConsQty;
                    ST7.FinalizedConsOHQty = ST7.FinalizedConsOHQty < 0 ? 0 : ST7.FinalizedConsOHQty;

                    // Alias rows update the alias item's figures, then refresh all aliases. The
                    // refresh uses the resolved alias code, or the part number when
                    // IsItemCodeAliasItem returns null.
                    if (item.IsAlias == true)
                    {
                        String Alias = InventoryDLLINQ.IsItemCodeAliasItem(item.PartNumber);
                        Inventories.UpdateAliasConsOH(item.AliasItemcode, ST7.FinalizedConsOHQty, item.Warehouse);
                        STDL.InsertInventoryTransactionStockAdj(item.Warehouse, item.StockTakePeriod, item.AliasItemcode, ST7.FinalizedConsOHQty, item.LastReceivedCost, "ST Cons Finalize", melvinix.PubClass.PUserName);
                        Inventories.UpdateAliasOH(item.AliasItemcode, ST7.FinalizedOHQty, item.Warehouse);
                        STDL.InsertInventoryTransactionStockAdj(item.Warehouse, item.StockTakePeriod, item.AliasItemcode, ST7.FinalizedOHQty, item.LastReceivedCost, "ST Finalize", melvinix.PubClass.PUserName);
                        Inventories.UpdateAllAliasOH(Alias == null ? item.PartNumber : Alias);
                    }
                    else
                    {

                        // Non-alias rows set the warehouse consignment figure, call the item-level
                        // refresh and log the adjustment. The same three steps are then repeated
                        // for ordinary stock. The general path makes these updates even when the
                        // variance is 0.
                        InventoryDL.UpdateInventoryWarehouseQtyOHSETACons(item.PartNumber, ST7.FinalizedConsOHQty, item.Warehouse, "Stocktake");
                        InventoryDL.UpdateInventoryQtyFromWarehouseCons(item.PartNumber, "Stocktake", null);
                        STDL.InsertInventoryTransactionStockAdj(item.Warehouse, item.StockTakePeriod, item.PartNumber, ST7.FinalizedConsOHQty, item.LastReceivedCost, "ST Cons Finalize", melvinix.PubClass.PUserName);
                        InventoryDL.UpdateInventoryWarehouseQtyOHSETA(item.PartNumber, ST7.FinalizedOHQty, item.Warehouse, "Stocktake");
                        InventoryDL.UpdateInventoryQtyFromWarehouse(item.PartNumber, "Stocktake", null);
                        STDL.InsertInventoryTransactionStockAdj(item.Warehouse, item.StockTakePeriod, item.PartNumber, ST7.FinalizedOHQty, item.LastReceivedCost, "ST Finalize", melvinix.PubClass.PUserName);
                    }
                    // Finalized is set only after the inventory calls return. SubmitChanges then
                    // saves it together with the computed quantities.
                    ST7.FinalizedDate = DateTime.Now;
                    ST7.Finalized = 1;

                    ST5.SubmitChanges();
                }
            }
        }
        /// <summary>
        /// Groups rows by part, warehouse and branch. A group holding any serial row is finalized
        /// as a whole from serial counts. Every other group is finalized row by row, much like the
        /// general path but without alias handling.
        /// </summary>
        public static void FinalizeSerialStocktake(List<StockTake> ST)
        {
            var pn = ST.Select(x => x.PartNumber).Distinct().ToList();
            foreach (var item in pn)
            {
                List<StockTake> ps = new List<StockTake>();
                ps = ST.Where(x => x.PartNumber == item).ToList();
                var wh = ps.Select(x => x.Warehouse).Distinct().ToList();
                foreach (var itemW in wh)
                {
                    List<StockTake> pwh = new List<StockTake>();
                    pwh = ps.Where(x => x.PartNumber == item && x.Warehouse == itemW).ToList();
                    // As in RemoveDuplicates, branch codes span all warehouses of the part. An
                    // empty pbc fails the Any test, and the else loop then finds no rows.
                    var bc = ps.Select(x => x.BranchCode).Distinct().ToList();
                    foreach (var itemB in bc)
                    {
                        List<StockTake> pbc = new List<StockTake>();
                        pbc = pwh.Where(x => x.PartNumber == item && x.Warehouse == itemW && x.BranchCode == itemB).ToList();
                        if (pbc.Any(x => x.IsSerialItem == true))
                        {
                            using (STDataContext ST1 = new STDataContext())
                            {
                                List<StockTake> UpdatedItems = new List<StockTake>();
                                // Serials still in stock by status have their quantities
                                // finalized. Serials with INVOICE, DISPATCHED or CCVRETURN status
                                // are only flagged. Rows with any other status are left untouched.
                                UpdatedItems = pbc.Where(x => x.SerialStatus == "NONE" || x.SerialStatus == "GRV" || x.SerialStatus == "ETR" || x.SerialStatus == "OPENINVOICE" ).ToList();

                                List<StockTake> PreviousItems = new List<StockTake>();
                                PreviousItems = pbc.Where(x => x.SerialStatus == "INVOICE" || x.SerialStatus == "DISPATCHED" || x.SerialStatus == "CCVRETURN").ToList();

                                // Each serial row stands for one unit, so quantities are counts of
                                // rows. count is the number of serials the system held, and c the
                                // number counted. countCons and cc are the consignment
                                // counterparts, with cc taken from FinalizedConsQty on the rows
                                // passed in.
                                var count = UpdatedItems.Count(x => x.OnHandQty > 0);
                                var countCons = UpdatedItems.Count(x => x.ConsOnHandQty > 0);
                                var c = UpdatedItems.Count(x => x.CountQty > 0);
                                var cc = UpdatedItems.Count(x => x.FinalizedConsQty > 0);
                                Int32 pbcCount = pbc.Count();
                                Boolean conItems = false;
                                conItems = cc > 0 ? true : false;
                
                                double[] itemTranModSinceST = new double[5];
                                double[] itemTranModSinceSTCons = new double[5];
                                //transactions mod since count
                                itemTranModSinceST = InventoryDLLINQ.GetTransactionQuantities(pbc[0].STDate.Value, pbc[0].PartNumber, false, "NA", true, pbc[0].Warehouse, false);
                                itemTranModSinceSTCons = InventoryDLLINQ.GetTransactionQuantities(pbc[0].STDate.Value, pbc[0].PartNumber, false, "NA", true, pbc[0].Warehouse, true);

                                double qtyConsIN = (int)itemTranModSinceSTCons[2] + (int)itemTranModSinceSTCons[3];
                                double qtyConsOUT = (int)itemTranModSinceSTCons[0] + (int)itemTranModSinceSTCons[1] + (int)itemTranModSinceSTCons[4];
                                double qtyIN = (int)itemTranModSinceST[2] + (int)itemTranModSinceST[3];
                                double qtyOUT = (int)itemTranModSinceST[0] + (int)itemTranModSinceST[1] + (int)itemTranModSinceST[4];

                                // For example, 5 serials held, 4 counted, 1 out and 0 in give qty
                                // 4, ohqty 3 and a variance of -1.
                                double qty = count - qtyOUT + qtyIN;
                                double ohqty = c - qtyOUT + qtyIN;
                                double var = ohqty - qty;

                                double conQty = countCons - qtyConsOUT + qtyConsIN;
                                double conOhqty = cc - qtyConsOUT + qtyConsIN;
                                double conVar = conOhqty - conQty;

                                qty = qty < 0 ? 0 : qty;
                                ohqty = ohqty < 0 ? 0 : ohqty;
                                conQty = conQty < 0 ? 0 : conQty;
                                conOhqty = conOhqty < 0 ? 0 : conOhqty;

                                // Consignment stock is updated only when its variance is nonzero.
                                // The ordinary stock update below runs for every serial group.
                                if (conVar != 0)
                                {
                                    InventoryDL.UpdateInventoryWarehouseQtyOHSETACons(pbc[0].PartNumber, (int)conOhqty, pbc[0].Warehouse, "Stocktake");
                                    InventoryDL.UpdateInventoryQtyFromWarehouseCons(pbc[0].PartNumber, "Stocktake", null);
                                    STDL.InsertInventoryTransactionStockAdj(pbc[0].Warehouse, pbc[0].StockTakePeriod, pbc[0].PartNumber, (int)conOhqty, pbc[0].LastReceivedCost, "ST Cons Finalize", melvinix.PubClass.PUserName);
                                }
                                    InventoryDL.UpdateInventoryWarehouseQtyOHSETA(pbc[0].PartNumber, (int)ohqty, pbc[0].Warehouse, "Stocktake");
                                    InventoryDL.UpdateInventoryQtyFromWarehouse(pbc[0].PartNumber, "Stocktake", null);
                                    STDL.InsertInventoryTransactionStockAdj(pbc[0].Warehouse, pbc[0].StockTakePeriod, pbc[0].PartNumber, (int)ohqty, pbc[0].LastReceivedCost, "ST Finalize", melvinix.PubClass.PUserName);

                                // Every in-stock serial row receives the same group totals. Each
                                // row is saved on its own, and then a STAKE serial transaction is
                                // logged for its serial number.
                                foreach (var Sitem in UpdatedItems)
                                {
                                    StockTake ST2 = new StockTake();
                                    ST2 = ST1.StockTakes.Where(x => x.ID == Sitem.ID).FirstOrDefault();

                                    ST2.QtyConsINAfter = (int)qtyConsIN;
                                    ST2.QtyConsOUTAfter = (int)qtyConsOUT;
                                    ST2.QtyINAfter = (int)qtyIN;
                                    ST2.QtyOUTAfter = (int)qtyOUT;

                                    ST2.FinalizedQty = (int)qty;
                                    ST2.FinalizedOHQty = (int)ohqty;
                                    ST2.FinalizedVar = (int)var;

                                    ST2.FinalizedConsQty = (int)conQty;
                                    ST2.FinalizedConsOHQty = (int)conOhqty;
                                    ST2.FinalizedConsVar = (int)conVar;

                                    ST2.FinalizedDate = DateTime.Now;
                                    ST2.Finalized = 1;

                                    ST1.SubmitChanges();

                                    STDL.SerialTransactionInsert(ST2.Warehouse, ST2.SerialNumber, "STAKE", ST2.PartNumber, ST2.StockTakePeriod, melvinix.PubClass.PUserName);
                                }
                                // Flagged by direct SQL, so the flag is written at once,
                                // separately from the tracked changes above.
                                foreach (var STtem in PreviousItems)
                                {
                                    //Mark serients as finalized without updating the stock qty in this warehouse
                                    ST1.ExecuteCommand("UPDATE StockTake set Finalized = 1 where ID = {0}", STtem.ID);
                                }
                            }
                        }
                        else
                        {
                            // This branch handles groups with no serial row. Each row has its own
                            // context, movement lookup and save.
                            foreach (var Nitem in pbc)
                            {
                                using (STDataContext ST1 = new STDataContext())
                                {
                                    Boolean conItems = false;

                                    conItems = Nitem.ConsOnHandQty.Value > 0 ? true : false;

                                    double[] itemTranModSinceST = new double[5];
                                    double[] itemTranModSinceSTCons = new double[5];

                                    itemTranModSinceST = InventoryDLLINQ.GetTransactionQuantities(Nitem.STDate.Value, Nitem.PartNumber, false, "NA", true, Nitem.Warehouse, false);
                                    itemTranModSinceSTCons = InventoryDLLINQ.GetTransactionQuantities(Nitem.STDate.Value, Nitem.PartNumber, false, "NA", true, Nitem.Warehouse, true);

                                    int stockOHQty = STDL.GetItemWarehouseOHQty(Nitem.PartNumber, Nitem.Warehouse);
                                    int stockConsOHQty = STDL.GetItemWarehouseConsOHQty(Nitem.PartNumber, Nitem.Warehouse);

                                    StockTake ST2 = new StockTake();
                                    ST2 = ST1.StockTakes.Where(x => x.ID == Nitem.ID).FirstOrDefault();

                                    ST2.QtyConsINAfter = (int)itemTranModSinceSTCons[2] + (int)itemTranModSinceSTCons[3];
                                    ST2.QtyConsOUTAfter = (int)itemTranModSinceSTCons[0] + (int)itemTranModSinceSTCons[1] + (int)itemTranModSinceSTCons[4];
                                    ST2.QtyINAfter = (int)itemTranModSinceST[2] + (int)itemTranModSinceST[3];
                                    ST2.QtyOUTAfter = (int)itemTranModSinceST[0] + (int)itemTranModSinceST[1] + (int)itemTranModSinceST[4];

                                    ST2.FinalizedQty = Nitem.OnHandQty - ST2.QtyOUTAfter + ST2.QtyINAfter;
                                    // The second count replaces the first when present. Movements,
                                    // however, are always measured from STDate.
                                    ST2.FinalizedOHQty = Nitem.SecCountQty > 0 ? (Nitem.SecCountQty - ST2.QtyOUTAfter + ST2.QtyINAfter) : (Nitem.CountQty - ST2.QtyOUTAfter + ST2.QtyINAfter);
                                    ST2.FinalizedVar = ST2.FinalizedOHQty - ST2.FinalizedQty;

                                    ST2.FinalizedConsQty = (int)Nitem.ConsOnHandQty.Value - ST2.QtyConsOUTAfter + ST2.QtyConsINAfter;
                                    // The counted consignment figure is read from FinalizedConsQty
                                    // on the row passed in, not from a count field.
                                    ST2.FinalizedConsOHQty = (int)Nitem.FinalizedConsQty - ST2.QtyConsOUTAfter + ST2.QtyConsINAfter;
                                    ST2.FinalizedConsVar = ST2.FinalizedConsOHQty - ST2.FinalizedConsQty;

                                    ST2.FinalizedQty = ST2.FinalizedQty < 0 ? 0 : ST2.FinalizedQty;
                                    ST2.FinalizedOHQty = ST2.FinalizedOHQty < 0 ? 0 : ST2.FinalizedOHQty;
                                    ST2.FinalizedConsQty = ST2.FinalizedConsQty < 0 ? 0 : ST2.FinalizedConsQty;
                                    ST2.FinalizedConsOHQty = ST2.FinalizedConsOHQty < 0 ? 0 : ST2.FinalizedConsOHQty;

                                    // Inventory is written only when a variance exists. The
                                    // variance is checked before the floors, so a row with zero
                                    // variance leaves stock unchanged.
                                    if (ST2.FinalizedConsVar != 0)
                                    {
                                        InventoryDL.UpdateInventoryWarehouseQtyOHSETACons(Nitem.PartNumber, ST2.FinalizedConsOHQty, Nitem.Warehouse, "Stocktake");
                                        InventoryDL.UpdateInventoryQtyFromWarehouseCons(Nitem.PartNumber, "Stocktake", null);
                                        STDL.InsertInventoryTransactionStockAdj(Nitem.Warehouse, Nitem.StockTakePeriod, Nitem.PartNumber, ST2.FinalizedConsOHQty, Nitem.LastReceivedCost, "ST Cons Finalize", melvinix.PubClass.PUserName);
                                    }

                                    if (ST2.FinalizedVar != 0)
                                    {
                                        InventoryDL.UpdateInventoryWarehouseQtyOHSETA(Nitem.PartNumber, ST2.FinalizedOHQty, Nitem.Warehouse, "Stocktake");
                                        InventoryDL.UpdateInventoryQtyFromWarehouse(Nitem.PartNumber, "Stocktake", null);
                                        STDL.InsertInventoryTransactionStockAdj(Nitem.Warehouse, Nitem.StockTakePeriod, Nitem.PartNumber, ST2.FinalizedOHQty, Nitem.LastReceivedCost, "ST Finalize", melvinix.PubClass.PUserName);
                                    }


                                    ST2.FinalizedDate = DateTime.Now;
                                    ST2.Finalized = 1;

                                    ST1.SubmitChanges();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reverses finalization for the given rows, reopening the period STPeriodID. The period
        /// reset repeats for each row with the same ID. Each ExecuteCommand runs at once rather
        /// than on SubmitChanges.
        /// </summary>
        public static void UnFinalizeStocktake(List<StockTake> ST, Int32 STPeriodID)
        {
            using (STDataContext ST1 = new STDataContext())
            {
                foreach (var item in ST)
                {
                    // Clears all finalized and consignment movement fields. QtyINAfter and
                    // QtyOUTAfter are not part of this reset.
                    ST1.ExecuteCommand("UPDATE StockTake set Finalized = 0, FinalizedQty = 0, FinalizedOHQty = 0, FinalizedVar = 0,FinalizedConsQty = 0, FinalizedConsOHQty = 0, FinalizedConsVar = 0, QtyConsINAfter = 0, QtyConsOUTAfter = 0 where ID = {0}", item.ID);
                    ST1.ExecuteCommand("UPDATE StocktakePeriod set Finalized = 0, FinalizedBy = '' where ID = {0}", STPeriodID);

                    // Inventory goes back to the snapshot values stored on the row, and each
                    // change is logged as an UnFinalize adjustment. The alias refresh takes the
                    // row's part number directly.
                    if (item.IsAlias == true)
                    {
                        Inventories.UpdateAliasConsOH(item.AliasItemcode, item.ConsOnHandQty.Value, item.Warehouse);
                        STDL.InsertInventoryTransactionStockAdj(item.Warehouse, item.StockTakePeriod, item.AliasItemcode, (float)item.ConsOnHandQty.Value, item.LastReceivedCost, "ST Cons UnFinalize", melvinix.PubClass.PUserName);
                        Inventories.UpdateAliasOH(item.AliasItemcode, item.OnHandQty, item.Warehouse);
                        STDL.InsertInventoryTransactionStockAdj(item.Warehouse, item.StockTakePeriod, item.AliasItemcode, (float)item.OnHandQty, item.LastReceivedCost, "ST UnFinalize", melvinix.PubClass.PUserName);
                        Inventories.UpdateAllAliasOH(item.PartNumber);
                    }

                    else

                    {
                        // The same order as finalizing is followed: warehouse consignment, item
                        // refresh, log, then ordinary stock. Here the snapshot quantities are
                        // written in place of the counted ones.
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
        /// Works like UnFinalizeStocktake, but reopens each row's own STPeriodID. One call can
        /// therefore reopen several periods.
        /// </summary>
        public static void UnFinalizeStocktakeAll(List<StockTake> ST)
        {
            using (STDataContext ST1 = new STDataContext())
            {
                foreach (var item in ST)
                {
                    // Runs at once through ExecuteCommand, so each row is reset before its
                    // inventory calls below are made.
                    ST1.ExecuteCommand("UPDATE StockTake set Finalized = 0, FinalizedQty = 0, FinalizedOHQty = 0, FinalizedVar = 0,FinalizedConsQty = 0, FinalizedConsOHQty = 0, FinalizedConsVar = 0, QtyConsINAfter = 0, QtyConsOUTAfter = 0 where ID = {0}", item.ID);
                    ST1.ExecuteCommand("UPDATE StocktakePeriod set Finalized = 0, FinalizedBy = '' where ID = {0}", item.STPeriodID);

                    // Restores alias or plain inventory to the row's stored on-hand and
                    // consignment snapshots and logs both adjustments.
                    if (item.IsAlias == true)
                    {
                        Inventories.UpdateAliasConsOH(item.AliasItemcode, item.ConsOnHandQty.Value, item.Warehouse);
                        STDL.InsertInventoryTransactionStockAdj(item.Warehouse, item.StockTakePeriod, item.AliasItemcode, (float)item.ConsOnHandQty.Value, item.LastReceivedCost, "ST Cons UnFinalize", melvinix.PubClass.PUserName);
                        Inventories.UpdateAliasOH(item.AliasItemcode, item.OnHandQty, item.Warehouse);
                        STDL.InsertInventoryTransactionStockAdj(item.Warehouse, item.StockTakePeriod, item.AliasItemcode, (float)item.OnHandQty, item.LastReceivedCost, "ST UnFinalize", melvinix.PubClass.PUserName);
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
    }

}
