/*
 * Records a serial-tracked item as not counted by inserting one placeholder row, with serial
 * number "NA", for each part number and MasterID. It also returns the later of two optional dates.
 * The insert opens its own data context and saves at once.
 */
using DevExpress.XtraEditors;
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;

namespace QuateLin
{
    public static partial class Stocktake
    {
        private static void AddNotCountedNoStockSerialItem(TempStockItem item, int StocktakePeriodID, int MasterID, DateTime STDate)
        {
            using (STDataContext db = new STDataContext())
            {
                // The duplicate check ignores case and surrounding spaces in part numbers and
                // matches only "NA" rows under the same MasterID. StocktakePeriodID is not
                // checked, so an existing row for that MasterID blocks a new one in any period.
                if (!(from notcounted in db.StocktakeNotCounteds where notcounted.PartNumber.ToUpper().Trim() == item.PartNumber.ToUpper().Trim() && notcounted.SerialNumber.ToUpper().Trim() == "NA" && notcounted.MasterID == MasterID select notcounted).Any())
                {
                    StocktakeNotCounted notcounted = new StocktakeNotCounted();
                    notcounted.STPeriodID = StocktakePeriodID;
                    notcounted.MasterID = MasterID;
                    notcounted.PartNumber = item.PartNumber;
                    notcounted.Barcode = item.Barcode;
                    notcounted.Description = item.Description;
                    notcounted.OnHandQty = (int)item.OnHandQty;
                    notcounted.StandardCost = item.StandardCost;
                    notcounted.LastReceivedCost = item.LastReceivedCost;
                    // Both totals are priced at the last received cost, not the standard cost; for
                    // example 4.50 × 3 on hand gives 13.50.
                    notcounted.TotalCost = item.LastReceivedCost * item.OnHandQty;
                    notcounted.TotalCostCons = item.LastReceivedCost * item.ConsOnHandQty;
                    notcounted.Warehouse = item.Warehouse;
                    notcounted.InvGroup = item.InvGroup;
                    notcounted.InvType = item.InvType;
                    notcounted.InvBrand = item.InvBrand;
                    notcounted.IsSerialItem = true;
                    // This "NA" value is what the check above looks for, so changing it here would
                    // let duplicate rows through.
                    notcounted.SerialNumber = "NA";
                    notcounted.SerialStatus = "NA";
                    notcounted.ConsOnHandQty = (int)item.ConsOnHandQty;
                    notcounted.IsAlias = item.IsAlias;
                    notcounted.Colour = item.Colour;
                    notcounted.Size = item.Size;
                    notcounted.AliasItemcode = item.AliasItemcode;
                    notcounted.SetToZero = false;
                    notcounted.CSheetFinalized = false;
                    notcounted.LastActionDate = item.LastActionDate;
                    notcounted.Warning = false;
                    db.StocktakeNotCounteds.InsertOnSubmit(notcounted);
                    db.SubmitChanges();
                }
            }
        }

        /// <summary>
        /// A missing date yields to the present one, and two missing dates give null.
        /// </summary>
        public static DateTime? GetLatestDate(DateTime? date1, DateTime? date2)
        {
            if (!date1.HasValue && !date2.HasValue) return null;
            if (!date1.HasValue) return date2;
            if (!date2.HasValue) return date1;
            // When the dates are equal, date2 is returned.
            return date1 > date2 ? date1 : date2;
        }
    }
}
