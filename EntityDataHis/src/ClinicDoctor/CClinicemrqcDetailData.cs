/*
 * An EntityBase row object for C_CLINICEMRQC_DETAIL, keyed by Id. It uses a nullable int and a
 * nullable DateTime for the check state and check time, so an unset value is null rather than 0 or
 * DateTime.MinValue. Each setter stores a changed value and turns an UnChanged object into
 * Modified unless it is initializing. Operatordate is the one property without a ColumnMap
 * attribute.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.ClinicDoctor
{
    /// <summary>
    /// Row of C_CLINICEMRQC_DETAIL, keyed by ID.
    /// </summary>
    [TableMap("C_CLINICEMRQC_DETAIL", "ID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class CClinicemrqcDetailData : EntityBase
	{
		protected string checkdoctorid = null;
		/// <summary>
		/// Nullable, so a new object has no check state or check time. The fourth ColumnMap
		/// argument is true for these two, as for the strings that start as null, and false for the
		/// key Id.
		/// </summary>
		protected int? checkstate = null;
		protected DateTime? checktime = null;
		protected string id = string.Empty;
		protected string level = null;
		/// <summary>
		/// Unlike Checktime, this is a plain DateTime that starts at DateTime.MinValue.
		/// </summary>
		protected DateTime operatordate = DateTime.MinValue;
		protected string questioncontent = null;
		protected string questionmesgname = null;
		protected string questiontype = null;
		protected string recordid = null;
		
		public CClinicemrqcDetailData()
		{
			
		}
		
		/// <summary>
		/// Relies entirely on EntityBase.Validate.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			// Returns the table name, the same for every instance.
			return "C_CLINICEMRQC_DETAIL";
		}
		
		[ColumnMap("CHECKDOCTORID", "C_CLINICEMRQC_DETAIL", DbType.String, true, "", 0)]
		public string Checkdoctorid
		{
			get
			{
				return this.checkdoctorid;
			}
			set
			{
				if (this.checkdoctorid != value)
				{
					this.checkdoctorid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHECKSTATE", "C_CLINICEMRQC_DETAIL", DbType.Int32, true, "", 4)]
		public int? Checkstate
		{
			get
			{
				return this.checkstate;
			}
			set
			{
				// Lifted != on int? treats null and 0 as different. Assigning 0 to a new object
				// changes checkstate from null to 0 and, outside initialization, marks an
				// UnChanged object Modified; assigning null to a value that is already null does
				// nothing.
				if (this.checkstate != value)
				{
					this.checkstate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHECKTIME", "C_CLINICEMRQC_DETAIL", DbType.DateTime, true, "", 10)]
		public DateTime? Checktime
		{
			get
			{
				return this.checktime;
			}
			set
			{
				// The same rule holds for DateTime?: null against any date, even
				// DateTime.MinValue, counts as a change.
				if (this.checktime != value)
				{
					this.checktime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ID", "C_CLINICEMRQC_DETAIL", DbType.String, false, "", 20)]
		public string Id
		{
			get
			{
				return this.id;
			}
			set
			{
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
		
		[ColumnMap("LEVEL", "C_CLINICEMRQC_DETAIL", DbType.String, true, "", 0)]
		public string Level
		{
			get
			{
				return this.level;
			}
			set
			{
				if (this.level != value)
				{
					this.level = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Has no ColumnMap, but its changes still move an UnChanged object to Modified.
		/// </summary>
		public DateTime Operatordate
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
		
		[ColumnMap("QUESTIONCONTENT", "C_CLINICEMRQC_DETAIL", DbType.String, true, "", 0)]
		public string Questioncontent
		{
			get
			{
				return this.questioncontent;
			}
			set
			{
				if (this.questioncontent != value)
				{
					this.questioncontent = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("QUESTIONMESGNAME", "C_CLINICEMRQC_DETAIL", DbType.String, true, "", 0)]
		public string Questionmesgname
		{
			get
			{
				return this.questionmesgname;
			}
			set
			{
				if (this.questionmesgname != value)
				{
					this.questionmesgname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("QUESTIONTYPE", "C_CLINICEMRQC_DETAIL", DbType.String, true, "", 0)]
		public string Questiontype
		{
			get
			{
				return this.questiontype;
			}
			set
			{
				if (this.questiontype != value)
				{
					this.questiontype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RECORDID", "C_CLINICEMRQC_DETAIL", DbType.String, true, "", 36)]
		public string Recordid
		{
			get
			{
				return this.recordid;
			}
			set
			{
				if (this.recordid != value)
				{
					this.recordid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
