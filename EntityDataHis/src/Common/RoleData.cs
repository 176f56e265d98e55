/*
 * Builds a DataSet with one T_ROLE table of seven string columns, named by the T_ROLE_ constants.
 * The public constructor calls BuildDataTables, which adds the columns, makes ROLEID the primary
 * key and adds the table to the DataSet.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections;

namespace EntityData.His.Common
{ 
    /// <summary>
    /// 角色数据集
    /// </summary>
    [DesignerCategoryAttribute("Code")]
    [Serializable()]
    public class RoleData : DataSet
    {
        /// <summary>
        /// 编号
        /// </summary>
        public const string T_ROLE_ROLEID = "ROLEID";

        /// <summary>
        /// 代号
        /// </summary>
        public const string T_ROLE_CODENO = "CODENO";

        /// <summary>
        /// 角色
        /// </summary>
        public const string T_ROLE_ROLE = "ROLE";

        /// <summary>
        /// 拼音简码
        /// </summary>
        public const string T_ROLE_SPELLNO = "SPELLNO";

        /// <summary>
        /// 全局标记
        /// </summary>
        public const string T_ROLE_COMMENTARY = "COMMENTARY";

        /// <summary>
        /// 自定义码
        /// </summary>
        public const string T_ROLE_CUSTOMNO = "CUSTOMNO";

        /// <summary>
        /// 五笔码
        /// </summary>
        public const string T_ROLE_STROKENO = "STROKENO";

        /// <summary>
        /// Fields used only during BuildDataTables to hold the table and to collect its key column.
        /// </summary>
        private System.Data.DataTable table;
        private System.Data.DataColumn col;
        private System.Collections.ArrayList list;

        /// <summary>
        /// Serialization constructor. The base class restores the tables from the stream, so
        /// BuildDataTables is not run and these fields stay null.
        /// </summary>
        private RoleData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public RoleData()
            : base()
        {
            BuildDataTables();
        }

        private void BuildDataTables()
        {
            table = new System.Data.DataTable("T_ROLE");
            // ROLEID is a string, so keys compare as text; "01" and "1" are different roles.
            table.Columns.Add(T_ROLE_ROLEID, typeof(System.String));
            table.Columns.Add(T_ROLE_CODENO, typeof(System.String));
            table.Columns.Add(T_ROLE_ROLE, typeof(System.String));
            table.Columns.Add(T_ROLE_SPELLNO, typeof(System.String));
            table.Columns.Add(T_ROLE_COMMENTARY, typeof(System.String));
            table.Columns.Add(T_ROLE_CUSTOMNO, typeof(System.String));
            table.Columns.Add(T_ROLE_STROKENO, typeof(System.String));
            list = new System.Collections.ArrayList();
            col = table.Columns[T_ROLE_ROLEID];
            list.Add(col);

            // Makes ROLEID unique and non-nullable. Inserting a second row with an existing ROLEID
            // throws, and Rows.Find(roleId) returns the matching row or null.
            table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));

            // The table is reachable as Tables["T_ROLE"] only after it has been added here.
            Tables.Add(table);
        }
    }
}
