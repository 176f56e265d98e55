/*
 * Builds a typed DataSet with one table, T_REQUESTINVALIDRECORD, recording a requisition number,
 * an operator id and an operate date. The table is keyed on the requisition number. The
 * serialization constructor restores the schema through the base DataSet rather than
 * BuildDataTables.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Storeroom
{
    [Serializable]
    [DesignerCategory("Code")]
    public class RequestInvalidRecordData : DataSet
    {
        public const string T_REQUESTINVALIDRECORD_REQUISITIONNO = "REQUISITIONNO";
        public const string T_REQUESTINVALIDRECORD_OPERATORID = "OPERATORID";
        public const string T_REQUESTINVALIDRECORD_OPERATEDATE = "OPERATEDATE";
        private DataTable table;
        private DataColumn col;

        private ArrayList list;

        /// <summary>
        /// BuildDataTables is skipped because the base already restores the table; adding it again
        /// would throw DuplicateNameException.
        /// </summary>
        private RequestInvalidRecordData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public RequestInvalidRecordData()
        {
            BuildDataTables();
        }


        private void BuildDataTables()
        {

            #region T_REQUESTINVALIDRECORD table

            table = new DataTable("T_REQUESTINVALIDRECORD");

            table.Columns.Add(T_REQUESTINVALIDRECORD_REQUISITIONNO, typeof(string));
            table.Columns.Add(T_REQUESTINVALIDRECORD_OPERATORID, typeof(string));
            table.Columns.Add(T_REQUESTINVALIDRECORD_OPERATEDATE, typeof(DateTime));

            // The key allows one row per REQUISITIONNO; a second row with the same number throws
            // ConstraintException, and Rows.Find takes that number alone.
            list = new ArrayList();
            col = table.Columns[T_REQUESTINVALIDRECORD_REQUISITIONNO];
            list.Add(col);
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

            this.Tables.Add(table);

            #endregion



        }


    }
}
