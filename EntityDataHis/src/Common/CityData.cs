/*
 * Defines a DataSet with one table, T_CITY, of nine string columns keyed on CITYID, built by
 * BuildDataTables when the default constructor runs.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Data;

namespace EntityData.His.Common
{
	/// <summary>
	/// T_CITY
	/// </summary>
	[Serializable]
	[System.ComponentModel.DesignerCategory("Code")]
	public class CityData : System.Data.DataSet
	{
		private System.Data.DataTable table;
		private System.Data.DataColumn col;
		private ArrayList list;

		public const string T_CITY_CITYID = "CITYID";
		public const string T_CITY_CODENO = "CODENO";
		/// <summary>
		/// The constant and column name are spelled SPEELNO, and rows must be addressed with that
		/// exact name.
		/// </summary>
		public const string T_CITY_SPEELNO = "SPEELNO";
		public const string T_CITY_CUSTOMNO = "CUSTOMNO";
		public const string T_CITY_STROKENO = "STROKENO";
		public const string T_CITY_CITY = "CITY";
		public const string T_CITY_MARK = "MARK";
		public const string T_CITY_FLAG = "FLAG";
        /// <summary>
        /// PARENTID is an ordinary string column; no relation or constraint in this DataSet ties it
        /// to CITYID.
        /// </summary>
        public const string T_CITY_PARENTID = "PARENTID";
        
		/// <summary>
		/// 城市名称字典
		/// </summary>
		public CityData()
		{
			BuildDataTables();
		}

		private void BuildDataTables()
		{
			
			table = new System.Data.DataTable("T_CITY");
			table.Columns.Add(T_CITY_CITYID, typeof(string));
			table.Columns.Add(T_CITY_CODENO, typeof(string));
			table.Columns.Add(T_CITY_SPEELNO, typeof(string));
			table.Columns.Add(T_CITY_CUSTOMNO, typeof(string));
			table.Columns.Add(T_CITY_STROKENO, typeof(string));
			table.Columns.Add(T_CITY_CITY, typeof(string));
			table.Columns.Add(T_CITY_MARK, typeof(string));
			table.Columns.Add(T_CITY_FLAG, typeof(string));
            table.Columns.Add(T_CITY_PARENTID, typeof(string));
            
			list = new ArrayList();
			col = table.Columns[T_CITY_CITYID];
			list.Add(col);
			// CITYID alone is the key, so two rows with the same CITYID cannot both be in the
			// table and CITYID cannot be null; Rows.Find takes a single CITYID value.
			table.PrimaryKey = (System.Data.DataColumn[])(list.ToArray(typeof(System.Data.DataColumn)));

			Tables.Add(table);
		}

		private CityData(SerializationInfo info, StreamingContext context) : base(info, context)
		{}
	}
}
