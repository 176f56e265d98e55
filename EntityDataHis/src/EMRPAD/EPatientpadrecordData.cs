/*
 * Maps one row of E_PATIENTPADRECORD onto a serializable EntityBase subclass; the TableMap
 * attribute keys the row by PADRECORDNO alone. The fields hold the column values, starting from
 * the defaults given where they are declared. Each column-mapped setter writes its field only when
 * the new value differs, then moves EditState from UnChanged to Modified unless the inherited
 * _isInitalize flag is set, so a load can fill the entity without marking it changed.
 * Lockoperatorname and Createoperatorname carry OPERATORNAME from T_OPERATOR and are plain
 * properties that never touch EditState. Validate adds nothing to the base check, and ToString
 * yields the table name.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;


 namespace EntityData.His.EMRPAD
{
	
	/// <summary>
	/// 描述：病历管理_病历
	/// </summary>
	[Serializable()]
	[TableMap("E_PATIENTPADRECORD",new string[]{"PADRECORDNO"})]
	public class EPatientpadrecordData : EntityBase
	{
		#region 构造函数

		/// <summary>
		/// 数据实体类的构造函数
		/// </summary>
		public EPatientpadrecordData()
		{
		}

        #endregion 构造函数

		// Returns whatever EntityBase.Validate decides. This override checks none of the fields
		// itself, so non-nullable columns such as PADRECORDNO or PADNAME are not tested here for
		// empty text.
		public override bool Validate()
		{
			bool flag = base.Validate();
      return flag; 
		}
    
		// Returns the mapped table name rather than any field value, so two records with different
		// PADRECORDNO values print the same text.
		public override string ToString()
		{
      return "E_PATIENTPADRECORD";
		} 
		#region 数据字段

		/// <summary>
		/// APPLYNO
		/// </summary>
	    protected string applyno=null;

		/// <summary>
		/// CASEID
		/// </summary>
	    protected string caseid=null;

		/// <summary>
		/// CURRENTINHOSMARK
		/// </summary>
	    protected int currentinhosmark=0;

		/// <summary>
		/// DIRECTORAUDITINGDATE
		/// </summary>
	    protected DateTime? directorauditingdate=null;

		/// <summary>
		/// DIRECTORAUDITINGID
		/// </summary>
	    protected string directorauditingid=null;

		/// <summary>
		/// ENDOPERATEDATE
		/// </summary>
	    protected DateTime endoperatedate=DateTime.MinValue;

		/// <summary>
		/// ENDOPERATORID
		/// </summary>
	    protected string endoperatorid=string.Empty;


		/// <summary>
		/// 最后操作计算机IP
		/// </summary>
		protected string endoperatorcomputerip = "127.0.0.0";
		/// <summary>
		/// ENTERHOSDATE
		/// </summary>
	    protected DateTime enterhosdate=DateTime.MinValue;

		/// <summary>
		/// FILENAME
		/// </summary>
	    protected string filename=null;

		/// <summary>
		/// FILEPATH
		/// </summary>
	    protected string filepath=null;

		/// <summary>
		/// INHOSID
		/// </summary>
	    protected string inhosid=string.Empty;

		/// <summary>
		/// INHOSTIMES
		/// </summary>
	    protected int? inhostimes=null;

		/// <summary>
		/// ISLOCK
		/// </summary>
	    protected int islock=0;

		/// <summary>
		/// ISOUTHOS
		/// </summary>
	    protected int isouthos=0;

		/// <summary>
		/// ISPIGEONHOLE
		/// </summary>
	    protected int ispigeonhole=0;

		/// <summary>
		/// LOCKDATE
		/// </summary>
	    protected DateTime? lockdate=null;

		/// <summary>
		/// LOCKDOCTORID
		/// </summary>
	    protected string lockdoctorid=null;

		/// <summary>
		/// OUTHOSDATE
		/// </summary>
	    protected DateTime? outhosdate=null;

		/// <summary>
		/// PADNAME
		/// </summary>
	    protected string padname=string.Empty;

		/// <summary>
		/// PADNAMEID
		/// </summary>
	    protected string padnameid=string.Empty;

		/// <summary>
		/// PADRECORDNO
		/// </summary>
	    protected string padrecordno=string.Empty;

		/// <summary>
		/// PADSTATE
		/// </summary>
	    protected string padstate=string.Empty;

		/// <summary>
		/// PADTYPE
		/// </summary>
	    protected string padtype=string.Empty;

		/// <summary>
		/// PIGEONHOLEDATE
		/// </summary>
	    protected DateTime? pigeonholedate=null;

		/// <summary>
		/// PIGEONHOLEOPERATORID
		/// </summary>
	    protected string pigeonholeoperatorid=null;

		/// <summary>
		/// REGISTERDATE
		/// </summary>
	    protected DateTime registerdate=DateTime.MinValue;

		/// <summary>
		/// REGISTERDOCTORID
		/// </summary>
	    protected string registerdoctorid=string.Empty;

		/// <summary>
		/// REMARK
		/// </summary>
	    protected string remark=null;

		/// <summary>
		/// SUPERIORAUDITINGDATE
		/// </summary>
	    protected DateTime? superiorauditingdate=null;

		/// <summary>
		/// SUPERIORAUDITINGID
		/// </summary>
	    protected string superiorauditingid=null;

		/// <summary>
		/// SUBMITDATE
		/// </summary>
		protected DateTime? submitdate = null;




 

        /// <summary>
        /// APPLYNO
        /// </summary>
		[ColumnMap("APPLYNO","E_PATIENTPADRECORD", DbType.String, true, "", 12)]
		public string Applyno
        {
            // Returns null until something is assigned, because applyno starts as null rather than
            // empty text; the ColumnMap marks APPLYNO as nullable.
            get { return applyno; }
            set
            {
				// String != compares by value, so assigning an equal string changes nothing. Null
				// and empty text still count as different: with applyno still null, setting ""
				// stores "" and can mark the record Modified.
				if(applyno != value)
				{
					applyno = value;
					// Only an UnChanged entity is moved to Modified, and any other state is kept.
					// While _isInitalize is true the field still takes the new value but the state
					// is not touched. Setting a field back to its old value never returns the
					// state to UnChanged.
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// CASEID
        /// </summary>
		[ColumnMap("CASEID","E_PATIENTPADRECORD", DbType.String,true,"病案号", 12)]
		public string Caseid
        {
            get { return caseid; }
            set
            {
				if(caseid != value)
				{
					caseid = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// CURRENTINHOSMARK
        /// </summary>
		[ColumnMap("CURRENTINHOSMARK","E_PATIENTPADRECORD", DbType.Int32,false,"住院标识", 4)]
		public int Currentinhosmark
        {
            get { return currentinhosmark; }
            set
            {
				if(currentinhosmark != value)
				{
					currentinhosmark = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// DIRECTORAUDITINGDATE
        /// </summary>
		[ColumnMap("DIRECTORAUDITINGDATE","E_PATIENTPADRECORD", DbType.DateTime,true,"主任审签时间", 10)]
		public DateTime? Directorauditingdate
        {
            // This is the lifted comparison on DateTime?. Null against null is equal and makes no
            // change. Null against a date, or two different dates, counts as a change and can mark
            // the entity Modified.
            get { return directorauditingdate; }
            set
            {
				if(directorauditingdate != value)
				{
					directorauditingdate = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// DIRECTORAUDITINGID
        /// </summary>
		[ColumnMap("DIRECTORAUDITINGID","E_PATIENTPADRECORD", DbType.String,true,"主任审签ID", 20)]
		public string Directorauditingid
        {
            get { return directorauditingid; }
            set
            {
				if(directorauditingid != value)
				{
					directorauditingid = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// ENDOPERATEDATE
        /// </summary>
		[ColumnMap("ENDOPERATEDATE","E_PATIENTPADRECORD", DbType.DateTime,false,"最后修改时间", 10)]
		public DateTime Endoperatedate
        {
            // Starts at DateTime.MinValue rather than null, so a record whose end-operate date was
            // never set cannot be told apart from one holding MinValue. The ColumnMap marks
            // ENDOPERATEDATE as not nullable.
            get { return endoperatedate; }
            set
            {
				if(endoperatedate != value)
				{
					endoperatedate = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }



		/// <summary>
		/// 最后修改IP
		/// </summary>
		[ColumnMap("ENDOPERATORCOMPUTERIP", "E_PATIENTPADRECORD", DbType.String, false, "最后操作计算机IP", 15)]
		public string Endoperatorcomputerip
		{
			get { return endoperatorcomputerip; }
			set
			{
				if (endoperatorcomputerip != value)
				{
					endoperatorcomputerip = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}


        /// <summary>
        /// ENDOPERATORID
        /// </summary>
		[ColumnMap("ENDOPERATORID","E_PATIENTPADRECORD", DbType.String,false,"最后修改人ID", 20)]
		public string Endoperatorid
        {
            get { return endoperatorid; }
            set
            {
				if(endoperatorid != value)
				{
					endoperatorid = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// ENTERHOSDATE
        /// </summary>
		[ColumnMap("ENTERHOSDATE","E_PATIENTPADRECORD", DbType.DateTime,false,"入科日期", 10)]
		public DateTime Enterhosdate
        {
            get { return enterhosdate; }
            set
            {
				if(enterhosdate != value)
				{
					// Enterhosdate follows the same non-nullable pattern as Endoperatedate: its
					// default is DateTime.MinValue, and assigning MinValue to a fresh entity is
					// not seen as a change.
					enterhosdate = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// FILENAME
        /// </summary>
		[ColumnMap("FILENAME","E_PATIENTPADRECORD", DbType.String,true,"文件名称", 50)]
		public string Filename
        {
            get { return filename; }
            set
            {
				if(filename != value)
				{
					filename = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// FILEPATH
        /// </summary>
		[ColumnMap("FILEPATH","E_PATIENTPADRECORD", DbType.String,true,"文件路径", 500)]
		public string Filepath
        {
            get { return filepath; }
            set
            {
				if(filepath != value)
				{
					filepath = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// INHOSID
        /// </summary>
		[ColumnMap("INHOSID","E_PATIENTPADRECORD", DbType.String,false,"住院号", 12)]
		public string Inhosid
        {
            get { return inhosid; }
            set
            {
				if(inhosid != value)
				{
					inhosid = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// INHOSTIMES
        /// </summary>
		[ColumnMap("INHOSTIMES","E_PATIENTPADRECORD", DbType.Int32,true,"入院次数", 4)]
		public int? Inhostimes
        {
            // Nullable here and null by default. In EPatientpadcontrolData, INHOSTIMES is a
            // non-nullable int defaulting to 0, so code copying this value into that entity must
            // decide what a null becomes.
            get { return inhostimes; }
            set
            {
				if(inhostimes != value)
				{
					inhostimes = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// ISLOCK
        /// </summary>
		[ColumnMap("ISLOCK","E_PATIENTPADRECORD", DbType.Int32,false,"是否锁定", 4)]
		public int Islock
        {
            // An int column, not a bool. The setter accepts any integer without a range check, and
            // the field starts at 0; Isouthos and Ispigeonhole behave the same way.
            get { return islock; }
            set
            {
				if(islock != value)
				{
					islock = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// ISOUTHOS
        /// </summary>
		[ColumnMap("ISOUTHOS","E_PATIENTPADRECORD", DbType.Int32,false,"是否出院", 4)]
		public int Isouthos
        {
            get { return isouthos; }
            set
            {
				if(isouthos != value)
				{
					isouthos = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// ISPIGEONHOLE
        /// </summary>
		[ColumnMap("ISPIGEONHOLE","E_PATIENTPADRECORD", DbType.Int32,false,"是否归档", 4)]
		public int Ispigeonhole
        {
            get { return ispigeonhole; }
            set
            {
				if(ispigeonhole != value)
				{
					ispigeonhole = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// LOCKDATE
        /// </summary>
		[ColumnMap("LOCKDATE","E_PATIENTPADRECORD", DbType.DateTime,true,"锁定时间", 10)]
		public DateTime? Lockdate
        {
            get { return lockdate; }
            set
            {
				if(lockdate != value)
				{
					lockdate = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// LOCKDOCTORID
        /// </summary>
		[ColumnMap("LOCKDOCTORID","E_PATIENTPADRECORD", DbType.String,true,"锁定人ID", 20)]
		public string Lockdoctorid
        {
            get { return lockdoctorid; }
            set
            {
				if(lockdoctorid != value)
				{
					lockdoctorid = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// OUTHOSDATE
        /// </summary>
		[ColumnMap("OUTHOSDATE","E_PATIENTPADRECORD", DbType.DateTime,true,"出院日期", 10)]
		public DateTime? Outhosdate
        {
            get { return outhosdate; }
            set
            {
				if(outhosdate != value)
				{
					outhosdate = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// PADNAME
        /// </summary>
		[ColumnMap("PADNAME","E_PATIENTPADRECORD", DbType.String,false,"病历名称", 100)]
		public string Padname
        {
            // Starts as empty text, not null. The ColumnMap gives a length of 100, but the setter
            // neither trims nor checks the length, so longer text is stored as it is.
            get { return padname; }
            set
            {
				if(padname != value)
				{
					padname = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// PADNAMEID
        /// </summary>
		[ColumnMap("PADNAMEID","E_PATIENTPADRECORD", DbType.String,false,"病历名称编号", 6)]
		public string Padnameid
        {
            // The ColumnMap length for PADNAMEID is 6 here, while EPatientpadcontrolData maps its
            // own PADNAMEID with length 20; this setter enforces neither length.
            get { return padnameid; }
            set
            {
				if(padnameid != value)
				{
					padnameid = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// PADRECORDNO
        /// </summary>
		[ColumnMap("PADRECORDNO","E_PATIENTPADRECORD", DbType.String,false,"病历号", 12)]
		public string Padrecordno
        {
            // PADRECORDNO is the only key column in this class's TableMap. Changing it on a loaded
            // entity marks the entity Modified just as any other column does, with no separate
            // handling for the key.
            get { return padrecordno; }
            set
            {
				if(padrecordno != value)
				{
					padrecordno = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// PADSTATE
        /// </summary>
		[ColumnMap("PADSTATE","E_PATIENTPADRECORD", DbType.String,false,"状态", 20)]
		public string Padstate
        {
            get { return padstate; }
            set
            {
				if(padstate != value)
				{
					padstate = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// PADTYPE
        /// </summary>
		[ColumnMap("PADTYPE","E_PATIENTPADRECORD", DbType.String,false,"病历类型", 30)]
		public string Padtype
        {
            get { return padtype; }
            set
            {
				if(padtype != value)
				{
					padtype = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// PIGEONHOLEDATE
        /// </summary>
		[ColumnMap("PIGEONHOLEDATE","E_PATIENTPADRECORD", DbType.DateTime,true,"归档时间", 10)]
		public DateTime? Pigeonholedate
        {
            get { return pigeonholedate; }
            set
            {
				if(pigeonholedate != value)
				{
					pigeonholedate = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// PIGEONHOLEOPERATORID
        /// </summary>
		[ColumnMap("PIGEONHOLEOPERATORID","E_PATIENTPADRECORD", DbType.String,true,"归档人ID", 20)]
		public string Pigeonholeoperatorid
        {
            get { return pigeonholeoperatorid; }
            set
            {
				if(pigeonholeoperatorid != value)
				{
					pigeonholeoperatorid = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// REGISTERDATE
        /// </summary>
		[ColumnMap("REGISTERDATE","E_PATIENTPADRECORD", DbType.DateTime,false,"创建时间", 10)]
		public DateTime Registerdate
        {
            // Non-nullable with a DateTime.MinValue default, unlike the audit, lock, archive and
            // submit dates, which are DateTime? and start as null.
            get { return registerdate; }
            set
            {
				if(registerdate != value)
				{
					registerdate = value;
					// The flag is read on every assignment, so order matters. Values set while
					// _isInitalize is still true leave EditState as it was, and only later
					// assignments can move the entity to Modified.
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// REGISTERDOCTORID
        /// </summary>
		[ColumnMap("REGISTERDOCTORID","E_PATIENTPADRECORD", DbType.String,false,"创建人ID", 20)]
		public string Registerdoctorid
        {
            get { return registerdoctorid; }
            set
            {
				if(registerdoctorid != value)
				{
					registerdoctorid = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// REMARK
        /// </summary>
		[ColumnMap("REMARK","E_PATIENTPADRECORD", DbType.String,true,"备注", 50)]
		public string Remark
        {
            get { return remark; }
            set
            {
				if(remark != value)
				{
					remark = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// SUPERIORAUDITINGDATE
        /// </summary>
		[ColumnMap("SUPERIORAUDITINGDATE","E_PATIENTPADRECORD", DbType.DateTime,true,"上级审签时间", 10)]
		public DateTime? Superiorauditingdate
        {
            get { return superiorauditingdate; }
            set
            {
				if(superiorauditingdate != value)
				{
					superiorauditingdate = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }

        /// <summary>
        /// SUPERIORAUDITINGID
        /// </summary>
		[ColumnMap("SUPERIORAUDITINGID","E_PATIENTPADRECORD", DbType.String,true,"上级审签ID", 20)]
		public string Superiorauditingid
        {
            get { return superiorauditingid; }
            set
            {
				if(superiorauditingid != value)
				{
					superiorauditingid = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
            }
        }


		/// <summary>
		/// SUBMITDATE
		/// </summary>
		[ColumnMap("SUBMITDATE", "E_PATIENTPADRECORD", DbType.DateTime, true, "提交日期", 10)]
		public DateTime? Submitdate
		{
			// Nullable like the other optional dates, so clearing a stored submit date to null
			// counts as a change and can mark the entity Modified.
			get { return submitdate; }
			set
			{
				if (submitdate != value)
				{
					submitdate = value;
					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
			}
		}

		// No initializer, so Lockoperatorname stays null until something assigns it.
		private string _LockOperatorName;
		// Uses the three-argument ColumnMap, which, unlike the column properties above, gives no
		// DbType, nullability or length. The attribute names OPERATORNAME in T_OPERATOR.
		[ColumnMap("OPERATORNAME", "T_OPERATOR", "锁定人姓名")]
		public string Lockoperatorname
		{
			get { return _LockOperatorName; }
			// Plain assignment. It compares nothing and never changes EditState, so setting this
			// name does not mark the record Modified.
			set { _LockOperatorName = value; }
		}

		private string _CreateOperatorName;
		
		// Names the same OPERATORNAME column of T_OPERATOR as Lockoperatorname and differs only in
		// its caption text. The two backing fields are separate, so each name keeps its own value.
		[ColumnMap("OPERATORNAME", "T_OPERATOR", "创建人姓名")]
		public string Createoperatorname
		{
			get { return _CreateOperatorName; }
			// Like Lockoperatorname, this setter stores the value as given and leaves the entity's
			// edit state untouched.
			set { _CreateOperatorName = value; }
		}
 
		#endregion    
	}
}
