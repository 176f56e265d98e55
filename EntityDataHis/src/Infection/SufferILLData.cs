/*
 * Builds the IF_SUFFERILL table as a DataSet with one table of five columns, keyed on the integer
 * SUFFERILLID. The public constructor creates and registers the table. The serialization
 * constructor restores it through the DataSet base.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Collections;
namespace EntityData.His.Infection
{
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class SufferILLData : DataSet
	{
		/// <summary>
		/// 自动编号
		/// </summary>
		public const string IF_SUFFERILL_SUFFERILLID = "SUFFERILLID";

		/// <summary>
		/// 报告流水号
		/// </summary>
		public const string IF_SUFFERILL_REPORTID = "REPORTID";

		/// <summary>
		/// 传染病代号
		/// </summary>
		public const string IF_SUFFERILL_ILLCODE = "ILLCODE";

		/// <summary>
		/// 传染病子项编号
		/// </summary>
		public const string IF_SUFFERILL_SUBILLID = "SUBILLID";

		/// <summary>
		/// 参与人数
		/// </summary>
		public const string IF_SUFFERILL_PARTICIPANTSTAT = "PARTICIPANTSTAT";

		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		private SufferILLData(SerializationInfo info,StreamingContext context):base(info,context)
		{

		}

		public SufferILLData()
		{
			BuildDataTables();
		}
		private void BuildDataTables()
		{
			table = new DataTable("IF_SUFFERILL");
			// This column is added without AutoIncrement, so each new row needs a distinct
			// SUFFERILLID set by the caller. Leaving it null breaks the primary key set below.
			table.Columns.Add(IF_SUFFERILL_SUFFERILLID,typeof(int));
			table.Columns.Add(IF_SUFFERILL_REPORTID,typeof(int));
			table.Columns.Add(IF_SUFFERILL_ILLCODE,typeof(string));
			table.Columns.Add(IF_SUFFERILL_SUBILLID,typeof(int));
			table.Columns.Add(IF_SUFFERILL_PARTICIPANTSTAT,typeof(int));
			list = new ArrayList();
			col = table.Columns[IF_SUFFERILL_SUFFERILLID];
			list.Add(col);
			// Making SUFFERILLID the key means that REPORTID, ILLCODE and SUBILLID may repeat
			// freely across rows.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			this.Tables.Add(table);
		}
	}
}
