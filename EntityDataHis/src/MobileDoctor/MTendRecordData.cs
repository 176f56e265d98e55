/*
 * Holds one row of the M_TEND_RECORD table as an EntityBase-derived object whose key combines
 * INHOSID and TENDTIME. Most columns are strings; INHOSTIMES is an int, TENDTYPE an int?,
 * OPERATORTIME a DateTime?, and TENDTIME and TENDDAY are non-nullable DateTime values. Every
 * setter stores a value only when it differs from the current one. Unless _isInitalize is set, it
 * then promotes EditState from UnChanged to Modified, so the base class can tell edited rows from
 * those just loaded.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.MobileDoctor
{
	/// <summary>
	/// Names two key columns, INHOSID and TENDTIME, matching the two ColumnMap entries below whose
	/// fourth argument is false.
	/// </summary>
	[TableMap("M_TEND_RECORD", "INHOSID", "TENDTIME")]
	[Serializable]
	public class MTendRecordData : EntityBase
	{
		/// <summary>
		/// The string fields here start as null. They map to DbType.String columns and hold
		/// whatever text is assigned, with no format check.
		/// </summary>
		protected string awareness = null;
		protected string bloodpressure = null;
		protected string bloodsaturation = null;
		protected string breath = null;
		protected string eatordrinkamount = null;
		protected string eatordrinkname = null;
		protected string infusionamount = null;
		protected string infusionname = null;
		protected string inhalefog = null;
		protected string inhaleoxygen = null;
		protected string inhalesputum = null;
		/// <summary>
		/// The string key starts as string.Empty rather than null, so a fresh instance reads
		/// Inhosid as "".
		/// </summary>
		protected string inhosid = string.Empty;
		/// <summary>
		/// A plain int, so it cannot hold null: a fresh instance reads 0, and assigning 0 to it is
		/// not a change even though its ColumnMap has true as the fourth argument.
		/// </summary>
		protected int inhostimes = 0;
		protected string lefteyerayl = null;
		protected string lefteyerayr = null;
		protected string linename = null;
		protected string note = null;
		protected string operatorid = null;
		protected DateTime? operatortime = null;
		protected string outamount = null;
		protected string outamountr = null;
		protected string outname = null;
		protected string pipelinename = null;
		protected string pulse = null;
		protected string pupilsizel = null;
		protected string pupilsizer = null;
		protected string skinstatus = null;
		protected string temperature = null;
		protected string tendnote = null;
		/// <summary>
		/// Both dates are non-nullable and start at DateTime.MinValue, so a time that was never set
		/// reads as MinValue rather than null.
		/// </summary>
		protected DateTime tendtime = DateTime.MinValue;
		protected DateTime tendday = DateTime.MinValue;
		/// <summary>
		/// Nullable and mapped as DbType.Int32 here, unlike the string TENDTYPE of M_TEND_BABY and
		/// M_TEND_OBSTETRICS.
		/// </summary>
		protected int? tendtype = null;
		protected string issum = null;
		protected string assisbreath = null;
		protected string bcount = null;
		
		public MTendRecordData()
		{
			
		}
		
		/// <summary>
		/// Adds no checks, so an instance with an empty Inhosid and a Tendtime of DateTime.MinValue
		/// passes whenever EntityBase.Validate does.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			// Returns the TableMap name, the same text for every instance.
			return "M_TEND_RECORD";
		}
		
		/// <summary>
		/// Mapped with true as the fourth argument, like every column except INHOSID and TENDTIME.
		/// </summary>
		[ColumnMap("AWARENESS", "M_TEND_RECORD", DbType.String, true, "", 0)]
		public string Awareness
		{
			get
			{
				return this.awareness;
			}
			set
			{
				// Equality is ordinal on contents, so a different case or an added space counts as
				// a change, while re-assigning equal text does nothing.
				if (this.awareness != value)
				{
					this.awareness = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Held as text under DbType.String, so nothing is parsed here and whatever format the
		/// caller supplies is stored unchanged.
		/// </summary>
		[ColumnMap("BLOODPRESSURE", "M_TEND_RECORD", DbType.String, true, "", 0)]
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
		
		[ColumnMap("BLOODSATURATION", "M_TEND_RECORD", DbType.String, true, "", 0)]
		public string Bloodsaturation
		{
			get
			{
				return this.bloodsaturation;
			}
			set
			{
				if (this.bloodsaturation != value)
				{
					this.bloodsaturation = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("BREATH", "M_TEND_RECORD", DbType.String, true, "", 0)]
		public string Breath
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
		
		[ColumnMap("EATORDRINKAMOUNT", "M_TEND_RECORD", DbType.String, true, "", 0)]
		public string Eatordrinkamount
		{
			get
			{
				return this.eatordrinkamount;
			}
			set
			{
				if (this.eatordrinkamount != value)
				{
					this.eatordrinkamount = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("EATORDRINKNAME", "M_TEND_RECORD", DbType.String, true, "", 0)]
		public string Eatordrinkname
		{
			get
			{
				return this.eatordrinkname;
			}
			set
			{
				if (this.eatordrinkname != value)
				{
					this.eatordrinkname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INFUSIONAMOUNT", "M_TEND_RECORD", DbType.String, true, "", 0)]
		public string Infusionamount
		{
			get
			{
				return this.infusionamount;
			}
			set
			{
				// Amounts are strings, so equality is textual. With "100" stored, assigning
				// "100.0" counts as a change and marks an UnChanged entity Modified.
				if (this.infusionamount != value)
				{
					this.infusionamount = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INFUSIONNAME", "M_TEND_RECORD", DbType.String, true, "", 0)]
		public string Infusionname
		{
			get
			{
				return this.infusionname;
			}
			set
			{
				if (this.infusionname != value)
				{
					this.infusionname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INHALEFOG", "M_TEND_RECORD", DbType.String, true, "", 0)]
		public string Inhalefog
		{
			get
			{
				return this.inhalefog;
			}
			set
			{
				if (this.inhalefog != value)
				{
					this.inhalefog = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INHALEOXYGEN", "M_TEND_RECORD", DbType.String, true, "", 0)]
		public string Inhaleoxygen
		{
			get
			{
				return this.inhaleoxygen;
			}
			set
			{
				if (this.inhaleoxygen != value)
				{
					this.inhaleoxygen = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INHALESPUTUM", "M_TEND_RECORD", DbType.String, true, "", 0)]
		public string Inhalesputum
		{
			get
			{
				return this.inhalesputum;
			}
			set
			{
				if (this.inhalesputum != value)
				{
					this.inhalesputum = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Part of the two-column key, hence false as the fourth argument; the setter still treats
		/// it like any other property.
		/// </summary>
		[ColumnMap("INHOSID", "M_TEND_RECORD", DbType.String, false, "", 0)]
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
		
		[ColumnMap("INHOSTIMES", "M_TEND_RECORD", DbType.Int32, true, "", 0)]
		public int Inhostimes
		{
			get
			{
				return this.inhostimes;
			}
			set
			{
				// Int comparison: with 2 stored, assigning 2 again is skipped, while assigning 3
				// stores it and promotes an UnChanged entity.
				if (this.inhostimes != value)
				{
					this.inhostimes = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// LEFTEYERAYL and LEFTEYERAYR are independent columns; each setter tracks only its own
		/// field, and either one alone can mark the entity Modified.
		/// </summary>
		[ColumnMap("LEFTEYERAYL", "M_TEND_RECORD", DbType.String, true, "", 0)]
		public string Lefteyerayl
		{
			get
			{
				return this.lefteyerayl;
			}
			set
			{
				if (this.lefteyerayl != value)
				{
					this.lefteyerayl = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("LEFTEYERAYR", "M_TEND_RECORD", DbType.String, true, "", 0)]
		public string Lefteyerayr
		{
			get
			{
				return this.lefteyerayr;
			}
			set
			{
				if (this.lefteyerayr != value)
				{
					this.lefteyerayr = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("LINENAME", "M_TEND_RECORD", DbType.String, true, "", 0)]
		public string Linename
		{
			get
			{
				return this.linename;
			}
			set
			{
				if (this.linename != value)
				{
					this.linename = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// NOTE and TENDNOTE are separate columns, so assigning one never alters the other.
		/// </summary>
		[ColumnMap("NOTE", "M_TEND_RECORD", DbType.String, true, "", 0)]
		public string Note
		{
			get
			{
				return this.note;
			}
			set
			{
				if (this.note != value)
				{
					this.note = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORID", "M_TEND_RECORD", DbType.String, true, "", 0)]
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
		
		[ColumnMap("OPERATORTIME", "M_TEND_RECORD", DbType.DateTime, true, "", 0)]
		public DateTime? Operatortime
		{
			get
			{
				return this.operatortime;
			}
			set
			{
				// Assigning null over a stored time is a change. Assigning the same instant with a
				// different Kind compares equal and is skipped.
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
		
		[ColumnMap("OUTAMOUNT", "M_TEND_RECORD", DbType.String, true, "", 0)]
		public string Outamount
		{
			get
			{
				return this.outamount;
			}
			set
			{
				if (this.outamount != value)
				{
					this.outamount = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// OUTAMOUNTR is its own column beside OUTAMOUNT; each keeps its own text, and changing one
		/// leaves the other as it was.
		/// </summary>
		[ColumnMap("OUTAMOUNTR", "M_TEND_RECORD", DbType.String, true, "", 0)]
		public string Outamountr
		{
			get
			{
				return this.outamountr;
			}
			set
			{
				if (this.outamountr != value)
				{
					this.outamountr = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OUTNAME", "M_TEND_RECORD", DbType.String, true, "", 0)]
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
		
		[ColumnMap("PIPELINENAME", "M_TEND_RECORD", DbType.String, true, "", 0)]
		public string Pipelinename
		{
			get
			{
				return this.pipelinename;
			}
			set
			{
				if (this.pipelinename != value)
				{
					this.pipelinename = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PULSE", "M_TEND_RECORD", DbType.String, true, "", 0)]
		public string Pulse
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
		
		[ColumnMap("PUPILSIZEL", "M_TEND_RECORD", DbType.String, true, "", 0)]
		public string Pupilsizel
		{
			get
			{
				return this.pupilsizel;
			}
			set
			{
				// The size for each side has its own field and column, and the comparison here
				// looks only at this one.
				if (this.pupilsizel != value)
				{
					this.pupilsizel = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PUPILSIZER", "M_TEND_RECORD", DbType.String, true, "", 0)]
		public string Pupilsizer
		{
			get
			{
				return this.pupilsizer;
			}
			set
			{
				if (this.pupilsizer != value)
				{
					this.pupilsizer = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SKINSTATUS", "M_TEND_RECORD", DbType.String, true, "", 0)]
		public string Skinstatus
		{
			get
			{
				return this.skinstatus;
			}
			set
			{
				if (this.skinstatus != value)
				{
					this.skinstatus = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TEMPERATURE", "M_TEND_RECORD", DbType.String, true, "", 0)]
		public string Temperature
		{
			get
			{
				return this.temperature;
			}
			set
			{
				// Example: with "36.5" stored, "36.50" is different text, so it is stored and the
				// entity is marked Modified although the number is the same.
				if (this.temperature != value)
				{
					this.temperature = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TENDNOTE", "M_TEND_RECORD", DbType.String, true, "", 0)]
		public string Tendnote
		{
			get
			{
				return this.tendnote;
			}
			set
			{
				if (this.tendnote != value)
				{
					this.tendnote = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// This is the second key column, mapped false like Inhosid. As a non-nullable DateTime it
		/// cannot be cleared to null.
		/// </summary>
		[ColumnMap("TENDTIME", "M_TEND_RECORD", DbType.DateTime, false, "", 0)]
		public DateTime Tendtime
		{
			get
			{
				return this.tendtime;
			}
			set
			{
				// DateTime comparison uses ticks, so a time one millisecond later is a change
				// while the same instant with another Kind is not.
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
		
		[ColumnMap("TENDDAY", "M_TEND_RECORD", DbType.DateTime, true, "", 0)]
		public DateTime Tendday
		{
			get
			{
				return this.tendday;
			}
			set
			{
				// Not part of the key, yet like Tendtime it is non-nullable and defaults to
				// DateTime.MinValue, so assigning MinValue to a fresh instance is no change.
				if (this.tendday != value)
				{
					this.tendday = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TENDTYPE", "M_TEND_RECORD", DbType.Int32, true, "", 0)]
		public int? Tendtype
		{
			get
			{
				return this.tendtype;
			}
			set
			{
				// Null to 1 is a change, 1 to 1 is skipped, and 1 back to null is a change again.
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
		
		/// <summary>
		/// Stored as a string, so the column takes any text; the setter places no limit on which
		/// values are allowed.
		/// </summary>
		[ColumnMap("ISSUM", "M_TEND_RECORD", DbType.String, true, "", 0)]
		public string Issum
		{
			get
			{
				return this.issum;
			}
			set
			{
				if (this.issum != value)
				{
					this.issum = value;
					// The store happens before the state test, so values assigned while
					// _isInitalize is set are kept without flagging the entity.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ASSISBREATH", "M_TEND_RECORD", DbType.String, true, "", 0)]
		public string Assisbreath
		{
			get
			{
				return this.assisbreath;
			}
			set
			{
				if (this.assisbreath != value)
				{
					this.assisbreath = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("BCOUNT", "M_TEND_RECORD", DbType.String, true, "", 0)]
		public string Bcount
		{
			get
			{
				return this.bcount;
			}
			set
			{
				// This is the last mapped column. Once EditState has left UnChanged, further
				// assignments here update the value but not the state.
				if (this.bcount != value)
				{
					this.bcount = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
