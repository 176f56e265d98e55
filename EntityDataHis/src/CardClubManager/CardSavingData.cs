/*
 * Defines a DataSet for patient card deposit transactions. It holds a single table, T_CARD_SAVING,
 * whose columns are named by the public constants, so callers read and write fields through those
 * constants rather than literal strings. The public constructor builds the schema by calling
 * BuildDataTables. The private serialization constructor leaves the schema and rows to the base
 * DataSet. TRANSACTION_ID is made the primary key, so each transaction can appear only once in the
 * table.
 */
using System;
using System.Data;
using System.Xml.Serialization; 
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

namespace EntityData.His.CardClubManager
{ 
    /// <summary>
    ///		病人存款交易		
    /// </summary>
    [Serializable()]
	
	
			[DesignerCategoryAttribute("Code")]
    public class CardSavingData : DataSet
	{

        /// <summary>
        /// Each constant is both the column name added in BuildDataTables and the key callers use
        /// for row access. Changing a value renames the column for every caller.
        /// </summary>
        public const string T_CARD_SAVING_TRANSACTION_ID = "TRANSACTION_ID";
        public const string T_CARD_SAVING_DIAGNOSEID = "DIAGNOSEID";
        public const string T_CARD_SAVING_CARDID = "CARDID";
        public const string T_CARD_SAVING_ADDMONEY = "ADDMONEY";
        public const string T_CARD_SAVING_ADDMONEYDATE = "ADDMONEYDATE";
        public const string T_CARD_SAVING_SAVINGMODE = "SAVINGMODE";
        public const string T_CARD_SAVING_OPERATOR = "OPERATOR";
        public const string T_CARD_SAVING_ACCOUNT_ID = "ACCOUNT_ID";
        public const string T_CARD_SAVING_BUSINESSTYPE = "BUSINESSTYPE";
        public const string T_CARD_SAVING_MODETYPE = "MODETYPE";
        public const string T_CARD_SAVING_UNIT = "UNIT";
        public const string T_CARD_SAVING_CHECKLOT = "CHECKLOT";
        public const string T_CARD_SAVING_PATIENTNAME = "PATIENTNAME";

        

        /// <summary>
        /// Working references used while the schema is built. They are assigned only in
        /// BuildDataTables, so after deserialization they stay null.
        /// </summary>
        private DataTable table;
        private DataColumn col;
        private ArrayList  list;

        
		/// <summary>
		/// 用于DataSet的Remoting传输的构造函数
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
        private CardSavingData(SerializationInfo info, StreamingContext context)
            : base(info, context)
		{

		}

		/// <summary>
		/// 标准DataSet构造函数
		/// </summary>
        public CardSavingData()
		{
			BuildDataTables();
		}

        /// <summary>
        ///  构建表结构
        /// </summary>
        private void BuildDataTables()
        {

            // 数据表： 病人存款交易
            table = new DataTable("T_CARD_SAVING");
            table.Columns.Add(T_CARD_SAVING_TRANSACTION_ID, typeof(System.String));
            table.Columns.Add(T_CARD_SAVING_DIAGNOSEID, typeof(System.String));
            table.Columns.Add(T_CARD_SAVING_CARDID, typeof(System.String));
            // Decimal column, so a deposit amount must be read back with a decimal cast. A row
            // whose amount was never set holds DBNull rather than 0, and that cast then throws.
            table.Columns.Add(T_CARD_SAVING_ADDMONEY, typeof(System.Decimal));
            table.Columns.Add(T_CARD_SAVING_ADDMONEYDATE, typeof(System.DateTime));
            table.Columns.Add(T_CARD_SAVING_SAVINGMODE, typeof(System.Int32));
            table.Columns.Add(T_CARD_SAVING_OPERATOR, typeof(System.String));
            table.Columns.Add(T_CARD_SAVING_ACCOUNT_ID, typeof(System.String));
            table.Columns.Add(T_CARD_SAVING_MODETYPE, typeof(System.String));    // 预存方式 【市民卡】
            table.Columns.Add(T_CARD_SAVING_BUSINESSTYPE, typeof(System.String));
            table.Columns.Add(T_CARD_SAVING_UNIT, typeof(System.String));
            table.Columns.Add(T_CARD_SAVING_CHECKLOT, typeof(System.String));
            table.Columns.Add(T_CARD_SAVING_PATIENTNAME, typeof(System.String));
            // 设置主键
            list = new System.Collections.ArrayList();

            col = table.Columns[T_CARD_SAVING_TRANSACTION_ID];
            list.Add(col);

            // Setting the key makes TRANSACTION_ID unique and non-null. Adding a second row with
            // the same ID, or a row with no ID, throws. Rows.Find looks rows up by this single
            // value.
            table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));

            // The table is added only after its columns and key exist. A second call on the same
            // instance would throw, because a table with this name is already in the set.
            this.Tables.Add(table);
        }
	}
}
