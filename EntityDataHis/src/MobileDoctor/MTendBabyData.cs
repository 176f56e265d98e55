/*
 * Holds one row of the M_TEND_BABY table as an EntityBase-derived object keyed by TENDID, with
 * every other column stored as a string. Each setter stores only a differing value. Unless
 * _isInitalize is set, it also promotes EditState from UnChanged to Modified, so the base class
 * can tell edited rows from freshly loaded ones.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.MobileDoctor
{
	[TableMap("M_TEND_BABY", "TENDID")]
	[Serializable]
	public class MTendBabyData : EntityBase
	{
		/// <summary>
		/// Only the key starts as string.Empty; the remaining fields start as null until a value is
		/// assigned or loaded.
		/// </summary>
		protected string tendid = string.Empty;
		protected string tenddetailid = null;
		protected string tendtype = null;
		protected string crying = null;
		protected string skin = null;
		protected string head = null;
		protected string umbilical = null;
		protected string feedingviews = null;
		
		public MTendBabyData()
		{
			
		}
		
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the mapped table name, the same text as in TableMap, whatever the field values
		/// are.
		/// </summary>
		public override string ToString()
		{
			return "M_TEND_BABY";
		}
		
		/// <summary>
		/// TENDID is the key named in TableMap and the only column here mapped with false as the
		/// fourth argument.
		/// </summary>
		[ColumnMap("TENDID", "M_TEND_BABY", DbType.String, false, "", 0)]
		public string Tendid
		{
			get
			{
				return this.tendid;
			}
			set
			{
				// Example: on a loaded, UnChanged entity, setting Tendid from "A" to "B" marks it
				// Modified. A later change to "C" stores the value but leaves EditState at
				// Modified.
				if (this.tendid != value)
				{
					this.tendid = value;
					// The field is written before this test, so a change made during the
					// _isInitalize phase is kept even though the state is not touched.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TENDDETAILID", "M_TEND_BABY", DbType.String, true, "", 0)]
		public string Tenddetailid
		{
			get
			{
				return this.tenddetailid;
			}
			set
			{
				if (this.tenddetailid != value)
				{
					this.tenddetailid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TENDTYPE", "M_TEND_BABY", DbType.String, true, "", 0)]
		public string Tendtype
		{
			get
			{
				return this.tendtype;
			}
			set
			{
				if (this.tendtype != value)
				{
					this.tendtype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CRYING", "M_TEND_BABY", DbType.String, true, "", 0)]
		public string Crying
		{
			get
			{
				return this.crying;
			}
			set
			{
				if (this.crying != value)
				{
					this.crying = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SKIN", "M_TEND_BABY", DbType.String, true, "", 0)]
		public string Skin
		{
			get
			{
				return this.skin;
			}
			set
			{
				if (this.skin != value)
				{
					this.skin = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("HEAD", "M_TEND_BABY", DbType.String, true, "", 0)]
		public string Head
		{
			get
			{
				return this.head;
			}
			set
			{
				if (this.head != value)
				{
					this.head = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("UMBILICAL", "M_TEND_BABY", DbType.String, true, "", 0)]
		public string Umbilical
		{
			get
			{
				return this.umbilical;
			}
			set
			{
				if (this.umbilical != value)
				{
					this.umbilical = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("FEEDINGVIEWS", "M_TEND_BABY", DbType.String, true, "", 0)]
		public string Feedingviews
		{
			get
			{
				return this.feedingviews;
			}
			set
			{
				// Comparison is ordinal and case-sensitive, so replacing "x" with "X" counts as a
				// change while re-assigning "x" does not.
				if (this.feedingviews != value)
				{
					this.feedingviews = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
