/*
 * Represents one row of N_NURSECONTINUEEDUCATION as an attribute-mapped entity keyed by
 * CONTINUEEDUCATIONID, with fifteen properties, each backed by a protected field of the same name
 * in lower case. Every setter stores a value only if it differs from the field. Then, when
 * _isInitalize from EntityBase is false and the entity is UnChanged, it sets EditState to
 * Modified. Because the fields are protected, a subclass can write values directly without going
 * through this tracking.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Nurse
{
	/// <summary>
	/// The attribute pairs the table with its key column, which is also the only property whose
	/// ColumnMap passes false as the fourth argument.
	/// </summary>
	[TableMap("N_NURSECONTINUEEDUCATION", "CONTINUEEDUCATIONID")]
	[Serializable]
	public class NNursecontinueeducationData : EntityBase
	{
		protected int? age = null;
		protected string contactadd = null;
		protected string contacttel = null;
		/// <summary>
		/// Starts as "" rather than null, unlike every other field, so reading the key of a new
		/// instance gives an empty string.
		/// </summary>
		protected string continueeducationid = string.Empty;
		/// <summary>
		/// Credit is a double?, so fractional credits fit and an unrecorded credit stays null.
		/// </summary>
		protected double? getcredit = null;
		protected DateTime? leavetime = null;
		protected DateTime? operatordate = null;
		protected string operatorid = null;
		protected string remark = null;
		protected DateTime? returntime = null;
		protected string studysite = null;
		protected string studysubjects = null;
		protected DateTime? studytime = null;
		protected string studyunit = null;
		protected string userid = null;
		
		public NNursecontinueeducationData()
		{
			
		}
		
		/// <summary>
		/// Delegates entirely to EntityBase.Validate; no rule for this table is checked here.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns only the table name, so instances cannot be told apart by ToString.
		/// </summary>
		public override string ToString()
		{
			return "N_NURSECONTINUEEDUCATION";
		}
		
		[ColumnMap("AGE", "N_NURSECONTINUEEDUCATION", DbType.Int32, true, "", 0)]
		public int? Age
		{
			get
			{
				return this.age;
			}
			set
			{
				// Guarding on inequality means writing back an unchanged value leaves EditState as
				// it was.
				if (this.age != value)
				{
					this.age = value;
					// Only the UnChanged-to-Modified step happens here; any other EditState is
					// left alone, and during initialisation even that step is skipped.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CONTACTADD", "N_NURSECONTINUEEDUCATION", DbType.String, true, "", 0)]
		public string Contactadd
		{
			get
			{
				return this.contactadd;
			}
			set
			{
				if (this.contactadd != value)
				{
					this.contactadd = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CONTACTTEL", "N_NURSECONTINUEEDUCATION", DbType.String, true, "", 0)]
		public string Contacttel
		{
			get
			{
				return this.contacttel;
			}
			set
			{
				if (this.contacttel != value)
				{
					this.contacttel = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CONTINUEEDUCATIONID", "N_NURSECONTINUEEDUCATION", DbType.String, false, "", 0)]
		public string Continueeducationid
		{
			get
			{
				return this.continueeducationid;
			}
			set
			{
				if (this.continueeducationid != value)
				{
					this.continueeducationid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("GETCREDIT", "N_NURSECONTINUEEDUCATION", DbType.Double, true, "", 0)]
		public double? Getcredit
		{
			get
			{
				return this.getcredit;
			}
			set
			{
				// Example: replacing a Getcredit of 2.5 with 2.5 is no change; replacing it with 3
				// on an UnChanged entity outside initialisation stores 3 and sets Modified.
				if (this.getcredit != value)
				{
					this.getcredit = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("LEAVETIME", "N_NURSECONTINUEEDUCATION", DbType.DateTime, true, "", 0)]
		public DateTime? Leavetime
		{
			get
			{
				return this.leavetime;
			}
			set
			{
				if (this.leavetime != value)
				{
					// Leavetime, Returntime and Studytime are independent columns; no setter
					// checks their order.
					this.leavetime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORDATE", "N_NURSECONTINUEEDUCATION", DbType.DateTime, true, "", 0)]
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
		
		[ColumnMap("OPERATORID", "N_NURSECONTINUEEDUCATION", DbType.String, true, "", 0)]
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
					// The operator fields are ordinary columns; nothing in this class fills them
					// automatically when another property changes.
					this.operatorid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("REMARK", "N_NURSECONTINUEEDUCATION", DbType.String, true, "", 0)]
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
		
		[ColumnMap("RETURNTIME", "N_NURSECONTINUEEDUCATION", DbType.DateTime, true, "", 0)]
		public DateTime? Returntime
		{
			get
			{
				return this.returntime;
			}
			set
			{
				if (this.returntime != value)
				{
					this.returntime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STUDYSITE", "N_NURSECONTINUEEDUCATION", DbType.String, true, "", 0)]
		public string Studysite
		{
			get
			{
				return this.studysite;
			}
			set
			{
				if (this.studysite != value)
				{
					this.studysite = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STUDYSUBJECTS", "N_NURSECONTINUEEDUCATION", DbType.String, true, "", 0)]
		public string Studysubjects
		{
			get
			{
				return this.studysubjects;
			}
			set
			{
				if (this.studysubjects != value)
				{
					this.studysubjects = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STUDYTIME", "N_NURSECONTINUEEDUCATION", DbType.DateTime, true, "", 0)]
		public DateTime? Studytime
		{
			get
			{
				return this.studytime;
			}
			set
			{
				// A nullable DateTime compares by value, so the same instant assigned again is
				// ignored, while null over a date is an edit.
				if (this.studytime != value)
				{
					this.studytime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STUDYUNIT", "N_NURSECONTINUEEDUCATION", DbType.String, true, "", 0)]
		public string Studyunit
		{
			get
			{
				return this.studyunit;
			}
			set
			{
				if (this.studyunit != value)
				{
					this.studyunit = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("USERID", "N_NURSECONTINUEEDUCATION", DbType.String, true, "", 0)]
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
