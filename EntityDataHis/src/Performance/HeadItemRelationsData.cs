/*
 * Defines an empty PER_HEADITEMRELATIONS table with int FORMSID and HEADID, a text ITEMID and a
 * decimal AMOUNT. It is built by the public constructor and restored by the DataSet base when
 * deserialized.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EntityData.His.Performance
{
	/// <summary>
	/// Typed DataSet for the PER_HEADITEMRELATIONS table, with the columns that its DAO's SQL names.
	/// </summary>
	[DesignerCategory("Code")]
	[System.SerializableAttribute()]
	public class HeadItemRelationsData : DataSet
	{
		#region PER_HEADITEMRELATIONS
		public const string PER_HEADITEMRELATIONS_FORMSID = "FORMSID";
		public const string PER_HEADITEMRELATIONS_HEADID = "HEADID";
		public const string PER_HEADITEMRELATIONS_ITEMID = "ITEMID";
		public const string PER_HEADITEMRELATIONS_AMOUNT = "AMOUNT";
		#endregion

		DataTable table = null;

		public HeadItemRelationsData()
		{
			BuildDataTables();
		}

		protected HeadItemRelationsData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private void BuildDataTables()
		{
			table = new DataTable("PER_HEADITEMRELATIONS");
			// FORMSID and HEADID are int, so a decimal 3.5 set into either is rounded to even and
			// stored as 4.
			table.Columns.Add(PER_HEADITEMRELATIONS_FORMSID, typeof(int));
			table.Columns.Add(PER_HEADITEMRELATIONS_HEADID, typeof(int));
			table.Columns.Add(PER_HEADITEMRELATIONS_ITEMID, typeof(string));
			table.Columns.Add(PER_HEADITEMRELATIONS_AMOUNT, typeof(decimal));
			// The table becomes Tables[0], the only table in the set.
			Tables.Add(table);
		}
	}
}
