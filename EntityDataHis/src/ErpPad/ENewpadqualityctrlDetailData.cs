/*
 * Holds one E_NEWPADQUALITYCTRL_DETAIL row as an EntityBase subclass keyed by QDETAILID. Each of
 * the eighteen properties writes its own protected field and, on an actual change outside
 * initialization, promotes EditState from UnChanged to Modified. Sixteen carry a ColumnMap; CodeNo
 * and SpelNo have none. It also stores QRECORDID and PADNAMEID, column names used as the key of
 * E_NEWPADQUALITYCTRL_RECORD and as a mapped column of E_NEWPADCONTROLTYPE, though nothing here
 * enforces a link. Validate defers to the base and ToString returns the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.ErpPad
{
    /// <summary>
    /// Row of E_NEWPADQUALITYCTRL_DETAIL, keyed by QDETAILID.
    /// </summary>
    [TableMap("E_NEWPADQUALITYCTRL_DETAIL", "QDETAILID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class ENewpadqualityctrlDetailData : EntityBase
	{
		/// <summary>
		/// Text fields default to null, Int32 fields to 0 and the two DateTime fields to
		/// DateTime.MinValue; only the key qdetailid starts as string.Empty.
		/// </summary>
		protected string askmegby = null;
		/// <summary>
		/// askmegdate and checkdate are value types, so an unset date reads as DateTime.MinValue
		/// and cannot be told apart from a stored MinValue.
		/// </summary>
		protected DateTime askmegdate = DateTime.MinValue;
		protected DateTime checkdate = DateTime.MinValue;
		protected string checkdoctorid = null;
		protected string checkedby = null;
		protected string codeNo = null;
		protected string erpadrecordid = null;
		protected int msgstatus = 0;
		protected string padnameid = null;
		/// <summary>
		/// Key field; its string.Empty start keeps Qdetailid non-null before a value is assigned.
		/// </summary>
		protected string qdetailid = string.Empty;
		/// <summary>
		/// Field and column both use the spelling QESTIONLEAVEL, so any query or mapping must match
		/// it exactly.
		/// </summary>
		protected string qestionleavel = null;
		/// <summary>
		/// Holds a value under the same column name as the key of E_NEWPADQUALITYCTRL_RECORD; this
		/// class checks nothing about it.
		/// </summary>
		protected string qrecordid = null;
		protected string questioncontent = null;
		protected int questionlineindex = 0;
		protected string questionmsgid = null;
		protected string questionmsgname = null;
		protected string questiontype = null;
		protected string spelNo = null;
		
		public ENewpadqualityctrlDetailData()
		{
			
		}
		
		/// <summary>
		/// Adds no detail-specific checks; the base result is returned as is.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			// Returns the table name from TableMap, not any of the row's values.
			return "E_NEWPADQUALITYCTRL_DETAIL";
		}
		
		[ColumnMap("ASKMEGBY", "E_NEWPADQUALITYCTRL_DETAIL", DbType.String, true, "", 0)]
		public string Askmegby
		{
			get
			{
				return this.askmegby;
			}
			set
			{
				// Ordinal string comparison: "A" over "a" is a change, while assigning the same
				// text twice changes nothing the second time.
				if (this.askmegby != value)
				{
					this.askmegby = value;
					// The promotion is one-way and limited: only UnChanged becomes Modified, and
					// only while _isInitalize is false.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ASKMEGDATE", "E_NEWPADQUALITYCTRL_DETAIL", DbType.DateTime, false, "", 10)]
		public DateTime Askmegdate
		{
			get
			{
				return this.askmegdate;
			}
			set
			{
				// Equality looks only at ticks, so re-assigning the same instant with another
				// DateTimeKind neither stores the new value nor marks the entity.
				if (this.askmegdate != value)
				{
					this.askmegdate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHECKDATE", "E_NEWPADQUALITYCTRL_DETAIL", DbType.DateTime, false, "", 10)]
		public DateTime Checkdate
		{
			get
			{
				return this.checkdate;
			}
			set
			{
				if (this.checkdate != value)
				{
					this.checkdate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHECKDOCTORID", "E_NEWPADQUALITYCTRL_DETAIL", DbType.String, true, "", 0)]
		public string Checkdoctorid
		{
			get
			{
				return this.checkdoctorid;
			}
			set
			{
				if (this.checkdoctorid != value)
				{
					this.checkdoctorid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHECKEDBY", "E_NEWPADQUALITYCTRL_DETAIL", DbType.String, true, "", 0)]
		public string Checkedby
		{
			get
			{
				return this.checkedby;
			}
			set
			{
				if (this.checkedby != value)
				{
					this.checkedby = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// CodeNo and SpelNo are the two properties of this class without a ColumnMap; their
		/// setters still mark the entity Modified.
		/// </summary>
		public string CodeNo
		{
			get
			{
				return this.codeNo;
			}
			set
			{
				if (this.codeNo != value)
				{
					this.codeNo = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ERPADRECORDID", "E_NEWPADQUALITYCTRL_DETAIL", DbType.String, true, "", 0)]
		public string Erpadrecordid
		{
			get
			{
				return this.erpadrecordid;
			}
			set
			{
				if (this.erpadrecordid != value)
				{
					this.erpadrecordid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MSGSTATUS", "E_NEWPADQUALITYCTRL_DETAIL", DbType.Int32, false, "", 4)]
		public int Msgstatus
		{
			get
			{
				return this.msgstatus;
			}
			set
			{
				// Example: fresh msgstatus is 0; setting 0 is a no-op, setting 1 on an UnChanged
				// entity stores 1 and marks Modified, and a later 2 only stores it.
				if (this.msgstatus != value)
				{
					this.msgstatus = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Same mapping, description and size 20 as Padnameid in ENewpadcontroltypeData.
		/// </summary>
		[ColumnMap("PADNAMEID", "E_NEWPADQUALITYCTRL_DETAIL", DbType.String, true, "病历名称编号", 20)]
		public string Padnameid
		{
			get
			{
				return this.padnameid;
			}
			set
			{
				if (this.padnameid != value)
				{
					this.padnameid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The only key column; editing it after load marks the entity Modified like any ordinary
		/// column.
		/// </summary>
		[ColumnMap("QDETAILID", "E_NEWPADQUALITYCTRL_DETAIL", DbType.String, false, "", 0)]
		public string Qdetailid
		{
			get
			{
				return this.qdetailid;
			}
			set
			{
				if (this.qdetailid != value)
				{
					this.qdetailid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("QESTIONLEAVEL", "E_NEWPADQUALITYCTRL_DETAIL", DbType.String, true, "", 0)]
		public string Qestionleavel
		{
			get
			{
				return this.qestionleavel;
			}
			set
			{
				if (this.qestionleavel != value)
				{
					this.qestionleavel = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Nullable-text mapping like the other optional strings; no value is required for the row
		/// to be built.
		/// </summary>
		[ColumnMap("QRECORDID", "E_NEWPADQUALITYCTRL_DETAIL", DbType.String, true, "", 0)]
		public string Qrecordid
		{
			get
			{
				return this.qrecordid;
			}
			set
			{
				if (this.qrecordid != value)
				{
					this.qrecordid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("QUESTIONCONTENT", "E_NEWPADQUALITYCTRL_DETAIL", DbType.String, true, "", 0)]
		public string Questioncontent
		{
			get
			{
				return this.questioncontent;
			}
			set
			{
				if (this.questioncontent != value)
				{
					this.questioncontent = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Int32 column; its starting value 0 is indistinguishable from an explicit 0.
		/// </summary>
		[ColumnMap("QUESTIONLINEINDEX", "E_NEWPADQUALITYCTRL_DETAIL", DbType.Int32, false, "", 4)]
		public int Questionlineindex
		{
			get
			{
				return this.questionlineindex;
			}
			set
			{
				if (this.questionlineindex != value)
				{
					this.questionlineindex = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("QUESTIONMSGID", "E_NEWPADQUALITYCTRL_DETAIL", DbType.String, true, "", 0)]
		public string Questionmsgid
		{
			get
			{
				return this.questionmsgid;
			}
			set
			{
				if (this.questionmsgid != value)
				{
					this.questionmsgid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("QUESTIONMSGNAME", "E_NEWPADQUALITYCTRL_DETAIL", DbType.String, true, "", 0)]
		public string Questionmsgname
		{
			get
			{
				return this.questionmsgname;
			}
			set
			{
				if (this.questionmsgname != value)
				{
					this.questionmsgname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("QUESTIONTYPE", "E_NEWPADQUALITYCTRL_DETAIL", DbType.String, true, "", 0)]
		public string Questiontype
		{
			get
			{
				return this.questiontype;
			}
			set
			{
				if (this.questiontype != value)
				{
					this.questiontype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Has no ColumnMap, same as CodeNo above.
		/// </summary>
		public string SpelNo
		{
			get
			{
				return this.spelNo;
			}
			set
			{
				if (this.spelNo != value)
				{
					this.spelNo = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
