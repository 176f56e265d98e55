/*
 * Defines a DataSet with a single T_RELIEF table of per-doctor work-day entries holding booking
 * and registration limits and counts. BuildDataTables, run from the public constructor, adds two
 * string id columns, a DateTime WORKDATE and five Int32 count and flag columns. It then sets a
 * three-column primary key of USERID, TYPEID and WORKDATE before registering the table.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections;

namespace EntityData.His.Common
{ 
    /// <summary>
    /// 医生坐班数据集
    /// </summary>
    [DesignerCategoryAttribute("Code")]
    [Serializable()]
    public class ReliefData : DataSet
    {
        /// <summary>
        /// 医生ID
        /// </summary>
        public const string T_RELIEF_USERID = "USERID";

        /// <summary>
        /// 代号
        /// </summary>
        public const string T_RELIEF_TYPEID = "TYPEID";

        /// <summary>
        /// 工作日期
        /// </summary>
        public const string T_RELIEF_WORKDATE = "WORKDATE";

        /// <summary>
        /// 预约上限人数
        /// </summary>
        public const string T_RELIEF_BESPEAKLIMITNO = "BESPEAKLIMITNO";

        /// <summary>
        /// 已预约人数
        /// </summary>
        public const string T_RELIEF_BESPEAKNO = "BESPEAKNO";

        /// <summary>
        /// 挂号上限人数
        /// </summary>
        public const string T_RELIEF_REGISTERLIMITNO = "REGISTERLIMITNO";

        /// <summary>
        /// 已挂号人数
        /// </summary>
        public const string T_RELIEF_REGISTERNO = "REGISTERNO";

        /// <summary>
        /// 禁用标志
        /// </summary>
        public const string T_RELIEF_STOPFLAG = "STOPFLAG";

        /// <summary>
        /// Scratch state for BuildDataTables. col is reused for each of the three key columns as
        /// they are appended to list.
        /// </summary>
        private System.Data.DataTable table;
        private System.Data.DataColumn col;
        private System.Collections.ArrayList list;

        /// <summary>
        /// Deserialization constructor. The tables come back from the serialized stream, so
        /// BuildDataTables is skipped and these fields are left null.
        /// </summary>
        private ReliefData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public ReliefData()
            : base()
        {
            BuildDataTables();
        }

        private void BuildDataTables()
        {
            table = new System.Data.DataTable("T_RELIEF");
            table.Columns.Add(T_RELIEF_USERID, typeof(System.String));
            table.Columns.Add(T_RELIEF_TYPEID, typeof(System.String));
            // WORKDATE keeps the full DateTime value inside the key. For example, 08:00 and 14:00
            // on the same day form two distinct keys for one user and type, while two rows with
            // the same midnight value collide.
            table.Columns.Add(T_RELIEF_WORKDATE, typeof(System.DateTime));
            // The count columns are plain Int32 with no expression or constraint. The table never
            // compares BESPEAKNO with BESPEAKLIMITNO, or REGISTERNO with REGISTERLIMITNO.
            table.Columns.Add(T_RELIEF_BESPEAKLIMITNO, typeof(System.Int32));
            table.Columns.Add(T_RELIEF_BESPEAKNO, typeof(System.Int32));
            table.Columns.Add(T_RELIEF_REGISTERLIMITNO, typeof(System.Int32));
            table.Columns.Add(T_RELIEF_REGISTERNO, typeof(System.Int32));
            table.Columns.Add(T_RELIEF_STOPFLAG, typeof(System.Int32));
            list = new System.Collections.ArrayList();
            col = table.Columns[T_RELIEF_USERID];
            list.Add(col);
            col = table.Columns[T_RELIEF_TYPEID];
            list.Add(col);
            col = table.Columns[T_RELIEF_WORKDATE];
            list.Add(col);

            // The key order is USERID, TYPEID, WORKDATE, so Rows.Find takes new object[] { userId,
            // typeId, workDate } in exactly that order. All three columns become non-nullable.
            table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));

            Tables.Add(table);
        }
    }
}
