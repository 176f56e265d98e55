/*
 * Maps one row of CP_PATIENTSVARIATION onto an EntityBase subclass. Each of its seven properties
 * carries a ColumnMapAttribute with column name, table, DbType, a flag and a size, while
 * TableMapAttribute names the table and PATIENTSVARIATIONID. All setters share one rule: store the
 * value only if it differs, and mark EditState Modified when it was UnChanged and _isInitalize is
 * false. Operatime and Variaitonstatus are the two nullable properties, and their attributes are
 * the two with the flag set to true.
 */
using System;
using System.Data;
using System.Data.Common;
using SystemFramework.NewCommon;

namespace EntityData.His.ClinicalPathway
{
	[Serializable]	
	/// <summary> 
	/// Data Object Mapping for Oracle Table: CP_PATIENTSVARIATION
	/// </summary>
	[TableMapAttribute("CP_PATIENTSVARIATION", new string[]{"PATIENTSVARIATIONID"})]
	public class CPPatientsvariationData: EntityBase
	{
		#region Public Constructor
        public CPPatientsvariationData():base(){}
		
		#endregion
		#region 数据操作接口方法
        /// <summary>
        /// 数据验证方法(插件实现)
        /// </summary>
        /// <returns>数据是否有效</returns>
        public override bool Validate()
        {
            // Delegates entirely to EntityBase, so this table adds no validation rule of its own.
            return base.Validate();
        }

        /// <summary>
        /// 获取当前类所呈现的字符串描述
        /// </summary>
        /// <returns>当前类所呈现的字符串描述</returns>
        public override string ToString()
		{			
			// Gives the table name regardless of the object's contents.
			return "CP_PATIENTSVARIATION";	
		}
		#endregion
		#region 系统框架表的映射代码
		#region Property Members
		// Defaults are string.Empty for text and null for the two nullable fields. A fresh object
		// therefore reports empty strings, not nulls, for its text columns.
		protected string conditiontype = string.Empty ;		
		protected DateTime? operatime = null ;		
		protected string operationuser = string.Empty ;		
		protected string patientsclinicalid = string.Empty ;		
		protected string patientsvariationid = string.Empty ;		
		protected int? variaitonstatus = null ;		
		protected string variationreason = string.Empty ;		


		#endregion

		#region Public Properties

		/// <summary>
		/// CONDITIONTYPE VARCHAR2  NOT NULL 
		/// </summary>
		[ColumnMapAttribute("CONDITIONTYPE", "CP_PATIENTSVARIATION", System.Data.DbType.String, false, "", 50)] 
		public string Conditiontype
		{
			get {return this.conditiontype ;}
			// Assigning the same string keeps EditState unchanged because != on strings compares
			// contents. When _isInitalize is true, the value is stored but the state is not
			// touched.
			set {if (this.conditiontype != value){this.conditiontype = value; if(!this._isInitalize && this.EditState == EntityState.UnChanged) this.EditState = EntityState.Modified;}}
		}		
		/// <summary>
		/// OPERATIME DATE   
		/// </summary>
		[ColumnMapAttribute("OPERATIME", "CP_PATIENTSVARIATION", System.Data.DbType.DateTime, true, "", 10)] 
		public DateTime? Operatime
		{
			get {return this.operatime ;}
			set {if (this.operatime != value){this.operatime = value; if(!this._isInitalize && this.EditState == EntityState.UnChanged) this.EditState = EntityState.Modified;}}
		}		
		/// <summary>
		/// OPERATIONUSER VARCHAR2 (50) NOT NULL 
		/// </summary>
		[ColumnMapAttribute("OPERATIONUSER", "CP_PATIENTSVARIATION", System.Data.DbType.String, false, "", 50)] 
		public string Operationuser
		{
			get {return this.operationuser ;}
			set {if (this.operationuser != value){this.operationuser = value; if(!this._isInitalize && this.EditState == EntityState.UnChanged) this.EditState = EntityState.Modified;}}
		}		
		/// <summary>
		/// PATIENTSCLINICALID VARCHAR2 (30) NOT NULL 
		/// </summary>
		[ColumnMapAttribute("PATIENTSCLINICALID", "CP_PATIENTSVARIATION", System.Data.DbType.String, false, "", 30)] 
		public string Patientsclinicalid
		{
			get {return this.patientsclinicalid ;}
			set {if (this.patientsclinicalid != value){this.patientsclinicalid = value; if(!this._isInitalize && this.EditState == EntityState.UnChanged) this.EditState = EntityState.Modified;}}
		}		
		/// <summary>
		/// PATIENTSVARIATIONID VARCHAR2 (30) NOT NULL 
		/// </summary>
		[ColumnMapAttribute("PATIENTSVARIATIONID", "CP_PATIENTSVARIATION", System.Data.DbType.String, false, "", 30)] 
		public string Patientsvariationid
		{
			get {return this.patientsvariationid ;}
			// PATIENTSVARIATIONID is the column listed in TableMapAttribute. Like the other
			// setters, this one flags Modified only from UnChanged, so an object already in
			// another state keeps that state.
			set {if (this.patientsvariationid != value){this.patientsvariationid = value; if(!this._isInitalize && this.EditState == EntityState.UnChanged) this.EditState = EntityState.Modified;}}
		}		
		/// <summary>
		/// VARIAITONSTATUS NUMBER   
		/// </summary>
		[ColumnMapAttribute("VARIAITONSTATUS", "CP_PATIENTSVARIATION", System.Data.DbType.Int32, true, "", 4)] 
		public int? Variaitonstatus
		{
			get {return this.variaitonstatus ;}
			// variaitonstatus is int?, so the comparison is lifted. Changing 2 to null, or null to
			// 2, counts as a change and can mark the object Modified, while null to null does not.
			set {if (this.variaitonstatus != value){this.variaitonstatus = value; if(!this._isInitalize && this.EditState == EntityState.UnChanged) this.EditState = EntityState.Modified;}}
		}		
		/// <summary>
		/// VARIATIONREASON VARCHAR2 (100) NOT NULL 
		/// </summary>
		[ColumnMapAttribute("VARIATIONREASON", "CP_PATIENTSVARIATION", System.Data.DbType.String, false, "", 100)] 
		public string Variationreason
		{
			get {return this.variationreason ;}
			set {if (this.variationreason != value){this.variationreason = value; if(!this._isInitalize && this.EditState == EntityState.UnChanged) this.EditState = EntityState.Modified;}}
		}		
	

		#endregion



		#endregion
		
	}
}
