/*
 * Builds a typed DataSet holding one table, T_LEECHDOM_PAYMENTDETAIL, with 37 columns and no
 * primary key. The public constants supply the column names that rows are read and written by. The
 * public constructor builds the schema through BuildDataTables. The serialization constructor
 * relies on the base DataSet to restore the schema and rows. Because no key is set, the table
 * accepts duplicate rows and cannot be searched with Rows.Find.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Storeroom
{
    [Serializable]
    [DesignerCategory("Code")]
    public class LeechdomPaymentDetailData : DataSet
    {
        /// <summary>
        /// Constant values are the column names, but the order of declaration is not the column
        /// order; BuildDataTables sets that order.
        /// </summary>
        public const string T_LEECHDOM_PAYMENTDETAIL_VOUCHERNO = "VOUCHERNO";
        public const string T_LEECHDOM_PAYMENTDETAIL_BILLNO = "BILLNO";
        public const string T_LEECHDOM_PAYMENTDETAIL_SUMMARY = "SUMMARY";
        public const string T_LEECHDOM_PAYMENTDETAIL_PAYMENTTYPE = "PAYMENTTYPE";
        /// <summary>
        /// Both BORROWING columns are created as string, while the balance and money columns beside
        /// them are decimal, so borrowing values need converting before they are summed.
        /// </summary>
        public const string T_LEECHDOM_PAYMENTDETAIL_BEGININGBORROWING = "BEGININGBORROWING";
        public const string T_LEECHDOM_PAYMENTDETAIL_LEADMONEY = "LEADMONEY";
        public const string T_LEECHDOM_PAYMENTDETAIL_TERMENDBORROWING = "TERMENDBORROWING";
        public const string T_LEECHDOM_PAYMENTDETAIL_TERMENDBALANCE = "TERMENDBALANCE";
        public const string T_LEECHDOM_PAYMENTDETAIL_BEGININGBALANCE = "BEGININGBALANCE";
        public const string T_LEECHDOM_PAYMENTDETAIL_BORROWMONEY = "BORROWMONEY";
        public const string T_LEECHDOM_PAYMENTDETAIL_OPERATEDYEAR = "OPERATEDYEAR";
        public const string T_LEECHDOM_PAYMENTDETAIL_PAYMENTDATE = "PAYMENTDATE";

        public const string T_LEECHDOM_PAYMENTDETAIL_OPERATORID = "OPERATORID";

        public const string T_LEECHDOM_PAYMENTDETAIL_OPERATEDATE = "OPERATEDATE";

        public const string T_LEECHDOM_PAYMENTDETAIL_SUPPLIERSID = "SUPPLIERSID";

        public const string T_LEECHDOM_PAYMENTDETAIL_DRUGETYPE = "DRUGETYPE";

        public const string T_LEECHDOM_PAYMENTDETAIL_UNITNAME = "UNITNAME";

        public const string T_LEECHDOM_PAYMENTDETAIL_ID = "ID";
        public const string T_LEECHDOM_PAYMENTDETAIL_LEECHDOMNO = "LEECHDOMNO";
        public const string T_LEECHDOM_PAYMENTDETAIL_LEECHDOMNAME = "LEECHDOMNAME";
        public const string T_LEECHDOM_PAYMENTDETAIL_SPECS = "SPECS";
        public const string T_LEECHDOM_PAYMENTDETAIL_PRODUCTAREA = "PRODUCTAREA";
        public const string T_LEECHDOM_PAYMENTDETAIL_CHANGERATIO = "CHANGERATIO";
        public const string T_LEECHDOM_PAYMENTDETAIL_SPELLNO = "SPELLNO";

        public const string T_LEECHDOM_PAYMENTDETAIL_CUSTOMNO = "CUSTOMNO";

        public const string T_LEECHDOM_PAYMENTDETAIL_BEGININGAMOUNT = "BEGININGAMOUNT";

        public const string T_LEECHDOM_PAYMENTDETAIL_TERMENDAMOUNT = "TERMENDAMOUNT";

        public const string T_LEECHDOM_PAYMENTDETAIL_BORROWAMOUNT = "BORROWAMOUNT";

        public const string T_LEECHDOM_PAYMENTDETAIL_LEADAMOUNT = "LEADAMOUNT";

        public const string T_LEECHDOM_PAYMENTDETAIL_BUYPRICE = "BUYPRICE";

        public const string T_LEECHDOM_PAYMENTDETAIL_WHOLESALEPRICE = "WHOLESALEPRICE";

        public const string T_LEECHDOM_PAYMENTDETAIL_RETAILPRICE = "RETAILPRICE";

        public const string T_LEECHDOM_PAYMENTDETAIL_BEGININGPACKAMOUNT = "BEGININGPACKAMOUNT";

        public const string T_LEECHDOM_PAYMENTDETAIL_TERMENDPACKAMOUNT = "TERMENDPACKAMOUNT";

        public const string T_LEECHDOM_PAYMENTDETAIL_BORROWPACKAMOUNT = "BORROWPACKAMOUNT";

        public const string T_LEECHDOM_PAYMENTDETAIL_LEADPACKAMOUNT = "LEADPACKAMOUNT";

        public const string T_LEECHDOM_PAYMENTDETAIL_INVOICEID = "INVOICEID";

        /// <summary>
        /// Holds the table only while BuildDataTables runs; no other member reads it.
        /// </summary>
        private DataTable table;

        /// <summary>
        /// The base constructor restores tables and rows from the stream. Calling BuildDataTables
        /// here would try to add a second T_LEECHDOM_PAYMENTDETAIL and throw
        /// DuplicateNameException.
        /// </summary>
        private LeechdomPaymentDetailData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public LeechdomPaymentDetailData()
        {
            // The schema exists only after this call; an instance without it has an empty Tables
            // collection.
            BuildDataTables();
        }


        private void BuildDataTables()
        {

            #region T_LEECHDOM_PAYMENTDETAIL table

            table = new DataTable("T_LEECHDOM_PAYMENTDETAIL");

            // ID is added first, so Columns[0] is ID and Columns[1] is VOUCHERNO, even though
            // VOUCHERNO is declared first among the constants.
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_ID, typeof(Int32));
            // VOUCHERNO is Int32 while BILLNO is string, so a voucher number with letters cannot
            // be stored in it.
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_VOUCHERNO, typeof(Int32));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_BILLNO, typeof(string));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_SUMMARY, typeof(string));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_PAYMENTTYPE, typeof(string));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_BEGININGBORROWING, typeof(string));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_LEADMONEY, typeof(decimal));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_TERMENDBORROWING, typeof(string));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_TERMENDBALANCE, typeof(decimal));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_BEGININGBALANCE, typeof(decimal));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_BORROWMONEY, typeof(decimal));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_OPERATEDYEAR, typeof(string));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_PAYMENTDATE, typeof(DateTime));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_OPERATORID, typeof(string));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_OPERATEDATE, typeof(DateTime));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_SUPPLIERSID, typeof(string));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_DRUGETYPE, typeof(string));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_UNITNAME, typeof(string));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_LEECHDOMNO, typeof(string));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_LEECHDOMNAME, typeof(string));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_SPECS, typeof(string));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_PRODUCTAREA, typeof(string));
            // CHANGERATIO is Int32 in this table, where the initialize and quota tables use
            // decimal, so values copied between them can lose a fractional part.
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_CHANGERATIO, typeof(Int32));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_SPELLNO, typeof(string));
            // The four AMOUNT columns are Int32, while their PACKAMOUNT counterparts at the end
            // are text.
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_BEGININGAMOUNT, typeof(Int32));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_TERMENDAMOUNT, typeof(Int32));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_BORROWAMOUNT, typeof(Int32));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_LEADAMOUNT, typeof(Int32));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_BUYPRICE, typeof(decimal));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_WHOLESALEPRICE, typeof(decimal));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_RETAILPRICE, typeof(decimal));
            // BEGININGPACKAMOUNT, TERMENDPACKAMOUNT, BORROWPACKAMOUNT and LEADPACKAMOUNT hold text
            // and not numbers, so sorting them orders them as strings: "10" comes before "9".
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_BEGININGPACKAMOUNT, typeof(string));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_TERMENDPACKAMOUNT, typeof(string));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_BORROWPACKAMOUNT, typeof(string));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_LEADPACKAMOUNT, typeof(string));
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_INVOICEID, typeof(string));
            // CUSTOMNO is added last, so its index is 36, though it is declared right after
            // SPELLNO.
            table.Columns.Add(T_LEECHDOM_PAYMENTDETAIL_CUSTOMNO, typeof(string));

            // No PrimaryKey is set. Rows.Find therefore throws MissingPrimaryKeyException,
            // duplicate rows are allowed, and DataSet.Merge appends incoming rows instead of
            // matching existing ones.
            this.Tables.Add(table);

            #endregion



        }


    }
}
