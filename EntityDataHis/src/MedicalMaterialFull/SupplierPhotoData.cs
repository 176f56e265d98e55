/*
 * Maps one T_SUPPLIERPHOTO row onto a serializable entity keyed by SUPPLIERPHOTONO, holding the
 * image bytes alongside their name, path, type and supplier reference. Each setter skips equal
 * values and otherwise stores the new one, promoting EditState from UnChanged to Modified whenever
 * _isInitalize is false.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.MedicalMaterialFull
{
	[TableMap("T_SUPPLIERPHOTO", "SUPPLIERPHOTONO")]
	[Serializable]
	public class SupplierPhotoData : EntityBase
	{
		/// <summary>
		/// The fields are declared in a different order from the manufacturer photo entity, with
		/// the key third; ColumnMap, not position, ties each one to its column.
		/// </summary>
		protected string supplierno = null;
		protected byte[] photo = null;
		/// <summary>
		/// Only this key field starts as string.Empty; the rest start null.
		/// </summary>
		protected string supplierphotono = string.Empty;
		protected string photoname = null;
		protected string photopath = null;
		protected int? phototype = null;
		
		public SupplierPhotoData()
		{
			
		}
		
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "T_SUPPLIERPHOTO";
		}
		
		[ColumnMap("SUPPLIERNO", "T_SUPPLIERPHOTO", DbType.String, true, "", 0)]
		public string Supplierno
		{
			get
			{
				return this.supplierno;
			}
			set
			{
				if (this.supplierno != value)
				{
					this.supplierno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PHOTO", "T_SUPPLIERPHOTO", DbType.Binary, true, "", 0)]
		public byte[] Photo
		{
			get
			{
				return this.photo;
			}
			set
			{
				// Reassigning the same array reference does nothing, but any other array, even
				// with equal contents, counts as a change.
				if (this.photo != value)
				{
					this.photo = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// The false fourth argument appears only on this key column.
		/// </summary>
		[ColumnMap("SUPPLIERPHOTONO", "T_SUPPLIERPHOTO", DbType.String, false, "", 0)]
		public string Supplierphotono
		{
			get
			{
				return this.supplierphotono;
			}
			set
			{
				if (this.supplierphotono != value)
				{
					this.supplierphotono = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PHOTONAME", "T_SUPPLIERPHOTO", DbType.String, true, "", 0)]
		public string Photoname
		{
			get
			{
				return this.photoname;
			}
			set
			{
				if (this.photoname != value)
				{
					this.photoname = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PHOTOPATH", "T_SUPPLIERPHOTO", DbType.String, true, "", 0)]
		public string Photopath
		{
			get
			{
				return this.photopath;
			}
			set
			{
				if (this.photopath != value)
				{
					this.photopath = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PHOTOTYPE", "T_SUPPLIERPHOTO", DbType.Int32, true, "", 0)]
		public int? Phototype
		{
			get
			{
				return this.phototype;
			}
			set
			{
				// A null Phototype compared with any number counts as different, so the first
				// assignment of a type marks the entity Modified.
				if (this.phototype != value)
				{
					this.phototype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
