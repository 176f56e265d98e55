/*
 * Holds one row of the C_MEDORD_CHECKITEM table as an EntityBase-derived object keyed by ITEMID.
 * Its five properties share one setter rule: equal values are ignored, and a differing value is
 * stored. Outside the _isInitalize phase, storing a differing value also turns an UnChanged
 * EditState into Modified.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.MobileDoctor
{
	[TableMap("C_MEDORD_CHECKITEM", "ITEMID")]
	[Serializable]
	public class CheckItemsData : EntityBase
	{
		protected string checkitme = null;
		protected string checkofficeid = null;
		protected DateTime? operatortime = null;
		protected string operatorid = null;
		/// <summary>
		/// Only the key field starts as an empty string. It backs ITEMID, the one ColumnMap here
		/// whose fourth argument is false.
		/// </summary>
		protected string itemid = string.Empty;
		
		public CheckItemsData()
		{
			
		}
		
		/// <summary>
		/// Adds no checks; an instance with Itemid still "" passes exactly when EntityBase.Validate
		/// does.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "C_MEDORD_CHECKITEM";
		}
		
		[ColumnMap("CHECKITME", "C_MEDORD_CHECKITEM", DbType.String, true, "", 0)]
		public string Checkitme
		{
			get
			{
				return this.checkitme;
			}
			set
			{
				// Null over null, or text over equal text, returns before either the store or the
				// EditState check.
				if (this.checkitme != value)
				{
					this.checkitme = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHECKOFFICEID", "C_MEDORD_CHECKITEM", DbType.String, true, "", 0)]
		public string Checkofficeid
		{
			get
			{
				return this.checkofficeid;
			}
			set
			{
				if (this.checkofficeid != value)
				{
					this.checkofficeid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORTIME", "C_MEDORD_CHECKITEM", DbType.DateTime, true, "", 0)]
		public DateTime? Operatortime
		{
			get
			{
				return this.operatortime;
			}
			set
			{
				// Moving from null to any DateTime is a change; re-assigning the same instant is
				// not.
				if (this.operatortime != value)
				{
					this.operatortime = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORID", "C_MEDORD_CHECKITEM", DbType.String, true, "", 0)]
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
		
		[ColumnMap("ITEMID", "C_MEDORD_CHECKITEM", DbType.String, false, "", 0)]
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
	}
}
