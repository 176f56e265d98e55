/*
 * Holds one row of E_NEWPATIENTPADCONTROL as an EntityBase object that tracks its own changes.
 * Properties with a ColumnMap attribute name their column, table and DbType. ColorState, EndTime,
 * Hint, PadControlTime, PadName and SurplusTime have no such attribute. Every setter works the
 * same way: an equal value is ignored, and a different value is stored. It then moves the base
 * EditState from UnChanged to Modified, unless the base _isInitalize flag is set.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.ErpPad
{
    /// <summary>
    /// Row of E_NEWPATIENTPADCONTROL, keyed by PADCONTROLRECORDID.
    /// </summary>
    [TableMap("E_NEWPATIENTPADCONTROL", "PADCONTROLRECORDID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class ENewpatientpadcontrolData : EntityBase
	{
		/// <summary>
		/// Reference fields start as null, but the key field starts as string.Empty. DateTime
		/// fields start at DateTime.MinValue because DateTime cannot hold null, so an unfilled row
		/// reads MinValue there.
		/// </summary>
		protected string colorState = null;
		protected DateTime completetime = DateTime.MinValue;
		protected int currentinhosmark = 0;
		protected DateTime endTime = DateTime.MinValue;
		protected string hint = null;
		protected string inhosid = null;
		protected int inhostimes = 0;
		protected int iscomplete = 0;
		protected string padcontrolrecordid = string.Empty;
		protected int padControlTime = 0;
		protected string padName = null;
		protected string padnameid = null;
		protected DateTime starttime = DateTime.MinValue;
		protected string surplusTime = null;
		
		public ENewpatientpadcontrolData()
		{
			
		}
		
		/// <summary>
		/// Adds no checks of its own and returns whatever EntityBase.Validate decides.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name, not the field values, so logging an instance shows only
		/// E_NEWPATIENTPADCONTROL.
		/// </summary>
		public override string ToString()
		{
			return "E_NEWPATIENTPADCONTROL";
		}
		
		/// <summary>
		/// Has no ColumnMap attribute, so no column name or DbType is declared for it here. Its
		/// setter still marks the row Modified like the mapped ones.
		/// </summary>
		public string ColorState
		{
			get
			{
				return this.colorState;
			}
			set
			{
				// String != compares text, not references, so equal text from another instance
				// changes nothing. Null versus empty string counts as a change.
				if (this.colorState != value)
				{
					this.colorState = value;
					// Takes only the UnChanged-to-Modified step: a row already Modified keeps that
					// state. While _isInitalize is true, values are stored without marking the row
					// dirty.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("COMPLETETIME", "E_NEWPATIENTPADCONTROL", DbType.DateTime, false, "", 10)]
		public DateTime Completetime
		{
			get
			{
				return this.completetime;
			}
			set
			{
				// DateTime equality compares tick counts and ignores Kind, so a Utc and a Local
				// value with the same ticks count as equal here.
				if (this.completetime != value)
				{
					this.completetime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CURRENTINHOSMARK", "E_NEWPATIENTPADCONTROL", DbType.Int32, false, "住院标识", 4)]
		public int Currentinhosmark
		{
			get
			{
				return this.currentinhosmark;
			}
			set
			{
				// The int field defaults to 0, so setting 0 on a fresh object is no change and
				// EditState stays UnChanged.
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
		
		public DateTime EndTime
		{
			get
			{
				return this.endTime;
			}
			set
			{
				if (this.endTime != value)
				{
					this.endTime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Hint
		{
			get
			{
				return this.hint;
			}
			set
			{
				if (this.hint != value)
				{
					this.hint = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INHOSID", "E_NEWPATIENTPADCONTROL", DbType.String, true, "", 12)]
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
		
		[ColumnMap("INHOSTIMES", "E_NEWPATIENTPADCONTROL", DbType.Int32, false, "住院次数", 4)]
		public int Inhostimes
		{
			get
			{
				return this.inhostimes;
			}
			set
			{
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
		
		[ColumnMap("ISCOMPLETE", "E_NEWPATIENTPADCONTROL", DbType.Int32, false, "", 4)]
		public int Iscomplete
		{
			get
			{
				return this.iscomplete;
			}
			set
			{
				if (this.iscomplete != value)
				{
					this.iscomplete = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PADCONTROLRECORDID", "E_NEWPATIENTPADCONTROL", DbType.String, false, "", 0)]
		public string Padcontrolrecordid
		{
			get
			{
				return this.padcontrolrecordid;
			}
			set
			{
				// Overwriting the key keeps no copy of the old PADCONTROLRECORDID; it only flips
				// EditState.
				if (this.padcontrolrecordid != value)
				{
					this.padcontrolrecordid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public int PadControlTime
		{
			get
			{
				return this.padControlTime;
			}
			set
			{
				if (this.padControlTime != value)
				{
					this.padControlTime = value;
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
		
		[ColumnMap("PADNAMEID", "E_NEWPATIENTPADCONTROL", DbType.String, true, "病历名称编号", 20)]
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
		
		[ColumnMap("STARTTIME", "E_NEWPATIENTPADCONTROL", DbType.DateTime, false, "开始时间", 10)]
		public DateTime Starttime
		{
			get
			{
				return this.starttime;
			}
			set
			{
				if (this.starttime != value)
				{
					this.starttime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string SurplusTime
		{
			get
			{
				return this.surplusTime;
			}
			set
			{
				if (this.surplusTime != value)
				{
					this.surplusTime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
