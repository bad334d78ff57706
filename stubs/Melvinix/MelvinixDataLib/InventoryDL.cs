/*
 * Stand-in for the maker's InventoryDL: an item's stock per warehouse (dbo.InventoryWarehouse),
 * its totals (dbo.Inventory) and the stock adjustment record (dbo.InventoryTransaction). Every
 * method that takes a connection sends its SQL on it, so it takes part in the caller's transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace MelvinixDataLib
{
    /// <summary>Warehouse stock, item totals and stock adjustments.</summary>
    public static class InventoryDL
    {
        /// <summary>The item's own on-hand in the warehouse; 0 when it has no row there.</summary>
        public static double GetInventoryWHOHQty(string partNumber, string warehouse, SqlConnection conn = null)
        {
            return Erp.Number(Erp.Scalar(conn, "SELECT OnHandQty FROM InventoryWarehouse WHERE PartNumber = @p0 AND WareHouse = @p1", partNumber, warehouse));
        }

        /// <summary>The item's consignment on-hand in the warehouse; 0 when it has no row there.</summary>
        public static double GetInventoryWHOHQtyCons(string partNumber, string warehouse, SqlConnection conn = null)
        {
            return Erp.Number(Erp.Scalar(conn, "SELECT ConsOHQty FROM InventoryWarehouse WHERE PartNumber = @p0 AND WareHouse = @p1", partNumber, warehouse));
        }

        /// <summary>
        /// Sets the item's own on-hand in the warehouse to qty, adding the warehouse row when there
        /// is none. The item's total is left to UpdateInventoryQtyFromWarehouse.
        /// </summary>
        /// <param name="source">What made the change ("Stocktake"); the stand-in keeps no log of it.</param>
        public static void UpdateInventoryWarehouseQtyOHSETA(string partNumber, double qty, string warehouse, string source, SqlConnection conn = null)
        {
            SetWarehouse(partNumber, warehouse, "OnHandQty", qty, conn);
        }

        /// <summary>The same for the consignment on-hand.</summary>
        public static void UpdateInventoryWarehouseQtyOHSETACons(string partNumber, double qty, string warehouse, string source, SqlConnection conn = null)
        {
            SetWarehouse(partNumber, warehouse, "ConsOHQty", qty, conn);
        }

        internal static void SetWarehouse(string partNumber, string warehouse, string column, double qty, SqlConnection conn)
        {
            if (Erp.Execute(conn, "UPDATE InventoryWarehouse SET " + column + " = @p2, DateOHUpdated = GETDATE() WHERE PartNumber = @p0 AND WareHouse = @p1", partNumber, warehouse, qty) == 0)
                Erp.Execute(conn, "INSERT INTO InventoryWarehouse (PartNumber, WareHouse, OnHandQty, ConsOHQty, DateOHUpdated) VALUES (@p0, @p1, @p2, @p3, GETDATE())",
                    partNumber, warehouse, column == "OnHandQty" ? qty : 0, column == "OnHandQty" ? 0 : qty);
        }

        /// <summary>Sets the item's own on-hand total to the sum over its warehouses (0 without any).</summary>
        /// <param name="source">What made the change; the stand-in keeps no log of it.</param>
        public static void UpdateInventoryQtyFromWarehouse(string partNumber, string source, SqlConnection conn = null)
        {
            double total = Erp.Number(Erp.Scalar(conn, "SELECT SUM(OnHandQty) FROM InventoryWarehouse WHERE PartNumber = @p0", partNumber));
            Erp.Execute(conn, "UPDATE Inventory SET OnHandQty = @p1, LastActionDate = GETDATE() WHERE PartNumber = @p0", partNumber, total);
        }

        /// <summary>The same for the consignment total.</summary>
        public static void UpdateInventoryQtyFromWarehouseCons(string partNumber, string source, SqlConnection conn = null)
        {
            double total = Erp.Number(Erp.Scalar(conn, "SELECT SUM(ConsOHQty) FROM InventoryWarehouse WHERE PartNumber = @p0", partNumber));
            Erp.Execute(conn, "UPDATE Inventory SET ConsOHQty = @p1, LastActionDate = GETDATE() WHERE PartNumber = @p0", partNumber, total);
        }

        /// <summary>
        /// Records a stock adjustment from qtyBefore to qtyAfter in dbo.InventoryTransaction: Quantity
        /// is the change, TransactionNumber the reference (a stocktake period, or "NA").
        /// </summary>
        /// <param name="userName">Who made it; null for the current user.</param>
        public static void InsertStockAdjustment(string warehouse, string itemCode, double qtyBefore, double qtyAfter, string transactionType,
            string reference, string reason, double cost, string userName = null, SqlConnection conn = null)
        {
            Erp.Execute(conn, "INSERT INTO InventoryTransaction (Warehouse, TransactionType, TransactionNumber, PartNumber, Quantity, QtyBefore, QtyAfter, UnitCostPrice, Reason, [User], [DateTime]) " +
                "VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, GETDATE())",
                warehouse, transactionType, reference, itemCode, qtyAfter - qtyBefore, qtyBefore, qtyAfter, cost, reason, userName ?? melvinix.PubClass.PUserName);
        }

        /// <summary>Whether the item has a row in the warehouse.</summary>
        public static bool IsItemInInvWH(string partNumber, string warehouse)
        {
            return Erp.Scalar(null, "SELECT PartNumber FROM InventoryWarehouse WHERE PartNumber = @p0 AND WareHouse = @p1", partNumber, warehouse) != null;
        }

        /// <summary>Adds the item's row in the warehouse with qty own and no consignment stock.</summary>
        public static void InventoryWHInsert(string partNumber, string warehouse, int qty)
        {
            Erp.Execute(null, "INSERT INTO InventoryWarehouse (PartNumber, WareHouse, OnHandQty, ConsOHQty, DateOHUpdated) VALUES (@p0, @p1, @p2, 0, GETDATE())", partNumber, warehouse, qty);
        }

        /// <summary>
        /// For counts (part, warehouse, counted quantity, whether the item's other warehouses go to
        /// 0): one line per serialised item whose on-hand after the counts would differ from its
        /// serial numbers in stock. Those part numbers are added to mismatchedParts.
        /// </summary>
        public static List<string> SerialCountWarnings(IEnumerable<Tuple<string, string, double, bool>> lines, HashSet<string> mismatchedParts)
        {
            var warnings = new List<string>();
            foreach (var item in lines.GroupBy(x => x.Item1, StringComparer.OrdinalIgnoreCase))
            {
                if (!InventoryDLLINQ.IsSerialInvItem(item.Key))
                    continue;
                var counted = new HashSet<string>(item.Select(x => x.Item2.Trim()), StringComparer.OrdinalIgnoreCase);
                double after = item.Sum(x => x.Item3);
                if (!item.Any(x => x.Item4))
                    after += Erp.Rows(null, "SELECT WareHouse, OnHandQty FROM InventoryWarehouse WHERE PartNumber = @p0", item.Key)
                        .Where(r => !counted.Contains(((string)r[0]).Trim())).Sum(r => Erp.Number(r[1]));
                int serials = InventoryDLLINQ.SerialsInStock(item.Key);
                if (after != serials)
                {
                    warnings.Add(item.Key + ": on hand would be " + after + ", serial numbers in stock " + serials);
                    mismatchedParts.Add(item.Key);
                }
            }
            return warnings;
        }
    }
}
