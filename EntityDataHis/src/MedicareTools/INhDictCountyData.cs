/*
 * Maps one row of the I_NH_DICT_COUNTY table onto an EntityBase-derived object keyed by COUNTYID.
 * Each property keeps its value in a protected field. Its setter ignores a value equal to the
 * current one; a differing value is stored and, outside the base class's _isInitalize phase, turns
 * an UnChanged EditState into Modified. Validate and ToString add nothing beyond the base check
 * and the table name.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.MedicareTools
{
	/// <summary>
	/// The second argument names the key column, and COUNTYID is the only ColumnMap below whose
	/// fourth argument is false.
	/// </summary>
	[TableMap("I_NH_DICT_COUNTY", "COUNTYID")]
	[Serializable]
	public class INhDictCountyData : EntityBase
	{
		/// <summary>
		/// Starts as an empty string while the other reference fields start as null, so a fresh
		/// instance reads CountyID as "" and assigning null to it counts as a change.
		/// </summary>
		protected string countyID = string.Empty;
		protected int? serialNo = null;
		protected string countyName = null;
		protected string name_Pyjm = null;
		protected decimal? discountRate = null;
		protected int? is_Enable = null;
		protected string operatorID = null;
		protected string operatorName = null;
		protected DateTime? createDate = null;
		protected DateTime? operateDate = null;
		
		public INhDictCountyData()
		{
			
		}
		
		/// <summary>
		/// Adds no checks of its own; the result is exactly what EntityBase.Validate returns.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		/// <summary>
		/// Returns the table name from TableMap rather than any field values, so every instance
		/// prints the same text.
		/// </summary>
		public override string ToString()
		{
			return "I_NH_DICT_COUNTY";
		}
		
		[ColumnMap("COUNTYID", "I_NH_DICT_COUNTY", DbType.String, false, "", 0)]
		public string CountyID
		{
			get
			{
				return this.countyID;
			}
			set
			{
				// String != compares contents, so assigning text equal to the current value skips
				// both the store and the state update.
				if (this.countyID != value)
				{
					this.countyID = value;
					// Values assigned while _isInitalize is true are stored without flagging the
					// entity. Only UnChanged is promoted, so any other EditState already set stays
					// as it is.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("SERIALNO", "I_NH_DICT_COUNTY", DbType.Int32, true, "", 0)]
		public int? SerialNo
		{
			get
			{
				return this.serialNo;
			}
			set
			{
				if (this.serialNo != value)
				{
					this.serialNo = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("COUNTYNAME", "I_NH_DICT_COUNTY", DbType.String, true, "", 0)]
		public string CountyName
		{
			get
			{
				return this.countyName;
			}
			set
			{
				if (this.countyName != value)
				{
					this.countyName = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("NAME_PYJM", "I_NH_DICT_COUNTY", DbType.String, true, "", 0)]
		public string Name_Pyjm
		{
			get
			{
				return this.name_Pyjm;
			}
			set
			{
				if (this.name_Pyjm != value)
				{
					this.name_Pyjm = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("DISCOUNTRATE", "I_NH_DICT_COUNTY", DbType.Decimal, true, "", 0)]
		public decimal? DiscountRate
		{
			get
			{
				return this.discountRate;
			}
			set
			{
				// Nullable decimals compare by value. With 0.9 stored, assigning 0.90 is treated
				// as equal, so the field keeps 0.9 and EditState is untouched.
				if (this.discountRate != value)
				{
					this.discountRate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("IS_ENABLE", "I_NH_DICT_COUNTY", DbType.Int32, true, "", 0)]
		public int? Is_Enable
		{
			get
			{
				return this.is_Enable;
			}
			set
			{
				if (this.is_Enable != value)
				{
					this.is_Enable = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATORID", "I_NH_DICT_COUNTY", DbType.String, true, "", 0)]
		public string OperatorID
		{
			get
			{
				return this.operatorID;
			}
			set
			{
				if (this.operatorID != value)
				{
					this.operatorID = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		/// <summary>
		/// Unlike the other properties this one carries no ColumnMap attribute, yet its setter
		/// still promotes EditState like the mapped ones.
		/// </summary>
		public string OperatorName
		{
			get
			{
				return this.operatorName;
			}
			set
			{
				if (this.operatorName != value)
				{
					this.operatorName = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("CREATEDATE", "I_NH_DICT_COUNTY", DbType.DateTime, true, "", 0)]
		public DateTime? CreateDate
		{
			get
			{
				return this.createDate;
			}
			set
			{
				// DateTime? equality compares ticks only, so two values that differ just in Kind
				// count as equal. Null against a date is a change; null against null is not.
				if (this.createDate != value)
				{
					this.createDate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("OPERATEDATE", "I_NH_DICT_COUNTY", DbType.DateTime, true, "", 0)]
		public DateTime? OperateDate
		{
			get
			{
				return this.operateDate;
			}
			set
			{
				if (this.operateDate != value)
				{
					this.operateDate = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
