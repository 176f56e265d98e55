/*
 * Builds a DataSet with one IF_INFECTIOUSILL table of infectious-disease entries. Each row carries
 * codes, a name, type and grade as both Int32 ids and string names, and a state flag.
 * BuildDataTables, run by the public constructor, adds eight columns in an order different from
 * the constants, keys the table on ILLCODE and registers it.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections;

namespace EntityData.His.Infection
{ 
    /// <summary>
    /// 传染病数据集
    /// </summary>
    [DesignerCategoryAttribute("Code")]
    [Serializable()]
    public class InfectionsILLData : DataSet
    {
        /// <summary>
        /// 国际代码
        /// </summary>
        public const string IF_INFECTIOUSILL_ILLCODE = "ILLCODE";

        /// <summary>
        /// ICD疾病代码
        /// </summary>
        public const string IF_INFECTIOUSILL_ICD_10 = "ICD_10";

        /// <summary>
        /// 疾病名称
        /// </summary>
        public const string IF_INFECTIOUSILL_ILLNAME = "ILLNAME";

        /// <summary>
        /// 疾病类型
        /// </summary>
        public const string IF_INFECTIOUSILL_ILLTYPE = "ILLTYPE";

        /// <summary>
        /// 疾病级别
        /// </summary>
        public const string IF_INFECTIOUSILL_ILLGRADE = "ILLGRADE";

        /// <summary>
        /// 有效状态标记
        /// </summary>
        public const string IF_INFECTIOUSILL_STATE = "STATE";

        /// <summary>
        /// 疾病类型ID
        /// </summary>
        public const string IF_INFECTIOUSILL_ILLTYPEID = "ILLTYPEID";

        /// <summary>
        /// 疾病级别
        /// </summary>
        public const string IF_INFECTIOUSILL_ILLGRADEID = "ILLGRADEID";

        /// <summary>
        /// Scratch fields used only while BuildDataTables builds the table and its key.
        /// </summary>
        private System.Data.DataTable table;
        private System.Data.DataColumn col;
        private System.Collections.ArrayList list;

        /// <summary>
        /// Deserialization constructor. The base class restores the tables from the stream, so
        /// BuildDataTables is not run and these fields stay null.
        /// </summary>
        private InfectionsILLData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public InfectionsILLData()
            : base()
        {
            BuildDataTables();
        }

        private void BuildDataTables()
        {
            table = new System.Data.DataTable("IF_INFECTIOUSILL");
            // ILLCODE is the string key, while ICD_10 is a separate, unconstrained code column
            // that can repeat across rows.
            table.Columns.Add(IF_INFECTIOUSILL_ILLCODE, typeof(System.String));
            table.Columns.Add(IF_INFECTIOUSILL_ICD_10, typeof(System.String));
            table.Columns.Add(IF_INFECTIOUSILL_ILLNAME, typeof(System.String));
            // The order of the Add calls sets column ordinals. ILLTYPEID lands at index 3 and
            // ILLTYPE at index 6, so positional access such as row[3] returns the type id, not the
            // type name.
            table.Columns.Add(IF_INFECTIOUSILL_ILLTYPEID, typeof(System.Int32));
            table.Columns.Add(IF_INFECTIOUSILL_ILLGRADEID, typeof(System.Int32));
            // STATE is an Int32 flag with no constraint, so any integer, or DBNull, can be stored.
            table.Columns.Add(IF_INFECTIOUSILL_STATE, typeof(System.Int32));
            table.Columns.Add(IF_INFECTIOUSILL_ILLTYPE, typeof(System.String));
            table.Columns.Add(IF_INFECTIOUSILL_ILLGRADE, typeof(System.String));
            list = new System.Collections.ArrayList();
            col = table.Columns[IF_INFECTIOUSILL_ILLCODE];
            list.Add(col);

            // Makes ILLCODE unique and non-nullable. Rows.Find(illCode) looks an entry up by it,
            // and a repeated code makes adding the row fail.
            table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));

            Tables.Add(table);
        }
    }
}
