/*
 * Builds a DataSet holding one T_MEDICARE_RATE table keyed on ID, with column names taken from the
 * public constants. Only the public constructor builds the schema; deserialization restores it
 * through the DataSet base.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace EntityData.His.Common
{
	[Serializable, DesignerCategoryAttribute("Code")]
	public class  MedicareRateData : DataSet
	{
		public const String T_MEDICARE_RATE_COMMENT = "COMMENT";
		public const String T_MEDICARE_RATE_ID = "ID";
		public const String T_MEDICARE_RATE_REBATEID = "REBATEID";
		public const String T_MEDICARE_RATE_SELFRATE = "SELFRATE";
		public const String T_MEDICARE_RATE_STOPMONEY = "STOPMONEY";
        public const String T_MEDICARE_RATE_REBATE = "REBATE";//生育比率
		private DataTable table;
		private DataColumn col;
		private ArrayList list;

		public  MedicareRateData()
		{
			 BuildDataTables();
		}

		private  MedicareRateData(SerializationInfo info, StreamingContext context):base(info,context)
		{
		}
              
		private void BuildDataTables()
		{
			table = new DataTable("T_MEDICARE_RATE");

			// Columns are added in the order ID, REBATEID, COMMENT, STOPMONEY, SELFRATE, REBATE.
			// This differs from the order of the constants, so index-based column access must
			// follow this order.
			table.Columns.Add(T_MEDICARE_RATE_ID, typeof(String));
			table.Columns.Add(T_MEDICARE_RATE_REBATEID, typeof(String));
			table.Columns.Add(T_MEDICARE_RATE_COMMENT, typeof(String));
			table.Columns.Add(T_MEDICARE_RATE_STOPMONEY, typeof(Decimal));
			table.Columns.Add(T_MEDICARE_RATE_SELFRATE, typeof(Decimal));
            // REBATE is stored as String, unlike the Decimal STOPMONEY and SELFRATE columns.
            table.Columns.Add(T_MEDICARE_RATE_REBATE, typeof(String));

			list = new ArrayList();

			col = table.Columns[T_MEDICARE_RATE_ID];
			list.Add(col);

			table.PrimaryKey = (DataColumn[]) list.ToArray(typeof(DataColumn));

			Tables.Add(table);
		}
	}
}
