/*
 * Defines a DataSet with one table, O_LUMINOSITY, holding two string readings, an integer ID and a
 * mark column, keyed on ID.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Data;

namespace EntityData.His.Common
{
	/// <summary>
	/// O_LUMINOSITY
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class LuminosityData : System.Data.DataSet
	{
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private ArrayList list;

		public const string O_LUMINOSITY_ASTIGMOMETER = "ASTIGMOMETER";
		public const string O_LUMINOSITY_DIOPTER = "DIOPTER";
		public const string O_LUMINOSITY_ID = "ID";
		public const string O_LUMINOSITY_MARK = "MARK";

		/// <summary>
		/// 亮度
		/// </summary>
		public LuminosityData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{
			
			table = new System.Data.DataTable("O_LUMINOSITY");
			table.Columns.Add(O_LUMINOSITY_ASTIGMOMETER, typeof(string));
			table.Columns.Add(O_LUMINOSITY_DIOPTER, typeof(string));
			// ID is the only int column and the primary key, so Rows.Find takes an int and each ID
			// may appear only once.
			table.Columns.Add(O_LUMINOSITY_ID, typeof(int));
			table.Columns.Add(O_LUMINOSITY_MARK, typeof(string));
			list = new ArrayList();
			col = table.Columns[O_LUMINOSITY_ID];
			list.Add(col);
			table.PrimaryKey = (System.Data.DataColumn[])(list.ToArray(typeof(System.Data.DataColumn)));

			Tables.Add(table);
		}

		/// <summary>
		/// Serialization constructor; the base DataSet restores the table from the stream without
		/// calling BuildDataTables.
		/// </summary>
		private LuminosityData(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
	}
}
