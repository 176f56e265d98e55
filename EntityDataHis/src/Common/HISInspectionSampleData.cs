/*
 * Holds one sample row keyed by the single INSPECTION_ID column, the same column name the result
 * entity uses as the first half of its key. Values live in protected fields behind properties.
 * Each setter stores a value only when it differs from the current one and, when _isInitalize is
 * false and EditState is UnChanged, switches EditState to Modified. The key starts as string.Empty
 * and the other strings as null. Check_time and Read_time are DateTime values starting at
 * DateTime.MinValue, while Sampling_time is held as a string.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Common
{
    /// <summary>
    /// Row of HIS_INSPECTION_SAMPLE, keyed by INSPECTION_ID.
    /// </summary>
    [TableMap("HIS_INSPECTION_SAMPLE", "INSPECTION_ID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class HISInspectionSampleData : EntityBase
	{
		/// <summary>
		/// Age is kept as free text, so the setter compares exact strings: "30" and "30 " are
		/// different values, and assigning the second marks the row Modified.
		/// </summary>
		protected string age_input = null;
		protected string check_person = null;
		/// <summary>
		/// Starts at DateTime.MinValue, which equals default(DateTime), so an entity whose time was
		/// never set cannot be told apart from one explicitly set to MinValue.
		/// </summary>
		protected DateTime check_time = DateTime.MinValue;
		protected string clinical_diagnoses = null;
		protected string inpatient_id = null;
		/// <summary>
		/// The single key field starts as string.Empty, while every other string field here starts
		/// as null.
		/// </summary>
		protected string inspection_id = string.Empty;
		protected string inspection_person = null;
		protected string inspection_state = null;
		protected string outpatient_id = null;
		protected string patient_bed = null;
		protected string patient_dept = null;
		protected string patient_name = null;
		protected string patient_sex = null;
		protected string patient_type = null;
		protected string patient_ward = null;
		protected string read_person = null;
		protected string read_state = null;
		protected DateTime read_time = DateTime.MinValue;
		protected string remark = null;
		protected string remark_name = null;
		protected string requisition_id = null;
		protected string requisition_person = null;
		protected string sample_class_name = null;
		/// <summary>
		/// Unlike the other time fields this one is a string, so its starting value is null rather
		/// than DateTime.MinValue.
		/// </summary>
		protected string sampling_time = null;
		protected string test_order_name = null;
		
		public HISInspectionSampleData()
		{
			
		}
		
		/// <summary>
		/// Returns the base validation result unchanged; the class adds no rule of its own.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Gives back the table name, the same for every instance, rather than any field value.
		/// </summary>
		public override string ToString()
		{
			return "HIS_INSPECTION_SAMPLE";
		}
		
		[ColumnMap("AGE_INPUT", "HIS_INSPECTION_SAMPLE", DbType.String, true, "", 0)]
		public string Age_input
		{
			get
			{
				return this.age_input;
			}
			set
			{
				// Assigns only on a real change, so writing the same text again leaves both the
				// field and EditState as they were.
				if (this.age_input != value)
				{
					this.age_input = value;
					// Only the UnChanged-to-Modified step is taken. With _isInitalize true, or
					// with EditState already in another state, nothing changes here, so repeated
					// edits leave Modified in place.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Check_person and Check_time are related only by name; setting one never touches the
		/// other.
		/// </summary>
		[ColumnMap("CHECK_PERSON", "HIS_INSPECTION_SAMPLE", DbType.String, true, "", 0)]
		public string Check_person
		{
			get
			{
				return this.check_person;
			}
			set
			{
				if (this.check_person != value)
				{
					this.check_person = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The fourth argument is false here, as on Read_time and on the key, and the last argument
		/// is 10. The other columns pass true and 0, apart from the key (false) and Remark (50).
		/// </summary>
		[ColumnMap("CHECK_TIME", "HIS_INSPECTION_SAMPLE", DbType.DateTime, false, "", 10)]
		public DateTime Check_time
		{
			get
			{
				return this.check_time;
			}
			set
			{
				// DateTime != compares ticks only. A value that differs from the stored one only
				// in Kind, Local versus Utc at the same tick count, is therefore not a change and
				// is not stored.
				if (this.check_time != value)
				{
					this.check_time = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CLINICAL_DIAGNOSES", "HIS_INSPECTION_SAMPLE", DbType.String, true, "", 0)]
		public string Clinical_diagnoses
		{
			get
			{
				return this.clinical_diagnoses;
			}
			set
			{
				if (this.clinical_diagnoses != value)
				{
					this.clinical_diagnoses = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INPATIENT_ID", "HIS_INSPECTION_SAMPLE", DbType.String, true, "", 0)]
		public string Inpatient_id
		{
			get
			{
				return this.inpatient_id;
			}
			set
			{
				if (this.inpatient_id != value)
				{
					this.inpatient_id = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The only key column of this table. Its setter is no different from the others, so
		/// assigning a new key on a loaded row just marks the row Modified.
		/// </summary>
		[ColumnMap("INSPECTION_ID", "HIS_INSPECTION_SAMPLE", DbType.String, false, "", 0)]
		public string Inspection_id
		{
			get
			{
				return this.inspection_id;
			}
			set
			{
				if (this.inspection_id != value)
				{
					this.inspection_id = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INSPECTION_PERSON", "HIS_INSPECTION_SAMPLE", DbType.String, true, "", 0)]
		public string Inspection_person
		{
			get
			{
				return this.inspection_person;
			}
			set
			{
				if (this.inspection_person != value)
				{
					this.inspection_person = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INSPECTION_STATE", "HIS_INSPECTION_SAMPLE", DbType.String, true, "", 0)]
		public string Inspection_state
		{
			get
			{
				return this.inspection_state;
			}
			set
			{
				if (this.inspection_state != value)
				{
					this.inspection_state = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OUTPATIENT_ID", "HIS_INSPECTION_SAMPLE", DbType.String, true, "", 0)]
		public string Outpatient_id
		{
			get
			{
				return this.outpatient_id;
			}
			set
			{
				// Outpatient_id is mapped here, while the result entity's property of the same
				// name carries no ColumnMap.
				if (this.outpatient_id != value)
				{
					this.outpatient_id = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PATIENT_BED", "HIS_INSPECTION_SAMPLE", DbType.String, true, "", 0)]
		public string Patient_bed
		{
			get
			{
				return this.patient_bed;
			}
			set
			{
				if (this.patient_bed != value)
				{
					this.patient_bed = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PATIENT_DEPT", "HIS_INSPECTION_SAMPLE", DbType.String, true, "", 0)]
		public string Patient_dept
		{
			get
			{
				return this.patient_dept;
			}
			set
			{
				if (this.patient_dept != value)
				{
					this.patient_dept = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PATIENT_NAME", "HIS_INSPECTION_SAMPLE", DbType.String, true, "", 0)]
		public string Patient_name
		{
			get
			{
				return this.patient_name;
			}
			set
			{
				// The same patient column names also appear on the requisition entity; nothing in
				// this class keeps the two in step.
				if (this.patient_name != value)
				{
					this.patient_name = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PATIENT_SEX", "HIS_INSPECTION_SAMPLE", DbType.String, true, "", 0)]
		public string Patient_sex
		{
			get
			{
				return this.patient_sex;
			}
			set
			{
				if (this.patient_sex != value)
				{
					this.patient_sex = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PATIENT_TYPE", "HIS_INSPECTION_SAMPLE", DbType.String, true, "", 0)]
		public string Patient_type
		{
			get
			{
				return this.patient_type;
			}
			set
			{
				if (this.patient_type != value)
				{
					this.patient_type = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PATIENT_WARD", "HIS_INSPECTION_SAMPLE", DbType.String, true, "", 0)]
		public string Patient_ward
		{
			get
			{
				return this.patient_ward;
			}
			set
			{
				if (this.patient_ward != value)
				{
					this.patient_ward = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("READ_PERSON", "HIS_INSPECTION_SAMPLE", DbType.String, true, "", 0)]
		public string Read_person
		{
			get
			{
				return this.read_person;
			}
			set
			{
				if (this.read_person != value)
				{
					this.read_person = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("READ_STATE", "HIS_INSPECTION_SAMPLE", DbType.String, true, "", 0)]
		public string Read_state
		{
			get
			{
				return this.read_state;
			}
			set
			{
				if (this.read_state != value)
				{
					this.read_state = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Read_time mirrors Check_time: it stays at DateTime.MinValue until set, and its ColumnMap
		/// passes false and 10.
		/// </summary>
		[ColumnMap("READ_TIME", "HIS_INSPECTION_SAMPLE", DbType.DateTime, false, "", 10)]
		public DateTime Read_time
		{
			get
			{
				return this.read_time;
			}
			set
			{
				if (this.read_time != value)
				{
					this.read_time = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The one column here whose ColumnMap has a non-empty fifth argument and 50 as its last
		/// argument.
		/// </summary>
		[ColumnMap("REMARK", "HIS_INSPECTION_SAMPLE", DbType.String, true, "备注", 50)]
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
		
		[ColumnMap("REMARK_NAME", "HIS_INSPECTION_SAMPLE", DbType.String, true, "", 0)]
		public string Remark_name
		{
			get
			{
				return this.remark_name;
			}
			set
			{
				if (this.remark_name != value)
				{
					this.remark_name = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("REQUISITION_ID", "HIS_INSPECTION_SAMPLE", DbType.String, true, "", 0)]
		public string Requisition_id
		{
			get
			{
				return this.requisition_id;
			}
			set
			{
				if (this.requisition_id != value)
				{
					this.requisition_id = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("REQUISITION_PERSON", "HIS_INSPECTION_SAMPLE", DbType.String, true, "", 0)]
		public string Requisition_person
		{
			get
			{
				return this.requisition_person;
			}
			set
			{
				if (this.requisition_person != value)
				{
					this.requisition_person = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SAMPLE_CLASS_NAME", "HIS_INSPECTION_SAMPLE", DbType.String, true, "", 0)]
		public string Sample_class_name
		{
			get
			{
				return this.sample_class_name;
			}
			set
			{
				if (this.sample_class_name != value)
				{
					this.sample_class_name = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Held and compared as text, so two strings that differ only in spacing or leading zeros
		/// count as different values and mark the row Modified.
		/// </summary>
		[ColumnMap("SAMPLING_TIME", "HIS_INSPECTION_SAMPLE", DbType.DateTime, true, "", 0)]
		public string Sampling_time
		{
			get
			{
				return this.sampling_time;
			}
			set
			{
				if (this.sampling_time != value)
				{
					this.sampling_time = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Test_order_name is mapped in this class, unlike the property of the same name in the
		/// result entity.
		/// </summary>
		[ColumnMap("TEST_ORDER_NAME", "HIS_INSPECTION_SAMPLE", DbType.String, true, "", 0)]
		public string Test_order_name
		{
			get
			{
				return this.test_order_name;
			}
			set
			{
				if (this.test_order_name != value)
				{
					this.test_order_name = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
