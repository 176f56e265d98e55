/*
 * Represents a row of T_MEDICINE_MAINTENANCE, keyed by MEDICINEID, as an EntityBase subclass with
 * change tracking. Each setter compares the new value with the stored one and stores it only if it
 * differs. When _isInitalize is false and EditState is UnChanged, the setter also switches
 * EditState to Modified, so while _isInitalize is true, assignments fill the fields without
 * dirtying the entity. Validate returns the base result unchanged and ToString returns the table
 * name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.Medicare
{
	[TableMap("T_MEDICINE_MAINTENANCE", "MEDICINEID")]
	[Serializable]
	public class TMedicineMaintenanceData : EntityBase
	{
		protected string chargetypeid = null;
		/// <summary>
		/// Only the key field starts as an empty string; string != is ordinal value equality, so ""
		/// and null count as different values.
		/// </summary>
		protected string medicineid = string.Empty;
		protected string medicinetypeid = null;
		protected string tradename = null;
		protected string chargekind = null;
		protected string medicareclass = null;
		
		public TMedicineMaintenanceData()
		{
			
		}
		
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "T_MEDICINE_MAINTENANCE";
		}
		
		[ColumnMap("CHARGETYPEID", "T_MEDICINE_MAINTENANCE", DbType.String, true, "", 0)]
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
					// A state already set to something other than UnChanged is kept; only
					// UnChanged is promoted.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// As the TableMap key it passes false as the fourth ColumnMap argument, while CHARGETYPEID
		/// and MEDICINETYPEID pass true.
		/// </summary>
		[ColumnMap("MEDICINEID", "T_MEDICINE_MAINTENANCE", DbType.String, false, "", 0)]
		public string Medicineid
		{
			get
			{
				return this.medicineid;
			}
			set
			{
				if (this.medicineid != value)
				{
					this.medicineid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("MEDICINETYPEID", "T_MEDICINE_MAINTENANCE", DbType.String, true, "", 0)]
		public string Medicinetypeid
		{
			get
			{
				return this.medicinetypeid;
			}
			set
			{
				if (this.medicinetypeid != value)
				{
					this.medicinetypeid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Tradename, Chargekind and Medicareclass take part in change tracking but carry no
		/// ColumnMap attribute.
		/// </summary>
		public string Tradename
		{
			get
			{
				return this.tradename;
			}
			set
			{
				if (this.tradename != value)
				{
					this.tradename = value;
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
		
		public string Medicareclass
		{
			get
			{
				return this.medicareclass;
			}
			set
			{
				if (this.medicareclass != value)
				{
					this.medicareclass = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
