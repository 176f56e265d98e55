/*
 * Builds a DataSet with a single table, INPUTTYPE, holding five string columns keyed on TYPEID.
 * Only the public constructor runs BuildDataTables. The private serialization constructor passes
 * the stream to the DataSet base instead.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections;

namespace EntityData.His.Doctor
{
	[DesignerCategoryAttribute("Code"), Serializable()]
	public class InputTypeData: DataSet
	{
		#region 常量定义
		/// <summary>类型ID</summary>
		public const string INPUTTYPE_TYPEID = "TYPEID";
		/// <summary>内容</summary>
		public const string INPUTTYPE_CONTENT = "CONTENT";
		/// <summary>拼音码</summary>
		public const string INPUTTYPE_PYM = "PYM";
		/// <summary>助记码</summary>
		public const string INPUTTYPE_ZJM = "ZJM";
		/// <summary>备注</summary>
		public const string INPUTTYPE_MARK = "MARK";

		#endregion

		#region 私有变量

		private DataTable table;
		private DataColumn col;
		private ArrayList list;

		#endregion

		/// <summary>
		/// Runtime deserialization enters here; the schema then comes from the stream, since
		/// BuildDataTables is not called.
		/// </summary>
		private InputTypeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public InputTypeData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{
			table = new DataTable("INPUTTYPE");
			table.Columns.Add(INPUTTYPE_TYPEID, typeof(System.String)); 
			table.Columns.Add(INPUTTYPE_CONTENT, typeof(System.String)); 
			table.Columns.Add(INPUTTYPE_PYM, typeof(System.String)); 
			table.Columns.Add(INPUTTYPE_ZJM, typeof(System.String)); 
			table.Columns.Add(INPUTTYPE_MARK, typeof(System.String)); 
                        
			#region 主键
                                                
			list = new ArrayList();
			col = table.Columns[INPUTTYPE_TYPEID];
			list.Add(col);
			// With TYPEID as the key, TYPEID may not be null and must be unique. A second row with
			// the same TYPEID throws instead of replacing the first, and rows can be looked up
			// with Rows.Find(typeId).
			table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));
                                                
			#endregion

			// The table joins the DataSet only after its key is set, so the table is complete when
			// it is added.
			base.Tables.Add(table);
		}
	}
}
