/*
 * Builds a DataSet holding one DataTable, O_DISINFECTUNIT, with eight columns whose names are kept
 * as public constants, so callers can read and write row values through the constants rather than
 * literals.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Operation
{
	/// <summary>
	/// Typed DataSet for the O_DISINFECTUNIT table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class DisinfectUnitData : DataSet
	{
		#region O_DISINFECTUNIT
		public const string O_DISINFECTUNIT_CODENO = "CODENO";
		public const string O_DISINFECTUNIT_SPELLNO = "SPELLNO";
		public const string O_DISINFECTUNIT_STROKENO = "STROKENO";
		public const string O_DISINFECTUNIT_CUSTOMNO = "CUSTOMNO";
		public const string O_DISINFECTUNIT_DISINFECTUNIT = "DISINFECTUNIT";
		public const string O_DISINFECTUNIT_ALARMTIME = "ALARMTIME";
		public const string O_DISINFECTUNIT_TOTALTIME = "TOTALTIME";
		public const string O_DISINFECTUNIT_DISINFECTUNITNO = "DISINFECTUNITNO";
		#endregion

		/// <summary>
		/// Set only by BuildDataTables; an instance made by the serialization constructor leaves it
		/// null.
		/// </summary>
		DataTable table = null;

		public DisinfectUnitData()
		{
			BuildDataTables();
		}

		/// <summary>
		/// Passes the serialized state to the DataSet base constructor and skips BuildDataTables,
		/// so the tables come from the stream.
		/// </summary>
		protected DisinfectUnitData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("O_DISINFECTUNIT");
			table.Columns.Add(O_DISINFECTUNIT_CODENO, typeof(string));
			table.Columns.Add(O_DISINFECTUNIT_SPELLNO, typeof(string));
			table.Columns.Add(O_DISINFECTUNIT_STROKENO, typeof(string));
			table.Columns.Add(O_DISINFECTUNIT_CUSTOMNO, typeof(string));
			table.Columns.Add(O_DISINFECTUNIT_DISINFECTUNIT, typeof(string));
			// ALARMTIME and TOTALTIME hold DateTime values; the other six columns hold strings.
			table.Columns.Add(O_DISINFECTUNIT_ALARMTIME, typeof(DateTime));
			table.Columns.Add(O_DISINFECTUNIT_TOTALTIME, typeof(DateTime));
			table.Columns.Add(O_DISINFECTUNIT_DISINFECTUNITNO, typeof(string));
			// Being the only table added, it is Tables[0] as well as Tables["O_DISINFECTUNIT"] on
			// a new instance.
			Tables.Add(table);
		}
	}
}
