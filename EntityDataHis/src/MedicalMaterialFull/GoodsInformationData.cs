/*
 * Defines a mutable entity that attributes map onto the T_GOODSINFORMATION table, with GOODSID
 * named as the key in TableMap. Each property wraps a protected field and carries a ColumnMap
 * giving the column name, table and DbType plus further settings read through EntityBase. Setters
 * track changes: a value that differs from the stored one is written and, unless _isInitalize is
 * true, moves EditState from UnChanged to Modified. While _isInitalize is true, values are stored
 * without touching EditState.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.MedicalMaterialFull
{
	/// <summary>
	/// GOODSID, the key given here, is the only ColumnMap whose fourth argument is false; every
	/// other property passes true.
	/// </summary>
	[TableMap("T_GOODSINFORMATION", "GOODSID")]
	[Serializable]
	public class GoodsInformationData : EntityBase
	{
		/// <summary>
		/// Backing fields start as null, so a new entity reports no value for each column until one
		/// is set. The nullable value types let null stand for an absent number, flag, price or
		/// date.
		/// </summary>
		protected string goodsno = null;
		protected string commonname = null;
		protected string registername = null;
		protected string comnamespellcode = null;
		protected string regnamespellcode = null;
		protected string goodsname = null;
		protected string goodsmodel = null;
		protected string unit = null;
		protected int? isreuse = null;
		protected int? maxnum = null;
		protected string comnamedefinecode = null;
		protected string regnamedefinecode = null;
		protected string goodsusage = null;
		protected string productaddress = null;
		protected string regtrademark = null;
		protected int? stopflag = null;
		protected string approvalno = null;
		protected string inspeccertificode = null;
		protected string registrationno = null;
		protected decimal? purchaseprice = null;
		protected int? isaccounting = null;
		protected DateTime? createtime = null;
		protected string remarks = null;
		protected int? istracking = null;
		protected decimal? retailprice = null;
		protected decimal? wholesaleprice = null;
		protected string sortlistno = null;
		protected string manufacturerno = null;
		/// <summary>
		/// Unlike every other field, the key starts as string.Empty rather than null, so Goodsid on
		/// a new entity returns a non-null string until null is assigned.
		/// </summary>
		protected string goodsid = string.Empty;
		
		/// <summary>
		/// Sets nothing itself; EditState and _isInitalize start with whatever values EntityBase
		/// gives them.
		/// </summary>
		public GoodsInformationData()
		{
			
		}
		
		/// <summary>
		/// Adds no rules beyond EntityBase.Validate and returns its result unchanged.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the mapped table name, the same string as in TableMap, rather than any field
		/// values, so logging an entity shows only its table.
		/// </summary>
		public override string ToString()
		{
			return "T_GOODSINFORMATION";
		}
		
		/// <summary>
		/// Every property follows this pattern: the getter returns the field, and the setter acts
		/// only when the new value differs from the stored one.
		/// </summary>
		[ColumnMap("GOODSNO", "T_GOODSINFORMATION", DbType.String, true, "", 0)]
		public string Goodsno
		{
			get
			{
				return this.goodsno;
			}
			set
			{
				// String != compares by value, ordinally, so assigning an equal string from
				// another instance, or null over null, is ignored and EditState stays as it was.
				if (this.goodsno != value)
				{
					this.goodsno = value;
					// Only UnChanged moves to Modified; an entity in any other EditState keeps
					// that state after the assignment. While _isInitalize is true, the field is
					// still written but EditState is left alone.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("COMMONNAME", "T_GOODSINFORMATION", DbType.String, true, "", 0)]
		public string Commonname
		{
			get
			{
				return this.commonname;
			}
			set
			{
				if (this.commonname != value)
				{
					this.commonname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("REGISTERNAME", "T_GOODSINFORMATION", DbType.String, true, "", 0)]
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
		
		[ColumnMap("COMNAMESPELLCODE", "T_GOODSINFORMATION", DbType.String, true, "", 0)]
		public string Comnamespellcode
		{
			get
			{
				return this.comnamespellcode;
			}
			set
			{
				if (this.comnamespellcode != value)
				{
					this.comnamespellcode = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("REGNAMESPELLCODE", "T_GOODSINFORMATION", DbType.String, true, "", 0)]
		public string Regnamespellcode
		{
			get
			{
				return this.regnamespellcode;
			}
			set
			{
				if (this.regnamespellcode != value)
				{
					this.regnamespellcode = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("GOODSNAME", "T_GOODSINFORMATION", DbType.String, true, "", 0)]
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
		
		[ColumnMap("GOODSMODEL", "T_GOODSINFORMATION", DbType.String, true, "", 0)]
		public string Goodsmodel
		{
			get
			{
				return this.goodsmodel;
			}
			set
			{
				if (this.goodsmodel != value)
				{
					this.goodsmodel = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("UNIT", "T_GOODSINFORMATION", DbType.String, true, "", 0)]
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
		
		/// <summary>
		/// Lifted != on int? treats null and a number as different and two nulls as equal. Setting
		/// Isreuse from null to 0 marks the entity Modified; setting 0 again does nothing.
		/// </summary>
		[ColumnMap("ISREUSE", "T_GOODSINFORMATION", DbType.Int32, true, "", 0)]
		public int? Isreuse
		{
			get
			{
				return this.isreuse;
			}
			set
			{
				if (this.isreuse != value)
				{
					this.isreuse = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MAXNUM", "T_GOODSINFORMATION", DbType.Int32, true, "", 0)]
		public int? Maxnum
		{
			get
			{
				return this.maxnum;
			}
			set
			{
				if (this.maxnum != value)
				{
					this.maxnum = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("COMNAMEDEFINECODE", "T_GOODSINFORMATION", DbType.String, true, "", 0)]
		public string Comnamedefinecode
		{
			get
			{
				return this.comnamedefinecode;
			}
			set
			{
				if (this.comnamedefinecode != value)
				{
					this.comnamedefinecode = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("REGNAMEDEFINECODE", "T_GOODSINFORMATION", DbType.String, true, "", 0)]
		public string Regnamedefinecode
		{
			get
			{
				return this.regnamedefinecode;
			}
			set
			{
				if (this.regnamedefinecode != value)
				{
					this.regnamedefinecode = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("GOODSUSAGE", "T_GOODSINFORMATION", DbType.String, true, "", 0)]
		public string Goodsusage
		{
			get
			{
				return this.goodsusage;
			}
			set
			{
				if (this.goodsusage != value)
				{
					this.goodsusage = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PRODUCTADDRESS", "T_GOODSINFORMATION", DbType.String, true, "", 0)]
		public string Productaddress
		{
			get
			{
				return this.productaddress;
			}
			set
			{
				if (this.productaddress != value)
				{
					this.productaddress = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("REGTRADEMARK", "T_GOODSINFORMATION", DbType.String, true, "", 0)]
		public string Regtrademark
		{
			get
			{
				return this.regtrademark;
			}
			set
			{
				if (this.regtrademark != value)
				{
					this.regtrademark = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STOPFLAG", "T_GOODSINFORMATION", DbType.Int32, true, "", 0)]
		public int? Stopflag
		{
			get
			{
				return this.stopflag;
			}
			set
			{
				if (this.stopflag != value)
				{
					this.stopflag = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("APPROVALNO", "T_GOODSINFORMATION", DbType.String, true, "", 0)]
		public string Approvalno
		{
			get
			{
				return this.approvalno;
			}
			set
			{
				if (this.approvalno != value)
				{
					this.approvalno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INSPECCERTIFICODE", "T_GOODSINFORMATION", DbType.String, true, "", 0)]
		public string Inspeccertificode
		{
			get
			{
				return this.inspeccertificode;
			}
			set
			{
				if (this.inspeccertificode != value)
				{
					this.inspeccertificode = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("REGISTRATIONNO", "T_GOODSINFORMATION", DbType.String, true, "", 0)]
		public string Registrationno
		{
			get
			{
				return this.registrationno;
			}
			set
			{
				if (this.registrationno != value)
				{
					this.registrationno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Purchaseprice, Retailprice and Wholesaleprice are independent decimals; nothing in this
		/// class derives or checks one against another.
		/// </summary>
		[ColumnMap("PURCHASEPRICE", "T_GOODSINFORMATION", DbType.Decimal, true, "", 0)]
		public decimal? Purchaseprice
		{
			get
			{
				return this.purchaseprice;
			}
			set
			{
				// Decimal comparison is numeric, so 1.50m and 1.5m are equal. Assigning one over
				// the other leaves the stored value, including its scale, unchanged, and EditState
				// untouched.
				if (this.purchaseprice != value)
				{
					this.purchaseprice = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISACCOUNTING", "T_GOODSINFORMATION", DbType.Int32, true, "", 0)]
		public int? Isaccounting
		{
			get
			{
				return this.isaccounting;
			}
			set
			{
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
		
		[ColumnMap("CREATETIME", "T_GOODSINFORMATION", DbType.DateTime, true, "", 0)]
		public DateTime? Createtime
		{
			get
			{
				return this.createtime;
			}
			set
			{
				// DateTime equality compares ticks only, so a new value that differs only in
				// DateTimeKind counts as unchanged and is not stored.
				if (this.createtime != value)
				{
					this.createtime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("REMARKS", "T_GOODSINFORMATION", DbType.String, true, "", 0)]
		public string Remarks
		{
			get
			{
				return this.remarks;
			}
			set
			{
				if (this.remarks != value)
				{
					this.remarks = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISTRACKING", "T_GOODSINFORMATION", DbType.Int32, true, "", 0)]
		public int? Istracking
		{
			get
			{
				return this.istracking;
			}
			set
			{
				if (this.istracking != value)
				{
					this.istracking = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RETAILPRICE", "T_GOODSINFORMATION", DbType.Decimal, true, "", 0)]
		public decimal? Retailprice
		{
			get
			{
				return this.retailprice;
			}
			set
			{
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
		
		[ColumnMap("WHOLESALEPRICE", "T_GOODSINFORMATION", DbType.Decimal, true, "", 0)]
		public decimal? Wholesaleprice
		{
			get
			{
				return this.wholesaleprice;
			}
			set
			{
				if (this.wholesaleprice != value)
				{
					this.wholesaleprice = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SORTLISTNO", "T_GOODSINFORMATION", DbType.String, true, "", 0)]
		public string Sortlistno
		{
			get
			{
				return this.sortlistno;
			}
			set
			{
				if (this.sortlistno != value)
				{
					this.sortlistno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MANUFACTURERNO", "T_GOODSINFORMATION", DbType.String, true, "", 0)]
		public string Manufacturerno
		{
			get
			{
				return this.manufacturerno;
			}
			set
			{
				if (this.manufacturerno != value)
				{
					this.manufacturerno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The key column named in TableMap; it keeps the same change tracking as the other
		/// columns.
		/// </summary>
		[ColumnMap("GOODSID", "T_GOODSINFORMATION", DbType.String, false, "", 0)]
		public string Goodsid
		{
			get
			{
				return this.goodsid;
			}
			set
			{
				if (this.goodsid != value)
				{
					// The previous key is overwritten and not kept anywhere in this class, so only
					// EditState shows that it changed.
					this.goodsid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
