/*
 * Builds a typed DataSet holding one table, T_LEECHDOM_INITIALIZE, with 29 typed columns keyed on
 * INITIALIZENO. Callers fill and read rows through the public constants, whose values are the
 * column names. The public constructor lays out the schema through BuildDataTables. The
 * serialization constructor leaves the layout to the base DataSet, which restores tables and rows
 * from the stream.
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
    public class LeechdomInitializeData : DataSet
    {
        /// <summary>
        /// Each constant's value is the exact column name given to Columns.Add, so DataRow indexers
        /// must use these values.
        /// </summary>
        public const string T_LEECHDOM_INITIALIZE_INITIALIZENO = "INITIALIZENO";
        public const string T_LEECHDOM_INITIALIZE_DRUGSTOREID = "DRUGSTOREID";
        public const string T_LEECHDOM_INITIALIZE_DRUGSTORE = "DRUGSTORE";
        public const string T_LEECHDOM_INITIALIZE_STOREROOMID = "STOREROOMID";
        public const string T_LEECHDOM_INITIALIZE_STOREROOM = "STOREROOM";
        public const string T_LEECHDOM_INITIALIZE_LEECHDOMNO = "LEECHDOMNO";
        public const string T_LEECHDOM_INITIALIZE_BATCHNO = "BATCHNO";
        public const string T_LEECHDOM_INITIALIZE_BATCHSERIAL = "BATCHSERIAL";
        public const string T_LEECHDOM_INITIALIZE_BUYPRICE = "BUYPRICE";
        public const string T_LEECHDOM_INITIALIZE_WHOLESALEPRICE = "WHOLESALEPRICE";
        public const string T_LEECHDOM_INITIALIZE_RETAILPRICE = "RETAILPRICE";
        public const string T_LEECHDOM_INITIALIZE_AMOUNT = "AMOUNT";
        public const string T_LEECHDOM_INITIALIZE_MONEY = "MONEY";
        public const string T_LEECHDOM_INITIALIZE_OPERATOR = "OPERATOR";
        public const string T_LEECHDOM_INITIALIZE_LEECHDOMNAME = "LEECHDOMNAME";
        public const string T_LEECHDOM_INITIALIZE_SPECS = "SPECS";
        public const string T_LEECHDOM_INITIALIZE_PACK = "PACK";
        public const string T_LEECHDOM_INITIALIZE_UNIT = "UNIT";
        public const string T_LEECHDOM_INITIALIZE_CHANGERATIO = "CHANGERATIO";
        public const string T_LEECHDOM_INITIALIZE_LEECHDOMCLASS = "LEECHDOMCLASS";
        public const string T_LEECHDOM_INITIALIZE_DOSAGETYPE = "DOSAGETYPE";
        public const string T_LEECHDOM_INITIALIZE_OPERATETIME = "OPERATETIME";

        /// <summary>
        /// The column this constant creates is named OFFICETYPE, so row["DRUGSTORETYPE"] throws
        /// ArgumentException; read and write it through this constant.
        /// </summary>
        public const string T_LEECHDOM_INITIALIZE_DRUGSTORETYPE = "OFFICETYPE";

        public const string T_LEECHDOM_INITIALIZE_CURRENCYNAME = "CURRENCYNAME";

        public const string T_LEECHDOM_INITIALIZE_PRODUCTAREA = "PRODUCTAREA";

        public const string T_LEECHDOM_INITIALIZE_PACKAMOUNT = "PACKAMOUNT";

        public const string T_LEECHDOM_INITIALIZE_PACKRETAILPRICE = "PACKRETAILPRICE";

        public const string T_LEECHDOM_INITIALIZE_VALIDITYDATE = "VALIDITYDATE";

        public const string T_LEECHDOM_INITIALIZE_OUTFACTORYDATE = "OUTFACTORYDATE";
        /// <summary>
        /// Working fields used only while BuildDataTables runs; afterwards table still refers to
        /// the table added to Tables.
        /// </summary>
        private DataTable table;
        private DataColumn col;

        private ArrayList list;

        /// <summary>
        /// The base constructor rebuilds the schema and rows from the serialized stream.
        /// BuildDataTables is not called here, because adding a second table named
        /// T_LEECHDOM_INITIALIZE to the restored set would throw DuplicateNameException.
        /// </summary>
        private LeechdomInitializeData(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public LeechdomInitializeData()
        {
            // Without this call the set would have no tables, and Tables["T_LEECHDOM_INITIALIZE"]
            // would return null.
            BuildDataTables();
        }


        private void BuildDataTables()
        {

            #region T_Leechdom_Initialize table

            table = new DataTable("T_LEECHDOM_INITIALIZE");

            // The order of the Add calls fixes the Columns index, so INITIALIZENO is Columns[0]
            // and OUTFACTORYDATE is Columns[28]. The value types are enforced: assigning text that
            // cannot convert to Int32 in DRUGSTOREID throws.
            table.Columns.Add(T_LEECHDOM_INITIALIZE_INITIALIZENO, typeof(string));
            table.Columns.Add(T_LEECHDOM_INITIALIZE_DRUGSTOREID, typeof(Int32));
            table.Columns.Add(T_LEECHDOM_INITIALIZE_DRUGSTORE, typeof(string));
            table.Columns.Add(T_LEECHDOM_INITIALIZE_STOREROOMID, typeof(Int32));
            table.Columns.Add(T_LEECHDOM_INITIALIZE_STOREROOM, typeof(string));
            table.Columns.Add(T_LEECHDOM_INITIALIZE_LEECHDOMNO, typeof(string));
            table.Columns.Add(T_LEECHDOM_INITIALIZE_BATCHNO, typeof(string));
            table.Columns.Add(T_LEECHDOM_INITIALIZE_BATCHSERIAL, typeof(string));
            // BUYPRICE, WHOLESALEPRICE, RETAILPRICE, MONEY, CHANGERATIO and PACKRETAILPRICE are
            // decimal, so money values keep exact fractions rather than binary floating point.
            table.Columns.Add(T_LEECHDOM_INITIALIZE_BUYPRICE, typeof(decimal));
            table.Columns.Add(T_LEECHDOM_INITIALIZE_WHOLESALEPRICE, typeof(decimal));
            table.Columns.Add(T_LEECHDOM_INITIALIZE_RETAILPRICE, typeof(decimal));
            table.Columns.Add(T_LEECHDOM_INITIALIZE_AMOUNT, typeof(Int32));
            table.Columns.Add(T_LEECHDOM_INITIALIZE_MONEY, typeof(decimal));
            table.Columns.Add(T_LEECHDOM_INITIALIZE_OPERATOR, typeof(string));
            table.Columns.Add(T_LEECHDOM_INITIALIZE_LEECHDOMNAME, typeof(string));
            table.Columns.Add(T_LEECHDOM_INITIALIZE_SPECS, typeof(string));
            table.Columns.Add(T_LEECHDOM_INITIALIZE_PACK, typeof(string));
            table.Columns.Add(T_LEECHDOM_INITIALIZE_UNIT, typeof(string));
            table.Columns.Add(T_LEECHDOM_INITIALIZE_CHANGERATIO, typeof(decimal));
            table.Columns.Add(T_LEECHDOM_INITIALIZE_LEECHDOMCLASS, typeof(string));
            table.Columns.Add(T_LEECHDOM_INITIALIZE_DOSAGETYPE, typeof(string));
            table.Columns.Add(T_LEECHDOM_INITIALIZE_OPERATETIME, typeof(DateTime));
            table.Columns.Add(T_LEECHDOM_INITIALIZE_DRUGSTORETYPE, typeof(string));
            table.Columns.Add(T_LEECHDOM_INITIALIZE_CURRENCYNAME, typeof(string));
            table.Columns.Add(T_LEECHDOM_INITIALIZE_PRODUCTAREA, typeof(string));
            // PACKAMOUNT is stored as text while AMOUNT is Int32, so arithmetic on a pack quantity
            // needs an explicit conversion first.
            table.Columns.Add(T_LEECHDOM_INITIALIZE_PACKAMOUNT, typeof(string));
            table.Columns.Add(T_LEECHDOM_INITIALIZE_PACKRETAILPRICE, typeof(decimal));
            table.Columns.Add(T_LEECHDOM_INITIALIZE_VALIDITYDATE, typeof(DateTime));
            table.Columns.Add(T_LEECHDOM_INITIALIZE_OUTFACTORYDATE, typeof(DateTime));


            // Setting PrimaryKey makes INITIALIZENO unique and non-nullable. A second row with the
            // same number throws ConstraintException, a row with a null number throws
            // NoNullAllowedException, and Rows.Find takes one string.
            list = new ArrayList();
            col = table.Columns[T_LEECHDOM_INITIALIZE_INITIALIZENO];
            list.Add(col);
            table.PrimaryKey = (DataColumn[])list.ToArray(typeof(DataColumn));

            // Once added, the table is reachable as Tables[0] or Tables["T_LEECHDOM_INITIALIZE"].
            this.Tables.Add(table);

            #endregion



        }


    }
}
