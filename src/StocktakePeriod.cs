/*
 * Maps one row of dbo.StocktakePeriod to an object that LINQ to SQL can track and Windows Forms
 * controls can bind to. Each column setter compares the new value with the stored one. Only when
 * they differ does it run a changing hook, raise PropertyChanging, store the value, raise
 * PropertyChanged and run a changed hook. The child sets StockTakes and StocktakeNotCounteds and
 * the parent reference StocktakePeriodMaster stay linked both ways through attach and detach
 * callbacks, so adding a child to a set also points the child back at this period. MasterID and
 * the parent reference share one key, and once the parent is loaded or assigned only the reference
 * may change it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace QuateLin
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.StocktakePeriod")]
	public partial class StocktakePeriod : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging
		/// event. Listeners are only told that something on this object is about to change, not
		/// which property, so one object serves every setter.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key. After an insert, AutoSync.OnInsert writes the identity value back here.
		/// StockTakes and StocktakeNotCounteds join on it through their STPeriodID.
		/// </summary>
		private int _ID;
		
		/// <summary>
		/// Foreign key to StocktakePeriodMaster.MasterID. The reference setter below writes this
		/// field directly so the key and the reference agree.
		/// </summary>
		private int _MasterID;
		
		private string _InvGroup;
		
		private string _InvType;
		
		private string _InvBrand;
		
		private string _Warehouse;
		
		private bool _IsByGTB;
		
		/// <summary>
		/// TotalValue, ValueAfterCount and Variance are stored independently. No setter here
		/// recomputes Variance when the other two change, so any relation between them is kept only
		/// by the code that assigns them.
		/// </summary>
		private double _TotalValue;
		
		private double _ValueAfterCount;
		
		private double _Variance;
		
		private bool _ForceFinalize;
		
		private bool _CountSheetProcess;
		
		/// <summary>
		/// Finalized and FinalizedBy have no link in the setters: setting Finalized to true leaves
		/// FinalizedBy as it was, and the reverse.
		/// </summary>
		private bool _Finalized;
		
		private string _FinalizedBy;
		
		/// <summary>
		/// The EntitySet objects are created once in the constructor and never replaced. Later
		/// changes only alter their contents, so the attach and detach callbacks stay wired.
		/// </summary>
		private EntitySet<StockTake> _StockTakes;
		
		private EntitySet<StocktakeNotCounted> _StocktakeNotCounteds;
		
		/// <summary>
		/// Its HasLoadedOrAssignedValue flag decides whether MasterID may still be written
		/// directly.
		/// </summary>
		private EntityRef<StocktakePeriodMaster> _StocktakePeriodMaster;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Partial hooks for another part of this class. A partial method with no body anywhere has its
    /// calls dropped, so the setters cost nothing for it. A Changing hook runs before any event or
    /// write, so an exception thrown there leaves the value and listeners untouched.
    /// </summary>
    partial void OnLoaded();
    partial void OnValidate(System.Data.Linq.ChangeAction action);
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnMasterIDChanging(int value);
    partial void OnMasterIDChanged();
    partial void OnInvGroupChanging(string value);
    partial void OnInvGroupChanged();
    partial void OnInvTypeChanging(string value);
    partial void OnInvTypeChanged();
    partial void OnInvBrandChanging(string value);
    partial void OnInvBrandChanged();
    partial void OnWarehouseChanging(string value);
    partial void OnWarehouseChanged();
    partial void OnIsByGTBChanging(bool value);
    partial void OnIsByGTBChanged();
    partial void OnTotalValueChanging(double value);
    partial void OnTotalValueChanged();
    partial void OnValueAfterCountChanging(double value);
    partial void OnValueAfterCountChanged();
    partial void OnVarianceChanging(double value);
    partial void OnVarianceChanged();
    partial void OnForceFinalizeChanging(bool value);
    partial void OnForceFinalizeChanged();
    partial void OnCountSheetProcessChanging(bool value);
    partial void OnCountSheetProcessChanged();
    partial void OnFinalizedChanging(bool value);
    partial void OnFinalizedChanged();
    partial void OnFinalizedByChanging(string value);
    partial void OnFinalizedByChanged();
    #endregion
		
		public StocktakePeriod()
		{
			// The callbacks run whenever a child enters or leaves the set, including through
			// Assign, and set the child's back-reference so both sides agree.
			this._StockTakes = new EntitySet<StockTake>(new Action<StockTake>(this.attach_StockTakes), new Action<StockTake>(this.detach_StockTakes));
			this._StocktakeNotCounteds = new EntitySet<StocktakeNotCounted>(new Action<StocktakeNotCounted>(this.attach_StocktakeNotCounteds), new Action<StocktakeNotCounted>(this.detach_StocktakeNotCounteds));
			// Starts with nothing loaded or assigned, so MasterID can be set directly until a
			// parent is attached.
			this._StocktakePeriodMaster = default(EntityRef<StocktakePeriodMaster>);
			OnCreated();
		}
		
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
				// changed.
				if ((this._ID != value))
				{
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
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
					// Once a parent is loaded or assigned, the key must move through
					// StocktakePeriodMaster instead. For example, with a loaded parent whose
					// MasterID is 3, setting MasterID to 3 is skipped by the check above, while
					// setting it to 4 throws.
					if (this._StocktakePeriodMaster.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMasterIDChanging(value);
					this.SendPropertyChanging();
					this._MasterID = value;
					this.SendPropertyChanged("MasterID");
					this.OnMasterIDChanged();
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
				// The string != operator compares content, so assigning an equal string held in a
				// different instance raises nothing. The setter accepts null and does not check
				// the 50-character column length.
				if ((this._InvGroup != value))
				{
					this.OnInvGroupChanging(value);
					// PropertyChanging fires before the field is written, so a listener can still
					// read the old value.
					this.SendPropertyChanging();
					this._InvGroup = value;
					this.SendPropertyChanged("InvGroup");
					this.OnInvGroupChanged();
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
					this.OnInvTypeChanging(value);
					this.SendPropertyChanging();
					this._InvType = value;
					this.SendPropertyChanged("InvType");
					this.OnInvTypeChanged();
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
					this.OnInvBrandChanging(value);
					this.SendPropertyChanging();
					this._InvBrand = value;
					this.SendPropertyChanged("InvBrand");
					this.OnInvBrandChanged();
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
					this.OnWarehouseChanging(value);
					this.SendPropertyChanging();
					this._Warehouse = value;
					this.SendPropertyChanged("Warehouse");
					this.OnWarehouseChanged();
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
					this.OnIsByGTBChanging(value);
					this.SendPropertyChanging();
					this._IsByGTB = value;
					this.SendPropertyChanged("IsByGTB");
					this.OnIsByGTBChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalValue", DbType="Float NOT NULL")]
		public double TotalValue
		{
			get
			{
				return this._TotalValue;
			}
			set
			{
				// The comparison is exact, so 10.0 and 10.000000001 count as different and raise
				// both events.
				if ((this._TotalValue != value))
				{
					this.OnTotalValueChanging(value);
					this.SendPropertyChanging();
					this._TotalValue = value;
					this.SendPropertyChanged("TotalValue");
					this.OnTotalValueChanged();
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
					this.OnValueAfterCountChanging(value);
					this.SendPropertyChanging();
					this._ValueAfterCount = value;
					this.SendPropertyChanged("ValueAfterCount");
					this.OnValueAfterCountChanged();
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
					this.OnVarianceChanging(value);
					this.SendPropertyChanging();
					this._Variance = value;
					this.SendPropertyChanged("Variance");
					this.OnVarianceChanged();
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
					this.OnForceFinalizeChanging(value);
					this.SendPropertyChanging();
					this._ForceFinalize = value;
					this.SendPropertyChanged("ForceFinalize");
					this.OnForceFinalizeChanged();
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
					this.OnCountSheetProcessChanging(value);
					this.SendPropertyChanging();
					this._CountSheetProcess = value;
					this.SendPropertyChanged("CountSheetProcess");
					this.OnCountSheetProcessChanged();
				}
			}
		}
		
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
					this.OnFinalizedChanging(value);
					this.SendPropertyChanging();
					this._Finalized = value;
					this.SendPropertyChanged("Finalized");
					this.OnFinalizedChanged();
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
					this.OnFinalizedByChanging(value);
					this.SendPropertyChanging();
					this._FinalizedBy = value;
					this.SendPropertyChanged("FinalizedBy");
					this.OnFinalizedByChanged();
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
				// Assign replaces the contents in place instead of swapping the EntitySet object.
				// Items removed go through detach and items added go through attach.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="StocktakePeriodMaster_StocktakePeriod", Storage="_StocktakePeriodMaster", ThisKey="MasterID", OtherKey="MasterID", IsForeignKey=true)]
		public StocktakePeriodMaster StocktakePeriodMaster
		{
			get
			{
				return this._StocktakePeriodMaster.Entity;
			}
			set
			{
				// Reading Entity can first load the parent from the database if its loading was
				// deferred.
				StocktakePeriodMaster previousValue = this._StocktakePeriodMaster.Entity;
				// The second condition lets a first assignment through even when it matches the
				// current value, such as null on a new object, so the reference becomes marked as
				// assigned.
				if (((previousValue != value) 
							|| (this._StocktakePeriodMaster.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. The old master's detach callback
						// then sets this property to null, finds null already assigned, and
						// returns at once instead of recursing.
						this._StocktakePeriodMaster.Entity = null;
						previousValue.StocktakePeriods.Remove(this);
					}
					this._StocktakePeriodMaster.Entity = value;
					if ((value != null))
					{
						// Add runs the new master's attach callback, which assigns this same
						// master again. The check above sees no change and stops there.
						value.StocktakePeriods.Add(this);
						// The key is copied into the field, bypassing the MasterID setter with its
						// throw, hooks and events. Only the StocktakePeriodMaster change is
						// announced.
						this._MasterID = value.MasterID;
					}
					else
					{
						// Clearing the parent resets MasterID to 0 rather than keeping the old
						// key.
						this._MasterID = default(int);
					}
					this.SendPropertyChanged("StocktakePeriodMaster");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before every column change and every child attach or detach on this object.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object carries the exact property name each time, so bound controls can
		/// refresh just that property.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_StockTakes(StockTake entity)
		{
			// This period announces a change before the child's back-reference moves.
			this.SendPropertyChanging();
			// The back-reference property on StockTake is named StocktakePeriod1. Setting it
			// completes the two-way link.
			entity.StocktakePeriod1 = this;
		}
		
		private void detach_StockTakes(StockTake entity)
		{
			this.SendPropertyChanging();
			// When a child leaves the set, through Remove or Assign, only its back-reference is
			// cleared here.
			entity.StocktakePeriod1 = null;
		}
		
		private void attach_StocktakeNotCounteds(StocktakeNotCounted entity)
		{
			this.SendPropertyChanging();
			entity.StocktakePeriod = this;
		}
		
		private void detach_StocktakeNotCounteds(StocktakeNotCounted entity)
		{
			this.SendPropertyChanging();
			// Same as detaching a StockTake, but for the StocktakeNotCounted back-reference
			// StocktakePeriod.
			entity.StocktakePeriod = null;
		}
	}
}
#pragma warning restore 1591
