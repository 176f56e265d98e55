/*
 * Defines the in-memory shape of the T_LEECHDOM_SOURCE table as a DataSet holding one table of six
 * typed columns, keyed by the decimal LEEDOMSOURCEID. The public constructor builds the columns
 * and key and registers the table. The serialization constructor instead lets the DataSet base
 * rebuild the tables from the serialized data.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Collections;
namespace EntityData.His.Common
{
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class MedSourceData : DataSet
	{
		/// <summary>
		/// 药品来源主键
		/// </summary>
		public const string T_LEECHDOM_SOURCE_LEEDOMSOURCEID = "LEEDOMSOURCEID";

		/// <summary>
		/// 编码
		/// </summary>
		public const string T_LEECHDOM_SOURCE_CODENO = "CODENO";

		/// <summary>
		/// 拼音
		/// </summary>
		public const string T_LEECHDOM_SOURCE_SPELLNO = "SPELLNO";

		/// <summary>
		/// 自定义编号
		/// </summary>
		public const string T_LEECHDOM_SOURCE_CUSTOMNO = "CUSTOMNO";

		/// <summary>
		/// 笔画
		/// </summary>
		public const string T_LEECHDOM_SOURCE_STROKENO = "STROKENO";

		/// <summary>
		/// 药品来源
		/// </summary>
		public const string T_LEECHDOM_SOURCE_LEECHDOMSOURCE = "LEECHDOMSOURCE";

		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		/// <summary>
		/// This path never runs BuildDataTables, so the table, col and list fields stay null, and
		/// callers must reach the table through Tables["T_LEECHDOM_SOURCE"].
		/// </summary>
		private MedSourceData(SerializationInfo info,StreamingContext context):base(info,context)
		{

		}
		public MedSourceData()
		{
			BuildDataTables();
		}
		private void BuildDataTables()
		{
			table = new DataTable("T_LEECHDOM_SOURCE");
			table.Columns.Add(T_LEECHDOM_SOURCE_LEEDOMSOURCEID,typeof(decimal));
			table.Columns.Add(T_LEECHDOM_SOURCE_CODENO,typeof(string));
			table.Columns.Add(T_LEECHDOM_SOURCE_SPELLNO,typeof(string));
			table.Columns.Add(T_LEECHDOM_SOURCE_CUSTOMNO,typeof(string));
			table.Columns.Add(T_LEECHDOM_SOURCE_STROKENO,typeof(string));
			table.Columns.Add(T_LEECHDOM_SOURCE_LEECHDOMSOURCE,typeof(string));
			// Once this one-column key is set, LEEDOMSOURCEID refuses DBNull, and adding a second
			// row with an equal value throws a ConstraintException.
			list = new ArrayList();
			col = table.Columns[T_LEECHDOM_SOURCE_LEEDOMSOURCEID];
			list.Add(col);
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			this.Tables.Add(table);
		}
	}
}
