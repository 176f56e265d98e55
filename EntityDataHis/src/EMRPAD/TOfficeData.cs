/*
 * Maps one T_OFFICE row to an entity with twenty-two mapped columns, and names OFFICEID in its
 * TableMap attribute. Every property follows one pattern: the getter returns its backing field.
 * The setter, when the new value differs, stores it and, unless _isInitalize is set, changes
 * EditState from UnChanged to Modified. Columns whose ColumnMap flag is true use int?, DateTime?
 * or strings defaulting to null. HASCHILD, OFFICEID and STOPFLAG, whose flag is false, start as 0
 * or string.Empty. ToString yields the table name and Validate returns the base result unchanged.
 */
using System;
using SystemFramework.NewCommon;
using System.Data;

namespace EntityData.His.EMRPAD
{
	/// <summary>
	/// T_OFFICE<br></br>
	/// [功能描述: 科室资料类]<br></br>
	/// </summary>
	[System.Serializable]
	[TableMap("T_OFFICE", new string[]{"OFFICEID"})]
	public class TOfficeData : EntityBase
	{
		// Sets nothing, so every field keeps its declared default until it is assigned.
		public TOfficeData() { }

        #region 域变量和属性

		// Declared int? so that a missing bed count stays distinct from 0; a fresh entity holds
		// null here.
		protected int? bedamount = null;

		/// <summary>
		/// 床位数
		/// </summary>
		[ColumnMap("BEDAMOUNT","T_OFFICE",DbType.Int32,true,"床位数",4)]
		public int? Bedamount
		{
			get{ return bedamount; }
			// For int?, != compares lifted values: null against 5 is unequal, and null against
			// null is equal. Setting null on a fresh entity therefore stores nothing and leaves
			// EditState as it was.
			set{ if(bedamount != value)
				{
					bedamount = value;
					// Only UnChanged is promoted; a state other than UnChanged is left as it is,
					// and while _isInitalize is true no assignment marks the entity.
					if(!_isInitalize && base.EditState == EntityState.UnChanged)
						base.EditState = EntityState.Modified;
				}
			}   
		}
		
		// Defaults to null, unlike OFFICEID, which starts as string.Empty.
		protected string codeno = null;

		/// <summary>
		/// 代码
		/// </summary>
		[ColumnMap("CODENO","T_OFFICE",DbType.String,true,"代码",10)]
		public string Codeno
		{
			get{ return codeno; }
			// String != compares contents, so an equal string from another source is not a change.
			// Null and string.Empty count as different, so assigning "" over the default null
			// marks the entity Modified.
			set{ if(codeno != value)
				{
					codeno = value;
					if(!_isInitalize && base.EditState == EntityState.UnChanged)
						base.EditState = EntityState.Modified;
				}
			}   
		}
		
		protected string customno = null;

		/// <summary>
		/// 自定义码
		/// </summary>
		[ColumnMap("CUSTOMNO","T_OFFICE",DbType.String,true,"自定义码",10)]
		public string Customno
		{
			get{ return customno; }
			set{ if(customno != value)
				{
					customno = value;
					if(!_isInitalize && base.EditState == EntityState.UnChanged)
						base.EditState = EntityState.Modified;
				}
			}   
		}
		
		protected string department = null;

		/// <summary>
		/// 所属部门
		/// </summary>
		[ColumnMap("DEPARTMENT","T_OFFICE",DbType.String,true,"所属部门",16)]
		public string Department
		{
			get{ return department; }
			set{ if(department != value)
				{
					department = value;
					if(!_isInitalize && base.EditState == EntityState.UnChanged)
						base.EditState = EntityState.Modified;
				}
			}   
		}
		
		protected string diseasearea = null;

		/// <summary>
		/// 病区
		/// </summary>
		[ColumnMap("DISEASEAREA","T_OFFICE",DbType.String,true,"病区",12)]
		public string Diseasearea
		{
			get{ return diseasearea; }
			set{ if(diseasearea != value)
				{
					diseasearea = value;
					if(!_isInitalize && base.EditState == EntityState.UnChanged)
						base.EditState = EntityState.Modified;
				}
			}   
		}
		
		protected string explanation = null;

		/// <summary>
		/// 说明
		/// </summary>
		[ColumnMap("EXPLANATION","T_OFFICE",DbType.String,true,"说明",100)]
		public string Explanation
		{
			get{ return explanation; }
			set{ if(explanation != value)
				{
					explanation = value;
					if(!_isInitalize && base.EditState == EntityState.UnChanged)
						base.EditState = EntityState.Modified;
				}
			}   
		}
		
		// Plain int with default 0 and a false ColumnMap flag, so it has no null state. Assigning
		// 0 to a fresh entity is not a change.
		protected int haschild = 0;

		/// <summary>
		/// 是否有子节点
		/// </summary>
		[ColumnMap("HASCHILD","T_OFFICE",DbType.Int32,false,"是否有子节点",4)]
		public int Haschild
		{
			get{ return haschild; }
			set{ if(haschild != value)
				{
					haschild = value;
					if(!_isInitalize && base.EditState == EntityState.UnChanged)
						base.EditState = EntityState.Modified;
				}
			}   
		}
		
		// Stored as int? and mapped to DbType.Int32, so only whole numbers or null fit here.
		protected int? limitfund = null;

		/// <summary>
		/// 催款下限
		/// </summary>
		[ColumnMap("LIMITFUND","T_OFFICE",DbType.Int32,true,"催款下限",4)]
		public int? Limitfund
		{
			get{ return limitfund; }
			set{ if(limitfund != value)
				{
					limitfund = value;
					if(!_isInitalize && base.EditState == EntityState.UnChanged)
						base.EditState = EntityState.Modified;
				}
			}   
		}
		
		protected int? link = null;

		/// <summary>
		/// 是否网络记账
		/// </summary>
		[ColumnMap("LINK","T_OFFICE",DbType.Int32,true,"是否网络记账",4)]
		public int? Link
		{
			get{ return link; }
			set{ if(link != value)
				{
					link = value;
					if(!_isInitalize && base.EditState == EntityState.UnChanged)
						base.EditState = EntityState.Modified;
				}
			}   
		}
		
		protected string office = null;

		/// <summary>
		/// 科室
		/// </summary>
		[ColumnMap("OFFICE","T_OFFICE",DbType.String,true,"科室",20)]
		public string Office
		{
			get{ return office; }
			set{ if(office != value)
				{
					office = value;
					if(!_isInitalize && base.EditState == EntityState.UnChanged)
						base.EditState = EntityState.Modified;
				}
			}   
		}
		
		protected string officeaddress = null;

		/// <summary>
		/// 科室位置
		/// </summary>
		[ColumnMap("OFFICEADDRESS","T_OFFICE",DbType.String,true,"科室位置",50)]
		public string Officeaddress
		{
			get{ return officeaddress; }
			set{ if(officeaddress != value)
				{
					officeaddress = value;
					if(!_isInitalize && base.EditState == EntityState.UnChanged)
						base.EditState = EntityState.Modified;
				}
			}   
		}
		
		// OFFICEID is the one column named in TableMap. It starts as string.Empty, so a new entity
		// carries an empty value here until one is assigned.
		protected string officeid = string.Empty;

		/// <summary>
		/// 科室ID
		/// </summary>
		[ColumnMap("OFFICEID","T_OFFICE",DbType.String,false,"科室ID",20)]
		public string Officeid
		{
			get{ return officeid; }
			set{ if(officeid != value)
				{
					officeid = value;
					if(!_isInitalize && base.EditState == EntityState.UnChanged)
						base.EditState = EntityState.Modified;
				}
			}   
		}
		
		protected string officetype = null;

		/// <summary>
		/// 科别
		/// </summary>
		[ColumnMap("OFFICETYPE","T_OFFICE",DbType.String,true,"科别",10)]
		public string Officetype
		{
			get{ return officetype; }
			set{ if(officetype != value)
				{
					officetype = value;
					if(!_isInitalize && base.EditState == EntityState.UnChanged)
						base.EditState = EntityState.Modified;
				}
			}   
		}
		
		// ColumnMap gives DbType.Int32 here, matching the int? field, so it holds a whole number
		// or null.
		protected int? parentid = null;

		/// <summary>
		/// 父ID
		/// </summary>
		[ColumnMap("PARENTID","T_OFFICE",DbType.Int32,true,"父ID",4)]
		public int? Parentid
		{
			get{ return parentid; }
			set{ if(parentid != value)
				{
					parentid = value;
					if(!_isInitalize && base.EditState == EntityState.UnChanged)
						base.EditState = EntityState.Modified;
				}
			}   
		}
		
		protected string position = null;

		/// <summary>
		/// 位置
		/// </summary>
		[ColumnMap("POSITION","T_OFFICE",DbType.String,true,"位置",40)]
		public string Position
		{
			get{ return position; }
			set{ if(position != value)
				{
					position = value;
					if(!_isInitalize && base.EditState == EntityState.UnChanged)
						base.EditState = EntityState.Modified;
				}
			}   
		}
		
		protected string serviceobject = null;

		/// <summary>
		/// 服务对象
		/// </summary>
		[ColumnMap("SERVICEOBJECT","T_OFFICE",DbType.String,true,"服务对象",40)]
		public string Serviceobject
		{
			get{ return serviceobject; }
			set{ if(serviceobject != value)
				{
					serviceobject = value;
					if(!_isInitalize && base.EditState == EntityState.UnChanged)
						base.EditState = EntityState.Modified;
				}
			}   
		}
		
		protected string spellno = null;

		/// <summary>
		/// 拼音码
		/// </summary>
		[ColumnMap("SPELLNO","T_OFFICE",DbType.String,true,"拼音码",10)]
		public string Spellno
		{
			get{ return spellno; }
			set{ if(spellno != value)
				{
					spellno = value;
					if(!_isInitalize && base.EditState == EntityState.UnChanged)
						base.EditState = EntityState.Modified;
				}
			}   
		}
		
		// DateTime? is compared with lifted !=, so only a value that differs in ticks, or a switch
		// to or from null, counts as a change.
		protected DateTime? stopdate = null;

		[ColumnMap("STOPDATE","T_OFFICE",DbType.DateTime,true,"",10)]
		public DateTime? Stopdate
		{
			get{ return stopdate; }
			set{ if(stopdate != value)
				{
					stopdate = value;
					if(!_isInitalize && base.EditState == EntityState.UnChanged)
						base.EditState = EntityState.Modified;
				}
			}   
		}
		
		// Non-nullable like HASCHILD and starting at 0. STOPDATE, STOPFLAG and STOPOPERATOR are
		// the mapped columns with empty ColumnMap descriptions.
		protected int stopflag = 0;

		[ColumnMap("STOPFLAG","T_OFFICE",DbType.Int32,false,"",4)]
		public int Stopflag
		{
			get{ return stopflag; }
			set{ if(stopflag != value)
				{
					stopflag = value;
					if(!_isInitalize && base.EditState == EntityState.UnChanged)
						base.EditState = EntityState.Modified;
				}
			}   
		}
		
		protected string stopoperator = null;

		[ColumnMap("STOPOPERATOR","T_OFFICE",DbType.String,true,"",20)]
		public string Stopoperator
		{
			get{ return stopoperator; }
			set{ if(stopoperator != value)
				{
					stopoperator = value;
					if(!_isInitalize && base.EditState == EntityState.UnChanged)
						base.EditState = EntityState.Modified;
				}
			}   
		}
		
		protected string strokeno = null;

		/// <summary>
		/// 五笔码
		/// </summary>
		[ColumnMap("STROKENO","T_OFFICE",DbType.String,true,"五笔码",10)]
		public string Strokeno
		{
			get{ return strokeno; }
			set{ if(strokeno != value)
				{
					strokeno = value;
					if(!_isInitalize && base.EditState == EntityState.UnChanged)
						base.EditState = EntityState.Modified;
				}
			}   
		}
		
		// The last mapped column, with the same change-tracking setter as all the others.
		protected string workkind = null;

		/// <summary>
		/// 工作性质
		/// </summary>
		[ColumnMap("WORKKIND","T_OFFICE",DbType.String,true,"工作性质",40)]
		public string Workkind
		{
			get{ return workkind; }
			set{ if(workkind != value)
				{
					workkind = value;
					if(!_isInitalize && base.EditState == EntityState.UnChanged)
						base.EditState = EntityState.Modified;
				}
			}   
		}
		
		#endregion

		/// <summary>
		/// 返回实体名称
		/// </summary>
		/// <returns>实体名称</returns>
		public override string ToString()
		{
			// Returns the same table name that TableMap and every ColumnMap in this class use.
			return "T_OFFICE";
		}

		/// <summary>
		/// 验证实体字段数据合法性
		/// </summary>
		/// <returns></returns>
		public override bool Validate()
		{
			// Adds no checks of its own, so nothing here enforces the lengths given in ColumnMap;
			// the result is whatever base.Validate returns.
			bool flag = base.Validate();
			return flag;
		}

	}
}
