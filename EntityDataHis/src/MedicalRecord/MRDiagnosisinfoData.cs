/*
 * Maps one row of MR_DIAGNOSISINFO to an object whose key is BASEINFOID plus ID, as the TableMap
 * attribute declares. Each property setter stores a new value only when it differs from the
 * current one. After a real change, the setter flags the entity as Modified if it was UnChanged
 * and is not being initialized, so EntityBase can tell which rows need writing back. Validation
 * and the table name come from the base class and from ToString.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;

namespace EntityData.His.MedicalRecord
{
    /// <summary>
    ///MRDiagnosisinfoData。
    ///MRDiagnosisinfoData
    /// </summary>
    [Serializable()]
	[TableMap("MR_DIAGNOSISINFO", new string[2]{"BASEINFOID", "ID"})]
    public class MRDiagnosisinfoData : EntityBase
	{
		#region Constructors
		public MRDiagnosisinfoData()
		{
        }
		/// <summary>
		/// 校验数据集
		/// </summary>
		/// <returns>如果实体属性都合法返回true，否则返回false</returns>
        public override bool Validate()
        {
            // Adds no checks of its own; the result is whatever EntityBase.Validate reports.
            bool result = base.Validate();

            return result;
        }

        /// <summary>
        /// 获取当前对象的数据库表名
        /// </summary>
        public override string ToString()
        {
            // Returns the same name given to TableMap, so both must be changed together if the
            // table is renamed.
            return "MR_DIAGNOSISINFO";
        }
        #endregion

        #region Common Property
        protected string baseinfoid = string.Empty;
		[ColumnMap("BASEINFOID", "MR_DIAGNOSISINFO", DbType.String, false, "", 50)]
		public  string Baseinfoid
		{
			get { return this.baseinfoid; }
			set 
			{
				// Comparing first means that assigning the same value leaves EditState untouched.
				if(this.baseinfoid != value)
				{
					this.baseinfoid = value;
					// Only an UnChanged entity moves to Modified, so any other state is kept as it
					// is. Values set while _isInitalize is true do not count as edits.
					if((!_isInitalize && this.EditState == EntityState.UnChanged))
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
        }
		// Defaults to 0, so a new object has no distinct ID until one is assigned.
		protected int id = 0;
		[ColumnMap("ID", "MR_DIAGNOSISINFO", DbType.Int32, false, "", 4)]
		public  int  Id
		{
			get { return this.id; }
			set 
			{
				if(this.id != value)
				{
					this.id = value;
					if((!_isInitalize && this.EditState == EntityState.UnChanged))
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
        }
		protected string diagnosistype = string.Empty;
		[ColumnMap("DIAGNOSISTYPE", "MR_DIAGNOSISINFO", DbType.String, false, "", 20)]
		public  string Diagnosistype
		{
			get { return this.diagnosistype; }
			set 
			{
				if(this.diagnosistype != value)
				{
					this.diagnosistype = value;
					if((!_isInitalize && this.EditState == EntityState.UnChanged))
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
        }
		protected string icdcode = string.Empty;
		[ColumnMap("ICDCODE", "MR_DIAGNOSISINFO", DbType.String, false, "", 30)]
		public  string Icdcode
		{
			get { return this.icdcode; }
			set 
			{
				if(this.icdcode != value)
				{
					this.icdcode = value;
					if((!_isInitalize && this.EditState == EntityState.UnChanged))
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
        }
		protected string maindiagnosis = string.Empty;
		[ColumnMap("MAINDIAGNOSIS", "MR_DIAGNOSISINFO", DbType.String, false, "", 30)]
		public  string Maindiagnosis
		{
			get { return this.maindiagnosis; }
			set 
			{
				if(this.maindiagnosis != value)
				{
					this.maindiagnosis = value;
					if((!_isInitalize && this.EditState == EntityState.UnChanged))
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
        }
		// Starts as null, unlike the other strings, and is the only ColumnMap here with true as
		// its fourth argument.
		protected string admissioncondition = null;
		[ColumnMap("ADMISSIONCONDITION", "MR_DIAGNOSISINFO", DbType.String, true, "", 50)]
		public  string Admissioncondition
		{
			get { return this.admissioncondition; }
			set 
			{
				if(this.admissioncondition != value)
				{
					this.admissioncondition = value;
					if((!_isInitalize && this.EditState == EntityState.UnChanged))
					{
						this.EditState = EntityState.Modified;
					}
				}
			}
        }
		#endregion

	}
}
