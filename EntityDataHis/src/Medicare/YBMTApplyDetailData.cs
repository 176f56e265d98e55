/*
 * Maps one row of YBMTAPPLYDETAIL, keyed by MTAPPLYDETAILNO, onto an EntityBase subclass with
 * change tracking. Nearly all fields are nullable, so a missing value is null rather than zero.
 * Every setter compares the new value with the stored one and does nothing when they are equal.
 * Otherwise it stores the value and, unless _isInitalize is set, moves EditState from UnChanged to
 * Modified while leaving any other state alone. The first twenty properties carry ColumnMap
 * attributes; the last seven do not.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Medicare
{
	[TableMap("YBMTAPPLYDETAIL", "MTAPPLYDETAILNO")]
	[Serializable]
	public class YBMTApplyDetailData : EntityBase
	{
		protected decimal? unprice = null;
		protected string unit = null;
		protected decimal? unitamount = null;
		protected decimal? money = null;
		protected string mtapplyno = null;
		protected string hisitemno = null;
		protected string hisitemname = null;
		protected string meditemno = null;
		protected int? mtusage = null;
		protected decimal? useamount = null;
		protected int? mtcycle = null;
		protected decimal? applytotalamount = null;
		protected int? usedtotalamount = null;
		/// <summary>
		/// The key is the only field that starts as an empty string; every other field starts null,
		/// so a fresh entity has a non-null key but no data.
		/// </summary>
		protected string mtapplydetailno = string.Empty;
		protected int? stopflag = null;
		protected DateTime? stopdate = null;
		protected string wjbm = null;
		protected string item1 = null;
		protected string item2 = null;
		protected string itemtype = null;
		/// <summary>
		/// Backs the lowercase changeratio property; the underscore keeps the field name apart from
		/// the property name.
		/// </summary>
		protected int? _changeratio = null;
		protected decimal? spec = null;
		protected string outpatientunit = null;
		protected string doseUnit = null;
		protected string checkItemID = null;
		protected string checkItemName = null;
		protected int? itemListAmout = null;
		
		public YBMTApplyDetailData()
		{
			
		}
		
		/// <summary>
		/// Adds no checks of its own; the result is whatever the base validation returns.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "YBMTAPPLYDETAIL";
		}
		
		/// <summary>
		/// For decimal? the != test is lifted: with unprice null, setting 0m compares null against
		/// 0, finds them different, stores 0 and marks the entity Modified, whereas setting null
		/// again is no change.
		/// </summary>
		[ColumnMap("UNPRICE", "YBMTAPPLYDETAIL", DbType.Decimal, true, "单位价格", 0)]
		public decimal? Unprice
		{
			get
			{
				return this.unprice;
			}
			set
			{
				// Setting 5.0m when 5.00m is stored is no change, since decimal equality ignores
				// trailing zeros.
				if (this.unprice != value)
				{
					this.unprice = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Outpatientunit and DoseUnit further down are separate, unmapped unit properties.
		/// </summary>
		[ColumnMap("UNIT", "YBMTAPPLYDETAIL", DbType.String, true, "用量单位", 0)]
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
		/// UNITAMOUNT is decimal, so fractional per-use amounts such as 0.5 are kept exactly.
		/// </summary>
		[ColumnMap("UNITAMOUNT", "YBMTAPPLYDETAIL", DbType.Decimal, true, "每次用量", 0)]
		public decimal? Unitamount
		{
			get
			{
				return this.unitamount;
			}
			set
			{
				if (this.unitamount != value)
				{
					this.unitamount = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// MONEY is stored as given; nothing in this class derives it from Unprice, Unitamount or
		/// any other field.
		/// </summary>
		[ColumnMap("MONEY", "YBMTAPPLYDETAIL", DbType.Decimal, true, "金额", 0)]
		public decimal? Money
		{
			get
			{
				return this.money;
			}
			set
			{
				if (this.money != value)
				{
					this.money = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// MTAPPLYNO is nullable and not part of the TableMap key, so a detail entity can hold null
		/// here.
		/// </summary>
		[ColumnMap("MTAPPLYNO", "YBMTAPPLYDETAIL", DbType.String, true, "医保药品诊疗明细主编码", 0)]
		public string Mtapplyno
		{
			get
			{
				return this.mtapplyno;
			}
			set
			{
				if (this.mtapplyno != value)
				{
					this.mtapplyno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Per the ColumnMap labels, HISITEMNO and HISITEMNAME hold the HIS-side item code and
		/// name, while MEDITEMNO holds the medical-insurance item code.
		/// </summary>
		[ColumnMap("HISITEMNO", "YBMTAPPLYDETAIL", DbType.String, true, "HIS药品诊疗项目编码", 0)]
		public string Hisitemno
		{
			get
			{
				return this.hisitemno;
			}
			set
			{
				if (this.hisitemno != value)
				{
					this.hisitemno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("HISITEMNAME", "YBMTAPPLYDETAIL", DbType.String, true, "HIS药品诊疗项目名称", 0)]
		public string Hisitemname
		{
			get
			{
				return this.hisitemname;
			}
			set
			{
				if (this.hisitemname != value)
				{
					this.hisitemname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MEDITEMNO", "YBMTAPPLYDETAIL", DbType.String, true, "医保药品诊疗项目编码", 0)]
		public string Meditemno
		{
			get
			{
				return this.meditemno;
			}
			set
			{
				if (this.meditemno != value)
				{
					this.meditemno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// MTUSAGE is int? while UNITAMOUNT and USEAMOUNT are decimal?, so a fractional value
		/// cannot be stored here.
		/// </summary>
		[ColumnMap("MTUSAGE", "YBMTAPPLYDETAIL", DbType.Int32, true, "药品诊疗用量", 0)]
		public int? Mtusage
		{
			get
			{
				return this.mtusage;
			}
			set
			{
				if (this.mtusage != value)
				{
					this.mtusage = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("USEAMOUNT", "YBMTAPPLYDETAIL", DbType.Decimal, true, "用药（诊疗）总量", 0)]
		public decimal? Useamount
		{
			get
			{
				return this.useamount;
			}
			set
			{
				if (this.useamount != value)
				{
					this.useamount = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// MTCYCLE is an int?; nothing in this class limits its range.
		/// </summary>
		[ColumnMap("MTCYCLE", "YBMTAPPLYDETAIL", DbType.Int32, true, "用药年周期", 0)]
		public int? Mtcycle
		{
			get
			{
				return this.mtcycle;
			}
			set
			{
				if (this.mtcycle != value)
				{
					this.mtcycle = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("APPLYTOTALAMOUNT", "YBMTAPPLYDETAIL", DbType.Decimal, true, "药品诊疗范围内用药总量", 0)]
		public decimal? Applytotalamount
		{
			get
			{
				return this.applytotalamount;
			}
			set
			{
				if (this.applytotalamount != value)
				{
					this.applytotalamount = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// USEDTOTALAMOUNT is int? while APPLYTOTALAMOUNT is decimal?, so comparing the two needs a
		/// conversion to decimal.
		/// </summary>
		[ColumnMap("USEDTOTALAMOUNT", "YBMTAPPLYDETAIL", DbType.Int32, true, "已累计使用慢性病处方上限", 0)]
		public int? Usedtotalamount
		{
			get
			{
				return this.usedtotalamount;
			}
			set
			{
				if (this.usedtotalamount != value)
				{
					this.usedtotalamount = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// This is the TableMap key; its fourth ColumnMap argument is false, while every other
		/// mapped column in the class passes true.
		/// </summary>
		[ColumnMap("MTAPPLYDETAILNO", "YBMTAPPLYDETAIL", DbType.String, false, "医保药品诊疗申请明细序号", 0)]
		public string Mtapplydetailno
		{
			get
			{
				return this.mtapplydetailno;
			}
			set
			{
				// Because the field starts as an empty string, assigning null to a fresh entity
				// counts as a change and can mark it Modified.
				if (this.mtapplydetailno != value)
				{
					this.mtapplydetailno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// STOPFLAG and STOPDATE are independent fields; setting one does not set or clear the
		/// other.
		/// </summary>
		[ColumnMap("STOPFLAG", "YBMTAPPLYDETAIL", DbType.Int32, true, "", 0)]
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
		
		/// <summary>
		/// DateTime? equality compares ticks only and ignores Kind, so a value with equal ticks but
		/// another Kind is treated as unchanged and not stored.
		/// </summary>
		[ColumnMap("STOPDATE", "YBMTAPPLYDETAIL", DbType.DateTime, true, "停用时间", 0)]
		public DateTime? Stopdate
		{
			get
			{
				return this.stopdate;
			}
			set
			{
				if (this.stopdate != value)
				{
					this.stopdate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("WJBM", "YBMTAPPLYDETAIL", DbType.String, true, "", 0)]
		public string Wjbm
		{
			get
			{
				return this.wjbm;
			}
			set
			{
				if (this.wjbm != value)
				{
					this.wjbm = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// ITEM1 and ITEM2 hold the sequence numbers described in their labels as plain strings;
		/// the class checks no format.
		/// </summary>
		[ColumnMap("ITEM1", "YBMTAPPLYDETAIL", DbType.String, true, "病历业务管理门类中的业务顺序号1（病理号）", 0)]
		public string Item1
		{
			get
			{
				return this.item1;
			}
			set
			{
				if (this.item1 != value)
				{
					this.item1 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ITEM2", "YBMTAPPLYDETAIL", DbType.String, true, "病历业务管理门类中的业务顺序号2（医嘱号、指令项编号）", 0)]
		public string Item2
		{
			get
			{
				return this.item2;
			}
			set
			{
				if (this.item2 != value)
				{
					this.item2 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ITEMTYPE", "YBMTAPPLYDETAIL", DbType.String, true, "收费项目类别", 0)]
		public string Itemtype
		{
			get
			{
				return this.itemtype;
			}
			set
			{
				if (this.itemtype != value)
				{
					this.itemtype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// This is the only lowercase property name in the class; like the six properties after it,
		/// it still marks the entity Modified on change.
		/// </summary>
		public int? changeratio
		{
			get
			{
				return this._changeratio;
			}
			set
			{
				if (this._changeratio != value)
				{
					this._changeratio = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Spec is decimal? and unmapped; nothing in the class links it to changeratio or the unit
		/// fields.
		/// </summary>
		public decimal? Spec
		{
			get
			{
				return this.spec;
			}
			set
			{
				if (this.spec != value)
				{
					this.spec = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Outpatientunit
		{
			get
			{
				return this.outpatientunit;
			}
			set
			{
				if (this.outpatientunit != value)
				{
					this.outpatientunit = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string DoseUnit
		{
			get
			{
				return this.doseUnit;
			}
			set
			{
				if (this.doseUnit != value)
				{
					this.doseUnit = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// CheckItemID and CheckItemName form an unmapped id-and-name pair, kept apart from
		/// Hisitemno and Hisitemname.
		/// </summary>
		public string CheckItemID
		{
			get
			{
				return this.checkItemID;
			}
			set
			{
				if (this.checkItemID != value)
				{
					this.checkItemID = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string CheckItemName
		{
			get
			{
				return this.checkItemName;
			}
			set
			{
				if (this.checkItemName != value)
				{
					this.checkItemName = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Starts null, so assigning null leaves EditState untouched, while assigning any number, 0
		/// included, is a change.
		/// </summary>
		public int? ItemListAmout
		{
			get
			{
				return this.itemListAmout;
			}
			set
			{
				// This equality guard keeps repeated assignments of the same value from flipping
				// EditState.
				if (this.itemListAmout != value)
				{
					this.itemListAmout = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
