using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.DeliveryRoom
{
    /// <summary>
    /// Row of DR_ANTEPARTUMCHECKIN, keyed by INHOSID, CURRENTINHOSMARK.
    /// </summary>
    [TableMap("DR_ANTEPARTUMCHECKIN", "INHOSID", "CURRENTINHOSMARK")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class DRAntepartumcheckinData : EntityBase
	{
		protected string birthregistration = null;
		protected int currentinhosmark = 0;
		protected string educationallevel = null;
		protected DateTime gestationperiod = DateTime.MinValue;
		protected string inhosid = string.Empty;
		protected string invalidorigin = null;
		protected string recorder = null;
		protected DateTime recordingtime = DateTime.MinValue;
		
		public DRAntepartumcheckinData()
		{
			
		}
		
		/// <summary>
		/// Adds no checks beyond the base rules.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the same table name as the TableMap attribute.
		/// </summary>
		public override string ToString()
		{
			return "DR_ANTEPARTUMCHECKIN";
		}
		
		[ColumnMap("BIRTHREGISTRATION", "DR_ANTEPARTUMCHECKIN", DbType.String, true, "分娩登记号", 20)]
		public string Birthregistration
		{
			get
			{
				return this.birthregistration;
			}
			set
			{
				if (this.birthregistration != value)
				{
					this.birthregistration = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CURRENTINHOSMARK", "DR_ANTEPARTUMCHECKIN", DbType.Int32, false, "住院标识", 4)]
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
		
		[ColumnMap("EDUCATIONALLEVEL", "DR_ANTEPARTUMCHECKIN", DbType.String, true, "", 0)]
		public string Educationallevel
		{
			get
			{
				return this.educationallevel;
			}
			set
			{
				if (this.educationallevel != value)
				{
					this.educationallevel = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("GESTATIONPERIOD", "DR_ANTEPARTUMCHECKIN", DbType.DateTime, false, "", 10)]
		public DateTime Gestationperiod
		{
			get
			{
				return this.gestationperiod;
			}
			set
			{
				if (this.gestationperiod != value)
				{
					this.gestationperiod = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INHOSID", "DR_ANTEPARTUMCHECKIN", DbType.String, false, "", 12)]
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
		
		[ColumnMap("INVALIDORIGIN", "DR_ANTEPARTUMCHECKIN", DbType.String, true, "", 0)]
		public string Invalidorigin
		{
			get
			{
				return this.invalidorigin;
			}
			set
			{
				if (this.invalidorigin != value)
				{
					this.invalidorigin = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RECORDER", "DR_ANTEPARTUMCHECKIN", DbType.String, true, "", 0)]
		public string Recorder
		{
			get
			{
				return this.recorder;
			}
			set
			{
				if (this.recorder != value)
				{
					this.recorder = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RECORDINGTIME", "DR_ANTEPARTUMCHECKIN", DbType.DateTime, false, "", 10)]
		public DateTime Recordingtime
		{
			get
			{
				return this.recordingtime;
			}
			set
			{
				if (this.recordingtime != value)
				{
					this.recordingtime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
