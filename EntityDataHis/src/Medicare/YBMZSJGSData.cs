/*
 * Defines a DataSet with one table, YB_MZSJGS, which has seven columns keyed on XMDM; every column
 * is a string except OPERATETIME. The public constructor builds the schema through
 * BuildDataTables, while deserialized copies get theirs from the DataSet base.
 */
namespace EntityData.His.Medicare
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Runtime.Serialization;

    [Serializable, DesignerCategory("Code")]
    public class YBMZSJGSData : DataSet
    {
        public const string YB_MZSJGS_XMDM = "XMDM";
        public const string YB_MZSJGS_SXH = "SXH";
        public const string YB_MZSJGS_XMMC = "XMMC";
        public const string YB_MZSJGS_JYJGDM = "JYJGDM";
        public const string YB_MZSJGS_JYJGJB = "JYJGJB";
        public const string YB_MZSJGS_OPERATOR = "OPERATOR";
        public const string YB_MZSJGS_OPERATETIME = "OPERATETIME";
        private DataTable table;
        private DataColumn col;
        private ArrayList list;

        public YBMZSJGSData()
        {
            this.BuildDataTables();
        }

        private void BuildDataTables()
        {
            this.table = new DataTable("YB_MZSJGS");
            this.table.Columns.Add("XMDM", typeof(string));
            this.table.Columns.Add("SXH", typeof(string));
            this.table.Columns.Add("XMMC", typeof(string));
            this.table.Columns.Add("JYJGDM", typeof(string));
            this.table.Columns.Add("JYJGJB", typeof(string));
            this.table.Columns.Add("OPERATOR", typeof(string));
            this.table.Columns.Add("OPERATETIME", typeof(DateTime));
            // The ArrayList gathers the key column and is converted to the DataColumn array that
            // PrimaryKey requires. With XMDM as the sole key, XMDM cannot be null and each XMDM
            // value may appear in only one row, so SXH plays no part in uniqueness.
            this.list = new ArrayList();
            this.col = this.table.Columns["XMDM"];
            this.list.Add(this.col);
            this.table.PrimaryKey = (DataColumn[])this.list.ToArray(typeof(DataColumn));
            this.Tables.Add(this.table);
        }

        /// <summary>
        /// This constructor is used for deserialization and skips BuildDataTables, so the fields
        /// stay null.
        /// </summary>
        private YBMZSJGSData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
