/*
 * Builds a DataSet with one table, T_PROVINCE, keyed on PROVINCEID. The public constructor creates
 * six string columns named by the constants below. The serialization constructor relies on the
 * base DataSet to restore the table instead.
 */
using System;
using System.Data;
using System.Xml.Serialization; 
using System.Collections;

namespace EntityData.His.Common
{
	/// <summary>
	/// ProvinceData 表映射文件。
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class ProvinceData : DataSet
	{
		#region private variables

		private DataTable table;
		private DataColumn col;
		private ArrayList list;
		#endregion

		#region constructor
		/// <summary>
		/// The base constructor restores tables from the serialized data, so the schema is not
		/// rebuilt here.
		/// </summary>
		private ProvinceData(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context): base(info, context)
		{
		}

		public ProvinceData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{

			table = new DataTable("T_PROVINCE");
        
			table.Columns.Add(T_PROVINCE_PROVINCEID, typeof(string));
			table.Columns.Add(T_PROVINCE_CODENO, typeof(string));
			table.Columns.Add(T_PROVINCE_SPEELNO, typeof(string));
			table.Columns.Add(T_PROVINCE_CUSTOMNO, typeof(string));
			table.Columns.Add(T_PROVINCE_STROKENO, typeof(string));
			table.Columns.Add(T_PROVINCE_PROVINCE, typeof(string));
			
			// A one-element key list makes PROVINCEID unique and non-null, so Rows.Find takes a
			// single string.
			list = new ArrayList();
			col = table.Columns[T_PROVINCE_PROVINCEID];
			list.Add(col);			
			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));
			this.Tables.Add(table);
		}
		#endregion

		/// <summary>
		/// These values are the column names used both to build the table and to index rows.
		/// </summary>
		public const string T_PROVINCE_PROVINCEID= "PROVINCEID";
		public const string T_PROVINCE_CODENO= "CODENO";
		public const string T_PROVINCE_SPEELNO= "SPEELNO";
		public const string T_PROVINCE_CUSTOMNO= "CUSTOMNO";
		public const string T_PROVINCE_STROKENO= "STROKENO";
		public const string T_PROVINCE_PROVINCE= "PROVINCE";
	}
}
