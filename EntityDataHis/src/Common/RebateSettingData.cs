/*
 * Defines a DataSet with one table, T_REBATESETTING, keyed on REBATESETTINGID. Its four money and
 * account columns are typed int, while the IDs and REBATE are strings.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Data;

namespace EntityData.His.Common
{
	/// <summary>
	///  核算金额栏目提取规则设置表
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class RebateSettingData : System.Data.DataSet
	{
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private ArrayList list;

		public const string T_REBATESETTING_REBATESETTINGID = "REBATESETTINGID";
		public const string T_REBATESETTING_REBATEID = "REBATEID";
		public const string T_REBATESETTING_CLINICSTARTMONEY = "CLINICSTARTMONEY";
		public const string T_REBATESETTING_INHOSSTARTMONEY = "INHOSSTARTMONEY";
		public const string T_REBATESETTING_CLINICSECTACCOUNT = "CLINICSECTACCOUNT";
		public const string T_REBATESETTING_INHOSSECTACCOUNT = "INHOSSECTACCOUNT";
		public const string T_REBATESETTING_REBATE = "REBATE";

	
		/// <summary>
		/// Builds the schema at construction, so a new instance already holds the empty
		/// T_REBATESETTING table.
		/// </summary>
		public RebateSettingData()
		{
			BuildDataTables();
		}
		private void BuildDataTables()
		{
			
			table = new System.Data.DataTable("T_REBATESETTING");
			table.Columns.Add(T_REBATESETTING_REBATESETTINGID, typeof(string));
			table.Columns.Add(T_REBATESETTING_REBATEID, typeof(string));
			// The clinic and in-hospital amount columns are int, so they hold whole numbers only;
			// a value that cannot convert to int makes the assignment throw.
			table.Columns.Add(T_REBATESETTING_CLINICSTARTMONEY, typeof(int));
			table.Columns.Add(T_REBATESETTING_INHOSSTARTMONEY, typeof(int));
			table.Columns.Add(T_REBATESETTING_CLINICSECTACCOUNT, typeof(int));
			table.Columns.Add(T_REBATESETTING_INHOSSECTACCOUNT, typeof(int));
			table.Columns.Add(T_REBATESETTING_REBATE, typeof(string));
			list = new ArrayList();
			col = table.Columns[T_REBATESETTING_REBATESETTINGID];
			list.Add(col);
			// REBATESETTINGID is the sole key. REBATEID is not part of it, so several rows may
			// share one REBATEID.
			table.PrimaryKey = (System.Data.DataColumn[])(list.ToArray(typeof(System.Data.DataColumn)));

			Tables.Add(table);
		}

		private RebateSettingData(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
	}
}
