/*
 * Defines C_MEDUSAGE as a DataSet with one table of nine columns: seven strings plus two int
 * columns, HERBSSELF and STOPFLAG. BuildDataTables, called from the public constructor, adds the
 * columns in constant order and then attaches the table. After deserialization the base DataSet
 * supplies the tables and the private field remains null.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the C_MEDUSAGE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class MedUsageData : DataSet
	{
		#region C_MEDUSAGE
		public const string C_MEDUSAGE_MEDUSAGE = "MEDUSAGE";
		public const string C_MEDUSAGE_USAGEID = "USAGEID";
		public const string C_MEDUSAGE_TYPE = "TYPE";
		public const string C_MEDUSAGE_CUSTOMNO = "CUSTOMNO";
		public const string C_MEDUSAGE_CODENO = "CODENO";
		public const string C_MEDUSAGE_SPELLNO = "SPELLNO";
		public const string C_MEDUSAGE_STROKENO = "STROKENO";
		public const string C_MEDUSAGE_HERBSSELF = "HERBSSELF";
		public const string C_MEDUSAGE_STOPFLAG = "STOPFLAG";
		#endregion

		DataTable table = null;

		public MedUsageData()
		{
			BuildDataTables();
		}

		protected MedUsageData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("C_MEDUSAGE");
			table.Columns.Add(C_MEDUSAGE_MEDUSAGE, typeof(string));
			table.Columns.Add(C_MEDUSAGE_USAGEID, typeof(string));
			table.Columns.Add(C_MEDUSAGE_TYPE, typeof(string));
			table.Columns.Add(C_MEDUSAGE_CUSTOMNO, typeof(string));
			table.Columns.Add(C_MEDUSAGE_CODENO, typeof(string));
			table.Columns.Add(C_MEDUSAGE_SPELLNO, typeof(string));
			table.Columns.Add(C_MEDUSAGE_STROKENO, typeof(string));
			// HERBSSELF and STOPFLAG are int rather than bool, so filter expressions must compare
			// them with numbers, as in Select("STOPFLAG = 1").
			table.Columns.Add(C_MEDUSAGE_HERBSSELF, typeof(int));
			table.Columns.Add(C_MEDUSAGE_STOPFLAG, typeof(int));
			Tables.Add(table);
		}
	}
}
