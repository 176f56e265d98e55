#pragma warning disable 1591

namespace EntityData.His.Inpatient {

    using System;
    using System.Data;
    using System.Collections;
    using System.Runtime.Serialization;

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [Serializable()]
    [System.ComponentModel.DesignerCategory("Code")]
    public class BalanceReturnData : DataSet {
    
        /// <summary>
        /// Each constant's value is the column name itself, and the Add calls below use these same
        /// constants. Changing a value here renames the column, so any lookup that still uses the
        /// old literal string no longer finds it.
        /// </summary>
        public const string H_BALANCE_RETURN_RETURNID = "RETURNID";

        public const string H_BALANCE_RETURN_INHOSID = "INHOSID";

        public const string H_BALANCE_RETURN_CURRENTINHOSMARK = "CURRENTINHOSMARK";

        public const string H_BALANCE_RETURN_ENTERHOSDATE = "ENTERHOSDATE";

        public const string H_BALANCE_RETURN_LEAVEHOSDATE = "LEAVEHOSDATE";

        public const string H_BALANCE_RETURN_INHOSDAYS = "INHOSDAYS";

        public const string H_BALANCE_RETURN_BALANCEOPERATORID = "BALANCEOPERATORID";

        public const string H_BALANCE_RETURN_BALANCETIME = "BALANCETIME";

        public const string H_BALANCE_RETURN_RETURNOPERATORID = "RETURNOPERATORID";

        public const string H_BALANCE_RETURN_RETURNTIME = "RETURNTIME";

        public const string H_BALANCE_RETURN_RETURNMODE = "RETURNMODE";

        public const string H_BALANCE_RETURN_INVOICEID = "INVOICEID";

        public const string H_BALANCE_RETURN_TOTALCONSUMEMONEY = "TOTALCONSUMEMONEY";

        public const string H_BALANCE_RETURN_PAYMENTMONEY = "PAYMENTMONEY";

        public const string H_BALANCE_RETURN_INFACTMONEY = "INFACTMONEY";

        public const string H_BALANCE_RETURN_CASHRETURN = "CASHRETURN";

        public const string H_BALANCE_RETURN_CHEQUERETURN = "CHEQUERETURN";

        public const string H_BALANCE_RETURN_CASHADVANCE = "CASHADVANCE";

        public const string H_BALANCE_RETURN_CHEQUEADVANCE = "CHEQUEADVANCE";

        public const string H_BALANCE_RETURN_POSADVANCE = "POSADVANCE";

        public const string H_BALANCE_RETURN_PATCHMONEY = "PATCHMONEY";

        public const string H_BALANCE_RETURN_DISCOUNTPAY = "DISCOUNTPAY";

        public const string H_BALANCE_RETURN_PERSONALMONEY = "PERSONALMONEY";

        public const string H_BALANCE_RETURN_AGREEMENTMONEY = "AGREEMENTMONEY";

        public const string H_BALANCE_RETURN_OUTHOSARREARAGE = "OUTHOSARREARAGE";

        public const string H_BALANCE_RETURN_YEARDISCOUNTPAYACCUMULATIVE = "YEARDISCOUNTPAYACCUMULATIVE";

        public const string H_BALANCE_RETURN_YEARDISCOUNTPAYMONEY = "YEARDISCOUNTPAYMONEY";

        public const string H_BALANCE_RETURN_STARTMONEY = "STARTMONEY";

        public const string H_BALANCE_RETURN_MEDICAREACCUMULATIVEMONEY = "MEDICAREACCUMULATIVEMONEY";

        public const string H_BALANCE_RETURN_PERSONALACCOUNTPAY = "PERSONALACCOUNTPAY";

        public const string H_BALANCE_RETURN_RETURNDAYSMARK = "RETURNDAYSMARK";

        /// <summary>
        /// Scratch fields filled only by BuildDataTables: table is the single table added to the
        /// DataSet, and col and list just carry the key column into the PrimaryKey array. On an
        /// instance created through the serialization constructor these fields stay null, so reach
        /// the table through Tables rather than through them.
        /// </summary>
        private DataTable table;
        private DataColumn col;
        private ArrayList list;

        /// <summary>
        /// 类构造函数
        /// </summary>
        private BalanceReturnData(SerializationInfo info, StreamingContext context) : 
                base(info, context) {

        }

        /// <summary>
        /// 类构造函数
        /// </summary>
        public BalanceReturnData() {
            // Without this call the DataSet has no tables, and Tables["H_BALANCE_RETURN"] would
            // return null.
            BuildDataTables();
        }

        /// <summary>
        /// 构建DATATABLE
        /// </summary>
        private void BuildDataTables() {
            table = new DataTable("H_BALANCE_RETURN");


            // RETURNID is Decimal and becomes the primary key below, so every row needs a non-null
            // RETURNID that differs from all other rows.
            table.Columns.Add(H_BALANCE_RETURN_RETURNID, typeof(System.Decimal));

            table.Columns.Add(H_BALANCE_RETURN_INHOSID, typeof(System.String));

            table.Columns.Add(H_BALANCE_RETURN_CURRENTINHOSMARK, typeof(System.Decimal));

            // Date columns are DateTime, so a value that cannot be converted to DateTime raises an
            // exception when it is set. DBNull is what marks an empty date.
            table.Columns.Add(H_BALANCE_RETURN_ENTERHOSDATE, typeof(System.DateTime));

            table.Columns.Add(H_BALANCE_RETURN_LEAVEHOSDATE, typeof(System.DateTime));

            table.Columns.Add(H_BALANCE_RETURN_INHOSDAYS, typeof(System.Decimal));

            table.Columns.Add(H_BALANCE_RETURN_BALANCEOPERATORID, typeof(System.String));

            table.Columns.Add(H_BALANCE_RETURN_BALANCETIME, typeof(System.DateTime));

            table.Columns.Add(H_BALANCE_RETURN_RETURNOPERATORID, typeof(System.String));

            table.Columns.Add(H_BALANCE_RETURN_RETURNTIME, typeof(System.DateTime));

            table.Columns.Add(H_BALANCE_RETURN_RETURNMODE, typeof(System.Decimal));

            table.Columns.Add(H_BALANCE_RETURN_INVOICEID, typeof(System.String));

            table.Columns.Add(H_BALANCE_RETURN_TOTALCONSUMEMONEY, typeof(System.Decimal));

            table.Columns.Add(H_BALANCE_RETURN_PAYMENTMONEY, typeof(System.Decimal));

            table.Columns.Add(H_BALANCE_RETURN_INFACTMONEY, typeof(System.Decimal));

            table.Columns.Add(H_BALANCE_RETURN_CASHRETURN, typeof(System.Decimal));

            table.Columns.Add(H_BALANCE_RETURN_CHEQUERETURN, typeof(System.Decimal));

            table.Columns.Add(H_BALANCE_RETURN_CASHADVANCE, typeof(System.Decimal));

            table.Columns.Add(H_BALANCE_RETURN_CHEQUEADVANCE, typeof(System.Decimal));

            table.Columns.Add(H_BALANCE_RETURN_POSADVANCE, typeof(System.Decimal));

            table.Columns.Add(H_BALANCE_RETURN_PATCHMONEY, typeof(System.Decimal));

            table.Columns.Add(H_BALANCE_RETURN_DISCOUNTPAY, typeof(System.Decimal));

            table.Columns.Add(H_BALANCE_RETURN_PERSONALMONEY, typeof(System.Decimal));

            table.Columns.Add(H_BALANCE_RETURN_AGREEMENTMONEY, typeof(System.Decimal));

            table.Columns.Add(H_BALANCE_RETURN_OUTHOSARREARAGE, typeof(System.Decimal));

            table.Columns.Add(H_BALANCE_RETURN_YEARDISCOUNTPAYACCUMULATIVE, typeof(System.Decimal));

            table.Columns.Add(H_BALANCE_RETURN_YEARDISCOUNTPAYMONEY, typeof(System.Decimal));

            table.Columns.Add(H_BALANCE_RETURN_STARTMONEY, typeof(System.Decimal));

            table.Columns.Add(H_BALANCE_RETURN_MEDICAREACCUMULATIVEMONEY, typeof(System.Decimal));

            table.Columns.Add(H_BALANCE_RETURN_PERSONALACCOUNTPAY, typeof(System.Decimal));

            // RETURNDAYSMARK is the only Int32 column here. Apart from the four String and four
            // DateTime columns, every other column is Decimal.
            table.Columns.Add(H_BALANCE_RETURN_RETURNDAYSMARK, typeof(System.Int32));

            list = new ArrayList();
            col = table.Columns[H_BALANCE_RETURN_RETURNID];
            list.Add(col);

            // Setting PrimaryKey makes RETURNID unique and non-nullable. For example, adding a
            // second row with RETURNID 5 when one already has 5 throws ConstraintException, and
            // Rows.Find(5) locates the existing row. The ArrayList-to-array cast yields a
            // one-element DataColumn array.
            table.PrimaryKey = (DataColumn[])(list.ToArray(typeof(DataColumn)));
            // The table joins the DataSet only after its columns and key are complete.
            Tables.Add(table);
        }
    }
}

#pragma warning restore 1591
