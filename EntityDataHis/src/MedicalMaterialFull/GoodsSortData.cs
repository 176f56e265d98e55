/*
 * Holds one row of T_GOODSSORT, keyed by SORTLISTNO per the TableMap attribute, as plain string
 * properties. Each setter stores a changed value and moves EditState from UnChanged to Modified
 * unless _isInitalize is set, so changes made while loading are not flagged.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;

namespace EntityData.His.MedicalMaterialFull
{
	/// <summary>
	/// 物品分类
	/// GoodsSort 的摘要说明。
	/// </summary>
	[TableMap("T_GOODSSORT", new string[] { "SORTLISTNO" }), Serializable]
	public class GoodsSortData : EntityBase
	{
		
		// Fields start as empty strings except managertype, which starts null. Its ColumnMap is
		// the only one here passing true as the fourth argument.
		protected string maintypeno = string.Empty;
		protected string mediumtypename = string.Empty;
		protected string mediumtypeno = string.Empty;
		protected string managertype = null;
		protected string sortlistno = string.Empty;
		protected string maintypename = string.Empty;
		#region 构成函数区
		public GoodsSortData() 
		{}
		// Adds no checks of its own and returns the base result unchanged.
		public override bool Validate()
		{
			bool isValid = base.Validate();
			return isValid;
		}

		// Returns the mapped table name, not any field values.
		public override string ToString()
		{
			return "T_GOODSSORT";
		}
		#endregion

		#region 属性区
		/// <summary>
		/// 大类编号
		/// </summary>
		[ColumnMap("MAINTYPENO", "T_GOODSSORT", DbType.String, false, "", 10)]
		public  string Maintypeno
		{
			get{ return maintypeno; }
			set
			{
				// String != compares by value, so assigning an equal string changes nothing.
				// Assigning "" to a fresh instance leaves EditState alone because the field
				// already holds string.Empty.
				if( maintypeno != value )
				{
					maintypeno = value;
					// Only UnChanged moves to Modified; any other EditState stays as it is, and
					// nothing moves while _isInitalize is true.
					if( !_isInitalize && EditState == EntityState.UnChanged )
					{
						base.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 中类名称
		/// </summary>
		[ColumnMap("MEDIUMTYPENAME", "T_GOODSSORT", DbType.String, false, "", 50)]
		public  string Mediumtypename
		{
			get{ return mediumtypename; }
			set
			{
				if( mediumtypename != value )
				{
					mediumtypename = value;
					if( !_isInitalize && EditState == EntityState.UnChanged )
					{
						base.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 中类编号
		/// </summary>
		[ColumnMap("MEDIUMTYPENO", "T_GOODSSORT", DbType.String, false, "", 10)]
		public  string Mediumtypeno
		{
			get{ return mediumtypeno; }
			set
			{
				if( mediumtypeno != value )
				{
					mediumtypeno = value;
					if( !_isInitalize && EditState == EntityState.UnChanged )
					{
						base.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 管理类型
		/// </summary>
		[ColumnMap("MANAGERTYPE", "T_GOODSSORT", DbType.String, true, "", 10)]
		public  string Managertype
		{
			get{ return managertype; }
			set
			{
				// managertype may be null, and assigning null while it is null counts as no
				// change.
				if( managertype != value )
				{
					managertype = value;
					if( !_isInitalize && EditState == EntityState.UnChanged )
					{
						base.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 物品列表分类
		/// </summary>
		[ColumnMap("SORTLISTNO", "T_GOODSSORT", DbType.String, false, "", 50)]
		public  string Sortlistno
		{
			get{ return sortlistno; }
			set
			{
				// SORTLISTNO is the mapped key, yet changing it only marks the entity Modified
				// like any other property.
				if( sortlistno != value )
				{
					sortlistno = value;
					if( !_isInitalize && EditState == EntityState.UnChanged )
					{
						base.EditState = EntityState.Modified;
					}
				}
			}
		}
		/// <summary>
		/// 大类名称
		/// </summary>
		[ColumnMap("MAINTYPENAME", "T_GOODSSORT", DbType.String, false, "", 50)]
		public  string Maintypename
		{
			get{ return maintypename; }
			set
			{
				if( maintypename != value )
				{
					maintypename = value;
					if( !_isInitalize && EditState == EntityState.UnChanged )
					{
						base.EditState = EntityState.Modified;
					}
				}
			}
		}

		#endregion
	}
}
