/*
 * Holds one C_CLINICEMRQC_RECORD row as an EntityBase subclass, with TableMap naming the table and
 * its RECORDID key and a ColumnMap on each property giving its column, DbType and further mapping
 * arguments. Every property setter follows one pattern. It ignores a value equal to the stored
 * one. Otherwise it stores the value, and if the inherited _isInitalize flag is false it moves
 * EditState from UnChanged to Modified. Assignments made while that flag is set change the field
 * but leave EditState alone.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.ClinicDoctor
{
    /// <summary>
    /// Row of C_CLINICEMRQC_RECORD, keyed by RECORDID.
    /// </summary>
    [TableMap("C_CLINICEMRQC_RECORD", "RECORDID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class CClinicemrqcRecordData : EntityBase
	{
		/// <summary>
		/// String fields start as null. The setters compare against these defaults, so assigning
		/// null to Diagnoseid on a new object is a no-op that leaves EditState untouched.
		/// </summary>
		protected string diagnoseid = null;
		protected string doctorid = null;
		protected string officeid = null;
		/// <summary>
		/// DateTime.MinValue is the value an unassigned stamp keeps, so assigning DateTime.MinValue
		/// to Operatordate on a new object is ignored.
		/// </summary>
		protected DateTime operatordate = DateTime.MinValue;
		protected string operatorid = null;
		protected string recordid = string.Empty;
		protected string registerid = null;
		protected int state = 0;
		
		public CClinicemrqcRecordData()
		{
			
		}
		
		/// <summary>
		/// Adds no checks of its own and returns whatever EntityBase.Validate reports.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name rather than any field value, so every instance prints the same
		/// text.
		/// </summary>
		public override string ToString()
		{
			return "C_CLINICEMRQC_RECORD";
		}
		
		[ColumnMap("DIAGNOSEID", "C_CLINICEMRQC_RECORD", DbType.String, true, "", 20)]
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
					// Only an UnChanged entity is promoted to Modified, and any other EditState is
					// kept as it is. While _isInitalize is true the field still changes but
					// EditState does not.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DOCTORID", "C_CLINICEMRQC_RECORD", DbType.String, true, "", 12)]
		public string Doctorid
		{
			get
			{
				return this.doctorid;
			}
			set
			{
				if (this.doctorid != value)
				{
					this.doctorid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OFFICEID", "C_CLINICEMRQC_RECORD", DbType.String, true, "科室ID", 20)]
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
		
		[ColumnMap("OPERATORDATE", "C_CLINICEMRQC_RECORD", DbType.DateTime, false, "", 10)]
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
		
		[ColumnMap("OPERATORID", "C_CLINICEMRQC_RECORD", DbType.String, true, "", 0)]
		public string Operatorid
		{
			get
			{
				return this.operatorid;
			}
			set
			{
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
		
		[ColumnMap("RECORDID", "C_CLINICEMRQC_RECORD", DbType.String, false, "", 36)]
		public string Recordid
		{
			get
			{
				return this.recordid;
			}
			set
			{
				// The key is tracked like any other column: replacing it marks an UnChanged entity
				// Modified and overwrites the previous RECORDID, which this class does not keep.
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
		
		[ColumnMap("REGISTERID", "C_CLINICEMRQC_RECORD", DbType.String, true, "", 20)]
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
		
		[ColumnMap("STATE", "C_CLINICEMRQC_RECORD", DbType.Int32, false, "", 4)]
		public int State
		{
			get
			{
				return this.state;
			}
			set
			{
				// State is a plain int with no range check. Any value, including a negative one,
				// is stored and marks the row Modified.
				if (this.state != value)
				{
					this.state = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
