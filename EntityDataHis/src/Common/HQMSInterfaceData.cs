/*
 * Builds a DataSet with one table, HQMS_Interface, of five string columns keyed on ID. Every
 * column is a string, so a value such as InterfaceValue is stored and compared as text, and "01"
 * and "1" are different values.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace EntityData.His.Common {
	/// <summary>
	/// Note:HQMS接口的共用信息表
	/// </summary>
	[Serializable()]
	[System.ComponentModel.DesignerCategory("Code")]
    public class HQMSInterfaceData : System.Data.DataSet 
	{
		#region 表字段属性

        public const string HQMS_Interface_ID = "ID";
        public const string HQMS_Interface_InterfaceValue = "InterfaceValue";
        public const string HQMS_Interface_OurContent = "OurContent";
        public const string HQMS_Interface_InterfaceContent = "InterfaceContent";
        public const string HQMS_Interface_InterfaceName = "InterfaceName";

		#endregion 

        private DataTable table;
        private DataColumn col;
        private ArrayList list;
		
		#region 构造和重构方法
        /// <summary>
        /// The base class restores the table from the serialized data, so this constructor leaves
        /// the scratch fields null.
        /// </summary>
        private HQMSInterfaceData(System.Runtime.Serialization.SerializationInfo info ,System.Runtime.Serialization.StreamingContext context) : base (info ,context)
		{
		}
        public HQMSInterfaceData()
        {
            this.BuildDataTables();
        }
		
		/// <summary>
		/// 构建表
		/// </summary>
		private void BuildDataTables()
		{
            table = new DataTable("HQMS_Interface");
			table.Columns.Add(HQMS_Interface_ID, typeof(string));
			table.Columns.Add(HQMS_Interface_InterfaceValue, typeof(string));
			table.Columns.Add(HQMS_Interface_OurContent, typeof(string));
			table.Columns.Add(HQMS_Interface_InterfaceContent, typeof(string));
			table.Columns.Add(HQMS_Interface_InterfaceName, typeof(string));



            // ID alone forms the key. CaseSensitive keeps its default, so IDs that differ only in
            // letter case count as duplicates.
            list = new ArrayList();
            col = table.Columns[HQMS_Interface_ID];
            list.Add(col);

			table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

            Tables.Add(table);
		}
		
		#endregion

	}
}
