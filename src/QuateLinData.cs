/*
 * Maps the stock count database to LINQ to SQL classes: STDataContext opens a connection and
 * exposes one queryable table per entity type, and StockTakeQ maps each column of dbo.StockTakeQ
 * to a property. Every StockTakeQ setter raises PropertyChanging before storing a new value and
 * PropertyChanged after it, which lets the context track what must be written back on submit. Each
 * record links to one StocktakePeriodMaster through MasterID. The association property and the
 * MasterID setter keep the key and the loaded reference in step, and once a reference is loaded or
 * assigned, only the association property may change the key.
 */
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using MelvinixDataLib;
using System.Data.SqlClient;

namespace QuateLin
{
    /// <summary>
    /// Gives the context class a database name; the connection itself always comes from whichever
    /// constructor is used.
    /// </summary>
    [global::System.Data.Linq.Mapping.DatabaseAttribute(Name = "NewDataSQL")]
    public class STDataContext : System.Data.Linq.DataContext
    {
        /// <summary>
        /// One attribute-based mapping is shared by every context instance, so the column and
        /// association metadata read from the attributes below is built once rather than for each
        /// context.
        /// </summary>
        private static MappingSource mappingSource = new AttributeMappingSource();

        /// <summary>
        /// Parameterless form: connects with the NewDataSQLConnectionString setting from
        /// MelvinixDataLib and uses the shared attribute mapping.
        /// </summary>
        public STDataContext()
            : base(MelvinixDataLib.ConnectionSettings.Default.NewDataSQLConnectionString, mappingSource)
        {
        }
        
        /// <summary>
        /// Takes a connection string and keeps the shared attribute mapping.
        /// </summary>
        public STDataContext(string connection) : 
                base(connection, mappingSource)
        {
        }
        
        /// <summary>
        /// Works over an existing connection. If that connection is already open, LINQ to SQL
        /// leaves it open after each command instead of closing it.
        /// </summary>
        public STDataContext(System.Data.IDbConnection connection) : 
                base(connection, mappingSource)
        {
        }
        
        /// <summary>
        /// Lets the caller replace the attribute mapping. Inside this constructor the parameter
        /// hides the static field of the same name, so base receives the caller's mapping.
        /// </summary>
        public STDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
                base(connection, mappingSource)
        {
        }
        
        /// <summary>
        /// Same as the constructor above, but over an existing connection.
        /// </summary>
        public STDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
                base(connection, mappingSource)
        {
        }
        

        /// <summary>
        /// Each table property is a live handle over the table for its type. Queries built on it
        /// run only when enumerated, and inserts or deletes queued on it reach the database on
        /// SubmitChanges.
        /// </summary>
        public System.Data.Linq.Table<StockTakeQ> StockTakeQs
        {
            get
            {
                return this.GetTable<StockTakeQ>();
            }
        }

        public System.Data.Linq.Table<StockTake> StockTakes
        {
            get
            {
                return this.GetTable<StockTake>();
            }
        }

        public System.Data.Linq.Table<StocktakePeriod> StocktakePeriods
        {
            get
            {
                return this.GetTable<StocktakePeriod>();
            }
        }
        
        /// <summary>
        /// These master rows are the parent side of the StockTakeQ association below, joined on
        /// MasterID.
        /// </summary>
        public System.Data.Linq.Table<StocktakePeriodMaster> StocktakePeriodMasters
        {
            get
            {
                return this.GetTable<StocktakePeriodMaster>();
            }
        }
        
        public System.Data.Linq.Table<StocktakeLocation> StocktakeLocations
        {
            get
            {
                return this.GetTable<StocktakeLocation>();
            }
        }
        
        public System.Data.Linq.Table<StocktakeNotCounted> StocktakeNotCounteds
        {
            get
            {
                return this.GetTable<StocktakeNotCounted>();
            }
        }
    }

    /// <summary>
    /// One scanned count record per row of dbo.StockTakeQ. Columns are mapped with Storage set to
    /// the backing field, so LINQ to SQL reads and writes the field directly when it loads rows or
    /// syncs generated values. That path bypasses the setters and their events; only application
    /// code goes through the setters.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.StockTakeQ")]
    public class StockTakeQ : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One nameless argument serves every property. The changing event only has to tell the
        /// context that the entity is about to change, so that it can copy the original values.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        private string _StockTakePeriod;
        
        private string _Barcode;
        
        private double _Qty;
        
        private string _Location;
        
        private System.Nullable<System.DateTime> _STDate;
        
        private string _Warehouse;
        
        private bool _IsSecondCount;
        
        private double _SCQty;
        
        private string _FirstScanUser;
        
        private string _SecondScanUser;
        
        private bool _IsSerialItem;
        
        private string _SerialNumber;
        
        private string _SerialStatus;

        /// <summary>
        /// Database-generated key; it stays 0 on a new record until its insert is submitted.
        /// </summary>
        private int _ID;

        /// <summary>
        /// Foreign key to StocktakePeriodMaster, kept in step with _StocktakePeriodMaster by the
        /// association setter.
        /// </summary>
        private int _MasterID;

        private bool _IsAlias;

        private bool _Processed;

        private System.Nullable<System.DateTime> _SecCountDate;

        private bool _SecCountProcessed;

        private string _SecCountSerialStatus;

        private string _Description;

        private string _Bin;

        private string _ScannedItemcode;

        private double _OnHand;

        private bool _IsImport;

        private double _LRCost;

        private System.Nullable<System.DateTime> _LastScanDate;

        private double _ConsOnHand;

        private double _SecOnHand;

        private double _SecConsOnHand;

        private bool _OnHandCaptured;

        private bool _SecOnHandCaptured;

        /// <summary>
        /// Holds the parent master once the context loads it or code assigns it.
        /// </summary>
        private EntityRef<StocktakePeriodMaster> _StocktakePeriodMaster;

        /// <summary>
        /// A default EntityRef has no loaded or assigned value, and that is the state in which the
        /// MasterID setter accepts a raw key.
        /// </summary>
        public StockTakeQ()
        {
            this._StocktakePeriodMaster = default(EntityRef<StocktakePeriodMaster>);
        }

        /// <summary>
        /// NChar is fixed width, so a value read back is padded with spaces to 10 characters. A
        /// stored "P1" returns as "P1" followed by eight spaces, and assigning the unpadded "P1"
        /// afterwards counts as a change.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_StockTakePeriod", DbType = "NChar(10) NOT NULL", CanBeNull = false)]
        public string StockTakePeriod
        {
            get
            {
                return this._StockTakePeriod;
            }
            set
            {
                // Equal values return early, so assigning the current value raises no events and
                // leaves the record unmodified in the context's eyes.
                if ((this._StockTakePeriod != value))
                {
                    // The changing event is raised before the field is written, so the context can
                    // capture the original value while it is still there.
                    this.SendPropertyChanging();
                    this._StockTakePeriod = value;
                    // The changed event carries the property name, so listeners know which
                    // property now holds a new value.
                    this.SendPropertyChanged("StockTakePeriod");
                }
            }
        }

        /// <summary>
        /// Fixed width of 30, padded on read like StockTakePeriod. It is NOT NULL, so a new record
        /// needs a barcode before its insert is submitted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Barcode", DbType = "NChar(30) NOT NULL", CanBeNull = false)]
        public string Barcode
        {
            get
            {
                return this._Barcode;
            }
            set
            {
                if ((this._Barcode != value))
                {
                    this.SendPropertyChanging();
                    this._Barcode = value;
                    this.SendPropertyChanged("Barcode");
                }
            }
        }

        /// <summary>
        /// FLOAT maps to double, and the setter's != is an exact comparison. For example, 2.0 and a
        /// computed 1.9999999999 count as different values, so the assignment marks the record
        /// changed.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Qty", DbType = "FLOAT NOT NULL")]
        public double Qty
        {
            get
            {
                return this._Qty;
            }
            set
            {
                if ((this._Qty != value))
                {
                    this.SendPropertyChanging();
                    this._Qty = value;
                    this.SendPropertyChanged("Qty");
                }
            }
        }

        /// <summary>
        /// Also NChar(30) NOT NULL, and padded to 30 characters on read.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Location", DbType = "NChar(30) NOT NULL", CanBeNull = false)]
        public string Location
        {
            get
            {
                return this._Location;
            }
            set
            {
                if ((this._Location != value))
                {
                    this.SendPropertyChanging();
                    this._Location = value;
                    this.SendPropertyChanged("Location");
                }
            }
        }

        /// <summary>
        /// Nullable DateTime. The setter's != treats null against null as equal, and null against
        /// any date as a change.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_STDate", DbType = "DateTime")]
        public System.Nullable<System.DateTime> STDate
        {
            get
            {
                return this._STDate;
            }
            set
            {
                if ((this._STDate != value))
                {
                    this.SendPropertyChanging();
                    this._STDate = value;
                    this.SendPropertyChanged("STDate");
                }
            }
        }

        /// <summary>
        /// NChar(50) without NOT NULL, so null is accepted. Non-null values come back padded to 50
        /// characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Warehouse", DbType = "NChar(50)")]
        public string Warehouse
        {
            get
            {
                return this._Warehouse;
            }
            set
            {
                if ((this._Warehouse != value))
                {
                    this.SendPropertyChanging();
                    this._Warehouse = value;
                    this.SendPropertyChanged("Warehouse");
                }
            }
        }

        /// <summary>
        /// Bit NOT NULL maps to bool; a new record holds false until it is set.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IsSecondCount", DbType = "Bit NOT NULL")]
        public bool IsSecondCount
        {
            get
            {
                return this._IsSecondCount;
            }
            set
            {
                if ((this._IsSecondCount != value))
                {
                    this.SendPropertyChanging();
                    this._IsSecondCount = value;
                    this.SendPropertyChanged("IsSecondCount");
                }
            }
        }

        /// <summary>
        /// Another FLOAT NOT NULL double, and 0 on a new record until it is assigned.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SCQty", DbType = "FLOAT NOT NULL")]
        public double SCQty
        {
            get
            {
                return this._SCQty;
            }
            set
            {
                if ((this._SCQty != value))
                {
                    this.SendPropertyChanging();
                    this._SCQty = value;
                    this.SendPropertyChanged("SCQty");
                }
            }
        }

        /// <summary>
        /// Nullable NChar(20); values come back padded to 20 characters.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_FirstScanUser", DbType = "NChar(20)")]
        public string FirstScanUser
        {
            get
            {
                return this._FirstScanUser;
            }
            set
            {
                if ((this._FirstScanUser != value))
                {
                    this.SendPropertyChanging();
                    this._FirstScanUser = value;
                    this.SendPropertyChanged("FirstScanUser");
                }
            }
        }

        /// <summary>
        /// Same shape as FirstScanUser: nullable and padded to 20 on read.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SecondScanUser", DbType = "NChar(20)")]
        public string SecondScanUser
        {
            get
            {
                return this._SecondScanUser;
            }
            set
            {
                if ((this._SecondScanUser != value))
                {
                    this.SendPropertyChanging();
                    this._SecondScanUser = value;
                    this.SendPropertyChanged("SecondScanUser");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IsSerialItem", DbType = "Bit NOT NULL")]
        public bool IsSerialItem
        {
            get
            {
                return this._IsSerialItem;
            }
            set
            {
                if ((this._IsSerialItem != value))
                {
                    this.SendPropertyChanging();
                    this._IsSerialItem = value;
                    this.SendPropertyChanged("IsSerialItem");
                }
            }
        }

        /// <summary>
        /// NVarChar is variable width, so unlike the NChar columns this value comes back without
        /// padding. Null is allowed.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SerialNumber", DbType = "NVarChar(50)")]
        public string SerialNumber
        {
            get
            {
                return this._SerialNumber;
            }
            set
            {
                if ((this._SerialNumber != value))
                {
                    this.SendPropertyChanging();
                    this._SerialNumber = value;
                    this.SendPropertyChanged("SerialNumber");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SerialStatus", DbType = "NVarChar(50)")]
        public string SerialStatus
        {
            get
            {
                return this._SerialStatus;
            }
            set
            {
                if ((this._SerialStatus != value))
                {
                    this.SendPropertyChanging();
                    this._SerialStatus = value;
                    this.SendPropertyChanged("SerialStatus");
                }
            }
        }

        /// <summary>
        /// IDENTITY column: IsDbGenerated keeps ID out of INSERT statements, and AutoSync.OnInsert
        /// makes the context read the generated number back into _ID after the insert. As primary
        /// key, it is also the value the context uses to recognise the same row loaded twice.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                if ((this._ID != value))
                {
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_MasterID", DbType = "Int NOT NULL")]
        public int MasterID
        {
            get
            {
                return this._MasterID;
            }
            set
            {
                if ((this._MasterID != value))
                {
                    // Once the parent master has been loaded or assigned, the raw key can no
                    // longer change, and the association property must be used instead. On a
                    // record attached to a context, simply reading StocktakePeriodMaster can
                    // trigger that load, so set MasterID before touching the association.
                    if (this._StocktakePeriodMaster.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._MasterID = value;
                    this.SendPropertyChanged("MasterID");
                }
            }
        }

        /// <summary>
        /// Bit NOT NULL; false on a new record.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IsAlias", DbType = "Bit NOT NULL")]
        public bool IsAlias
        {
            get
            {
                return this._IsAlias;
            }
            set
            {
                if ((this._IsAlias != value))
                {
                    this.SendPropertyChanging();
                    this._IsAlias = value;
                    this.SendPropertyChanged("IsAlias");
                }
            }
        }

        /// <summary>
        /// Bit NOT NULL; false on a new record until it is set.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Processed", DbType = "Bit NOT NULL")]
        public bool Processed
        {
            get
            {
                return this._Processed;
            }
            set
            {
                if ((this._Processed != value))
                {
                    this.SendPropertyChanging();
                    this._Processed = value;
                    this.SendPropertyChanged("Processed");
                }
            }
        }

        /// <summary>
        /// Nullable like STDate, with the same null comparison rules in the setter.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SecCountDate", DbType = "DateTime")]
        public System.Nullable<System.DateTime> SecCountDate
        {
            get
            {
                return this._SecCountDate;
            }
            set
            {
                if ((this._SecCountDate != value))
                {
                    this.SendPropertyChanging();
                    this._SecCountDate = value;
                    this.SendPropertyChanged("SecCountDate");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SecCountProcessed", DbType = "Bit NOT NULL")]
        public bool SecCountProcessed
        {
            get
            {
                return this._SecCountProcessed;
            }
            set
            {
                if ((this._SecCountProcessed != value))
                {
                    this.SendPropertyChanging();
                    this._SecCountProcessed = value;
                    this.SendPropertyChanged("SecCountProcessed");
                }
            }
        }

        /// <summary>
        /// Unlike SerialStatus, this column is NOT NULL, so it must be given a value before a new
        /// record is inserted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SecCountSerialStatus", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string SecCountSerialStatus
        {
            get
            {
                return this._SecCountSerialStatus;
            }
            set
            {
                if ((this._SecCountSerialStatus != value))
                {
                    this.SendPropertyChanging();
                    this._SecCountSerialStatus = value;
                    this.SendPropertyChanged("SecCountSerialStatus");
                }
            }
        }

        /// <summary>
        /// NVarChar(MAX) NOT NULL: the column sets no length limit, but it rejects null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Description", DbType = "NVarChar(MAX) NOT NULL", CanBeNull = false)]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                if ((this._Description != value))
                {
                    this.SendPropertyChanging();
                    this._Description = value;
                    this.SendPropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// NOT NULL variable-width string, so it keeps no padding but must be set before an insert.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Bin", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string Bin
        {
            get
            {
                return this._Bin;
            }
            set
            {
                if ((this._Bin != value))
                {
                    this.SendPropertyChanging();
                    this._Bin = value;
                    this.SendPropertyChanged("Bin");
                }
            }
        }

        /// <summary>
        /// Same rules as Bin: NOT NULL and unpadded.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ScannedItemcode", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string ScannedItemcode
        {
            get
            {
                return this._ScannedItemcode;
            }
            set
            {
                if ((this._ScannedItemcode != value))
                {
                    this.SendPropertyChanging();
                    this._ScannedItemcode = value;
                    this.SendPropertyChanged("ScannedItemcode");
                }
            }
        }

        /// <summary>
        /// FLOAT NOT NULL double; like Qty, it is compared exactly in the setter.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_OnHand", DbType = "FLOAT NOT NULL")]
        public double OnHand
        {
            get
            {
                return this._OnHand;
            }
            set
            {
                if ((this._OnHand != value))
                {
                    this.SendPropertyChanging();
                    this._OnHand = value;
                    this.SendPropertyChanged("OnHand");
                }
            }
        }

        /// <summary>
        /// Bit NOT NULL; false on a new record.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_IsImport", DbType = "Bit NOT NULL")]
        public bool IsImport
        {
            get
            {
                return this._IsImport;
            }
            set
            {
                if ((this._IsImport != value))
                {
                    this.SendPropertyChanging();
                    this._IsImport = value;
                    this.SendPropertyChanged("IsImport");
                }
            }
        }

        /// <summary>
        /// Mapped as Float, the same SQL type as the FLOAT columns above; 0 on a new record until
        /// it is set.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LRCost", DbType = "Float NOT NULL")]
        public double LRCost
        {
            get
            {
                return this._LRCost;
            }
            set
            {
                if ((this._LRCost != value))
                {
                    this.SendPropertyChanging();
                    this._LRCost = value;
                    this.SendPropertyChanged("LRCost");
                }
            }
        }

        /// <summary>
        /// FLOAT NOT NULL double, 0 until assigned.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ConsOnHand", DbType = "Float NOT NULL")]
        public double ConsOnHand
        {
            get
            {
                return this._ConsOnHand;
            }
            set
            {
                if ((this._ConsOnHand != value))
                {
                    this.SendPropertyChanging();
                    this._ConsOnHand = value;
                    this.SendPropertyChanged("ConsOnHand");
                }
            }
        }

        /// <summary>
        /// FLOAT NOT NULL double, 0 until assigned.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SecOnHand", DbType = "Float NOT NULL")]
        public double SecOnHand
        {
            get
            {
                return this._SecOnHand;
            }
            set
            {
                if ((this._SecOnHand != value))
                {
                    this.SendPropertyChanging();
                    this._SecOnHand = value;
                    this.SendPropertyChanged("SecOnHand");
                }
            }
        }

        /// <summary>
        /// FLOAT NOT NULL double, 0 until assigned.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SecConsOnHand", DbType = "Float NOT NULL")]
        public double SecConsOnHand
        {
            get
            {
                return this._SecConsOnHand;
            }
            set
            {
                if ((this._SecConsOnHand != value))
                {
                    this.SendPropertyChanging();
                    this._SecConsOnHand = value;
                    this.SendPropertyChanged("SecConsOnHand");
                }
            }
        }

        /// <summary>
        /// Bit NOT NULL; false on a new record.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_OnHandCaptured", DbType = "Bit NOT NULL")]
        public bool OnHandCaptured
        {
            get
            {
                return this._OnHandCaptured;
            }
            set
            {
                if ((this._OnHandCaptured != value))
                {
                    this.SendPropertyChanging();
                    this._OnHandCaptured = value;
                    this.SendPropertyChanged("OnHandCaptured");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SecOnHandCaptured", DbType = "Bit NOT NULL")]
        public bool SecOnHandCaptured
        {
            get
            {
                return this._SecOnHandCaptured;
            }
            set
            {
                if ((this._SecOnHandCaptured != value))
                {
                    this.SendPropertyChanging();
                    this._SecOnHandCaptured = value;
                    this.SendPropertyChanged("SecOnHandCaptured");
                }
            }
        }

        /// <summary>
        /// Nullable DateTime, null on a new record until it is set.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LastScanDate", DbType = "DateTime")]
        public System.Nullable<System.DateTime> LastScanDate
        {
            get
            {
                return this._LastScanDate;
            }
            set
            {
                if ((this._LastScanDate != value))
                {
                    this.SendPropertyChanging();
                    this._LastScanDate = value;
                    this.SendPropertyChanged("LastScanDate");
                }
            }
        }

        /// <summary>
        /// Foreign-key side of the link to StocktakePeriodMaster, matching this record's MasterID
        /// to the master's MasterID. Reading it may load the master from the database through the
        /// EntityRef.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "StocktakePeriodMaster_StockTakeQ", Storage = "_StocktakePeriodMaster", ThisKey = "MasterID", OtherKey = "MasterID", IsForeignKey = true)]
        public StocktakePeriodMaster StocktakePeriodMaster
        {
            get
            {
                return this._StocktakePeriodMaster.Entity;
            }
            set
            {
                StocktakePeriodMaster previousValue = this._StocktakePeriodMaster.Entity;
                // The body runs when the master changes, and also on the first assignment even of
                // the same value. Assigning null to a record that never had a master therefore
                // still marks the reference as assigned and resets the key. Example: a new record
                // with MasterID 5 that is given StocktakePeriodMaster = null ends with MasterID 0.
                if (((previousValue != value) 
                            || (this._StocktakePeriodMaster.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before this record is removed from the old
                        // master's collection. If that removal calls back into this setter with
                        // null, the check above finds nothing to change and the call ends there.
                        this._StocktakePeriodMaster.Entity = null;
                        previousValue.StockTakeQs.Remove(this);
                    }
                    this._StocktakePeriodMaster.Entity = value;
                    if ((value != null))
                    {
                        // Adding the record to the new master's collection keeps both sides of the
                        // association consistent in memory before any submit.
                        value.StockTakeQs.Add(this);
                        // The key is written to the field rather than the MasterID property,
                        // because the reference now holds a value and the property setter would
                        // throw. No MasterID change event is raised, only the
                        // StocktakePeriodMaster one. Example: assigning a master whose MasterID is
                        // 7 leaves this record's MasterID at 7.
                        this._MasterID = value.MasterID;
                    }
                    else
                    {
                        // With no master, the key falls back to 0.
                        this._MasterID = default(int);
                    }
                    this.SendPropertyChanged("StocktakePeriodMaster");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached; otherwise it passes the shared nameless
        /// argument.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// A new argument object is built on each call because, unlike the changing event, this one
        /// names the property.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
