/*
 * Carries one MM_GOODSANDTENDERINFO row keyed by GOODSID, with goods details and tender details
 * side by side as flat properties. Every property except the last four carries a ColumnMap
 * attribute naming its column in this table and its DbType. Manufacturername, Suppliername, Gsname
 * and Usename have no such attribute, yet their setters behave the same way. Each setter stores a
 * value only when it differs from the current one and, unless _isInitalize is set, raises
 * EditState from UnChanged to Modified. Validate defers entirely to base.Validate, and ToString
 * returns the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.MedicalMaterialFull
{
	[TableMap("MM_GOODSANDTENDERINFO", "GOODSID")]
	[Serializable]
	public class MMGoodsandtenderinfoData : EntityBase
	{
		/// <summary>
		/// The key starts as an empty string, while every other field starts null. A fresh object
		/// therefore reports "" for Goodsid, and assigning null to it is treated as a change
		/// because "" != null.
		/// </summary>
		protected string goodsid = string.Empty;
		/// <summary>
		/// The fields are protected, so a derived class that assigns them directly skips the
		/// setters and leaves EditState as it was.
		/// </summary>
		protected string goodsname = null;
		protected string genericname = null;
		protected string gnspeelno = null;
		protected string gncustomno = null;
		protected string registername = null;
		protected string rnspeelno = null;
		protected string rncustomno = null;
		protected string itemspecification = null;
		protected string manufacturerid = null;
		protected string gsid = null;
		protected string unit = null;
		protected int? usestate = null;
		protected string managecategory = null;
		protected string domesticandimport = null;
		protected string yieldly = null;
		protected string useid = null;
		protected int? isstopsigns = null;
		protected int? iswholetrace = null;
		protected string goodsremark = null;
		protected string supplierid = null;
		protected string contactperson = null;
		protected string contactpersonidentity = null;
		protected string addreass = null;
		protected string phone = null;
		protected int? ismultistageagency = null;
		protected string superiorsupplier = null;
		protected string mandatary = null;
		protected string mandataryidentity = null;
		protected string mandataryphone = null;
		protected int? biddingtype = null;
		protected DateTime? biddingdate = null;
		protected decimal? supplyprice = null;
		protected int? isaccounting = null;
		protected string chargecode = null;
		protected string drugaddrate = null;
		protected decimal? retailprice = null;
		protected int? chargestate = null;
		protected string fileno = null;
		protected string tenderremark = null;
		protected int? verify = null;
		protected DateTime? verifytime = null;
		protected string officeid = null;
		protected string operatorid = null;
		protected DateTime? updatetime = null;
		protected int? isdisable = null;
		protected DateTime? disabletime = null;
		protected DateTime? supplyenddate = null;
		/// <summary>
		/// These last four fields back properties without a ColumnMap attribute. Unlike the fields
		/// above, this class ties them to no column of MM_GOODSANDTENDERINFO.
		/// </summary>
		protected string manufacturername = null;
		protected string suppliername = null;
		protected string gsname = null;
		protected string usename = null;
		
		/// <summary>
		/// Sets nothing beyond the field initializers, so a new object has Goodsid "" and every
		/// other property null.
		/// </summary>
		public MMGoodsandtenderinfoData()
		{
			
		}
		
		/// <summary>
		/// Adds no checks of its own: the result is exactly what base.Validate returns. Nothing in
		/// this class checks the properties below for null, range or format.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name for every instance, so the text cannot tell two rows apart.
		/// Goodsid is what distinguishes one row from another.
		/// </summary>
		public override string ToString()
		{
			return "MM_GOODSANDTENDERINFO";
		}
		
		/// <summary>
		/// This is the only ColumnMap in the class whose boolean argument is false; every other
		/// mapped property passes true.
		/// </summary>
		[ColumnMap("GOODSID", "MM_GOODSANDTENDERINFO", DbType.String, false, "", 0)]
		public string Goodsid
		{
			get
			{
				return this.goodsid;
			}
			set
			{
				// String != compares contents ordinally and case-sensitively. Changing "m01" to
				// "M01" counts as a change, while assigning a different string object with the
				// same characters does not.
				if (this.goodsid != value)
				{
					this.goodsid = value;
					// While _isInitalize is true, the new value is still stored but EditState is
					// not touched, so values written in that phase do not mark the row as edited.
					// The flag is read again on every set.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						// Only the UnChanged state is promoted. Any other EditState value stays as
						// it is, so repeated edits never overwrite a state that was already set.
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("GOODSNAME", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Goodsname
		{
			get
			{
				return this.goodsname;
			}
			set
			{
				if (this.goodsname != value)
				{
					this.goodsname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("GENERICNAME", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Genericname
		{
			get
			{
				return this.genericname;
			}
			set
			{
				if (this.genericname != value)
				{
					this.genericname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("GNSPEELNO", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Gnspeelno
		{
			get
			{
				return this.gnspeelno;
			}
			set
			{
				if (this.gnspeelno != value)
				{
					this.gnspeelno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("GNCUSTOMNO", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Gncustomno
		{
			get
			{
				return this.gncustomno;
			}
			set
			{
				if (this.gncustomno != value)
				{
					this.gncustomno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("REGISTERNAME", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Registername
		{
			get
			{
				return this.registername;
			}
			set
			{
				if (this.registername != value)
				{
					this.registername = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RNSPEELNO", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Rnspeelno
		{
			get
			{
				return this.rnspeelno;
			}
			set
			{
				if (this.rnspeelno != value)
				{
					this.rnspeelno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RNCUSTOMNO", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Rncustomno
		{
			get
			{
				return this.rncustomno;
			}
			set
			{
				if (this.rncustomno != value)
				{
					this.rncustomno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ITEMSPECIFICATION", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Itemspecification
		{
			get
			{
				return this.itemspecification;
			}
			set
			{
				if (this.itemspecification != value)
				{
					this.itemspecification = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MANUFACTURERID", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Manufacturerid
		{
			get
			{
				return this.manufacturerid;
			}
			set
			{
				if (this.manufacturerid != value)
				{
					this.manufacturerid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("GSID", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Gsid
		{
			get
			{
				return this.gsid;
			}
			set
			{
				if (this.gsid != value)
				{
					this.gsid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("UNIT", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Unit
		{
			get
			{
				return this.unit;
			}
			set
			{
				if (this.unit != value)
				{
					this.unit = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("USESTATE", "MM_GOODSANDTENDERINFO", DbType.Int32, true, "", 0)]
		public int? Usestate
		{
			get
			{
				return this.usestate;
			}
			set
			{
				// Nullable int comparison is lifted: 2 versus null is unequal, so clearing a
				// stored value to null is a change. Null versus null is equal, so clearing a
				// second time marks nothing.
				if (this.usestate != value)
				{
					this.usestate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MANAGECATEGORY", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Managecategory
		{
			get
			{
				return this.managecategory;
			}
			set
			{
				if (this.managecategory != value)
				{
					this.managecategory = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DOMESTICANDIMPORT", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Domesticandimport
		{
			get
			{
				return this.domesticandimport;
			}
			set
			{
				if (this.domesticandimport != value)
				{
					this.domesticandimport = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("YIELDLY", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Yieldly
		{
			get
			{
				return this.yieldly;
			}
			set
			{
				if (this.yieldly != value)
				{
					this.yieldly = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("USEID", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Useid
		{
			get
			{
				return this.useid;
			}
			set
			{
				if (this.useid != value)
				{
					this.useid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISSTOPSIGNS", "MM_GOODSANDTENDERINFO", DbType.Int32, true, "", 0)]
		public int? Isstopsigns
		{
			get
			{
				return this.isstopsigns;
			}
			set
			{
				if (this.isstopsigns != value)
				{
					this.isstopsigns = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISWHOLETRACE", "MM_GOODSANDTENDERINFO", DbType.Int32, true, "", 0)]
		public int? Iswholetrace
		{
			get
			{
				return this.iswholetrace;
			}
			set
			{
				if (this.iswholetrace != value)
				{
					this.iswholetrace = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("GOODSREMARK", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Goodsremark
		{
			get
			{
				return this.goodsremark;
			}
			set
			{
				if (this.goodsremark != value)
				{
					this.goodsremark = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SUPPLIERID", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Supplierid
		{
			get
			{
				return this.supplierid;
			}
			set
			{
				if (this.supplierid != value)
				{
					this.supplierid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CONTACTPERSON", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Contactperson
		{
			get
			{
				return this.contactperson;
			}
			set
			{
				if (this.contactperson != value)
				{
					this.contactperson = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CONTACTPERSONIDENTITY", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Contactpersonidentity
		{
			get
			{
				return this.contactpersonidentity;
			}
			set
			{
				if (this.contactpersonidentity != value)
				{
					this.contactpersonidentity = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ADDREASS", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Addreass
		{
			get
			{
				return this.addreass;
			}
			set
			{
				if (this.addreass != value)
				{
					this.addreass = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PHONE", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Phone
		{
			get
			{
				return this.phone;
			}
			set
			{
				// Setting "" on a fresh object, where this field is null, is a change, because an
				// empty string and null are unequal under !=.
				if (this.phone != value)
				{
					this.phone = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// No range check is made. Any int, including negatives, is stored as given, and Validate
		/// in this class adds nothing to base.Validate that would reject it.
		/// </summary>
		[ColumnMap("ISMULTISTAGEAGENCY", "MM_GOODSANDTENDERINFO", DbType.Int32, true, "", 0)]
		public int? Ismultistageagency
		{
			get
			{
				return this.ismultistageagency;
			}
			set
			{
				if (this.ismultistageagency != value)
				{
					this.ismultistageagency = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SUPERIORSUPPLIER", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Superiorsupplier
		{
			get
			{
				return this.superiorsupplier;
			}
			set
			{
				if (this.superiorsupplier != value)
				{
					this.superiorsupplier = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MANDATARY", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Mandatary
		{
			get
			{
				return this.mandatary;
			}
			set
			{
				if (this.mandatary != value)
				{
					this.mandatary = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MANDATARYIDENTITY", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Mandataryidentity
		{
			get
			{
				return this.mandataryidentity;
			}
			set
			{
				if (this.mandataryidentity != value)
				{
					this.mandataryidentity = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MANDATARYPHONE", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Mandataryphone
		{
			get
			{
				return this.mandataryphone;
			}
			set
			{
				if (this.mandataryphone != value)
				{
					this.mandataryphone = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("BIDDINGTYPE", "MM_GOODSANDTENDERINFO", DbType.Int32, true, "", 0)]
		public int? Biddingtype
		{
			get
			{
				return this.biddingtype;
			}
			set
			{
				if (this.biddingtype != value)
				{
					this.biddingtype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("BIDDINGDATE", "MM_GOODSANDTENDERINFO", DbType.DateTime, true, "", 0)]
		public DateTime? Biddingdate
		{
			get
			{
				return this.biddingdate;
			}
			set
			{
				// DateTime equality compares ticks and ignores Kind. A Utc value with the same
				// ticks as the stored Local value is therefore not a change and leaves EditState
				// as it was.
				if (this.biddingdate != value)
				{
					this.biddingdate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SUPPLYPRICE", "MM_GOODSANDTENDERINFO", DbType.Decimal, true, "", 0)]
		public decimal? Supplyprice
		{
			get
			{
				return this.supplyprice;
			}
			set
			{
				// Decimal equality ignores scale. Replacing 12.5 with 12.50 finds them equal and
				// leaves EditState alone, while changing 12.5 to 12.51 stores the new value and
				// can mark the row Modified.
				if (this.supplyprice != value)
				{
					this.supplyprice = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISACCOUNTING", "MM_GOODSANDTENDERINFO", DbType.Int32, true, "", 0)]
		public int? Isaccounting
		{
			get
			{
				return this.isaccounting;
			}
			set
			{
				// Null and 0 are different values here. Setting 0 on a fresh object stores it and
				// can mark the row Modified, even though the field was never given a value before.
				if (this.isaccounting != value)
				{
					this.isaccounting = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHARGECODE", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Chargecode
		{
			get
			{
				return this.chargecode;
			}
			set
			{
				if (this.chargecode != value)
				{
					this.chargecode = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// This value is a string mapped as DbType.String, so its setter compares text. "0.15" and
		/// "0.150" are different here, even though they name the same number.
		/// </summary>
		[ColumnMap("DRUGADDRATE", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Drugaddrate
		{
			get
			{
				return this.drugaddrate;
			}
			set
			{
				if (this.drugaddrate != value)
				{
					this.drugaddrate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RETAILPRICE", "MM_GOODSANDTENDERINFO", DbType.Decimal, true, "", 0)]
		public decimal? Retailprice
		{
			get
			{
				return this.retailprice;
			}
			set
			{
				// Reading Retailprice on a fresh object yields null, not 0. Going from null to 0
				// is a change, because a null decimal? equals no value.
				if (this.retailprice != value)
				{
					this.retailprice = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHARGESTATE", "MM_GOODSANDTENDERINFO", DbType.Int32, true, "", 0)]
		public int? Chargestate
		{
			get
			{
				return this.chargestate;
			}
			set
			{
				if (this.chargestate != value)
				{
					this.chargestate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The ColumnMap's second argument places this FILENO in MM_GOODSANDTENDERINFO, so the
		/// value belongs to this table's row.
		/// </summary>
		[ColumnMap("FILENO", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Fileno
		{
			get
			{
				return this.fileno;
			}
			set
			{
				if (this.fileno != value)
				{
					this.fileno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TENDERREMARK", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Tenderremark
		{
			get
			{
				return this.tenderremark;
			}
			set
			{
				if (this.tenderremark != value)
				{
					this.tenderremark = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Verify and Verifytime have separate setters and nothing here ties them together.
		/// Assigning one leaves the other as it was, so a caller that needs both columns changed
		/// must set both.
		/// </summary>
		[ColumnMap("VERIFY", "MM_GOODSANDTENDERINFO", DbType.Int32, true, "", 0)]
		public int? Verify
		{
			get
			{
				return this.verify;
			}
			set
			{
				if (this.verify != value)
				{
					this.verify = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("VERIFYTIME", "MM_GOODSANDTENDERINFO", DbType.DateTime, true, "", 0)]
		public DateTime? Verifytime
		{
			get
			{
				return this.verifytime;
			}
			set
			{
				if (this.verifytime != value)
				{
					this.verifytime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OFFICEID", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Officeid
		{
			get
			{
				return this.officeid;
			}
			set
			{
				if (this.officeid != value)
				{
					this.officeid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORID", "MM_GOODSANDTENDERINFO", DbType.String, true, "", 0)]
		public string Operatorid
		{
			get
			{
				return this.operatorid;
			}
			set
			{
				if (this.operatorid != value)
				{
					this.operatorid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("UPDATETIME", "MM_GOODSANDTENDERINFO", DbType.DateTime, true, "", 0)]
		public DateTime? Updatetime
		{
			get
			{
				return this.updatetime;
			}
			set
			{
				// Assigning the current value again is a no-op: writing the same DateTime twice
				// marks nothing the second time. The row only becomes Modified when the timestamp
				// actually differs.
				if (this.updatetime != value)
				{
					this.updatetime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISDISABLE", "MM_GOODSANDTENDERINFO", DbType.Int32, true, "", 0)]
		public int? Isdisable
		{
			get
			{
				return this.isdisable;
			}
			set
			{
				if (this.isdisable != value)
				{
					this.isdisable = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DISABLETIME", "MM_GOODSANDTENDERINFO", DbType.DateTime, true, "", 0)]
		public DateTime? Disabletime
		{
			get
			{
				return this.disabletime;
			}
			set
			{
				if (this.disabletime != value)
				{
					this.disabletime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SUPPLYENDDATE", "MM_GOODSANDTENDERINFO", DbType.DateTime, true, "", 0)]
		public DateTime? Supplyenddate
		{
			get
			{
				return this.supplyenddate;
			}
			set
			{
				// Comparison includes the time of day. 00:00:00 and 00:00:01 on the same date
				// differ by 10,000,000 ticks, so moving only the time still counts as a change.
				if (this.supplyenddate != value)
				{
					this.supplyenddate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Manufacturername
		{
			get
			{
				return this.manufacturername;
			}
			set
			{
				// Although the property has no ColumnMap, a differing value still moves EditState
				// from UnChanged to Modified. Filling it while _isInitalize is false makes the row
				// report an edit even when no mapped column changed.
				if (this.manufacturername != value)
				{
					this.manufacturername = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Suppliername
		{
			get
			{
				return this.suppliername;
			}
			set
			{
				if (this.suppliername != value)
				{
					this.suppliername = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Gsname
		{
			get
			{
				return this.gsname;
			}
			set
			{
				if (this.gsname != value)
				{
					this.gsname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Usename
		{
			get
			{
				return this.usename;
			}
			set
			{
				if (this.usename != value)
				{
					this.usename = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
