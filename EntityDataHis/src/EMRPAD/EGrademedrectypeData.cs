/*
 * Holds one E_GRADEMEDRECTYPE row that consists only of its two string key columns, GRADEID and
 * MEDRECID. A setter that changes a value moves EditState from UnChanged to Modified unless
 * _isInitalize is true.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.EMRPAD
{
    /// <summary>
    /// Row of E_GRADEMEDRECTYPE, keyed by GRADEID, MEDRECID.
    /// </summary>
    [TableMap("E_GRADEMEDRECTYPE", "GRADEID", "MEDRECID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class EGrademedrectypeData : EntityBase
	{
		/// <summary>
		/// Both key fields start as string.Empty, not null.
		/// </summary>
		protected string gradeid = string.Empty;
		protected string medrecid = string.Empty;
		
		public EGrademedrectypeData()
		{
			
		}
		
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "E_GRADEMEDRECTYPE";
		}
		
		[ColumnMap("GRADEID", "E_GRADEMEDRECTYPE", DbType.String, false, "", 0)]
		public string Gradeid
		{
			get
			{
				return this.gradeid;
			}
			set
			{
				// The string != operator compares text, so assigning an equal string leaves
				// EditState untouched, while null to "" counts as a change.
				if (this.gradeid != value)
				{
					this.gradeid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MEDRECID", "E_GRADEMEDRECTYPE", DbType.String, false, "内码", 10)]
		public string Medrecid
		{
			get
			{
				return this.medrecid;
			}
			set
			{
				if (this.medrecid != value)
				{
					this.medrecid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
