/*
 * Maps one row of the YBMTADVANCERECORD table onto an entity object, with each column held in a
 * protected field and described to the framework by a ColumnMap attribute. Every mapped setter
 * does the same thing: it stores the value only when it differs from the current one. It then
 * moves EditState from UnChanged to Modified, unless the entity is still being initialized. The
 * properties at the end (Name, Medicarno, the two money totals and IsSelect) carry no ColumnMap
 * and no change tracking, so setting them leaves EditState untouched.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// YBMTAdvanceRecordData
	/// </summary>
	[Serializable]
	[TableMap("YBMTADVANCERECORD",new string[]{"MTADVANCENO","CANCELMARK"})]
	public class YBMTAdvanceRecordData : EntityBase
	{		

		#region Contruct
		// Leaves every field at its declared start value: Mtadvanceno is the empty string,
		// Cancelmark is 0 and the other mapped columns are null.
		public YBMTAdvanceRecordData()
		{
		}
		
		// Adds no rules of its own, so the result is exactly what EntityBase.Validate returns.
		public override bool Validate()
		{
			return base.Validate();
		}

		// Returns the table name from the TableMap attribute rather than any field values.
		public override string ToString()
		{
			return "YBMTADVANCERECORD";
		}
		#endregion
		#region 属性构造
	   #region Mtadvanceno
		// Unlike the other string columns this starts as string.Empty, so assigning null later
		// counts as a change and marks the entity Modified.
		protected string mtadvanceno = string.Empty;
		[ColumnMap("MTADVANCENO","YBMTADVANCERECORD" , System.Data.DbType.String , false , "" ,36)]
		public string Mtadvanceno
		{
			set
			{
				if( mtadvanceno != value )
				{
					mtadvanceno = value;
					// While _isInitalize is set, assignments load values without dirtying the
					// entity. Any EditState other than UnChanged is kept as it is.
					if(!_isInitalize && EditState==EntityState.UnChanged)
						EditState = EntityState.Modified;
				}
			}
			get {return mtadvanceno;}
		}
		#endregion

	   #region Lastoperatertime
		protected DateTime? lastoperatertime = null;
		[ColumnMap("LASTOPERATERTIME","YBMTADVANCERECORD" , System.Data.DbType.DateTime , true , "" ,10)]
		public DateTime? Lastoperatertime
		{
			set
			{
				// Lifted comparison on DateTime?: null to null is no change, while null to a
				// value, or a value back to null, is a change.
				if( lastoperatertime != value )
				{
					lastoperatertime = value;
					if(!_isInitalize && EditState==EntityState.UnChanged)
						EditState = EntityState.Modified;
				}
			}
			get {return lastoperatertime;}
		}
		#endregion

	   #region Cancelmark
		// Cancelmark and Mtadvanceno are the two columns listed in the TableMap attribute.
		protected int cancelmark = 0;
		[ColumnMap("CANCELMARK","YBMTADVANCERECORD" , System.Data.DbType.Int32 , false , "" ,4)]
		public int Cancelmark
		{
			set
			{
				if( cancelmark != value )
				{
					cancelmark = value;
					if(!_isInitalize && EditState==EntityState.UnChanged)
						EditState = EntityState.Modified;
				}
			}
			get {return cancelmark;}
		}
		#endregion

	   #region Paymode
		protected string paymode = null;
		[ColumnMap("PAYMODE","YBMTADVANCERECORD" , System.Data.DbType.String , true , "" ,20)]
		public string Paymode
		{
			set
			{
				if( paymode != value )
				{
					paymode = value;
					if(!_isInitalize && EditState==EntityState.UnChanged)
						EditState = EntityState.Modified;
				}
			}
			get {return paymode;}
		}
		#endregion

	   #region Receiptid
		protected string receiptid = null;
		[ColumnMap("RECEIPTID","YBMTADVANCERECORD" , System.Data.DbType.String , true , "" ,18)]
		public string Receiptid
		{
			set
			{
				if( receiptid != value )
				{
					receiptid = value;
					if(!_isInitalize && EditState==EntityState.UnChanged)
						EditState = EntityState.Modified;
				}
			}
			get {return receiptid;}
		}
		#endregion

	   #region Chequeno
		protected string chequeno = null;
		[ColumnMap("CHEQUENO","YBMTADVANCERECORD" , System.Data.DbType.String , true , "" ,18)]
		public string Chequeno
		{
			set
			{
				if( chequeno != value )
				{
					chequeno = value;
					if(!_isInitalize && EditState==EntityState.UnChanged)
						EditState = EntityState.Modified;
				}
			}
			get {return chequeno;}
		}
		#endregion

	   #region Businebank
		protected string businebank = null;
		[ColumnMap("BUSINEBANK","YBMTADVANCERECORD" , System.Data.DbType.String , true , "" ,40)]
		public string Businebank
		{
			set
			{
				if( businebank != value )
				{
					businebank = value;
					if(!_isInitalize && EditState==EntityState.UnChanged)
						EditState = EntityState.Modified;
				}
			}
			get {return businebank;}
		}
		#endregion

	   #region Mtapplyno
		protected string mtapplyno = null;
		[ColumnMap("MTAPPLYNO","YBMTADVANCERECORD" , System.Data.DbType.String , true , "" ,36)]
		public string Mtapplyno
		{
			set
			{
				if( mtapplyno != value )
				{
					mtapplyno = value;
					if(!_isInitalize && EditState==EntityState.UnChanged)
						EditState = EntityState.Modified;
				}
			}
			get {return mtapplyno;}
		}
		#endregion

	   #region Money
		protected decimal? money = null;
		[ColumnMap("MONEY","YBMTADVANCERECORD" , System.Data.DbType.Decimal , true , "" ,18)]
		public decimal? Money
		{
			set
			{
				// Decimal equality compares numeric value, so if 5.00 is stored, assigning 5 is no
				// change and EditState stays UnChanged.
				if( money != value )
				{
					money = value;
					if(!_isInitalize && EditState==EntityState.UnChanged)
						EditState = EntityState.Modified;
				}
			}
			get {return money;}
		}
		#endregion

	   #region Lastoperatorid
		protected string lastoperatorid = null;
		[ColumnMap("LASTOPERATORID","YBMTADVANCERECORD" , System.Data.DbType.String , true , "" ,12)]
		public string Lastoperatorid
		{
			set
			{
				if( lastoperatorid != value )
				{
					lastoperatorid = value;
					if(!_isInitalize && EditState==EntityState.UnChanged)
						EditState = EntityState.Modified;
				}
			}
			get {return lastoperatorid;}
		}
		#endregion
	   #region name 
		// This is an unmapped field whose setter just assigns. Changing Name, Medicarno,
		// TotalconsumeMoney or AdvanceMoney never alters EditState.
		string name;
		public string Name
		{
			get { return name; }
			set { name = value;}
		}
		#endregion
	   #region medicarno
		string medicarno;
		public string Medicarno
		{
			get { return medicarno; }
			set { medicarno = value;}
		}
		#endregion
	   #region totalconsume_money 
		decimal? totalconsume_money;
		public decimal? TotalconsumeMoney
		{
			get { return totalconsume_money; }
			set { totalconsume_money = value;}
		}
		#endregion
	   #region advance_money 
		decimal? advance_money;
		public decimal? AdvanceMoney
		{
			get { return advance_money; }
			set { advance_money = value;}
		}
		#endregion

	    // Also unmapped and untracked; toggling IsSelect never marks the entity Modified.
	    bool isSelect;
		public bool IsSelect
		{
			get { return isSelect; }
			set { isSelect = value; }
		}
		#endregion
	}
}
