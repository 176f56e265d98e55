using System;
using System.Data;
using SystemFramework.NewCommon;

namespace EntityData.His.Storeroom
{
	/// <summary>
	/// T_ANTIBIOTICAPPLY:抗菌药物使用表
	/// </summary>
	[Serializable()]
	[TableMap("T_ANTIBIOTICAPPLY",new string[]{"APPLYID","REGISTERID"})]
	public class TAntibioticapplyData : EntityBase
	{
		// Fields take their defaults from their initializers: 0 for int columns, string.Empty for
		// strings mapped non-nullable, null for nullable ones, and 1 for Applytimes.
		public TAntibioticapplyData()
		{
		}

		#region Rewrite method

		// Adds no checks of its own, so the result is whatever EntityBase.Validate returns.
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}

		// Returns the same table name given in TableMap, so the two texts must change together.
		public override string ToString()
		{
			return "T_ANTIBIOTICAPPLY";
		}

		#endregion


		#region Rewrite Property
		/// <summary>
		///ANTIBACTERIALLEVEL:抗菌药物等级(1.非限制，2.限制，3.精神)
		///Nullable=True
		///Length=20
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected string antibacteriallevel=null ;
		/// <summary>
		///ANTIBACTERIALLEVEL:抗菌药物等级(1.非限制，2.限制，3.精神)
		///Nullable=True
		///Length=20
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("ANTIBACTERIALLEVEL","T_ANTIBIOTICAPPLY",DbType.String,true,"",20)]
		public string Antibacteriallevel
		{
			// The level is held as a string code, not an int, so "1" and "01" are different values
			// to the setter.
			get{return antibacteriallevel;}

			set
			{
				// Assigning the value already held does nothing, so a redundant write never marks
				// the record changed. String != compares text, so an equal string from another
				// instance counts as unchanged, while null and string.Empty count as different.
				if(antibacteriallevel!=value)
				{
					antibacteriallevel=value;

					// A record in New state stays New and is never downgraded to Modified. While
					// _isInitalize is set, assignments store values without flagging. Every setter
					// below follows this same rule.
					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///APPLYID:抗菌药物申请编号
		///Nullable=False
		///Length=4
		///NUMPREC=10
		///NUMSCALE=0
		/// </summary>
		protected int applyid=0 ;
		/// <summary>
		///APPLYID:抗菌药物申请编号
		///Nullable=False
		///Length=4
		///NUMPREC=10
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("APPLYID","T_ANTIBIOTICAPPLY",DbType.Int32,false,"",4)]
		public int Applyid
		{
			// Applyid and Registerid together form the key declared in TableMap. Changing either
			// one flags Modified like any other column, with no separate handling.
			get{return applyid;}

			set
			{
				if(applyid!=value)
				{
					applyid=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///APPLYOFFICEAUDITDATE:申报科审批时间
		///Nullable=True
		///Length=10
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected Nullable<DateTime> applyofficeauditdate=null;
		/// <summary>
		///APPLYOFFICEAUDITDATE:申报科审批时间
		///Nullable=True
		///Length=10
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("APPLYOFFICEAUDITDATE","T_ANTIBIOTICAPPLY",DbType.DateTime,true,"",10)]
		public Nullable<DateTime> Applyofficeauditdate
		{
			get{return applyofficeauditdate;}

			set
			{
				// This uses lifted != on Nullable<DateTime>. Null to null is unchanged, while null
				// to a date, or a date to null, is a change. DateTime equality compares ticks
				// only, so a value that differs only in Kind is not treated as a change.
				if(applyofficeauditdate!=value)
				{
					applyofficeauditdate=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///APPLYOFFICEAUDITMAN:申报科审批人
		///Nullable=True
		///Length=20
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected string applyofficeauditman=null ;
		/// <summary>
		///APPLYOFFICEAUDITMAN:申报科审批人
		///Nullable=True
		///Length=20
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("APPLYOFFICEAUDITMAN","T_ANTIBIOTICAPPLY",DbType.String,true,"",20)]
		public string Applyofficeauditman
		{
			get{return applyofficeauditman;}

			set
			{
				if(applyofficeauditman!=value)
				{
					applyofficeauditman=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///APPLYOFFICEOPINION:申报科意见
		///Nullable=True
		///Length=200
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected string applyofficeopinion=null ;
		/// <summary>
		///APPLYOFFICEOPINION:申报科意见
		///Nullable=True
		///Length=200
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("APPLYOFFICEOPINION","T_ANTIBIOTICAPPLY",DbType.String,true,"",200)]
		public string Applyofficeopinion
		{
			get{return applyofficeopinion;}

			set
			{
				if(applyofficeopinion!=value)
				{
					applyofficeopinion=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///APPLYTIMES:申请次数(1代表第一次…)
		///Nullable=True
		///Length=4
		///NUMPREC=10
		///NUMSCALE=0
		/// </summary>
		protected Nullable<int> applytimes=new Nullable<int>(1) ;
		/// <summary>
		///APPLYTIMES:申请次数(1代表第一次…)
		///Nullable=True
		///Length=4
		///NUMPREC=10
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("APPLYTIMES","T_ANTIBIOTICAPPLY",DbType.Int32,true,"",4)]
		public Nullable<int> Applytimes
		{
			// Applytimes starts at 1 rather than null, so a fresh record counts as the first
			// application unless a caller sets another value.
			get{return applytimes;}

			set
			{
				if(applytimes!=value)
				{
					applytimes=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///COMMISSIONDATE:委员会审批时间
		///Nullable=True
		///Length=10
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected Nullable<DateTime> commissiondate=null;
		/// <summary>
		///COMMISSIONDATE:委员会审批时间
		///Nullable=True
		///Length=10
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("COMMISSIONDATE","T_ANTIBIOTICAPPLY",DbType.DateTime,true,"",10)]
		public Nullable<DateTime> Commissiondate
		{
			get{return commissiondate;}

			set
			{
				if(commissiondate!=value)
				{
					commissiondate=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///COMMISSIONHEAD:委员会评审主持人
		///Nullable=True
		///Length=20
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected string commissionhead=null ;
		/// <summary>
		///COMMISSIONHEAD:委员会评审主持人
		///Nullable=True
		///Length=20
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("COMMISSIONHEAD","T_ANTIBIOTICAPPLY",DbType.String,true,"",20)]
		public string Commissionhead
		{
			get{return commissionhead;}

			set
			{
				if(commissionhead!=value)
				{
					commissionhead=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///COMMISSIONOPINION:委员会评审意见
		///Nullable=True
		///Length=200
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected string commissionopinion=null ;
		/// <summary>
		///COMMISSIONOPINION:委员会评审意见
		///Nullable=True
		///Length=200
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("COMMISSIONOPINION","T_ANTIBIOTICAPPLY",DbType.String,true,"",200)]
		public string Commissionopinion
		{
			get{return commissionopinion;}

			set
			{
				if(commissionopinion!=value)
				{
					commissionopinion=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///CORPORATION:法定代表人
		///Nullable=True
		///Length=20
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected string corporation=null ;
		/// <summary>
		///CORPORATION:法定代表人
		///Nullable=True
		///Length=20
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("CORPORATION","T_ANTIBIOTICAPPLY",DbType.String,true,"",20)]
		public string Corporation
		{
			get{return corporation;}

			set
			{
				if(corporation!=value)
				{
					corporation=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///CORPORATIONDATE:法人签字日期
		///Nullable=True
		///Length=10
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected Nullable<DateTime> corporationdate=null;
		/// <summary>
		///CORPORATIONDATE:法人签字日期
		///Nullable=True
		///Length=10
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("CORPORATIONDATE","T_ANTIBIOTICAPPLY",DbType.DateTime,true,"",10)]
		public Nullable<DateTime> Corporationdate
		{
			get{return corporationdate;}

			set
			{
				if(corporationdate!=value)
				{
					corporationdate=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///CORPORATIONOPINION:法定代表人意见
		///Nullable=True
		///Length=200
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected string corporationopinion=null ;
		/// <summary>
		///CORPORATIONOPINION:法定代表人意见
		///Nullable=True
		///Length=200
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("CORPORATIONOPINION","T_ANTIBIOTICAPPLY",DbType.String,true,"",200)]
		public string Corporationopinion
		{
			get{return corporationopinion;}

			set
			{
				if(corporationopinion!=value)
				{
					corporationopinion=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///DOSAGETYPE:剂型
		///Nullable=False
		///Length=50
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected string dosagetype=string.Empty ;
		/// <summary>
		///DOSAGETYPE:剂型
		///Nullable=False
		///Length=50
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("DOSAGETYPE","T_ANTIBIOTICAPPLY",DbType.String,false,"",50)]
		public string Dosagetype
		{
			// Like Drugname, Spec, Useobject, Usereason and Registerid, this column is mapped
			// non-nullable and starts as string.Empty rather than null.
			get{return dosagetype;}

			set
			{
				if(dosagetype!=value)
				{
					dosagetype=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///DRUGNAME:药品名称
		///Nullable=False
		///Length=200
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected string drugname=string.Empty ;
		/// <summary>
		///DRUGNAME:药品名称
		///Nullable=False
		///Length=200
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("DRUGNAME","T_ANTIBIOTICAPPLY",DbType.String,false,"",200)]
		public string Drugname
		{
			get{return drugname;}

			set
			{
				if(drugname!=value)
				{
					drugname=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///EXAMINETYPE:检验和细菌培养
		///Nullable=False
		///Length=4
		///NUMPREC=10
		///NUMSCALE=0
		/// </summary>
		protected int examinetype=0 ;
		/// <summary>
		///EXAMINETYPE:检验和细菌培养
		///Nullable=False
		///Length=4
		///NUMPREC=10
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("EXAMINETYPE","T_ANTIBIOTICAPPLY",DbType.Int32,false,"",4)]
		public int Examinetype
		{
			// Examinetype is a non-nullable int, so a record that never sets it carries 0.
			get{return examinetype;}

			set
			{
				if(examinetype!=value)
				{
					examinetype=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///EXAMINETYPEDATE:检验日期
		///Nullable=True
		///Length=10
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected Nullable<DateTime> examinetypedate=null;
		/// <summary>
		///EXAMINETYPEDATE:检验日期
		///Nullable=True
		///Length=10
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("EXAMINETYPEDATE","T_ANTIBIOTICAPPLY",DbType.DateTime,true,"",10)]
		public Nullable<DateTime> Examinetypedate
		{
			get{return examinetypedate;}

			set
			{
				if(examinetypedate!=value)
				{
					examinetypedate=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///EXAMINETYPEID:检验
		///Nullable=True
		///Length=50
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected string examinetypeid=null ;
		/// <summary>
		///EXAMINETYPEID:检验
		///Nullable=True
		///Length=50
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("EXAMINETYPEID","T_ANTIBIOTICAPPLY",DbType.String,true,"",50)]
		public string Examinetypeid
		{
			get{return examinetypeid;}

			set
			{
				if(examinetypeid!=value)
				{
					examinetypeid=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///FACTORY:生产厂商
		///Nullable=True
		///Length=200
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected string factory=null ;
		/// <summary>
		///FACTORY:生产厂商
		///Nullable=True
		///Length=200
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("FACTORY","T_ANTIBIOTICAPPLY",DbType.String,true,"",200)]
		public string Factory
		{
			get{return factory;}

			set
			{
				if(factory!=value)
				{
					factory=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///MEDICALEVIDENCE:批准证明文件号
		///Nullable=True
		///Length=200
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected string medicalevidence=null ;
		/// <summary>
		///MEDICALEVIDENCE:批准证明文件号
		///Nullable=True
		///Length=200
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("MEDICALEVIDENCE","T_ANTIBIOTICAPPLY",DbType.String,true,"",200)]
		public string Medicalevidence
		{
			get{return medicalevidence;}

			set
			{
				if(medicalevidence!=value)
				{
					medicalevidence=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///ORGAUDITDATE:药事管理委员会审批时间
		///Nullable=True
		///Length=10
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected Nullable<DateTime> orgauditdate=null;
		/// <summary>
		///ORGAUDITDATE:药事管理委员会审批时间
		///Nullable=True
		///Length=10
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("ORGAUDITDATE","T_ANTIBIOTICAPPLY",DbType.DateTime,true,"",10)]
		public Nullable<DateTime> Orgauditdate
		{
			get{return orgauditdate;}

			set
			{
				if(orgauditdate!=value)
				{
					orgauditdate=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///ORGAUDITMAN:药事管理委员会审批人
		///Nullable=True
		///Length=20
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected string orgauditman=null ;
		/// <summary>
		///ORGAUDITMAN:药事管理委员会审批人
		///Nullable=True
		///Length=20
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("ORGAUDITMAN","T_ANTIBIOTICAPPLY",DbType.String,true,"",20)]
		public string Orgauditman
		{
			get{return orgauditman;}

			set
			{
				if(orgauditman!=value)
				{
					orgauditman=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///ORGAUDITOPINION:药事管理委员会意见
		///Nullable=True
		///Length=200
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected string orgauditopinion=null ;
		/// <summary>
		///ORGAUDITOPINION:药事管理委员会意见
		///Nullable=True
		///Length=200
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("ORGAUDITOPINION","T_ANTIBIOTICAPPLY",DbType.String,true,"",200)]
		public string Orgauditopinion
		{
			get{return orgauditopinion;}

			set
			{
				if(orgauditopinion!=value)
				{
					orgauditopinion=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///PHARDEPTAUDITDATE:药剂科审批时间
		///Nullable=True
		///Length=10
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected Nullable<DateTime> phardeptauditdate=null;
		/// <summary>
		///PHARDEPTAUDITDATE:药剂科审批时间
		///Nullable=True
		///Length=10
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("PHARDEPTAUDITDATE","T_ANTIBIOTICAPPLY",DbType.DateTime,true,"",10)]
		public Nullable<DateTime> Phardeptauditdate
		{
			get{return phardeptauditdate;}

			set
			{
				if(phardeptauditdate!=value)
				{
					phardeptauditdate=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///PHARDEPTAUDITMAN:药剂科审批人
		///Nullable=True
		///Length=20
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected string phardeptauditman=null ;
		/// <summary>
		///PHARDEPTAUDITMAN:药剂科审批人
		///Nullable=True
		///Length=20
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("PHARDEPTAUDITMAN","T_ANTIBIOTICAPPLY",DbType.String,true,"",20)]
		public string Phardeptauditman
		{
			get{return phardeptauditman;}

			set
			{
				if(phardeptauditman!=value)
				{
					phardeptauditman=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///PHARDEPTBUYCONDITION:药剂科采购条件
		///Nullable=True
		///Length=200
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected string phardeptbuycondition=null ;
		/// <summary>
		///PHARDEPTBUYCONDITION:药剂科采购条件
		///Nullable=True
		///Length=200
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("PHARDEPTBUYCONDITION","T_ANTIBIOTICAPPLY",DbType.String,true,"",200)]
		public string Phardeptbuycondition
		{
			get{return phardeptbuycondition;}

			set
			{
				if(phardeptbuycondition!=value)
				{
					phardeptbuycondition=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///QUANTITY:数量
		///Nullable=False
		///Length=4
		///NUMPREC=10
		///NUMSCALE=0
		/// </summary>
		protected int quantity=0 ;
		/// <summary>
		///QUANTITY:数量
		///Nullable=False
		///Length=4
		///NUMPREC=10
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("QUANTITY","T_ANTIBIOTICAPPLY",DbType.Int32,false,"",4)]
		public int Quantity
		{
			get{return quantity;}

			set
			{
				if(quantity!=value)
				{
					quantity=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///REGISTERDATE:申请日期
		///Nullable=True
		///Length=10
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected Nullable<DateTime> registerdate=null;
		/// <summary>
		///REGISTERDATE:申请日期
		///Nullable=True
		///Length=10
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("REGISTERDATE","T_ANTIBIOTICAPPLY",DbType.DateTime,true,"",10)]
		public Nullable<DateTime> Registerdate
		{
			get{return registerdate;}

			set
			{
				if(registerdate!=value)
				{
					registerdate=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///REGISTERID:挂号序号
		///Nullable=False
		///Length=10
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected string registerid=string.Empty ;
		/// <summary>
		///REGISTERID:挂号序号
		///Nullable=False
		///Length=10
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("REGISTERID","T_ANTIBIOTICAPPLY",DbType.String,false,"",10)]
		public string Registerid
		{
			// Registerid is the string half of the TableMap key, paired with Applyid, and it
			// starts as string.Empty.
			get{return registerid;}

			set
			{
				if(registerid!=value)
				{
					registerid=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///REGISTERNAMEID:申报人姓名编号
		///Nullable=True
		///Length=50
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected string registernameid=null ;
		/// <summary>
		///REGISTERNAMEID:申报人姓名编号
		///Nullable=True
		///Length=50
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("REGISTERNAMEID","T_ANTIBIOTICAPPLY",DbType.String,true,"",50)]
		public string Registernameid
		{
			get{return registernameid;}

			set
			{
				if(registernameid!=value)
				{
					registernameid=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///SPEC:规格
		///Nullable=False
		///Length=50
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected string spec=string.Empty ;
		/// <summary>
		///SPEC:规格
		///Nullable=False
		///Length=50
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("SPEC","T_ANTIBIOTICAPPLY",DbType.String,false,"",50)]
		public string Spec
		{
			get{return spec;}

			set
			{
				if(spec!=value)
				{
					spec=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///STOREROOMID:库房编码
		///Nullable=True
		///Length=50
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected string storeroomid=null ;
		/// <summary>
		///STOREROOMID:库房编码
		///Nullable=True
		///Length=50
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("STOREROOMID","T_ANTIBIOTICAPPLY",DbType.String,true,"",50)]
		public string Storeroomid
		{
			get{return storeroomid;}

			set
			{
				if(storeroomid!=value)
				{
					storeroomid=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///UNITPRICE:参考价格
		///Nullable=True
		///Length=12
		///NUMPREC=12
		///NUMSCALE=0
		/// </summary>
		protected Nullable<decimal> unitprice=null;
		/// <summary>
		///UNITPRICE:参考价格
		///Nullable=True
		///Length=12
		///NUMPREC=12
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("UNITPRICE","T_ANTIBIOTICAPPLY",DbType.Decimal,true,"",12)]
		public Nullable<decimal> Unitprice
		{
			get{return unitprice;}

			set
			{
				// Decimal == compares numeric value, not scale. Changing 12.5 to 12.50 is
				// therefore not a change and leaves EditState as it was.
				if(unitprice!=value)
				{
					unitprice=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///USAGE:适应症，针对病原菌
		///Nullable=True
		///Length=200
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected string usage=null ;
		/// <summary>
		///USAGE:适应症，针对病原菌
		///Nullable=True
		///Length=200
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("USAGE","T_ANTIBIOTICAPPLY",DbType.String,true,"",200)]
		public string Usage
		{
			get{return usage;}

			set
			{
				if(usage!=value)
				{
					usage=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///USEOBJECT:使用对象
		///Nullable=False
		///Length=200
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected string useobject=string.Empty ;
		/// <summary>
		///USEOBJECT:使用对象
		///Nullable=False
		///Length=200
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("USEOBJECT","T_ANTIBIOTICAPPLY",DbType.String,false,"",200)]
		public string Useobject
		{
			get{return useobject;}

			set
			{
				if(useobject!=value)
				{
					useobject=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		/// <summary>
		///USEREASON:用药理由
		///Nullable=False
		///Length=200
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		protected string usereason=string.Empty ;
		/// <summary>
		///USEREASON:用药理由
		///Nullable=False
		///Length=200
		///NUMPREC=0
		///NUMSCALE=0
		/// </summary>
		[ColumnMapAttribute("USEREASON","T_ANTIBIOTICAPPLY",DbType.String,false,"",200)]
		public string Usereason
		{
			get{return usereason;}

			set
			{
				if(usereason!=value)
				{
					usereason=value;

					if((!_isInitalize)&&(EditState != EntityState.Added))
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		#endregion
	}
}
