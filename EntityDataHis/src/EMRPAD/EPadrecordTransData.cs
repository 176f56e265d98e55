/*
 * Holds one E_PADRECORD_TRANS row keyed by a single string id. It maps the INDOCTORID, INOFFICEID,
 * OUTDOCTORID, OUTOFFICEID and OPERATORID columns, plus an int mark, INHOSTIMES, INHOSID and a
 * DateTime. Unmapped strings (Indoctor, Inoffice, Operatorname, Outdoctor, Outoffice) sit beside
 * the mapped id columns. Every setter stores a changed value and, if _isInitalize is false, moves
 * an UnChanged EditState to Modified.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.EMRPAD
{
    /// <summary>
    /// Row of E_PADRECORD_TRANS, keyed by PADRECORDTRANSID.
    /// </summary>
    [TableMap("E_PADRECORD_TRANS", "PADRECORDTRANSID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class EPadrecordTransData : EntityBase
	{
		/// <summary>
		/// Only padrecordtransid starts as string.Empty. inhosid is not a key here and starts as
		/// null; the ints start at zero and dealtime at MinValue.
		/// </summary>
		protected int currentinhosmark = 0;
		protected DateTime dealtime = DateTime.MinValue;
		protected string indoctor = null;
		protected string indoctorid = null;
		protected string inhosid = null;
		protected int inhostimes = 0;
		protected string inoffice = null;
		protected string inofficeid = null;
		protected string operatorid = null;
		protected string operatorname = null;
		protected string outdoctor = null;
		protected string outdoctorid = null;
		protected string outoffice = null;
		protected string outofficeid = null;
		protected string padrecordtransid = string.Empty;
		
		public EPadrecordTransData()
		{
			
		}
		
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "E_PADRECORD_TRANS";
		}
		
		/// <summary>
		/// Currentinhosmark is an int, and the setter accepts any value, so no set of allowed codes
		/// is enforced here.
		/// </summary>
		[ColumnMap("CURRENTINHOSMARK", "E_PADRECORD_TRANS", DbType.Int32, false, "住院标识", 4)]
		public int Currentinhosmark
		{
			get
			{
				return this.currentinhosmark;
			}
			set
			{
				if (this.currentinhosmark != value)
				{
					this.currentinhosmark = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Dealtime is a non-nullable DateTime, so an unset value reads as MinValue rather than
		/// null.
		/// </summary>
		[ColumnMap("DEALTIME", "E_PADRECORD_TRANS", DbType.DateTime, false, "", 10)]
		public DateTime Dealtime
		{
			get
			{
				return this.dealtime;
			}
			set
			{
				if (this.dealtime != value)
				{
					this.dealtime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Indoctor has no ColumnMap and is not derived from Indoctorid. Setting one leaves the
		/// other as it was, so the two must be set separately to stay in step.
		/// </summary>
		public string Indoctor
		{
			get
			{
				return this.indoctor;
			}
			set
			{
				if (this.indoctor != value)
				{
					this.indoctor = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INDOCTORID", "E_PADRECORD_TRANS", DbType.String, true, "", 0)]
		public string Indoctorid
		{
			get
			{
				return this.indoctorid;
			}
			set
			{
				if (this.indoctorid != value)
				{
					this.indoctorid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Unlike the Inhosid of the lend entity, this one is not part of the key and starts as
		/// null.
		/// </summary>
		[ColumnMap("INHOSID", "E_PADRECORD_TRANS", DbType.String, true, "", 12)]
		public string Inhosid
		{
			get
			{
				return this.inhosid;
			}
			set
			{
				if (this.inhosid != value)
				{
					this.inhosid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Inhostimes is a plain int that defaults to 0, with no range check.
		/// </summary>
		[ColumnMap("INHOSTIMES", "E_PADRECORD_TRANS", DbType.Int32, false, "住院次数", 4)]
		public int Inhostimes
		{
			get
			{
				return this.inhostimes;
			}
			set
			{
				if (this.inhostimes != value)
				{
					this.inhostimes = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Inoffice
		{
			get
			{
				return this.inoffice;
			}
			set
			{
				if (this.inoffice != value)
				{
					this.inoffice = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("INOFFICEID", "E_PADRECORD_TRANS", DbType.String, true, "", 0)]
		public string Inofficeid
		{
			get
			{
				return this.inofficeid;
			}
			set
			{
				if (this.inofficeid != value)
				{
					this.inofficeid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORID", "E_PADRECORD_TRANS", DbType.String, true, "", 0)]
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
		
		/// <summary>
		/// Operatorname is unmapped and is never filled from Operatorid; it only changes through
		/// its own setter.
		/// </summary>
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
		
		public string Outdoctor
		{
			get
			{
				return this.outdoctor;
			}
			set
			{
				if (this.outdoctor != value)
				{
					this.outdoctor = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OUTDOCTORID", "E_PADRECORD_TRANS", DbType.String, true, "", 0)]
		public string Outdoctorid
		{
			get
			{
				return this.outdoctorid;
			}
			set
			{
				if (this.outdoctorid != value)
				{
					this.outdoctorid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Outoffice
		{
			get
			{
				return this.outoffice;
			}
			set
			{
				if (this.outoffice != value)
				{
					this.outoffice = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OUTOFFICEID", "E_PADRECORD_TRANS", DbType.String, true, "", 0)]
		public string Outofficeid
		{
			get
			{
				return this.outofficeid;
			}
			set
			{
				if (this.outofficeid != value)
				{
					this.outofficeid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The key goes through the same setter, so reassigning it on an UnChanged entity marks it
		/// Modified.
		/// </summary>
		[ColumnMap("PADRECORDTRANSID", "E_PADRECORD_TRANS", DbType.String, false, "", 0)]
		public string Padrecordtransid
		{
			get
			{
				return this.padrecordtransid;
			}
			set
			{
				// As in every string setter, != compares text, so changing null to "" counts as a
				// change, while reassigning equal text does not.
				if (this.padrecordtransid != value)
				{
					this.padrecordtransid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
