/*
 * Holds one row of the MM_MANUFACTURER table as a serializable entity whose properties are bound
 * to columns through ColumnMap attributes, with MANUFACTURERID named as the key in TableMap. Every
 * setter follows the same path: it ignores a value equal to the stored one, stores a different
 * one, and moves EditState from UnChanged to Modified unless the inherited _isInitalize flag is
 * set. So values written while that flag is true leave the entity looking unchanged, and only the
 * first real edit after it is cleared changes the state.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.MedicalMaterialFull
{
	/// <summary>
	/// The second argument is the key column, and Manufacturerid is the only property below whose
	/// ColumnMap passes false as its fourth argument.
	/// </summary>
	[TableMap("MM_MANUFACTURER", "MANUFACTURERID")]
	[Serializable]
	public class MMManufacturerData : EntityBase
	{
		/// <summary>
		/// The key starts as string.Empty while every other field starts null, so a fresh instance
		/// never returns null for Manufacturerid until null is assigned.
		/// </summary>
		protected string manufacturerid = string.Empty;
		/// <summary>
		/// Each remaining field starts null and reads back as null until a value is assigned.
		/// </summary>
		protected string manufacturername = null;
		protected string speelno = null;
		protected string customno = null;
		protected string faxes = null;
		protected string emial = null;
		protected string address = null;
		protected string phone = null;
		protected string remark = null;
		protected string operatorid = null;
		protected DateTime? createdatetime = null;
		protected int? isdisable = null;
		protected DateTime? disabletime = null;
		
		public MMManufacturerData()
		{
			
		}
		
		/// <summary>
		/// Adds no checks of its own and returns whatever EntityBase.Validate decides.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the fixed table name rather than any field values, so every instance prints the
		/// same text.
		/// </summary>
		public override string ToString()
		{
			return "MM_MANUFACTURER";
		}
		
		[ColumnMap("MANUFACTURERID", "MM_MANUFACTURER", DbType.String, false, "", 0)]
		public string Manufacturerid
		{
			get
			{
				return this.manufacturerid;
			}
			set
			{
				// String != compares contents, so assigning an equal but separate string is
				// ignored and leaves EditState alone.
				if (this.manufacturerid != value)
				{
					this.manufacturerid = value;
					// Only UnChanged is promoted; an entity already in any other state keeps it,
					// and no setter moves it back to UnChanged.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MANUFACTURERNAME", "MM_MANUFACTURER", DbType.String, true, "", 0)]
		public string Manufacturername
		{
			get
			{
				return this.manufacturername;
			}
			set
			{
				if (this.manufacturername != value)
				{
					this.manufacturername = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SPEELNO", "MM_MANUFACTURER", DbType.String, true, "", 0)]
		public string Speelno
		{
			get
			{
				return this.speelno;
			}
			set
			{
				if (this.speelno != value)
				{
					this.speelno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CUSTOMNO", "MM_MANUFACTURER", DbType.String, true, "", 0)]
		public string Customno
		{
			get
			{
				return this.customno;
			}
			set
			{
				if (this.customno != value)
				{
					this.customno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("FAXES", "MM_MANUFACTURER", DbType.String, true, "", 0)]
		public string Faxes
		{
			get
			{
				return this.faxes;
			}
			set
			{
				if (this.faxes != value)
				{
					this.faxes = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("EMIAL", "MM_MANUFACTURER", DbType.String, true, "", 0)]
		public string Emial
		{
			get
			{
				return this.emial;
			}
			set
			{
				if (this.emial != value)
				{
					this.emial = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("ADDRESS", "MM_MANUFACTURER", DbType.String, true, "", 0)]
		public string Address
		{
			get
			{
				return this.address;
			}
			set
			{
				if (this.address != value)
				{
					this.address = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PHONE", "MM_MANUFACTURER", DbType.String, true, "", 0)]
		public string Phone
		{
			get
			{
				return this.phone;
			}
			set
			{
				if (this.phone != value)
				{
					this.phone = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("REMARK", "MM_MANUFACTURER", DbType.String, true, "", 0)]
		public string Remark
		{
			get
			{
				return this.remark;
			}
			set
			{
				if (this.remark != value)
				{
					this.remark = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORID", "MM_MANUFACTURER", DbType.String, true, "", 0)]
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
		
		[ColumnMap("CREATEDATETIME", "MM_MANUFACTURER", DbType.DateTime, true, "", 0)]
		public DateTime? Createdatetime
		{
			get
			{
				return this.createdatetime;
			}
			set
			{
				// For DateTime? two nulls compare equal and null against any date compares
				// different, so clearing a stored date marks the entity Modified.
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
		
		[ColumnMap("ISDISABLE", "MM_MANUFACTURER", DbType.Int32, true, "", 0)]
		public int? Isdisable
		{
			get
			{
				return this.isdisable;
			}
			set
			{
				// Setting 0 on a field that is still null counts as a change, because null and 0
				// differ for int?.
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
		
		[ColumnMap("DISABLETIME", "MM_MANUFACTURER", DbType.DateTime, true, "", 0)]
		public DateTime? Disabletime
		{
			get
			{
				return this.disabletime;
			}
			set
			{
				// Dates compare to the tick, so a value that differs only by milliseconds still
				// counts as an edit.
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
	}
}
