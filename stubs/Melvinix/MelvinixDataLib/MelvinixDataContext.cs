/*
 * Stand-in for the maker's MelvinixDataContext: the LINQ to SQL context over the ERP tables of the
 * NewDataSQL database (src/Database/NewDataSQL.sql), with one attribute-mapped entity class per
 * table holding the columns the stocktake module reads. The module only reads through these
 * entities; its writes go through the service classes and plain SQL.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;

namespace MelvinixDataLib
{
    /// <summary>The ERP tables of the NewDataSQL database.</summary>
    [Database(Name = "NewDataSQL")]
    public class MelvinixDataContext : DataContext
    {
        private static readonly MappingSource mappingSource = new AttributeMappingSource();

        /// <summary>
        /// Opens nothing until the first query. Inside SharedTransaction.Run it works on the shared
        /// connection, so its reads take part in that transaction.
        /// </summary>
        public MelvinixDataContext()
            : base(Erp.Shared ?? new SqlConnection(ConnectionSettings.Default.NewDataSQLConnectionString), mappingSource)
        {
        }

        /// <summary>Works over an existing connection, which stays open after each command.</summary>
        public MelvinixDataContext(SqlConnection connection)
            : base(connection, mappingSource)
        {
        }

        public Table<Inventory> Inventories => GetTable<Inventory>();
        public Table<InventoryWarehouse> InventoryWarehouses => GetTable<InventoryWarehouse>();
        public Table<InventoryAlia> InventoryAlias => GetTable<InventoryAlia>();
        public Table<InventoryAliasWarehouse> InventoryAliasWarehouses => GetTable<InventoryAliasWarehouse>();
        public Table<InventorySerialNumber> InventorySerialNumbers => GetTable<InventorySerialNumber>();
        public Table<InventoryTransaction> InventoryTransactions => GetTable<InventoryTransaction>();
        public Table<WareHouse> WareHouses => GetTable<WareHouse>();
        public Table<ConsignmentTable> ConsignmentTables => GetTable<ConsignmentTable>();
        public Table<InvoiceHeader> InvoiceHeaders => GetTable<InvoiceHeader>();
        public Table<InvoiceLine> InvoiceLines => GetTable<InvoiceLine>();
        public Table<GRVHeader> GRVHeaders => GetTable<GRVHeader>();
        public Table<GRVLine> GRVLines => GetTable<GRVLine>();
        public Table<CreditNoteHeader> CreditNoteHeaders => GetTable<CreditNoteHeader>();
        public Table<CreditNoteLine> CreditNoteLines => GetTable<CreditNoteLine>();
        public Table<CCVHeader> CCVHeaders => GetTable<CCVHeader>();
        public Table<CCVLine> CCVLines => GetTable<CCVLine>();
        public Table<TransfersIBTHeader> TransfersIBTHeaders => GetTable<TransfersIBTHeader>();
        public Table<TransfersIBTLine> TransfersIBTLines => GetTable<TransfersIBTLine>();
    }

    /// <summary>An inventory item (dbo.Inventory); OnHandQty and ConsOHQty are its totals over its warehouses.</summary>
    [Table(Name = "dbo.Inventory")]
    public class Inventory
    {
        [Column(IsPrimaryKey = true)] public string PartNumber { get; set; }
        [Column] public string Barcode { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string InventoryGroup { get; set; }
        [Column] public string InventoryType { get; set; }
        [Column] public string InventoryCategory { get; set; }
        [Column] public double? UnitPrice { get; set; }
        [Column] public double? StandardCost { get; set; }
        [Column] public double? LastReceivedCost { get; set; }
        [Column] public double? AverageCost { get; set; }
        [Column] public double? OnHandQty { get; set; }
        [Column] public double ConsOHQty { get; set; }
        /// <summary>Set on an item whose stock is held under its aliases.</summary>
        [Column] public bool LotSize { get; set; }
        [Column] public bool Discontinued { get; set; }
        [Column] public bool Serialised { get; set; }
        [Column] public bool? NonStockItem { get; set; }
        [Column] public bool Deleted { get; set; }
        [Column] public bool LabourItem { get; set; }
        [Column] public bool WebActive { get; set; }
        /// <summary>Each scan of a non-tally item is a line of its own.</summary>
        [Column] public bool NotTally { get; set; }
        [Column] public DateTime? LastSellingDate { get; set; }
        [Column] public DateTime? LastReceivedDate { get; set; }
        [Column] public DateTime LastActionDate { get; set; }
        [Column] public string Supplier { get; set; }
    }

    /// <summary>An item's stock in one warehouse (dbo.InventoryWarehouse).</summary>
    [Table(Name = "dbo.InventoryWarehouse")]
    public class InventoryWarehouse
    {
        [Column(IsPrimaryKey = true)] public string PartNumber { get; set; }
        [Column(IsPrimaryKey = true)] public string WareHouse { get; set; }
        [Column] public double? OnHandQty { get; set; }
        [Column] public double ConsOHQty { get; set; }
    }

    /// <summary>An alias (colour/size variant) of a master item (dbo.InventoryAlias).</summary>
    [Table(Name = "dbo.InventoryAlias")]
    public class InventoryAlia
    {
        private EntitySet<InventoryAliasWarehouse> _InventoryAliasWarehouses = new EntitySet<InventoryAliasWarehouse>();

        [Column(IsPrimaryKey = true)] public string Alias { get; set; }
        /// <summary>The master item's part number.</summary>
        [Column] public string Itemcode { get; set; }
        [Column] public string AliasBarcode { get; set; }
        [Column] public double AltCost { get; set; }
        [Column] public string Colour { get; set; }
        [Column] public string Size { get; set; }
        [Column] public double OnHandQty { get; set; }
        [Column] public double ConsOnHandQty { get; set; }
        [Column] public DateTime? LastSellingDate { get; set; }
        [Column] public DateTime? LastReceivedDate { get; set; }

        /// <summary>The alias's stock per warehouse, loaded when first read while the context is open.</summary>
        [Association(Storage = "_InventoryAliasWarehouses", ThisKey = "Alias", OtherKey = "Alias")]
        public EntitySet<InventoryAliasWarehouse> InventoryAliasWarehouses
        {
            get { return _InventoryAliasWarehouses; }
            set { _InventoryAliasWarehouses.Assign(value); }
        }
    }

    /// <summary>An alias's stock in one warehouse (dbo.InventoryAliasWarehouse).</summary>
    [Table(Name = "dbo.InventoryAliasWarehouse")]
    public class InventoryAliasWarehouse
    {
        [Column(IsPrimaryKey = true)] public string Alias { get; set; }
        [Column(IsPrimaryKey = true)] public string WareHouse { get; set; }
        [Column] public double OnHandQty { get; set; }
        [Column] public double ConsOnHandQty { get; set; }
    }

    /// <summary>One record of a serial number's history (dbo.InventorySerialNumber); the highest ISID is current.</summary>
    [Table(Name = "dbo.InventorySerialNumber")]
    public class InventorySerialNumber
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ISID { get; set; }
        [Column] public string SerialNumber { get; set; }
        [Column] public string PartNumber { get; set; }
        /// <summary>The serial's status: NONE, GRV, ETR, OPENINVOICE (in stock) or INVOICE.</summary>
        [Column(Name = "ObjectType")] public string Objecttype { get; set; }
        [Column] public string GRVNumber { get; set; }
        [Column] public int? FARegID { get; set; }
        [Column] public double? CostPrice { get; set; }
    }

    /// <summary>A stock movement or adjustment (dbo.InventoryTransaction).</summary>
    [Table(Name = "dbo.InventoryTransaction")]
    public class InventoryTransaction
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Warehouse { get; set; }
        [Column] public string TransactionType { get; set; }
        [Column] public string TransactionNumber { get; set; }
        [Column] public string PartNumber { get; set; }
        /// <summary>The change: QtyAfter less QtyBefore.</summary>
        [Column] public double? Quantity { get; set; }
        [Column] public double? QtyBefore { get; set; }
        [Column] public double? QtyAfter { get; set; }
        [Column] public double? UnitCostPrice { get; set; }
        [Column] public string Reason { get; set; }
        [Column(Name = "[User]")] public string User { get; set; }
        [Column(Name = "[DateTime]")] public DateTime? DateTime { get; set; }
    }

    /// <summary>A warehouse (division) of the ERP (dbo.WareHouse).</summary>
    [Table(Name = "dbo.WareHouse")]
    public class WareHouse
    {
        [Column(IsPrimaryKey = true)] public string WarehouseShortName { get; set; }
    }

    /// <summary>A line of the consignment register (dbo.Consignments).</summary>
    [Table(Name = "dbo.Consignments")]
    public class ConsignmentTable
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string DocumentNo { get; set; }
        [Column] public string DocType { get; set; }
        [Column] public string PartNumber { get; set; }
        [Column] public string AliasItemcode { get; set; }
        [Column] public string Warehouse { get; set; }
        [Column] public string SupplierNumber { get; set; }
        [Column] public double TransQty { get; set; }
        [Column] public double InvCost { get; set; }
        [Column] public double UnitCostPrice { get; set; }
        [Column] public bool Paid { get; set; }
        [Column] public string ConsInvNo { get; set; }
        [Column] public DateTime? TransDate { get; set; }
    }

    [Table(Name = "dbo.InvoiceHeader")]
    public class InvoiceHeader
    {
        [Column(IsPrimaryKey = true)] public string InvoiceNumber { get; set; }
        [Column] public DateTime? ClosedDate { get; set; }
        [Column] public bool? TransactionClosed { get; set; }
        [Column] public bool? Cancelled { get; set; }
    }

    [Table(Name = "dbo.InvoiceLine")]
    public class InvoiceLine
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string InvoiceNumber { get; set; }
        [Column] public string PartNumber { get; set; }
        [Column] public string AliasItemcode { get; set; }
        [Column] public string Warehouse { get; set; }
        [Column] public double? Quantity { get; set; }
        [Column] public double? ConsQty { get; set; }
        [Column] public double? UnitPrice { get; set; }
    }

    [Table(Name = "dbo.GRVHeader")]
    public class GRVHeader
    {
        [Column(IsPrimaryKey = true)] public string GRVNumber { get; set; }
        [Column] public DateTime? DeliveryDate { get; set; }
        [Column] public bool? IsConsignment { get; set; }
    }

    [Table(Name = "dbo.GRVLine")]
    public class GRVLine
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string GRVNumber { get; set; }
        [Column] public string PartNumber { get; set; }
        [Column] public string AliasItemcode { get; set; }
        [Column] public string Warehouse { get; set; }
        [Column] public double? Qty { get; set; }
    }

    [Table(Name = "dbo.CreditNoteHeader")]
    public class CreditNoteHeader
    {
        [Column(IsPrimaryKey = true)] public string CreditNoteNumber { get; set; }
        [Column] public DateTime? CreditNoteDate { get; set; }
    }

    [Table(Name = "dbo.CreditNoteLine")]
    public class CreditNoteLine
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string CreditNoteNumber { get; set; }
        [Column] public string PartNumber { get; set; }
        [Column] public string AliasItemcode { get; set; }
        [Column] public string Warehouse { get; set; }
        [Column] public double? Quantity { get; set; }
    }

    [Table(Name = "dbo.CCVHeader")]
    public class CCVHeader
    {
        [Column(IsPrimaryKey = true)] public string CCVNumber { get; set; }
        [Column] public DateTime? CCVDate { get; set; }
        [Column] public bool? IsConsignment { get; set; }
    }

    [Table(Name = "dbo.CCVLine")]
    public class CCVLine
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string CCVNumber { get; set; }
        [Column] public string PartNumber { get; set; }
        [Column] public string AliasItemcode { get; set; }
        [Column] public string WareHouse { get; set; }
        [Column] public double? Quantity { get; set; }
    }

    [Table(Name = "dbo.TransfersIBTHeader")]
    public class TransfersIBTHeader
    {
        [Column(IsPrimaryKey = true)] public string IBTNumber { get; set; }
        [Column] public DateTime? IBTDate { get; set; }
        [Column] public bool? TransactionCancelled { get; set; }
        [Column] public bool? Processed { get; set; }
    }

    [Table(Name = "dbo.TransfersIBTLine")]
    public class TransfersIBTLine
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string IBTNumber { get; set; }
        [Column] public string PartNumber { get; set; }
        [Column] public string AliasItemcode { get; set; }
        [Column] public string Warehouse { get; set; }
        [Column] public double? ConsTransQty { get; set; }
        [Column] public double? OHTransQty { get; set; }
    }
}
