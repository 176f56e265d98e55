/*
 * Holds one CP_CONDITIONVARIATION record as an EntityBase-derived entity, with five protected
 * fields, each exposed through a property carrying a ColumnMap attribute. Every setter follows the
 * same pattern. It stores the value only when it differs, then raises the inherited EditState to
 * Modified, so callers can tell an edited record from an untouched one. Validate adds no checks of
 * its own, and ToString returns the table name rather than any field value.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;

namespace EntityData.His.ClinicalPathway
{
    /// <summary>
    /// 数据实体(疾病变异历史/实际执行数据)
    /// 时间：2010-3-21
    /// </summary>
	[TableMap("CP_CONDITIONVARIATION", new string[] {"CONDITIONVARIATION"})]
	[Serializable]
	public class CPConditionvariationData : EntityBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
		public CPConditionvariationData()
		{
		}

		#region Properties
        /// <summary>
        /// 变异类别
        /// </summary>
		protected string conditiontype = string.Empty;

        /// <summary>
        /// 疾病变异编号
        /// </summary>
		protected double conditionvariation = 0;

        /// <summary>
        /// 病人与临床路径编号
        /// </summary>
		protected double patientsclinicalid = 0;

        /// <summary>
        /// 病人编号
        /// </summary>
		protected string patientsid = null;

        /// <summary>
        /// 变异原因
        /// </summary>
		protected string variationreason = string.Empty;
		#endregion

        /// <summary>
        /// 验证数据
        /// </summary>
        /// <returns></returns>
		public override bool Validate()
		{
			return base.Validate();
		}

        /// <summary>
        /// 数据实体名称
        /// </summary>
        /// <returns></returns>
		public override string ToString()
		{
			// Returns the same name given in the TableMap attribute, so printing an entity shows
			// only this constant and not its data.
			return "CP_CONDITIONVARIATION";
		}

		#region Columns Mapping
		[ColumnMap("CONDITIONTYPE","CP_CONDITIONVARIATION",DbType.String,false,"变异类别",50)]
        /// <summary>
        /// 变异类别
        /// </summary>
		public string Conditiontype
		{
			get { return this.conditiontype; }
			set
			{
				// Reassigning an equal value does nothing, so setting "abc" over "abc" does not
				// mark the record changed.
				if (this.conditiontype != value)
				{
					this.conditiontype = value;
					// The state changes only while _isInitalize is false and the state is still
					// UnChanged. Assignments made during initialization leave the state alone, and
					// a record already in another state, such as Modified, keeps it.
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}

		[ColumnMap("CONDITIONVARIATION","CP_CONDITIONVARIATION",DbType.Double,false,"疾病变异编号",8)]
        /// <summary>
        /// 疾病变异编号
        /// </summary>
		public double Conditionvariation
		{
			get { return this.conditionvariation; }
			set
			{
				// The != test on double is exact: assigning NaN always counts as a change, since
				// NaN never equals itself.
				if (this.conditionvariation != value)
				{
					this.conditionvariation = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}

		[ColumnMap("PATIENTSCLINICALID","CP_CONDITIONVARIATION",DbType.Double,false,"病人与临床路径编号",8)]
        /// <summary>
        /// 病人与临床路径编号
        /// </summary>
		public double Patientsclinicalid
		{
			get { return this.patientsclinicalid; }
			set
			{
				if (this.patientsclinicalid != value)
				{
					this.patientsclinicalid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}

		// PATIENTSID is the only column given true in this argument, and its field is the only
		// string that starts as null instead of string.Empty.
		[ColumnMap("PATIENTSID","CP_CONDITIONVARIATION",DbType.String,true,"病人编号",30)]
        /// <summary>
        /// 病人编号
        /// </summary>
		public string Patientsid
		{
			get { return this.patientsid; }
			set
			{
				if (this.patientsid != value)
				{
					this.patientsid = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}

		[ColumnMap("VARIATIONREASON","CP_CONDITIONVARIATION",DbType.String,false,"变异原因",100)]
        /// <summary>
        /// 变异原因
        /// </summary>
		public string Variationreason
		{
			get { return this.variationreason; }
			set
			{
				if (this.variationreason != value)
				{
					this.variationreason = value;
					if (!this._isInitalize && this.EditState == EntityState.UnChanged)
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
		}

		#endregion//Columns Mapping

	}
}
