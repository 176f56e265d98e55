/*
 * Holds one CLINIC_MT_QUEUE row keyed by QUEUEID, using the same change-tracking setters as the
 * other entity classes in this namespace. A setter stores only a differing value, and when
 * _isInitalize is false it promotes an UnChanged EditState to Modified.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.ClinicDoctor
{
    /// <summary>
    /// Row of CLINIC_MT_QUEUE, keyed by QUEUEID.
    /// </summary>
    [TableMap("CLINIC_MT_QUEUE", "QUEUEID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class CLINICMtQueueData : EntityBase
	{
		/// <summary>
		/// Priority and queueno default to 0, so a fresh object already reports 0 for both, and
		/// assigning 0 does not mark it Modified.
		/// </summary>
		protected int priority = 0;
		/// <summary>
		/// QueueDate is a string, not a DateTime, so its unset value is null and any text is
		/// accepted without parsing.
		/// </summary>
		protected string queueDate = null;
		protected string queueid = string.Empty;
		protected int queueno = 0;
		protected string reserveid = null;
		
		public CLINICMtQueueData()
		{
			
		}
		
		/// <summary>
		/// Returns the base result unchanged; no queue-specific rule is checked.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "CLINIC_MT_QUEUE";
		}
		
		[ColumnMap("PRIORITY", "CLINIC_MT_QUEUE", DbType.Int32, false, "", 4)]
		public int Priority
		{
			get
			{
				return this.priority;
			}
			set
			{
				if (this.priority != value)
				{
					this.priority = value;
					// The value is stored before the state check, so even during initialization
					// the new value is kept; only the EditState promotion is skipped.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("QUEUEDATE", "CLINIC_MT_QUEUE", DbType.String, true, "", 0)]
		public string QueueDate
		{
			get
			{
				return this.queueDate;
			}
			set
			{
				if (this.queueDate != value)
				{
					this.queueDate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("QUEUEID", "CLINIC_MT_QUEUE", DbType.String, false, "", 0)]
		public string Queueid
		{
			get
			{
				return this.queueid;
			}
			set
			{
				if (this.queueid != value)
				{
					this.queueid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("QUEUENO", "CLINIC_MT_QUEUE", DbType.Int32, false, "", 4)]
		public int Queueno
		{
			get
			{
				return this.queueno;
			}
			set
			{
				// Queueno is not checked for sign or uniqueness here, so the same number on two
				// rows is accepted by this class.
				if (this.queueno != value)
				{
					this.queueno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RESERVEID", "CLINIC_MT_QUEUE", DbType.String, true, "", 0)]
		public string Reserveid
		{
			get
			{
				return this.reserveid;
			}
			set
			{
				if (this.reserveid != value)
				{
					this.reserveid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
