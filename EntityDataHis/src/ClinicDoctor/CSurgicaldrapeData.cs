/*
 * Holds one C_SURGICALDRAPE row keyed by ID, covering the applicant, surgery date and office,
 * drape codes, quantity and money. Most properties carry a ColumnMap naming their column.
 * Applypersonname, Applyuser, CardId, Coordinatorid, Officename and Surgicaldrapename carry none,
 * yet their setters run the same change tracking. Assigning any of them therefore also turns an
 * UnChanged entity into Modified when _isInitalize is false. No member computes one field from
 * another.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.ClinicDoctor
{
    /// <summary>
    /// Row of C_SURGICALDRAPE, keyed by ID.
    /// </summary>
    [TableMap("C_SURGICALDRAPE", "ID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class CSurgicaldrapeData : EntityBase
	{
		/// <summary>
		/// Amount, unitprice and totalmoney are stored separately. With amount 3 and unitprice
		/// 12.50, totalmoney stays 0 until it is assigned, since nothing multiplies them.
		/// </summary>
		protected int amount = 0;
		protected string applyoffice = null;
		protected string applyperson = null;
		/// <summary>
		/// Backs Applypersonname, which has no ColumnMap, unlike Applyperson above it.
		/// </summary>
		protected string applypersonname = null;
		/// <summary>
		/// Applytime and surgdate start at DateTime.MinValue and are not compared with each other.
		/// </summary>
		protected DateTime applytime = DateTime.MinValue;
		protected string applyuser = null;
		protected string cardId = null;
		protected string coordinatorid = null;
		protected string diagnoseid = null;
		protected int docstate = 0;
		protected string id = string.Empty;
		protected string officename = null;
		protected int precedence = 0;
		protected string registerid = null;
		protected DateTime surgdate = DateTime.MinValue;
		protected string surgicaldrape = null;
		protected string surgicaldrapename = null;
		protected string surgicaldrapeno = null;
		protected string surgoffice = null;
		/// <summary>
		/// Decimal fields start at 0. Decimal comparison ignores trailing zeros, so assigning
		/// 12.50m over a stored 12.5m counts as no change: the old scale is kept and EditState is
		/// left alone.
		/// </summary>
		protected decimal totalmoney = 0;
		protected decimal unitprice = 0;
		
		public CSurgicaldrapeData()
		{
			
		}
		
		/// <summary>
		/// Adds nothing to EntityBase.Validate, so no check ties Totalmoney to Amount and
		/// Unitprice.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name regardless of which drape row this is.
		/// </summary>
		public override string ToString()
		{
			return "C_SURGICALDRAPE";
		}
		
		[ColumnMap("AMOUNT", "C_SURGICALDRAPE", DbType.Int32, false, "", 4)]
		public int Amount
		{
			get
			{
				return this.amount;
			}
			set
			{
				if (this.amount != value)
				{
					this.amount = value;
					// While _isInitalize is true the value is still stored but EditState is not
					// touched. Afterwards only UnChanged is promoted, so a state other than
					// UnChanged or Modified survives edits.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("APPLYOFFICE", "C_SURGICALDRAPE", DbType.String, true, "", 10)]
		public string Applyoffice
		{
			get
			{
				return this.applyoffice;
			}
			set
			{
				if (this.applyoffice != value)
				{
					this.applyoffice = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("APPLYPERSON", "C_SURGICALDRAPE", DbType.String, true, "", 10)]
		public string Applyperson
		{
			get
			{
				return this.applyperson;
			}
			set
			{
				if (this.applyperson != value)
				{
					this.applyperson = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// No ColumnMap here, but the setter still promotes EditState. Setting only this property
		/// makes the entity Modified even though no mapped column changed.
		/// </summary>
		public string Applypersonname
		{
			get
			{
				return this.applypersonname;
			}
			set
			{
				if (this.applypersonname != value)
				{
					this.applypersonname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("APPLYTIME", "C_SURGICALDRAPE", DbType.DateTime, false, "", 10)]
		public DateTime Applytime
		{
			get
			{
				return this.applytime;
			}
			set
			{
				if (this.applytime != value)
				{
					this.applytime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Applyuser
		{
			get
			{
				return this.applyuser;
			}
			set
			{
				if (this.applyuser != value)
				{
					this.applyuser = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// CardId has no ColumnMap and is tracked the same way as the mapped properties.
		/// </summary>
		public string CardId
		{
			get
			{
				return this.cardId;
			}
			set
			{
				if (this.cardId != value)
				{
					this.cardId = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Coordinatorid
		{
			get
			{
				return this.coordinatorid;
			}
			set
			{
				if (this.coordinatorid != value)
				{
					this.coordinatorid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DIAGNOSEID", "C_SURGICALDRAPE", DbType.String, true, "", 20)]
		public string Diagnoseid
		{
			get
			{
				return this.diagnoseid;
			}
			set
			{
				if (this.diagnoseid != value)
				{
					this.diagnoseid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Docstate is an int code with no range check or defined values in this class.
		/// </summary>
		[ColumnMap("DOCSTATE", "C_SURGICALDRAPE", DbType.Int32, false, "", 4)]
		public int Docstate
		{
			get
			{
				return this.docstate;
			}
			set
			{
				if (this.docstate != value)
				{
					this.docstate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Id is the TableMap key. Its setter treats it like any column, so replacing it only marks
		/// the row Modified and overwrites the previous ID.
		/// </summary>
		[ColumnMap("ID", "C_SURGICALDRAPE", DbType.String, false, "", 20)]
		public string Id
		{
			get
			{
				return this.id;
			}
			set
			{
				if (this.id != value)
				{
					this.id = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Officename
		{
			get
			{
				return this.officename;
			}
			set
			{
				if (this.officename != value)
				{
					this.officename = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Precedence accepts any int; this class applies no ordering among rows.
		/// </summary>
		[ColumnMap("PRECEDENCE", "C_SURGICALDRAPE", DbType.Int32, false, "", 4)]
		public int Precedence
		{
			get
			{
				return this.precedence;
			}
			set
			{
				if (this.precedence != value)
				{
					this.precedence = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("REGISTERID", "C_SURGICALDRAPE", DbType.String, true, "", 20)]
		public string Registerid
		{
			get
			{
				return this.registerid;
			}
			set
			{
				if (this.registerid != value)
				{
					this.registerid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Surgdate is not compared with Applytime, so a surgery date earlier than the application
		/// time is accepted.
		/// </summary>
		[ColumnMap("SURGDATE", "C_SURGICALDRAPE", DbType.DateTime, false, "", 10)]
		public DateTime Surgdate
		{
			get
			{
				return this.surgdate;
			}
			set
			{
				if (this.surgdate != value)
				{
					this.surgdate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SURGICALDRAPE", "C_SURGICALDRAPE", DbType.String, true, "", 0)]
		public string Surgicaldrape
		{
			get
			{
				return this.surgicaldrape;
			}
			set
			{
				if (this.surgicaldrape != value)
				{
					this.surgicaldrape = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Surgicaldrapename has no ColumnMap and is not filled from Surgicaldrape or
		/// Surgicaldrapeno by this class.
		/// </summary>
		public string Surgicaldrapename
		{
			get
			{
				return this.surgicaldrapename;
			}
			set
			{
				if (this.surgicaldrapename != value)
				{
					this.surgicaldrapename = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SURGICALDRAPENO", "C_SURGICALDRAPE", DbType.String, true, "", 0)]
		public string Surgicaldrapeno
		{
			get
			{
				return this.surgicaldrapeno;
			}
			set
			{
				if (this.surgicaldrapeno != value)
				{
					this.surgicaldrapeno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SURGOFFICE", "C_SURGICALDRAPE", DbType.String, true, "", 0)]
		public string Surgoffice
		{
			get
			{
				return this.surgoffice;
			}
			set
			{
				if (this.surgoffice != value)
				{
					this.surgoffice = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Totalmoney is stored as given; changing Amount or Unitprice never updates it.
		/// </summary>
		[ColumnMap("TOTALMONEY", "C_SURGICALDRAPE", DbType.Decimal, false, "", 18)]
		public decimal Totalmoney
		{
			get
			{
				return this.totalmoney;
			}
			set
			{
				if (this.totalmoney != value)
				{
					this.totalmoney = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("UNITPRICE", "C_SURGICALDRAPE", DbType.Decimal, false, "", 18)]
		public decimal Unitprice
		{
			get
			{
				return this.unitprice;
			}
			set
			{
				// The != test compares decimal values, so assigning 0.0m over the default 0 counts
				// as equal and is ignored.
				if (this.unitprice != value)
				{
					this.unitprice = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
