/*
 * Holds one row of T_DOCTOR_GROUP as an EntityBase object keyed by GROUPID, with five ColumnMap
 * properties. Every setter stores only a changed value and moves EditState from UnChanged to
 * Modified outside initialisation. OPERATORTIME is held as a nullable DateTime, so an unset time
 * is null here, not DateTime.MinValue.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.ErpPad
{
    /// <summary>
    /// Row of T_DOCTOR_GROUP, keyed by GROUPID.
    /// </summary>
    [TableMap("T_DOCTOR_GROUP", "GROUPID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class TDoctorGroupData : EntityBase
	{
		/// <summary>
		/// The key starts as string.Empty, and the other strings and operatortime start as null.
		/// </summary>
		protected string groupid = string.Empty;
		protected string groupname = null;
		protected string officeid = null;
		protected string operatorid = null;
		protected DateTime? operatortime = null;
		
		public TDoctorGroupData()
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
			return "T_DOCTOR_GROUP";
		}
		
		[ColumnMap("GROUPID", "T_DOCTOR_GROUP", DbType.String, false, "", 0)]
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
		
		[ColumnMap("GROUPNAME", "T_DOCTOR_GROUP", DbType.String, true, "", 0)]
		public string Groupname
		{
			get
			{
				return this.groupname;
			}
			set
			{
				if (this.groupname != value)
				{
					this.groupname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OFFICEID", "T_DOCTOR_GROUP", DbType.String, true, "科室ID", 20)]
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
		
		[ColumnMap("OPERATORID", "T_DOCTOR_GROUP", DbType.String, true, "", 0)]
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
		
		[ColumnMap("OPERATORTIME", "T_DOCTOR_GROUP", DbType.DateTime, true, "", 10)]
		public DateTime? Operatortime
		{
			get
			{
				return this.operatortime;
			}
			set
			{
				// Uses lifted != on DateTime?: null against null is no change, and null against a
				// value is a change. Two values compare by ticks. For example, assigning null to a
				// fresh object leaves EditState UnChanged.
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
