/*
 * Builds a serializable DataSet with one table, T_PLUS_FEE, whose four columns are keyed on
 * OFFICEID. The public constructor creates the schema through BuildDataTables, and the private one
 * hands serialized data to the base DataSet.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
namespace EntityData.His.Disjoin
{
	/// <summary>
	///		Summary description for PlusFeeData.
	/// </summary>
	[Serializable,DesignerCategoryAttribute("Code")]
	public class PlusFeeData : DataSet
	{
		//文本字段定义
		public const String T_PLUS_FEE_REMARK = "REMARK";
		public const String T_PLUS_FEE_OFFICEID = "OFFICEID";
		public const String T_PLUS_FEE_PLUSFEE = "PLUSFEE";
		public const String T_PLUS_FEE_OFFICE = "OFFICE";

		private DataTable table;
		private DataColumn col;
		private ArrayList list;

		/// <summary>
		/// PlusFeeData constructor.
		/// </summary>
		private PlusFeeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public PlusFeeData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{//构建表
			//the definition of table
			this.table = new DataTable("T_PLUS_FEE");
			this.table.Columns.Add(T_PLUS_FEE_OFFICEID, typeof(string));
			this.table.Columns.Add(T_PLUS_FEE_OFFICE, typeof(string));
			// PLUSFEE is the only decimal column; a string such as "12.50" assigned to it is
			// converted on assignment, and text that cannot convert throws an ArgumentException.
			this.table.Columns.Add(T_PLUS_FEE_PLUSFEE, typeof(decimal));
			this.table.Columns.Add(T_PLUS_FEE_REMARK, typeof(string));			

			//创建索引
			this.list = new ArrayList();
			this.col = this.table.Columns[T_PLUS_FEE_OFFICEID];
			this.list.Add(this.col);
			// With OFFICEID as the key, each office can have only one row here, and a second row
			// with the same OFFICEID throws a ConstraintException.
			this.table.PrimaryKey = (DataColumn[]) this.list.ToArray(typeof(DataColumn));
			this.Tables.Add(this.table);
		}
	}
}
