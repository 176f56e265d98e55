/*
 * Holds one CP_CLINICALPATH row as an EntityBase object whose fields back properties tagged with
 * ColumnMap, and whose TableMap names CLINICALPATHID as key. Every setter follows the same rule:
 * it assigns only when the new value differs, and then moves EditState from UnChanged to Modified
 * unless the inherited _isInitalize flag is set, so assignments made while that flag is true leave
 * EditState alone. Validate adds nothing to the base check and ToString yields the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.ClinicalPathway
{
    /// <summary>
    /// Row of CP_CLINICALPATH, keyed by CLINICALPATHID.
    /// </summary>
    [TableMap("CP_CLINICALPATH", "CLINICALPATHID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class CPClinicalpathData : EntityBase
	{
		/// <summary>
		/// Unset dates stay DateTime.MinValue rather than null because the field is a value type;
		/// setting MinValue on a fresh instance changes nothing, not even EditState.
		/// </summary>
		protected DateTime approvaltime = DateTime.MinValue;
		protected string approvaluser = null;
		/// <summary>
		/// The key starts as an empty string while the other string fields start null, so assigning
		/// an empty string to the key of a fresh instance is an equality no-op.
		/// </summary>
		protected string clinicalpathid = string.Empty;
		protected string clinicalpathname = null;
		protected DateTime createtime = DateTime.MinValue;
		protected string createuser = null;
		protected string customcode = null;
		/// <summary>
		/// Both admission fields are decimal here, though CP_PATHSCHEDULE maps its
		/// DATEOFADMISSIONCOUNT as Int32, so copying between the two needs a conversion.
		/// </summary>
		protected decimal dateofadmission = 0;
		protected decimal dateofadmissioncount = 0;
		protected string description = null;
		protected string diagnosisbasis = null;
		protected string drugchoice = null;
		protected string inspectionitems = null;
		/// <summary>
		/// The three int flags default to 0; the setters enforce no range, so any int is stored and
		/// marks the row Modified if it differs.
		/// </summary>
		protected int isapproval = 0;
		protected int isenable = 0;
		protected int isforcedpath = 0;
		protected string officeid = null;
		protected string officename = null;
		protected string pathtype = null;
		protected string spellno = null;
		protected string treatment = null;
		protected string variationofanalysis = null;
		
		public CPClinicalpathData()
		{
			
		}
		
		/// <summary>
		/// Adds no checks of its own and returns the base result unchanged.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name, not the field values, so logging an instance shows only
		/// CP_CLINICALPATH.
		/// </summary>
		public override string ToString()
		{
			return "CP_CLINICALPATH";
		}
		
		/// <summary>
		/// The ColumnMap arguments give column, table and DbType; the boolean is false for the key
		/// and for value-typed columns and true for the other strings, and the last number is 10
		/// for DateTime, 18 for Decimal and 4 for Int32 columns.
		/// </summary>
		[ColumnMap("APPROVALTIME", "CP_CLINICALPATH", DbType.DateTime, false, "", 10)]
		public DateTime Approvaltime
		{
			get
			{
				return this.approvaltime;
			}
			set
			{
				// Comparing first means reassigning the current value never touches EditState.
				if (this.approvaltime != value)
				{
					this.approvaltime = value;
					// Only UnChanged is promoted: an entity already in another state keeps it, so
					// Approvaltime set on an UnChanged row gives Modified, and a second change
					// leaves Modified as is.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("APPROVALUSER", "CP_CLINICALPATH", DbType.String, true, "", 0)]
		public string Approvaluser
		{
			get
			{
				return this.approvaluser;
			}
			set
			{
				if (this.approvaluser != value)
				{
					this.approvaluser = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// CLINICALPATHID is the TableMap key and the only string column here whose boolean
		/// ColumnMap argument is false.
		/// </summary>
		[ColumnMap("CLINICALPATHID", "CP_CLINICALPATH", DbType.String, false, "临床路径编号", 30)]
		public string Clinicalpathid
		{
			get
			{
				return this.clinicalpathid;
			}
			set
			{
				// A key change is handled like any other edit: it only marks Modified, and the old
				// key value is not kept in this class.
				if (this.clinicalpathid != value)
				{
					this.clinicalpathid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CLINICALPATHNAME", "CP_CLINICALPATH", DbType.String, true, "", 0)]
		public string Clinicalpathname
		{
			get
			{
				return this.clinicalpathname;
			}
			set
			{
				if (this.clinicalpathname != value)
				{
					this.clinicalpathname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CREATETIME", "CP_CLINICALPATH", DbType.DateTime, false, "", 10)]
		public DateTime Createtime
		{
			get
			{
				return this.createtime;
			}
			set
			{
				if (this.createtime != value)
				{
					this.createtime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CREATEUSER", "CP_CLINICALPATH", DbType.String, true, "", 0)]
		public string Createuser
		{
			get
			{
				return this.createuser;
			}
			set
			{
				if (this.createuser != value)
				{
					this.createuser = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CUSTOMCODE", "CP_CLINICALPATH", DbType.String, true, "", 0)]
		public string Customcode
		{
			get
			{
				return this.customcode;
			}
			set
			{
				if (this.customcode != value)
				{
					this.customcode = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Decimal setters compare by value, so 3m and 3.0m count as equal and leave EditState
		/// unchanged.
		/// </summary>
		[ColumnMap("DATEOFADMISSION", "CP_CLINICALPATH", DbType.Decimal, false, "", 18)]
		public decimal Dateofadmission
		{
			get
			{
				return this.dateofadmission;
			}
			set
			{
				if (this.dateofadmission != value)
				{
					this.dateofadmission = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DATEOFADMISSIONCOUNT", "CP_CLINICALPATH", DbType.Decimal, false, "", 18)]
		public decimal Dateofadmissioncount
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
		
		[ColumnMap("DESCRIPTION", "CP_CLINICALPATH", DbType.String, true, "", 0)]
		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				if (this.description != value)
				{
					this.description = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DIAGNOSISBASIS", "CP_CLINICALPATH", DbType.String, true, "", 0)]
		public string Diagnosisbasis
		{
			get
			{
				return this.diagnosisbasis;
			}
			set
			{
				if (this.diagnosisbasis != value)
				{
					this.diagnosisbasis = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DRUGCHOICE", "CP_CLINICALPATH", DbType.String, true, "", 0)]
		public string Drugchoice
		{
			get
			{
				return this.drugchoice;
			}
			set
			{
				if (this.drugchoice != value)
				{
					this.drugchoice = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INSPECTIONITEMS", "CP_CLINICALPATH", DbType.String, true, "", 0)]
		public string Inspectionitems
		{
			get
			{
				return this.inspectionitems;
			}
			set
			{
				if (this.inspectionitems != value)
				{
					this.inspectionitems = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Isapproval, Isenable and Isforcedpath accept any int; setting Isenable from 0 to 1 on an
		/// UnChanged row marks it Modified, and setting it back to 0 keeps Modified.
		/// </summary>
		[ColumnMap("ISAPPROVAL", "CP_CLINICALPATH", DbType.Int32, false, "", 4)]
		public int Isapproval
		{
			get
			{
				return this.isapproval;
			}
			set
			{
				if (this.isapproval != value)
				{
					this.isapproval = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISENABLE", "CP_CLINICALPATH", DbType.Int32, false, "", 4)]
		public int Isenable
		{
			get
			{
				return this.isenable;
			}
			set
			{
				if (this.isenable != value)
				{
					this.isenable = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISFORCEDPATH", "CP_CLINICALPATH", DbType.Int32, false, "", 4)]
		public int Isforcedpath
		{
			get
			{
				return this.isforcedpath;
			}
			set
			{
				if (this.isforcedpath != value)
				{
					this.isforcedpath = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Officeid and Officename are separate columns with separate setters; changing one does
		/// not update the other.
		/// </summary>
		[ColumnMap("OFFICEID", "CP_CLINICALPATH", DbType.String, true, "科室ID", 20)]
		public string Officeid
		{
			get
			{
				return this.officeid;
			}
			set
			{
				if (this.officeid != value)
				{
					this.officeid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OFFICENAME", "CP_CLINICALPATH", DbType.String, true, "", 30)]
		public string Officename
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
		
		[ColumnMap("PATHTYPE", "CP_CLINICALPATH", DbType.String, true, "", 0)]
		public string Pathtype
		{
			get
			{
				return this.pathtype;
			}
			set
			{
				if (this.pathtype != value)
				{
					this.pathtype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// String comparison is ordinal value equality, so a value differing only in letter case
		/// still counts as a change.
		/// </summary>
		[ColumnMap("SPELLNO", "CP_CLINICALPATH", DbType.String, true, "拼音码", 10)]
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
		
		[ColumnMap("TREATMENT", "CP_CLINICALPATH", DbType.String, true, "处置", 50)]
		public string Treatment
		{
			get
			{
				return this.treatment;
			}
			set
			{
				if (this.treatment != value)
				{
					this.treatment = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Ends the mapped columns; a setter that assigned without the comparison would mark rows
		/// Modified even for unchanged values.
		/// </summary>
		[ColumnMap("VARIATIONOFANALYSIS", "CP_CLINICALPATH", DbType.String, true, "", 0)]
		public string Variationofanalysis
		{
			get
			{
				return this.variationofanalysis;
			}
			set
			{
				if (this.variationofanalysis != value)
				{
					this.variationofanalysis = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
