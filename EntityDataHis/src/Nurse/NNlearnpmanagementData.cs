/*
 * Represents one row of N_NLEARNPMANAGEMENT as an attribute-mapped entity keyed by
 * LEARNPMANAGEMENTID, with one property per column, fourteen in all. Each setter writes its field
 * only when the new value differs, then promotes EditState from UnChanged to Modified unless the
 * inherited _isInitalize flag is set. Loading code can fill properties under that flag without the
 * row looking edited, while later assignments through the same setters are tracked.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Nurse
{
	/// <summary>
	/// Every ColumnMap below repeats N_NLEARNPMANAGEMENT as its second argument, so renaming the
	/// table means editing this attribute and all fourteen column attributes.
	/// </summary>
	[TableMap("N_NLEARNPMANAGEMENT", "LEARNPMANAGEMENTID")]
	[Serializable]
	public class NNlearnpmanagementData : EntityBase
	{
		/// <summary>
		/// Age is held as int?, so an unknown age stays null rather than 0.
		/// </summary>
		protected int? age = null;
		protected DateTime? cometime = null;
		protected string contactinfo = null;
		protected string graduateschool = null;
		protected string group = null;
		/// <summary>
		/// Only the key starts as an empty string; every other field starts null until it is set or
		/// loaded.
		/// </summary>
		protected string learnpmanagementid = string.Empty;
		protected DateTime? operatordate = null;
		protected string operatorid = null;
		protected string practicespecialty = null;
		protected string presentunit = null;
		protected string professioncardcode = null;
		protected string remark = null;
		protected DateTime? returntime = null;
		protected string userid = null;
		
		public NNlearnpmanagementData()
		{
			
		}
		
		/// <summary>
		/// No table-specific rules are added; the result is the base class's verdict unchanged.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Gives the table name regardless of the row's contents.
		/// </summary>
		public override string ToString()
		{
			return "N_NLEARNPMANAGEMENT";
		}
		
		[ColumnMap("AGE", "N_NLEARNPMANAGEMENT", DbType.Int32, true, "", 0)]
		public int? Age
		{
			get
			{
				return this.age;
			}
			set
			{
				// Example with int?: on a loaded, UnChanged entity with _isInitalize false,
				// changing Age from null to 24 stores 24 and sets Modified; assigning 24 again
				// compares equal and does nothing.
				if (this.age != value)
				{
					this.age = value;
					// The flag test comes first, so during initialisation even an UnChanged entity
					// stays UnChanged; states other than UnChanged are never overwritten here.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("COMETIME", "N_NLEARNPMANAGEMENT", DbType.DateTime, true, "", 0)]
		public DateTime? Cometime
		{
			get
			{
				return this.cometime;
			}
			set
			{
				// DateTime? comparison is by value, so assigning the same instant again is not an
				// edit, while setting null over a date is.
				if (this.cometime != value)
				{
					this.cometime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CONTACTINFO", "N_NLEARNPMANAGEMENT", DbType.String, true, "", 0)]
		public string Contactinfo
		{
			get
			{
				return this.contactinfo;
			}
			set
			{
				if (this.contactinfo != value)
				{
					this.contactinfo = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("GRADUATESCHOOL", "N_NLEARNPMANAGEMENT", DbType.String, true, "", 0)]
		public string Graduateschool
		{
			get
			{
				return this.graduateschool;
			}
			set
			{
				if (this.graduateschool != value)
				{
					this.graduateschool = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("GROUP", "N_NLEARNPMANAGEMENT", DbType.String, true, "", 0)]
		public string Group
		{
			get
			{
				return this.group;
			}
			set
			{
				if (this.group != value)
				{
					this.group = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The key column is the one ColumnMap in this class that passes false as its fourth
		/// argument.
		/// </summary>
		[ColumnMap("LEARNPMANAGEMENTID", "N_NLEARNPMANAGEMENT", DbType.String, false, "", 0)]
		public string Learnpmanagementid
		{
			get
			{
				return this.learnpmanagementid;
			}
			set
			{
				if (this.learnpmanagementid != value)
				{
					// Changing the key on a loaded entity is tracked like any other column and
					// marks the entity Modified.
					this.learnpmanagementid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORDATE", "N_NLEARNPMANAGEMENT", DbType.DateTime, true, "", 0)]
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
		
		[ColumnMap("OPERATORID", "N_NLEARNPMANAGEMENT", DbType.String, true, "", 0)]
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
		
		[ColumnMap("PRACTICESPECIALTY", "N_NLEARNPMANAGEMENT", DbType.String, true, "", 0)]
		public string Practicespecialty
		{
			get
			{
				return this.practicespecialty;
			}
			set
			{
				if (this.practicespecialty != value)
				{
					this.practicespecialty = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PRESENTUNIT", "N_NLEARNPMANAGEMENT", DbType.String, true, "", 0)]
		public string Presentunit
		{
			get
			{
				return this.presentunit;
			}
			set
			{
				if (this.presentunit != value)
				{
					this.presentunit = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PROFESSIONCARDCODE", "N_NLEARNPMANAGEMENT", DbType.String, true, "", 0)]
		public string Professioncardcode
		{
			get
			{
				return this.professioncardcode;
			}
			set
			{
				if (this.professioncardcode != value)
				{
					this.professioncardcode = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("REMARK", "N_NLEARNPMANAGEMENT", DbType.String, true, "", 0)]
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
		
		[ColumnMap("RETURNTIME", "N_NLEARNPMANAGEMENT", DbType.DateTime, true, "", 0)]
		public DateTime? Returntime
		{
			get
			{
				return this.returntime;
			}
			set
			{
				// Returntime is set independently of Cometime; no setter here compares the two
				// dates.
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
		
		[ColumnMap("USERID", "N_NLEARNPMANAGEMENT", DbType.String, true, "", 0)]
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
