/*
 * Maps rows of S_HASHCONFIG onto an EntityBase object with four string properties, each tagged
 * with a ColumnMap for its column. Each setter stores a changed value. Once the entity is past
 * initialization, the setter also moves an UnChanged entity to Modified, so EditState shows
 * whether a loaded row was edited.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Common
{
    /// <summary>
    /// Row of S_HASHCONFIG.
    /// </summary>
    [TableMap("S_HASHCONFIG")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class SHashconfigData : EntityBase
	{
		protected string sid = null;
		protected string skey = null;
		protected string sremark = null;
		protected string svalue = null;
		
		public SHashconfigData()
		{
			
		}
		
		/// <summary>
		/// Adds no checks of its own and returns whatever the base validation returns.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			// Returns the table name, not any of the field values.
			return "S_HASHCONFIG";
		}
		
		[ColumnMap("SID", "S_HASHCONFIG", DbType.String, true, "", 0)]
		public string Sid
		{
			get
			{
				return this.sid;
			}
			set
			{
				// The != check compares string contents, so assigning the same text again leaves
				// EditState alone. A state other than UnChanged, such as Modified, is never
				// overwritten here.
				if (this.sid != value)
				{
					this.sid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SKEY", "S_HASHCONFIG", DbType.String, true, "", 0)]
		public string Skey
		{
			get
			{
				return this.skey;
			}
			set
			{
				if (this.skey != value)
				{
					this.skey = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SREMARK", "S_HASHCONFIG", DbType.String, true, "", 0)]
		public string Sremark
		{
			get
			{
				return this.sremark;
			}
			set
			{
				if (this.sremark != value)
				{
					this.sremark = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SVALUE", "S_HASHCONFIG", DbType.String, true, "", 0)]
		public string Svalue
		{
			get
			{
				return this.svalue;
			}
			set
			{
				if (this.svalue != value)
				{
					this.svalue = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
