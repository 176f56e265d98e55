/*
 * Defines an untyped DataSet holding one table, T_CARD_FRANCHISER_RECORD, whose seven columns are
 * named by the public constants so callers can read and write rows without literal strings. The
 * public constructor builds the schema, and the serialization constructor leaves schema and data
 * to the base DataSet.
 */
namespace EntityData.His.CardClubManager
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Collections;
    using System.Runtime.Serialization;

	/// <summary>
	///		Summary description for Card_Franchiser_RecordData.
	/// </summary>
	[Serializable, DesignerCategoryAttribute("Code")]
	public class Card_Franchiser_RecordData : DataSet
	{
        //领卡信息表表字段名称
		public const string T_CARD_FRANCHISER_RECORD_ACCOUNT_ID ="ACCOUNT_ID";
        public const string T_CARD_FRANCHISER_RECORD_CARDID = "CARDID";
        public const string T_CARD_FRANCHISER_RECORD_CARDSECTION_FROM = "CARDSECTION_FROM";
        public const string T_CARD_FRANCHISER_RECORD_CARDSECTION_TO = "CARDSECTION_TO";
        public const string T_CARD_FRANCHISER_RECORD_TAKECARD_DATETIME = "TAKECARD_DATETIME";
        public const string T_CARD_FRANCHISER_RECORD_MEMBERID = "MEMBERID";
        public const string T_CARD_FRANCHISER_RECORD_OPERATOR = "OPERATOR";

        /// <summary>
        /// Scratch fields used only while BuildDataTables runs; after construction, table still
        /// refers to the built table and list to its key columns.
        /// </summary>
        private DataTable table = null;
        private DataColumn col = null;
        private ArrayList list = null;

        /// <summary>
        /// Used when deserializing: the base DataSet rebuilds the tables from the stream, so
        /// BuildDataTables is not called here.
        /// </summary>
        private Card_Franchiser_RecordData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        public Card_Franchiser_RecordData()
        {

            BuildDataTables();

        }

        private void BuildDataTables()
        {
            //--------------------------Build Tables---------------------------------
            //领卡信息表
            table = new DataTable("T_CARD_FRANCHISER_RECORD");
            // Columns are added in this order, not the order of the constants, so positional
            // access follows it, with TAKECARD_DATETIME third and MEMBERID the only int column.
            table.Columns.Add(T_CARD_FRANCHISER_RECORD_ACCOUNT_ID, typeof(string));
            table.Columns.Add(T_CARD_FRANCHISER_RECORD_CARDID, typeof(string));
            table.Columns.Add(T_CARD_FRANCHISER_RECORD_TAKECARD_DATETIME, typeof(DateTime));
            table.Columns.Add(T_CARD_FRANCHISER_RECORD_CARDSECTION_FROM, typeof(string));
            table.Columns.Add(T_CARD_FRANCHISER_RECORD_CARDSECTION_TO, typeof(string));
            table.Columns.Add(T_CARD_FRANCHISER_RECORD_MEMBERID, typeof(int));
            table.Columns.Add(T_CARD_FRANCHISER_RECORD_OPERATOR, typeof(string));

            list = new ArrayList();
            col = table.Columns[T_CARD_FRANCHISER_RECORD_ACCOUNT_ID];
            list.Add(col);
            col = table.Columns[T_CARD_FRANCHISER_RECORD_TAKECARD_DATETIME];
            list.Add(col);

            // The key is the pair ACCOUNT_ID plus TAKECARD_DATETIME, so neither may be null, and a
            // second row with the same account and the same timestamp throws a
            // ConstraintException.
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

            this.Tables.Add(table);
        }
	}
}
