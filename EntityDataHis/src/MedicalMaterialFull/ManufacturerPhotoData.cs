/*
 * Maps one T_MANUFACTURERPHOTO row, keyed by MANUPHOTONO, onto a serializable entity whose
 * properties carry ColumnMap bindings, including a binary column for the image bytes. Setters
 * store only differing values and promote EditState from UnChanged to Modified outside
 * initialisation, so the entity marks itself edited only when a property is reassigned.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.MedicalMaterialFull
{
	[TableMap("T_MANUFACTURERPHOTO", "MANUPHOTONO")]
	[Serializable]
	public class ManufacturerPhotoData : EntityBase
	{
		/// <summary>
		/// The key defaults to string.Empty; the other fields default to null.
		/// </summary>
		protected string manuphotono = string.Empty;
		protected string photoname = null;
		protected string photopath = null;
		protected int? phototype = null;
		/// <summary>
		/// Holds the image as a raw byte array that the Photo property returns and accepts as the
		/// same reference.
		/// </summary>
		protected byte[] photo = null;
		protected string manufacturerno = null;
		
		public ManufacturerPhotoData()
		{
			
		}
		
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "T_MANUFACTURERPHOTO";
		}
		
		[ColumnMap("MANUPHOTONO", "T_MANUFACTURERPHOTO", DbType.String, false, "", 0)]
		public string Manuphotono
		{
			get
			{
				return this.manuphotono;
			}
			set
			{
				if (this.manuphotono != value)
				{
					this.manuphotono = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PHOTONAME", "T_MANUFACTURERPHOTO", DbType.String, true, "", 0)]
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
		
		[ColumnMap("PHOTOPATH", "T_MANUFACTURERPHOTO", DbType.String, true, "", 0)]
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
		
		[ColumnMap("PHOTOTYPE", "T_MANUFACTURERPHOTO", DbType.Int32, true, "", 0)]
		public int? Phototype
		{
			get
			{
				return this.phototype;
			}
			set
			{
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
		
		/// <summary>
		/// Bound as DbType.Binary, unlike the string and Int32 columns around it.
		/// </summary>
		[ColumnMap("PHOTO", "T_MANUFACTURERPHOTO", DbType.Binary, true, "", 0)]
		public byte[] Photo
		{
			get
			{
				return this.photo;
			}
			set
			{
				// Arrays compare by reference here, so a new array with identical bytes marks the
				// entity Modified, while changing bytes inside the held array goes unnoticed
				// because the setter never runs.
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
		
		[ColumnMap("MANUFACTURERNO", "T_MANUFACTURERPHOTO", DbType.String, true, "", 0)]
		public string Manufacturerno
		{
			get
			{
				return this.manufacturerno;
			}
			set
			{
				// Manufacturerno is an ordinary nullable column, not part of the key in TableMap.
				if (this.manufacturerno != value)
				{
					this.manufacturerno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
