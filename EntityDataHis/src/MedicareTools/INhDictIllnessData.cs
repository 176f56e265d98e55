/*
 * Holds one row of an illness dictionary as an entity mapped by its TableMap attribute to
 * I_NH_DICT_ILLNESS, with ILLNESSID as the key column. Each property is backed by a protected
 * field that starts with a default value and carries a ColumnMap attribute giving its column name,
 * table, DbType and length. Every setter stores the new value only when it differs from the old
 * one. It then moves EditState from UnChanged to Modified, but only while _isInitalize is false,
 * so values assigned with that flag set leave the entity unchanged.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;

namespace EntityData.His.MedicareTools
{
	/// <summary>
	/// 医保病种字典实体(二清使用)
	/// </summary>
	/// <remarks></remarks>
	[Serializable]
	[TableMap("I_NH_DICT_ILLNESS", new string[] {"ILLNESSID"})]
	public class INhDictIllnessData : EntityBase
	{
		
		#region Declarations
        /// <summary>
        /// 单病种ID
        /// </summary>
		protected string illnessid = string.Empty; 
        /// <summary>
        /// 序号
        /// </summary>
		protected int serialno = int.Parse("0"); 
        /// <summary>
        /// 病种名称
        /// </summary>
		protected string illname = string.Empty; 
        /// <summary>
        /// 拼音简码
        /// </summary>
		protected string name_pyjm = null; 
        /// <summary>
        /// 定额标准
        /// </summary>
		protected decimal rationstan = decimal.Parse("0"); 
        /// <summary>
        /// 补助标准
        /// </summary>
		protected decimal subsidystan = decimal.Parse("0"); 
        /// <summary>
        /// 自付标准
        /// </summary>
		protected decimal selfstan = decimal.Parse("0"); 
        /// <summary>
        /// 备注
        /// </summary>
		protected string remark = string.Empty; 
        /// <summary>
        /// 操作员ID
        /// </summary>
		protected string operatorid = string.Empty; 
        /// <summary>
        /// 操作员
        /// </summary>
        protected string operatorname = string.Empty;
        /// <summary>
        /// 创建日期
        /// </summary>
		protected DateTime createdate = DateTime.MinValue; 
        /// <summary>
        /// 操作日期
        /// </summary>
		protected DateTime operatedate = DateTime.MinValue; 
        /// <summary>
        /// 是否可用
        /// </summary>
        protected int is_enable = int.Parse("1");
		#endregion
		
		#region Constructors
		// Does nothing; defaults come from the field initializers: decimals and SerialNo start at
		// 0, Is_Enable at 1, both dates at DateTime.MinValue, and most strings at empty.
		public INhDictIllnessData()
		{
		}
		#endregion

		#region Validate
		public override bool Validate()
		{
			// Adds no checks of its own, so the result is exactly what the base entity's
			// validation returns.
			bool isSuccess = base.Validate();
			return isSuccess;
		}
		#endregion

		#region ToString
		public override string ToString()
		{
			// Returns the table name from the TableMap attribute, not any field values, so every
			// instance prints the same text.
			return "I_NH_DICT_ILLNESS";
		}
		#endregion

		#region
		/// <summary>
		/// 单病种ID
		/// </summary>
		[ColumnMap("ILLNESSID", "I_NH_DICT_ILLNESS", System.Data.DbType.String, false, "单病种ID", 20)]
		public string IllnessID
		{
			get
			{ 
				return this.illnessid;
			}
			set
			{
				// A string comparison with != compares contents, so assigning an equal string
				// causes no state change.
				if (this.illnessid != value)
				{
					this.illnessid = value;
					// Only UnChanged is promoted to Modified; any other state, such as one already
					// set to Modified, is left as it is, and nothing changes while _isInitalize is
					// true.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// 序号
		/// </summary>
		[ColumnMap("SERIALNO", "I_NH_DICT_ILLNESS", System.Data.DbType.Int32, true, "序号", 4)]
		public int SerialNo
		{
			get
			{ 
				return this.serialno;
			}
			set
			{
				if (this.serialno != value)
				{
					this.serialno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// 病种名称
		/// </summary>
		[ColumnMap("ILLNAME", "I_NH_DICT_ILLNESS", System.Data.DbType.String, false, "病种名称", 80)]
		public string IllName
		{
			get
			{ 
				return this.illname;
			}
			set
			{
				if (this.illname != value)
				{
					this.illname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// 拼音简码
		/// </summary>
		[ColumnMap("NAME_PYJM", "I_NH_DICT_ILLNESS", System.Data.DbType.String, true, "拼音简码", 40)]
		public string Name_PYJM
		{
			get
			{ 
				// Unlike the other string fields, this one starts as null, so callers may get null
				// back until a value is assigned.
				return this.name_pyjm;
			}
			set
			{
				if (this.name_pyjm != value)
				{
					this.name_pyjm = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// 定额标准
		/// </summary>
		[ColumnMap("RATIONSTAN", "I_NH_DICT_ILLNESS", System.Data.DbType.Decimal, false, "定额标准", 18)]
		public decimal RationStan
		{
			get
			{ 
				return this.rationstan;
			}
			set
			{
				// Example: on an UnChanged entity with _isInitalize false, setting RationStan from
				// 0 to 12.5 stores it and marks the entity Modified; setting 12.5 again skips the
				// whole block.
				if (this.rationstan != value)
				{
					this.rationstan = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// 补助标准
		/// </summary>
		[ColumnMap("SUBSIDYSTAN", "I_NH_DICT_ILLNESS", System.Data.DbType.Decimal, false, "补助标准", 18)]
		public decimal SubsidyStan
		{
			get
			{ 
				return this.subsidystan;
			}
			set
			{
				if (this.subsidystan != value)
				{
					this.subsidystan = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// 自付标准
		/// </summary>
		[ColumnMap("SELFSTAN", "I_NH_DICT_ILLNESS", System.Data.DbType.Decimal, false, "自付标准", 18)]
		public decimal SelfStan
		{
			get
			{ 
				return this.selfstan;
			}
			set
			{
				if (this.selfstan != value)
				{
					this.selfstan = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// 备注
		/// </summary>
		[ColumnMap("REMARK", "I_NH_DICT_ILLNESS", System.Data.DbType.String, true, "备注", 200)]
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
		/// 操作员ID
		/// </summary>
		[ColumnMap("OPERATORID", "I_NH_DICT_ILLNESS", System.Data.DbType.String, false, "操作员ID", 20)]
		public string OperatorID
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

        /// <summary>
        /// 操作员
        /// </summary>
        [ColumnMap("OperatorName", "T_OPERATOR", System.Data.DbType.String, false, "操作员", 30)]
        public string OperatorName
        {
            // Its ColumnMap names table T_OPERATOR and column OperatorName, while every other
            // property here names I_NH_DICT_ILLNESS.
            get
            {
                return this.operatorname;
            }
            set
            {
                if (this.operatorname != value)
                {
                    this.operatorname = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
                }
            }
        }
		
		/// <summary>
		/// 创建日期
		/// </summary>
		[ColumnMap("CREATEDATE", "I_NH_DICT_ILLNESS", System.Data.DbType.DateTime, false, "创建日期", 10)]
		public DateTime CreateDate
		{
			get
			{ 
				// Reads DateTime.MinValue until a date is assigned, so that value means no date
				// has been set on this instance.
				return this.createdate;
			}
			set
			{
				// DateTime equality compares ticks, so a value differing only in milliseconds
				// still counts as a change and marks the entity Modified.
				if (this.createdate != value)
				{
					this.createdate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// 操作日期
		/// </summary>
		[ColumnMap("OPERATEDATE", "I_NH_DICT_ILLNESS", System.Data.DbType.DateTime, false, "操作日期", 10)]
		public DateTime OperateDate
		{
			get
			{ 
				return this.operatedate;
			}
			set
			{
				if (this.operatedate != value)
				{
					this.operatedate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// 是否可用
		/// </summary>
		[ColumnMap("IS_ENABLE", "I_NH_DICT_ILLNESS", System.Data.DbType.Int32, false, "是否可用", 4)]
		public int Is_Enable
		{
			get
			{ 
				// Starts at 1, so a new instance reads as enabled unless 0 or another value is
				// assigned.
				return this.is_enable;
			}
			set
			{
				if (this.is_enable != value)
				{
					this.is_enable = value;
					// Follows the same rule as every other setter; a change made while
					// _isInitalize is true updates the field without marking the entity Modified.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		#endregion
	}
}
