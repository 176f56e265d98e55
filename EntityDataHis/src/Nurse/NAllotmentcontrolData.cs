/*
 * Maps one N_ALLOTMENTCONTROL row, keyed by ALLOTMENTCONTROLID, onto an EntityBase subclass with
 * one backing field and one ColumnMap property per column. Each setter stores a differing value
 * and, unless the base's _isInitalize flag is set, promotes EditState from UnChanged to Modified,
 * so values assigned while _isInitalize is set leave it UnChanged. Validate defers to the base and
 * ToString returns the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Nurse
{
	/// <summary>
	/// Key column ALLOTMENTCONTROLID is also the only ColumnMap below with false as its fourth
	/// argument; the table name must stay in step with ToString and every ColumnMap.
	/// </summary>
	[TableMap("N_ALLOTMENTCONTROL", "ALLOTMENTCONTROLID")]
	[Serializable]
	public class NAllotmentcontrolData : EntityBase
	{
		/// <summary>
		/// The key starts as string.Empty while all other fields start as null, so assigning "" to
		/// a new instance's key is not a change.
		/// </summary>
		protected string allotmentcontrolid = string.Empty;
		protected string changeway = null;
		protected string nowdepartment = null;
		protected string nowduty = null;
		/// <summary>
		/// DateTime? compares by ticks only, so two values differing just in Kind count as equal
		/// and do not flag the entity.
		/// </summary>
		protected DateTime? operatordate = null;
		protected string operatorid = null;
		protected string originaldepartment = null;
		protected string originalduty = null;
		protected string remark = null;
		protected string userid = null;
		
		public NAllotmentcontrolData()
		{
			
		}
		
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "N_ALLOTMENTCONTROL";
		}
		
		/// <summary>
		/// Key property; its setter marks the entity Modified exactly like any other column.
		/// </summary>
		[ColumnMap("ALLOTMENTCONTROLID", "N_ALLOTMENTCONTROL", DbType.String, false, "", 0)]
		public string Allotmentcontrolid
		{
			get
			{
				return this.allotmentcontrolid;
			}
			set
			{
				// Ordinal string comparison: reassigning the same text, or null over null, skips
				// both the write and the state change.
				if (this.allotmentcontrolid != value)
				{
					this.allotmentcontrolid = value;
					// Only UnChanged becomes Modified; other states are kept, and during
					// _isInitalize nothing is flagged.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHANGEWAY", "N_ALLOTMENTCONTROL", DbType.String, true, "", 0)]
		public string Changeway
		{
			get
			{
				return this.changeway;
			}
			set
			{
				if (this.changeway != value)
				{
					this.changeway = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("NOWDEPARTMENT", "N_ALLOTMENTCONTROL", DbType.String, true, "", 0)]
		public string Nowdepartment
		{
			get
			{
				return this.nowdepartment;
			}
			set
			{
				if (this.nowdepartment != value)
				{
					this.nowdepartment = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("NOWDUTY", "N_ALLOTMENTCONTROL", DbType.String, true, "", 0)]
		public string Nowduty
		{
			get
			{
				return this.nowduty;
			}
			set
			{
				if (this.nowduty != value)
				{
					this.nowduty = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORDATE", "N_ALLOTMENTCONTROL", DbType.DateTime, true, "", 0)]
		public DateTime? Operatordate
		{
			get
			{
				return this.operatordate;
			}
			set
			{
				if (this.operatordate != value)
				{
					this.operatordate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORID", "N_ALLOTMENTCONTROL", DbType.String, true, "", 0)]
		public string Operatorid
		{
			get
			{
				return this.operatorid;
			}
			set
			{
				if (this.operatorid != value)
				{
					this.operatorid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The original and now columns are independent fields; setting one never copies to or
		/// clears its counterpart.
		/// </summary>
		[ColumnMap("ORIGINALDEPARTMENT", "N_ALLOTMENTCONTROL", DbType.String, true, "", 0)]
		public string Originaldepartment
		{
			get
			{
				return this.originaldepartment;
			}
			set
			{
				if (this.originaldepartment != value)
				{
					this.originaldepartment = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ORIGINALDUTY", "N_ALLOTMENTCONTROL", DbType.String, true, "", 0)]
		public string Originalduty
		{
			get
			{
				return this.originalduty;
			}
			set
			{
				if (this.originalduty != value)
				{
					this.originalduty = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("REMARK", "N_ALLOTMENTCONTROL", DbType.String, true, "", 0)]
		public string Remark
		{
			get
			{
				return this.remark;
			}
			set
			{
				if (this.remark != value)
				{
					this.remark = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Last mapped column, same compare-then-flag setter.
		/// </summary>
		[ColumnMap("USERID", "N_ALLOTMENTCONTROL", DbType.String, true, "", 0)]
		public string Userid
		{
			get
			{
				return this.userid;
			}
			set
			{
				if (this.userid != value)
				{
					this.userid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
