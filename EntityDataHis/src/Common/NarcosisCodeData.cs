/*
 * Builds a DataSet holding one table, C_NARCOSISCODE, whose six columns are all strings and whose
 * key is the NARID column. The public constructor creates that schema through BuildDataTables. The
 * private serialization constructor skips BuildDataTables and lets the DataSet base read tables
 * from the serialized stream.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections;

namespace EntityData.His.Common
{
	[DesignerCategoryAttribute("Code"), Serializable()]
	public class NarcosisCodeData: DataSet
	{
		#region 常量定义
		/// <summary>麻醉分级代码ID</summary>
		public const string C_NARCOSISCODE_NARID = "NARID";
		/// <summary>麻醉分级代码</summary>
		public const string C_NARCOSISCODE_CODENO = "CODENO";
		/// <summary>拼音码</summary>
		public const string C_NARCOSISCODE_SPELLNO = "SPELLNO";
		/// <summary>五笔码</summary>
		public const string C_NARCOSISCODE_STROKENO = "STROKENO";
		/// <summary>自定义码</summary>
		public const string C_NARCOSISCODE_CUSTOMNO = "CUSTOMNO";
		/// <summary>麻醉</summary>
		public const string C_NARCOSISCODE_NARCOSIS = "NARCOSIS";

		#endregion

		#region 私有变量

		/// <summary>
		/// These three fields are only written while BuildDataTables runs; afterwards only table
		/// still refers to something in use, the table added to Tables.
		/// </summary>
		private DataTable table;
		private DataColumn col;
		private ArrayList list;

		#endregion

		/// <summary>
		/// Used by runtime deserialization, not by callers; no columns or keys are built here.
		/// </summary>
		private NarcosisCodeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public NarcosisCodeData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{
			table = new DataTable("C_NARCOSISCODE");
			table.Columns.Add(C_NARCOSISCODE_NARID, typeof(System.String)); 
			table.Columns.Add(C_NARCOSISCODE_CODENO, typeof(System.String)); 
			table.Columns.Add(C_NARCOSISCODE_SPELLNO, typeof(System.String)); 
			table.Columns.Add(C_NARCOSISCODE_STROKENO, typeof(System.String)); 
			table.Columns.Add(C_NARCOSISCODE_CUSTOMNO, typeof(System.String)); 
			table.Columns.Add(C_NARCOSISCODE_NARCOSIS, typeof(System.String)); 
                        
			#region 主键
                                                
			list = new ArrayList();
			col = table.Columns[C_NARCOSISCODE_NARID];
			list.Add(col);
			// Setting PrimaryKey marks NARID as not nullable and adds a unique constraint, so
			// adding a row whose NARID is null or already present throws.
			// ToArray(typeof(DataColumn)) returns a plain Array, hence the cast.
			table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));
                                                
			#endregion

			// Callers reach the table by its name, for example Tables["C_NARCOSISCODE"], and its
			// columns by the constants above.
			base.Tables.Add(table);
		}
	}
}
