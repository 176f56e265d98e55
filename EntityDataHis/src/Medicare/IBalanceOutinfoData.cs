/*
 * Holds one row of the I_BALANCE_OUTINFO table as a change-tracked entity keyed by ICODE. Its
 * columns are all strings except two DateTime? columns and one int? column. Each property maps to
 * one column through ColumnMap. Its setter writes only on a real change and then moves EditState
 * from UnChanged to Modified, unless the base class's _isInitalize flag is true. Nothing here
 * links one column to another: return codes, times and flags are stored exactly as assigned.
 * Validate defers entirely to the base class, and ToString returns the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// ICODE is the one column listed after the table name. Its property is the only one here whose
	/// ColumnMap passes false.
	/// </summary>
	[TableMap("I_BALANCE_OUTINFO", "ICODE")]
	[Serializable]
	public class IBalanceOutinfoData : EntityBase
	{
		protected string operatorname = null;
		protected string computername = null;
		/// <summary>
		/// Jybh, Jylsh, Jyyzm, Jykz and Jysr are five independent string columns; no setter checks
		/// or combines them.
		/// </summary>
		protected string jybh = null;
		protected string jylsh = null;
		protected string jyyzm = null;
		protected string jykz = null;
		protected string jysr = null;
		/// <summary>
		/// Returncode and Returnmsg are plain strings. Nothing in this class reads them or derives
		/// one from the other.
		/// </summary>
		protected string returncode = null;
		/// <summary>
		/// The BUSSINESS spelling is used in the fields, columns and properties Bussinesstype,
		/// Bussinesstime and Bussinessflag, while Businesscode uses the other spelling. Each name
		/// must be used as written.
		/// </summary>
		protected string bussinesstype = null;
		protected string pre1 = null;
		protected string pre2 = null;
		protected string returnmsg = null;
		/// <summary>
		/// The key starts as string.Empty. Assigning "" to a fresh instance is a no-op, and
		/// assigning null counts as a change.
		/// </summary>
		protected string icode = string.Empty;
		protected string operatorid = null;
		protected string pccode = null;
		protected string businesscode = null;
		/// <summary>
		/// Operatortime and Bussinesstime are separate DateTime? columns. Neither is set
		/// automatically when the other changes.
		/// </summary>
		protected DateTime? operatortime = null;
		protected string balanceid = null;
		protected string outproject = null;
		protected string outcontent = null;
		protected DateTime? bussinesstime = null;
		/// <summary>
		/// The only numeric column here; it is nullable, so a new instance carries no flag value
		/// until one is assigned.
		/// </summary>
		protected int? bussinessflag = null;
		
		public IBalanceOutinfoData()
		{
			
		}
		
		/// <summary>
		/// Adds no checks, so an empty Icode or null Returncode passes whenever base.Validate()
		/// does.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name, not the row's key or contents.
		/// </summary>
		public override string ToString()
		{
			return "I_BALANCE_OUTINFO";
		}
		
		[ColumnMap("OPERATORNAME", "I_BALANCE_OUTINFO", DbType.String, true, "", 0)]
		public string Operatorname
		{
			get
			{
				return this.operatorname;
			}
			set
			{
				// String != compares by value, so reassigning the same operator name leaves
				// EditState untouched.
				if (this.operatorname != value)
				{
					this.operatorname = value;
					// EditState changes only from UnChanged. While _isInitalize is true, or once
					// the state is anything else, it is left alone.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("COMPUTERNAME", "I_BALANCE_OUTINFO", DbType.String, true, "", 0)]
		public string Computername
		{
			get
			{
				return this.computername;
			}
			set
			{
				if (this.computername != value)
				{
					this.computername = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("JYBH", "I_BALANCE_OUTINFO", DbType.String, true, "", 0)]
		public string Jybh
		{
			get
			{
				return this.jybh;
			}
			set
			{
				if (this.jybh != value)
				{
					this.jybh = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("JYLSH", "I_BALANCE_OUTINFO", DbType.String, true, "", 0)]
		public string Jylsh
		{
			get
			{
				return this.jylsh;
			}
			set
			{
				if (this.jylsh != value)
				{
					this.jylsh = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("JYYZM", "I_BALANCE_OUTINFO", DbType.String, true, "", 0)]
		public string Jyyzm
		{
			get
			{
				return this.jyyzm;
			}
			set
			{
				if (this.jyyzm != value)
				{
					this.jyyzm = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("JYKZ", "I_BALANCE_OUTINFO", DbType.String, true, "", 0)]
		public string Jykz
		{
			get
			{
				return this.jykz;
			}
			set
			{
				if (this.jykz != value)
				{
					this.jykz = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("JYSR", "I_BALANCE_OUTINFO", DbType.String, true, "", 0)]
		public string Jysr
		{
			get
			{
				return this.jysr;
			}
			set
			{
				if (this.jysr != value)
				{
					this.jysr = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RETURNCODE", "I_BALANCE_OUTINFO", DbType.String, true, "", 0)]
		public string Returncode
		{
			get
			{
				return this.returncode;
			}
			set
			{
				if (this.returncode != value)
				{
					this.returncode = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("BUSSINESSTYPE", "I_BALANCE_OUTINFO", DbType.String, true, "", 0)]
		public string Bussinesstype
		{
			get
			{
				return this.bussinesstype;
			}
			set
			{
				if (this.bussinesstype != value)
				{
					this.bussinesstype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PRE1", "I_BALANCE_OUTINFO", DbType.String, true, "", 0)]
		public string Pre1
		{
			get
			{
				return this.pre1;
			}
			set
			{
				if (this.pre1 != value)
				{
					this.pre1 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PRE2", "I_BALANCE_OUTINFO", DbType.String, true, "", 0)]
		public string Pre2
		{
			get
			{
				return this.pre2;
			}
			set
			{
				if (this.pre2 != value)
				{
					this.pre2 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RETURNMSG", "I_BALANCE_OUTINFO", DbType.String, true, "", 0)]
		public string Returnmsg
		{
			get
			{
				return this.returnmsg;
			}
			set
			{
				if (this.returnmsg != value)
				{
					this.returnmsg = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ICODE", "I_BALANCE_OUTINFO", DbType.String, false, "", 0)]
		public string Icode
		{
			get
			{
				return this.icode;
			}
			set
			{
				// Changing the key works like any other column: on an UnChanged entity it marks
				// the entity Modified and nothing more.
				if (this.icode != value)
				{
					this.icode = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORID", "I_BALANCE_OUTINFO", DbType.String, true, "", 0)]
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
		
		[ColumnMap("PCCODE", "I_BALANCE_OUTINFO", DbType.String, true, "", 0)]
		public string Pccode
		{
			get
			{
				return this.pccode;
			}
			set
			{
				if (this.pccode != value)
				{
					this.pccode = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("BUSINESSCODE", "I_BALANCE_OUTINFO", DbType.String, true, "", 0)]
		public string Businesscode
		{
			get
			{
				return this.businesscode;
			}
			set
			{
				if (this.businesscode != value)
				{
					this.businesscode = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORTIME", "I_BALANCE_OUTINFO", DbType.DateTime, true, "", 0)]
		public DateTime? Operatortime
		{
			get
			{
				return this.operatortime;
			}
			set
			{
				// Lifted DateTime? comparison: null versus a time is a change, and two times
				// compare by ticks only, ignoring DateTimeKind.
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
		
		[ColumnMap("BALANCEID", "I_BALANCE_OUTINFO", DbType.String, true, "", 0)]
		public string Balanceid
		{
			get
			{
				return this.balanceid;
			}
			set
			{
				if (this.balanceid != value)
				{
					this.balanceid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OUTPROJECT", "I_BALANCE_OUTINFO", DbType.String, true, "", 0)]
		public string Outproject
		{
			get
			{
				return this.outproject;
			}
			set
			{
				if (this.outproject != value)
				{
					this.outproject = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OUTCONTENT", "I_BALANCE_OUTINFO", DbType.String, true, "", 0)]
		public string Outcontent
		{
			get
			{
				return this.outcontent;
			}
			set
			{
				if (this.outcontent != value)
				{
					this.outcontent = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("BUSSINESSTIME", "I_BALANCE_OUTINFO", DbType.DateTime, true, "", 0)]
		public DateTime? Bussinesstime
		{
			get
			{
				return this.bussinesstime;
			}
			set
			{
				// Same lifted comparison as Operatortime, so assigning an identical tick value
				// does not mark the entity Modified.
				if (this.bussinesstime != value)
				{
					this.bussinesstime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("BUSSINESSFLAG", "I_BALANCE_OUTINFO", DbType.Int32, true, "", 0)]
		public int? Bussinessflag
		{
			get
			{
				return this.bussinessflag;
			}
			set
			{
				// Setting 0 over null is a change, because null and 0 are different int? values.
				// Setting null over null is not a change.
				if (this.bussinessflag != value)
				{
					this.bussinessflag = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
