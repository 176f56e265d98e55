/*
 * Builds a DataSet with one five-column table, INHOSPERSONPAYREPORTDETIALS, keyed on CHARGEID,
 * CHARGENAME and OPERATORID together. The public constructor calls BuildDataTables, which adds the
 * columns, gathers the key in that order and then adds the table to the set.
 */
namespace EntityData.His.Inpatient
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;

    /// <summary>
    /// Represents a strongly typed in-memory cache of data.
    /// </summary>
    [Serializable()]
    [DesignerCategory("Code")]
    public class InhosPersonPayReportDetialsData : DataSet
    {
        public const string INHOSPERSONPAYREPORTDETIALS_CHARGEID = "CHARGEID";

        public const string INHOSPERSONPAYREPORTDETIALS_OPERATORID = "OPERATORID";

        public const string INHOSPERSONPAYREPORTDETIALS_CHARGEMONEY = "CHARGEMONEY";

        public const string INHOSPERSONPAYREPORTDETIALS_CHARGENAME = "CHARGENAME";

        public const string INHOSPERSONPAYREPORTDETIALS_CHARGETYPE = "CHARGETYPE";

        private DataTable table;

        private DataColumn col;

        private ArrayList list;

        private InhosPersonPayReportDetialsData(
            SerializationInfo info,
            StreamingContext context) :
            base(info, context)
        {
        }

        public InhosPersonPayReportDetialsData()
        {
            this.BuildDataTables();
        }

        private void BuildDataTables()
        {
            this.table = new DataTable("INHOSPERSONPAYREPORTDETIALS");

            this.table.Columns.Add(INHOSPERSONPAYREPORTDETIALS_CHARGEID, typeof(string));
            this.table.Columns.Add(INHOSPERSONPAYREPORTDETIALS_OPERATORID, typeof(string));
            // CHARGEMONEY is the only non-string column; values assigned to it are converted to
            // decimal.
            this.table.Columns.Add(INHOSPERSONPAYREPORTDETIALS_CHARGEMONEY, typeof(decimal));
            this.table.Columns.Add(INHOSPERSONPAYREPORTDETIALS_CHARGENAME, typeof(string));
            this.table.Columns.Add(INHOSPERSONPAYREPORTDETIALS_CHARGETYPE, typeof(string));

            this.list = new ArrayList();

            // Key order differs from column order, so Rows.Find takes {chargeId, chargeName,
            // operatorId}; the same charge under two operators gives two rows, while repeating all
            // three values throws a ConstraintException.
            this.col = this.table.Columns[INHOSPERSONPAYREPORTDETIALS_CHARGEID];
            this.list.Add(this.col);
            this.col = this.table.Columns[INHOSPERSONPAYREPORTDETIALS_CHARGENAME];
            this.list.Add(this.col);
            this.col = this.table.Columns[INHOSPERSONPAYREPORTDETIALS_OPERATORID];
            this.list.Add(this.col);
            // Being part of the key makes CHARGENAME non-nullable, so a row without a name cannot
            // be added.
            this.table.PrimaryKey = (DataColumn[]) this.list.ToArray(typeof(DataColumn));

            this.Tables.Add(this.table);
        }
    }
}
