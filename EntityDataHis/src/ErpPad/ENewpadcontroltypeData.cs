/*
 * Holds one E_NEWPADCONTROLTYPE row as an EntityBase subclass keyed by PADCONTROLID. Each property
 * writes a protected field and, when the value really changes and _isInitalize is false, moves
 * EditState from UnChanged to Modified. Twelve of the sixteen properties carry a ColumnMap;
 * MedrecType, OperatorName, PadControlType and PadName do not. Two timing values are kept as plain
 * types: Padcontroldate is a string and Padcontroltime an Int32, alongside the real DateTime
 * Operatordate. Validate adds nothing to the base and ToString returns the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.ErpPad
{
    /// <summary>
    /// Row of E_NEWPADCONTROLTYPE, keyed by PADCONTROLID.
    /// </summary>
    [TableMap("E_NEWPADCONTROLTYPE", "PADCONTROLID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class ENewpadcontroltypeData : EntityBase
	{
		/// <summary>
		/// Int fields start at 0, operatordate at DateTime.MinValue and text fields at null, except
		/// the key padcontrolid, which starts as string.Empty.
		/// </summary>
		protected int isaudit = 0;
		/// <summary>
		/// iscycle is a string, while the neighbouring isaudit and isinvocation are Int32 columns.
		/// </summary>
		protected string iscycle = null;
		protected int isinvocation = 0;
		protected string keyWords = null;
		protected string medrecType = null;
		/// <summary>
		/// An operator date never assigned reads as DateTime.MinValue rather than null, since
		/// DateTime cannot be null here.
		/// </summary>
		protected DateTime operatordate = DateTime.MinValue;
		protected string operatorid = null;
		protected string operatorName = null;
		/// <summary>
		/// Stored as text, not DateTime; no parsing or format check happens, so any string is kept
		/// as given.
		/// </summary>
		protected string padcontroldate = null;
		/// <summary>
		/// Key field; string.Empty as the start value keeps Padcontrolid non-null on a new
		/// instance.
		/// </summary>
		protected string padcontrolid = string.Empty;
		protected string padcontrolmedrectype = null;
		protected string padcontrolrelationship = null;
		protected int padcontroltime = 0;
		protected string padControlType = null;
		protected string padName = null;
		protected string padnameid = null;
		
		public ENewpadcontroltypeData()
		{
			
		}
		
		/// <summary>
		/// Returns exactly what EntityBase.Validate returns; no rule specific to this table is
		/// checked.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			// Gives the table name from TableMap, identical for every instance.
			return "E_NEWPADCONTROLTYPE";
		}
		
		[ColumnMap("ISAUDIT", "E_NEWPADCONTROLTYPE", DbType.Int32, false, "", 4)]
		public int Isaudit
		{
			get
			{
				return this.isaudit;
			}
			set
			{
				// Int comparison: with isaudit at 0, assigning 0 does nothing; assigning 1 stores
				// it and may mark the entity Modified.
				if (this.isaudit != value)
				{
					this.isaudit = value;
					// EditState moves only from UnChanged to Modified, and only when _isInitalize
					// is false; any other state is left untouched.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISCYCLE", "E_NEWPADCONTROLTYPE", DbType.String, true, "", 0)]
		public string Iscycle
		{
			get
			{
				return this.iscycle;
			}
			set
			{
				if (this.iscycle != value)
				{
					this.iscycle = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISINVOCATION", "E_NEWPADCONTROLTYPE", DbType.Int32, false, "", 4)]
		public int Isinvocation
		{
			get
			{
				return this.isinvocation;
			}
			set
			{
				if (this.isinvocation != value)
				{
					this.isinvocation = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("KEYWORDS", "E_NEWPADCONTROLTYPE", DbType.String, true, "", 0)]
		public string KeyWords
		{
			get
			{
				return this.keyWords;
			}
			set
			{
				if (this.keyWords != value)
				{
					this.keyWords = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// MedrecType, OperatorName, PadControlType and PadName have no ColumnMap attribute, unlike
		/// the other properties of this class.
		/// </summary>
		public string MedrecType
		{
			get
			{
				return this.medrecType;
			}
			set
			{
				if (this.medrecType != value)
				{
					this.medrecType = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORDATE", "E_NEWPADCONTROLTYPE", DbType.DateTime, false, "", 10)]
		public DateTime Operatordate
		{
			get
			{
				return this.operatordate;
			}
			set
			{
				// Equality here compares ticks only, so a value differing from the stored one just
				// in DateTimeKind is ignored and the stored Kind stays.
				if (this.operatordate != value)
				{
					this.operatordate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORID", "E_NEWPADCONTROLTYPE", DbType.String, true, "", 0)]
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
		
		public string OperatorName
		{
			get
			{
				return this.operatorName;
			}
			set
			{
				if (this.operatorName != value)
				{
					this.operatorName = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Because the column is a String DbType, comparison is by exact text: two strings for the
		/// same moment in different formats count as a change.
		/// </summary>
		[ColumnMap("PADCONTROLDATE", "E_NEWPADCONTROLTYPE", DbType.String, true, "", 0)]
		public string Padcontroldate
		{
			get
			{
				return this.padcontroldate;
			}
			set
			{
				if (this.padcontroldate != value)
				{
					this.padcontroldate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The only key column; changing it on an UnChanged entity marks it Modified like any other
		/// column.
		/// </summary>
		[ColumnMap("PADCONTROLID", "E_NEWPADCONTROLTYPE", DbType.String, false, "", 0)]
		public string Padcontrolid
		{
			get
			{
				return this.padcontrolid;
			}
			set
			{
				if (this.padcontrolid != value)
				{
					this.padcontrolid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PADCONTROLMEDRECTYPE", "E_NEWPADCONTROLTYPE", DbType.String, true, "", 0)]
		public string Padcontrolmedrectype
		{
			get
			{
				return this.padcontrolmedrectype;
			}
			set
			{
				if (this.padcontrolmedrectype != value)
				{
					this.padcontrolmedrectype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PADCONTROLRELATIONSHIP", "E_NEWPADCONTROLTYPE", DbType.String, true, "", 0)]
		public string Padcontrolrelationship
		{
			get
			{
				return this.padcontrolrelationship;
			}
			set
			{
				if (this.padcontrolrelationship != value)
				{
					this.padcontrolrelationship = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Int32 with size 4, like the other int columns in this class.
		/// </summary>
		[ColumnMap("PADCONTROLTIME", "E_NEWPADCONTROLTYPE", DbType.Int32, false, "", 4)]
		public int Padcontroltime
		{
			get
			{
				return this.padcontroltime;
			}
			set
			{
				if (this.padcontroltime != value)
				{
					this.padcontroltime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Differs from Padcontrolid only in casing pattern; it is a separate unmapped field, not
		/// an alias of the key.
		/// </summary>
		public string PadControlType
		{
			get
			{
				return this.padControlType;
			}
			set
			{
				if (this.padControlType != value)
				{
					this.padControlType = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string PadName
		{
			get
			{
				return this.padName;
			}
			set
			{
				if (this.padName != value)
				{
					this.padName = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// This ColumnMap carries a non-empty description and size 20, matching the Padnameid
		/// mapping in ENewpadqualityctrlDetailData.
		/// </summary>
		[ColumnMap("PADNAMEID", "E_NEWPADCONTROLTYPE", DbType.String, true, "病历名称编号", 20)]
		public string Padnameid
		{
			get
			{
				return this.padnameid;
			}
			set
			{
				if (this.padnameid != value)
				{
					this.padnameid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
