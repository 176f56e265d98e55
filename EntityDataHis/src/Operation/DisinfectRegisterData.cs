/*
 * Builds a typed DataSet with one table, O_DISINFECTREGISTER, of twelve columns named by the
 * public constants: DISINFECTTIME as decimal, REGISTERDATE as DateTime and the rest as strings.
 * The public constructor runs BuildDataTables, which adds the columns, makes REGISTERNO the single
 * primary key and then adds the table to the DataSet.
 */
using System;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.Runtime.Serialization;


namespace EntityData.His.Operation
{
	[Serializable()]
	[DesignerCategoryAttribute("Code")]
	public class DisinfectRegisterData : DataSet
	{
		public const string O_DISINFECTREGISTER_DISINFECTTIME = "DISINFECTTIME";
		public const string O_DISINFECTREGISTER_DUTYMANID = "DUTYMANID";
		public const string O_DISINFECTREGISTER_EFFECTCHECKID = "EFFECTCHECKID";
		public const string O_DISINFECTREGISTER_CHECKAGE = "CHECKAGE";
		public const string O_DISINFECTREGISTER_EXISTPROBLEM = "EXISTPROBLEM";
		public const string O_DISINFECTREGISTER_DISINFECTCHECKNO = "DISINFECTCHECKNO";
		public const string O_DISINFECTREGISTER_REGISTERNO = "REGISTERNO";
		public const string O_DISINFECTREGISTER_REGISTERDATE = "REGISTERDATE";
		public const string O_DISINFECTREGISTER_DISINFECTUNIT = "DISINFECTUNIT";
		public const string O_DISINFECTREGISTER_DISINFECTTYPE = "DISINFECTTYPE";
		public const string O_DISINFECTREGISTER_ADOPTSTEP = "ADOPTSTEP";
		public const string O_DISINFECTREGISTER_OPERATORID = "OPERATORID";

		DataTable table;
		DataColumn col;
		ArrayList list;

		/// <summary>
		/// Restores the tables from serialized data through the DataSet base; BuildDataTables is
		/// not called, so the table, col and list fields stay null.
		/// </summary>
		private DisinfectRegisterData(SerializationInfo info, StreamingContext context) : base(info, context) 
		{
		}

		public DisinfectRegisterData()
		{
			this.BuildDataTables();
		}

		private void BuildDataTables()
		{
			table = new DataTable("O_DISINFECTREGISTER");

			table.Columns.Add(O_DISINFECTREGISTER_DISINFECTTIME, typeof(decimal));
			table.Columns.Add(O_DISINFECTREGISTER_DUTYMANID, typeof(string));
			table.Columns.Add(O_DISINFECTREGISTER_EFFECTCHECKID, typeof(string));
			table.Columns.Add(O_DISINFECTREGISTER_CHECKAGE, typeof(string));
			table.Columns.Add(O_DISINFECTREGISTER_EXISTPROBLEM, typeof(string));
			table.Columns.Add(O_DISINFECTREGISTER_DISINFECTCHECKNO, typeof(string));
			table.Columns.Add(O_DISINFECTREGISTER_REGISTERNO, typeof(string));
			table.Columns.Add(O_DISINFECTREGISTER_REGISTERDATE, typeof(DateTime));
			table.Columns.Add(O_DISINFECTREGISTER_DISINFECTUNIT, typeof(string));
			table.Columns.Add(O_DISINFECTREGISTER_DISINFECTTYPE, typeof(string));
			table.Columns.Add(O_DISINFECTREGISTER_ADOPTSTEP, typeof(string));
			table.Columns.Add(O_DISINFECTREGISTER_OPERATORID, typeof(string));

			list = new ArrayList();
			// Looked up by name only after all columns are added; the indexer returns null for a
			// name not yet in the collection.
			col = table.Columns[O_DISINFECTREGISTER_REGISTERNO];
			list.Add(col);
			// Setting PrimaryKey makes REGISTERNO unique and non-null: adding a second row with
			// the same REGISTERNO throws a ConstraintException.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

			Tables.Add(table);
		}
	} 
}
