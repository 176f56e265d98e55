/*
 * Holds one row of the YBMTAPPLY table as a mutable entity. The TableMap attribute names MTAPPLYNO
 * as the key, and each scalar property is tied to a column through a ColumnMap attribute. Every
 * scalar setter follows one pattern: it compares the new value with the backing field, stores it
 * only when they differ, and then moves EditState from UnChanged to Modified unless the inherited
 * _isInitalize flag is set. Five list properties at the end carry child entities but do no state
 * tracking, so replacing a list leaves EditState as it was. Validate and ToString override
 * EntityBase members, and ToString yields the table name.
 */
using SystemFramework.NewCommon;
using System;
using System.Data;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// 门特申请审核主表(个帐医疗基金专用)
	/// </summary>
	[Serializable()]
	[TableMap("YBMTAPPLY",new string[]{
     "MTAPPLYNO"
 })]
	public class YBMTApplyData : EntityBase
	{

		#region 成员变量

		// Unlike the other string fields, this key starts as an empty string rather than null, so
		// a fresh entity reports "" for Mtapplyno. Assigning null later counts as a change because
		// "" != null is true, so the setter stores null and can mark the row Modified.
		protected String mtapplyno = string.Empty;
		// The remaining reference and nullable fields start as null, meaning no value has been
		// set. The ColumnMap attributes on their properties pass true as the fourth argument,
		// while the key column passes false.
		protected  String registerid = null;
		protected  String name = null;
		protected  String medicarno = null;
		protected  String sex = null;
		protected  String age = null;
		protected  String workunitcode = null;
		protected  String workunitname = null;
		protected  String applydisease = null;
		protected  String diagnosisdiseases = null;
		// Nullable DateTime fields compare through lifted operators. Two nulls are equal, and null
		// against a date is unequal. Two dates are equal when their Ticks match, whatever their
		// DateTimeKind, so re-assigning the same instant with a different Kind leaves the field
		// and EditState untouched.
		protected  Nullable<DateTime>  startdate = null;
		protected  Nullable<DateTime>  enddate = null;
		// These four flags are nullable ints, so null and 0 are distinct values: changing
		// Auditmake from null to 0 is a real change and marks an UnChanged entity Modified.
		protected  Nullable<Int32>  auditmake = null;
		protected  Nullable<Int32>  uploadmake = null;
		protected  Nullable<Int32>  balancemake = null;
		protected  Nullable<Int32>  registermake = null;
		protected  String doctorid = null;
		protected  String auditman = null;
		protected  Nullable<DateTime>  auditdate = null;
		protected  Nullable<DateTime>  applydate = null;
		protected  Nullable<DateTime>  balancedate = null;
		protected  String telephone = null;
		protected  String returnykc112 = null;
		protected  String returnaac001 = null;
		protected  String returnaka130 = null;
		protected  String returnakc021 = null;
		protected  String returnyab003 = null;
		protected  String returnakc190 = null;
		protected  Nullable<DateTime>  returnaac006 = null;
		protected  String returnyka115 = null;
		protected  String returnyka119 = null;
		protected  String diagnoseid = null;
		// Nullable decimal amounts compare by numeric value, not by scale. A field holding 10.5m
		// is not overwritten by 10.50m, since the two are equal, so the stored scale stays as
		// first assigned.
		protected  Nullable<decimal>  totalconsumemoney = null;
		protected  Nullable<decimal>  advancemoney = null;
		protected  Nullable<decimal>  allowarrearagemoney = null;
		// The only non-nullable amount. It starts at 0 and cannot be cleared to null, so assigning
		// 0 to a new entity stores nothing and leaves EditState unchanged.
		protected  decimal selfmoney = 0;



		#endregion

		#region 构造函数

		// Does no work. Every field keeps the default from its declaration, and the five child
		// lists stay null until a caller assigns them, so code reading YBMTApplyDetailList and the
		// other list properties must expect null.
		public YBMTApplyData()
		{
		}

		#endregion
		#region 重写EntityBase的相应方法
		public override bool Validate()
		{
			// Adds no checks of its own: the result is exactly what EntityBase.Validate returns.
			// No rule on these columns, such as date order or the range of the flag values, is
			// enforced here.
			bool rsValue = base.Validate();
			return rsValue;
		}
		public override string ToString()
		{
			// Returns the table name rather than any field content, so two different applications
			// print the same text wherever ToString is used.
			return "YBMTAPPLY";
		}
		#endregion
		#region 属性

		#region Mtapplyno
		 /// <summary>
		 /// 门特申请序号
		 /// </summary>
		 [ColumnMap("MTAPPLYNO","YBMTAPPLY",DbType.String, false, "", 36)]
		 public String Mtapplyno
		 {
		   	get
		   	{ 
		   		return mtapplyno;
		   	}
		   	set
		  	{
		   	    // Equality guard: when the incoming value equals the stored one, nothing is
		   	    // written and EditState is not touched, so repeated assignments of the same value
		   	    // keep an UnChanged entity UnChanged. String != compares content, so two distinct
		   	    // string instances with the same characters count as equal.
		   	    if(this.mtapplyno!=value)
		   	    {
		  			this.mtapplyno = value;
					// The state moves only from UnChanged to Modified. While _isInitalize is true,
					// values are stored without any state change. Any state other than UnChanged
					// is kept as it is, so a second edit on an already Modified entity does
					// nothing more to EditState.
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Registerid
		 /// <summary>
		 /// 挂号序号,和数据表REGISTER外键
		 /// </summary>
		 [ColumnMap("REGISTERID","YBMTAPPLY",DbType.String, true, "", 20)]
		 public  String Registerid
		 {
		   	get
		   	{ 
		   		return registerid;
		   	}
		   	set
		  	{
		   	    // String comparison here is ordinal and case-sensitive. Changing "a0" to "A0", or
		   	    // adding a trailing space, counts as a change, stores the new text and can mark
		   	    // the entity Modified.
		   	    if(this.registerid!=value)
		   	    {
		  			this.registerid = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Diagnoseid
		 /// <summary>
		 /// 诊断序号,和数据表DIAGNOSE外键
		 /// </summary>
		 [ColumnMap("DIAGNOSEID","YBMTAPPLY",DbType.String, true, "", 20)]
		 public  String Diagnoseid
		 {
		   	get
		   	{ 
		   		return diagnoseid;
		   	}
		   	set
		  	{
		   	    if(this.diagnoseid!=value)
		   	    {
		  			this.diagnoseid = value;
					// Uses the same guard and state rule as the key. Setting an empty string over
					// null is a change, because "" != null, even though both may look blank to a
					// user.
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Name
		 /// <summary>
		 /// 姓名
		 /// </summary>
		 [ColumnMap("NAME","YBMTAPPLY",DbType.String, true, "", 20)]
		 public  String Name
		 {
		   	get
		   	{ 
		   		return name;
		   	}
		   	set
		  	{
		   	    if(this.name!=value)
		   	    {
		  			this.name = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Medicarno
		 /// <summary>
		 /// 个人帐户代码
		 /// </summary>
		 [ColumnMap("MEDICARNO","YBMTAPPLY",DbType.String, true, "", 30)]
		 public  String Medicarno
		 {
		   	get
		   	{ 
		   		return medicarno;
		   	}
		   	set
		  	{
		   	    if(this.medicarno!=value)
		   	    {
		  			this.medicarno = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Sex
		 /// <summary>
		 /// 性别
		 /// </summary>
		 [ColumnMap("SEX","YBMTAPPLY",DbType.String, true, "", 6)]
		 public  String Sex
		 {
		   	get
		   	{ 
		   		return sex;
		   	}
		   	set
		  	{
		   	    if(this.sex!=value)
		   	    {
		  			this.sex = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Age
		 /// <summary>
		 /// 年龄
		 /// </summary>
		 [ColumnMap("AGE","YBMTAPPLY",DbType.String, true, "", 8)]
		 public  String Age
		 {
		   	get
		   	{ 
		   		return age;
		   	}
		   	set
		  	{
		   	    if(this.age!=value)
		   	    {
		  			this.age = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Workunitcode
		 /// <summary>
		 /// 单位编号,和数据表WORKUNIT外键
		 /// </summary>
		 [ColumnMap("WORKUNITCODE","YBMTAPPLY",DbType.String, true, "", 36)]
		 public  String Workunitcode
		 {
		   	get
		   	{ 
		   		return workunitcode;
		   	}
		   	set
		  	{
		   	    if(this.workunitcode!=value)
		   	    {
		  			this.workunitcode = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Workunitname
		 /// <summary>
		 /// 单位名称
		 /// </summary>
		 [ColumnMap("WORKUNITNAME","YBMTAPPLY",DbType.String, true, "", 80)]
		 public  String Workunitname
		 {
		   	get
		   	{ 
		   		return workunitname;
		   	}
		   	set
		  	{
		   	    if(this.workunitname!=value)
		   	    {
		  			this.workunitname = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Applydisease
		 /// <summary>
		 /// 申请病种
		 /// </summary>
		 [ColumnMap("APPLYDISEASE","YBMTAPPLY",DbType.String, true, "", 200)]
		 public  String Applydisease
		 {
		   	get
		   	{ 
		   		return applydisease;
		   	}
		   	set
		  	{
		   	    if(this.applydisease!=value)
		   	    {
		  			this.applydisease = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Diagnosisdiseases
		 /// <summary>
		 /// 科室诊断病种
		 /// </summary>
		 [ColumnMap("DIAGNOSISDISEASES","YBMTAPPLY",DbType.String, true, "", 200)]
		 public  String Diagnosisdiseases
		 {
		   	get
		   	{ 
		   		return diagnosisdiseases;
		   	}
		   	set
		  	{
		   	    if(this.diagnosisdiseases!=value)
		   	    {
		  			this.diagnosisdiseases = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Startdate
		 /// <summary>
		 /// 特殊门诊起时间
		 /// </summary>
		 [ColumnMap("STARTDATE","YBMTAPPLY",DbType.DateTime, true, "", 4)]
		 public Nullable<DateTime>  Startdate
		 {
		   	get
		   	{ 
		   		return startdate;
		   	}
		   	set
		  	{
		   	    // Startdate and Enddate are stored independently. Neither setter checks that
		   	    // Startdate comes before Enddate, and Validate adds no such check, so an inverted
		   	    // range is accepted as is.
		   	    if(this.startdate!=value)
		   	    {
		  			this.startdate = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Enddate
		 /// <summary>
		 /// 特殊门诊止时间
		 /// </summary>
		 [ColumnMap("ENDDATE","YBMTAPPLY",DbType.DateTime, true, "", 4)]
		 public Nullable<DateTime>  Enddate
		 {
		   	get
		   	{ 
		   		return enddate;
		   	}
		   	set
		  	{
		   	    if(this.enddate!=value)
		   	    {
		  			this.enddate = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Auditmake
		 /// <summary>
		 /// 门特审核标志
		 /// </summary>
		 [ColumnMap("AUDITMAKE","YBMTAPPLY",DbType.Int32, true, "", 4)]
		 public Nullable<Int32>  Auditmake
		 {
		   	get
		   	{ 
		   		return auditmake;
		   	}
		   	set
		  	{
		   	    if(this.auditmake!=value)
		   	    {
		  			this.auditmake = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Uploadmake
		 /// <summary>
		 /// 门特上传标志
		 /// </summary>
		 [ColumnMap("UPLOADMAKE","YBMTAPPLY",DbType.Int32, true, "", 4)]
		 public Nullable<Int32>  Uploadmake
		 {
		   	get
		   	{ 
		   		return uploadmake;
		   	}
		   	set
		  	{
		   	    if(this.uploadmake!=value)
		   	    {
		  			// Each flag setter touches only its own field. Setting Uploadmake does not
		  			// change Auditmake, Balancemake or Registermake, and it does not fill any of
		  			// the date fields.
		  			this.uploadmake = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Balancemake
		 /// <summary>
		 /// 门特帐户结算标志
		 /// </summary>
		 [ColumnMap("BALANCEMAKE","YBMTAPPLY",DbType.Int32, true, "", 4)]
		 public Nullable<Int32>  Balancemake
		 {
		   	get
		   	{ 
		   		return balancemake;
		   	}
		   	set
		  	{
		   	    if(this.balancemake!=value)
		   	    {
		  			this.balancemake = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Registermake
		 /// <summary>
		 /// 门特登记标志
		 /// </summary>
		 [ColumnMap("REGISTERMAKE","YBMTAPPLY",DbType.Int32, true, "", 4)]
		 public Nullable<Int32>  Registermake
		 {
		   	get
		   	{ 
		   		return registermake;
		   	}
		   	set
		  	{
		   	    if(this.registermake!=value)
		   	    {
		  			this.registermake = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Doctorid
		 /// <summary>
		 /// 开单医生,和数据表OPERATORS(2)外键
		 /// </summary>
		 [ColumnMap("DOCTORID","YBMTAPPLY",DbType.String, true, "", 12)]
		 public  String Doctorid
		 {
		   	get
		   	{ 
		   		return doctorid;
		   	}
		   	set
		  	{
		   	    if(this.doctorid!=value)
		   	    {
		  			this.doctorid = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Auditman
		 /// <summary>
		 /// 审核人
		 /// </summary>
		 [ColumnMap("AUDITMAN","YBMTAPPLY",DbType.String, true, "", 12)]
		 public  String Auditman
		 {
		   	get
		   	{ 
		   		return auditman;
		   	}
		   	set
		  	{
		   	    if(this.auditman!=value)
		   	    {
		  			this.auditman = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Auditdate
		 /// <summary>
		 /// 审核日期
		 /// </summary>
		 [ColumnMap("AUDITDATE","YBMTAPPLY",DbType.DateTime, true, "", 10)]
		 public Nullable<DateTime>  Auditdate
		 {
		   	get
		   	{ 
		   		return auditdate;
		   	}
		   	set
		  	{
		   	    if(this.auditdate!=value)
		   	    {
		  			this.auditdate = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Applydate
		 /// <summary>
		 /// 申请日期
		 /// </summary>
		 [ColumnMap("APPLYDATE","YBMTAPPLY",DbType.DateTime, true, "", 10)]
		 public Nullable<DateTime>  Applydate
		 {
		   	get
		   	{ 
		   		return applydate;
		   	}
		   	set
		  	{
		   	    if(this.applydate!=value)
		   	    {
		  			this.applydate = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Balancedate
		 /// <summary>
		 /// 结算日期
		 /// </summary>
		 [ColumnMap("BALANCEDATE","YBMTAPPLY",DbType.DateTime, true, "", 10)]
		 public Nullable<DateTime>  Balancedate
		 {
		   	get
		   	{ 
		   		return balancedate;
		   	}
		   	set
		  	{
		   	    if(this.balancedate!=value)
		   	    {
		  			this.balancedate = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Telephone
		 /// <summary>
		 /// 联系方式
		 /// </summary>
		 [ColumnMap("TELEPHONE","YBMTAPPLY",DbType.String, true, "", 20)]
		 public  String Telephone
		 {
		   	get
		   	{ 
		   		return telephone;
		   	}
		   	set
		  	{
		   	    if(this.telephone!=value)
		   	    {
		  			// Telephone and Returnyka115 are separate columns with separate fields.
		  			// Nothing here copies one into the other, so each must be set on its own.
		  			this.telephone = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Returnykc112
		 /// <summary>
		 /// 经办人银行账号
		 /// </summary>
		 [ColumnMap("RETURNYKC112","YBMTAPPLY",DbType.String, true, "", 30)]
		 public  String Returnykc112
		 {
		   	get
		   	{ 
		   		return returnykc112;
		   	}
		   	set
		  	{
		   	    if(this.returnykc112!=value)
		   	    {
		  			this.returnykc112 = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Returnaac001
		 /// <summary>
		 /// 社会保障号
		 /// </summary>
		 [ColumnMap("RETURNAAC001","YBMTAPPLY",DbType.String, true, "", 30)]
		 public  String Returnaac001
		 {
		   	get
		   	{ 
		   		return returnaac001;
		   	}
		   	set
		  	{
		   	    if(this.returnaac001!=value)
		   	    {
		  			this.returnaac001 = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Returnaka130
		 /// <summary>
		 /// 医疗类别
		 /// </summary>
		 [ColumnMap("RETURNAKA130","YBMTAPPLY",DbType.String, true, "", 20)]
		 public  String Returnaka130
		 {
		   	get
		   	{ 
		   		return returnaka130;
		   	}
		   	set
		  	{
		   	    if(this.returnaka130!=value)
		   	    {
		  			this.returnaka130 = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Returnakc021
		 /// <summary>
		 /// 管理类别代码
		 /// </summary>
		 [ColumnMap("RETURNAKC021","YBMTAPPLY",DbType.String, true, "", 20)]
		 public  String Returnakc021
		 {
		   	get
		   	{ 
		   		return returnakc021;
		   	}
		   	set
		  	{
		   	    if(this.returnakc021!=value)
		   	    {
		  			this.returnakc021 = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Returnyab003
		 /// <summary>
		 /// 就医统筹区
		 /// </summary>
		 [ColumnMap("RETURNYAB003","YBMTAPPLY",DbType.String, true, "", 40)]
		 public  String Returnyab003
		 {
		   	get
		   	{ 
		   		return returnyab003;
		   	}
		   	set
		  	{
		   	    if(this.returnyab003!=value)
		   	    {
		  			this.returnyab003 = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Returnakc190
		 /// <summary>
		 /// 医院代码
		 /// </summary>
		 [ColumnMap("RETURNAKC190","YBMTAPPLY",DbType.String, true, "", 20)]
		 public  String Returnakc190
		 {
		   	get
		   	{ 
		   		return returnakc190;
		   	}
		   	set
		  	{
		   	    if(this.returnakc190!=value)
		   	    {
		  			this.returnakc190 = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Returnaac006
		 /// <summary>
		 /// 数据上传日期
		 /// </summary>
		 [ColumnMap("RETURNAAC006","YBMTAPPLY",DbType.DateTime, true, "", 10)]
		 public Nullable<DateTime>  Returnaac006
		 {
		   	get
		   	{ 
		   		return returnaac006;
		   	}
		   	set
		  	{
		   	    if(this.returnaac006!=value)
		   	    {
		  			// The only Return-prefixed column typed as DateTime. Its comparison follows
		  			// the Ticks rule given for the date fields above, not string rules.
		  			this.returnaac006 = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Returnyka115
		 /// <summary>
		 /// 联系方式
		 /// </summary>
		 [ColumnMap("RETURNYKA115","YBMTAPPLY",DbType.String, true, "", 20)]
		 public  String Returnyka115
		 {
		   	get
		   	{ 
		   		return returnyka115;
		   	}
		   	set
		  	{
		   	    if(this.returnyka115!=value)
		   	    {
		  			this.returnyka115 = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Returnyka119
		 /// <summary>
		 /// 特殊病病种代码
		 /// </summary>
		 [ColumnMap("RETURNYKA119","YBMTAPPLY",DbType.String, true, "", 20)]
		 public  String Returnyka119
		 {
		   	get
		   	{ 
		   		return returnyka119;
		   	}
		   	set
		  	{
		   	    if(this.returnyka119!=value)
		   	    {
		  			this.returnyka119 = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region TotalconsumeMoney
		 /// <summary>
		 /// 门特申请金额
		 /// </summary>
		 [ColumnMap("TOTALCONSUMEMONEY","YBMTAPPLY",DbType.Decimal, true, "", 21)]
		 public Nullable<decimal>  TotalconsumeMoney
		 {
		   	get
		   	{ 
		   		return totalconsumemoney;
		   	}
		   	set
		  	{
		   	    // Assigning null over a stored amount counts as a change, since null != 12.3m is
		   	    // true. The field then holds null and the entity can become Modified.
		   	    if(this.totalconsumemoney!=value)
		   	    {
		  			this.totalconsumemoney = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region AdvanceMoney
		 /// <summary>
		 /// 本月预结算发生金额
		 /// </summary>
		 [ColumnMap("ADVANCEMONEY","YBMTAPPLY",DbType.Decimal, true, "", 22)]
		 public Nullable<decimal>  AdvanceMoney
		 {
		   	get
		   	{ 
		   		return advancemoney;
		   	}
		   	set
		  	{
		   	    if(this.advancemoney!=value)
		   	    {
		  			this.advancemoney = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Allowarrearagemoney
		 /// <summary>
		 /// 上月欠费本月补交
		 /// </summary>
		 [ColumnMap("ALLOWARREARAGEMONEY","YBMTAPPLY",DbType.Decimal, true, "", 23)]
		 public Nullable<decimal>  Allowarrearagemoney
		 {
		   	get
		   	{ 
		   		return allowarrearagemoney;
		   	}
		   	set
		  	{
		   	    if(this.allowarrearagemoney!=value)
		   	    {
		  			this.allowarrearagemoney = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion

		#region Selfmoney
		 /// <summary>
		 /// 个人帐户支出
		 /// </summary>
		 [ColumnMap("SELFMONEY","YBMTAPPLY",DbType.Decimal, true, "", 24)]
		 public decimal Selfmoney
		 {
		   	get
		   	{ 
		   		return selfmoney;
		   	}
		   	set
		  	{
		   	    // The comparison is a plain decimal inequality, so 5m and 5.00m count as equal and
		   	    // no write happens. Negative values pass the setter like any other amount.
		   	    if(this.selfmoney!=value)
		   	    {
		  			this.selfmoney = value;
					if(!this._isInitalize && this.EditState==EntityState.UnChanged)
                    {
                        this.EditState = EntityState.Modified;
                    }
		    	}
           }
		}
		#endregion


		// Child collection of YBMTApplyDetailData with a plain getter and setter: there is no
		// equality guard and no EditState update. Assigning a new list, or editing items inside
		// it, therefore does not mark this entity Modified.
		private SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplyDetailData> detailList;
		public SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplyDetailData> YBMTApplyDetailList { get => detailList; set => detailList = value; }

		// Holds the same element type as YBMTApplyDetailList. Nothing in this class routes items
		// into one list or another, so whoever fills the lists decides which details go where, and
		// the same item can sit in more than one list.
		private SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplyDetailData> ypDetailList;
		public SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplyDetailData> YBMTApplyYPDetailList { get => ypDetailList; set => ypDetailList = value; }

		// A third list of YBMTApplyDetailData with the same untracked get and set. It is null
		// after construction until a caller assigns it.
		private SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplyDetailData> zlDetailList;
		public SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplyDetailData> YBMTApplyZLDetailList { get => zlDetailList; set => zlDetailList = value; }


		// List of YBMTApplyCheckItemData. Like the detail lists, it starts as null and is not tied
		// to EditState.
		private SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplyCheckItemData> checkItemList;
		public SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplyCheckItemData> YBMTApplyCheckItemList { get => checkItemList; set => checkItemList = value; }
		// List of YBMTApplyChangeData that behaves the same way. Replacing it swaps the reference
		// only, and the previous list is no longer reachable from this entity.
		private SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplyChangeData> changeList;
		public SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplyChangeData> YBMTApplyChangeList { get => changeList; set => changeList = value; }
		#endregion
	}
}
