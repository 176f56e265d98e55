/*
 * Holds one E_PADRECORD_LEND row, keyed by the three columns INHOSID, INHOSTIMES and LENDDOCTORID.
 * The row also has nullable time columns and several properties that carry no ColumnMap. Every
 * property, mapped or not, uses the same setter: it writes the field only when the value changes.
 * It then turns an UnChanged EditState into Modified unless _isInitalize is true. Validate relies
 * entirely on EntityBase, and ToString returns the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.EMRPAD
{
    /// <summary>
    /// Row of E_PADRECORD_LEND, keyed by INHOSID, INHOSTIMES, LENDDOCTORID.
    /// </summary>
    [TableMap("E_PADRECORD_LEND", "INHOSID", "INHOSTIMES", "LENDDOCTORID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class EPadrecordLendData : EntityBase
	{
		/// <summary>
		/// applytime, lendtime and overtime are DateTime? and start as null, so an unset time can
		/// be told apart from DateTime.MinValue. inhosTime and outHosTime are plain DateTime and
		/// start at MinValue.
		/// </summary>
		protected DateTime? applytime = null;
		protected string chargeDoctorName = null;
		/// <summary>
		/// The three key fields start as string.Empty (inhosid), 0 (inhostimes) and string.Empty
		/// (lenddoctorid), never null.
		/// </summary>
		protected string inhosid = string.Empty;
		protected string inhosOfficeName = null;
		protected DateTime inhosTime = DateTime.MinValue;
		protected int inhostimes = 0;
		protected string lenddoctorid = string.Empty;
		protected string lendofficeid = null;
		protected DateTime? lendtime = null;
		protected string operatorid = null;
		protected DateTime outHosTime = DateTime.MinValue;
		protected DateTime? overtime = null;
		protected string patientname = null;
		protected string remark = null;
		protected string sex = null;
		protected int state = 0;
		protected string stateType = null;
		protected string username = null;
		
		public EPadrecordLendData()
		{
			
		}
		
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "E_PADRECORD_LEND";
		}
		
		/// <summary>
		/// On DateTime?, != is lifted: null against null counts as equal, and null against a value
		/// counts as different. So clearing a set time, or setting a cleared one, both mark the
		/// entity Modified.
		/// </summary>
		[ColumnMap("APPLYTIME", "E_PADRECORD_LEND", DbType.DateTime, true, "", 10)]
		public DateTime? Applytime
		{
			get
			{
				return this.applytime;
			}
			set
			{
				if (this.applytime != value)
				{
					this.applytime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// ChargeDoctorName, InhosOfficeName, InhosTime, OutHosTime, Patientname, Sex, StateType
		/// and Username carry no ColumnMap attribute. Their setters still mark the entity Modified,
		/// so changing only one of them changes EditState.
		/// </summary>
		public string ChargeDoctorName
		{
			get
			{
				return this.chargeDoctorName;
			}
			set
			{
				if (this.chargeDoctorName != value)
				{
					this.chargeDoctorName = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Inhosid is one of the three key parts. A change to it is tracked like any ordinary
		/// column, with no separate handling for key edits.
		/// </summary>
		[ColumnMap("INHOSID", "E_PADRECORD_LEND", DbType.String, false, "", 12)]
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
		
		public string InhosOfficeName
		{
			get
			{
				return this.inhosOfficeName;
			}
			set
			{
				if (this.inhosOfficeName != value)
				{
					this.inhosOfficeName = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// InhosTime is non-nullable, so an unset value reads as DateTime.MinValue, unlike
		/// Applytime, which reads as null.
		/// </summary>
		public DateTime InhosTime
		{
			get
			{
				return this.inhosTime;
			}
			set
			{
				if (this.inhosTime != value)
				{
					this.inhosTime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Inhostimes is an int key part that defaults to 0. The setter accepts any int, including
		/// 0 and negative numbers.
		/// </summary>
		[ColumnMap("INHOSTIMES", "E_PADRECORD_LEND", DbType.Int32, false, "住院次数", 4)]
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
		
		[ColumnMap("LENDDOCTORID", "E_PADRECORD_LEND", DbType.String, false, "", 0)]
		public string Lenddoctorid
		{
			get
			{
				return this.lenddoctorid;
			}
			set
			{
				if (this.lenddoctorid != value)
				{
					this.lenddoctorid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("LENDOFFICEID", "E_PADRECORD_LEND", DbType.String, true, "", 0)]
		public string Lendofficeid
		{
			get
			{
				return this.lendofficeid;
			}
			set
			{
				if (this.lendofficeid != value)
				{
					this.lendofficeid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Lendtime follows the same lifted comparison as Applytime; for example, assigning null
		/// after a time was set counts as a change.
		/// </summary>
		[ColumnMap("LENDTIME", "E_PADRECORD_LEND", DbType.DateTime, true, "", 10)]
		public DateTime? Lendtime
		{
			get
			{
				return this.lendtime;
			}
			set
			{
				if (this.lendtime != value)
				{
					this.lendtime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORID", "E_PADRECORD_LEND", DbType.String, true, "", 0)]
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
		
		public DateTime OutHosTime
		{
			get
			{
				return this.outHosTime;
			}
			set
			{
				if (this.outHosTime != value)
				{
					this.outHosTime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Overtime behaves the same way: it starts as null, and any move between null and a value,
		/// or between two different instants, is tracked.
		/// </summary>
		[ColumnMap("OVERTIME", "E_PADRECORD_LEND", DbType.DateTime, true, "", 10)]
		public DateTime? Overtime
		{
			get
			{
				return this.overtime;
			}
			set
			{
				if (this.overtime != value)
				{
					this.overtime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Patientname
		{
			get
			{
				return this.patientname;
			}
			set
			{
				if (this.patientname != value)
				{
					this.patientname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("REMARK", "E_PADRECORD_LEND", DbType.String, true, "备注", 50)]
		public string Remark
		{
			get
			{
				return this.remark;
			}
			set
			{
				if (this.remark != value)
				{
					this.remark = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Sex is a free string; the setter stores whatever text it is given without checking it.
		/// </summary>
		public string Sex
		{
			get
			{
				return this.sex;
			}
			set
			{
				if (this.sex != value)
				{
					this.sex = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// State is an int with no range check. StateType is a separate, unmapped string, and the
		/// setters keep no link between the two.
		/// </summary>
		[ColumnMap("STATE", "E_PADRECORD_LEND", DbType.Int32, false, "", 4)]
		public int State
		{
			get
			{
				return this.state;
			}
			set
			{
				if (this.state != value)
				{
					this.state = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string StateType
		{
			get
			{
				return this.stateType;
			}
			set
			{
				if (this.stateType != value)
				{
					this.stateType = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Username
		{
			get
			{
				return this.username;
			}
			set
			{
				if (this.username != value)
				{
					this.username = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
