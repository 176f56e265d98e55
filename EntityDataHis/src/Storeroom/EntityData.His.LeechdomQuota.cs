/*
 * Builds a typed DataSet holding one table, T_LEECHDOM_QUOTA, with 15 columns. A row is identified
 * by its storeroom and leechdom number together. The public constructor lays out the schema
 * through BuildDataTables. The serialization constructor lets the base DataSet restore schema and
 * rows.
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
    public class LeechdomQuotaData : DataSet
    {
        /// <summary>
        /// The values are the column names; STOREROOMID is a string here, although the initialize
        /// table types it Int32.
        /// </summary>
        public const string T_LEECHDOM_QUOTA_STOREROOMID = "STOREROOMID";
        public const string T_LEECHDOM_QUOTA_OFFICE = "OFFICE";
        public const string T_LEECHDOM_QUOTA_LEECHDOMNO = "LEECHDOMNO";
        /// <summary>
        /// The column name is spelled STORAGEUPERLIMIT, and row lookups must use that exact
        /// spelling. Like STORAGELOWERLIMIT it is decimal.
        /// </summary>
        public const string T_LEECHDOM_QUOTA_STORAGEUPERLIMIT = "STORAGEUPERLIMIT";
        public const string T_LEECHDOM_QUOTA_LEECHDOMNAME = "LEECHDOMNAME";
        public const string T_LEECHDOM_QUOTA_SPECS = "SPECS";
        public const string T_LEECHDOM_QUOTA_PACK = "PACK";
        public const string T_LEECHDOM_QUOTA_UNIT = "UNIT";
        public const string T_LEECHDOM_QUOTA_CHANGERATIO = "CHANGERATIO";
        public const string T_LEECHDOM_QUOTA_DOSAGEUNIT = "DOSAGEUNIT";
        public const string T_LEECHDOM_QUOTA_BUYPRICE = "BUYPRICE";
        public const string T_LEECHDOM_QUOTA_WHOLESALEPRICE = "WHOLESALEPRICE";
        public const string T_LEECHDOM_QUOTA_RETAILPRICE = "RETAILPRICE";
        public const string T_LEECHDOM_QUOTA_LEECHDOMCLASS = "LEECHDOMCLASS";
        public const string T_LEECHDOM_QUOTA_STORAGELOWERLIMIT = "STORAGELOWERLIMIT";
        private DataTable table;
        private DataColumn col;

        private ArrayList list;

        /// <summary>
        /// The base restores the schema from the stream, so BuildDataTables is skipped to avoid a
        /// duplicate table name.
        /// </summary>
        private LeechdomQuotaData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public LeechdomQuotaData()
        {
            BuildDataTables();
        }


        private void BuildDataTables()
        {

            #region T_LEECHDOM_QUOTA table

            table = new DataTable("T_LEECHDOM_QUOTA");

            table.Columns.Add(T_LEECHDOM_QUOTA_STOREROOMID, typeof(string));
            table.Columns.Add(T_LEECHDOM_QUOTA_OFFICE, typeof(string));
            table.Columns.Add(T_LEECHDOM_QUOTA_LEECHDOMNO, typeof(string));
            table.Columns.Add(T_LEECHDOM_QUOTA_STORAGEUPERLIMIT, typeof(decimal));
            table.Columns.Add(T_LEECHDOM_QUOTA_LEECHDOMNAME, typeof(string));
            table.Columns.Add(T_LEECHDOM_QUOTA_SPECS, typeof(string));
            table.Columns.Add(T_LEECHDOM_QUOTA_PACK, typeof(string));
            table.Columns.Add(T_LEECHDOM_QUOTA_UNIT, typeof(string));
            table.Columns.Add(T_LEECHDOM_QUOTA_CHANGERATIO, typeof(decimal));
            table.Columns.Add(T_LEECHDOM_QUOTA_DOSAGEUNIT, typeof(string));
            table.Columns.Add(T_LEECHDOM_QUOTA_BUYPRICE, typeof(decimal));
            table.Columns.Add(T_LEECHDOM_QUOTA_WHOLESALEPRICE, typeof(decimal));
            table.Columns.Add(T_LEECHDOM_QUOTA_RETAILPRICE, typeof(decimal));
            table.Columns.Add(T_LEECHDOM_QUOTA_LEECHDOMCLASS, typeof(string));
            table.Columns.Add(T_LEECHDOM_QUOTA_STORAGELOWERLIMIT, typeof(decimal));

            // The key is STOREROOMID then LEECHDOMNO in that order. Rows.Find takes both values in
            // that order, as in Find(new object[] { "3", "A001" }). The same LEECHDOMNO may appear
            // once per storeroom, and a repeated pair throws ConstraintException.
            list = new ArrayList();
            col = table.Columns[T_LEECHDOM_QUOTA_STOREROOMID];
            list.Add(col);
            col = table.Columns[T_LEECHDOM_QUOTA_LEECHDOMNO];
            list.Add(col);
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

            this.Tables.Add(table);

            #endregion



        }


    }
}
