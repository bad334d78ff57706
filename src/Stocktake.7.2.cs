/*
 * Records a serial-tracked stock item that has no serial numbers as not counted for a stocktake,
 * writing at most one "NA" serial row per part number and master ID. A second helper returns the
 * later of two nullable dates.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Export.FixedFormat;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;

using MelvinixData ;

namespace QuateLin
{
	public static partial class Stocktake
	{
		static void AddNotCountedNoStockSerialItem(TempStockItem item, Int32 StocktakePeriodID, Int32 MasterID, DateTime STDate)
		{
			using (STDataContext db = new STDataContext())
			{
				// Part numbers are matched ignoring case and surrounding spaces, and the check
				// uses MasterID but not the stocktake period.
				if (db.StocktakeNotCounteds.Any(x => x.PartNumber.ToUpper().Trim() == item.PartNumber.ToUpper().Trim() && x.SerialNumber.ToUpper().Trim() == "NA" && x.MasterID == MasterID))
				{
					return;
				}

				// Both totals use LastReceivedCost, not StandardCost: a cost of 2.5 with 4 on hand
				// gives a TotalCost of 10.
				StocktakeNotCounted NotItem = new StocktakeNotCounted
				{
					STPeriodID = StocktakePeriodID,
					MasterID = MasterID,
					PartNumber = item.PartNumber,
					Barcode = item.Barcode,
					Description = item.Description,
					OnHandQty = (Int32)item.OnHandQty,
					StandardCost = item.StandardCost,
					LastReceivedCost = item.LastReceivedCost,
					TotalCost = item.LastReceivedCost * item.OnHandQty,
					TotalCostCons = item.LastReceivedCost * item.ConsOnHandQty,
					Warehouse = item.Warehouse,
					InvGroup = item.InvGroup,
					InvType = item.InvType,
					InvBrand = item.InvBrand,
					IsSerialItem = true,
					SerialNumber = "NA",
					SerialStatus = "NA",
					ConsOnHandQty = (Int32)item.ConsOnHandQty,
					IsAlias = item.IsAlias,
					Colour = item.Colour,
					Size = item.Size,
					AliasItemcode = item.AliasItemcode,
					SetToZero = false,
					CSheetFinalized = false,
					LastActionDate = item.LastActionDate,
					Warning = false
				};

				db.StocktakeNotCounteds.InsertOnSubmit(NotItem);
				// Changes are submitted inside the using block, so the row is written before the
				// context is disposed.
				db.SubmitChanges();
			}
		}
		//-------------------------------------------------------------------------
		public static DateTime? GetLatestDate(DateTime? date1, DateTime? date2)
		{
			// A null argument counts as earlier than any date, so (null, d) returns d.
			if (date1 == null && date2 == null)
			{
				return null;
			}
			else if (date1 == null)
			{
				return date2;
			}
			else if (date2 == null)
			{
				return date1;
			}


			// When the two dates are equal, date2 is returned.
			return date1 > date2 ? date1 : date2;
		}
	}
}
