/*
 * Holds one CP_CONDITIONINFO row as an entity whose properties are tied to columns by ColumnMap
 * attributes, with CONDITIONID as the key given to TableMap. Each setter stores a new value only
 * when it differs from the stored one. It then moves EditState from UnChanged to Modified, unless
 * the base's _isInitalize flag is set, so the base can tell which entities have edits. Any state
 * other than UnChanged is left as it is.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;


namespace EntityData.His.ClinicalPathway
{
	/// <summary>
	/// CP_CONDITIONINFO的摘要说明。
	/// </summary>
	[Serializable]
	[TableMap("CP_CONDITIONINFO", new string[]{"CONDITIONID"})]
	public class CPConditioninfoData : EntityBase
	{
		protected string clinicalpathid= string.Empty;
		protected string conditionid= string.Empty;
		protected string conditionname= string.Empty;
		// Starts as null rather than empty, matching the true fourth ColumnMap argument that this
		// column alone in the class carries.
		protected string decription=null;
		protected string icdcode= string.Empty;
	
		public CPConditioninfoData()
		{}

		public override bool Validate()
		{
			return base.Validate();
		}

		public override string ToString()
		{
			return "CP_CONDITIONINFO";
		}

		#region 公共属性

		[ColumnMap("CLINICALPATHID", "CP_CONDITIONINFO", DbType.String, false, "临床路径编号", 30)]
		public string Clinicalpathid
		{
			set
			{
				// String != compares by value, so assigning an equal string leaves EditState as it
				// is; assigning null over the initial empty string counts as a change and marks
				// Modified.
				if (clinicalpathid != value)
				{
					clinicalpathid = value;

					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
				
			}
			get
			{
				return clinicalpathid;
			}
		}
		[ColumnMap("CONDITIONID", "CP_CONDITIONINFO", DbType.String, false, "疾病编号", 30)]
		public string Conditionid
		{
			set
			{
				if (conditionid != value)
				{
					conditionid = value;

					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
				
			}
			get
			{
				return conditionid;
			}
		}
		[ColumnMap("CONDITIONNAME", "CP_CONDITIONINFO", DbType.String, false, "疾病名称", 100)]
		public string Conditionname
		{
			set
			{
				if (conditionname != value)
				{
					conditionname = value;

					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
				
			}
			get
			{
				return conditionname;
			}
		}
		[ColumnMap("DECRIPTION", "CP_CONDITIONINFO", DbType.String, true, "描述", 50)]
		public string Decription
		{
			set
			{
				if (decription != value)
				{
					decription = value;

					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
				
			}
			get
			{
				return decription;
			}
		}
		[ColumnMap("ICDCODE", "CP_CONDITIONINFO", DbType.String, false, "ICD编码", 30)]
		public string Icdcode
		{
			set
			{
				if (icdcode != value)
				{
					icdcode = value;

					if (!_isInitalize && EditState == EntityState.UnChanged)
					{
						EditState = EntityState.Modified;
					}
				}
				
			}
			get
			{
				return icdcode;
			}
		}
		#endregion
	}
}
