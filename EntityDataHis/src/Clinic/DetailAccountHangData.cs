/*
 * Defines a DataSet that carries one table, D_DETAIL_ACCOUNT_HANG, with thirty columns named by
 * the public string constants below. The public constructor calls BuildDataTables. That method
 * adds every column with its CLR type, sets a two-column primary key on HANGID and HANGITEMID, and
 * then registers the table in the DataSet. The private fields table, col and list hold working
 * state for that build step only. The serialization constructor does not call BuildDataTables; it
 * leaves the schema and rows to the base DataSet, which restores them from the serialized data.
 */
namespace EntityData.His.Clinic {
    using System;
    using System.Data;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Collections;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("Code")]
    public class DetailAccountHangData : System.Data.DataSet {
        
        /// <summary>
        /// Each constant's value is the exact column name. It is used both when the column is
        /// created and when callers index rows, so changing a value renames the column for every
        /// user of the constant.
        /// </summary>
        public const string D_DETAIL_ACCOUNT_HANG_DETAILACCOUNTID = "DETAILACCOUNTID";
        
        public const string D_DETAIL_ACCOUNT_HANG_INVOICEID = "INVOICEID";
        
        public const string D_DETAIL_ACCOUNT_HANG_REGISTERID = "REGISTERID";
        
        public const string D_DETAIL_ACCOUNT_HANG_CARDID = "CARDID";
        
        public const string D_DETAIL_ACCOUNT_HANG_ITEMID = "ITEMID";
        
        public const string D_DETAIL_ACCOUNT_HANG_UNITECODE = "UNITECODE";
        
        public const string D_DETAIL_ACCOUNT_HANG_REGISTEROFFICEID = "REGISTEROFFICEID";
        
        public const string D_DETAIL_ACCOUNT_HANG_DOCTORID = "DOCTORID";
        
        public const string D_DETAIL_ACCOUNT_HANG_EXECOFFICEID = "EXECOFFICEID";
        
        public const string D_DETAIL_ACCOUNT_HANG_UNITPRICE = "UNITPRICE";
        
        public const string D_DETAIL_ACCOUNT_HANG_AMOUNT = "AMOUNT";
        
        public const string D_DETAIL_ACCOUNT_HANG_MONEY = "MONEY";
        
        public const string D_DETAIL_ACCOUNT_HANG_BILLFEE = "BILLFEE";
        
        public const string D_DETAIL_ACCOUNT_HANG_OPERATEDATE = "OPERATEDATE";
        
        public const string D_DETAIL_ACCOUNT_HANG_BALANCEMODE = "BALANCEMODE";
        
        public const string D_DETAIL_ACCOUNT_HANG_BALANCEMARK = "BALANCEMARK";
        
        public const string D_DETAIL_ACCOUNT_HANG_OPERATEORDERID = "OPERATEORDERID";
        
        public const string D_DETAIL_ACCOUNT_HANG_OPERATORID = "OPERATORID";
        
        public const string D_DETAIL_ACCOUNT_HANG_ACCOUNTDEFRAY = "ACCOUNTDEFRAY";
        
        public const string D_DETAIL_ACCOUNT_HANG_DISCOUNTDEFRAY = "DISCOUNTDEFRAY";
        
        public const string D_DETAIL_ACCOUNT_HANG_CASHDEFRAY = "CASHDEFRAY";
        
        public const string D_DETAIL_ACCOUNT_HANG_DIAGNOSEID = "DIAGNOSEID";
        
        public const string D_DETAIL_ACCOUNT_HANG_HANGID = "HANGID";
        
        public const string D_DETAIL_ACCOUNT_HANG_HANGTIME = "HANGTIME";
        
        public const string D_DETAIL_ACCOUNT_HANG_HANGITEMID = "HANGITEMID";
        
        public const string D_DETAIL_ACCOUNT_HANG_CANCELMARK = "CANCELMARK";
        
        public const string D_DETAIL_ACCOUNT_HANG_ECIPENUM = "ECIPENUM";
        
        public const string D_DETAIL_ACCOUNT_HANG_SELFMONEY = "SELFMONEY";
        
        public const string D_DETAIL_ACCOUNT_HANG_OVERTYPE = "OVERTYPE";
        
        public const string D_DETAIL_ACCOUNT_HANG_SICKTYPEID = "SICKTYPEID";
        
        /// <summary>
        /// Refers to the table being built; after construction it is the same instance that is held
        /// in Tables.
        /// </summary>
        private DataTable table;
        
        /// <summary>
        /// Scratch reference, reused for each key column looked up while the primary key is built.
        /// </summary>
        private DataColumn col;
        
        /// <summary>
        /// Collects the key columns in order before they are copied into the DataColumn array that
        /// PrimaryKey needs.
        /// </summary>
        private ArrayList list;
        
        /// <summary>
        /// Used by binary deserialization. It skips BuildDataTables, so table, col and list stay
        /// null on instances made this way; only BuildDataTables uses them.
        /// </summary>
        private DetailAccountHangData(SerializationInfo info, StreamingContext context) : 
                base(info, context) {
        }
        
        public DetailAccountHangData() {
            // Until this call runs, Tables holds no table, so the DataSet has no schema to fill.
            this.BuildDataTables();
        }
        private void BuildDataTables()
        {
            this.table = new DataTable("D_DETAIL_ACCOUNT_HANG");
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_DETAILACCOUNTID, typeof(string));
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_INVOICEID, typeof(string));
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_REGISTERID, typeof(string));
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_CARDID, typeof(string));
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_ITEMID, typeof(string));
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_UNITECODE, typeof(string));
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_REGISTEROFFICEID, typeof(string));
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_DOCTORID, typeof(string));
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_EXECOFFICEID, typeof(string));
            // The quantity and money columns are decimal, so sums over them keep exact decimal
            // fractions rather than binary floating-point rounding.
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_UNITPRICE, typeof(decimal));
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_AMOUNT, typeof(decimal));
            this.table.Columns.Add(DetailAccountHangData.D_DETAIL_ACCOUNT_HANG_MONEY, typeof(decimal));
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_BILLFEE, typeof(decimal));
            // OPERATEDATE and HANGTIME hold DateTime values; a new row that sets neither holds
            // DBNull in them, not DateTime.MinValue.
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_OPERATEDATE, typeof(DateTime));
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_BALANCEMODE, typeof(string));
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_BALANCEMARK, typeof(string));
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_OPERATEORDERID, typeof(string));
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_OPERATORID, typeof(string));
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_ACCOUNTDEFRAY, typeof(decimal));
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_DISCOUNTDEFRAY, typeof(decimal));
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_CASHDEFRAY, typeof(decimal));
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_DIAGNOSEID, typeof(string));
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_HANGID, typeof(string));
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_HANGTIME, typeof(DateTime));
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_HANGITEMID, typeof(string));
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_CANCELMARK, typeof(string));
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_ECIPENUM, typeof(string));
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_SELFMONEY, typeof(decimal));
            // OVERTYPE is the only int column in this table; every other non-text column is
            // decimal or DateTime.
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_OVERTYPE, typeof(int));
            this.table.Columns.Add(D_DETAIL_ACCOUNT_HANG_SICKTYPEID, typeof(string));
            this.list = new ArrayList();
            // The lookup by name finds the column only because it was added above under the same
            // constant, so the key columns must be added before this point.
            this.col = this.table.Columns[D_DETAIL_ACCOUNT_HANG_HANGID];
            this.list.Add(this.col);
            this.col = this.table.Columns[D_DETAIL_ACCOUNT_HANG_HANGITEMID];
            this.list.Add(this.col);
            // Setting PrimaryKey adds a unique constraint over the pair and disallows DBNull in
            // both columns. For example, rows (HANGID H1, HANGITEMID 1) and (H1, 2) can coexist,
            // but adding a second (H1, 1) raises a ConstraintException. Rows.Find also expects the
            // two values in this order.
            this.table.PrimaryKey = ((DataColumn[])(this.list.ToArray(typeof(DataColumn))));
            // Adds the finished table to this DataSet, so it can be reached through Tables by the
            // name D_DETAIL_ACCOUNT_HANG.
            this.Tables.Add(this.table);
         }
    }
}
