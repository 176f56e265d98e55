/*
 * Builds an in-memory DataSet holding one table, T_CARD_ADUIT_RECORD, with six typed columns keyed
 * on ACCOUNT_ID. The public constructor creates the schema through BuildDataTables, while the
 * serialization constructor leaves restoring the tables to the DataSet base.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Resources;
using System.Runtime.Serialization;


namespace EntityData.His.CardClubManager
{
    /// <summary>
    /// Card_Audit_RecordData 的摘要说明。
    /// </summary>
    [Serializable()]
    [DesignerCategoryAttribute("Code")]
    public class Card_Audit_RecordData : DataSet
    {
        /// <summary>
        /// Column names; indexing rows with these constants keeps callers in step with the columns
        /// BuildDataTables creates.
        /// </summary>
        public const string T_CARD_AUDIT_RECORD_ACCOUNT_ID = "ACCOUNT_ID";
        public const string T_CARD_AUDIT_RECORD_CARDID = "CARDID";
        public const string T_CARD_AUDIT_RECORD_INSPECTORID = "INSPECTORID";
        public const string T_CARD_AUDIT_RECORD_ADUIT_DATE = "ADUIT_DATE";
        public const string T_CARD_AUDIT_RECORD_ADUIT_RES1 = "RES1";
        public const string T_CARD_AUDIT_RECORD_ADUIT_RES2 = "RES2";

        

        /// <summary>
        /// Set only by BuildDataTables, so they stay null on an instance built by the
        /// deserialization constructor.
        /// </summary>
        private DataTable table;
        private DataColumn col;
        private ArrayList list;

        public Card_Audit_RecordData() : base()
        {
            BuildDataTables();
        }

        private Card_Audit_RecordData(SerializationInfo info, StreamingContext context) : base(info, context)
        {}

        /// <summary>
        /// 构造数据集卡审核信息表
        /// </summary>
        private void BuildDataTables()
        {
            table=new DataTable("T_CARD_ADUIT_RECORD");
            table.Columns.Add(T_CARD_AUDIT_RECORD_ACCOUNT_ID, typeof(string));
            table.Columns.Add(T_CARD_AUDIT_RECORD_CARDID, typeof(string));
            table.Columns.Add(T_CARD_AUDIT_RECORD_INSPECTORID, typeof(string));
            table.Columns.Add(T_CARD_AUDIT_RECORD_ADUIT_DATE, typeof(DateTime));
            table.Columns.Add(T_CARD_AUDIT_RECORD_ADUIT_RES1, typeof(int));
            table.Columns.Add(T_CARD_AUDIT_RECORD_ADUIT_RES2, typeof(int));

            list=new ArrayList();
            col=table.Columns[T_CARD_AUDIT_RECORD_ACCOUNT_ID];
            list.Add(col);
            // A single-column key allows one row per ACCOUNT_ID: adding a second row with the same
            // value throws a ConstraintException, and the key column no longer accepts null.
            table.PrimaryKey=(DataColumn[])list.ToArray(typeof(DataColumn));

            this.Tables.Add(table); 

        }
    }
}
