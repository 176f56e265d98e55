/*
 * Holds one E_NEWPADQUALITYCTRL_RECORD row as an EntityBase subclass keyed by QRECORDID, the same
 * column name that ENewpadqualityctrlDetailData stores. All ten properties carry a ColumnMap, and
 * each setter stores into a protected field and promotes EditState from UnChanged to Modified on a
 * real change while _isInitalize is false. Validate adds no checks beyond the base, and ToString
 * returns the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.ErpPad
{
    /// <summary>
    /// Row of E_NEWPADQUALITYCTRL_RECORD, keyed by QRECORDID.
    /// </summary>
    [TableMap("E_NEWPADQUALITYCTRL_RECORD", "QRECORDID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class ENewpadqualityctrlRecordData : EntityBase
	{
		/// <summary>
		/// Text fields start at null and the four Int32 fields at 0; the key qrecordid starts as
		/// string.Empty instead.
		/// </summary>
		protected string chargedoctorid = null;
		protected int checkestatus = 0;
		protected int currentinhosmark = 0;
		protected string diagnoseid = null;
		protected string enterhosofficeid = null;
		protected string inhosid = null;
		protected string inhosofficeid = null;
		protected int inhostimes = 0;
		/// <summary>
		/// Starting at string.Empty keeps Qrecordid non-null on a fresh instance, unlike the
		/// optional text fields above.
		/// </summary>
		protected string qrecordid = string.Empty;
		protected int visittimes = 0;
		
		public ENewpadqualityctrlRecordData()
		{
			
		}
		
		/// <summary>
		/// No record-level checks are added; the base result is returned.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			// Returns the TableMap name, identical for every instance.
			return "E_NEWPADQUALITYCTRL_RECORD";
		}
		
		[ColumnMap("CHARGEDOCTORID", "E_NEWPADQUALITYCTRL_RECORD", DbType.String, true, "", 0)]
		public string Chargedoctorid
		{
			get
			{
				return this.chargedoctorid;
			}
			set
			{
				// Text is compared by content, so re-assigning the same string leaves EditState
				// alone, while null versus empty counts as a change.
				if (this.chargedoctorid != value)
				{
					this.chargedoctorid = value;
					// Only UnChanged is promoted to Modified, never during initialization; any
					// other state is left as it is.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHECKESTATUS", "E_NEWPADQUALITYCTRL_RECORD", DbType.Int32, false, "", 4)]
		public int Checkestatus
		{
			get
			{
				return this.checkestatus;
			}
			set
			{
				if (this.checkestatus != value)
				{
					this.checkestatus = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// One of two columns here whose ColumnMap has a non-empty description, the other being
		/// INHOSTIMES.
		/// </summary>
		[ColumnMap("CURRENTINHOSMARK", "E_NEWPADQUALITYCTRL_RECORD", DbType.Int32, false, "住院标识", 4)]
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
		
		/// <summary>
		/// Sized 20, while INHOSID is sized 12 and the other string columns here use 0.
		/// </summary>
		[ColumnMap("DIAGNOSEID", "E_NEWPADQUALITYCTRL_RECORD", DbType.String, true, "", 20)]
		public string Diagnoseid
		{
			get
			{
				return this.diagnoseid;
			}
			set
			{
				if (this.diagnoseid != value)
				{
					this.diagnoseid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ENTERHOSOFFICEID", "E_NEWPADQUALITYCTRL_RECORD", DbType.String, true, "", 0)]
		public string Enterhosofficeid
		{
			get
			{
				return this.enterhosofficeid;
			}
			set
			{
				if (this.enterhosofficeid != value)
				{
					this.enterhosofficeid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INHOSID", "E_NEWPADQUALITYCTRL_RECORD", DbType.String, true, "", 12)]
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
		
		[ColumnMap("INHOSOFFICEID", "E_NEWPADQUALITYCTRL_RECORD", DbType.String, true, "", 0)]
		public string Inhosofficeid
		{
			get
			{
				return this.inhosofficeid;
			}
			set
			{
				if (this.inhosofficeid != value)
				{
					this.inhosofficeid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INHOSTIMES", "E_NEWPADQUALITYCTRL_RECORD", DbType.Int32, false, "住院次数", 4)]
		public int Inhostimes
		{
			get
			{
				return this.inhostimes;
			}
			set
			{
				// Example: inhostimes starts at 0; assigning 2 on an UnChanged, non-initializing
				// entity stores 2 and marks Modified, and a later 3 just stores it.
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
		
		/// <summary>
		/// Key column; reassigning it after load marks the entity Modified like an ordinary column.
		/// </summary>
		[ColumnMap("QRECORDID", "E_NEWPADQUALITYCTRL_RECORD", DbType.String, false, "", 0)]
		public string Qrecordid
		{
			get
			{
				return this.qrecordid;
			}
			set
			{
				if (this.qrecordid != value)
				{
					this.qrecordid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("VISITTIMES", "E_NEWPADQUALITYCTRL_RECORD", DbType.Int32, false, "", 4)]
		public int Visittimes
		{
			get
			{
				return this.visittimes;
			}
			set
			{
				if (this.visittimes != value)
				{
					this.visittimes = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
