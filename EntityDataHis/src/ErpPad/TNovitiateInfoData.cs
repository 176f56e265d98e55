/*
 * Holds one row of T_NOVITIATE_INFO as an EntityBase entity. TableMap declares the table and its
 * two-part key, and a ColumnMap on each property declares its column. Every setter follows one
 * rule: it stores a value only when it differs from the current one. It then moves EditState from
 * UnChanged to Modified unless _isInitalize is set, so EditState records whether any field changed
 * after loading.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.ErpPad
{
    /// <summary>
    /// Row of T_NOVITIATE_INFO, keyed by NOVID, NOVTEACHERID.
    /// </summary>
    [TableMap("T_NOVITIATE_INFO", "NOVID", "NOVTEACHERID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class TNovitiateInfoData : EntityBase
	{
		/// <summary>
		/// Both key fields start as empty strings rather than null, while the optional text fields
		/// start as null, so readers of Novwork or Operatorid must allow for null.
		/// </summary>
		protected string novid = string.Empty;
		protected string novteacherid = string.Empty;
		protected string novwork = null;
		protected string operatorid = null;
		/// <summary>
		/// A DateTime cannot be null, so DateTime.MinValue stands for a time not yet assigned.
		/// </summary>
		protected DateTime operatortime = DateTime.MinValue;
		
		public TNovitiateInfoData()
		{
			
		}
		
		public override bool Validate()
		{
			// Adds no checks of its own; the result is whatever EntityBase.Validate returns.
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			// Returns the table name, not any field value, so printing an instance shows only
			// which table it maps.
			return "T_NOVITIATE_INFO";
		}
		
		[ColumnMap("NOVID", "T_NOVITIATE_INFO", DbType.String, false, "", 0)]
		public string Novid
		{
			get
			{
				return this.novid;
			}
			set
			{
				// Strings compare by value here, so assigning an equal string leaves EditState
				// untouched. Only UnChanged moves to Modified, so an entity already in another
				// state keeps that state.
				if (this.novid != value)
				{
					this.novid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("NOVTEACHERID", "T_NOVITIATE_INFO", DbType.String, false, "", 0)]
		public string Novteacherid
		{
			get
			{
				return this.novteacherid;
			}
			set
			{
				if (this.novteacherid != value)
				{
					this.novteacherid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("NOVWORK", "T_NOVITIATE_INFO", DbType.String, true, "", 0)]
		public string Novwork
		{
			get
			{
				return this.novwork;
			}
			set
			{
				if (this.novwork != value)
				{
					this.novwork = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORID", "T_NOVITIATE_INFO", DbType.String, true, "", 0)]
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
		
		[ColumnMap("OPERATORTIME", "T_NOVITIATE_INFO", DbType.DateTime, false, "", 10)]
		public DateTime Operatortime
		{
			get
			{
				return this.operatortime;
			}
			set
			{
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
	}
}
