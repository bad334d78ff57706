/*
 * Handles stock items that a stocktake left uncounted. It can write their on-hand quantities down
 * to zero, or down to a figure rebuilt from barcode transactions, delete them, or prune the ones a
 * later count did record, and it also builds a variance report from two imported sheets. The three
 * not-counted routines share only the StocktakeNotCounted table. SetNotCountedToZero sets
 * SetToZero on each row it processes, and CleanupNotCountedStocktakeMaster loads only rows where
 * that flag is still false, so rows already zeroed are never pruned. The nested classes carry rows
 * between grids, imports and the report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.Linq;
using System.Data;

namespace QuateLin
{
    public static partial class Stocktake
    {
        /// <summary>
        /// Precondition: the list must not be empty, because the period date and name are read from
        /// the first item. Every item is then booked under that first item's period. Each item is
        /// handled independently through the inventory library and then flagged in
        /// StocktakeNotCounted.
        /// </summary>
        public static void SetNotCountedToZero(List<StocktakeNotCounted> SelectedNotCounted, int STPeriodID)
        {

            // This context is used only to read StockTakes and to flag rows. The inventory updates
            // go through their own library calls.
            using (STDataContext db = new STDataContext())
            {
                // If no StockTakes row matches, FirstOrDefault gives DateTime.MinValue here and a
                // null Period on the next line. Those values then flow into every transaction
                // query and adjustment below.
                DateTime STDate = db.StockTakes.Where(x => x.STPeriodID == SelectedNotCounted[0].STPeriodID).Select(x => (DateTime)x.STDate).FirstOrDefault();
                string Period = db.StockTakes.Where(x => x.STPeriodID == SelectedNotCounted[0].STPeriodID).Select(x => x.StockTakePeriod).FirstOrDefault();

                foreach (StocktakeNotCounted notcounted in SelectedNotCounted)
                {
                    #region Setzero for Partnumbers
                    // When Warning is false the item is written straight to zero. Otherwise the
                    // barcode branch further down rebuilds a quantity from the transactions
                    // recorded since the stocktake date.
                    if (notcounted.Warning == false)
                    {
                        if (notcounted.IsAlias) //Alias item
                        {
                            // The alias warehouse on-hand is refreshed with false before any alias
                            // quantity is changed. UpdateAllAliasOH at the end of this branch then
                            // re-totals the parent part number from the new alias figures.
                            MelvinixCore.Inventories.UpdateAllAliasWHOH(notcounted.PartNumber, false);
                            // AliasItemcode "NA" means the row stands for the part number itself
                            // rather than one alias. In that case every alias listed under that
                            // part number is zeroed.
                            if (notcounted.AliasItemcode == "NA")
                            {

                                List<MelvinixDataLib.InventoryAlia> InventoryAlias = new List<MelvinixDataLib.InventoryAlia>();
                                using (MelvinixDataLib.MelvinixDataContext MelvinixDataBase = new MelvinixDataLib.MelvinixDataContext())
                                {
                                    // Item codes are matched after ToUpper and Trim, so "ab12 "
                                    // finds aliases stored as "AB12".
                                    InventoryAlias = MelvinixDataBase.InventoryAlias.Where(x => x.Itemcode.ToUpper().Trim() == notcounted.PartNumber.ToUpper().Trim()).ToList();
                                    foreach (MelvinixDataLib.InventoryAlia IA in InventoryAlias)
                                    {
                                        // Each alias gets two zeroing steps: the consignment
                                        // on-hand with an "ST Cons Finalize" transaction, then the
                                        // normal on-hand with an "ST Finalize" transaction. Both
                                        // transactions are costed at the alias's AltCost.
                                        MelvinixCore.Inventories.UpdateAliasConsOHNoWH(IA.Alias, 0);
                                        STDL.InsertInventoryTransactionStockAdj(notcounted.Warehouse, Period, IA.Alias, 0, IA.AltCost, "ST Cons Finalize", melvinix.PubClass.PUserName);

                                        MelvinixCore.Inventories.UpdateAliasOHNoWH(IA.Alias, 0);
                                        STDL.InsertInventoryTransactionStockAdj(notcounted.Warehouse, Period, IA.Alias, 0, IA.AltCost, "ST Finalize", melvinix.PubClass.PUserName);
                                    }
                                }
                            }
                            else //Original Partnumber
                            {
                                // Only the named alias is zeroed here. The two transactions use
                                // the row's LastReceivedCost instead of an alias cost.
                                MelvinixCore.Inventories.UpdateAliasConsOHNoWH(notcounted.AliasItemcode, 0);
                                STDL.InsertInventoryTransactionStockAdj(notcounted.Warehouse, Period, notcounted.AliasItemcode, 0, notcounted.LastReceivedCost, "ST Cons Finalize", melvinix.PubClass.PUserName);

                                MelvinixCore.Inventories.UpdateAliasOHNoWH(notcounted.AliasItemcode, 0);
                                STDL.InsertInventoryTransactionStockAdj(notcounted.Warehouse, Period, notcounted.AliasItemcode, 0, notcounted.LastReceivedCost, "ST Finalize", melvinix.PubClass.PUserName);
                            }
                            MelvinixCore.Inventories.UpdateAllAliasOH(notcounted.PartNumber);
                        }
                        else //UOfM item
                        {
                            // For a plain item, the warehouse quantity is set first and the
                            // item-level quantity is then rebuilt from warehouses. The consignment
                            // pair runs before the normal pair, and each pair ends with its own
                            // stock adjustment transaction.
                            MelvinixDataLib.InventoryDL.UpdateInventoryWarehouseQtyOHSETAConsNoWH(notcounted.PartNumber, 0);
                            MelvinixDataLib.InventoryDL.UpdateInventoryQtyFromWarehouseCons(notcounted.PartNumber, "Stocktake", null);
                            STDL.InsertInventoryTransactionStockAdj(notcounted.Warehouse, Period, notcounted.PartNumber, 0, notcounted.LastReceivedCost, "ST Cons Finalize", melvinix.PubClass.PUserName);

                            MelvinixDataLib.InventoryDL.UpdateInventoryWarehouseQtyOHSETANoWH(notcounted.PartNumber, 0);
                            MelvinixDataLib.InventoryDL.UpdateInventoryQtyFromWarehouse(notcounted.PartNumber, "Stocktake", null);
                            STDL.InsertInventoryTransactionStockAdj(notcounted.Warehouse, Period, notcounted.PartNumber, 0, notcounted.LastReceivedCost, "ST Finalize", melvinix.PubClass.PUserName);
                        }
                    }
                #endregion
                    #region Setzero for Barcodes
                    else
                    {
                        // Both arrays are replaced by GetTransactionQuantities before use. Indexes
                        // 0 to 4 are read from the returned arrays, so those arrays must hold at
                        // least five entries.
                        double[] TotalBarcode = new double[5];
                        double[] TotalBarcodeCons = new double[5];
                        // These start at zero and are not changed later. As a result, each new
                        // quantity reduces to max(0, adjustments - outgoings).
                        double QtyLeftBarcode = 0;
                        double QtyLeftBarcodeCons = 0;

                        if (notcounted.IsAlias)
                        {
                            // Both calls share the same arguments except the last flag: false
                            // gives the normal quantities and true gives the consignment
                            // quantities.
                            TotalBarcode = MelvinixDataLib.InventoryDLLINQ.GetTransactionQuantities(STDate, notcounted.PartNumber, true, notcounted.AliasItemcode, true, notcounted.Warehouse, false);
                            TotalBarcodeCons = MelvinixDataLib.InventoryDLLINQ.GetTransactionQuantities(STDate, notcounted.PartNumber, true, notcounted.AliasItemcode, true, notcounted.Warehouse, true);

                            // Indexes 2 and 3 are summed as adjustments, and indexes 0, 1 and 4 as
                            // outgoings. Each value is cast to int, which drops fractions: 2.7
                            // becomes 2.
                            int AdjTOtal = (int)TotalBarcodeCons[2] + (int)TotalBarcodeCons[3];
                            int OutTotal = (int)TotalBarcodeCons[0] + (int)TotalBarcodeCons[1] + (int)TotalBarcodeCons[4];

                            int AdjTOtalNoCons = (int)TotalBarcode[2] + (int)TotalBarcode[3];
                            int OutTotalNoCons = (int)TotalBarcode[0] + (int)TotalBarcode[1] + (int)TotalBarcode[4];

                            // Worked example: adjustments 5 and outgoings 3 give 0 - 3 + 5 = 2.
                            // Outgoings of 8 would give -3, which is clamped to 0, so the result
                            // is never negative.
                            double TotalDifference = (QtyLeftBarcode - OutTotalNoCons + AdjTOtalNoCons) < 0 ? 0 : (QtyLeftBarcode - OutTotalNoCons + AdjTOtalNoCons);
                            double TotalDifferenceCons = (QtyLeftBarcodeCons - OutTotal + AdjTOtal) < 0 ? 0 : (QtyLeftBarcodeCons - OutTotal + AdjTOtal);

                            MelvinixCore.Inventories.UpdateAllAliasWHOH(notcounted.PartNumber, false);

                            // The consignment figure is written and logged before the normal
                            // figure, in the same order used in the zeroing branch above.
                            MelvinixCore.Inventories.UpdateAliasConsOHNoWH(notcounted.AliasItemcode, TotalDifferenceCons);
                            STDL.InsertInventoryTransactionStockAdj(notcounted.Warehouse, Period, notcounted.AliasItemcode, TotalDifferenceCons, notcounted.LastReceivedCost, "ST Cons Finalize", melvinix.PubClass.PUserName);

                            MelvinixCore.Inventories.UpdateAliasOHNoWH(notcounted.AliasItemcode, TotalDifference);
                            STDL.InsertInventoryTransactionStockAdj(notcounted.Warehouse, Period, notcounted.AliasItemcode, TotalDifference, notcounted.LastReceivedCost, "ST Finalize", melvinix.PubClass.PUserName);

                            // This re-totals the parent part number after the alias quantities
                            // have changed, as in the alias zeroing path.
                            MelvinixCore.Inventories.UpdateAllAliasOH(notcounted.PartNumber);
                        }
                        else
                        {
                            // For a non-alias item the alias arguments are false and "NA". Apart
                            // from that, the same two queries and the same clamping formula as the
                            // alias path are used.
                            TotalBarcode = MelvinixDataLib.InventoryDLLINQ.GetTransactionQuantities(STDate, notcounted.PartNumber, false, "NA", true, notcounted.Warehouse, false);
                            TotalBarcodeCons = MelvinixDataLib.InventoryDLLINQ.GetTransactionQuantities(STDate, notcounted.PartNumber, false, "NA", true, notcounted.Warehouse, true);

                            int AdjTOtal = (int)TotalBarcodeCons[2] + (int)TotalBarcodeCons[3];
                            int OutTotal = (int)TotalBarcodeCons[0] + (int)TotalBarcodeCons[1] + (int)TotalBarcodeCons[4];

                            int AdjTOtalNoCons = (int)TotalBarcode[2] + (int)TotalBarcode[3];
                            int OutTotalNoCons = (int)TotalBarcode[0] + (int)TotalBarcode[1] + (int)TotalBarcode[4];

                            double TotalDifference = (QtyLeftBarcode - OutTotalNoCons + AdjTOtalNoCons) < 0 ? 0 : (QtyLeftBarcode - OutTotalNoCons + AdjTOtalNoCons);
                            double TotalDifferenceCons = (QtyLeftBarcodeCons - OutTotal + AdjTOtal) < 0 ? 0 : (QtyLeftBarcodeCons - OutTotal + AdjTOtal);

                            // The computed quantities are applied with the same set-then-roll-up
                            // order as the zeroing path. The only difference is that the computed
                            // values are written instead of 0.
                            MelvinixDataLib.InventoryDL.UpdateInventoryWarehouseQtyOHSETAConsNoWH(notcounted.PartNumber, TotalDifferenceCons);
                            MelvinixDataLib.InventoryDL.UpdateInventoryQtyFromWarehouseCons(notcounted.PartNumber, "Stocktake", null);
                            STDL.InsertInventoryTransactionStockAdj(notcounted.Warehouse, Period, notcounted.PartNumber, TotalDifferenceCons, notcounted.LastReceivedCost, "ST Cons Finalize", melvinix.PubClass.PUserName);

                            MelvinixDataLib.InventoryDL.UpdateInventoryWarehouseQtyOHSETANoWH(notcounted.PartNumber, TotalDifference);
                            MelvinixDataLib.InventoryDL.UpdateInventoryQtyFromWarehouse(notcounted.PartNumber, "Stocktake", null);
                            STDL.InsertInventoryTransactionStockAdj(notcounted.Warehouse, Period, notcounted.PartNumber, TotalDifference, notcounted.LastReceivedCost, "ST Finalize", melvinix.PubClass.PUserName);
                        }
                    }
                    #endregion
                    // Each row is flagged right after its own updates. A failure partway through
                    // therefore leaves the earlier items flagged and adjusted, and the later ones
                    // untouched.
                    db.ExecuteCommand("UPDATE StocktakeNotCounted set SetToZero = 1 where ID = {0}", notcounted.ID);
                }
            }
        }

        /// <summary>
        /// Deletes each selected row by ID, one command per row, without touching inventory
        /// quantities. An empty list issues no commands.
        /// </summary>
        public static void DeleteNotCounted(List<StocktakeNotCounted> SelectedNotCounted, int STPeriodID)
        {
            using (STDataContext db = new STDataContext())
            {
                foreach (StocktakeNotCounted notcounted in SelectedNotCounted)
                {
                    db.ExecuteCommand("DELETE FROM StocktakeNotCounted where ID = {0}", notcounted.ID);
                }
            }
        }

        /// <summary>
        /// Removes not-counted rows under one stocktake master that turn out to have a matching
        /// StockTakes count in the master's period. Rows already set to zero are excluded by the
        /// query and kept.
        /// </summary>
        public static void CleanupNotCountedStocktakeMaster(int MasterID)
        {
            List<StocktakeNotCounted> NotCountedList = new List<StocktakeNotCounted>();
            try
            {
                using (STDataContext db = new STDataContext())
                {
                    StocktakePeriodMaster stMaster = new StocktakePeriodMaster();
                    // The master supplies the Period that every match below compares against.
                    stMaster = db.StocktakePeriodMasters.Where(x => x.MasterID == MasterID).FirstOrDefault();
                    // The rows are ordered by part number, but each row is tested and deleted on
                    // its own, so this order does not change which rows are deleted.
                    NotCountedList = db.StocktakeNotCounteds.Where(x => x.MasterID == MasterID && x.SetToZero == false).OrderBy(x => x.PartNumber).ToList();
                    string FirearmsGroup = MelvinixDataLib.FirearmsDL.GetFirearmsInventoryGroup();

                    foreach (StocktakeNotCounted notcounted in NotCountedList)
                    {
                        if (!notcounted.IsSerialItem)
                        {
                            // For a non-serial row, the part number and period are compared after
                            // ToUpper and Trim. The barcode must match exactly.
                            if (db.StockTakes.Any(x => x.PartNumber.ToUpper().Trim() == notcounted.PartNumber.ToUpper().Trim() && x.StockTakePeriod.ToUpper().Trim() == stMaster.Period.ToUpper().Trim() && x.Barcode == notcounted.Barcode))
                            {
                                db.ExecuteCommand("DELETE from StocktakeNotCounted WHERE ID = {0}", notcounted.ID);
                            }
                        }
                        else if (notcounted.IsSerialItem)
                        {
                            // For a serial row, part number, serial number and period must all
                            // match, ignoring case and surrounding spaces. The barcode is not
                            // checked.
                            if (db.StockTakes.Any(x => x.PartNumber.ToUpper().Trim() == notcounted.PartNumber.ToUpper().Trim() && x.SerialNumber.ToUpper().Trim() == notcounted.SerialNumber.ToUpper().Trim() && x.StockTakePeriod.ToUpper().Trim() == stMaster.Period.ToUpper().Trim()))
                            {
                                db.ExecuteCommand("DELETE from StocktakeNotCounted WHERE ID = {0}", notcounted.ID);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Holds one inventory item's stock, cost, alias and serial details as a flat row.
        /// </summary>
        public class TempStockItem
        {
            public string PartNumber { get; set; }
            public string Barcode { get; set; }
            public string Description { get; set; }
            public string BranchCode { get; set; }
            public string Warehouse { get; set; }
            public string InvGroup { get; set; }
            public string InvType { get; set; }
            public string InvBrand { get; set; }
            public double StandardCost { get; set; }
            public double LastReceivedCost { get; set; }
            public double OnHandQty { get; set; }
            public double ConsOnHandQty { get; set; }
            public bool IsAlias { get; set; }
            public string Colour { get; set; }
            public string Size { get; set; }
            public string AliasItemcode { get; set; }
            public bool Discontinued { get; set; }
            public bool IsSerialItem { get; set; }
            public string SerialStatus { get; set; }//Blocked/Estimate/Scrap
            public DateTime LastActionDate { get; set; }
        }

        /// <summary>
        /// Holds one stocktake line with its on-hand, counted and finalized quantities, in both
        /// normal and consignment form.
        /// </summary>
        public class StocktakeAnalysis
        {

            public int ID { get; set; }
            public int STPeriodID { get; set; }
            public string StockTakePeriod { get; set; }
            public string PartNumber { get; set; }
            public string Barcode { get; set; }
            public string Description { get; set; }
            public double OnHandQty { get; set; }
            public double CountQty { get; set; }
            public double Variance { get; set; }
            public double LastReceivedCost { get; set; }
            public DateTime STDate { get; set; }
            public string Warehouse { get; set; }
            public int Finalized { get; set; }
            public DateTime FinalizedDate { get; set; }
            public double FinalizedQty { get; set; }
            public bool IsSerialItem { get; set; }
            public string SerialNumber { get; set; }

            public double ConsOnHandQty { get; set; }
            public double FinalizedConsQty { get; set; }
            public string BranchCode { get; set; }
            public bool IsAlias { get; set; }
            public string ScanUser { get; set; }
            public bool Removable { get; set; }
        }

        /// <summary>
        /// Orders warehouse rows with string.CompareTo, which compares by the current culture. A
        /// null x.Warehouse throws NullReferenceException.
        /// </summary>
        public class SortWarehouseList : System.Collections.Generic.IComparer<WarehouseList>
        {
            public int Compare(WarehouseList x, WarehouseList y)
            {
                return x.Warehouse.CompareTo(y.Warehouse);
            }
        }

        public class WarehouseList
        {
            public string Warehouse { get; set; }
        }

        public class StockTakeMasterPeriodList
        {
            public string Period { get; set; }
            public int MasterID { get; set; }
        }

        /// <summary>
        /// Holds one line of the imported count sheet. GenerateVarianceReport reads Itemcode,
        /// Barcode, CountQty, OnHand, Cost and FinalCountQty from it.
        /// </summary>
        public class StockTakeQImport
        {
            public string Warehouse { get; set; }
            public string Bin { get; set; }
            public string Barcode { get; set; }
            public string Description { get; set; }
            public string Itemcode { get; set; }
            public string SerialNumber { get; set; }
            public double CountQty { get; set; }
            public double OnHand { get; set; }

            public bool IsImport { get; set; }
            public double Cost { get; set; }

            public double TotalOHCost { get; set; }
            public double FinalCountQty { get; set; }
            public double FinalCost { get; set; }
            public double CombinedCost { get; set; }
            public bool Variance { get; set; }
            public bool NotCounted { get; set; }
            public string SerialStatus { get; set; }
            public bool IsAlias { get; set; }
            public bool IsSerial { get; set; }

        }

        /// <summary>
        /// Holds one line of the imported on-hand sheet. GenerateVarianceReport treats Cost and
        /// Cost2 as extended totals and divides them by OnHand and CountQty2 to get unit costs.
        /// </summary>
        public class StockTakeQImportOH
        {
            public string Barcode { get; set; }
            public string Description { get; set; }
            public string Itemcode { get; set; }
            public double OnHand { get; set; }

            public double Cost { get; set; }
            public double TotalOHCost { get; set; }

            public double CountQty2 { get; set; }
            public double Cost2 { get; set; }
        }

        /// <summary>
        /// Holds one variance report line. The OH and CNT suffixes say which sheet each figure came
        /// from, and Reason names the check that produced the line.
        /// </summary>
        public class StockTakeQImportOHToCountVar
        {
            public string Itemcode { get; set; }
            public string Description { get; set; }
            public double OnHandOH { get; set; }
            public double OnHandCNT { get; set; }
            public double CountOH { get; set; }
            public double CountCNT { get; set; }
            public double CostOH { get; set; }
            public double CostCNT { get; set; }
            public string Barcode { get; set; }
            public string Reason { get; set; }
        }

        /// <summary>
        /// Runs six independent checks and appends their results in a fixed order, so one item can
        /// appear under several reasons. Both lists must be non-null. A null Itemcode throws in the
        /// checks that call ToUpper or Equals on it.
        /// </summary>
        public static List<Stocktake.StockTakeQImportOHToCountVar> GenerateVarianceReport(List<Stocktake.StockTakeQImportOH> importOHList, List<Stocktake.StockTakeQImport> importList)
        {
            var varList = new List<Stocktake.StockTakeQImportOHToCountVar>();

            // 1. Itemcode exists in both, but with variance
            foreach (var oh in importOHList)
            {
                // Only the first count row with the same code is compared, ignoring case and
                // surrounding spaces. If the OH sheet holds the code twice, each of those rows
                // produces its own entry.
                var count = importList.FirstOrDefault(c => c.Itemcode.ToUpper().Trim() == oh.Itemcode.ToUpper().Trim());
                // Only OnHand is compared here. Equal on-hand values with different counts or
                // costs produce no entry from this check.
                if (count != null && (oh.OnHand != count.OnHand))
                {
                    varList.Add(new StockTakeQImportOHToCountVar
                    {
                        Itemcode = oh.Itemcode,
                        Barcode = oh.Barcode,
                        Description = oh.Description,
                        OnHandOH = oh.OnHand,
                        OnHandCNT = count.CountQty,
                        CountOH = oh.CountQty2,          // raw from OH
                        CountCNT = count.CountQty,       // raw from Count
                        CostOH = oh.Cost2,               // raw from OH
                        CostCNT = count.Cost,            // raw from Count
                        Reason = "Matched itemcode, variance in quantity or cost"
                    });
                }
            }

            // 2. Exists only in OnHand list
            var onlyInOH = importOHList
                .Where(oh => !importList.Any(cnt => cnt.Itemcode.ToUpper().Trim() == oh.Itemcode.ToUpper().Trim()))
                .Select(oh => new StockTakeQImportOHToCountVar
                {
                    Itemcode = oh.Itemcode,
                    Description = oh.Description,
                    OnHandOH = oh.OnHand,
                    OnHandCNT = 0,
                    CountOH = oh.CountQty2,
                    CountCNT = 0,
                    CostOH = oh.Cost2,
                    CostCNT = 0,
                    Reason = "Itemcode exists in OH only"
                });
            // Rows found only on the OH sheet carry zeros for every CNT figure. Barcode is left
            // unset on these rows.
            varList.AddRange(onlyInOH);

            // 3. Exists only in Count list
            var onlyInCount = importList
                .Where(cnt => !importOHList.Any(oh => oh.Itemcode.ToUpper().Trim() == cnt.Itemcode.ToUpper().Trim()))
                .Select(cnt => new StockTakeQImportOHToCountVar
                {
                    Itemcode = cnt.Itemcode,
                    Description = cnt.Description,
                    OnHandOH = 0,
                    OnHandCNT = cnt.CountQty,
                    CountOH = 0,
                    CountCNT = cnt.CountQty,
                    CostOH = 0,
                    CostCNT = cnt.Cost,
                    Reason = "Itemcode exists in Count only"
                });
            // Rows found only on the count sheet carry zeros for every OH figure. Barcode is left
            // unset, as in the OH-only case.
            varList.AddRange(onlyInCount);

            // 4. Barcode match, Itemcode mismatch
            var mismatchedCodes = importOHList
                .SelectMany(oh => importList
                    .Where(cnt => cnt.Barcode == oh.Barcode && !cnt.Itemcode.Equals(oh.Itemcode, StringComparison.OrdinalIgnoreCase))
                    .Select(cnt => new StockTakeQImportOHToCountVar
                    {
                        Itemcode = oh.Itemcode + " ≠ " + cnt.Itemcode,
                        Barcode = oh.Barcode,
                        Description = oh.Description + " / " + cnt.Description,
                        OnHandOH = oh.OnHand,
                        OnHandCNT = cnt.CountQty,
                        CountOH = oh.CountQty2,
                        CountCNT = cnt.CountQty,
                        CostOH = oh.Cost2,
                        CostCNT = cnt.Cost,
                        Reason = "Barcode match, Itemcode mismatch"
                    }));

            // Barcodes are compared exactly, while item codes are compared ignoring case but not
            // spaces. For example, "AB1" and "AB1 " with the same barcode land here even though
            // check 1 treats them as one code.
            varList.AddRange(mismatchedCodes);

            // The unit costs of the two valuations must differ by more than this amount. For
            // example, 10.004 against 10.000 is not reported.
            double tolerance = 0.01;
            // 5. Average WAC Variance Check (ignore line WAC if unmatched, use group averages)
            var wacVarianceList = importOHList
                .Where(oh => oh.OnHand != 0 && oh.CountQty2 != 0 &&
                             (Math.Abs((double)((oh.Cost / oh.OnHand) - (oh.Cost2 / oh.CountQty2))) > tolerance))
                .GroupBy(oh => oh.Itemcode)  // group by Itemcode
                .Select(g => new StockTakeQImportOHToCountVar
                {
                    Itemcode = g.Key,
                    Description = g.First().Description,
                    OnHandOH = g.Sum(x => x.OnHand),                    // total onhand from OH
                    OnHandCNT = g.Sum(x => x.CountQty2),                // total count2 from OH
                    CountOH = 0,
                    CountCNT = 0,
                    CostOH = Math.Round(g.Sum(x => x.Cost) / g.Sum(x => x.OnHand), 2),
                    CostCNT = Math.Round(g.Sum(x => x.Cost2) / g.Sum(x => x.CountQty2), 2),
                    Reason = "Variance Sheet Value Error"
                });


            // Worked example: Cost 100 over OnHand 10 gives 10.00, and Cost2 90 over CountQty2 10
            // gives 9.00. The gap of 1 exceeds the tolerance, so a line is written. Groups are
            // exact-case item codes and sum only the rows that passed the filter. If signed
            // quantities cancel to zero, the division gives infinity or NaN instead of throwing.
            varList.AddRange(wacVarianceList);

            // Check 6 groups count rows by exact item code and reports any group whose counted
            // total differs from its final total. For example, counts 3 and 2 against finals 5 and
            // 1 give 5 against 6. OnHandOH comes from the group's first row only.
            var discrepancies = importList
                .GroupBy(item => item.Itemcode)
                .Where(group => group.Sum(x => x.CountQty) != group.Sum(x => x.FinalCountQty))
                .Select(group =>
                {
                    var firstItem = group.First();
                    return new StockTakeQImportOHToCountVar
                    {
                        Itemcode = firstItem.Itemcode,
                        Description = firstItem.Description,
                        OnHandOH = firstItem.OnHand,
                        OnHandCNT = group.Sum(x => x.FinalCountQty),
                        CountOH = 0,
                        CountCNT = group.Sum(x => x.CountQty),
                        CostOH = 0,
                        CostCNT = 0,
                        Reason = "Counted in OH differ from Count sheet"
                    };
                });


            varList.AddRange(discrepancies);


            // The list order is: quantity mismatches, OH-only, count-only, barcode conflicts, cost
            // errors, then count-versus-final differences.
            return varList;
        }


        public static void GetLastTransactionDate(string ItemCode, bool IsAlias)
        {

            using (MelvinixDataLib.MelvinixDataContext fdb = new MelvinixDataLib.MelvinixDataContext())
            {
            }

        }

        /// <summary>
        /// Pairs an item code with a transaction type and date.
        /// </summary>
        public class InventoryTransaction
        {
            public string ItemCode { get; set; }
            public TransactionType Type { get; set; }
            public DateTime TransactionDate { get; set; }
        }

        /// <summary>
        /// Has the same properties as StocktakeAnalysis, so a row can be copied field for field
        /// between the two shapes.
        /// </summary>
        public class CountsheetSummary
        {
            public int ID { get; set; }
            public int STPeriodID { get; set; }
            public string StockTakePeriod { get; set; }
            public string PartNumber { get; set; }
            public string Barcode { get; set; }
            public string Description { get; set; }
            public double OnHandQty { get; set; }
            public double CountQty { get; set; }
            public double Variance { get; set; }
            public double LastReceivedCost { get; set; }
            public DateTime STDate { get; set; }
            public string Warehouse { get; set; }
            public int Finalized { get; set; }
            public DateTime FinalizedDate { get; set; }
            public double FinalizedQty { get; set; }
            public bool IsSerialItem { get; set; }
            public string SerialNumber { get; set; }

            public double ConsOnHandQty { get; set; }
            public double FinalizedConsQty { get; set; }
            public string BranchCode { get; set; }
            public bool IsAlias { get; set; }
            public string ScanUser { get; set; }
            public bool Removable { get; set; }
        }
    }
}
