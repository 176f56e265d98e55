/*
 * Maps one MM_ATTACHMENTINFO row, keyed by ATTACHMENTID, onto properties whose ColumnMap
 * attributes give the column name, table and DbType. Each setter writes its field only when the
 * new value differs. If _isInitalize is false and EditState is UnChanged, it then switches
 * EditState to Modified, so the object records that some column changed but not which one.
 * Validate adds no checks of its own and returns whatever base.Validate reports, and ToString
 * yields the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.MedicalMaterialFull
{
	[TableMap("MM_ATTACHMENTINFO", "ATTACHMENTID")]
	[Serializable]
	public class MMAttachmentinfoData : EntityBase
	{
		protected string attachmentid = string.Empty;
		/// <summary>
		/// The fields are protected, so a derived class that assigns them directly bypasses the
		/// setters and leaves EditState untouched.
		/// </summary>
		protected string attachmentname = null;
		protected string relationid = null;
		protected string relationname = null;
		protected string relationtype = null;
		protected string fileno = null;
		/// <summary>
		/// The nullable DateTime fields are compared by tick count in the setters. DateTime
		/// equality ignores Kind, so replacing a Local value with a Utc value of the same ticks is
		/// not treated as a change.
		/// </summary>
		protected DateTime? fileenddate = null;
		protected string operatorid = null;
		protected DateTime? createdatetime = null;
		/// <summary>
		/// Nullable int comparison is lifted: null versus 0 is unequal. Setting Isdisable to 0 on a
		/// fresh object therefore marks it Modified, while setting 0 again afterwards does nothing.
		/// </summary>
		protected int? isdisable = null;
		protected DateTime? disabletime = null;
		/// <summary>
		/// Compared by reference in the setter, so only assigning a different array instance counts
		/// as a change. Altering bytes inside the current array leaves EditState as it was.
		/// </summary>
		protected byte[] filed = null;
		
		public MMAttachmentinfoData()
		{
			
		}
		
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "MM_ATTACHMENTINFO";
		}
		
		[ColumnMap("ATTACHMENTID", "MM_ATTACHMENTINFO", DbType.String, false, "", 0)]
		public string Attachmentid
		{
			get
			{
				return this.attachmentid;
			}
			set
			{
				// String != compares contents ordinally and case-sensitively. Changing "a1" to
				// "A1" counts as a change, and so does replacing the initial empty key with null.
				if (this.attachmentid != value)
				{
					this.attachmentid = value;
					// Only the UnChanged state is promoted. If EditState already holds another
					// value it is left as is, so a second edit neither re-marks the object nor
					// overwrites that state.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ATTACHMENTNAME", "MM_ATTACHMENTINFO", DbType.String, true, "", 0)]
		public string Attachmentname
		{
			get
			{
				return this.attachmentname;
			}
			set
			{
				if (this.attachmentname != value)
				{
					this.attachmentname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RELATIONID", "MM_ATTACHMENTINFO", DbType.String, true, "", 0)]
		public string Relationid
		{
			get
			{
				return this.relationid;
			}
			set
			{
				if (this.relationid != value)
				{
					this.relationid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RELATIONNAME", "MM_ATTACHMENTINFO", DbType.String, true, "", 0)]
		public string Relationname
		{
			get
			{
				return this.relationname;
			}
			set
			{
				if (this.relationname != value)
				{
					this.relationname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RELATIONTYPE", "MM_ATTACHMENTINFO", DbType.String, true, "", 0)]
		public string Relationtype
		{
			get
			{
				return this.relationtype;
			}
			set
			{
				if (this.relationtype != value)
				{
					this.relationtype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("FILENO", "MM_ATTACHMENTINFO", DbType.String, true, "", 0)]
		public string Fileno
		{
			get
			{
				return this.fileno;
			}
			set
			{
				if (this.fileno != value)
				{
					this.fileno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("FILEENDDATE", "MM_ATTACHMENTINFO", DbType.DateTime, true, "", 0)]
		public DateTime? Fileenddate
		{
			get
			{
				return this.fileenddate;
			}
			set
			{
				if (this.fileenddate != value)
				{
					this.fileenddate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORID", "MM_ATTACHMENTINFO", DbType.String, true, "", 0)]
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
		
		[ColumnMap("CREATEDATETIME", "MM_ATTACHMENTINFO", DbType.DateTime, true, "", 0)]
		public DateTime? Createdatetime
		{
			get
			{
				return this.createdatetime;
			}
			set
			{
				if (this.createdatetime != value)
				{
					this.createdatetime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ISDISABLE", "MM_ATTACHMENTINFO", DbType.Int32, true, "", 0)]
		public int? Isdisable
		{
			get
			{
				return this.isdisable;
			}
			set
			{
				if (this.isdisable != value)
				{
					this.isdisable = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DISABLETIME", "MM_ATTACHMENTINFO", DbType.DateTime, true, "", 0)]
		public DateTime? Disabletime
		{
			get
			{
				return this.disabletime;
			}
			set
			{
				if (this.disabletime != value)
				{
					this.disabletime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("FILED", "MM_ATTACHMENTINFO", DbType.Binary, true, "", 0)]
		public byte[] Filed
		{
			get
			{
				return this.filed;
			}
			set
			{
				if (this.filed != value)
				{
					this.filed = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
