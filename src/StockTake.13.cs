/*
 * Maps each row of dbo.StockTake to a StockTake object for LINQ to SQL. Each row is one counted
 * item of a stocktake period, with first and second count figures, finalised figures, costs and
 * serial details. Every setter follows one pattern: it does nothing when the value is unchanged,
 * otherwise it raises PropertyChanging, stores the value and raises PropertyChanged with the
 * property's name. That pattern lets a DataContext track edits and lets bound grids refresh. The
 * STPeriodID column and the StocktakePeriod1 reference share one foreign key, so the reference
 * setter writes the raw key itself and the key setter refuses changes once the reference is in
 * use. StocktakePeriod.StockTakes holds the other side of this link and keeps both in step through
 * its attach and detach handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace QuateLin {
	/// <summary>
	/// Rows of dbo.StockTake map here; a DataContext turns query results into these objects and
	/// writes tracked changes back when changes are submitted.
	/// </summary>
	[Table(Name="dbo.StockTake")]
	public class StockTake : INotifyPropertyChanging, INotifyPropertyChanged {
		/// <summary>
		/// One shared changing-args instance with an empty name is reused for every
		/// PropertyChanging raise, so the setters allocate nothing for that event; listeners learn
		/// only that something is about to change, not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ID;

		private int _STPeriodID;

		private string _StockTakePeriod;

		private string _PartNumber;

		private string _Barcode;

		private string _Description;

		private double _OnHandQty;

		private double _CountQty;

		private double _Variance;

		private string _Location;

		private double _StandardCost;

		private double _LastReceivedCost;

		private System.Nullable<System.DateTime> _STDate;

		private string _Warehouse;

		private string _InvGroup;

		private string _InvType;

		private string _InvBrand;

		private System.Nullable<int> _Finalized;

		private double _SecCountQty;

		private double _SecVariance;

		private double _QtyINAfter;

		private double _QtyOUTAfter;

		private System.Nullable<System.DateTime> _FinalizedDate;

		private double _FinalizedQty;

		private double _FinalizedOHQty;

		private double _FinalizedVar;

		private bool _IsSerialItem;

		private string _SerialNumber;

		private string _SerialStatus;

		private System.Nullable<double> _ConsOnHandQty = default(double);

		private double _FinalizedConsQty;

		private double _FinalizedConsOHQty;

		private double _FinalizedConsVar;

		private double _QtyConsINAfter;

		private double _QtyConsOUTAfter;

		private string _BranchCode;

		private bool _IsAlias;

		private string _Colour;

		private string _Size;

		private string _AliasItemcode;

		private string _ScanUser;

		private string _SecScanUser;

		private System.Nullable<System.DateTime> _SecCountDate;

		/// <summary>
		/// Holds the StocktakePeriod that STPeriodID points to; HasLoadedOrAssignedValue stays
		/// false until LINQ to SQL loads it or StocktakePeriod1 is assigned, and STPeriodID's
		/// setter depends on that flag.
		/// </summary>
		private EntityRef<StocktakePeriod> _StocktakePeriod1;

		public StockTake()
		{
			// EntityRef is a struct, so this default is an empty reference with nothing loaded or
			// assigned; until the reference is touched, STPeriodID can still be set directly.
			this._StocktakePeriod1 = default(EntityRef<StocktakePeriod>);
		}

		/// <summary>
		/// Primary key filled by the database IDENTITY column; AutoSync on insert copies the new
		/// value back into _ID after the insert, so a newly created object reports 0 until it has
		/// been saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// Assigning the value already held raises no events, so the row is not marked as
				// changed and bindings do not refresh.
				if ((this._ID != value))
				{
					// PropertyChanging is raised before the field changes so the change tracker
					// can keep the original values for the update it builds; reordering these two
					// lines would lose them.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}

		/// <summary>
		/// Foreign key to StocktakePeriod.ID; it must stay equal to StocktakePeriod1's ID whenever
		/// that reference is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STPeriodID", DbType="Int NOT NULL")]
		public int STPeriodID
		{
			get
			{
				return this._STPeriodID;
			}
			set
			{
				if ((this._STPeriodID != value))
				{
					// Once the period reference has been loaded or assigned, changing the key
					// alone would make the two disagree, so this throws
					// ForeignKeyReferenceAlreadyHasValueException; to move a row to another
					// period, assign StocktakePeriod1, which writes this key itself.
					if (this._StocktakePeriod1.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._STPeriodID = value;
					this.SendPropertyChanged("STPeriodID");
				}
			}
		}

		/// <summary>
		/// A text column kept beside the numeric STPeriodID; no code here copies one into the
		/// other, so each must be set on its own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockTakePeriod", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string StockTakePeriod
		{
			get
			{
				return this._StockTakePeriod;
			}
			set
			{
				if ((this._StockTakePeriod != value))
				{
					this.SendPropertyChanging();
					this._StockTakePeriod = value;
					this.SendPropertyChanged("StockTakePeriod");
				}
			}
		}

		/// <summary>
		/// The column is NOT NULL with CanBeNull=false, yet the setter accepts null; a null left in
		/// this or any other NOT NULL string column must be replaced before the row is saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartNumber", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string PartNumber
		{
			get
			{
				return this._PartNumber;
			}
			set
			{
				if ((this._PartNumber != value))
				{
					this.SendPropertyChanging();
					this._PartNumber = value;
					this.SendPropertyChanged("PartNumber");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Barcode", DbType="NVarChar(50)")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(100)")]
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
		/// FLOAT columns map to double and the setters compare exactly, so any difference counts as
		/// a change: assigning 0.1 + 0.2 (0.30000000000000004) over a stored 0.3 raises both
		/// events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OnHandQty", DbType="FLOAT NOT NULL")]
		public double OnHandQty
		{
			get
			{
				return this._OnHandQty;
			}
			set
			{
				if ((this._OnHandQty != value))
				{
					this.SendPropertyChanging();
					this._OnHandQty = value;
					this.SendPropertyChanged("OnHandQty");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CountQty", DbType="FLOAT NOT NULL")]
		public double CountQty
		{
			get
			{
				return this._CountQty;
			}
			set
			{
				if ((this._CountQty != value))
				{
					this.SendPropertyChanging();
					this._CountQty = value;
					this.SendPropertyChanged("CountQty");
				}
			}
		}

		/// <summary>
		/// Variance is never derived here from OnHandQty and CountQty; it keeps whatever was last
		/// assigned, even after either quantity changes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Variance", DbType="FLOAT NOT NULL")]
		public double Variance
		{
			get
			{
				return this._Variance;
			}
			set
			{
				if ((this._Variance != value))
				{
					this.SendPropertyChanging();
					this._Variance = value;
					this.SendPropertyChanged("Variance");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Location", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StandardCost", DbType="Float NOT NULL")]
		public double StandardCost
		{
			get
			{
				return this._StandardCost;
			}
			set
			{
				if ((this._StandardCost != value))
				{
					this.SendPropertyChanging();
					this._StandardCost = value;
					this.SendPropertyChanged("StandardCost");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastReceivedCost", DbType="Float NOT NULL")]
		public double LastReceivedCost
		{
			get
			{
				return this._LastReceivedCost;
			}
			set
			{
				if ((this._LastReceivedCost != value))
				{
					this.SendPropertyChanging();
					this._LastReceivedCost = value;
					this.SendPropertyChanged("LastReceivedCost");
				}
			}
		}

		/// <summary>
		/// For nullable dates, != treats null and a date as different and two nulls as equal, so
		/// clearing an already empty STDate raises nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STDate", DbType="DateTime")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Warehouse", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvGroup", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string InvGroup
		{
			get
			{
				return this._InvGroup;
			}
			set
			{
				if ((this._InvGroup != value))
				{
					this.SendPropertyChanging();
					this._InvGroup = value;
					this.SendPropertyChanged("InvGroup");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvType", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string InvType
		{
			get
			{
				return this._InvType;
			}
			set
			{
				if ((this._InvType != value))
				{
					this.SendPropertyChanging();
					this._InvType = value;
					this.SendPropertyChanged("InvType");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvBrand", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string InvBrand
		{
			get
			{
				return this._InvBrand;
			}
			set
			{
				if ((this._InvBrand != value))
				{
					this.SendPropertyChanging();
					this._InvBrand = value;
					this.SendPropertyChanged("InvBrand");
				}
			}
		}

		/// <summary>
		/// A nullable Int, unlike the bool Finalized on StocktakePeriod; null equals null in the
		/// comparison, so only the first of two null assignments raises events, and changing it
		/// updates none of the Finalized quantity fields below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Finalized", DbType="Int")]
		public System.Nullable<int> Finalized
		{
			get
			{
				return this._Finalized;
			}
			set
			{
				if ((this._Finalized != value))
				{
					this.SendPropertyChanging();
					this._Finalized = value;
					this.SendPropertyChanged("Finalized");
				}
			}
		}

		/// <summary>
		/// The second-count quantity, paired with SecVariance below; as with CountQty and Variance,
		/// neither is computed from the other here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SecCountQty", DbType="FLOAT NOT NULL")]
		public double SecCountQty
		{
			get
			{
				return this._SecCountQty;
			}
			set
			{
				if ((this._SecCountQty != value))
				{
					this.SendPropertyChanging();
					this._SecCountQty = value;
					this.SendPropertyChanged("SecCountQty");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SecVariance", DbType="FLOAT NOT NULL")]
		public double SecVariance
		{
			get
			{
				return this._SecVariance;
			}
			set
			{
				if ((this._SecVariance != value))
				{
					this.SendPropertyChanging();
					this._SecVariance = value;
					this.SendPropertyChanged("SecVariance");
				}
			}
		}

		/// <summary>
		/// QtyINAfter and QtyOUTAfter are plain stored quantities; no setter in this class reads
		/// them or adjusts OnHandQty from them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QtyINAfter", DbType="FLOAT NOT NULL")]
		public double QtyINAfter
		{
			get
			{
				return this._QtyINAfter;
			}
			set
			{
				if ((this._QtyINAfter != value))
				{
					this.SendPropertyChanging();
					this._QtyINAfter = value;
					this.SendPropertyChanged("QtyINAfter");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QtyOUTAfter", DbType="FLOAT NOT NULL")]
		public double QtyOUTAfter
		{
			get
			{
				return this._QtyOUTAfter;
			}
			set
			{
				if ((this._QtyOUTAfter != value))
				{
					this.SendPropertyChanging();
					this._QtyOUTAfter = value;
					this.SendPropertyChanged("QtyOUTAfter");
				}
			}
		}

		/// <summary>
		/// FinalizedDate and the Finalized quantities are separate columns; setting one leaves the
		/// others unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinalizedDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> FinalizedDate
		{
			get
			{
				return this._FinalizedDate;
			}
			set
			{
				if ((this._FinalizedDate != value))
				{
					this.SendPropertyChanging();
					this._FinalizedDate = value;
					this.SendPropertyChanged("FinalizedDate");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinalizedQty", DbType="FLOAT NOT NULL")]
		public double FinalizedQty
		{
			get
			{
				return this._FinalizedQty;
			}
			set
			{
				if ((this._FinalizedQty != value))
				{
					this.SendPropertyChanging();
					this._FinalizedQty = value;
					this.SendPropertyChanged("FinalizedQty");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinalizedOHQty", DbType="FLOAT NOT NULL")]
		public double FinalizedOHQty
		{
			get
			{
				return this._FinalizedOHQty;
			}
			set
			{
				if ((this._FinalizedOHQty != value))
				{
					this.SendPropertyChanging();
					this._FinalizedOHQty = value;
					this.SendPropertyChanged("FinalizedOHQty");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinalizedVar", DbType="FLOAT NOT NULL")]
		public double FinalizedVar
		{
			get
			{
				return this._FinalizedVar;
			}
			set
			{
				if ((this._FinalizedVar != value))
				{
					this.SendPropertyChanging();
					this._FinalizedVar = value;
					this.SendPropertyChanged("FinalizedVar");
				}
			}
		}

		/// <summary>
		/// A Bit NOT NULL column mapped to bool, so a new object starts as false; SerialNumber and
		/// SerialStatus are stored independently of it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsSerialItem", DbType="Bit NOT NULL")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SerialNumber", DbType="NVarChar(50)")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SerialStatus", DbType="NVarChar(50)")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsOnHandQty", DbType="FLOAT NOT NULL")]
		public System.Nullable<double> ConsOnHandQty
		{
			get
			{
				return this._ConsOnHandQty;
			}
			set
			{
				if ((this._ConsOnHandQty != value))
				{
					this.SendPropertyChanging();
					this._ConsOnHandQty = value;
					this.SendPropertyChanged("ConsOnHandQty");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinalizedConsQty", DbType="FLOAT NOT NULL")]
		public double FinalizedConsQty
		{
			get
			{
				return this._FinalizedConsQty;
			}
			set
			{
				if ((this._FinalizedConsQty != value))
				{
					this.SendPropertyChanging();
					this._FinalizedConsQty = value;
					this.SendPropertyChanged("FinalizedConsQty");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinalizedConsOHQty", DbType="FLOAT NOT NULL")]
		public double FinalizedConsOHQty
		{
			get
			{
				return this._FinalizedConsOHQty;
			}
			set
			{
				if ((this._FinalizedConsOHQty != value))
				{
					this.SendPropertyChanging();
					this._FinalizedConsOHQty = value;
					this.SendPropertyChanged("FinalizedConsOHQty");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinalizedConsVar", DbType="FLOAT NOT NULL")]
		public double FinalizedConsVar
		{
			get
			{
				return this._FinalizedConsVar;
			}
			set
			{
				if ((this._FinalizedConsVar != value))
				{
					this.SendPropertyChanging();
					this._FinalizedConsVar = value;
					this.SendPropertyChanged("FinalizedConsVar");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QtyConsINAfter", DbType="FLOAT NOT NULL")]
		public double QtyConsINAfter
		{
			get
			{
				return this._QtyConsINAfter;
			}
			set
			{
				if ((this._QtyConsINAfter != value))
				{
					this.SendPropertyChanging();
					this._QtyConsINAfter = value;
					this.SendPropertyChanged("QtyConsINAfter");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QtyConsOUTAfter", DbType="FLOAT NOT NULL")]
		public double QtyConsOUTAfter
		{
			get
			{
				return this._QtyConsOUTAfter;
			}
			set
			{
				if ((this._QtyConsOUTAfter != value))
				{
					this.SendPropertyChanging();
					this._QtyConsOUTAfter = value;
					this.SendPropertyChanged("QtyConsOUTAfter");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BranchCode", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string BranchCode
		{
			get
			{
				return this._BranchCode;
			}
			set
			{
				if ((this._BranchCode != value))
				{
					this.SendPropertyChanging();
					this._BranchCode = value;
					this.SendPropertyChanged("BranchCode");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsAlias", DbType="Bit NOT NULL")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Colour", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Colour
		{
			get
			{
				return this._Colour;
			}
			set
			{
				if ((this._Colour != value))
				{
					this.SendPropertyChanging();
					this._Colour = value;
					this.SendPropertyChanged("Colour");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Size", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Size
		{
			get
			{
				return this._Size;
			}
			set
			{
				if ((this._Size != value))
				{
					this.SendPropertyChanging();
					this._Size = value;
					this.SendPropertyChanged("Size");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AliasItemcode", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string AliasItemcode
		{
			get
			{
				return this._AliasItemcode;
			}
			set
			{
				if ((this._AliasItemcode != value))
				{
					this.SendPropertyChanging();
					this._AliasItemcode = value;
					this.SendPropertyChanged("AliasItemcode");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScanUser", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string ScanUser
		{
			get
			{
				return this._ScanUser;
			}
			set
			{
				if ((this._ScanUser != value))
				{
					this.SendPropertyChanging();
					this._ScanUser = value;
					this.SendPropertyChanged("ScanUser");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SecScanUser", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string SecScanUser
		{
			get
			{
				return this._SecScanUser;
			}
			set
			{
				if ((this._SecScanUser != value))
				{
					this.SendPropertyChanging();
					this._SecScanUser = value;
					this.SendPropertyChanged("SecScanUser");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SecCountDate", DbType="DateTime")]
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

		/// <summary>
		/// STPeriodID on this side matches ID on StocktakePeriod; IsForeignKey marks this side as
		/// owning the key, and the association name pairs it with StocktakePeriod.StockTakes.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="StocktakePeriod_StockTake", Storage="_StocktakePeriod1", ThisKey="STPeriodID", OtherKey="ID", IsForeignKey=true)]
		public StocktakePeriod StocktakePeriod1
		{
			get
			{
				return this._StocktakePeriod1.Entity;
			}
			set
			{
				StocktakePeriod previousValue = this._StocktakePeriod1.Entity;
				// The body also runs when the value is unchanged but nothing has been loaded or
				// assigned yet, so even a first assignment of null marks the reference as
				// assigned.
				if (((previousValue != value) 
							|| (this._StocktakePeriod1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row is removed from the old
						// period's StockTakes. That removal runs the period's detach handler,
						// which assigns null back here; because the reference already holds null
						// and counts as assigned, that nested call does nothing.
						this._StocktakePeriod1.Entity = null;
						previousValue.StockTakes.Remove(this);
					}
					// The new period is stored before being told, so the attach handler run by Add
					// assigns this same period back, finds it unchanged and already assigned, and
					// returns without recursing.
					this._StocktakePeriod1.Entity = value;
					if ((value != null))
					{
						value.StockTakes.Add(this);
						// The key is written to the field, not through STPeriodID, whose setter
						// would throw now that the reference is assigned; for a period not yet
						// inserted, value.ID is still 0, so that 0 is copied here.
						this._STPeriodID = value.ID;
					}
					else
					{
						// Clearing the reference sets the key to 0.
						this._STPeriodID = default(int);
					}
					// Only the reference's name is reported, so bindings on STPeriodID are not
					// told that the key changed alongside it.
					this.SendPropertyChanged("StocktakePeriod1");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises PropertyChanging with the shared args; with no subscriber nothing happens. Being
		/// virtual, a subclass can observe every change from this one place.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// New args are created on each raise, carrying the property name string each setter
		/// passes, so renaming a property means updating that string too or listeners will watch
		/// the old name.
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
