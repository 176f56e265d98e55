/*
 * Defines a DataSet with one table, I_UPLOADSUCCESSRECORDS, which has five typed columns keyed on
 * DATAILID. The public constructor builds this schema itself, while the serialization constructor
 * lets the DataSet base restore the schema and rows from the serialized stream.
 */
namespace EntityData.His.Medicare
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable, DesignerCategory("Code")]
    public class UploadSeccessRecordsData : DataSet
    {
        public const string I_UPLOADSUCCESSRECORDS_DATAILID = "DATAILID";
        public const string I_UPLOADSUCCESSRECORDS_OPERATEDATE = "OPERATEDATE";
        public const string I_UPLOADSUCCESSRECORDS_TRANSNUMBER = "TRANSNUMBER";
        public const string I_UPLOADSUCCESSRECORDS_REQUESTNUMBER = "REQUESTNUMBER";
        public const string I_UPLOADSUCCESSRECORDS_REMARK = "REMARK";
        private DataTable table;
        private DataColumn col;
        private ArrayList list;

        public UploadSeccessRecordsData()
        {
            this.BuildDataTables();
        }

        private void BuildDataTables()
        {
            this.table = new DataTable("I_UPLOADSUCCESSRECORDS");
            this.table.Columns.Add("DATAILID", typeof(string));
            this.table.Columns.Add("OPERATEDATE", typeof(DateTime));
            this.table.Columns.Add("TRANSNUMBER", typeof(string));
            this.table.Columns.Add("REQUESTNUMBER", typeof(string));
            this.table.Columns.Add("REMARK", typeof(int));
            this.list = new ArrayList();
            this.col = this.table.Columns["DATAILID"];
            this.list.Add(this.col);
            // Making DATAILID the only primary key disallows null in that column and makes adding
            // a second row with the same DATAILID throw a ConstraintException. It also lets
            // callers look rows up with Rows.Find.
            this.table.PrimaryKey = (DataColumn[])this.list.ToArray(typeof(DataColumn));
            this.Tables.Add(this.table);
        }

        /// <summary>
        /// Deserialization skips BuildDataTables, so the table, col and list fields stay null on
        /// such instances.
        /// </summary>
        private UploadSeccessRecordsData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
