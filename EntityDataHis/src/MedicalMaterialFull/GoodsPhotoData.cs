/*
 * Holds one row of T_GOODSPHOTO as an entity object: the TableMap attribute names the table and
 * its key column GOODSPHOTONO, and each property's ColumnMap names its column and DbType. Every
 * setter follows one pattern. It stores a new value only when that value differs from the current
 * one. Then, unless _isInitalize is set, it moves EditState from UnChanged to Modified and leaves
 * any other state as it is.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.MedicalMaterialFull
{
	[TableMap("T_GOODSPHOTO", "GOODSPHOTONO")]
	[Serializable]
	public class GoodsPhotoData : EntityBase
	{
		/// <summary>
		/// The key starts as an empty string, not null, so assigning null to a fresh instance
		/// counts as a change, because "" != null is true.
		/// </summary>
		protected string goodsphotono = string.Empty;
		protected string photoname = null;
		protected string photopath = null;
		protected int? phototype = null;
		/// <summary>
		/// The setter compares image bytes by reference. Assigning a new array with identical
		/// contents marks the entity Modified, while changing bytes inside the array already held
		/// does not.
		/// </summary>
		protected byte[] photo = null;
		protected string goodsid = null;
		
		public GoodsPhotoData()
		{
			
		}
		
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name, not any column value, so every instance prints the same text.
		/// </summary>
		public override string ToString()
		{
			return "T_GOODSPHOTO";
		}
		
		[ColumnMap("GOODSPHOTONO", "T_GOODSPHOTO", DbType.String, false, "", 0)]
		public string Goodsphotono
		{
			get
			{
				return this.goodsphotono;
			}
			set
			{
				if (this.goodsphotono != value)
				{
					this.goodsphotono = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PHOTONAME", "T_GOODSPHOTO", DbType.String, true, "", 0)]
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
		
		[ColumnMap("PHOTOPATH", "T_GOODSPHOTO", DbType.String, true, "", 0)]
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
		
		[ColumnMap("PHOTOTYPE", "T_GOODSPHOTO", DbType.Int32, true, "", 0)]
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
		
		[ColumnMap("PHOTO", "T_GOODSPHOTO", DbType.Binary, true, "", 0)]
		public byte[] Photo
		{
			get
			{
				return this.photo;
			}
			set
			{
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
		
		[ColumnMap("GOODSID", "T_GOODSPHOTO", DbType.String, true, "", 0)]
		public string Goodsid
		{
			get
			{
				return this.goodsid;
			}
			set
			{
				if (this.goodsid != value)
				{
					this.goodsid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
