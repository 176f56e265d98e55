/*
 * Maps a row of T_OPERATORLOGINLOG onto an EntityBase, keyed by OPERATORCODE alone. LOGINSUCCESS
 * is held as a DateTime and the other three columns as strings. Setters store a value only when it
 * differs, then promote an UnChanged entity that is not initializing to Modified. Validate and
 * ToString add no logic of their own.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Common
{
    /// <summary>
    /// Row of T_OPERATORLOGINLOG, keyed by OPERATORCODE.
    /// </summary>
    [TableMap("T_OPERATORLOGINLOG", "OPERATORCODE")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class TOperatorloginlogData : EntityBase
	{
		protected string loginofficeid = null;
		/// <summary>
		/// Starts at DateTime.MinValue because the field is a non-nullable DateTime. Code reading
		/// it cannot tell an unset value from one that was assigned MinValue.
		/// </summary>
		protected DateTime loginsuccess = DateTime.MinValue;
		protected string operatorcode = string.Empty;
		protected string userid = null;
		
		public TOperatorloginlogData()
		{
			
		}
		
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "T_OPERATORLOGINLOG";
		}
		
		[ColumnMap("LOGINOFFICEID", "T_OPERATORLOGINLOG", DbType.String, true, "", 0)]
		public string Loginofficeid
		{
			get
			{
				return this.loginofficeid;
			}
			set
			{
				if (this.loginofficeid != value)
				{
					this.loginofficeid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("LOGINSUCCESS", "T_OPERATORLOGINLOG", DbType.DateTime, false, "", 10)]
		public DateTime Loginsuccess
		{
			get
			{
				return this.loginsuccess;
			}
			set
			{
				if (this.loginsuccess != value)
				{
					this.loginsuccess = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORCODE", "T_OPERATORLOGINLOG", DbType.String, false, "", 0)]
		public string Operatorcode
		{
			get
			{
				return this.operatorcode;
			}
			// The key already starts empty, so setting "" on a fresh instance changes nothing. Any
			// other value marks the entity Modified when it is UnChanged.
			set
			{
				if (this.operatorcode != value)
				{
					this.operatorcode = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("USERID", "T_OPERATORLOGINLOG", DbType.String, true, "", 0)]
		public string Userid
		{
			get
			{
				return this.userid;
			}
			set
			{
				if (this.userid != value)
				{
					this.userid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
