/*
 * Maps rows of dbo.StocktakePeriodMaster for LINQ to SQL: a named period with an optional date
 * range, branch settings, status flags and stored totals for stock, counted and not-counted
 * values, several split into own and cons figures. Each scalar setter follows the same
 * skip-if-equal, hook, notify, write, notify, hook sequence. The master is the parent in two
 * one-to-many links keyed on MasterID, to StockTakeQ rows and to StocktakePeriod rows. Each link
 * is an EntitySet whose attach and detach callbacks set or clear the child's StocktakePeriodMaster
 * reference as items are added or removed.
 */
#pragma warning disable 1591

namespace QuateLin
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.StocktakePeriodMaster")]
	public partial class StocktakePeriodMaster : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One reusable PropertyChanging argument with an empty name, shared across all instances
		/// of this class since it is static.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Primary key assigned by the database; child StockTakeQ and StocktakePeriod rows refer to
		/// it through their own MasterID.
		/// </summary>
		private int _MasterID;

		private string _Period;

		/// <summary>
		/// Both ends of the date range may be null, and no setter compares DateFrom with DateTo, so
		/// their order is left to callers.
		/// </summary>
		private System.Nullable<System.DateTime> _DateFrom;

		private System.Nullable<System.DateTime> _DateTo;

		private bool _IsByBranch;

		/// <summary>
		/// Like the other double fields, this total is stored as given; the class performs no sums
		/// or differences among them.
		/// </summary>
		private double _TotalValue;

		private double _ValueAfterCount;

		/// <summary>
		/// Variance is not derived here: with TotalValue 100 and ValueAfterCount 90 it stays
		/// whatever was last assigned, not 10 or -10.
		/// </summary>
		private double _Variance;

		private double _TotalCountValue;

		private double _CountVariance;

		private bool _Finalized;

		/// <summary>
		/// Required text of up to 50 characters, stored even when IsByBranch is false; nothing here
		/// links the flag to the code.
		/// </summary>
		private string _BranchCode;

		/// <summary>
		/// _G, _T and _B are three independent bit columns, each NOT NULL, with no shared logic in
		/// this class.
		/// </summary>
		private bool _G;

		private bool _T;

		private bool _B;

		private bool _IsScanQueue;

		private bool _IsLocked;

		private double _StockOwnValue;

		private double _StockValueCons;

		private double _CountValueOwn;

		/// <summary>
		/// Declared as double and mapped to Float, while StocktakeNotCounted keeps OnHandQty as an
		/// int, so values here are not limited to whole numbers.
		/// </summary>
		private double _OHQty;

		private double _CountQty;

		private double _CountValueCons;

		private double _NotCountedOwn;

		private double _NotCountedCons;

		/// <summary>
		/// Child StockTakeQ rows whose MasterID equals this master's; created in the constructor
		/// with attach and detach callbacks.
		/// </summary>
		private EntitySet<StockTakeQ> _StockTakeQs;

		/// <summary>
		/// Child StocktakePeriod rows linked the same way through MasterID.
		/// </summary>
		private EntitySet<StocktakePeriod> _StocktakePeriods;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnMasterIDChanging(int value);
    partial void OnMasterIDChanged();
    partial void OnPeriodChanging(string value);
    partial void OnPeriodChanged();
    partial void OnDateFromChanging(System.Nullable<System.DateTime> value);
    partial void OnDateFromChanged();
    partial void OnDateToChanging(System.Nullable<System.DateTime> value);
    partial void OnDateToChanged();
    partial void OnIsByBranchChanging(bool value);
    partial void OnIsByBranchChanged();
    partial void OnTotalValueChanging(double value);
    partial void OnTotalValueChanged();
    partial void OnValueAfterCountChanging(double value);
    partial void OnValueAfterCountChanged();
    partial void OnVarianceChanging(double value);
    partial void OnVarianceChanged();
    partial void OnTotalCountValueChanging(double value);
    partial void OnTotalCountValueChanged();
    partial void OnCountVarianceChanging(double value);
    partial void OnCountVarianceChanged();
    partial void OnFinalizedChanging(bool value);
    partial void OnFinalizedChanged();
    partial void OnBranchCodeChanging(string value);
    partial void OnBranchCodeChanged();
    partial void OnGChanging(bool value);
    partial void OnGChanged();
    partial void OnTChanging(bool value);
    partial void OnTChanged();
    partial void OnBChanging(bool value);
    partial void OnBChanged();
    partial void OnIsScanQueueChanging(bool value);
    partial void OnIsScanQueueChanged();
    partial void OnIsLockedChanging(bool value);
    partial void OnIsLockedChanged();
    partial void OnStockOwnValueChanging(double value);
    partial void OnStockOwnValueChanged();
    partial void OnStockValueConsChanging(double value);
    partial void OnStockValueConsChanged();
    partial void OnCountValueOwnChanging(double value);
    partial void OnCountValueOwnChanged();
    partial void OnOHQtyChanging(double value);
    partial void OnOHQtyChanged();
    partial void OnCountQtyChanging(double value);
    partial void OnCountQtyChanged();
    partial void OnCountValueConsChanging(double value);
    partial void OnCountValueConsChanged();
    partial void OnNotCountedOwnChanging(double value);
    partial void OnNotCountedOwnChanged();
    partial void OnNotCountedConsChanging(double value);
    partial void OnNotCountedConsChanged();
    #endregion

		/// <summary>
		/// The constructor only wires the two child sets and then calls OnCreated; every scalar
		/// field starts at its default, such as 0, false or null.
		/// </summary>
		public StocktakePeriodMaster()
		{
			// Binding attach_StockTakeQs and detach_StockTakeQs here means every Add or Remove on
			// the set also updates the child's back reference to this master.
			this._StockTakeQs = new EntitySet<StockTakeQ>(new Action<StockTakeQ>(this.attach_StockTakeQs), new Action<StockTakeQ>(this.detach_StockTakeQs));
			// Same wiring for periods; both sets are built before OnCreated so an implementation
			// of it can already use them.
			this._StocktakePeriods = new EntitySet<StocktakePeriod>(new Action<StocktakePeriod>(this.attach_StocktakePeriods), new Action<StocktakePeriod>(this.detach_StocktakePeriods));
			OnCreated();
		}

		/// <summary>
		/// Identity key filled in by the database; AutoSync.OnInsert copies it back into MasterID
		/// after SubmitChanges inserts the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MasterID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int MasterID
		{
			get
			{
				return this._MasterID;
			}
			set
			{
				// Unchanged assignments end here with no events or hooks.
				if ((this._MasterID != value))
				{
					// Hook first, then PropertyChanging, so a hook that throws stops the change
					// before any listener hears of it.
					this.OnMasterIDChanging(value);
					this.SendPropertyChanging();
					this._MasterID = value;
					this.SendPropertyChanged("MasterID");
					this.OnMasterIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Period is required text of at most 50 characters; the setter checks neither the length
		/// nor null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Period", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Period
		{
			get
			{
				return this._Period;
			}
			set
			{
				if ((this._Period != value))
				{
					this.OnPeriodChanging(value);
					this.SendPropertyChanging();
					this._Period = value;
					this.SendPropertyChanged("Period");
					this.OnPeriodChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateFrom", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateFrom
		{
			get
			{
				return this._DateFrom;
			}
			set
			{
				// Nullable comparison: null against null is equal and raises nothing; any date
				// against null raises both events.
				if ((this._DateFrom != value))
				{
					this.OnDateFromChanging(value);
					this.SendPropertyChanging();
					this._DateFrom = value;
					this.SendPropertyChanged("DateFrom");
					this.OnDateFromChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateTo", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateTo
		{
			get
			{
				return this._DateTo;
			}
			set
			{
				if ((this._DateTo != value))
				{
					this.OnDateToChanging(value);
					this.SendPropertyChanging();
					this._DateTo = value;
					this.SendPropertyChanged("DateTo");
					this.OnDateToChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsByBranch", DbType="Bit NOT NULL")]
		public bool IsByBranch
		{
			get
			{
				return this._IsByBranch;
			}
			set
			{
				if ((this._IsByBranch != value))
				{
					this.OnIsByBranchChanging(value);
					this.SendPropertyChanging();
					this._IsByBranch = value;
					this.SendPropertyChanged("IsByBranch");
					this.OnIsByBranchChanged();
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalCountValue", DbType="Float NOT NULL")]
		public double TotalCountValue
		{
			get
			{
				return this._TotalCountValue;
			}
			set
			{
				if ((this._TotalCountValue != value))
				{
					this.OnTotalCountValueChanging(value);
					this.SendPropertyChanging();
					this._TotalCountValue = value;
					this.SendPropertyChanged("TotalCountValue");
					this.OnTotalCountValueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CountVariance", DbType="Float NOT NULL")]
		public double CountVariance
		{
			get
			{
				return this._CountVariance;
			}
			set
			{
				if ((this._CountVariance != value))
				{
					this.OnCountVarianceChanging(value);
					this.SendPropertyChanging();
					this._CountVariance = value;
					this.SendPropertyChanged("CountVariance");
					this.OnCountVarianceChanged();
				}
			}
		}
		
		/// <summary>
		/// Only stored: no setter in this class reads Finalized or refuses changes once it is true.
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
					this.OnFinalizedChanging(value);
					this.SendPropertyChanging();
					this._Finalized = value;
					this.SendPropertyChanged("Finalized");
					this.OnFinalizedChanged();
				}
			}
		}
		
		/// <summary>
		/// Setting an equal string raises nothing, since string != compares contents, not
		/// references.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BranchCode", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
					this.OnBranchCodeChanging(value);
					this.SendPropertyChanging();
					this._BranchCode = value;
					this.SendPropertyChanged("BranchCode");
					this.OnBranchCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// Bit column G, stored and announced under the name "G"; the setter runs the OnGChanging
		/// and OnGChanged hooks like any other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_G", DbType="Bit NOT NULL")]
		public bool G
		{
			get
			{
				return this._G;
			}
			set
			{
				if ((this._G != value))
				{
					this.OnGChanging(value);
					this.SendPropertyChanging();
					this._G = value;
					this.SendPropertyChanged("G");
					this.OnGChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_T", DbType="Bit NOT NULL")]
		public bool T
		{
			get
			{
				return this._T;
			}
			set
			{
				if ((this._T != value))
				{
					this.OnTChanging(value);
					this.SendPropertyChanging();
					this._T = value;
					this.SendPropertyChanged("T");
					this.OnTChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_B", DbType="Bit NOT NULL")]
		public bool B
		{
			get
			{
				return this._B;
			}
			set
			{
				if ((this._B != value))
				{
					this.OnBChanging(value);
					this.SendPropertyChanging();
					this._B = value;
					this.SendPropertyChanged("B");
					this.OnBChanged();
				}
			}
		}
		
		/// <summary>
		/// IsScanQueue is a plain flag; this class does not consult it when rows are added to
		/// StockTakeQs.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsScanQueue", DbType="Bit NOT NULL")]
		public bool IsScanQueue
		{
			get
			{
				return this._IsScanQueue;
			}
			set
			{
				if ((this._IsScanQueue != value))
				{
					this.OnIsScanQueueChanging(value);
					this.SendPropertyChanging();
					this._IsScanQueue = value;
					this.SendPropertyChanged("IsScanQueue");
					this.OnIsScanQueueChanged();
				}
			}
		}
		
		/// <summary>
		/// IsLocked is likewise only stored; no setter checks it before writing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsLocked", DbType="Bit NOT NULL")]
		public bool IsLocked
		{
			get
			{
				return this._IsLocked;
			}
			set
			{
				if ((this._IsLocked != value))
				{
					this.OnIsLockedChanging(value);
					this.SendPropertyChanging();
					this._IsLocked = value;
					this.SendPropertyChanged("IsLocked");
					this.OnIsLockedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockOwnValue", DbType="Float NOT NULL")]
		public double StockOwnValue
		{
			get
			{
				return this._StockOwnValue;
			}
			set
			{
				if ((this._StockOwnValue != value))
				{
					this.OnStockOwnValueChanging(value);
					this.SendPropertyChanging();
					this._StockOwnValue = value;
					this.SendPropertyChanged("StockOwnValue");
					this.OnStockOwnValueChanged();
				}
			}
		}
		
		/// <summary>
		/// The cons stock value is kept separate from StockOwnValue; TotalValue is not recomputed
		/// from them here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockValueCons", DbType="Float NOT NULL")]
		public double StockValueCons
		{
			get
			{
				return this._StockValueCons;
			}
			set
			{
				if ((this._StockValueCons != value))
				{
					this.OnStockValueConsChanging(value);
					this.SendPropertyChanging();
					this._StockValueCons = value;
					this.SendPropertyChanged("StockValueCons");
					this.OnStockValueConsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CountValueOwn", DbType="Float NOT NULL")]
		public double CountValueOwn
		{
			get
			{
				return this._CountValueOwn;
			}
			set
			{
				if ((this._CountValueOwn != value))
				{
					this.OnCountValueOwnChanging(value);
					this.SendPropertyChanging();
					this._CountValueOwn = value;
					this.SendPropertyChanged("CountValueOwn");
					this.OnCountValueOwnChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OHQty", DbType="Float NOT NULL")]
		public double OHQty
		{
			get
			{
				return this._OHQty;
			}
			set
			{
				if ((this._OHQty != value))
				{
					this.OnOHQtyChanging(value);
					this.SendPropertyChanging();
					this._OHQty = value;
					this.SendPropertyChanged("OHQty");
					this.OnOHQtyChanged();
				}
			}
		}
		
		/// <summary>
		/// No difference between OHQty and CountQty is computed here; each comes from whoever
		/// assigns it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CountQty", DbType="Float NOT NULL")]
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
					this.OnCountQtyChanging(value);
					this.SendPropertyChanging();
					this._CountQty = value;
					this.SendPropertyChanged("CountQty");
					this.OnCountQtyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CountValueCons", DbType="Float NOT NULL")]
		public double CountValueCons
		{
			get
			{
				return this._CountValueCons;
			}
			set
			{
				if ((this._CountValueCons != value))
				{
					this.OnCountValueConsChanging(value);
					this.SendPropertyChanging();
					this._CountValueCons = value;
					this.SendPropertyChanged("CountValueCons");
					this.OnCountValueConsChanged();
				}
			}
		}
		
		/// <summary>
		/// NotCountedOwn and NotCountedCons sit beside the own and cons stock and count values
		/// without any link to StocktakeNotCounted rows in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NotCountedOwn", DbType="Float NOT NULL")]
		public double NotCountedOwn
		{
			get
			{
				return this._NotCountedOwn;
			}
			set
			{
				if ((this._NotCountedOwn != value))
				{
					this.OnNotCountedOwnChanging(value);
					this.SendPropertyChanging();
					this._NotCountedOwn = value;
					this.SendPropertyChanged("NotCountedOwn");
					this.OnNotCountedOwnChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NotCountedCons", DbType="Float NOT NULL")]
		public double NotCountedCons
		{
			get
			{
				return this._NotCountedCons;
			}
			set
			{
				if ((this._NotCountedCons != value))
				{
					this.OnNotCountedConsChanging(value);
					this.SendPropertyChanging();
					this._NotCountedCons = value;
					this.SendPropertyChanged("NotCountedCons");
					this.OnNotCountedConsChanged();
				}
			}
		}
		
		/// <summary>
		/// One-to-many link with no IsForeignKey on this side, so the master is the parent and
		/// StockTakeQ holds the matching MasterID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="StocktakePeriodMaster_StockTakeQ", Storage="_StockTakeQs", ThisKey="MasterID", OtherKey="MasterID")]
		public EntitySet<StockTakeQ> StockTakeQs
		{
			get
			{
				// Returns the same EntitySet instance every time; callers add or remove through it
				// rather than replacing it.
				return this._StockTakeQs;
			}
			set
			{
				// Assign does not swap in the given collection; it replaces this set's contents
				// with the given items, so the attach and detach callbacks fire for the children
				// moved in and out.
				this._StockTakeQs.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="StocktakePeriodMaster_StocktakePeriod", Storage="_StocktakePeriods", ThisKey="MasterID", OtherKey="MasterID")]
		public EntitySet<StocktakePeriod> StocktakePeriods
		{
			get
			{
				return this._StocktakePeriods;
			}
			set
			{
				// As with StockTakeQs, the set object itself is kept and only its items are
				// replaced.
				this._StocktakePeriods.Assign(value);
			}
		}
		/// <summary>
		/// Both events are raised only through SendPropertyChanging and SendPropertyChanged below.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised with the shared empty-name args, also from the attach and detach callbacks below.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// PropertyChanged carries the specific property name, unlike PropertyChanging.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Called by the EntitySet when a StockTakeQ is added; it reports this master as changing,
		/// then points the child at this master so both sides of the link agree.
		/// </summary>
		private void attach_StockTakeQs(StockTakeQ entity)
		{
			// Raised before the child is touched so the change tracker records this master's state
			// first.
			this.SendPropertyChanging();
			entity.StocktakePeriodMaster = this;
		}
		
		/// <summary>
		/// Called by the EntitySet on Remove; clearing the child's StocktakePeriodMaster detaches
		/// it from this master in memory.
		/// </summary>
		private void detach_StockTakeQs(StockTakeQ entity)
		{
			this.SendPropertyChanging();
			entity.StocktakePeriodMaster = null;
		}
		
		/// <summary>
		/// Period counterpart of attach_StockTakeQs, invoked when a StocktakePeriod is added to
		/// StocktakePeriods.
		/// </summary>
		private void attach_StocktakePeriods(StocktakePeriod entity)
		{
			this.SendPropertyChanging();
			entity.StocktakePeriodMaster = this;
		}
		
		/// <summary>
		/// Invoked on Remove from StocktakePeriods; the period is left with no master reference.
		/// </summary>
		private void detach_StocktakePeriods(StocktakePeriod entity)
		{
			this.SendPropertyChanging();
			entity.StocktakePeriodMaster = null;
		}
	}
}
#pragma warning restore 1591
