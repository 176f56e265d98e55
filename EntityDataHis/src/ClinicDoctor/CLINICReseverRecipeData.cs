/*
 * Holds one CLINIC_RESEVER_RECIPE row whose TableMap names a two-column key, CLINICRECIPEID plus
 * RESERVEID, so a row is identified only by the pair. Both key fields start as string.Empty, and
 * their setters follow the shared change-tracking pattern.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;

namespace EntityData.His.ClinicDoctor
{
    /// <summary>
    /// Row of CLINIC_RESEVER_RECIPE, keyed by CLINICRECIPEID, RESERVEID.
    /// </summary>
    [TableMap("CLINIC_RESEVER_RECIPE", "CLINICRECIPEID", "RESERVEID")] // 表名，主键名之间使用逗号分隔
	[Serializable] // 设置可序列化
	public class CLINICReseverRecipeData : EntityBase
	{
		/// <summary>
		/// Each key part is set independently. Changing only one of them still promotes an
		/// UnChanged entity to Modified through its own setter.
		/// </summary>
		protected string clinicrecipeid = string.Empty;
		protected string reserveid = string.Empty;
		
		public CLINICReseverRecipeData()
		{
			
		}
		
		/// <summary>
		/// Returns the base result; nothing checks that both key parts are filled.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			return result;
		}
		
		public override string ToString()
		{
			return "CLINIC_RESEVER_RECIPE";
		}
		
		[ColumnMap("CLINICRECIPEID", "CLINIC_RESEVER_RECIPE", DbType.String, false, "", 20)]
		public string Clinicrecipeid
		{
			get
			{
				return this.clinicrecipeid;
			}
			set
			{
				if (this.clinicrecipeid != value)
				{
					this.clinicrecipeid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
		
		[ColumnMap("RESERVEID", "CLINIC_RESEVER_RECIPE", DbType.String, false, "", 0)]
		public string Reserveid
		{
			get
			{
				return this.reserveid;
			}
			set
			{
				if (this.reserveid != value)
				{
					this.reserveid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}
	}
}
