/*
 * Builds a DataSet with one table, REBATE, keyed on the string ID column. The public constructor
 * runs BuildDataTables. The private one lets the base DataSet restore tables during
 * deserialization. The private fields are declared after the methods, which C# allows without
 * changing behaviour.
 */
using System;
using System.Data;
using System.Xml.Serialization; 
using System.Collections;

namespace EntityData.His.Common
{
	/// <summary>
	/// RebateData 表映射文件。
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class RebateData : DataSet
	{
		public RebateData()
		{
			BuildDataTables();
		}
		/// <summary>
		/// The base constructor restores the table, so BuildDataTables is not called on this path.
		/// </summary>
		private RebateData(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context): base(info, context)
		{
		}

		private void BuildDataTables()
		{

			table = new DataTable("REBATE");
        
			table.Columns.Add(RebateData_ID, typeof(string));
			// Int32 is the same type as int.
			table.Columns.Add(RebateData_Type, typeof(Int32));
			table.Columns.Add(RebateData_TypeID, typeof(string));
			// The three amount columns are decimal, so cent values are stored exactly.
			table.Columns.Add(RebateData_Money, typeof(decimal));
			table.Columns.Add(RebateData_AfterRebateMoney, typeof(decimal));
			table.Columns.Add(RebateData_PayPlanInclude, typeof(decimal));
			
			list = new ArrayList();
			col = table.Columns[RebateData_ID];
			list.Add(col);			
			// ID becomes unique and non-null; a duplicate id on insert throws.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			this.Tables.Add(table);
		}

		#region private variables
		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		#endregion
		 
		public const string RebateData_ID= "ID";
		public const string RebateData_Type= "TYPE";
		public const string RebateData_TypeID= "TYPEID";
		public const string RebateData_Money= "MONEY";
		public const string RebateData_AfterRebateMoney= "AFTERREBATEMONEY";
		public const string RebateData_PayPlanInclude= "PAYPLANINCLUDE";
	}
}
