/*
 * Maps one row of the M_TEND_TOTAL table, keyed by TENDDETAILID, onto an EntityBase subclass with
 * one backing field and one ColumnMap-attributed property per column. Every property uses the same
 * setter. It writes the field only when the new value differs from the stored one. Then, unless
 * the base's _isInitalize flag is set, it moves EditState from UnChanged to Modified. Values
 * assigned while _isInitalize is set therefore leave the entity UnChanged, and later assignments
 * flag it. Validate defers entirely to the base, and ToString returns the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.MobileDoctor
{
	/// <summary>
	/// The table name here must match ToString and the second argument of every ColumnMap below,
	/// and TENDDETAILID is the one column whose ColumnMap has false in fourth position, so a rename
	/// means editing all of them together.
	/// </summary>
	[TableMap("M_TEND_TOTAL", "TENDDETAILID")]
	[Serializable]
	public class MTendTotalData : EntityBase
	{
		/// <summary>
		/// Every non-key field starts as null, so a freshly constructed instance holds no value for
		/// any column except the key.
		/// </summary>
		protected string inhosid = null;
		protected int? currentinhosmark = null;
		protected DateTime? tenddate = null;
		protected string tendtime = null;
		/// <summary>
		/// The key field alone starts as string.Empty rather than null, so assigning "" to
		/// Tenddetailid on a new instance is no change and does not flag it, while assigning null
		/// is a change.
		/// </summary>
		protected string tenddetailid = string.Empty;
		protected string tendtype = null;
		/// <summary>
		/// The decimal? setters compare with decimal equality, which ignores trailing zeros: with
		/// 36.5 stored, assigning 36.50 is equal, so neither the field nor EditState changes.
		/// </summary>
		protected decimal? heat = null;
		protected decimal? pulse = null;
		protected decimal? breath = null;
		/// <summary>
		/// Blood pressure is held as free text, and string != compares ordinally, so "120/80" and
		/// "120/80 " count as different and the second assignment marks the entity Modified.
		/// </summary>
		protected string bloodpressure = null;
		protected string saturation = null;
		protected string stoolconsistency = null;
		protected string stoolfrequency = null;
		protected string urinate = null;
		protected string inmeasure = null;
		protected string inname = null;
		protected string inname2 = null;
		protected string inmeasure2 = null;
		protected string inname3 = null;
		protected string inmeasure3 = null;
		protected string outname = null;
		protected string outmeasure = null;
		protected string outname1 = null;
		protected string outmeasure1 = null;
		protected string outname2 = null;
		protected string outmeasure2 = null;
		protected string illnessobeverandnurseeffect = null;
		protected string operatorid = null;
		protected DateTime? operatortime = null;
		
		/// <summary>
		/// No work is done here; all initial state comes from the field initializers above and from
		/// EntityBase.
		/// </summary>
		public MTendTotalData()
		{
			
		}
		
		/// <summary>
		/// Adds no column checks of its own; the result is exactly what EntityBase.Validate
		/// returns.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name, not any column value, so two instances always print the same.
		/// </summary>
		public override string ToString()
		{
			return "M_TEND_TOTAL";
		}
		
		/// <summary>
		/// Arguments are column name, table name and a DbType matching the property's CLR type
		/// (String for string, Int32 for int?, Decimal for decimal?, DateTime for DateTime?); the
		/// fourth is true on every column here except the key.
		/// </summary>
		[ColumnMap("INHOSID", "M_TEND_TOTAL", DbType.String, true, "", 0)]
		public string Inhosid
		{
			get
			{
				return this.inhosid;
			}
			set
			{
				// String != compares contents, and nullable != treats null against null as equal
				// and null against a value as unequal, so reassigning the current value, or null
				// over null, is a no-op.
				if (this.inhosid != value)
				{
					this.inhosid = value;
					// Only an UnChanged entity is promoted to Modified; any other EditState is
					// left as it is, and while _isInitalize is set the field still changes but no
					// state change is recorded.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Int32 column backed by int?, so a null column value stays null instead of becoming 0.
		/// </summary>
		[ColumnMap("CURRENTINHOSMARK", "M_TEND_TOTAL", DbType.Int32, true, "", 0)]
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
		
		/// <summary>
		/// DateTime equality compares ticks only and ignores Kind, so a Utc and a Local value with
		/// the same ticks count as equal and the assignment is skipped.
		/// </summary>
		[ColumnMap("TENDDATE", "M_TEND_TOTAL", DbType.DateTime, true, "", 0)]
		public DateTime? Tenddate
		{
			get
			{
				return this.tenddate;
			}
			set
			{
				if (this.tenddate != value)
				{
					this.tenddate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TENDTIME", "M_TEND_TOTAL", DbType.String, true, "", 0)]
		public string Tendtime
		{
			get
			{
				return this.tendtime;
			}
			set
			{
				if (this.tendtime != value)
				{
					this.tendtime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The key goes through the same setter as any other column, so changing it on an UnChanged
		/// entity simply marks it Modified; nothing here prevents or tracks key changes separately.
		/// </summary>
		[ColumnMap("TENDDETAILID", "M_TEND_TOTAL", DbType.String, false, "", 0)]
		public string Tenddetailid
		{
			get
			{
				return this.tenddetailid;
			}
			set
			{
				if (this.tenddetailid != value)
				{
					this.tenddetailid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TENDTYPE", "M_TEND_TOTAL", DbType.String, true, "", 0)]
		public string Tendtype
		{
			get
			{
				return this.tendtype;
			}
			set
			{
				if (this.tendtype != value)
				{
					this.tendtype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("HEAT", "M_TEND_TOTAL", DbType.Decimal, true, "", 0)]
		public decimal? Heat
		{
			get
			{
				return this.heat;
			}
			set
			{
				if (this.heat != value)
				{
					this.heat = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PULSE", "M_TEND_TOTAL", DbType.Decimal, true, "", 0)]
		public decimal? Pulse
		{
			get
			{
				return this.pulse;
			}
			set
			{
				if (this.pulse != value)
				{
					this.pulse = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("BREATH", "M_TEND_TOTAL", DbType.Decimal, true, "", 0)]
		public decimal? Breath
		{
			get
			{
				return this.breath;
			}
			set
			{
				if (this.breath != value)
				{
					this.breath = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("BLOODPRESSURE", "M_TEND_TOTAL", DbType.String, true, "", 0)]
		public string Bloodpressure
		{
			get
			{
				return this.bloodpressure;
			}
			set
			{
				if (this.bloodpressure != value)
				{
					this.bloodpressure = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SATURATION", "M_TEND_TOTAL", DbType.String, true, "", 0)]
		public string Saturation
		{
			get
			{
				return this.saturation;
			}
			set
			{
				if (this.saturation != value)
				{
					this.saturation = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STOOLCONSISTENCY", "M_TEND_TOTAL", DbType.String, true, "", 0)]
		public string Stoolconsistency
		{
			get
			{
				return this.stoolconsistency;
			}
			set
			{
				if (this.stoolconsistency != value)
				{
					this.stoolconsistency = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STOOLFREQUENCY", "M_TEND_TOTAL", DbType.String, true, "", 0)]
		public string Stoolfrequency
		{
			get
			{
				return this.stoolfrequency;
			}
			set
			{
				if (this.stoolfrequency != value)
				{
					this.stoolfrequency = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("URINATE", "M_TEND_TOTAL", DbType.String, true, "", 0)]
		public string Urinate
		{
			get
			{
				return this.urinate;
			}
			set
			{
				if (this.urinate != value)
				{
					this.urinate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The intake columns are suffixed blank, 2, 3 and the output columns below blank, 1, 2;
		/// property names copy the column names exactly, so callers must use these spellings.
		/// </summary>
		[ColumnMap("INMEASURE", "M_TEND_TOTAL", DbType.String, true, "", 0)]
		public string Inmeasure
		{
			get
			{
				return this.inmeasure;
			}
			set
			{
				if (this.inmeasure != value)
				{
					this.inmeasure = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INNAME", "M_TEND_TOTAL", DbType.String, true, "", 0)]
		public string Inname
		{
			get
			{
				return this.inname;
			}
			set
			{
				if (this.inname != value)
				{
					this.inname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INNAME2", "M_TEND_TOTAL", DbType.String, true, "", 0)]
		public string Inname2
		{
			get
			{
				return this.inname2;
			}
			set
			{
				if (this.inname2 != value)
				{
					this.inname2 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INMEASURE2", "M_TEND_TOTAL", DbType.String, true, "", 0)]
		public string Inmeasure2
		{
			get
			{
				return this.inmeasure2;
			}
			set
			{
				if (this.inmeasure2 != value)
				{
					this.inmeasure2 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INNAME3", "M_TEND_TOTAL", DbType.String, true, "", 0)]
		public string Inname3
		{
			get
			{
				return this.inname3;
			}
			set
			{
				if (this.inname3 != value)
				{
					this.inname3 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INMEASURE3", "M_TEND_TOTAL", DbType.String, true, "", 0)]
		public string Inmeasure3
		{
			get
			{
				return this.inmeasure3;
			}
			set
			{
				if (this.inmeasure3 != value)
				{
					this.inmeasure3 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OUTNAME", "M_TEND_TOTAL", DbType.String, true, "", 0)]
		public string Outname
		{
			get
			{
				return this.outname;
			}
			set
			{
				if (this.outname != value)
				{
					this.outname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OUTMEASURE", "M_TEND_TOTAL", DbType.String, true, "", 0)]
		public string Outmeasure
		{
			get
			{
				return this.outmeasure;
			}
			set
			{
				if (this.outmeasure != value)
				{
					this.outmeasure = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OUTNAME1", "M_TEND_TOTAL", DbType.String, true, "", 0)]
		public string Outname1
		{
			get
			{
				return this.outname1;
			}
			set
			{
				if (this.outname1 != value)
				{
					this.outname1 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OUTMEASURE1", "M_TEND_TOTAL", DbType.String, true, "", 0)]
		public string Outmeasure1
		{
			get
			{
				return this.outmeasure1;
			}
			set
			{
				if (this.outmeasure1 != value)
				{
					this.outmeasure1 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OUTNAME2", "M_TEND_TOTAL", DbType.String, true, "", 0)]
		public string Outname2
		{
			get
			{
				return this.outname2;
			}
			set
			{
				if (this.outname2 != value)
				{
					this.outname2 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OUTMEASURE2", "M_TEND_TOTAL", DbType.String, true, "", 0)]
		public string Outmeasure2
		{
			get
			{
				return this.outmeasure2;
			}
			set
			{
				if (this.outmeasure2 != value)
				{
					this.outmeasure2 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Like every other text column it is stored as given; no length or content rule is applied
		/// in this class.
		/// </summary>
		[ColumnMap("ILLNESSOBEVERANDNURSEEFFECT", "M_TEND_TOTAL", DbType.String, true, "", 0)]
		public string Illnessobeverandnurseeffect
		{
			get
			{
				return this.illnessobeverandnurseeffect;
			}
			set
			{
				if (this.illnessobeverandnurseeffect != value)
				{
					this.illnessobeverandnurseeffect = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORID", "M_TEND_TOTAL", DbType.String, true, "", 0)]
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
		
		/// <summary>
		/// Last mapped column; its setter follows the same compare-then-flag rule as the rest.
		/// </summary>
		[ColumnMap("OPERATORTIME", "M_TEND_TOTAL", DbType.DateTime, true, "", 0)]
		public DateTime? Operatortime
		{
			get
			{
				return this.operatortime;
			}
			set
			{
				if (this.operatortime != value)
				{
					this.operatortime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
