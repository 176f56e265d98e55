/*
 * Defines a DataSet with one table, H_LEAVEHOSCHARGE_DETAIL. It has 31 typed columns of amounts,
 * identifiers, dates and marks, and a four-column key. The parameterless constructor builds the
 * schema through BuildDataTables. The serialization constructor instead lets the base DataSet
 * restore the schema and the rows. The key is INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID and
 * CANCELMARK, so rows count as duplicates only when all four values match.
 */
#region
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;
#endregion

namespace EntityData.His.Inpatient
{
    [Serializable, DesignerCategory("Code")]
    public class LeaveHosChargeDetailData: DataSet
    {
        /// <summary>
        /// Each constant is both the column name given to Columns.Add and the name callers use to
        /// index rows.
        /// </summary>
        public const string H_LEAVEHOSCHARGE_DETAIL_OCCUROFFICEID = "OCCUROFFICEID";
        public const string H_LEAVEHOSCHARGE_DETAIL_BILLOFDOCTORID = "BILLOFDOCTORID";
        public const string H_LEAVEHOSCHARGE_DETAIL_OPERATEDATE = "OPERATEDATE";
        public const string H_LEAVEHOSCHARGE_DETAIL_OPERATORID = "OPERATORID";
        public const string H_LEAVEHOSCHARGE_DETAIL_ACCOUNTSTYPE = "ACCOUNTSTYPE";
        public const string H_LEAVEHOSCHARGE_DETAIL_CASHDEFRAY = "CASHDEFRAY";
        public const string H_LEAVEHOSCHARGE_DETAIL_ACCOUNTDEFRAY = "ACCOUNTDEFRAY";
        public const string H_LEAVEHOSCHARGE_DETAIL_DISCOUNTPAY = "DISCOUNTPAY";
        public const string H_LEAVEHOSCHARGE_DETAIL_LOWMONEYPAY = "LOWMONEYPAY";
        public const string H_LEAVEHOSCHARGE_DETAIL_CANCELMARK = "CANCELMARK";
        public const string H_LEAVEHOSCHARGE_DETAIL_INHOSID = "INHOSID";
        public const string H_LEAVEHOSCHARGE_DETAIL_CURRENTINHOSMARK = "CURRENTINHOSMARK";
        public const string H_LEAVEHOSCHARGE_DETAIL_DIAGNOSEID = "DIAGNOSEID";
        public const string H_LEAVEHOSCHARGE_DETAIL_DETAILACCOUNTID = "DETAILACCOUNTID";
        public const string H_LEAVEHOSCHARGE_DETAIL_BILLID = "BILLID";
        public const string H_LEAVEHOSCHARGE_DETAIL_ITEMID = "ITEMID";
        public const string H_LEAVEHOSCHARGE_DETAIL_UNITPRICE = "UNITPRICE";
        public const string H_LEAVEHOSCHARGE_DETAIL_AMOUNT = "AMOUNT";
        public const string H_LEAVEHOSCHARGE_DETAIL_MONEY = "MONEY";
        public const string H_LEAVEHOSCHARGE_DETAIL_BILLOFOFFICEID = "BILLOFOFFICEID";
        public const string H_LEAVEHOSCHARGE_DETAIL_EXECOFFICEID = "EXECOFFICEID";
        public const string H_LEAVEHOSCHARGE_DETAIL_MEDICARETYPE = "MEDICARETYPE";
        public const string H_LEAVEHOSCHARGE_DETAIL_OCCURDATE = "OCCURDATE";
        public const string H_LEAVEHOSCHARGE_DETAIL_CANCELDETAILACCOUNTID = "CANCELDETAILACCOUNTID";
        public const string H_LEAVEHOSCHARGE_DETAIL_ESCAPECHARGEMARK = "ESCAPECHARGEMARK";
        public const string H_LEAVEHOSCHARGE_DETAIL_CHECKID = "CHECKID";
        public const string H_LEAVEHOSCHARGE_DETAIL_UNITECODE = "UNITECODE";
        public const string H_LEAVEHOSCHARGE_DETAIL_UNITENAME = "UNITENAME";
        public const string H_LEAVEHOSCHARGE_DETAIL_TRANSNUMBER = "TRANSNUMBER";
        /// <summary>
        /// UPLOADTIME is later created as a String column, not a DateTime one. The stored text is
        /// kept as given, with no date parsing.
        /// </summary>
        public const string H_LEAVEHOSCHARGE_DETAIL_UPLOADTIME = "UPLOADTIME";    
        public const string H_LEAVEHOSCHARGE_DETAIL_DISCOUNTDEFRAY = "DISCOUNTDEFRAY";    

        /// <summary>
        /// These fields only hold intermediate values while BuildDataTables runs. The
        /// deserialization path never sets them.
        /// </summary>
        private  DataTable table;
        private  DataColumn col;
        private  ArrayList list;

        /// <summary>
        /// Deserialization does not run BuildDataTables. The table comes back from the stream, and
        /// a second build would collide with the restored table name.
        /// </summary>
        private LeaveHosChargeDetailData(SerializationInfo info, StreamingContext context): base(info, context)
        {
        }

        public LeaveHosChargeDetailData()
        {
            this.BuildDataTables();
        }

        /// <summary>
        /// The columns must exist before the key is assembled, because each key column is found by
        /// name through table.Columns.
        /// </summary>
        private void  BuildDataTables()
        {
            table = new System.Data.DataTable("H_LEAVEHOSCHARGE_DETAIL");
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_OCCUROFFICEID,typeof(System.String));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_BILLOFDOCTORID,typeof(System.String));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_OPERATEDATE,typeof(System.DateTime));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_OPERATORID,typeof(System.String));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_ACCOUNTSTYPE,typeof(System.String));
            // CASHDEFRAY, ACCOUNTDEFRAY, DISCOUNTPAY and LOWMONEYPAY are Decimal. The money
            // columns UNITPRICE, AMOUNT, MONEY and DISCOUNTDEFRAY below are Decimal as well, so
            // reads return boxed decimals.
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_CASHDEFRAY,typeof(System.Decimal));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_ACCOUNTDEFRAY,typeof(System.Decimal));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_DISCOUNTPAY,typeof(System.Decimal));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_LOWMONEYPAY,typeof(System.Decimal));
            // CANCELMARK is Decimal and is part of the key. It therefore cannot be null, and a key
            // lookup must pass it as a decimal.
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_CANCELMARK,typeof(System.Decimal));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_INHOSID,typeof(System.String));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_CURRENTINHOSMARK,typeof(System.Decimal));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_DIAGNOSEID,typeof(System.String));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_DETAILACCOUNTID,typeof(System.String));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_BILLID,typeof(System.String));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_ITEMID,typeof(System.String));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_UNITPRICE,typeof(System.Decimal));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_AMOUNT,typeof(System.Decimal));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_MONEY,typeof(System.Decimal));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_BILLOFOFFICEID,typeof(System.String));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_EXECOFFICEID,typeof(System.String));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_MEDICARETYPE,typeof(System.String));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_OCCURDATE,typeof(System.DateTime));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_CANCELDETAILACCOUNTID,typeof(System.String));
            // ESCAPECHARGEMARK is Int32, unlike the Decimal mark columns. Unbox it as int.
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_ESCAPECHARGEMARK,typeof(System.Int32));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_CHECKID,typeof(System.String));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_UNITECODE,typeof(System.String));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_UNITENAME,typeof(System.String));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_TRANSNUMBER,typeof(System.String));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_UPLOADTIME,typeof(System.String));
            table.Columns.Add(H_LEAVEHOSCHARGE_DETAIL_DISCOUNTDEFRAY,typeof(System.Decimal));

            // Builds the key in the order INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID, CANCELMARK.
            // Rows.Find takes its values in the same order.
            list = new System.Collections.ArrayList();
            col = table.Columns[H_LEAVEHOSCHARGE_DETAIL_INHOSID];
            list.Add(col);
            col = table.Columns[H_LEAVEHOSCHARGE_DETAIL_CURRENTINHOSMARK];
            list.Add(col);
            col = table.Columns[H_LEAVEHOSCHARGE_DETAIL_DETAILACCOUNTID];
            list.Add(col);
            col = table.Columns[H_LEAVEHOSCHARGE_DETAIL_CANCELMARK];
            list.Add(col);
            // Two rows that share INHOSID, CURRENTINHOSMARK and DETAILACCOUNTID but carry
            // CANCELMARK values of 0 and 1 can both be held. If all four values match, adding the
            // row throws a ConstraintException.
            table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));
            this.Tables.Add(table);
        }

    }

}
