/*
 * Holds one row of T_DOCTOR_DETAIL as an EntityBase object keyed by GROUPID and GROUPDOCTORID
 * together. All six properties are mapped by ColumnMap and share one setter pattern. Equal values
 * are ignored. A new value moves EditState from UnChanged to Modified unless the base _isInitalize
 * flag is set.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.ErpPad
{
    /// <summary>
    /// Row of T_DOCTOR_DETAIL, keyed by GROUPID, GROUPDOCTORID.
    /// </summary>
    [TableMap("T_DOCTOR_DETAIL", "GROUPID", "GROUPDOCTORID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class TDoctorDetailData : EntityBase
	{
		/// <summary>
		/// Both key fields start as string.Empty, other strings as null, and operatortime as
		/// DateTime.MinValue.
		/// </summary>
		protected string groupdoctorid = string.Empty;
		protected string groupid = string.Empty;
		protected string groupwork = null;
		protected string level = null;
		protected string operatorid = null;
		protected DateTime operatortime = DateTime.MinValue;
		
		public TDoctorDetailData()
		{
			
		}
		
		/// <summary>
		/// Adds no checks of its own and returns EntityBase.Validate's result.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "T_DOCTOR_DETAIL";
		}
		
		[ColumnMap("GROUPDOCTORID", "T_DOCTOR_DETAIL", DbType.String, false, "", 0)]
		public string Groupdoctorid
		{
			get
			{
				return this.groupdoctorid;
			}
			set
			{
				// Changing either key part marks the row Modified; the former key value is not
				// retained.
				if (this.groupdoctorid != value)
				{
					this.groupdoctorid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("GROUPID", "T_DOCTOR_DETAIL", DbType.String, false, "", 0)]
		public string Groupid
		{
			get
			{
				return this.groupid;
			}
			set
			{
				if (this.groupid != value)
				{
					this.groupid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("GROUPWORK", "T_DOCTOR_DETAIL", DbType.String, true, "", 0)]
		public string Groupwork
		{
			get
			{
				return this.groupwork;
			}
			set
			{
				if (this.groupwork != value)
				{
					this.groupwork = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("LEVEL", "T_DOCTOR_DETAIL", DbType.String, true, "", 0)]
		public string Level
		{
			get
			{
				return this.level;
			}
			set
			{
				// String != compares text, so reassigning identical text leaves EditState as it
				// was.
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
		
		[ColumnMap("OPERATORID", "T_DOCTOR_DETAIL", DbType.String, true, "", 0)]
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
		
		[ColumnMap("OPERATORTIME", "T_DOCTOR_DETAIL", DbType.DateTime, false, "", 10)]
		public DateTime Operatortime
		{
			get
			{
				return this.operatortime;
			}
			set
			{
				// A plain DateTime defaulting to MinValue. TDoctorGroupData maps its OPERATORTIME
				// column as DateTime? starting at null instead.
				if (this.operatortime != value)
				{
					this.operatortime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
