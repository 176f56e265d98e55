/*
 * Defines a DataSet holding one table, D_CHARGE_REPORT, whose column names are published as string
 * constants so callers can index rows by them. The public constructor builds the schema at once:
 * eleven columns, all strings except MONEY as decimal and PITCHON as bool, keyed on ORDERID alone.
 * The private constructor serves .NET serialization. It lets the DataSet base rebuild the tables
 * from the stream and does not call BuildDataTables.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using NewCommon = SystemFramework.NewCommon;

namespace EntityData.His.Clinic
{
	[Serializable,DesignerCategory("Code")]
	public class ChargeLedgerData : DataSet 
	{
		public const string D_Charge_Iedger_OrderID = "ORDERID"; //医嘱ID
		public const string D_Charge_Iedger_InvoiceID = "INVOICEID";//发票流水号
		public const string D_Charge_Iedger_RecipeType = "RECIPETYPE";//处方类型
		public const string D_Charge_Iedger_SubjectID = "SUBJECTID";//费用科目编码
		public const string D_Charge_Iedger_Summary = "SUMMARY";//摘要
		public const string D_Charge_Iedger_Money = "MONEY";//金额
		public const string D_Charge_Iedger_PitchOn = "PITCHON";//标志位
		public const string D_Charge_Iedger_EXECOFFICEID = "EXECOFFICEID";
		public const string D_Charge_Iedger_EXECOFFICENAME = "EXECOFFICENAME";
		public const string D_Charge_Iedger_ECIPENUM = "ECIPENUM";
		public const string D_Charge_Iedger_OldOrderID = "OLDORDERID";

		#region 构造函数

		/// <summary>
		/// These three fields hold working values of BuildDataTables. The serialization constructor
		/// never assigns them, so on a deserialized instance they are null.
		/// </summary>
		private DataTable table;

		private DataColumn col;

		private ArrayList list;
		private ChargeLedgerData(SerializationInfo info,StreamingContext context):base(info,context)
		{

		}
		public ChargeLedgerData()
		{
			BuildDataTables();
		}
		private void BuildDataTables()
		{

			// Columns are added in the order the constants are declared, so a row's ItemArray
			// follows that order, with MONEY at index 5 and PITCHON at index 6.
			table=new DataTable("D_CHARGE_REPORT");
			table.Columns.Add(D_Charge_Iedger_OrderID, typeof(string));
			table.Columns.Add(D_Charge_Iedger_InvoiceID, typeof(string));
			table.Columns.Add(D_Charge_Iedger_RecipeType, typeof(string));
			table.Columns.Add(D_Charge_Iedger_SubjectID, typeof(string));
			table.Columns.Add(D_Charge_Iedger_Summary, typeof(string));
			table.Columns.Add(D_Charge_Iedger_Money, typeof(decimal));
			table.Columns.Add(D_Charge_Iedger_PitchOn, typeof(bool));
			table.Columns.Add(D_Charge_Iedger_EXECOFFICEID, typeof(string));
			table.Columns.Add(D_Charge_Iedger_EXECOFFICENAME, typeof(string));
			table.Columns.Add(D_Charge_Iedger_ECIPENUM, typeof(string));
			table.Columns.Add(D_Charge_Iedger_OldOrderID, typeof(string));
			list=new System.Collections.ArrayList();
			col=table.Columns[D_Charge_Iedger_OrderID];
			list.Add(col);
			// ORDERID becomes the only key column, so the table rejects a row whose ORDERID is
			// null or repeats an existing one.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(System.Data.DataColumn));
			this.Tables.Add(table);
		}
		#endregion	
	}
}
