/*
 * Holds one row of the YB_TOKEEPMEDICAREFEE table as an EntityBase subclass keyed on LID, with
 * sixteen properties mapped to columns through ColumnMap. Four further properties, OutReturn,
 * PatchMoney, PatientName and MedicaretypeName, carry no ColumnMap but use the same setter logic
 * as the mapped ones. Each setter stores a value only when it differs from the current one and,
 * outside initialization, moves EditState from UnChanged to Modified. Validate returns the base
 * result unchanged, and ToString returns the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// LID is the key column; its ColumnMap is the only one here with false as the fourth argument.
	/// </summary>
	[TableMap("YB_TOKEEPMEDICAREFEE", "LID")]
	[Serializable]
	public class YBTokeepmedicarefeeData : EntityBase
	{
		/// <summary>
		/// Column fields start as null, so a missing value stays distinct from zero, an empty
		/// string or a default date.
		/// </summary>
		protected string affirmoperator = null;
		protected DateTime? affirmtime = null;
		protected int? currentinhosmark = null;
		protected string diagnoseid = null;
		protected decimal? discountpay = null;
		protected string inhosid = null;
		/// <summary>
		/// Isaffirm and Ispay are stored as int?, so null, 0 and other numbers are all distinct
		/// values; nothing here limits their range.
		/// </summary>
		protected int? isaffirm = null;
		protected int? ispay = null;
		/// <summary>
		/// The key alone starts as string.Empty instead of null.
		/// </summary>
		protected string lid = string.Empty;
		protected string medicareno = null;
		protected string medicaretype = null;
		protected string memo = null;
		protected string payoperator = null;
		protected DateTime? paytime = null;
		protected decimal? personalmoney = null;
		protected decimal? totalmoney = null;
		/// <summary>
		/// These four fields back the properties that have no ColumnMap.
		/// </summary>
		protected decimal? outReturn = null;
		protected decimal? patchMoney = null;
		protected string patientName = null;
		protected string medicaretypeName = null;
		
		public YBTokeepmedicarefeeData()
		{
			
		}
		
		public override bool Validate()
		{
			// Adds no checks, so a row passes exactly when the base validation passes.
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			// Returns the table name rather than any field values.
			return "YB_TOKEEPMEDICAREFEE";
		}
		
		[ColumnMap("AFFIRMOPERATOR", "YB_TOKEEPMEDICAREFEE", DbType.String, true, "", 0)]
		public string Affirmoperator
		{
			get
			{
				return this.affirmoperator;
			}
			set
			{
				// String != compares contents, so assigning equal text again is skipped and the
				// entity stays UnChanged.
				if (this.affirmoperator != value)
				{
					this.affirmoperator = value;
					// While _isInitalize is true, the field is updated but EditState is not
					// touched; states other than UnChanged are never replaced here.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("AFFIRMTIME", "YB_TOKEEPMEDICAREFEE", DbType.DateTime, true, "", 0)]
		public DateTime? Affirmtime
		{
			get
			{
				return this.affirmtime;
			}
			set
			{
				if (this.affirmtime != value)
				{
					this.affirmtime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CURRENTINHOSMARK", "YB_TOKEEPMEDICAREFEE", DbType.Int32, true, "", 0)]
		public int? Currentinhosmark
		{
			get
			{
				return this.currentinhosmark;
			}
			set
			{
				if (this.currentinhosmark != value)
				{
					this.currentinhosmark = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DIAGNOSEID", "YB_TOKEEPMEDICAREFEE", DbType.String, true, "", 0)]
		public string Diagnoseid
		{
			get
			{
				return this.diagnoseid;
			}
			set
			{
				if (this.diagnoseid != value)
				{
					this.diagnoseid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DISCOUNTPAY", "YB_TOKEEPMEDICAREFEE", DbType.Decimal, true, "", 0)]
		public decimal? Discountpay
		{
			get
			{
				return this.discountpay;
			}
			set
			{
				// Decimal equality ignores scale: assigning 10.00 over a stored 10 is skipped, so
				// the old value and its scale remain.
				if (this.discountpay != value)
				{
					this.discountpay = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INHOSID", "YB_TOKEEPMEDICAREFEE", DbType.String, true, "", 0)]
		public string Inhosid
		{
			get
			{
				return this.inhosid;
			}
			set
			{
				if (this.inhosid != value)
				{
					this.inhosid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Lifted int? comparison: changing null to 1 marks the entity Modified, and changing 1 to
		/// 1 does not.
		/// </summary>
		[ColumnMap("ISAFFIRM", "YB_TOKEEPMEDICAREFEE", DbType.Int32, true, "", 0)]
		public int? Isaffirm
		{
			get
			{
				return this.isaffirm;
			}
			set
			{
				if (this.isaffirm != value)
				{
					this.isaffirm = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISPAY", "YB_TOKEEPMEDICAREFEE", DbType.Int32, true, "", 0)]
		public int? Ispay
		{
			get
			{
				return this.ispay;
			}
			set
			{
				if (this.ispay != value)
				{
					this.ispay = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Reassigning the key marks the entity Modified like any other column.
		/// </summary>
		[ColumnMap("LID", "YB_TOKEEPMEDICAREFEE", DbType.String, false, "", 0)]
		public string Lid
		{
			get
			{
				return this.lid;
			}
			set
			{
				if (this.lid != value)
				{
					this.lid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MEDICARENO", "YB_TOKEEPMEDICAREFEE", DbType.String, true, "", 0)]
		public string Medicareno
		{
			get
			{
				return this.medicareno;
			}
			set
			{
				if (this.medicareno != value)
				{
					this.medicareno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MEDICARETYPE", "YB_TOKEEPMEDICAREFEE", DbType.String, true, "", 0)]
		public string Medicaretype
		{
			get
			{
				return this.medicaretype;
			}
			set
			{
				if (this.medicaretype != value)
				{
					this.medicaretype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MEMO", "YB_TOKEEPMEDICAREFEE", DbType.String, true, "", 0)]
		public string Memo
		{
			get
			{
				return this.memo;
			}
			set
			{
				if (this.memo != value)
				{
					this.memo = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PAYOPERATOR", "YB_TOKEEPMEDICAREFEE", DbType.String, true, "", 0)]
		public string Payoperator
		{
			get
			{
				return this.payoperator;
			}
			set
			{
				if (this.payoperator != value)
				{
					this.payoperator = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PAYTIME", "YB_TOKEEPMEDICAREFEE", DbType.DateTime, true, "", 0)]
		public DateTime? Paytime
		{
			get
			{
				return this.paytime;
			}
			set
			{
				// DateTime equality compares ticks only, so a value that differs just in Kind
				// counts as unchanged.
				if (this.paytime != value)
				{
					this.paytime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PERSONALMONEY", "YB_TOKEEPMEDICAREFEE", DbType.Decimal, true, "", 0)]
		public decimal? Personalmoney
		{
			get
			{
				return this.personalmoney;
			}
			set
			{
				if (this.personalmoney != value)
				{
					this.personalmoney = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Uses the same column name, TOTALMONEY, as the Totalmoney property of YBMTBalanceData.
		/// </summary>
		[ColumnMap("TOTALMONEY", "YB_TOKEEPMEDICAREFEE", DbType.Decimal, true, "", 0)]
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
		
		/// <summary>
		/// Unlike the properties above, this one has no ColumnMap, yet its setter still marks the
		/// entity Modified on a change.
		/// </summary>
		public decimal? OutReturn
		{
			get
			{
				return this.outReturn;
			}
			set
			{
				if (this.outReturn != value)
				{
					this.outReturn = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Has no ColumnMap; it uses the same nullable decimal comparison and scale rule as the
		/// mapped amounts.
		/// </summary>
		public decimal? PatchMoney
		{
			get
			{
				return this.patchMoney;
			}
			set
			{
				if (this.patchMoney != value)
				{
					this.patchMoney = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Has no ColumnMap; its setter compares string contents exactly like the mapped string
		/// columns.
		/// </summary>
		public string PatientName
		{
			get
			{
				return this.patientName;
			}
			set
			{
				if (this.patientName != value)
				{
					this.patientName = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Has no ColumnMap; it is stored alongside the mapped Medicaretype column, and nothing in
		/// this class keeps the two in step.
		/// </summary>
		public string MedicaretypeName
		{
			get
			{
				return this.medicaretypeName;
			}
			set
			{
				if (this.medicaretypeName != value)
				{
					this.medicaretypeName = value;
					// An edit to any of these unmapped properties alone can move an UnChanged
					// entity to Modified.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
