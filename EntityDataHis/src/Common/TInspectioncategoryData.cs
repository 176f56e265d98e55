/*
 * Maps one row of T_INSPECTIONCATEGORY onto an EntityBase object. TableMap names the table and its
 * key column, and each property's ColumnMap names its column, its DbType and further column
 * settings. Every setter follows the same change-tracking rule: it stores a new value and, unless
 * the entity is still initializing, moves EditState from UnChanged to Modified. Validate and
 * ToString add nothing beyond the base check and the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Common
{
    /// <summary>
    /// Row of T_INSPECTIONCATEGORY, keyed by INSPECTIONID.
    /// </summary>
    [TableMap("T_INSPECTIONCATEGORY", "INSPECTIONID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class TInspectioncategoryData : EntityBase
	{
		protected string codeno = null;
		protected string customerno = null;
		protected string inspectioncate = null;
		/// <summary>
		/// The key starts as an empty string while the other columns start as null, so a fresh
		/// instance has a non-null INSPECTIONID.
		/// </summary>
		protected string inspectionid = string.Empty;
		protected string remark = null;
		protected string spellno = null;
		protected string strokeno = null;
		
		public TInspectioncategoryData()
		{
			
		}
		
		/// <summary>
		/// Adds no checks of its own; the result is exactly what EntityBase.Validate returns.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "T_INSPECTIONCATEGORY";
		}
		
		[ColumnMap("CODENO", "T_INSPECTIONCATEGORY", DbType.String, true, "代码", 10)]
		public string Codeno
		{
			get
			{
				return this.codeno;
			}
			// Example: on an entity loaded with Codeno "A" and state UnChanged, assigning "A" does
			// nothing, "B" marks it Modified, and putting "A" back leaves it Modified. Other
			// states, and any assignment while _isInitalize is set, are left as they are. The
			// comparison is ordinal, and null and "" count as different.
			set
			{
				if (this.codeno != value)
				{
					this.codeno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CUSTOMERNO", "T_INSPECTIONCATEGORY", DbType.String, true, "", 0)]
		public string Customerno
		{
			get
			{
				return this.customerno;
			}
			set
			{
				if (this.customerno != value)
				{
					this.customerno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INSPECTIONCATE", "T_INSPECTIONCATEGORY", DbType.String, true, "", 0)]
		public string Inspectioncate
		{
			get
			{
				return this.inspectioncate;
			}
			set
			{
				if (this.inspectioncate != value)
				{
					this.inspectioncate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Only the key column has false as the fourth ColumnMap argument here; every other column
		/// has true.
		/// </summary>
		[ColumnMap("INSPECTIONID", "T_INSPECTIONCATEGORY", DbType.String, false, "", 0)]
		public string Inspectionid
		{
			get
			{
				return this.inspectionid;
			}
			set
			{
				if (this.inspectionid != value)
				{
					this.inspectionid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("REMARK", "T_INSPECTIONCATEGORY", DbType.String, true, "备注", 50)]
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
		
		[ColumnMap("SPELLNO", "T_INSPECTIONCATEGORY", DbType.String, true, "拼音码", 10)]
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
		
		[ColumnMap("STROKENO", "T_INSPECTIONCATEGORY", DbType.String, true, "五笔码", 10)]
		public string Strokeno
		{
			get
			{
				return this.strokeno;
			}
			set
			{
				if (this.strokeno != value)
				{
					this.strokeno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
