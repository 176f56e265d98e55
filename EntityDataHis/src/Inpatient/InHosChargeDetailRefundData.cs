/*
 * Defines a DataSet whose public constructor builds one table, H_INHOSCHARGE_DETAIL, with 45 typed
 * columns and a four-column primary key. Each public constant holds one column name, so callers
 * index columns by constant rather than by literal. The private serialization constructor hands
 * everything to the DataSet base constructor, which rebuilds the tables from the serialized data
 * without calling BuildDataTables. The key is INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID and
 * CANCELMARK, so uniqueness and non-null rules apply to that combination only.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Serialization;
using System.ComponentModel;


namespace EntityData.His.Inpatient
{
	/// <summary>
	/// InHosChargeDetailRefundData data set class. 
	/// </summary>
	[Serializable(), DesignerCategory("Code") ]
	public class InHosChargeDetailRefundData : System.Data.DataSet
	{
		#region Constants
		/// <summary>
		/// Each value equals the column name inside H_INHOSCHARGE_DETAIL, so a cell can be read as
		/// row[H_INHOSCHARGE_DETAIL_MONEY]. Declaration order here differs from the order
		/// BuildDataTables adds the columns, and only the add order sets column ordinals.
		/// </summary>
		public const string H_INHOSCHARGE_DETAIL_INHOSID = "INHOSID";
		public const string H_INHOSCHARGE_DETAIL_CURRENTINHOSMARK = "CURRENTINHOSMARK";
		public const string H_INHOSCHARGE_DETAIL_DIAGNOSEID = "DIAGNOSEID";
		public const string H_INHOSCHARGE_DETAIL_DETAILACCOUNTID = "DETAILACCOUNTID";
		public const string H_INHOSCHARGE_DETAIL_BILLID = "BILLID";
		public const string H_INHOSCHARGE_DETAIL_ITEMID = "ITEMID";
		public const string H_INHOSCHARGE_DETAIL_UNITPRICE = "UNITPRICE";
		public const string H_INHOSCHARGE_DETAIL_AMOUNT = "AMOUNT";
		public const string H_INHOSCHARGE_DETAIL_MONEY = "MONEY";
		public const string H_INHOSCHARGE_DETAIL_BILLOFOFFICEID = "BILLOFOFFICEID";
		public const string H_INHOSCHARGE_DETAIL_EXECOFFICEID = "EXECOFFICEID";
		public const string H_INHOSCHARGE_DETAIL_OCCUROFFICEID = "OCCUROFFICEID";
		public const string H_INHOSCHARGE_DETAIL_BILLOFDOCTORID = "BILLOFDOCTORID";
		public const string H_INHOSCHARGE_DETAIL_OPERATEDATE = "OPERATEDATE";
		public const string H_INHOSCHARGE_DETAIL_OPERATORID = "OPERATORID";
		public const string H_INHOSCHARGE_DETAIL_ACCOUNTSTYPE = "ACCOUNTSTYPE";
		public const string H_INHOSCHARGE_DETAIL_CASHDEFRAY = "CASHDEFRAY";
		public const string H_INHOSCHARGE_DETAIL_ACCOUNTDEFRAY = "ACCOUNTDEFRAY";
		public const string H_INHOSCHARGE_DETAIL_DISCOUNTPAY = "DISCOUNTPAY";
		public const string H_INHOSCHARGE_DETAIL_SELFMONEYPAY = "SELFMONEYPAY";
		public const string H_INHOSCHARGE_DETAIL_CANCELMARK = "CANCELMARK";
		public const string H_INHOSCHARGE_DETAIL_MEDICARETYPE = "MEDICARETYPE";
		public const string H_INHOSCHARGE_DETAIL_CHECKID = "CHECKID";
		public const string H_INHOSCHARGE_DETAIL_ESCAPECHARGEMARK = "ESCAPECHARGEMARK";
		public const string H_INHOSCHARGE_DETAIL_BILLOFOFFICE = "BILLOFOFFICE";
		public const string H_INHOSCHARGE_DETAIL_EXECOFFICE = "EXECOFFICE";
		public const string H_INHOSCHARGE_DETAIL_OCCUROFFICE = "OCCUROFFICE";
		public const string H_INHOSCHARGE_DETAIL_BILLOFDOCTOR = "BILLOFDOCTOR";
		public const string H_INHOSCHARGE_DETAIL_CHARGEITEM = "CHARGEITEM";
		public const string H_INHOSCHARGE_DETAIL_UNIT = "UNIT";
		public const string H_INHOSCHARGE_DETAIL_SUMMARY = "SUMMARY";
		public const string H_INHOSCHARGE_DETAIL_INHOSINVOICEID = "INHOSINVOICEID";
		public const string H_INHOSCHARGE_DETAIL_PITCHON = "PITCHON";
		public const string H_INHOSCHARGE_DETAIL_HANGID = "HANGID";
		public const string H_INHOSCHARGE_DETAIL_HANGITEMID = "HANGITEMID";
		public const string H_INHOSCHARGE_DETAIL_HANGTIME = "HANGTIME";
		public const string H_INHOSCHARGE_DETAIL_OCCURDATE = "OCCURDATE";
		public const string H_INHOSCHARGE_DETAIL_UNITECODE = "UNITECODE";
		public const string H_INHOSCHARGE_DETAIL_UNITENAME = "UNITENAME";
		public const string H_INHOSCHARGE_DETAIL_LISITEM = "LISITEM";
		public const string H_INHOSCHARGE_DETAIL_APPLICATIONID = "APPLICATIONID";
		public const string H_INHOSCHARGE_DETAIL_TRANSNUMBER = "TRANSNUMBER";
		public const string H_INHOSCHARGE_DETAIL_UPLOADTIME = "UPLOADTIME";

		/// <summary>
		/// This column is added last in BuildDataTables, so it has the highest ordinal in the
		/// table.
		/// </summary>
		public const string H_INHOSCHARGE_DETAIL_DISCOUNTDEFRAY = "DISCOUNTDEFRAY";
		#endregion

		#region Private variables
		/// <summary>
		/// table is the table BuildDataTables creates; col and list serve only while the key is
		/// assembled and keep their last values afterwards. None of the three is set after
		/// deserialization, so the table is then reached through Tables.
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
		private InHosChargeDetailRefundData(SerializationInfo info, StreamingContext context):base(info, context){}

		/// <summary>
		/// Generated constructor to start building <see cref="System.Data.DataSet"/>
		/// </summary>
		public InHosChargeDetailRefundData() 
		{
			// The schema exists as soon as the object is built, so a new instance holds an empty
			// table ready for rows or a Fill.
			this.BuildDataTables();
		}
		/// <summary>
		/// Adds columns in a fixed order that sets their ordinals, sets the composite key, then
		/// attaches the table. The key has to be set after its columns exist, because the indexer
		/// lookups in the key step return null for unknown names.
		/// </summary>
		private void BuildDataTables()
		{
			table = new System.Data.DataTable("H_INHOSCHARGE_DETAIL") ;
			// Each Add makes a typed column that allows DBNull until the key is set; a value that
			// cannot convert to the column type is rejected when assigned.
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_INHOSID,typeof(string)) ;
			// CURRENTINHOSMARK is decimal, not string, and it is part of the key, so rows
			// differing only in this number count as distinct.
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_CURRENTINHOSMARK,typeof(decimal)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_DIAGNOSEID,typeof(string)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_DETAILACCOUNTID,typeof(string)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_BILLID,typeof(string)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_ITEMID,typeof(string)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_UNITPRICE,typeof(decimal)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_AMOUNT,typeof(decimal)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_MONEY,typeof(decimal)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_BILLOFOFFICEID,typeof(string)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_EXECOFFICEID,typeof(string)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_OCCUROFFICEID,typeof(string)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_BILLOFDOCTORID,typeof(string)) ;
			// OPERATEDATE, HANGTIME and OCCURDATE are DateTime columns, while UPLOADTIME is added
			// as string and holds text.
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_OPERATEDATE,typeof(DateTime)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_OPERATORID,typeof(string)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_ACCOUNTSTYPE,typeof(string)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_CASHDEFRAY,typeof(decimal)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_ACCOUNTDEFRAY,typeof(decimal)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_DISCOUNTPAY,typeof(decimal)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_SELFMONEYPAY,typeof(decimal)) ;
			// CANCELMARK is a decimal key column. For example, two rows alike in INHOSID,
			// CURRENTINHOSMARK and DETAILACCOUNTID can coexist when one has CANCELMARK 0 and the
			// other 1.
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_CANCELMARK,typeof(decimal)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_BILLOFOFFICE,typeof(string)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_EXECOFFICE,typeof(string)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_OCCUROFFICE,typeof(string)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_BILLOFDOCTOR,typeof(string)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_MEDICARETYPE,typeof(string)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_CHECKID,typeof(string)) ;
			// ESCAPECHARGEMARK is int, unlike the decimal CANCELMARK and CURRENTINHOSMARK flags,
			// so assignments must fit an Int32.
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_ESCAPECHARGEMARK,typeof(int)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_UNITECODE,typeof(string)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_UNITENAME,typeof(string)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_CHARGEITEM,typeof(string)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_UNIT,typeof(string)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_SUMMARY,typeof(string)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_INHOSINVOICEID,typeof(string)) ;
			// PITCHON is the only bool column.
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_PITCHON,typeof(bool)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_HANGID,typeof(string)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_HANGITEMID,typeof(string)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_HANGTIME,typeof(DateTime)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_OCCURDATE,typeof(DateTime)) ;

			table.Columns.Add ( H_INHOSCHARGE_DETAIL_LISITEM,typeof(string)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_APPLICATIONID,typeof(string)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_TRANSNUMBER,typeof(string)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_UPLOADTIME,typeof(string)) ;
			table.Columns.Add ( H_INHOSCHARGE_DETAIL_DISCOUNTDEFRAY,typeof(decimal)) ;

			// primary key columns
			list = new ArrayList() ;
			// Setting PrimaryKey from these four columns turns AllowDBNull off for each and adds a
			// unique constraint. A row with DBNull in any of them, or repeating an existing
			// four-value combination, throws when added.
			col = table.Columns[H_INHOSCHARGE_DETAIL_INHOSID]; list.Add ( col) ;
			col = table.Columns[H_INHOSCHARGE_DETAIL_CURRENTINHOSMARK]; list.Add ( col) ;
			col = table.Columns[H_INHOSCHARGE_DETAIL_DETAILACCOUNTID]; list.Add ( col) ;
			col = table.Columns[H_INHOSCHARGE_DETAIL_CANCELMARK]; list.Add ( col) ;
			// ToArray(typeof(DataColumn)) returns a typed Array, and the cast to DataColumn[] is
			// needed because PrimaryKey takes that array type.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn)) ; 
			// The table joins the DataSet only after its key is set. Adding it under the same name
			// twice would throw, which the single constructor call avoids.
			Tables.Add(table) ;

		}
	}
}
