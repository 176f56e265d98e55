/*
 * Builds a DataSet with one table, C_PERFORMFREQ, from the column-name constants declared below.
 * The public constructor runs BuildDataTables once to create the columns and a single-column key
 * on FREQID. Deserialization goes through the private constructor, where the base DataSet rebuilds
 * the tables. Code elsewhere reads and writes cells by the same constants, so their string values
 * must match the table's columns.
 */
using System;
using System.Data;
using System.Xml.Serialization; 
using System.Collections;

namespace EntityData.His.Common
{
	/// <summary>
	/// PerfromFreqData 表映射文件。
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class PerfromFreqData : DataSet
	{
		#region private variables


		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		#endregion

		#region constructor
		/// <summary>
		/// The base constructor restores the table and its rows from the serialized data;
		/// BuildDataTables is skipped because adding a second table with the same name would clash
		/// with the restored one.
		/// </summary>
		private PerfromFreqData(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context): base(info, context)
		{
		}

		public PerfromFreqData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{

			table = new DataTable("C_PERFORMFREQ");
        
			table.Columns.Add(C_PERFORMFREQ_FREQID, typeof(string));
			table.Columns.Add(C_PERFORMFREQ_CODENO, typeof(string));
			table.Columns.Add(C_PERFORMFREQ_SPELLNO, typeof(string));
			table.Columns.Add(C_PERFORMFREQ_STROKENO, typeof(string));
			table.Columns.Add(C_PERFORMFREQ_CUSTOMNO, typeof(string));
			table.Columns.Add(C_PERFORMFREQ_PERFORMFREQ, typeof(string));
			// TIMES is decimal, so fractional values are kept exactly rather than rounded to whole
			// numbers.
			table.Columns.Add(C_PERFORMFREQ_TIMES, typeof(decimal));
			table.Columns.Add(C_PERFORMFREQ_CHINESENAME, typeof(string));
			table.Columns.Add(C_PERFORMFREQ_SPACEDAY, typeof(int));
			table.Columns.Add(C_PERFORMFREQ_BEGINTIME, typeof(string));
			table.Columns.Add(C_PERFORMFREQ_SPACETIME, typeof(string));
			// Each weekday has its own int column. A reader must allow for DBNull.Value in any of
			// them when a row was added without setting that day.
			table.Columns.Add(C_PERFORMFREQ_MONDAY, typeof(int));
			table.Columns.Add(C_PERFORMFREQ_TUESDAY, typeof(int));
			table.Columns.Add(C_PERFORMFREQ_WEDNESDAY, typeof(int));
			table.Columns.Add(C_PERFORMFREQ_THURSDAY, typeof(int));
			table.Columns.Add(C_PERFORMFREQ_FRIDAY, typeof(int));
			table.Columns.Add(C_PERFORMFREQ_SATURDAY, typeof(int));
			table.Columns.Add(C_PERFORMFREQ_SUNDAY, typeof(int));
			table.Columns.Add(C_PERFORMFREQ_HERBSSELF, typeof(int));
			table.Columns.Add(C_PERFORMFREQ_STOPFLAG, typeof(int));
			
			// ToArray(typeof(DataColumn)) yields a typed array, so the cast succeeds; with one
			// column added the key array has length 1.
			list = new ArrayList();
			col = table.Columns[C_PERFORMFREQ_FREQID];
			list.Add(col);			
			// The key column becomes unique and rejects nulls, so inserting a second row with
			// FREQID "A" after a first with "A" throws a constraint exception.
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			this.Tables.Add(table);



		}
		#endregion

		/// <summary>
		/// These values are the column names themselves; changing one renames the column and breaks
		/// any caller that indexes with the old text.
		/// </summary>
		public const string C_PERFORMFREQ_FREQID= "FREQID";
		public const string C_PERFORMFREQ_CODENO= "CODENO";
		public const string C_PERFORMFREQ_SPELLNO= "SPELLNO";
		public const string C_PERFORMFREQ_STROKENO= "STROKENO";
		public const string C_PERFORMFREQ_CUSTOMNO= "CUSTOMNO";
		public const string C_PERFORMFREQ_PERFORMFREQ= "PERFORMFREQ";
		public const string C_PERFORMFREQ_TIMES= "TIMES";
		public const string C_PERFORMFREQ_CHINESENAME= "CHINESENAME";
		public const string C_PERFORMFREQ_SPACEDAY= "SPACEDAY";
		public const string C_PERFORMFREQ_BEGINTIME= "BEGINTIME";
		public const string C_PERFORMFREQ_SPACETIME= "SPACETIME";
		public const string C_PERFORMFREQ_MONDAY= "MONDAY";
		public const string C_PERFORMFREQ_TUESDAY= "TUESDAY";
		public const string C_PERFORMFREQ_WEDNESDAY= "WEDNESDAY";
		public const string C_PERFORMFREQ_THURSDAY= "THURSDAY";
		public const string C_PERFORMFREQ_FRIDAY= "FRIDAY";
		public const string C_PERFORMFREQ_SATURDAY= "SATURDAY";
		public const string C_PERFORMFREQ_SUNDAY= "SUNDAY";
		public const string C_PERFORMFREQ_HERBSSELF= "HERBSSELF";
		public const string C_PERFORMFREQ_STOPFLAG= "STOPFLAG";
	}
}
