/*
 * Maps rows of dbo.StocktakeNotCounted for LINQ to SQL: item part, barcode, description, quantity,
 * costs, warehouse, inventory classification, serial and alias details and several flags, tied to
 * one StocktakePeriod through the STPeriodID key. Scalar setters share one sequence: skip if
 * unchanged, run the changing hook, raise PropertyChanging, write, raise PropertyChanged, run the
 * changed hook. Key and reference are kept in step. Once the reference is loaded or assigned,
 * STPeriodID can no longer be set directly. Assigning StocktakePeriod moves this row between the
 * periods' StocktakeNotCounteds collections and copies the period's ID into the key.
 */
#pragma warning disable 1591

namespace QuateLin
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.StocktakeNotCounted")]
	public partial class StocktakeNotCounted : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every PropertyChanging raised by this class; because its property name is
		/// empty, a listener such as the DataContext change tracker only learns that this row is
		/// about to be modified.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		/// <summary>
		/// Foreign key to StocktakePeriod.ID; besides the STPeriodID setter, the StocktakePeriod
		/// setter writes it directly so the key follows the assigned period.
		/// </summary>
		private int _STPeriodID;

		/// <summary>
		/// Stored as given; no association in this class uses MasterID, unlike STPeriodID.
		/// </summary>
		private int _MasterID;

		private string _PartNumber;

		private string _Barcode;

		private string _Description;

		private int _OnHandQty;

		private double _StandardCost;

		private double _LastReceivedCost;

		private double _TotalCost;

		private string _Warehouse;

		private string _InvGroup;

		private string _InvType;

		private string _InvBrand;

		private bool _IsSerialItem;

		private string _SerialNumber;

		private string _SerialStatus;

		/// <summary>
		/// The only nullable integer here: null maps to a database NULL, while OnHandQty always
		/// holds a value.
		/// </summary>
		private System.Nullable<int> _ConsOnHandQty;

		private bool _IsAlias;

		private string _Colour;

		private string _Size;

		private string _AliasItemcode;

		private bool _SetToZero;

		private bool _CSheetFinalized;

		/// <summary>
		/// Null maps to a NULL DateTime column value; the class never fills it in by itself.
		/// </summary>
		private System.Nullable<System.DateTime> _LastActionDate;

		private bool _Warning;

		private double _TotalCostCons;

		/// <summary>
		/// Holds the related StocktakePeriod; its HasLoadedOrAssignedValue flag decides whether
		/// STPeriodID may still be set directly.
		/// </summary>
		private EntityRef<StocktakePeriod> _StocktakePeriod;

    #region Extensibility Method Definitions
    /// <summary>
    /// Each hook runs only if another part of this partial class implements it; otherwise the calls
    /// do nothing. A Changing hook gets the proposed value before the field is written, so it can
    /// inspect or reject it by throwing.
    /// </summary>
    partial void OnCreated();
    partial void OnIDChanging(int value);
    partial void OnIDChanged();
    partial void OnSTPeriodIDChanging(int value);
    partial void OnSTPeriodIDChanged();
    partial void OnMasterIDChanging(int value);
    partial void OnMasterIDChanged();
    partial void OnPartNumberChanging(string value);
    partial void OnPartNumberChanged();
    partial void OnBarcodeChanging(string value);
    partial void OnBarcodeChanged();
    partial void OnDescriptionChanging(string value);
    partial void OnDescriptionChanged();
    partial void OnOnHandQtyChanging(int value);
    partial void OnOnHandQtyChanged();
    partial void OnStandardCostChanging(double value);
    partial void OnStandardCostChanged();
    partial void OnLastReceivedCostChanging(double value);
    partial void OnLastReceivedCostChanged();
    partial void OnTotalCostChanging(double value);
    partial void OnTotalCostChanged();
    partial void OnWarehouseChanging(string value);
    partial void OnWarehouseChanged();
    partial void OnInvGroupChanging(string value);
    partial void OnInvGroupChanged();
    partial void OnInvTypeChanging(string value);
    partial void OnInvTypeChanged();
    partial void OnInvBrandChanging(string value);
    partial void OnInvBrandChanged();
    partial void OnIsSerialItemChanging(bool value);
    partial void OnIsSerialItemChanged();
    partial void OnSerialNumberChanging(string value);
    partial void OnSerialNumberChanged();
    partial void OnSerialStatusChanging(string value);
    partial void OnSerialStatusChanged();
    partial void OnConsOnHandQtyChanging(System.Nullable<int> value);
    partial void OnConsOnHandQtyChanged();
    partial void OnIsAliasChanging(bool value);
    partial void OnIsAliasChanged();
    partial void OnColourChanging(string value);
    partial void OnColourChanged();
    partial void OnSizeChanging(string value);
    partial void OnSizeChanged();
    partial void OnAliasItemcodeChanging(string value);
    partial void OnAliasItemcodeChanged();
    partial void OnSetToZeroChanging(bool value);
    partial void OnSetToZeroChanged();
    partial void OnCSheetFinalizedChanging(bool value);
    partial void OnCSheetFinalizedChanged();
    partial void OnLastActionDateChanging(System.Nullable<System.DateTime> value);
    partial void OnLastActionDateChanged();
    partial void OnWarningChanging(bool value);
    partial void OnWarningChanged();
    partial void OnTotalCostConsChanging(double value);
    partial void OnTotalCostConsChanged();
    #endregion

		public StocktakeNotCounted()
		{
			// Starts with an empty reference that has neither loaded nor been assigned a period,
			// which is what lets STPeriodID be set on a new row before any period is attached.
			this._StocktakePeriod = default(EntityRef<StocktakePeriod>);
			// Runs after the reference is reset, so an OnCreated implementation sees a fully
			// initialised object.
			OnCreated();
		}

		/// <summary>
		/// The database assigns this identity key on insert, and AutoSync.OnInsert copies the new
		/// value back into ID after SubmitChanges; before that it is 0 unless set.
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
				// Assigning the current value again returns here without any event, so the row is
				// not reported as changed.
				if ((this._ID != value))
				{
					// The hook runs before PropertyChanging so that a throwing hook leaves both
					// the field and any listeners untouched.
					this.OnIDChanging(value);
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
					this.OnIDChanged();
				}
			}
		}
		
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
					// Once a period is loaded or assigned, changing the key alone would leave key
					// and reference disagreeing, so this throws
					// ForeignKeyReferenceAlreadyHasValueException; change the period through the
					// StocktakePeriod property instead. On a new row with no period attached,
					// setting 7 simply writes 7.
					if (this._StocktakePeriod.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnSTPeriodIDChanging(value);
					this.SendPropertyChanging();
					this._STPeriodID = value;
					this.SendPropertyChanged("STPeriodID");
					this.OnSTPeriodIDChanged();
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
					this.OnMasterIDChanging(value);
					this.SendPropertyChanging();
					this._MasterID = value;
					this.SendPropertyChanged("MasterID");
					this.OnMasterIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Limited to 30 characters and NOT NULL by the column mapping; the setter itself checks
		/// neither length nor null.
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
					this.OnPartNumberChanging(value);
					this.SendPropertyChanging();
					this._PartNumber = value;
					this.SendPropertyChanged("PartNumber");
					this.OnPartNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Barcode", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
					this.OnBarcodeChanging(value);
					this.SendPropertyChanging();
					this._Barcode = value;
					this.SendPropertyChanged("Barcode");
					this.OnBarcodeChanged();
				}
			}
		}
		
		/// <summary>
		/// Allows up to 100 characters, more than any other text column here, most of which allow
		/// 50.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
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
					this.OnDescriptionChanging(value);
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
					this.OnDescriptionChanged();
				}
			}
		}
		
		/// <summary>
		/// Whole-unit quantity; nothing in this class recomputes TotalCost or TotalCostCons when it
		/// changes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OnHandQty", DbType="Int NOT NULL")]
		public int OnHandQty
		{
			get
			{
				return this._OnHandQty;
			}
			set
			{
				if ((this._OnHandQty != value))
				{
					this.OnOnHandQtyChanging(value);
					this.SendPropertyChanging();
					this._OnHandQty = value;
					this.SendPropertyChanged("OnHandQty");
					this.OnOnHandQtyChanged();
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
					this.OnStandardCostChanging(value);
					this.SendPropertyChanging();
					this._StandardCost = value;
					this.SendPropertyChanged("StandardCost");
					this.OnStandardCostChanged();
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
					this.OnLastReceivedCostChanging(value);
					this.SendPropertyChanging();
					this._LastReceivedCost = value;
					this.SendPropertyChanged("LastReceivedCost");
					this.OnLastReceivedCostChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored exactly as assigned: OnHandQty 4 with StandardCost 2.5 does not make this 10
		/// unless a caller sets it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalCost", DbType="Float NOT NULL")]
		public double TotalCost
		{
			get
			{
				return this._TotalCost;
			}
			set
			{
				if ((this._TotalCost != value))
				{
					this.OnTotalCostChanging(value);
					this.SendPropertyChanging();
					this._TotalCost = value;
					this.SendPropertyChanged("TotalCost");
					this.OnTotalCostChanged();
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
					this.OnInvGroupChanging(value);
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
					this.OnIsSerialItemChanging(value);
					this.SendPropertyChanging();
					this._IsSerialItem = value;
					this.SendPropertyChanged("IsSerialItem");
					this.OnIsSerialItemChanged();
				}
			}
		}
		
		/// <summary>
		/// The column is NOT NULL even on rows where IsSerialItem is false; this class does not tie
		/// the two together.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SerialNumber", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
					this.OnSerialNumberChanging(value);
					this.SendPropertyChanging();
					this._SerialNumber = value;
					this.SendPropertyChanged("SerialNumber");
					this.OnSerialNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SerialStatus", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
					this.OnSerialStatusChanging(value);
					this.SendPropertyChanging();
					this._SerialStatus = value;
					this.SendPropertyChanged("SerialStatus");
					this.OnSerialStatusChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsOnHandQty", DbType="Int")]
		public System.Nullable<int> ConsOnHandQty
		{
			get
			{
				return this._ConsOnHandQty;
			}
			set
			{
				// Comparison of nullable values: null to null raises nothing, while null to 0 or 0
				// to null counts as a change and raises both events.
				if ((this._ConsOnHandQty != value))
				{
					this.OnConsOnHandQtyChanging(value);
					this.SendPropertyChanging();
					this._ConsOnHandQty = value;
					this.SendPropertyChanged("ConsOnHandQty");
					this.OnConsOnHandQtyChanged();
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
					this.OnIsAliasChanging(value);
					this.SendPropertyChanging();
					this._IsAlias = value;
					this.SendPropertyChanged("IsAlias");
					this.OnIsAliasChanged();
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
					this.OnColourChanging(value);
					this.SendPropertyChanging();
					this._Colour = value;
					this.SendPropertyChanged("Colour");
					this.OnColourChanged();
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
					this.OnSizeChanging(value);
					this.SendPropertyChanging();
					this._Size = value;
					this.SendPropertyChanged("Size");
					this.OnSizeChanged();
				}
			}
		}
		
		/// <summary>
		/// Like SerialNumber, it is NOT NULL whether or not IsAlias is set; the setters keep no
		/// link between the two.
		/// </summary>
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
					this.OnAliasItemcodeChanging(value);
					this.SendPropertyChanging();
					this._AliasItemcode = value;
					this.SendPropertyChanged("AliasItemcode");
					this.OnAliasItemcodeChanged();
				}
			}
		}
		
		/// <summary>
		/// Only stored here; setting it to true does not change OnHandQty or any cost.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SetToZero", DbType="Bit NOT NULL")]
		public bool SetToZero
		{
			get
			{
				return this._SetToZero;
			}
			set
			{
				if ((this._SetToZero != value))
				{
					this.OnSetToZeroChanging(value);
					this.SendPropertyChanging();
					this._SetToZero = value;
					this.SendPropertyChanged("SetToZero");
					this.OnSetToZeroChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CSheetFinalized", DbType="Bit NOT NULL")]
		public bool CSheetFinalized
		{
			get
			{
				return this._CSheetFinalized;
			}
			set
			{
				if ((this._CSheetFinalized != value))
				{
					this.OnCSheetFinalizedChanging(value);
					this.SendPropertyChanging();
					this._CSheetFinalized = value;
					this.SendPropertyChanged("CSheetFinalized");
					this.OnCSheetFinalizedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastActionDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> LastActionDate
		{
			get
			{
				return this._LastActionDate;
			}
			set
			{
				// Two DateTime values differing only in Kind compare equal, because DateTime
				// equality looks at ticks alone, so such an assignment raises no events.
				if ((this._LastActionDate != value))
				{
					this.OnLastActionDateChanging(value);
					this.SendPropertyChanging();
					this._LastActionDate = value;
					this.SendPropertyChanged("LastActionDate");
					this.OnLastActionDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Warning", DbType="Bit NOT NULL")]
		public bool Warning
		{
			get
			{
				return this._Warning;
			}
			set
			{
				if ((this._Warning != value))
				{
					this.OnWarningChanging(value);
					this.SendPropertyChanging();
					this._Warning = value;
					this.SendPropertyChanged("Warning");
					this.OnWarningChanged();
				}
			}
		}
		
		/// <summary>
		/// Kept separate from TotalCost; the two totals are independent fields with no arithmetic
		/// between them in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalCostCons", DbType="Float NOT NULL")]
		public double TotalCostCons
		{
			get
			{
				return this._TotalCostCons;
			}
			set
			{
				if ((this._TotalCostCons != value))
				{
					this.OnTotalCostConsChanging(value);
					this.SendPropertyChanging();
					this._TotalCostCons = value;
					this.SendPropertyChanged("TotalCostCons");
					this.OnTotalCostConsChanged();
				}
			}
		}
		
		/// <summary>
		/// ThisKey STPeriodID matches StocktakePeriod.ID, and IsForeignKey marks this row as the
		/// child side of the StocktakePeriod_StocktakeNotCounted link.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="StocktakePeriod_StocktakeNotCounted", Storage="_StocktakePeriod", ThisKey="STPeriodID", OtherKey="ID", IsForeignKey=true)]
		public StocktakePeriod StocktakePeriod
		{
			get
			{
				// Reading Entity may load the period from the database on first access when
				// deferred loading is in effect; it returns null if no period is set.
				return this._StocktakePeriod.Entity;
			}
			set
			{
				StocktakePeriod previousValue = this._StocktakePeriod.Entity;
				// The second test lets the very first assignment run even when old and new are
				// both null, so the reference becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._StocktakePeriod.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removing this row from the old period's
						// collection, so a nested set of this property to null during Remove sees
						// null on both sides and does nothing.
						this._StocktakePeriod.Entity = null;
						previousValue.StocktakeNotCounteds.Remove(this);
					}
					// Entity is set before Add, so a nested set to the same period during Add
					// finds previousValue equal to value and skips.
					this._StocktakePeriod.Entity = value;
					if ((value != null))
					{
						value.StocktakeNotCounteds.Add(this);
						// The key field is written directly because the STPeriodID setter would
						// now throw; a period with ID 7 makes STPeriodID 7 without raising a
						// STPeriodID change event.
						this._STPeriodID = value.ID;
					}
					else
					{
						// With no period the key falls back to 0.
						this._STPeriodID = default(int);
					}
					// Only StocktakePeriod is announced; listeners bound to STPeriodID are not
					// told that the key moved.
					this.SendPropertyChanged("StocktakePeriod");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Checked for null because no handler may be attached; the same args object is sent every
		/// time.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, a new args object carrying the property name is created for
		/// each call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
