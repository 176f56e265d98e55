/*
 * Builds a DataSet holding one table, S_MEDORD_MAIN, and exposes its column names as public string
 * constants so callers can index rows without typing literals. The public constructor runs
 * BuildDataTables, which adds nineteen columns, eighteen typed as string and STOPFLAG as Int32. It
 * then keys the table on MEDORDID alone and adds it to Tables. The private serialization
 * constructor lets the DataSet base restore the schema and rows, so BuildDataTables does not run
 * on that path.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace EntityData.His.Common
{
	/// <summary>
	/// 医嘱类型名称表数据集对象
	/// </summary>
	[Serializable, DesignerCategory("Code")]
	public class MedordMainData : DataSet
	{
		/// <summary> 
		/// 医嘱类型名称表，主表名称
		/// </summary>
		
		public const string S_MEDORD_MAIN_MEDORDID = "MEDORDID";
		/// <summary>
		/// Each constant's value is the column name itself, and BuildDataTables uses the constants
		/// both to add columns and to look up the key column, so changing a value renames the
		/// column for any caller that indexes by a literal.
		/// </summary>
		public const string S_MEDORD_MAIN_MEDORDNAME = "MEDORDNAME";
		public const string S_MEDORD_MAIN_SPELLNO = "SPELLNO";
		public const string S_MEDORD_MAIN_CUSTOMNO = "CUSTOMNO";
		public const string S_MEDORD_MAIN_STROKENO = "STROKENO";
		public const string S_MEDORD_MAIN_TYPE = "TYPE";
		public const string S_MEDORD_MAIN_CHECKITEM = "CHECKITEM";
		public const string S_MEDORD_MAIN_LISITEM = "LISITEM";
		public const string S_MEDORD_MAIN_CHECKITEMID = "CHECKITEMID";
		public const string S_MEDORD_MAIN_LISITEMID = "LISITEMID";
		public const string S_MEDORD_MAIN_MEDORDTYPE = "MEDORDTYPE";
		public const string S_MEDORD_MAIN_EXCLUDETYPE = "EXCLUDETYPE";
		public const string S_MEDORD_MAIN_UNIT = "UNIT";
		public const string S_MEDORD_MAIN_INSPECTTYPE = "INSPECTTYPE";
		public const string S_MEDORD_MAIN_INSPECTCATEGORY = "INSPECTCATEGORY";
		public const string S_MEDORD_MAIN_SUBCATEGORY = "SUBCATEGORY";
		public const string S_MEDORD_MAIN_REMARK = "REMARK";
		public const string S_MEDORD_MAIN_EXEMPLAR = "EXEMPLAR";
        public const string S_MEDORD_MAIN_STOPFLAG = "STOPFLAG";
		

		/// <summary>
		/// These three fields are scratch state for BuildDataTables; after construction they still
		/// point at the table, the key column and the key list.
		/// </summary>
		private DataTable table;
		private DataColumn col;
		private ArrayList list;

		/// <summary>
		/// Used when the DataSet is deserialized: the base rebuilds tables from the
		/// SerializationInfo, and calling BuildDataTables here as well would try to add a second
		/// S_MEDORD_MAIN table, which DataSet rejects as a duplicate name.
		/// </summary>
		private MedordMainData(SerializationInfo info, StreamingContext context):base(info,context)
		{

		}

		/// <summary>
		/// 构造函数
		/// </summary>
		public MedordMainData()
		{
			BuildDataTables();
		}
		/// <summary>
		///  构造DataTable
		/// </summary>
		private void BuildDataTables()
		{

			// Columns are added in a different order from the constant declarations (CHECKITEMID
			// and LISITEMID come before CHECKITEM and LISITEM), and access by column index follows
			// this order.
			table = new DataTable("S_MEDORD_MAIN");

			table.Columns.Add(S_MEDORD_MAIN_MEDORDID,typeof(string));
			table.Columns.Add(S_MEDORD_MAIN_MEDORDNAME,typeof(string));
			table.Columns.Add(S_MEDORD_MAIN_SPELLNO,typeof(string));
			table.Columns.Add(S_MEDORD_MAIN_CUSTOMNO,typeof(string));
			table.Columns.Add(S_MEDORD_MAIN_STROKENO,typeof(string));
			table.Columns.Add(S_MEDORD_MAIN_TYPE,typeof(string));
			table.Columns.Add(S_MEDORD_MAIN_CHECKITEMID,typeof(string));
			table.Columns.Add(S_MEDORD_MAIN_LISITEMID,typeof(string));
			table.Columns.Add(S_MEDORD_MAIN_CHECKITEM,typeof(string));
			table.Columns.Add(S_MEDORD_MAIN_LISITEM,typeof(string));
			table.Columns.Add(S_MEDORD_MAIN_MEDORDTYPE,typeof(string));
			table.Columns.Add(S_MEDORD_MAIN_EXCLUDETYPE,typeof(string));
			table.Columns.Add(S_MEDORD_MAIN_UNIT,typeof(string));
			table.Columns.Add(S_MEDORD_MAIN_INSPECTTYPE,typeof(string));
			table.Columns.Add(S_MEDORD_MAIN_INSPECTCATEGORY,typeof(string));
			table.Columns.Add(S_MEDORD_MAIN_SUBCATEGORY,typeof(string));
			table.Columns.Add(S_MEDORD_MAIN_REMARK,typeof(string));
			table.Columns.Add(S_MEDORD_MAIN_EXEMPLAR,typeof(string));
            // STOPFLAG is the only non-string column, so values stored in it must be convertible
            // to Int32 or be DBNull.
            table.Columns.Add(S_MEDORD_MAIN_STOPFLAG, typeof(Int32));
			list = new ArrayList();
			// The key is the single column MEDORDID, so Rows.Find takes one value, adding a second
			// row with an existing MEDORDID throws ConstraintException, and making it the key also
			// disallows DBNull in that column.
			col = table.Columns[S_MEDORD_MAIN_MEDORDID];
			list.Add(col);
		
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			Tables.Add(table);
		}
	}
}
