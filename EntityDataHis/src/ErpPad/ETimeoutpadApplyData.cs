/*
 * Maps one E_TIMEOUTPAD_APPLY row, keyed by APPID, onto an EntityBase object with one
 * ColumnMapAttribute-bound property per column. The fields fall into applicant data (ids, times,
 * reason, hospital stay) and two audit groups, AUDIT and OFFICEAUDIT, whose fields start as null.
 * Every setter stores only a value that differs from the current one. Unless _isInitalize is set,
 * it then moves an UnChanged entity to Modified; any other state is kept. Validate returns the
 * base result unchanged, and ToString returns the table name.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;

namespace EntityData.His.ErpPad
{
	[TableMapAttribute("E_TIMEOUTPAD_APPLY", new string[]{"APPID"})]
	[Serializable]
	public class ETimeoutpadApplyData : EntityBase
	{

		public ETimeoutpadApplyData():base()
		{
		}

		// Adds no checks of its own and returns whatever EntityBase.Validate decides, so none of
		// the columns here gets extra validation.
		public override bool Validate()
		{
			bool isValidate = base.Validate();
			return isValidate;
		}

		public override string ToString()
		{
			// Returns the mapped table name rather than any field values.
			return "E_TIMEOUTPAD_APPLY";
		}

		// Non-nullable fields default to empty strings, DateTime.MinValue or 0. The audit and
		// office-audit fields start as null, and AUDITSTATE and the audit times use Nullable
		// types, so null stays distinct from 0 or MinValue.
		protected string appid = string.Empty;
		protected string appoperatorid = string.Empty;
		protected DateTime apptime = DateTime.MinValue;
		protected string auditoperatorid = null;
		protected string auditquestion = null;
		protected System.Nullable<Int32> auditstate = null;
		protected System.Nullable<DateTime> audittime = null;
		protected DateTime filltime = DateTime.MinValue;
		protected string inhosid = string.Empty;
		protected int inhostimes = 0;
		protected string padnameid = string.Empty;
		protected string timeoutreason = string.Empty;
		protected DateTime timeouttimes = DateTime.MinValue;
		protected int isreaded = 0;
		protected string officeauditoperatorid = null;
		protected string officeauditquestion = null;
		protected System.Nullable<DateTime> officeaudittime = null;
		/// <summary>
		/// 申请ID
		/// </summary>
		[ColumnMapAttribute("APPID", "E_TIMEOUTPAD_APPLY", DbType.String, false, "", 20)]
		public string Appid{
			get{return appid;}
			set
            {
				// The key property has no special handling: changing APPID only marks the entity
				// Modified, like any other column.
				if (this.appid != value)
                {
					this.appid = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
		/// <summary>
		/// 申请人ID
		/// </summary>
		[ColumnMapAttribute("APPOPERATORID", "E_TIMEOUTPAD_APPLY", DbType.String, false, "", 20)]
		public string Appoperatorid{
			get{return appoperatorid;}
			set
            {
				if (this.appoperatorid != value)
                {
					this.appoperatorid = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
		/// <summary>
		/// 申请时间
		/// </summary>
		[ColumnMapAttribute("APPTIME", "E_TIMEOUTPAD_APPLY", DbType.DateTime, false, "", 10)]
		public DateTime Apptime{
			get{return apptime;}
			set
            {
				// DateTime inequality compares ticks only, so an equal time with a different Kind
				// counts as unchanged.
				if (this.apptime != value)
                {
					this.apptime = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
		/// <summary>
		/// 审核人ID
		/// </summary>
		[ColumnMapAttribute("AUDITOPERATORID", "E_TIMEOUTPAD_APPLY", DbType.String, true, "", 20)]
		public string Auditoperatorid{
			get{return auditoperatorid;}
			set
            {
				// String != compares content, so null to null, or "x" to an equal "x", does
				// nothing, while null to "" counts as a change.
				if (this.auditoperatorid != value)
                {
					this.auditoperatorid = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
		[ColumnMapAttribute("AUDITQUESTION", "E_TIMEOUTPAD_APPLY", DbType.String, true, "", 200)]
		public string Auditquestion{
			get{return auditquestion;}
			set
            {
				if (this.auditquestion != value)
                {
					this.auditquestion = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
		/// <summary>
		/// 审核状态[1申请;2通过;3拒绝]
		/// </summary>
		[ColumnMapAttribute("AUDITSTATE", "E_TIMEOUTPAD_APPLY", DbType.Int32, true, "", 4)]
		public System.Nullable<Int32> Auditstate{
			get{return auditstate;}
			set
            {
				// This is the lifted Nullable comparison. Null against null and 2 against 2 count
				// as equal and change nothing. Null to 1, or 1 to 2, assigns the value and marks
				// an UnChanged entity Modified.
				if (this.auditstate != value)
                {
					this.auditstate = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
		/// <summary>
		/// 审核时间
		/// </summary>
		[ColumnMapAttribute("AUDITTIME", "E_TIMEOUTPAD_APPLY", DbType.DateTime, true, "", 10)]
		public System.Nullable<DateTime> Audittime{
			get{return audittime;}
			set
            {
				// Audittime uses the same lifted comparison, so clearing it back to null is itself
				// a change.
				if (this.audittime != value)
                {
					this.audittime = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
		/// <summary>
		/// 填报时间
		/// </summary>
		[ColumnMapAttribute("FILLTIME", "E_TIMEOUTPAD_APPLY", DbType.DateTime, false, "", 10)]
		public DateTime Filltime{
			get{return filltime;}
			set
            {
				if (this.filltime != value)
                {
					this.filltime = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
		/// <summary>
		/// 住院号
		/// </summary>
		[ColumnMapAttribute("INHOSID", "E_TIMEOUTPAD_APPLY", DbType.String, false, "", 12)]
		public string Inhosid{
			get{return inhosid;}
			set
            {
				// Inhosid, Inhostimes and Padnameid are independent plain values; nothing in this
				// class checks them against each other.
				if (this.inhosid != value)
                {
					this.inhosid = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
		/// <summary>
		/// 住院次数
		/// </summary>
		[ColumnMapAttribute("INHOSTIMES", "E_TIMEOUTPAD_APPLY", DbType.Int32, false, "", 4)]
		public int Inhostimes{
			get{return inhostimes;}
			set
            {
				// Inhostimes is compared as a plain int; an UnChanged entity holding 0 is marked
				// Modified on the first nonzero value.
				if (this.inhostimes != value)
                {
					this.inhostimes = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
		/// <summary>
		/// emrpad中的病历ID
		/// </summary>
		[ColumnMapAttribute("PADNAMEID", "E_TIMEOUTPAD_APPLY", DbType.String, false, "", 20)]
		public string Padnameid{
			get{return padnameid;}
			set
            {
				if (this.padnameid != value)
                {
					this.padnameid = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
		/// <summary>
		/// 超期原因
		/// </summary>
		[ColumnMapAttribute("TIMEOUTREASON", "E_TIMEOUTPAD_APPLY", DbType.String, false, "", 200)]
		public string Timeoutreason{
			get{return timeoutreason;}
			set
            {
				if (this.timeoutreason != value)
                {
					this.timeoutreason = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
		/// <summary>
		/// 超期时长
		/// </summary>
		[ColumnMapAttribute("TIMEOUTTIMES", "E_TIMEOUTPAD_APPLY", DbType.DateTime, false, "", 10)]
		public DateTime Timeouttimes{
			get{return timeouttimes;}
			set
            {
				// Timeouttimes is a DateTime, not a count, so it defaults to DateTime.MinValue
				// like Apptime and Filltime.
				if (this.timeouttimes != value)
                {
					this.timeouttimes = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
		/// <summary>
		/// 是否已读
		/// </summary>
		[ColumnMapAttribute("ISREADED", "E_TIMEOUTPAD_APPLY", DbType.Int32, false, "", 4)]
		public int Isreaded{
			get{return isreaded;}
			set
            {
				// Isreaded is an int column; any value other than the current one, not just 0 or
				// 1, is accepted and marks the change.
				if (this.isreaded != value)
                {
					this.isreaded = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
		// The office-audit strings start as null and can be set back to null; null to null does
		// nothing, and any real value counts as a change.
		[ColumnMapAttribute("OFFICEAUDITOPERATORID", "E_TIMEOUTPAD_APPLY", DbType.String, false, "", 20)]
		public string Officeauditoperatorid{
			get{return officeauditoperatorid;}
			set
            {
				if (this.officeauditoperatorid != value)
                {
					this.officeauditoperatorid = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
		[ColumnMapAttribute("OFFICEAUDITQUESTION", "E_TIMEOUTPAD_APPLY", DbType.String, false, "", 200)]
		public string Officeauditquestion{
			get{return officeauditquestion;}
			set
            {
				if (this.officeauditquestion != value)
                {
					this.officeauditquestion = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
		[ColumnMapAttribute("OFFICEAUDITTIME", "E_TIMEOUTPAD_APPLY", DbType.DateTime, false, "", 10)]
		public System.Nullable<DateTime> Officeaudittime{
			get{return officeaudittime;}
			set
            {
				// Officeaudittime follows the lifted Nullable comparison, so null against null and
				// equal times do nothing, while clearing a set time counts as a change.
				if (this.officeaudittime != value)
                {
					this.officeaudittime = value;

					if(!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}

                }
			}
		}
	}
}
