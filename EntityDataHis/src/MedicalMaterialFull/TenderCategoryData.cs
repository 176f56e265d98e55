/*
 * Holds one T_TENDERCATEGORY row, a key and a single text value, as a serializable entity; both
 * setters store only changed values and promote EditState from UnChanged to Modified outside
 * initialisation.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.MedicalMaterialFull
{
	[TableMap("T_TENDERCATEGORY", "TENDERCATEGORYNO")]
	[Serializable]
	public class TenderCategoryData : EntityBase
	{
		/// <summary>
		/// The key starts as string.Empty; the other column starts null.
		/// </summary>
		protected string tendercategoryno = string.Empty;
		protected string tendercategory = null;
		
		public TenderCategoryData()
		{
			
		}
		
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "T_TENDERCATEGORY";
		}
		
		[ColumnMap("TENDERCATEGORYNO", "T_TENDERCATEGORY", DbType.String, false, "", 0)]
		public string Tendercategoryno
		{
			get
			{
				return this.tendercategoryno;
			}
			set
			{
				if (this.tendercategoryno != value)
				{
					this.tendercategoryno = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("TENDERCATEGORY", "T_TENDERCATEGORY", DbType.String, true, "", 0)]
		public string Tendercategory
		{
			get
			{
				return this.tendercategory;
			}
			set
			{
				// Reassigning the same text leaves EditState unchanged.
				if (this.tendercategory != value)
				{
					this.tendercategory = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
