/*
 * Provides an in-memory form of C_MEDRECTYPE: a DataSet holding one table of eight columns, with
 * ORDERID typed int and the rest typed string. The public constructor runs BuildDataTables, which
 * adds the columns in constant order and then registers the table. Deserialization goes through
 * the protected constructor, where DataSet restores the tables itself.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the C_MEDRECTYPE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class MedRecTypeData : DataSet
	{
		#region C_MEDRECTYPE
		public const string C_MEDRECTYPE_CODENO = "CODENO";
		public const string C_MEDRECTYPE_CUSTOMNO = "CUSTOMNO";
		public const string C_MEDRECTYPE_MEDRECID = "MEDRECID";
		public const string C_MEDRECTYPE_MEDRECTYPE = "MEDRECTYPE";
		public const string C_MEDRECTYPE_ORDERID = "ORDERID";
		public const string C_MEDRECTYPE_SPELLNO = "SPELLNO";
		public const string C_MEDRECTYPE_STROKENO = "STROKENO";
		public const string C_MEDRECTYPE_USETYPE = "USETYPE";
		#endregion

		DataTable table = null;

		public MedRecTypeData()
		{
			BuildDataTables();
		}

		protected MedRecTypeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("C_MEDRECTYPE");
			table.Columns.Add(C_MEDRECTYPE_CODENO, typeof(string));
			table.Columns.Add(C_MEDRECTYPE_CUSTOMNO, typeof(string));
			table.Columns.Add(C_MEDRECTYPE_MEDRECID, typeof(string));
			table.Columns.Add(C_MEDRECTYPE_MEDRECTYPE, typeof(string));
			// ORDERID is the only numeric column, so sorting a DataView on it puts 2 before 10. A
			// string column would put "10" before "2".
			table.Columns.Add(C_MEDRECTYPE_ORDERID, typeof(int));
			table.Columns.Add(C_MEDRECTYPE_SPELLNO, typeof(string));
			table.Columns.Add(C_MEDRECTYPE_STROKENO, typeof(string));
			table.Columns.Add(C_MEDRECTYPE_USETYPE, typeof(string));
			Tables.Add(table);
		}
	}
}
