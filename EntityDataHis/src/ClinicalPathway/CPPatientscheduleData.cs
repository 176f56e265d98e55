/*
 * Holds one row of the CP_PATIENTSCHEDULE table as a typed object and tracks whether it has been
 * edited. Each public property wraps a protected field and carries a ColumnMap attribute naming
 * its column, the table, a DbType, a flag, a caption and a size, while TableMap on the class names
 * PATIENTSCHEDULEID as the key. Every setter follows one rule: it stores a value only when it
 * differs, and moves EditState from UnChanged to Modified only when the inherited _isInitalize
 * flag is false, so values loaded during initialization leave the row unchanged.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.ClinicalPathway
{
    /// <summary>
    /// Row of CP_PATIENTSCHEDULE, keyed by PATIENTSCHEDULEID.
    /// </summary>
    [TableMap("CP_PATIENTSCHEDULE", "PATIENTSCHEDULEID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class CPPatientscheduleData : EntityBase
	{
		/// <summary>
		/// Defaults before any load: string columns start as null, int columns as 0 and DateTime
		/// columns as DateTime.MinValue, so an unset time reads as MinValue rather than as a
		/// missing value.
		/// </summary>
		protected string datedescription = null;
		protected int dateofadmissioncount = 0;
		protected int endday = 0;
		protected DateTime endtime = DateTime.MinValue;
		protected DateTime firstendtime = DateTime.MinValue;
		protected DateTime firststarttime = DateTime.MinValue;
		protected DateTime operatime = DateTime.MinValue;
		protected string operationuser = null;
		/// <summary>
		/// Only the key field starts as string.Empty instead of null, so an entity built with the
		/// parameterless constructor has an empty key, not a null one.
		/// </summary>
		protected string patientscheduleid = string.Empty;
		protected string patientsclinicalid = null;
		protected int startday = 0;
		protected DateTime starttime = DateTime.MinValue;
		protected string unittext = null;
		
		public CPPatientscheduleData()
		{
			
		}
		
		/// <summary>
		/// Adds no checks of its own; the result is whatever EntityBase.Validate returns.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name rather than any field values, so logging or displaying the entity
		/// shows only CP_PATIENTSCHEDULE.
		/// </summary>
		public override string ToString()
		{
			return "CP_PATIENTSCHEDULE";
		}
		
		/// <summary>
		/// In this class the fourth ColumnMap argument is true for the string columns other than
		/// the key, and false for the key and for every int and DateTime column.
		/// </summary>
		[ColumnMap("DATEDESCRIPTION", "CP_PATIENTSCHEDULE", DbType.String, true, "", 0)]
		public string Datedescription
		{
			get
			{
				return this.datedescription;
			}
			set
			{
				// String != in C# compares contents, so assigning an equal string does nothing;
				// null and the empty string count as different, so replacing null with an empty
				// string does mark the row.
				if (this.datedescription != value)
				{
					this.datedescription = value;
					// Example: on a loaded row where _isInitalize is false and EditState is
					// UnChanged, changing the value from "A" to "B" sets Modified, and a later
					// change keeps Modified; any state other than UnChanged is left as it is, and
					// while _isInitalize is true the value is stored but the state is not touched.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DATEOFADMISSIONCOUNT", "CP_PATIENTSCHEDULE", DbType.Int32, false, "", 4)]
		public int Dateofadmissioncount
		{
			get
			{
				return this.dateofadmissioncount;
			}
			set
			{
				if (this.dateofadmissioncount != value)
				{
					this.dateofadmissioncount = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ENDDAY", "CP_PATIENTSCHEDULE", DbType.Int32, false, "", 4)]
		public int Endday
		{
			get
			{
				return this.endday;
			}
			set
			{
				if (this.endday != value)
				{
					this.endday = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ENDTIME", "CP_PATIENTSCHEDULE", DbType.DateTime, false, "结束时间", 10)]
		public DateTime Endtime
		{
			get
			{
				return this.endtime;
			}
			set
			{
				// DateTime != compares ticks only, so two values with the same ticks but a
				// different Kind are treated as equal and do not mark the row.
				if (this.endtime != value)
				{
					this.endtime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("FIRSTENDTIME", "CP_PATIENTSCHEDULE", DbType.DateTime, false, "", 10)]
		public DateTime Firstendtime
		{
			get
			{
				return this.firstendtime;
			}
			set
			{
				if (this.firstendtime != value)
				{
					this.firstendtime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("FIRSTSTARTTIME", "CP_PATIENTSCHEDULE", DbType.DateTime, false, "", 10)]
		public DateTime Firststarttime
		{
			get
			{
				return this.firststarttime;
			}
			set
			{
				if (this.firststarttime != value)
				{
					this.firststarttime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATIME", "CP_PATIENTSCHEDULE", DbType.DateTime, false, "", 10)]
		public DateTime Operatime
		{
			get
			{
				return this.operatime;
			}
			set
			{
				if (this.operatime != value)
				{
					this.operatime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATIONUSER", "CP_PATIENTSCHEDULE", DbType.String, true, "", 50)]
		public string Operationuser
		{
			get
			{
				return this.operationuser;
			}
			set
			{
				if (this.operationuser != value)
				{
					this.operationuser = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PATIENTSCHEDULEID", "CP_PATIENTSCHEDULE", DbType.String, false, "", 30)]
		public string Patientscheduleid
		{
			get
			{
				return this.patientscheduleid;
			}
			set
			{
				// Changing the key of a loaded row goes through the same path and marks it
				// Modified like any other column.
				if (this.patientscheduleid != value)
				{
					this.patientscheduleid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PATIENTSCLINICALID", "CP_PATIENTSCHEDULE", DbType.String, true, "", 30)]
		public string Patientsclinicalid
		{
			get
			{
				return this.patientsclinicalid;
			}
			set
			{
				if (this.patientsclinicalid != value)
				{
					this.patientsclinicalid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STARTDAY", "CP_PATIENTSCHEDULE", DbType.Int32, false, "", 4)]
		public int Startday
		{
			get
			{
				return this.startday;
			}
			set
			{
				if (this.startday != value)
				{
					this.startday = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STARTTIME", "CP_PATIENTSCHEDULE", DbType.DateTime, false, "开始时间", 10)]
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
		
		[ColumnMap("UNITTEXT", "CP_PATIENTSCHEDULE", DbType.String, true, "", 0)]
		public string Unittext
		{
			get
			{
				return this.unittext;
			}
			set
			{
				if (this.unittext != value)
				{
					this.unittext = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
