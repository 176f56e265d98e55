/*
 * Defines a DataSet holding one table, T_MEDICINE_CLASS, with an integer CLASSID key and five
 * string columns, created by BuildDataTables from the default constructor.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Data;

namespace EntityData.His.Common
{
	/// <summary>
	/// T_MEDICINE_CLASS
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class MedicineClassData : System.Data.DataSet
	{
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private ArrayList list;

		/// <summary>
		/// The constant values are the column names used both when the table is built and when rows
		/// are read or written.
		/// </summary>
		public const string T_MEDICINE_CLASS_CLASSID = "CLASSID";
		public const string T_MEDICINE_CLASS_CODENO = "CODENO";
		public const string T_MEDICINE_CLASS_CUSTOMNO = "CUSTOMNO";
		public const string T_MEDICINE_CLASS_MEDICINECLASS = "MEDICINECLASS";
		public const string T_MEDICINE_CLASS_SPELLNO = "SPELLNO";
		public const string T_MEDICINE_CLASS_STROKENO = "STROKENO";

	
		/// <summary>
		/// 药品分类表
		/// </summary>
		public MedicineClassData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{
			
			table = new System.Data.DataTable("T_MEDICINE_CLASS");
			// CLASSID is typed int. A value such as "12" is converted to 12 on assignment, while
			// one such as "A1" makes the assignment throw, and Rows.Find should be given an int.
			table.Columns.Add(T_MEDICINE_CLASS_CLASSID, typeof(int));
			table.Columns.Add(T_MEDICINE_CLASS_CODENO, typeof(string));
			table.Columns.Add(T_MEDICINE_CLASS_CUSTOMNO, typeof(string));
			table.Columns.Add(T_MEDICINE_CLASS_MEDICINECLASS, typeof(string));
			table.Columns.Add(T_MEDICINE_CLASS_SPELLNO, typeof(string));
			table.Columns.Add(T_MEDICINE_CLASS_STROKENO, typeof(string));
			list = new ArrayList();
			col = table.Columns[T_MEDICINE_CLASS_CLASSID];
			list.Add(col);
			// With CLASSID as the sole key, adding a second row with an existing CLASSID throws a
			// ConstraintException.
			table.PrimaryKey = (System.Data.DataColumn[])(list.ToArray(typeof(System.Data.DataColumn)));

			Tables.Add(table);
		}

		private MedicineClassData(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
	}
}
