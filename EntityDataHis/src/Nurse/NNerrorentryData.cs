/*
 * Maps one N_NERRORENTRY row, keyed by ERRORENTRYID, onto an EntityBase subclass with one backing
 * field and one ColumnMap property per column. Each setter stores a differing value and, unless
 * the base's _isInitalize flag is set, promotes EditState from UnChanged to Modified, so values
 * assigned while _isInitalize is set leave it UnChanged. Validate defers to the base and ToString
 * returns the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Nurse
{
	/// <summary>
	/// The table name and key column must stay in step with ToString and every ColumnMap; the key's
	/// ColumnMap alone has false as its fourth argument.
	/// </summary>
	[TableMap("N_NERRORENTRY", "ERRORENTRYID")]
	[Serializable]
	public class NNerrorentryData : EntityBase
	{
		protected string bedcode = null;
		protected string diagnose = null;
		/// <summary>
		/// The key starts as string.Empty, all other fields as null, so assigning "" to a new
		/// instance's key is not a change.
		/// </summary>
		protected string errorentryid = string.Empty;
		protected string incident = null;
		protected string inhosid = null;
		protected DateTime? errordate = null;
		protected DateTime? operatordate = null;
		protected string operatorid = null;
		protected string pname = null;
		protected string processing = null;
		protected string userid = null;
		
		public NNerrorentryData()
		{
			
		}
		
		/// <summary>
		/// Adds nothing; the result is whatever EntityBase.Validate returns.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "N_NERRORENTRY";
		}
		
		[ColumnMap("BEDCODE", "N_NERRORENTRY", DbType.String, true, "", 0)]
		public string Bedcode
		{
			get
			{
				return this.bedcode;
			}
			set
			{
				if (this.bedcode != value)
				{
					this.bedcode = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DIAGNOSE", "N_NERRORENTRY", DbType.String, true, "", 0)]
		public string Diagnose
		{
			get
			{
				return this.diagnose;
			}
			set
			{
				if (this.diagnose != value)
				{
					this.diagnose = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Key property; changing it on an UnChanged entity marks it Modified like any other
		/// column.
		/// </summary>
		[ColumnMap("ERRORENTRYID", "N_NERRORENTRY", DbType.String, false, "", 0)]
		public string Errorentryid
		{
			get
			{
				return this.errorentryid;
			}
			set
			{
				if (this.errorentryid != value)
				{
					this.errorentryid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INCIDENT", "N_NERRORENTRY", DbType.String, true, "", 0)]
		public string Incident
		{
			get
			{
				return this.incident;
			}
			set
			{
				if (this.incident != value)
				{
					this.incident = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INHOSID", "N_NERRORENTRY", DbType.String, true, "", 0)]
		public string Inhosid
		{
			get
			{
				return this.inhosid;
			}
			set
			{
				if (this.inhosid != value)
				{
					this.inhosid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The property is spelled ERRORDATE in upper case, unlike every other property here, so
		/// any caller or binding by name must use that exact spelling.
		/// </summary>
		[ColumnMap("ERRORDATE", "N_NERRORENTRY", DbType.DateTime, true, "", 0)]
		public DateTime? ERRORDATE
		{
			get
			{
				return this.errordate;
			}
			set
			{
				// DateTime? equality compares ticks only, so a value differing just in Kind is
				// treated as unchanged and skipped.
				if (this.errordate != value)
				{
					this.errordate = value;
					// Only UnChanged becomes Modified; other states stay, and during _isInitalize
					// no change is recorded.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORDATE", "N_NERRORENTRY", DbType.DateTime, true, "", 0)]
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
		
		[ColumnMap("OPERATORID", "N_NERRORENTRY", DbType.String, true, "", 0)]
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
		
		[ColumnMap("PNAME", "N_NERRORENTRY", DbType.String, true, "", 0)]
		public string Pname
		{
			get
			{
				return this.pname;
			}
			set
			{
				if (this.pname != value)
				{
					this.pname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Free-text column stored as given; string != compares ordinally, so a case-only
		/// difference counts as a change.
		/// </summary>
		[ColumnMap("PROCESSING", "N_NERRORENTRY", DbType.String, true, "", 0)]
		public string Processing
		{
			get
			{
				return this.processing;
			}
			set
			{
				if (this.processing != value)
				{
					this.processing = value;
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
		[ColumnMap("USERID", "N_NERRORENTRY", DbType.String, true, "", 0)]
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
