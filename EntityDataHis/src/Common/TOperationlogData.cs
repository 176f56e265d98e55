/*
 * Maps a row of T_OPERATIONLOG to an EntityBase whose key spans two columns, OPERATORID and
 * OPERATORTIME, as listed in TableMap. All five properties share one setter rule: an unchanged
 * value is ignored. A changed value is stored and marks the entity Modified only when it is
 * UnChanged and not initializing. EXECUTIONTIME is kept as a string, not a time type.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Common
{
    /// <summary>
    /// Row of T_OPERATIONLOG, keyed by OPERATORID, OPERATORTIME.
    /// </summary>
    [TableMap("T_OPERATIONLOG", "OPERATORID", "OPERATORTIME")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class TOperationlogData : EntityBase
	{
		protected string dllname = null;
		protected string executiontime = null;
		protected string module = null;
		protected string operatorid = string.Empty;
		/// <summary>
		/// Starts at DateTime.MinValue because this key part is a non-nullable value, so a fresh
		/// instance carries MinValue until it is set.
		/// </summary>
		protected DateTime operatortime = DateTime.MinValue;
		
		public TOperationlogData()
		{
			
		}
		
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "T_OPERATIONLOG";
		}
		
		[ColumnMap("DLLNAME", "T_OPERATIONLOG", DbType.String, true, "", 0)]
		public string Dllname
		{
			get
			{
				return this.dllname;
			}
			set
			{
				if (this.dllname != value)
				{
					this.dllname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("EXECUTIONTIME", "T_OPERATIONLOG", DbType.String, true, "", 0)]
		public string Executiontime
		{
			get
			{
				return this.executiontime;
			}
			set
			{
				if (this.executiontime != value)
				{
					this.executiontime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MODULE", "T_OPERATIONLOG", DbType.String, true, "", 0)]
		public string Module
		{
			get
			{
				return this.module;
			}
			set
			{
				if (this.module != value)
				{
					this.module = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORID", "T_OPERATIONLOG", DbType.String, false, "", 0)]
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
		/// All DateTime columns in these entities use this ColumnMap form: false as the fourth
		/// argument and 10 as the size.
		/// </summary>
		[ColumnMap("OPERATORTIME", "T_OPERATIONLOG", DbType.DateTime, false, "", 10)]
		public DateTime Operatortime
		{
			get
			{
				return this.operatortime;
			}
			// DateTime inequality compares ticks only. Assigning the same instant with a different
			// Kind therefore neither stores the new value nor marks the entity Modified.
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
