/*
 * Builds a typed DataSet with one table, YBJK_MAXLSH: a string LSHTYPE column and int columns
 * MZLSH and ZYLSH. The public constructor builds this schema with LSHTYPE as the sole primary key,
 * so each LSHTYPE value may occur in one row only.
 */
using System;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.Runtime.Serialization;


namespace EntityData.His.Medicare
{
	[Serializable()]
	[DesignerCategoryAttribute("Code")]
	public class YBJK_MAXLSHData : DataSet
	{
		public const string YBJK_MAXLSH_LSHTYPE = "LSHTYPE";
		public const string YBJK_MAXLSH_MZLSH = "MZLSH";
		public const string YBJK_MAXLSH_ZYLSH = "ZYLSH";

		DataTable table;
		DataColumn col;
		ArrayList list;

		/// <summary>
		/// Restores the tables from serialized data through the DataSet base; BuildDataTables does
		/// not run here.
		/// </summary>
		private YBJK_MAXLSHData(SerializationInfo info, StreamingContext context) : base(info, context) 
		{
		}

		public YBJK_MAXLSHData()
		{
			this.BuildDataTables();
		}

		private void BuildDataTables()
		{
			table = new DataTable("YBJK_MAXLSH");

			table.Columns.Add(YBJK_MAXLSH_LSHTYPE, typeof(string));
			table.Columns.Add(YBJK_MAXLSH_MZLSH, typeof(int));
			table.Columns.Add(YBJK_MAXLSH_ZYLSH, typeof(int));

			list = new ArrayList();
			col = table.Columns[YBJK_MAXLSH_LSHTYPE];
			list.Add(col);
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

			Tables.Add(table);
		}
	} 
}
