/*
 * Defines a DataSet with one table, I_BALANCE_DETAIL, of three string columns built by the
 * parameterless constructor; the serialization constructor leaves the tables to the DataSet base.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// Typed DataSet for the I_BALANCE_DETAIL table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class MIBalanceDetailData : DataSet
	{
		#region I_BALANCE_DETAIL
		public const string I_BALANCE_DETAIL_BALANCEID = "BALANCEID";
		public const string I_BALANCE_DETAIL_ITEMNAME = "ITEMNAME";
		public const string I_BALANCE_DETAIL_ITEMVALUES = "ITEMVALUES";
		#endregion

		DataTable table = null;

		public MIBalanceDetailData()
		{
			BuildDataTables();
		}

		/// <summary>
		/// Protected, so only the serializer or a subclass can call it; the table field stays null
		/// on this path.
		/// </summary>
		protected MIBalanceDetailData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("I_BALANCE_DETAIL");
			table.Columns.Add(I_BALANCE_DETAIL_BALANCEID, typeof(string));
			table.Columns.Add(I_BALANCE_DETAIL_ITEMNAME, typeof(string));
			table.Columns.Add(I_BALANCE_DETAIL_ITEMVALUES, typeof(string));
			Tables.Add(table);
		}
	}
}
