/*
 * Builds a DataSet with one table, C_TEMPDOCADVICECONPRT, of seven columns, where INHOSID is the
 * only string and the rest are int. Its primary key spans five columns: INHOSID, CURRENTINHOSMARK,
 * PARENTNO, CHILDNO and ROWNO. A row is identified by that combination, while PAGENO and ISEXEC
 * carry data only. The public constructor builds the schema, and the serialization constructor
 * leaves it to the base.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Serialization;

namespace EntityData.His.Doctor
{
    /// <summary> 
    ///  Represents an in-memory cache of data. 
    /// </summary> 
    [Serializable]
    [System.ComponentModel.DesignerCategory("Code")]
    public class TempDocAdviceConPrtData : DataSet
    {
        public const string C_TEMPDOCADVICECONPRT_CHILDNO = "CHILDNO";
        public const string C_TEMPDOCADVICECONPRT_CURRENTINHOSMARK = "CURRENTINHOSMARK";
        public const string C_TEMPDOCADVICECONPRT_INHOSID = "INHOSID";
        public const string C_TEMPDOCADVICECONPRT_PAGENO = "PAGENO";
        public const string C_TEMPDOCADVICECONPRT_PARENTNO = "PARENTNO";
        public const string C_TEMPDOCADVICECONPRT_ROWNO = "ROWNO";
        public const string C_TEMPDOCADVICECONPRT_ISEXEC = "ISEXEC";

        private DataTable table;
        private DataColumn col;
        private ArrayList list;

        private TempDocAdviceConPrtData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        public TempDocAdviceConPrtData()
        {
            this.BuildDataTables();
        }

        private void BuildDataTables()
        {
            this.table = new DataTable("C_TEMPDOCADVICECONPRT");

            this.table.Columns.Add(C_TEMPDOCADVICECONPRT_CHILDNO, typeof(int));
            this.table.Columns.Add(C_TEMPDOCADVICECONPRT_CURRENTINHOSMARK, typeof(int));
            this.table.Columns.Add(C_TEMPDOCADVICECONPRT_INHOSID, typeof(string));
            this.table.Columns.Add(C_TEMPDOCADVICECONPRT_PAGENO, typeof(int));
            this.table.Columns.Add(C_TEMPDOCADVICECONPRT_PARENTNO, typeof(int));
            this.table.Columns.Add(C_TEMPDOCADVICECONPRT_ROWNO, typeof(int));
            this.table.Columns.Add(C_TEMPDOCADVICECONPRT_ISEXEC, typeof(int));

            // Key order matters because Rows.Find takes an object array in this same order. For
            // example, Find(new object[] { id, 1, 3, 0, 2 }) matches CURRENTINHOSMARK 1, PARENTNO
            // 3, CHILDNO 0 and ROWNO 2.
            this.list = new ArrayList();
            this.col = this.table.Columns[C_TEMPDOCADVICECONPRT_INHOSID];
            this.list.Add(this.col);
            this.col = this.table.Columns[C_TEMPDOCADVICECONPRT_CURRENTINHOSMARK];
            this.list.Add(this.col);
            this.col = this.table.Columns[C_TEMPDOCADVICECONPRT_PARENTNO];
            this.list.Add(this.col);
            this.col = this.table.Columns[C_TEMPDOCADVICECONPRT_CHILDNO];
            this.list.Add(this.col);
            this.col = this.table.Columns[C_TEMPDOCADVICECONPRT_ROWNO];
            this.list.Add(this.col);

            // Uniqueness holds over the whole combination, so two rows may share INHOSID and
            // PARENTNO as long as ROWNO or another key column differs; none of the five may be
            // null.
            this.table.PrimaryKey = (DataColumn[])this.list.ToArray(typeof(DataColumn));

            this.Tables.Add(this.table);
        }

    }
}
