/*
 * Holds one row of the YBMTBALANCE table as an EntityBase subclass: 28 fields, each exposed
 * through a property with a ColumnMap naming its column and DbType. MTBALANCENO is the key column
 * given to TableMap. The columns are 13 decimal?, 11 string, 3 DateTime? and 1 int? values, and
 * every setter uses one change-tracking pattern. A setter stores a new value only when it differs
 * from the old one, and outside initialization it moves EditState from UnChanged to Modified.
 * Validate defers entirely to the base class, and ToString yields the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// MTBALANCENO is the key; its ColumnMap is the only one in this class with false as the fourth
	/// argument.
	/// </summary>
	[TableMap("YBMTBALANCE", "MTBALANCENO")]
	[Serializable]
	public class YBMTBalanceData : EntityBase
	{
		/// <summary>
		/// Every column field defaults to null, so a freshly constructed entity has no amounts,
		/// dates or codes until they are assigned.
		/// </summary>
		protected decimal? payfeetotalmoney = null;
		protected DateTime? balancedate = null;
		protected decimal? selfcopemoney = null;
		/// <summary>
		/// The key field alone starts as string.Empty instead of null.
		/// </summary>
		protected string mtbalanceno = string.Empty;
		protected string mtapplyno = null;
		protected string medicalaka190 = null;
		protected string returnyka103 = null;
		protected string returnaka130 = null;
		protected string returnykd007 = null;
		protected string returnaac001 = null;
		protected string returnakb020 = null;
		protected string returnaae011 = null;
		protected DateTime? returnaae036 = null;
		protected decimal? returnyka055 = null;
		protected decimal? returnyka056 = null;
		protected decimal? returnyka111 = null;
		protected decimal? returnyka057 = null;
		protected decimal? returnykc177 = null;
		protected decimal? returnyka107 = null;
		protected decimal? returnyka065 = null;
		protected decimal? returnykh012 = null;
		protected string returnyab003 = null;
		protected string lastoperatorid = null;
		protected DateTime? lastoperatertime = null;
		/// <summary>
		/// The only int? column in this class.
		/// </summary>
		protected int? recordmake = null;
		protected decimal? totalmoney = null;
		protected decimal? discountdefray = null;
		protected decimal? selfmoney = null;
		
		public YBMTBalanceData()
		{
			
		}
		
		/// <summary>
		/// No extra checks are added; whatever the base returns is passed through unchanged.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			// Returns the table name, so log output cannot tell two balance rows apart.
			return "YBMTBALANCE";
		}
		
		[ColumnMap("PAYFEETOTALMONEY", "YBMTBALANCE", DbType.Decimal, true, "", 0)]
		public decimal? Payfeetotalmoney
		{
			get
			{
				return this.payfeetotalmoney;
			}
			set
			{
				// Nullable decimal comparison is lifted: null to 0 counts as a change, and 0 to
				// 0.00 does not, because decimal equality ignores scale.
				if (this.payfeetotalmoney != value)
				{
					this.payfeetotalmoney = value;
					// Assignments made while _isInitalize is true leave EditState untouched, and
					// an entity already in a state other than UnChanged keeps that state.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("BALANCEDATE", "YBMTBALANCE", DbType.DateTime, true, "", 0)]
		public DateTime? Balancedate
		{
			get
			{
				return this.balancedate;
			}
			set
			{
				if (this.balancedate != value)
				{
					this.balancedate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SELFCOPEMONEY", "YBMTBALANCE", DbType.Decimal, true, "", 0)]
		public decimal? Selfcopemoney
		{
			get
			{
				return this.selfcopemoney;
			}
			set
			{
				if (this.selfcopemoney != value)
				{
					this.selfcopemoney = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Changing the key through this setter marks the entity Modified like any other column.
		/// </summary>
		[ColumnMap("MTBALANCENO", "YBMTBALANCE", DbType.String, false, "", 0)]
		public string Mtbalanceno
		{
			get
			{
				return this.mtbalanceno;
			}
			set
			{
				if (this.mtbalanceno != value)
				{
					this.mtbalanceno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Uses the same column name, MTAPPLYNO, as the Mtapplyno property of
		/// YBMTApplymedDetailData.
		/// </summary>
		[ColumnMap("MTAPPLYNO", "YBMTBALANCE", DbType.String, true, "", 0)]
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
		/// String columns compare by content, so setting the same text again leaves EditState as it
		/// was.
		/// </summary>
		[ColumnMap("MEDICALAKA190", "YBMTBALANCE", DbType.String, true, "", 0)]
		public string Medicalaka190
		{
			get
			{
				return this.medicalaka190;
			}
			set
			{
				if (this.medicalaka190 != value)
				{
					this.medicalaka190 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RETURNYKA103", "YBMTBALANCE", DbType.String, true, "", 0)]
		public string Returnyka103
		{
			get
			{
				return this.returnyka103;
			}
			set
			{
				if (this.returnyka103 != value)
				{
					this.returnyka103 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RETURNAKA130", "YBMTBALANCE", DbType.String, true, "", 0)]
		public string Returnaka130
		{
			get
			{
				return this.returnaka130;
			}
			set
			{
				if (this.returnaka130 != value)
				{
					this.returnaka130 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RETURNYKD007", "YBMTBALANCE", DbType.String, true, "", 0)]
		public string Returnykd007
		{
			get
			{
				return this.returnykd007;
			}
			set
			{
				if (this.returnykd007 != value)
				{
					this.returnykd007 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RETURNAAC001", "YBMTBALANCE", DbType.String, true, "", 0)]
		public string Returnaac001
		{
			get
			{
				return this.returnaac001;
			}
			set
			{
				if (this.returnaac001 != value)
				{
					this.returnaac001 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RETURNAKB020", "YBMTBALANCE", DbType.String, true, "", 0)]
		public string Returnakb020
		{
			get
			{
				return this.returnakb020;
			}
			set
			{
				if (this.returnakb020 != value)
				{
					this.returnakb020 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RETURNAAE011", "YBMTBALANCE", DbType.String, true, "", 0)]
		public string Returnaae011
		{
			get
			{
				return this.returnaae011;
			}
			set
			{
				if (this.returnaae011 != value)
				{
					this.returnaae011 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// For DateTime? the check compares ticks only; a value that differs just in Kind is not
		/// stored.
		/// </summary>
		[ColumnMap("RETURNAAE036", "YBMTBALANCE", DbType.DateTime, true, "", 0)]
		public DateTime? Returnaae036
		{
			get
			{
				return this.returnaae036;
			}
			set
			{
				if (this.returnaae036 != value)
				{
					this.returnaae036 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The decimal columns from here through Returnykh012 all share one guard: a changed value
		/// is stored and flags the entity once.
		/// </summary>
		[ColumnMap("RETURNYKA055", "YBMTBALANCE", DbType.Decimal, true, "", 0)]
		public decimal? Returnyka055
		{
			get
			{
				return this.returnyka055;
			}
			set
			{
				if (this.returnyka055 != value)
				{
					this.returnyka055 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RETURNYKA056", "YBMTBALANCE", DbType.Decimal, true, "", 0)]
		public decimal? Returnyka056
		{
			get
			{
				return this.returnyka056;
			}
			set
			{
				if (this.returnyka056 != value)
				{
					this.returnyka056 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RETURNYKA111", "YBMTBALANCE", DbType.Decimal, true, "", 0)]
		public decimal? Returnyka111
		{
			get
			{
				return this.returnyka111;
			}
			set
			{
				if (this.returnyka111 != value)
				{
					this.returnyka111 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RETURNYKA057", "YBMTBALANCE", DbType.Decimal, true, "", 0)]
		public decimal? Returnyka057
		{
			get
			{
				return this.returnyka057;
			}
			set
			{
				if (this.returnyka057 != value)
				{
					this.returnyka057 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RETURNYKC177", "YBMTBALANCE", DbType.Decimal, true, "", 0)]
		public decimal? Returnykc177
		{
			get
			{
				return this.returnykc177;
			}
			set
			{
				if (this.returnykc177 != value)
				{
					this.returnykc177 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						// If EditState is already Modified this block does nothing, so several
						// edits still leave a single Modified state.
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RETURNYKA107", "YBMTBALANCE", DbType.Decimal, true, "", 0)]
		public decimal? Returnyka107
		{
			get
			{
				return this.returnyka107;
			}
			set
			{
				if (this.returnyka107 != value)
				{
					this.returnyka107 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RETURNYKA065", "YBMTBALANCE", DbType.Decimal, true, "", 0)]
		public decimal? Returnyka065
		{
			get
			{
				return this.returnyka065;
			}
			set
			{
				if (this.returnyka065 != value)
				{
					this.returnyka065 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RETURNYKH012", "YBMTBALANCE", DbType.Decimal, true, "", 0)]
		public decimal? Returnykh012
		{
			get
			{
				return this.returnykh012;
			}
			set
			{
				if (this.returnykh012 != value)
				{
					this.returnykh012 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RETURNYAB003", "YBMTBALANCE", DbType.String, true, "", 0)]
		public string Returnyab003
		{
			get
			{
				return this.returnyab003;
			}
			set
			{
				if (this.returnyab003 != value)
				{
					this.returnyab003 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Stored like any other string column; the setter applies no formatting or trimming.
		/// </summary>
		[ColumnMap("LASTOPERATORID", "YBMTBALANCE", DbType.String, true, "", 0)]
		public string Lastoperatorid
		{
			get
			{
				return this.lastoperatorid;
			}
			set
			{
				if (this.lastoperatorid != value)
				{
					this.lastoperatorid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Assigning null over a stored time counts as a change and marks the entity Modified.
		/// </summary>
		[ColumnMap("LASTOPERATERTIME", "YBMTBALANCE", DbType.DateTime, true, "", 0)]
		public DateTime? Lastoperatertime
		{
			get
			{
				return this.lastoperatertime;
			}
			set
			{
				if (this.lastoperatertime != value)
				{
					this.lastoperatertime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Lifted int? comparison: null to 0 is a change, and null to null is not.
		/// </summary>
		[ColumnMap("RECORDMAKE", "YBMTBALANCE", DbType.Int32, true, "", 0)]
		public int? Recordmake
		{
			get
			{
				return this.recordmake;
			}
			set
			{
				if (this.recordmake != value)
				{
					this.recordmake = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Each amount is stored independently; no setter here derives one amount from another.
		/// </summary>
		[ColumnMap("TOTALMONEY", "YBMTBALANCE", DbType.Decimal, true, "", 0)]
		public decimal? Totalmoney
		{
			get
			{
				return this.totalmoney;
			}
			set
			{
				if (this.totalmoney != value)
				{
					this.totalmoney = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DISCOUNTDEFRAY", "YBMTBALANCE", DbType.Decimal, true, "", 0)]
		public decimal? Discountdefray
		{
			get
			{
				return this.discountdefray;
			}
			set
			{
				if (this.discountdefray != value)
				{
					this.discountdefray = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The last mapped column; like the others, it marks the entity Modified only on a real
		/// change outside initialization.
		/// </summary>
		[ColumnMap("SELFMONEY", "YBMTBALANCE", DbType.Decimal, true, "", 0)]
		public decimal? Selfmoney
		{
			get
			{
				return this.selfmoney;
			}
			set
			{
				if (this.selfmoney != value)
				{
					this.selfmoney = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
