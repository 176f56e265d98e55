/*
 * Builds a DataSet with a single T_WORKSETTING table of string values, keyed by operator and
 * attribute. BuildDataTables, run by the public constructor, adds four string columns and a
 * two-column primary key of OPERATORID and the attribute column. With that key, each operator
 * holds at most one value per attribute.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections;

namespace EntityData.His.Common
{ 
    /// <summary>
    /// 个性化设置数据集
    /// </summary>
    [DesignerCategoryAttribute("Code")]
    [Serializable()]
    public class WorksettingData : DataSet
    {
        /// <summary>
        /// 操作员
        /// </summary>
        public const string T_WORKSETTING_OPERATORID = "OPERATORID";

        /// <summary>
        /// 属性
        /// </summary>
        public const string T_WORKSETTING_ATTRIBUTE = "ATTRIBUTE";

        /// <summary>
        /// 属性值
        /// </summary>
        public const string T_WORKSETTING_ATTRIBUTEVALUE = "ATTRIBUTEVALUE";

        /// <summary>
        /// 控件类型
        /// </summary>
        public const string T_WORKSETTING_CONTROLTYPE = "CONTROLTYPE";

        /// <summary>
        /// Scratch fields for BuildDataTables. col1 and col2 hold the two key columns, and list
        /// orders them for the PrimaryKey array.
        /// </summary>
        private System.Data.DataTable table;
        private System.Data.DataColumn col1;
        private System.Data.DataColumn col2;
        private System.Collections.ArrayList list;

        /// <summary>
        /// Used on deserialization. The tables come from the stream, so BuildDataTables does not
        /// run and these fields stay null.
        /// </summary>
        private WorksettingData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public WorksettingData()
            : base()
        {
            BuildDataTables();
        }

        private void BuildDataTables()
        {
            table = new System.Data.DataTable("T_WORKSETTING");
            table.Columns.Add(T_WORKSETTING_OPERATORID, typeof(System.String));
            // These three columns are added under mixed-case literals rather than the constants.
            // DataColumnCollection lookups fall back to a case-insensitive match, so
            // Columns["ATTRIBUTE"] finds the "Attribute" column, but ColumnName reports the
            // mixed-case form.
            table.Columns.Add("Attribute", typeof(System.String));
            table.Columns.Add("Attributevalue", typeof(System.String));
            table.Columns.Add("Controltype", typeof(System.String));
            list = new System.Collections.ArrayList();
            col1 = table.Columns[T_WORKSETTING_OPERATORID];
            col2 = table.Columns[T_WORKSETTING_ATTRIBUTE];
            list.Add(col1);
            list.Add(col2);

            // The key order is OPERATORID then Attribute, so Rows.Find takes new object[] {
            // operatorId, attribute }. For example, ("u1", "Font") and ("u1", "Color") are
            // separate rows.
            table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));

            Tables.Add(table);
        }
    }
}
