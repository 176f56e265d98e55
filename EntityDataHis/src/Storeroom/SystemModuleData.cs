/*
 * Defines a DataSet with one table, T_SYSTEM_MODULE, that lists modules by number, with their
 * name, main and sub version, registration and last-change times, and a registration flag. The
 * public constructor builds the columns, keys them on MODULENO and adds the table. The private
 * serialization constructor restores the schema and rows through the DataSet base.
 */
namespace EntityData.His.Storeroom
{
	using System;
	using System.Data;
	using System.Runtime.Serialization;
	

	///<summary>
	///SystemModuleData 表示相应表的数据结构
	///</summary>
	[Serializable()]
	[System.ComponentModel.DesignerCategoryAttribute("Code")]
	public class SystemModuleData : DataSet
	{
		//SYSTEM_MODULE表
		public const string T_SYSTEM_MODULE_ModuleNO = "MODULENO";
		public const string T_SYSTEM_MODULE_ModuleName = "MODULENAME";
		public const string T_SYSTEM_MODULE_MainVersionNo = "MAINVERSIONNO";
		public const string T_SYSTEM_MODULE_SubVersionNo = "SUBVERSIONNO";
		public const string T_SYSTEM_MODULE_RegisterTime = "REGISTERTIME";
		public const string T_SYSTEM_MODULE_LastChangeTime = "LASTCHANGETIME";
		public const string T_SYSTEM_MODULE_IsRegister = "ISREGISTER";
	
		private DataTable table = null;
		private DataColumn col = null;
		private System.Collections.ArrayList list;

		///<summary>
		///SystemModuleData用到的runtime相关方法
		///</summary>
		private SystemModuleData (SerializationInfo info, StreamingContext context) : 
			base(info,context)
		{
		}
		
		///<summary>
		///SystemModuleData构造函数
		///</summary>
		public SystemModuleData () 
		{
			BuildDataTables();
		}

		/// <summary>
		/// 初始化DataSet结构（根据SystemModuleData的字段生成DataTable）
		/// </summary>
		private void BuildDataTables () 
		{			
			// 
			// SYSTEM_MODULE
			// 
			table = new DataTable("T_SYSTEM_MODULE");
			table.Columns.Add(T_SYSTEM_MODULE_ModuleNO, typeof(System.String));
			table.Columns.Add(T_SYSTEM_MODULE_ModuleName, typeof(System.String));
			// Version numbers are stored as String, so sorting or comparing them works on text.
			// For example, "10" orders before "9".
			table.Columns.Add(T_SYSTEM_MODULE_MainVersionNo, typeof(System.String));
			table.Columns.Add(T_SYSTEM_MODULE_SubVersionNo, typeof(System.String));
			table.Columns.Add(T_SYSTEM_MODULE_RegisterTime, typeof(System.DateTime));
			table.Columns.Add(T_SYSTEM_MODULE_LastChangeTime, typeof(System.DateTime));
			// ISREGISTER is an Int32 flag column, not Boolean.
			table.Columns.Add(T_SYSTEM_MODULE_IsRegister, typeof(System.Int32));
			
			
			list = new System.Collections.ArrayList();
			col = table.Columns[T_SYSTEM_MODULE_ModuleNO];
			list.Add(col);
			// MODULENO is the unique, non-null key. Registering a second row with the same module
			// number throws ConstraintException.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn)); 

			Tables.Add(table);
		}
	}
}
