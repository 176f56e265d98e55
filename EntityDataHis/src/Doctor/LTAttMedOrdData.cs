/*
 * Defines a DataSet with one C_LTATTMEDORD table holding sub-items of inpatient orders. Each row
 * carries quantities, prices, the executing office, dates, the handling nurse and void details.
 * BuildDataTables, run by the public constructor, adds twenty-five constant-named columns plus a
 * literal OFFICETYPE column. It then keys each row by parent package number, sub-item number,
 * inpatient id and the current-inpatient mark. The nested Entity class repeats a subset of the
 * column names as shorter aliases.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections;

namespace EntityData.His.Doctor
{ 
    /// <summary>
    /// 住院病人医嘱子数据集
    /// </summary>
    [DesignerCategoryAttribute("Code")]
    [Serializable()]
    public class LTAttMedOrdData : DataSet
    {
        /// <summary>
        /// 住院号
        /// </summary>
        public const string C_LTATTMEDORD_INHOSID = "INHOSID";

        /// <summary>
        /// 住院标志
        /// </summary>
        public const string C_LTATTMEDORD_CURRENTINHOSMARK = "CURRENTINHOSMARK";

        /// <summary>
        /// 操作员
        /// </summary>
        public const string C_LTATTMEDORD_OPERATORID = "OPERATORID";

        /// <summary>
        /// 诊断ID
        /// </summary>
        public const string C_LTATTMEDORD_DIAGNOSEID = "DIAGNOSEID";

        /// <summary>
        /// 停止时间
        /// </summary>
        public const string C_LTATTMEDORD_STOPDATE = "STOPDATE";

        /// <summary>
        /// 父包号
        /// </summary>
        public const string C_LTATTMEDORD_PARENTNO = "PARENTNO";

        /// <summary>
        /// 子项号
        /// </summary>
        public const string C_LTATTMEDORD_ATTACHNO = "ATTACHNO";

        /// <summary>
        /// 子项代码
        /// </summary>
        public const string C_LTATTMEDORD_ITEMNO = "ITEMNO";

        /// <summary>
        /// 子项类型
        /// </summary>
        public const string C_LTATTMEDORD_MEDORDTYPE = "MEDORDTYPE";

        /// <summary>
        /// 总数量
        /// </summary>
        public const string C_LTATTMEDORD_AMOUNT = "AMOUNT";

        /// <summary>
        /// 执行科室
        /// </summary>
        public const string C_LTATTMEDORD_EXECOFFICEID = "EXECOFFICEID";

        /// <summary>
        /// 单价
        /// </summary>
        public const string C_LTATTMEDORD_UNITPRICE = "UNITPRICE";

        /// <summary>
        /// 金额
        /// </summary>
        public const string C_LTATTMEDORD_PAYSUM = "PAYSUM";

        /// <summary>
        /// 发生日期
        /// </summary>
        public const string C_LTATTMEDORD_OCCURDATE = "OCCURDATE";

        /// <summary>
        /// 最后执行日期
        /// </summary>
        public const string C_LTATTMEDORD_LSTEXECDATE = "LSTEXECDATE";

        /// <summary>
        /// 执行天数
        /// </summary>
        public const string C_LTATTMEDORD_EXECTIMES = "EXECTIMES";

        /// <summary>
        /// 操作护士
        /// </summary>
        public const string C_LTATTMEDORD_MEDORDNURSEID = "MEDORDNURSEID";

        /// <summary>
        /// 医嘱类型
        /// </summary>
        public const string C_LTATTMEDORD_MEDICARETYPE = "MEDICARETYPE";

        /// <summary>
        /// 药品医嘱描述
        /// </summary>
        public const string C_LTATTMEDORD_MEDORD = "MEDORD";

        /// <summary>
        /// 单次剂量(单位)
        /// </summary>
        public const string C_LTATTMEDORD_DOSUNIT = "DOSUNIT";

        /// <summary>
        /// 执行科室
        /// </summary>
        public const string C_LTATTMEDORD_EXECOFFICENAME = "EXECOFFICENAME";

        /// <summary>
        /// 医嘱操作护士名称
        /// </summary>
        public const string C_LTATTMEDORD_MEDORDNURSE = "MEDORDNURSE";

        /// <summary>
        /// 作废标记
        /// </summary>
        public const string C_LTATTMEDORD_INVALIDMARK = "INVALIDMARK";

        /// <summary>
        /// 作废人
        /// </summary>
        public const string C_LTATTMEDORD_INVALIDOPERATOR = "INVALIDOPERATOR";

        /// <summary>
        /// 作废时间
        /// </summary>
        public const string C_LTATTMEDORD_INVALIDTIME = "INVALIDTIME";

        /// <summary>
        /// Column names of the C_LTATTMEDORD table, as Rules address them (LTAttMedOrdData.Entity.COLUMN).
        /// </summary>
        public class Entity
        {
            /// <summary>
            /// Entity has twenty aliases, each equal to the matching C_LTATTMEDORD_ constant.
            /// LSTEXECDATE, MEDORDNURSEID, MEDICARETYPE, EXECOFFICENAME, MEDORDNURSE and OFFICETYPE
            /// have no alias here.
            /// </summary>
            public const string AMOUNT = C_LTATTMEDORD_AMOUNT;
            public const string ATTACHNO = C_LTATTMEDORD_ATTACHNO;
            public const string CURRENTINHOSMARK = C_LTATTMEDORD_CURRENTINHOSMARK;
            public const string DIAGNOSEID = C_LTATTMEDORD_DIAGNOSEID;
            public const string DOSUNIT = C_LTATTMEDORD_DOSUNIT;
            public const string EXECOFFICEID = C_LTATTMEDORD_EXECOFFICEID;
            public const string EXECTIMES = C_LTATTMEDORD_EXECTIMES;
            public const string INHOSID = C_LTATTMEDORD_INHOSID;
            public const string INVALIDMARK = C_LTATTMEDORD_INVALIDMARK;
            public const string INVALIDOPERATOR = C_LTATTMEDORD_INVALIDOPERATOR;
            public const string INVALIDTIME = C_LTATTMEDORD_INVALIDTIME;
            public const string ITEMNO = C_LTATTMEDORD_ITEMNO;
            public const string MEDORD = C_LTATTMEDORD_MEDORD;
            public const string MEDORDTYPE = C_LTATTMEDORD_MEDORDTYPE;
            public const string OCCURDATE = C_LTATTMEDORD_OCCURDATE;
            public const string OPERATORID = C_LTATTMEDORD_OPERATORID;
            public const string PARENTNO = C_LTATTMEDORD_PARENTNO;
            public const string PAYSUM = C_LTATTMEDORD_PAYSUM;
            public const string STOPDATE = C_LTATTMEDORD_STOPDATE;
            public const string UNITPRICE = C_LTATTMEDORD_UNITPRICE;
        }

        /// <summary>
        /// Working fields for BuildDataTables. col is reused for each of the four key columns as
        /// they are appended to list in key order.
        /// </summary>
        private System.Data.DataTable table;
        private System.Data.DataColumn col;
        private System.Collections.ArrayList list;

        /// <summary>
        /// Deserialization path. The tables are restored from serialized data, so BuildDataTables
        /// is not called and these fields stay null.
        /// </summary>
        private LTAttMedOrdData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public LTAttMedOrdData()
            : base()
        {
            BuildDataTables();
        }

        private void BuildDataTables()
        {
            table = new System.Data.DataTable("C_LTATTMEDORD");
            table.Columns.Add(C_LTATTMEDORD_INHOSID, typeof(System.String));
            // CURRENTINHOSMARK is Int32 and part of the key, so the same sub-item for the same
            // patient can appear once for each distinct mark value, for example 0 and 1.
            table.Columns.Add(C_LTATTMEDORD_CURRENTINHOSMARK, typeof(System.Int32));
            table.Columns.Add(C_LTATTMEDORD_OPERATORID, typeof(System.String));
            table.Columns.Add(C_LTATTMEDORD_DIAGNOSEID, typeof(System.String));
            table.Columns.Add(C_LTATTMEDORD_STOPDATE, typeof(System.DateTime));
            // PARENTNO and ATTACHNO are Int32 key parts. The pair (3, 1) identifies sub-item 1
            // under package 3 for a given patient and mark.
            table.Columns.Add(C_LTATTMEDORD_PARENTNO, typeof(System.Int32));
            table.Columns.Add(C_LTATTMEDORD_ATTACHNO, typeof(System.Int32));
            table.Columns.Add(C_LTATTMEDORD_ITEMNO, typeof(System.String));
            table.Columns.Add(C_LTATTMEDORD_MEDORDTYPE, typeof(System.String));
            // AMOUNT, UNITPRICE and PAYSUM are plain decimal columns with no Expression. The table
            // does not compute PAYSUM from AMOUNT and UNITPRICE; whatever value is stored is kept.
            table.Columns.Add(C_LTATTMEDORD_AMOUNT, typeof(System.Decimal));
            table.Columns.Add(C_LTATTMEDORD_EXECOFFICEID, typeof(System.String));
            table.Columns.Add(C_LTATTMEDORD_UNITPRICE, typeof(System.Decimal));
            table.Columns.Add(C_LTATTMEDORD_PAYSUM, typeof(System.Decimal));
            table.Columns.Add(C_LTATTMEDORD_OCCURDATE, typeof(System.DateTime));
            table.Columns.Add(C_LTATTMEDORD_LSTEXECDATE, typeof(System.DateTime));
            table.Columns.Add(C_LTATTMEDORD_EXECTIMES, typeof(System.Int32));
            table.Columns.Add(C_LTATTMEDORD_MEDORDNURSEID, typeof(System.String));
            table.Columns.Add(C_LTATTMEDORD_MEDICARETYPE, typeof(System.String));
            table.Columns.Add(C_LTATTMEDORD_MEDORD, typeof(System.String));
            table.Columns.Add(C_LTATTMEDORD_DOSUNIT, typeof(System.String));
            table.Columns.Add(C_LTATTMEDORD_EXECOFFICENAME, typeof(System.String));
            table.Columns.Add(C_LTATTMEDORD_MEDORDNURSE, typeof(System.String));
            // INVALIDMARK is an Int32 flag, while INVALIDOPERATOR and INVALIDTIME hold who voided
            // the item and when. None of these columns is constrained, so they can be left DBNull.
            table.Columns.Add(C_LTATTMEDORD_INVALIDMARK, typeof(System.Int32));
            table.Columns.Add(C_LTATTMEDORD_INVALIDOPERATOR, typeof(System.String));
            table.Columns.Add(C_LTATTMEDORD_INVALIDTIME, typeof(System.DateTime));
            // OFFICETYPE has no constant, so code must use the literal "OFFICETYPE" to reach it.
            table.Columns.Add("OFFICETYPE", typeof(System.String));

            // The order in which columns are added to list fixes the key order: PARENTNO,
            // ATTACHNO, INHOSID, CURRENTINHOSMARK.
            list = new System.Collections.ArrayList();
            col = table.Columns[C_LTATTMEDORD_PARENTNO];
            list.Add(col);
            col = table.Columns[C_LTATTMEDORD_ATTACHNO];
            list.Add(col);
            col = table.Columns[C_LTATTMEDORD_INHOSID];
            list.Add(col);
            col = table.Columns[C_LTATTMEDORD_CURRENTINHOSMARK];
            list.Add(col);

            // With this key, Rows.Find needs new object[] { parentNo, attachNo, inhosId, mark } in
            // that order. All four columns become non-nullable, and a repeated combination makes
            // adding the row fail.
            table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));

            // Only after this call is the table reachable as Tables["C_LTATTMEDORD"].
            Tables.Add(table);
        }
    }
}
