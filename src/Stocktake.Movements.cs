/*
 * Totals stock movements for one item or alias in one warehouse over a date range, and uses those
 * totals to decide whether a live count line had movements after its stocktake. StocktakeMovements
 * opens one data context and runs five summed queries, one per document type, and treats an empty
 * sum as zero. HasMovementsDuringCount calls it twice, once for on-hand stock and once for
 * consignment stock, over the window from the stocktake date to the last count date.
 */
using System;

using System.Linq;
using System.Data.Linq;
using MelvinixDataLib;
using DevExpress.XtraEditors;
using System.Data.Linq.SqlClient;
using System.Windows.Forms;

using MelvinixCore;
using MelvinixFAC;
using System.Drawing.Printing;

namespace QuateLin
{
    public static partial class Stocktake
    {
        /// <summary>
        /// Returns totals in fixed slots: 0 invoices, 1 CCV lines, 2 GRV lines, 3 credit notes, 4
        /// IBT transfers. Both date bounds are inclusive, and isAlias chooses whether lines match
        /// on the alias code or on the part number.
        /// </summary>
        public static double[] StocktakeMovements(DateTime fromDate, DateTime? to, string itemCode, bool isAlias, string aliasCode, string warehouse, bool consignment)
        {
            // A slot stays zero when no rows match, and slot 3 always stays zero for consignment
            // calls.
            double[] moves = new double[5] { 0, 0, 0, 0, 0 };
            
            // A null upper date leaves the range open-ended.
            DateTime end = to ?? new DateTime(9999, 12, 31);

            using (MelvinixDataContext db = new MelvinixDataContext())
            {
                // Only closed, non-cancelled invoices count. Consignment takes ConsQty and on-hand
                // takes Quantity minus ConsQty, so a line of 10 with ConsQty 4 adds 6 on-hand and
                // 4 consignment. The cast to double? lets an empty sum come back as null, which
                // then becomes 0.
                moves[0] = (from l in db.InvoiceLines
                            join h in db.InvoiceHeaders on l.InvoiceNumber equals h.InvoiceNumber
                            where
                            h.ClosedDate >= fromDate &&
                            h.ClosedDate <= end &&
                            h.TransactionClosed == true &&
                            (h.Cancelled ?? false) == false &&
                            (isAlias ? l.AliasItemcode == aliasCode : l.PartNumber == itemCode) &&
                            l.Warehouse == warehouse
                            select consignment ? (l.ConsQty ?? 0) : ((l.Quantity ?? 0) - (l.ConsQty ?? 0))).Sum(x => (double?)x) ?? 0;


                // The header's consignment flag must equal the requested split, and a null flag
                // counts as on-hand.
                moves[1] = (from l in db.CCVLines
                            join h in db.CCVHeaders on l.CCVNumber equals h.CCVNumber
                            where
                                h.CCVDate >= fromDate && 
                                h.CCVDate <= end && 
                                 (isAlias ? l.AliasItemcode == aliasCode : l.PartNumber == itemCode) && l.WareHouse == warehouse && (h.IsConsignment ?? false) == consignment
                            select l.Quantity 
                             ).Sum() ?? 0;

                // Only GRV lines with a positive quantity are summed.
                moves[2] = (from h in db.GRVHeaders
                            join l in db.GRVLines on h.GRVNumber equals l.GRVNumber
                            where h.DeliveryDate >= fromDate
                                  && h.DeliveryDate <= end
                                  && l.Qty > 0
                                  && (isAlias ? l.AliasItemcode == aliasCode : l.PartNumber == itemCode)
                                  && l.Warehouse == warehouse
                                  && (h.IsConsignment ?? false) == consignment
                            select l.Qty).Sum() ?? 0;

                // Credit notes are only counted toward on-hand stock.
                if (!consignment)
                {
                    moves[3] = (from l in db.CreditNoteLines
                                join h in db.CreditNoteHeaders on l.CreditNoteNumber equals h.CreditNoteNumber
                                where
                                    h.CreditNoteDate >= fromDate && 
                                    h.CreditNoteDate <= end && 
                                     (isAlias ? l.AliasItemcode == aliasCode : l.PartNumber == itemCode) && l.Warehouse == warehouse
                                select l.Quantity 
                                 ).Sum() ?? 0;
                }

                // Only processed, non-cancelled transfers count, and the split picks ConsTransQty
                // or OHTransQty.
                moves[4] = (from l in db.TransfersIBTLines
                            join h in db.TransfersIBTHeaders on l.IBTNumber equals h.IBTNumber
                            where
                            h.IBTDate >= fromDate && 
                            h.IBTDate <= end && 
                            h.TransactionCancelled == false
                            && h.Processed == true &&
                            (isAlias ? l.AliasItemcode == aliasCode : l.PartNumber == itemCode) && l.Warehouse == warehouse
                            select consignment ? l.ConsTransQty : l.OHTransQty ).Sum() ?? 0;
            }

            return moves;
        }

        public static bool HasMovementsDuringCount(StockTake line)
        {
           
            // A null line, a count that is not live, a serial item or a missing date returns false
            // without querying.
            if (line != null && line.IsLiveCount && !line.IsSerialItem && line.STDate != null && line.LastCountDate != null)
            {
                //must have a last stocktake line

                //if there are no movements since stocktake then exit
                if ((line.LastCountDate <= line.STDate)){
                    // A count on or before the stocktake date leaves no window to check.
                    return false;
                }


                //perform reconciliation between stocktake date and count date

                //get reconciliation                    
                string aliasCode = line.IsAlias ? AliasCodeOf(line) : "NA";
                // For alias lines the item code passed on is the master item; for other lines the
                // "NA" alias code is ignored because isAlias is false.
                string itemcode = line.IsAlias ? AliasMasterItemOf(line) : line.PartNumber;

                // Any non-zero slot in either split means movement, but entries that net to zero
                // within one slot count as none.
                var ohmoves = StocktakeMovements(line.STDate.Value, line.LastCountDate, itemcode, line.IsAlias, aliasCode, line.Warehouse, false);
                var consmoves = StocktakeMovements(line.STDate.Value, line.LastCountDate, itemcode, line.IsAlias, aliasCode, line.Warehouse, true);


                //if there are any movements between count dates then yes movement
                return ((ohmoves.Any(x => x != 0)) || (consmoves.Any(x => x != 0)));

            }


            return false;
        }
    }
}
