/*
 * Stand-in for the maker's InventoryDLLINQ: item, alias, warehouse and price look-ups over the ERP
 * tables through MelvinixDataContext, the system settings (dbo.SystemSettings) and the item group
 * and warehouse codes (dbo.codigrp), with the small classes the look-ups hand back.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelvinixDataLib
{
    /// <summary>Look-ups of items, aliases, warehouses, prices and settings.</summary>
    public static class InventoryDLLINQ
    {
        /// <summary>A scanned code resolved to an item or alias, as a scan control hands it on.</summary>
        public class ItemScannedLine
        {
            public string ItemCode { get; set; }
            public string ItemWarehouse { get; set; }
            /// <summary>The serial number, or for other items the text that was scanned.</summary>
            public string Serialnumber { get; set; }
            public string Description { get; set; }
            public string Barcode { get; set; }
            public bool IsSerialItem { get; set; }
            /// <summary>The item's stock is held under its aliases.</summary>
            public bool IsAlias { get; set; }
            /// <summary>The scanned text was an alias.</summary>
            public bool IsAliasOnly { get; set; }
            /// <summary>The scanned alias, or "NA".</summary>
            public string AliasItemCode { get; set; }
            public bool NotTally { get; set; }
            public string AccType { get; set; }
            public string FARegID { get; set; }
            public string InventoryType { get; set; }
            public string Notes { get; set; }
            public string Units { get; set; }
            public bool IsConsignment { get; set; }
            public bool IsInTransactionLine { get; set; }
            public double OnHandQty { get; set; }
            public double ConsOHQty { get; set; }
            public double Discount { get; set; }
            public double UnitPrice { get; set; }
            public double IntUnitPrice { get; set; }
            public double SDCost { get; set; }
            public double LRCost { get; set; }
            public double TaxPercentage { get; set; }
        }

        /// <summary>The stock-taking details of an inventory item.</summary>
        public class InventoryS
        {
            public string Barcode { get; set; }
            public string InventoryType { get; set; }
            public bool IsAlias { get; set; }
            /// <summary>Always false here: the stocktake sells nothing.</summary>
            public bool IsWholesale { get; set; }
            public bool NotTally { get; set; }
        }

        /// <summary>A resolved code: the item code, or the alias when IsAlias.</summary>
        public class ItemLookup
        {
            public string ItemCode { get; set; }
            public bool IsAlias { get; set; }
        }

        /// <summary>A warehouse (division) the stock can be counted into.</summary>
        public class DivisionList
        {
            public string Division { get; set; }
        }

        /// <summary>The warehouses (dbo.WareHouse).</summary>
        public static List<DivisionList> GetDivisionList()
        {
            using (var db = new MelvinixDataContext())
                return db.WareHouses.OrderBy(x => x.WarehouseShortName).Select(x => new DivisionList { Division = x.WarehouseShortName }).ToList();
        }

        /// <summary>The item's stock-taking details, or null when the code is not in inventory.</summary>
        public static InventoryS GetInventoryItem(string itemCode)
        {
            using (var db = new MelvinixDataContext())
                return db.Inventories.Where(x => x.PartNumber == itemCode)
                    .Select(x => new InventoryS { Barcode = x.Barcode, InventoryType = x.InventoryType, IsAlias = x.LotSize, NotTally = x.NotTally })
                    .FirstOrDefault();
        }

        /// <summary>
        /// Resolves scanned text by part number, barcode, alias or alias barcode. ItemCode is empty
        /// when nothing matches.
        /// </summary>
        public static ItemLookup GetItemCode(string scannedText)
        {
            using (var db = new MelvinixDataContext())
            {
                string code = db.Inventories.Where(x => x.PartNumber == scannedText).Select(x => x.PartNumber).FirstOrDefault()
                    ?? db.Inventories.Where(x => x.Barcode == scannedText).Select(x => x.PartNumber).FirstOrDefault();
                if (code != null)
                    return new ItemLookup { ItemCode = code };
                string alias = db.InventoryAlias.Where(x => x.Alias == scannedText).Select(x => x.Alias).FirstOrDefault()
                    ?? db.InventoryAlias.Where(x => x.AliasBarcode == scannedText).Select(x => x.Alias).FirstOrDefault();
                return new ItemLookup { ItemCode = alias ?? "", IsAlias = alias != null };
            }
        }

        /// <summary>The master item code when code is an alias, otherwise null.</summary>
        public static string IsItemCodeAliasItem(string code)
        {
            using (var db = new MelvinixDataContext())
                return db.InventoryAlias.Where(x => x.Alias == code).Select(x => x.Itemcode).FirstOrDefault();
        }

        /// <summary>The item's group code.</summary>
        public static string GetItemCodeGroup(string partNumber)
        {
            using (var db = new MelvinixDataContext())
                return db.Inventories.Where(x => x.PartNumber == partNumber).Select(x => x.InventoryGroup).FirstOrDefault();
        }

        /// <summary>The item's description.</summary>
        public static string GetItemDescription(string partNumber)
        {
            using (var db = new MelvinixDataContext())
                return db.Inventories.Where(x => x.PartNumber == partNumber).Select(x => x.Description).FirstOrDefault();
        }

        /// <summary>Whether the group is set up for the warehouse (dbo.codigrp).</summary>
        public static bool IsGroupAndWarehouseInCodes(string groupCode, string warehouse)
        {
            return Erp.Scalar(null, "SELECT GroupCode FROM codigrp WHERE GroupCode = @p0 AND Warehouse = @p1", groupCode, warehouse) != null;
        }

        /// <summary>Sets the group up for the warehouse.</summary>
        public static void InsertGroupsInCodes(string groupCode, string warehouse)
        {
            Erp.Execute(null, "INSERT INTO codigrp (GroupCode, Warehouse) VALUES (@p0, @p1)", groupCode, warehouse);
        }

        /// <summary>
        /// The item's prices and costs. The flags, numbers and text after the code (the sale the
        /// price is for) do not change a stocktake's figures; taxTypes gives no tax on costs.
        /// </summary>
        public static ItemPriceAndCost GetItemPriceAndCosts(string itemCode, bool isWholesale, bool isExport, int customerLevel, int quantity,
            List<TaxType> taxTypes, bool custVatable, string customer)
        {
            using (var db = new MelvinixDataContext())
            {
                var inv = db.Inventories.FirstOrDefault(x => x.PartNumber == itemCode);
                if (inv == null)
                    return new ItemPriceAndCost();
                return new ItemPriceAndCost
                {
                    Description = inv.Description,
                    UnitPrice = inv.UnitPrice ?? 0,
                    IntUnitPrice = inv.UnitPrice ?? 0,
                    SDCost = inv.StandardCost ?? 0,
                    LRCost = inv.LastReceivedCost ?? 0,
                };
            }
        }

        /// <summary>Whether stock is valued at average (weighted) cost (dbo.SystemSettings).</summary>
        public static bool IsAverageCostEnabled()
        {
            return Setting("AverageCosting") as bool? ?? false;
        }

        /// <summary>Whether warehouses are grouped into branches (dbo.SystemSettings).</summary>
        public static bool IsBranchesEnabled()
        {
            return Setting("BranchesEnabled") as bool? ?? false;
        }

        /// <summary>A column of the one dbo.SystemSettings row, or null.</summary>
        internal static object Setting(string column)
        {
            return Erp.Scalar(null, "SELECT " + column + " FROM SystemSettings");
        }

        /// <summary>The item's weighted (average) cost; 0 when it has none.</summary>
        public static double GetItemWeightedCost(string partNumber)
        {
            using (var db = new MelvinixDataContext())
                return db.Inventories.Where(x => x.PartNumber == partNumber).Select(x => x.AverageCost).FirstOrDefault() ?? 0;
        }

        /// <summary>The unit price on the item's latest invoice line; 0 when it was never invoiced.</summary>
        public static double GetLastSellingInvLine(string itemCode)
        {
            using (var db = new MelvinixDataContext())
                return db.InvoiceLines.Where(x => x.PartNumber == itemCode).OrderByDescending(x => x.ID).Select(x => x.UnitPrice).FirstOrDefault() ?? 0;
        }

        /// <summary>The item's last received cost; 0 when it has none.</summary>
        public static double GetLastReceivedCostInventory(string itemCode)
        {
            using (var db = new MelvinixDataContext())
                return db.Inventories.Where(x => x.PartNumber == itemCode).Select(x => x.LastReceivedCost).FirstOrDefault() ?? 0;
        }

        /// <summary>The warehouses the item has rows in with their own on-hand, or null when it has none.</summary>
        public static List<ItemWarehouses> GetListItemWarehouses(string itemCode)
        {
            using (var db = new MelvinixDataContext())
            {
                var list = db.InventoryWarehouses.Where(x => x.PartNumber == itemCode)
                    .Select(x => new { x.WareHouse, x.OnHandQty }).ToList()
                    .Select(x => new ItemWarehouses { Warehouse = x.WareHouse, OHQty = x.OnHandQty ?? 0 }).ToList();
                return list.Count == 0 ? null : list;
            }
        }

        /// <summary>The item's own on-hand in the warehouse (every caller passes ownStock true).</summary>
        public static double GetOHQtyWarehouse(string itemCode, string warehouse, bool ownStock)
        {
            return ownStock ? InventoryDL.GetInventoryWHOHQty(itemCode, warehouse) : InventoryDL.GetInventoryWHOHQtyCons(itemCode, warehouse);
        }

        /// <summary>The cost of a second-hand firearm, from its serial record; 0 when none.</summary>
        public static double GetUsedFACostSerNum(string serialNumber)
        {
            using (var db = new MelvinixDataContext())
                return db.InventorySerialNumbers.Where(x => x.SerialNumber == serialNumber).OrderByDescending(x => x.ISID).Select(x => x.CostPrice).FirstOrDefault() ?? 0;
        }

        /// <summary>Whether the item has a row in the warehouse.</summary>
        public static bool IsItemInWarehouse(string itemCode, string warehouse)
        {
            return InventoryDL.IsItemInInvWH(itemCode, warehouse);
        }

        /// <summary>Whether the item is tracked by serial number.</summary>
        public static bool IsSerialInvItem(string itemCode)
        {
            using (var db = new MelvinixDataContext())
                return db.Inventories.Any(x => x.PartNumber == itemCode && x.Serialised);
        }

        /// <summary>The item's serial numbers with their current status (that of their newest record).</summary>
        internal static List<InventorySerialNumber> CurrentSerials(string partNumber)
        {
            using (var db = new MelvinixDataContext())
                return db.InventorySerialNumbers.Where(x => x.PartNumber == partNumber).ToList()
                    .GroupBy(x => x.SerialNumber.Trim().ToUpper()).Select(g => g.OrderByDescending(x => x.ISID).First()).ToList();
        }

        /// <summary>How many of the item's serial numbers are in stock (NONE, GRV, ETR or OPENINVOICE).</summary>
        internal static int SerialsInStock(string partNumber)
        {
            return CurrentSerials(partNumber).Count(x => x.Objecttype == "NONE" || x.Objecttype == "GRV" || x.Objecttype == "ETR" || x.Objecttype == "OPENINVOICE");
        }
    }

    /// <summary>An item's prices and costs.</summary>
    public class ItemPriceAndCost
    {
        public string Description { get; set; }
        public double UnitPrice { get; set; }
        public double IntUnitPrice { get; set; }
        public double SDCost { get; set; }
        public double LRCost { get; set; }
        public double TaxPercentage { get; set; }
        public string Units { get; set; }
    }

    /// <summary>One warehouse an item is stocked in.</summary>
    public class ItemWarehouses
    {
        public string Warehouse { get; set; }
        public double OHQty { get; set; }
        /// <summary>Set by the caller for the warehouses it will use.</summary>
        public bool Use { get; set; }
    }

    /// <summary>A tax type of the ERP; the stocktake only passes the user's list on.</summary>
    public class TaxType
    {
    }
}
