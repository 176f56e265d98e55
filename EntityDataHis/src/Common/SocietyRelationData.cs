/*
 * Builds a DataSet with one H_RELATION table for social relation entries: a decimal RELATIONID and
 * five string columns. BuildDataTables, called from the public constructor, adds the columns,
 * makes RELATIONID the primary key and then registers the table.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections;

namespace EntityData.His.Common
{ 
    /// <summary>
    /// 社会关系数据集
    /// </summary>
    [DesignerCategoryAttribute("Code")]
    [Serializable()]
    public class SocietyRelationData : DataSet
    {
        /// <summary>
        /// 编号
        /// </summary>
        public const string H_RELATION_RELATIONID = "RELATIONID";

        /// <summary>
        /// 代号
        /// </summary>
        public const string H_RELATION_CODENO = "CODENO";

        /// <summary>
        /// 拼音简码
        /// </summary>
        public const string H_RELATION_SPELLNO = "SPELLNO";

        /// <summary>
        /// 自定义码
        /// </summary>
        public const string H_RELATION_CUSTOMNO = "CUSTOMNO";

        /// <summary>
        /// 五笔码
        /// </summary>
        public const string H_RELATION_STROKENO = "STROKENO";

        /// <summary>
        /// 关系
        /// </summary>
        public const string H_RELATION_RELATION = "RELATION";

        /// <summary>
        /// Temporary holders for BuildDataTables. list gathers the key column so that it can be
        /// converted into the DataColumn array PrimaryKey expects.
        /// </summary>
        private System.Data.DataTable table;
        private System.Data.DataColumn col;
        private System.Collections.ArrayList list;

        /// <summary>
        /// Deserialization path. The base DataSet constructor rebuilds the tables from serialized
        /// data, so BuildDataTables is skipped and these fields stay null.
        /// </summary>
        private SocietyRelationData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public SocietyRelationData()
            : base()
        {
            BuildDataTables();
        }

        private void BuildDataTables()
        {
            table = new System.Data.DataTable("H_RELATION");
            // RELATIONID holds decimal values, so key values stored in it are decimals, for
            // example 2m, and not text.
            table.Columns.Add(H_RELATION_RELATIONID, typeof(System.Decimal));
            table.Columns.Add(H_RELATION_CODENO, typeof(System.String));
            table.Columns.Add(H_RELATION_SPELLNO, typeof(System.String));
            table.Columns.Add(H_RELATION_CUSTOMNO, typeof(System.String));
            table.Columns.Add(H_RELATION_STROKENO, typeof(System.String));
            table.Columns.Add(H_RELATION_RELATION, typeof(System.String));
            list = new System.Collections.ArrayList();
            col = table.Columns[H_RELATION_RELATIONID];
            list.Add(col);

            // The key makes RELATIONID unique and forbids DBNull there, so a row without an id, or
            // with one already present, cannot be added.
            table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));

            Tables.Add(table);
        }
    }
}
