/*
 * Builds a DataSet with one table, HQMS_ICDCODE, of four string columns keyed on ID. Its constants
 * share the HQMS_Interface_ prefix, and the name HQMS_Interface_ID, with HQMSInterfaceData. Code
 * that uses both must qualify them by class.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace EntityData.His.Common
{
    /// <summary>
    /// Note:疾病编码信息表
    /// </summary>
    [Serializable()]
    [System.ComponentModel.DesignerCategory("Code")]
    public class HQMSICDCODEData : System.Data.DataSet
    {
        #region 表字段属性

        public const string HQMS_Interface_ID = "ID";
        public const string HQMS_Interface_icdbh = "icdbh";
        public const string HQMS_Interface_icdName = "icdName";
        public const string HQMS_Interface_icdType = "icdType";


        #endregion

        /// <summary>
        /// These are used only while BuildDataTables runs.
        /// </summary>
        private DataTable table;
        private DataColumn col;
        private ArrayList list;

        #region 构造和重构方法
        private HQMSICDCODEData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
        public HQMSICDCODEData()
        {
            this.BuildDataTables();
        }

        /// <summary>
        /// 构建表
        /// </summary>
        private void BuildDataTables()
        {
            table = new DataTable("HQMS_ICDCODE");
            table.Columns.Add(HQMS_Interface_ID, typeof(string));
            table.Columns.Add(HQMS_Interface_icdbh, typeof(string));
            table.Columns.Add(HQMS_Interface_icdName, typeof(string));
            table.Columns.Add(HQMS_Interface_icdType, typeof(string));

            // ID is the only key column, so each row needs a distinct, non-null ID. The icdbh and
            // icdName values may repeat.
            list = new ArrayList();
            col = table.Columns[HQMS_Interface_ID];
            list.Add(col);

            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

            Tables.Add(table);
        }
        
        #endregion
    }
}
