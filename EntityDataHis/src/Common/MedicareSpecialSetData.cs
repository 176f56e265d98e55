/*
 * Declares the T_MEDICARESPECIALSET table as a DataSet with one table of four columns, keyed on
 * the integer CODE. Construction builds and registers the table in one pass, while deserialization
 * leaves that work to the DataSet base.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.Collections;
namespace EntityData.His.Common
{
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class MedicareSpecialSetData : DataSet
	{
		/// <summary>
		/// 代码
		/// </summary>
		public const string T_MEDICARESPECIALSET_CODE = "CODE";

		/// <summary>
		/// 特殊设置名称
		/// </summary>
		public const string T_MEDICARESPECIALSET_SPECIALSETNAME = "SPECIALSETNAME";

		/// <summary>
		/// 标准名称
		/// </summary>
		public const string T_MEDICARESPECIALSET_STANDARDNAME = "STANDARDNAME";

		/// <summary>
		/// 标准值
		/// </summary>
		public const string T_MEDICARESPECIALSET_STANDARDVALUE = "STANDARDVALUE";

		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		private MedicareSpecialSetData(SerializationInfo info,StreamingContext context):base(info,context)
		{

		}

		public MedicareSpecialSetData()
		{
			BuildDataTables();
		}
		private void BuildDataTables()
		{
			table = new DataTable("T_MEDICARESPECIALSET");
			table.Columns.Add(T_MEDICARESPECIALSET_CODE,typeof(int));
			table.Columns.Add(T_MEDICARESPECIALSET_SPECIALSETNAME,typeof(string));
			table.Columns.Add(T_MEDICARESPECIALSET_STANDARDNAME,typeof(string));
			// STANDARDVALUE is a double, so a value such as 0.1 is held in binary floating point
			// and is not stored exactly, unlike the decimal columns of the other tables here.
			table.Columns.Add(T_MEDICARESPECIALSET_STANDARDVALUE,typeof(double));

			list = new ArrayList();
			col = table.Columns[T_MEDICARESPECIALSET_CODE];
			list.Add(col);
			// CODE becomes unique and non-null, so a row can be fetched with
			// Tables["T_MEDICARESPECIALSET"].Rows.Find(code).
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			this.Tables.Add(table);
		}
	}
}
