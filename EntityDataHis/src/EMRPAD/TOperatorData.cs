/*
 * Holds one T_OPERATOR row for the framework's attribute-driven mapper. TableMap names the table
 * and its OPERATORID key, and ColumnMap on most properties gives the column name, DbType and a
 * flag that is false only for the key and the int columns. Each setter stores a value only when it
 * differs from the current one and, unless the inherited _isInitalize flag is set, turns an
 * UnChanged EditState into Modified. Eight properties, among them Markid, Office and Workkind,
 * carry no ColumnMap yet share the same change tracking, so setting them also marks the row
 * modified.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.EMRPAD
{
    /// <summary>
    /// Row of T_OPERATOR, keyed by OPERATORID.
    /// </summary>
    [TableMap("T_OPERATOR", "OPERATORID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class TOperatorData : EntityBase
	{
		/// <summary>
		/// Reference fields start as null and int fields as 0, except operatorid, which starts as
		/// an empty string; a setter called with the same starting value changes nothing.
		/// </summary>
		protected string acceptmsgtype = null;
		protected int canchinesemed = 0;
		protected int canmaterial = 0;
		protected int canpatentmed = 0;
		protected int canwestmed = 0;
		protected string chinesemedstore = null;
		protected string codeno = null;
		protected int markid = 0;
		protected string materialstore = null;
		protected string office = null;
		protected string officeid = null;
		protected string operatorid = string.Empty;
		protected string operatorname = null;
		protected string password = null;
		protected string patentmedstore = null;
		protected string postrank = null;
		protected string posttype = null;
		protected string purviewitem = null;
		protected string roleid = null;
		protected string technicalpost = null;
		protected int technicalpostorder = 0;
		protected string userid = null;
		protected string westmedstore = null;
		protected string workkind = null;
		
		public TOperatorData()
		{
			
		}
		
		/// <summary>
		/// Adds no checks of its own; the result is whatever EntityBase.Validate returns.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name rather than any field value, so logging or display of this object
		/// shows only T_OPERATOR.
		/// </summary>
		public override string ToString()
		{
			return "T_OPERATOR";
		}
		
		[ColumnMap("ACCEPTMSGTYPE", "T_OPERATOR", DbType.String, true, "", 0)]
		public string Acceptmsgtype
		{
			get
			{
				return this.acceptmsgtype;
			}
			set
			{
				if (this.acceptmsgtype != value)
				{
					this.acceptmsgtype = value;
					// The _isInitalize test lets loading code assign every column without flagging
					// the row; after that, the first real change flips UnChanged to Modified and
					// later changes leave the state alone.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Int comparison is by value, so assigning 0 to a fresh object does not mark it, while
		/// assigning 1 to an UnChanged row makes it Modified.
		/// </summary>
		[ColumnMap("CANCHINESEMED", "T_OPERATOR", DbType.Int32, false, "", 4)]
		public int Canchinesemed
		{
			get
			{
				return this.canchinesemed;
			}
			set
			{
				if (this.canchinesemed != value)
				{
					this.canchinesemed = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CANMATERIAL", "T_OPERATOR", DbType.Int32, false, "", 4)]
		public int Canmaterial
		{
			get
			{
				return this.canmaterial;
			}
			set
			{
				if (this.canmaterial != value)
				{
					this.canmaterial = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CANPATENTMED", "T_OPERATOR", DbType.Int32, false, "", 4)]
		public int Canpatentmed
		{
			get
			{
				return this.canpatentmed;
			}
			set
			{
				if (this.canpatentmed != value)
				{
					this.canpatentmed = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Same pattern as the other Can... flags: a non-nullable Int32 column whose field defaults
		/// to 0.
		/// </summary>
		[ColumnMap("CANWESTMED", "T_OPERATOR", DbType.Int32, false, "", 4)]
		public int Canwestmed
		{
			get
			{
				return this.canwestmed;
			}
			set
			{
				if (this.canwestmed != value)
				{
					this.canwestmed = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// For strings != is value equality, so assigning an equal string that came from another
		/// source is not treated as a change.
		/// </summary>
		[ColumnMap("CHINESEMEDSTORE", "T_OPERATOR", DbType.String, true, "", 0)]
		public string Chinesemedstore
		{
			get
			{
				return this.chinesemedstore;
			}
			set
			{
				if (this.chinesemedstore != value)
				{
					this.chinesemedstore = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// CODENO is the only column in this class with a caption text in its ColumnMap.
		/// </summary>
		[ColumnMap("CODENO", "T_OPERATOR", DbType.String, true, "代码", 10)]
		public string Codeno
		{
			get
			{
				return this.codeno;
			}
			set
			{
				if (this.codeno != value)
				{
					this.codeno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Markid has no ColumnMap, so no column is declared for it, yet its setter still marks the
		/// row Modified.
		/// </summary>
		public int Markid
		{
			get
			{
				return this.markid;
			}
			set
			{
				if (this.markid != value)
				{
					this.markid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MATERIALSTORE", "T_OPERATOR", DbType.String, true, "", 0)]
		public string Materialstore
		{
			get
			{
				return this.materialstore;
			}
			set
			{
				if (this.materialstore != value)
				{
					this.materialstore = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Office and the next property, Officeid, declare no column either; as far as the
		/// attributes show, their values live only on this object.
		/// </summary>
		public string Office
		{
			get
			{
				return this.office;
			}
			set
			{
				if (this.office != value)
				{
					this.office = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Officeid
		{
			get
			{
				return this.officeid;
			}
			set
			{
				if (this.officeid != value)
				{
					this.officeid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Changing the key of an UnChanged row marks it Modified like any other column; the old
		/// key value is overwritten and not kept anywhere here.
		/// </summary>
		[ColumnMap("OPERATORID", "T_OPERATOR", DbType.String, false, "", 0)]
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
		
		[ColumnMap("OPERATORNAME", "T_OPERATOR", DbType.String, true, "", 0)]
		public string Operatorname
		{
			get
			{
				return this.operatorname;
			}
			set
			{
				if (this.operatorname != value)
				{
					this.operatorname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The setter keeps whatever string it is given, with no transformation, and marks the row
		/// Modified on any change.
		/// </summary>
		[ColumnMap("PASSWORD", "T_OPERATOR", DbType.String, true, "", 0)]
		public string Password
		{
			get
			{
				return this.password;
			}
			set
			{
				if (this.password != value)
				{
					this.password = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PATENTMEDSTORE", "T_OPERATOR", DbType.String, true, "", 0)]
		public string Patentmedstore
		{
			get
			{
				return this.patentmedstore;
			}
			set
			{
				if (this.patentmedstore != value)
				{
					this.patentmedstore = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Postrank and Posttype declare no column; they follow the same setter rule as the mapped
		/// properties.
		/// </summary>
		public string Postrank
		{
			get
			{
				return this.postrank;
			}
			set
			{
				if (this.postrank != value)
				{
					this.postrank = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Posttype
		{
			get
			{
				return this.posttype;
			}
			set
			{
				if (this.posttype != value)
				{
					this.posttype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PURVIEWITEM", "T_OPERATOR", DbType.String, true, "", 0)]
		public string Purviewitem
		{
			get
			{
				return this.purviewitem;
			}
			set
			{
				if (this.purviewitem != value)
				{
					this.purviewitem = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// A change from null to a value or back counts as a change, because != treats null and any
		/// non-null string as different.
		/// </summary>
		[ColumnMap("ROLEID", "T_OPERATOR", DbType.String, true, "", 0)]
		public string Roleid
		{
			get
			{
				return this.roleid;
			}
			set
			{
				if (this.roleid != value)
				{
					this.roleid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Technicalpost
		{
			get
			{
				return this.technicalpost;
			}
			set
			{
				if (this.technicalpost != value)
				{
					this.technicalpost = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Technicalpostorder is an unmapped int that starts at 0; like Technicalpost above, it has
		/// no ColumnMap.
		/// </summary>
		public int Technicalpostorder
		{
			get
			{
				return this.technicalpostorder;
			}
			set
			{
				if (this.technicalpostorder != value)
				{
					this.technicalpostorder = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// USERID here is an ordinary nullable column, not part of this table's key.
		/// </summary>
		[ColumnMap("USERID", "T_OPERATOR", DbType.String, true, "", 0)]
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
		
		[ColumnMap("WESTMEDSTORE", "T_OPERATOR", DbType.String, true, "", 0)]
		public string Westmedstore
		{
			get
			{
				return this.westmedstore;
			}
			set
			{
				if (this.westmedstore != value)
				{
					this.westmedstore = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Workkind is the last unmapped property; a value set here follows the same _isInitalize
		/// rule before and after loading.
		/// </summary>
		public string Workkind
		{
			get
			{
				return this.workkind;
			}
			set
			{
				if (this.workkind != value)
				{
					this.workkind = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
