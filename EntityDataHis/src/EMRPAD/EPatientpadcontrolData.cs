using System;
using System.Data;
using SystemFramework.NewCommon;


 namespace EntityData.His.EMRPAD
{
	
	/// <summary>
	/// 描述：病历管理_病历时限控制
	/// </summary>
	[Serializable()]
	[TableMap("E_PATIENTPADCONTROL",new string[]{"INHOSTIMES","INHOSID","PADNAMEID","PADRECORDNO"})]
	public class EPatientpadcontrolData : EntityBase
	{
		#region 构造函数

		/// <summary>
		/// 数据实体类的构造函数
		/// </summary>
		public EPatientpadcontrolData()
		{
		}

        #endregion 构造函数

		// Like the record entity, this defers entirely to base validation.
		public override bool Validate()
		{
			bool flag = base.Validate();
      return flag; 
		}
    
		// Returns the table name, not the row contents.
		public override string ToString()
		{
      return "E_PATIENTPADCONTROL";
		} 
		#region 数据字段


		/// <summary>
		/// INHOSTIMES
		/// </summary>
	    protected int inhostimes=0;

		/// <summary>
		/// ENDTIME
		/// </summary>
	    protected DateTime? endtime=null;

		/// <summary>
		/// INHOSID
		/// </summary>
	    protected string inhosid=string.Empty;

		/// <summary>
		/// PADNAMEID
		/// </summary>
	    protected string padnameid=string.Empty;

		/// <summary>
		/// STARTTIME
		/// </summary>
	    protected DateTime? starttime=null;

		/// <summary>
		/// PADRECORDNO
		/// </summary>
	    protected string padrecordno=string.Empty;

		/// <summary>
		/// 病历名称
		/// </summary>
	    private string _PadName;

		/// <summary>
		/// 病历状态
		/// </summary>
	    private string _padState;

		/// <summary>
		/// 创建时间
		/// </summary>
	    private DateTime _registerDate;

		/// <summary>
		/// 转化后的剩余时间
		/// </summary>
	    private decimal? _lastTime;

		/// <summary>
		/// 病历提示
		/// </summary>
	    private string _padHint;

 
        /// <summary>
        /// INHOSTIMES
        /// </summary>
		[ColumnMap("INHOSTIMES","E_PATIENTPADCONTROL", DbType.Int32,false,"住院次数", 4)]
		public int Inhostimes
        {
            // This is the first of the four composite key columns in TableMap. The others are
            // INHOSID, PADNAMEID and PADRECORDNO. It defaults to 0.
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
        /// ENDTIME
        /// </summary>
		[ColumnMap("ENDTIME","E_PATIENTPADCONTROL", DbType.DateTime,true,"结束时间", 10)]
		public DateTime? Endtime
        {
            get { return endtime; }
            set
            {
				// ENDTIME and STARTTIME are nullable and have no order check. An end earlier than
				// the start is accepted here.
				if(endtime != value)
				{
					endtime = value;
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
		[ColumnMap("INHOSID","E_PATIENTPADCONTROL", DbType.String,false,"住院号", 12)]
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
        /// PADNAMEID
        /// </summary>
		[ColumnMap("PADNAMEID","E_PATIENTPADCONTROL", DbType.String,true,"病历名称编号", 20)]
		public string Padnameid
        {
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
        /// STARTTIME
        /// </summary>
		[ColumnMap("STARTTIME","E_PATIENTPADCONTROL", DbType.DateTime,true,"开始时间", 10)]
		public DateTime? Starttime
        {
            get { return starttime; }
            set
            {
				if(starttime != value)
				{
					starttime = value;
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
		[ColumnMap("PADRECORDNO","E_PATIENTPADCONTROL", DbType.String,false,"病历号", 12)]
		public string Padrecordno
        {
            get { return padrecordno; }
            set
            {
				// This is also part of the composite key, so changing it on a loaded row means it
				// refers to a different control row.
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
		/// 病历名称
		/// </summary>
		[ColumnMap("PADNAME","E_PATIENTPADRECORD","病历名称")]
		public string Padname
		{
			// PADNAME is not a key column in TableMap, and this setter never marks the entity
			// Modified. The value is read from E_PATIENTPADRECORD.
			get { return _PadName; }
			set { _PadName = value; }
		}

		/// <summary>
		/// 病历状态
		/// </summary>
		[ColumnMap("PADSTATE", "E_PATIENTPADRECORD", "状态")]
		public string Padstate
		{
			get { return _padState; }
			set { _padState = value; }
		}

		/// <summary>
		/// 创建时间
		/// </summary>
		[ColumnMap("REGISTERDATE", "E_PATIENTPADRECORD", "创建时间")]
		public DateTime Registerdate
		{
			// This is read from the record table. It is a non-nullable DateTime, so a missing
			// value shows as DateTime.MinValue.
			get { return _registerDate; }
			set { _registerDate = value; }
		}

		/// <summary>
		/// 转化后的剩余时间
		/// </summary>
		[ColumnMap("","","剩余时间")]
		public decimal? Lasttime
		{
			// This maps to an empty column and table, so it is never read from or written to the
			// database. Callers compute it, and null means no value was worked out.
			get { return _lastTime; }
			set { _lastTime = value; }
		}

		/// <summary>
		/// 病历提示
		/// </summary>
		[ColumnMap("", "", "病历提示")]
		public string PadHint
		{
			// This is a display-only hint with an empty mapping, in the same way as Lasttime.
			// Setting it does not affect EditState.
			get { return _padHint; }
			set { _padHint = value; }
		}
 
		#endregion    
	}
}
