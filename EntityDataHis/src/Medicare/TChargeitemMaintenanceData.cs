/*
 * Maps one row of T_CHARGEITEM_MAINTENANCE, keyed by CHARGEITEMID, onto an EntityBase subclass
 * whose properties track edits. Every setter follows the same path: it does nothing when the value
 * is unchanged, otherwise stores it. Unless the entity is still being initialised, the setter then
 * moves EditState from UnChanged to Modified, leaving any other state as it is. Validate and
 * ToString add nothing beyond the base check and the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Medicare
{
	[TableMap("T_CHARGEITEM_MAINTENANCE", "CHARGEITEMID")]
	[Serializable]
	public class TChargeitemMaintenanceData : EntityBase
	{
		/// <summary>
		/// The key starts as an empty string while the other fields start as null, so assigning
		/// null to the key counts as a change and can mark the entity Modified.
		/// </summary>
		protected string chargeitemid = string.Empty;
		protected string chargeitemtypeid = null;
		protected string chargetypeid = null;
		protected string chargeitem = null;
		protected string chargekind = null;
		protected string checktype = null;
		
		public TChargeitemMaintenanceData()
		{
			
		}
		
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "T_CHARGEITEM_MAINTENANCE";
		}
		
		/// <summary>
		/// The fourth ColumnMap argument is false only on this key column and true on the other two
		/// mapped columns.
		/// </summary>
		[ColumnMap("CHARGEITEMID", "T_CHARGEITEM_MAINTENANCE", DbType.String, false, "", 0)]
		public string Chargeitemid
		{
			get
			{
				return this.chargeitemid;
			}
			set
			{
				if (this.chargeitemid != value)
				{
					this.chargeitemid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHARGEITEMTYPEID", "T_CHARGEITEM_MAINTENANCE", DbType.String, true, "", 0)]
		public string Chargeitemtypeid
		{
			get
			{
				return this.chargeitemtypeid;
			}
			set
			{
				if (this.chargeitemtypeid != value)
				{
					this.chargeitemtypeid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CHARGETYPEID", "T_CHARGEITEM_MAINTENANCE", DbType.String, true, "", 0)]
		public string Chargetypeid
		{
			get
			{
				return this.chargetypeid;
			}
			set
			{
				if (this.chargetypeid != value)
				{
					this.chargetypeid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Chargeitem, Chargekind and Checktype carry no ColumnMap attribute, unlike the three
		/// properties above, but still take part in change tracking.
		/// </summary>
		public string Chargeitem
		{
			get
			{
				return this.chargeitem;
			}
			set
			{
				if (this.chargeitem != value)
				{
					this.chargeitem = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Chargekind
		{
			get
			{
				return this.chargekind;
			}
			set
			{
				if (this.chargekind != value)
				{
					this.chargekind = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		public string Checktype
		{
			get
			{
				return this.checktype;
			}
			set
			{
				if (this.checktype != value)
				{
					this.checktype = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
