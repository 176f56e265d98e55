/*
 * Maps one row of CP_PATIENTSDISCHARGE onto an EntityBase subclass. Each property carries a
 * ColumnMapAttribute giving its column, DbType and size, and the class-level TableMapAttribute
 * names the table and the columns PATIENTSCLINICALID and PDNUMBER. Every setter writes its backing
 * field only when the value changes, and then, if _isInitalize is false, moves EditState from
 * UnChanged to Modified. That lets the inherited state record which objects were edited. Validate
 * and the constructor add nothing to the base behaviour.
 */
using System;
using System.Data;
using System.Data.Common;
using SystemFramework.NewCommon;

namespace EntityData.His.ClinicalPathway
{
	[Serializable]	
	/// <summary> 
	/// Data Object Mapping for Oracle Table: CP_PATIENTSDISCHARGE
	/// </summary>
	[TableMapAttribute("CP_PATIENTSDISCHARGE", new string[]{"PATIENTSCLINICALID", "PDNUMBER"})]
	public class CPPatientsdischargeData: EntityBase
	{
		#region Public Constructor
        public CPPatientsdischargeData():base(){}
		
		#endregion
		#region 数据操作接口方法
        /// <summary>
        /// 数据验证方法(插件实现)
        /// </summary>
        /// <returns>数据是否有效</returns>
        public override bool Validate()
        {
            // Adds no checks of its own, so the result is whatever EntityBase.Validate returns.
            return base.Validate();
        }

        /// <summary>
        /// 获取当前类所呈现的字符串描述
        /// </summary>
        /// <returns>当前类所呈现的字符串描述</returns>
        public override string ToString()
		{			
			// Returns the table name, not the field values, so every instance prints the same
			// text.
			return "CP_PATIENTSDISCHARGE";	
		}
		#endregion
		#region 系统框架表的映射代码
		#region Property Members
		// Strings start empty and numbers start at zero rather than null. Only operatime is
		// nullable, so a new object has no operation time until one is set.
		protected string content = string.Empty ;		
		protected int iscomplete = 0 ;		
		protected DateTime? operatime = null ;		
		protected string operationuser = string.Empty ;		
		protected string patientsclinicalid = string.Empty ;		
		protected int pdnumber = 0 ;		
		protected string contenttype = string.Empty ;		


		#endregion

		#region Public Properties

		/// <summary>
		/// CONTENT VARCHAR2 (100) NOT NULL 
		/// </summary>
		[ColumnMapAttribute("CONTENT", "CP_PATIENTSDISCHARGE", System.Data.DbType.String, false, "", 100)] 
		public string Content
		{
			get {return this.content ;}
			// The setter compares first, so assigning the current text leaves EditState alone,
			// since string != compares by value. A change made while _isInitalize is false turns
			// UnChanged into Modified, and any other state, such as Modified, is kept.
			set {if (this.content != value){this.content = value; if(!this._isInitalize && this.EditState == EntityState.UnChanged) this.EditState = EntityState.Modified;}}
		}		
		/// <summary>
		/// ISCOMPLETE NUMBER (4,0) NOT NULL 
		/// </summary>
		[ColumnMapAttribute("ISCOMPLETE", "CP_PATIENTSDISCHARGE", System.Data.DbType.Int32, false, "", 4)] 
		public int Iscomplete
		{
			get {return this.iscomplete ;}
			set {if (this.iscomplete != value){this.iscomplete = value; if(!this._isInitalize && this.EditState == EntityState.UnChanged) this.EditState = EntityState.Modified;}}
		}		
		/// <summary>
		/// OPERATIME DATE   
		/// </summary>
		[ColumnMapAttribute("OPERATIME", "CP_PATIENTSDISCHARGE", System.Data.DbType.DateTime, true, "", 10)] 
		public DateTime? Operatime
		{
			get {return this.operatime ;}
			// The lifted != treats null and a date as different and two nulls as equal. Clearing
			// an already-null time therefore does not mark the object Modified.
			set {if (this.operatime != value){this.operatime = value; if(!this._isInitalize && this.EditState == EntityState.UnChanged) this.EditState = EntityState.Modified;}}
		}		
		/// <summary>
		/// OPERATIONUSER VARCHAR2 (50) NOT NULL 
		/// </summary>
		[ColumnMapAttribute("OPERATIONUSER", "CP_PATIENTSDISCHARGE", System.Data.DbType.String, false, "", 50)] 
		public string Operationuser
		{
			get {return this.operationuser ;}
			set {if (this.operationuser != value){this.operationuser = value; if(!this._isInitalize && this.EditState == EntityState.UnChanged) this.EditState = EntityState.Modified;}}
		}		
		/// <summary>
		/// PATIENTSCLINICALID VARCHAR2 (30) NOT NULL 
		/// </summary>
		[ColumnMapAttribute("PATIENTSCLINICALID", "CP_PATIENTSDISCHARGE", System.Data.DbType.String, false, "", 30)] 
		public string Patientsclinicalid
		{
			get {return this.patientsclinicalid ;}
			set {if (this.patientsclinicalid != value){this.patientsclinicalid = value; if(!this._isInitalize && this.EditState == EntityState.UnChanged) this.EditState = EntityState.Modified;}}
		}		
		/// <summary>
		/// PDNUMBER NUMBER (4,0) NOT NULL 
		/// </summary>
		[ColumnMapAttribute("PDNUMBER", "CP_PATIENTSDISCHARGE", System.Data.DbType.Int32, false, "", 4)] 
		public int Pdnumber
		{
			get {return this.pdnumber ;}
			// Uses the same change check as the other setters. Because 0 is the field's default,
			// assigning 0 to a new object changes nothing and leaves EditState as it was.
			set {if (this.pdnumber != value){this.pdnumber = value; if(!this._isInitalize && this.EditState == EntityState.UnChanged) this.EditState = EntityState.Modified;}}
		}		
		/// <summary>
		/// CONTENTTYPE VARCHAR2 (50) NOT NULL 
		/// </summary>
		[ColumnMapAttribute("CONTENTTYPE", "CP_PATIENTSDISCHARGE", System.Data.DbType.String, false, "", 50)] 
		public string Contenttype
		{
			get {return this.contenttype ;}
			set {if (this.contenttype != value){this.contenttype = value; if(!this._isInitalize && this.EditState == EntityState.UnChanged) this.EditState = EntityState.Modified;}}
		}		
	

		#endregion



		#endregion
		
	}
}
