/*
 * Holds one row of H_ACCESSION as an EntityBase entity whose key combines ACCESSIONNO and
 * PETIENTID, both named in TableMap and both starting as empty strings. Every property carries a
 * ColumnMap naming its column, DbType and further arguments. Every setter applies one rule: write
 * only on a changed value, then move EditState from UnChanged to Modified unless _isInitalize is
 * set. CHECKDATE and OPERATEDATE are the DateTime columns and use DateTime.MinValue as their unset
 * value.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.HAccession
{
    /// <summary>
    /// Row of H_ACCESSION, keyed by ACCESSIONNO, PETIENTID.
    /// </summary>
    [TableMap("H_ACCESSION", "ACCESSIONNO", "PETIENTID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class HAccessionData : EntityBase
	{
		/// <summary>
		/// accessionno and petientid back the two key columns and start empty, not null. The other
		/// string fields start null, so code that reads them must allow for null.
		/// </summary>
		protected string accessionno = string.Empty;
		protected string admission_id = null;
		/// <summary>
		/// DateTime cannot hold null, so MinValue marks a date not yet assigned.
		/// </summary>
		protected DateTime checkdate = DateTime.MinValue;
		protected string checkitem = null;
		protected string detailaccountid = null;
		protected string itemno = null;
		protected DateTime operatedate = DateTime.MinValue;
		protected string operatorid = null;
		protected string petientid = string.Empty;
		protected string studyuid = null;
		protected string useflag = null;
		protected string usetype = null;
		
		public HAccessionData()
		{
			
		}
		
		public override bool Validate()
		{
			// Adds no checks of its own; the result is whatever EntityBase.Validate returns.
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			// Returns the table name, not field values.
			return "H_ACCESSION";
		}
		
		/// <summary>
		/// Key column. Its ColumnMap passes false as the fourth argument, as do PETIENTID and both
		/// date columns, while the other string columns pass true.
		/// </summary>
		[ColumnMap("ACCESSIONNO", "H_ACCESSION", DbType.String, false, "", 0)]
		public string Accessionno
		{
			get
			{
				return this.accessionno;
			}
			set
			{
				if (this.accessionno != value)
				{
					this.accessionno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ADMISSION_ID", "H_ACCESSION", DbType.String, true, "", 0)]
		public string Admission_id
		{
			get
			{
				return this.admission_id;
			}
			set
			{
				if (this.admission_id != value)
				{
					this.admission_id = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHECKDATE", "H_ACCESSION", DbType.DateTime, false, "", 10)]
		public DateTime Checkdate
		{
			get
			{
				return this.checkdate;
			}
			set
			{
				// DateTime == compares ticks and ignores Kind. Assigning the same instant with a
				// different Kind therefore counts as no change, while a difference of one tick
				// counts as a change.
				if (this.checkdate != value)
				{
					this.checkdate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// CHECKITEM is a string column whose last ColumnMap argument is 10, where the other string
		/// columns pass 0 or, for USETYPE, 20.
		/// </summary>
		[ColumnMap("CHECKITEM", "H_ACCESSION", DbType.String, true, "", 10)]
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
		
		[ColumnMap("DETAILACCOUNTID", "H_ACCESSION", DbType.String, true, "", 0)]
		public string Detailaccountid
		{
			get
			{
				return this.detailaccountid;
			}
			set
			{
				if (this.detailaccountid != value)
				{
					this.detailaccountid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ITEMNO", "H_ACCESSION", DbType.String, true, "", 0)]
		public string Itemno
		{
			get
			{
				return this.itemno;
			}
			set
			{
				if (this.itemno != value)
				{
					this.itemno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATEDATE", "H_ACCESSION", DbType.DateTime, false, "", 10)]
		public DateTime Operatedate
		{
			get
			{
				return this.operatedate;
			}
			set
			{
				if (this.operatedate != value)
				{
					this.operatedate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORID", "H_ACCESSION", DbType.String, true, "", 0)]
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
		/// Second key column, spelt PETIENTID in the table and Petientid here. Its setter follows
		/// the same rule as every other property.
		/// </summary>
		[ColumnMap("PETIENTID", "H_ACCESSION", DbType.String, false, "", 0)]
		public string Petientid
		{
			get
			{
				return this.petientid;
			}
			set
			{
				if (this.petientid != value)
				{
					this.petientid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("STUDYUID", "H_ACCESSION", DbType.String, true, "", 0)]
		public string Studyuid
		{
			get
			{
				return this.studyuid;
			}
			set
			{
				if (this.studyuid != value)
				{
					this.studyuid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("USEFLAG", "H_ACCESSION", DbType.String, true, "", 0)]
		public string Useflag
		{
			get
			{
				return this.useflag;
			}
			set
			{
				if (this.useflag != value)
				{
					this.useflag = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// USETYPE is the only column whose ColumnMap carries a non-empty description argument, and
		/// its last argument is 20.
		/// </summary>
		[ColumnMap("USETYPE", "H_ACCESSION", DbType.String, true, "病人类型", 20)]
		public string Usetype
		{
			get
			{
				return this.usetype;
			}
			set
			{
				if (this.usetype != value)
				{
					this.usetype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
