/*
 * Holds one row of the H_APPITEM_INFO table as a change-tracked entity. Its identity spans four
 * columns, CURRENTINHOSMARK, DETAILACCOUNTID, INHOSID and ITEMID, as listed in TableMap. Each
 * property maps to one column through ColumnMap. Each setter stores a value only when it differs
 * from the current one, then moves EditState from UnChanged to Modified unless _isInitalize is
 * true. The four key columns start at 0 or string.Empty, and the rest start at null.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// The four names after the table match the four properties whose ColumnMap passes false.
	/// </summary>
	[TableMap("H_APPITEM_INFO", "CURRENTINHOSMARK", "DETAILACCOUNTID", "INHOSID", "ITEMID")]
	[Serializable]
	public class HAppitemInfoData : EntityBase
	{
		/// <summary>
		/// A plain int, not int?, so it can never be empty. On a new instance, assigning 0 matches
		/// the initializer and leaves EditState unchanged.
		/// </summary>
		protected int currentinhosmark = 0;
		protected string detailaccountid = string.Empty;
		protected string inhosid = string.Empty;
		protected string itemid = string.Empty;
		protected DateTime? operatedate = null;
		protected string operatorid = null;
		protected string pre1 = null;
		protected string pre2 = null;
		/// <summary>
		/// Toppercent and Topprice are decimal?, and no range or relation between them is enforced
		/// in this class.
		/// </summary>
		protected decimal? toppercent = null;
		protected decimal? topprice = null;
		
		public HAppitemInfoData()
		{
			
		}
		
		/// <summary>
		/// Adds no checks; the result is exactly what base.Validate() returns.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "H_APPITEM_INFO";
		}
		
		[ColumnMap("CURRENTINHOSMARK", "H_APPITEM_INFO", DbType.Int32, false, "", 0)]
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
		
		[ColumnMap("DETAILACCOUNTID", "H_APPITEM_INFO", DbType.String, false, "", 0)]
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
		
		[ColumnMap("INHOSID", "H_APPITEM_INFO", DbType.String, false, "", 0)]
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
		/// Part of the four-column key, yet freely settable. Changing it on an UnChanged entity
		/// only marks the entity Modified.
		/// </summary>
		[ColumnMap("ITEMID", "H_APPITEM_INFO", DbType.String, false, "", 0)]
		public string Itemid
		{
			get
			{
				return this.itemid;
			}
			set
			{
				if (this.itemid != value)
				{
					this.itemid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// No setter here fills in Operatedate or Operatorid when other columns change; each holds
		/// whatever was last assigned.
		/// </summary>
		[ColumnMap("OPERATEDATE", "H_APPITEM_INFO", DbType.DateTime, true, "", 0)]
		public DateTime? Operatedate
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
		
		[ColumnMap("OPERATORID", "H_APPITEM_INFO", DbType.String, true, "", 0)]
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
		
		[ColumnMap("PRE1", "H_APPITEM_INFO", DbType.String, true, "", 0)]
		public string Pre1
		{
			get
			{
				return this.pre1;
			}
			set
			{
				if (this.pre1 != value)
				{
					this.pre1 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("PRE2", "H_APPITEM_INFO", DbType.String, true, "", 0)]
		public string Pre2
		{
			get
			{
				return this.pre2;
			}
			set
			{
				if (this.pre2 != value)
				{
					this.pre2 = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TOPPERCENT", "H_APPITEM_INFO", DbType.Decimal, true, "", 0)]
		public decimal? Toppercent
		{
			get
			{
				return this.toppercent;
			}
			set
			{
				// Decimal equality ignores scale: 0.5m and 0.50m compare equal. Replacing one with
				// the other is therefore a no-op and does not mark the entity Modified.
				if (this.toppercent != value)
				{
					this.toppercent = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TOPPRICE", "H_APPITEM_INFO", DbType.Decimal, true, "", 0)]
		public decimal? Topprice
		{
			get
			{
				return this.topprice;
			}
			set
			{
				if (this.topprice != value)
				{
					this.topprice = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
