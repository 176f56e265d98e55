/*
 * Builds a DataSet holding one table, S_MEDORD_EXCLUDETYPE, in which every column is a string. The
 * public constants supply its column names, so callers can address columns without retyping
 * literals. The public constructor runs BuildDataTables, which adds the six columns, makes
 * EXCLUDETYPEID the primary key and then registers the table in the DataSet.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections;

namespace EntityData.His.Common
{ 
    /// <summary>
    /// 医嘱互斥分类数据集
    /// </summary>
    [DesignerCategoryAttribute("Code")]
    [Serializable()]
    public class MedordExcludeTypeData : DataSet
    {
        /// <summary>
        /// 互斥医嘱ID
        /// </summary>
        public const string S_MEDORD_EXCLUDETYPE_EXCLUDETYPEID = "EXCLUDETYPEID";

        /// <summary>
        /// 互斥医嘱
        /// </summary>
        public const string S_MEDORD_EXCLUDETYPE_EXCLUDETYPE = "EXCLUDETYPE";

        /// <summary>
        /// 代号
        /// </summary>
        public const string S_MEDORD_EXCLUDETYPE_CODENO = "CODENO";

        /// <summary>
        /// 拼音简码
        /// </summary>
        public const string S_MEDORD_EXCLUDETYPE_SPELLNO = "SPELLNO";

        /// <summary>
        /// 自定义码
        /// </summary>
        public const string S_MEDORD_EXCLUDETYPE_CUSTOMNO = "CUSTOMNO";

        /// <summary>
        /// 五笔码
        /// </summary>
        public const string S_MEDORD_EXCLUDETYPE_STROKENO = "STROKENO";

        /// <summary>
        /// Scratch fields used only while BuildDataTables runs. col holds each key column in turn,
        /// and list collects the key columns before they are turned into the PrimaryKey array.
        /// </summary>
        private System.Data.DataTable table;
        private System.Data.DataColumn col;
        private System.Collections.ArrayList list;

        /// <summary>
        /// Deserialization path. DataSet's serialization constructor restores the tables from the
        /// stream, so BuildDataTables is not called and these three fields stay null.
        /// </summary>
        private MedordExcludeTypeData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public MedordExcludeTypeData()
            : base()
        {
            BuildDataTables();
        }

        private void BuildDataTables()
        {
            table = new System.Data.DataTable("S_MEDORD_EXCLUDETYPE");
            table.Columns.Add(S_MEDORD_EXCLUDETYPE_EXCLUDETYPEID, typeof(System.String));
            table.Columns.Add(S_MEDORD_EXCLUDETYPE_EXCLUDETYPE, typeof(System.String));
            table.Columns.Add(S_MEDORD_EXCLUDETYPE_CODENO, typeof(System.String));
            table.Columns.Add(S_MEDORD_EXCLUDETYPE_SPELLNO, typeof(System.String));
            table.Columns.Add(S_MEDORD_EXCLUDETYPE_CUSTOMNO, typeof(System.String));
            table.Columns.Add(S_MEDORD_EXCLUDETYPE_STROKENO, typeof(System.String));
            list = new System.Collections.ArrayList();
            col = table.Columns[S_MEDORD_EXCLUDETYPE_EXCLUDETYPEID];
            list.Add(col);

            // ArrayList.ToArray(Type) returns a plain Array, so the cast is needed. Setting
            // PrimaryKey adds a unique constraint and makes EXCLUDETYPEID non-nullable, so adding
            // a second row with the same id throws, and Rows.Find(id) looks a row up by it.
            table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));

            // Only after this call can the table be reached as Tables["S_MEDORD_EXCLUDETYPE"] or
            // Tables[0].
            Tables.Add(table);
        }
    }
}
