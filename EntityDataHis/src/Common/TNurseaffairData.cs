/*
 * Maps a row of T_NURSEAFFAIR, keyed by NURSEAFFAIRID, to an EntityBase with three string
 * properties. Each setter stores only a changed value and, outside initialization, turns an
 * UnChanged EditState into Modified. Validate defers entirely to the base class.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Common
{
    /// <summary>
    /// Row of T_NURSEAFFAIR, keyed by NURSEAFFAIRID.
    /// </summary>
    [TableMap("T_NURSEAFFAIR", "NURSEAFFAIRID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class TNurseaffairData : EntityBase
	{
		/// <summary>
		/// Only the key starts as an empty string rather than null.
		/// </summary>
		protected string nurseaffairid = string.Empty;
		protected string nurseaffairname = null;
		protected string remark = null;
		
		public TNurseaffairData()
		{
			
		}
		
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name, not any field value.
		/// </summary>
		public override string ToString()
		{
			return "T_NURSEAFFAIR";
		}
		
		[ColumnMap("NURSEAFFAIRID", "T_NURSEAFFAIR", DbType.String, false, "", 0)]
		public string Nurseaffairid
		{
			get
			{
				return this.nurseaffairid;
			}
			// Changing the key on an UnChanged entity marks it Modified like any other column, and
			// nothing here keeps the old key value.
			set
			{
				if (this.nurseaffairid != value)
				{
					this.nurseaffairid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("NURSEAFFAIRNAME", "T_NURSEAFFAIR", DbType.String, true, "", 0)]
		public string Nurseaffairname
		{
			get
			{
				return this.nurseaffairname;
			}
			set
			{
				if (this.nurseaffairname != value)
				{
					this.nurseaffairname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("REMARK", "T_NURSEAFFAIR", DbType.String, true, "备注", 50)]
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
	}
}
