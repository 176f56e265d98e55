/*
 * Maps one row of the YBMTAPPLYCHECKITEM table to an entity, with TableMap naming the table and
 * its key column and ColumnMap naming each property's column, DbType and size. Every setter stores
 * a new value only when it differs from the current one and then moves EditState from UnChanged to
 * Modified, unless the _isInitalize flag inherited from EntityBase is set. Code that fills the
 * entity while that flag is on therefore leaves it unchanged, while later assignments mark it for
 * update. Backing fields are protected and start as null, except the key, which starts as
 * string.Empty.
 */
using System;
using System.Data; 
using SystemFramework.NewCommon; 

namespace EntityData.His.Medicare
{
	/// <summary>
	///	YBMTAPPLYCHECKITEM 的摘要说明。
	/// </summary>
	[Serializable]
	[TableMap("YBMTAPPLYCHECKITEM", new string[] {"MTAPPLYCHECKITEMLNO"})]
	public class YBMTApplyCheckItemData:EntityBase
	{
		public YBMTApplyCheckItemData()
		{}
		// Adds no checks of its own; the result is whatever EntityBase.Validate returns.
		public override bool Validate()
		{
			bool b = base.Validate ();
			return b;
		}
		
		// Returns the table name, not any field value, so two entities print the same.
		public override String ToString()
		{
			return "YBMTAPPLYCHECKITEM";
		}

		[ColumnMap("MTAPPLYNO","YBMTAPPLYCHECKITEM" , DbType.String,true,"",36)]
		public string Mtapplyno
		{
			get { return this.mtapplyno; }
			// Only an UnChanged entity becomes Modified; any other state is left as it is, and
			// assigning the value already held changes nothing, since string != compares contents.
			set { if (this.mtapplyno != value) { this.mtapplyno = value; if (!this._isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified; } } 
		}

		[ColumnMap("HISITEMNO","YBMTAPPLYCHECKITEM" , DbType.String,true,"",36)]
		public string Hisitemno
		{
			get { return this.hisitemno; }
			set { if (this.hisitemno != value) { this.hisitemno = value; if (!this._isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified; } } 
		}

		[ColumnMap("MTUSAGE","YBMTAPPLYCHECKITEM" , DbType.Int32,true,"",4)]
		public int? Mtusage
		{
			get { return this.mtusage; }
			// With int?, null and a number count as different, so setting 5 over null marks the
			// entity Modified, while setting null over null does not.
			set { if (this.mtusage != value) { this.mtusage = value; if (!this._isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified; } } 
		}

		[ColumnMap("USEAMOUNT","YBMTAPPLYCHECKITEM" , DbType.Int32,true,"",4)]
		public int? Useamount
		{
			get { return this.useamount; }
			set { if (this.useamount != value) { this.useamount = value; if (!this._isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified; } } 
		}

		[ColumnMap("MTCYCLE","YBMTAPPLYCHECKITEM" , DbType.Int32,true,"",4)]
		public int? Mtcycle
		{
			get { return this.mtcycle; }
			set { if (this.mtcycle != value) { this.mtcycle = value; if (!this._isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified; } } 
		}

		// The key column is the only ColumnMap here that passes false as its fourth argument.
		[ColumnMap("MTAPPLYCHECKITEMLNO","YBMTAPPLYCHECKITEM" , DbType.String,false,"",36)]
		public string Mtapplycheckitemlno
		{
			get { return this.mtapplycheckitemlno; }
			set { if (this.mtapplycheckitemlno != value) { this.mtapplycheckitemlno = value; if (!this._isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified; } } 
		}

		[ColumnMap("HISITEMNAME","YBMTAPPLYCHECKITEM" , DbType.String,true,"",80)]
		public string Hisitemname
		{
			get { return this.hisitemname; }
			set { if (this.hisitemname != value) { this.hisitemname = value; if (!this._isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified; } } 
		}

		[ColumnMap("UNPRICE","YBMTAPPLYCHECKITEM" , DbType.Decimal,true,"",18)]
		public decimal? Unprice
		{
			get { return this.unprice; }
			set { if (this.unprice != value) { this.unprice = value; if (!this._isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified; } } 
		}

		[ColumnMap("APPLYTOTALAMOUNT","YBMTAPPLYCHECKITEM" , DbType.Decimal,true,"",18)]
		public decimal? Applytotalamount
		{
			get { return this.applytotalamount; }
			set { if (this.applytotalamount != value) { this.applytotalamount = value; if (!this._isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified; } } 
		}

		[ColumnMap("MONEY","YBMTAPPLYCHECKITEM" , DbType.Decimal,true,"",18)]
		public decimal? Money
		{
			get { return this.money; }
			set { if (this.money != value) { this.money = value; if (!this._isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified; } } 
		}

		[ColumnMap("STOPDATE","YBMTAPPLYCHECKITEM" , DbType.DateTime,true,"",10)]
		public DateTime? Stopdate
		{
			get { return this.stopdate; }
			// The lifted DateTime comparison includes the time of day, so the same date with a
			// different time counts as a change.
			set { if (this.stopdate != value) { this.stopdate = value; if (!this._isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified; } } 
		}

		[ColumnMap("STOPFLAG","YBMTAPPLYCHECKITEM" , DbType.Int32,true,"",4)]
		public int? Stopflag
		{
			get { return this.stopflag; }
			set { if (this.stopflag != value) { this.stopflag = value; if (!this._isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified; } } 
		}

		[ColumnMap("UNIT","YBMTAPPLYCHECKITEM" , DbType.String,true,"",20)]
		public string Unit
		{
			get { return this.unit; }
			set { if (this.unit != value) { this.unit = value; if (!this._isInitalize && EditState == EntityState.UnChanged) EditState = EntityState.Modified; } } 
		}
		#region property定义

		#region R
		protected string mtapplyno = null;
		protected string hisitemno = null;
		protected int? mtusage = null;
		protected int? useamount = null;
		protected int? mtcycle = null;
		// Because the key starts as string.Empty rather than null, assigning null to it counts as
		// a change and marks an UnChanged entity Modified.
		protected string mtapplycheckitemlno = string.Empty;
		protected string hisitemname = null;
		protected decimal? unprice = null;
		protected decimal? money = null;
		protected decimal? applytotalamount = null;
		protected DateTime? stopdate = null;
		protected int? stopflag = null;
		protected string unit = null;
		#endregion
		#endregion

	}
}
