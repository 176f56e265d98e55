/*
 * Defines a DataSet with one table, IF_OCCUPATION, holding an integer OCCUPATIONID key, a name
 * string and an integer STATE.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Data;
namespace EntityData.His.Infection
{
	/// <summary>
	/// IF_OCCUPATION
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class OccupationData : System.Data.DataSet
	{
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private ArrayList list;

		public const string IF_OCCUPATION_OCCUPATIONID = "OCCUPATIONID";
		public const string IF_OCCUPATION_OCCUPATIONNAME = "OCCUPATIONNAME";
		public const string IF_OCCUPATION_STATE = "STATE";

		/// <summary>
		/// 职业字典
		/// </summary>
		public OccupationData()
		{
			BuildDataTables();
		}
		private void BuildDataTables()
		{
			
			table = new System.Data.DataTable("IF_OCCUPATION");
			// OCCUPATIONID and STATE are int columns; OCCUPATIONNAME is the only string.
			table.Columns.Add(IF_OCCUPATION_OCCUPATIONID, typeof(int));
			table.Columns.Add(IF_OCCUPATION_OCCUPATIONNAME, typeof(string));
			table.Columns.Add(IF_OCCUPATION_STATE, typeof(int));
			list = new ArrayList();
			col = table.Columns[IF_OCCUPATION_OCCUPATIONID];
			list.Add(col);
			// OCCUPATIONID is the sole key, so each ID may appear only once and Rows.Find takes
			// one int.
			table.PrimaryKey = (System.Data.DataColumn[])(list.ToArray(typeof(System.Data.DataColumn)));

			Tables.Add(table);
		}
		/// <summary>
		/// Serialization constructor that relies on the DataSet base to restore the table.
		/// </summary>
		private OccupationData(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
	}
}
