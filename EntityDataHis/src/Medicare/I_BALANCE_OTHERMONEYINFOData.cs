/*
 * Defines a DataSet whose public constructor builds one table, I_BALANCE_OTHERMONEYINFO, with five
 * typed columns named by the public constants. The key is DIAGNOSEID, ITEMNAME and MEDTYPE, so
 * ITEMVALUE and INVOICEID can repeat freely. The serialization constructor defers to the DataSet
 * base, which restores the tables without calling BuildDataTables.
 */
using System;

using System.Data;
using System.Collections;
using System.Runtime.Serialization;
using System.ComponentModel;


namespace EntityData.His.Medicare
{
	/// <summary>
	/// I_BALANCE_OTHERMONEYINFOData data set class. 
	/// </summary>
	[Serializable(), DesignerCategory("Code") ]
	public class I_BALANCE_OTHERMONEYINFOData : System.Data.DataSet
	{
		#region Constants
		public const string I_BALANCE_OTHERMONEYINFO_DIAGNOSEID = "DIAGNOSEID";
		public const string I_BALANCE_OTHERMONEYINFO_ITEMNAME = "ITEMNAME";
		public const string I_BALANCE_OTHERMONEYINFO_ITEMVALUE = "ITEMVALUE";
		public const string I_BALANCE_OTHERMONEYINFO_MEDTYPE = "MEDTYPE";
		public const string I_BALANCE_OTHERMONEYINFO_INVOICEID = "INVOICEID";
		#endregion

		#region Private variables
		/// <summary>
		/// Set only by BuildDataTables. After deserialization they remain null, and the table is
		/// then found through Tables.
		/// </summary>
		private System.Data.DataTable table ;
		DataColumn col ;
		ArrayList list ;
		#endregion

		/// <summary>
		/// Private constructor to satisfy Serialization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		private I_BALANCE_OTHERMONEYINFOData(SerializationInfo info, StreamingContext context):base(info, context){}

		/// <summary>
		/// Generated constructor to start building <see cref="System.Data.DataSet"/>
		/// </summary>
		public I_BALANCE_OTHERMONEYINFOData() 
		{
			this.BuildDataTables();
		}
		/// <summary>
		/// Builds the following tables: I_BALANCE_OTHERMONEYINFO 
		/// </summary>
		private void BuildDataTables()
		{
			table = new System.Data.DataTable("I_BALANCE_OTHERMONEYINFO") ;
			table.Columns.Add ( I_BALANCE_OTHERMONEYINFO_DIAGNOSEID,typeof(string)) ;
			table.Columns.Add ( I_BALANCE_OTHERMONEYINFO_ITEMNAME,typeof(string)) ;
			// ITEMVALUE is decimal, so amounts keep exact decimal precision.
			table.Columns.Add ( I_BALANCE_OTHERMONEYINFO_ITEMVALUE,typeof(decimal)) ;
			// MEDTYPE is int and is part of the key.
			table.Columns.Add ( I_BALANCE_OTHERMONEYINFO_MEDTYPE,typeof(int)) ;
			table.Columns.Add ( I_BALANCE_OTHERMONEYINFO_INVOICEID,typeof(string)) ;

			// primary key columns
			list = new ArrayList() ;
			// The three key columns become non-null and jointly unique. For example, rows with the
			// same DIAGNOSEID and ITEMNAME can coexist with MEDTYPE 1 and 2, but a second row with
			// the same triple is rejected even if its INVOICEID differs.
			col = table.Columns[I_BALANCE_OTHERMONEYINFO_DIAGNOSEID]; list.Add ( col) ;
			col = table.Columns[I_BALANCE_OTHERMONEYINFO_ITEMNAME]; list.Add ( col) ;
			col = table.Columns[I_BALANCE_OTHERMONEYINFO_MEDTYPE]; list.Add ( col) ;

			// The cast is needed because ToArray(Type) returns a plain Array typed as DataColumn[]
			// underneath.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn)) ; 
			Tables.Add(table) ;

		}
	}
}
