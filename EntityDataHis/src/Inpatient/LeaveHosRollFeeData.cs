/*
 * Defines a DataSet with one table, H_LEAVEHOS_ROLLFEE. It has seven typed columns, and the key is
 * INHOSID, CURRENTINHOSMARK and CHARGEITEMID. The parameterless constructor builds the schema
 * through BuildDataTables. The serialization constructor lets the base DataSet restore the schema
 * from the stream.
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
    public class LeaveHosRollFeeData: DataSet
    {
        public const string H_LEAVEHOS_ROLLFEE_INHOSID = "INHOSID";
        public const string H_LEAVEHOS_ROLLFEE_CURRENTINHOSMARK = "CURRENTINHOSMARK";
        public const string H_LEAVEHOS_ROLLFEE_CHARGEITEMID = "CHARGEITEMID";
        public const string H_LEAVEHOS_ROLLFEE_CHARGEITEM = "CHARGEITEM";
        public const string H_LEAVEHOS_ROLLFEE_UNIT = "UNIT";
        public const string H_LEAVEHOS_ROLLFEE_PRICE = "PRICE";
        public const string H_LEAVEHOS_ROLLFEE_COUNTPRICEENDDATE = "COUNTPRICEENDDATE";

        private  DataTable table;
        private  DataColumn col;
        private  ArrayList list;

        /// <summary>
        /// This constructor does not call BuildDataTables. The table comes back through
        /// deserialization, and the private fields remain null.
        /// </summary>
        private LeaveHosRollFeeData(SerializationInfo info, StreamingContext context): base(info, context)
        {
        }

        public LeaveHosRollFeeData()
        {
            this.BuildDataTables();
        }
        private void  BuildDataTables()
        {
            table = new System.Data.DataTable("H_LEAVEHOS_ROLLFEE");
            table.Columns.Add(H_LEAVEHOS_ROLLFEE_INHOSID,typeof(System.String));
            table.Columns.Add(H_LEAVEHOS_ROLLFEE_CURRENTINHOSMARK,typeof(System.Decimal));
            table.Columns.Add(H_LEAVEHOS_ROLLFEE_CHARGEITEMID,typeof(System.String));
            table.Columns.Add(H_LEAVEHOS_ROLLFEE_CHARGEITEM,typeof(System.String));
            table.Columns.Add(H_LEAVEHOS_ROLLFEE_UNIT,typeof(System.String));
            table.Columns.Add(H_LEAVEHOS_ROLLFEE_PRICE,typeof(System.Decimal));
            // PRICE is Decimal and COUNTPRICEENDDATE is DateTime. Values must match these types or
            // be DBNull.
            table.Columns.Add(H_LEAVEHOS_ROLLFEE_COUNTPRICEENDDATE,typeof(System.DateTime));
            list = new System.Collections.ArrayList();
            col = table.Columns[H_LEAVEHOS_ROLLFEE_INHOSID];
            list.Add(col);
            col = table.Columns[H_LEAVEHOS_ROLLFEE_CURRENTINHOSMARK];
            list.Add(col);
            col = table.Columns[H_LEAVEHOS_ROLLFEE_CHARGEITEMID];
            list.Add(col);
            // The three-column key allows only one row per CHARGEITEMID for a given INHOSID and
            // CURRENTINHOSMARK, and a repeat throws a ConstraintException. Rows.Find takes the
            // three values in this order.
            table.PrimaryKey = (System.Data.DataColumn[])list.ToArray(typeof(System.Data.DataColumn));
            this.Tables.Add(table);
        }

    }
}
