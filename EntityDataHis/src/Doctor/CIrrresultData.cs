/*
 * Maps one row of the C_IRRRESULT table to an object; attributes name the table, its key and each
 * column. Each property setter stores a new value. Unless the entity is initializing, the setter
 * then moves an unchanged entity to the Modified state, so edited rows can be told apart from
 * untouched ones. The strings in TableMap, ColumnMap and ToString must match the database names
 * exactly.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Doctor
{
    /// <summary>
    /// Row of C_IRRRESULT, keyed by IRRRESULTID.
    /// </summary>
    [TableMap("C_IRRRESULT", "IRRRESULTID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class CIrrresultData : EntityBase
	{
		/// <summary>
		/// Backing fields start at the type defaults (0, null, DateTime.MinValue), so a new entity
		/// reads those until a setter or a load assigns real values.
		/// </summary>
		protected int childno = 0;
		protected int currentinhosmark = 0;
		protected string inhosid = null;
		protected string irrresult = null;
		/// <summary>
		/// The field for the key column named in TableMap starts as string.Empty rather than null,
		/// unlike the other string fields here.
		/// </summary>
		protected string irrresultid = string.Empty;
		protected string narid = null;
		protected DateTime operatordate = DateTime.MinValue;
		protected string operatorid = null;
		protected int parentno = 0;
		
		public CIrrresultData()
		{
			
		}
		
		/// <summary>
		/// Adds no checks of its own: the result is exactly what EntityBase.Validate returns.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name, the same string given to TableMap, not any of the row's values.
		/// </summary>
		public override string ToString()
		{
			return "C_IRRRESULT";
		}
		
		[ColumnMap("CHILDNO", "C_IRRRESULT", DbType.Int32, false, "", 4)]
		public int Childno
		{
			get
			{
				return this.childno;
			}
			set
			{
				// Assigning the value already held does nothing, so it neither rewrites the field
				// nor touches EditState.
				if (this.childno != value)
				{
					this.childno = value;
					// Only an UnChanged entity is promoted to Modified, and only outside
					// initialization; any other state is left as it is, and values loaded while
					// _isInitalize is true do not count as edits.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CURRENTINHOSMARK", "C_IRRRESULT", DbType.Int32, false, "住院标识", 4)]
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
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INHOSID", "C_IRRRESULT", DbType.String, true, "", 12)]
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
		
		[ColumnMap("IRRRESULT", "C_IRRRESULT", DbType.String, true, "", 0)]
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
		
		/// <summary>
		/// IRRRESULTID is the key column named in TableMap, yet its setter treats a change like any
		/// other column and marks the entity Modified.
		/// </summary>
		[ColumnMap("IRRRESULTID", "C_IRRRESULT", DbType.String, false, "", 0)]
		public string Irrresultid
		{
			get
			{
				return this.irrresultid;
			}
			set
			{
				// String != compares by value and case-sensitively, so replacing "a" with "A"
				// counts as an edit, and so does replacing null with string.Empty.
				if (this.irrresultid != value)
				{
					this.irrresultid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("NARID", "C_IRRRESULT", DbType.String, true, "", 0)]
		public string Narid
		{
			get
			{
				return this.narid;
			}
			set
			{
				if (this.narid != value)
				{
					this.narid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORDATE", "C_IRRRESULT", DbType.DateTime, false, "", 10)]
		public DateTime Operatordate
		{
			get
			{
				return this.operatordate;
			}
			set
			{
				// DateTime != compares ticks only, so assigning the same instant with a different
				// DateTimeKind is treated as no change and the old Kind stays.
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
		
		[ColumnMap("OPERATORID", "C_IRRRESULT", DbType.String, true, "", 0)]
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
		
		[ColumnMap("PARENTNO", "C_IRRRESULT", DbType.Int32, false, "", 4)]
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
	}
}
