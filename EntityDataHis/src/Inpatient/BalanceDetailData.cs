/*
 * Defines a DataSet with one table, H_BALANCE_DETAIL, that has six typed columns and a key made of
 * BALANCEID and INVOICEITEMID. The parameterless constructor builds the schema through
 * BuildDataTables. The serialization constructor leaves the base DataSet to restore tables and
 * rows from the stream.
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
    public class BalanceDetailData: DataSet
    {
        /// <summary>
        /// Each constant is the column name passed to Columns.Add, and it is also the name callers
        /// use to index rows of this table.
        /// </summary>
        public const string H_BALANCE_DETAIL_BALANCEID = "BALANCEID";
        public const string H_BALANCE_DETAIL_INHOSID = "INHOSID";
        public const string H_BALANCE_DETAIL_INVOICEITEMID = "INVOICEITEMID";
        public const string H_BALANCE_DETAIL_CURRENTINHOSMARK = "CURRENTINHOSMARK";
        public const string H_BALANCE_DETAIL_PAYMENTMONEY = "PAYMENTMONEY";
        public const string H_BALANCE_DETAIL_INFACTMONEY = "INFACTMONEY";

        private  DataTable table;
        private  DataColumn col;
        private  ArrayList list;

        /// <summary>
        /// Binary deserialization uses this constructor. It skips BuildDataTables, so the table
        /// comes from the stream, and table, col and list stay null.
        /// </summary>
        private BalanceDetailData(SerializationInfo info, StreamingContext context): base(info, context)
        {
        }

        public BalanceDetailData()
        {
            this.BuildDataTables();
        }

        private void  BuildDataTables()
        {
            table = new System.Data.DataTable("H_BALANCE_DETAIL");
            table.Columns.Add(H_BALANCE_DETAIL_BALANCEID,typeof(System.Int32));
            table.Columns.Add(H_BALANCE_DETAIL_INHOSID,typeof(System.String));
            table.Columns.Add(H_BALANCE_DETAIL_INVOICEITEMID,typeof(System.String));
            table.Columns.Add(H_BALANCE_DETAIL_CURRENTINHOSMARK,typeof(System.Int32));
            table.Columns.Add(H_BALANCE_DETAIL_PAYMENTMONEY,typeof(System.Decimal));
            table.Columns.Add(H_BALANCE_DETAIL_INFACTMONEY,typeof(System.Decimal));
            list = new System.Collections.ArrayList();
            col = table.Columns[H_BALANCE_DETAIL_BALANCEID];
            list.Add(col);
            col = table.Columns[H_BALANCE_DETAIL_INVOICEITEMID];
            list.Add(col);
            // A two-column key makes both columns non-null and unique as a pair. A second row with
            // the same BALANCEID and INVOICEITEMID throws a ConstraintException.
            table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));
            this.Tables.Add(table);
        }

    }

}
