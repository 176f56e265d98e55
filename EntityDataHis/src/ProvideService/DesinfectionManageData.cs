/*
 * Builds a serializable DataSet with one empty table, PRS_DESINFECTION_MANAGE, of twelve typed
 * columns named by the constants below, keyed on DESINFECTIONNO plus DESINFECTIONSMALLNO.
 * BuildDataTables runs from the public constructor: it adds the columns, sets the key and then
 * adds the table. The private constructor lets deserialization restore the schema instead.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Collections;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace EntityData.His.ProvideService
{
	#region DataSet
	/// <summary>
	/// Represents a strongly typed in-memory cache of data.
	/// </summary>
	[Serializable()]
	[DesignerCategoryAttribute("Code")] 
	public class DesinfectionManageData : DataSet
	{
		#region Constant

		public const string PRS_DESINFECTION_MANAGE_AMOUNT="AMOUNT";
		public const string PRS_DESINFECTION_MANAGE_BELONGOFFICEID="BELONGOFFICEID";
		public const string PRS_DESINFECTION_MANAGE_DESINFECTIONNO="DESINFECTIONNO";
		public const string PRS_DESINFECTION_MANAGE_DESINFECTIONPRICE="DESINFECTIONPRICE";
		public const string PRS_DESINFECTION_MANAGE_DESINFECTIONSMALLNO="DESINFECTIONSMALLNO";
		public const string PRS_DESINFECTION_MANAGE_MONEY="MONEY";
		public const string PRS_DESINFECTION_MANAGE_OPERATEDATE="OPERATEDATE";
		public const string PRS_DESINFECTION_MANAGE_PACKAGEID="PACKAGEID";
		public const string PRS_DESINFECTION_MANAGE_PACKSTATE="PACKSTATE";
		public const string PRS_DESINFECTION_MANAGE_PROVIDEPRICE="PROVIDEPRICE";
		public const string PRS_DESINFECTION_MANAGE_STOREROOMID="STOREROOMID";
		public const string PRS_DESINFECTION_MANAGE_ADDSTATE="ADDSTATE";

		#endregion

		#region Variable

		private DataTable table;
		private System.Data.DataColumn col;
		private ArrayList list;

		#endregion

		#region Contructor

		/// <summary>
		/// This constructor is for deserialization only. Calling BuildDataTables here would add a
		/// second table with the restored name and throw.
		/// </summary>
		private DesinfectionManageData(SerializationInfo info, StreamingContext context) : base(info,context)
		{
		}

		public DesinfectionManageData()
		{
			this.BuildDataTables();
		}

		#endregion

		#region Function

		/// <summary>
		/// Build Tables.
		/// </summary>
		private void BuildDataTables()
		{
			table = new DataTable("PRS_DESINFECTION_MANAGE");
			// AMOUNT is an Int32, so it holds whole counts only, while the prices and MONEY are
			// Decimal.
			table.Columns.Add(DesinfectionManageData.PRS_DESINFECTION_MANAGE_AMOUNT, typeof(System.Int32));
			table.Columns.Add(DesinfectionManageData.PRS_DESINFECTION_MANAGE_BELONGOFFICEID, typeof(System.String));
			table.Columns.Add(DesinfectionManageData.PRS_DESINFECTION_MANAGE_DESINFECTIONNO, typeof(System.String));
			table.Columns.Add(DesinfectionManageData.PRS_DESINFECTION_MANAGE_DESINFECTIONPRICE, typeof(System.Decimal));
			table.Columns.Add(DesinfectionManageData.PRS_DESINFECTION_MANAGE_DESINFECTIONSMALLNO, typeof(System.Int32));
			// MONEY has no Expression, so it is not derived from AMOUNT and the prices. With
			// AMOUNT 3 and DESINFECTIONPRICE 4.5, it still holds only what the caller stores, not
			// 13.5.
			table.Columns.Add(DesinfectionManageData.PRS_DESINFECTION_MANAGE_MONEY, typeof(System.Decimal));
			table.Columns.Add(DesinfectionManageData.PRS_DESINFECTION_MANAGE_OPERATEDATE, typeof(System.DateTime));
			table.Columns.Add(DesinfectionManageData.PRS_DESINFECTION_MANAGE_PACKAGEID, typeof(System.Int32));
			table.Columns.Add(DesinfectionManageData.PRS_DESINFECTION_MANAGE_PACKSTATE, typeof(System.Int32));
			table.Columns.Add(DesinfectionManageData.PRS_DESINFECTION_MANAGE_PROVIDEPRICE, typeof(System.Decimal));
			table.Columns.Add(DesinfectionManageData.PRS_DESINFECTION_MANAGE_STOREROOMID, typeof(System.String));
			table.Columns.Add(DesinfectionManageData.PRS_DESINFECTION_MANAGE_ADDSTATE, typeof(System.Int32));
			
			// The key pairs a string number with an Int32 sub-number, in that order. Rows.Find
			// takes its values in the same order.
			list = new ArrayList();
			col = table.Columns[DesinfectionManageData.PRS_DESINFECTION_MANAGE_DESINFECTIONNO];
			list.Add( col );
			col = table.Columns[DesinfectionManageData.PRS_DESINFECTION_MANAGE_DESINFECTIONSMALLNO];
			list.Add( col );

			// Rows ('X1', 1) and ('X1', 2) may coexist, but adding ('X1', 1) again throws
			// ConstraintException. Neither key column accepts DBNull.
			table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));

			this.Tables.Add(table);

		}

		#endregion

	}
	#endregion
}
