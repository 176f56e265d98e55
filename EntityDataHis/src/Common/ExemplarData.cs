/*
 * A typed DataSet that holds one table, C_EXEMPLAR, with five string columns keyed on ID. The
 * public constructor builds this schema and adds the table. The serialization constructor leaves
 * restoring tables to the base DataSet.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Data;

namespace EntityData.His.Common
{
	/// <summary>
	/// ExemplarData 的摘要说明。
	/// </summary>
	[Serializable]
    [DesignerCategory("Code")]
	public class ExemplarData : DataSet
	{

		/// <summary>
		/// Column names used to build the table and to read its rows. EXEMPLAR_TABLE equals the
		/// literal name that BulidDataTables gives the table.
		/// </summary>
		public const string C_ECEMPLAR_ID = "ID";
		public const string C_ECEMPLAR_CODENO = "CODENO";
		public const string C_ECEMPLAR_SPELLNO = "SPELLNO";
		public const string C_ECEMPLAR_CUSTOMNO = "CUSTOMNO";
		public const string C_ECEMPLAR_ECEMPLAR = "EXEMPLAR";
		public const string EXEMPLAR_TABLE = "C_EXEMPLAR";

		/// <summary>
		/// These fields are set only by BulidDataTables, so after deserialization they stay null.
		/// </summary>
		private DataTable table;
		private DataColumn col;
		
		private ArrayList list;

		/// <summary>
		/// 构造函数
		/// </summary>
		private ExemplarData(SerializationInfo info, StreamingContext context):base(info,context)
		{
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		public ExemplarData():base()
		{
			BulidDataTables();
		}

		/// <summary>
		/// 建立 C_EXEMPLAR 表的表结构。
		/// </summary>
		private void BulidDataTables()
		{
			table = new DataTable("C_EXEMPLAR");

			table.Columns.Add(C_ECEMPLAR_ID,typeof(string));
			table.Columns.Add(C_ECEMPLAR_CODENO,typeof(string));
			table.Columns.Add(C_ECEMPLAR_SPELLNO,typeof(string));
			table.Columns.Add(C_ECEMPLAR_CUSTOMNO,typeof(string));
			table.Columns.Add(C_ECEMPLAR_ECEMPLAR,typeof(string));

			list = new ArrayList();

			col = table.Columns[C_ECEMPLAR_ID];
			list.Add(col);

			// With ID as the primary key, the DataTable rejects a second row with the same ID and
			// does not allow a null ID.
			table.PrimaryKey=(DataColumn[])list.ToArray(typeof(DataColumn));

			Tables.Add(table);

		}
	}
}
