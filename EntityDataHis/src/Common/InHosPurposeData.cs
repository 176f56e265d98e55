/*
 * Gives H_INHOS_PURPOSE an in-memory shape: a DataSet with one table of six string columns whose
 * names come from the constants below. The parameterless constructor builds and attaches the
 * table. The protected SerializationInfo constructor does not call BuildDataTables, because
 * DataSet's own deserialization restores the tables, so table is left null there.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Common
{
	/// <summary>
	/// Typed DataSet for the H_INHOS_PURPOSE table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class InHosPurposeData : DataSet
	{
		#region H_INHOS_PURPOSE
		public const string H_INHOS_PURPOSE_INHOSPURPOSEID = "INHOSPURPOSEID";
		public const string H_INHOS_PURPOSE_CODENO = "CODENO";
		public const string H_INHOS_PURPOSE_SPELLNO = "SPELLNO";
		public const string H_INHOS_PURPOSE_CUSTOMNO = "CUSTOMNO";
		public const string H_INHOS_PURPOSE_STROKENO = "STROKENO";
		public const string H_INHOS_PURPOSE_INHOSPURPOSE = "INHOSPURPOSE";
		#endregion

		DataTable table = null;

		public InHosPurposeData()
		{
			BuildDataTables();
		}

		/// <summary>
		/// If BuildDataTables also ran here, it would add a second table named H_INHOS_PURPOSE next
		/// to the restored one, and DataTableCollection.Add would throw a DuplicateNameException.
		/// </summary>
		protected InHosPurposeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("H_INHOS_PURPOSE");
			table.Columns.Add(H_INHOS_PURPOSE_INHOSPURPOSEID, typeof(string));
			table.Columns.Add(H_INHOS_PURPOSE_CODENO, typeof(string));
			table.Columns.Add(H_INHOS_PURPOSE_SPELLNO, typeof(string));
			table.Columns.Add(H_INHOS_PURPOSE_CUSTOMNO, typeof(string));
			table.Columns.Add(H_INHOS_PURPOSE_STROKENO, typeof(string));
			table.Columns.Add(H_INHOS_PURPOSE_INHOSPURPOSE, typeof(string));
			Tables.Add(table);
		}
	}
}
