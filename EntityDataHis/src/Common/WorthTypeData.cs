/*
 * Builds a DataSet with one T_WORTH_TYPE table: a decimal WORTHID plus five string columns named
 * by the T_WORTH_TYPE_ constants. The public constructor calls BuildDataTables, which adds the
 * columns, makes WORTHID the primary key and adds the table to the DataSet.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections;

namespace EntityData.His.Common
{ 
    /// <summary>
    /// 价值类型数据集
    /// </summary>
    [DesignerCategoryAttribute("Code")]
    [Serializable()]
    public class WorthTypeData : DataSet
    {
        /// <summary>
        /// 编号
        /// </summary>
        public const string T_WORTH_TYPE_WORTHID = "WORTHID";

        /// <summary>
        /// 代号
        /// </summary>
        public const string T_WORTH_TYPE_CODENO = "CODENO";

        /// <summary>
        /// 拼音简码
        /// </summary>
        public const string T_WORTH_TYPE_SPELLNO = "SPELLNO";

        /// <summary>
        /// 自定义码
        /// </summary>
        public const string T_WORTH_TYPE_CUSTOMNO = "CUSTOMNO";

        /// <summary>
        /// 五笔码
        /// </summary>
        public const string T_WORTH_TYPE_STROKENO = "STROKENO";

        /// <summary>
        /// 价值
        /// </summary>
        public const string T_WORTH_TYPE_WORTH = "WORTH";

        /// <summary>
        /// Fields used only while BuildDataTables assembles the schema and its key-column array.
        /// </summary>
        private System.Data.DataTable table;
        private System.Data.DataColumn col;
        private System.Collections.ArrayList list;

        /// <summary>
        /// Serialization constructor. Tables are restored by the base class, so BuildDataTables is
        /// not called and these fields remain null.
        /// </summary>
        private WorthTypeData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public WorthTypeData()
            : base()
        {
            BuildDataTables();
        }

        private void BuildDataTables()
        {
            table = new System.Data.DataTable("T_WORTH_TYPE");
            // WORTHID is typed decimal, so its values are held as decimals, for example 5m.
            table.Columns.Add(T_WORTH_TYPE_WORTHID, typeof(System.Decimal));
            table.Columns.Add(T_WORTH_TYPE_CODENO, typeof(System.String));
            table.Columns.Add(T_WORTH_TYPE_SPELLNO, typeof(System.String));
            table.Columns.Add(T_WORTH_TYPE_CUSTOMNO, typeof(System.String));
            table.Columns.Add(T_WORTH_TYPE_STROKENO, typeof(System.String));
            table.Columns.Add(T_WORTH_TYPE_WORTH, typeof(System.String));
            list = new System.Collections.ArrayList();
            col = table.Columns[T_WORTH_TYPE_WORTHID];
            list.Add(col);

            // The key enforces a unique, non-null WORTHID, and adding a duplicate row throws a
            // constraint error.
            table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));

            Tables.Add(table);
        }
    }
}
