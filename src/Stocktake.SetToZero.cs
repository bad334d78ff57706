/*
 * Sets not-counted stocktake rows to zero and trims the not-counted list. SetNotCountedToZero
 * walks the selected rows and resolves a count date and period name once per stocktake period
 * through GetCountDateAndPeriod. Serial rows go to SetNotCountedSerialToZero. Alias rows adjust
 * each matching alias, and other rows adjust the part's warehouse stock, in both cases with
 * quantities from QtyAfterZeroCount. Consignment stock is always written off and updated before
 * own stock, and each change gets a stock adjustment record. A processed row is flagged SetToZero
 * and saved, so later runs skip it. DeleteNotCounted and CleanupNotCountedStocktakeMaster only
 * delete rows and never move stock.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.Data.SqlClient;

using System.Windows.Forms;
using MelvinixDataLib;
using MelvinixCore;
using QuateLin;
using static System.Net.Mime.MediaTypeNames;

namespace QuateLin
{
    /*------------------------------------------------------------------------------------------------
     * 
     *      Description:    Stock Take Related Methods.
     *      
     * -----------------------------------------------------------------------------------------------*/


    public static partial class Stocktake
    {
        /// <summary>
        /// Period ID compared in GetCountDateAndPeriod: rows in this period take their count date
        /// from the counted rows of every period of the master rather than from their own period.
        /// </summary>
        private const int NoCountSheetPeriodID = 41901000;

        /// <summary>klik op Finalize (in Stocktake_Not_Counted_Items form).
        /// Voer effektief 'n stock count uit vir alles wat op die Not-Counted-lys staan,
        /// so asof die persoon fisies getel het en 0.0 opgeskryf het.
        /// Slaan die inventory op soos tydens 'n normale Finalize + insert na StockAdjustments.</summary>
        public static void SetNotCountedToZero(List<StocktakeNotCounted> SelectedNotCounted, int MasterID)
        {
            // The SetToZero flags are tracked by this context and saved per row. The inventory
            // writes below are static calls that take no context argument.
            using (var SDB = new STDataContext())
            {
                // The master holds the fallback stocktake count date and period name used when a
                // period has no counted rows.
                StocktakePeriodMaster Master = SDB.StocktakePeriodMasters
                    .FirstOrDefault(x => x.MasterID == MasterID);

                // Count date and period per stocktake period, so each period is read only once.
                var CountDates = new Dictionary<int, Tuple<DateTime, string>>();

                // Null entries are skipped. Each row is re-read by ID so that the stored SetToZero
                // flag decides whether it is processed, not the caller's copy.
                foreach (var item in SelectedNotCounted.Where(x => x != null))
                {
                    var stock_take_not_counted =
                        SDB.StocktakeNotCounteds.FirstOrDefault(x => x.ID == item.ID);
                    // A row deleted since the list was loaded, for example by Clear or the
                    // cleanup, is passed over without error.
                    if (stock_take_not_counted == null)
                        continue;

                    //Besig om te finalize (Zero count) moenie weer processed or finalized word nie.
                    if (stock_take_not_counted.SetToZero) continue;

                    // Caches per STPeriodID: the first row of a period queries and stores the
                    // tuple, and later rows of that period reuse it. If GetCountDateAndPeriod
                    // throws, nothing is cached and the exception ends the loop, while rows saved
                    // earlier stay flagged.
                    var Dates = CountDates.ContainsKey(item.STPeriodID)
                        ? CountDates[item.STPeriodID]
                        : CountDates[item.STPeriodID] =
                            GetCountDateAndPeriod(SDB, item.STPeriodID, MasterID, Master);
                    var STDate = Dates.Item1;
                    var STPeriod = Dates.Item2;

                    //Serial item
                    if (item.IsSerialItem == true)
                    {
                        // Serial rows are lowered by one unit rather than recomputed from the
                        // count date. When SetNotCountedSerialToZero returns early without
                        // touching stock, the row is still flagged below.
                        SetNotCountedSerialToZero(SDB, item, MasterID, STPeriod);
                    }
                    //Alias item - every alias of the item, in the item's warehouse.
                    else if (item.IsAlias == true)
                    {
                        List<InventoryAlia> ainvAlias;
                        // The alias list is read in its own context, which is disposed before any
                        // update runs.
                        using (var Feroxdb = new MelvinixDataContext())
                        {
                            // With AliasItemcode "NA", every alias whose Itemcode is the part
                            // number is adjusted. Otherwise only the aliases matching the given
                            // alias code are adjusted. No match gives an empty list, and then only
                            // UpdateAllAliasOH runs.
                            ainvAlias = item.AliasItemcode == "NA"
                                ? Feroxdb.InventoryAlias
                                      .Where(x => x.Itemcode == item.PartNumber).ToList()
                                : Feroxdb.InventoryAlias
                                      .Where(x => x.Alias == item.AliasItemcode).ToList();
                        }

                        foreach (var aliascur in ainvAlias)
                        {
                            // Cost is the alias's AltCost when all aliases of the part are taken,
                            // and the row's LastReceivedCost otherwise.
                            double cost = item.AliasItemcode == "NA" ? aliascur.AltCost : item.LastReceivedCost;

                            // Own-stock and consignment quantities after the zero count.
                            var aAdjustedQty     = QtyAfterZeroCount(STDate, item.PartNumber, true, aliascur.Alias, item.Warehouse, false);
                            // Both quantities are filtered by alias code and warehouse, so each
                            // alias gets its own result from the count date on.
                            var aAdjustedQtyConC = QtyAfterZeroCount(STDate, item.PartNumber, true, aliascur.Alias, item.Warehouse, true);

                            // Read before any update, these current alias quantities become the
                            // before-values of both adjustments. A missing alias-warehouse row
                            // reads as zero.
                            AliasWarehouseStock(aliascur.Alias, item.Warehouse, out double AliasQty, out double AliasQtyC);

                            // The consignment stock is written off as in the non-alias path.
                            RecordConsignmentWriteOff(STPeriod, true, item.PartNumber, aliascur.Alias,
                                item.Warehouse, AliasQtyC, aAdjustedQtyConC, cost);

                            // The consignment quantity is set before own stock, as in the
                            // non-alias path.
                            MelvinixCore.Inventories.UpdateAliasConsOH(
                                aliascur.Alias, aAdjustedQtyConC, item.Warehouse, null);
                            MelvinixDataLib.InventoryDL.InsertStockAdjustment(item.Warehouse, aliascur.Alias, AliasQtyC, aAdjustedQtyConC,
                                "STOCKTAKE", STPeriod, "ST Cons Finalize", cost, melvinix.PubClass.PUserName);
                            MelvinixCore.Inventories.UpdateAliasOH(
                                aliascur.Alias, aAdjustedQty, item.Warehouse, null);
                            MelvinixDataLib.InventoryDL.InsertStockAdjustment(item.Warehouse, aliascur.Alias, AliasQty, aAdjustedQty,
                                "STOCKTAKE", STPeriod, "ST Finalize", cost, melvinix.PubClass.PUserName);
                        }
                        // Runs once per row after the alias loop and takes the part number rather
                        // than an alias code.
                        MelvinixCore.Inventories.UpdateAllAliasOH(item.PartNumber);
                    }
                    //Wat nie 'n alias of serial item is nie.
                    else
                    {
                        // Own-stock and consignment quantities after the zero count; the consignment
                        // stock is written off first.
                        var adjustedQty = QtyAfterZeroCount(STDate, item.PartNumber, false, "NA", item.Warehouse, false);
                        // The own and consignment results are computed independently, so one of
                        // them can stay positive while the other drops to zero.
                        var adjustedQtyCon = QtyAfterZeroCount(STDate, item.PartNumber, false, "NA", item.Warehouse, true);

                        // The before-quantities are read before any update, so the adjustment rows
                        // record the change from the stock as it was.
                        var StockOnHand = MelvinixDataLib.InventoryDL.GetInventoryWHOHQty(item.PartNumber, item.Warehouse);
                        var StockOnHandC = MelvinixDataLib.InventoryDL.GetInventoryWHOHQtyCons(item.PartNumber, item.Warehouse);
                        RecordConsignmentWriteOff(STPeriod, false, item.PartNumber, null,
                            item.Warehouse, StockOnHandC, adjustedQtyCon, item.LastReceivedCost);
                        // The warehouse consignment quantity is set first, followed by the
                        // part-level consignment call for the same part.
                        MelvinixDataLib.InventoryDL.UpdateInventoryWarehouseQtyOHSETACons(item.PartNumber, adjustedQtyCon, item.Warehouse, "Stocktake", null);
                        MelvinixDataLib.InventoryDL.UpdateInventoryQtyFromWarehouseCons(item.PartNumber, "Stocktake");

                        MelvinixDataLib.InventoryDL.InsertStockAdjustment(item.Warehouse, item.PartNumber, StockOnHandC, adjustedQtyCon,
                            "STOCKTAKE", STPeriod, "ST Cons Finalize", item.LastReceivedCost, melvinix.PubClass.PUserName);


                        // Own stock follows the same pattern: the warehouse quantity first, then
                        // the part-level call.
                        MelvinixDataLib.InventoryDL.UpdateInventoryWarehouseQtyOHSETA(item.PartNumber, adjustedQty, item.Warehouse, "Stocktake", null);
                        MelvinixDataLib.InventoryDL.UpdateInventoryQtyFromWarehouse(item.PartNumber, "Stocktake");


                        MelvinixDataLib.InventoryDL.InsertStockAdjustment(item.Warehouse, item.PartNumber, StockOnHand, adjustedQty,
                            "STOCKTAKE", STPeriod, "ST Finalize", item.LastReceivedCost, melvinix.PubClass.PUserName);
                    }

                    //Item Is getel
                    stock_take_not_counted.SetToZero = true;

                    // Saving per row means that an exception later in the list leaves earlier rows
                    // adjusted and flagged, so a rerun skips them through the SetToZero check.
                    SDB.SubmitChanges();
                }
            }
        }

        /// <summary>The stocktake count date and period a not-counted row is processed with: the earliest
        /// count date in its period (for the no-count-sheet period, over all periods of the master),
        /// falling back to the master's start date and period name. Throws when neither is found.</summary>
        private static Tuple<DateTime, string> GetCountDateAndPeriod(STDataContext SDB, int STPeriodID,
                                                                     int MasterID, StocktakePeriodMaster Master)
        {
            // For an ordinary period, only counted rows (STDate set) of that period are used. For
            // the period in NoCountSheetPeriodID, the join takes counted rows from every period
            // with this MasterID. The query is deferred and runs once for each of the two reads
            // below.
            var CountedInPeriod = STPeriodID != NoCountSheetPeriodID
                ? SDB.StockTakes.Where(x => x.STPeriodID == STPeriodID && x.STDate != null)
                : SDB.StocktakePeriods
                    .Join(SDB.StockTakes,
                          p => p.ID,
                          s => s.STPeriodID,
                          (p, s) => new { p, s })
                    .Where(x => x.p.MasterID == MasterID && x.s.STDate != null)
                    .Select(x => x.s);

            // Casting to DateTime? makes Min return null on an empty set instead of throwing, so
            // the master fallback can apply.
            var STDate = CountedInPeriod.Min(x => (DateTime?)x.STDate);
            // No ordering is applied, so the name comes from whichever counted row the query
            // returns first, which need not be the row with the earliest date.
            var STPeriod = CountedInPeriod.Select(x => x.StockTakePeriod).FirstOrDefault();

            if (STDate == null && Master != null)
            {
                STDate = Master.DateFrom;
            }

            if (string.IsNullOrEmpty(STPeriod) && Master != null)
            {
                // The master period name is cut to at most 10 characters. For example, a
                // 14-character name keeps its first 10 characters and a 6-character name is kept
                // whole.
                STPeriod = Master.Period.Length > 10 ? Master.Period.Substring(0, 10) : Master.Period;
            }

            if (STDate == null || string.IsNullOrEmpty(STPeriod))
            {
                // The exception propagates out of SetNotCountedToZero and stops processing of the
                // remaining selection.
                throw new InvalidOperationException(
                    "No count date was found for this stocktake, so nothing was set to zero.");
            }

            return Tuple.Create(STDate.Value, STPeriod);
        }

        /// <summary>The on-hand quantity of an item in a warehouse after the stock movements from the
        /// count date on are applied to a count of zero - never below zero.</summary>
        private static double QtyAfterZeroCount(DateTime countDate, string itemCode,
                                                bool isAlias, string aliasItemcode,
                                                string warehouse, bool isConsignment)
        {
            var movements = StocktakeMovements(countDate, null,
                                               itemCode, isAlias, aliasItemcode, warehouse,
                                               isConsignment);
            // Example: movements netting +3 from the count date on give 3. Movements netting -4
            // give Math.Max(0, -4) = 0.
            return Math.Max(0, OnHandAfter(0, movements));
        }

        //Addition - If Serial Not Counted

        /// <summary>Process a not-counted SERIAL.
        /// <para>Nothing is done when the part was already finalized in a period of the master, or when
        /// the serial's status is not NONE, GRV, ETR or OPENINVOICE.  Otherwise the own or consignment
        /// on-hand of the part in the warehouse is lowered by one (never below zero) and an
        /// "ST Finalize" or "ST Cons Finalize" stock adjustment is recorded.</para> </summary>
        private static void SetNotCountedSerialToZero(STDataContext SDB, StocktakeNotCounted item,
                                                      int MasterID, string STPeriod)
        {
            // Looks for a finalized StockTake row of the part in this warehouse under any period
            // of the master, regardless of serial number. One finalized count of the part
            // therefore leaves every not-counted serial of that part untouched.
            bool Counted = (from p in SDB.StocktakePeriods
                            join s in SDB.StockTakes on p.ID equals s.STPeriodID
                            where p.MasterID == MasterID
                                && s.PartNumber == item.PartNumber
                                && s.Warehouse == item.Warehouse
                                && s.Finalized == 1
                            select s.ID).Any();
            if (Counted)
                return;

            string status = GetSerialNumberStatus(item.SerialNumber);

            // Any other status returns without changes, and the caller still flags the row as set
            // to zero.
            if (status != "NONE" && status != "GRV" && status != "ETR" && status != "OPENINVOICE")
                return;

            // A consignment serial lowers the consignment on-hand and any other serial lowers the
            // own on-hand, by exactly one unit.
            bool OnConsignment = IsSerialOnConsignment(item.SerialNumber);
            if (OnConsignment)
            {
                var StockOH = STDL.GetItemWarehouseConsOHQty(item.PartNumber, item.Warehouse);
                // Example: 3 on hand gives 2. With 0 on hand, Math.Max(0, -1) gives 0, so an
                // adjustment from 0 to 0 is still recorded.
                var toCount = Math.Max(0, StockOH - 1);

                RecordConsignmentWriteOff(STPeriod, false, item.PartNumber, null,
                    item.Warehouse, StockOH, toCount, item.LastReceivedCost);
                MelvinixDataLib.InventoryDL.UpdateInventoryWarehouseQtyOHSETACons(item.PartNumber, toCount, item.Warehouse, "Stocktake", null);
                MelvinixDataLib.InventoryDL.UpdateInventoryQtyFromWarehouseCons(item.PartNumber, "Stocktake");

                MelvinixDataLib.InventoryDL.InsertStockAdjustment(item.Warehouse, item.PartNumber, StockOH, toCount,
                    "STOCKTAKE", STPeriod, "ST Cons Finalize", item.LastReceivedCost, melvinix.PubClass.PUserName);
            }
            else
            {
                // Own-stock path: read through STDL, then the warehouse quantity is updated before
                // the part-level quantity.
                var StockOnHand = STDL.GetItemWarehouseOHQty(item.PartNumber, item.Warehouse);
                var toCount = Math.Max(0, StockOnHand - 1);

                MelvinixDataLib.InventoryDL.UpdateInventoryWarehouseQtyOHSETA(item.PartNumber, toCount, item.Warehouse, "Stocktake", null);
                MelvinixDataLib.InventoryDL.UpdateInventoryQtyFromWarehouse(item.PartNumber, "Stocktake");

                MelvinixDataLib.InventoryDL.InsertStockAdjustment(item.Warehouse, item.PartNumber, StockOnHand, toCount,
                    "STOCKTAKE", STPeriod, "ST Finalize", item.LastReceivedCost, melvinix.PubClass.PUserName);
            }
        }


        /// <summary>An alias's own- and consignment on-hand quantities in a warehouse.</summary>
        private static void AliasWarehouseStock(string alias, string warehouse,
                                                out double ownQty, out double consQty)
        {
            using (MelvinixDataContext Feroxdb = new MelvinixDataContext())
            {
                // Only the first row for the alias and warehouse pair is used.
                var whalias = Feroxdb.InventoryAliasWarehouses.FirstOrDefault(
                    x => x.Alias == alias && x.WareHouse == warehouse);
                // Without a row, both outputs are 0, so the caller's adjustments record a
                // before-quantity of zero.
                ownQty = whalias?.OnHandQty ?? 0;
                consQty = whalias?.ConsOnHandQty ?? 0;
            }
        }

        /// <summary>Klik op Clear (in Stocktake_Not_Counted_Items form).
        /// Geselekteerde items word net van die lys uitgehaal sodat hulle nie
        /// by zero-finalize ingesluit word nie. Geen stock beweging nie.</summary>
        public static void DeleteNotCounted(List<StocktakeNotCounted> SelectedNotCounted, int STPeriodID)
        {
            using (STDataContext SDB = new STDataContext())
            {
                foreach (var item in SelectedNotCounted)
                {
                    // Each ID is deleted by its own command, which runs at once without
                    // SubmitChanges. ExecuteCommand passes {0} as a SQL parameter, and an unknown
                    // ID deletes nothing.
                    SDB.ExecuteCommand(@"DELETE FROM StocktakeNotCounted where ID = {0}", item.ID);
                }
            }
        }



        //Addition - If Serial Not Counted
        public static void CleanupNotCountedStocktakeMaster(int MasterID)
        {
            List<StocktakeNotCounted> stocktakeStockTakeNotCounteds = new List<StocktakeNotCounted>(); ;

            try
            {
                using (STDataContext SDB = new STDataContext())

                {
                    StocktakePeriodMaster stMaster = new StocktakePeriodMaster();

                    // The master's Period name is what StockTakes rows are matched against below.
                    stMaster = SDB.StocktakePeriodMasters.Where(x => x.MasterID == MasterID).FirstOrDefault();


                    // Only rows not yet set to zero are checked, so rows that were already
                    // zero-finalized stay in the list.
                    stocktakeStockTakeNotCounteds = SDB.StocktakeNotCounteds.Where(x => x.MasterID == MasterID && x.SetToZero == false).OrderBy(x => x.PartNumber).ToList();

                    string FirearmGroup = FirearmsDL.GetFirearmsInventoryGroup();



                    foreach (var item in stocktakeStockTakeNotCounteds)
                    {
                        if (!item.IsSerialItem)
                        {

                            // A non-serial row is removed when a StockTake row exists for the same
                            // part and barcode under the master's period name. Part and period are
                            // compared ignoring case and surrounding spaces, while the barcode
                            // must match exactly.
                            if (SDB.StockTakes.Any(x => x.PartNumber.ToUpper().Trim() == item.PartNumber.ToUpper().Trim() && x.StockTakePeriod.ToUpper().Trim() == stMaster.Period.ToUpper().Trim() && x.Barcode == item.Barcode))
                            {
                                // The delete runs at once as a command. The loaded list is not
                                // changed, and each entry is checked only once.
                                SDB.ExecuteCommand(@"DELETE from StocktakeNotCounted WHERE ID = {0}", item.ID);
                            }
                        }
                        else if (item.IsSerialItem)
                        {
                            // A serial row needs the same part and serial number counted in the
                            // master's period. A count of another serial of the same part does not
                            // remove it.
                            if (SDB.StockTakes.Any(x => x.PartNumber.ToUpper().Trim() == item.PartNumber.ToUpper().Trim() && x.SerialNumber.ToUpper().Trim() == item.SerialNumber.ToUpper().Trim() && x.StockTakePeriod.ToUpper().Trim() == stMaster.Period.ToUpper().Trim()))
                            {
                                //gaan check of die seriele nommer in die stock take ook gecounted is
                                SDB.ExecuteCommand(@"DELETE from StocktakeNotCounted WHERE ID = {0}", item.ID);
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Rethrows the exception with its original stack trace, so callers see the failure
                // unchanged.
                throw;
            }
        }




    }
}
