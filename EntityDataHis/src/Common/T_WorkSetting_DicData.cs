/*
 * Defines a DataSet with one table, T_WORKSETTING_DIC, of eleven columns keyed on WORKSETTINGID.
 * The default constructor builds it through BuildDataTables, and the private constructor restores
 * it from serialized data.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Data;

namespace EntityData.His.Common 
{
	/// <summary>
	/// T_WorkSetting_Dic
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class T_WorkSetting_DicData : System.Data.DataSet
	{
		private System.Data.DataTable table;
		/// <summary>
		/// Key columns are gathered here under the name col1; like table and list, it is only used
		/// while the schema is built.
		/// </summary>
		private System.Data.DataColumn col1;
		private ArrayList list;

		public const string T_WORKSETTING_DIC_WORKSETTINGID = "WORKSETTINGID";
		public const string T_WORKSETTING_DIC_WORKSETTINGNAME = "WORKSETTINGNAME";
		/// <summary>
		/// This constant is named CODE, but its value, and so the column name, is CODENO.
		/// </summary>
		public const string T_WORKSETTING_DIC_CODE = "CODENO";
		public const string T_WORKSETTING_DIC_SPELLNO = "SPELLNO";
		public const string T_WORKSETTING_DIC_DEFAULTVALUE = "DEFAULTVALUE";
		public const string T_WORKSETTING_DIC_WORKSETTINGTYPE = "WORKSETTINGTYPE";
		public const string T_WORKSETTING_DIC_REFERENCEVALUE = "REFERENCEVALUE";
		public const string T_WORKSETTING_DIC_STOPFLAG = "STOPFLAG";
		public const string T_WORKSETTING_DIC_REMARK = "REMARK";
		public const string T_WORKSETTING_DIC_CREATETIME = "CREATETIME";
		public const string T_WORKSETTING_DIC_CONTROLTYPE = "CONTROLTYPE";	
		/// <summary>
		/// T_WorkSetting_Dic
		/// </summary>
		public T_WorkSetting_DicData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{
			table = new System.Data.DataTable("T_WORKSETTING_DIC");
			table.Columns.Add(T_WORKSETTING_DIC_WORKSETTINGID, typeof(string));
			table.Columns.Add(T_WORKSETTING_DIC_WORKSETTINGNAME, typeof(string));
			table.Columns.Add(T_WORKSETTING_DIC_CODE, typeof(string));
			table.Columns.Add(T_WORKSETTING_DIC_SPELLNO, typeof(string));
			table.Columns.Add(T_WORKSETTING_DIC_DEFAULTVALUE, typeof(string));
			table.Columns.Add(T_WORKSETTING_DIC_WORKSETTINGTYPE, typeof(string));
			table.Columns.Add(T_WORKSETTING_DIC_REFERENCEVALUE, typeof(string));
			// STOPFLAG is typed int and CREATETIME is DateTime; all the other columns are strings.
			table.Columns.Add(T_WORKSETTING_DIC_STOPFLAG, typeof(int));
			table.Columns.Add(T_WORKSETTING_DIC_REMARK, typeof(string));
			// CONTROLTYPE is added before CREATETIME, the reverse of their constant order, so
			// CONTROLTYPE is column index 9 and CREATETIME is index 10.
			table.Columns.Add(T_WORKSETTING_DIC_CONTROLTYPE, typeof(string));
			table.Columns.Add(T_WORKSETTING_DIC_CREATETIME, typeof(DateTime));
			
			list = new ArrayList();
			col1 = table.Columns[T_WORKSETTING_DIC_WORKSETTINGID];
			list.Add(col1);
			
			// WORKSETTINGID alone forms the key, so it cannot be null or repeat.
			table.PrimaryKey = (System.Data.DataColumn[])(list.ToArray(typeof(System.Data.DataColumn)));

			Tables.Add(table);
		}

		private T_WorkSetting_DicData(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
	}
}
