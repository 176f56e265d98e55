/*
 * Builds a DataSet with one table, M_PLANMEDIC, whose nine columns are named by the public
 * constants. The public constructor runs BuildDataTables to create and register the table. The
 * serialization constructor leaves the base DataSet to rebuild tables from the serialized data, so
 * the private table field is assigned only on the first path.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Medicare
{
	/// <summary>
	/// Typed DataSet for the M_PLANMEDIC table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class MplanMedicData : DataSet
	{
		#region M_PLANMEDIC
		public const string M_PLANMEDIC_ID = "ID";
		public const string M_PLANMEDIC_MDEICCONFINE = "MDEICCONFINE";
		public const string M_PLANMEDIC_MEDICTYPE = "MEDICTYPE";
		public const string M_PLANMEDIC_OFFICIAL = "OFFICIAL";
		public const string M_PLANMEDIC_PATIENTSTATE = "PATIENTSTATE";
		public const string M_PLANMEDIC_PATIENTTYPE = "PATIENTTYPE";
		public const string M_PLANMEDIC_RATE = "RATE";
		public const string M_PLANMEDIC_MAXVALUE = "MAXVALUE";
		public const string M_PLANMEDIC_MINVALUE = "MINVALUE";
		#endregion

		DataTable table = null;

		public MplanMedicData()
		{
			BuildDataTables();
		}

		protected MplanMedicData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("M_PLANMEDIC");
			table.Columns.Add(M_PLANMEDIC_ID, typeof(string));
			table.Columns.Add(M_PLANMEDIC_MDEICCONFINE, typeof(string));
			table.Columns.Add(M_PLANMEDIC_MEDICTYPE, typeof(string));
			table.Columns.Add(M_PLANMEDIC_OFFICIAL, typeof(string));
			table.Columns.Add(M_PLANMEDIC_PATIENTSTATE, typeof(string));
			table.Columns.Add(M_PLANMEDIC_PATIENTTYPE, typeof(string));
			table.Columns.Add(M_PLANMEDIC_RATE, typeof(string));
			// MAXVALUE is the only numeric column; RATE and MINVALUE are strings, so values read
			// from them need converting before any arithmetic.
			table.Columns.Add(M_PLANMEDIC_MAXVALUE, typeof(int));
			table.Columns.Add(M_PLANMEDIC_MINVALUE, typeof(string));
			Tables.Add(table);
		}
	}
}
