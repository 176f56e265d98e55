/*
 * Holds one requisition row in 49 protected fields, each exposed by a ColumnMap-tagged property,
 * with ID as the single key named in TableMap. Every setter compares the new value with the stored
 * one and stores it only when it differs. It then switches EditState from UnChanged to Modified
 * unless _isInitalize is true. The fields fall into groups by prefix (charge, execute, print,
 * receive, requisition and sampling), each with its own DateTime, plus patient details and two
 * decimal amounts. DateTime fields start at DateTime.MinValue, decimals at 0, the ID at
 * string.Empty and the other strings at null.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Common
{
    /// <summary>
    /// Row of HIS_REQUISITION, keyed by ID.
    /// </summary>
    [TableMap("HIS_REQUISITION", "ID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class HISRequisitionData : EntityBase
	{
		/// <summary>
		/// Blood groups are held as strings, and the setter compares exact text, so differences in
		/// casing or spacing count as changes.
		/// </summary>
		protected string bloodtype_abo = null;
		protected string bloodtype_rh = null;
		/// <summary>
		/// Decimal fields start at 0, so a fresh entity reports a charge of 0, and a charge never
		/// set cannot be told apart from one set to 0.
		/// </summary>
		protected decimal charge = 0;
		protected string charge_item_id = null;
		protected string charge_item_id_lis = null;
		protected string charge_item_state = null;
		protected string charge_name = null;
		/// <summary>
		/// Charge_num follows the same decimal rules as charge: it starts at 0 and compares by
		/// value, not by scale.
		/// </summary>
		protected decimal charge_num = 0;
		protected string charge_person = null;
		protected string charge_state = null;
		/// <summary>
		/// Each of the six stage times starts at DateTime.MinValue, equal to default(DateTime),
		/// until a value is assigned.
		/// </summary>
		protected DateTime charge_time = DateTime.MinValue;
		protected string charge_type = null;
		protected string clinical_diagnoses = null;
		protected string especial_condition = null;
		protected string execute_dept = null;
		protected string execute_person = null;
		protected DateTime execute_time = DateTime.MinValue;
		protected string his_id = null;
		/// <summary>
		/// The key starts as string.Empty, unlike every other string field here, which starts as
		/// null.
		/// </summary>
		protected string id = string.Empty;
		protected string infection = null;
		protected string inpatient_id = null;
		protected string inspected_info = null;
		protected string medical_record = null;
		protected string outpatient_id = null;
		protected string patient_age = null;
		protected string patient_bed = null;
		protected string patient_dept = null;
		protected string patient_name = null;
		protected string patient_nation = null;
		protected string patient_sex = null;
		protected string patient_type = null;
		protected string patient_ward = null;
		protected string print_dept = null;
		protected string print_person = null;
		/// <summary>
		/// Print, receive and requisition each have a dept, a person and a time field; all of them
		/// are independent, and none is filled from another.
		/// </summary>
		protected DateTime print_time = DateTime.MinValue;
		protected string receive_dept = null;
		protected string receive_person = null;
		protected DateTime receive_time = DateTime.MinValue;
		protected string remark = null;
		protected string requisition_dept = null;
		protected string requisition_id = null;
		protected string requisition_person = null;
		protected string requisition_state = null;
		protected DateTime requisition_time = DateTime.MinValue;
		protected string sample_class = null;
		protected string sampling_dept = null;
		protected string sampling_person = null;
		protected string sampling_position = null;
		protected DateTime sampling_time = DateTime.MinValue;
		
		public HISRequisitionData()
		{
			
		}
		
		/// <summary>
		/// Defers wholly to the base validation; no requisition-specific rule is added.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name, so every instance prints the same text whatever its field
		/// values.
		/// </summary>
		public override string ToString()
		{
			return "HIS_REQUISITION";
		}
		
		/// <summary>
		/// The fourth ColumnMap argument is true for every string column in this class except ID.
		/// It is false for ID, the six DateTime columns and the two decimals.
		/// </summary>
		[ColumnMap("BLOODTYPE_ABO", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Bloodtype_abo
		{
			get
			{
				return this.bloodtype_abo;
			}
			set
			{
				// Ordinal string comparison treats null and "" as different. Assigning "" to a
				// fresh entity's null field is therefore a change, and marks the row Modified when
				// EditState is UnChanged and _isInitalize is false.
				if (this.bloodtype_abo != value)
				{
					this.bloodtype_abo = value;
					// Only the UnChanged-to-Modified step is taken. While _isInitalize is true, or
					// once EditState holds any other state, the field changes but EditState does
					// not.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("BLOODTYPE_RH", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Bloodtype_rh
		{
			get
			{
				return this.bloodtype_rh;
			}
			set
			{
				if (this.bloodtype_rh != value)
				{
					this.bloodtype_rh = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Decimal columns use 18 as the last ColumnMap argument, DateTime columns use 10, ID uses
		/// 20 and Remark 50; all other columns pass 0.
		/// </summary>
		[ColumnMap("CHARGE", "HIS_REQUISITION", DbType.Decimal, false, "", 18)]
		public decimal Charge
		{
			get
			{
				return this.charge;
			}
			set
			{
				// Decimal equality ignores trailing zeros. With 1.5 stored, assigning 1.50
				// compares equal, so neither the stored scale nor EditState changes.
				if (this.charge != value)
				{
					this.charge = value;
					// Charge is a value type, so this path never sees null; only a different
					// number reaches this state check.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHARGE_ITEM_ID", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Charge_item_id
		{
			get
			{
				return this.charge_item_id;
			}
			set
			{
				if (this.charge_item_id != value)
				{
					this.charge_item_id = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Charge_item_id_lis sits beside Charge_item_id as a second, separate item id. The two
		/// setters are independent, so changing one never updates the other.
		/// </summary>
		[ColumnMap("CHARGE_ITEM_ID_LIS", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Charge_item_id_lis
		{
			get
			{
				return this.charge_item_id_lis;
			}
			set
			{
				if (this.charge_item_id_lis != value)
				{
					this.charge_item_id_lis = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHARGE_ITEM_STATE", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Charge_item_state
		{
			get
			{
				return this.charge_item_state;
			}
			set
			{
				if (this.charge_item_state != value)
				{
					this.charge_item_state = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHARGE_NAME", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Charge_name
		{
			get
			{
				return this.charge_name;
			}
			set
			{
				if (this.charge_name != value)
				{
					this.charge_name = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Same decimal rule as Charge: values that differ only in trailing zeros, such as 2 and
		/// 2.00, are not a change.
		/// </summary>
		[ColumnMap("CHARGE_NUM", "HIS_REQUISITION", DbType.Decimal, false, "", 18)]
		public decimal Charge_num
		{
			get
			{
				return this.charge_num;
			}
			set
			{
				if (this.charge_num != value)
				{
					this.charge_num = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHARGE_PERSON", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Charge_person
		{
			get
			{
				return this.charge_person;
			}
			set
			{
				if (this.charge_person != value)
				{
					this.charge_person = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHARGE_STATE", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Charge_state
		{
			get
			{
				return this.charge_state;
			}
			set
			{
				if (this.charge_state != value)
				{
					this.charge_state = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// First of six DateTime columns that all pass false and 10 in ColumnMap and share the
		/// MinValue starting value.
		/// </summary>
		[ColumnMap("CHARGE_TIME", "HIS_REQUISITION", DbType.DateTime, false, "", 10)]
		public DateTime Charge_time
		{
			get
			{
				return this.charge_time;
			}
			set
			{
				// DateTime != compares ticks and ignores Kind, so assigning the same tick count
				// with a different Kind counts as no change and is not stored.
				if (this.charge_time != value)
				{
					this.charge_time = value;
					// The field is written before this check runs. A change made while
					// _isInitalize is true is therefore kept in the field, but leaves EditState
					// untouched.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHARGE_TYPE", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Charge_type
		{
			get
			{
				return this.charge_type;
			}
			set
			{
				if (this.charge_type != value)
				{
					this.charge_type = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CLINICAL_DIAGNOSES", "HIS_REQUISITION", DbType.String, true, "", 0)]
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
		
		[ColumnMap("ESPECIAL_CONDITION", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Especial_condition
		{
			get
			{
				return this.especial_condition;
			}
			set
			{
				if (this.especial_condition != value)
				{
					this.especial_condition = value;
					// For example, with EditState UnChanged and _isInitalize false, setting
					// Especial_condition from null to "x" stores "x" and sets Modified. Setting it
					// to "x" again does nothing.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("EXECUTE_DEPT", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Execute_dept
		{
			get
			{
				return this.execute_dept;
			}
			set
			{
				if (this.execute_dept != value)
				{
					this.execute_dept = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("EXECUTE_PERSON", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Execute_person
		{
			get
			{
				return this.execute_person;
			}
			set
			{
				if (this.execute_person != value)
				{
					this.execute_person = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Execution time follows the same rules as Charge_time; setting it does not touch
		/// Execute_person or Execute_dept.
		/// </summary>
		[ColumnMap("EXECUTE_TIME", "HIS_REQUISITION", DbType.DateTime, false, "", 10)]
		public DateTime Execute_time
		{
			get
			{
				return this.execute_time;
			}
			set
			{
				if (this.execute_time != value)
				{
					this.execute_time = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// His_id is an ordinary column, not the key named in TableMap, which is ID.
		/// </summary>
		[ColumnMap("HIS_ID", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string His_id
		{
			get
			{
				return this.his_id;
			}
			set
			{
				if (this.his_id != value)
				{
					this.his_id = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The single key column, with false as the fourth argument and 20 as the last; it is the
		/// only column with 20. Its setter works like the others, so a new key on a loaded row
		/// simply marks the row Modified.
		/// </summary>
		[ColumnMap("ID", "HIS_REQUISITION", DbType.String, false, "", 20)]
		public string Id
		{
			get
			{
				return this.id;
			}
			set
			{
				// Because the key starts at string.Empty, assigning string.Empty again is not a
				// change, while assigning null is one.
				if (this.id != value)
				{
					this.id = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INFECTION", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Infection
		{
			get
			{
				return this.infection;
			}
			set
			{
				if (this.infection != value)
				{
					this.infection = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Inpatient_id and Outpatient_id are separate columns, and nothing in this class requires
		/// that only one of them be set.
		/// </summary>
		[ColumnMap("INPATIENT_ID", "HIS_REQUISITION", DbType.String, true, "", 0)]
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
		
		[ColumnMap("INSPECTED_INFO", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Inspected_info
		{
			get
			{
				return this.inspected_info;
			}
			set
			{
				if (this.inspected_info != value)
				{
					this.inspected_info = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MEDICAL_RECORD", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Medical_record
		{
			get
			{
				return this.medical_record;
			}
			set
			{
				if (this.medical_record != value)
				{
					this.medical_record = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OUTPATIENT_ID", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Outpatient_id
		{
			get
			{
				return this.outpatient_id;
			}
			set
			{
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
		
		/// <summary>
		/// Patient age is kept as text, as Age_input is on the sample entity, so values compare as
		/// strings.
		/// </summary>
		[ColumnMap("PATIENT_AGE", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Patient_age
		{
			get
			{
				return this.patient_age;
			}
			set
			{
				if (this.patient_age != value)
				{
					this.patient_age = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PATIENT_BED", "HIS_REQUISITION", DbType.String, true, "", 0)]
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
		
		[ColumnMap("PATIENT_DEPT", "HIS_REQUISITION", DbType.String, true, "", 0)]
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
		
		/// <summary>
		/// The patient columns (name, sex, type, bed, dept, ward) share names with those on the
		/// sample entity. Each class holds its own values, and nothing here keeps them in step.
		/// </summary>
		[ColumnMap("PATIENT_NAME", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Patient_name
		{
			get
			{
				return this.patient_name;
			}
			set
			{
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
		
		[ColumnMap("PATIENT_NATION", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Patient_nation
		{
			get
			{
				return this.patient_nation;
			}
			set
			{
				if (this.patient_nation != value)
				{
					this.patient_nation = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PATIENT_SEX", "HIS_REQUISITION", DbType.String, true, "", 0)]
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
		
		[ColumnMap("PATIENT_TYPE", "HIS_REQUISITION", DbType.String, true, "", 0)]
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
		
		[ColumnMap("PATIENT_WARD", "HIS_REQUISITION", DbType.String, true, "", 0)]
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
		
		[ColumnMap("PRINT_DEPT", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Print_dept
		{
			get
			{
				return this.print_dept;
			}
			set
			{
				if (this.print_dept != value)
				{
					this.print_dept = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PRINT_PERSON", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Print_person
		{
			get
			{
				return this.print_person;
			}
			set
			{
				if (this.print_person != value)
				{
					this.print_person = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Print_time starts at DateTime.MinValue like the other stage times and stays there until
		/// assigned.
		/// </summary>
		[ColumnMap("PRINT_TIME", "HIS_REQUISITION", DbType.DateTime, false, "", 10)]
		public DateTime Print_time
		{
			get
			{
				return this.print_time;
			}
			set
			{
				if (this.print_time != value)
				{
					this.print_time = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RECEIVE_DEPT", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Receive_dept
		{
			get
			{
				return this.receive_dept;
			}
			set
			{
				if (this.receive_dept != value)
				{
					this.receive_dept = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RECEIVE_PERSON", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Receive_person
		{
			get
			{
				return this.receive_person;
			}
			set
			{
				if (this.receive_person != value)
				{
					this.receive_person = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RECEIVE_TIME", "HIS_REQUISITION", DbType.DateTime, false, "", 10)]
		public DateTime Receive_time
		{
			get
			{
				return this.receive_time;
			}
			set
			{
				if (this.receive_time != value)
				{
					this.receive_time = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The only column with a non-empty fifth argument; its last argument, 50, is also unique
		/// in this class.
		/// </summary>
		[ColumnMap("REMARK", "HIS_REQUISITION", DbType.String, true, "备注", 50)]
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
		/// Requisition_dept, Receive_dept, Print_dept, Execute_dept and Sampling_dept are five
		/// distinct dept columns; this class never copies one into another.
		/// </summary>
		[ColumnMap("REQUISITION_DEPT", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Requisition_dept
		{
			get
			{
				return this.requisition_dept;
			}
			set
			{
				if (this.requisition_dept != value)
				{
					this.requisition_dept = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Requisition_id is an ordinary column, distinct from the Id key; the sample entity
		/// carries a column of the same name.
		/// </summary>
		[ColumnMap("REQUISITION_ID", "HIS_REQUISITION", DbType.String, true, "", 0)]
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
		
		[ColumnMap("REQUISITION_PERSON", "HIS_REQUISITION", DbType.String, true, "", 0)]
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
		
		/// <summary>
		/// State columns such as this one, Charge_state and Charge_item_state are strings, so any
		/// spelling counts as a distinct value.
		/// </summary>
		[ColumnMap("REQUISITION_STATE", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Requisition_state
		{
			get
			{
				return this.requisition_state;
			}
			set
			{
				if (this.requisition_state != value)
				{
					this.requisition_state = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Requisition_time is set independently of Requisition_state and Requisition_person; no
		/// setter here derives one field from another.
		/// </summary>
		[ColumnMap("REQUISITION_TIME", "HIS_REQUISITION", DbType.DateTime, false, "", 10)]
		public DateTime Requisition_time
		{
			get
			{
				return this.requisition_time;
			}
			set
			{
				if (this.requisition_time != value)
				{
					this.requisition_time = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Sample_class here and Sample_class_name on the sample entity are different columns, and
		/// nothing links them in this class.
		/// </summary>
		[ColumnMap("SAMPLE_CLASS", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Sample_class
		{
			get
			{
				return this.sample_class;
			}
			set
			{
				if (this.sample_class != value)
				{
					this.sample_class = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SAMPLING_DEPT", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Sampling_dept
		{
			get
			{
				return this.sampling_dept;
			}
			set
			{
				if (this.sampling_dept != value)
				{
					this.sampling_dept = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SAMPLING_PERSON", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Sampling_person
		{
			get
			{
				return this.sampling_person;
			}
			set
			{
				if (this.sampling_person != value)
				{
					this.sampling_person = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SAMPLING_POSITION", "HIS_REQUISITION", DbType.String, true, "", 0)]
		public string Sampling_position
		{
			get
			{
				return this.sampling_position;
			}
			set
			{
				if (this.sampling_position != value)
				{
					this.sampling_position = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Last of the six stage times. A value never assigned stays at DateTime.MinValue, which
		/// the getter returns as is.
		/// </summary>
		[ColumnMap("SAMPLING_TIME", "HIS_REQUISITION", DbType.DateTime, false, "", 10)]
		public DateTime Sampling_time
		{
			get
			{
				return this.sampling_time;
			}
			set
			{
				// Writing MinValue back to an unset time compares equal, so clearing an untouched
				// time never marks the row Modified.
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
	}
}
