/*
 * Maps one row of I_BALANCE_INFODETAIL to an object whose key is the four columns MEDICARETYPE,
 * BALANCEID, MEDTYPE and DETAILID. Each property pairs a protected field with a ColumnMap that
 * gives the column name, table, DbType and size. Every setter follows the same change-tracking
 * rule. A new value that differs from the stored one is saved, and an UnChanged entity becomes
 * Modified unless the base class's _isInitalize flag is set. Validate and ToString add no checks
 * or data of their own.
 */
using System; 
using System.Data; 
using SystemFramework.NewCommon; 

namespace EntityData.His.Medicare
{	
	/// <summary>
	/// 实体类    	 
	/// </summary>
	[Serializable]
	[TableMap("I_BALANCE_INFODETAIL", //表明
		new string[]{"MEDICARETYPE","BALANCEID","MEDTYPE","DETAILID"})] //主键字段集合
	public class IBalanceInfodetailData: EntityBase 
	{

		#region Defines

   	   	// The key fields start at 0 or string.Empty, not null. Their ColumnMap passes false as the
   	   	// boolean argument, while every other column here passes true.
   	   	protected int medicaretype = 0;
   	   	protected string balanceid = string.Empty;
   	   	protected string medtype = string.Empty;
   	   	protected string detailid = string.Empty;
   	   	// Non-key fields start as null, so a new entity holds no value for them. Assigning "" to
   	   	// one of these still counts as a change, because "" differs from null.
   	   	protected string item1 = null;
   	   	protected string item4 = null;
   	   	protected string item5 = null;
   	   	protected string item6 = null;
   	   	protected string item7 = null;
   	   	protected string item8 = null;
   	   	protected string item9 = null;
   	   	protected int? item10 = null;
   	   	// The fields are declared out of numeric order (item2 and item3 after item10, item11
   	   	// last). Only the ColumnMap name ties each property to its column, so the order here is
   	   	// not the column order.
   	   	protected string item2 = null;//保险支付
   	   	protected string item3 = null;//退款

   	   	// Nullable value types let these columns stay empty. item13, item14 and item20 are Double,
   	   	// so amounts held here are binary floating point, not decimal.
   	   	protected int? item12 = null;//费用类型
   	   	protected double? item13 = null;//基金支付
   	   	protected double? item14 = null;//进入个人账户
   	   	protected string item15 = null;//商品名
   	   	// Maps the DETAILTYPE column, even though it is declared among the numbered items.
   	   	protected string detailtype = null;//费用类型
   	   	protected int? item11 = null;//自付比例
		
		#region 新加字段
		// This group follows the same pattern as the fields above, and item20 is its only
		// non-string field.
		protected string item16 = null;//社会保障号（出院)
		protected string item17 = null;
		protected string item18 = null;
		protected string item19 = null;
		protected double? item20 = null;//保险最高限价(21,22,23)
		protected string item21 = null;
		protected string item22 = null;
		protected string item23 = null;
		#endregion
		#endregion

		#region Property
		 /// <summary>
		///  数据库字段映射
		/// </summary>
        [ColumnMap("MEDICARETYPE", "I_BALANCE_INFODETAIL", System.Data.DbType.Int32, false, "", 4)]
		public int Medicaretype
		{
			set
			{
				// The stored value changes only when the new value differs, so repeating the same
				// assignment never marks the entity as modified. For example, setting 2 when 2 is
				// already held leaves EditState alone.
				if(medicaretype != value)
				{
					medicaretype = value;
					// While _isInitalize is true, values are stored without touching EditState, so
					// loading a row from the database does not mark it dirty. Only UnChanged is
					// moved to Modified; any other state is left as it is.
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			// Returns the field directly, with no conversion or default handling.
			get {return medicaretype ;}			
		}

		 /// <summary>
		///  数据库字段映射
		/// </summary>
        [ColumnMap("BALANCEID", "I_BALANCE_INFODETAIL", System.Data.DbType.String, false, "", 40)]
		public string Balanceid
		{
			set
			{
				// String inequality compares the characters, so "a" replacing "A" counts as a
				// change. null and "" also count as different.
				if(balanceid != value)
				{
					balanceid = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return balanceid ;}			
		}

		 /// <summary>
		///  数据库字段映射
		/// </summary>
        [ColumnMap("MEDTYPE", "I_BALANCE_INFODETAIL", System.Data.DbType.String, false, "", 20)]
		public string Medtype
		{
			set
			{
				if(medtype != value)
				{
					medtype = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return medtype ;}			
		}

		 /// <summary>
		///  数据库字段映射
		/// </summary>
        [ColumnMap("DETAILID", "I_BALANCE_INFODETAIL", System.Data.DbType.String, false, "", 36)]
		public string Detailid
		{
			set
			{
				if(detailid != value)
				{
					detailid = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return detailid ;}			
		}

		 /// <summary>
		///  数据库字段映射
		/// </summary>
        [ColumnMap("ITEM1", "I_BALANCE_INFODETAIL", System.Data.DbType.String, true, "", 40)]
		public string Item1
		{
			set
			{
				if(item1 != value)
				{
					item1 = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return item1 ;}			
		}

		 /// <summary>
		///  数据库字段映射
		/// </summary>
        [ColumnMap("ITEM4", "I_BALANCE_INFODETAIL", System.Data.DbType.String, true, "", 40)]
		public string Item4
		{
			set
			{
				if(item4 != value)
				{
					item4 = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return item4 ;}			
		}

		 /// <summary>
		///  数据库字段映射
		/// </summary>
        [ColumnMap("ITEM5", "I_BALANCE_INFODETAIL", System.Data.DbType.String, true, "", 40)]
		public string Item5
		{
			set
			{
				if(item5 != value)
				{
					item5 = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return item5 ;}			
		}

		 /// <summary>
		///  数据库字段映射
		/// </summary>
        [ColumnMap("ITEM6", "I_BALANCE_INFODETAIL", System.Data.DbType.String, true, "", 40)]
		public string Item6
		{
			set
			{
				if(item6 != value)
				{
					item6 = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return item6 ;}			
		}

		 /// <summary>
		///  数据库字段映射
		/// </summary>
        [ColumnMap("ITEM7", "I_BALANCE_INFODETAIL", System.Data.DbType.String, true, "", 40)]
		public string Item7
		{
			set
			{
				if(item7 != value)
				{
					item7 = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return item7 ;}			
		}

		 /// <summary>
		///  数据库字段映射
		/// </summary>
        [ColumnMap("ITEM8", "I_BALANCE_INFODETAIL", System.Data.DbType.String, true, "", 100)]
		public string Item8
		{
			set
			{
				if(item8 != value)
				{
					item8 = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return item8 ;}			
		}

		 /// <summary>
		///  数据库字段映射
		/// </summary>
        [ColumnMap("ITEM9", "I_BALANCE_INFODETAIL", System.Data.DbType.String, true, "", 100)]
		public string Item9
		{
			set
			{
				if(item9 != value)
				{
					item9 = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return item9 ;}			
		}

		 /// <summary>
		///  数据库字段映射
		/// </summary>
        [ColumnMap("ITEM10", "I_BALANCE_INFODETAIL", System.Data.DbType.Int32, true, "", 4)]
		public int? Item10
		{
			set
			{
				// Lifted nullable comparison: null against null is equal, so nothing changes. null
				// against 0 is unequal, so storing 0 over null marks the entity as modified.
				if(item10 != value)
				{
					item10 = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return item10 ;}			
		}

		 /// <summary>
		///  数据库字段映射
		/// </summary>
        [ColumnMap("ITEM2", "I_BALANCE_INFODETAIL", System.Data.DbType.String, true, "", 40)]
		public string Item2
		{
			set
			{
				if(item2 != value)
				{
					item2 = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return item2 ;}			
		}

		 /// <summary>
		///  数据库字段映射
		/// </summary>
        [ColumnMap("ITEM3", "I_BALANCE_INFODETAIL", System.Data.DbType.String, true, "", 40)]
		public string Item3
		{
			set
			{
				if(item3 != value)
				{
					item3 = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return item3 ;}			
		}

		 /// <summary>
		///  数据库字段映射
		/// </summary>
        [ColumnMap("ITEM12", "I_BALANCE_INFODETAIL", System.Data.DbType.Int32, true, "", 4)]
		public int? Item12
		{
			set
			{
				if(item12 != value)
				{
					item12 = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return item12 ;}			
		}

		 /// <summary>
		///  数据库字段映射
		/// </summary>
        [ColumnMap("ITEM13", "I_BALANCE_INFODETAIL", System.Data.DbType.Double, true, "", 8)]
		public double? Item13
		{
			set
			{
				// Double comparison: NaN never equals itself, so assigning NaN when NaN is already
				// stored still enters this branch and marks the entity as modified. 0.0 and -0.0
				// compare equal, so swapping one for the other is ignored.
				if(item13 != value)
				{
					item13 = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return item13 ;}			
		}

		 /// <summary>
		///  数据库字段映射
		/// </summary>
        [ColumnMap("ITEM14", "I_BALANCE_INFODETAIL", System.Data.DbType.Double, true, "", 8)]
		public double? Item14
		{
			set
			{
				if(item14 != value)
				{
					item14 = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return item14 ;}			
		}

		 /// <summary>
		///  数据库字段映射
		/// </summary>
        [ColumnMap("ITEM15", "I_BALANCE_INFODETAIL", System.Data.DbType.String, true, "", 100)]
		public string Item15
		{
			set
			{
				if(item15 != value)
				{
					item15 = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return item15 ;}			
		}

		 /// <summary>
		///  数据库字段映射
		/// </summary>
        [ColumnMap("DETAILTYPE", "I_BALANCE_INFODETAIL", System.Data.DbType.String, true, "", 40)]
		public string Detailtype
		{
			set
			{
				// Detailtype uses the same rule as the numbered items. Assigning null over null
				// leaves the state unchanged.
				if(detailtype != value)
				{
					detailtype = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return detailtype ;}			
		}

		 /// <summary>
		///  数据库字段映射
		/// </summary>
        [ColumnMap("ITEM11", "I_BALANCE_INFODETAIL", System.Data.DbType.Int32, true, "", 4)]
		public int? Item11
		{
			set
			{
				if(item11 != value)
				{
					item11 = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return item11 ;}			
		}
		#region 新加字段
		 /// <summary>
		///  数据库字段映射 社会保障号（出院)
		/// </summary>
        [ColumnMap("ITEM16", "I_BALANCE_INFODETAIL", System.Data.DbType.String, true, "", 40)]
		public string Item16
		{
			set
			{
				if(item16 != value)
				{
					item16 = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return item16 ;}			
		}

		 /// <summary>
		///  数据库字段映射
		/// </summary>
        [ColumnMap("ITEM17", "I_BALANCE_INFODETAIL", System.Data.DbType.String, true, "", 40)]
		public string Item17
		{
			set
			{
				if(item17 != value)
				{
					item17 = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return item17 ;}			
		}

		 /// <summary>
		///  数据库字段映射
		/// </summary>
        [ColumnMap("ITEM18", "I_BALANCE_INFODETAIL", System.Data.DbType.String, true, "", 40)]
		public string Item18
		{
			set
			{
				if(item18 != value)
				{
					item18 = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return item18 ;}			
		}

		 /// <summary>
		///  数据库字段映射
		/// </summary>
        [ColumnMap("ITEM19", "I_BALANCE_INFODETAIL", System.Data.DbType.String, true, "", 40)]
		public string Item19
		{
			set
			{
				if(item19 != value)
				{
					item19 = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return item19 ;}			
		}

		 /// <summary>
		///  数据库字段映射 保险最高限价(21,22,23)
		/// </summary>
        [ColumnMap("ITEM20", "I_BALANCE_INFODETAIL", System.Data.DbType.Double, true, "", 8)]
		public double? Item20
		{
			set
			{
				// Same double comparison as Item13, so the NaN and signed-zero cases behave the
				// same way here.
				if(item20 != value)
				{
					item20 = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return item20 ;}			
		}

		 /// <summary>
		///  数据库字段映射
		/// </summary>
        [ColumnMap("ITEM21", "I_BALANCE_INFODETAIL", System.Data.DbType.String, true, "", 40)]
		public string Item21
		{
			set
			{
				if(item21 != value)
				{
					item21 = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return item21 ;}			
		}

		 /// <summary>
		///  数据库字段映射
		/// </summary>
        [ColumnMap("ITEM22", "I_BALANCE_INFODETAIL", System.Data.DbType.String, true, "", 40)]
		public string Item22
		{
			set
			{
				if(item22 != value)
				{
					item22 = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return item22 ;}			
		}

		 /// <summary>
		///  数据库字段映射
		/// </summary>
        [ColumnMap("ITEM23", "I_BALANCE_INFODETAIL", System.Data.DbType.String, true, "", 20)]
		public string Item23
		{
			set
			{
				// Item23 is mapped with a size of 20, half of most neighbouring string columns.
				// The setter itself does not check length.
				if(item23 != value)
				{
					item23 = value;
					if((!_isInitalize) && (EditState == EntityState.UnChanged))
					{
						EditState = EntityState.Modified;
					}
				}
			}
			get {return item23 ;}			
		}
		#endregion
		#endregion
		
		#region Method		
		/// <summary>
		/// 验证实体数据
		/// </summary>
		public override bool Validate()
		{	
			// Validation is left entirely to the base class; no rule on these columns is checked
			// here.
			bool ret = base.Validate();
			return ret;		
		}
		/// <summary>
		/// 获取实体名称
		/// </summary>
		public override string ToString()
		{
			// Returns the table name, the same one given to TableMap, so every instance prints
			// identically whatever its field values are.
			return"I_BALANCE_INFODETAIL";
		}   
		#endregion
	}
}
