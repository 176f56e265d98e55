/*
 * Defines a serializable DataSet carrying one T_OUTSALE_UNIT table of twenty-one columns whose
 * names are the public constants. BuildDataTables runs only from the public constructor. It adds
 * the columns in declared order and then registers the table, so each column's ordinal position
 * follows the constant list. All columns are strings except ARCHIVESTIME, which is a DateTime. The
 * deserializing constructor builds nothing itself and depends on the DataSet base to restore the
 * table from serialized data.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_OUTSALE_UNIT table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class OutSaleUnitData : DataSet
	{
		#region T_OUTSALE_UNIT
		public const string T_OUTSALE_UNIT_OUTSALEUNITID = "OUTSALEUNITID";
		public const string T_OUTSALE_UNIT_UNITNAME = "UNITNAME";
		public const string T_OUTSALE_UNIT_OFFICE = "OFFICE";
		public const string T_OUTSALE_UNIT_OFFICEID = "OFFICEID";
		public const string T_OUTSALE_UNIT_CODENO = "CODENO";
		public const string T_OUTSALE_UNIT_SPEELNO = "SPEELNO";
		public const string T_OUTSALE_UNIT_CUSTOMNO = "CUSTOMNO";
		public const string T_OUTSALE_UNIT_STROKENO = "STROKENO";
		public const string T_OUTSALE_UNIT_PERMITNO = "PERMITNO";
		/// <summary>
		/// PERMITTIMELIMIT and PATENTTIMELIMIT are string columns, unlike ARCHIVESTIME. Any
		/// date-like text they hold is therefore stored, sorted and compared as text, not as a
		/// DateTime.
		/// </summary>
		public const string T_OUTSALE_UNIT_PERMITTIMELIMIT = "PERMITTIMELIMIT";
		public const string T_OUTSALE_UNIT_BUSNESSPERMIT = "BUSNESSPERMIT";
		public const string T_OUTSALE_UNIT_PATENTTIMELIMIT = "PATENTTIMELIMIT";
		public const string T_OUTSALE_UNIT_TAXNO = "TAXNO";
		public const string T_OUTSALE_UNIT_UNITADD = "UNITADD";
		public const string T_OUTSALE_UNIT_UNITPHONE = "UNITPHONE";
		public const string T_OUTSALE_UNIT_POSTNO = "POSTNO";
		public const string T_OUTSALE_UNIT_BANK = "BANK";
		public const string T_OUTSALE_UNIT_ACCOUNTS = "ACCOUNTS";
		public const string T_OUTSALE_UNIT_LINKMAN = "LINKMAN";
		public const string T_OUTSALE_UNIT_LINKPHONE = "LINKPHONE";
		public const string T_OUTSALE_UNIT_ARCHIVESTIME = "ARCHIVESTIME";
		#endregion

		/// <summary>
		/// Only BuildDataTables assigns this field. Code outside the class reaches the table
		/// through Tables["T_OUTSALE_UNIT"].
		/// </summary>
		DataTable table = null;

		public OutSaleUnitData()
		{
			BuildDataTables();
		}

		protected OutSaleUnitData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("T_OUTSALE_UNIT");
			// Because columns go in this order, OUTSALEUNITID is ordinal 0 and ARCHIVESTIME is
			// ordinal 20.
			table.Columns.Add(T_OUTSALE_UNIT_OUTSALEUNITID, typeof(string));
			table.Columns.Add(T_OUTSALE_UNIT_UNITNAME, typeof(string));
			table.Columns.Add(T_OUTSALE_UNIT_OFFICE, typeof(string));
			table.Columns.Add(T_OUTSALE_UNIT_OFFICEID, typeof(string));
			table.Columns.Add(T_OUTSALE_UNIT_CODENO, typeof(string));
			table.Columns.Add(T_OUTSALE_UNIT_SPEELNO, typeof(string));
			table.Columns.Add(T_OUTSALE_UNIT_CUSTOMNO, typeof(string));
			table.Columns.Add(T_OUTSALE_UNIT_STROKENO, typeof(string));
			table.Columns.Add(T_OUTSALE_UNIT_PERMITNO, typeof(string));
			table.Columns.Add(T_OUTSALE_UNIT_PERMITTIMELIMIT, typeof(string));
			table.Columns.Add(T_OUTSALE_UNIT_BUSNESSPERMIT, typeof(string));
			table.Columns.Add(T_OUTSALE_UNIT_PATENTTIMELIMIT, typeof(string));
			table.Columns.Add(T_OUTSALE_UNIT_TAXNO, typeof(string));
			table.Columns.Add(T_OUTSALE_UNIT_UNITADD, typeof(string));
			table.Columns.Add(T_OUTSALE_UNIT_UNITPHONE, typeof(string));
			table.Columns.Add(T_OUTSALE_UNIT_POSTNO, typeof(string));
			table.Columns.Add(T_OUTSALE_UNIT_BANK, typeof(string));
			table.Columns.Add(T_OUTSALE_UNIT_ACCOUNTS, typeof(string));
			table.Columns.Add(T_OUTSALE_UNIT_LINKMAN, typeof(string));
			table.Columns.Add(T_OUTSALE_UNIT_LINKPHONE, typeof(string));
			// This DateTime column accepts DBNull for a missing value, since AllowDBNull is true
			// by default. A string that cannot be parsed as a date raises an exception when it is
			// assigned.
			table.Columns.Add(T_OUTSALE_UNIT_ARCHIVESTIME, typeof(DateTime));
			Tables.Add(table);
		}
	}
}
