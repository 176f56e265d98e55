/*
 * Maps one row of the MR_BASEINFO table, keyed by BASEINFOID according to the TableMap attribute,
 * onto an EntityBase subclass that tracks its own edits. Each mapped property pairs a protected
 * backing field with a ColumnMap attribute naming the column, table, DbType, a flag, an empty
 * string and a size. Each setter stores a value only when it differs from the current one. Unless
 * _isInitalize is set, a change then moves EditState from UnChanged to Modified, so loading code
 * that fills fields under _isInitalize leaves the entity UnChanged. The last group of properties
 * maps InHosRecord columns and a TPatientInfoData reference without touching EditState.
 */
using System;                         
using SystemFramework.NewCommon;      
using System.Data;                    
using System.Data.OleDb;

namespace EntityData.His.MedicalRecord
{   
    /// <summary>                          
    /// MRBaseinfoData                                         
    /// </summary>                         
    [Serializable]                        
    [TableMap("MR_BASEINFO", new string[]{"BASEINFOID"})]        
    public class MRBaseinfoData : EntityBase
    {  
        #region 变量定义
	
	    // Each backing field is reached through one property below. Code inside this class that
	    // assigns a field directly skips the inequality check and the EditState update that the
	    // setters perform. Fields whose ColumnMap flag is true start at null. Fields whose flag is
	    // false start at string.Empty, 0 or DateTime.MinValue.
	    protected string educationphysician=null;//教学医师
	    protected string practicephysician=null;//实习医师
	    protected string coders=null;//编码员
	    protected string recordquality=null;//病案质量
	    protected string qualitycontrolphysician=null;//质控医师
	    protected string qualitycontrolnurse=null;//质控护士
	    // Nullable, so null means no date recorded. In the setter, null compares unequal to any
	    // actual date, and null compares equal to null.
	    protected DateTime? qualitycontroldate=null;//质控日期
	    protected string discharged=null;//出院医嘱
	    protected string receivemedicalname=null;//接诊医师
	    protected string isreadmission=null;//是否再入院
	    protected string readmissionpurpose=null;//再入院目的
	    // The start and end times are split into six independent nullable ints, each with its own
	    // column and its own change check. Nothing here checks ranges or combines them into a
	    // duration, so an hour of 25 or an end before the start is stored as given.
	    protected int? comastartday=null;//昏迷时间开始天
	    protected int? comastarthour=null;//昏迷时间开始小时
	    protected int? comastartminute=null;//昏迷时间开始分钟
	    protected int? comaentday=null;//昏迷时间结束天
	    protected int? comaenthour=null;//昏迷时间结束小时
	    protected int? comaentminute=null;//昏迷时间结束分钟
	    // This is the key column named in TableMap. It starts at string.Empty rather than null, so
	    // a newly constructed entity carries an empty key until one is assigned.
	    protected string baseinfoid= string.Empty;//病案首页序号
	    protected string inhosid= string.Empty;//患者住院流水号
	    // A non-nullable int that starts at 0. On a fresh entity, assigning 0 is therefore not a
	    // change and does not alter EditState.
	    protected int currentinhosmark=0;//本次住院次数标记
	    protected string healthcard= string.Empty;//个人健康卡号
	    protected string organizationcode=null;//组织机构代码
	    // The two weights are nullable decimals, so an unknown weight is null rather than 0.
	    // Decimal equality ignores scale, so 3.5 and 3.50 count as the same value in the setter.
	    protected decimal? birthweight=null;//新生儿出生体重
	    protected decimal? admissionweight=null;//新生儿入院体重
	    protected string hometownaddress=null;//家庭地址
	    protected string presentaddress=null;//现住址
	    protected string presentzipcode=null;//现住址邮编
	    protected string medicalpayment=null;//医疗费用的支付方式
	    protected string medicalcode= string.Empty;//医疗证号
	    protected string admissionoffice= string.Empty;//入院科室
	    protected string admissionward=null;//入院病房
	    protected string switchoffice=null;//转科科室
	    protected DateTime? dischargeddatetime=null;//出院日期
	    protected string dischargedoffice=null;//出院科室
	    protected string dischargedward=null;//出院病房
	    protected string presentphone=null;//现住电话
	    protected string admissionpathway= string.Empty;//入院途径
	    // DateTime cannot be null, so DateTime.MinValue serves as the starting value for this
	    // required column. Callers cannot tell "never set" from a real MinValue by looking at the
	    // property alone.
	    protected DateTime admissiondatetime= DateTime.MinValue;//入院时间
	    protected string pathologyno=null;//病理号
	    protected string pathologydiagnosis=null;//病理诊断
	    protected string pathologyicd=null;//病理诊断ICD
	    protected string isdrugallergy=null;//是否药物过敏
	    // Stored as given. Nothing in this class computes it from Admissiondatetime and
	    // Dischargeddatetime, so keeping the three consistent is up to the caller.
	    protected decimal? hospitalday=null;//实际住院日
	    protected string diagnosis=null;//中医诊断及疾病名称
	    protected string diagnosisicd=null;//中医ICD码
	    protected string externalcauses=null;//损伤中毒外部原因
	    protected string externalicd=null;//外部原因ICD码
	    protected string drugallergy=null;//药物过敏
	    protected string isautopsy=null;//是否有死亡患者尸体解剖
	    protected string bloodgroup=null;//ABO血型
	    protected string rh=null;//RH血型
	    protected string officedirector=null;//科主任
	    protected string directorphysician=null;//主任医师
	    protected string indicationsphysician=null;//主治医师
	    protected string hospitalphysician=null;//住院医师
	    protected string responsibilitynurse=null;//责任护士
        
        #endregion
		
        #region 构造函数
        // Adds no setup beyond base(). Every column therefore begins at its field initializer, and
        // EditState begins at whatever the base constructor sets.
        public MRBaseinfoData()
            : base()
        {
        }
		#endregion
		
		

        #region EntityBase 成员

        // Adds no checks for this table. The result is exactly what base.Validate() returns, so
        // required columns still holding string.Empty, 0 or DateTime.MinValue are judged only by
        // the base rules.
        public override bool Validate()
        {
            // lb_return is returned untouched. A per-column rule added here would need to combine
            // with this value rather than replace it, or the base checks would be lost.
            bool lb_return = base.Validate();           

            return lb_return;  
            
        }
		
		// Returns the table name from the TableMap attribute instead of the type name. Any code
		// that prints or logs the entity through ToString sees MR_BASEINFO.
		public override string ToString()
		{
			return "MR_BASEINFO";
		}

        #endregion
		#region 属性定义

	    // The attribute ties the property to column EDUCATIONPHYSICIAN of MR_BASEINFO as a
	    // DbType.String with size 30. Its flag is true here, matching a backing field that starts
	    // at null. Every tracked property below follows this same pattern.
	    [ColumnMap("EDUCATIONPHYSICIAN", "MR_BASEINFO", DbType.String,true, "", 30)]
	    public  string  Educationphysician
	    {
			// Assignment happens in three steps: compare with the stored value, store only on a
			// difference, then possibly flag the entity as edited. Assigning the same value twice
			// leaves EditState alone the second time.
			set
			{ 
				// For strings, != compares contents, so a new string with the same characters is
				// not a change. Null and "" differ, so replacing null with "" counts as an edit.
				if(this.educationphysician != value )
				{
					this.educationphysician = value ;
					// While _isInitalize is true, the value is stored but EditState is not
					// touched. This lets the loader populate all columns without the entity
					// looking edited.
					if(!this._isInitalize)
					{
                        // Only UnChanged is promoted to Modified. Any other state is left exactly
                        // as it is, so repeated edits, or edits to an entity in some other state,
                        // do not overwrite it.
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			// Returns the backing field as stored, with no trimming or defaulting, so null comes
			// back as null.
			get
			{
				return this.educationphysician;
			}
		}
		
	    [ColumnMap("PRACTICEPHYSICIAN", "MR_BASEINFO", DbType.String,true, "", 30)]
	    public  string  Practicephysician
	    {
			set
			{ 
				// Example: if the field is null and "Li" is assigned after loading, null != "Li"
				// is true. The value is stored, and an UnChanged entity becomes Modified.
				if(this.practicephysician != value )
				{
					this.practicephysician = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.practicephysician;
			}
		}
		
	    [ColumnMap("CODERS", "MR_BASEINFO", DbType.String,true, "", 30)]
	    public  string  Coders
	    {
			set
			{ 
				if(this.coders != value )
				{
					this.coders = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.coders;
			}
		}
		
	    [ColumnMap("RECORDQUALITY", "MR_BASEINFO", DbType.String,true, "", 30)]
	    public  string  Recordquality
	    {
			set
			{ 
				// Quality is held as free text with no check against a fixed set of values. Any
				// string, including "", is accepted and tracked.
				if(this.recordquality != value )
				{
					this.recordquality = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.recordquality;
			}
		}
		
	    [ColumnMap("QUALITYCONTROLPHYSICIAN", "MR_BASEINFO", DbType.String,true, "", 30)]
	    public  string  Qualitycontrolphysician
	    {
			set
			{ 
				if(this.qualitycontrolphysician != value )
				{
					this.qualitycontrolphysician = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.qualitycontrolphysician;
			}
		}
		
	    [ColumnMap("QUALITYCONTROLNURSE", "MR_BASEINFO", DbType.String,true, "", 30)]
	    public  string  Qualitycontrolnurse
	    {
			set
			{ 
				if(this.qualitycontrolnurse != value )
				{
					this.qualitycontrolnurse = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.qualitycontrolnurse;
			}
		}
		
	    // A nullable DateTime column. The flag is true, matching a null starting value.
	    [ColumnMap("QUALITYCONTROLDATE", "MR_BASEINFO", DbType.DateTime,true, "", 4)]
	    public  DateTime?  Qualitycontroldate
	    {
			set
			{ 
				// This uses the lifted != for DateTime?. Comparing null with a date gives true and
				// marks a change; comparing two equal dates gives false. DateTime equality
				// compares ticks only, so changing just the Kind of an otherwise equal date is not
				// a change.
				if(this.qualitycontroldate != value )
				{
					this.qualitycontroldate = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.qualitycontroldate;
			}
		}
		
	    [ColumnMap("DISCHARGED", "MR_BASEINFO", DbType.String,true, "", 50)]
	    public  string  Discharged
	    {
			set
			{ 
				if(this.discharged != value )
				{
					this.discharged = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.discharged;
			}
		}
		
	    [ColumnMap("RECEIVEMEDICALNAME", "MR_BASEINFO", DbType.String,true, "", 50)]
	    public  string  Receivemedicalname
	    {
			set
			{ 
				if(this.receivemedicalname != value )
				{
					this.receivemedicalname = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.receivemedicalname;
			}
		}
		
	    // Yes/no answers are stored as raw strings without normalisation. "1" and "1 " differ, so
	    // both the stored value and the change check depend on the exact text supplied.
	    [ColumnMap("ISREADMISSION", "MR_BASEINFO", DbType.String,true, "", 4)]
	    public  string  Isreadmission
	    {
			set
			{ 
				if(this.isreadmission != value )
				{
					this.isreadmission = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.isreadmission;
			}
		}
		
	    [ColumnMap("READMISSIONPURPOSE", "MR_BASEINFO", DbType.String,true, "", 50)]
	    public  string  Readmissionpurpose
	    {
			set
			{ 
				if(this.readmissionpurpose != value )
				{
					this.readmissionpurpose = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.readmissionpurpose;
			}
		}
		
	    [ColumnMap("COMASTARTDAY", "MR_BASEINFO", DbType.Int32,true, "", 4)]
	    public  int?  Comastartday
	    {
			set
			{ 
				// Example: with the field null, assigning 5 makes null != 5 true, so 5 is stored
				// and EditState moves to Modified. Assigning 5 again gives false, and nothing
				// happens.
				if(this.comastartday != value )
				{
					this.comastartday = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.comastartday;
			}
		}
		
	    [ColumnMap("COMASTARTHOUR", "MR_BASEINFO", DbType.Int32,true, "", 4)]
	    public  int?  Comastarthour
	    {
			set
			{ 
				if(this.comastarthour != value )
				{
					this.comastarthour = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.comastarthour;
			}
		}
		
	    [ColumnMap("COMASTARTMINUTE", "MR_BASEINFO", DbType.Int32,true, "", 4)]
	    public  int?  Comastartminute
	    {
			set
			{ 
				if(this.comastartminute != value )
				{
					this.comastartminute = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.comastartminute;
			}
		}
		
	    [ColumnMap("COMAENTDAY", "MR_BASEINFO", DbType.Int32,true, "", 4)]
	    public  int?  Comaentday
	    {
			set
			{ 
				if(this.comaentday != value )
				{
					this.comaentday = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.comaentday;
			}
		}
		
	    [ColumnMap("COMAENTHOUR", "MR_BASEINFO", DbType.Int32,true, "", 4)]
	    public  int?  Comaenthour
	    {
			set
			{ 
				if(this.comaenthour != value )
				{
					this.comaenthour = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.comaenthour;
			}
		}
		
	    [ColumnMap("COMAENTMINUTE", "MR_BASEINFO", DbType.Int32,true, "", 4)]
	    public  int?  Comaentminute
	    {
			set
			{ 
				if(this.comaentminute != value )
				{
					this.comaentminute = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.comaentminute;
			}
		}
		
	    // The key column's flag is false, matching its non-null string.Empty start. The setter
	    // treats the key like any other column, so changing it after load just marks the entity
	    // Modified.
	    [ColumnMap("BASEINFOID", "MR_BASEINFO", DbType.String,false, "", 50)]
	    public  string  Baseinfoid
	    {
			set
			{ 
				// Replacing the empty starting key with a real identifier counts as a change once
				// _isInitalize is false.
				if(this.baseinfoid != value )
				{
					this.baseinfoid = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.baseinfoid;
			}
		}
		
	    [ColumnMap("INHOSID", "MR_BASEINFO", DbType.String,false, "", 20)]
	    public  string  Inhosid
	    {
			set
			{ 
				if(this.inhosid != value )
				{
					this.inhosid = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.inhosid;
			}
		}
		
	    // The only non-nullable int column. Its flag is false, and it starts at 0.
	    [ColumnMap("CURRENTINHOSMARK", "MR_BASEINFO", DbType.Int32,false, "", 4)]
	    public  int  Currentinhosmark
	    {
			set
			{ 
				// Plain int comparison. Assigning 0 to a fresh entity is no change, while
				// assigning 1 is.
				if(this.currentinhosmark != value )
				{
					this.currentinhosmark = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.currentinhosmark;
			}
		}
		
	    [ColumnMap("HEALTHCARD", "MR_BASEINFO", DbType.String,false, "", 20)]
	    public  string  Healthcard
	    {
			set
			{ 
				if(this.healthcard != value )
				{
					this.healthcard = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.healthcard;
			}
		}
		
	    [ColumnMap("ORGANIZATIONCODE", "MR_BASEINFO", DbType.String,true, "", 30)]
	    public  string  Organizationcode
	    {
			set
			{ 
				if(this.organizationcode != value )
				{
					this.organizationcode = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.organizationcode;
			}
		}
		
	    // A nullable decimal column with size 5. The flag is true, matching a null start.
	    [ColumnMap("BIRTHWEIGHT", "MR_BASEINFO", DbType.Decimal,true, "", 5)]
	    public  decimal?  Birthweight
	    {
			set
			{ 
				// Decimal equality is numeric. Moving from 3.5m to 3.50m gives false here, so
				// neither the stored value nor EditState changes, and the original scale is kept.
				if(this.birthweight != value )
				{
					this.birthweight = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.birthweight;
			}
		}
		
	    [ColumnMap("ADMISSIONWEIGHT", "MR_BASEINFO", DbType.Decimal,true, "", 5)]
	    public  decimal?  Admissionweight
	    {
			set
			{ 
				if(this.admissionweight != value )
				{
					this.admissionweight = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.admissionweight;
			}
		}
		
	    [ColumnMap("HOMETOWNADDRESS", "MR_BASEINFO", DbType.String,true, "", 50)]
	    public  string  Hometownaddress
	    {
			set
			{ 
				if(this.hometownaddress != value )
				{
					this.hometownaddress = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.hometownaddress;
			}
		}
		
	    [ColumnMap("PRESENTADDRESS", "MR_BASEINFO", DbType.String,true, "", 50)]
	    public  string  Presentaddress
	    {
			set
			{ 
				if(this.presentaddress != value )
				{
					this.presentaddress = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.presentaddress;
			}
		}
		
	    [ColumnMap("PRESENTZIPCODE", "MR_BASEINFO", DbType.String,true, "", 30)]
	    public  string  Presentzipcode
	    {
			set
			{ 
				if(this.presentzipcode != value )
				{
					this.presentzipcode = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.presentzipcode;
			}
		}
		
	    [ColumnMap("MEDICALPAYMENT", "MR_BASEINFO", DbType.String,true, "", 30)]
	    public  string  Medicalpayment
	    {
			set
			{ 
				if(this.medicalpayment != value )
				{
					this.medicalpayment = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.medicalpayment;
			}
		}
		
	    // A required string column with size 100. It starts at string.Empty, so a caller that
	    // never assigns it leaves an empty string rather than null.
	    [ColumnMap("MEDICALCODE", "MR_BASEINFO", DbType.String,false, "", 100)]
	    public  string  Medicalcode
	    {
			set
			{ 
				if(this.medicalcode != value )
				{
					this.medicalcode = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.medicalcode;
			}
		}
		
	    [ColumnMap("ADMISSIONOFFICE", "MR_BASEINFO", DbType.String,false, "", 30)]
	    public  string  Admissionoffice
	    {
			set
			{ 
				if(this.admissionoffice != value )
				{
					this.admissionoffice = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.admissionoffice;
			}
		}
		
	    [ColumnMap("ADMISSIONWARD", "MR_BASEINFO", DbType.String,true, "", 30)]
	    public  string  Admissionward
	    {
			set
			{ 
				if(this.admissionward != value )
				{
					this.admissionward = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.admissionward;
			}
		}
		
	    [ColumnMap("SWITCHOFFICE", "MR_BASEINFO", DbType.String,true, "", 30)]
	    public  string  Switchoffice
	    {
			set
			{ 
				if(this.switchoffice != value )
				{
					this.switchoffice = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.switchoffice;
			}
		}
		
	    // A nullable date for discharge. It may stay null while Admissiondatetime, which is
	    // non-nullable, holds a value.
	    [ColumnMap("DISCHARGEDDATETIME", "MR_BASEINFO", DbType.DateTime,true, "", 10)]
	    public  DateTime?  Dischargeddatetime
	    {
			set
			{ 
				// As in other DateTime? setters, null to a date or a date to null is a change. Two
				// dates with equal ticks are not.
				if(this.dischargeddatetime != value )
				{
					this.dischargeddatetime = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.dischargeddatetime;
			}
		}
		
	    [ColumnMap("DISCHARGEDOFFICE", "MR_BASEINFO", DbType.String,true, "", 30)]
	    public  string  Dischargedoffice
	    {
			set
			{ 
				if(this.dischargedoffice != value )
				{
					this.dischargedoffice = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.dischargedoffice;
			}
		}
		
	    [ColumnMap("DISCHARGEDWARD", "MR_BASEINFO", DbType.String,true, "", 30)]
	    public  string  Dischargedward
	    {
			set
			{ 
				if(this.dischargedward != value )
				{
					this.dischargedward = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.dischargedward;
			}
		}
		
	    [ColumnMap("PRESENTPHONE", "MR_BASEINFO", DbType.String,true, "", 50)]
	    public  string  Presentphone
	    {
			set
			{ 
				if(this.presentphone != value )
				{
					this.presentphone = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.presentphone;
			}
		}
		
	    [ColumnMap("ADMISSIONPATHWAY", "MR_BASEINFO", DbType.String,false, "", 20)]
	    public  string  Admissionpathway
	    {
			set
			{ 
				if(this.admissionpathway != value )
				{
					this.admissionpathway = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.admissionpathway;
			}
		}
		
	    // Non-nullable DateTime with the flag false. Because it cannot be null, the field starts
	    // at DateTime.MinValue.
	    [ColumnMap("ADMISSIONDATETIME", "MR_BASEINFO", DbType.DateTime,false, "", 10)]
	    public  DateTime  Admissiondatetime
	    {
			set
			{ 
				// Assigning DateTime.MinValue to a fresh entity is no change, so EditState stays
				// as it was. Any other date marks it Modified.
				if(this.admissiondatetime != value )
				{
					this.admissiondatetime = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.admissiondatetime;
			}
		}
		
	    [ColumnMap("PATHOLOGYNO", "MR_BASEINFO", DbType.String,true, "", 30)]
	    public  string  Pathologyno
	    {
			set
			{ 
				if(this.pathologyno != value )
				{
					this.pathologyno = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.pathologyno;
			}
		}
		
	    [ColumnMap("PATHOLOGYDIAGNOSIS", "MR_BASEINFO", DbType.String,true, "", 50)]
	    public  string  Pathologydiagnosis
	    {
			set
			{ 
				if(this.pathologydiagnosis != value )
				{
					this.pathologydiagnosis = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.pathologydiagnosis;
			}
		}
		
	    [ColumnMap("PATHOLOGYICD", "MR_BASEINFO", DbType.String,true, "", 30)]
	    public  string  Pathologyicd
	    {
			set
			{ 
				if(this.pathologyicd != value )
				{
					this.pathologyicd = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.pathologyicd;
			}
		}
		
	    [ColumnMap("ISDRUGALLERGY", "MR_BASEINFO", DbType.String,true, "", 4)]
	    public  string  Isdrugallergy
	    {
			set
			{ 
				if(this.isdrugallergy != value )
				{
					this.isdrugallergy = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.isdrugallergy;
			}
		}
		
	    // A nullable decimal, so fractional day counts such as 2.5 are representable. Nothing here
	    // derives it from the admission and discharge dates.
	    [ColumnMap("HOSPITALDAY", "MR_BASEINFO", DbType.Decimal,true, "", 5)]
	    public  decimal?  Hospitalday
	    {
			set
			{ 
				// Example: moving from 3 to 3.0 is no change under decimal equality, but moving
				// from 3 to null is a change.
				if(this.hospitalday != value )
				{
					this.hospitalday = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.hospitalday;
			}
		}
		
	    [ColumnMap("DIAGNOSIS", "MR_BASEINFO", DbType.String,true, "", 30)]
	    public  string  Diagnosis
	    {
			set
			{ 
				if(this.diagnosis != value )
				{
					this.diagnosis = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.diagnosis;
			}
		}
		
	    [ColumnMap("DIAGNOSISICD", "MR_BASEINFO", DbType.String,true, "", 30)]
	    public  string  Diagnosisicd
	    {
			set
			{ 
				if(this.diagnosisicd != value )
				{
					this.diagnosisicd = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.diagnosisicd;
			}
		}
		
	    [ColumnMap("EXTERNALCAUSES", "MR_BASEINFO", DbType.String,true, "", 30)]
	    public  string  Externalcauses
	    {
			set
			{ 
				if(this.externalcauses != value )
				{
					this.externalcauses = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.externalcauses;
			}
		}
		
	    [ColumnMap("EXTERNALICD", "MR_BASEINFO", DbType.String,true, "", 30)]
	    public  string  Externalicd
	    {
			set
			{ 
				if(this.externalicd != value )
				{
					this.externalicd = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.externalicd;
			}
		}
		
	    [ColumnMap("DRUGALLERGY", "MR_BASEINFO", DbType.String,true, "", 30)]
	    public  string  Drugallergy
	    {
			set
			{ 
				if(this.drugallergy != value )
				{
					this.drugallergy = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.drugallergy;
			}
		}
		
	    [ColumnMap("ISAUTOPSY", "MR_BASEINFO", DbType.String,true, "", 4)]
	    public  string  Isautopsy
	    {
			set
			{ 
				if(this.isautopsy != value )
				{
					this.isautopsy = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.isautopsy;
			}
		}
		
	    // Blood group and Rh are separate string columns with separate change checks. Nothing ties
	    // one value to the other.
	    [ColumnMap("BLOODGROUP", "MR_BASEINFO", DbType.String,true, "", 10)]
	    public  string  Bloodgroup
	    {
			set
			{ 
				if(this.bloodgroup != value )
				{
					this.bloodgroup = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.bloodgroup;
			}
		}
		
	    [ColumnMap("RH", "MR_BASEINFO", DbType.String,true, "", 30)]
	    public  string  Rh
	    {
			set
			{ 
				if(this.rh != value )
				{
					this.rh = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.rh;
			}
		}
		
	    [ColumnMap("OFFICEDIRECTOR", "MR_BASEINFO", DbType.String,true, "", 30)]
	    public  string  Officedirector
	    {
			set
			{ 
				if(this.officedirector != value )
				{
					this.officedirector = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.officedirector;
			}
		}
		
	    [ColumnMap("DIRECTORPHYSICIAN", "MR_BASEINFO", DbType.String,true, "", 30)]
	    public  string  Directorphysician
	    {
			set
			{ 
				if(this.directorphysician != value )
				{
					this.directorphysician = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.directorphysician;
			}
		}
		
	    [ColumnMap("INDICATIONSPHYSICIAN", "MR_BASEINFO", DbType.String,true, "", 30)]
	    public  string  Indicationsphysician
	    {
			set
			{ 
				if(this.indicationsphysician != value )
				{
					this.indicationsphysician = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.indicationsphysician;
			}
		}
		
	    [ColumnMap("HOSPITALPHYSICIAN", "MR_BASEINFO", DbType.String,true, "", 30)]
	    public  string  Hospitalphysician
	    {
			set
			{ 
				if(this.hospitalphysician != value )
				{
					this.hospitalphysician = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.hospitalphysician;
			}
		}
		
	    // This is the last property tracked through EditState. Properties after this region store
	    // values without touching edit state.
	    [ColumnMap("RESPONSIBILITYNURSE", "MR_BASEINFO", DbType.String,true, "", 30)]
	    public  string  Responsibilitynurse
	    {
			set
			{ 
				if(this.responsibilitynurse != value )
				{
					this.responsibilitynurse = value ;
					if(!this._isInitalize)
					{
                        if (base.EditState == EntityState.UnChanged)
					    {
						    this.EditState = EntityState.Modified;
					    }
					}
				}
			}
			get
			{
				return this.responsibilitynurse;
			}
		}
		#endregion
		
		#region  输出病人信息属性
	    // The following properties are simple field wrappers. Setting them never checks
	    // _isInitalize and never changes EditState, so edits here alone do not make the entity
	    // Modified.
	    private string _contact;
	    // This ColumnMap overload takes a column, a table name InHosRecord and a label. These
	    // values come from a different table than the MR_BASEINFO columns above.
	    [ColumnMap("LINKMAN", "InHosRecord", "联系人")]
	    public string Contact
	    {
	        get { return this._contact; }
	        // This is a direct store with no inequality check or state change.
	        set { this._contact = value; }
	    }

	    private string _relationship;
	    [ColumnMap("RELATION", "InHosRecord", "关系")]
	    public string Relationship
	    {
	        get { return this._relationship; }
	        set { this._relationship = value; }
	    }

	    private string _address;
	    [ColumnMap("ADDRESS", "InHosRecord", "地址")]
	    public string Address
	    {
	        get { return this._address; }
	        set { this._address = value; }
	    }
	          
	    private string _relationshipphone;
	    // The value is mapped from column RELATIONPOSTCODE of InHosRecord under the label shown.
	    // The property name and the column name are kept as they are.
	    [ColumnMap("RELATIONPOSTCODE", "InHosRecord", "联系人电话")]
        public string RelationshipPhone
	      {
	        get { return this._relationshipphone; }
	        set { this._relationshipphone = value; }
	      }

                          
	    // Has no ColumnMap attribute. The reference is held as assigned and starts null until a
	    // caller sets it.
	    private TPatientInfoData patientinfo;
	    /// <summary>
	    /// 病人信息
	    /// </summary>
	    public TPatientInfoData PatientInfo
	    {
	        get { return this.patientinfo; }
	        // Stores the reference itself, so later changes made through that TPatientInfoData
	        // object are visible through this property.
	        set { this.patientinfo = value; }
	    }

		#endregion
	}
}
