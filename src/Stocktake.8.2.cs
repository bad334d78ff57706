/*
 * Builds the list of stock that was not counted for one stocktake master and stores it in
 * StocktakeNotCounted. It reads the master's G, T and B flags and deletes that master's earlier
 * rows that are not set to zero. It then loads every stocked inventory-warehouse pair and skips
 * any whose group, type or brand is covered by a StocktakePeriod row of the master. Each remaining
 * pair goes down one of three paths: plain items, serial items in the firearms inventory group, or
 * alias items. Every insert is submitted at once, so the duplicate checks on later pairs, which
 * query the database, see the rows written before them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraEditors;
using System.Drawing;
using DevExpress.Utils;
using MelvinixDataLib;
using MelvinixLabel;
using MelvinixFAC;
using MelvinixAccount;
using melvinix;
using DevExpress.XtraReports.UI;
using MelvinixCore;

namespace QuateLin
{
    public static partial class Stocktake
    {
        #region Uncounted Stock Creation

        /// <summary>
        /// Takes the master whose uncounted stock is rebuilt. If no StocktakePeriodMaster has this
        /// ID, FirstOrDefault returns null and reading stMaster.G throws a NullReferenceException,
        /// which the catch block rethrows.
        /// </summary>
        public static void ProcessNotCountedStocktakeMaster(int MasterID)
        {
            // Each entry is one inventory item paired with one warehouse, so an item stocked in
            // two warehouses gives two entries.
            List<TempStockItem> ListofInventoryItems = new List<TempStockItem>();
            List<InventoryAlia> ListofInventoryAlias = new List<InventoryAlia>();
            List<MelvinixFAC.clsFA.AvailableFirearm> ListofFirearms = new List<MelvinixFAC.clsFA.AvailableFirearm>();

            // Fetched once before the loop and compared ordinally, so it is case-sensitive,
            // against each serial item's InvGroup to decide whether the firearms path applies.
            string FirearmsInvGroup = MelvinixDataLib.FirearmsDL.GetFirearmsInventoryGroup();

            // These copy the master's G, T and B flags. Each one that is true adds a matching
            // condition on group, type or brand to the per-item StocktakePeriod filter.
            bool IsInvGroup = false;
            bool IsInvType = false;
            bool IsBrand = false;

            try
            {
                STDataContext stDatacontext = new STDataContext();

                StocktakePeriodMaster stMaster = new StocktakePeriodMaster();
                // This context is used only to read the master and run the delete. Per-item work
                // uses its own short-lived contexts.
                stMaster = stDatacontext.StocktakePeriodMasters.Where(x => x.MasterID == MasterID).FirstOrDefault();

                IsInvGroup = stMaster.G;
                IsInvType = stMaster.T;
                IsBrand = stMaster.B;

                // Only rows with SetToZero = 0 are removed. Rows already set to zero survive, and
                // the duplicate checks below then stop them from being inserted a second time. The
                // {0} and {1} placeholders are passed as command parameters, not pasted into the
                // SQL text.
                stDatacontext.ExecuteCommand("DELETE FROM StocktakeNotCounted WHERE STPeriodID = {0} AND SetToZero = 0 AND MasterID = {1} ", 41901000, stMaster.MasterID);

                //Refresh object
                stMaster = stDatacontext.StocktakePeriodMasters.Where(x => x.MasterID == MasterID).FirstOrDefault();
                // The master is read again after the delete, and the flags are taken from this
                // fresh copy.
                IsInvGroup = stMaster.G;
                IsInvType = stMaster.T;
                IsBrand = stMaster.B;

                using (MelvinixDataContext melvinixDataContext = new MelvinixDataContext())
                {
                    // A pair is kept when the inventory row is neither a non-stock nor a labour
                    // item and has non-zero on-hand or consignment quantity at item level. The
                    // quantities selected are the warehouse's own, so a warehouse holding zero can
                    // still appear when the item's totals are non-zero.
                    var varItems =
                        (from Inv in melvinixDataContext.Inventories
                         join InvWH in melvinixDataContext.InventoryWarehouses on Inv.PartNumber equals InvWH.PartNumber
                         where Inv.NonStockItem == false
                         && Inv.LabourItem == false
                         && (Inv.OnHandQty != 0 || Inv.ConsOHQty != 0)
                         select new
                         {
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
                             Inv.LastActionDate,
                         });

                    // Maps each pair into a TempStockItem. Branch, colour, size and alias code are
                    // filled with "NA", and IsAlias is taken from LotSize.
                    ListofInventoryItems = varItems.Select(Item => new TempStockItem
                    {
                        PartNumber = Item.PartNumber,
                        Barcode = Item.Barcode,
                        Description = Item.Description,
                        OnHandQty = (double)Item.OnHandQty,
                        StandardCost = (double)Item.UnitPrice,
                        LastReceivedCost = (double)Item.LastReceivedCost,
                        Warehouse = Item.WareHouse,
                        InvGroup = Item.InventoryGroup,
                        InvType = Item.InventoryType,
                        InvBrand = Item.InventoryCategory,
                        ConsOnHandQty = (double)Item.ConsOHQty,
                        BranchCode = "NA",
                        IsAlias = (bool)Item.LotSize,
                        Colour = "NA",
                        Size = "NA",
                        AliasItemcode = "NA",
                        Discontinued = (bool)Item.Discontinued,
                        IsSerialItem = (bool)Item.Serialised,
                        LastActionDate = Item.LastActionDate,
                    }).ToList();

                }

                // Loops over the pairs in query order. The exclusion check and all inserts for one
                // pair finish before the next pair starts.
                foreach (TempStockItem item in ListofInventoryItems)
                {
                    // A new context is opened for each pair and disposed at the end of that pair's
                    // work.
                    using (STDataContext stDbContext = new STDataContext())
                    {
                        // The filter starts as always-true, and each enabled flag ANDs in a
                        // case-insensitive match on that field. For example, with G true and T and
                        // B false, an item in group "tools" matches a period row whose InvGroup is
                        // "TOOLS" and whose MasterID is this master.
                        var predicate = PredicateBuilder.True<StocktakePeriod>();

                        if (IsInvGroup)
                        {
                            predicate = predicate.And(I => I.InvGroup.ToUpper() == item.InvGroup.ToUpper());
                        }
                        if (IsInvType)
                        {
                            predicate = predicate.And(I => I.InvType.ToUpper() == item.InvType.ToUpper());
                        }
                        if (IsBrand)
                        {
                            predicate = predicate.And(I => I.InvBrand.ToUpper() == item.InvBrand.ToUpper());
                        }
                        // The master condition is always added. With no flags set, any period row
                        // of the master matches, and every pair is skipped.
                        predicate = predicate.And(I => I.MasterID == MasterID);

                        List<StocktakePeriod> ListStocktakePeriod = new List<StocktakePeriod>();
                        // The finished filter is translated to SQL and run once per pair.
                        ListStocktakePeriod = stDbContext.StocktakePeriods.Where(predicate).ToList();

                        // Only pairs with no matching period row go on. A serial item outside the
                        // firearms group that is not an alias falls through all three branches and
                        // adds nothing.
                        if (ListStocktakePeriod.Count <= 0)
                        {
                            // Plain path: one row per part and warehouse, written only if the part
                            // has no StockTake row for the master's period. The part-number and
                            // period matches ignore case and surrounding spaces.
                            if (!item.IsSerialItem && !item.IsAlias)
                            {
                                //not counted
                                if (stDbContext.StockTakes.Any(x => x.PartNumber.ToUpper().Trim() == item.PartNumber.ToUpper().Trim() && x.StockTakePeriod.ToUpper().Trim() == stMaster.Period.ToUpper().Trim()) == false)
                                {
                                    // The existing-row check here includes the warehouse, so the
                                    // same part can get one row per warehouse.
                                    if (stDbContext.StocktakeNotCounteds.Any(x => x.PartNumber.ToUpper().Trim() == item.PartNumber.ToUpper().Trim() && x.Warehouse == item.Warehouse && x.MasterID == MasterID) == false)
                                    {
                                        StocktakeNotCounted newStockRecord = new StocktakeNotCounted();

                                        // Every insert in this method uses this same fixed
                                        // STPeriodID together with the master ID.
                                        newStockRecord.STPeriodID = 41901000;
                                        newStockRecord.MasterID = MasterID;
                                        newStockRecord.PartNumber = item.PartNumber;
                                        newStockRecord.Barcode = item.Barcode;
                                        newStockRecord.Description = item.Description;
                                        // The quantity is truncated toward zero on the cast, so
                                        // 2.7 is stored as 2. TotalCost uses the untruncated
                                        // value: a cost of 10.5 times 3 gives 31.5.
                                        newStockRecord.OnHandQty = (int)item.OnHandQty;
                                        newStockRecord.StandardCost = item.StandardCost;
                                        newStockRecord.LastReceivedCost = item.LastReceivedCost;
                                        newStockRecord.TotalCost = (item.LastReceivedCost) * item.OnHandQty;
                                        newStockRecord.TotalCostCons = (item.LastReceivedCost) * item.ConsOnHandQty;
                                        newStockRecord.Warehouse = item.Warehouse;
                                        newStockRecord.InvGroup = item.InvGroup;
                                        newStockRecord.InvType = item.InvType;
                                        newStockRecord.InvBrand = item.InvBrand;
                                        newStockRecord.IsSerialItem = false;
                                        newStockRecord.SerialNumber = "";
                                        newStockRecord.SerialStatus = "";

                                        newStockRecord.ConsOnHandQty = (int)item.ConsOnHandQty;
                                        newStockRecord.IsAlias = item.IsAlias;
                                        newStockRecord.Colour = item.Colour;
                                        newStockRecord.Size = item.Size;
                                        newStockRecord.AliasItemcode = item.AliasItemcode;
                                        newStockRecord.SetToZero = false;
                                        newStockRecord.CSheetFinalized = false;
                                        newStockRecord.LastActionDate = item.LastActionDate;
                                        // Rows from the plain path and the alias path are written
                                        // with Warning true.
                                        newStockRecord.Warning = true;

                                        // Submitting right away means a later pair for the same
                                        // part and warehouse finds this row in its existence
                                        // check.
                                        stDbContext.StocktakeNotCounteds.InsertOnSubmit(newStockRecord);
                                        stDbContext.SubmitChanges();

                                    }
                                }
                            }
                            else if (item.IsSerialItem && string.Compare(FirearmsInvGroup, item.InvGroup, StringComparison.Ordinal) == 0)
                            {
                                //Loop through Firearms and return these !!!
                                ListofFirearms = new List<MelvinixFAC.clsFA.AvailableFirearm>();
                                // Gets the available firearms for the part, passing "*" for the
                                // other three arguments. Each firearm that comes back is handled
                                // on its own.
                                ListofFirearms = MelvinixFAC.clsFA.GetAvailableFirearmsNOTDispatchedNotCounted(item.PartNumber, "*", "*", "*");

                                foreach (MelvinixFAC.clsFA.AvailableFirearm FAitem in ListofFirearms)
                                {
                                    // A firearm counts as counted when a StockTake row matches its
                                    // part, serial number and period.
                                    if (stDbContext.StockTakes.Any(x => x.PartNumber.ToUpper().Trim() == item.PartNumber.ToUpper().Trim()
                                    && x.SerialNumber.ToUpper().Trim() == FAitem.SerialNumber.ToUpper().Trim()
                                    && x.StockTakePeriod.ToUpper().Trim() == stMaster.Period.ToUpper().Trim()) == false)
                                    {

                                        // This existing-row check matches part, serial and master
                                        // but not warehouse. Once a serial has a row, further
                                        // warehouse pairs of the same part add no row for that
                                        // serial.
                                        if (stDbContext.StocktakeNotCounteds.Any(x => x.PartNumber.ToUpper().Trim() == item.PartNumber.ToUpper().Trim()
                                        && x.SerialNumber.ToUpper().Trim() == FAitem.SerialNumber.ToUpper().Trim()
                                        && x.MasterID == MasterID) == false)
                                        {
                                            StocktakeNotCounted newStockRecord = new StocktakeNotCounted();

                                            newStockRecord.STPeriodID = 41901000;
                                            newStockRecord.MasterID = MasterID;
                                            newStockRecord.PartNumber = item.PartNumber;
                                            newStockRecord.Barcode = item.Barcode;
                                            newStockRecord.Description = item.Description;
                                            // A serial is given a quantity of 1 only for the
                                            // statuses NONE, GRV, ETR and OPENINVOICE, matched
                                            // exactly and case-sensitively. Any other status gives
                                            // 0.
                                            newStockRecord.OnHandQty = FAitem.Status == "NONE"
                                                || FAitem.Status == "GRV"
                                                || FAitem.Status == "ETR"
                                                || FAitem.Status == "OPENINVOICE" ? 1 : 0;
                                            newStockRecord.StandardCost = item.StandardCost;
                                            newStockRecord.LastReceivedCost = item.LastReceivedCost;
                                            // Because the quantity is 0 or 1, the total cost is
                                            // either 0 or one unit's last received cost.
                                            newStockRecord.TotalCost = newStockRecord.OnHandQty == 0 ? 0 : (item.LastReceivedCost);
                                            newStockRecord.Warehouse = item.Warehouse;
                                            newStockRecord.InvGroup = item.InvGroup;
                                            newStockRecord.InvType = item.InvType;
                                            newStockRecord.InvBrand = item.InvBrand;
                                            newStockRecord.IsSerialItem = item.IsSerialItem;
                                            newStockRecord.SerialNumber = FAitem.SerialNumber;
                                            newStockRecord.SerialStatus = FAitem.Status;
                                            newStockRecord.ConsOnHandQty = (int)item.ConsOnHandQty;
                                            newStockRecord.IsAlias = item.IsAlias;
                                            newStockRecord.Colour = item.Colour;
                                            newStockRecord.Size = item.Size;
                                            newStockRecord.AliasItemcode = item.AliasItemcode;
                                            newStockRecord.SetToZero = false;
                                            newStockRecord.CSheetFinalized = false;
                                            newStockRecord.LastActionDate = item.LastActionDate;
                                            // Rows for firearm serials are written with Warning
                                            // false.
                                            newStockRecord.Warning = false;

                                            stDbContext.StocktakeNotCounteds.InsertOnSubmit(newStockRecord);
                                            stDbContext.SubmitChanges();

                                        }
                                    }

                                }


                            }
                            else if (item.IsAlias)
                            {

                                //Check Aliases Table Alias,Aliasbarcode and Itemcode
                                ListofInventoryAlias = new List<InventoryAlia>();

                                using (MelvinixDataContext melvinixDataContext = new MelvinixDataContext())
                                {
                                    // Loads the part's aliases where either alias quantity is
                                    // non-zero, matching the item code without regard to case or
                                    // surrounding spaces. The query runs again for each warehouse
                                    // pair of the same item.
                                    ListofInventoryAlias = melvinixDataContext.InventoryAlias
                                        .Where(x => x.Itemcode.ToUpper().Trim() == item.PartNumber.ToUpper().Trim()
                                        && (x.OnHandQty != 0 || x.ConsOnHandQty != 0)).ToList();

                                    // Set to true once any alias of this item either gets a row or
                                    // is found already counted or already listed. It decides
                                    // whether the item-level fallback row below is written.
                                    Boolean AliasCount = false;

                                    foreach (InventoryAlia Aitem in ListofInventoryAlias)
                                    {
                                        // Each warehouse linked to the alias is visited. An alias
                                        // with no warehouse rows adds nothing and leaves
                                        // AliasCount unchanged.
                                        foreach (InventoryAliasWarehouse wh in Aitem.InventoryAliasWarehouses)
                                        {
                                            // An alias counts as counted when a StockTake row
                                            // matches its alias code, alias barcode and the
                                            // period.
                                            if (stDbContext.StockTakes.Any(x => x.PartNumber.ToUpper().Trim() == Aitem.Alias.ToUpper().Trim()
                                                    && x.Barcode.ToUpper().Trim() == Aitem.AliasBarcode.ToUpper().Trim()
                                                    && x.StockTakePeriod.ToUpper().Trim() == stMaster.Period.ToUpper().Trim()) == false)
                                            {
                                                // This existing-row check has no warehouse
                                                // condition. After the first warehouse of an alias
                                                // inserts and submits a row, later warehouses of
                                                // that alias take the else branch, so each alias
                                                // gets at most one row per master.
                                                if (stDbContext.StocktakeNotCounteds.Any(x => x.AliasItemcode.ToUpper().Trim() == Aitem.Alias.ToUpper().Trim() &&
                                                x.Barcode.ToUpper().Trim() == Aitem.AliasBarcode.ToUpper().Trim() &&
                                                x.MasterID == MasterID) == false)
                                                {
                                                    // This is the same as either alias quantity being
                                                    // non-zero, which is also the condition the alias
                                                    // query filters on.
                                                    if (Aitem.OnHandQty > 0 || Aitem.ConsOnHandQty > 0 || Aitem.OnHandQty < 0 || Aitem.ConsOnHandQty < 0)
                                                    {
                                                        StocktakeNotCounted newStockRecord = new StocktakeNotCounted();

                                                        newStockRecord.STPeriodID = 41901000;
                                                        newStockRecord.MasterID = MasterID;
                                                        newStockRecord.PartNumber = item.PartNumber;
                                                        newStockRecord.Barcode = Aitem.AliasBarcode;
                                                        newStockRecord.Description = item.Description;
                                                        // Quantities and costs come from the alias row
                                                        // itself, not from the visited warehouse. The
                                                        // warehouse supplies only the Warehouse field.
                                                        newStockRecord.OnHandQty = (int)Aitem.OnHandQty;
                                                        // The alias's AltCost fills both cost fields, so
                                                        // TotalCost is AltCost times the alias on-hand
                                                        // quantity: 4.0 times 5 gives 20.
                                                        newStockRecord.StandardCost = Aitem.AltCost;
                                                        newStockRecord.LastReceivedCost = Aitem.AltCost;
                                                        newStockRecord.TotalCost = (Aitem.AltCost) * Aitem.OnHandQty;
                                                        newStockRecord.TotalCostCons = (Aitem.AltCost) * Aitem.ConsOnHandQty;
                                                        newStockRecord.Warehouse = wh.WareHouse;
                                                        newStockRecord.InvGroup = item.InvGroup;
                                                        newStockRecord.InvType = item.InvType;
                                                        newStockRecord.InvBrand = item.InvBrand;
                                                        newStockRecord.IsSerialItem = false;
                                                        newStockRecord.SerialNumber = "";
                                                        newStockRecord.SerialStatus = "";
                                                        newStockRecord.ConsOnHandQty = (int)Aitem.ConsOnHandQty;
                                                        newStockRecord.IsAlias = item.IsAlias;
                                                        newStockRecord.Colour = Aitem.Colour;
                                                        newStockRecord.Size = Aitem.Size;
                                                        // AliasItemcode stores the alias code. The duplicate
                                                        // check above matches on this field.
                                                        newStockRecord.AliasItemcode = Aitem.Alias;
                                                        newStockRecord.SetToZero = false;
                                                        newStockRecord.CSheetFinalized = false;
                                                        newStockRecord.LastActionDate = item.LastActionDate;
                                                        newStockRecord.Warning = true;

                                                        stDbContext.StocktakeNotCounteds.InsertOnSubmit(newStockRecord);
                                                        stDbContext.SubmitChanges();
                                                        AliasCount = true;
                                                    }
                                                }
                                                else
                                                {
                                                    // If the alias is already listed for this master, it
                                                    // still counts as found, so the item-level fallback
                                                    // is not written.
                                                    AliasCount = true;
                                                }

                                            }
                                            else
                                            {
                                                // If the alias was already counted this period, that
                                                // also blocks the fallback.
                                                AliasCount = true;
                                            }
                                        }

                                    }


                                    //Check if finally no alias records found then create a itemcode record
                                    if (AliasCount == false && (item.ConsOnHandQty != 0 || item.OnHandQty != 0))
                                    {
                                        // Fallback path: the item has aliases, but none were
                                        // found, counted or listed, and its own warehouse
                                        // quantities are not both zero. Unlike the other paths,
                                        // there is no existing-row check here, so each warehouse
                                        // pair that reaches this point adds its own row.
                                        bool Warning = false;
                                        StocktakeNotCounted newStockRecord = new StocktakeNotCounted();

                                        newStockRecord.STPeriodID = 41901000;
                                        newStockRecord.MasterID = MasterID;
                                        newStockRecord.PartNumber = item.PartNumber;
                                        newStockRecord.Barcode = item.Barcode;
                                        newStockRecord.Description = item.Description;
                                        newStockRecord.OnHandQty = (int)item.OnHandQty;
                                        newStockRecord.StandardCost = item.StandardCost;
                                        newStockRecord.LastReceivedCost = item.LastReceivedCost;
                                        newStockRecord.TotalCost = (item.LastReceivedCost) * item.OnHandQty;
                                        newStockRecord.TotalCostCons = (item.LastReceivedCost) * item.ConsOnHandQty;
                                        newStockRecord.Warehouse = item.Warehouse;
                                        newStockRecord.InvGroup = item.InvGroup;
                                        newStockRecord.InvType = item.InvType;
                                        newStockRecord.InvBrand = item.InvBrand;
                                        newStockRecord.IsSerialItem = false;
                                        newStockRecord.SerialNumber = "";
                                        newStockRecord.SerialStatus = "";
                                        newStockRecord.ConsOnHandQty = (int)item.ConsOnHandQty;
                                        newStockRecord.IsAlias = item.IsAlias;
                                        newStockRecord.Colour = item.Colour;
                                        newStockRecord.Size = item.Size;
                                        newStockRecord.AliasItemcode = item.AliasItemcode;
                                        newStockRecord.SetToZero = false;
                                        newStockRecord.CSheetFinalized = false;
                                        newStockRecord.LastActionDate = item.LastActionDate;
                                        // Fallback rows are written with Warning false, unlike
                                        // plain and alias rows.
                                        newStockRecord.Warning = Warning;

                                        stDbContext.StocktakeNotCounteds.InsertOnSubmit(newStockRecord);
                                        stDbContext.SubmitChanges();

                                    }


                                }




                            }
                        }
                    }
                }


            }
            catch (Exception)
            {
                // A bare throw rethrows the exception with its stack trace intact. Rows inserted
                // before the failure stay, because each one was already submitted.
                throw;
            }

        }

        #endregion

    }
}
