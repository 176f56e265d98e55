/*
 * Builds a typed DataSet with one table, T_MATERIALMAXID, holding MARK, MATERIALNO and an int
 * MAXID, keyed on MATERIALNO. The serialization constructor leaves schema and rows to the base
 * DataSet.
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
    public class MaterialMaxIdData : DataSet
    {
        public const string T_MATERIALMAXID_MARK = "MARK";
        public const string T_MATERIALMAXID_MATERIALNO = "MATERIALNO";
        public const string T_MATERIALMAXID_MAXID = "MAXID";
        private DataTable table;
        private DataColumn col;

        private ArrayList list;

        /// <summary>
        /// The base rebuilds the table from the stream; calling BuildDataTables as well would add a
        /// duplicate table.
        /// </summary>
        private MaterialMaxIdData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public MaterialMaxIdData()
        {
            BuildDataTables();
        }


        private void BuildDataTables()
        {

            #region T_MATERIALMAXID table

            table = new DataTable("T_MATERIALMAXID");

            table.Columns.Add(T_MATERIALMAXID_MARK, typeof(string));
            table.Columns.Add(T_MATERIALMAXID_MATERIALNO, typeof(string));
            table.Columns.Add(T_MATERIALMAXID_MAXID, typeof(int));

            // Only MATERIALNO forms the key, so two rows with the same MATERIALNO conflict even
            // when their MARK values differ.
            list = new ArrayList();
            col = table.Columns[T_MATERIALMAXID_MATERIALNO];
            list.Add(col);
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

            this.Tables.Add(table);

            #endregion



        }


    }
}
