/*
 * Defines a DataSet with one table, H_MEDIC_BED, of four string columns named by the constants
 * below, built once by the parameterless constructor. No key is set, so rows with equal ID values
 * are all kept.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// Typed DataSet for the H_MEDIC_BED table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class MedicBedData : DataSet
	{
		#region H_MEDIC_BED
		public const string H_MEDIC_BED_ID = "ID";
		public const string H_MEDIC_BED_MEDICTYPE = "MEDICTYPE";
		public const string H_MEDIC_BED_PERSONTYPE = "PERSONTYPE";
		public const string H_MEDIC_BED_STANDARD = "STANDARD";
		#endregion

		DataTable table = null;

		public MedicBedData()
		{
			BuildDataTables();
		}

		/// <summary>
		/// Restores from serialized data through the DataSet base; the table field stays null.
		/// </summary>
		protected MedicBedData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("H_MEDIC_BED");
			table.Columns.Add(H_MEDIC_BED_ID, typeof(string));
			table.Columns.Add(H_MEDIC_BED_MEDICTYPE, typeof(string));
			table.Columns.Add(H_MEDIC_BED_PERSONTYPE, typeof(string));
			table.Columns.Add(H_MEDIC_BED_STANDARD, typeof(string));
			Tables.Add(table);
		}
	}
}
