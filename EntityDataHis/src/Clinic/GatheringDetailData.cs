/*
 * Builds a DataSet with one D_GATHERING_DETAIL table of ten columns: a string gathering id, item
 * and operator id, and seven Decimal money columns. Unlike the sibling classes it keeps no table
 * field, so the table is reached only through Tables, whether the instance was built or
 * deserialized.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Clinic
{
	/// <summary>
	/// 门诊结帐细表: the D_GATHERING_DETAIL table, one row per settled item or balance mode.
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")]
	public class GatheringDetailData : System.Data.DataSet
	{
		public const string D_GATHERING_DETAIL_GATHERINGID = "GATHERINGID";
		public const string D_GATHERING_DETAIL_ITEM = "ITEM";
		public const string D_GATHERING_DETAIL_PAYMENTMONEY = "PAYMENTMONEY";
		public const string D_GATHERING_DETAIL_INFACTMONEY = "INFACTMONEY";
		public const string D_GATHERING_DETAIL_HANGMONEY = "HANGMONEY";
		public const string D_GATHERING_DETAIL_PAYMENTRETURN = "PAYMENTRETURN";
		public const string D_GATHERING_DETAIL_INFACTRETURN = "INFACTRETURN";
		public const string D_GATHERING_DETAIL_PERSONMONEY = "PERSONMONEY";
		public const string D_GATHERING_DETAIL_PLANMONEY = "PLANMONEY";
		public const string D_GATHERING_DETAIL_OPERATORID = "OPERATORID";

		/// <summary>
		/// Lets the DataSet base restore the table from serialized data. BuildDataTables does not
		/// run on this path, so the schema comes from the serialized copy.
		/// </summary>
		private GatheringDetailData(SerializationInfo info, StreamingContext context) :
		  base(info, context)
		{
		}
		
		public GatheringDetailData()
		{
			BuildDataTables();
		}
		
		private void BuildDataTables()
		{
			System.Data.DataTable table;
			table = new System.Data.DataTable("D_GATHERING_DETAIL");
			table.Columns.Add(D_GATHERING_DETAIL_GATHERINGID, typeof(System.String));
			table.Columns.Add(D_GATHERING_DETAIL_ITEM, typeof(System.String));
			// Every amount column is Decimal, so a sum such as 100.00 paid minus 20.00 returned
			// stays exact. Each column also allows DBNull, so an amount never set reads as DBNull,
			// not 0.
			table.Columns.Add(D_GATHERING_DETAIL_PAYMENTMONEY, typeof(System.Decimal));
			table.Columns.Add(D_GATHERING_DETAIL_INFACTMONEY, typeof(System.Decimal));
			table.Columns.Add(D_GATHERING_DETAIL_HANGMONEY, typeof(System.Decimal));
			table.Columns.Add(D_GATHERING_DETAIL_PAYMENTRETURN, typeof(System.Decimal));
			table.Columns.Add(D_GATHERING_DETAIL_INFACTRETURN, typeof(System.Decimal));
			table.Columns.Add(D_GATHERING_DETAIL_PERSONMONEY, typeof(System.Decimal));
			table.Columns.Add(D_GATHERING_DETAIL_PLANMONEY, typeof(System.Decimal));
			table.Columns.Add(D_GATHERING_DETAIL_OPERATORID, typeof(System.String));
			this.Tables.Add(table);
		}
	}
}
