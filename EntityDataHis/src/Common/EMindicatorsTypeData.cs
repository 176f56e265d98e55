/*
 * Maps one EM_INDICATORSTYPE row onto an EntityBase object through the TableMap and ColumnMap
 * attributes, with INDICATORSTYPEID as the key column. Each property setter stores only a value
 * that differs from the current one. While _isInitalize is false, the setter then moves an
 * UnChanged object to Modified and leaves other edit states alone.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Common
{
    /// <summary>
    /// Row of EM_INDICATORSTYPE, keyed by INDICATORSTYPEID.
    /// </summary>
    [TableMap("EM_INDICATORSTYPE", "INDICATORSTYPEID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class EMindicatorsTypeData : EntityBase
	{
		protected string customCode = null;
		protected string indicatorsType = null;
		/// <summary>
		/// The key starts as an empty string, not null, so a new object's key compares equal to "";
		/// the other three fields start null.
		/// </summary>
		protected string indicatorsTypeId = string.Empty;
		protected string memo = null;
		
		public EMindicatorsTypeData()
		{
			
		}
		
		public override bool Validate()
		{
			// Adds no checks of its own; the result is exactly what the base class returns.
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			// Returns the table name, not field values, so logging the object shows only
			// EM_INDICATORSTYPE.
			return "EM_INDICATORSTYPE";
		}
		
		[ColumnMap("CUSTOMCODE", "EM_INDICATORSTYPE", DbType.String, true, "", 0)]
		public string CustomCode
		{
			get
			{
				return this.customCode;
			}
			set
			{
				if (this.customCode != value)
				{
					this.customCode = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INDICATORSTYPE", "EM_INDICATORSTYPE", DbType.String, true, "", 0)]
		public string IndicatorsType
		{
			get
			{
				return this.indicatorsType;
			}
			set
			{
				if (this.indicatorsType != value)
				{
					this.indicatorsType = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INDICATORSTYPEID", "EM_INDICATORSTYPE", DbType.String, false, "", 0)]
		public string IndicatorsTypeId
		{
			get
			{
				return this.indicatorsTypeId;
			}
			set
			{
				if (this.indicatorsTypeId != value)
				{
					this.indicatorsTypeId = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MEMO", "EM_INDICATORSTYPE", DbType.String, true, "", 50)]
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
