/*
 * Supplies a DataSet with one NH_ZLANDYP_INFO table of seventeen columns, each name held in a
 * public constant so rows can be read and written without literal strings. The public constructor
 * calls BuildDataTables, which creates the table, adds the columns in the order of the constants
 * and registers it in Tables. The protected serialization constructor hands the stream to the
 * DataSet base, which restores the tables itself and leaves the table field null.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// Typed DataSet for the NH_ZLANDYP_INFO table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class NH_ZLANDYP_INFOData : DataSet
	{
		#region NH_ZLANDYP_INFO
		/// <summary>
		/// Each constant equals its column name, so it can serve directly as the DataRow indexer
		/// key, for example row[NH_ZLANDYP_INFO_PRICE].
		/// </summary>
		public const string NH_ZLANDYP_INFO_INSUREID = "INSUREID";
		public const string NH_ZLANDYP_INFO_CLASSNO = "CLASSNO";
		public const string NH_ZLANDYP_INFO_GRADE = "GRADE";
		public const string NH_ZLANDYP_INFO_NAME = "NAME";
		public const string NH_ZLANDYP_INFO_SPEC = "SPEC";
		public const string NH_ZLANDYP_INFO_CONF = "CONF";
		public const string NH_ZLANDYP_INFO_UNIT = "UNIT";
		public const string NH_ZLANDYP_INFO_PRICE = "PRICE";
		public const string NH_ZLANDYP_INFO_EVERYMONEY = "EVERYMONEY";
		public const string NH_ZLANDYP_INFO_RATIO = "RATIO";
		public const string NH_ZLANDYP_INFO_ADMINLEVEL = "ADMINLEVEL";
		public const string NH_ZLANDYP_INFO_ISCLINIC = "ISCLINIC";
		public const string NH_ZLANDYP_INFO_REMARK = "REMARK";
		public const string NH_ZLANDYP_INFO_INPUTPYCODE = "INPUTPYCODE";
		public const string NH_ZLANDYP_INFO_UPDATE_TIME = "UPDATE_TIME";
		public const string NH_ZLANDYP_INFO_INPUTWBCODE = "INPUTWBCODE";
		public const string NH_ZLANDYP_INFO_APPROVEMAXPRICE = "APPROVEMAXPRICE";
		#endregion

		DataTable table = null;

		public NH_ZLANDYP_INFOData()
		{
			BuildDataTables();
		}

		protected NH_ZLANDYP_INFOData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("NH_ZLANDYP_INFO");
			table.Columns.Add(NH_ZLANDYP_INFO_INSUREID, typeof(string));
			table.Columns.Add(NH_ZLANDYP_INFO_CLASSNO, typeof(string));
			table.Columns.Add(NH_ZLANDYP_INFO_GRADE, typeof(string));
			table.Columns.Add(NH_ZLANDYP_INFO_NAME, typeof(string));
			table.Columns.Add(NH_ZLANDYP_INFO_SPEC, typeof(string));
			table.Columns.Add(NH_ZLANDYP_INFO_CONF, typeof(string));
			table.Columns.Add(NH_ZLANDYP_INFO_UNIT, typeof(string));
			// PRICE and RATIO are decimal and UPDATE_TIME is DateTime; EVERYMONEY and
			// APPROVEMAXPRICE stay strings, so numeric work on those two needs an explicit
			// conversion.
			table.Columns.Add(NH_ZLANDYP_INFO_PRICE, typeof(decimal));
			table.Columns.Add(NH_ZLANDYP_INFO_EVERYMONEY, typeof(string));
			table.Columns.Add(NH_ZLANDYP_INFO_RATIO, typeof(decimal));
			table.Columns.Add(NH_ZLANDYP_INFO_ADMINLEVEL, typeof(string));
			table.Columns.Add(NH_ZLANDYP_INFO_ISCLINIC, typeof(string));
			table.Columns.Add(NH_ZLANDYP_INFO_REMARK, typeof(string));
			table.Columns.Add(NH_ZLANDYP_INFO_INPUTPYCODE, typeof(string));
			table.Columns.Add(NH_ZLANDYP_INFO_UPDATE_TIME, typeof(DateTime));
			table.Columns.Add(NH_ZLANDYP_INFO_INPUTWBCODE, typeof(string));
			table.Columns.Add(NH_ZLANDYP_INFO_APPROVEMAXPRICE, typeof(string));
			// Until this line the table is detached; after it, both Tables[0] and
			// Tables["NH_ZLANDYP_INFO"] return it.
			Tables.Add(table);
		}
	}
}
