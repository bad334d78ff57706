/*
 * Stand-in for the maker's MelvinixCore.Inventories: alias stock. An alias's stock per warehouse
 * is held in dbo.InventoryAliasWarehouse; its totals (dbo.InventoryAlias) and its master item's
 * warehouse rows and totals are sums of those rows.
 */
using System.Data.SqlClient;
using System.Linq;
using MelvinixDataLib;

namespace MelvinixCore
{
    /// <summary>Alias stock and its roll-up into the master item.</summary>
    public static class Inventories
    {
        /// <summary>The master item code behind the alias, or null when it is not an alias.</summary>
        public static string GetAliasInventoryItemCode(string aliasCode)
        {
            return InventoryDLLINQ.IsItemCodeAliasItem(aliasCode);
        }

        /// <summary>Sets the alias's own on-hand in the warehouse to qty, adding the row when there is none.</summary>
        public static void UpdateAliasOH(string alias, double qty, string warehouse, SqlConnection conn = null)
        {
            SetAliasWarehouse(alias, warehouse, "OnHandQty", qty, conn);
        }

        /// <summary>The same for the alias's consignment on-hand.</summary>
        public static void UpdateAliasConsOH(string alias, double qty, string warehouse, SqlConnection conn = null)
        {
            SetAliasWarehouse(alias, warehouse, "ConsOnHandQty", qty, conn);
        }

        private static void SetAliasWarehouse(string alias, string warehouse, string column, double qty, SqlConnection conn)
        {
            if (Erp.Execute(conn, "UPDATE InventoryAliasWarehouse SET " + column + " = @p2 WHERE Alias = @p0 AND WareHouse = @p1", alias, warehouse, qty) == 0)
                Erp.Execute(conn, "INSERT INTO InventoryAliasWarehouse (Alias, WareHouse, OnHandQty, ConsOnHandQty) VALUES (@p0, @p1, @p2, @p3)",
                    alias, warehouse, column == "OnHandQty" ? qty : 0, column == "OnHandQty" ? 0 : qty);
        }

        /// <summary>
        /// Rebuilds the alias totals of the master item, its stock in the warehouse from its aliases'
        /// stock there, and its totals from its warehouses.
        /// </summary>
        public static void UpdateItemWarehouseFromAliases(string masterItem, string warehouse, string source, SqlConnection conn)
        {
            RollUp(masterItem, warehouse, source, conn);
        }

        /// <summary>The same for every warehouse the master item's aliases are stocked in.</summary>
        public static void UpdateAllAliasOH(string partNumber)
        {
            RollUp(partNumber, null, "Stocktake", null);
        }

        private static void RollUp(string masterItem, string warehouse, string source, SqlConnection conn)
        {
            var rows = Erp.Rows(conn, "SELECT w.Alias, w.WareHouse, w.OnHandQty, w.ConsOnHandQty FROM InventoryAliasWarehouse w INNER JOIN InventoryAlias a ON a.Alias = w.Alias WHERE a.Itemcode = @p0", masterItem);
            foreach (var alias in rows.GroupBy(r => (string)r[0]))
                Erp.Execute(conn, "UPDATE InventoryAlias SET OnHandQty = @p1, ConsOnHandQty = @p2 WHERE Alias = @p0", alias.Key, alias.Sum(r => Erp.Number(r[2])), alias.Sum(r => Erp.Number(r[3])));
            var places = rows.GroupBy(r => ((string)r[1]).Trim().ToUpper()).Where(g => warehouse == null || g.Key == warehouse.Trim().ToUpper()).ToList();
            foreach (var place in places)
            {
                InventoryDL.SetWarehouse(masterItem, (string)place.First()[1], "OnHandQty", place.Sum(r => Erp.Number(r[2])), conn);
                InventoryDL.SetWarehouse(masterItem, (string)place.First()[1], "ConsOHQty", place.Sum(r => Erp.Number(r[3])), conn);
            }
            if (warehouse != null && places.Count == 0)
            {
                InventoryDL.SetWarehouse(masterItem, warehouse, "OnHandQty", 0, conn);
                InventoryDL.SetWarehouse(masterItem, warehouse, "ConsOHQty", 0, conn);
            }
            InventoryDL.UpdateInventoryQtyFromWarehouse(masterItem, source, conn);
            InventoryDL.UpdateInventoryQtyFromWarehouseCons(masterItem, source, conn);
        }
    }
}
