/*
 * Holds one row of the dbo.StockTake table as a LINQ to SQL entity, with one private field and one
 * mapped property per column, plus a link to the StocktakePeriod that owns the row. Every setter
 * follows the same path: it compares the new value with the stored one, and only when they differ
 * calls SendPropertyChanging, writes the field, then calls SendPropertyChanged with the property
 * name. A DataContext subscribed to these events learns which rows were edited before
 * SubmitChanges writes them. STPeriodID and StocktakePeriod1 share one key, and the association
 * setter keeps the two in step.
 */
namespace QuateLin {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	/// <summary>
	/// Maps to dbo.StockTake. Both notification interfaces are implemented so that change tracking
	/// can react to edits as they happen instead of comparing whole rows. No validation, rounding
	/// or derived value lives here: every column is stored exactly as assigned.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.StockTake")]
	public class StockTake : INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// One shared instance serves every PropertyChanging call, so no object is allocated per
		/// edit. Because its property name is empty, listeners learn only that some property of
		/// this row is about to change, not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		/// <summary>
		/// Key of the owning period. It is also written directly by the StocktakePeriod1 setter,
		/// bypassing the STPeriodID property and its checks.
		/// </summary>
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
		
		/// <summary>
		/// A nullable int rather than a bool, so the row can hold null or any integer. Nothing in
		/// this class limits it to particular values.
		/// </summary>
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
		
		/// <summary>
		/// The only quantity field that is nullable. A new row holds null here until it is
		/// assigned, while the other doubles start at 0.
		/// </summary>
		private System.Nullable<double> _ConsOnHandQty;
		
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
		
		private bool _IsLiveCount;
		
		private double _SecOnHandQty;
		
		private double _SecConsOnHandQty;
		
		private System.Nullable<System.DateTime> _LastCountDate;
		
		private bool _MovedDuringCount;
		
		/// <summary>
		/// Holds the loaded or assigned StocktakePeriod. HasLoadedOrAssignedValue separates "not
		/// loaded yet" from "loaded or assigned as null", and both the foreign-key guard and the
		/// association setter depend on that difference.
		/// </summary>
		private EntityRef<StocktakePeriod> _StocktakePeriod1;
		
		/// <summary>
		/// Resets the reference so HasLoadedOrAssignedValue starts false, which lets STPeriodID be
		/// set freely on a new row until a period is loaded or assigned.
		/// </summary>
		public StockTake() {
			this._StocktakePeriod1 = default(EntityRef<StocktakePeriod>);
		}
		
		/// <summary>
		/// The database generates this identity on insert, and AutoSync.OnInsert copies the new
		/// value back into _ID after the row is submitted. A newly created object reads 0 until
		/// then, so code must not use ID to tell unsaved rows apart before submitting.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ID {
			get {
				return this._ID;
			}
			set {
				// Assigning the value already held raises no events, so the row is not marked as
				// changed. For example, setting ID to 12 on a row that already holds 12 does
				// nothing.
				if ((this._ID != value)) {
					// Changing is raised before the field is overwritten so a listener can still
					// read the old value. Moving this after the assignment would hand listeners
					// the new value instead.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		
		/// <summary>
		/// Foreign key to StocktakePeriod.ID, used by the StocktakePeriod1 association below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STPeriodID", DbType="Int NOT NULL")]
		public int STPeriodID {
			get {
				return this._STPeriodID;
			}
			set {
				if ((this._STPeriodID != value)) {
					// Once a period has been loaded or assigned, the raw key can no longer be
					// changed and this throws. To move the row, assign StocktakePeriod1 instead.
					// For example, on a row holding key 4 with its period loaded, setting 5
					// throws, while setting 4 returns quietly because the equality check runs
					// first.
					if (this._StocktakePeriod1.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._STPeriodID = value;
					this.SendPropertyChanged("STPeriodID");
				}
			}
		}
		
		/// <summary>
		/// NOT NULL and CanBeNull=false. The setter accepts null without complaint, so a row must
		/// be given a real string here before it is inserted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StockTakePeriod", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string StockTakePeriod {
			get {
				return this._StockTakePeriod;
			}
			set {
				// String != compares contents, so assigning an equal string held in a different
				// instance raises no events.
				if ((this._StockTakePeriod != value)) {
					this.SendPropertyChanging();
					this._StockTakePeriod = value;
					this.SendPropertyChanged("StockTakePeriod");
				}
			}
		}
		
		/// <summary>
		/// The column allows 30 characters, and the setter does not check length, so a longer part
		/// number is only rejected when the row reaches the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PartNumber", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string PartNumber {
			get {
				return this._PartNumber;
			}
			set {
				if ((this._PartNumber != value)) {
					this.SendPropertyChanging();
					this._PartNumber = value;
					this.SendPropertyChanged("PartNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Barcode", DbType="NVarChar(50)")]
		public string Barcode {
			get {
				return this._Barcode;
			}
			set {
				if ((this._Barcode != value)) {
					this.SendPropertyChanging();
					this._Barcode = value;
					this.SendPropertyChanged("Barcode");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(100)")]
		public string Description {
			get {
				return this._Description;
			}
			set {
				if ((this._Description != value)) {
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		/// <summary>
		/// Stored as a double (FLOAT), so fractional quantities are kept as given and no rounding
		/// happens here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OnHandQty", DbType="FLOAT NOT NULL")]
		public double OnHandQty {
			get {
				return this._OnHandQty;
			}
			set {
				// Double comparison: NaN is never equal to itself, so assigning NaN to a field
				// that already holds NaN still raises both events each time.
				if ((this._OnHandQty != value)) {
					this.SendPropertyChanging();
					this._OnHandQty = value;
					this.SendPropertyChanged("OnHandQty");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CountQty", DbType="FLOAT NOT NULL")]
		public double CountQty {
			get {
				return this._CountQty;
			}
			set {
				if ((this._CountQty != value)) {
					this.SendPropertyChanging();
					this._CountQty = value;
					this.SendPropertyChanged("CountQty");
				}
			}
		}
		
		/// <summary>
		/// A stored column, not a computed one. Changing OnHandQty or CountQty leaves this value as
		/// it is, so whoever changes the quantities must also set this column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Variance", DbType="FLOAT NOT NULL")]
		public double Variance {
			get {
				return this._Variance;
			}
			set {
				if ((this._Variance != value)) {
					this.SendPropertyChanging();
					this._Variance = value;
					this.SendPropertyChanged("Variance");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Location", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string Location {
			get {
				return this._Location;
			}
			set {
				if ((this._Location != value)) {
					this.SendPropertyChanging();
					this._Location = value;
					this.SendPropertyChanged("Location");
				}
			}
		}
		
		/// <summary>
		/// Float in the column type has the same meaning as FLOAT above: the value maps to a
		/// double.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StandardCost", DbType="Float NOT NULL")]
		public double StandardCost {
			get {
				return this._StandardCost;
			}
			set {
				if ((this._StandardCost != value)) {
					this.SendPropertyChanging();
					this._StandardCost = value;
					this.SendPropertyChanged("StandardCost");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastReceivedCost", DbType="Float NOT NULL")]
		public double LastReceivedCost {
			get {
				return this._LastReceivedCost;
			}
			set {
				if ((this._LastReceivedCost != value)) {
					this.SendPropertyChanging();
					this._LastReceivedCost = value;
					this.SendPropertyChanged("LastReceivedCost");
				}
			}
		}
		
		/// <summary>
		/// Nullable comparison with != treats two nulls as equal and null against a date as
		/// different. Clearing a date that is already null therefore raises no events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> STDate {
			get {
				return this._STDate;
			}
			set {
				if ((this._STDate != value)) {
					this.SendPropertyChanging();
					this._STDate = value;
					this.SendPropertyChanged("STDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Warehouse", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Warehouse {
			get {
				return this._Warehouse;
			}
			set {
				if ((this._Warehouse != value)) {
					this.SendPropertyChanging();
					this._Warehouse = value;
					this.SendPropertyChanged("Warehouse");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvGroup", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string InvGroup {
			get {
				return this._InvGroup;
			}
			set {
				if ((this._InvGroup != value)) {
					this.SendPropertyChanging();
					this._InvGroup = value;
					this.SendPropertyChanged("InvGroup");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvType", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string InvType {
			get {
				return this._InvType;
			}
			set {
				if ((this._InvType != value)) {
					this.SendPropertyChanging();
					this._InvType = value;
					this.SendPropertyChanged("InvType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InvBrand", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string InvBrand {
			get {
				return this._InvBrand;
			}
			set {
				if ((this._InvBrand != value)) {
					this.SendPropertyChanging();
					this._InvBrand = value;
					this.SendPropertyChanged("InvBrand");
				}
			}
		}
		
		/// <summary>
		/// Settable freely. Nothing here stops quantities from being edited once this holds a
		/// value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Finalized", DbType="Int")]
		public System.Nullable<int> Finalized {
			get {
				return this._Finalized;
			}
			set {
				if ((this._Finalized != value)) {
					this.SendPropertyChanging();
					this._Finalized = value;
					this.SendPropertyChanged("Finalized");
				}
			}
		}
		
		/// <summary>
		/// Stored separately from CountQty. A second count does not replace the first one anywhere
		/// in this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SecCountQty", DbType="FLOAT NOT NULL")]
		public double SecCountQty {
			get {
				return this._SecCountQty;
			}
			set {
				if ((this._SecCountQty != value)) {
					this.SendPropertyChanging();
					this._SecCountQty = value;
					this.SendPropertyChanged("SecCountQty");
				}
			}
		}
		
		/// <summary>
		/// Like Variance, this is stored as given and not recomputed from SecCountQty.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SecVariance", DbType="FLOAT NOT NULL")]
		public double SecVariance {
			get {
				return this._SecVariance;
			}
			set {
				if ((this._SecVariance != value)) {
					this.SendPropertyChanging();
					this._SecVariance = value;
					this.SendPropertyChanged("SecVariance");
				}
			}
		}
		
		/// <summary>
		/// QtyINAfter and QtyOUTAfter are plain stored doubles, and this class never adds them to
		/// or subtracts them from any other quantity.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QtyINAfter", DbType="FLOAT NOT NULL")]
		public double QtyINAfter {
			get {
				return this._QtyINAfter;
			}
			set {
				if ((this._QtyINAfter != value)) {
					this.SendPropertyChanging();
					this._QtyINAfter = value;
					this.SendPropertyChanged("QtyINAfter");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QtyOUTAfter", DbType="FLOAT NOT NULL")]
		public double QtyOUTAfter {
			get {
				return this._QtyOUTAfter;
			}
			set {
				if ((this._QtyOUTAfter != value)) {
					this.SendPropertyChanging();
					this._QtyOUTAfter = value;
					this.SendPropertyChanged("QtyOUTAfter");
				}
			}
		}
		
		/// <summary>
		/// Set independently of Finalized. The class does not require the two to agree.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinalizedDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> FinalizedDate {
			get {
				return this._FinalizedDate;
			}
			set {
				if ((this._FinalizedDate != value)) {
					this.SendPropertyChanging();
					this._FinalizedDate = value;
					this.SendPropertyChanged("FinalizedDate");
				}
			}
		}
		
		/// <summary>
		/// FinalizedQty, FinalizedOHQty and FinalizedVar are each stored as assigned. No
		/// relationship among them is enforced here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinalizedQty", DbType="FLOAT NOT NULL")]
		public double FinalizedQty {
			get {
				return this._FinalizedQty;
			}
			set {
				if ((this._FinalizedQty != value)) {
					this.SendPropertyChanging();
					this._FinalizedQty = value;
					this.SendPropertyChanged("FinalizedQty");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinalizedOHQty", DbType="FLOAT NOT NULL")]
		public double FinalizedOHQty {
			get {
				return this._FinalizedOHQty;
			}
			set {
				if ((this._FinalizedOHQty != value)) {
					this.SendPropertyChanging();
					this._FinalizedOHQty = value;
					this.SendPropertyChanged("FinalizedOHQty");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinalizedVar", DbType="FLOAT NOT NULL")]
		public double FinalizedVar {
			get {
				return this._FinalizedVar;
			}
			set {
				if ((this._FinalizedVar != value)) {
					this.SendPropertyChanging();
					this._FinalizedVar = value;
					this.SendPropertyChanged("FinalizedVar");
				}
			}
		}
		
		/// <summary>
		/// A flag only. SerialNumber and SerialStatus stay optional whatever this holds.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsSerialItem", DbType="Bit NOT NULL")]
		public bool IsSerialItem {
			get {
				return this._IsSerialItem;
			}
			set {
				if ((this._IsSerialItem != value)) {
					this.SendPropertyChanging();
					this._IsSerialItem = value;
					this.SendPropertyChanged("IsSerialItem");
				}
			}
		}
		
		/// <summary>
		/// Nullable in the column, unlike PartNumber, so rows without a serial number can hold null
		/// here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SerialNumber", DbType="NVarChar(50)")]
		public string SerialNumber {
			get {
				return this._SerialNumber;
			}
			set {
				if ((this._SerialNumber != value)) {
					this.SendPropertyChanging();
					this._SerialNumber = value;
					this.SendPropertyChanged("SerialNumber");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SerialStatus", DbType="NVarChar(50)")]
		public string SerialStatus {
			get {
				return this._SerialStatus;
			}
			set {
				if ((this._SerialStatus != value)) {
					this.SendPropertyChanging();
					this._SerialStatus = value;
					this.SendPropertyChanged("SerialStatus");
				}
			}
		}
		
		/// <summary>
		/// Readers receive a Nullable&lt;double&gt; here and need a null check or GetValueOrDefault
		/// before doing arithmetic with it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsOnHandQty", DbType="FLOAT NOT NULL")]
		public System.Nullable<double> ConsOnHandQty {
			get {
				return this._ConsOnHandQty;
			}
			set {
				if ((this._ConsOnHandQty != value)) {
					this.SendPropertyChanging();
					this._ConsOnHandQty = value;
					this.SendPropertyChanged("ConsOnHandQty");
				}
			}
		}
		
		/// <summary>
		/// The Finalized Cons fields mirror the finalized quantity, on-hand and variance columns
		/// above, and they are stored as independently as those are.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinalizedConsQty", DbType="FLOAT NOT NULL")]
		public double FinalizedConsQty {
			get {
				return this._FinalizedConsQty;
			}
			set {
				if ((this._FinalizedConsQty != value)) {
					this.SendPropertyChanging();
					this._FinalizedConsQty = value;
					this.SendPropertyChanged("FinalizedConsQty");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinalizedConsOHQty", DbType="FLOAT NOT NULL")]
		public double FinalizedConsOHQty {
			get {
				return this._FinalizedConsOHQty;
			}
			set {
				if ((this._FinalizedConsOHQty != value)) {
					this.SendPropertyChanging();
					this._FinalizedConsOHQty = value;
					this.SendPropertyChanged("FinalizedConsOHQty");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinalizedConsVar", DbType="FLOAT NOT NULL")]
		public double FinalizedConsVar {
			get {
				return this._FinalizedConsVar;
			}
			set {
				if ((this._FinalizedConsVar != value)) {
					this.SendPropertyChanging();
					this._FinalizedConsVar = value;
					this.SendPropertyChanged("FinalizedConsVar");
				}
			}
		}
		
		/// <summary>
		/// Kept apart from QtyINAfter and QtyOUTAfter. No total across the two sets is computed
		/// here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QtyConsINAfter", DbType="FLOAT NOT NULL")]
		public double QtyConsINAfter {
			get {
				return this._QtyConsINAfter;
			}
			set {
				if ((this._QtyConsINAfter != value)) {
					this.SendPropertyChanging();
					this._QtyConsINAfter = value;
					this.SendPropertyChanged("QtyConsINAfter");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QtyConsOUTAfter", DbType="FLOAT NOT NULL")]
		public double QtyConsOUTAfter {
			get {
				return this._QtyConsOUTAfter;
			}
			set {
				if ((this._QtyConsOUTAfter != value)) {
					this.SendPropertyChanging();
					this._QtyConsOUTAfter = value;
					this.SendPropertyChanged("QtyConsOUTAfter");
				}
			}
		}
		
		/// <summary>
		/// Limited to 20 characters and NOT NULL. As with the other string columns, neither rule is
		/// checked by the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BranchCode", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string BranchCode {
			get {
				return this._BranchCode;
			}
			set {
				if ((this._BranchCode != value)) {
					this.SendPropertyChanging();
					this._BranchCode = value;
					this.SendPropertyChanged("BranchCode");
				}
			}
		}
		
		/// <summary>
		/// A flag with no link to AliasItemcode in code. AliasItemcode is NOT NULL even when this
		/// is false, so non-alias rows still need some string there.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsAlias", DbType="Bit NOT NULL")]
		public bool IsAlias {
			get {
				return this._IsAlias;
			}
			set {
				if ((this._IsAlias != value)) {
					this.SendPropertyChanging();
					this._IsAlias = value;
					this.SendPropertyChanged("IsAlias");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Colour", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Colour {
			get {
				return this._Colour;
			}
			set {
				if ((this._Colour != value)) {
					this.SendPropertyChanging();
					this._Colour = value;
					this.SendPropertyChanged("Colour");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Size", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Size {
			get {
				return this._Size;
			}
			set {
				if ((this._Size != value)) {
					this.SendPropertyChanging();
					this._Size = value;
					this.SendPropertyChanged("Size");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AliasItemcode", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string AliasItemcode {
			get {
				return this._AliasItemcode;
			}
			set {
				if ((this._AliasItemcode != value)) {
					this.SendPropertyChanging();
					this._AliasItemcode = value;
					this.SendPropertyChanged("AliasItemcode");
				}
			}
		}
		
		/// <summary>
		/// ScanUser and SecScanUser are both NOT NULL, so a row inserted before its second count
		/// still needs a non-null value in SecScanUser.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScanUser", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string ScanUser {
			get {
				return this._ScanUser;
			}
			set {
				if ((this._ScanUser != value)) {
					this.SendPropertyChanging();
					this._ScanUser = value;
					this.SendPropertyChanged("ScanUser");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SecScanUser", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string SecScanUser {
			get {
				return this._SecScanUser;
			}
			set {
				if ((this._SecScanUser != value)) {
					this.SendPropertyChanging();
					this._SecScanUser = value;
					this.SendPropertyChanged("SecScanUser");
				}
			}
		}
		
		/// <summary>
		/// Left null until a value is assigned. Nothing here fills it when SecCountQty changes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SecCountDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> SecCountDate {
			get {
				return this._SecCountDate;
			}
			set {
				if ((this._SecCountDate != value)) {
					this.SendPropertyChanging();
					this._SecCountDate = value;
					this.SendPropertyChanged("SecCountDate");
				}
			}
		}
		
		/// <summary>
		/// Like every other bit column, this maps to a plain bool and starts as false on a new
		/// object.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsLiveCount", DbType="Bit NOT NULL")]
		public bool IsLiveCount {
			get {
				return this._IsLiveCount;
			}
			set {
				if ((this._IsLiveCount != value)) {
					this.SendPropertyChanging();
					this._IsLiveCount = value;
					this.SendPropertyChanged("IsLiveCount");
				}
			}
		}
		
		/// <summary>
		/// A stored double, separate from OnHandQty. Setting one never updates the other.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SecOnHandQty", DbType="Float NOT NULL")]
		public double SecOnHandQty {
			get {
				return this._SecOnHandQty;
			}
			set {
				if ((this._SecOnHandQty != value)) {
					this.SendPropertyChanging();
					this._SecOnHandQty = value;
					this.SendPropertyChanged("SecOnHandQty");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SecConsOnHandQty", DbType="Float NOT NULL")]
		public double SecConsOnHandQty {
			get {
				return this._SecConsOnHandQty;
			}
			set {
				if ((this._SecConsOnHandQty != value)) {
					this.SendPropertyChanging();
					this._SecConsOnHandQty = value;
					this.SendPropertyChanged("SecConsOnHandQty");
				}
			}
		}
		
		/// <summary>
		/// Nullable like the other dates. Nothing here sets it when a count changes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastCountDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> LastCountDate {
			get {
				return this._LastCountDate;
			}
			set {
				if ((this._LastCountDate != value)) {
					this.SendPropertyChanging();
					this._LastCountDate = value;
					this.SendPropertyChanged("LastCountDate");
				}
			}
		}
		
		/// <summary>
		/// A plain flag. This class never sets it from QtyINAfter, QtyOUTAfter or any other column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MovedDuringCount", DbType="Bit NOT NULL")]
		public bool MovedDuringCount {
			get {
				return this._MovedDuringCount;
			}
			set {
				if ((this._MovedDuringCount != value)) {
					this.SendPropertyChanging();
					this._MovedDuringCount = value;
					this.SendPropertyChanged("MovedDuringCount");
				}
			}
		}
		
		/// <summary>
		/// Links STPeriodID on this row to ID on StocktakePeriod. IsForeignKey marks this side as
		/// the one holding the key, which is why the setter writes _STPeriodID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="StocktakePeriod_StockTake", Storage="_StocktakePeriod1", ThisKey="STPeriodID", OtherKey="ID", IsForeignKey=true)]
		public StocktakePeriod StocktakePeriod1 {
			get {
				return this._StocktakePeriod1.Entity;
			}
			set {
				StocktakePeriod previousValue = this._StocktakePeriod1.Entity;
				// The second test lets a first-time assignment go ahead even when the value equals
				// the current Entity (for example null on a fresh row), so that the reference
				// becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._StocktakePeriod1.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						// Entity is cleared before the removal, so that if Remove calls back into
						// this setter with null, the checks above find nothing left to do.
						this._StocktakePeriod1.Entity = null;
						previousValue.StockTakes.Remove(this);
					}
					// The new value is stored before adding this row to its collection, so the two
					// ends already agree when Add runs.
					this._StocktakePeriod1.Entity = value;
					if ((value != null)) {
						value.StockTakes.Add(this);
						// Writes the backing field, not STPeriodID, because that setter would
						// throw now that a value is assigned. For example, assigning a period
						// whose ID is 7 leaves _STPeriodID at 7, and no STPeriodID change event is
						// raised.
						this._STPeriodID = value.ID;
					}
					else {
						// Clearing the period resets the key to 0, which is not a valid identity
						// value, so the row cannot be saved until it is given another period.
						this._STPeriodID = default(int);
					}
					// Only StocktakePeriod1 is named. Listeners watching STPeriodID by name do not
					// hear about key changes made here.
					this.SendPropertyChanged("StocktakePeriod1");
				}
			}
		}
		
		/// <summary>
		/// Raised before a column or the association changes, always with an empty property name.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a change with the property's own name, including StocktakePeriod1 but never
		/// STPeriodID when the key changes through the association.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a derived class can add behaviour before edits. With no subscriber it does
		/// nothing, so objects that aren't attached to a context edit freely.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing notification, a new args object is created on each call because it
		/// carries the name of the property that changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
