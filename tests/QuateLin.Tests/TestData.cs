using System;
using System.Data.SqlClient;
using MelvinixDataLib;

namespace QuateLin.Tests
{
    /// <summary>Rows the tests insert: the ERP's user, items with their warehouse stock, periods and sheets.</summary>
    public static class TestData
    {
        private static readonly string[] Tables = { "StockTake", "StockTakeQ", "StocktakeNotCounted", "StocktakePeriod", "StocktakePeriodMaster", "StocktakeLocations", "Inventory", "InventoryWarehouse", "InventoryAlias", "InventoryAliasWarehouse", "InventorySerialNumber", "InventoryTransaction", "Consignments", "Users", "SystemSettings", "WareHouse", "Branches", "BranchDivisions", "Parameters" };

        /// <summary>Runs one statement with @p0, @p1, ... parameters; returns the first value of the first row.</summary>
        public static object Sql(string sql, params object[] args)
        {
            using (var conn = new SqlConnection(ConnectionSettings.Default.NewDataSQLConnectionString))
            using (var cmd = new SqlCommand(sql, conn))
            {
                for (int i = 0; i < args.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>Empties every table and signs the current user in with the finalise right and default warehouse WH1.</summary>
        public static void Reset(bool finalise = true, bool advanced = true)
        {
            foreach (string table in Tables)
                Sql("DELETE FROM " + table);
            Sql("INSERT INTO Users (UserName, DefaultWarehouse, DefaultBranch, StocktakeFinalise, AdvancedInventory) VALUES (@p0, 'WH1', 'B1', @p1, @p2)", melvinix.PubClass.PUserName, finalise, advanced);
            Sql("INSERT INTO SystemSettings (BranchesEnabled, AverageCosting, FirearmsGroup, UsedFirearmsItemcode) VALUES (0, 0, 'FIREARMS', 'USEDFA')");
            Sql("INSERT INTO WareHouse (WarehouseShortName) VALUES ('WH1')");
        }

        /// <summary>An item stocked in one warehouse.</summary>
        public static void Item(string part, string barcode, double onHand, double consOnHand = 0, string warehouse = "WH1", bool serial = false, bool alias = false, string group = "G")
        {
            Sql("INSERT INTO Inventory (PartNumber, Barcode, Description, InventoryGroup, InventoryType, InventoryCategory, UnitPrice, StandardCost, LastReceivedCost, OnHandQty, ConsOHQty, LotSize, Discontinued, Serialised, NonStockItem, Deleted, LabourItem, WebActive, NotTally, LastActionDate, LastReceivedDate, Supplier) "
                + "VALUES (@p0, @p1, @p2, @p3, 'T', 'B', 10, 5, 6, @p4, @p5, @p6, 0, @p7, 0, 0, 0, 0, 0, GETDATE(), GETDATE(), 'SUP1')",
                part, barcode, "Item " + part, group, onHand, consOnHand, alias, serial);
            Stock(part, warehouse, onHand, consOnHand);
        }

        /// <summary>An item's stock in a warehouse.</summary>
        public static void Stock(string part, string warehouse, double onHand, double consOnHand = 0)
        {
            Sql("INSERT INTO InventoryWarehouse (PartNumber, WareHouse, OnHandQty, ConsOHQty) VALUES (@p0, @p1, @p2, @p3)", part, warehouse, onHand, consOnHand);
        }

        /// <summary>An alias of a master item, stocked in one warehouse.</summary>
        public static void Alias(string alias, string master, string barcode, double onHand, string warehouse = "WH1")
        {
            Sql("INSERT INTO InventoryAlias (Alias, Itemcode, AliasBarcode, AltCost, Colour, Size, OnHandQty, ConsOnHandQty) VALUES (@p0, @p1, @p2, 3, 'RED', 'L', @p3, 0)", alias, master, barcode, onHand);
            Sql("INSERT INTO InventoryAliasWarehouse (Alias, WareHouse, OnHandQty, ConsOnHandQty) VALUES (@p0, @p1, @p2, 0)", alias, warehouse, onHand);
        }

        /// <summary>A serial number of an item; ObjectType NONE or GRV is in stock, INVOICE is sold.</summary>
        public static void Serial(string serial, string part, string objectType = "NONE")
        {
            Sql("INSERT INTO InventorySerialNumber (SerialNumber, PartNumber, ObjectType, GRVNumber, FARegID) VALUES (@p0, @p1, @p2, '', 1)", serial, part, objectType);
        }

        /// <summary>A period with one count sheet of a warehouse, over one group (the period by group) or all; returns the sheet.</summary>
        public static StocktakePeriod Period(string name, string warehouse = "WH1", bool scanQueue = false, bool byBranch = false, string branch = "NA", string group = "*")
        {
            using (var cntx = new STDataContext())
            {
                var master = new StocktakePeriodMaster { Period = name, BranchCode = branch, IsByBranch = byBranch, IsScanQueue = scanQueue, G = group != "*", DateFrom = DateTime.Today, DateTo = DateTime.Today.AddDays(7) };
                cntx.StocktakePeriodMasters.InsertOnSubmit(master);
                cntx.SubmitChanges();
                var sheet = new StocktakePeriod { MasterID = master.MasterID, Warehouse = warehouse, InvGroup = group, InvType = "*", InvBrand = "*", FinalizedBy = "", CountSheetProcess = true };
                cntx.StocktakePeriods.InsertOnSubmit(sheet);
                cntx.SubmitChanges();
                return sheet;
            }
        }

        /// <summary>Double value of a scalar query.</summary>
        public static double Number(string sql, params object[] args)
        {
            return Convert.ToDouble(Sql(sql, args));
        }
    }
}
