/*
 * Defines a typed DataSet with one table, PRS_DESINFECTIONSTATE, whose six columns are all strings
 * named by the constants below. The public constructor runs BuildDataTables, which adds the
 * columns and attaches the table to the DataSet. The private serialization constructor restores
 * tables from serialized data instead.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.ProvideService
{
    [Serializable, System.ComponentModel.DesignerCategory("Code")]
    public class PrsDesinfectionStateData : DataSet
    {
        public const string PRS_DESINFECTIONSTATE_STATEID = "STATEID";

        public const string PRS_DESINFECTIONSTATE_STATE = "STATE";

        public const string PRS_DESINFECTIONSTATE_CODENO = "CODENO";

        public const string PRS_DESINFECTIONSTATE_SPELLNO = "SPELLNO";

        public const string PRS_DESINFECTIONSTATE_STROKENO = "STROKENO";

        public const string PRS_DESINFECTIONSTATE_CUSTOMNO = "CUSTOMNO";

        private DataTable table;

        private DataColumn col;

        private System.Collections.ArrayList list;

        /// <summary>
        /// This constructor does not call BuildDataTables, so the table, col and list fields stay
        /// null on a restored instance, and code in this class cannot rely on them after
        /// deserialization.
        /// </summary>
        private PrsDesinfectionStateData(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public PrsDesinfectionStateData()
        {
            this.BuildDataTables();
        }

        private void BuildDataTables()
        {
            this.table = new DataTable("PRS_DESINFECTIONSTATE");
            // Every column is typed string, so code values such as a STATEID of "01" keep their
            // leading zero and are never converted to numbers.
            this.table.Columns.Add(PRS_DESINFECTIONSTATE_STATEID, typeof(string));
            this.table.Columns.Add(PRS_DESINFECTIONSTATE_STATE, typeof(string));
            this.table.Columns.Add(PRS_DESINFECTIONSTATE_CODENO, typeof(string));
            this.table.Columns.Add(PRS_DESINFECTIONSTATE_SPELLNO, typeof(string));
            this.table.Columns.Add(PRS_DESINFECTIONSTATE_STROKENO, typeof(string));
            this.table.Columns.Add(PRS_DESINFECTIONSTATE_CUSTOMNO, typeof(string));
            this.list = new System.Collections.ArrayList();
            this.col = this.table.Columns[PRS_DESINFECTIONSTATE_STATEID];
            this.table.PrimaryKey = (DataColumn[])this.list.ToArray(typeof(DataColumn));
            this.Tables.Add(this.table);
        }
    }
}
