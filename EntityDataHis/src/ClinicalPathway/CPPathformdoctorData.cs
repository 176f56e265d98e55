/*
 * Holds one CP_PATHFORMDOCTOR row as an EntityBase object keyed by PATHFORMDOCTORID alone. It also
 * carries Clinicalpathid and the int Pathscheduleid, the same column names that together key
 * CP_PATHSCHEDULE. Every setter stores only a changed value and then turns UnChanged into Modified
 * when _isInitalize is false; Validate adds nothing and ToString returns the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.ClinicalPathway
{
    /// <summary>
    /// Row of CP_PATHFORMDOCTOR, keyed by PATHFORMDOCTORID.
    /// </summary>
    [TableMap("CP_PATHFORMDOCTOR", "PATHFORMDOCTORID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class CPPathformdoctorData : EntityBase
	{
		/// <summary>
		/// Here Clinicalpathid is not a key, so it starts null and its ColumnMap boolean is true,
		/// while pathformdoctorid, the key, starts empty.
		/// </summary>
		protected string clinicalpathid = null;
		protected string content = null;
		protected string dicid = null;
		protected string dicname = null;
		protected int isoptional = 0;
		protected string medordtype = null;
		protected string pathformdoctorid = string.Empty;
		/// <summary>
		/// Pathscheduleid defaults to 0, so an unset value and an entry numbered 0 cannot be told
		/// apart from the field alone.
		/// </summary>
		protected int pathscheduleid = 0;
		protected string remark = null;
		protected int sortnumber = 0;
		
		public CPPathformdoctorData()
		{
			
		}
		
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "CP_PATHFORMDOCTOR";
		}
		
		[ColumnMap("CLINICALPATHID", "CP_PATHFORMDOCTOR", DbType.String, true, "临床路径编号", 30)]
		public string Clinicalpathid
		{
			get
			{
				return this.clinicalpathid;
			}
			set
			{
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
		
		/// <summary>
		/// CONTENT has the largest final ColumnMap number in these files, 400, against 30 for the
		/// DICID and DICNAME columns.
		/// </summary>
		[ColumnMap("CONTENT", "CP_PATHFORMDOCTOR", DbType.String, true, "", 400)]
		public string Content
		{
			get
			{
				return this.content;
			}
			set
			{
				// String setters compare by value, so assigning a new string instance with the
				// same text is not a change.
				if (this.content != value)
				{
					this.content = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DICID", "CP_PATHFORMDOCTOR", DbType.String, true, "服务项目编号", 30)]
		public string Dicid
		{
			get
			{
				return this.dicid;
			}
			set
			{
				if (this.dicid != value)
				{
					this.dicid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DICNAME", "CP_PATHFORMDOCTOR", DbType.String, true, "服务项目名称", 30)]
		public string Dicname
		{
			get
			{
				return this.dicname;
			}
			set
			{
				if (this.dicname != value)
				{
					this.dicname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Isoptional stores any int; switching it from 0 to 1 on an UnChanged entity marks it
		/// Modified, while doing so with _isInitalize set leaves EditState as it was.
		/// </summary>
		[ColumnMap("ISOPTIONAL", "CP_PATHFORMDOCTOR", DbType.Int32, false, "", 4)]
		public int Isoptional
		{
			get
			{
				return this.isoptional;
			}
			set
			{
				if (this.isoptional != value)
				{
					this.isoptional = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MEDORDTYPE", "CP_PATHFORMDOCTOR", DbType.String, true, "", 20)]
		public string Medordtype
		{
			get
			{
				return this.medordtype;
			}
			set
			{
				if (this.medordtype != value)
				{
					this.medordtype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// PATHFORMDOCTORID is the only key here; its ColumnMap boolean is false, as on the other
		/// keys, even though its field is a string.
		/// </summary>
		[ColumnMap("PATHFORMDOCTORID", "CP_PATHFORMDOCTOR", DbType.String, false, "", 0)]
		public string Pathformdoctorid
		{
			get
			{
				return this.pathformdoctorid;
			}
			set
			{
				if (this.pathformdoctorid != value)
				{
					this.pathformdoctorid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PATHSCHEDULEID", "CP_PATHFORMDOCTOR", DbType.Int32, false, "", 4)]
		public int Pathscheduleid
		{
			get
			{
				return this.pathscheduleid;
			}
			set
			{
				if (this.pathscheduleid != value)
				{
					this.pathscheduleid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("REMARK", "CP_PATHFORMDOCTOR", DbType.String, true, "备注", 50)]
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
		/// This class checks Sortnumber for neither order nor uniqueness; equal values on two rows
		/// are both kept.
		/// </summary>
		[ColumnMap("SORTNUMBER", "CP_PATHFORMDOCTOR", DbType.Int32, false, "", 4)]
		public int Sortnumber
		{
			get
			{
				return this.sortnumber;
			}
			set
			{
				if (this.sortnumber != value)
				{
					this.sortnumber = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
