/*
 * Maps one T_FIELD_DICTIONARY row onto an EntityBase object, keyed by the pair TABLENAME and
 * FIELDNAME. Twelve string and four int properties share one setter pattern. Equal values are
 * ignored and a new value is stored. An UnChanged object then becomes Modified unless _isInitalize
 * is set. ToString and Validate add nothing beyond the table name and the base check.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Common
{
    /// <summary>
    /// Row of T_FIELD_DICTIONARY, keyed by TABLENAME, FIELDNAME.
    /// </summary>
    [TableMap("T_FIELD_DICTIONARY", "TABLENAME", "FIELDNAME")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class FieldDictionaryData : EntityBase
	{
		protected string chinesename = null;
		protected string chinesetablename = null;
		protected string commentary = null;
		protected string computefield = null;
		protected string computeformula = null;
		protected string dictionaryid = null;
		/// <summary>
		/// The int fields start at 0, so assigning 0 to a fresh object is not a change and leaves
		/// the state as is; assigning 10 to an UnChanged object with _isInitalize false marks it
		/// Modified.
		/// </summary>
		protected int fieldlength = 0;
		/// <summary>
		/// Both key fields start as empty strings, unlike the other string fields, which start
		/// null, so a key that was never set reads as "".
		/// </summary>
		protected string fieldname = string.Empty;
		protected int fieldprecision = 0;
		protected string fieldtype = null;
		protected string isforergnkey = null;
		protected string isprimary = null;
		protected string show = null;
		protected int showorder = 0;
		protected int showwidth = 0;
		protected string tablename = string.Empty;
		
		public FieldDictionaryData()
		{
			
		}
		
		public override bool Validate()
		{
			// No check is added; the result is the base class's result unchanged, whatever the key
			// values are.
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			// Gives the table name only, so two different rows print identically.
			return "T_FIELD_DICTIONARY";
		}
		
		[ColumnMap("CHINESENAME", "T_FIELD_DICTIONARY", DbType.String, true, "", 0)]
		public string Chinesename
		{
			get
			{
				return this.chinesename;
			}
			set
			{
				// String != compares text, so assigning an equal string held in another instance
				// is ignored; going from null to "" or back counts as a change.
				if (this.chinesename != value)
				{
					this.chinesename = value;
					// Only UnChanged is moved to Modified and other states are kept; while
					// _isInitalize is true, the value is stored without touching the state.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHINESETABLENAME", "T_FIELD_DICTIONARY", DbType.String, true, "", 0)]
		public string Chinesetablename
		{
			get
			{
				return this.chinesetablename;
			}
			set
			{
				if (this.chinesetablename != value)
				{
					this.chinesetablename = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("COMMENTARY", "T_FIELD_DICTIONARY", DbType.String, true, "备注", 200)]
		public string Commentary
		{
			get
			{
				return this.commentary;
			}
			set
			{
				if (this.commentary != value)
				{
					this.commentary = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("COMPUTEFIELD", "T_FIELD_DICTIONARY", DbType.String, true, "", 0)]
		public string Computefield
		{
			get
			{
				return this.computefield;
			}
			set
			{
				if (this.computefield != value)
				{
					this.computefield = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("COMPUTEFORMULA", "T_FIELD_DICTIONARY", DbType.String, true, "", 0)]
		public string Computeformula
		{
			get
			{
				return this.computeformula;
			}
			set
			{
				if (this.computeformula != value)
				{
					this.computeformula = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DICTIONARYID", "T_FIELD_DICTIONARY", DbType.String, true, "", 0)]
		public string Dictionaryid
		{
			get
			{
				return this.dictionaryid;
			}
			set
			{
				if (this.dictionaryid != value)
				{
					this.dictionaryid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The four int columns pass DbType.Int32, false and 4 to ColumnMap, where the string
		/// columns pass DbType.String and mostly true.
		/// </summary>
		[ColumnMap("FIELDLENGTH", "T_FIELD_DICTIONARY", DbType.Int32, false, "", 4)]
		public int Fieldlength
		{
			get
			{
				return this.fieldlength;
			}
			set
			{
				// Being an int, the property has no null value; 0 is both the default and a
				// storable value, so a stored 0 can't tell an unset length from a zero one.
				if (this.fieldlength != value)
				{
					this.fieldlength = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// FIELDNAME and TABLENAME, the two key columns, are the only string columns whose
		/// ColumnMap passes false as the fourth argument.
		/// </summary>
		[ColumnMap("FIELDNAME", "T_FIELD_DICTIONARY", DbType.String, false, "", 0)]
		public string Fieldname
		{
			get
			{
				return this.fieldname;
			}
			set
			{
				// Renaming a key field marks the object Modified like any other column; this class
				// keeps no copy of the previous key.
				if (this.fieldname != value)
				{
					this.fieldname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("FIELDPRECISION", "T_FIELD_DICTIONARY", DbType.Int32, false, "", 4)]
		public int Fieldprecision
		{
			get
			{
				return this.fieldprecision;
			}
			set
			{
				if (this.fieldprecision != value)
				{
					this.fieldprecision = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("FIELDTYPE", "T_FIELD_DICTIONARY", DbType.String, true, "", 0)]
		public string Fieldtype
		{
			get
			{
				return this.fieldtype;
			}
			set
			{
				if (this.fieldtype != value)
				{
					this.fieldtype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISFORERGNKEY", "T_FIELD_DICTIONARY", DbType.String, true, "", 0)]
		public string Isforergnkey
		{
			get
			{
				return this.isforergnkey;
			}
			set
			{
				if (this.isforergnkey != value)
				{
					this.isforergnkey = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISPRIMARY", "T_FIELD_DICTIONARY", DbType.String, true, "", 0)]
		public string Isprimary
		{
			get
			{
				return this.isprimary;
			}
			set
			{
				if (this.isprimary != value)
				{
					this.isprimary = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SHOW", "T_FIELD_DICTIONARY", DbType.String, true, "", 0)]
		public string Show
		{
			get
			{
				return this.show;
			}
			set
			{
				if (this.show != value)
				{
					this.show = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// SHOWORDER and SHOWWIDTH follow the same int pattern; a caller sorting objects by
		/// Showorder sees ones never set as 0, ahead of any positive order.
		/// </summary>
		[ColumnMap("SHOWORDER", "T_FIELD_DICTIONARY", DbType.Int32, false, "", 4)]
		public int Showorder
		{
			get
			{
				return this.showorder;
			}
			set
			{
				if (this.showorder != value)
				{
					this.showorder = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SHOWWIDTH", "T_FIELD_DICTIONARY", DbType.Int32, false, "", 4)]
		public int Showwidth
		{
			get
			{
				return this.showwidth;
			}
			set
			{
				if (this.showwidth != value)
				{
					this.showwidth = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TABLENAME", "T_FIELD_DICTIONARY", DbType.String, false, "", 0)]
		public string Tablename
		{
			get
			{
				return this.tablename;
			}
			set
			{
				// Setting Tablename to null is accepted here and counts as a change from the
				// initial empty string; no check in this class rejects it.
				if (this.tablename != value)
				{
					this.tablename = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
