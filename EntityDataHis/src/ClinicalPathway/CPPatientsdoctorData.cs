/*
 * Holds one CP_PATIENTSDOCTOR row as an entity, with PATIENTSDOCTORID as the TableMap key and each
 * mapped property tied to a column by ColumnMap. Every mapped setter follows one pattern: a value
 * equal to the stored one is ignored. Otherwise it is stored, and when _isInitalize is clear and
 * EditState is UnChanged, EditState becomes Modified. ToString returns the table name and Validate
 * adds nothing to the base check, while SpellNo sits outside that pattern as a plain property.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;


namespace EntityData.His.ClinicalPathway
{
	/// <summary>
	/// CP_PATIENTSDOCTORData 的摘要说明。
	/// </summary>
	[Serializable]
	[TableMap("CP_PATIENTSDOCTOR", new string[]{"PATIENTSDOCTORID"})]
	public class CPPatientsdoctorData : EntityBase
	{
		// The fields that start as null are exactly those whose fourth ColumnMap argument is true;
		// those starting as an empty string or 0 carry false, so a new column following this
		// layout pairs them the same way.
		protected string dose=null;
		protected string expention=null;
		protected string freqid=null;
		// A plain int rather than int?, so it can never hold null and starts at 0; its column is
		// declared DbType.Int32.
		protected int isgenerate=0;
		protected string medordgroup= string.Empty;
		protected string medordid=null;
		protected string medordtype= string.Empty;
		protected string officeid=null;
		protected string officename=null;
		protected string patientsclinicalid= string.Empty;
		protected string patientsdoctorid= string.Empty;
		protected string patientsformcontentsid= string.Empty;
		protected string remark=null;
		protected string unit=null;
		// Nullable decimal, the only field here that is neither a string nor a plain value type.
		protected decimal? unitprice=null;
		protected string usageid=null;
	
		public CPPatientsdoctorData()
		{ }

		// Adds no checks of its own; any rules come from EntityBase.Validate.
		public override bool Validate()
		{
			return base.Validate();
		}

		// Returns the mapped table name, not field values, so every instance prints the same text.
		public override string ToString()
		{
			return "CP_PATIENTSDOCTOR";
		}

		#region 公共属性

		[ColumnMap("DOSE", "CP_PATIENTSDOCTOR", DbType.String, true, "", 30)]
		public string Dose
		{
			set
			{
				if (dose != value)
				{
					dose = value;

					// The UnChanged test makes this one-way: an entity in any other state keeps
					// that state, and once it is Modified further edits change nothing; while
					// _isInitalize is set, assignments fill fields without marking.
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
				
			}
			get
			{
				return dose;
			}
		}
		[ColumnMap("EXPENTION", "CP_PATIENTSDOCTOR", DbType.String, true, "", 30)]
		public string Expention
		{
			set
			{
				if (expention != value)
				{
					expention = value;

					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
				
			}
			get
			{
				return expention;
			}
		}
		[ColumnMap("FREQID", "CP_PATIENTSDOCTOR", DbType.String, true, "", 30)]
		public string Freqid
		{
			set
			{
				if (freqid != value)
				{
					freqid = value;

					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
				
			}
			get
			{
				return freqid;
			}
		}
		[ColumnMap("ISGENERATE", "CP_PATIENTSDOCTOR", DbType.Int32, false, "", 4)]
		public int Isgenerate
		{
			set
			{
				// Int comparison: setting 0 on a new entity equals the default and records no
				// edit.
				if (isgenerate != value)
				{
					isgenerate = value;

					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
				
			}
			get
			{
				return isgenerate;
			}
		}
		[ColumnMap("MEDORDGROUP", "CP_PATIENTSDOCTOR", DbType.String, false, "", 200)]
		public string Medordgroup
		{
			set
			{
				if (medordgroup != value)
				{
					medordgroup = value;

					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
				
			}
			get
			{
				return medordgroup;
			}
		}
		[ColumnMap("MEDORDID", "CP_PATIENTSDOCTOR", DbType.String, true, "", 30)]
		public string Medordid
		{
			set
			{
				if (medordid != value)
				{
					medordid = value;

					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
				
			}
			get
			{
				return medordid;
			}
		}
		[ColumnMap("MEDORDTYPE", "CP_PATIENTSDOCTOR", DbType.String, false, "", 20)]
		public string Medordtype
		{
			set
			{
				if (medordtype != value)
				{
					medordtype = value;

					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
				
			}
			get
			{
				return medordtype;
			}
		}
		[ColumnMap("OFFICEID", "CP_PATIENTSDOCTOR", DbType.String, true, "", 30)]
		public string Officeid
		{
			set
			{
				if (officeid != value)
				{
					officeid = value;

					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
				
			}
			get
			{
				return officeid;
			}
		}
		[ColumnMap("OFFICENAME", "CP_PATIENTSDOCTOR", DbType.String, true, "", 30)]
		public string Officename
		{
			set
			{
				if (officename != value)
				{
					officename = value;

					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
				
			}
			get
			{
				return officename;
			}
		}
		[ColumnMap("PATIENTSCLINICALID", "CP_PATIENTSDOCTOR", DbType.String, false, "", 30)]
		public string Patientsclinicalid
		{
			set
			{
				if (patientsclinicalid != value)
				{
					patientsclinicalid = value;

					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
				
			}
			get
			{
				return patientsclinicalid;
			}
		}
		[ColumnMap("PATIENTSDOCTORID", "CP_PATIENTSDOCTOR", DbType.String, false, "", 30)]
		public string Patientsdoctorid
		{
			set
			{
				if (patientsdoctorid != value)
				{
					// This is the key column named in TableMap, yet its setter follows the same
					// pattern, so changing it on an UnChanged entity marks Modified like any other
					// column.
					patientsdoctorid = value;

					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
				
			}
			get
			{
				return patientsdoctorid;
			}
		}
		[ColumnMap("PATIENTSFORMCONTENTSID", "CP_PATIENTSDOCTOR", DbType.String, false, "", 30)]
		public string Patientsformcontentsid
		{
			set
			{
				if (patientsformcontentsid != value)
				{
					patientsformcontentsid = value;

					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
				
			}
			get
			{
				return patientsformcontentsid;
			}
		}
		[ColumnMap("REMARK", "CP_PATIENTSDOCTOR", DbType.String, true, "", 100)]
		public string Remark
		{
			set
			{
				if (remark != value)
				{
					remark = value;

					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
				
			}
			get
			{
				return remark;
			}
		}
		[ColumnMap("UNIT", "CP_PATIENTSDOCTOR", DbType.String, true, "", 30)]
		public string Unit
		{
			set
			{
				if (unit != value)
				{
					unit = value;

					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
				
			}
			get
			{
				return unit;
			}
		}
		[ColumnMap("UNITPRICE", "CP_PATIENTSDOCTOR", DbType.Decimal, true, "", 18)]
		public decimal? Unitprice
		{
			set
			{
				// Lifted decimal? comparison: null against null is equal and null against a number
				// differs. Decimal equality ignores scale, so assigning 12.50 while 12.5 is held
				// counts as equal; the new scale is not stored and nothing is marked.
				if (unitprice != value)
				{
					unitprice = value;

					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
				
			}
			get
			{
				return unitprice;
			}
		}
		[ColumnMap("USAGEID", "CP_PATIENTSDOCTOR", DbType.String, true, "", 30)]
		public string Usageid
		{
			set
			{
				if (usageid != value)
				{
					usageid = value;

					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
				
			}
			get
			{
				return usageid;
			}
		}

		// Backing field for SpellNo, which has no ColumnMap attribute.
		private string spellNo;
		// Has no ColumnMap attribute, and its setter skips the EditState logic, so changing it
		// never marks the entity Modified.
		public string SpellNo
		{
			get{ return spellNo;}
			set{ spellNo=value;}
		}
		#endregion
	}
}
