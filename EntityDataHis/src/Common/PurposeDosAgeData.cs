/*
 * Creates a serializable DataSet holding one T_PURPOSE_DOSAGE table with four string columns named
 * by the constants. With no primary key or relations, the table is only a flat container, and
 * duplicate DOSAGENO values are accepted.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the T_PURPOSE_DOSAGE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class PurposeDosAgeData : DataSet
	{
		#region T_PURPOSE_DOSAGE
		public const string T_PURPOSE_DOSAGE_DOSAGENO = "DOSAGENO";
		public const string T_PURPOSE_DOSAGE_LEECHDOMPURPOSENO = "LEECHDOMPURPOSENO";
		public const string T_PURPOSE_DOSAGE_PURPOSEDOSAGE = "PURPOSEDOSAGE";
		public const string T_PURPOSE_DOSAGE_CLASSPURPOSE = "CLASSPURPOSE";
		#endregion

		/// <summary>
		/// Only BuildDataTables assigns this field. Instances made by the deserializing constructor
		/// keep it null.
		/// </summary>
		DataTable table = null;

		public PurposeDosAgeData()
		{
			BuildDataTables();
		}

		protected PurposeDosAgeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			// Callers reach these rows by passing this table name to Tables[...].
			table = new DataTable("T_PURPOSE_DOSAGE");
			table.Columns.Add(T_PURPOSE_DOSAGE_DOSAGENO, typeof(string));
			table.Columns.Add(T_PURPOSE_DOSAGE_LEECHDOMPURPOSENO, typeof(string));
			table.Columns.Add(T_PURPOSE_DOSAGE_PURPOSEDOSAGE, typeof(string));
			table.Columns.Add(T_PURPOSE_DOSAGE_CLASSPURPOSE, typeof(string));
			Tables.Add(table);
		}
	}
}
