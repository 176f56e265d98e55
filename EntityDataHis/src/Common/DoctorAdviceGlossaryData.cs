/*
 * Defines a DataSet with one table, C_GLOSSARY, of eight string columns named by the public
 * constants, keyed on GLOSSARYID. The public constructor builds the schema at construction. The
 * private constructor serves deserialization and leaves restoring the tables to the DataSet base,
 * without calling BuildDataTables.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
using NewCommon = SystemFramework.NewCommon;

namespace EntityData.His.Common {
    /// <summary>
    /// 医嘱素材
    /// </summary>
    [Serializable, DesignerCategory("Code")]
    public class DoctorAdviceGlossaryData : DataSet {
        public const string C_GLOSSARY_GLOSSARYID = "GLOSSARYID";	//医嘱编码
        public const string C_GLOSSARY_CODENO = "CODENO";	//医嘱字典编码
        public const string C_GLOSSARY_SPELLNO = "SPELLNO";	//拼音检索码
        public const string C_GLOSSARY_STORKENO = "STORKENO";	//五笔检索码
        public const string C_GLOSSARY_CUSTOMNO = "CUSTOMNO";	//自定义检索码
        public const string C_GLOSSARY_GLOSSARY = "GLOSSARY";	//医嘱素材名称
        public const string C_GLOSSARY_OWER = "OWER";	//所有人
        /// <summary>
        /// Only the key column is made non-nullable, so TYPE and every other column accept null or
        /// DBNull.
        /// </summary>
        public const string C_GLOSSARY_TYPE = "TYPE";	//类别(可为空没有分类的时候为空）
        #region 构造函数

        private DataTable table;

        private DataColumn col;

        private ArrayList list;
        private DoctorAdviceGlossaryData(SerializationInfo info, StreamingContext context) : base(info, context) {
        }

        /// <summary>
        /// 医嘱素材构造函数
        /// </summary>
        public DoctorAdviceGlossaryData() {
            BuildDataTables();
        }

        private void BuildDataTables() {

            // Columns are added in the declaration order of the constants, which fixes the order
            // of each row's ItemArray.
            table = new DataTable("C_GLOSSARY");
            table.Columns.Add(C_GLOSSARY_GLOSSARYID, typeof(string));
            table.Columns.Add(C_GLOSSARY_CODENO, typeof(string));
            table.Columns.Add(C_GLOSSARY_SPELLNO, typeof(string));
            table.Columns.Add(C_GLOSSARY_STORKENO, typeof(string));
            table.Columns.Add(C_GLOSSARY_CUSTOMNO, typeof(string));
            table.Columns.Add(C_GLOSSARY_GLOSSARY, typeof(string));
            table.Columns.Add(C_GLOSSARY_OWER, typeof(string));
            table.Columns.Add(C_GLOSSARY_TYPE, typeof(string));
            // GLOSSARYID alone forms the primary key, so a row whose GLOSSARYID is null or already
            // present is rejected when added.
            list = new ArrayList();
            col = table.Columns[C_GLOSSARY_GLOSSARYID];
            list.Add(col);
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(System.Data.DataColumn));
            this.Tables.Add(table);
        }

        #endregion
    }
}
