/*
 * Holds one CLINICBRIEFEMR row keyed by EMRID. Mapped text columns such as CASEINCHIEF, MORBIDITY,
 * PHYSICAL, DIAGRESULT and EMRCONTENT sit alongside patient and office details. Twelve properties,
 * including AGE, SEX, PATIENTNAME and the office and sickness names, have no ColumnMap. Every
 * setter, mapped or not, stores a differing value and, when _isInitalize is false, turns an
 * UnChanged EditState into Modified. All but three fields are strings, including the date-like
 * GETPDATE and VisitTime.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.ClinicDoctor
{
    /// <summary>
    /// Row of CLINICBRIEFEMR, keyed by EMRID.
    /// </summary>
    [TableMap("CLINICBRIEFEMR", "EMRID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class ClinicBriefemrData : EntityBase
	{
		protected string admitOffice = null;
		/// <summary>
		/// Age is kept as text, not a number. Its AGE property has no ColumnMap, and nothing
		/// derives it from another field here.
		/// </summary>
		protected string age = null;
		protected string allergen = null;
		protected string caseinChief = null;
		protected string diagnoseId = null;
		/// <summary>
		/// diagnoseTimes, emrstate and reexam are the only numeric fields; each starts at 0 and
		/// takes any int.
		/// </summary>
		protected int diagnoseTimes = 0;
		protected string diagResult = null;
		protected string employment = null;
		protected string emrcontent = null;
		/// <summary>
		/// Backs the EMRID key named in TableMap, and is the only field that starts as string.Empty
		/// rather than null.
		/// </summary>
		protected string emrid = string.Empty;
		protected int emrstate = 0;
		/// <summary>
		/// getpdate and visitTime hold dates as strings, so assignment performs no parsing or range
		/// check.
		/// </summary>
		protected string getpdate = null;
		protected string identitycard = null;
		protected string identityname = null;
		protected string morbidity = null;
		protected string notice = null;
		protected string office = null;
		protected string officename = null;
		protected string patientname = null;
		protected string physical = null;
		protected string proofnotice = null;
		protected int reexam = 0;
		protected string registerid = null;
		protected string secDiagnosis = null;
		protected string sex = null;
		protected string sickCircs = null;
		protected string sicknessname = null;
		protected string sicknessname1 = null;
		protected string tranConceit = null;
		protected string visitDoctor = null;
		protected string visitDoctorName = null;
		protected string visitOffice = null;
		protected string visitTime = null;
		
		public ClinicBriefemrData()
		{
			
		}
		
		/// <summary>
		/// Returns the base result; no field of the record is required or cross-checked here.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name, not any patient or record detail.
		/// </summary>
		public override string ToString()
		{
			return "CLINICBRIEFEMR";
		}
		
		[ColumnMap("ADMITOFFICE", "CLINICBRIEFEMR", DbType.String, true, "", 0)]
		public string AdmitOffice
		{
			get
			{
				return this.admitOffice;
			}
			set
			{
				// String != compares contents ordinally. An equal string from another source is
				// ignored, while a change of letter case counts as a change and marks the row
				// Modified.
				if (this.admitOffice != value)
				{
					this.admitOffice = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// AGE has no ColumnMap, yet assigning it still promotes EditState like a mapped column.
		/// </summary>
		public string AGE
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
		
		[ColumnMap("ALLERGEN", "CLINICBRIEFEMR", DbType.String, true, "", 0)]
		public string Allergen
		{
			get
			{
				return this.allergen;
			}
			set
			{
				if (this.allergen != value)
				{
					this.allergen = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CASEINCHIEF", "CLINICBRIEFEMR", DbType.String, true, "", 0)]
		public string CaseinChief
		{
			get
			{
				return this.caseinChief;
			}
			set
			{
				if (this.caseinChief != value)
				{
					this.caseinChief = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DIAGNOSEID", "CLINICBRIEFEMR", DbType.String, true, "", 20)]
		public string DiagnoseId
		{
			get
			{
				return this.diagnoseId;
			}
			set
			{
				if (this.diagnoseId != value)
				{
					this.diagnoseId = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// DiagnoseTimes is not incremented by this class. Callers supply the count, and 0 remains
		/// until they do.
		/// </summary>
		[ColumnMap("DIAGNOSETIMES", "CLINICBRIEFEMR", DbType.Int32, false, "", 4)]
		public int DiagnoseTimes
		{
			get
			{
				return this.diagnoseTimes;
			}
			set
			{
				if (this.diagnoseTimes != value)
				{
					this.diagnoseTimes = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DIAGRESULT", "CLINICBRIEFEMR", DbType.String, true, "", 0)]
		public string DiagResult
		{
			get
			{
				return this.diagResult;
			}
			set
			{
				if (this.diagResult != value)
				{
					this.diagResult = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// EMPLOYMENT has no ColumnMap and is tracked like the mapped properties.
		/// </summary>
		public string EMPLOYMENT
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
		
		[ColumnMap("EMRCONTENT", "CLINICBRIEFEMR", DbType.String, true, "", 0)]
		public string Emrcontent
		{
			get
			{
				return this.emrcontent;
			}
			set
			{
				if (this.emrcontent != value)
				{
					this.emrcontent = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Replacing the key is tracked like any other edit: an UnChanged entity becomes Modified
		/// and the previous EMRID is overwritten.
		/// </summary>
		[ColumnMap("EMRID", "CLINICBRIEFEMR", DbType.String, false, "", 0)]
		public string Emrid
		{
			get
			{
				return this.emrid;
			}
			set
			{
				if (this.emrid != value)
				{
					this.emrid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Emrstate has no defined values or transitions here, so any int is stored.
		/// </summary>
		[ColumnMap("EMRSTATE", "CLINICBRIEFEMR", DbType.Int32, false, "", 4)]
		public int Emrstate
		{
			get
			{
				return this.emrstate;
			}
			set
			{
				if (this.emrstate != value)
				{
					this.emrstate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Declared DbType.String, so the mapping treats this value as text rather than as a date.
		/// </summary>
		[ColumnMap("GETPDATE", "CLINICBRIEFEMR", DbType.String, true, "", 0)]
		public string GETPDATE
		{
			get
			{
				return this.getpdate;
			}
			set
			{
				if (this.getpdate != value)
				{
					this.getpdate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// IDENTITYCARD and IDENTITYNAME have no ColumnMap and are not linked to each other by this
		/// class.
		/// </summary>
		public string IDENTITYCARD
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
		
		public string IDENTITYNAME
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
		
		[ColumnMap("MORBIDITY", "CLINICBRIEFEMR", DbType.String, true, "", 0)]
		public string Morbidity
		{
			get
			{
				return this.morbidity;
			}
			set
			{
				if (this.morbidity != value)
				{
					this.morbidity = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("NOTICE", "CLINICBRIEFEMR", DbType.String, true, "", 0)]
		public string Notice
		{
			get
			{
				return this.notice;
			}
			set
			{
				if (this.notice != value)
				{
					this.notice = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Office has no ColumnMap and is independent of AdmitOffice and VisitOffice; setting one
		/// leaves the others as they are.
		/// </summary>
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
		
		public string OFFICENAME
		{
			get
			{
				return this.officename;
			}
			set
			{
				if (this.officename != value)
				{
					this.officename = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// PATIENTNAME has no ColumnMap; nothing here fills it from Registerid or DiagnoseId.
		/// </summary>
		public string PATIENTNAME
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
		
		[ColumnMap("PHYSICAL", "CLINICBRIEFEMR", DbType.String, true, "", 0)]
		public string Physical
		{
			get
			{
				return this.physical;
			}
			set
			{
				if (this.physical != value)
				{
					this.physical = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string PROOFNOTICE
		{
			get
			{
				return this.proofnotice;
			}
			set
			{
				if (this.proofnotice != value)
				{
					this.proofnotice = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// REEXAM takes any int, not only 0 and 1, since no value set is enforced.
		/// </summary>
		[ColumnMap("REEXAM", "CLINICBRIEFEMR", DbType.Int32, false, "", 4)]
		public int REEXAM
		{
			get
			{
				return this.reexam;
			}
			set
			{
				if (this.reexam != value)
				{
					this.reexam = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("REGISTERID", "CLINICBRIEFEMR", DbType.String, true, "", 20)]
		public string Registerid
		{
			get
			{
				return this.registerid;
			}
			set
			{
				if (this.registerid != value)
				{
					this.registerid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SECDIAGNOSIS", "CLINICBRIEFEMR", DbType.String, true, "", 0)]
		public string SecDiagnosis
		{
			get
			{
				return this.secDiagnosis;
			}
			set
			{
				if (this.secDiagnosis != value)
				{
					this.secDiagnosis = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// SEX is free text with no ColumnMap and no check on allowed values.
		/// </summary>
		public string SEX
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
		
		[ColumnMap("SICKCIRCS", "CLINICBRIEFEMR", DbType.String, true, "", 0)]
		public string SickCircs
		{
			get
			{
				return this.sickCircs;
			}
			set
			{
				if (this.sickCircs != value)
				{
					this.sickCircs = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// SICKNESSNAME and SICKNESSNAME1 are two separate unmapped fields; neither is copied from
		/// DiagResult or SecDiagnosis.
		/// </summary>
		public string SICKNESSNAME
		{
			get
			{
				return this.sicknessname;
			}
			set
			{
				if (this.sicknessname != value)
				{
					this.sicknessname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string SICKNESSNAME1
		{
			get
			{
				return this.sicknessname1;
			}
			set
			{
				if (this.sicknessname1 != value)
				{
					this.sicknessname1 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TRANCONCEIT", "CLINICBRIEFEMR", DbType.String, true, "", 0)]
		public string TranConceit
		{
			get
			{
				return this.tranConceit;
			}
			set
			{
				if (this.tranConceit != value)
				{
					this.tranConceit = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("VISITDOCTOR", "CLINICBRIEFEMR", DbType.String, true, "", 0)]
		public string VisitDoctor
		{
			get
			{
				return this.visitDoctor;
			}
			set
			{
				if (this.visitDoctor != value)
				{
					this.visitDoctor = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// VisitDoctorName has no ColumnMap and is not filled from VisitDoctor by this class.
		/// </summary>
		public string VisitDoctorName
		{
			get
			{
				return this.visitDoctorName;
			}
			set
			{
				if (this.visitDoctorName != value)
				{
					this.visitDoctorName = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("VISITOFFICE", "CLINICBRIEFEMR", DbType.String, true, "", 0)]
		public string VisitOffice
		{
			get
			{
				return this.visitOffice;
			}
			set
			{
				if (this.visitOffice != value)
				{
					this.visitOffice = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The ColumnMap declares DbType.DateTime while the property is a string. Its unset value
		/// is therefore null rather than DateTime.MinValue, and any text is stored as given.
		/// </summary>
		[ColumnMap("VISITTIME", "CLINICBRIEFEMR", DbType.DateTime, true, "", 0)]
		public string VisitTime
		{
			get
			{
				return this.visitTime;
			}
			set
			{
				if (this.visitTime != value)
				{
					this.visitTime = value;
					// Like every setter here, a change made while _isInitalize is true updates the
					// field but leaves EditState as it was.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
