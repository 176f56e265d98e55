/*
 * Maps one row of table C_MEDORD_CHECK onto an EntityBase subclass whose only key column, per the
 * TableMap attribute, is CHECKID. Each column has a protected backing field and a property tagged
 * with ColumnMap giving the column name, table and DbType. Every setter follows one rule: it
 * stores the value only when it differs from the current one, and then moves EditState from
 * UnChanged to Modified unless _isInitalize is set. Validate and ToString add nothing beyond the
 * base check and the table name.
 */
namespace EntityData.His.MobileDoctor
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using SystemFramework.NewCommon;



	
	/// <summary>
	/// 表名: C_MEDORD_CHECK
	/// CMedordCheck数据Entity定义
	/// </summary>
	[TableMap("C_MEDORD_CHECK", new string[]{"CHECKID"})]
	[Serializable]
	public class CMedordCheckData : EntityBase
	{
		// Fields that start as string.Empty or 0 have false as the fourth ColumnMap argument;
		// those starting as null, from Operatetime on, have true.
		protected String checkid = string.Empty;
		protected String inhosid = string.Empty;
		// A non-nullable Int32, so an unset row reads 0 rather than null.
		protected Int32 inhostimes = 0;
		protected String medordtype = string.Empty;
		protected Int32 parentno = 0;
		// Every field from here on starts as null, so a fresh entity has no times, operators,
		// item, state or exec count until they are assigned.
		protected DateTime? operatetime = null;
		protected String checkoperatorid1 = null;
		protected String checkoperatorid2 = null;
		protected String checkoperatorid3 = null;
		protected String checkoperatorid4 = null;
		protected DateTime? checktime1 = null;
		protected DateTime? checktime2 = null;
		protected DateTime? checktime4 = null;
		protected String checkitem = null;
		protected Int32? checkstate = null;
		protected DateTime? checktime3 = null;
		protected Int32? exectimes = null;

		// Assigns nothing; each property reads its declared default until set, and no setter runs,
		// so EditState is left as the base gives it.
		public CMedordCheckData()
		{
		}
		
		
		// Adds no checks of its own; the result is whatever base.Validate() returns.
		public override bool Validate()
		{
			bool succeed = base.Validate();  
			return succeed;
		}
		
		
		// Returns the mapped table name rather than any field value, so two different rows print
		// the same text.
		public override string ToString()
		{
			return "C_MEDORD_CHECK";
		}


		/// <summary>
		/// 检验明细编号
		/// </summary>
		[ColumnMap("CHECKID", "C_MEDORD_CHECK", DbType.String, false, "", 20)]
		public String Checkid
		{
			get { return this.checkid; }
			set
			{
				// String != compares content, so assigning an equal string held in another
				// instance returns early without touching EditState.
				if( this.checkid != value)
				{
					// The field is written before the state check, so even while _isInitalize is
					// true the value is kept; only the move to Modified is skipped.
					this.checkid = value;
                    // Only UnChanged is moved to Modified; a state other than UnChanged is never
                    // overwritten by a setter.
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 住院号
		/// </summary>
		[ColumnMap("INHOSID", "C_MEDORD_CHECK", DbType.String, false, "", 12)]
		public String Inhosid
		{
			get { return this.inhosid; }
			set
			{
				if( this.inhosid != value)
				{
					// Inhosid starts as string.Empty, so assigning null on a fresh entity is a
					// change, while assigning string.Empty is not.
					this.inhosid = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 住院次数
		/// </summary>
		[ColumnMap("INHOSTIMES", "C_MEDORD_CHECK", DbType.Int32, false, "", 4)]
		public Int32 Inhostimes
		{
			get { return this.inhostimes; }
			set
			{
				// Plain int compare: setting 0 on a new entity equals the default, so nothing
				// changes and EditState stays as it was.
				if( this.inhostimes != value)
				{
					this.inhostimes = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 医嘱类型
		/// </summary>
		[ColumnMap("MEDORDTYPE", "C_MEDORD_CHECK", DbType.String, false, "", 10)]
		public String Medordtype
		{
			get { return this.medordtype; }
			set
			{
				if( this.medordtype != value)
				{
					this.medordtype = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 父医嘱号
		/// </summary>
		[ColumnMap("PARENTNO", "C_MEDORD_CHECK", DbType.Int32, false, "", 4)]
		public Int32 Parentno
		{
			get { return this.parentno; }
			set
			{
				if( this.parentno != value)
				{
					this.parentno = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 开立时间
		/// </summary>
		[ColumnMap("OPERATETIME", "C_MEDORD_CHECK", DbType.DateTime, true, "", 10)]
		public DateTime? Operatetime
		{
			get { return this.operatetime; }
			set
			{
				// Lifted DateTime? compare: null to null is equal and does nothing; null to a
				// time, or a time to null, counts as a change and may mark the row Modified.
				if( this.operatetime != value)
				{
					this.operatetime = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 执行护士
		/// </summary>
		[ColumnMap("CHECKOPERATORID1", "C_MEDORD_CHECK", DbType.String, true, "", 12)]
		public String Checkoperatorid1
		{
			get { return this.checkoperatorid1; }
			set
			{
				// Setting null on a null field is no change, but setting string.Empty on it is,
				// since empty and null strings differ under !=.
				if( this.checkoperatorid1 != value)
				{
					this.checkoperatorid1 = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 采集人员
		/// </summary>
		[ColumnMap("CHECKOPERATORID2", "C_MEDORD_CHECK", DbType.String, true, "", 12)]
		public String Checkoperatorid2
		{
			get { return this.checkoperatorid2; }
			set
			{
				if( this.checkoperatorid2 != value)
				{
					this.checkoperatorid2 = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 发送人员
		/// </summary>
		[ColumnMap("CHECKOPERATORID3", "C_MEDORD_CHECK", DbType.String, true, "", 12)]
		public String Checkoperatorid3
		{
			get { return this.checkoperatorid3; }
			set
			{
				if( this.checkoperatorid3 != value)
				{
					this.checkoperatorid3 = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 报告员
		/// </summary>
		[ColumnMap("CHECKOPERATORID4", "C_MEDORD_CHECK", DbType.String, true, "", 12)]
		public String Checkoperatorid4
		{
			get { return this.checkoperatorid4; }
			set
			{
				if( this.checkoperatorid4 != value)
				{
					this.checkoperatorid4 = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 执行时间
		/// </summary>
		[ColumnMap("CHECKTIME1", "C_MEDORD_CHECK", DbType.DateTime, true, "", 10)]
		public DateTime? Checktime1
		{
			get { return this.checktime1; }
			set
			{
				if( this.checktime1 != value)
				{
					this.checktime1 = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 采集时间
		/// </summary>
		[ColumnMap("CHECKTIME2", "C_MEDORD_CHECK", DbType.DateTime, true, "", 10)]
		public DateTime? Checktime2
		{
			get { return this.checktime2; }
			set
			{
				if( this.checktime2 != value)
				{
					this.checktime2 = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 报告时间
		/// </summary>
		[ColumnMap("CHECKTIME4", "C_MEDORD_CHECK", DbType.DateTime, true, "", 10)]
		public DateTime? Checktime4
		{
			get { return this.checktime4; }
			set
			{
				if( this.checktime4 != value)
				{
					this.checktime4 = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 检验项目编号
		/// </summary>
		[ColumnMap("CHECKITEM", "C_MEDORD_CHECK", DbType.String, true, "", 10)]
		public String Checkitem
		{
			get { return this.checkitem; }
			set
			{
				if( this.checkitem != value)
				{
					this.checkitem = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 报告状态
		/// </summary>
		[ColumnMap("CHECKSTATE", "C_MEDORD_CHECK", DbType.Int32, true, "", 4)]
		public Int32? Checkstate
		{
			get { return this.checkstate; }
			set
			{
				// Unlike Inhostimes, setting 0 here when the field is null counts as a change,
				// because null and 0 differ under the lifted compare.
				if( this.checkstate != value)
				{
					this.checkstate = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 发送时间
		/// </summary>
		[ColumnMap("CHECKTIME3", "C_MEDORD_CHECK", DbType.DateTime, true, "", 10)]
		public DateTime? Checktime3
		{
			get { return this.checktime3; }
			set
			{
				// Checktime3 maps to CHECKTIME3 even though it is declared after Checktime4 and
				// Checkstate; property order here does not follow the column numbers.
				if( this.checktime3 != value)
				{
					this.checktime3 = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
		
		
		/// <summary>
		/// 执行次数
		/// </summary>
		[ColumnMap("EXECTIMES", "C_MEDORD_CHECK", DbType.Int32, true, "", 4)]
		public Int32? Exectimes
		{
			get { return this.exectimes; }
			set
			{
				// Setting null after a count has been stored is also a change, so clearing
				// Exectimes marks an UnChanged entity Modified.
				if( this.exectimes != value)
				{
					this.exectimes = value;
                    if (!this._isInitalize && this.EditState == EntityState.UnChanged) 
					{
                        this.EditState = EntityState.Modified;
                    }
				}
			}
		}
	}
}
