/*
 * Maps a row of T_PATIENTSTATUS_INFO, keyed by STATUSID, to an EntityBase. It also adds two
 * properties, IsdisplayStr and StatuemedordName, that carry no ColumnMap, while each other
 * property's ColumnMap names its column and DbType. All nine setters follow one rule: a changed
 * value is stored, and if the entity is not initializing and is UnChanged it becomes Modified. The
 * two unmapped properties flip the state as well.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Common
{
    /// <summary>
    /// Row of T_PATIENTSTATUS_INFO, keyed by STATUSID.
    /// </summary>
    [TableMap("T_PATIENTSTATUS_INFO", "STATUSID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class TPatientstatusInfoData : EntityBase
	{
		/// <summary>
		/// ISDISPLAY is an int column starting at 0, mapped with DbType.Int32 and size 4.
		/// </summary>
		protected int isdisplay = 0;
		protected string isdisplayStr = null;
		protected string operatorid = null;
		protected DateTime operatortime = DateTime.MinValue;
		protected string statuemedord = null;
		protected string statuemedordName = null;
		/// <summary>
		/// The key alone starts as an empty string; the other strings start as null.
		/// </summary>
		protected string statusid = string.Empty;
		protected string statusname = null;
		protected string statustype = null;
		
		public TPatientstatusInfoData()
		{
			
		}
		
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "T_PATIENTSTATUS_INFO";
		}
		
		[ColumnMap("ISDISPLAY", "T_PATIENTSTATUS_INFO", DbType.Int32, false, "", 4)]
		public int Isdisplay
		{
			get
			{
				return this.isdisplay;
			}
			// Example: on an UnChanged entity with Isdisplay 0, setting 0 keeps it UnChanged and
			// setting 1 marks it Modified. Later changes leave Modified in place.
			set
			{
				if (this.isdisplay != value)
				{
					this.isdisplay = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// No ColumnMap is attached, so this value sits beside Isdisplay without being tied to any
		/// column. Its setter still marks the entity Modified.
		/// </summary>
		public string IsdisplayStr
		{
			get
			{
				return this.isdisplayStr;
			}
			set
			{
				if (this.isdisplayStr != value)
				{
					this.isdisplayStr = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORID", "T_PATIENTSTATUS_INFO", DbType.String, true, "", 0)]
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
		
		[ColumnMap("OPERATORTIME", "T_PATIENTSTATUS_INFO", DbType.DateTime, false, "", 10)]
		public DateTime Operatortime
		{
			get
			{
				return this.operatortime;
			}
			set
			{
				// DateTime inequality compares ticks, so the same instant with another Kind is
				// treated as no change.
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
		
		[ColumnMap("STATUEMEDORD", "T_PATIENTSTATUS_INFO", DbType.String, true, "", 0)]
		public string Statuemedord
		{
			get
			{
				return this.statuemedord;
			}
			set
			{
				if (this.statuemedord != value)
				{
					this.statuemedord = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Like IsdisplayStr, this has no ColumnMap yet still changes EditState when set outside
		/// initialization. Filling it on a loaded UnChanged entity therefore makes that entity
		/// Modified.
		/// </summary>
		public string StatuemedordName
		{
			get
			{
				return this.statuemedordName;
			}
			set
			{
				if (this.statuemedordName != value)
				{
					this.statuemedordName = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STATUSID", "T_PATIENTSTATUS_INFO", DbType.String, false, "", 0)]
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
		
		[ColumnMap("STATUSNAME", "T_PATIENTSTATUS_INFO", DbType.String, true, "", 0)]
		public string Statusname
		{
			get
			{
				return this.statusname;
			}
			set
			{
				if (this.statusname != value)
				{
					this.statusname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STATUSTYPE", "T_PATIENTSTATUS_INFO", DbType.String, true, "", 0)]
		public string Statustype
		{
			get
			{
				return this.statustype;
			}
			set
			{
				if (this.statustype != value)
				{
					this.statustype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
