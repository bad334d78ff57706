/*
 * NewDataSQL: the tables of the stocktake module (mapped by STDataContext, QuateLinData.cs and the
 * entity files) and the ERP tables it reads and writes. T-SQL for Microsoft SQL Server; the SQL
 * Server stand-in (stubs/SqlServer) runs it too, with --script.
 */

CREATE TABLE dbo.StocktakePeriodMaster (
    MasterID         INT           NOT NULL IDENTITY(1,1) PRIMARY KEY,
    Period           NVARCHAR(50)  NOT NULL,
    DateFrom         DATETIME      NULL,
    DateTo           DATETIME      NULL,
    IsByBranch       BIT           NOT NULL,
    TotalValue       FLOAT         NOT NULL,
    ValueAfterCount  FLOAT         NOT NULL,
    Variance         FLOAT         NOT NULL,
    TotalCountValue  FLOAT         NOT NULL,
    CountVariance    FLOAT         NOT NULL,
    Finalized        BIT           NOT NULL,
    BranchCode       NVARCHAR(50)  NOT NULL,
    G                BIT           NOT NULL,
    T                BIT           NOT NULL,
    B                BIT           NOT NULL,
    IsScanQueue      BIT           NOT NULL,
    IsLocked         BIT           NOT NULL,
    StockOwnValue    FLOAT         NOT NULL,
    StockValueCons   FLOAT         NOT NULL,
    CountValueOwn    FLOAT         NOT NULL,
    OHQty            FLOAT         NOT NULL,
    CountQty         FLOAT         NOT NULL,
    CountValueCons   FLOAT         NOT NULL,
    NotCountedOwn    FLOAT         NOT NULL,
    NotCountedCons   FLOAT         NOT NULL
);

CREATE TABLE dbo.StocktakePeriod (
    ID                INT          NOT NULL IDENTITY(1,1) PRIMARY KEY,
    MasterID          INT          NOT NULL,
    InvGroup          NVARCHAR(50) NOT NULL,
    InvType           NVARCHAR(50) NOT NULL,
    InvBrand          NVARCHAR(50) NOT NULL,
    Warehouse         NVARCHAR(50) NOT NULL,
    IsByGTB           BIT          NOT NULL,
    TotalValue        FLOAT        NOT NULL,
    ValueAfterCount   FLOAT        NOT NULL,
    Variance          FLOAT        NOT NULL,
    ForceFinalize     BIT          NOT NULL,
    CountSheetProcess BIT          NOT NULL,
    Finalized         BIT          NOT NULL,
    FinalizedBy       NVARCHAR(50) NOT NULL
);
-- No foreign keys: the code stores STPeriodID 41901000 ("no count sheet") with no StocktakePeriod row.

CREATE TABLE dbo.StockTakeQ (
    StockTakePeriod      NCHAR(10)     NOT NULL,
    Barcode              NCHAR(30)     NOT NULL,
    Qty                  FLOAT         NOT NULL,
    Location             NCHAR(30)     NOT NULL,
    STDate               DATETIME      NULL,
    Warehouse            NCHAR(50)     NULL,
    IsSecondCount        BIT           NOT NULL,
    SCQty                FLOAT         NOT NULL,
    FirstScanUser        NCHAR(20)     NULL,
    SecondScanUser       NCHAR(20)     NULL,
    IsSerialItem         BIT           NOT NULL,
    SerialNumber         NVARCHAR(50)  NULL,
    SerialStatus         NVARCHAR(50)  NULL,
    ID                   INT           NOT NULL IDENTITY(1,1) PRIMARY KEY,
    MasterID             INT           NOT NULL,
    IsAlias              BIT           NOT NULL,
    Processed            BIT           NOT NULL,
    SecCountDate         DATETIME      NULL,
    SecCountProcessed    BIT           NOT NULL,
    SecCountSerialStatus NVARCHAR(50)  NOT NULL,
    Description          NVARCHAR(MAX) NOT NULL,
    Bin                  NVARCHAR(50)  NOT NULL,
    ScannedItemcode      NVARCHAR(50)  NOT NULL,
    OnHand               FLOAT         NOT NULL,
    IsImport             BIT           NOT NULL,
    LRCost               FLOAT         NOT NULL,
    ConsOnHand           FLOAT         NOT NULL,
    SecOnHand            FLOAT         NOT NULL,
    SecConsOnHand        FLOAT         NOT NULL,
    OnHandCaptured       BIT           NOT NULL,
    SecOnHandCaptured    BIT           NOT NULL,
    LastScanDate         DATETIME      NULL
);

CREATE TABLE dbo.StockTake (
    ID                 INT           NOT NULL IDENTITY(1,1) PRIMARY KEY,
    STPeriodID         INT           NOT NULL,
    StockTakePeriod    NVARCHAR(50)  NOT NULL,
    PartNumber         NVARCHAR(30)  NOT NULL,
    Barcode            NVARCHAR(50)  NULL,
    Description        NVARCHAR(100) NULL,
    OnHandQty          FLOAT         NOT NULL,
    CountQty           FLOAT         NOT NULL,
    Variance           FLOAT         NOT NULL,
    Location           NVARCHAR(30)  NOT NULL,
    StandardCost       FLOAT         NOT NULL,
    LastReceivedCost   FLOAT         NOT NULL,
    STDate             DATETIME      NULL,
    Warehouse          NVARCHAR(50)  NOT NULL,
    InvGroup           NVARCHAR(50)  NOT NULL,
    InvType            NVARCHAR(50)  NOT NULL,
    InvBrand           NVARCHAR(50)  NOT NULL,
    Finalized          INT           NULL,
    SecCountQty        FLOAT         NOT NULL,
    SecVariance        FLOAT         NOT NULL,
    QtyINAfter         FLOAT         NOT NULL,
    QtyOUTAfter        FLOAT         NOT NULL,
    FinalizedDate      DATETIME      NULL,
    FinalizedQty       FLOAT         NOT NULL,
    FinalizedOHQty     FLOAT         NOT NULL,
    FinalizedVar       FLOAT         NOT NULL,
    IsSerialItem       BIT           NOT NULL,
    SerialNumber       NVARCHAR(50)  NULL,
    SerialStatus       NVARCHAR(50)  NULL,
    ConsOnHandQty      FLOAT         NOT NULL,
    FinalizedConsQty   FLOAT         NOT NULL,
    FinalizedConsOHQty FLOAT         NOT NULL,
    FinalizedConsVar   FLOAT         NOT NULL,
    QtyConsINAfter     FLOAT         NOT NULL,
    QtyConsOUTAfter    FLOAT         NOT NULL,
    BranchCode         NVARCHAR(20)  NOT NULL,
    IsAlias            BIT           NOT NULL,
    Colour             NVARCHAR(50)  NOT NULL,
    Size               NVARCHAR(50)  NOT NULL,
    AliasItemcode      NVARCHAR(50)  NOT NULL,
    ScanUser           NVARCHAR(50)  NOT NULL,
    SecScanUser        NVARCHAR(50)  NOT NULL,
    SecCountDate       DATETIME      NULL,
    IsLiveCount        BIT           NOT NULL,
    SecOnHandQty       FLOAT         NOT NULL,
    SecConsOnHandQty   FLOAT         NOT NULL,
    LastCountDate      DATETIME      NULL,
    MovedDuringCount   BIT           NOT NULL
);

CREATE TABLE dbo.StocktakeLocations (
    ID       INT          NOT NULL IDENTITY(1,1) PRIMARY KEY,
    Location NVARCHAR(50) NOT NULL
);

CREATE TABLE dbo.StocktakeNotCounted (
    ID               INT           NOT NULL IDENTITY(1,1) PRIMARY KEY,
    STPeriodID       INT           NOT NULL,
    MasterID         INT           NOT NULL,
    PartNumber       NVARCHAR(30)  NOT NULL,
    Barcode          NVARCHAR(50)  NOT NULL,
    Description      NVARCHAR(100) NOT NULL,
    OnHandQty        INT           NOT NULL,
    StandardCost     FLOAT         NOT NULL,
    LastReceivedCost FLOAT         NOT NULL,
    TotalCost        FLOAT         NOT NULL,
    Warehouse        NVARCHAR(50)  NOT NULL,
    InvGroup         NVARCHAR(50)  NOT NULL,
    InvType          NVARCHAR(50)  NOT NULL,
    InvBrand         NVARCHAR(50)  NOT NULL,
    IsSerialItem     BIT           NOT NULL,
    SerialNumber     NVARCHAR(50)  NOT NULL,
    SerialStatus     NVARCHAR(50)  NOT NULL,
    ConsOnHandQty    INT           NULL,
    IsAlias          BIT           NOT NULL,
    Colour           NVARCHAR(50)  NOT NULL,
    Size             NVARCHAR(50)  NOT NULL,
    AliasItemcode    NVARCHAR(50)  NOT NULL,
    SetToZero        BIT           NOT NULL,
    CSheetFinalized  BIT           NOT NULL,
    LastActionDate   DATETIME      NULL,
    Warning          BIT           NOT NULL,
    TotalCostCons    FLOAT         NOT NULL
);

-- The ERP's tables (read and written through MelvinixDataContext, the Melvinix stand-in and STDL).
-- Only the columns the program and the stand-in use.

CREATE TABLE dbo.Inventory (
    PartNumber        NVARCHAR(50)  NOT NULL PRIMARY KEY,
    Barcode           NVARCHAR(50)  NULL,
    Description       NVARCHAR(100) NULL,
    InventoryGroup    NVARCHAR(50)  NULL,
    InventoryType     NVARCHAR(50)  NULL,
    InventoryCategory NVARCHAR(50)  NULL,
    UnitPrice         FLOAT         NULL,
    StandardCost      FLOAT         NULL,
    LastReceivedCost  FLOAT         NULL,
    AverageCost       FLOAT         NULL,
    OnHandQty         FLOAT         NULL,
    ConsOHQty         FLOAT         NOT NULL,
    LotSize           BIT           NOT NULL,
    Discontinued      BIT           NOT NULL,
    Serialised        BIT           NOT NULL,
    NonStockItem      BIT           NULL,
    Deleted           BIT           NOT NULL,
    LabourItem        BIT           NOT NULL,
    WebActive         BIT           NOT NULL,
    NotTally          BIT           NOT NULL,
    LastSellingDate   DATETIME      NULL,
    LastReceivedDate  DATETIME      NULL,
    LastActionDate    DATETIME      NOT NULL,
    Supplier          NVARCHAR(50)  NULL
);

CREATE TABLE dbo.InventoryWarehouse (
    PartNumber    NVARCHAR(50) NOT NULL,
    WareHouse     NVARCHAR(50) NOT NULL,
    OnHandQty     FLOAT        NULL,
    ConsOHQty     FLOAT        NOT NULL,
    DateOHUpdated DATETIME     NULL,
    CONSTRAINT PK_InventoryWarehouse PRIMARY KEY (PartNumber, WareHouse)
);

CREATE TABLE dbo.InventoryAlias (
    Alias            NVARCHAR(30) NOT NULL PRIMARY KEY,
    Itemcode         NVARCHAR(50) NOT NULL,
    AliasBarcode     NVARCHAR(50) NULL,
    AltCost          FLOAT        NOT NULL,
    Colour           NVARCHAR(50) NULL,
    Size             NVARCHAR(50) NULL,
    OnHandQty        FLOAT        NOT NULL,
    ConsOnHandQty    FLOAT        NOT NULL,
    LastSellingDate  DATETIME     NULL,
    LastReceivedDate DATETIME     NULL
);

CREATE TABLE dbo.InventoryAliasWarehouse (
    Alias         NVARCHAR(30) NOT NULL,
    WareHouse     NVARCHAR(50) NOT NULL,
    OnHandQty     FLOAT        NOT NULL,
    ConsOnHandQty FLOAT        NOT NULL,
    CONSTRAINT PK_InventoryAliasWarehouse PRIMARY KEY (Alias, WareHouse)
);

CREATE TABLE dbo.InventorySerialNumber (
    ISID         INT          NOT NULL IDENTITY(1,1) PRIMARY KEY,
    SerialNumber NVARCHAR(50) NOT NULL,
    PartNumber   NVARCHAR(50) NULL,
    ObjectType   NVARCHAR(50) NULL,
    GRVNumber    NVARCHAR(50) NULL,
    FARegID      INT          NULL,
    CostPrice    FLOAT        NULL
);

CREATE TABLE dbo.InventoryTransaction (
    ID                INT           NOT NULL IDENTITY(1,1) PRIMARY KEY,
    Warehouse         NVARCHAR(50)  NULL,
    TransactionType   NVARCHAR(50)  NULL,
    TransactionNumber NVARCHAR(50)  NULL,
    PartNumber        NVARCHAR(50)  NULL,
    Quantity          FLOAT         NULL,
    QtyBefore         FLOAT         NULL,
    QtyAfter          FLOAT         NULL,
    UnitCostPrice     FLOAT         NULL,
    UnitSellingPrice  FLOAT         NULL,
    Reason            NVARCHAR(255) NULL,
    [User]            NVARCHAR(50)  NULL,
    [DateTime]        DATETIME      NULL
);

CREATE TABLE dbo.SerialTransaction (
    ID                INT          NOT NULL IDENTITY(1,1) PRIMARY KEY,
    WareHouse         NVARCHAR(50) NULL,
    SerialNumber      NVARCHAR(50) NULL,
    TransactionType   NVARCHAR(50) NULL,
    PartNumber        NVARCHAR(50) NULL,
    TransactionNumber NVARCHAR(50) NULL,
    [User]            NVARCHAR(50) NULL,
    [TransDate]       DATETIME     NULL
);

CREATE TABLE dbo.InventoryAltNumbers (
    PartNumber NVARCHAR(50) NOT NULL,
    AltBarcode NVARCHAR(50) NOT NULL
);

CREATE TABLE dbo.WareHouse (
    WarehouseShortName NVARCHAR(50) NOT NULL PRIMARY KEY
);

CREATE TABLE dbo.Consignments (
    ID             INT          NOT NULL IDENTITY(1,1) PRIMARY KEY,
    DocumentNo     NVARCHAR(50) NULL,
    DocType        NVARCHAR(20) NULL,
    PartNumber     NVARCHAR(50) NULL,
    AliasItemcode  NVARCHAR(50) NULL,
    Warehouse      NVARCHAR(50) NULL,
    SupplierNumber NVARCHAR(50) NULL,
    TransQty       FLOAT        NOT NULL,
    InvCost        FLOAT        NOT NULL,
    UnitCostPrice  FLOAT        NOT NULL,
    Paid           BIT          NOT NULL,
    ConsInvNo      NVARCHAR(50) NULL,
    TransDate      DATETIME     NULL
);

CREATE TABLE dbo.InvoiceHeader (
    InvoiceNumber     NVARCHAR(50) NOT NULL PRIMARY KEY,
    ClosedDate        DATETIME     NULL,
    TransactionClosed BIT          NULL,
    Cancelled         BIT          NULL
);

CREATE TABLE dbo.InvoiceLine (
    ID            INT          NOT NULL IDENTITY(1,1) PRIMARY KEY,
    InvoiceNumber NVARCHAR(50) NOT NULL,
    PartNumber    NVARCHAR(50) NULL,
    AliasItemcode NVARCHAR(50) NULL,
    Warehouse     NVARCHAR(50) NULL,
    Quantity      FLOAT        NULL,
    ConsQty       FLOAT        NULL,
    InvQty        FLOAT        NULL,
    CreditQty     FLOAT        NULL,
    UnitPrice     FLOAT        NULL,
    IsConsignment BIT          NULL
);

CREATE TABLE dbo.GRVHeader (
    GRVNumber     NVARCHAR(50) NOT NULL PRIMARY KEY,
    DeliveryDate  DATETIME     NULL,
    IsConsignment BIT          NULL
);

CREATE TABLE dbo.GRVLine (
    ID            INT          NOT NULL IDENTITY(1,1) PRIMARY KEY,
    GRVNumber     NVARCHAR(50) NOT NULL,
    PartNumber    NVARCHAR(50) NULL,
    AliasItemcode NVARCHAR(50) NULL,
    Warehouse     NVARCHAR(50) NULL,
    Qty           FLOAT        NULL
);

CREATE TABLE dbo.CreditNoteHeader (
    CreditNoteNumber NVARCHAR(50) NOT NULL PRIMARY KEY,
    CreditNoteDate   DATETIME     NULL,
    InvoiceNumber    NVARCHAR(50) NULL
);

CREATE TABLE dbo.CreditNoteLine (
    ID               INT          NOT NULL IDENTITY(1,1) PRIMARY KEY,
    CreditNoteNumber NVARCHAR(50) NOT NULL,
    PartNumber       NVARCHAR(50) NULL,
    AliasItemcode    NVARCHAR(50) NULL,
    Warehouse        NVARCHAR(50) NULL,
    Quantity         FLOAT        NULL
);

CREATE TABLE dbo.CCVHeader (
    CCVNumber     NVARCHAR(50) NOT NULL PRIMARY KEY,
    CCVDate       DATETIME     NULL,
    IsConsignment BIT          NULL
);

CREATE TABLE dbo.CCVLine (
    ID            INT          NOT NULL IDENTITY(1,1) PRIMARY KEY,
    CCVNumber     NVARCHAR(50) NOT NULL,
    PartNumber    NVARCHAR(50) NULL,
    AliasItemcode NVARCHAR(50) NULL,
    WareHouse     NVARCHAR(50) NULL,
    Quantity      FLOAT        NULL
);

CREATE TABLE dbo.TransfersIBTHeader (
    IBTNumber            NVARCHAR(50) NOT NULL PRIMARY KEY,
    IBTDate              DATETIME     NULL,
    TransactionCancelled BIT          NULL,
    Processed            BIT          NULL
);

CREATE TABLE dbo.TransfersIBTLine (
    ID            INT          NOT NULL IDENTITY(1,1) PRIMARY KEY,
    IBTNumber     NVARCHAR(50) NOT NULL,
    PartNumber    NVARCHAR(50) NULL,
    AliasItemcode NVARCHAR(50) NULL,
    Warehouse     NVARCHAR(50) NULL,
    ConsTransQty  FLOAT        NULL,
    OHTransQty    FLOAT        NULL
);

CREATE TABLE dbo.Users (
    UserName          NVARCHAR(50) NOT NULL PRIMARY KEY,
    DefaultWarehouse  NVARCHAR(50) NULL,
    DefaultBranch     NVARCHAR(20) NULL,
    StocktakeFinalise BIT          NOT NULL,
    AdvancedInventory BIT          NOT NULL
);

CREATE TABLE dbo.Branches (
    BranchCode NVARCHAR(20) NOT NULL PRIMARY KEY
);

CREATE TABLE dbo.BranchDivisions (
    BranchCode NVARCHAR(20) NOT NULL,
    Warehouse  NVARCHAR(50) NOT NULL,
    CONSTRAINT PK_BranchDivisions PRIMARY KEY (BranchCode, Warehouse)
);

-- Which inventory groups are set up in which warehouse.
CREATE TABLE dbo.codigrp (
    GroupCode NVARCHAR(50) NOT NULL,
    Warehouse NVARCHAR(50) NOT NULL,
    CONSTRAINT PK_codigrp PRIMARY KEY (GroupCode, Warehouse)
);

-- One row.
CREATE TABLE dbo.SystemSettings (
    BranchesEnabled      BIT          NOT NULL,
    AverageCosting       BIT          NOT NULL,
    FirearmsGroup        NVARCHAR(50) NULL,
    UsedFirearmsItemcode NVARCHAR(50) NULL
);

-- The label settings (MelvinixLabel's LINQLabelsDataContext); the first row is used. The logo
-- is an image file's bytes.
CREATE TABLE dbo.Parameters (
    ID           INT            NOT NULL IDENTITY(1,1) PRIMARY KEY,
    LogoLabels   VARBINARY(MAX) NULL,
    Label1Width  INT            NOT NULL,
    Label1Height INT            NOT NULL
);
