/*
 * Holds one row of the I_BALANCE_LIQUIDATIONAPPLY table as an entity built on
 * SystemFramework.NewCommon.EntityBase, with one backing field and one mapped property per column.
 * The class and column attributes give the mapping layer the table name, column names, DbType
 * values and a per-column flag. Every property setter applies the same change-tracking rule to the
 * inherited EditState: it moves from UnChanged to Modified only when the value really changes and
 * the inherited _isInitalize flag is false. Assignments made while that flag is set store the
 * value but leave the state as it was. Validation and the string form add nothing beyond the base
 * class and the table name.
 */
using System;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// Serializable lets the entity pass through the standard .NET serializers; the table attribute
	/// carries the table name and an array holding ICODE, the same column name the Icode property
	/// maps below.
	/// </summary>
	[System.Serializable()]
	[SystemFramework.NewCommon.TableMapAttribute("I_BALANCE_LIQUIDATIONAPPLY", new string[]{"ICODE"})]
	public class IBalanceLiquidationapplyData : SystemFramework.NewCommon.EntityBase
	{
		// Defaults decide the first comparison in each setter: a field starting at string.Empty
		// sees a null assignment as a change, a field starting at null sees an empty string as a
		// change, and assigning the default value itself leaves EditState untouched.
		protected string icode = string.Empty;
		protected string yab003 = string.Empty;
		// Non-nullable date columns start at DateTime.MinValue; DateTime equality compares ticks
		// only, so assigning a value with the same ticks but a different Kind counts as unchanged
		// in the setter.
		protected System.DateTime yke151 = DateTime.MinValue;
		protected string ykb037 = string.Empty;
		protected string yka316 = string.Empty;
		// The two nullable doubles start at null and their columns carry true as the
		// ColumnMapAttribute flag, while yka107 is a plain double starting at 0 with the flag
		// false; the string fields follow the same split, true where the default is null and false
		// where it is string.Empty.
		protected double? yka055 = null;
		protected double? yka065 = null;
		// A plain double compares with !=, so assigning NaN when the field already holds NaN still
		// counts as a change, because NaN never equals itself.
		protected double yka107 = 0D;
		protected string status = null;
		protected string ykb053 = string.Empty;
		protected string item1 = null;
		protected string item2 = null;
		protected string item3 = string.Empty;
		protected string item4 = null;
		protected string item5 = null;
		protected string item6 = null;
		protected string item7 = null;
		protected string item8 = null;
		protected System.DateTime startdate = DateTime.MinValue;

		// コンストラクタ		
		public IBalanceLiquidationapplyData()
		{
		}

		/// <summary>
		/// クラスのデータが正しいかおよびmust入力のチェック
		/// </summary>
		public override bool Validate()
		{
			// Only the base-class check runs; no column of this entity adds its own rule, so the
			// result is exactly what EntityBase.Validate returns.
			bool ret = base.Validate();
			return ret;
		}

		/// <summary>
		/// I_BALANCE_LIQUIDATIONAPPLYテーブルのエンティティデータをMappingする								
		/// </summary>
		public override string ToString()
		{
			// Returns the same table name passed to TableMapAttribute and ColumnMapAttribute, so
			// the string form of any instance is the table name rather than its column values.
			return "I_BALANCE_LIQUIDATIONAPPLY";
		}
#region プロパティ
		/// <summary>
		/// ICODE
		/// I_BALANCE_LIQUIDATIONAPPLY
		/// </summary>
		[SystemFramework.NewCommon.ColumnMapAttribute("ICODE","I_BALANCE_LIQUIDATIONAPPLY",System.Data.DbType.String,false,"",36)]
		public string Icode
		{
			get
			{
				return this.icode;
			}
			set
			{
				// The guard uses string value equality, so assigning an equal string held in a
				// different instance does nothing, while null and string.Empty count as different
				// values here.
				if (this.icode!=value)
				{
					this.icode = value;
					// While _isInitalize is true the new value is stored but EditState is left
					// alone, so assignments made during initialization do not mark the entity as
					// changed.
					if (!this._isInitalize
						&& this.EditState==SystemFramework.NewCommon.EntityState.UnChanged)
					{
						// Only UnChanged is promoted; any other EditState value is kept as it was,
						// so a second edit on an entity already marked does not overwrite its
						// state.
						this.EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// YAB003
		/// I_BALANCE_LIQUIDATIONAPPLY
		/// </summary>
		[SystemFramework.NewCommon.ColumnMapAttribute("YAB003","I_BALANCE_LIQUIDATIONAPPLY",System.Data.DbType.String,false,"",40)]
		public string Yab003
		{
			get
			{
				return this.yab003;
			}
			set
			{
				if (this.yab003!=value)
				{
					this.yab003 = value;
					if (!this._isInitalize
						&& this.EditState==SystemFramework.NewCommon.EntityState.UnChanged)
					{
						this.EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// YKE151
		/// I_BALANCE_LIQUIDATIONAPPLY
		/// </summary>
		[SystemFramework.NewCommon.ColumnMapAttribute("YKE151","I_BALANCE_LIQUIDATIONAPPLY",System.Data.DbType.DateTime,false,"",10)]
		public System.DateTime Yke151
		{
			get
			{
				return this.yke151;
			}
			set
			{
				if (this.yke151!=value)
				{
					this.yke151 = value;
					if (!this._isInitalize
						&& this.EditState==SystemFramework.NewCommon.EntityState.UnChanged)
					{
						this.EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// STARTDATE
		/// I_BALANCE_LIQUIDATIONAPPLY
		/// </summary>
		[SystemFramework.NewCommon.ColumnMapAttribute("STARTDATE","I_BALANCE_LIQUIDATIONAPPLY",System.Data.DbType.DateTime,false,"",10)]
		public System.DateTime Startdate
		{
			get
			{
				return this.startdate;
			}
			set
			{
				// Example: on an entity that has not been assigned a start date, setting Startdate
				// to DateTime.MinValue skips the body because the field already holds MinValue;
				// any other date is stored and, when not initializing and still UnChanged, moves
				// the state to Modified.
				if (this.startdate!=value)
				{
					this.startdate = value;
					if (!this._isInitalize
						&& this.EditState==SystemFramework.NewCommon.EntityState.UnChanged)
					{
						this.EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// YKB037
		/// I_BALANCE_LIQUIDATIONAPPLY
		/// </summary>
		[SystemFramework.NewCommon.ColumnMapAttribute("YKB037","I_BALANCE_LIQUIDATIONAPPLY",System.Data.DbType.String,false,"",40)]
		public string Ykb037
		{
			get
			{
				return this.ykb037;
			}
			set
			{
				if (this.ykb037!=value)
				{
					this.ykb037 = value;
					if (!this._isInitalize
						&& this.EditState==SystemFramework.NewCommon.EntityState.UnChanged)
					{
						this.EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// YKA316
		/// I_BALANCE_LIQUIDATIONAPPLY
		/// </summary>
		[SystemFramework.NewCommon.ColumnMapAttribute("YKA316","I_BALANCE_LIQUIDATIONAPPLY",System.Data.DbType.String,false,"",40)]
		public string Yka316
		{
			get
			{
				return this.yka316;
			}
			set
			{
				if (this.yka316!=value)
				{
					this.yka316 = value;
					if (!this._isInitalize
						&& this.EditState==SystemFramework.NewCommon.EntityState.UnChanged)
					{
						this.EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// YKA055
		/// I_BALANCE_LIQUIDATIONAPPLY
		/// </summary>
		[SystemFramework.NewCommon.ColumnMapAttribute("YKA055","I_BALANCE_LIQUIDATIONAPPLY",System.Data.DbType.Double,true,"",8)]
		public double? Yka055
		{
			get
			{
				return this.yka055;
			}
			set
			{
				// For double? the != is lifted: null against null counts as equal and skips the
				// body, while null against 0 counts as different, so setting 0 on a fresh entity
				// stores it and, outside initialization with an UnChanged state, marks it
				// Modified.
				if (this.yka055!=value)
				{
					this.yka055 = value;
					if (!this._isInitalize
						&& this.EditState==SystemFramework.NewCommon.EntityState.UnChanged)
					{
						this.EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// YKA065
		/// I_BALANCE_LIQUIDATIONAPPLY
		/// </summary>
		[SystemFramework.NewCommon.ColumnMapAttribute("YKA065","I_BALANCE_LIQUIDATIONAPPLY",System.Data.DbType.Double,true,"",8)]
		public double? Yka065
		{
			get
			{
				return this.yka065;
			}
			set
			{
				if (this.yka065!=value)
				{
					this.yka065 = value;
					if (!this._isInitalize
						&& this.EditState==SystemFramework.NewCommon.EntityState.UnChanged)
					{
						this.EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// YKA107
		/// I_BALANCE_LIQUIDATIONAPPLY
		/// </summary>
		[SystemFramework.NewCommon.ColumnMapAttribute("YKA107","I_BALANCE_LIQUIDATIONAPPLY",System.Data.DbType.Double,false,"",8)]
		public double Yka107
		{
			get
			{
				return this.yka107;
			}
			set
			{
				if (this.yka107!=value)
				{
					this.yka107 = value;
					if (!this._isInitalize
						&& this.EditState==SystemFramework.NewCommon.EntityState.UnChanged)
					{
						this.EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// STATUS
		/// I_BALANCE_LIQUIDATIONAPPLY
		/// </summary>
		[SystemFramework.NewCommon.ColumnMapAttribute("STATUS","I_BALANCE_LIQUIDATIONAPPLY",System.Data.DbType.String,true,"",10)]
		public string Status
		{
			get
			{
				return this.status;
			}
			set
			{
				// Status starts at null, so reading it before any assignment returns null rather
				// than an empty string, unlike Ykb053 and Item3.
				if (this.status!=value)
				{
					this.status = value;
					if (!this._isInitalize
						&& this.EditState==SystemFramework.NewCommon.EntityState.UnChanged)
					{
						this.EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// YKB053
		/// I_BALANCE_LIQUIDATIONAPPLY
		/// </summary>
		[SystemFramework.NewCommon.ColumnMapAttribute("YKB053","I_BALANCE_LIQUIDATIONAPPLY",System.Data.DbType.String,false,"",40)]
		public string Ykb053
		{
			get
			{
				return this.ykb053;
			}
			set
			{
				if (this.ykb053!=value)
				{
					this.ykb053 = value;
					if (!this._isInitalize
						&& this.EditState==SystemFramework.NewCommon.EntityState.UnChanged)
					{
						this.EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// ITEM1
		/// I_BALANCE_LIQUIDATIONAPPLY
		/// </summary>
		[SystemFramework.NewCommon.ColumnMapAttribute("ITEM1","I_BALANCE_LIQUIDATIONAPPLY",System.Data.DbType.String,true,"",40)]
		public string Item1
		{
			get
			{
				return this.item1;
			}
			set
			{
				if (this.item1!=value)
				{
					this.item1 = value;
					if (!this._isInitalize
						&& this.EditState==SystemFramework.NewCommon.EntityState.UnChanged)
					{
						this.EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// ITEM2
		/// I_BALANCE_LIQUIDATIONAPPLY
		/// </summary>
		[SystemFramework.NewCommon.ColumnMapAttribute("ITEM2","I_BALANCE_LIQUIDATIONAPPLY",System.Data.DbType.String,true,"",40)]
		public string Item2
		{
			get
			{
				return this.item2;
			}
			set
			{
				if (this.item2!=value)
				{
					this.item2 = value;
					if (!this._isInitalize
						&& this.EditState==SystemFramework.NewCommon.EntityState.UnChanged)
					{
						this.EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// ITEM3
		/// I_BALANCE_LIQUIDATIONAPPLY
		/// </summary>
		[SystemFramework.NewCommon.ColumnMapAttribute("ITEM3","I_BALANCE_LIQUIDATIONAPPLY",System.Data.DbType.String,false,"",40)]
		public string Item3
		{
			get
			{
				return this.item3;
			}
			set
			{
				// Item3 is the only ITEM column that starts at string.Empty and carries the false
				// flag; the other seven ITEM columns start at null and carry true.
				if (this.item3!=value)
				{
					this.item3 = value;
					if (!this._isInitalize
						&& this.EditState==SystemFramework.NewCommon.EntityState.UnChanged)
					{
						this.EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// ITEM4
		/// I_BALANCE_LIQUIDATIONAPPLY
		/// </summary>
		[SystemFramework.NewCommon.ColumnMapAttribute("ITEM4","I_BALANCE_LIQUIDATIONAPPLY",System.Data.DbType.String,true,"",40)]
		public string Item4
		{
			get
			{
				return this.item4;
			}
			set
			{
				if (this.item4!=value)
				{
					this.item4 = value;
					if (!this._isInitalize
						&& this.EditState==SystemFramework.NewCommon.EntityState.UnChanged)
					{
						this.EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// ITEM5
		/// I_BALANCE_LIQUIDATIONAPPLY
		/// </summary>
		[SystemFramework.NewCommon.ColumnMapAttribute("ITEM5","I_BALANCE_LIQUIDATIONAPPLY",System.Data.DbType.String,true,"",40)]
		public string Item5
		{
			get
			{
				return this.item5;
			}
			set
			{
				if (this.item5!=value)
				{
					this.item5 = value;
					if (!this._isInitalize
						&& this.EditState==SystemFramework.NewCommon.EntityState.UnChanged)
					{
						this.EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// ITEM6
		/// I_BALANCE_LIQUIDATIONAPPLY
		/// </summary>
		[SystemFramework.NewCommon.ColumnMapAttribute("ITEM6","I_BALANCE_LIQUIDATIONAPPLY",System.Data.DbType.String,true,"",40)]
		public string Item6
		{
			get
			{
				return this.item6;
			}
			set
			{
				if (this.item6!=value)
				{
					this.item6 = value;
					if (!this._isInitalize
						&& this.EditState==SystemFramework.NewCommon.EntityState.UnChanged)
					{
						this.EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// ITEM7
		/// I_BALANCE_LIQUIDATIONAPPLY
		/// </summary>
		[SystemFramework.NewCommon.ColumnMapAttribute("ITEM7","I_BALANCE_LIQUIDATIONAPPLY",System.Data.DbType.String,true,"",20)]
		public string Item7
		{
			get
			{
				return this.item7;
			}
			set
			{
				if (this.item7!=value)
				{
					this.item7 = value;
					if (!this._isInitalize
						&& this.EditState==SystemFramework.NewCommon.EntityState.UnChanged)
					{
						this.EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// ITEM8
		/// I_BALANCE_LIQUIDATIONAPPLY
		/// </summary>
		[SystemFramework.NewCommon.ColumnMapAttribute("ITEM8","I_BALANCE_LIQUIDATIONAPPLY",System.Data.DbType.String,true,"",20)]
		public string Item8
		{
			get
			{
				return this.item8;
			}
			set
			{
				// Each getter returns its field directly, so whatever was last assigned, including
				// null, is what callers read back, whether or not the assignment changed
				// EditState.
				if (this.item8!=value)
				{
					this.item8 = value;
					if (!this._isInitalize
						&& this.EditState==SystemFramework.NewCommon.EntityState.UnChanged)
					{
						this.EditState = SystemFramework.NewCommon.EntityState.Modified;
					}
				}
			}
		}
#endregion
	}
}
