/*
 * Holds one row of the YBMTAPPLYMEDDETAIL table as an EntityBase subclass, with one backing field
 * and one public property per mapped column. The TableMap attribute names MTAPPLYMEDDETAILNO as
 * the key column, and each property's ColumnMap gives its column name, table and DbType. Every
 * setter follows the same change-tracking rule: it stores a value only when it differs from the
 * current one, then flips EditState from UnChanged to Modified unless the base class's
 * _isInitalize flag is set. Validate and ToString add nothing beyond the base check and the table
 * name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// The second argument is the key column; it matches the only property below whose ColumnMap
	/// passes false as its fourth argument.
	/// </summary>
	[TableMap("YBMTAPPLYMEDDETAIL", "MTAPPLYMEDDETAILNO")]
	[Serializable]
	public class YBMTApplymedDetailData : EntityBase
	{
		/// <summary>
		/// Column fields start as null so an unset value stays distinct from zero or an empty
		/// string; only the key field starts otherwise.
		/// </summary>
		protected string mtapplyno = null;
		protected string hisitemno = null;
		protected string meditemno = null;
		protected int? mtusage = null;
		protected decimal? useamount = null;
		protected int? mtcycle = null;
		protected decimal? applytotalamount = null;
		/// <summary>
		/// The key alone starts as string.Empty rather than null.
		/// </summary>
		protected string mtapplymeddetailno = string.Empty;
		protected string hisitemname = null;
		protected DateTime? uploadtime = null;
		protected string operatorid = null;
		
		public YBMTApplymedDetailData()
		{
			
		}
		
		/// <summary>
		/// Adds no rules of its own, so the result is exactly what the base validation returns.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name, not field values, so every instance prints the same text.
		/// </summary>
		public override string ToString()
		{
			return "YBMTAPPLYMEDDETAIL";
		}
		
		[ColumnMap("MTAPPLYNO", "YBMTAPPLYMEDDETAIL", DbType.String, true, "", 0)]
		public string Mtapplyno
		{
			get
			{
				return this.mtapplyno;
			}
			set
			{
				// The string != operator compares contents, so assigning an equal string that is a
				// different object is skipped and does not mark the entity dirty.
				if (this.mtapplyno != value)
				{
					this.mtapplyno = value;
					// While _isInitalize is true the field still changes but EditState is left
					// alone; a state other than UnChanged is never overwritten here.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("HISITEMNO", "YBMTAPPLYMEDDETAIL", DbType.String, true, "", 0)]
		public string Hisitemno
		{
			get
			{
				return this.hisitemno;
			}
			set
			{
				if (this.hisitemno != value)
				{
					this.hisitemno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MEDITEMNO", "YBMTAPPLYMEDDETAIL", DbType.String, true, "", 0)]
		public string Meditemno
		{
			get
			{
				return this.meditemno;
			}
			set
			{
				if (this.meditemno != value)
				{
					this.meditemno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MTUSAGE", "YBMTAPPLYMEDDETAIL", DbType.Int32, true, "", 0)]
		public int? Mtusage
		{
			get
			{
				return this.mtusage;
			}
			set
			{
				// Lifted comparison on int?: null to 5 counts as a change, and null to null does
				// not.
				if (this.mtusage != value)
				{
					this.mtusage = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("USEAMOUNT", "YBMTAPPLYMEDDETAIL", DbType.Decimal, true, "", 0)]
		public decimal? Useamount
		{
			get
			{
				return this.useamount;
			}
			set
			{
				// Decimal equality ignores scale, so assigning 2.50 when 2.5 is stored counts as
				// no change and the stored value keeps its old scale.
				if (this.useamount != value)
				{
					this.useamount = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MTCYCLE", "YBMTAPPLYMEDDETAIL", DbType.Int32, true, "", 0)]
		public int? Mtcycle
		{
			get
			{
				return this.mtcycle;
			}
			set
			{
				if (this.mtcycle != value)
				{
					this.mtcycle = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("APPLYTOTALAMOUNT", "YBMTAPPLYMEDDETAIL", DbType.Decimal, true, "", 0)]
		public decimal? Applytotalamount
		{
			get
			{
				return this.applytotalamount;
			}
			set
			{
				if (this.applytotalamount != value)
				{
					this.applytotalamount = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The false fourth argument sets the key column apart from every other ColumnMap in this
		/// class.
		/// </summary>
		[ColumnMap("MTAPPLYMEDDETAILNO", "YBMTAPPLYMEDDETAIL", DbType.String, false, "", 0)]
		public string Mtapplymeddetailno
		{
			get
			{
				return this.mtapplymeddetailno;
			}
			set
			{
				if (this.mtapplymeddetailno != value)
				{
					this.mtapplymeddetailno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("HISITEMNAME", "YBMTAPPLYMEDDETAIL", DbType.String, true, "", 0)]
		public string Hisitemname
		{
			get
			{
				return this.hisitemname;
			}
			set
			{
				if (this.hisitemname != value)
				{
					this.hisitemname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("UPLOADTIME", "YBMTAPPLYMEDDETAIL", DbType.DateTime, true, "", 0)]
		public DateTime? Uploadtime
		{
			get
			{
				return this.uploadtime;
			}
			set
			{
				// DateTime equality compares ticks only, so a value differing just in Kind is
				// treated as unchanged and not stored.
				if (this.uploadtime != value)
				{
					this.uploadtime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORID", "YBMTAPPLYMEDDETAIL", DbType.String, true, "", 0)]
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
					// Same guard as every other setter: a changed operator id alone is enough to
					// mark the row Modified.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
