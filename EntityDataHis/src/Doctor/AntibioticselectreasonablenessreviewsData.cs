/*
 * Holds one row of T_ANTIBIOTICSELECTREASONABLENESSREVIEWS as an EntityBase entity. Each column
 * lives in a protected field and is exposed through a property tagged with ColumnMap, while the
 * TableMap attribute on the class names the table and its five key columns. Every setter stores a
 * new value only when it differs from the current one. It then moves EditState from UnChanged to
 * Modified unless _isInitalize is set, so values loaded while that flag is on do not count as
 * edits. Validate and ToString add nothing beyond the base check and the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Doctor
{
    /// <summary>
    /// Row of T_ANTIBIOTICSELECTREASONABLENESSREVIEWS, keyed by CHILDNO, CURRENTINHOSMARK, INHOSID, OPERATIONNO, PARENTNO.
    /// </summary>
    [TableMap("T_ANTIBIOTICSELECTREASONABLENESSREVIEWS", "CHILDNO", "CURRENTINHOSMARK", "INHOSID", "OPERATIONNO", "PARENTNO")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class AntibioticselectreasonablenessreviewsData : EntityBase
	{
		/// <summary>
		/// The key fields start at 0 for ints and at string.Empty for strings, while the non-key
		/// strings start as null. An unset key and an unset optional column therefore read back
		/// differently.
		/// </summary>
		protected int childno = 0;
		protected int currentinhosmark = 0;
		protected string inhosid = string.Empty;
		protected string isreasonable = null;
		protected string leechdomno = null;
		/// <summary>
		/// Defaults to DateTime.MinValue until it is assigned or loaded.
		/// </summary>
		protected DateTime operatedate = DateTime.MinValue;
		protected string operationno = string.Empty;
		protected string operatorid = null;
		protected int parentno = 0;
		protected string reason = null;
		
		public AntibioticselectreasonablenessreviewsData()
		{
			
		}
		
		/// <summary>
		/// Returns exactly what EntityBase.Validate returns; no column of this row gets a check of
		/// its own in this class.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the same table name given to TableMap and to every ColumnMap, so renaming the
		/// table means changing all of these strings together.
		/// </summary>
		public override string ToString()
		{
			return "T_ANTIBIOTICSELECTREASONABLENESSREVIEWS";
		}
		
		/// <summary>
		/// The fourth ColumnMap argument is false for the five key columns and OPERATEDATE, and
		/// true for the rest. The last argument is 4 on each Int32 column, 10 on the date, 12, 20
		/// or 50 on some strings, and 0 elsewhere.
		/// </summary>
		[ColumnMap("CHILDNO", "T_ANTIBIOTICSELECTREASONABLENESSREVIEWS", DbType.Int32, false, "", 4)]
		public int Childno
		{
			get
			{
				return this.childno;
			}
			set
			{
				// Comparing first keeps a write of the same value from marking the entity
				// Modified, such as setting Childno to 0 on a fresh entity.
				if (this.childno != value)
				{
					this.childno = value;
					// Only an UnChanged entity is promoted, so any other EditState already set is
					// left as it is. While _isInitalize is true, no change is recorded at all.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CURRENTINHOSMARK", "T_ANTIBIOTICSELECTREASONABLENESSREVIEWS", DbType.Int32, false, "住院标识", 4)]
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
		
		[ColumnMap("INHOSID", "T_ANTIBIOTICSELECTREASONABLENESSREVIEWS", DbType.String, false, "", 12)]
		public string Inhosid
		{
			get
			{
				return this.inhosid;
			}
			set
			{
				// String != compares contents, so an equal string built elsewhere counts as no
				// change. Null and the empty string differ, so replacing the string.Empty default
				// with null is a change.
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
		
		[ColumnMap("ISREASONABLE", "T_ANTIBIOTICSELECTREASONABLENESSREVIEWS", DbType.String, true, "", 0)]
		public string Isreasonable
		{
			get
			{
				return this.isreasonable;
			}
			set
			{
				if (this.isreasonable != value)
				{
					this.isreasonable = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("LEECHDOMNO", "T_ANTIBIOTICSELECTREASONABLENESSREVIEWS", DbType.String, true, "", 20)]
		public string Leechdomno
		{
			get
			{
				return this.leechdomno;
			}
			set
			{
				if (this.leechdomno != value)
				{
					this.leechdomno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATEDATE", "T_ANTIBIOTICSELECTREASONABLENESSREVIEWS", DbType.DateTime, false, "", 10)]
		public DateTime Operatedate
		{
			get
			{
				return this.operatedate;
			}
			set
			{
				// DateTime inequality compares ticks only, so a value at the same moment but with
				// a different DateTimeKind is treated as unchanged.
				if (this.operatedate != value)
				{
					this.operatedate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATIONNO", "T_ANTIBIOTICSELECTREASONABLENESSREVIEWS", DbType.String, false, "", 0)]
		public string Operationno
		{
			get
			{
				return this.operationno;
			}
			set
			{
				if (this.operationno != value)
				{
					this.operationno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORID", "T_ANTIBIOTICSELECTREASONABLENESSREVIEWS", DbType.String, true, "", 0)]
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
		
		[ColumnMap("PARENTNO", "T_ANTIBIOTICSELECTREASONABLENESSREVIEWS", DbType.Int32, false, "", 4)]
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
		
		[ColumnMap("REASON", "T_ANTIBIOTICSELECTREASONABLENESSREVIEWS", DbType.String, true, "", 50)]
		public string Reason
		{
			get
			{
				return this.reason;
			}
			set
			{
				// Example: with _isInitalize false and EditState UnChanged, setting Reason from
				// null to "x" makes EditState Modified. Setting it back to null afterwards does
				// not return the entity to UnChanged.
				if (this.reason != value)
				{
					this.reason = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
