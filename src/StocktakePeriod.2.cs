/*
 * Maps dbo.StocktakePeriod rows to StocktakePeriod objects. Each object is one stocktake period
 * with its group, type, brand and warehouse values, value totals and finalisation flags. It owns
 * two child collections, the StockTake and StocktakeNotCounted rows whose STPeriodID points at its
 * ID, and one parent reference to a StocktakePeriodMaster matched on MasterID. The child
 * EntitySets carry attach and detach handlers, so adding or removing a child also sets or clears
 * that child's reference back to this period. Setters raise PropertyChanging and PropertyChanged
 * only on a real change, for change tracking and data binding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace QuateLin {
	[Table(Name="dbo.StocktakePeriod")]
	public class StocktakePeriod : INotifyPropertyChanging, INotifyPropertyChanged {
		/// <summary>
		/// Shared, unnamed PropertyChanging args reused for every change, so no allocation is
		/// needed for that event.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _ID;

		private int _MasterID;

		private string _InvGroup;

		private string _InvType;

		private string _InvBrand;

		private string _Warehouse;

		private bool _IsByGTB;

		private double _TotalValue;

		private double _ValueAfterCount;

		private double _Variance;

		private bool _ForceFinalize;

		private bool _CountSheetProcess;

		private bool _Finalized;

		private string _FinalizedBy;

		private EntitySet<StockTake> _StockTakes;

		private EntitySet<StocktakeNotCounted> _StocktakeNotCounteds;

		private EntityRef<StocktakePeriodMaster> _StocktakePeriodMaster;

		public StocktakePeriod()
		{
			// The EntitySets must be built here with handlers bound to this instance; without
			// them, adding a StockTake to StockTakes would leave its StocktakePeriod1 and
			// STPeriodID untouched.
			this._StockTakes = new EntitySet<StockTake>(new Action<StockTake>(this.attach_StockTakes), new Action<StockTake>(this.detach_StockTakes));
			this._StocktakeNotCounteds = new EntitySet<StocktakeNotCounted>(new Action<StocktakeNotCounted>(this.attach_StocktakeNotCounteds), new Action<StocktakeNotCounted>(this.detach_StocktakeNotCounteds));
			// An empty reference with nothing loaded or assigned, so MasterID can be set directly
			// until StocktakePeriodMaster is used.
			this._StocktakePeriodMaster = default(EntityRef<StocktakePeriodMaster>);
		}

		/// <summary>
		/// IDENTITY key copied back after insert; until then it is 0, and children attached
		/// beforehand receive that 0 as their STPeriodID.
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
				if ((this._ID != value))
				{
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MasterID", DbType="Int NOT NULL")]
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
					// Once the master reference is loaded or assigned, changing MasterID alone
					// throws; assign StocktakePeriodMaster instead, which writes this key itself.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsByGTB", DbType="Bit NOT NULL")]
		public bool IsByGTB
		{
			get
			{
				return this._IsByGTB;
			}
			set
			{
				if ((this._IsByGTB != value))
				{
					this.SendPropertyChanging();
					this._IsByGTB = value;
					this.SendPropertyChanged("IsByGTB");
				}
			}
		}

		/// <summary>
		/// TotalValue, ValueAfterCount and Variance are stored values; nothing here sums them from
		/// StockTakes or derives one from the others.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalValue", DbType="Float NOT NULL")]
		public double TotalValue
		{
			get
			{
				return this._TotalValue;
			}
			set
			{
				if ((this._TotalValue != value))
				{
					this.SendPropertyChanging();
					this._TotalValue = value;
					this.SendPropertyChanged("TotalValue");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValueAfterCount", DbType="Float NOT NULL")]
		public double ValueAfterCount
		{
			get
			{
				return this._ValueAfterCount;
			}
			set
			{
				if ((this._ValueAfterCount != value))
				{
					this.SendPropertyChanging();
					this._ValueAfterCount = value;
					this.SendPropertyChanged("ValueAfterCount");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Variance", DbType="Float NOT NULL")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ForceFinalize", DbType="Bit NOT NULL")]
		public bool ForceFinalize
		{
			get
			{
				return this._ForceFinalize;
			}
			set
			{
				if ((this._ForceFinalize != value))
				{
					this.SendPropertyChanging();
					this._ForceFinalize = value;
					this.SendPropertyChanged("ForceFinalize");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CountSheetProcess", DbType="Bit NOT NULL")]
		public bool CountSheetProcess
		{
			get
			{
				return this._CountSheetProcess;
			}
			set
			{
				if ((this._CountSheetProcess != value))
				{
					this.SendPropertyChanging();
					this._CountSheetProcess = value;
					this.SendPropertyChanged("CountSheetProcess");
				}
			}
		}

		/// <summary>
		/// A bool, while each StockTake has its own nullable int Finalized; changing this flag does
		/// not touch the child rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Finalized", DbType="Bit NOT NULL")]
		public bool Finalized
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinalizedBy", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string FinalizedBy
		{
			get
			{
				return this._FinalizedBy;
			}
			set
			{
				if ((this._FinalizedBy != value))
				{
					this.SendPropertyChanging();
					this._FinalizedBy = value;
					this.SendPropertyChanged("FinalizedBy");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="StocktakePeriod_StockTake", Storage="_StockTakes", ThisKey="ID", OtherKey="STPeriodID")]
		public EntitySet<StockTake> StockTakes
		{
			get
			{
				return this._StockTakes;
			}
			set
			{
				// Assign refills the existing EntitySet instead of replacing it, so the attach and
				// detach handlers set in the constructor stay in place.
				this._StockTakes.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="StocktakePeriod_StocktakeNotCounted", Storage="_StocktakeNotCounteds", ThisKey="ID", OtherKey="STPeriodID")]
		public EntitySet<StocktakeNotCounted> StocktakeNotCounteds
		{
			get
			{
				return this._StocktakeNotCounteds;
			}
			set
			{
				this._StocktakeNotCounteds.Assign(value);
			}
		}

		/// <summary>
		/// Both keys are named MasterID: this row's MasterID matches
		/// StocktakePeriodMaster.MasterID, not an ID column on the master.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="StocktakePeriodMaster_StocktakePeriod", Storage="_StocktakePeriodMaster", ThisKey="MasterID", OtherKey="MasterID", IsForeignKey=true)]
		public StocktakePeriodMaster StocktakePeriodMaster
		{
			get
			{
				return this._StocktakePeriodMaster.Entity;
			}
			set
			{
				StocktakePeriodMaster previousValue = this._StocktakePeriodMaster.Entity;
				if (((previousValue != value) 
							|| (this._StocktakePeriodMaster.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// As in StockTake.StocktakePeriod1, the reference is cleared before
						// removal and set before Add, so handlers on the master side that assign
						// back find nothing to change.
						this._StocktakePeriodMaster.Entity = null;
						previousValue.StocktakePeriods.Remove(this);
					}
					this._StocktakePeriodMaster.Entity = value;
					if ((value != null))
					{
						value.StocktakePeriods.Add(this);
						// Written to the field directly because MasterID's setter would throw once
						// the reference is assigned; clearing the master below sets it to 0.
						this._MasterID = value.MasterID;
					}
					else
					{
						this._MasterID = default(int);
					}
					this.SendPropertyChanged("StocktakePeriodMaster");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_StockTakes(StockTake entity)
		{
			// Run by StockTakes when a row is added; it warns listeners on this period, then
			// points the row here, which sets the row's STPeriodID to this period's ID.
			this.SendPropertyChanging();
			entity.StocktakePeriod1 = this;
		}

		private void detach_StockTakes(StockTake entity)
		{
			// Run when a row is removed; clearing the row's reference also sets its STPeriodID to
			// 0.
			this.SendPropertyChanging();
			entity.StocktakePeriod1 = null;
		}

		/// <summary>
		/// The same linking for StocktakeNotCounted rows, done through their StocktakePeriod
		/// property.
		/// </summary>
		private void attach_StocktakeNotCounteds(StocktakeNotCounted entity)
		{
			this.SendPropertyChanging();
			entity.StocktakePeriod = this;
		}

		private void detach_StocktakeNotCounteds(StocktakeNotCounted entity)
		{
			this.SendPropertyChanging();
			entity.StocktakePeriod = null;
		}
	}
}
