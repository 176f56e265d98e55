/*
 * Defines a DataSet with one table, I_ITEMRELATIONJB, that pairs an ITEMIDHIS value with an
 * ITEMIDMED value, plus an OPID, two DateTime columns and three PRE text columns. The
 * parameterless constructor builds it once. No primary key is declared, so duplicate pairs are
 * accepted and Rows.Find cannot be used on this table.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// Typed DataSet for the I_ITEMRELATIONJB table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class MIItemRelationJBData : DataSet
	{
		#region I_ITEMRELATIONJB
		public const string I_ITEMRELATIONJB_ITEMIDHIS = "ITEMIDHIS";
		public const string I_ITEMRELATIONJB_ITEMIDMED = "ITEMIDMED";
		public const string I_ITEMRELATIONJB_OPID = "OPID";
		public const string I_ITEMRELATIONJB_IMPORTDT = "IMPORTDT";
		public const string I_ITEMRELATIONJB_TRANDT = "TRANDT";
		public const string I_ITEMRELATIONJB_PRE1 = "PRE1";
		public const string I_ITEMRELATIONJB_PRE2 = "PRE2";
		public const string I_ITEMRELATIONJB_PRE3 = "PRE3";
		#endregion

		DataTable table = null;

		public MIItemRelationJBData()
		{
			BuildDataTables();
		}

		/// <summary>
		/// The table field stays null on this deserialization path, so look the table up through
		/// Tables instead.
		/// </summary>
		protected MIItemRelationJBData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("I_ITEMRELATIONJB");
			table.Columns.Add(I_ITEMRELATIONJB_ITEMIDHIS, typeof(string));
			table.Columns.Add(I_ITEMRELATIONJB_ITEMIDMED, typeof(string));
			table.Columns.Add(I_ITEMRELATIONJB_OPID, typeof(string));
			table.Columns.Add(I_ITEMRELATIONJB_IMPORTDT, typeof(DateTime));
			table.Columns.Add(I_ITEMRELATIONJB_TRANDT, typeof(DateTime));
			table.Columns.Add(I_ITEMRELATIONJB_PRE1, typeof(string));
			table.Columns.Add(I_ITEMRELATIONJB_PRE2, typeof(string));
			table.Columns.Add(I_ITEMRELATIONJB_PRE3, typeof(string));
			Tables.Add(table);
		}
	}
}
