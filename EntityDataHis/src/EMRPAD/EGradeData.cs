/*
 * Holds one E_GRADE row as a serializable entity. Each property stores a column value in its
 * protected field. When a write changes that value and _isInitalize is false, the setter moves the
 * inherited EditState from UnChanged to Modified. The ColumnMap attributes tie properties to
 * columns, and ToString returns the same table name that TableMap declares.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.EMRPAD
{
    /// <summary>
    /// Row of E_GRADE, keyed by GRADEID.
    /// </summary>
    [TableMap("E_GRADE", "GRADEID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class EGradeData : EntityBase
	{
		/// <summary>
		/// Backing fields hold the raw column values. The strings start as null, except the key
		/// field gradeid, which starts as string.Empty; the numbers start at zero and the bool at
		/// false.
		/// </summary>
		protected int automark = 0;
		protected string gradeid = string.Empty;
		protected string gradename = null;
		protected int isauto = 0;
		protected int isomonomialverrule = 0;
		/// <summary>
		/// isOverrule is its own field, separate from isomonomialverrule, even though both
		/// properties below name the ISOMONOMIALVERRULE column, so writing one never changes the
		/// other.
		/// </summary>
		protected bool isOverrule = false;
		protected string phase = null;
		protected int score = 0;
		protected int source = 0;
		
		public EGradeData()
		{
			
		}
		
		public override bool Validate()
		{
			// Adds no E_GRADE-specific rule; the result is whatever EntityBase.Validate returns.
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "E_GRADE";
		}
		
		[ColumnMap("AUTOMARK", "E_GRADE", DbType.Int32, false, "", 4)]
		public int Automark
		{
			get
			{
				return this.automark;
			}
			set
			{
				// Writing the value already held does nothing, so a repeated assignment never
				// marks the row as modified.
				if (this.automark != value)
				{
					this.automark = value;
					// Only an UnChanged entity becomes Modified, and only while _isInitalize is
					// false; any other EditState is kept as it is. Every setter in these entities
					// follows this same pattern.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("GRADEID", "E_GRADE", DbType.String, false, "", 0)]
		public string Gradeid
		{
			get
			{
				return this.gradeid;
			}
			set
			{
				if (this.gradeid != value)
				{
					this.gradeid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("GRADENAME", "E_GRADE", DbType.String, true, "", 0)]
		public string Gradename
		{
			get
			{
				return this.gradename;
			}
			set
			{
				if (this.gradename != value)
				{
					this.gradename = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISAUTO", "E_GRADE", DbType.Int32, false, "", 4)]
		public int Isauto
		{
			get
			{
				return this.isauto;
			}
			set
			{
				if (this.isauto != value)
				{
					this.isauto = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISOMONOMIALVERRULE", "E_GRADE", DbType.Int32, false, "", 4)]
		public int Isomonomialverrule
		{
			get
			{
				return this.isomonomialverrule;
			}
			set
			{
				if (this.isomonomialverrule != value)
				{
					this.isomonomialverrule = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Names the same column as Isomonomialverrule, but as DbType.Boolean with a last argument
		/// of 1 instead of Int32 with 4, and it reads and writes its own field.
		/// </summary>
		[ColumnMap("ISOMONOMIALVERRULE", "E_GRADE", DbType.Boolean, false, "", 1)]
		public bool IsOverrule
		{
			get
			{
				return this.isOverrule;
			}
			set
			{
				if (this.isOverrule != value)
				{
					this.isOverrule = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PHASE", "E_GRADE", DbType.String, true, "", 0)]
		public string Phase
		{
			get
			{
				return this.phase;
			}
			set
			{
				if (this.phase != value)
				{
					this.phase = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Score carries no ColumnMap attribute, yet its setter still moves EditState the same way
		/// as the mapped properties.
		/// </summary>
		public int Score
		{
			get
			{
				return this.score;
			}
			set
			{
				if (this.score != value)
				{
					this.score = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SOURCE", "E_GRADE", DbType.Int32, false, "", 4)]
		public int Source
		{
			get
			{
				return this.source;
			}
			set
			{
				if (this.source != value)
				{
					this.source = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
