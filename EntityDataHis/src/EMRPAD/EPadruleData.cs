/*
 * Maps one E_PADRULE row to an entity with three string columns: AIMELEMENTNAME, KEYWORD and
 * PADRULETYPEID, all of them also named in TableMap. Each mapped setter stores only a value that
 * differs from the current one. It then moves EditState from UnChanged to Modified unless
 * _isInitalize is set. Two further properties, tagged with E_PADRULETYPE columns, store values
 * without any edit tracking.
 */
using System;
using SystemFramework.NewCommon;
using System.Data;

namespace EntityData.His.EMRPAD
{
	/// <summary>
	/// E_PADRULE<br></br>
	/// [功能描述: 照护板规则类]<br></br>
	/// </summary>
	[System.Serializable]
	[TableMap("E_PADRULE", new string[]{"AIMELEMENTNAME", "KEYWORD", "PADRULETYPEID"})]
	public class EPadruleData : EntityBase
	{
		public EPadruleData() { }

        #region 域变量和属性
		// Starts as string.Empty rather than null, so the getter gives empty text on a fresh
		// entity.
		protected string aimelementname = string.Empty;

		/// <summary>
		/// 目标元素名称（全部为所有元素）
		/// </summary>
		[ColumnMap("AIMELEMENTNAME","E_PADRULE",DbType.String,false,"目标元素名称（全部为所有元素）",50)]
		public string Aimelementname
		{
			get{ return aimelementname; }
			// The inequality test means that assigning the same text leaves EditState alone. Only
			// an UnChanged state is promoted; any other state is kept.
			set{ if(aimelementname != value)
				{
					aimelementname = value;
					if(!_isInitalize && base.EditState == EntityState.UnChanged)
						base.EditState = EntityState.Modified;
				}
			}   
		}
		
		protected string keyword = string.Empty;

		/// <summary>
		/// 关键字
		/// </summary>
		[ColumnMap("KEYWORD","E_PADRULE",DbType.String,false,"关键字",200)]
		public string Keyword
		{
			get{ return keyword; }
			set{ if(keyword != value)
				{
					keyword = value;
					if(!_isInitalize && base.EditState == EntityState.UnChanged)
						base.EditState = EntityState.Modified;
				}
			}   
		}
		
		protected string padruletypeid = string.Empty;

		/// <summary>
		/// 规则类型ID
		/// </summary>
		[ColumnMap("PADRULETYPEID","E_PADRULE",DbType.String,false,"规则类型ID",10)]
		public string Padruletypeid
		{
			get{ return padruletypeid; }
			set{ if(padruletypeid != value)
				{
					padruletypeid = value;
					if(!_isInitalize && base.EditState == EntityState.UnChanged)
						base.EditState = EntityState.Modified;
				}
			}   
		}
		
		#endregion
		#region 其他属性
		/// <summary>
		/// 元素名称
		/// </summary>
		private string elementname;
		/// <summary>
		/// 关键字
		/// </summary>
		private string typekeyword;
		// Unlike the mapped properties above, this setter never touches EditState, so changing it
		// does not mark the entity Modified.
		[ColumnMap("ELEMENTNAME", "E_PADRULETYPE", "元素名称")]
		public string Elementname
		{
			get
			{
				return elementname;
			}
			set
			{
				elementname = value;
			}
		}

		[ColumnMap("KEYWORD", "E_PADRULETYPE", "关键字")]
		public string Typekeyword
		{
			get
			{
				return typekeyword;
			}
			set
			{
				typekeyword = value;
			}
		}
		#endregion

		/// <summary>
		/// 返回实体名称
		/// </summary>
		/// <returns>实体名称</returns>
		public override string ToString()
		{
			return "E_PADRULE";
		}

		/// <summary>
		/// 验证实体字段数据合法性
		/// </summary>
		/// <returns></returns>
		public override bool Validate()
		{
			// Adds no checks of its own, so the result always equals base.Validate().
			bool flag = base.Validate();
			return flag;
		}

	}
}
