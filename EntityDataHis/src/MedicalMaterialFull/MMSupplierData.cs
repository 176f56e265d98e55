/*
 * Carries one MM_SUPPLIER row as a serializable entity, with SUPPLIERID as the key given to
 * TableMap and each property tied to its column by a ColumnMap attribute. Callers read and write
 * the row only through the properties; each setter drops assignments equal to the current value
 * and otherwise stores the value and, when _isInitalize is false and EditState is UnChanged,
 * switches EditState to Modified. The effect is a single dirty flag per entity rather than per
 * column, so after one edit there is no record here of which properties changed.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.MedicalMaterialFull
{
	/// <summary>
	/// Supplierid is the key, and its ColumnMap is the only one in this class with false as the
	/// fourth argument.
	/// </summary>
	[TableMap("MM_SUPPLIER", "SUPPLIERID")]
	[Serializable]
	public class MMSupplierData : EntityBase
	{
		/// <summary>
		/// Only the key defaults to string.Empty; all other fields default to null.
		/// </summary>
		protected string supplierid = string.Empty;
		protected string suppliername = null;
		protected string speelno = null;
		protected string customno = null;
		protected string faxes = null;
		protected string postcode = null;
		protected string legalperson = null;
		protected string leagalpersonidentity = null;
		protected string emial = null;
		protected string remark = null;
		protected string operatorid = null;
		/// <summary>
		/// The nullable date and int fields start null, so an unloaded instance has no creation
		/// time or disable time.
		/// </summary>
		protected DateTime? createdatetime = null;
		protected int? isdisable = null;
		protected DateTime? disabletime = null;
		
		public MMSupplierData()
		{
			
		}
		
		/// <summary>
		/// Delegates entirely to EntityBase.Validate; no column in this class gets its own rule.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Yields the table name, not the key, so it cannot tell two suppliers apart in logs.
		/// </summary>
		public override string ToString()
		{
			return "MM_SUPPLIER";
		}
		
		[ColumnMap("SUPPLIERID", "MM_SUPPLIER", DbType.String, false, "", 0)]
		public string Supplierid
		{
			get
			{
				return this.supplierid;
			}
			set
			{
				// An unchanged string, even a separate instance with the same characters, skips
				// the assignment and the state change.
				if (this.supplierid != value)
				{
					this.supplierid = value;
					// While _isInitalize is true the new value is still stored, but EditState is
					// left as it was.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SUPPLIERNAME", "MM_SUPPLIER", DbType.String, true, "", 0)]
		public string Suppliername
		{
			get
			{
				return this.suppliername;
			}
			set
			{
				if (this.suppliername != value)
				{
					this.suppliername = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SPEELNO", "MM_SUPPLIER", DbType.String, true, "", 0)]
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
		
		[ColumnMap("CUSTOMNO", "MM_SUPPLIER", DbType.String, true, "", 0)]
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
		
		[ColumnMap("FAXES", "MM_SUPPLIER", DbType.String, true, "", 0)]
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
		
		[ColumnMap("POSTCODE", "MM_SUPPLIER", DbType.String, true, "", 0)]
		public string Postcode
		{
			get
			{
				return this.postcode;
			}
			set
			{
				if (this.postcode != value)
				{
					this.postcode = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("LEGALPERSON", "MM_SUPPLIER", DbType.String, true, "", 0)]
		public string Legalperson
		{
			get
			{
				return this.legalperson;
			}
			set
			{
				if (this.legalperson != value)
				{
					this.legalperson = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The property and column names are kept exactly as the ColumnMap spells them.
		/// </summary>
		[ColumnMap("LEAGALPERSONIDENTITY", "MM_SUPPLIER", DbType.String, true, "", 0)]
		public string Leagalpersonidentity
		{
			get
			{
				return this.leagalpersonidentity;
			}
			set
			{
				if (this.leagalpersonidentity != value)
				{
					this.leagalpersonidentity = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("EMIAL", "MM_SUPPLIER", DbType.String, true, "", 0)]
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
		
		[ColumnMap("REMARK", "MM_SUPPLIER", DbType.String, true, "", 0)]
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
		
		[ColumnMap("OPERATORID", "MM_SUPPLIER", DbType.String, true, "", 0)]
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
		
		[ColumnMap("CREATEDATETIME", "MM_SUPPLIER", DbType.DateTime, true, "", 0)]
		public DateTime? Createdatetime
		{
			get
			{
				return this.createdatetime;
			}
			set
			{
				// Assigning null to a stored date, or a date to a null field, counts as a change;
				// null over null does not.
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
		
		[ColumnMap("ISDISABLE", "MM_SUPPLIER", DbType.Int32, true, "", 0)]
		public int? Isdisable
		{
			get
			{
				return this.isdisable;
			}
			set
			{
				// Moving from null to any number, including 0, marks the entity Modified when it
				// was UnChanged.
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
		
		[ColumnMap("DISABLETIME", "MM_SUPPLIER", DbType.DateTime, true, "", 0)]
		public DateTime? Disabletime
		{
			get
			{
				return this.disabletime;
			}
			set
			{
				// A second edit after the first finds EditState already Modified and leaves it
				// there.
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
