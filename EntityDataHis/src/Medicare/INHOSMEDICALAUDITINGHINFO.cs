/*
 * Builds an in-memory DataSet with one table, INHOSAUDITINGINFO, made of seven typed columns and a
 * two-column primary key, so callers can fill, look up and serialize rows through the column-name
 * constants below. The parameterless constructor creates the schema through BuildDataTables. The
 * serialization constructor skips that step and lets the DataSet base restore the tables from the
 * serialized data.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Medicare
{
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class INHOSMEDICALAUDITINGHINFO : DataSet
	{
		#region INHOSAUDITINGINFO
		public const string INHOSAUDITINGINFO_REBATEID = "REBATEID";
		public const string INHOSAUDITINGINFO_INHOSID = "INHOSID";
		public const string INHOSAUDITINGINFO_INHOSTIMES = "INHOSTIMES";
		public const string INHOSAUDITINGINFO_AREA = "AREA";
		public const string INHOSAUDITINGINFO_CURRENTSTARTEMONEY = "CURRENTSTARTEMONEY";
		public const string INHOSAUDITINGINFO_HISTORYSTARTEMONEY = "HISTORYSTARTEMONEY";
		public const string INHOSAUDITINGINFO_MEDICALYEARS = "MEDICALYEARS";
		#endregion

		/// <summary>
		/// Working fields for BuildDataTables: col and list are used only to assemble the primary
		/// key, and after construction table refers to the one table in the set.
		/// </summary>
		DataTable table = null;
		DataColumn col = null;
		ArrayList list = null;

		public INHOSMEDICALAUDITINGHINFO()
		{
			BuildDataTables();
		}

		public INHOSMEDICALAUDITINGHINFO(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("INHOSAUDITINGINFO");
			table.Columns.Add(INHOSAUDITINGINFO_REBATEID, typeof(string));
			table.Columns.Add(INHOSAUDITINGINFO_INHOSID, typeof(string));
			table.Columns.Add(INHOSAUDITINGINFO_INHOSTIMES, typeof(int));
			table.Columns.Add(INHOSAUDITINGINFO_AREA, typeof(string));
			table.Columns.Add(INHOSAUDITINGINFO_CURRENTSTARTEMONEY, typeof(decimal));
			table.Columns.Add(INHOSAUDITINGINFO_HISTORYSTARTEMONEY, typeof(decimal));
			table.Columns.Add(INHOSAUDITINGINFO_MEDICALYEARS, typeof(int));

			list = new ArrayList();
			col = table.Columns[INHOSAUDITINGINFO_INHOSID];
			list.Add(col);
			col = table.Columns[INHOSAUDITINGINFO_INHOSTIMES];
			list.Add(col);
			// The key makes INHOSID and INHOSTIMES non-null and unique as a pair, so a second row
			// with the same pair throws. Rows.Find takes values in this order, e.g. Find(new
			// object[] { "A1", 2 }).
			table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));
			Tables.Add(table);
		}
	}
}
