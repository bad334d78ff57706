/*
 * Counts scanned or manually entered items against the loaded count sheet and keeps the sheet's
 * value totals current. AddCounted finds the count-sheet row for a scanned line, raises its
 * counted or consignment quantity, saves through STDB and refocuses the grid. When no row matches,
 * it can add the item to the sheet, reload it and call itself again. The radio-group and combo
 * handlers set the shared filter fields AUF, ACZV, CONS and the Selected* values, then call
 * LoadInvList. LoadInvList rebinds bsStockTake to the full list ST or to a filtered query, and
 * CalculateTotals then recomputes the value, counted value and variance.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MelvinixCore;
using MelvinixDataLib;
using static MelvinixDataLib.InventoryDLLINQ;
using MelvinixFAC;
using MelvinixShared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace QuateLin
{
    public partial class frmStocktake : XtraForm
    {
        /// <summary>
        /// Records one scanned line against the count sheet. Both branches first try to pick a row
        /// with the same warehouse and then increment it; an unmatched item goes through the
        /// add-to-sheet prompts. The save, grid focus and totals at the end run only when a row was
        /// found, because the recursive call after an add does that work itself.
        /// </summary>
        private void AddCounted(ItemScannedLine Line)
        {
          
            // Set when no row matched, so the save and totals at the end are skipped for this
            // call.
            bool LineNotFound = false;
            if (!Line.IsSerialItem)
            {
                StockTake FoundST = new StockTake();
                int STIndex = 0;

               
                // If the scan's own warehouse is the selected one, only that warehouse is
                // searched; alias scans match on the alias code instead of the item code.
                if (cmbWareHouse.SelectedItem.ToString().ToUpper().Trim() == Line.ItemWarehouse.ToUpper().Trim())
                {
                    if (Line.IsAlias)
                    {
                        FoundST = bsStockTake.List.OfType<StockTake>().ToList().Find(f => f.PartNumber.ToUpper() == Line.AliasItemCode.ToUpper() && f.Warehouse.ToUpper().Trim() == Line.ItemWarehouse.ToUpper().Trim());
                    }
                    else
                    {
                        FoundST = bsStockTake.List.OfType<StockTake>().ToList().Find(f => f.PartNumber.ToUpper() == Line.ItemCode.ToUpper() && f.Warehouse.ToUpper().Trim() == Line.ItemWarehouse.ToUpper().Trim());
                    }
                }
                else
                {
                    if (Line.IsAlias)
                    {
                        FoundST = bsStockTake.List.OfType<StockTake>().ToList().Find(f => f.PartNumber.ToUpper() == Line.AliasItemCode.ToUpper() && f.Warehouse.ToUpper().Trim() == cmbWareHouse.SelectedItem.ToString().ToUpper().Trim());
                    }
                    else
                    {
                        FoundST = bsStockTake.List.OfType<StockTake>().ToList().Find(f => f.PartNumber.ToUpper() == Line.ItemCode.ToUpper() && f.Warehouse.ToUpper().Trim() == cmbWareHouse.SelectedItem.ToString().ToUpper().Trim());
                    }
                    // Find gives no row when nothing matches, which is taken here as an index of
                    // -1 and triggers the part-number-only search below.
                    STIndex = bsStockTake.IndexOf(FoundST);

                    // The selected warehouse had no row, so the first row with this part number in
                    // any warehouse is used.
                    if(STIndex == -1)
                    {
                        if (Line.IsAlias)
                        {
                            FoundST = bsStockTake.List.OfType<StockTake>().ToList().Find(f => f.PartNumber.ToUpper() == Line.AliasItemCode.ToUpper());
                        }
                        else
                        {
                            FoundST = bsStockTake.List.OfType<StockTake>().ToList().Find(f => f.PartNumber.ToUpper() == Line.ItemCode.ToUpper());
                        }
                    }
                }
                
                // The index is taken again because FoundST may have changed in the fallback search
                // above.
                STIndex = bsStockTake.IndexOf(FoundST);
                if (STIndex > -1)
                {
                    General.soundItemAcceptance();

                    // Moving the binding position makes Current the matched row, so STLine is that
                    // same row object and its edits reach the bound list and STDB.
                    bsStockTake.Position = STIndex;
                    STLine = (StockTake)bsStockTake.Current;
                    Stocktake.CaptureOnHandAtCount(STLine);

                    if (STLine.IsLiveCount == true)
                    {
                        // A live count adds one per automatic scan, or the spin-edit value in
                        // manual mode, and leaves the variance to Stocktake.LiveVariance.
                        STLine.CountQty = STLine.CountQty + (AM == AutoManual.Auto ? 1 : (int)seManualAdjust.Value);
                        STLine.Variance = Stocktake.LiveVariance(STLine.CountQty, STLine.OnHandQty, STLine.ConsOnHandQty.GetValueOrDefault());
                        STLine.LastCountDate = DateTime.Now;
                    }
                    else
                    {
                        // Consignment stock is counted first: scans fill FinalizedConsQty up to
                        // ConsOnHandQty, and only then go to CountQty.
                        if (STLine.ConsOnHandQty.GetValueOrDefault() != 0)
                        {
                            if (AM == AutoManual.Auto)
                            {
                                // The test means FinalizedConsQty is below ConsOnHandQty, so there
                                // is still consignment stock left to confirm.
                                if (STLine.ConsOnHandQty > 0 && STLine.FinalizedConsQty <= STLine.ConsOnHandQty - 1)
                                {
                                    STLine.FinalizedConsQty = STLine.FinalizedConsQty + 1;
                                }
                                else if (STLine.ConsOnHandQty == STLine.FinalizedConsQty)
                                {
                                    STLine.CountQty = STLine.CountQty + 1;
                                }
                            }
                            else
                            {
                                int ManualVal = (int)seManualAdjust.Value;
                                
                                // CVar is the consignment stock still unconfirmed, for example 5
                                // on hand minus 3 finalized gives 2.
                                int CVar = (int)STLine.ConsOnHandQty.Value - (int)STLine.FinalizedConsQty;

                                int ConsAdd = 0;
                                int CountAdd = 0;
                                if (STLine.ConsOnHandQty > 0 && STLine.FinalizedConsQty <= STLine.ConsOnHandQty - 1)
                                {
                                    // ConsAdd is the smaller of CVar and the manual value, and
                                    // CountAdd is whatever is left over. With CVar 2 and a manual
                                    // value of 4, finalized consignment rises by 2 and CountQty by
                                    // 2.
                                    ConsAdd = (CVar <= ManualVal ? CVar : (CVar >= ManualVal ? ManualVal : 0));
                                    CountAdd = (CVar >= ManualVal ? 0 : (CVar < ManualVal ? ((int)ManualVal - CVar) : 0));

                                    STLine.FinalizedConsQty = STLine.FinalizedConsQty + ConsAdd;
                                    if (CountAdd > 0)
                                    {
                                        STLine.CountQty = STLine.CountQty + CountAdd;
                                    }
                                }
                                else if (STLine.ConsOnHandQty == STLine.FinalizedConsQty)
                                {
                                    STLine.CountQty = STLine.CountQty + (int)seManualAdjust.Value;
                                }

                            }

                            // The variance sums the own-stock and consignment differences. For
                            // example, OnHand 10 with Count 8, and consignment 5 with 5 finalized,
                            // gives -2 + 0 = -2.
                            STLine.Variance = (STLine.CountQty - STLine.OnHandQty) + (STLine.FinalizedConsQty - (int)STLine.ConsOnHandQty);
                        }
                        else
                        {
                            if (AM == AutoManual.Auto)
                            {
                                STLine.CountQty = STLine.CountQty + 1;
                            }
                            else
                            {
                                STLine.CountQty = STLine.CountQty + (int)seManualAdjust.Value;
                            }

                                // Without consignment the variance is simply counted minus on
                                // hand.
                                STLine.Variance = STLine.CountQty - STLine.OnHandQty;
                        }
                    }

                }
                else
                {
                    LineNotFound = true;
                    General.soundItemNotFound();

                    // Answering Yes opens the item in the inventory view before asking about the
                    // add, and answering No asks the add question straight away. Both routes then
                    // add the item the same way.
                    if (XtraMessageBox.Show("The selected item is not in the countsheet!. Continue to verify the item in the inventory?", "Stocktake", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                    {
                        clsFormView.ViewInventory(Line.ItemCode, true);

                        if (XtraMessageBox.Show("Continue to add the item to the Countsheet?", "Stocktake", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                        {
                            string[] StrArr = new string[] { BranchCode  };

                            // Adds the item for the current period and this branch, then reloads
                            // ST from the database in part-number order, so the new row is present
                            // for the recursive call.
                            Stocktake.AddItemToCountsheet(STP.ID, Period, IsByBranch, StrArr, Line.ItemCode);
                            ST = STDB.StockTakes.Where(x => x.STPeriodID == STPeriodID).OrderBy(x => x.PartNumber).ToList();
                            bsStockTake.DataSource = ST;
                            IsFiltered = false;
                            gvCountSheet.RefreshData();

                            // This recursive call now finds the new row, counts it and does the
                            // save and totals; this outer call does not, because LineNotFound is
                            // set.
                            AddCounted(Line);
                        }
                    }
                    else if(XtraMessageBox.Show("Continue to add the item to the Countsheet?", "Stocktake", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                    {
                        string[] StrArr = new string[] { BranchCode };
                        Stocktake.AddItemToCountsheet(STP.ID, Period, IsByBranch, StrArr, Line.ItemCode);
                        ST = STDB.StockTakes.Where(x => x.STPeriodID == STPeriodID).OrderBy(x => x.PartNumber).ToList();
                        bsStockTake.DataSource = ST;
                        IsFiltered = false;
                        gvCountSheet.RefreshData();

                        AddCounted(Line);
                    }

                }
            }
            else
            {
                StockTake SerST = new StockTake();
                int SerSTIndex = 0;

                if (cmbWareHouse.SelectedItem.ToString().ToUpper().Trim() == Line.ItemWarehouse.ToUpper().Trim())
                {
                    // Serial items are matched on serial number instead of part number, with the
                    // same warehouse fallback order as the non-serial search.
                    SerST = bsStockTake.List.OfType<StockTake>().ToList().Find(f => f.SerialNumber.ToUpper() == Line.Serialnumber.ToUpper() && f.Warehouse.ToUpper().Trim() == Line.ItemWarehouse.ToUpper().Trim());
                }
                else
                {
                    SerST = bsStockTake.List.OfType<StockTake>().ToList().Find(f => f.SerialNumber.ToUpper() == Line.Serialnumber.ToUpper() && f.Warehouse.ToUpper().Trim() == cmbWareHouse.SelectedItem.ToString().ToUpper().Trim());
                    SerSTIndex = bsStockTake.IndexOf(SerST);
                    if (SerSTIndex == -1)
                    {
                        SerST = bsStockTake.List.OfType<StockTake>().ToList().Find(f => f.SerialNumber.ToUpper() == Line.Serialnumber.ToUpper());
                    }
                }
                
                SerSTIndex = bsStockTake.IndexOf(SerST);

                if (SerSTIndex > -1)
                {
                    General.soundItemAcceptance();
                   
                    bsStockTake.Position = SerSTIndex;
                    STLine = (StockTake)bsStockTake.Current;

                    // A serial unit counts as one piece, so a 1 in either the finalized
                    // consignment or counted quantity stops a second count before anything is
                    // saved.
                    if(STLine.FinalizedConsQty == 1 || STLine.CountQty == 1)
                    {
                        XtraMessageBox.Show("This serial item is already counted!", "Stocktake", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        // Only these serial statuses get counted. A row with any other status is
                        // focused and saved with the scan user and location, but its quantities
                        // stay as they are.
                        if (STLine.SerialStatus == "NONE" || STLine.SerialStatus == "GRV" || STLine.SerialStatus == "ETR" || STLine.SerialStatus == "OPENINVOICE")
                        {
                            STLine.CountQty = 1;
                            STLine.Variance = STLine.CountQty - STLine.OnHandQty;
                        }
                    }
                }
                else
                {
                    LineNotFound = true;
                    General.soundItemNotFound();

                    if (XtraMessageBox.Show("The selected serial item is not in the countsheet!. Would you like to add it to the Countsheet?", "Stocktake", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                    {
                        string[] StrArr = new string[] { BranchCode };

                        // The serial number is upper-cased before the add, in line with the
                        // case-insensitive matching above.
                        Stocktake.AddSerialItemToCountsheet(STP.ID, Period, IsByBranch, StrArr, Line.Serialnumber.ToUpper(), Line.ItemCode);
                        ST = STDB.StockTakes.Where(x => x.STPeriodID == STPeriodID).OrderBy(x => x.PartNumber).ToList();
                        bsStockTake.DataSource = ST;
                        IsFiltered = false;
                        gvCountSheet.RefreshData();

                        AddCounted(Line);
                    }
                }

            }

            // Stamps who scanned and where. Non-live counts also get STDate, while live counts
            // already set LastCountDate above.
            if(!LineNotFound)
            {
                STLine.ScanUser = melvinix.PubClass.PUserName;
                STLine.Location = txtLocation.Text;
                if(STLine.IsLiveCount == false)
                {
                    STLine.STDate = DateTime.Now;
                }

                STDB.SubmitChanges();

                // The row's position in the bound list is turned into a grid row handle so that the counted
                // row becomes the only selected and focused row.
                int STLineIndex = bsStockTake.IndexOf(STLine);

                int rowHandle = gvCountSheet.GetRowHandle(STLineIndex);

                gvCountSheet.ClearSelection();
                gvCountSheet.FocusedRowHandle = rowHandle;
                gvCountSheet.SelectRow(rowHandle);

                gvCountSheet.RefreshData();

                // Totals follow what is bound. For a filtered view they cover FilteredST and are
                // not written to the period; otherwise they cover ST and are saved.
                if(IsFiltered)
                {
                    CalculateTotals(FilteredST, false);
                }
                else
                {
                    CalculateTotals(ST, true);
                }
            }          
        }

        /// <summary>
        /// Works out the stock value, the counted value and their difference for TST. When UpdateDB
        /// is true it also writes them to the period record and reloads that record; either way it
        /// shows them in the three total boxes.
        /// </summary>
        private void CalculateTotals(List<StockTake> TST, bool UpdateDB)
        {

            // Serial rows are valued on their own: each serial row that is counted in holds one
            // unit at LastReceivedCost.
            if (TST.Any(x => x.IsSerialItem == true))
            {
                List<StockTake> Ser = new List<StockTake>();
                // Serial rows whose status is not in this list are left out of both totals, the
                // same statuses AddCounted will count.
                Ser = TST.Where(x => x.IsSerialItem == true && (x.SerialStatus == "NONE" || x.SerialStatus == "GRV" || x.SerialStatus == "ETR" || x.SerialStatus == "OPENINVOICE")).ToList();

                TotalStock = Ser.Sum(x => x.LastReceivedCost);
                TotalStockCounted = Ser.Sum(Y => Y.CountQty * Y.LastReceivedCost);

                List<StockTake> NonSer = TST.Where(x => x.IsSerialItem == false).ToList();

                // Non-serial stock value covers own and consignment stock. For example, OnHand 10
                // with 2 consignment at cost 5 gives 60; a count of 11 gives 55, so the variance
                // is -5.
                TotalStock += NonSer.Sum(x => (x.OnHandQty + (int)x.ConsOnHandQty.GetValueOrDefault()) * x.LastReceivedCost);
                TotalStockCounted += NonSer.Sum(Y => Y.CountQty * Y.LastReceivedCost);
            }
            else
            {
                // With no serial rows, every row is valued the non-serial way.
                TotalStock = TST.Sum(x => (x.OnHandQty + (int)x.ConsOnHandQty.GetValueOrDefault()) * x.LastReceivedCost);
                TotalStockCounted = TST.Sum(Y => Y.CountQty * Y.LastReceivedCost);
            }

            // A negative variance means less value was counted than the stock holds.
            TotalVar = TotalStockCounted - TotalStock;

            if (UpdateDB)
            {
                // The period also takes the current period-level warehouse, group, type and brand
                // values along with the totals.
                STP.TotalValue = TotalStock;
                STP.ValueAfterCount = TotalStockCounted;
                STP.Variance = TotalVar;
                STP.Warehouse = STPWarehouse;
                STP.InvGroup = STPGroup;
                STP.InvType = STPType;
                STP.InvBrand = STPBrand;

                // EndEdit commits any pending edit in the period binding before SubmitChanges, so
                // the save and the reload below see the same values.
                bsStocktakePeriod.EndEdit();
                STDB.SubmitChanges();

                STP = new StocktakePeriod();
                // The period is read back by STPeriodID and rebound, so later edits go to the
                // freshly loaded record.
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

        /// <summary>
        /// Copies the divisions filter into SelectedWarehouse. It also selects that warehouse in
        /// cmbWareHouse, which AddCounted matches against, but only if the combo lists it.
        /// </summary>
        private void cmbDivisions_Closed(object sender, ClosedEventArgs e)
        {
            SelectedWarehouse = InvDGTB.cmbDivisions.SelectedItem.ToString();
            var wrs = new List<string>();
           


            foreach (var item in cmbWareHouse.Properties.Items)
            {                
                wrs.Add(item.ToString());
            }
            if(wrs.Any(x => x.ToString() == SelectedWarehouse))
            {
                cmbWareHouse.SelectedItem = SelectedWarehouse;
            }
            // Every filter change rebuilds the list with the current AUF, ACZV and CONS settings.
            LoadInvList(AUF, ACZV, CONS);
        }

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
        /// Builds one predicate from the combo selections and the three radio filters. If any
        /// condition was added, it queries the period's rows from the database into FilteredST; if
        /// not, it rebinds the full list ST. IsFiltered records which list is bound, and AddCounted
        /// uses it to pick the totals source.
        /// </summary>
        private void LoadInvList(AUFFilter AUF, ACZVFilter ACZV, CONSFilter CONS)
        {
            bool IsFilter = false;
            IsFiltered = false;
            FilteredST = new List<StockTake>();
            var Predicate = PredicateBuilder.True<StockTake>();
            // A warehouse, group, type or brand filter is skipped when it is "*", empty or equal
            // to the period's own value, so choosing the period's value leaves the full list in
            // place.
            if (SelectedWarehouse != "*" && SelectedWarehouse != "" && SelectedWarehouse != STPWarehouse)
            {
                IsFilter = true;
                Predicate = Predicate.And(I => I.Warehouse.ToUpper().Trim() == SelectedWarehouse.ToUpper().Trim());
            }

            if (SelectedGroup != "*" && SelectedGroup != "" && SelectedGroup != STPGroup)
            {
                IsFilter = true;
                Predicate = Predicate.And(I => I.InvGroup.ToUpper().Trim() == SelectedGroup.ToUpper().Trim());
            }

            if (SelectedType != "*" && SelectedType != "" && SelectedType != STPType)
            {
                IsFilter = true;
                Predicate = Predicate.And(I => I.InvType.ToUpper().Trim() == SelectedType.ToUpper().Trim());
            }

            if (SelectedBrand != "*" && SelectedBrand != "" && SelectedBrand != STPBrand)
            {
                IsFilter = true;
                Predicate = Predicate.And(I => I.InvBrand.ToUpper().Trim() == SelectedBrand.ToUpper().Trim());
            }

            switch (CONS)
            {
                case CONSFilter.NoCons:
                    IsFilter = true;
                    // NoCons keeps rows with zero consignment stock, and Cons keeps rows with a
                    // positive amount.
                    Predicate = Predicate.And(I => I.ConsOnHandQty == 0);
                    break;
                case CONSFilter.Cons:
                    IsFilter = true;
                    Predicate = Predicate.And(I => I.ConsOnHandQty > 0);
                    break;
                case CONSFilter.All:
                    break;
            }

            switch (AUF)
            {
                case AUFFilter.Unfinalized:
                    IsFilter = true;
                    Predicate = Predicate.And(I => I.Finalized == 0);
                    break;
                case AUFFilter.Finalized:
                    IsFilter = true;
                    Predicate = Predicate.And(I => I.Finalized == 1);
                    break;
                case AUFFilter.All:
                    break;
            }
            switch (ACZV)
            {
                case ACZVFilter.ZeroVar:
                    IsFilter = true;
                    Predicate = Predicate.And(I => I.Variance == 0);
                    break;
                case ACZVFilter.VarOnly:
                    IsFilter = true;
                    Predicate = Predicate.And(I => I.Variance != 0);
                    break;
                case ACZVFilter.NotCounted:
                    IsFilter = true;
                    // "Not counted" means no scan user has been recorded; AddCounted sets ScanUser
                    // on every row it counts.
                    Predicate = Predicate.And(I => I.ScanUser == "");
                    break;
                case ACZVFilter.CountedOnly:
                    IsFilter = true;
                    Predicate = Predicate.And(I => I.ScanUser != "");
                    break;
                case ACZVFilter.All:
                    break;
                // The consignment values of this filter add no condition; consignment filtering is
                // done through CONS.
                case ACZVFilter.NoCons:
                    break;
                case ACZVFilter.Cons:
                    break;
            }

            if (IsFilter)
            {
                // The filtered list comes from the database, not from ST. This works because
                // AddCounted saves after every count.
                FilteredST = STDB.StockTakes.Where(Predicate).Where(STT => STT.STPeriodID == STPeriodID).OrderBy(x => x.PartNumber).ToList();
                bsStockTake.DataSource = FilteredST;
                IsFiltered = true;

                CalculateTotals(FilteredST, false);
            }
            else
            {
                IsFiltered = false;
                // With no filter, the in-memory ST is bound again and its totals are saved to the
                // period.
                bsStockTake.DataSource = ST;
                CalculateTotals(ST, true);
            }
        }

        /// <summary>
        /// Index 0 sets automatic mode, where each scan counts one and the manual controls are
        /// hidden. Index 1 sets manual mode, which shows the quantity spin edit and the add button.
        /// </summary>
        private void rgAM_SelectedIndexChanged(object sender, EventArgs e)
        {
            RadioGroup RG = sender as RadioGroup;
            if (RG != null)
            {
                switch (RG.SelectedIndex)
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

            // Manual mode allows one selected row only; automatic mode allows several.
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
        /// Sets the count option only; the list is not reloaded.
        /// </summary>
        private void rgOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            RadioGroup RG = sender as RadioGroup;
            if (RG != null)
            {
                switch (RG.SelectedIndex)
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
        /// The button is disabled before counting so it cannot post the held line ISCLine twice;
        /// this handler does not enable it again.
        /// </summary>
        private void btnAddStock_Click(object sender, EventArgs e)
        {
            btnAddStock.Enabled = false;

            AddCounted(ISCLine);
            
        }

        /// <summary>
        /// Index 0 shows all rows and disables finalizing, but leaves btnUnfinalize as it was.
        /// Unfinalized enables finalizing and hides unfinalize; Finalized does the reverse.
        /// </summary>
        private void rgAUF_SelectedIndexChanged(object sender, EventArgs e)
        {
            RadioGroup RG = sender as RadioGroup;
            if (RG != null)
            {
                switch (RG.SelectedIndex)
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
        /// The indexes map to all, zero variance, variance only, counted only and not counted; this
        /// group never chooses the consignment values of ACZVFilter.
        /// </summary>
        private void rgACZ_SelectedIndexChanged(object sender, EventArgs e)
        {
            RadioGroup RG = sender as RadioGroup;
            if (RG != null)
            {
                switch (RG.SelectedIndex)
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
    }
}
