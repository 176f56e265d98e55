/*
 * Maps one row of C_LONGTERMMEDORD to an entity whose identity is the four columns named in
 * TableMap: CHILDNO, CURRENTINHOSMARK, INHOSID and PARENTNO. Fields hold the values, and every
 * property except Office carries a ColumnMap attribute naming its column and DbType. Every setter
 * follows one rule: it ignores a value equal to the current one. Otherwise it stores the value
 * and, when the entity is not initializing and is UnChanged, switches EditState to Modified.
 * Setters do no range or format checks, so any value the type allows is stored as given.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.EMRPAD
{
    /// <summary>
    /// Row of C_LONGTERMMEDORD, keyed by CHILDNO, CURRENTINHOSMARK, INHOSID, PARENTNO.
    /// </summary>
    [TableMap("C_LONGTERMMEDORD", "CHILDNO", "CURRENTINHOSMARK", "INHOSID", "PARENTNO")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class CLongtermmedordData : EntityBase
	{
		/// <summary>
		/// Fields start at the type defaults: strings null, numbers 0, dates DateTime.MinValue. A
		/// DateTime cannot be null, so an unassigned date such as STOPDATE reads as MinValue in
		/// memory.
		/// </summary>
		protected string affirmant = null;
		protected DateTime affirmtime = DateTime.MinValue;
		protected decimal amount = 0;
		protected int childno = 0;
		protected string children = null;
		protected int currentinhosmark = 0;
		protected decimal dayamount = 0;
		protected string diagnoseid = null;
		protected decimal dose = 0;
		protected int dosecount = 0;
		protected string doseunit = null;
		protected string execofficeid = null;
		protected int exectimes = 0;
		protected DateTime firstexecdate = DateTime.MinValue;
		protected string firstexecnurseid = null;
		protected string freqid = null;
		/// <summary>
		/// Of the key fields, only INHOSID is a string, and it starts as string.Empty; the other
		/// three key fields are ints starting at 0.
		/// </summary>
		protected string inhosid = string.Empty;
		protected int invalidmark = 0;
		protected string invalidoperator = null;
		protected DateTime invalidtime = DateTime.MinValue;
		protected string irrresult = null;
		protected int isaffirm = 0;
		protected int issendleechdom = 0;
		protected string itemno = null;
		protected DateTime lstexecdate = DateTime.MinValue;
		protected string medord = null;
		protected string medorddoctorid = null;
		protected string medordnurseid = null;
		protected string medordtype = null;
		protected string note = null;
		protected DateTime occurdate = DateTime.MinValue;
		protected string office = null;
		protected string operatorid = null;
		protected int outhosmed = 0;
		/// <summary>
		/// A key int left at its default of 0 looks the same here as one set to 0, so the entity
		/// itself cannot tell an unset key part from a real one.
		/// </summary>
		protected int parentno = 0;
		protected decimal paysum = 0;
		protected DateTime starttime = DateTime.MinValue;
		protected DateTime stopdate = DateTime.MinValue;
		protected DateTime stopdocdate = DateTime.MinValue;
		protected string stopdoctorid = null;
		protected string stopnurseid = null;
		protected decimal totalamount = 0;
		protected decimal unitprice = 0;
		protected string usageid = null;
		protected int warn = 0;
		
		public CLongtermmedordData()
		{
			
		}
		
		/// <summary>
		/// Returns EntityBase.Validate unchanged and adds nothing for this table's own columns.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name, matching TableMap, not a description of the row.
		/// </summary>
		public override string ToString()
		{
			return "C_LONGTERMMEDORD";
		}
		
		[ColumnMap("AFFIRMANT", "C_LONGTERMMEDORD", DbType.String, true, "", 0)]
		public string Affirmant
		{
			get
			{
				return this.affirmant;
			}
			set
			{
				// String comparison here is ordinal and case-sensitive, so setting "Ab" over "ab"
				// marks a change, as does null over string.Empty.
				if (this.affirmant != value)
				{
					this.affirmant = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// AFFIRMTIME and ISAFFIRM are set through separate properties; nothing here keeps them in
		/// step.
		/// </summary>
		[ColumnMap("AFFIRMTIME", "C_LONGTERMMEDORD", DbType.DateTime, false, "", 10)]
		public DateTime Affirmtime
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
		
		[ColumnMap("AMOUNT", "C_LONGTERMMEDORD", DbType.Decimal, false, "", 18)]
		public decimal Amount
		{
			get
			{
				return this.amount;
			}
			set
			{
				// decimal != compares numeric value and ignores scale. With amount 2.0, assigning
				// 2.00 is no change, so the field keeps 2.0 and EditState stays as it was.
				if (this.amount != value)
				{
					this.amount = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// CHILDNO is one of the four key columns; its setter marks a change like any data column
		/// and keeps no copy of the old key value.
		/// </summary>
		[ColumnMap("CHILDNO", "C_LONGTERMMEDORD", DbType.Int32, false, "", 4)]
		public int Childno
		{
			get
			{
				return this.childno;
			}
			set
			{
				if (this.childno != value)
				{
					this.childno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHILDREN", "C_LONGTERMMEDORD", DbType.String, true, "", 0)]
		public string Children
		{
			get
			{
				return this.children;
			}
			set
			{
				if (this.children != value)
				{
					this.children = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// CURRENTINHOSMARK is part of the composite key, so two rows with the same INHOSID,
		/// PARENTNO and CHILDNO are distinct keys if this mark differs.
		/// </summary>
		[ColumnMap("CURRENTINHOSMARK", "C_LONGTERMMEDORD", DbType.Int32, false, "住院标识", 4)]
		public int Currentinhosmark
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
					// Only the UnChanged state is promoted. An entity already in another state
					// keeps it, so a second edit on a Modified entity just stores the value.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// DAYAMOUNT, AMOUNT and TOTALAMOUNT are stored independently; no setter derives one from
		/// the others.
		/// </summary>
		[ColumnMap("DAYAMOUNT", "C_LONGTERMMEDORD", DbType.Decimal, false, "", 18)]
		public decimal Dayamount
		{
			get
			{
				return this.dayamount;
			}
			set
			{
				if (this.dayamount != value)
				{
					this.dayamount = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DIAGNOSEID", "C_LONGTERMMEDORD", DbType.String, true, "", 20)]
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
		
		[ColumnMap("DOSE", "C_LONGTERMMEDORD", DbType.Decimal, false, "", 18)]
		public decimal Dose
		{
			get
			{
				return this.dose;
			}
			set
			{
				// No range check: a zero or negative dose is stored like any other value.
				if (this.dose != value)
				{
					this.dose = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DOSECOUNT", "C_LONGTERMMEDORD", DbType.Int32, false, "", 4)]
		public int Dosecount
		{
			get
			{
				return this.dosecount;
			}
			set
			{
				if (this.dosecount != value)
				{
					this.dosecount = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DOSEUNIT", "C_LONGTERMMEDORD", DbType.String, true, "", 0)]
		public string Doseunit
		{
			get
			{
				return this.doseunit;
			}
			set
			{
				if (this.doseunit != value)
				{
					this.doseunit = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("EXECOFFICEID", "C_LONGTERMMEDORD", DbType.String, true, "", 0)]
		public string Execofficeid
		{
			get
			{
				return this.execofficeid;
			}
			set
			{
				if (this.execofficeid != value)
				{
					this.execofficeid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("EXECTIMES", "C_LONGTERMMEDORD", DbType.Int32, false, "", 4)]
		public int Exectimes
		{
			get
			{
				return this.exectimes;
			}
			set
			{
				if (this.exectimes != value)
				{
					this.exectimes = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// FIRSTEXECDATE and LSTEXECDATE stay at DateTime.MinValue until assigned, so code testing
		/// whether a date was set on this entity must compare with MinValue, since null is
		/// impossible for DateTime.
		/// </summary>
		[ColumnMap("FIRSTEXECDATE", "C_LONGTERMMEDORD", DbType.DateTime, false, "", 10)]
		public DateTime Firstexecdate
		{
			get
			{
				return this.firstexecdate;
			}
			set
			{
				// DateTime != compares ticks only. Assigning the same instant with a different
				// DateTimeKind is no change, and the stored Kind stays as it was.
				if (this.firstexecdate != value)
				{
					this.firstexecdate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("FIRSTEXECNURSEID", "C_LONGTERMMEDORD", DbType.String, true, "", 0)]
		public string Firstexecnurseid
		{
			get
			{
				return this.firstexecnurseid;
			}
			set
			{
				if (this.firstexecnurseid != value)
				{
					this.firstexecnurseid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("FREQID", "C_LONGTERMMEDORD", DbType.String, true, "", 30)]
		public string Freqid
		{
			get
			{
				return this.freqid;
			}
			set
			{
				if (this.freqid != value)
				{
					this.freqid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INHOSID", "C_LONGTERMMEDORD", DbType.String, false, "", 12)]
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
		/// INVALIDMARK, INVALIDTIME and INVALIDOPERATOR each have their own setter; setting one
		/// does not set or clear the others.
		/// </summary>
		[ColumnMap("INVALIDMARK", "C_LONGTERMMEDORD", DbType.Int32, false, "", 4)]
		public int Invalidmark
		{
			get
			{
				return this.invalidmark;
			}
			set
			{
				if (this.invalidmark != value)
				{
					this.invalidmark = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INVALIDOPERATOR", "C_LONGTERMMEDORD", DbType.String, true, "", 0)]
		public string Invalidoperator
		{
			get
			{
				return this.invalidoperator;
			}
			set
			{
				if (this.invalidoperator != value)
				{
					this.invalidoperator = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INVALIDTIME", "C_LONGTERMMEDORD", DbType.DateTime, false, "", 10)]
		public DateTime Invalidtime
		{
			get
			{
				return this.invalidtime;
			}
			set
			{
				if (this.invalidtime != value)
				{
					this.invalidtime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("IRRRESULT", "C_LONGTERMMEDORD", DbType.String, true, "", 0)]
		public string Irrresult
		{
			get
			{
				return this.irrresult;
			}
			set
			{
				if (this.irrresult != value)
				{
					this.irrresult = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISAFFIRM", "C_LONGTERMMEDORD", DbType.Int32, false, "", 4)]
		public int Isaffirm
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
		
		[ColumnMap("ISSENDLEECHDOM", "C_LONGTERMMEDORD", DbType.Int32, false, "", 4)]
		public int Issendleechdom
		{
			get
			{
				return this.issendleechdom;
			}
			set
			{
				if (this.issendleechdom != value)
				{
					this.issendleechdom = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ITEMNO", "C_LONGTERMMEDORD", DbType.String, true, "", 0)]
		public string Itemno
		{
			get
			{
				return this.itemno;
			}
			set
			{
				if (this.itemno != value)
				{
					this.itemno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// LSTEXECDATE is independent of FIRSTEXECDATE; nothing here checks that it is not earlier.
		/// </summary>
		[ColumnMap("LSTEXECDATE", "C_LONGTERMMEDORD", DbType.DateTime, false, "", 10)]
		public DateTime Lstexecdate
		{
			get
			{
				return this.lstexecdate;
			}
			set
			{
				if (this.lstexecdate != value)
				{
					this.lstexecdate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MEDORD", "C_LONGTERMMEDORD", DbType.String, true, "", 0)]
		public string Medord
		{
			get
			{
				return this.medord;
			}
			set
			{
				if (this.medord != value)
				{
					this.medord = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MEDORDDOCTORID", "C_LONGTERMMEDORD", DbType.String, true, "", 0)]
		public string Medorddoctorid
		{
			get
			{
				return this.medorddoctorid;
			}
			set
			{
				if (this.medorddoctorid != value)
				{
					this.medorddoctorid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MEDORDNURSEID", "C_LONGTERMMEDORD", DbType.String, true, "", 0)]
		public string Medordnurseid
		{
			get
			{
				return this.medordnurseid;
			}
			set
			{
				if (this.medordnurseid != value)
				{
					this.medordnurseid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MEDORDTYPE", "C_LONGTERMMEDORD", DbType.String, true, "", 20)]
		public string Medordtype
		{
			get
			{
				return this.medordtype;
			}
			set
			{
				if (this.medordtype != value)
				{
					this.medordtype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("NOTE", "C_LONGTERMMEDORD", DbType.String, true, "", 0)]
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
		
		[ColumnMap("OCCURDATE", "C_LONGTERMMEDORD", DbType.DateTime, false, "", 10)]
		public DateTime Occurdate
		{
			get
			{
				return this.occurdate;
			}
			set
			{
				if (this.occurdate != value)
				{
					this.occurdate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Unlike every other property here, Office has no ColumnMap attribute, so it names no
		/// column. Its setter still marks the entity Modified when the value changes.
		/// </summary>
		public string Office
		{
			get
			{
				return this.office;
			}
			set
			{
				if (this.office != value)
				{
					this.office = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORID", "C_LONGTERMMEDORD", DbType.String, true, "", 0)]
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
		
		[ColumnMap("OUTHOSMED", "C_LONGTERMMEDORD", DbType.Int32, false, "", 4)]
		public int Outhosmed
		{
			get
			{
				return this.outhosmed;
			}
			set
			{
				if (this.outhosmed != value)
				{
					this.outhosmed = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// PARENTNO completes the four-column key from TableMap. As with the other key parts,
		/// changing it goes through the same setter rule as a data column.
		/// </summary>
		[ColumnMap("PARENTNO", "C_LONGTERMMEDORD", DbType.Int32, false, "", 4)]
		public int Parentno
		{
			get
			{
				return this.parentno;
			}
			set
			{
				if (this.parentno != value)
				{
					this.parentno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// PAYSUM is a separate stored figure and is not computed here. With UNITPRICE 3.5 and
		/// TOTALAMOUNT 4, PAYSUM stays whatever was last assigned, not 14.
		/// </summary>
		[ColumnMap("PAYSUM", "C_LONGTERMMEDORD", DbType.Decimal, false, "", 18)]
		public decimal Paysum
		{
			get
			{
				return this.paysum;
			}
			set
			{
				if (this.paysum != value)
				{
					this.paysum = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// STARTTIME, STOPDATE and STOPDOCDATE are stored separately. No setter orders them, so a
		/// stop date earlier than the start is accepted.
		/// </summary>
		[ColumnMap("STARTTIME", "C_LONGTERMMEDORD", DbType.DateTime, false, "开始时间", 10)]
		public DateTime Starttime
		{
			get
			{
				return this.starttime;
			}
			set
			{
				if (this.starttime != value)
				{
					this.starttime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STOPDATE", "C_LONGTERMMEDORD", DbType.DateTime, false, "", 10)]
		public DateTime Stopdate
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
					// A STOPDATE left at DateTime.MinValue cannot be told apart here from one
					// deliberately set to that value.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STOPDOCDATE", "C_LONGTERMMEDORD", DbType.DateTime, false, "", 10)]
		public DateTime Stopdocdate
		{
			get
			{
				return this.stopdocdate;
			}
			set
			{
				if (this.stopdocdate != value)
				{
					this.stopdocdate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STOPDOCTORID", "C_LONGTERMMEDORD", DbType.String, true, "", 0)]
		public string Stopdoctorid
		{
			get
			{
				return this.stopdoctorid;
			}
			set
			{
				if (this.stopdoctorid != value)
				{
					this.stopdoctorid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STOPNURSEID", "C_LONGTERMMEDORD", DbType.String, true, "", 0)]
		public string Stopnurseid
		{
			get
			{
				return this.stopnurseid;
			}
			set
			{
				if (this.stopnurseid != value)
				{
					this.stopnurseid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TOTALAMOUNT", "C_LONGTERMMEDORD", DbType.Decimal, false, "", 18)]
		public decimal Totalamount
		{
			get
			{
				return this.totalamount;
			}
			set
			{
				if (this.totalamount != value)
				{
					this.totalamount = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("UNITPRICE", "C_LONGTERMMEDORD", DbType.Decimal, false, "", 18)]
		public decimal Unitprice
		{
			get
			{
				return this.unitprice;
			}
			set
			{
				// When the numeric value does differ, the assigned decimal is stored with its own
				// scale: setting 3.50 over 0 keeps 3.50, not 3.5.
				if (this.unitprice != value)
				{
					this.unitprice = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("USAGEID", "C_LONGTERMMEDORD", DbType.String, true, "", 30)]
		public string Usageid
		{
			get
			{
				return this.usageid;
			}
			set
			{
				if (this.usageid != value)
				{
					this.usageid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// WARN is the last mapped column. Like the others, assigning its current value again
		/// leaves EditState untouched, so repeating the same assignment never marks the entity
		/// Modified.
		/// </summary>
		[ColumnMap("WARN", "C_LONGTERMMEDORD", DbType.Int32, false, "", 4)]
		public int Warn
		{
			get
			{
				return this.warn;
			}
			set
			{
				if (this.warn != value)
				{
					this.warn = value;
					// The state check runs after the field is written, so during initialization
					// the new value is still stored but EditState is not touched.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
