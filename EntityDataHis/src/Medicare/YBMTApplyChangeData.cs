using System;
using System.Data;
using SystemFramework.NewCommon;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// 医保门慢历史记录数据实体类
	/// </summary>
	[Serializable, TableMap("YBMTAPPLYCHANGE", new string[] {"RECORDID"})]
	public class YBMTApplyChangeData : EntityBase
	{
		#region field
		/// <summary>
		/// (RECORDID)记录编号,主键
		/// </summary>
		protected string recordid = string.Empty;
		/// <summary>
		/// (MTAPPLYCHANGENO)历史记录编号
		/// </summary>
		protected string mtapplychangeno = null;
		/// <summary>
		/// (MTAPPLYNO)申请书编号
		/// </summary>
		protected string mtapplyno = null;
		/// <summary>
		/// (CHANGEDATE)变更日期
		/// </summary>
		protected DateTime? changedate = null;
		/// <summary>
		/// (CHANGETYPE)变更方式
		/// </summary>
		protected string changetype = null;
		/// <summary>
		/// (MTAPPLYDETAILNO)申请明细编号
		/// </summary>
		protected string mtapplydetailno = null;
		/// <summary>
		/// (HISITEMNO)门慢项目编码
		/// </summary>
		protected string hisitemno = null;
		/// <summary>
		/// (HISITEMNAME)门慢项目名称
		/// </summary>
		protected string hisitemname = null;
		/// <summary>
		/// (MEDITEMNO)医保项目编码
		/// </summary>
		protected string meditemno = null;
		/// <summary>
		/// (MTUSAGE)用药方式
		/// </summary>
		protected int? mtusage = null;
		/// <summary>
		/// (USEAMOUNT)单次用量
		/// </summary>
		protected decimal? useamount = null;
		/// <summary>
		/// (MTCYCLE)用药周期
		/// </summary>
		protected int? mtcycle = null;
		/// <summary>
		/// (APPLYTOTALAMOUNT)处方总数量
		/// </summary>
		protected decimal? applytotalamount = null;
		/// <summary>
		/// (HISITEMNO1)HIS项目编码
		/// </summary>
		protected string hisitemno1 = null;
		/// <summary>
		/// (HISITEMNAME1)HIS项目名称
		/// </summary>
		protected string hisitemname1 = null;
		/// <summary>
		/// (MEDITEMNO1)医保项目编码
		/// </summary>
		protected string meditemno1 = null;
		/// <summary>
		/// (MTUSAGE1)用药方式
		/// </summary>
		protected int? mtusage1 = null;
		/// <summary>
		/// (USEAMOUNT1)单次用量
		/// </summary>
		protected decimal? useamount1 = null;
		/// <summary>
		/// (MTCYCLE1)用药周期
		/// </summary>
		protected int? mtcycle1 = null;
		/// <summary>
		/// (APPLYTOTALAMOUNT1)处方总数量
		/// </summary>
		protected decimal? applytotalamount1 = null;
		/// <summary>
		/// (RECORDMAKE)0未处理1已处理2建立对照
		/// </summary>
		protected int? recordmake = null;
		/// <summary>
		/// (LASTOPERATORID)最后操作员所属单位编号
		/// </summary>
		protected string lastoperatorid = null;
		/// <summary>
		/// (LASTOPERATERTIME)最后操作时间
		/// </summary>
		protected DateTime? lastoperatertime = null;
		#endregion

		#region constructor
		/// <summary>
		/// 构造函数
		/// </summary>
		public YBMTApplyChangeData()
		{
		}
		#endregion

		#region method
		/// <summary>
		/// 数据检验函数
		/// </summary>
		public override bool Validate()
		{
			// No checks are added beyond the base class. Column lengths and nullability declared
			// in ColumnMap, such as the 36-character limit on RECORDID, are not checked here.
			bool result = base.Validate();
			
			return result;
		}
		/// <summary>
		/// 获取该数据实体类对应的数据库表名
		/// </summary>
		///<returns>数据库表名</returns>
		public override string ToString()
		{
			// This returns the database table name from TableMap, not the record's contents. Keep
			// the two in step if the table is renamed.
			return "YBMTAPPLYCHANGE";
		}
		#endregion

		#region properties
		/// <summary>
		/// RECORDID(记录编号)属性, YBMTAPPLYCHANGE.RECORDID字段, 主键, DbType.String, 允许空: False, 字段长度: 36
		/// </summary>
		[ColumnMap("RECORDID", "YBMTAPPLYCHANGE", DbType.String, false, "", 36)]
		public string Recordid
		{
			get
			{
				return this.recordid;
			}

			set
			{
				// Assigning the value the field already holds leaves EditState untouched. String
				// != compares content, so assigning an equal string from a different source is not
				// a change.
				if(this.recordid != value)
				{
					this.recordid = value;

					// Assignments made while _isInitalize is set never mark the record as changed.
					// Only an Unchanged record moves to Modified, so Added and Deleted states
					// survive later edits.
					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// MTAPPLYCHANGENO(历史记录编号)属性, YBMTAPPLYCHANGE.MTAPPLYCHANGENO字段, DbType.String, 允许空: True, 字段长度: 36
		/// </summary>
		[ColumnMap("MTAPPLYCHANGENO", "YBMTAPPLYCHANGE", DbType.String, true, "", 36)]
		public string Mtapplychangeno
		{
			get
			{
				return this.mtapplychangeno;
			}

			set
			{
				// Null and a value compare as different, so setting a field from null to an empty
				// string counts as a change.
				if(this.mtapplychangeno != value)
				{
					this.mtapplychangeno = value;

					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// MTAPPLYNO(申请书编号)属性, YBMTAPPLYCHANGE.MTAPPLYNO字段, DbType.String, 允许空: True, 字段长度: 36
		/// </summary>
		[ColumnMap("MTAPPLYNO", "YBMTAPPLYCHANGE", DbType.String, true, "", 36)]
		public string Mtapplyno
		{
			get
			{
				return this.mtapplyno;
			}

			set
			{
				if(this.mtapplyno != value)
				{
					this.mtapplyno = value;

					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// CHANGEDATE(变更日期)属性, YBMTAPPLYCHANGE.CHANGEDATE字段, DbType.DateTime, 允许空: True, 字段长度: 10
		/// </summary>
		[ColumnMap("CHANGEDATE", "YBMTAPPLYCHANGE", DbType.DateTime, true, "", 10)]
		public DateTime? Changedate
		{
			get
			{
				return this.changedate;
			}

			set
			{
				// The lifted != on DateTime? treats null to a date as a change. Any difference in
				// the time part also counts as a change, even though the column is named as a
				// date.
				if(this.changedate != value)
				{
					this.changedate = value;

					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// CHANGETYPE(变更方式)属性, YBMTAPPLYCHANGE.CHANGETYPE字段, DbType.String, 允许空: True, 字段长度: 10
		/// </summary>
		[ColumnMap("CHANGETYPE", "YBMTAPPLYCHANGE", DbType.String, true, "", 10)]
		public string Changetype
		{
			get
			{
				return this.changetype;
			}

			set
			{
				if(this.changetype != value)
				{
					this.changetype = value;

					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// MTAPPLYDETAILNO(申请明细编号)属性, YBMTAPPLYCHANGE.MTAPPLYDETAILNO字段, DbType.String, 允许空: True, 字段长度: 36
		/// </summary>
		[ColumnMap("MTAPPLYDETAILNO", "YBMTAPPLYCHANGE", DbType.String, true, "", 36)]
		public string Mtapplydetailno
		{
			get
			{
				return this.mtapplydetailno;
			}

			set
			{
				if(this.mtapplydetailno != value)
				{
					this.mtapplydetailno = value;

					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// HISITEMNO(门慢项目编码)属性, YBMTAPPLYCHANGE.HISITEMNO字段, DbType.String, 允许空: True, 字段长度: 36
		/// </summary>
		[ColumnMap("HISITEMNO", "YBMTAPPLYCHANGE", DbType.String, true, "", 36)]
		public string Hisitemno
		{
			get
			{
				return this.hisitemno;
			}

			set
			{
				if(this.hisitemno != value)
				{
					this.hisitemno = value;

					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// HISITEMNAME(门慢项目名称)属性, YBMTAPPLYCHANGE.HISITEMNAME字段, DbType.String, 允许空: True, 字段长度: 80
		/// </summary>
		[ColumnMap("HISITEMNAME", "YBMTAPPLYCHANGE", DbType.String, true, "", 80)]
		public string Hisitemname
		{
			get
			{
				return this.hisitemname;
			}

			set
			{
				if(this.hisitemname != value)
				{
					this.hisitemname = value;

					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// MEDITEMNO(医保项目编码)属性, YBMTAPPLYCHANGE.MEDITEMNO字段, DbType.String, 允许空: True, 字段长度: 36
		/// </summary>
		[ColumnMap("MEDITEMNO", "YBMTAPPLYCHANGE", DbType.String, true, "", 36)]
		public string Meditemno
		{
			get
			{
				return this.meditemno;
			}

			set
			{
				if(this.meditemno != value)
				{
					this.meditemno = value;

					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// MTUSAGE(用药方式)属性, YBMTAPPLYCHANGE.MTUSAGE字段, DbType.Int32, 允许空: True, 字段长度: 4
		/// </summary>
		[ColumnMap("MTUSAGE", "YBMTAPPLYCHANGE", DbType.Int32, true, "", 4)]
		public int? Mtusage
		{
			get
			{
				return this.mtusage;
			}

			set
			{
				if(this.mtusage != value)
				{
					// Nullable int comparison: null to 0 is a change, and 0 to 0 is not.
					this.mtusage = value;

					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// USEAMOUNT(单次用量)属性, YBMTAPPLYCHANGE.USEAMOUNT字段, DbType.Decimal, 允许空: True, 字段长度: 4
		/// </summary>
		[ColumnMap("USEAMOUNT", "YBMTAPPLYCHANGE", DbType.Decimal, true, "", 4)]
		public decimal? Useamount
		{
			get
			{
				return this.useamount;
			}

			set
			{
				// Decimal equality ignores scale, so replacing 1.0 with 1.00 does not mark the
				// record Modified and the new scale is not flagged for saving.
				if(this.useamount != value)
				{
					this.useamount = value;

					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// MTCYCLE(用药周期)属性, YBMTAPPLYCHANGE.MTCYCLE字段, DbType.Int32, 允许空: True, 字段长度: 4
		/// </summary>
		[ColumnMap("MTCYCLE", "YBMTAPPLYCHANGE", DbType.Int32, true, "", 4)]
		public int? Mtcycle
		{
			get
			{
				return this.mtcycle;
			}

			set
			{
				if(this.mtcycle != value)
				{
					this.mtcycle = value;

					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// APPLYTOTALAMOUNT(处方总数量)属性, YBMTAPPLYCHANGE.APPLYTOTALAMOUNT字段, DbType.Decimal, 允许空: True, 字段长度: 4
		/// </summary>
		[ColumnMap("APPLYTOTALAMOUNT", "YBMTAPPLYCHANGE", DbType.Decimal, true, "", 4)]
		public decimal? Applytotalamount
		{
			get
			{
				return this.applytotalamount;
			}

			set
			{
				if(this.applytotalamount != value)
				{
					this.applytotalamount = value;

					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// HISITEMNO1(HIS项目编码)属性, YBMTAPPLYCHANGE.HISITEMNO1字段, DbType.String, 允许空: True, 字段长度: 36
		/// </summary>
		[ColumnMap("HISITEMNO1", "YBMTAPPLYCHANGE", DbType.String, true, "", 36)]
		public string Hisitemno1
		{
			get
			{
				return this.hisitemno1;
			}

			set
			{
				if(this.hisitemno1 != value)
				{
					this.hisitemno1 = value;

					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// HISITEMNAME1(HIS项目名称)属性, YBMTAPPLYCHANGE.HISITEMNAME1字段, DbType.String, 允许空: True, 字段长度: 36
		/// </summary>
		[ColumnMap("HISITEMNAME1", "YBMTAPPLYCHANGE", DbType.String, true, "", 36)]
		public string Hisitemname1
		{
			get
			{
				return this.hisitemname1;
			}

			set
			{
				if(this.hisitemname1 != value)
				{
					this.hisitemname1 = value;

					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// MEDITEMNO1(医保项目编码)属性, YBMTAPPLYCHANGE.MEDITEMNO1字段, DbType.String, 允许空: True, 字段长度: 36
		/// </summary>
		[ColumnMap("MEDITEMNO1", "YBMTAPPLYCHANGE", DbType.String, true, "", 36)]
		public string Meditemno1
		{
			get
			{
				return this.meditemno1;
			}

			set
			{
				if(this.meditemno1 != value)
				{
					this.meditemno1 = value;

					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// MTUSAGE1(用药方式)属性, YBMTAPPLYCHANGE.MTUSAGE1字段, DbType.Int32, 允许空: True, 字段长度: 4
		/// </summary>
		[ColumnMap("MTUSAGE1", "YBMTAPPLYCHANGE", DbType.Int32, true, "", 4)]
		public int? Mtusage1
		{
			get
			{
				return this.mtusage1;
			}

			set
			{
				if(this.mtusage1 != value)
				{
					this.mtusage1 = value;

					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// USEAMOUNT1(单次用量)属性, YBMTAPPLYCHANGE.USEAMOUNT1字段, DbType.Decimal, 允许空: True, 字段长度: 4
		/// </summary>
		[ColumnMap("USEAMOUNT1", "YBMTAPPLYCHANGE", DbType.Decimal, true, "", 4)]
		public decimal? Useamount1
		{
			get
			{
				return this.useamount1;
			}

			set
			{
				if(this.useamount1 != value)
				{
					this.useamount1 = value;

					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// MTCYCLE1(用药周期)属性, YBMTAPPLYCHANGE.MTCYCLE1字段, DbType.Int32, 允许空: True, 字段长度: 4
		/// </summary>
		[ColumnMap("MTCYCLE1", "YBMTAPPLYCHANGE", DbType.Int32, true, "", 4)]
		public int? Mtcycle1
		{
			get
			{
				return this.mtcycle1;
			}

			set
			{
				if(this.mtcycle1 != value)
				{
					this.mtcycle1 = value;

					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// APPLYTOTALAMOUNT1(处方总数量)属性, YBMTAPPLYCHANGE.APPLYTOTALAMOUNT1字段, DbType.Decimal, 允许空: True, 字段长度: 4
		/// </summary>
		[ColumnMap("APPLYTOTALAMOUNT1", "YBMTAPPLYCHANGE", DbType.Decimal, true, "", 4)]
		public decimal? Applytotalamount1
		{
			get
			{
				return this.applytotalamount1;
			}

			set
			{
				if(this.applytotalamount1 != value)
				{
					this.applytotalamount1 = value;

					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// RECORDMAKE(0未处理1已处理2建立对照)属性, YBMTAPPLYCHANGE.RECORDMAKE字段, DbType.Int32, 允许空: True, 字段长度: 4
		/// </summary>
		[ColumnMap("RECORDMAKE", "YBMTAPPLYCHANGE", DbType.Int32, true, "", 4)]
		public int? Recordmake
		{
			get
			{
				return this.recordmake;
			}

			set
			{
				// The setter accepts any int or null. The 0, 1 and 2 meanings in the field comment
				// are not enforced here.
				if(this.recordmake != value)
				{
					this.recordmake = value;

					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// LASTOPERATORID(最后操作员所属单位编号)属性, YBMTAPPLYCHANGE.LASTOPERATORID字段, DbType.String, 允许空: True, 字段长度: 12
		/// </summary>
		[ColumnMap("LASTOPERATORID", "YBMTAPPLYCHANGE", DbType.String, true, "", 12)]
		public string Lastoperatorid
		{
			get
			{
				return this.lastoperatorid;
			}

			set
			{
				if(this.lastoperatorid != value)
				{
					// Like the other string setters, this does not enforce the 12-character column
					// length. A longer value only shows up when it reaches the database.
					this.lastoperatorid = value;

					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// LASTOPERATERTIME(最后操作时间)属性, YBMTAPPLYCHANGE.LASTOPERATERTIME字段, DbType.DateTime, 允许空: True, 字段长度: 10
		/// </summary>
		[ColumnMap("LASTOPERATERTIME", "YBMTAPPLYCHANGE", DbType.DateTime, true, "", 10)]
		public DateTime? Lastoperatertime
		{
			get
			{
				return this.lastoperatertime;
			}

			set
			{
				if(this.lastoperatertime != value)
				{
					// Like the other fields, the last-operation time does not update itself when
					// another property changes. Callers have to set it.
					this.lastoperatertime = value;

					if(!_isInitalize && this.EditState == EntityState.UnChanged)
						this.EditState = EntityState.Modified;
				}
			}
		}
		
		#endregion
	}
}
