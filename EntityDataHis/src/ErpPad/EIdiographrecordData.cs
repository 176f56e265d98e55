/*
 * Holds one E_IDIOGRAPHRECORD row keyed by IDIOGRAPHRECORDID. Its DateTime? and int? fields let a
 * missing IDIOGRAPHDATE or ISEFFECTIVE stay null on the object instead of taking a default.
 * Setters write only on change and promote UnChanged to Modified unless _isInitalize is set.
 * Cadata links an ECaIdiographrecordData object without any ColumnMap, and assigning it also marks
 * the row Modified.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.ErpPad
{
    /// <summary>
    /// Row of E_IDIOGRAPHRECORD, keyed by IDIOGRAPHRECORDID.
    /// </summary>
    [TableMap("E_IDIOGRAPHRECORD", "IDIOGRAPHRECORDID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class EIdiographrecordData : EntityBase
	{
		/// <summary>
		/// cadata holds a reference to another object; nothing here loads it or keeps it in step
		/// with the mapped fields.
		/// </summary>
		protected ECaIdiographrecordData cadata = null;
		protected DateTime? idiographdate = null;
		protected string idiographdoctorid = null;
		protected string idiographrecordid = string.Empty;
		protected int? iseffective = null;
		protected string padrecordno = null;
		
		public EIdiographrecordData()
		{
			
		}
		
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "E_IDIOGRAPHRECORD";
		}
		
		public ECaIdiographrecordData Cadata
		{
			get
			{
				return this.cadata;
			}
			set
			{
				if (this.cadata != value)
				{
					this.cadata = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("IDIOGRAPHDATE", "E_IDIOGRAPHRECORD", DbType.DateTime, true, "", 10)]
		public DateTime? Idiographdate
		{
			get
			{
				return this.idiographdate;
			}
			set
			{
				// Lifted != on DateTime? counts null-to-value and value-to-null as changes, while
				// null to null is no change.
				if (this.idiographdate != value)
				{
					this.idiographdate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("IDIOGRAPHDOCTORID", "E_IDIOGRAPHRECORD", DbType.String, true, "", 0)]
		public string Idiographdoctorid
		{
			get
			{
				return this.idiographdoctorid;
			}
			set
			{
				if (this.idiographdoctorid != value)
				{
					this.idiographdoctorid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("IDIOGRAPHRECORDID", "E_IDIOGRAPHRECORD", DbType.String, false, "", 0)]
		public string Idiographrecordid
		{
			get
			{
				return this.idiographrecordid;
			}
			set
			{
				if (this.idiographrecordid != value)
				{
					this.idiographrecordid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISEFFECTIVE", "E_IDIOGRAPHRECORD", DbType.Int32, true, "", 4)]
		public int? Iseffective
		{
			get
			{
				return this.iseffective;
			}
			set
			{
				// Iseffective uses the same lifted comparison: setting null on a fresh object does
				// nothing, while setting 0 marks an UnChanged row Modified.
				if (this.iseffective != value)
				{
					this.iseffective = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// PADRECORDNO is a nullable string column with no caption text.
		/// </summary>
		[ColumnMap("PADRECORDNO", "E_IDIOGRAPHRECORD", DbType.String, true, "", 0)]
		public string Padrecordno
		{
			get
			{
				return this.padrecordno;
			}
			set
			{
				if (this.padrecordno != value)
				{
					this.padrecordno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
