/*
 * Builds a DataSet holding one table, T_ARRANAGE_BASE, whose fourteen typed columns are named by
 * the public constants and keyed on ARRANAGEID alone. The public constructor runs BuildDataTables,
 * which creates the table, adds the columns, sets the key and only then adds the table to the set.
 * The private serialization constructor skips that step and leaves restoring content to the base
 * DataSet.
 */
namespace EntityData.His.Disjoin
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
    public class ArranageBaseData : DataSet
    {
        public const string T_ARRANAGE_BASE_BESPOKEMAX = "BESPOKEMAX";

        public const string T_ARRANAGE_BASE_DOCTORID = "DOCTORID";

        public const string T_ARRANAGE_BASE_OFFICEID = "OFFICEID";

        public const string T_ARRANAGE_BASE_REGISTMAX = "REGISTMAX";

        public const string T_ARRANAGE_BASE_WEEKNUM = "WEEKNUM";

        public const string T_ARRANAGE_BASE_WORKTYPE = "WORKTYPE";

        public const string T_ARRANAGE_BASE_WEEKORDER = "WEEKORDER";

        public const string T_ARRANAGE_BASE_FLAG = "FLAG";

        public const string T_ARRANAGE_BASE_REMARK = "REMARK";

        public const string T_ARRANAGE_BASE_EXPERTSPECIALNUM = "EXPERTSPECIALNUM";

        /// <summary>
        /// USERNAME, OFFICE and ROLE are columns of the same T_ARRANAGE_BASE table despite their
        /// differing prefixes.
        /// </summary>
        public const string T_USERS_USERNAME = "USERNAME";

        public const string T_OFFICE_OFFICE = "OFFICE";

        public const string T_USERS_ROLE = "ROLE";

        public const string T_ARRANAGE_BASE_ARRANAGEID = "ARRANAGEID";

        /// <summary>
        /// These fields are set only inside BuildDataTables, so an instance made by the
        /// serialization constructor leaves them null.
        /// </summary>
        private DataTable table;

        private DataColumn col;

        private ArrayList list;

        private ArranageBaseData(
            SerializationInfo info,
            StreamingContext context) :
            base(info, context)
        {
        }

        public ArranageBaseData()
        {
            this.BuildDataTables();
        }

        private void BuildDataTables()
        {
            this.table = new DataTable("T_ARRANAGE_BASE");

            // Column ordinals follow this Add order, not the constant order, so USERNAME is index
            // 0, ARRANAGEID index 12 and EXPERTSPECIALNUM index 13.
            this.table.Columns.Add(T_USERS_USERNAME, typeof(string));
            this.table.Columns.Add(T_OFFICE_OFFICE, typeof(string));
            this.table.Columns.Add(T_USERS_ROLE, typeof(string));
            this.table.Columns.Add(T_ARRANAGE_BASE_BESPOKEMAX, typeof(int));
            this.table.Columns.Add(T_ARRANAGE_BASE_DOCTORID, typeof(string));
            this.table.Columns.Add(T_ARRANAGE_BASE_OFFICEID, typeof(string));
            this.table.Columns.Add(T_ARRANAGE_BASE_REGISTMAX, typeof(int));
            this.table.Columns.Add(T_ARRANAGE_BASE_WEEKNUM, typeof(string));
            this.table.Columns.Add(T_ARRANAGE_BASE_WORKTYPE, typeof(string));
            this.table.Columns.Add(T_ARRANAGE_BASE_WEEKORDER, typeof(int));
            this.table.Columns.Add(T_ARRANAGE_BASE_FLAG, typeof(int));
            this.table.Columns.Add(T_ARRANAGE_BASE_REMARK, typeof(string));
            this.table.Columns.Add(T_ARRANAGE_BASE_ARRANAGEID, typeof(string));
            this.table.Columns.Add(T_ARRANAGE_BASE_EXPERTSPECIALNUM, typeof(int));
            this.list = new ArrayList();

            // With ARRANAGEID as the sole key, null IDs are refused, and adding a second row with
            // an existing ARRANAGEID throws a ConstraintException; Rows.Find takes that one value.
            this.col = this.table.Columns[T_ARRANAGE_BASE_ARRANAGEID];
            this.list.Add(this.col);
            this.table.PrimaryKey = (DataColumn[]) this.list.ToArray(typeof(DataColumn));

            this.Tables.Add(this.table);
        }
    }
}
