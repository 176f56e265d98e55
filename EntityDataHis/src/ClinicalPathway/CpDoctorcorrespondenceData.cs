/*
 * Maps one row of the CP_DOCTORCORRESPONDENCE table, keyed on CORRESPONDENCEID, to an object with
 * seventeen column properties, each tagged with a ColumnMapAttribute giving the column name,
 * DbType and length. Every setter follows one pattern: it stores the value only when it differs.
 * Then, unless the object is still being initialised, it moves an UnChanged EditState to Modified,
 * so the state kept by EntityBase shows whether the row has been edited. Validate adds no checks
 * of its own and defers to the base class.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;

namespace EntityData.His.ClinicalPathway
{
	/// <summary>
	/// 实体类
	/// </summary>
	[TableMapAttribute("CP_DOCTORCORRESPONDENCE","CORRESPONDENCEID")]
	[Serializable]
	public class CPDoctorcorrespondenceData : EntityBase
	{
		#region 构造&析构
		/// <summary>
		/// 构造函数
		/// </summary>
		public CPDoctorcorrespondenceData()
		{
			
		}
		#endregion

		#region 成员
		/// <summary>
		/// Fields whose column mapping passes false as the fourth attribute argument start as
		/// String.Empty, or 0 for the schedule id, while those passing true start as null, so the
		/// optional columns of a new object read back as null rather than empty text.
		/// </summary>
		protected string clinicalpathid = System.String.Empty;
		protected string correspondenceid = System.String.Empty;
		protected string dicid = System.String.Empty;
		protected string dose = null;
		protected string execcofficeid = null;
		protected string expention = null;
		protected string freqid = null;
		protected string medordgroup = System.String.Empty;
		protected string medordid = null;
		protected string medordtype = System.String.Empty;
		protected string officename = null;
		protected string pathformdoctorid = System.String.Empty;
		protected Int32 pathscheduleid = 0;
		protected string remark = null;
		protected string unit = null;
		protected decimal? unitprice = null;
		protected string usageid = null;

        #endregion

		#region properties
		[ColumnMapAttribute("CLINICALPATHID","CP_DOCTORCORRESPONDENCE", DbType.String,false,"",30)]
		public string Clinicalpathid
		{
			set
			{
				// String != compares by value, so assigning the same text again, for example "P1"
				// over "P1", neither writes the field nor touches EditState.
				if(clinicalpathid != value)
				{
					clinicalpathid = value;
					// Only an UnChanged object is promoted, so an object in any other state keeps
					// it, and while _isInitalize is set the assignment changes the field but
					// leaves the state alone.
					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
			get
			{
				return this.clinicalpathid;
			}
		}
		/// <summary>
		/// CORRESPONDENCEID is the key column named in the TableMapAttribute, yet its setter tracks
		/// changes exactly like every other column.
		/// </summary>
		[ColumnMapAttribute("CORRESPONDENCEID","CP_DOCTORCORRESPONDENCE", DbType.String,false,"",30)]
		public string Correspondenceid
		{
			set
			{
				if(correspondenceid != value)
				{
					correspondenceid = value;
					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
			get
			{
				return this.correspondenceid;
			}
		}
		[ColumnMapAttribute("DICID","CP_DOCTORCORRESPONDENCE", DbType.String,false,"",30)]
		public string Dicid
		{
			set
			{
				if(dicid != value)
				{
					dicid = value;
					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
			get
			{
				return this.dicid;
			}
		}
		[ColumnMapAttribute("DOSE","CP_DOCTORCORRESPONDENCE", DbType.String,true,"",30)]
		public string Dose
		{
			set
			{
				if(dose != value)
				{
					dose = value;
					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
			get
			{
				return this.dose;
			}
		}
		[ColumnMapAttribute("EXECCOFFICEID","CP_DOCTORCORRESPONDENCE", DbType.String,true,"",30)]
		public string Execcofficeid
		{
			set
			{
				if(execcofficeid != value)
				{
					execcofficeid = value;
					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
			get
			{
				return this.execcofficeid;
			}
		}
		[ColumnMapAttribute("EXPENTION","CP_DOCTORCORRESPONDENCE", DbType.String,true,"",30)]
		public string Expention
		{
			set
			{
				if(expention != value)
				{
					expention = value;
					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
			get
			{
				return this.expention;
			}
		}
		[ColumnMapAttribute("FREQID","CP_DOCTORCORRESPONDENCE", DbType.String,true,"",30)]
		public string Freqid
		{
			set
			{
				if(freqid != value)
				{
					freqid = value;
					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
			get
			{
				return this.freqid;
			}
		}
		/// <summary>
		/// MEDORDGROUP allows up to 200 characters, the longest of the mapped string columns, and
		/// starts as String.Empty rather than null.
		/// </summary>
		[ColumnMapAttribute("MEDORDGROUP","CP_DOCTORCORRESPONDENCE", DbType.String,false,"",200)]
		public string Medordgroup
		{
			set
			{
				if(medordgroup != value)
				{
					medordgroup = value;
					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
			get
			{
				return this.medordgroup;
			}
		}
		[ColumnMapAttribute("MEDORDID","CP_DOCTORCORRESPONDENCE", DbType.String,true,"",30)]
		public string Medordid
		{
			set
			{
				if(medordid != value)
				{
					medordid = value;
					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
			get
			{
				return this.medordid;
			}
		}
		[ColumnMapAttribute("MEDORDTYPE","CP_DOCTORCORRESPONDENCE", DbType.String,false,"",20)]
		public string Medordtype
		{
			set
			{
				if(medordtype != value)
				{
					medordtype = value;
					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
			get
			{
				return this.medordtype;
			}
		}
		[ColumnMapAttribute("OFFICENAME","CP_DOCTORCORRESPONDENCE", DbType.String,true,"",30)]
		public string Officename
		{
			set
			{
				if(officename != value)
				{
					officename = value;
					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
			get
			{
				return this.officename;
			}
		}
		[ColumnMapAttribute("PATHFORMDOCTORID","CP_DOCTORCORRESPONDENCE", DbType.String,false,"",30)]
		public string Pathformdoctorid
		{
			set
			{
				if(pathformdoctorid != value)
				{
					pathformdoctorid = value;
					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
			get
			{
				return this.pathformdoctorid;
			}
		}
		/// <summary>
		/// This is the only Int32 column, and it starts at 0, so setting 0 on a fresh object counts
		/// as no change and leaves EditState as it is.
		/// </summary>
		[ColumnMapAttribute("PATHSCHEDULEID","CP_DOCTORCORRESPONDENCE", DbType.Int32,false,"",4)]
		public Int32 Pathscheduleid
		{
			set
			{
				if(pathscheduleid != value)
				{
					pathscheduleid = value;
					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
			get
			{
				return this.pathscheduleid;
			}
		}
		[ColumnMapAttribute("REMARK","CP_DOCTORCORRESPONDENCE", DbType.String,true,"",100)]
		public string Remark
		{
			set
			{
				if(remark != value)
				{
					remark = value;
					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
			get
			{
				return this.remark;
			}
		}
		[ColumnMapAttribute("UNIT","CP_DOCTORCORRESPONDENCE", DbType.String,true,"",30)]
		public string Unit
		{
			set
			{
				if(unit != value)
				{
					unit = value;
					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
			get
			{
				return this.unit;
			}
		}
		[ColumnMapAttribute("UNITPRICE","CP_DOCTORCORRESPONDENCE", DbType.Decimal,true,"",18)]
		public decimal? Unitprice
		{
			set
			{
				// Nullable decimals compare with lifted !=, so null and 0m count as different:
				// setting 0m on a fresh object stores it and marks an UnChanged object Modified,
				// while setting null over null does nothing.
				if(unitprice != value)
				{
					unitprice = value;
					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
			get
			{
				return this.unitprice;
			}
		}
		[ColumnMapAttribute("USAGEID","CP_DOCTORCORRESPONDENCE", DbType.String,true,"",30)]
		public string Usageid
		{
			set
			{
				if(usageid != value)
				{
					usageid = value;
					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
			get
			{
				return this.usageid;
			}
		}
		#endregion
		#region ToString()
		/// <summary>
		/// Returns the mapped table name and no field values, so every instance prints the same
		/// text.
		/// </summary>
		public override string ToString()
		{
			return "CP_DOCTORCORRESPONDENCE";
		}
		#endregion
		#region Validate()
		/// <summary>
		/// No column-specific rules are checked here; the result is true only when the base-class
		/// validation passes, and extra checks can be chained with &amp;&amp; before the return.
		/// </summary>
		public override bool Validate()
		{
			bool result = true;
			result = result && base.Validate();
			return result;
		}
		#endregion
	}
}
