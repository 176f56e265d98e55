/*
 * Maps a row of T_PATIENTSTATUS_RECORD onto an EntityBase, keyed by STATUSID, the same key column
 * name that T_PATIENTSTATUS_INFO uses. It holds an INHOSID string, an INHOSTIMES count, the
 * operator and time, and STATUSCONTENT text. Each setter ignores an unchanged value. Otherwise it
 * stores the value and, when not initializing, turns an UnChanged EditState into Modified.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Common
{
    /// <summary>
    /// Row of T_PATIENTSTATUS_RECORD, keyed by STATUSID.
    /// </summary>
    [TableMap("T_PATIENTSTATUS_RECORD", "STATUSID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class TPatientstatusRecordData : EntityBase
	{
		protected string inhosid = null;
		/// <summary>
		/// A non-nullable int starting at 0, so an unset count and an explicit 0 look the same.
		/// </summary>
		protected int inhostimes = 0;
		protected string operatorid = null;
		protected DateTime operatortime = DateTime.MinValue;
		protected string statuscontent = null;
		protected string statusid = string.Empty;
		
		public TPatientstatusRecordData()
		{
			
		}
		
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "T_PATIENTSTATUS_RECORD";
		}
		
		/// <summary>
		/// INHOSID has size 12 in its ColumnMap, while the other strings here use 0.
		/// </summary>
		[ColumnMap("INHOSID", "T_PATIENTSTATUS_RECORD", DbType.String, true, "", 12)]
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
		
		[ColumnMap("INHOSTIMES", "T_PATIENTSTATUS_RECORD", DbType.Int32, false, "住院次数", 4)]
		public int Inhostimes
		{
			get
			{
				return this.inhostimes;
			}
			set
			{
				// Example: an UnChanged record with Inhostimes 2 set to 3 becomes Modified.
				// Setting 2 again afterwards stores 2 but leaves it Modified, because nothing here
				// resets the state.
				if (this.inhostimes != value)
				{
					this.inhostimes = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORID", "T_PATIENTSTATUS_RECORD", DbType.String, true, "", 0)]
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
		
		[ColumnMap("OPERATORTIME", "T_PATIENTSTATUS_RECORD", DbType.DateTime, false, "", 10)]
		public DateTime Operatortime
		{
			get
			{
				return this.operatortime;
			}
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
		
		[ColumnMap("STATUSCONTENT", "T_PATIENTSTATUS_RECORD", DbType.String, true, "", 0)]
		public string Statuscontent
		{
			get
			{
				return this.statuscontent;
			}
			// Setting null over "", or the reverse, counts as a change, because string inequality
			// treats null and empty as different.
			set
			{
				if (this.statuscontent != value)
				{
					this.statuscontent = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STATUSID", "T_PATIENTSTATUS_RECORD", DbType.String, false, "", 0)]
		public string Statusid
		{
			get
			{
				return this.statusid;
			}
			set
			{
				if (this.statusid != value)
				{
					this.statusid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
