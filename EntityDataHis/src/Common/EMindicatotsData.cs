/*
 * Maps one EM_INDICATORS row onto an EntityBase object through TableMap and ColumnMap, with
 * INDICATORSID as the key column. All nine properties are strings and share one setter pattern. A
 * value equal to the current one is ignored, and a new value is stored. The edit state then moves
 * from UnChanged to Modified unless _isInitalize is set. Writing the protected fields directly
 * would bypass that change tracking.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Common
{
    /// <summary>
    /// Row of EM_INDICATORS, keyed by INDICATORSID.
    /// </summary>
    [TableMap("EM_INDICATORS", "INDICATORSID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class EMindicatotsData : EntityBase
	{
		protected string calculationmode = null;
		protected string customcode = null;
		protected string icd = null;
		protected string indicatorsclass = null;
		protected string indicatorsclass1 = null;
		/// <summary>
		/// Only the key starts as an empty string; the eight other fields start null, so a column
		/// never set reads back as null.
		/// </summary>
		protected string indicatorsid = string.Empty;
		protected string indicatorsname = null;
		protected string indicatorstypeid = null;
		protected string memo = null;
		
		public EMindicatotsData()
		{
			
		}
		
		public override bool Validate()
		{
			// Delegates entirely to the base class; no column of this type is checked here.
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			// Yields the table name instead of any description of the row's values.
			return "EM_INDICATORS";
		}
		
		[ColumnMap("CALCULATIONMODE", "EM_INDICATORS", DbType.String, true, "", 0)]
		public string Calculationmode
		{
			get
			{
				return this.calculationmode;
			}
			set
			{
				// String != compares contents, so assigning an equal string, even a different
				// instance, neither stores it nor changes the state.
				if (this.calculationmode != value)
				{
					this.calculationmode = value;
					// Only UnChanged moves to Modified, so an object in any other state keeps it;
					// with _isInitalize true the value is stored but the state stays as it was.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CUSTOMCODE", "EM_INDICATORS", DbType.String, true, "", 0)]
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
		
		[ColumnMap("ICD", "EM_INDICATORS", DbType.String, true, "", 0)]
		public string Icd
		{
			get
			{
				return this.icd;
			}
			set
			{
				if (this.icd != value)
				{
					this.icd = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INDICATORSCLASS", "EM_INDICATORS", DbType.String, true, "", 0)]
		public string Indicatorsclass
		{
			get
			{
				return this.indicatorsclass;
			}
			set
			{
				if (this.indicatorsclass != value)
				{
					this.indicatorsclass = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INDICATORSCLASS1", "EM_INDICATORS", DbType.String, true, "", 0)]
		public string Indicatorsclass1
		{
			get
			{
				return this.indicatorsclass1;
			}
			set
			{
				if (this.indicatorsclass1 != value)
				{
					this.indicatorsclass1 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INDICATORSID", "EM_INDICATORS", DbType.String, false, "", 0)]
		public string Indicatorsid
		{
			get
			{
				return this.indicatorsid;
			}
			set
			{
				// Changing the key follows the same rule as the other columns: the object becomes
				// Modified, and this class keeps no copy of the old key value.
				if (this.indicatorsid != value)
				{
					this.indicatorsid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INDICATORSNAME", "EM_INDICATORS", DbType.String, true, "", 0)]
		public string Indicatorsname
		{
			get
			{
				return this.indicatorsname;
			}
			set
			{
				if (this.indicatorsname != value)
				{
					this.indicatorsname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INDICATORSTYPEID", "EM_INDICATORS", DbType.String, true, "", 0)]
		public string Indicatorstypeid
		{
			get
			{
				return this.indicatorstypeid;
			}
			set
			{
				if (this.indicatorstypeid != value)
				{
					this.indicatorstypeid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// MEMO's ColumnMap is the only one here whose last argument is non-zero (50); the other
		/// eight pass 0.
		/// </summary>
		[ColumnMap("MEMO", "EM_INDICATORS", DbType.String, true, "", 50)]
		public string Memo
		{
			get
			{
				return this.memo;
			}
			set
			{
				if (this.memo != value)
				{
					this.memo = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
