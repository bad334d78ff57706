/*
 * At the close of a stock count, rebuilds the list of items that were not counted for one
 * stocktake period and writes each as a StocktakeNotCounted row. The unlocked rows of the period
 * are deleted first. Stocked inventory is then read per warehouse, filtered by whichever group,
 * type and brand settings the master record switches on. Each item goes down one of three paths:
 * plain items by part number, firearm-group serialised items by serial number, and lot-size items
 * by alias barcode with a fallback to the parent item. Every row is flagged with a warning when
 * the item's latest sale or receipt is after the latest count date of the period.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvinixDataLib;
using MelvinixFAC;

namespace QuateLin
{
    public static partial class Stocktake
    {
        #region Main Functions


        /// <summary>
        /// Builds the not-counted rows for StocktakePeriodID under MasterID; Group, Type and Brand
        /// are only applied when the master's matching flag is set, and are otherwise ignored. The
        /// master record must exist, because its flags are read straight after the lookup. At least
        /// one StockTakes row must exist for the period, since its latest STDate is read with
        /// Value. Every insert is submitted at once, so the duplicate checks on later items see the
        /// rows written by earlier ones.
        /// </summary>
        public static void ProcessNotCountedStocktakePeriod(int StocktakePeriodID, int MasterID, string Group, string Type, string Brand)
        {
            // One entry per inventory and warehouse pair with stock, sorted by part number; the
            // loop below walks it.
            List<TempStockItem> ToBeCounteds = new List<TempStockItem>();
            List<InventoryAlia> tempAliasList = new List<InventoryAlia>();
            List<clsFA.AvailableFirearm> tempFAList = new List<clsFA.AvailableFirearm>();
            // Read once before the loop; serialised items whose group matches this value exactly
            // take the firearm path.
            string SFirearmItemGroup = FirearmsDL.GetFirearmsInventoryGroup();
            bool INVGroup = false;
            bool INVType = false;
            bool INVBrand = false;

            try
            {
                //remove all 'NOT COUNTED' stock take items
                using (var context = new STDataContext())
                {
                    // Rows with SetToZero set are kept, so rerunning rebuilds only the unlocked
                    // rows. The kept rows still match the MasterID duplicate checks below, so
                    // their items are not listed again.
                    context.ExecuteCommand("DELETE FROM StocktakeNotCounted WHERE STPeriodID = {0} AND SetToZero = 0 ", StocktakePeriodID);

                    // Get Settings from the master record
                    StocktakePeriodMaster aMaster = new StocktakePeriodMaster();
                    // The three flags choose which of the caller's Group, Type and Brand filters
                    // are applied to the inventory query.
                    aMaster = context.StocktakePeriodMasters.Where(x => x.MasterID == MasterID).FirstOrDefault();
                    INVGroup = aMaster.G;
                    INVType = aMaster.T;
                    INVBrand = aMaster.B;
                }

                using (MelvinixDataContext dc = new MelvinixDataContext())
                {
                    // Starts from an always-true predicate so that each enabled filter can be
                    // ANDed on. With no flags set, every inventory item is a candidate.
                    var predicate = PredicateBuilder.True<Inventory>();
                    var predicateWH = PredicateBuilder.True<InventoryWarehouse>();

                    if (INVGroup)
                    {
                        // Both sides are upper-cased, so the match ignores case; for example
                        // "ammo" matches "AMMO".
                        predicate = predicate.And(I => I.InventoryGroup.ToUpper() == Group.ToUpper());
                    }

                    if (INVType)
                    {
                        predicate = predicate.And(I => I.InventoryType.ToUpper() == Type.ToUpper());
                    }

                    if (INVBrand)
                    {
                        predicate = predicate.And(I => I.InventoryCategory.ToUpper() == Brand.ToUpper());
                    }

                    // The join yields one row per warehouse of an item. The stock test is on the
                    // item's totals, not the warehouse's, so a warehouse with zero stock still
                    // appears when the item has stock elsewhere. Non-stock and labour items are
                    // never listed.
                    var query = from Inv in dc.Inventories.Where(predicate)
                                join InvWH in dc.InventoryWarehouses on Inv.PartNumber equals InvWH.PartNumber
                                where (Inv.NonStockItem == false) && (Inv.LabourItem == false) && ((Inv.OnHandQty != 0) || (Inv.ConsOHQty != 0))
                                select new { Inv, InvWH };

                    // The placeholder "NA" values mark fields that only alias rows fill in.
                    // LastActionDate calls a local method, so LINQ to SQL evaluates it on the
                    // client as rows are read, and Value needs it to return a date for every item.
                    ToBeCounteds = query.Select(x => new TempStockItem
                    {
                        PartNumber = x.Inv.PartNumber,
                        Barcode = x.Inv.Barcode,
                        Description = x.Inv.Description,
                        OnHandQty = (double)x.InvWH.OnHandQty,
                        StandardCost = (double)x.Inv.UnitPrice,
                        LastReceivedCost = (double)x.Inv.LastReceivedCost,
                        Warehouse = x.InvWH.WareHouse,
                        InvGroup = x.Inv.InventoryGroup,
                        InvType = x.Inv.InventoryType,
                        InvBrand = x.Inv.InventoryCategory,
                        ConsOnHandQty = (double)x.InvWH.ConsOHQty,
                        BranchCode = "NA",
                        IsAlias = (bool)x.Inv.LotSize,                //assign the item a flag with the lot size marked
                        Colour = "NA",
                        Size = "NA",
                        AliasItemcode = "NA",
                        Discontinued = (bool)x.Inv.Discontinued,
                        IsSerialItem = (bool)x.Inv.Serialised,
                        LastActionDate = GetLatestDate(x.Inv.LastSellingDate, x.Inv.LastReceivedDate).Value

                    }).OrderBy(x => x.PartNumber).ToList();
                }
            }
            catch (Exception)
            {
                // Rethrows unchanged, keeping the stack trace. By this point the delete has
                // already run, so a failure in the inventory read leaves the period with only its
                // SetToZero rows.
                throw;
            }


            // A new context per item keeps each item's inserts and checks in their own unit. The
            // three period values are read again for every item.
            foreach (TempStockItem item in ToBeCounteds)
            {
                using (STDataContext wrk = new STDataContext())
                {
                // Latest count date of the period; each row's warning compares the item's last
                // sale or receipt date against it.
                DateTime LatestDateOfPeriod = wrk.StockTakes.Where(x => x.STPeriodID == StocktakePeriodID).Max(x => x.STDate).GetValueOrDefault();
                // Convert.ToBoolean gives false when the period is missing or its flag is null, so
                // rows are then marked as not finalised.
                bool CSheetFinalized = Convert.ToBoolean(wrk.StocktakePeriods.Where(x => x.ID == StocktakePeriodID).Select(x => x.Finalized).FirstOrDefault());

                //check if counted
                if (!item.IsSerialItem && !item.IsAlias)
                {
                    //check if the part number was counted
                    if (!wrk.StockTakes.Any(x => x.PartNumber.ToUpper().Trim() == item.PartNumber.ToUpper().Trim() && x.STPeriodID == StocktakePeriodID))
                    {
                        //check if the part number was added to the 'NOT COUNTED'
                        if (!wrk.StocktakeNotCounteds.Any(x => x.PartNumber.ToUpper().Trim() == item.PartNumber.ToUpper().Trim() && x.Warehouse == item.Warehouse && x.MasterID == MasterID))
                        {
                            bool Warning;

                            //Compare the dates to highlight
                            if (item.LastActionDate > LatestDateOfPeriod)
                            {
                                Warning = true;
                            }
                            else
                            {
                                Warning = false;
                            }

                            //add to the new NOT COUNTED table
                            StocktakeNotCounted aNC = new StocktakeNotCounted
                            {
                                STPeriodID = StocktakePeriodID,
                                MasterID = MasterID,
                                PartNumber = item.PartNumber,
                                Barcode = item.Barcode,
                                Description = item.Description,
                                OnHandQty = (int)item.OnHandQty,
                                StandardCost = item.StandardCost,
                                LastReceivedCost = item.LastReceivedCost,
                                TotalCost = item.LastReceivedCost * item.OnHandQty,
                                TotalCostCons = item.LastReceivedCost * item.ConsOnHandQty,
                                Warehouse = item.Warehouse,
                                InvGroup = item.InvGroup,
                                InvType = item.InvType,
                                InvBrand = item.InvBrand,
                                IsSerialItem = false,
                                SerialNumber = "",
                                SerialStatus = "",
                                ConsOnHandQty = (int)item.ConsOnHandQty,
                                IsAlias = item.IsAlias,
                                Colour = item.Colour,
                                Size = item.Size,
                                AliasItemcode = item.AliasItemcode,
                                SetToZero = false,
                                CSheetFinalized = CSheetFinalized,
                                LastActionDate = item.LastActionDate,
                                Warning = Warning,
                            };
                            wrk.StocktakeNotCounteds.InsertOnSubmit(aNC);
                            // Submitted at once so that the next warehouse row of the same part
                            // finds this row in the duplicate check above.
                            wrk.SubmitChanges();

                        }//end if - check if part number is in the NOT COUNTED table
                    }//end if - check if part number was part of the counting
                }
                else if (item.IsSerialItem && string.Compare(SFirearmItemGroup, item.InvGroup, StringComparison.Ordinal) == 0)
                {
                    //it is a serial item - during the stock take creation, the serial items were processed
                    tempFAList = new List<clsFA.AvailableFirearm>();
                    // Each firearm returned is checked on its own serial number, so one part can
                    // produce several rows, one per uncounted serial.
                    tempFAList = clsFA.GetAvailableFirearmsNOTDispatchedNotCounted(item.PartNumber, "*", "*", "*");

                    double IWOnHandQty = item.OnHandQty;
                    double IWConsOnHandQty = item.ConsOnHandQty;
                    int CountByFireArm = 0;

                    if (tempFAList.Count > 0)
                    {
                        //get the available serials which are not on the count
                        foreach (clsFA.AvailableFirearm FAitem in tempFAList)
                        {
                            //check if already counted
                            if (!wrk.StockTakes.Any(x => x.PartNumber.ToUpper().Trim() == item.PartNumber.ToUpper().Trim() && x.SerialNumber.ToUpper().Trim() == FAitem.SerialNumber.ToUpper().Trim() && x.STPeriodID == StocktakePeriodID))
                            {
                                // Serials with status INVOICE are never listed.
                                if (FAitem.Status != "INVOICE")
                                {
                                    //check if the part number was added to the 'NOT COUNTED'
                                    if (!wrk.StocktakeNotCounteds.Any(x => x.PartNumber.ToUpper().Trim() == item.PartNumber.ToUpper().Trim() && x.SerialNumber.ToUpper().Trim() == FAitem.SerialNumber.ToUpper().Trim() && x.MasterID == MasterID && x.SerialStatus != "INVOICE"))
                                    {
                                        bool Warning;

                                        //Compare the dates to highlight
                                        if (item.LastActionDate > LatestDateOfPeriod)
                                        {
                                            Warning = true;
                                        }
                                        else
                                        {
                                            Warning = false;
                                        }

                                        //add to the new NOT COUNTED table
                                        StocktakeNotCounted aNC = new StocktakeNotCounted
                                        {
                                            STPeriodID = StocktakePeriodID,
                                            MasterID = MasterID,
                                            PartNumber = item.PartNumber,
                                            Barcode = item.Barcode,
                                            Description = item.Description,
                                            OnHandQty = (FAitem.Status == "NONE" | FAitem.Status == "GRV" | FAitem.Status == "ETR" | FAitem.Status == "OPENINVOICE") ? 1 : 0,
                                            StandardCost = item.StandardCost,
                                            LastReceivedCost = item.LastReceivedCost,
                                            TotalCost = IsInStockSerialStatus(FAitem.Status) ? item.LastReceivedCost : 0,
                                            Warehouse = item.Warehouse,
                                            InvGroup = item.InvGroup,
                                            InvType = item.InvType,
                                            InvBrand = item.InvBrand,
                                            IsSerialItem = item.IsSerialItem,
                                            SerialNumber = FAitem.SerialNumber,
                                            SerialStatus = FAitem.Status,
                                            ConsOnHandQty = (int)item.ConsOnHandQty,
                                            IsAlias = item.IsAlias,
                                            Colour = item.Colour,
                                            Size = item.Size,
                                            AliasItemcode = item.AliasItemcode,
                                            SetToZero = false,
                                            CSheetFinalized = CSheetFinalized,
                                            LastActionDate = item.LastActionDate,
                                            Warning = Warning,
                                        };
                                        wrk.StocktakeNotCounteds.InsertOnSubmit(aNC);
                                        wrk.SubmitChanges();

                                        // Tallies the serial rows written for this item.
                                        CountByFireArm++;

                                    }//end if - check if part number is in the NOT COUNTED table

                                }//status != 'INVOICE'
                            }//check if in the Stock Take - already counted
                        }//each FA in loop
                    }
                    else      //there are no firearms for the Inventory Item - because they have been dispatched
                    {
                        // When the firearm lookup returns nothing, the item is handed on with the
                        // period, the master and the latest count date.
                        AddNotCountedNoStockSerialItem(item, StocktakePeriodID, MasterID, LatestDateOfPeriod);
                    }

                }
                else if (item.IsAlias)
                {
                    // Items flagged by lot size are listed per alias barcode, using each alias's
                    // own quantities, cost, colour and size.
                    tempAliasList = new List<InventoryAlia>();

                    using (MelvinixDataContext dcAlias = new MelvinixDataContext())
                    {
                        // Only aliases of this part with stock, positive or negative, are read. An
                        // alias with both quantities at zero is never listed and does not stop the
                        // fallback below.
                        tempAliasList = dcAlias.InventoryAlias.Where(x => x.Itemcode.ToUpper().Trim() == item.PartNumber.ToUpper().Trim() && (x.OnHandQty != 0.0 || x.ConsOnHandQty != 0.0)).ToList();
                        bool CountByAlias = false;

                        // CountByAlias becomes true when any alias of the item is written, already
                        // listed, or counted. In any of these cases the parent item is not listed
                        // as well.
                        foreach (InventoryAlia Aitem in tempAliasList)
                        {
                            // Warning is worked out per alias from the alias's own sale and
                            // receipt dates, not the parent's.
                            DateTime aLastActionDate = GetLatestDate(Aitem.LastSellingDate, Aitem.LastReceivedDate).Value;
                            bool Warning;

                            //Compare the dates to highlight
                            if (aLastActionDate > LatestDateOfPeriod)
                            {
                                Warning = true;
                            }
                            else
                            {
                                Warning = false;
                            }

                            // The checks do not include the warehouse. After the first warehouse
                            // link of an alias is written, its other links find that row and only
                            // set CountByAlias, so each alias barcode gets one row carrying the
                            // first warehouse.
                            foreach (InventoryAliasWarehouse aWH in Aitem.InventoryAliasWarehouses)
                            {
                                //check if there is an alias for the particular barcode was counted
                                if (!wrk.StockTakes.Any(x => x.PartNumber.ToUpper().Trim() == Aitem.Itemcode.ToUpper().Trim() && x.AliasItemcode == Aitem.Alias.ToUpper().Trim() && x.Barcode.ToUpper().Trim() == Aitem.AliasBarcode.ToUpper().Trim() && x.STPeriodID == StocktakePeriodID))
                                {
                                    //check if the barcode was added to the 'NOT COUNTED'
                                    if (!wrk.StocktakeNotCounteds.Any(x => x.PartNumber.ToUpper().Trim() == Aitem.Itemcode.ToUpper().Trim() && x.AliasItemcode == Aitem.Alias.ToUpper().Trim() && x.Barcode.ToUpper().Trim() == Aitem.AliasBarcode.ToUpper().Trim() && x.MasterID == MasterID))
                                    {
                                        // Accepts any non-zero quantity, including negative stock;
                                        // for example, OnHandQty -2 and ConsOnHandQty 0 passes.
                                        if (Aitem.OnHandQty > 0 || Aitem.ConsOnHandQty > 0 || Aitem.OnHandQty < 0 || Aitem.ConsOnHandQty < 0)   //ignore if zero (to avoid adding the OH=0)
                                        {
                                            //add to the new NOT COUNTED table
                                            StocktakeNotCounted aNC = new StocktakeNotCounted
                                            {
                                                STPeriodID = StocktakePeriodID,
                                                MasterID = MasterID,
                                                PartNumber = item.PartNumber,
                                                Barcode = Aitem.AliasBarcode,
                                                Description = item.Description,
                                                OnHandQty = (int)Aitem.OnHandQty,
                                                StandardCost = Aitem.AltCost,
                                                LastReceivedCost = Aitem.AltCost,
                                                TotalCost = Aitem.AltCost * Aitem.OnHandQty,
                                                TotalCostCons = Aitem.AltCost * Aitem.ConsOnHandQty,
                                                Warehouse = aWH.WareHouse,
                                                InvGroup = item.InvGroup,
                                                InvType = item.InvType,
                                                InvBrand = item.InvBrand,
                                                IsSerialItem = false,
                                                SerialNumber = "",
                                                SerialStatus = "",
                                                ConsOnHandQty = (int)Aitem.ConsOnHandQty,
                                                IsAlias = item.IsAlias,
                                                Colour = Aitem.Colour,
                                                Size = Aitem.Size,
                                                AliasItemcode = Aitem.Alias,
                                                SetToZero = false,
                                                CSheetFinalized = CSheetFinalized,
                                                LastActionDate = aLastActionDate,
                                                Warning = Warning,
                                            };
                                            wrk.StocktakeNotCounteds.InsertOnSubmit(aNC);
                                            wrk.SubmitChanges();

                                            CountByAlias = true;

                                        }
                                    }//check if the barcode is in the 'NOT COUNTED' table
                                    else
                                    {
                                        // An alias already listed, including one kept with
                                        // SetToZero, still counts as handled for the item.
                                        CountByAlias = true;
                                    }

                                }  //check if the barcode was counted
                                else
                                {
                                    CountByAlias = true;
                                }

                            }  //end for each WH item

                        }  //end for each alias

                        // Fallback for a lot-size item with no alias stock or no warehouse links:
                        // the parent item is listed with its own figures. This is the only place
                        // where a lot-size item gets a row of its own.
                        if (CountByAlias == false)
                        {
                            // Uses the quantities of the current warehouse row; for example, 0 on
                            // hand and 3 on consignment still qualifies. There is no counted or
                            // duplicate check here, so an item with several warehouse rows gets
                            // one fallback row per warehouse.
                            if (item.ConsOnHandQty != 0 || item.OnHandQty != 0)
                            {
                                bool Warning;

                                //Compare the dates to highlight
                                if (item.LastActionDate > LatestDateOfPeriod)
                                {
                                    Warning = true;
                                }
                                else
                                {
                                    Warning = false;
                                }

                                //add to the new NOT COUNTED table
                                StocktakeNotCounted aNC = new StocktakeNotCounted
                                {
                                    STPeriodID = StocktakePeriodID,
                                    MasterID = MasterID,
                                    PartNumber = item.PartNumber,
                                    Barcode = item.Barcode,
                                    Description = item.Description,
                                    OnHandQty = (int)item.OnHandQty,
                                    StandardCost = item.StandardCost,
                                    LastReceivedCost = item.LastReceivedCost,
                                    TotalCost = item.LastReceivedCost * item.OnHandQty,
                                    TotalCostCons = item.LastReceivedCost * item.ConsOnHandQty,
                                    Warehouse = item.Warehouse,
                                    InvGroup = item.InvGroup,
                                    InvType = item.InvType,
                                    InvBrand = item.InvBrand,
                                    IsSerialItem = false,
                                    SerialNumber = "",
                                    SerialStatus = "",
                                    ConsOnHandQty = (int)item.ConsOnHandQty,
                                    IsAlias = item.IsAlias,
                                    Colour = item.Colour,
                                    Size = item.Size,
                                    AliasItemcode = item.AliasItemcode,
                                    SetToZero = false,
                                    CSheetFinalized = CSheetFinalized,
                                    LastActionDate = item.LastActionDate,
                                    Warning = Warning,
                                };
                                wrk.StocktakeNotCounteds.InsertOnSubmit(aNC);
                                // Submitted at once, as on the other paths, before the next item
                                // opens its own context.
                                wrk.SubmitChanges();

                            }

                        }

                    }  //end of using -- reading the aliastems

                }
                }
            }

        }

        #endregion

    }
}
