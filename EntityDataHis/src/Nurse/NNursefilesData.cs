/*
 * Represents one row of N_NURSEFILES as an attribute-mapped entity keyed by NURSEFILESID, with
 * twenty columns exposed as properties. Each setter writes its protected field only when the value
 * differs and, unless the inherited _isInitalize flag is set, turns an UnChanged entity into a
 * Modified one. A loader can therefore fill an instance under that flag without changing its
 * EditState, after which any real edit through a setter is reflected there.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Nurse
{
	/// <summary>
	/// TableMap names the key that matches the one ColumnMap below passing false as its fourth
	/// argument; all nineteen others pass true.
	/// </summary>
	[TableMap("N_NURSEFILES", "NURSEFILESID")]
	[Serializable]
	public class NNursefilesData : EntityBase
	{
		/// <summary>
		/// Numeric and date fields are nullable so a missing value stays null; string fields start
		/// null too, except the key.
		/// </summary>
		protected int? age = null;
		protected string contactadd = null;
		protected string contacttel = null;
		protected string degree = null;
		protected string graduateschool = null;
		protected DateTime? graduatetime = null;
		protected DateTime? hospitalworktime = null;
		protected string nowdegree = null;
		protected string nowgraduateschool = null;
		protected DateTime? nowgraduatetime = null;
		/// <summary>
		/// The key starts as an empty string, so a new instance never reports a null Nursefilesid.
		/// </summary>
		protected string nursefilesid = string.Empty;
		protected DateTime? operatordate = null;
		protected string operatorid = null;
		protected string personalrelation = null;
		protected DateTime? positiongaintime = null;
		protected string remark = null;
		protected string resume = null;
		protected string specialty = null;
		protected string userid = null;
		protected DateTime? worktime = null;
		
		public NNursefilesData()
		{
			
		}
		
		/// <summary>
		/// Nothing beyond the base validation runs; the return value is whatever
		/// EntityBase.Validate returns.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name, not a description of the row.
		/// </summary>
		public override string ToString()
		{
			return "N_NURSEFILES";
		}
		
		[ColumnMap("AGE", "N_NURSEFILES", DbType.Int32, true, "", 0)]
		public int? Age
		{
			get
			{
				return this.age;
			}
			set
			{
				// Example: an UnChanged entity with _isInitalize false gets Age 30 over null, so
				// 30 is stored and EditState becomes Modified; a second assignment of 30 compares
				// equal and leaves everything as is.
				if (this.age != value)
				{
					this.age = value;
					// If the entity is in any state other than UnChanged, the value is still
					// stored but EditState is not touched.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CONTACTADD", "N_NURSEFILES", DbType.String, true, "", 0)]
		public string Contactadd
		{
			get
			{
				return this.contactadd;
			}
			set
			{
				if (this.contactadd != value)
				{
					this.contactadd = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CONTACTTEL", "N_NURSEFILES", DbType.String, true, "", 0)]
		public string Contacttel
		{
			get
			{
				return this.contacttel;
			}
			set
			{
				if (this.contacttel != value)
				{
					this.contacttel = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DEGREE", "N_NURSEFILES", DbType.String, true, "", 0)]
		public string Degree
		{
			get
			{
				return this.degree;
			}
			set
			{
				// Strings compare by content, so an equal degree string from a different source is
				// not treated as a change.
				if (this.degree != value)
				{
					this.degree = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("GRADUATESCHOOL", "N_NURSEFILES", DbType.String, true, "", 0)]
		public string Graduateschool
		{
			get
			{
				return this.graduateschool;
			}
			set
			{
				if (this.graduateschool != value)
				{
					this.graduateschool = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("GRADUATETIME", "N_NURSEFILES", DbType.DateTime, true, "", 0)]
		public DateTime? Graduatetime
		{
			get
			{
				return this.graduatetime;
			}
			set
			{
				if (this.graduatetime != value)
				{
					this.graduatetime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("HOSPITALWORKTIME", "N_NURSEFILES", DbType.DateTime, true, "", 0)]
		public DateTime? Hospitalworktime
		{
			get
			{
				return this.hospitalworktime;
			}
			set
			{
				if (this.hospitalworktime != value)
				{
					this.hospitalworktime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The Now* properties are separate columns from Degree, Graduateschool and Graduatetime;
		/// setting one group never updates the other.
		/// </summary>
		[ColumnMap("NOWDEGREE", "N_NURSEFILES", DbType.String, true, "", 0)]
		public string Nowdegree
		{
			get
			{
				return this.nowdegree;
			}
			set
			{
				if (this.nowdegree != value)
				{
					this.nowdegree = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("NOWGRADUATESCHOOL", "N_NURSEFILES", DbType.String, true, "", 0)]
		public string Nowgraduateschool
		{
			get
			{
				return this.nowgraduateschool;
			}
			set
			{
				if (this.nowgraduateschool != value)
				{
					this.nowgraduateschool = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("NOWGRADUATETIME", "N_NURSEFILES", DbType.DateTime, true, "", 0)]
		public DateTime? Nowgraduatetime
		{
			get
			{
				return this.nowgraduatetime;
			}
			set
			{
				// Setting null over a stored date counts as a change because the lifted != treats
				// null and a value as unequal.
				if (this.nowgraduatetime != value)
				{
					this.nowgraduatetime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("NURSEFILESID", "N_NURSEFILES", DbType.String, false, "", 0)]
		public string Nursefilesid
		{
			get
			{
				return this.nursefilesid;
			}
			set
			{
				if (this.nursefilesid != value)
				{
					// Assigning a new key to a loaded entity marks it Modified like any column
					// edit.
					this.nursefilesid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORDATE", "N_NURSEFILES", DbType.DateTime, true, "", 0)]
		public DateTime? Operatordate
		{
			get
			{
				return this.operatordate;
			}
			set
			{
				if (this.operatordate != value)
				{
					this.operatordate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORID", "N_NURSEFILES", DbType.String, true, "", 0)]
		public string Operatorid
		{
			get
			{
				return this.operatorid;
			}
			set
			{
				// Operator columns are set only by callers; no other setter here writes them.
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
		
		[ColumnMap("PERSONALRELATION", "N_NURSEFILES", DbType.String, true, "", 0)]
		public string Personalrelation
		{
			get
			{
				return this.personalrelation;
			}
			set
			{
				if (this.personalrelation != value)
				{
					this.personalrelation = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("POSITIONGAINTIME", "N_NURSEFILES", DbType.DateTime, true, "", 0)]
		public DateTime? Positiongaintime
		{
			get
			{
				return this.positiongaintime;
			}
			set
			{
				if (this.positiongaintime != value)
				{
					this.positiongaintime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("REMARK", "N_NURSEFILES", DbType.String, true, "", 0)]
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
		/// Resume is a property here, not a method; it maps the RESUME column like any other
		/// string.
		/// </summary>
		[ColumnMap("RESUME", "N_NURSEFILES", DbType.String, true, "", 0)]
		public string Resume
		{
			get
			{
				return this.resume;
			}
			set
			{
				if (this.resume != value)
				{
					this.resume = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SPECIALTY", "N_NURSEFILES", DbType.String, true, "", 0)]
		public string Specialty
		{
			get
			{
				return this.specialty;
			}
			set
			{
				if (this.specialty != value)
				{
					this.specialty = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("USERID", "N_NURSEFILES", DbType.String, true, "", 0)]
		public string Userid
		{
			get
			{
				return this.userid;
			}
			set
			{
				if (this.userid != value)
				{
					this.userid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Worktime, Hospitalworktime and Positiongaintime are stored independently; no setter
		/// checks one against another.
		/// </summary>
		[ColumnMap("WORKTIME", "N_NURSEFILES", DbType.DateTime, true, "", 0)]
		public DateTime? Worktime
		{
			get
			{
				return this.worktime;
			}
			set
			{
				if (this.worktime != value)
				{
					this.worktime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
