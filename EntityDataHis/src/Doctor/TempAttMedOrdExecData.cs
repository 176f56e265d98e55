/*
 * Builds an untyped DataSet with a single table, C_TEMPATTMEDORDEXEC, in the same way as the other
 * in-code DataSet types: the public constructor adds eleven typed columns, sets a five-column
 * primary key and adds the table to Tables. Unlike the C_TEMPATTMEDORD key, this one includes
 * EXECTIMES, so one parent/attachment pair can hold several rows that differ by that count.
 */
namespace EntityData.His.Doctor
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable, DesignerCategory("Code")]
    public class TempAttMedOrdExecData : DataSet
    {
        // Fields
        public const string C_TEMPATTMEDORDEXEC_PARENTNO = "PARENTNO";
        public const string C_TEMPATTMEDORDEXEC_ATTACHNO = "ATTACHNO";
        public const string C_TEMPATTMEDORDEXEC_DETAILACCOUNTID = "DETAILACCOUNTID";
        public const string C_TEMPATTMEDORDEXEC_EXECTYPE = "EXECTYPE";
        public const string C_TEMPATTMEDORDEXEC_EXECDATE = "EXECDATE";
        public const string C_TEMPATTMEDORDEXEC_EXECTIMES = "EXECTIMES";
        public const string C_TEMPATTMEDORDEXEC_INHOSID = "INHOSID";
        public const string C_TEMPATTMEDORDEXEC_CURRENTINHOSMARK = "CURRENTINHOSMARK";
        public const string C_TEMPATTMEDORDEXEC_OPERATORID = "OPERATORID";
        public const string C_TEMPATTMEDORDEXEC_DIAGNOSEID = "DIAGNOSEID";
        public const string C_TEMPATTMEDORDEXEC_INVALIDMARK = "INVALIDMARK";
        private DataColumn col;
        private ArrayList list;
        private DataTable table;

        // Methods
        public TempAttMedOrdExecData()
        {
            this.BuildDataTables();
        }

        /// <summary>
        /// Deserialization path. The tables come from the serialized data through the base
        /// constructor, and the private fields are left unset.
        /// </summary>
        private TempAttMedOrdExecData(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        private void BuildDataTables()
        {
            // Table name is a literal here; no constant names it.
            this.table = new DataTable("C_TEMPATTMEDORDEXEC");
            this.table.Columns.Add("PARENTNO", typeof(int));
            this.table.Columns.Add("ATTACHNO", typeof(int));
            this.table.Columns.Add("DETAILACCOUNTID", typeof(string));
            this.table.Columns.Add("EXECTYPE", typeof(string));
            this.table.Columns.Add("EXECDATE", typeof(DateTime));
            this.table.Columns.Add("EXECTIMES", typeof(int));
            this.table.Columns.Add("INHOSID", typeof(string));
            this.table.Columns.Add("CURRENTINHOSMARK", typeof(int));
            this.table.Columns.Add("OPERATORID", typeof(string));
            this.table.Columns.Add("DIAGNOSEID", typeof(string));
            this.table.Columns.Add("INVALIDMARK", typeof(int));
            this.list = new ArrayList();
            this.col = this.table.Columns["PARENTNO"];
            this.list.Add(this.col);
            this.col = this.table.Columns["ATTACHNO"];
            this.list.Add(this.col);
            this.col = this.table.Columns["EXECTIMES"];
            this.list.Add(this.col);
            this.col = this.table.Columns["INHOSID"];
            this.list.Add(this.col);
            this.col = this.table.Columns["CURRENTINHOSMARK"];
            this.list.Add(this.col);
            // The key columns become non-null and jointly unique. With the same INHOSID and
            // CURRENTINHOSMARK, PARENTNO 5, ATTACHNO 1 with EXECTIMES 1 and with EXECTIMES 2 are
            // two separate rows, but adding a second EXECTIMES 1 row throws a constraint error.
            this.table.PrimaryKey = (DataColumn[]) this.list.ToArray(typeof(DataColumn));
            base.Tables.Add(this.table);
        }
    }
}
