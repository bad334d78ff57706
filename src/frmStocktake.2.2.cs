/*
 * Records stocktake scans against a count sheet and keeps the count-sheet totals and filters in
 * step. A scanned line is matched to a StockTake row by part number or serial number and
 * warehouse. The row's count, consignment and variance fields are then updated, the row is saved
 * through the data context STDB and focused in the grid, and totals are recomputed. Filter
 * controls store their selections in form fields and call LoadInvList, which binds either a
 * filtered database query (FilteredST) or the full list ST to bsStockTake. IsFiltered, set there,
 * decides which list later totals use and whether the period record is written back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Media;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using System.Linq.Dynamic;
using FeroxData;
using ferox;
using FeroxCore;
using FeroxLabel;
using FeroxDataLib;
using FeroxDataLib.InventoryDLLINQ;

using DAL;

namespace QuateLin
{
    public partial class frmStocktake : XtraForm
    {
        #region Private Methods
        /// <summary>
        /// Applies one scanned line to its count-sheet row. The change depends on whether the item
        /// is serialized, whether it has consignment stock, and the auto/manual mode in AM.
        /// Unmatched items may be added after prompts, and the method then calls itself again with
        /// the same line. Only a matched row reaches the final block that stamps, saves and
        /// refreshes.
        /// </summary>
        private void AddCounted(ItemScannedLine Line)
        {
           // NotFound marks the not-on-sheet path so the save block at the end is skipped; the
           // recursive call after adding an item does its own saving.
           bool NotFound = false;
           if (!Line.IsSerialItem)
           {
               StockTake FoundLine = new StockTake();
               int idx = 0;
               
               // When the selected warehouse equals the scan's warehouse, only an exact warehouse
               // match is searched and there is no any-warehouse fallback. Comparisons ignore case
               // and surrounding spaces.
               if (cmbWareHouse.SelectedItem.ToString().ToUpper().Trim() == Line.ItemWarehouse.ToUpper().Trim())
               {
                   // Alias scans match on AliasItemCode rather than ItemCode.
                   if (Line.IsAlias)
                   {
                       FoundLine = bsStockTake.List.OfType<StockTake>().ToList().Find(f => f.PartNumber.ToUpper() == Line.AliasItemCode.ToUpper() && f.Warehouse.ToUpper().Trim() == Line.ItemWarehouse.ToUpper().Trim());
                   }
                   else
                   {
                       FoundLine = bsStockTake.List.OfType<StockTake>().ToList().Find(f => f.PartNumber.ToUpper() == Line.ItemCode.ToUpper() && f.Warehouse.ToUpper().Trim() == Line.ItemWarehouse.ToUpper().Trim());
                   }
               }
               else
               {
                   // The scan's warehouse differs from the selected one, so the selected warehouse
                   // is tried first.
                   if (Line.IsAlias)
                   {
                       FoundLine = bsStockTake.List.OfType<StockTake>().ToList().Find(f => f.PartNumber.ToUpper() == Line.AliasItemCode.ToUpper() && f.Warehouse.ToUpper().Trim() == cmbWareHouse.SelectedItem.ToString().ToUpper().Trim());
                   }
                   else
                   {
                       FoundLine = bsStockTake.List.OfType<StockTake>().ToList().Find(f => f.PartNumber.ToUpper() == Line.ItemCode.ToUpper() && f.Warehouse.ToUpper().Trim() == cmbWareHouse.SelectedItem.ToString().ToUpper().Trim());
                   }
                   idx = bsStockTake.IndexOf(FoundLine);
                   // No row in the selected warehouse, so fall back to the first row with that
                   // part number in any warehouse. If none exists, FoundLine stays null and
                   // IndexOf below gives -1, which leads to the not-found prompts.
                   if (idx == -1)
                   {
                       if (Line.IsAlias)
                       {
                           FoundLine = bsStockTake.List.OfType<StockTake>().ToList().Find(f => f.PartNumber.ToUpper() == Line.AliasItemCode.ToUpper());
                       }
                       else
                       {
                           FoundLine = bsStockTake.List.OfType<StockTake>().ToList().Find(f => f.PartNumber.ToUpper() == Line.ItemCode.ToUpper());
                       }
                   }
               }
               idx = bsStockTake.IndexOf(FoundLine);
               if (idx > -1)
               {
                   General.soundItemAcceptance();
                   // Setting Position makes the row Current, and it is read back into the form
                   // field STLine, which the save block at the end uses.
                   bsStockTake.Position = idx;
                   STLine = new StockTake();
                   STLine = (StockTake)bsStockTake.Current;

                   // With non-zero consignment stock, scanned units fill FinalizedConsQty first
                   // until it reaches ConsOnHandQty. Any further units go to CountQty.
                   if (STLine.ConsOnHandQty != 0)
                   {
                       if (AM == AutoManual.Auto)
                       {
                           // Auto mode adds one unit per scan. Example: consignment 3, finalized 2
                           // → finalized becomes 3; the next scan finds them equal and adds 1 to
                           // CountQty.
                           if (STLine.ConsOnHandQty > 0 && STLine.FinalizedConsQty <= STLine.ConsOnHandQty - 1)
                           {
                               STLine.FinalizedConsQty += 1;
                           }
                           else
                           {
                               if (STLine.ConsOnHandQty == STLine.FinalizedConsQty)
                               {
                                   STLine.CountQty += 1;
                               }
                           }
                       }
                       else
                       {
                           // Manual mode splits the seManualAdjust value. PassVar is the smaller
                           // of the remaining consignment (ConsVariance) and the input, and
                           // FailVar is the surplus, which goes to CountQty. Example: consignment
                           // 5, finalized 3, input 4 → ConsVariance 2, PassVar 2, FailVar 2;
                           // finalized becomes 5 and CountQty rises by 2.
                           int InputQty = (int)seManualAdjust.Value;
                           int ConsVariance = (int)STLine.ConsOnHandQty.Value - (int)STLine.FinalizedConsQty;
                           int PassVar = 0;
                           int FailVar = 0;
                           if (STLine.ConsOnHandQty > 0 && STLine.FinalizedConsQty <= STLine.ConsOnHandQty - 1)
                           {
                               PassVar = ConsVariance <= InputQty ? ConsVariance : ConsVariance >= InputQty ? InputQty : 0;
                               FailVar = (ConsVariance >= InputQty) ? 0 : ConsVariance < InputQty ? (InputQty - ConsVariance) : 0;
                               STLine.FinalizedConsQty += PassVar;
                               if (FailVar > 0)
                               {
                                   STLine.CountQty += FailVar;
                               }
                           }
                           else
                           {
                               // Consignment is already fully finalized, so the whole manual
                               // quantity goes to CountQty.
                               if (STLine.ConsOnHandQty == STLine.FinalizedConsQty)
                               {
                                   STLine.CountQty += (int)seManualAdjust.Value;
                               }
                           }
                       }
                       // Variance adds the own-stock difference to the consignment shortfall.
                       // Example: CountQty 6, OnHandQty 5, 4 of 5 consignment finalized → 1 + (4 -
                       // 5) = 0.
                       STLine.Variance = STLine.CountQty - STLine.OnHandQty + (STLine.FinalizedConsQty - (int)STLine.ConsOnHandQty.Value);
                   }
                   else
                   {
                       // Without consignment every unit goes to CountQty, and the variance is
                       // CountQty minus OnHandQty.
                       if (AM == AutoManual.Auto)
                       {
                           STLine.CountQty += 1;
                       }
                       else
                       {
                           STLine.CountQty += (int)seManualAdjust.Value;
                       }
                       STLine.Variance = STLine.CountQty - STLine.OnHandQty;
                   }
               }
               else
               {
                   NotFound = true;
                   General.soundItemNotFound();
                   // Either answer leads to the same add-to-countsheet prompt. Yes only opens the
                   // inventory view for Line.ItemCode first.
                   DialogResult Result1 = XtraMessageBox.Show("The selected item is not in the countsheet!. Continue to verify the item in the inventory?", "Stocktake", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                   if (Result1 == System.Windows.Forms.DialogResult.Yes)
                   {
                       clsFormView.ViewInventory(Line.ItemCode, true);
                       DialogResult Result2 = XtraMessageBox.Show("Continue to add the item to the Countsheet?", "Stocktake", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                       if (Result2 == System.Windows.Forms.DialogResult.Yes)
                       {
                           // After adding, ST is reloaded from the database for this period,
                           // sorted by PartNumber, and rebound. AddCounted then runs again with
                           // the same line, so the new row is counted and saved by that call. If a
                           // filter is active, LoadInvList re-applies it; if the item still cannot
                           // be matched, the prompts repeat.
                           Stocktake.AddItemToCountsheet(STP.ID, Period, IsByBranch, new string[] { BranchCode }, Line.ItemCode);
                           ST = new List<StockTake>();
                           ST = STDB.StockTakes.Where(x => x.STPeriodID == STPeriodID).OrderBy(x => x.PartNumber).ToList();
                           bsStockTake.DataSource = ST;
                           gvCountSheet.RefreshData();
                           AddCounted(Line);
                           if (IsFiltered) LoadInvList(AUF, ACZV, CONS);
                       }
                   }
                   else
                   {
                       DialogResult Result2 = XtraMessageBox.Show("Continue to add the item to the Countsheet?", "Stocktake", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                       if (Result2 == System.Windows.Forms.DialogResult.Yes)
                       {
                           Stocktake.AddItemToCountsheet(STP.ID, Period, IsByBranch, new string[] { BranchCode }, Line.ItemCode);
                           ST = new List<StockTake>();
                           ST = STDB.StockTakes.Where(x => x.STPeriodID == STPeriodID).OrderBy(x => x.PartNumber).ToList();
                           bsStockTake.DataSource = ST;
                           gvCountSheet.RefreshData();
                           AddCounted(Line);
                           if (IsFiltered) LoadInvList(AUF, ACZV, CONS);
                       }
                   }
               }
           }
           else
           {
               // Serial scans match on SerialNumber instead of part number, using the same
               // selected-warehouse then any-warehouse fallback as above.
               StockTake FoundLine = new StockTake();
               int idx = 0;

               if (cmbWareHouse.SelectedItem.ToString().ToUpper().Trim() == Line.ItemWarehouse.ToUpper().Trim())
               {
                   FoundLine = bsStockTake.List.OfType<StockTake>().ToList().Find(f => f.SerialNumber.ToUpper() == Line.Serialnumber.ToUpper() && f.Warehouse.ToUpper().Trim() == Line.ItemWarehouse.ToUpper().Trim());
               }
               else
               {
                   FoundLine = bsStockTake.List.OfType<StockTake>().ToList().Find(f => f.SerialNumber.ToUpper() == Line.Serialnumber.ToUpper() && f.Warehouse.ToUpper().Trim() == cmbWareHouse.SelectedItem.ToString().ToUpper().Trim());
                   idx = bsStockTake.IndexOf(FoundLine);
                   if (idx == -1)
                   {
                       FoundLine = bsStockTake.List.OfType<StockTake>().ToList().Find(f => f.SerialNumber.ToUpper() == Line.Serialnumber.ToUpper());
                   }
               }

               idx = bsStockTake.IndexOf(FoundLine);
               if (idx > -1)
               {
                   General.soundItemAcceptance();
                   bsStockTake.Position = idx;
                   STLine = new StockTake();
                   STLine = (StockTake)bsStockTake.Current;
                   // A serial row stands for one unit. If either quantity is already 1, the scan
                   // is refused and the method returns before the save block, so nothing is
                   // stamped.
                   if (STLine.FinalizedConsQty == 1 || STLine.CountQty == 1)
                   {
                       XtraMessageBox.Show("This serial item is already counted!", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Error);
                       return;
                   }
                   // Only these serial statuses get a quantity. Rows with any other status are
                   // still stamped and saved below, with their quantities unchanged.
                   if (STLine.SerialStatus == "NONE" || STLine.SerialStatus == "GRV" || STLine.SerialStatus == "ETR" || STLine.SerialStatus == "OPENINVOICE")
                   {
                       // Consignment serials set FinalizedConsQty to 1; others set CountQty to 1.
                       // The variance is then computed with the same formulas as for non-serial
                       // rows.
                       if (STLine.ConsOnHandQty != 0)
                       {
                           STLine.FinalizedConsQty = 1;
                           STLine.Variance = STLine.CountQty - STLine.OnHandQty + (STLine.FinalizedConsQty - (int)STLine.ConsOnHandQty.Value);
                       }
                       else
                       {
                           STLine.CountQty = 1;
                           STLine.Variance = STLine.CountQty - STLine.OnHandQty;
                       }
                   }
               }
               else
               {
                   NotFound = true;
                   General.soundItemNotFound();
                   DialogResult Result = XtraMessageBox.Show("The selected serial item is not in the countsheet!. Would you like to add it to the Countsheet?", "Stocktake", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                   if (Result == System.Windows.Forms.DialogResult.Yes)
                   {
                       // The serial is added upper-cased to match the case-insensitive search,
                       // then the list is reloaded and the scan replayed as for non-serial items.
                       Stocktake.AddSerialItemToCountsheet(STP.ID, Period, IsByBranch, new string[] { BranchCode }, Line.Serialnumber.ToUpper(), Line.ItemCode);
                       ST = new List<StockTake>();
                       ST = STDB.StockTakes.Where(x => x.STPeriodID == STPeriodID).OrderBy(x => x.PartNumber).ToList();
                       bsStockTake.DataSource = ST;
                       gvCountSheet.RefreshData();
                       AddCounted(Line);
                       if (IsFiltered) LoadInvList(AUF, ACZV, CONS);
                   }
               }
           }
           // The save block runs for every matched row. It records the user, location and time,
           // submits all pending STDB changes, then focuses and selects the row in the grid.
           if(!NotFound)
           {
               STLine.ScanUser = PubClass.PUserName;
               STLine.Location = txtLocation.Text;
               STLine.STDate = DateTime.Now;
               STDB.SubmitChanges();
               int idx = bsStockTake.IndexOf(STLine);
               // The bsStockTake list index is converted to a grid row handle, because row handles
               // can differ from list positions when the grid is sorted or grouped.
               int rowhandle = gvCountSheet.GetRowHandle(idx);
               gvCountSheet.ClearSelection();
               gvCountSheet.FocusedRowHandle = rowhandle;
               gvCountSheet.SelectRow(rowhandle);
               gvCountSheet.RefreshData();

               // A filtered view totals only the filtered rows and leaves the period record
               // untouched. The full list also writes its totals to the period.
               if (IsFiltered)
               {
                   CalculateTotals(FilteredST, false);
               }
               else
               {
                   CalculateTotals(ST, true);
               }
           }
        }

        #region Totals
        /// <summary>
        /// Values the given list at LastReceivedCost. TotalStock is the expected stock value,
        /// TotalStockCounted the CountQty value, and TotalVar their difference. With UpdateDB, the
        /// figures and current filter selections are stored on the period STP, saved and reloaded;
        /// in both cases the three text boxes show them to two decimals.
        /// </summary>
        private void CalculateTotals(List<StockTake> TST, bool UpdateDB)
        {
            // Serialized rows with a countable status each add their cost once, as one unit.
            // Serialized rows with other statuses are left out of both totals.
            if (TST.Any(x => x.IsSerialItem))
            {
                List<StockTake> SerializedItems = new List<StockTake>();
                SerializedItems = TST.Where(x => x.IsSerialItem && (x.SerialStatus == "NONE" || x.SerialStatus == "GRV" || x.SerialStatus == "ETR" || x.SerialStatus == "OPENINVOICE")).ToList();
                TotalStock = SerializedItems.Sum(x => x.LastReceivedCost);
                TotalStockCounted = SerializedItems.Sum(x => x.CountQty * x.LastReceivedCost);

                List<StockTake> NonSerialized = new List<StockTake>();
                NonSerialized = TST.Where(x => !x.IsSerialItem).ToList();
                // Non-serial expected value includes consignment: (OnHandQty + ConsOnHandQty) ×
                // cost. Example: 3 on hand, 2 consignment, cost 10 → 50; CountQty 4 → counted 40,
                // so that row contributes -10 to TotalVar. The counted value uses CountQty only.
                TotalStock += NonSerialized.Sum(x => (x.OnHandQty + (int)x.ConsOnHandQty.Value) * x.LastReceivedCost);
                TotalStockCounted += NonSerialized.Sum(x => x.CountQty * x.LastReceivedCost);
            }
            else
            {
                // With no serialized rows, every row uses the non-serial formula.
                TotalStock = TST.Sum(x => (x.OnHandQty + (int)x.ConsOnHandQty.Value) * x.LastReceivedCost);
                TotalStockCounted = TST.Sum(x => x.CountQty * x.LastReceivedCost);
            }
            TotalVar = TotalStockCounted - TotalStock;


            if (UpdateDB)
            {
                STP.TotalValue = TotalStock;
                STP.ValueAfterCount = TotalStockCounted;
                STP.Variance = TotalVar;
                STP.Warehouse = STPWarehouse;
                STP.InvGroup = STPGroup;
                STP.InvType = STPType;
                STP.InvBrand = STPBrand;
                // EndEdit applies pending binding edits before SubmitChanges. STP is then re-read
                // from STDB by STPeriodID and rebound.
                bsStocktakePeriod.EndEdit();
                STDB.SubmitChanges();
                STP = new StocktakePeriod();
                STP = STDB.StocktakePeriods.Where(x => x.ID == STPeriodID).FirstOrDefault();
                bsStocktakePeriod.DataSource = STP;
                txtSelValue.Text = TotalStock.ToString("N2");
                txtSelCountValue.Text = TotalStockCounted.ToString("N2");
                txtSelVariance.Text = TotalVar.ToString("N2");
            }
            else
            {
                txtSelValue.Text = TotalStock.ToString("N2");
                txtSelCountValue.Text = TotalStockCounted.ToString("N2");
                txtSelVariance.Text = TotalVar.ToString("N2");
            }
        }
        #endregion
        #endregion

        #region Controls
        /// <summary>
        /// Takes the division chosen on the InvDGTB toolbar as the warehouse filter and selects it
        /// in cmbWareHouse when that combo lists it. The filter value is kept even when the combo
        /// does not list it, and the list is reloaded.
        /// </summary>
        private void cmbDivisions_Closed(object sender, ClosedEventArgs e)
        {
            SelectedWarehouse = InvDGTB.cmbDivisions.SelectedItem.ToString();
            List<string> warehouses = new List<string>();

            foreach (object itm in cmbWareHouse.Properties.Items)
            {
                warehouses.Add(itm.ToString());
            }

            if (warehouses.Any(x => x.ToString() == SelectedWarehouse))
            {
                cmbWareHouse.SelectedItem = SelectedWarehouse;
            }
            LoadInvList(AUF, ACZV, CONS);
        }

        /// <summary>
        /// The group, type and brand handlers store the chosen value and reload using the current
        /// AUF, ACZV and CONS filters.
        /// </summary>
        private void cmbGroups_Closed(object sender, ClosedEventArgs e)
        {
            SelectedGroup = InvDGTB.cmbGroups.SelectedItem.ToString();
            LoadInvList(AUF, ACZV, CONS);
        }

        private void cmbTypes_Closed(object sender, ClosedEventArgs e)
        {
            SelectedType = InvDGTB.cmbTypes.SelectedItem.ToString();
            LoadInvList(AUF, ACZV, CONS);
        }

        private void cmbBrands_Closed(object sender, ClosedEventArgs e)
        {
            SelectedBrand = InvDGTB.cmbBrands.SelectedItem.ToString();
            LoadInvList(AUF, ACZV, CONS);
        }

        /// <summary>
        /// Builds one predicate from the stored selections and the three radio filters, starting
        /// from PredicateBuilder.True and adding an And clause for each active condition. A
        /// selection of "*", empty, or equal to the period's own value (STPWarehouse and so on)
        /// adds nothing. If any clause was added, this period's rows are queried from STDB into
        /// FilteredST; otherwise the in-memory ST is rebound without a new query.
        /// </summary>
        private void LoadInvList(AUFFilter AUF, ACZVFilter ACZV, CONSFilter CONS)
        {
            bool IsColSelected = false;
            // Resetting first means an unfiltered result leaves IsFiltered false and FilteredST
            // empty.
            IsFiltered = false;
            FilteredST = new List<StockTake>();
            var filter = PredicateBuilder.True<StockTake>();

            //WareHouse
            if (SelectedWarehouse != "*" && SelectedWarehouse != "" && SelectedWarehouse != STPWarehouse)
            {
                IsColSelected = true;
                filter = filter.And(I => I.Warehouse.ToUpper().Trim() == SelectedWarehouse.ToUpper().Trim());
            }

            //Group
            if (SelectedGroup != "*" && SelectedGroup != "" && SelectedGroup != STPGroup)
            {
                IsColSelected = true;
                filter = filter.And(I => I.InvGroup.ToUpper().Trim() == SelectedGroup.ToUpper().Trim());
            }

            //Type
            if (SelectedType != "*" && SelectedType != "" && SelectedType != STPType)
            {
                IsColSelected = true;
                filter = filter.And(I => I.InvType.ToUpper().Trim() == SelectedType.ToUpper().Trim());
            }

            //Brand
            if (SelectedBrand != "*" && SelectedBrand != "" && SelectedBrand != STPBrand)
            {
                IsColSelected = true;
                filter = filter.And(I => I.InvBrand.ToUpper().Trim() == SelectedBrand.ToUpper().Trim());
            }

            // NoCons keeps rows with zero consignment stock; Cons keeps rows with positive
            // consignment stock.
            switch (CONS)
            {
                case frmStocktake.CONSFilter.NoCons:
                    IsColSelected = true;
                    filter = filter.And(I => I.ConsOnHandQty == 0);
                    break;

                case frmStocktake.CONSFilter.Cons:
                    IsColSelected = true;
                    filter = filter.And(I => I.ConsOnHandQty > 0);
                    break;

                case frmStocktake.CONSFilter.All:
                    break;
            }

            switch (AUF)
            {
                case frmStocktake.AUFFilter.All:
                    break;

                case frmStocktake.AUFFilter.Unfinalized:
                    IsColSelected = true;
                    filter = filter.And(I => I.Finalized == 0);
                    break;

                case frmStocktake.AUFFilter.Finalized:
                    IsColSelected = true;
                    filter = filter.And(I => I.Finalized == 1);
                    break;
            }

            // Counted or not is judged by ScanUser, which AddCounted sets on every matched scan.
            // An empty ScanUser means the row has not been counted.
            switch (ACZV)
            {
                case frmStocktake.ACZVFilter.All:
                    break;

                case frmStocktake.ACZVFilter.ZeroVar:
                    IsColSelected = true;
                    filter = filter.And(I => I.Variance == 0);
                    break;

                case frmStocktake.ACZVFilter.VarOnly:
                    IsColSelected = true;
                    filter = filter.And(I => I.Variance != 0);
                    break;

                case frmStocktake.ACZVFilter.NotCounted:
                    IsColSelected = true;
                    filter = filter.And(I => I.ScanUser == "");
                    break;

                case frmStocktake.ACZVFilter.CountedOnly:
                    IsColSelected = true;
                    filter = filter.And(I => I.ScanUser != "");
                    break;
            }

            if (IsColSelected)
            {
                // Results are limited to this STPeriodID and sorted by PartNumber, the same order
                // used for ST.
                FilteredST = STDB.StockTakes.Where(filter).Where(STT => STT.STPeriodID == STPeriodID).OrderBy(x => x.PartNumber).ToList();
                bsStockTake.DataSource = FilteredST;
                IsFiltered = true;
                CalculateTotals(FilteredST, false);
            }
            else
            {
                IsFiltered = false;
                bsStockTake.DataSource = ST;
                CalculateTotals(ST, true);
            }
        }

        /// <summary>
        /// Index 0 is auto mode: each scan counts one, and the spin edit and add button are hidden.
        /// Index 1 is manual mode: the quantity comes from seManualAdjust through btnAddStock.
        /// </summary>
        private void rgAM_SelectedIndexChanged(object sender, EventArgs e)
        {
            RadioGroup g = sender as RadioGroup;
            if (g != null)
            {
                switch (g.SelectedIndex)
                {
                    case 0:
                        AM = AutoManual.Auto;
                        seManualAdjust.Visible = false;
                        btnAddStock.Visible = false;
                        break;
                    case 1:
                        AM = AutoManual.Manual;
                        seManualAdjust.Visible = true;
                        btnAddStock.Visible = true;
                        break;
                }
            }
            // Grid multi-select follows AM and is off in manual mode. This also runs when sender
            // is not a RadioGroup, using whatever AM already holds.
            if (AM == AutoManual.Manual)
            {
                gvCountSheet.OptionsSelection.MultiSelect = false;
            }
            else
            {
                gvCountSheet.OptionsSelection.MultiSelect = true;
            }
        }

        /// <summary>
        /// Only records the count pass (first or second) in CO; no reload happens.
        /// </summary>
        private void rgOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            RadioGroup g = sender as RadioGroup;
            if (g != null)
            {
                switch (g.SelectedIndex)
                {
                    case 0:
                        CO = CountOption.FirstCount;
                        break;
                    case 1:
                        CO = CountOption.SecondCount;
                        break;
                }
            }
        }

        /// <summary>
        /// Disables the button, then counts ISCLine using whatever mode AM holds. The same quantity
        /// cannot be submitted from this button again until something enables it.
        /// </summary>
        private void btnAddStock_Click(object sender, EventArgs e)
        {
            btnAddStock.Enabled = false;
            AddCounted(ISCLine);
        }

        /// <summary>
        /// Index 0 shows all rows and disables Finalize, leaving btnUnfinalize as it was. Index 1
        /// shows rows with Finalized == 0 and enables Finalize. Index 2 shows finalized rows and
        /// shows Unfinalize. The list is then reloaded.
        /// </summary>
        private void rgAUF_SelectedIndexChanged(object sender, EventArgs e)
        {
            RadioGroup g = sender as RadioGroup;
            if (g != null)
            {
                switch (g.SelectedIndex)
                {
                    case 0:
                        AUF = AUFFilter.All;
                        btnFinalize.Enabled = false;
                        break;
                    case 1:
                        AUF = AUFFilter.Unfinalized;
                        btnFinalize.Enabled = true;
                        btnUnfinalize.Visible = false;
                        break;
                    case 2:
                        AUF = AUFFilter.Finalized;
                        btnFinalize.Enabled = false;
                        btnUnfinalize.Visible = true;
                        break;
                }
            }
            LoadInvList(AUF, ACZV, CONS);
        }

        /// <summary>
        /// Maps the radio index to ACZVFilter; indexes 3 and 4 are CountedOnly then NotCounted.
        /// Each change reloads with the other stored filters.
        /// </summary>
        private void rgACZ_SelectedIndexChanged(object sender, EventArgs e)
        {
            RadioGroup g = sender as RadioGroup;
            if (g != null)
            {
                switch (g.SelectedIndex)
                {
                    case 0:
                        ACZV = ACZVFilter.All;
                        break;
                    case 1:
                        ACZV = ACZVFilter.ZeroVar;
                        break;
                    case 2:
                        ACZV = ACZVFilter.VarOnly;
                        break;
                    case 3:
                        ACZV = ACZVFilter.CountedOnly;
                        break;
                    case 4:
                        ACZV = ACZVFilter.NotCounted;
                        break;
                }
            }
            LoadInvList(AUF, ACZV, CONS);
        }
        #endregion
    }
}
