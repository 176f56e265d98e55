/*
 * Builds a serializable DataSet that holds one table, T_MEDICINE_TYPE, with five string columns
 * and a single-column primary key on MATERIAID. The public constructor calls BuildDataTables to
 * create that schema. The private constructor instead lets the base DataSet restore its tables
 * from serialized data.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
namespace EntityData.His.Common
{
	/// <summary>
	///		Summary description for MedicineTypeData.
	/// </summary>
	[Serializable,DesignerCategoryAttribute("Code")]
	public class MedicineTypeData : DataSet
	{
		//文本字段定义
		public const String T_MEDICINE_TYPE_MATERIAID = "MATERIAID";
		public const String T_MEDICINE_TYPE_CODENO = "CODENO";
		public const String T_MEDICINE_TYPE_SPELLNO = "SPELLNO";
		public const String T_MEDICINE_TYPE_CUSTOMNO = "CUSTOMNO";
		public const String T_MEDICINE_TYPE_MATERIATYPE = "MATERIATYPE";


		private DataTable table;
		private DataColumn col;
		private ArrayList list;

		/// <summary>
		/// MedicineTypeData constructor.
		/// </summary>
		private MedicineTypeData(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public MedicineTypeData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{//构建表
			//the definition of table
			this.table = new DataTable("T_MEDICINE_TYPE");
			this.table.Columns.Add(T_MEDICINE_TYPE_MATERIAID, typeof(string));
			this.table.Columns.Add(T_MEDICINE_TYPE_CODENO, typeof(string));
			this.table.Columns.Add(T_MEDICINE_TYPE_SPELLNO, typeof(string));
			this.table.Columns.Add(T_MEDICINE_TYPE_CUSTOMNO, typeof(string));
			this.table.Columns.Add(T_MEDICINE_TYPE_MATERIATYPE, typeof(string));
			

			//创建索引
			this.list = new ArrayList();
			this.col = this.table.Columns[T_MEDICINE_TYPE_MATERIAID];
			this.list.Add(this.col);
			// Setting PrimaryKey makes MATERIAID unique and non-null, so adding a second row with
			// the same MATERIAID throws a ConstraintException, and Rows.Find("value") searches on
			// this column alone.
			this.table.PrimaryKey = (DataColumn[]) this.list.ToArray(typeof(DataColumn));
			this.Tables.Add(this.table);
		}
	}
}
