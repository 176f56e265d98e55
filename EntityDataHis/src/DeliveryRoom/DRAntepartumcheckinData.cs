/*
 * Maps a row of DR_ANTEPARTUMCHECKIN, keyed by BIRTHREGISTRATION, to an EntityBase with
 * twenty-five properties, of which only eight carry a ColumnMap. The other seventeen, such as
 * PatientName, the money amounts and EnterHosDate, have no column mapping. Every setter, mapped or
 * not, uses the same rule: an equal value is ignored, and a new one is stored and turns an
 * UnChanged, non-initializing entity into Modified. Validate adds nothing to the base check, and
 * ToString returns the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.DeliveryRoom
{
    /// <summary>
    /// Row of DR_ANTEPARTUMCHECKIN, keyed by BIRTHREGISTRATION.
    /// </summary>
    [TableMap("DR_ANTEPARTUMCHECKIN", "BIRTHREGISTRATION")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class DRAntepartumcheckinData : EntityBase
	{
		protected string address = null;
		/// <summary>
		/// The money fields are non-nullable decimals starting at 0, so an unset amount cannot be
		/// told apart from a real zero.
		/// </summary>
		protected decimal advanceMoney = 0;
		protected int age = 0;
		protected decimal balanceMoney = 0;
		/// <summary>
		/// The key is the only string that starts empty instead of null.
		/// </summary>
		protected string birthregistration = string.Empty;
		protected string chargekind = null;
		protected int currentinhosmark = 0;
		protected string educationallevel = null;
		protected string employMent = null;
		protected DateTime enterHosDate = DateTime.MinValue;
		protected DateTime fetalChildbirthTime = DateTime.MinValue;
		protected string gestationalWeeks = null;
		protected DateTime gestationperiod = DateTime.MinValue;
		protected string inhosid = null;
		protected string invalidorigin = null;
		protected string linkMan = null;
		protected string office = null;
		protected string officebedID = null;
		protected string patientName = null;
		protected string recorder = null;
		protected DateTime recordingtime = DateTime.MinValue;
		protected string telephone = null;
		protected decimal totalconSumeMoney = 0;
		protected string userName = null;
		protected string workUnit = null;
		
		/// <summary>
		/// Leaves every field at its declared default: 0, DateTime.MinValue, null, or the empty
		/// key.
		/// </summary>
		public DRAntepartumcheckinData()
		{
			
		}
		
		/// <summary>
		/// Returns the base result unchanged; no field here, mapped or not, gets a check of its
		/// own.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name rather than any field value, so every instance shows
		/// DR_ANTEPARTUMCHECKIN wherever ToString is used.
		/// </summary>
		public override string ToString()
		{
			return "DR_ANTEPARTUMCHECKIN";
		}
		
		/// <summary>
		/// First of the unmapped properties: it has no ColumnMap, yet a new value on a loaded
		/// UnChanged entity still marks that entity Modified.
		/// </summary>
		public string Address
		{
			get
			{
				return this.address;
			}
			set
			{
				if (this.address != value)
				{
					this.address = value;
					// While _isInitalize is set, the new value is still stored; only the state
					// change is skipped.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public decimal AdvanceMoney
		{
			get
			{
				return this.advanceMoney;
			}
			set
			{
				// Decimal inequality compares numeric value, so replacing 100.0 with 100.00 is no
				// change, while 100 to 99.5 marks the entity Modified.
				if (this.advanceMoney != value)
				{
					this.advanceMoney = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// No range check happens here, so a negative or any other int is stored as given.
		/// </summary>
		public int Age
		{
			get
			{
				return this.age;
			}
			set
			{
				if (this.age != value)
				{
					this.age = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public decimal BalanceMoney
		{
			get
			{
				return this.balanceMoney;
			}
			set
			{
				if (this.balanceMoney != value)
				{
					this.balanceMoney = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// This is the TableMap key; its ColumnMap has false as the fourth argument and 20 as the
		/// size.
		/// </summary>
		[ColumnMap("BIRTHREGISTRATION", "DR_ANTEPARTUMCHECKIN", DbType.String, false, "分娩登记号", 20)]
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
		
		public string Chargekind
		{
			get
			{
				return this.chargekind;
			}
			set
			{
				if (this.chargekind != value)
				{
					this.chargekind = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// An Int32 column starting at 0, so setting 0 on a fresh instance changes nothing.
		/// </summary>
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
		
		public string EmployMent
		{
			get
			{
				return this.employMent;
			}
			set
			{
				if (this.employMent != value)
				{
					this.employMent = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public DateTime EnterHosDate
		{
			get
			{
				return this.enterHosDate;
			}
			set
			{
				// EnterHosDate and FetalChildbirthTime are unmapped DateTime values starting at
				// MinValue. Because the comparison uses ticks, an equal instant with another Kind
				// is ignored.
				if (this.enterHosDate != value)
				{
					this.enterHosDate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public DateTime FetalChildbirthTime
		{
			get
			{
				return this.fetalChildbirthTime;
			}
			set
			{
				if (this.fetalChildbirthTime != value)
				{
					this.fetalChildbirthTime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string GestationalWeeks
		{
			get
			{
				return this.gestationalWeeks;
			}
			set
			{
				if (this.gestationalWeeks != value)
				{
					this.gestationalWeeks = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// GESTATIONPERIOD is a mapped DateTime while GestationalWeeks is an unmapped string.
		/// Neither is derived from the other here.
		/// </summary>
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
		
		/// <summary>
		/// Size 12, the same size that INHOSID has in T_PATIENTSTATUS_RECORD.
		/// </summary>
		[ColumnMap("INHOSID", "DR_ANTEPARTUMCHECKIN", DbType.String, true, "", 12)]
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
		
		public string LinkMan
		{
			get
			{
				return this.linkMan;
			}
			set
			{
				if (this.linkMan != value)
				{
					this.linkMan = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Office
		{
			get
			{
				return this.office;
			}
			set
			{
				if (this.office != value)
				{
					this.office = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Like Office and LinkMan, this is unmapped and null by default, so setting null on a
		/// fresh instance is no change.
		/// </summary>
		public string OfficebedID
		{
			get
			{
				return this.officebedID;
			}
			set
			{
				if (this.officebedID != value)
				{
					this.officebedID = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string PatientName
		{
			get
			{
				return this.patientName;
			}
			set
			{
				if (this.patientName != value)
				{
					this.patientName = value;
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
					// RECORDER is a mapped string, while its companion RECORDINGTIME is a
					// non-nullable DateTime.
					this.recorder = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Mapped and starting at DateTime.MinValue, so it holds MinValue until assigned.
		/// </summary>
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
		
		public string Telephone
		{
			get
			{
				return this.telephone;
			}
			set
			{
				if (this.telephone != value)
				{
					this.telephone = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// TotalconSumeMoney, AdvanceMoney and BalanceMoney are set independently; no code here
		/// keeps any sum or difference among them in step.
		/// </summary>
		public decimal TotalconSumeMoney
		{
			get
			{
				return this.totalconSumeMoney;
			}
			set
			{
				if (this.totalconSumeMoney != value)
				{
					this.totalconSumeMoney = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// UserName, PatientName and Recorder are separate fields, each set on its own.
		/// </summary>
		public string UserName
		{
			get
			{
				return this.userName;
			}
			set
			{
				if (this.userName != value)
				{
					this.userName = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string WorkUnit
		{
			get
			{
				return this.workUnit;
			}
			set
			{
				// Once any setter marks the entity Modified, none returns it to UnChanged, even
				// when the original value is put back.
				if (this.workUnit != value)
				{
					this.workUnit = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
