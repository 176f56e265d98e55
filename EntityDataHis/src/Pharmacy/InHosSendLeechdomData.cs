/*
 * Defines a typed DataSet holding one table, P_INHOSSENDLEECHDOM, whose 32 columns are named by
 * the public constants below plus one literal name, BILLOFOFFICENAME. The public constructor runs
 * BuildDataTables, which creates each column with a fixed CLR type, sets a five-column composite
 * primary key and then attaches the table to the DataSet. Callers then reach the rows through
 * Tables["P_INHOSSENDLEECHDOM"], using the constants as column names. The private serialization
 * constructor restores tables from serialized data and leaves the table, col and list fields
 * unset.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;

namespace EntityData.His.Pharmacy
{
    [Serializable, System.ComponentModel.DesignerCategory("Code")]
    public class InHosSendLeechdomData : DataSet
    {
        /// <summary>
        /// Each constant is both the name passed to Columns.Add and the key callers use to index
        /// rows, so changing a value renames the column itself.
        /// </summary>
        public const string P_INHOSSENDLEECHDOM_ID = "ID";

        public const string P_INHOSSENDLEECHDOM_INHOSID = "INHOSID";

        public const string P_INHOSSENDLEECHDOM_DETAILACCOUNTID = "DETAILACCOUNTID";

        public const string P_INHOSSENDLEECHDOM_EXECPHARMACYID = "EXECPHARMACYID";

        public const string P_INHOSSENDLEECHDOM_LEECHDOMSTATE = "LEECHDOMSTATE";

        public const string P_INHOSSENDLEECHDOM_DOSAGEPHYSICIANID = "DOSAGEPHYSICIANID";

        public const string P_INHOSSENDLEECHDOM_OPERATEDATE = "OPERATEDATE";

        public const string P_INHOSSENDLEECHDOM_OPERATORID = "OPERATORID";

        public const string P_INHOSSENDLEECHDOM_CURRENTINHOSMARK = "CURRENTINHOSMARK";

        public const string P_INHOSSENDLEECHDOM_LEECHDOMNO = "LEECHDOMNO";

        public const string P_INHOSSENDLEECHDOM_UNITPRICE = "UNITPRICE";

        public const string P_INHOSSENDLEECHDOM_AMOUNT = "AMOUNT";

        public const string P_INHOSSENDLEECHDOM_MONEY = "MONEY";

        public const string P_INHOSSENDLEECHDOM_DOSAGE = "DOSAGE";

        public const string P_INHOSSENDLEECHDOM_BILLOFOFFICEID = "BILLOFOFFICEID";

        public const string P_INHOSSENDLEECHDOM_BILLOFDOCTORID = "BILLOFDOCTORID";

        public const string P_INHOSSENDLEECHDOM_ECIPESTOREROOMID = "ECIPESTOREROOMID";

        public const string P_INHOSSENDLEECHDOM_OCCUROFFICEID = "OCCUROFFICEID";

        public const string P_INHOSSENDLEECHDOM_ECIPEOPERATEDATE = "ECIPEOPERATEDATE";

        public const string P_INHOSSENDLEECHDOM_ECIPEOPERATORID = "ECIPEOPERATORID";

        public const string P_INHOSSENDLEECHDOM_LEAVEHOSLEECHDOM = "LEAVEHOSLEECHDOM";

        public const string P_INHOSSENDLEECHDOM_CURRENCYNAME = "CURRENCYNAME";

        public const string P_INHOSSENDLEECHDOM_SENDLEECHDOMOFFICEID = "SENDLEECHDOMOFFICEID";

        public const string P_INHOSSENDLEECHDOM_ISCHANGEPHARMACY = "ISCHANGEPHARMACY";

        public const string P_INHOSSENDLEECHDOM_APPLYID = "APPLYID";

        public const string P_INHOSSENDLEECHDOM_LEECHSOURCETYPE = "LEECHSOURCETYPE";

        public const string P_INHOSSENDLEECHDOM_EXECTYPE = "EXECTYPE";

        public const string P_INHOSSENDLEECHDOM_SERIALNO = "SERIALNO";

        public const string P_INHOSSENDLEECHDOM_FREQ = "FREQ";

        public const string P_INHOSSENDLEECHDOM_DOSE = "DOSE";

        public const string P_INHOSSENDLEECHDOM_DOSEUNIT = "DOSEUNIT";

        /// <summary>
        /// These are working fields used only inside BuildDataTables. table is the table being
        /// built, col holds each key column as it is looked up, and list gathers those columns in
        /// key order.
        /// </summary>
        private DataTable table;

        private DataColumn col;

        private ArrayList list;

        /// <summary>
        /// The runtime calls this constructor when restoring a serialized instance. The base
        /// constructor rebuilds the tables from info, and BuildDataTables is not run, so the three
        /// private fields stay null.
        /// </summary>
        private InHosSendLeechdomData(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public InHosSendLeechdomData()
        {
            this.BuildDataTables();
        }

        /// <summary>
        /// Columns are added first because PrimaryKey accepts only columns already in this table.
        /// The key is set next, and the table is attached to the DataSet last.
        /// </summary>
        private void BuildDataTables()
        {
            this.table = new DataTable("P_INHOSSENDLEECHDOM");
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_ID, typeof(decimal));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_INHOSID, typeof(string));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_DETAILACCOUNTID, typeof(string));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_EXECPHARMACYID, typeof(string));
            // LEECHDOMSTATE and CURRENTINHOSMARK are decimal and also belong to the key, so every
            // row needs a numeric value in each of them.
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_LEECHDOMSTATE, typeof(decimal));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_DOSAGEPHYSICIANID, typeof(string));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_OPERATEDATE, typeof(DateTime));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_OPERATORID, typeof(string));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_CURRENTINHOSMARK, typeof(decimal));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_LEECHDOMNO, typeof(string));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_UNITPRICE, typeof(decimal));
            // AMOUNT and DOSAGE are int, unlike the decimal UNITPRICE, MONEY and DOSE, so values
            // read from them are boxed ints and must be unboxed as int.
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_AMOUNT, typeof(int));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_MONEY, typeof(decimal));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_DOSAGE, typeof(int));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_BILLOFOFFICEID, typeof(string));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_BILLOFDOCTORID, typeof(string));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_ECIPESTOREROOMID, typeof(string));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_OCCUROFFICEID, typeof(string));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_ECIPEOPERATEDATE, typeof(DateTime));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_ECIPEOPERATORID, typeof(string));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_LEAVEHOSLEECHDOM, typeof(string));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_CURRENCYNAME, typeof(string));
            // This column has no constant, so callers must spell "BILLOFOFFICENAME" themselves. It
            // is not part of the key.
            this.table.Columns.Add("BILLOFOFFICENAME", typeof(string));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_SENDLEECHDOMOFFICEID, typeof(string));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_ISCHANGEPHARMACY, typeof(int));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_APPLYID, typeof(string));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_LEECHSOURCETYPE, typeof(string));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_EXECTYPE, typeof(string));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_SERIALNO, typeof(int));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_FREQ, typeof(string));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_DOSE, typeof(decimal));
            this.table.Columns.Add(P_INHOSSENDLEECHDOM_DOSEUNIT, typeof(string));
            // Key columns go into list in this order, and Rows.Find expects its values in the same
            // order: Find(new object[] { "H1", 1m, "D1", "L1", 0m }) matches INHOSID,
            // CURRENTINHOSMARK, DETAILACCOUNTID, LEECHDOMNO and LEECHDOMSTATE and returns the row
            // or null.
            this.list = new ArrayList();
            col = this.table.Columns[P_INHOSSENDLEECHDOM_INHOSID];
            this.list.Add(this.col);
            this.col = this.table.Columns[P_INHOSSENDLEECHDOM_CURRENTINHOSMARK];
            this.list.Add(this.col);
            this.col = this.table.Columns[P_INHOSSENDLEECHDOM_DETAILACCOUNTID];
            this.list.Add(this.col);
            this.col = this.table.Columns[P_INHOSSENDLEECHDOM_LEECHDOMNO];
            this.list.Add(this.col);
            this.col = this.table.Columns[P_INHOSSENDLEECHDOM_LEECHDOMSTATE];
            this.list.Add(this.col);
            // Setting PrimaryKey makes the five columns unique as a combination and non-nullable.
            // A row repeating all five values throws ConstraintException, and leaving one DBNull
            // throws NoNullAllowedException. ID is outside the key and may repeat.
            this.table.PrimaryKey = (DataColumn[])this.list.ToArray(typeof(DataColumn));
            this.Tables.Add(this.table);
        }
    }
}
