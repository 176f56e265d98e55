/*
 * Defines a DataSet with one table, C_SickCircs, of five string columns named by the public
 * constants and keyed on ID. The public constructor builds that schema. The private constructor is
 * for deserialization and leaves restoring the schema to the DataSet base.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using NewCommon = SystemFramework.NewCommon;

namespace EntityData.His.Common {
    /// <summary>
    /// 现病史
    /// </summary>
    [Serializable, DesignerCategory("ID")]
    public class CSickCircsData : DataSet {
        public const string C_SickCircs_ID = "ID";//流水号
        public const string C_SickCircs_Codeno = "Codeno";//现病史编码
        public const string C_SickCircs_Spellno = "Spellno";//拼音诊断码
        public const string C_SickCircs_Customno = "Customno";//自定义码
        public const string C_SickCircs_SickCircs = "SickCircs";//现病史名称

        #region 构造函数

        private DataTable table;

        private DataColumn col;

        private ArrayList list;
        /// <summary>
        /// Does not call BuildDataTables, so table, col and list stay null here.
        /// </summary>
        private CSickCircsData(SerializationInfo info, StreamingContext context) : base(info, context) {

        }

        public CSickCircsData() {
            BuildDataTables();
        }

        private void BuildDataTables() {

            table = new DataTable("C_SickCircs");
            table.Columns.Add(C_SickCircs_ID, typeof(string));
            table.Columns.Add(C_SickCircs_Codeno, typeof(string));
            table.Columns.Add(C_SickCircs_Spellno, typeof(string));
            table.Columns.Add(C_SickCircs_Customno, typeof(string));
            table.Columns.Add(C_SickCircs_SickCircs, typeof(string));
            // ID becomes the sole primary key, so adding a row with a null or repeated ID is
            // rejected by the table.
            list = new ArrayList();
            col = table.Columns[C_SickCircs_ID];
            list.Add(col);
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(System.Data.DataColumn));
            this.Tables.Add(table);
        }
        #endregion
    }
}
