/*
 * Holds one row of the T_PATIENT_INFO table as a change-tracked entity. Each protected field backs
 * one public property, and that property's ColumnMap attribute ties it to a column and a DbType.
 * The class-level TableMap names DIAGNOSEID as the key. Every setter follows the same rule: it
 * writes only when the new value differs from the stored one. After a write, it moves EditState
 * from UnChanged to Modified, but only if the base class's _isInitalize flag is false. While that
 * flag is true, values can be stored without touching EditState. Validate and ToString add nothing
 * beyond the base check and the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.MedicalRecord
{
	/// <summary>
	/// DIAGNOSEID is the one column listed after the table name. It matches the only property below
	/// whose ColumnMap passes false as its fourth argument. It is also the only field here that
	/// starts as string.Empty instead of null.
	/// </summary>
	[TableMap("T_PATIENT_INFO", "DIAGNOSEID")]
	[Serializable]
	public class TPatientInfoData : EntityBase
	{
		/// <summary>
		/// Every field except diagnoseid starts as null, so a new instance reads as having every
		/// column empty. The date and number columns use nullable types (DateTime?, int?) so they
		/// can hold that empty state too.
		/// </summary>
		protected string pathophysiological = null;
		protected string sex = null;
		protected DateTime? birthday = null;
		/// <summary>
		/// Age is stored independently of birthday, and no code in this class derives one from the
		/// other. Setting Birthday leaves Age and Ageunit exactly as they were.
		/// </summary>
		protected int? age = null;
		protected string marriagestatus = null;
		protected string nationality = null;
		protected string countysanjak = null;
		protected string identitycard = null;
		protected string address = null;
		protected string codeno = null;
		/// <summary>
		/// Starts as string.Empty, not null. On a fresh instance, assigning "" is a no-op, while
		/// assigning null counts as a change because null != "" for strings.
		/// </summary>
		protected string diagnoseid = string.Empty;
		protected string identityname = null;
		protected string spellno = null;
		protected string customno = null;
		protected string strokeno = null;
		protected string patientname = null;
		protected string mark = null;
		protected string medicaretype = null;
		protected string workunit = null;
		protected string registeredaddress = null;
		protected string nation = null;
		protected string casenumber = null;
		protected string employment = null;
		protected string telephone = null;
		protected string mobile = null;
		protected string unitpostcode = null;
		protected string sicktype = null;
		protected string unittelephone = null;
		protected string cardid = null;
		protected string medicaresafetyid = null;
		protected string postalcode = null;
		protected string registeredtele = null;
		protected DateTime? accessiontime = null;
		protected string homeplace = null;
		protected string insurer = null;
		protected string policy = null;
		protected string compactunit = null;
		protected string ageunit = null;
		/// <summary>
		/// Declared int? and mapped as DbType.Int32, so it holds only whole numbers. A fractional
		/// figure has to be converted before it can be assigned.
		/// </summary>
		protected int? avoirdupois = null;
		protected string allergy = null;
		protected string feeother = null;
		protected string rank = null;
		protected string secrecyclass = null;
		protected string isblockade = null;
		
		/// <summary>
		/// Does no work; every starting value comes from the field initializers above.
		/// </summary>
		public TPatientInfoData()
		{
			
		}
		
		/// <summary>
		/// Adds no checks of its own, so an instance passes exactly when base.Validate() passes. A
		/// null Patientname or an empty Diagnoseid is not rejected here.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name rather than any field value, so printing an instance shows which
		/// table it maps to, not which row it holds.
		/// </summary>
		public override string ToString()
		{
			return "T_PATIENT_INFO";
		}
		
		/// <summary>
		/// The ColumnMap arguments are: column name, owning table, DbType, a flag that is true for
		/// every non-key column in this class, then "" and 0, which are the same on every property
		/// here.
		/// </summary>
		[ColumnMap("PATHOPHYSIOLOGICAL", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Pathophysiological
		{
			get
			{
				return this.pathophysiological;
			}
			set
			{
				// String != compares by value, so assigning an equal string (say "abc" over "abc")
				// changes nothing and leaves EditState alone. Only a real difference reaches the
				// assignment, and that includes null versus "".
				if (this.pathophysiological != value)
				{
					this.pathophysiological = value;
					// EditState moves only from UnChanged to Modified. It is left as it is while
					// _isInitalize is true, or when it already holds any other state. Example: a
					// loaded entity at UnChanged has Pathophysiological changed from "a" to "b"
					// and becomes Modified. A second change to "c" keeps it Modified.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SEX", "T_PATIENT_INFO", DbType.String, true, "", 0)]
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
					// Same guard as every other setter here, so a batch of edits leaves the entity
					// Modified after the first real change, whatever order the properties are set
					// in.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Mapped as DbType.DateTime. The setter keeps whatever DateTime it is given, including its
		/// time-of-day part, and does not truncate it to a date.
		/// </summary>
		[ColumnMap("BIRTHDAY", "T_PATIENT_INFO", DbType.DateTime, true, "", 0)]
		public DateTime? Birthday
		{
			get
			{
				return this.birthday;
			}
			set
			{
				// Nullable DateTime comparison is lifted: null versus a date is a change, and null
				// versus null is not. Two DateTime values compare by ticks only, so the same clock
				// value with a different DateTimeKind does not mark the entity Modified.
				if (this.birthday != value)
				{
					this.birthday = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("AGE", "T_PATIENT_INFO", DbType.Int32, true, "", 0)]
		public int? Age
		{
			get
			{
				return this.age;
			}
			set
			{
				// For int?, != is false when both sides are null, so clearing an Age that is
				// already null is a no-op. Setting 0 over null does count as a change.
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
		
		[ColumnMap("MARRIAGESTATUS", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Marriagestatus
		{
			get
			{
				return this.marriagestatus;
			}
			set
			{
				if (this.marriagestatus != value)
				{
					this.marriagestatus = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("NATIONALITY", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Nationality
		{
			get
			{
				return this.nationality;
			}
			set
			{
				if (this.nationality != value)
				{
					this.nationality = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Countysanjak, Nationality and Nation are three separate string columns. None of their
		/// setters reads or updates another.
		/// </summary>
		[ColumnMap("COUNTYSANJAK", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Countysanjak
		{
			get
			{
				return this.countysanjak;
			}
			set
			{
				if (this.countysanjak != value)
				{
					this.countysanjak = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("IDENTITYCARD", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Identitycard
		{
			get
			{
				return this.identitycard;
			}
			set
			{
				if (this.identitycard != value)
				{
					this.identitycard = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ADDRESS", "T_PATIENT_INFO", DbType.String, true, "", 0)]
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
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CODENO", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Codeno
		{
			get
			{
				return this.codeno;
			}
			set
			{
				if (this.codeno != value)
				{
					this.codeno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The key column's ColumnMap passes false, unlike every other property in this class.
		/// </summary>
		[ColumnMap("DIAGNOSEID", "T_PATIENT_INFO", DbType.String, false, "", 0)]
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
					// The key can be reassigned like any other column. Changing it on an UnChanged
					// entity marks the entity Modified, and nothing in this class prevents it.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("IDENTITYNAME", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Identityname
		{
			get
			{
				return this.identityname;
			}
			set
			{
				if (this.identityname != value)
				{
					this.identityname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SPELLNO", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Spellno
		{
			get
			{
				return this.spellno;
			}
			set
			{
				if (this.spellno != value)
				{
					this.spellno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CUSTOMNO", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Customno
		{
			get
			{
				return this.customno;
			}
			set
			{
				if (this.customno != value)
				{
					this.customno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STROKENO", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Strokeno
		{
			get
			{
				return this.strokeno;
			}
			set
			{
				if (this.strokeno != value)
				{
					this.strokeno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PATIENTNAME", "T_PATIENT_INFO", DbType.String, true, "", 0)]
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
		
		[ColumnMap("MARK", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Mark
		{
			get
			{
				return this.mark;
			}
			set
			{
				if (this.mark != value)
				{
					this.mark = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MEDICARETYPE", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Medicaretype
		{
			get
			{
				return this.medicaretype;
			}
			set
			{
				if (this.medicaretype != value)
				{
					this.medicaretype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("WORKUNIT", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Workunit
		{
			get
			{
				return this.workunit;
			}
			set
			{
				if (this.workunit != value)
				{
					this.workunit = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Kept apart from Address and Homeplace; assigning one never changes the others.
		/// </summary>
		[ColumnMap("REGISTEREDADDRESS", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Registeredaddress
		{
			get
			{
				return this.registeredaddress;
			}
			set
			{
				if (this.registeredaddress != value)
				{
					this.registeredaddress = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("NATION", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Nation
		{
			get
			{
				return this.nation;
			}
			set
			{
				if (this.nation != value)
				{
					this.nation = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CASENUMBER", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Casenumber
		{
			get
			{
				return this.casenumber;
			}
			set
			{
				if (this.casenumber != value)
				{
					this.casenumber = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("EMPLOYMENT", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Employment
		{
			get
			{
				return this.employment;
			}
			set
			{
				if (this.employment != value)
				{
					this.employment = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Telephone, Mobile, Unittelephone and Registeredtele are four independent strings. No
		/// format or length is checked by these setters.
		/// </summary>
		[ColumnMap("TELEPHONE", "T_PATIENT_INFO", DbType.String, true, "", 0)]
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
		
		[ColumnMap("MOBILE", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Mobile
		{
			get
			{
				return this.mobile;
			}
			set
			{
				if (this.mobile != value)
				{
					this.mobile = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Unitpostcode and Postalcode are plain strings with no format check, so leading zeros
		/// survive only if the caller passes them as text.
		/// </summary>
		[ColumnMap("UNITPOSTCODE", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Unitpostcode
		{
			get
			{
				return this.unitpostcode;
			}
			set
			{
				if (this.unitpostcode != value)
				{
					this.unitpostcode = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SICKTYPE", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Sicktype
		{
			get
			{
				return this.sicktype;
			}
			set
			{
				if (this.sicktype != value)
				{
					this.sicktype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("UNITTELEPHONE", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Unittelephone
		{
			get
			{
				return this.unittelephone;
			}
			set
			{
				if (this.unittelephone != value)
				{
					this.unittelephone = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CARDID", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Cardid
		{
			get
			{
				return this.cardid;
			}
			set
			{
				if (this.cardid != value)
				{
					this.cardid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MEDICARESAFETYID", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Medicaresafetyid
		{
			get
			{
				return this.medicaresafetyid;
			}
			set
			{
				if (this.medicaresafetyid != value)
				{
					this.medicaresafetyid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("POSTALCODE", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Postalcode
		{
			get
			{
				return this.postalcode;
			}
			set
			{
				if (this.postalcode != value)
				{
					this.postalcode = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("REGISTEREDTELE", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Registeredtele
		{
			get
			{
				return this.registeredtele;
			}
			set
			{
				if (this.registeredtele != value)
				{
					this.registeredtele = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Behaves like Birthday: nullable, compared by ticks, and stored with any time-of-day part
		/// it is given.
		/// </summary>
		[ColumnMap("ACCESSIONTIME", "T_PATIENT_INFO", DbType.DateTime, true, "", 0)]
		public DateTime? Accessiontime
		{
			get
			{
				return this.accessiontime;
			}
			set
			{
				if (this.accessiontime != value)
				{
					this.accessiontime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("HOMEPLACE", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Homeplace
		{
			get
			{
				return this.homeplace;
			}
			set
			{
				if (this.homeplace != value)
				{
					this.homeplace = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INSURER", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Insurer
		{
			get
			{
				return this.insurer;
			}
			set
			{
				if (this.insurer != value)
				{
					this.insurer = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("POLICY", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Policy
		{
			get
			{
				return this.policy;
			}
			set
			{
				if (this.policy != value)
				{
					this.policy = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("COMPACTUNIT", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Compactunit
		{
			get
			{
				return this.compactunit;
			}
			set
			{
				if (this.compactunit != value)
				{
					this.compactunit = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Ageunit is a string stored next to Age, and the setter does not check that the two are
		/// consistent.
		/// </summary>
		[ColumnMap("AGEUNIT", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Ageunit
		{
			get
			{
				return this.ageunit;
			}
			set
			{
				if (this.ageunit != value)
				{
					this.ageunit = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("AVOIRDUPOIS", "T_PATIENT_INFO", DbType.Int32, true, "", 0)]
		public int? Avoirdupois
		{
			get
			{
				return this.avoirdupois;
			}
			set
			{
				// Setting the same whole number again, or null over null, leaves EditState as it
				// was.
				if (this.avoirdupois != value)
				{
					this.avoirdupois = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ALLERGY", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Allergy
		{
			get
			{
				return this.allergy;
			}
			set
			{
				if (this.allergy != value)
				{
					this.allergy = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("FEEOTHER", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Feeother
		{
			get
			{
				return this.feeother;
			}
			set
			{
				if (this.feeother != value)
				{
					this.feeother = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RANK", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Rank
		{
			get
			{
				return this.rank;
			}
			set
			{
				if (this.rank != value)
				{
					this.rank = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SECRECYCLASS", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Secrecyclass
		{
			get
			{
				return this.secrecyclass;
			}
			set
			{
				if (this.secrecyclass != value)
				{
					this.secrecyclass = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Isblockade is a string, not a bool, so any text is accepted. The setter only compares
		/// and stores it.
		/// </summary>
		[ColumnMap("ISBLOCKADE", "T_PATIENT_INFO", DbType.String, true, "", 0)]
		public string Isblockade
		{
			get
			{
				return this.isblockade;
			}
			set
			{
				if (this.isblockade != value)
				{
					this.isblockade = value;
					// Last of the identical setters. A new column added to this class needs the
					// same compare, assign and EditState steps to be change-tracked.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
