/*
 * Builds a DataSet with one table, named S_METIER, whose column names come from the T_METIER_
 * constants. The constructor calls BulidDataTables, which adds a decimal METIERID column and six
 * string columns, makes METIERID the single primary key column and then adds the table to the
 * DataSet.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections;

namespace EntityData.His.Common
{ 
    /// <summary>
    /// 职业数据集
    /// </summary>
    [DesignerCategoryAttribute("Code")]
    [Serializable()]
    public class MetierData : DataSet
    {
        /// <summary>
        /// 职业ID
        /// </summary>
        public const string T_METIER_METIERID = "METIERID";

        /// <summary>
        /// 代号
        /// </summary>
        public const string T_METIER_CODENO = "CODENO";

        /// <summary>
        /// 拼音简码
        /// </summary>
        public const string T_METIER_SPELLNO = "SPELLNO";

        /// <summary>
        /// 自定义码
        /// </summary>
        public const string T_METIER_CUSTOMNO = "CUSTOMNO";

        /// <summary>
        /// 五笔码
        /// </summary>
        public const string T_METIER_STROKENO = "STROKENO";

        /// <summary>
        /// 职业名称
        /// </summary>
        public const string T_METIER_METIERNAME = "METIERNAME";

        /// <summary>
        /// 病案首页名称
        /// </summary>
        public const string T_METIER_MEDRECNAME = "MEDRECNAME";

        /// <summary>
        /// Working fields for BulidDataTables only. They hold the table, the key column and the
        /// list of key columns while the schema is assembled.
        /// </summary>
        private System.Data.DataTable table;
        private System.Data.DataColumn col;
        private System.Collections.ArrayList list;

        /// <summary>
        /// Used when a serialized instance is restored. The base DataSet constructor rebuilds the
        /// tables from the stream, so BulidDataTables does not run and these fields remain null.
        /// </summary>
        private MetierData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public MetierData()
            : base()
        {
            BulidDataTables();
        }

        private void BulidDataTables()
        {
            // The table is registered under S_METIER, while the constants carry a T_METIER prefix.
            // Lookups through Tables must therefore use "S_METIER".
            table = new System.Data.DataTable("S_METIER");
            // METIERID is stored as decimal rather than text, so key values held in this column
            // are decimal values, for example 3m.
            table.Columns.Add(T_METIER_METIERID, typeof(System.Decimal));
            table.Columns.Add(T_METIER_CODENO, typeof(System.String));
            table.Columns.Add(T_METIER_SPELLNO, typeof(System.String));
            table.Columns.Add(T_METIER_CUSTOMNO, typeof(System.String));
            table.Columns.Add(T_METIER_STROKENO, typeof(System.String));
            table.Columns.Add(T_METIER_METIERNAME, typeof(System.String));
            table.Columns.Add(T_METIER_MEDRECNAME, typeof(System.String));
            list = new System.Collections.ArrayList();
            col = table.Columns[T_METIER_METIERID];
            list.Add(col);

            // Setting the key adds a unique constraint on METIERID and disallows DBNull there, so
            // a duplicate or missing id makes adding the row fail.
            table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));

            Tables.Add(table);
        }
    }
}
