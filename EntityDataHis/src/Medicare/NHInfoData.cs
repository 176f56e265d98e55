/*
 * Builds a DataSet with one table, NH_INFO, listing items with their code, name, category, unit,
 * specification and self-pay ratio, keyed by MEDTYPE and XMBM together. The public constructor
 * calls BuildDataTables to add the columns, set the key and register the table. The
 * deserialization constructor takes the schema from the serialized data instead.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Serialization;
using SystemFramework.NewCommon;

namespace EntityData.His.Medicare
{
    /// <summary>
    /// Every column except UPDATETIME is a string. This includes ZFBL, so a ratio read from it has
    /// to be parsed before any arithmetic.
    /// </summary>
    [Serializable]
    /// <summary>
    ///医保药品和诊疗项目信息
    ///</summary>
    [System.ComponentModel.DesignerCategory("Code")]
    public class NHInfoData : DataSet
    {
        /// <summary>
        ///北农委编码
        ///</summary>
        public const string NH_INFO_BNW = "BNW";
        /// <summary>
        ///剂型
        ///</summary>
        public const string NH_INFO_JG = "JG";
        /// <summary>
        ///检验来源
        ///</summary>
        public const string NH_INFO_JYLY = "JYLY";
        /// <summary>
        ///医疗类型
        ///</summary>
        public const string NH_INFO_MEDTYPE = "MEDTYPE";
        /// <summary>
        ///前置类型一
        ///</summary>
        public const string NH_INFO_PRE1 = "PRE1";
        /// <summary>
        ///前置类型二
        ///</summary>
        public const string NH_INFO_PRE2 = "PRE2";
        /// <summary>
        ///拼音助记码
        ///</summary>
        public const string NH_INFO_PYZJM = "PYZJM";
        /// <summary>
        ///规格
        ///</summary>
        public const string NH_INFO_SPEC = "SPEC";
        /// <summary>
        ///计价单位
        ///</summary>
        public const string NH_INFO_UNIT = "UNIT";
        /// <summary>
        ///最后修改日期
        ///</summary>
        public const string NH_INFO_UPDATETIME = "UPDATETIME";
        /// <summary>
        ///项目编码
        ///</summary>
        public const string NH_INFO_XMBM = "XMBM";
        /// <summary>
        ///项目类别
        ///</summary>
        public const string NH_INFO_XMLB = "XMLB";
        /// <summary>
        ///项目名称
        ///</summary>
        public const string NH_INFO_XMMC = "XMMC";
        /// <summary>
        ///自付比例
        ///</summary>
        public const string NH_INFO_ZFBL = "ZFBL";

        /// <summary>
        /// These are working fields for BuildDataTables. They remain null on a deserialized
        /// instance.
        /// </summary>
        private DataTable table;
        private DataColumn col;
        private ArrayList list;

        /// <summary>
        /// This constructor is for deserialization only. It does not call BuildDataTables.
        /// </summary>
        private NHInfoData(SerializationInfo info, StreamingContext context) : base(info, context) {}

        /// <summary>
        ///Default constructor
        ///</summary>
        public NHInfoData()
        {
            BuildDataTables();
        }

        private void BuildDataTables()
        {
            // Callers reach the table with Tables["NH_INFO"].
            table = new DataTable("NH_INFO");
            table.Columns.Add(NH_INFO_BNW, typeof(string));
            table.Columns.Add(NH_INFO_JG, typeof(string));
            table.Columns.Add(NH_INFO_JYLY, typeof(string));
            table.Columns.Add(NH_INFO_MEDTYPE, typeof(string));
            table.Columns.Add(NH_INFO_PRE1, typeof(string));
            table.Columns.Add(NH_INFO_PRE2, typeof(string));
            table.Columns.Add(NH_INFO_PYZJM, typeof(string));
            table.Columns.Add(NH_INFO_SPEC, typeof(string));
            table.Columns.Add(NH_INFO_UNIT, typeof(string));
            // UPDATETIME is the only DateTime column. Values from a source that supplies text must
            // be convertible to a date, or the assignment throws.
            table.Columns.Add(NH_INFO_UPDATETIME, typeof(DateTime));
            table.Columns.Add(NH_INFO_XMBM, typeof(string));
            table.Columns.Add(NH_INFO_XMLB, typeof(string));
            table.Columns.Add(NH_INFO_XMMC, typeof(string));
            table.Columns.Add(NH_INFO_ZFBL, typeof(string));

            // The key is MEDTYPE then XMBM. One item code may appear once for each MEDTYPE, for
            // example ("1", "X01") and ("2", "X01"). Rows.Find takes the two values in that order.
            list = new ArrayList();
            col = table.Columns[NH_INFO_MEDTYPE];
            list.Add(col);
            col = table.Columns[NH_INFO_XMBM];
            list.Add(col);
            // Both key columns now reject DBNull, so a row without MEDTYPE or XMBM cannot be
            // added.
            table.PrimaryKey = (DataColumn[]) list.ToArray(typeof(DataColumn));

            Tables.Add(table);            
        }
    }
}
