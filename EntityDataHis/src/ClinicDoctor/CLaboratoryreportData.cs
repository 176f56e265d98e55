/*
 * Holds one row of C_LABORATORYREPORT, keyed on ID per the TableMap attribute, as an EntityBase
 * entity whose properties carry ColumnMap attributes naming column, table, DbType and size. Every
 * tracked setter follows the same steps. It stores the value only when it differs from the current
 * one. Then, if _isInitalize is false and EditState is UnChanged, it moves EditState to Modified,
 * and any other state is left alone. Applypersonname, Applyofficename and CardId are plain
 * properties that never touch EditState, and the first two map columns of T_OPERATOR and T_OFFICE.
 * Validate adds no checks of its own.
 */
using System;
using System.Data;
using System.Xml.Serialization;

using SystemFramework.NewCommon;

namespace EntityData.His.ClinicDoctor
{
	/// <summary>
	/// CLaboratoryreportData:继承EntityBase,С实现了实体CLaboratoryreportData类的基本功能;
	/// 以及相关内部类的接口。
	/// </summary>
	[Serializable]
	[TableMap("C_LABORATORYREPORT",new string[]{"ID"})]
	public class CLaboratoryreportData : EntityBase
	{
		#region Protected Variables

		// Defaults differ by field: Amount, Unitprice, Totalmoney and Precedence start at 0, Id,
		// Registerid and Coordinatorid at an empty string, and the rest at null. The default
		// decides whether a first assignment counts as a change.
		protected string applyoffice = null;
		protected string applyperson = null;
		/// <summary>
		/// 申请者Id
		/// </summary>
		protected string applyuser = null;
		protected DateTime? applytime = null;
		protected string diagnoseid = null;
		protected string _Registerid = string.Empty;
		protected int? docstate = null;
		protected int? _Amount = 0;
		protected decimal? _Unitprice = 0;
		protected decimal? _Totalmoney = 0;
		protected string exemplar = null;
		protected string exemplarexplain = null;
		protected string id = string.Empty;
		protected string laboratoryitem = null;
		protected string laboratoryname = null;
		protected string laboratoryunit = null;
		protected string laboratoryoffice = null;
		protected string officename = null;
		protected string laboratoryreportno = null;
		protected int? precedence = 0;
		protected string _Coordinatorid = string.Empty;

		#endregion
		// Backing fields of the untracked properties; writing them never changes EditState.
		private string _applypersonname;
		private string _applyofficename;
		private string _cardId;

		public CLaboratoryreportData()
		{
		}

		/// <summary>
		/// 验证数据的有效性，如验证成功通过返回True否则返回False
		/// </summary>
		public override bool Validate()
		{
			// No checks beyond those of EntityBase; its result is passed through unchanged.
			bool success = base.Validate();
			return success;
		}

		public override string ToString()
		{
			// Returns the mapped table name, not any field values, so converting an instance to a
			// string shows only the table.
			return "C_LABORATORYREPORT";
		}

		#region Public Properties
	
		/// <summary>
		/// 申请科室
		/// </summary>
		[ColumnMap("APPLYOFFICE","C_LABORATORYREPORT",DbType.String,true,"",10)]
		public string Applyoffice
		{
			get
			{
				return applyoffice;
			}
			set
			{
				// String comparison is by value, so assigning an equal string does nothing.
				// Assigning an empty string while the field is null counts as a change.
				if(applyoffice!=value)
				{
					applyoffice = value;
								// Only an UnChanged entity is promoted. While _isInitalize is
								// true, assignments are stored without marking the entity.
								if(!_isInitalize&&EditState==EntityState.UnChanged)
						EditState=EntityState.Modified;
				}
			}
		}

		// Not tracked: the setter stores the value without comparing it or touching EditState.
		[ColumnMap("APPLYPERSONNAME", "T_OPERATOR", DbType.String, false, "", 40)]
		public string Applypersonname
		{
			get { return _applypersonname; }
			set { _applypersonname = value; }
		}
		[ColumnMap("APPLYOFFICENAME", "T_OFFICE", DbType.String, false, "", 40)]
		public string Applyofficename
		{
			get { return _applyofficename; }
			set { _applyofficename = value; }
		}


		/// <summary>
		/// 申请医生
		/// </summary>
		[ColumnMap("APPLYPERSON","C_LABORATORYREPORT",DbType.String,true,"",10)]
		public string Applyperson
		{
			get
			{
				return applyperson;
			}
			set
			{
				if(applyperson!=value)
				{
					applyperson = value;
								if(!_isInitalize&&EditState==EntityState.UnChanged)
						EditState=EntityState.Modified;
				}
			}
		}

		[ColumnMap("applyuser", "C_LABORATORYREPORT", DbType.String, true, "", 10)]
		public string Applyuser
		{
			get
			{
				return applyuser;
			}
			set
			{
				if (applyuser != value)
				{
					applyuser = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
						EditState = EntityState.Modified;
				}
			}
		}


		/// <summary>
		/// 申请时间
		/// </summary>
		[ColumnMap("APPLYTIME","C_LABORATORYREPORT",DbType.DateTime,true,"",10)]
		public DateTime? Applytime
		{
			get
			{
				return applytime;
			}
			set
			{
				// Lifted comparison of DateTime?: two nulls are equal, while null against any
				// date, or two different dates, is a change.
				if(applytime!=value)
				{
					applytime = value;
								if(!_isInitalize&&EditState==EntityState.UnChanged)
						EditState=EntityState.Modified;
				}
			}
		}
	
		/// <summary>
		/// 诊断ID
		/// </summary>
		[ColumnMap("DIAGNOSEID","C_LABORATORYREPORT",DbType.String,true,"",16)]
		public string Diagnoseid
		{
			get
			{
				return diagnoseid;
			}
			set
			{
				if(diagnoseid!=value)
				{
					diagnoseid = value;
								if(!_isInitalize&&EditState==EntityState.UnChanged)
						EditState=EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// 医嘱主ID
		/// </summary>
		[ColumnMap("Registerid","C_LABORATORYREPORT",DbType.String,true,"",16)]
		public string Registerid
		{
			get
			{
				return _Registerid;
			}
			set
			{
				// Registerid starts as an empty string rather than null, so assigning null to a
				// fresh entity marks it Modified.
				if(_Registerid!=value)
				{
					_Registerid = value;
								if(!_isInitalize&&EditState==EntityState.UnChanged)
						EditState=EntityState.Modified;
				}
			}
		}
	
		/// <summary>
		/// 执行状态
		/// </summary>
		[ColumnMap("DOCSTATE","C_LABORATORYREPORT",DbType.Int32,true,"",4)]
		public int? Docstate
		{
			get
			{
				return docstate;
			}
			set
			{
				// Docstate starts null, so assigning 0 to a fresh entity differs from null and
				// marks it Modified.
				if(docstate!=value)
				{
					docstate = value;
								if(!_isInitalize&&EditState==EntityState.UnChanged)
						EditState=EntityState.Modified;
				}
			}
		}
	
		/// <summary>
		/// 数量
		/// </summary>
		[ColumnMap("Amount","C_LABORATORYREPORT",DbType.Int32,true,"",4)]
		public int? Amount
		{
			get
			{
				return _Amount;
			}
			set
			{
				// Amount starts at 0, not null. Setting 0 on an UnChanged entity leaves it
				// UnChanged, while setting null differs from 0 and marks it Modified.
				if(_Amount!=value)
				{
					_Amount = value;
								if(!_isInitalize&&EditState==EntityState.UnChanged)
						EditState=EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// 单价
		/// </summary>
		[ColumnMap("Unitprice","C_LABORATORYREPORT",DbType.Decimal,true,"",4)]
		public decimal? Unitprice
		{
			get
			{
				return _Unitprice;
			}
			set
			{
				if(_Unitprice!=value)
				{
					_Unitprice = value;
								if(!_isInitalize&&EditState==EntityState.UnChanged)
						EditState=EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// 总金额
		/// </summary>
		[ColumnMap("Totalmoney","C_LABORATORYREPORT",DbType.Decimal,true,"",4)]
		public decimal? Totalmoney
		{
			get
			{
				return _Totalmoney;
			}
			set
			{
				// The value is stored as given, and nothing here derives it from Amount and
				// Unitprice. With Amount 3 and Unitprice 12.50, Totalmoney stays at its previous
				// value, 0 by default, until 37.50 is assigned.
				if(_Totalmoney!=value)
				{
					_Totalmoney = value;

					if(!_isInitalize&&EditState==EntityState.UnChanged)
						EditState=EntityState.Modified;
				}
			}
		}
	
		/// <summary>
		/// 样本
		/// </summary>
		[ColumnMap("EXEMPLAR","C_LABORATORYREPORT",DbType.String,true,"",40)]
		public string Exemplar
		{
			get
			{
				return exemplar;
			}
			set
			{
				if(exemplar!=value)
				{
					exemplar = value;
								if(!_isInitalize&&EditState==EntityState.UnChanged)
						EditState=EntityState.Modified;
				}
			}
		}
	
		/// <summary>
		/// 样本说明
		/// </summary>
		[ColumnMap("EXEMPLAREXPLAIN","C_LABORATORYREPORT",DbType.String,true,"",100)]
		public string Exemplarexplain
		{
			get
			{
				return exemplarexplain;
			}
			set
			{
				if(exemplarexplain!=value)
				{
					exemplarexplain = value;
								if(!_isInitalize&&EditState==EntityState.UnChanged)
						EditState=EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// 医检检申请流水号
		/// </summary>
		[ColumnMap("ID","C_LABORATORYREPORT",DbType.String,false,"",40)]
		public string Id
		{
			get
			{
				return id;
			}
			set
			{
				// Id is the key named by TableMap. Changing it is tracked like any other column
				// and marks an UnChanged entity Modified.
				if(id!=value)
				{
					id = value;
								if(!_isInitalize&&EditState==EntityState.UnChanged)
						EditState=EntityState.Modified;
				}
			}
		}
	
		/// <summary>
		/// 检验项目
		/// </summary>
		[ColumnMap("LABORATORYITEM","C_LABORATORYREPORT",DbType.String,true,"",10)]
		public string Laboratoryitem
		{
			get
			{
				return laboratoryitem;
			}
			set
			{
				if(laboratoryitem!=value)
				{
					laboratoryitem = value;
								if(!_isInitalize&&EditState==EntityState.UnChanged)
						EditState=EntityState.Modified;
				}
			}
		}
	
		/// <summary>
		/// 检验名称
		/// </summary>
		[ColumnMap("Laboratoryname","C_LABORATORYREPORT",DbType.String,true,"",10)]
		public string Laboratoryname
		{
			get
			{
				return laboratoryname;
			}
			set
			{
				if(laboratoryname!=value)
				{
					laboratoryname = value;
								if(!_isInitalize&&EditState==EntityState.UnChanged)
						EditState=EntityState.Modified;
				}
			}
		}
	
		/// <summary>
		/// 检验单位0,门诊检验检验单位编码 1,门诊检验检验单位名称 
		/// </summary>
		[ColumnMap("Laboratoryunit","C_LABORATORYREPORT",DbType.String,true,"",10)]
		public string Laboratoryunit
		{
			get
			{
				return laboratoryunit;
			}
			set
			{
				if(laboratoryunit!=value)
				{
					laboratoryunit = value;
								if(!_isInitalize&&EditState==EntityState.UnChanged)
						EditState=EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// 检查执行科室
		/// </summary>
		[ColumnMap("LABORATORYOFFICE","C_LABORATORYREPORT",DbType.String,true,"",10)]
		public string Laboratoryoffice
		{
			get
			{
				return laboratoryoffice;
			}
			set
			{
				if(laboratoryoffice!=value)
				{
					laboratoryoffice = value;
								if(!_isInitalize&&EditState==EntityState.UnChanged)
						EditState=EntityState.Modified;
				}
			}
		}
	
		/// <summary>
		/// 申请科室名
		/// </summary>
		[ColumnMap("Officename","C_LABORATORYREPORT",DbType.String,true,"",10)]
		public string Officename
		{
			get
			{
				return officename;
			}
			set
			{
				if(officename!=value)
				{
					officename = value;
								if(!_isInitalize&&EditState==EntityState.UnChanged)
						EditState=EntityState.Modified;
				}
			}
		}
	
		/// <summary>
		/// 条码号
		/// </summary>
		[ColumnMap("LABORATORYREPORTNO","C_LABORATORYREPORT",DbType.String,true,"",12)]
		public string Laboratoryreportno
		{
			get
			{
				return laboratoryreportno;
			}
			set
			{
				if(laboratoryreportno!=value)
				{
					laboratoryreportno = value;
								if(!_isInitalize&&EditState==EntityState.UnChanged)
						EditState=EntityState.Modified;
				}
			}
		}
		
		/// <summary>
		/// 优先级
		/// </summary>
		[ColumnMap("PRECEDENCE","C_LABORATORYREPORT",DbType.Int32,true,"",12)]
		public int? Precedence
		{
			get
			{
				return precedence;
			}
			set
			{
				// Precedence starts at 0, so on a fresh entity only null or a value other than 0
				// counts as a change.
				if(precedence!=value)
				{
					precedence = value;
								if(!_isInitalize&&EditState==EntityState.UnChanged)
						EditState=EntityState.Modified;
				}
			}
		}
	
		/// <summary>
		/// 检验医嘱协作属性
		/// </summary>
		[ColumnMap("CHECKADVICE","C_CHECKLISTS",DbType.String,false,"",40)]
		public string Coordinatorid
		{
			get
			{
				return _Coordinatorid;
			}
			set
			{
				// Tracked like the other properties, even though its ColumnMap names CHECKADVICE
				// in C_CHECKLISTS rather than a C_LABORATORYREPORT column.
				if(_Coordinatorid!=value)
				{
					_Coordinatorid = value;
					if(!_isInitalize&&EditState==EntityState.UnChanged)
						EditState=EntityState.Modified;
				}
			}
		}
		#endregion


		// Carries no ColumnMap attribute, unlike every other public property here, and never
		// changes EditState.
		public string CardId
		{
			get { return _cardId; }
			set { _cardId = value; }
		}
	}
}
