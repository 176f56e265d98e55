/*
 * Holds one CP_PATHSCHEDULE row as an EntityBase object keyed by CLINICALPATHID and PATHSCHEDULEID
 * together. Day bounds and the admission count are plain ints, and Datedescription and Unittext
 * are free strings. Setters write only changed values and then mark an UnChanged entity Modified
 * unless _isInitalize is set; Validate returns the base result and ToString the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.ClinicalPathway
{
    /// <summary>
    /// Row of CP_PATHSCHEDULE, keyed by CLINICALPATHID, PATHSCHEDULEID.
    /// </summary>
    [TableMap("CP_PATHSCHEDULE", "CLINICALPATHID", "PATHSCHEDULEID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class CPPathscheduleData : EntityBase
	{
		protected string clinicalpathid = string.Empty;
		protected string datedescription = null;
		/// <summary>
		/// Here DATEOFADMISSIONCOUNT is Int32, whereas CP_CLINICALPATH stores a column of that name
		/// as Decimal, so assigning from CPClinicalpathData needs an explicit cast that drops any
		/// fraction.
		/// </summary>
		protected int dateofadmissioncount = 0;
		/// <summary>
		/// Startday and Endday are stored independently with no check that Startday is not after
		/// Endday; for example 5 and 3 are both kept.
		/// </summary>
		protected int endday = 0;
		/// <summary>
		/// The int half of the key defaults to 0, so rows built without setting it share that key
		/// part.
		/// </summary>
		protected int pathscheduleid = 0;
		protected int startday = 0;
		protected string unittext = null;
		
		public CPPathscheduleData()
		{
			
		}
		
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "CP_PATHSCHEDULE";
		}
		
		[ColumnMap("CLINICALPATHID", "CP_PATHSCHEDULE", DbType.String, false, "临床路径编号", 30)]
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
		
		[ColumnMap("DATEDESCRIPTION", "CP_PATHSCHEDULE", DbType.String, true, "", 0)]
		public string Datedescription
		{
			get
			{
				return this.datedescription;
			}
			set
			{
				if (this.datedescription != value)
				{
					this.datedescription = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DATEOFADMISSIONCOUNT", "CP_PATHSCHEDULE", DbType.Int32, false, "", 4)]
		public int Dateofadmissioncount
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
		
		[ColumnMap("ENDDAY", "CP_PATHSCHEDULE", DbType.Int32, false, "", 4)]
		public int Endday
		{
			get
			{
				return this.endday;
			}
			set
			{
				if (this.endday != value)
				{
					this.endday = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PATHSCHEDULEID", "CP_PATHSCHEDULE", DbType.Int32, false, "", 4)]
		public int Pathscheduleid
		{
			get
			{
				return this.pathscheduleid;
			}
			set
			{
				// Changing a key part on an UnChanged entity only promotes it to Modified; the
				// earlier key value is not kept in this class.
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
		
		[ColumnMap("STARTDAY", "CP_PATHSCHEDULE", DbType.Int32, false, "", 4)]
		public int Startday
		{
			get
			{
				return this.startday;
			}
			set
			{
				if (this.startday != value)
				{
					this.startday = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// UNITTEXT and DATEDESCRIPTION carry 0 as the final ColumnMap number, like several other
		/// string columns in these files.
		/// </summary>
		[ColumnMap("UNITTEXT", "CP_PATHSCHEDULE", DbType.String, true, "", 0)]
		public string Unittext
		{
			get
			{
				return this.unittext;
			}
			set
			{
				if (this.unittext != value)
				{
					this.unittext = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
