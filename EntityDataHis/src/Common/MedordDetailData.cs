/*
 * Holds rows of S_MEDORD_DETAIL in a one-table DataSet with a decimal AMOUNT column and two string
 * columns, ITEMID and MEDORDID. The public constructor builds the table. The protected constructor
 * handles deserialization, where DataSet restores the table.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the S_MEDORD_DETAIL table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class MedordDetailData : DataSet
	{
		#region S_MEDORD_DETAIL
		public const string S_MEDORD_DETAIL_AMOUNT = "AMOUNT";
		public const string S_MEDORD_DETAIL_ITEMID = "ITEMID";
		public const string S_MEDORD_DETAIL_MEDORDID = "MEDORDID";
		#endregion

		DataTable table = null;

		public MedordDetailData()
		{
			BuildDataTables();
		}

		protected MedordDetailData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("S_MEDORD_DETAIL");
			// A decimal column keeps AMOUNT exact, so Compute("SUM(AMOUNT)", null) over three rows
			// of 0.1 yields exactly 0.3.
			table.Columns.Add(S_MEDORD_DETAIL_AMOUNT, typeof(decimal));
			table.Columns.Add(S_MEDORD_DETAIL_ITEMID, typeof(string));
			table.Columns.Add(S_MEDORD_DETAIL_MEDORDID, typeof(string));
			Tables.Add(table);
		}
	}
}
