/*
 * Represents one row of N_NEXAMREGISTRATION, with one property per column tied to it by ColumnMap
 * attributes and EXAMREGISTRATIONID as the key. Every setter follows the same path: it compares
 * the new value with the stored field, stores it only if it differs, then moves an UnChanged
 * entity to Modified unless the inherited _isInitalize flag is set. Code that fills an instance
 * while that flag is true therefore does not mark it as edited, and any later real change shows up
 * in EditState.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Nurse
{
	/// <summary>
	/// The key column named here is the only one whose ColumnMap passes false as its fourth
	/// argument; the other nine columns pass true.
	/// </summary>
	[TableMap("N_NEXAMREGISTRATION", "EXAMREGISTRATIONID")]
	[Serializable]
	public class NNexamregistrationData : EntityBase
	{
		protected string assessmentpeople = null;
		protected DateTime? examdate = null;
		/// <summary>
		/// The key field starts as an empty string while all other fields start null, so a new
		/// instance returns "" rather than null for Examregistrationid.
		/// </summary>
		protected string examregistrationid = string.Empty;
		/// <summary>
		/// Both scores use double? so an unset score stays null instead of reading as 0.
		/// </summary>
		protected double? operatescore = null;
		protected DateTime? operatordate = null;
		protected string operatorid = null;
		protected string technologyoperationcontent = null;
		protected string theoreticalknowledge = null;
		protected double? theoryscore = null;
		protected string userid = null;
		
		public NNexamregistrationData()
		{
			
		}
		
		/// <summary>
		/// Adds no checks of its own and returns exactly what EntityBase.Validate returns.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name, not field values, so every instance of this class prints the
		/// same text.
		/// </summary>
		public override string ToString()
		{
			return "N_NEXAMREGISTRATION";
		}
		
		[ColumnMap("ASSESSMENTPEOPLE", "N_NEXAMREGISTRATION", DbType.String, true, "", 0)]
		public string Assessmentpeople
		{
			get
			{
				return this.assessmentpeople;
			}
			set
			{
				// The equality test keeps a repeated assignment of the same value from touching
				// EditState; string != compares contents, so an equal string from another source
				// counts as no change.
				if (this.assessmentpeople != value)
				{
					this.assessmentpeople = value;
					// Only UnChanged is promoted; an entity already in another state keeps that
					// state, and nothing changes while _isInitalize is true.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("EXAMDATE", "N_NEXAMREGISTRATION", DbType.DateTime, true, "", 0)]
		public DateTime? Examdate
		{
			get
			{
				return this.examdate;
			}
			set
			{
				// With DateTime? the lifted != treats two nulls as equal and null versus any date
				// as unequal, so clearing a stored date counts as an edit.
				if (this.examdate != value)
				{
					this.examdate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("EXAMREGISTRATIONID", "N_NEXAMREGISTRATION", DbType.String, false, "", 0)]
		public string Examregistrationid
		{
			get
			{
				return this.examregistrationid;
			}
			set
			{
				if (this.examregistrationid != value)
				{
					this.examregistrationid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATESCORE", "N_NEXAMREGISTRATION", DbType.Double, true, "", 0)]
		public double? Operatescore
		{
			get
			{
				return this.operatescore;
			}
			set
			{
				// Example: on an UnChanged entity outside initialisation, setting 85.5 over null
				// stores it and sets Modified; setting 85.5 again finds the values equal and
				// returns at once.
				if (this.operatescore != value)
				{
					this.operatescore = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORDATE", "N_NEXAMREGISTRATION", DbType.DateTime, true, "", 0)]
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
		
		[ColumnMap("OPERATORID", "N_NEXAMREGISTRATION", DbType.String, true, "", 0)]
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
		
		[ColumnMap("TECHNOLOGYOPERATIONCONTENT", "N_NEXAMREGISTRATION", DbType.String, true, "", 0)]
		public string Technologyoperationcontent
		{
			get
			{
				return this.technologyoperationcontent;
			}
			set
			{
				if (this.technologyoperationcontent != value)
				{
					this.technologyoperationcontent = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("THEORETICALKNOWLEDGE", "N_NEXAMREGISTRATION", DbType.String, true, "", 0)]
		public string Theoreticalknowledge
		{
			get
			{
				return this.theoreticalknowledge;
			}
			set
			{
				if (this.theoreticalknowledge != value)
				{
					this.theoreticalknowledge = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("THEORYSCORE", "N_NEXAMREGISTRATION", DbType.Double, true, "", 0)]
		public double? Theoryscore
		{
			get
			{
				return this.theoryscore;
			}
			set
			{
				if (this.theoryscore != value)
				{
					this.theoryscore = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("USERID", "N_NEXAMREGISTRATION", DbType.String, true, "", 0)]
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
