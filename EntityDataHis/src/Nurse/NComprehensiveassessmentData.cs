/*
 * Maps one N_COMPREHENSIVEASSESSMENT row, keyed by COMPREHENSIVEASSESSMENTID, onto an EntityBase
 * subclass, with int? month and year, double? score-like columns and string ids. Every setter
 * stores a differing value and, unless the base's _isInitalize flag is set, promotes EditState
 * from UnChanged to Modified. Values assigned while _isInitalize is set therefore leave the entity
 * UnChanged. No property derives from another, so Total is stored as given rather than computed.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Nurse
{
	/// <summary>
	/// The table name and key must match ToString and the ColumnMap attributes; only the key's
	/// ColumnMap carries false as its fourth argument.
	/// </summary>
	[TableMap("N_COMPREHENSIVEASSESSMENT", "COMPREHENSIVEASSESSMENTID")]
	[Serializable]
	public class NComprehensiveassessmentData : EntityBase
	{
		/// <summary>
		/// Month and year are stored as given; Validate adds no range rule, so any int, or null, is
		/// accepted here.
		/// </summary>
		protected int? assessmentmonth = null;
		protected int? assessmentyear = null;
		/// <summary>
		/// The double? fields compare with IEEE equality, so NaN is never equal to itself:
		/// assigning NaN to a field already holding NaN still counts as a change and flags the
		/// entity.
		/// </summary>
		protected double? attendancedays = null;
		/// <summary>
		/// Only the key starts as string.Empty; every other field starts null.
		/// </summary>
		protected string comprehensiveassessmentid = string.Empty;
		protected double? nerroraccident = null;
		protected double? nightshiftdays = null;
		protected double? operate = null;
		protected DateTime? operatordate = null;
		protected string operatorid = null;
		protected double? peacetimeworkperformance = null;
		protected double? postqualityassessment = null;
		protected double? questionstimes = null;
		protected double? theory = null;
		/// <summary>
		/// Total is an ordinary stored column; nothing in this class recalculates it when Theory,
		/// Operate or the other scores change.
		/// </summary>
		protected double? total = null;
		protected string userid = null;
		
		public NComprehensiveassessmentData()
		{
			
		}
		
		/// <summary>
		/// No extra checks; returns EntityBase.Validate unchanged.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name rather than any column value.
		/// </summary>
		public override string ToString()
		{
			return "N_COMPREHENSIVEASSESSMENT";
		}
		
		/// <summary>
		/// Int32 column backed by int?; the fourth ColumnMap argument is true on every column
		/// except the key.
		/// </summary>
		[ColumnMap("ASSESSMENTMONTH", "N_COMPREHENSIVEASSESSMENT", DbType.Int32, true, "", 0)]
		public int? Assessmentmonth
		{
			get
			{
				return this.assessmentmonth;
			}
			set
			{
				if (this.assessmentmonth != value)
				{
					this.assessmentmonth = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ASSESSMENTYEAR", "N_COMPREHENSIVEASSESSMENT", DbType.Int32, true, "", 0)]
		public int? Assessmentyear
		{
			get
			{
				return this.assessmentyear;
			}
			set
			{
				if (this.assessmentyear != value)
				{
					this.assessmentyear = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Double columns map to double?, so a null value stays null rather than becoming 0.0.
		/// </summary>
		[ColumnMap("ATTENDANCEDAYS", "N_COMPREHENSIVEASSESSMENT", DbType.Double, true, "", 0)]
		public double? Attendancedays
		{
			get
			{
				return this.attendancedays;
			}
			set
			{
				// Exact binary comparison: with 0.1 + 0.2 stored, assigning 0.3 is a different
				// double, so the field is written and EditState may change.
				if (this.attendancedays != value)
				{
					this.attendancedays = value;
					// Only UnChanged moves to Modified; any other state is left alone, and nothing
					// is flagged while _isInitalize is set.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Key property, with the same setter as other columns, so changing it just marks the
		/// entity Modified.
		/// </summary>
		[ColumnMap("COMPREHENSIVEASSESSMENTID", "N_COMPREHENSIVEASSESSMENT", DbType.String, false, "", 0)]
		public string Comprehensiveassessmentid
		{
			get
			{
				return this.comprehensiveassessmentid;
			}
			set
			{
				if (this.comprehensiveassessmentid != value)
				{
					this.comprehensiveassessmentid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("NERRORACCIDENT", "N_COMPREHENSIVEASSESSMENT", DbType.Double, true, "", 0)]
		public double? Nerroraccident
		{
			get
			{
				return this.nerroraccident;
			}
			set
			{
				if (this.nerroraccident != value)
				{
					this.nerroraccident = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("NIGHTSHIFTDAYS", "N_COMPREHENSIVEASSESSMENT", DbType.Double, true, "", 0)]
		public double? Nightshiftdays
		{
			get
			{
				return this.nightshiftdays;
			}
			set
			{
				if (this.nightshiftdays != value)
				{
					this.nightshiftdays = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATE", "N_COMPREHENSIVEASSESSMENT", DbType.Double, true, "", 0)]
		public double? Operate
		{
			get
			{
				return this.operate;
			}
			set
			{
				if (this.operate != value)
				{
					this.operate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORDATE", "N_COMPREHENSIVEASSESSMENT", DbType.DateTime, true, "", 0)]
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
		
		[ColumnMap("OPERATORID", "N_COMPREHENSIVEASSESSMENT", DbType.String, true, "", 0)]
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
		
		[ColumnMap("PEACETIMEWORKPERFORMANCE", "N_COMPREHENSIVEASSESSMENT", DbType.Double, true, "", 0)]
		public double? Peacetimeworkperformance
		{
			get
			{
				return this.peacetimeworkperformance;
			}
			set
			{
				if (this.peacetimeworkperformance != value)
				{
					this.peacetimeworkperformance = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("POSTQUALITYASSESSMENT", "N_COMPREHENSIVEASSESSMENT", DbType.Double, true, "", 0)]
		public double? Postqualityassessment
		{
			get
			{
				return this.postqualityassessment;
			}
			set
			{
				if (this.postqualityassessment != value)
				{
					this.postqualityassessment = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("QUESTIONSTIMES", "N_COMPREHENSIVEASSESSMENT", DbType.Double, true, "", 0)]
		public double? Questionstimes
		{
			get
			{
				return this.questionstimes;
			}
			set
			{
				if (this.questionstimes != value)
				{
					this.questionstimes = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("THEORY", "N_COMPREHENSIVEASSESSMENT", DbType.Double, true, "", 0)]
		public double? Theory
		{
			get
			{
				return this.theory;
			}
			set
			{
				if (this.theory != value)
				{
					this.theory = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Setting Total touches only this field; it is not checked against the other scores.
		/// </summary>
		[ColumnMap("TOTAL", "N_COMPREHENSIVEASSESSMENT", DbType.Double, true, "", 0)]
		public double? Total
		{
			get
			{
				return this.total;
			}
			set
			{
				if (this.total != value)
				{
					this.total = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Last mapped column, using the same compare-then-flag setter.
		/// </summary>
		[ColumnMap("USERID", "N_COMPREHENSIVEASSESSMENT", DbType.String, true, "", 0)]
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
