/*
 * An EntityBase row object for C_CHECKLISTS, keyed by the string Id, whose ColumnMap attributes
 * tell the framework which properties map to which columns and with what DbType. All properties
 * share one setter pattern: a different value is stored and, outside initialization, an UnChanged
 * object becomes Modified, while any other EditState is left alone. Several properties, such as
 * Applyofficename, Applypersonname, CardId, Checkname, Checkunit, Coordinatorid, Inspectcategory,
 * Officename and Subcategory, carry no ColumnMap yet take part in the same change tracking.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.ClinicDoctor
{
    /// <summary>
    /// Row of C_CHECKLISTS, keyed by ID.
    /// </summary>
    [TableMap("C_CHECKLISTS", "ID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class CChecklistsData : EntityBase
	{
		/// <summary>
		/// Value-type fields start at 0 or DateTime.MinValue and strings start at null, except the
		/// key id, which starts as an empty string. The fourth ColumnMap argument is false for
		/// exactly the fields that cannot start as null and true for the rest.
		/// </summary>
		protected int amount = 0;
		protected string applyoffice = null;
		protected string applyofficename = null;
		protected string applyperson = null;
		protected string applypersonname = null;
		protected string applyremark = null;
		protected DateTime applytime = DateTime.MinValue;
		protected string applyuser = null;
		protected string cardId = null;
		protected string checkadvice = null;
		protected string checkfind = null;
		protected string checkitem = null;
		protected string checklistno = null;
		protected string checkname = null;
		protected string checkoffice = null;
		protected string checkresult = null;
		protected string checkunit = null;
		protected string coordinatorid = null;
		protected string diagnoseid = null;
		protected int docstate = 0;
		/// <summary>
		/// The only key column named in TableMap. It starts empty rather than null, so a new object
		/// has a non-null but blank key until Id is set.
		/// </summary>
		protected string id = string.Empty;
		protected string inspectcategory = null;
		protected string officename = null;
		protected int precedence = 0;
		protected string registerid = null;
		protected string reporter = null;
		protected DateTime reporttime = DateTime.MinValue;
		protected string subcategory = null;
		/// <summary>
		/// Both money fields are Decimal and start at 0. Nothing in this class ties Totalmoney to
		/// Amount and Unitprice, so each must be set on its own.
		/// </summary>
		protected decimal totalmoney = 0;
		protected decimal unitprice = 0;
		
		public CChecklistsData()
		{
			
		}
		
		/// <summary>
		/// Returns the EntityBase result unchanged; this class adds no checks of its own.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			// Returns the table name, not the row's data, so two different checklists print the
			// same text.
			return "C_CHECKLISTS";
		}
		
		[ColumnMap("AMOUNT", "C_CHECKLISTS", DbType.Int32, false, "", 4)]
		public int Amount
		{
			get
			{
				return this.amount;
			}
			set
			{
				// Example: Amount = 2 on an UnChanged object whose amount is 0 stores 2 and sets
				// EditState to Modified. Setting Amount = 2 again skips the block entirely.
				if (this.amount != value)
				{
					this.amount = value;
					// While _isInitalize is true, changes are stored but EditState is not touched,
					// so filling an object in that phase leaves it UnChanged.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Applyoffice and the other optional strings start as null, so the first assignment of any
		/// string, even "", differs from null and marks an UnChanged object Modified.
		/// </summary>
		[ColumnMap("APPLYOFFICE", "C_CHECKLISTS", DbType.String, true, "", 10)]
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
		
		/// <summary>
		/// Has no ColumnMap, unlike Applyoffice above, but the value is still stored and tracked
		/// like the mapped ones.
		/// </summary>
		public string Applyofficename
		{
			get
			{
				return this.applyofficename;
			}
			set
			{
				if (this.applyofficename != value)
				{
					this.applyofficename = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("APPLYPERSON", "C_CHECKLISTS", DbType.String, true, "", 10)]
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
		
		[ColumnMap("APPLYREMARK", "C_CHECKLISTS", DbType.String, true, "", 0)]
		public string Applyremark
		{
			get
			{
				return this.applyremark;
			}
			set
			{
				if (this.applyremark != value)
				{
					this.applyremark = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Applytime is not nullable, so an object whose Applytime was never set still holds
		/// DateTime.MinValue.
		/// </summary>
		[ColumnMap("APPLYTIME", "C_CHECKLISTS", DbType.DateTime, false, "", 10)]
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
		
		[ColumnMap("APPLYPERSON", "C_CHECKLISTS", DbType.String, true, "", 10)]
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
		/// CardId is one of the properties without ColumnMap; its setter still moves an UnChanged
		/// object to Modified.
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
		
		[ColumnMap("CHECKADVICE", "C_CHECKLISTS", DbType.String, true, "", 40)]
		public string Checkadvice
		{
			get
			{
				return this.checkadvice;
			}
			set
			{
				if (this.checkadvice != value)
				{
					this.checkadvice = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHECKFIND", "C_CHECKLISTS", DbType.String, true, "", 0)]
		public string Checkfind
		{
			get
			{
				return this.checkfind;
			}
			set
			{
				if (this.checkfind != value)
				{
					this.checkfind = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHECKITEM", "C_CHECKLISTS", DbType.String, true, "", 10)]
		public string Checkitem
		{
			get
			{
				return this.checkitem;
			}
			set
			{
				if (this.checkitem != value)
				{
					this.checkitem = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHECKLISTNO", "C_CHECKLISTS", DbType.String, true, "", 0)]
		public string Checklistno
		{
			get
			{
				return this.checklistno;
			}
			set
			{
				if (this.checklistno != value)
				{
					this.checklistno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Checkname
		{
			get
			{
				return this.checkname;
			}
			set
			{
				if (this.checkname != value)
				{
					this.checkname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHECKOFFICE", "C_CHECKLISTS", DbType.String, true, "", 0)]
		public string Checkoffice
		{
			get
			{
				return this.checkoffice;
			}
			set
			{
				if (this.checkoffice != value)
				{
					this.checkoffice = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHECKRESULT", "C_CHECKLISTS", DbType.String, true, "", 0)]
		public string Checkresult
		{
			get
			{
				return this.checkresult;
			}
			set
			{
				if (this.checkresult != value)
				{
					this.checkresult = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Checkunit
		{
			get
			{
				return this.checkunit;
			}
			set
			{
				if (this.checkunit != value)
				{
					this.checkunit = value;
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
		
		[ColumnMap("DIAGNOSEID", "C_CHECKLISTS", DbType.String, true, "", 20)]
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
		
		[ColumnMap("DOCSTATE", "C_CHECKLISTS", DbType.Int32, false, "", 4)]
		public int Docstate
		{
			get
			{
				return this.docstate;
			}
			set
			{
				// For an int, != compares values, so writing 0 to a new object, whose docstate
				// already starts at 0, does nothing.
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
		
		[ColumnMap("ID", "C_CHECKLISTS", DbType.String, false, "", 20)]
		public string Id
		{
			get
			{
				return this.id;
			}
			set
			{
				// Changing Id on a loaded object only marks it Modified, as for any other
				// property; nothing here keeps the old key value.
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
		
		public string Inspectcategory
		{
			get
			{
				return this.inspectcategory;
			}
			set
			{
				if (this.inspectcategory != value)
				{
					this.inspectcategory = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Officename, unlike Checkoffice, has no ColumnMap attribute, though its changes are
		/// tracked the same way.
		/// </summary>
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
		/// Precedence, like Amount and Docstate, is a plain int mapped with DbType.Int32 and never
		/// null. Because 0 is both its start value and an ordinary value, setting it to 0 cannot be
		/// told apart from never setting it.
		/// </summary>
		[ColumnMap("PRECEDENCE", "C_CHECKLISTS", DbType.Int32, false, "", 4)]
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
		
		[ColumnMap("REGISTERID", "C_CHECKLISTS", DbType.String, true, "", 20)]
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
		
		[ColumnMap("REPORTER", "C_CHECKLISTS", DbType.String, true, "", 0)]
		public string Reporter
		{
			get
			{
				return this.reporter;
			}
			set
			{
				if (this.reporter != value)
				{
					this.reporter = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Like Applytime, Reporttime is a plain DateTime, so an object whose Reporttime was never
		/// set holds DateTime.MinValue rather than null.
		/// </summary>
		[ColumnMap("REPORTTIME", "C_CHECKLISTS", DbType.DateTime, false, "", 10)]
		public DateTime Reporttime
		{
			get
			{
				return this.reporttime;
			}
			set
			{
				if (this.reporttime != value)
				{
					this.reporttime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Subcategory
		{
			get
			{
				return this.subcategory;
			}
			set
			{
				if (this.subcategory != value)
				{
					this.subcategory = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Setting Totalmoney from 0 to 12.50 marks the change, but a later 12.500 counts as no
		/// change, because decimal equality ignores trailing zeros.
		/// </summary>
		[ColumnMap("TOTALMONEY", "C_CHECKLISTS", DbType.Decimal, false, "", 18)]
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
		
		/// <summary>
		/// A new object's unitprice already starts at 0, so setting Unitprice to 0 on it is no
		/// change and leaves EditState alone.
		/// </summary>
		[ColumnMap("UNITPRICE", "C_CHECKLISTS", DbType.Decimal, false, "", 18)]
		public decimal Unitprice
		{
			get
			{
				return this.unitprice;
			}
			set
			{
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
